/*
 * Three entity update routines and one probing helper share a CPU context and memory image. Each
 * entity routine takes the entity address in A0 and keeps its state at fixed offsets from it, with
 * a 16-bit step at +44 and a parameter at +48. func_801BB1E0_rdai checks a bit array indexed by
 * the entity's parameter, picks an update routine and calls that routine through Dispatcher.Call.
 * RDAI_EntityMessageBox runs a step machine: it gets a linked list of drawing elements, renders
 * text bytes into a scratch buffer, uploads the buffer with LoadTPage, animates the elements and
 * finally destroys itself. RDAI_CheckColliderOffsets probes offsets around a stored position and
 * packs the results into a bit mask. RDAI_EntityUnkId13 follows a parent entity, spawns children
 * and destroys itself when the parent's tracked value changes.
 */
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rdai
    {

        /// <summary>
        /// At step 0 at +44, turns the parameter at +48 into a flag number and an update routine.
        /// Later calls may set that flag, then forward to the routine stored at +184. A2 holds the
        /// entity address for the whole method, and only RA needs saving because no S register is
        /// used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BB1E0_rdai(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            c.A2 = c.A0;
            // RA is saved because DestroyEntity_rdai and Dispatcher.Call overwrite it; the shared
            // exit restores it.
            mem.WriteU32(c.SP + 16, (uint)(c.RA));
            c.V0 = mem.ReadU16(c.A2 + 44);
            // For a nonzero step, setup is skipped. V0 becomes 1 for steps 1 to 4, so the flag may
            // still be recorded, and 0 for step 5 or higher, so only the dispatch runs.
            if (c.V0 != 0)
            {
                c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
                goto L_RDAI_EntityDestroy_CheckFlag;
            }
            c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
            // Flag number = parameter + 536. It is kept at +180 so later steps can set the same
            // bit without recomputing it; parameter 3 gives flag 539.
            c.V0 = mem.ReadU16(c.A2 + 48);
            c.A0 = (uint)(c.V0 + 536);
            c.V0 = c.A0;
            mem.WriteU16(c.A2 + 180, (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            // Bit test on a byte array: the byte index is flag >> 3 and the bit is flag & 7, so
            // flag 539 reads byte 67, bit 3.
            c.V0 = c.V0 >> 3;
            c.At = 2147745792;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At - 16660);
            c.V1 = c.A0 & 7;
            c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 31));
            c.V0 = c.V0 & 1;
            // Brings A0 back to the bare parameter for the table lookup below.
            c.A0 = c.A0 - 536;
            // If the flag is already set, the entity is destroyed at once and no update routine is
            // called.
            if (c.V0 == 0) goto L_RDAI_EntityDestroy_801BB21C;
            c.A0 = c.A2;
            c.RA = 0x801BB240;
            DestroyEntity_rdai(c, m);
            goto L_RDAI_EntityDestroy_Exit;
        L_RDAI_EntityDestroy_801BB21C:
            c.V0 = c.A0 & 65535;
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = (uint)(c.At + c.V0);
            c.A0 = mem.ReadU16(c.At + 3372);
            c.V0 = (uint)(c.A0 < 128 ? 1 : 0);
            // Entries below 128 keep their value. Entries of 128 or more select the second routine
            // and are reduced by 128, so an entry of 130 yields the second routine with value 2.
            if (c.V0 == 0) goto L_RDAI_EntityDestroy_801BB248;
            c.V0 = 2149318656;
            c.V0 = c.V0 - 27548;
            mem.WriteU32(c.A2 + 184, (uint)(c.V0));
            goto L_RDAI_EntityDestroy_801BB250;
        L_RDAI_EntityDestroy_801BB248:
            c.V0 = 2149318656;
            c.V0 = c.V0 - 24968;
            mem.WriteU32(c.A2 + 184, (uint)(c.V0));
            c.A0 = c.A0 - 128;
        L_RDAI_EntityDestroy_801BB250:
            c.V0 = 32768;
            c.V0 = c.A0 + c.V0;
            mem.WriteU16(c.A2 + 48, (ushort)c.V0);
            goto L_RDAI_EntityDestroy_801BB280;
        L_RDAI_EntityDestroy_CheckFlag:
            c.A0 = mem.ReadU16(c.A2 + 180);
            if (c.V0 == 0) goto L_RDAI_EntityDestroy_801BB280;
            // A zero byte at +72 leaves the flag alone. A nonzero byte sets bit flag & 7 of byte
            // flag >> 3 and moves the step to 5, so later calls skip this block while the step
            // stays at 5.
            c.V0 = mem.ReadU8(c.A2 + 72);
            if (c.V0 != 0) goto L_RDAI_EntityDestroy_801BB268;
            c.A1 = c.A0 >> 3;
            goto L_RDAI_EntityDestroy_801BB280;
        L_RDAI_EntityDestroy_801BB268:
            c.A1 = c.A0 >> 3;
            c.A0 = c.A0 & 7;
            c.V0 = 1;
            c.At = 2147745792;
            c.At = c.At + c.A1;
            c.V1 = mem.ReadU8(c.At - 16660);
            c.V0 = c.V0 << (int)(c.A0 & 31);
            c.V1 = c.V1 | c.V0;
            c.V0 = 5;
            c.At = 2147745792;
            c.At = c.At + c.A1;
            mem.WriteU8(c.At - 16660, (byte)c.V1);
            mem.WriteU16(c.A2 + 44, (ushort)c.V0);
        L_RDAI_EntityDestroy_801BB280:
            c.V0 = mem.ReadU32(c.A2 + 184);
            c.A0 = c.A2;
            c.RA = 0x801BB2F8;
            Dispatcher.Call(c, m, c.V0);
        L_RDAI_EntityDestroy_Exit:
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }


        /// <summary>
        /// Runs one stage per call, chosen by the step at +44; steps 5 and above do nothing. Fields
        /// used: +100 list index, +124 byte cursor into text data, +128 and +130 the box width and
        /// height read from that data, +134 a per-stage counter, and +2 and +6 the box centre.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_EntityMessageBox(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 80;
            mem.WriteU32(c.SP + 56, (uint)(c.S0));
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 72, (uint)(c.RA));
            mem.WriteU32(c.SP + 68, (uint)(c.S3));
            mem.WriteU32(c.SP + 64, (uint)(c.S2));
            mem.WriteU32(c.SP + 60, (uint)(c.S1));
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 != 0) goto L_RDAI_EntityMessageBox_8016F338;
            c.V0 = c.V1 << 2;
            goto L_RDAI_EntityMessageBox_8016F650;
        L_RDAI_EntityMessageBox_8016F338:
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = (uint)(c.At + c.V0);
            c.V0 = mem.ReadU32(c.At + 4496);
            switch ((uint)(c.V0))
            {
                case 2149299024: goto L_RDAI_EntityMessageBox_8016F3D0;
                case 2149299252: goto L_RDAI_EntityMessageBox_8016F4A4;
                case 2149299728: goto L_RDAI_EntityMessageBox_8016F618;
                case 2149299944: goto L_RDAI_EntityMessageBox_8016F708;
                case 2149300204: goto L_RDAI_EntityMessageBox_8016F7E8;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L_RDAI_EntityMessageBox_8016F3D0:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2036);
            c.RA = 0x801BB360;
            RDAI_InitializeEntity(c, m);
            c.V1 = 65536;
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.A0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728;
            c.V0 = c.V0 ^ c.V1;
            // A zero parameter at +48 is replaced by 96, which later serves as the closing stage's
            // call limit.
            if (c.A0 != 0) goto L_RDAI_EntityMessageBox_8016F408;
            mem.WriteU32(c.S0 + 52, (uint)(c.V0));
            c.V0 = 96;
            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
            goto L_RDAI_EntityMessageBox_8016F410;
        L_RDAI_EntityMessageBox_8016F408:
            mem.WriteU32(c.S0 + 52, (uint)(c.V0));
        L_RDAI_EntityMessageBox_8016F410:
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 3;
            c.RA = 0x801BB3A0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)(c.V0) >> 16);
            c.V0 = uint.MaxValue;
            // A result of -1 resets the step to 0, so setup runs again on the next call, and
            // nothing else is written.
            if (c.A0 != c.V0) goto L_RDAI_EntityMessageBox_8016F46C;
            c.V0 = c.A0 << 1;
            mem.WriteU16(c.S0 + 44, (ushort)0);
            goto L_RDAI_EntityMessageBox_8016F650;
        L_RDAI_EntityMessageBox_8016F46C:
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = (uint)(c.V1 + 28652);
            c.A1 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            // The index is kept at +100 for later handlers, and bit 0x800000 is set in the word at
            // +52.
            mem.WriteU32(c.S0 + 100, (uint)(c.A0));
            c.V0 = c.V0 | c.V1;
            // Walks the list through the link word at offset 0 of each element, writing 8 to the
            // 16-bit field at +50 of every element, the head included.
            if (c.A1 != 0) goto L_RDAI_EntityMessageBox_8016F49C;
            mem.WriteU32(c.S0 + 52, (uint)(c.V0));
            goto L_RDAI_EntityMessageBox_ReadSize;
        L_RDAI_EntityMessageBox_8016F49C:
            mem.WriteU32(c.S0 + 52, (uint)(c.V0));
            c.V0 = 8;
        L_RDAI_EntityMessageBox_8016F4AC:
            Interrupts.Poll(c, m);
            mem.WriteU16(c.A1 + 50, (ushort)c.V0);
            c.A1 = mem.ReadU32(c.A1);
            if (c.A1 != 0) goto L_RDAI_EntityMessageBox_8016F4AC;
        L_RDAI_EntityMessageBox_ReadSize:
            c.A0 = mem.ReadU32(c.S0 + 124);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 124);
            c.V1 = mem.ReadU8(c.A0 + 1);
            c.V0 = c.V0 + 2;
            mem.WriteU32(c.S0 + 124, (uint)(c.V0));
            mem.WriteU16(c.S0 + 130, (ushort)c.V1);
            goto L_RDAI_EntityMessageBox_8016F650;
        L_RDAI_EntityMessageBox_8016F4A4:
            c.A0 = c.SP + 32;
            c.A1 = 0;
            c.A2 = 0;
            c.V0 = 384;
            mem.WriteU16(c.SP + 34, (ushort)c.V0);
            c.V0 = 64;
            mem.WriteU16(c.SP + 32, (ushort)0);
            mem.WriteU16(c.SP + 36, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130);
            c.A3 = 0;
            mem.WriteU16(c.SP + 38, (ushort)c.V0);
            c.RA = 0x801BB464;
            SoTN_main.ClearImage(c, m);
            // Uses the same index * 52 lookup as setup to find the list head.
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = (uint)(c.V1 + 28652);
            c.A1 = (uint)(c.V0 + c.V1);
            if (c.A1 != 0) goto L_RDAI_EntityMessageBox_8016F514;
            c.A2 = 0;
            goto L_RDAI_EntityMessageBox_8016F5F4;
        L_RDAI_EntityMessageBox_8016F514:
            c.A2 = 0;
            c.A0 = 128;
        L_RDAI_EntityMessageBox_8016F524:
            Interrupts.Poll(c, m);
            c.V0 = 3;
            // Element 0 writes 6 at +7 and puts its corner at centre minus half size: x 100 with
            // width 64 gives 68. The size bytes go to +24 and +25, with +14 = 417, +38 = 509 and
            // +50 = 8.
            if (c.A2 != 0) goto L_RDAI_EntityMessageBox_8016F578;
            c.V0 = 6;
            mem.WriteU8(c.A1 + 7, (byte)c.V0);
            c.V0 = 16;
            mem.WriteU16(c.A1 + 26, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.V1 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 >> 1;
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.A1 + 8, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S0 + 130);
            c.V1 = mem.ReadU16(c.S0 + 6);
            mem.WriteU8(c.A1 + 12, (byte)0);
            mem.WriteU8(c.A1 + 13, (byte)(c.A0));
            c.V0 = c.V0 >> 1;
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.A1 + 10, (ushort)c.V1);
            c.V0 = mem.ReadU8(c.S0 + 128);
            mem.WriteU8(c.A1 + 24, (byte)c.V0);
            c.V1 = mem.ReadU8(c.S0 + 130);
            c.V0 = 417;
            mem.WriteU16(c.A1 + 14, (ushort)c.V0);
            c.V0 = 509;
            mem.WriteU16(c.A1 + 38, (ushort)c.V0);
            c.V0 = 8;
            mem.WriteU16(c.A1 + 50, (ushort)c.V0);
            mem.WriteU8(c.A1 + 25, (byte)c.V1);
            goto L_RDAI_EntityMessageBox_8016F5D4;
        L_RDAI_EntityMessageBox_8016F578:
            mem.WriteU8(c.A1 + 7, (byte)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 128);
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 4;
            mem.WriteU16(c.A1 + 32, (ushort)c.V0);
            mem.WriteU16(c.A1 + 8, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 128);
            c.V0 = mem.ReadU16(c.S0 + 2);
            mem.WriteU8(c.A1 + 40, (byte)0);
            mem.WriteU8(c.A1 + 28, (byte)0);
            mem.WriteU8(c.A1 + 16, (byte)0);
            mem.WriteU8(c.A1 + 4, (byte)0);
            mem.WriteU8(c.A1 + 41, (byte)0);
            mem.WriteU8(c.A1 + 29, (byte)0);
            mem.WriteU8(c.A1 + 17, (byte)0);
            mem.WriteU8(c.A1 + 5, (byte)0);
            mem.WriteU8(c.A1 + 42, (byte)0);
            mem.WriteU8(c.A1 + 30, (byte)0);
            mem.WriteU8(c.A1 + 18, (byte)0);
            mem.WriteU8(c.A1 + 6, (byte)0);
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 4;
            mem.WriteU16(c.A1 + 44, (ushort)c.V0);
            mem.WriteU16(c.A1 + 20, (ushort)c.V0);
            c.V0 = 1;
            // Element 1 sits at the top edge, y - height/2 - 4, with 128 in the bytes at 6, 18, 30
            // and 42. Elements 2 and later sit at y + height/2 + 4, with 128 in the bytes at 5,
            // 17, 29 and 41.
            if (c.A2 != c.V0) goto L_RDAI_EntityMessageBox_8016F58C;
            c.V1 = mem.ReadU16(c.S0 + 130);
            c.V0 = mem.ReadU16(c.S0 + 6);
            mem.WriteU8(c.A1 + 42, (byte)(c.A0));
            mem.WriteU8(c.A1 + 30, (byte)(c.A0));
            mem.WriteU8(c.A1 + 18, (byte)(c.A0));
            mem.WriteU8(c.A1 + 6, (byte)(c.A0));
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 4;
            goto L_RDAI_EntityMessageBox_8016F5B0;
        L_RDAI_EntityMessageBox_8016F58C:
            c.V1 = mem.ReadU16(c.S0 + 130);
            c.V0 = mem.ReadU16(c.S0 + 6);
            mem.WriteU8(c.A1 + 41, (byte)(c.A0));
            mem.WriteU8(c.A1 + 29, (byte)(c.A0));
            mem.WriteU8(c.A1 + 17, (byte)(c.A0));
            mem.WriteU8(c.A1 + 5, (byte)(c.A0));
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 4;
        L_RDAI_EntityMessageBox_8016F5B0:
            mem.WriteU16(c.A1 + 46, (ushort)c.V0);
            mem.WriteU16(c.A1 + 34, (ushort)c.V0);
            mem.WriteU16(c.A1 + 22, (ushort)c.V0);
            mem.WriteU16(c.A1 + 10, (ushort)c.V0);
            c.V0 = 508;
            mem.WriteU16(c.A1 + 38, (ushort)c.V0);
            c.V0 = 17;
            mem.WriteU16(c.A1 + 50, (ushort)c.V0);
        L_RDAI_EntityMessageBox_8016F5D4:
            c.A1 = mem.ReadU32(c.A1);
            if (c.A1 == 0) goto L_RDAI_EntityMessageBox_PrimsDone;
            c.A2 = c.A2 + 1;
            goto L_RDAI_EntityMessageBox_8016F524;
        L_RDAI_EntityMessageBox_PrimsDone:
            c.A2 = c.A2 + 1;
        L_RDAI_EntityMessageBox_8016F5F4:
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            goto L_RDAI_EntityMessageBox_8016F644;
        L_RDAI_EntityMessageBox_8016F618:
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.V1 = mem.ReadU16(c.S0 + 130);
            c.V0 = c.V0 >> 1;
            c.LO = (uint)((int)(c.V0) * (int)(c.V1));
            c.HI = (uint)((long)(int)(c.V0) * (long)(int)(c.V1) >> 32);
            c.S2 = 2148007936;
            c.S2 = c.S2 - 4124;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 124);
            c.A2 = 0;
            c.V0 = c.LO;
            mem.WriteU16(c.SP + 40, (ushort)0);
            if ((int)(c.V0) <= 0) goto L_RDAI_EntityMessageBox_8016F654;
        L_RDAI_EntityMessageBox_8016F670:
            Interrupts.Poll(c, m);
            mem.WriteU8(c.S1, (byte)0);
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.V1 = mem.ReadU16(c.S0 + 130);
            c.V0 = c.V0 >> 1;
            c.LO = (uint)((int)(c.V0) * (int)(c.V1));
            c.HI = (uint)((long)(int)(c.V0) * (long)(int)(c.V1) >> 32);
            c.A2 = c.A2 + 1;
            c.V0 = c.LO;
            c.V0 = (uint)((int)(c.A2) < (int)(c.V0) ? 1 : 0);
            if (c.V0 == 0) goto L_RDAI_EntityMessageBox_8016F700;
            c.S1 = c.S1 + 1;
            goto L_RDAI_EntityMessageBox_8016F670;
        L_RDAI_EntityMessageBox_8016F700:
            c.S1 = c.S1 + 1;
            // S1 returns to the buffer start as the write position for the first line.
            c.S1 = c.S2;
        L_RDAI_EntityMessageBox_8016F654:
            c.S3 = 1;
        L_RDAI_EntityMessageBox_8016F6C0:
            Interrupts.Poll(c, m);
            // A zero byte ends the text, and A1 is already 0 for the upload call.
            c.V0 = mem.ReadU8(c.A0);
            c.A1 = 0;
            if (c.V0 == 0) goto L_RDAI_EntityMessageBox_UploadText;
            c.A1 = c.SP + 40;
            // Byte 1 is skipped and moves the write position to buffer + width * 8, which is 16
            // rows of width/2 bytes; width 64 gives offset 512.
            if (c.V0 != c.S3) goto L_RDAI_EntityMessageBox_8016F780;
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.A0 = c.A0 + 1;
            mem.WriteU16(c.SP + 40, (ushort)0);
            c.V0 = c.V0 << 3;
            c.S1 = c.S2 + c.V0;
            goto L_RDAI_EntityMessageBox_8016F6C0;
        L_RDAI_EntityMessageBox_8016F780:
            c.A3 = mem.ReadU16(c.S0 + 128);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x801BB6B0;
            Dispatcher.Call(c, m, (uint)0x801BA460);
            c.A0 = c.V0;
            goto L_RDAI_EntityMessageBox_8016F6C0;
        L_RDAI_EntityMessageBox_UploadText:
            c.A0 = c.S2;
            c.V0 = 384;
            mem.WriteU32(c.SP + 16, (uint)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.A2 = 0;
            mem.WriteU32(c.SP + 20, (uint)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 130);
            c.A3 = 0;
            mem.WriteU32(c.SP + 24, (uint)(c.V0));
            c.RA = 0x801BB6E0;
            SoTN_main.LoadTPage(c, m);
            goto L_RDAI_EntityMessageBox_NextStep;
        L_RDAI_EntityMessageBox_8016F708:
            c.V0 = mem.ReadU16(c.S0 + 134);
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 134, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU32(c.At + 28652);
            if (c.A1 != 0) goto L_RDAI_EntityMessageBox_8016F810;
            c.A2 = 0;
            goto L_RDAI_EntityMessageBox_8016F8A4;
        L_RDAI_EntityMessageBox_8016F810:
            c.A2 = 0;
        L_RDAI_EntityMessageBox_8016F814:
            Interrupts.Poll(c, m);
            if (c.A2 != 0) goto L_RDAI_EntityMessageBox_8016F858;
            c.V0 = mem.ReadU16(c.S0 + 130);
            c.V1 = mem.ReadU16(c.S0 + 134);
            c.V0 = c.V0 + 8;
            c.LO = (uint)((int)(c.V0) * (int)(c.V1));
            c.HI = (uint)((long)(int)(c.V0) * (long)(int)(c.V1) >> 32);
            c.V0 = c.LO;
            // Adding 7 before the arithmetic shift makes the divide by 8 round toward zero for
            // negative products.
            if ((int)(c.V0) >= 0) goto L_RDAI_EntityMessageBox_8016F844;
            c.V0 = c.V0 + 7;
        L_RDAI_EntityMessageBox_8016F844:
            c.V0 = (uint)((int)(c.V0) >> 3);
            // For element 0, +34 and +46 become +10 plus the offset, and the bytes at +6 and +18
            // take the byte at +18 minus 16. Height 40 at counter 3 gives 48 * 3 / 8 = 18.
            c.V1 = mem.ReadU16(c.A1 + 10);
            c.A0 = mem.ReadU8(c.A1 + 18);
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 - 16;
            mem.WriteU16(c.A1 + 46, (ushort)c.V1);
            mem.WriteU16(c.A1 + 34, (ushort)c.V1);
            mem.WriteU8(c.A1 + 18, (byte)(c.A0));
            mem.WriteU8(c.A1 + 6, (byte)(c.A0));
            goto L_RDAI_EntityMessageBox_8016F898;
        L_RDAI_EntityMessageBox_8016F858:
            c.V0 = mem.ReadU16(c.S0 + 130);
            c.V1 = mem.ReadU16(c.S0 + 134);
            c.V0 = c.V0 + 8;
            c.LO = (uint)((int)(c.V0) * (int)(c.V1));
            c.HI = (uint)((long)(int)(c.V0) * (long)(int)(c.V1) >> 32);
            c.V0 = c.LO;
            if ((int)(c.V0) >= 0) goto L_RDAI_EntityMessageBox_8016F88C;
            c.V0 = c.V0 + 7;
        L_RDAI_EntityMessageBox_8016F88C:
            c.V0 = (uint)((int)(c.V0) >> 3);
            // For other elements, +10 and +22 become +34 minus the offset, and the bytes at +29
            // and +41 take the byte at +41 minus 16; starting from 128, eight calls bring it to 0.
            c.V1 = mem.ReadU16(c.A1 + 34);
            c.A0 = mem.ReadU8(c.A1 + 41);
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 - 16;
            mem.WriteU16(c.A1 + 22, (ushort)c.V1);
            mem.WriteU16(c.A1 + 10, (ushort)c.V1);
            mem.WriteU8(c.A1 + 41, (byte)(c.A0));
            mem.WriteU8(c.A1 + 29, (byte)(c.A0));
        L_RDAI_EntityMessageBox_8016F898:
            c.A1 = mem.ReadU32(c.A1);
            if (c.A1 == 0) goto L_RDAI_EntityMessageBox_ShrinkDone;
            c.A2 = c.A2 + 1;
            goto L_RDAI_EntityMessageBox_8016F814;
        L_RDAI_EntityMessageBox_ShrinkDone:
            c.A2 = c.A2 + 1;
        L_RDAI_EntityMessageBox_8016F8A4:
            c.V1 = mem.ReadU16(c.S0 + 134);
            c.V0 = 8;
            // The stage ends when the counter reaches 8, where the offset equals height + 8, the
            // distance between the two edge positions.
            if (c.V1 != c.V0) goto L_RDAI_EntityMessageBox_8016F650;
        L_RDAI_EntityMessageBox_NextStep:
            c.V0 = mem.ReadU16(c.S0 + 44);
            mem.WriteU16(c.S0 + 134, (ushort)0);
            c.V0 = c.V0 + 1;
        L_RDAI_EntityMessageBox_8016F644:
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_RDAI_EntityMessageBox_8016F650;
        L_RDAI_EntityMessageBox_8016F7E8:
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936;
            c.At = (uint)(c.At + c.V0);
            mem.WriteU16(c.At + 28702, (ushort)0);
            c.V0 = mem.ReadU16(c.S0 + 134);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 134, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 134);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            // The entity is destroyed once the count exceeds the limit at +48; with the default
            // 96, that is the 97th call of this stage.
            if (c.V0 == 0) goto L_RDAI_EntityMessageBox_8016F650;
            c.A0 = c.S0;
            c.RA = 0x801BB844;
            DestroyEntity_rdai(c, m);
        L_RDAI_EntityMessageBox_8016F650:
            c.RA = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 80;
        }


        /// <summary>
        /// Tests a list of (dx, dy) 16-bit pairs ended by a dx of 255 against a position read
        /// through a pointer at a fixed address, returning one result bit per pair in V0. A nonzero
        /// low byte in A1 adds dx, while zero subtracts it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_CheckColliderOffsets(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 88;
            mem.WriteU32(c.SP + 72, (uint)(c.S0));
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 76, (uint)(c.S1));
            c.S1 = 0;
            mem.WriteU32(c.SP + 80, (uint)(c.S2));
            c.S2 = c.A1;
            // V0 is primed with the terminator value before the jump to the loop test.
            c.V0 = 255;
            mem.WriteU32(c.SP + 84, (uint)(c.RA));
            goto L_RDAI_CheckColliderOffsets_8016F9C8;
        L_RDAI_CheckColliderOffsets_8016F9A0:
            Interrupts.Poll(c, m);
            // Shifting before each probe puts earlier pairs in higher bits: hit, miss, hit gives
            // 0b101 = 5.
            c.S1 = c.S1 << 1;
            if (c.V0 == 0) goto L_RDAI_CheckColliderOffsets_8016F9AC;
            // With the low byte of A1 nonzero, x = stored x (+2) + dx, using the dx the loop test
            // already loaded into A0.
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V0 = mem.ReadU16(c.V0 + 2);
            c.S0 = c.S0 + 2;
            c.V0 = c.V0 + c.A0;
            goto L_RDAI_CheckColliderOffsets_8016FA14;
        L_RDAI_CheckColliderOffsets_8016F9AC:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU16(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 2);
            c.S0 = c.S0 + 2;
            c.V0 = c.V0 - c.V1;
        L_RDAI_CheckColliderOffsets_8016FA14:
            c.A0 = c.V0;
            // x is truncated to signed 16 bits, and y = stored y (+6) + dy is truncated the same
            // way.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)(c.A0) >> 16);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.A2 = c.SP + 16;
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.V0 = mem.ReadU16(c.S0);
            c.A3 = 0;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 2147745792;
            // Calls the routine whose address is stored in memory with x, y, a result buffer at
            // SP+16 and 0. Bit 0 of the first result word becomes the new low bit of the mask.
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.RA = 0x801BB908;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            c.S0 = c.S0 + 2;
            if (c.V0 == 0) goto L_RDAI_CheckColliderOffsets_8016FA20;
            c.S1 = c.S1 | 1;
        L_RDAI_CheckColliderOffsets_8016FA20:
            c.V0 = 255;
        L_RDAI_CheckColliderOffsets_8016F9C8:
            c.V1 = (uint)(short)mem.ReadU16(c.S0);
            c.A0 = mem.ReadU16(c.S0);
            if (c.V1 != c.V0)
            {
                c.V0 = c.S2 & 255;
                goto L_RDAI_CheckColliderOffsets_8016F9A0;
            }
            c.V0 = c.S2 & 255;
            // Only the low 8 bits of the mask are returned, so with more than 8 pairs the earliest
            // results are shifted out.
            c.V0 = c.S1 & 255;
            c.RA = mem.ReadU32(c.SP + 84);
            c.S2 = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP = c.SP + 88;
        }


        /// <summary>
        /// Tracks a parent whose address is at +128, copying its position every call and spawning a
        /// child every sixth call. It destroys itself once the parent's +38 value differs from the
        /// value recorded at setup. Steps other than 0 and 1 do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_EntityUnkId13(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, (uint)(c.S0));
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, (uint)(c.RA));
            mem.WriteU32(c.SP + 20, (uint)(c.S1));
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == 0) goto L_RDAI_EntityUnkId13_8016FAC4;
            if (c.V1 != c.V0) goto L_RDAI_EntityUnkId13_8016FB54;
            goto L_RDAI_EntityUnkId13_8016FADC;
        L_RDAI_EntityUnkId13_8016FAC4:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2084;
            c.RA = 0x801BB998;
            RDAI_InitializeEntity(c, m);
            c.V0 = mem.ReadU32(c.S0 + 128);
            c.V0 = mem.ReadU16(c.V0 + 38);
            mem.WriteU16(c.S0 + 140, (ushort)c.V0);
        L_RDAI_EntityUnkId13_8016FADC:
            c.V0 = mem.ReadU8(c.S0 + 124);
            c.V1 = c.V0 + 1;
            c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
            if (c.V0 == 0) goto L_RDAI_EntityUnkId13_8016FB1C;
            mem.WriteU8(c.S0 + 124, (byte)(c.V1));
            goto L_RDAI_EntityUnkId13_8016FBB0;
        L_RDAI_EntityUnkId13_8016FB1C:
            mem.WriteU8(c.S0 + 124, (byte)(c.V1));
            // Asks RDAI_AllocEntity for an entity from a range ending 6016 bytes past its start. A
            // null result skips the spawn but still resets the timer.
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801BB9D4;
            RDAI_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 != 0) goto L_RDAI_EntityUnkId13_8016FB70;
            c.A0 = 2;
            goto L_RDAI_EntityUnkId13_ResetTimer;
        L_RDAI_EntityUnkId13_8016FB70:
            c.A0 = 2;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801BB9EC;
            RDAI_CreateEntityFromEntity(c, m);
            c.V0 = 2;
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 2149318656;
            c.V0 = c.V0 - 25384;
            mem.WriteU32(c.S1 + 40, (uint)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 48);
            mem.WriteU16(c.S1 + 48, (ushort)c.V0);
        L_RDAI_EntityUnkId13_ResetTimer:
            mem.WriteU8(c.S0 + 124, (byte)0);
        L_RDAI_EntityUnkId13_8016FBB0:
            c.V0 = mem.ReadU32(c.S0 + 128);
            c.V1 = mem.ReadU32(c.S0 + 128);
            c.V0 = mem.ReadU16(c.V0 + 2);
            mem.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 6);
            c.V1 = mem.ReadU32(c.S0 + 128);
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.V1 + 38);
            c.V0 = mem.ReadU16(c.S0 + 140);
            // When the parent's +38 no longer matches the value saved at +140, this entity
            // destroys itself.
            if (c.V1 == c.V0) goto L_RDAI_EntityUnkId13_8016FB54;
            c.A0 = c.S0;
            c.RA = 0x801BBA4C;
            DestroyEntity_rdai(c, m);
        L_RDAI_EntityUnkId13_8016FB54:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
