/*
 * Per-frame update routines for several entities, plus one point-testing helper, all working on a
 * CpuContext register set and on emulated memory reached through PSMemory. Each working method
 * opens a stack frame by lowering SP, saves RA and the S registers it uses in that frame, and
 * restores them at its shared exit. Entities are passed in A0 as addresses in emulated memory. The
 * 16-bit field at offset 44 of the entity selects which stage runs, and stages rewrite it or end
 * by calling DestroyEntity_no3. Routines not written here are reached through Dispatcher.Call with
 * a target address, after RA is set to a fixed return value.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Numerics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using CMath = System.Math;

namespace Recompiled
{
    public static unsafe partial class SoTN_no3
    {
        /// <summary>
        /// Reads the 16-bit step at +44 of the entity in A0. At step 0 it records a bit index at
        /// +180, destroys the entity if that bit is already set in a byte array at a fixed address,
        /// and otherwise picks one of two routine addresses for +184 from a halfword table. At
        /// steps 1 to 4 it sets that bit and moves to step 5 once the byte at +72 is nonzero.
        /// Unless the entity was destroyed, each call ends by invoking the routine stored at +184.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_no3(CpuContext c, IMemory m)
        {
            // The cast needs the PSMemory implementation of IMemory; any other implementation
            // makes it throw.
            PSMemory psm = (PSMemory)m;

            // Opens a 24-byte frame that saves only RA, at SP+16. The entity pointer stays in A2
            // until the final call.
            c.SP = (uint)(c.SP - 24);
            c.A2 = c.A0;
            psm.WriteU32((uint)(c.SP + 16), c.RA);
            c.V0 = psm.ReadU16(c.A2 + 44);
            // Step 0 falls through to setup. Any other step jumps to the bit-set path, with V0
            // holding whether the step is below 5.
            if (c.V0 != 0)
            {
                c.V0 = ((c.V0 < 5) ? 1u : 0u);
                goto label_3;
            }
            c.V0 = ((c.V0 < 5) ? 1u : 0u);
            c.V0 = psm.ReadU16(c.A2 + 48);
            // The bit index is the parameter at +48 plus 48. It is saved at +180 so later steps
            // set the same bit; parameter 5 gives index 53.
            c.A0 = (uint)(c.V0 + 48);
            c.V0 = c.A0;
            psm.WriteU16(c.A2 + 180, (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            // The byte offset is index >> 3 and the bit number is index & 7, in the array at
            // 2147745792 - 16660. Index 53 reads byte 6 and tests bit 5.
            c.V0 = (uint)c.V0 >> 3;
            c.At = 2147745792;
            c.At += c.V0;
            c.V0 = psm.ReadU8((uint)(c.At - 16660));
            c.V1 = (uint)(c.A0 & 7);
            c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
            c.V0 = (uint)(c.V0 & 1);
            // A clear bit continues setup. A set bit destroys the entity and jumps straight to the
            // exit, so the routine at +184 is not called.
            if (c.V0 == 0)
            {
                goto label_1;
            }
            c.A0 = (uint)(c.A0 - 48);
            c.A0 = c.A2;
            c.RA = 2149352544;
            DestroyEntity_no3(c, m);
            goto label_end;
        label_1:
            c.A0 = (uint)(c.A0 - 48);
            c.V0 = c.A0 & 65535;
            c.V0 = (uint)c.V0 << 1;
            c.At = 2149056512;
            c.At += c.V0;
            c.A0 = psm.ReadU16(c.At + 7308);
            // Table values below 128 store the routine address 2149318656 + 26244 at +184. Values
            // of 128 and up store 2149318656 + 28824 and are reduced by 128.
            c.V0 = ((c.A0 < 128) ? 1u : 0u);
            if (c.V0 == 0)
            {
                goto label_2;
            }
            c.V0 = 2149318656;
            c.V0 = (uint)(c.V0 + 26244);
            psm.WriteU32(c.A2 + 184, c.V0);
            goto label_4;
        label_2:
            c.V0 = 2149318656;
            c.V0 = (uint)(c.V0 + 28824);
            psm.WriteU32(c.A2 + 184, c.V0);
            c.A0 = (uint)(c.A0 - 128);
        label_4:
            c.V0 = 32768;
            c.V0 = c.A0 + c.V0;
            psm.WriteU16(c.A2 + 48, (ushort)c.V0);
            goto label_0;
        label_3:
            c.A0 = psm.ReadU16(c.A2 + 180);
            if (c.V0 == 0)
            {
                goto label_0;
            }
            // The bit is set only when the byte at +72 is nonzero; while it is zero the step does
            // not change.
            c.V0 = psm.ReadU8(c.A2 + 72);
            if (c.V0 == 0)
            {
                c.A1 = (uint)((int)c.A0 >> 3);
                goto label_0;
            }
            // Sets bit index & 7 of byte index >> 3, the same bit step 0 tested, then writes step
            // 5. Later calls skip this block, and a new entity with the same parameter would be
            // destroyed in its step 0.
            c.A1 = (uint)((int)c.A0 >> 3);
            c.A0 = (uint)(c.A0 & 7);
            c.V0 = 1;
            c.At = 2147745792;
            c.At += c.A1;
            c.V1 = psm.ReadU8((uint)(c.At - 16660));
            c.V0 = (uint)((int)c.V0 << ((int)c.A0 & 31));
            c.V1 = c.V1 | c.V0;
            c.V0 = 5;
            c.At = 2147745792;
            c.At += c.A1;
            psm.WriteU8((uint)(c.At - 16660), (byte)c.V1);
            psm.WriteU16(c.A2 + 44, (ushort)c.V0);
        label_0:
            c.V0 = psm.ReadU32(c.A2 + 184);
            c.A0 = c.A2;
            c.RA = 2149352728;
            Dispatcher.Call(c, m, c.V0);
        label_end:
            c.RA = psm.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// Runs the pre-hook registered for this routine. EntityMessageBox_no3_Impl runs only when
        /// the hook returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_no3(CpuContext c, IMemory m)
        {
            // Execute pre-hook
            if (!PreHook.Run(Translation.ScriptFunctions_no3.EntityMessageBox_no3, c, m)) return;

            EntityMessageBox_no3_Impl(c, m);
        }

        /// <summary>
        /// Five-step routine keyed by the 16-bit step at +44. Step 0 obtains an index and a chain
        /// of linked nodes and reads two header bytes. Step 1 clears an image area and lays out the
        /// nodes. Step 2 fills a zeroed buffer through BlitChar_no3 and passes it to LoadTPage.
        /// Step 3 moves and fades the nodes over eight calls. Step 4 waits until a counter passes
        /// the value at +48 and then destroys the entity. Below, w means the halfword at +128 and h
        /// the halfword at +130.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_no3_Impl(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;

            // Opens an 80-byte frame. S0 to S3 and RA are saved at SP+56 to SP+72; SP+16 to SP+24
            // hold LoadTPage stack arguments, SP+32 to SP+38 a four-halfword block for ClearImage,
            // and SP+40 a halfword cell shared with BlitChar_no3.
            c.SP = (uint)(c.SP - 80);
            psm.WriteU32((uint)(c.SP + 56), c.S0);
            c.S0 = c.A0;
            psm.WriteU32((uint)(c.SP + 72), c.RA);
            psm.WriteU32((uint)(c.SP + 68), c.S3);
            psm.WriteU32((uint)(c.SP + 64), c.S2);
            psm.WriteU32((uint)(c.SP + 60), c.S1);
            c.V1 = psm.ReadU16(c.S0 + 44);
            c.V0 = ((c.V1 < 5) ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.V0 = (uint)c.V1 << 2;
            }
            else
            {
                c.V0 = (uint)c.V1 << 2;
                // Steps 0 to 4 index a word table at 2149253120 + 30288 (step * 4). Each loaded
                // address maps to a label below, and an address with no match goes to the
                // dispatcher instead. Steps 5 and above do nothing.
                c.At = 2149253120;
                c.At += c.V0;
                c.V0 = psm.ReadU32((uint)(c.At + 30288));
                uint __switch_on_0 = c.V0;
                switch (__switch_on_0)
                {
                    case 2149352816: goto label_1;
                    case 2149353044: goto label_2;
                    case 2149353520: goto label_4;
                    case 2149353736: goto label_5;
                    case 2149353996: goto label_8;
                    default: break;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }
            goto label_end;
        label_1:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2744);
            c.RA = 2149352832;
            InitializeEntity_no3(c, m);
            c.V1 = 65536;
            // Sets bit 16 and flips bit 27 of the flags word at +52. A zero value at +48 is
            // replaced with 96, which step 4 uses as its wait length.
            c.V0 = psm.ReadU32(c.S0 + 52);
            c.A0 = psm.ReadU16(c.S0 + 48);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0)
            {
                goto label_6;
            }
            psm.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 96;
            psm.WriteU16(c.S0 + 48, (ushort)c.V0);
            goto label_7;
        label_6:
            psm.WriteU32(c.S0 + 52, c.V0);
        label_7:
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = psm.ReadU32((uint)(c.V0 - 14408));
            c.A1 = 3;
            c.RA = 2149352896;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.A0 != c.V0)
            {
                goto label_9;
            }
            c.V0 = (uint)c.A0 << 1;
            psm.WriteU16(c.S0 + 44, (ushort)0);
            goto label_10;
        label_9:
            c.V0 = (uint)c.A0 << 1;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = (uint)(c.V1 + 28652);
            c.A1 = (uint)(c.V0 + c.V1);
            c.V0 = psm.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            psm.WriteU32(c.S0 + 100, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 != 0)
            {
                goto label_11;
            }
            psm.WriteU32(c.S0 + 52, c.V0);
            goto label_12;
        label_11:
            psm.WriteU32(c.S0 + 52, c.V0);
            // Walks the chain starting at the record itself, following the word at offset 0 of
            // each node until it is zero, and writes 8 to the halfword at +50 of every node.
            c.V0 = 8;
        label_13:
            Interrupts.Poll(c, m);
            psm.WriteU16(c.A1 + 50, (ushort)c.V0);
            c.A1 = psm.ReadU32(c.A1);
            if (c.A1 != 0)
            {
                goto label_13;
            }
        label_12:
            c.A0 = psm.ReadU32(c.S0 + 124);
            c.V0 = psm.ReadU8(c.A0);
            psm.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = psm.ReadU32(c.S0 + 124);
            c.V1 = psm.ReadU8(c.A0 + 1);
            c.V0 = (uint)(c.V0 + 2);
            psm.WriteU32(c.S0 + 124, c.V0);
            psm.WriteU16(c.S0 + 130, (ushort)c.V1);
        label_10:
            goto label_end;
        label_2:
            c.A0 = (uint)(c.SP + 32);
            c.A1 = 0;
            c.A2 = 0;
            c.V0 = 384;
            psm.WriteU16((uint)(c.SP + 34), (ushort)c.V0);
            c.V0 = 64;
            psm.WriteU16((uint)(c.SP + 32), (ushort)0);
            psm.WriteU16((uint)(c.SP + 36), (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S0 + 130);
            c.A3 = 0;
            psm.WriteU16((uint)(c.SP + 38), (ushort)c.V0);
            c.RA = 2149353092;
            Recompiled.SoTN_main.ClearImage(c, m);
            // Recomputes the record address from +100 and lays out each node of its chain. A2
            // numbers the nodes from 0, and A0 holds the value 128 written into selected bytes.
            c.V1 = psm.ReadU32(c.S0 + 100);
            c.V0 = (uint)c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = (uint)(c.V1 + 28652);
            c.A1 = (uint)(c.V0 + c.V1);
            if (c.A1 != 0)
            {
                goto label_14;
            }
            c.A2 = 0;
            goto label_37;
        label_14:
            c.A2 = 0;
            c.A0 = 128;
        label_16:
            Interrupts.Poll(c, m);
            // Node 0, the record itself, gets: byte 6 at +7; 16 at +26; posX - w/2 at +8 and posY
            // - h/2 at +10, where posX and posY are the entity halfwords at +2 and +6; bytes w and
            // h at +24 and +25; and fixed halfwords at +14, +38 and +50. With posX 128 and w 80,
            // +8 is 88.
            if (c.A2 != 0)
            {
                goto label_17;
            }
            c.V0 = 3;
            c.V0 = 6;
            psm.WriteU8(c.A1 + 7, (byte)c.V0);
            c.V0 = 16;
            psm.WriteU16(c.A1 + 26, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S0 + 128);
            c.V1 = psm.ReadU16(c.S0 + 2);
            c.V0 = (uint)c.V0 >> 1;
            c.V1 = (uint)(c.V1 - c.V0);
            psm.WriteU16(c.A1 + 8, (ushort)c.V1);
            c.V0 = psm.ReadU16(c.S0 + 130);
            c.V1 = psm.ReadU16(c.S0 + 6);
            psm.WriteU8(c.A1 + 12, (byte)0);
            psm.WriteU8(c.A1 + 13, (byte)c.A0);
            c.V0 = (uint)c.V0 >> 1;
            c.V1 = (uint)(c.V1 - c.V0);
            psm.WriteU16(c.A1 + 10, (ushort)c.V1);
            c.V0 = psm.ReadU8(c.S0 + 128);
            psm.WriteU8(c.A1 + 24, (byte)c.V0);
            c.V1 = psm.ReadU8(c.S0 + 130);
            c.V0 = 417;
            psm.WriteU16(c.A1 + 14, (ushort)c.V0);
            c.V0 = 509;
            psm.WriteU16(c.A1 + 38, (ushort)c.V0);
            c.V0 = 8;
            psm.WriteU16(c.A1 + 50, (ushort)c.V0);
            psm.WriteU8(c.A1 + 25, (byte)c.V1);
            goto label_18;
        // Every later node gets byte 3 at +7 and zeroes in the three bytes before each halfword
        // pair at +8, +20, +32 and +44. It also gets posX - w/2 - 4 at +8 and +32, and posX + w/2
        // + 4 at +20 and +44. With posX 128 and w 80, those are 84 and 172.
        label_17:
            c.V0 = 3;
            psm.WriteU8(c.A1 + 7, (byte)c.V0);
            c.V1 = psm.ReadU16(c.S0 + 128);
            c.V0 = psm.ReadU16(c.S0 + 2);
            c.V1 = (uint)c.V1 >> 1;
            c.V0 = (uint)(c.V0 - c.V1);
            c.V0 = (uint)(c.V0 - 4);
            psm.WriteU16(c.A1 + 32, (ushort)c.V0);
            psm.WriteU16(c.A1 + 8, (ushort)c.V0);
            c.V1 = psm.ReadU16(c.S0 + 128);
            c.V0 = psm.ReadU16(c.S0 + 2);
            psm.WriteU8(c.A1 + 40, (byte)0);
            psm.WriteU8(c.A1 + 28, (byte)0);
            psm.WriteU8(c.A1 + 16, (byte)0);
            psm.WriteU8(c.A1 + 4, (byte)0);
            psm.WriteU8(c.A1 + 41, (byte)0);
            psm.WriteU8(c.A1 + 29, (byte)0);
            psm.WriteU8(c.A1 + 17, (byte)0);
            psm.WriteU8(c.A1 + 5, (byte)0);
            psm.WriteU8(c.A1 + 42, (byte)0);
            psm.WriteU8(c.A1 + 30, (byte)0);
            psm.WriteU8(c.A1 + 18, (byte)0);
            psm.WriteU8(c.A1 + 6, (byte)0);
            c.V1 = (uint)c.V1 >> 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 + 4);
            psm.WriteU16(c.A1 + 44, (ushort)c.V0);
            psm.WriteU16(c.A1 + 20, (ushort)c.V0);
            // Node 1 gets 128 in bytes +6, +18, +30 and +42, and y = posY - h/2 - 4. Nodes 2 and
            // beyond get 128 in bytes +5, +17, +29 and +41, and y = posY + h/2 + 4. The y value
            // goes into all four halfwords at +10, +22, +34 and +46; with posY 100 and h 16, it is
            // 88 or 112.
            c.V0 = 1;
            if (c.A2 != c.V0)
            {
                goto label_19;
            }
            c.V1 = psm.ReadU16(c.S0 + 130);
            c.V0 = psm.ReadU16(c.S0 + 6);
            psm.WriteU8(c.A1 + 42, (byte)c.A0);
            psm.WriteU8(c.A1 + 30, (byte)c.A0);
            psm.WriteU8(c.A1 + 18, (byte)c.A0);
            psm.WriteU8(c.A1 + 6, (byte)c.A0);
            c.V1 = (uint)c.V1 >> 1;
            c.V0 = (uint)(c.V0 - c.V1);
            c.V0 = (uint)(c.V0 - 4);
            goto label_20;
        label_19:
            c.V1 = psm.ReadU16(c.S0 + 130);
            c.V0 = psm.ReadU16(c.S0 + 6);
            psm.WriteU8(c.A1 + 41, (byte)c.A0);
            psm.WriteU8(c.A1 + 29, (byte)c.A0);
            psm.WriteU8(c.A1 + 17, (byte)c.A0);
            psm.WriteU8(c.A1 + 5, (byte)c.A0);
            c.V1 = (uint)c.V1 >> 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 + 4);
        label_20:
            psm.WriteU16(c.A1 + 46, (ushort)c.V0);
            psm.WriteU16(c.A1 + 34, (ushort)c.V0);
            psm.WriteU16(c.A1 + 22, (ushort)c.V0);
            psm.WriteU16(c.A1 + 10, (ushort)c.V0);
            c.V0 = 508;
            psm.WriteU16(c.A1 + 38, (ushort)c.V0);
            c.V0 = 17;
            psm.WriteU16(c.A1 + 50, (ushort)c.V0);
        // The chain ends at a zero link. A2 is incremented on both branches, and the step then
        // advances to 2.
        label_18:
            c.A1 = psm.ReadU32(c.A1);
            if (c.A1 == 0)
            {
                goto label_15;
            }
            c.A2 = (uint)(c.A2 + 1);
            goto label_16;
        label_15:
            c.A2 = (uint)(c.A2 + 1);
        label_37:
            c.V0 = psm.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V0 + 1);
            goto label_38;
        label_4:
            c.V0 = psm.ReadU16(c.S0 + 128);
            c.V1 = psm.ReadU16(c.S0 + 130);
            c.V0 = (uint)c.V0 >> 1;
            long __mul_res_0 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)__mul_res_0;
            c.HI = (uint)(__mul_res_0 >> 32);
            c.S2 = 2148007936;
            c.S2 = (uint)(c.S2 - 4124);
            c.S1 = c.S2;
            c.A0 = psm.ReadU32(c.S0 + 124);
            c.A2 = 0;
            c.V0 = c.LO;
            if ((int)c.V0 > (int)0)
            {
                goto label_22;
            }
            psm.WriteU16((uint)(c.SP + 40), (ushort)0);
            goto label_23;
        label_22:
            psm.WriteU16((uint)(c.SP + 40), (ushort)0);
        label_24:
            Interrupts.Poll(c, m);
            psm.WriteU8(c.S1, (byte)0);
            c.V0 = psm.ReadU16(c.S0 + 128);
            c.V1 = psm.ReadU16(c.S0 + 130);
            c.V0 = (uint)c.V0 >> 1;
            long __mul_res_1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)__mul_res_1;
            c.HI = (uint)(__mul_res_1 >> 32);
            c.A2 = (uint)(c.A2 + 1);
            c.V0 = c.LO;
            c.V0 = (((int)c.A2 < (int)c.V0) ? 1u : 0u);
            if (c.V0 == 0)
            {
                goto label_25;
            }
            c.S1 = (uint)(c.S1 + 1);
            goto label_24;
        label_25:
            c.S1 = (uint)(c.S1 + 1);
        label_23:
            c.S1 = c.S2;
            c.S3 = 1;
        // Reads the byte string at the pointer from +124, which is already past the two header
        // bytes. A 0 ends the string. A 1 clears the cell at SP+40 and moves the line start S1 to
        // buffer + w*8 (640 for w 80). Any other byte goes to BlitChar_no3 with the current line
        // start and a row stride of w/2, and the value it returns becomes the next read position.
        label_26:
            Interrupts.Poll(c, m);
            c.V0 = psm.ReadU8(c.A0);
            if (c.V0 != 0)
            {
                goto label_27;
            }
            c.A1 = 0;
            goto label_21;
        label_27:
            c.A1 = 0;
            if (c.V0 != c.S3)
            {
                goto label_39;
            }
            c.A1 = (uint)(c.SP + 40);
            c.V0 = psm.ReadU16(c.S0 + 128);
            c.A0 = (uint)(c.A0 + 1);
            psm.WriteU16((uint)(c.SP + 40), (ushort)0);
            c.V0 = (uint)c.V0 << 3;
            c.S1 = (uint)(c.S2 + c.V0);
            goto label_26;
        label_39:
            c.A1 = (uint)(c.SP + 40);
            c.A3 = psm.ReadU16(c.S0 + 128);
            c.A2 = c.S1;
            c.A3 = (uint)c.A3 >> 1;
            c.RA = 2149353680;
            BlitChar_no3(c, m);
            c.A0 = c.V0;
            goto label_26;
        // Passes the buffer to LoadTPage with A1 to A3 zero and stack arguments 384, w and h. It
        // then joins the tail that zeroes +134 and advances the step.
        label_21:
            c.A0 = c.S2;
            c.V0 = 384;
            psm.WriteU32((uint)(c.SP + 16), c.V0);
            c.V0 = psm.ReadU16(c.S0 + 128);
            c.A2 = 0;
            psm.WriteU32((uint)(c.SP + 20), c.V0);
            c.V0 = psm.ReadU16(c.S0 + 130);
            c.A3 = 0;
            psm.WriteU32((uint)(c.SP + 24), c.V0);
            c.RA = 2149353728;
            Recompiled.SoTN_main.LoadTPage(c, m);
            goto label_36;
        // Step 3 counts calls in the halfword at +134 and walks the chain from the node that the
        // record's first word points to. The record itself is skipped, so the first node here is
        // the one step 1 handled as node 1.
        label_5:
            c.V0 = psm.ReadU16(c.S0 + 134);
            c.V1 = psm.ReadU32(c.S0 + 100);
            c.V0 = (uint)c.V0 + 1;
            psm.WriteU16(c.S0 + 134, (ushort)c.V0);
            c.V0 = (uint)c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)c.V0 << 2;
            c.At = 2148007936;
            c.At += c.V0;
            c.A1 = psm.ReadU32((uint)(c.At + 28652));
            if (c.A1 != 0)
            {
                goto label_29;
            }
            c.A2 = 0;
            goto label_28;
        label_29:
            c.A2 = 0;
        label_31:
            Interrupts.Poll(c, m);
            if (c.A2 != 0)
            {
                goto label_32;
            }
            // The offset d is (h + 8) * count / 8, rounded toward zero by adding 7 before the
            // arithmetic shift when the product is negative. With h 16, count 1 gives d = 3 and
            // count 8 gives d = 24.
            c.V0 = psm.ReadU16(c.S0 + 130);
            c.V1 = psm.ReadU16(c.S0 + 134);
            c.V0 = (uint)(c.V0 + 8);
            long __mul_res_3 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)__mul_res_3;
            c.HI = (uint)(__mul_res_3 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                goto label_33;
            }
            c.V0 = (uint)(c.V0 + 7);
        label_33:
            c.V0 = (uint)((int)c.V0 >> 3);
            // For the first node here, the halfwords at +34 and +46 become its +10 value plus d,
            // and the byte at +18 drops by 16 and is copied to +6.
            c.V1 = psm.ReadU16(c.A1 + 10);
            c.A0 = psm.ReadU8(c.A1 + 18);
            c.V1 = (uint)(c.V1 + c.V0);
            c.A0 = (uint)(c.A0 - 16);
            psm.WriteU16(c.A1 + 46, (ushort)c.V1);
            psm.WriteU16(c.A1 + 34, (ushort)c.V1);
            psm.WriteU8(c.A1 + 18, (byte)c.A0);
            psm.WriteU8(c.A1 + 6, (byte)c.A0);
            goto label_34;
        // For the rest, the halfwords at +10 and +22 become the +34 value minus d, and the byte at
        // +41 drops by 16 and is copied to +29.
        label_32:
            c.V0 = psm.ReadU16(c.S0 + 130);
            c.V1 = psm.ReadU16(c.S0 + 134);
            c.V0 = (uint)(c.V0 + 8);
            long __mul_res_2 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)__mul_res_2;
            c.HI = (uint)(__mul_res_2 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                goto label_35;
            }
            c.V0 = (uint)(c.V0 + 7);
        label_35:
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V1 = psm.ReadU16(c.A1 + 34);
            c.A0 = psm.ReadU8(c.A1 + 41);
            c.V1 = (uint)(c.V1 - c.V0);
            c.A0 = (uint)(c.A0 - 16);
            psm.WriteU16(c.A1 + 22, (ushort)c.V1);
            psm.WriteU16(c.A1 + 10, (ushort)c.V1);
            psm.WriteU8(c.A1 + 41, (byte)c.A0);
            psm.WriteU8(c.A1 + 29, (byte)c.A0);
        label_34:
            c.A1 = psm.ReadU32(c.A1);
            if (c.A1 == 0)
            {
                goto label_30;
            }
            c.A2 = (uint)(c.A2 + 1);
            goto label_31;
        label_30:
            c.A2 = (uint)(c.A2 + 1);
        // Step 3 repeats until the counter equals 8. The shared tail then zeroes +134 and writes
        // step + 1.
        label_28:
            c.V1 = psm.ReadU16(c.S0 + 134);
            c.V0 = 8;
            if (c.V1 == c.V0)
            {
                goto label_36;
            }
            goto label_end;
        label_36:
            c.V0 = psm.ReadU16(c.S0 + 44);
            psm.WriteU16(c.S0 + 134, (ushort)0);
            c.V0 = (uint)(c.V0 + 1);
        label_38:
            psm.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto label_end;
        // Step 4 zeroes the halfword 50 bytes into the record (28702 - 28652 = 50), which steps 0
        // and 1 set to 8. It then counts calls at +134 and destroys the entity once the count
        // exceeds +48; with the default of 96, that happens on the 97th call.
        label_8:
            c.V1 = psm.ReadU32(c.S0 + 100);
            c.V0 = (uint)c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)c.V0 << 2;
            c.At = 2148007936;
            c.At += c.V0;
            psm.WriteU16((uint)(c.At + 28702), (ushort)0);
            c.V0 = psm.ReadU16(c.S0 + 134);
            c.V0 = (uint)(c.V0 + 1);
            psm.WriteU16(c.S0 + 134, (ushort)c.V0);
            c.V1 = psm.ReadU16(c.S0 + 134);
            c.V0 = psm.ReadU16(c.S0 + 48);
            c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
            if (c.V0 == 0)
            {
                goto label_end;
            }
            c.A0 = c.S0;
            c.RA = 2149354084;
            DestroyEntity_no3(c, m);
        // Shared exit: restores RA and S0 to S3 from the frame and releases its 80 bytes.
        label_end:
            c.RA = psm.ReadU32((uint)(c.SP + 72));
            c.S3 = psm.ReadU32((uint)(c.SP + 68));
            c.S2 = psm.ReadU32((uint)(c.SP + 64));
            c.S1 = psm.ReadU32((uint)(c.SP + 60));
            c.S0 = psm.ReadU32((uint)(c.SP + 56));
            c.SP = (uint)(c.SP + 80);
        }

        /// <summary>
        /// Tests a list of signed 16-bit (dx, dy) pairs at A0, which ends at a dx of 255, against
        /// points offset from the object whose address is stored at 2147942400 - 15432. Each pair
        /// yields one bit shifted in from the right, so the first pair ends up in the highest
        /// position. The result is returned in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckColliderOffsets_no3(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;

            // Opens an 88-byte frame. S0 walks the pair list, S1 collects result bits, S2 keeps
            // the A1 flag, and SP+16 is the output block for the per-point call.
            c.SP = (uint)(c.SP - 88);
            psm.WriteU32((uint)(c.SP + 72), c.S0);
            c.S0 = c.A0;
            psm.WriteU32((uint)(c.SP + 76), c.S1);
            c.S1 = 0;
            psm.WriteU32((uint)(c.SP + 80), c.S2);
            c.S2 = c.A1;
            c.V0 = 255;
            psm.WriteU32((uint)(c.SP + 84), c.RA);
            goto label_0;
        label_1:
            Interrupts.Poll(c, m);
            // A nonzero low byte of A1 gives x = base x + dx; a zero byte gives x = base x - dx.
            // Base x is the halfword at +2 of the object.
            if (c.V0 != 0)
            {
                goto label_2;
            }
            c.S1 = (uint)c.S1 << 1;
            goto label_3;
        label_2:
            c.S1 = (uint)c.S1 << 1;
            c.V0 = 2147942400;
            c.V0 = psm.ReadU32((uint)(c.V0 - 15432));
            c.V0 = psm.ReadU16(c.V0 + 2);
            c.S0 = (uint)(c.S0 + 2);
            c.V0 = (uint)(c.V0 + c.A0);
            goto label_4;
        label_3:
            c.V0 = 2147942400;
            c.V0 = psm.ReadU32((uint)(c.V0 - 15432));
            c.V1 = psm.ReadU16(c.S0);
            c.V0 = psm.ReadU16(c.V0 + 2);
            c.S0 = (uint)(c.S0 + 2);
            c.V0 = (uint)(c.V0 - c.V1);
        label_4:
            c.A0 = c.V0;
            c.A0 = (uint)c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // y is the object's halfword at +6 plus dy. x and y are sign-extended to 16 bits and
            // passed in A0 and A1 to the routine whose address is at 2147745792 - 14404, with A2
            // pointing at SP+16 and A3 zero.
            c.V0 = 2147942400;
            c.V0 = psm.ReadU32((uint)(c.V0 - 15432));
            c.A2 = (uint)(c.SP + 16);
            c.A1 = psm.ReadU16(c.V0 + 6);
            c.V0 = psm.ReadU16(c.S0);
            c.A3 = 0;
            c.A1 = (uint)(c.A1 + c.V0);
            c.A1 = (uint)c.A1 << 16;
            c.V0 = 2147745792;
            c.V0 = psm.ReadU32((uint)(c.V0 - 14404));
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149354280;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the first output word becomes the new low result bit. For example, results
            // 1 then 0 for two pairs give binary 10, which is 2.
            c.V0 = psm.ReadU32((uint)(c.SP + 16));
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 != 0)
            {
                goto label_5;
            }
            c.S0 = (uint)(c.S0 + 2);
            goto label_6;
        label_5:
            c.S0 = (uint)(c.S0 + 2);
            c.S1 = (uint)(c.S1 | 1);
        label_6:
            c.V0 = 255;
        // The loop test compares dx, sign-extended, with 255, so only that exact value ends the
        // list.
        label_0:
            c.V1 = (uint)(short)psm.ReadU16(c.S0);
            c.A0 = psm.ReadU16(c.S0);
            if (c.V1 != c.V0)
            {
                c.V0 = c.S2 & 255;
                goto label_1;
            }
            c.V0 = c.S2 & 255;
            // The collected bits are masked to 8 bits, so with more than eight pairs the earliest
            // results are shifted out.
            c.V0 = (uint)c.S1 & 255;
            c.RA = psm.ReadU32((uint)(c.SP + 84));
            c.S2 = psm.ReadU32((uint)(c.SP + 80));
            c.S1 = psm.ReadU32((uint)(c.SP + 76));
            c.S0 = psm.ReadU32((uint)(c.SP + 72));
            c.SP = (uint)(c.SP + 88);
        }

        /// <summary>
        /// Step 0 initializes the entity from data at 2149056512 + 2792, saves the halfword at +38
        /// of the object pointed to by +128 into +140, and falls into step 1 in the same call. Step
        /// 1 counts calls in the byte at +124, tries to spawn a child every sixth call, copies that
        /// object's +2 and +6 halfwords onto this entity, and destroys this entity once the
        /// object's +38 differs from the saved value. Other steps do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId13_no3(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;

            // Opens a 32-byte frame that saves S0, S1 and RA. S0 holds the entity and S1 the spawn
            // result across calls.
            c.SP = (uint)(c.SP - 32);
            psm.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            psm.WriteU32((uint)(c.SP + 24), c.RA);
            psm.WriteU32((uint)(c.SP + 20), c.S1);
            c.V1 = psm.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == 0)
            {
                goto label_0;
            }
            if (c.V1 != c.V0)
            {
                goto label_1;
            }
            goto label_2;
        label_0:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2792);
            c.RA = 2149354424;
            InitializeEntity_no3(c, m);
            c.V0 = psm.ReadU32(c.S0 + 128);
            c.V0 = psm.ReadU16(c.V0 + 38);
            psm.WriteU16(c.S0 + 140, (ushort)c.V0);
        // Counter values 0 to 4 are only incremented. At 5 a spawn is attempted and the counter
        // returns to 0 whether or not it succeeds, so attempts come on every sixth call.
        label_2:
            c.V0 = psm.ReadU8(c.S0 + 124);
            c.V1 = (uint)(c.V0 + 1);
            c.V0 = ((c.V0 < 5) ? 1u : 0u);
            if (c.V0 != 0)
            {
                goto label_3;
            }
            psm.WriteU8(c.S0 + 124, (byte)c.V1);
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 - 10152);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149354484;
            // Calls the routine at 2149340372 with A0 = 2148007936 - 10152 and A1 = A0 + 6016. A
            // zero result means no child is made.
            Dispatcher.Call(c, m, 2149340372);
            c.S1 = c.V0;
            if (c.S1 != 0)
            {
                goto label_4;
            }
            c.A0 = 2;
            goto label_5;
        // A nonzero result is passed to CreateEntityFromEntity_no3 with 2 and this entity. The new
        // entity then gets 2 at +38, the address 2149318656 + 28408 at +40, and a copy of this
        // entity's +48 halfword.
        label_4:
            c.A0 = 2;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 2149354508;
            CreateEntityFromEntity_no3(c, m);
            c.V0 = 2;
            psm.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 2149318656;
            c.V0 = (uint)(c.V0 + 28408);
            psm.WriteU32(c.S1 + 40, c.V0);
            c.V0 = psm.ReadU16(c.S0 + 48);
            psm.WriteU16(c.S1 + 48, (ushort)c.V0);
        label_5:
            psm.WriteU8(c.S0 + 124, (byte)0);
            goto label_6;
        label_3:
            psm.WriteU8(c.S0 + 124, (byte)c.V1);
        // Runs on every step-0 or step-1 call: copies the +2 and +6 halfwords from the object at
        // +128, then destroys this entity if that object's +38 no longer matches +140.
        label_6:
            c.V0 = psm.ReadU32(c.S0 + 128);
            c.V1 = psm.ReadU32(c.S0 + 128);
            c.V0 = psm.ReadU16(c.V0 + 2);
            psm.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.V1 + 6);
            c.V1 = psm.ReadU32(c.S0 + 128);
            psm.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V1 = psm.ReadU16(c.V1 + 38);
            c.V0 = psm.ReadU16(c.S0 + 140);
            if (c.V1 == c.V0)
            {
                goto label_7;
            }
            c.A0 = c.S0;
            c.RA = 2149354604;
            DestroyEntity_no3(c, m);
        label_7:
        label_1:
            c.RA = psm.ReadU32((uint)(c.SP + 24));
            c.S1 = psm.ReadU32((uint)(c.SP + 20));
            c.S0 = psm.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 32);
        }
    }
}
