/*
 * Runs a per-step state machine over a memory block passed in A0, plus two helpers that reset or
 * spawn such blocks. func_801D97A8 reads the halfword state at +44 and picks a handler from a
 * seven-entry address table; the handlers step a counter at +132, halfwords at +124 to +134 and
 * bytes +136 to +138. One handler allocates a second block, links the two through their +96 words,
 * and records a table index in +100 that another handler uses to rebuild a list pointer. Later
 * paths write a derived angle into the linked block's +48, and TE5_EntityFrozenShadeIcicleUnk
 * reads that +48 back, checks the back-link and copies fields from the block its +96 names.
 * func_801D9E20 clears fields of the block whose pointer sits at 0x8006C26C and sets its state;
 * func_801D9E50 spawns a given number of blocks with random offsets. The routines that call others
 * keep callee-saved registers in a frame on c.SP.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        /// <summary>
        /// Advances the block in A0 by one step. Bit 0x100 of +52 in this block and in the block at
        /// +140 decides whether the state is kept, forced to 5, or ends the step through
        /// 0x801C16F0. The remaining state then selects one of seven handlers, and most of them
        /// finish through func_801D9334 and the shared angle write at L12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D97A8(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves a 40-byte frame; S0 to S4 and RA go into +16 to +36 and are reloaded from
            // the same slots at L13.
            c.SP = c.SP - 40;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 36, c.RA);
            a.WriteU32(c.SP + 32, c.S4);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 16, c.S0);
            // When bit 0x80 of byte +72 is set, the halfwords at +2 and +6 are stored at +144 and
            // +146 as offsets from the halfwords at 0x80072E8A and 0x80072E8E. The state becomes 6
            // and the +132 counter is cleared. L8 adds these offsets back on each step; for
            // example, +2 = 300 with a global of 200 stores 100 at +144.
            c.V0 = a.ReadU8(c.S1 + 72);
            c.V0 = c.V0 & 128;
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S1 + 2);
                c.V1 = 0x80070000;
                c.V1 = a.ReadU16(c.V1 + 11914);
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S1 + 144, (ushort)c.V0);
                c.A0 = 0x80070000;
                c.A0 = a.ReadU16(c.A0 + 11918);
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V1 = 6;
                a.WriteU16(c.S1 + 132, 0);
                a.WriteU16(c.S1 + 44, (ushort)c.V1);
                c.V0 = c.V0 - c.A0;
                a.WriteU16(c.S1 + 146, (ushort)c.V0);
            }
            // S3 briefly holds the pointer at +140 so its +52 flags can be tested; L1 replaces it
            // with the +96 link.
            c.V0 = a.ReadU32(c.S1 + 52);
            c.S3 = a.ReadU32(c.S1 + 140);
            c.V0 = c.V0 & 256;
            // With bit 0x100 clear here, the state is kept when the +140 block also has it clear,
            // or when that block has it set and the state is already 4. Every other combination
            // falls into the range check below.
            if (c.V0 == 0)
            {
                c.V0 = a.ReadU32(c.S3 + 52);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0)
                {
                    c.V0 = 4;
                    goto L0;
                }
                c.V0 = 4;
                c.V1 = a.ReadU16(c.S1 + 44);
                if (c.V1 == c.V0) goto L1;
            }
            // Range check on the state: 5 and above are kept, 0 and 1 end the step through
            // 0x801C16F0 at L9, and 2 to 4 become state 5 with +132 cleared and +134 set from
            // +126.
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L1;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V1 = 5;
                goto L9;
            }
            c.V1 = 5;
            c.V0 = a.ReadU16(c.S1 + 126);
            a.WriteU16(c.S1 + 44, (ushort)c.V1);
            a.WriteU16(c.S1 + 132, 0);
            // +134 = (+126 + 1024) & 4095, which wraps the sum into 0 to 4095; for example, +126 =
            // 3500 gives 428.
            c.V0 = c.V0 + 1024;
            c.V0 = c.V0 & 4095;
            a.WriteU16(c.S1 + 134, (ushort)c.V0);
            // Calls the routine whose address is stored at 0x8003C6D8 with A0 = 1664; nothing here
            // reads its result.
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14632);
            c.A0 = 1664;
            c.RA = 0x801D9894;
            Dispatcher.Call(c, m, c.V0);
        L0:
            c.V1 = a.ReadU16(c.S1 + 44);
        L1:
            c.S3 = a.ReadU32(c.S1 + 96);
            // States 7 and above skip every handler and go straight to the angle write at L12,
            // using the +96 link loaded just above.
            c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.V1 << 2);
                goto L12;
            }
            c.V0 = (uint)((int)c.V1 << 2);
            // Reads word state*4 of the table at 0x801BCC80 and branches on the address it holds.
            // The seven compared addresses select L2 to L8; any other address is passed to
            // Dispatcher.Call, after which the routine returns at once.
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 13184);
            uint Task_3 = c.V0;
            if (Task_3 <= 2149423676)
	        {
		        if (Task_3 == 2149423296)
		        {goto L2;}
		        if (Task_3 == 2149423528)
		        {goto L3;}
		        if (Task_3 == 2149423676)
		        {goto L4;}
	        }
	        else if (Task_3 <= 2149423848)
	        {
		        if (Task_3 == 2149423760)
		        {goto L5;}
		        if (Task_3 == 2149423848)
		        {goto L6;}
	        }
	        else
	        {
		        if (Task_3 == 2149423920)
		        {goto L7;}
		        if (Task_3 == 2149424240)
		        {goto L8;}
	        }
	        Dispatcher.Call(c, m, c.V0);
	        return;
        // L2 creates the partner block. The routine stored at 0x8003C6B4 is called with A0 = 3 and
        // A1 = 8. Its result is sign-extended from 16 bits into S2, and -1 ends the step with no
        // further writes.
        L2:
            c.A0 = 3;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14668);
            c.A1 = 8;
            c.RA = 0x801D98D8;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)(c.V0) >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S2 == c.V0) goto L13;
            // A zero from TE5_AllocEntity also ends the step. Otherwise
            // TE5_CreateEntityFromCurrentEntity gets A0 = 0x3D and the new block, and the two are
            // linked both ways: this block's +96 names the new one, whose +96 and +92 name this
            // block. That matches the back-link test in TE5_EntityFrozenShadeIcicleUnk.
            c.A1 = 0x80080000;
            c.A1 = c.A1 - 17528;
            c.A0 = c.S1;
            c.RA = 0x801D98FC;
            TE5_AllocEntity(c, m);
            c.S3 = c.V0;
            if (c.S3 == 0)
            {
                c.A0 = 0x3D;
                goto L13;
            }
            c.A0 = 0x3D;
            c.A1 = c.S3;
            c.RA = 0x801D9910;
            TE5_CreateEntityFromCurrentEntity(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2336;
            a.WriteU32(c.S1 + 96, c.S3);
            a.WriteU32(c.S3 + 96, c.S1);
            a.WriteU32(c.S3 + 92, c.S1);
            c.RA = 0x801D9928;
            TE5_InitializeEntity(c, m);
            // The shift-and-add chain computes S2 * 52 (((2+1)*4+1)*4), so S0 is record S2 of a
            // 52-byte-stride table at 0x80086A9C; for example, S2 = 3 gives 0x80086B38.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 27292;
            c.S0 = c.V0 + c.V1;
            // The index is kept at +100 so L7 can rebuild the same record pointer. +60 is cleared
            // and bit 0x800000 is set in the +52 word.
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V1 = 0x800000;
            a.WriteU32(c.S1 + 100, c.S2);
            a.WriteU16(c.S1 + 60, 0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                a.WriteU32(c.S1 + 52, c.V0);
            }
            else
            {
                a.WriteU32(c.S1 + 52, c.V0);
                c.V0 = 8;
                // Walks the list that starts at that record, following the word at +0 of each node
                // until it is zero, and writes 8 to the halfword at +50 of every node.
                do
                {
                    Poll(c, m);
                    a.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0 + 0);
                } while (c.S0 != 0);
            }
            // Sets the starting values for the timed handlers: +130 = 0x1200; +124, +126, +128 and
            // the +132 counter to zero; and 16 in each of bytes +136, +137 and +138.
            c.V0 = 0x1200;
            a.WriteU16(c.S1 + 130, (ushort)c.V0);
            c.V0 = 16;
            a.WriteU16(c.S1 + 124, 0);
            a.WriteU16(c.S1 + 126, 0);
            a.WriteU16(c.S1 + 128, 0);
            a.WriteU16(c.S1 + 132, 0);
            a.WriteU8(c.S1 + 136, (byte)c.V0);
            a.WriteU8(c.S1 + 137, (byte)c.V0);
            a.WriteU8(c.S1 + 138, (byte)c.V0);
            goto L12;
        // L3 counts +132 up by one per step. Each step adds 32 to +124, 120 to +128 and -128 to
        // +130, and adds 1, 3 and 7 to bytes +136 to +138, which wrap at 256.
        L3:
            c.A0 = a.ReadU16(c.S1 + 132);
            c.V0 = a.ReadU16(c.S1 + 124);
            c.V1 = a.ReadU16(c.S1 + 130);
            c.A0 = c.A0 + 1;
            c.V0 = c.V0 + 32;
            c.V1 = c.V1 - 128;
            a.WriteU16(c.S1 + 132, (ushort)c.A0);
            c.A0 = (uint)(ushort)c.A0;
            a.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 128);
            // When the incremented counter reaches 17, +60 becomes 14, the state advances and +132
            // is reloaded. Starting from L2's values, the seventeenth step leaves +130 = 4608 -
            // 17*128 = 2432, +124 = 544 and bytes 33, 67 and 135.
            c.A0 = (uint)((int)c.A0 < 17 ? 1 : 0);
            a.WriteU16(c.S1 + 130, (ushort)c.V1);
            c.V1 = a.ReadU8(c.S1 + 136);
            c.V0 = c.V0 + 120;
            a.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S1 + 137);
            c.V1 = c.V1 + 1;
            a.WriteU8(c.S1 + 136, (byte)c.V1);
            c.V1 = a.ReadU8(c.S1 + 138);
            c.V0 = c.V0 + 3;
            c.V1 = c.V1 + 7;
            a.WriteU8(c.S1 + 137, (byte)c.V0);
            if (c.A0 != 0)
            {
                a.WriteU8(c.S1 + 138, (byte)c.V1);
            }
            else
            {
                a.WriteU8(c.S1 + 138, (byte)c.V1);
                c.V0 = 14;
                a.WriteU16(c.S1 + 60, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 44);
                c.V1 = a.ReadU16(c.S1 + 48);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S1 + 44, (ushort)c.V0);
                // The reload is +48 * 24 + 32; for example, +48 = 2 puts 80 into +132.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + 32;
                a.WriteU16(c.S1 + 132, (ushort)c.V0);
            }
            c.A0 = c.S1;
            goto L11;
        // L4 counts +132 down and adds 32 to +124 on each step. A counter that enters at 0 wraps
        // to 0xFFFF before the test.
        L4:
            c.V1 = a.ReadU16(c.S1 + 132);
            c.V0 = a.ReadU16(c.S1 + 124);
            c.V1 = c.V1 - 1;
            c.V0 = c.V0 + 32;
            a.WriteU16(c.S1 + 132, (ushort)c.V1);
            c.V1 = (uint)(ushort)c.V1;
            if (c.V1 != 0)
            {
                a.WriteU16(c.S1 + 124, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.S1 + 124, (ushort)c.V0);
                // At zero the state advances. +134 becomes the TE5_GetAngleBetweenEntities result
                // minus 1024, wrapped to 0 to 4095, measured against the block at 0x80072E88,
                // whose +2 and +6 halfwords are the pair read at the top.
                c.A0 = c.S1;
                c.V0 = a.ReadU16(c.S1 + 44);
                c.A1 = 0x80070000;
                c.A1 = c.A1 + 11912;
                a.WriteU16(c.S1 + 132, 0);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S1 + 44, (ushort)c.V0);
                c.RA = 0x801D9A7C;
                TE5_GetAngleBetweenEntities(c, m);
                c.V0 = c.V0 - 1024;
                c.V0 = c.V0 & 4095;
                a.WriteU16(c.S1 + 134, (ushort)c.V0);
            }
            c.A0 = c.S1;
            goto L11;
        // L5 replaces +126 each step with the TE5_GetNormalizedAngle result for A0 = 64, the
        // current +126 and +134, and adds 32 to +124.
        L5:
            c.A0 = 64;
            c.A1 = a.ReadU16(c.S1 + 126);
            c.V0 = a.ReadU16(c.S1 + 124);
            c.A2 = a.ReadU16(c.S1 + 134);
            c.V0 = c.V0 + 32;
            a.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.RA = 0x801D9AAC;
            TE5_GetNormalizedAngle(c, m);
            c.S2 = c.V0;
            c.V1 = a.ReadU16(c.S1 + 134);
            // Only the low 16 bits of the result are compared with +134. On a match, +132 becomes
            // 8, the state advances and +134 rises by 1024 without wrapping.
            c.V0 = (uint)(ushort)c.S2;
            if (c.V1 != c.V0)
            {
                a.WriteU16(c.S1 + 126, (ushort)c.S2);
            }
            else
            {
                a.WriteU16(c.S1 + 126, (ushort)c.S2);
                c.V0 = 8;
                a.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 44);
                c.V1 = a.ReadU16(c.S1 + 134);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 1024;
                a.WriteU16(c.S1 + 44, (ushort)c.V0);
                a.WriteU16(c.S1 + 134, (ushort)c.V1);
            }
            c.A0 = c.S1;
            goto L11;
        // L6 counts +132 down while adding 32 to +124. At zero it calls TE5_UnkEntityFunc0 with
        // +134 and 1536, then func_801C1AA4 on this block, and leaves the state and the zero
        // counter unchanged.
        L6:
            c.V0 = a.ReadU16(c.S1 + 124);
            c.V1 = a.ReadU16(c.S1 + 132);
            c.V0 = c.V0 + 32;
            if (c.V1 != 0)
            {
                a.WriteU16(c.S1 + 124, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.A0 = a.ReadU16(c.S1 + 134);
                c.A1 = 1536;
                c.RA = 0x801D9B08;
                TE5_UnkEntityFunc0(c, m);
                c.A0 = c.S1;
                c.RA = 0x801D9B10;
                func_801C1AA4(c, m);
                c.A0 = c.S1;
                goto L11;
            }
            c.V0 = a.ReadU16(c.S1 + 132);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.A0 = c.S1;
            goto L11;
        // L7 counts +132 up, and at 32 the step ends through 0x801C16F0. Below that, bytes +136,
        // +137 and +138 drop by 1, 2 and 4 (adding 254 and 252 is -2 and -4 modulo 256).
        // func_801D9334 then gets the lowered +136 in A1, and the list rebuilt from +100 is
        // walked.
        L7:
            c.V0 = a.ReadU16(c.S1 + 132);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = (uint)(ushort)c.V0;
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S2 = 0;
                goto L9;
            }
            c.S2 = 0;
            c.A0 = c.S1;
            c.V1 = a.ReadU32(c.S1 + 100);
            c.A1 = a.ReadU8(c.S1 + 136);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 27292;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.S1 + 137);
            c.V1 = a.ReadU8(c.S1 + 138);
            c.A1 = c.A1 - 1;
            a.WriteU8(c.S1 + 136, (byte)c.A1);
            c.V0 = c.V0 + 254;
            c.V1 = c.V1 + 252;
            a.WriteU8(c.S1 + 137, (byte)c.V0);
            a.WriteU8(c.S1 + 138, (byte)c.V1);
            c.RA = 0x801D9BA0;
            func_801D9334(c, m);
            if (c.S0 == 0) goto L12;
            c.S4 = 0x80180000;
            c.S4 = c.S4 + 10488;
            // For node index S2, the signed halfword at 0x80182908 + 2*S2 is multiplied by the
            // +132 counter, and only LO is used. The signed halfword at 0x801828F8 + 2*S2 plus
            // +134, wrapped to 0 to 4095, is the other argument to TE5_UnkEntityFunc0.
            do
            {
                Poll(c, m);
                c.V1 = c.S2 & 0xFFFF;
                c.V1 = c.V1 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.A0 = (uint)(short)a.ReadU16(c.At + 10504);
                c.V0 = a.ReadU16(c.S1 + 132);
                long product = (long)(int)c.A0 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V1 = c.V1 + c.S4;
                c.A0 = a.ReadU16(c.S1 + 134);
                c.V0 = (uint)(short)a.ReadU16(c.V1);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.LO;
                c.A0 = c.A0 & 4095;
                c.RA = 0x801D9BF0;
                TE5_UnkEntityFunc0(c, m);
                // The halfword at +10 of this block is added to node halfwords +8, +20, +32 and
                // +44, and the halfword at +14 to +10, +22, +34 and +46, giving four pairs spaced
                // 12 bytes apart.
                c.A0 = a.ReadU16(c.S1 + 10);
                c.V0 = a.ReadU16(c.S0 + 8);
                c.V1 = a.ReadU16(c.S0 + 20);
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 32);
                c.V1 = c.A0 + c.V1;
                a.WriteU16(c.S0 + 20, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S0 + 44);
                c.V0 = c.A0 + c.V0;
                c.V1 = c.A0 + c.V1;
                a.WriteU16(c.S0 + 32, (ushort)c.V0);
                a.WriteU16(c.S0 + 44, (ushort)c.V1);
                c.A0 = a.ReadU16(c.S1 + 14);
                c.V0 = a.ReadU16(c.S0 + 10);
                c.V1 = a.ReadU16(c.S0 + 22);
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.S0 + 10, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 34);
                c.V1 = c.A0 + c.V1;
                a.WriteU16(c.S0 + 22, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S0 + 46);
                c.V0 = c.A0 + c.V0;
                c.V1 = c.A0 + c.V1;
                a.WriteU16(c.S0 + 34, (ushort)c.V0);
                a.WriteU16(c.S0 + 46, (ushort)c.V1);
                // S2 advances only when another node follows, so node k uses table entry k in both
                // tables.
                c.S0 = a.ReadU32(c.S0 + 0);
                if (c.S0 == 0) break;
                c.S2 = c.S2 + 1;
            } while (true);
            c.S2 = c.S2 + 1;
            goto L12;
        // L8 places +2 and +6 at the stored +144/+146 offsets from the pair at
        // 0x80072E8A/0x80072E8E and counts +132 up. Below 32 it continues at L10; at 32 it ends
        // through 0x801C16F0. S3 now holds 0x80072E88, so L12 writes into that block's +48.
        L8:
            c.S3 = 0x80070000;
            c.S3 = c.S3 + 11912;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU16(c.V0 + 11914);
            c.V1 = a.ReadU16(c.S1 + 144);
            c.A0 = a.ReadU16(c.S1 + 146);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 132);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1 + 11918);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = (uint)(ushort)c.V0;
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 != 0)
            {
                a.WriteU16(c.S1 + 6, (ushort)c.V1);
                goto L10;
            }
            a.WriteU16(c.S1 + 6, (ushort)c.V1);
        // L9 passes this block to the routine at 0x801C16F0 and skips both L11 and L12.
        L9:
            c.A0 = c.S1;
            c.RA = 0x801D9CC0;
            Dispatcher.Call(c, m, 0x801C16F0);
            goto L13;
        // L10 lowers bytes +136, +138 and +137 by 1, 4 and 2, the same amounts L7 uses.
        L10:
            c.A0 = c.S1;
            c.V0 = a.ReadU8(c.S1 + 136);
            c.V1 = a.ReadU8(c.S1 + 138);
            c.V0 = c.V0 - 1;
            a.WriteU8(c.S1 + 136, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 137);
            c.V1 = c.V1 + 252;
            a.WriteU8(c.S1 + 138, (byte)c.V1);
            c.V0 = c.V0 + 254;
            a.WriteU8(c.S1 + 137, (byte)c.V0);
        // L11 calls func_801D9334; every jump here loads A0 with this block first.
        L11:
            c.RA = 0x801D9CF8;
            func_801D9334(c, m);
        // L12 writes (+126 + 1024) & 4095 into +48 of whatever S3 holds on this path: the +96
        // partner after dispatch, the new block after L2, or 0x80072E88 after L8.
        L12:
            c.V0 = a.ReadU16(c.S1 + 126);
            c.V0 = c.V0 + 1024;
            c.V0 = c.V0 & 4095;
            a.WriteU16(c.S3 + 48, (ushort)c.V0);
        L13:
            c.RA = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Updates the block in A0 from the block its +96 word names. Unless that block's +38
        /// halfword is 76 and its own +96 points back here, the routine at 0x801C16F0 is called on
        /// this block, and the update then continues anyway.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_EntityFrozenShadeIcicleUnk(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = a.ReadU32(c.S0 + 96);
            c.V1 = a.ReadU16(c.S1 + 38);
            c.V0 = 76;
            if (c.V1 == c.V0)
            {
                c.V0 = a.ReadU32(c.S1 + 96);
                if (c.V0 == c.S0) goto L0;
            }
            c.A0 = c.S0;
            c.RA = 0x801D9D74;
            Dispatcher.Call(c, m, 0x801C16F0);
        L0:
            c.V0 = a.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2336;
                c.RA = 0x801D9D94;
                TE5_InitializeEntity(c, m);
                c.V0 = 0x3FFF0000;
                c.V0 = c.V0 | 0xFFFF;
                c.V1 = a.ReadU32(c.S0 + 52);
                c.A0 = 2;
                a.WriteU8(c.S0 + 70, (byte)c.A0);
                a.WriteU8(c.S0 + 71, (byte)c.A0);
                c.V1 = c.V1 & c.V0;
                a.WriteU32(c.S0 + 52, c.V1);
            }
            // Copies the linked block's first two words, +0 and +4, into the same slots here.
            c.V0 = a.ReadU32(c.S1 + 0);
            a.WriteU32(c.S0 + 0, c.V0);
            c.V0 = a.ReadU32(c.S1 + 4);
            a.WriteU32(c.S0 + 4, c.V0);
            // +60 takes the linked block's +60 with bit 0 set, or 0 when that value is 0; for
            // example, the 14 set by L3 of func_801D97A8 becomes 15.
            c.V0 = a.ReadU16(c.S1 + 60);
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S1 + 60);
                c.V0 = c.V0 | 1;
                a.WriteU16(c.S0 + 60, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.S0 + 60, 0);
            }
            // +48 is the halfword func_801D97A8 writes into the block its +96 names. It goes with
            // 6144 to TE5_UnkEntityFunc0, and func_801C1AA4 then runs on this block.
            c.A0 = a.ReadU16(c.S0 + 48);
            c.A1 = 6144;
            c.RA = 0x801D9E00;
            TE5_UnkEntityFunc0(c, m);
            c.A0 = c.S0;
            c.RA = 0x801D9E08;
            func_801C1AA4(c, m);
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// A leaf routine with no frame. It clears halfwords +80 and +82 and byte +125 of the block
        /// whose pointer is stored at 0x8006C26C, then sets its +44 to the low byte of A0 and +46
        /// to 0; for example, A0 = 0x1234 stores 0x34. The pointer is read again before the second
        /// group of writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D9E20(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 15764);
            a.WriteU16(c.V0 + 82, 0);
            a.WriteU16(c.V0 + 80, 0);
            a.WriteU8(c.V0 + 125, 0);
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 15764);
            c.A0 = c.A0 & 0xFF;
            a.WriteU16(c.V0 + 44, (ushort)c.A0);
            a.WriteU16(c.V0 + 46, 0);
        }

        /// <summary>
        /// Tries (A0 &amp; 0xFF) spawns and adds A1 into each new block's +6 offset. The loop
        /// counts attempts, not successes, so a zero from TE5_AllocEntity still uses up a pass, and
        /// a low byte of 0 runs no pass at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D9E50(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 48;
            a.WriteU32(c.SP + 32, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 36, c.S3);
            c.S3 = c.A1;
            a.WriteU32(c.SP + 28, c.S1);
            c.S1 = 0;
            c.V0 = c.S2 & 0xFF;
            a.WriteU32(c.SP + 40, c.RA);
            if ((int)c.V0 <= 0)
            {
                a.WriteU32(c.SP + 24, c.S0);
            }
            else
            {
                a.WriteU32(c.SP + 24, c.S0);
                do
                {
                    Poll(c, m);
                    // TE5_AllocEntity gets A0 = 0x8007D308 and A1 = A0 + 6016 = 0x8007EA88.
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 11512;
                    c.A1 = c.A0 + 6016;
                    c.RA = 0x801D9E8C;
                    TE5_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 != 0)
                    {
                        // A new block is first passed to 0x801C16F0, then filled by
                        // TE5_MakeEntityFromId with A0 = 0x3E, A1 = the block pointer stored at
                        // 0x8006C26C and A2 = the new block. After that, +52 is overwritten with
                        // 0xC8000000.
                        c.A0 = c.S0;
                        c.RA = 0x801D9EA0;
                        Dispatcher.Call(c, m, 0x801C16F0);
                        c.A0 = 0x3E;
                        c.A1 = 0x80070000;
                        c.A1 = a.ReadU32(c.A1 - 15764);
                        c.A2 = c.S0;
                        c.RA = 0x801D9EB4;
                        TE5_MakeEntityFromId(c, m);
                        c.V0 = 0xC8000000;
                        a.WriteU32(c.S0 + 52, c.V0);
                        c.RA = 0x801D9EC0;
                        // +2 shifts by (rand & 0x3F) - 32, a range of -32 to +31; a random 10
                        // gives -22.
                        Random_te5(c, m);
                        c.V1 = a.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 & 0x3F;
                        c.V1 = c.V1 - 32;
                        c.V1 = c.V1 + c.V0;
                        a.WriteU16(c.S0 + 2, (ushort)c.V1);
                        c.RA = 0x801D9ED8;
                        Random_te5(c, m);
                        // +12 is set to 0xFFFFC000 (-0x4000 as a signed word), and +6 shifts by
                        // (rand & 0x3F) + A1 - 32.
                        c.V1 = 0xFFFFC000;
                        c.V0 = c.V0 & 0x3F;
                        c.A0 = c.S3 - 32;
                        a.WriteU32(c.S0 + 12, c.V1);
                        c.V1 = a.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 + c.V0;
                        a.WriteU16(c.S0 + 6, (ushort)c.V1);
                        c.RA = 0x801D9EFC;
                        // A random bit decides whether halfword +36 is incremented; +44 is 0x30
                        // either way.
                        Random_te5(c, m);
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x30;
                        }
                        else
                        {
                            c.V0 = 0x30;
                            c.V0 = a.ReadU16(c.S0 + 36);
                            c.V0 = c.V0 + 1;
                            a.WriteU16(c.S0 + 36, (ushort)c.V0);
                            c.V0 = 0x30;
                        }
                        a.WriteU16(c.S0 + 44, (ushort)c.V0);
                        c.RA = 0x801D9F24;
                        // Bit 0 of another random value goes to +48. When it is 1, +44 becomes
                        // 0x31 and a further random bit picks a pair with opposite signs: +140 =
                        // 0xD00 with +8 = 0xFFFF3000, or +140 = 0xFFFFF300 with +8 = 0xD000. When
                        // it is 0, +8 and +140 are not written here.
                        Random_te5(c, m);
                        c.V0 = c.V0 & 1;
                        a.WriteU16(c.S0 + 48, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 48);
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x31;
                        }
                        else
                        {
                            c.V0 = 0x31;
                            a.WriteU16(c.S0 + 44, (ushort)c.V0);
                            c.RA = 0x801D9F44;
                            Random_te5(c, m);
                            c.V0 = c.V0 & 1;
                            if (c.V0 == 0)
                            {
                                c.V1 = 0xFFFF0000;
                            }
                            else
                            {
                                c.V1 = 0xFFFF0000;
                                c.V1 = c.V1 | 0x3000;
                                c.V0 = 0xD00;
                                a.WriteU32(c.S0 + 140, c.V0);
                                a.WriteU32(c.S0 + 8, c.V1);
                                goto L0;
                            }
                            c.V0 = 0xFFFFF300;
                            a.WriteU32(c.S0 + 140, c.V0);
                            c.V0 = 0x0000D000;
                            a.WriteU32(c.S0 + 8, c.V0);
                        }
                    // After each successful spawn, if the block at 0x8006C26C has +44 = 0x16, its
                    // +8 word moves by 16384: up when its +20 halfword is non-zero, down when it
                    // is zero. These shifts add up, so three spawns with +20 = 0 lower it by
                    // 49152.
                    L0:
                        c.A0 = 0x80070000;
                        c.A0 = a.ReadU32(c.A0 - 15764);
                        c.V1 = a.ReadU16(c.A0 + 44);
                        c.V0 = 0x16;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = a.ReadU16(c.A0 + 20);
                            if (c.V0 != 0)
                            {
                                c.V0 = a.ReadU32(c.A0 + 8);
                                c.V0 = c.V0 + 16384;
                            }
                            else
                            {
                                c.V0 = a.ReadU32(c.A0 + 8);
                                c.V0 = c.V0 - 16384;
                            }
                            a.WriteU32(c.A0 + 8, c.V0);
                        }
                    }
                    // S1 counts attempts, and the limit is re-read from the low byte of S2 on
                    // every pass.
                    c.S1 = c.S1 + 1;
                    c.V0 = c.S2 & 0xFF;
                    c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
                } while (c.V0 != 0);
            }
            c.RA = a.ReadU32(c.SP + 40);
            c.S3 = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 48;
        }
    }
}
