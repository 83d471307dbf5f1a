/*
 * Two per-frame entity routines. Each takes an entity record address in A0, sets it up on first
 * use, and then rewrites a linked chain of nodes held at entity+124. Setup takes a slot index from
 * a stored routine; a result of -1 destroys the entity and skips all later work. The slot index
 * times 52 plus a fixed base gives the head of the chain, and every node links to the next through
 * its first word. func_8019E398 tiles a clamped span across as many nodes as it needs, while
 * func_8019E72C fills exactly three nodes with scaled bounds. Both then set +50 to 8 on every node
 * they did not fill.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using S8 = System.SByte;
using S16 = System.Int16;
using S32 = System.Int32;
using S64 = System.Int64;
using SW = System.Int32;
using U8 = System.Byte;
using U16 = System.UInt16;
using U32 = System.UInt32;
using U64 = System.UInt64;
using UW = System.UInt32;
namespace Recompiled {
    public static partial class SoTN_bo3 {
        /// <summary>
        /// Uses three signed halfword globals, read at base+12430, +12434 and +13278, to derive a
        /// value S0 in the range up to 128 and an offset S2 clamped to -8..8. It runs setup on
        /// first call, advances a 0..13 counter, and then lays the range [176, 1456) of the +12434
        /// coordinate, clipped to a 240-wide window, across chain nodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019E398(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // The 48-byte frame holds S0–S5 and RA, and L__8019E720 restores them on every exit,
            // including the destroy path.
            c.SP -= 48;
            mem.WriteU32(c.SP + 36, c.S5);
            c.S5 = 0x80070000;
            c.S5 = ( UW) (( S16) mem.ReadU16((U32) (c.S5 + 12434)));
            c.V0 = 0x80070000;
            c.V0 = ( UW) (( S16) mem.ReadU16((U32) (c.V0 + 13278)));
            mem.WriteU32(c.SP + 32, c.S4);
            c.S4 = 0x80070000;
            c.S4 = ( UW) (( S16) mem.ReadU16((U32) (c.S4 + 12430)));
            mem.WriteU32(c.SP + 28, c.S3);
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 40, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            // The arithmetic shift by 5 below would round negative sums toward minus infinity, so
            // 31 is added first to make it truncate toward zero like a signed divide by 32.
            c.V0 = c.S5 + c.V0;
            if(( S32) c.V0 >= 0)
            {
                mem.WriteU32(c.SP + 16, c.S0);
            }
            else
            {
                mem.WriteU32(c.SP + 16, c.S0);
                c.V0 = c.V0 + 31;
            }
            c.V0 = ( UW) (( S32) c.V0 >> 5);
            // S0 = sum/32 + 88, capped at 128. For example, a sum of 640 gives 20 + 88 = 108, and
            // a sum of 1600 gives 50 + 88 = 138, which is capped to 128.
            c.S0 = c.V0 + 88;
            c.V0 = (( S32) c.S0 < 128) ? 1U : 0;
            if(c.V0 == 0)
            {
                c.S0 = 128;
            }
            c.V0 = 0x80070000;
            c.V0 = ( UW) (( S16) mem.ReadU16((U32) (c.V0 + 13274)));
            c.V1 = c.S4 + c.V0;
            // This is the same truncating divide by 32 applied to V1-200; the negative branch adds
            // 31 to it, which is why it uses V1-169.
            c.S2 = c.V1 - 200;
            if(( S32) c.S2 >= 0)
            {
                c.V0 = c.S2;
            }
            else
            {
                c.V0 = c.S2;
                c.V0 = c.V1 - 169;
            }
            c.V0 = ( UW) (( S32) c.V0 >> 5);
            // S2 is the negated quotient, clamped to [-8, 8]. For example, V1 = 520 gives 320/32 =
            // 10, then -10, which clamps to -8.
            c.S2 = ( UW) 0 - c.V0;
            c.V0 = (( S32) c.S2 < -8) ? 1U : 0;
            if(c.V0 == 0)
            {
                c.V0 = (( S32) c.S2 < 9) ? 1U : 0;
            }
            else
            {
                c.V0 = (( S32) c.S2 < 9) ? 1U : 0;
                c.S2 = 0xFFFFFFF8;
                goto L__8019E51C;
            }
            if(c.V0 == 0)
            {
                c.S2 = 8;
            }
        L__8019E51C:
            c.V0 = mem.ReadU16(c.S3 + 44);
            if(c.V0 != 0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1380;
                c.RA = 0x8019E460;
                BO3_InitializeEntity(c, mem);
                c.A0 = 4;
                // Clears the halfword at +84 before the slot request.
                mem.WriteU16(c.S3 + 84, 0);
                c.V0 = 0x80040000;
                // Calls the routine stored at base-14408 with A0 = A1 = 4 and keeps its low 16
                // bits, sign-extended, as slot index S1.
                c.V0 = mem.ReadU32((U32) (c.V0 - 14408));
                c.A1 = 4;
                c.RA = 0x8019E47C;
                Call(c, mem, c.V0);
                c.V0 = c.V0 << 16;
                c.S1 = ( UW) (( S32) c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                // An index of -1 means no slot: the entity is destroyed and the method jumps
                // straight to the register restore.
                if(c.S1 != c.V0)
                {
                    c.A0 = 1943;
                }
                else
                {
                    c.A0 = 1943;
                    c.A0 = c.S3;
                    c.RA = 0x8019E498;
                    DestroyEntity_bo3(c, mem);
                    goto L__8019E720;
                }
                // The routine stored at base-14248 is called with A0 = 1943, A1 = S0 and A2 = S2;
                // A0 is set in both arms of the branch above.
                c.A1 = c.S0;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((U32) (c.V0 - 14248));
                c.A2 = c.S2;
                c.RA = 0x8019E4B8;
                Call(c, mem, c.V0);
                // The shifts and adds give S1*52 (2, 3, 12, 13, 52 times S1). That is the byte
                // offset of the slot's record from the table base, which becomes the chain head.
                c.V0 = c.S1 << 1;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S3 + 52);
                c.V1 = 0x800000;
                // This resets the frame counter at +132, records the slot index at +100 and the
                // chain head at +124, and sets bit 0x800000 in the flags word at +52.
                mem.WriteU32(c.S3 + 132, 0);
                mem.WriteU32(c.S3 + 100, c.S1);
                mem.WriteU32(c.S3 + 124, c.A0);
                c.V0 = c.V0 | c.V1;
                if(c.A0 == 0)
                {
                    mem.WriteU32(c.S3 + 52, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S3 + 52, c.V0);
                    c.V1 = 156;
                    c.V0 = 8;
                    // Every node of the new chain gets +38 = 156 and +50 = 8. The walk stops at a
                    // zero next-pointer, so an empty chain is skipped by the test above.
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, mem);
                        mem.WriteU16(c.A0 + 38, ( U16) c.V1);
                        mem.WriteU16(c.A0 + 50, ( U16) c.V0);
                        c.A0 = mem.ReadU32(c.A0);
                    } while(c.A0 != 0);
                }
                c.A0 = c.S0;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32((U32) (c.V0 - 14244));
            c.A1 = c.S2;
            c.RA = 0x8019E530;
            // Runs on every call: the routine stored at base-14244 receives A0 = S0 and A1 = S2.
            Call(c, mem, c.V0);
            c.V0 = mem.ReadU32(c.S3 + 132);
            // The counter at +132 cycles 0..13, since reaching 14 stores 0. T3 = counter + 160 is
            // later written to +14 of each filled node.
            c.V0 = c.V0 + 1;
            mem.WriteU32(c.S3 + 132, c.V0);
            c.V0 = (( S32) c.V0 < 14) ? 1U : 0;
            if(c.V0 != 0)
            {
                c.S2 = 176;
            }
            else
            {
                c.S2 = 176;
                mem.WriteU32(c.S3 + 132, 0);
            }
            c.A2 = 1456;
            // S2 is the window start, 176 - S5 floored at 0. A2 is 1456 - S5 capped at 240, and
            // after the subtraction below it is the number of units still to place.
            c.S2 = c.S2 - c.S5;
            c.A2 = c.A2 - c.S5;
            c.V0 = mem.ReadU32(c.S3 + 132);
            c.A0 = mem.ReadU32(c.S3 + 124);
            if(( S32) c.S2 >= 0)
            {
                c.T3 = c.V0 + 160;
            }
            else
            {
                c.T3 = c.V0 + 160;
                c.S2 = 0;
            }
            c.V0 = (( S32) c.A2 < 241) ? 1U : 0;
            if(c.V0 != 0)
            {
                c.T2 = 135;
            }
            else
            {
                c.T2 = 135;
                c.A2 = 240;
            }
            c.A2 = c.A2 - c.S2;
            c.V0 = 192;
            // These three bounds depend only on S4: A3 = 192 - S4, T1 = 288 - S4 for first-kind
            // nodes, and T0 = 241 - S4 for second-kind nodes.
            c.A3 = c.V0 - c.S4;
            c.V0 = 288;
            c.T1 = c.V0 - c.S4;
            c.V0 = 241;
            c.T0 = c.V0 - c.S4;
            // V1 is the absolute coordinate of the current window position, and S0 below is its
            // offset from 176.
            c.V1 = c.S2 + c.S5;
            while(true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, mem);
                c.S0 = c.V1 - 176;
                // Offsets below 254 make a first-kind node covering at most 254 - S0 units: its
                // start byte is S0+1, and its end byte is S0+A2+1, or 255 when that would reach
                // 255.
                c.V0 = (( S32) c.S0 < 254) ? 1U : 0;
                if(c.V0 == 0)
                {
                    c.A1 = c.S0 + c.A2;
                }
                else
                {
                    c.A1 = c.S0 + c.A2;
                    c.V1 = c.V1 - 175;
                    c.V0 = 14;
                    mem.WriteU16(c.A0 + 26, ( U16) c.V0);
                    c.V0 = 231;
                    mem.WriteU8(c.A0 + 48, ( U8) c.V0);
                    mem.WriteU8(c.A0 + 24, ( U8) c.V0);
                    c.V0 = (( S32) c.A1 < 255) ? 1U : 0;
                    mem.WriteU8(c.A0 + 36, ( U8) c.T2);
                    mem.WriteU8(c.A0 + 12, ( U8) c.T2);
                    mem.WriteU8(c.A0 + 25, ( U8) c.V1);
                    if(c.V0 != 0)
                    {
                        mem.WriteU8(c.A0 + 13, ( U8) c.V1);
                    }
                    else
                    {
                        mem.WriteU8(c.A0 + 13, ( U8) c.V1);
                        c.V0 = 254;
                        // The node is cut at offset 254, so S0 becomes the number of units it
                        // consumed. The next pass then starts at offset 254 and takes the
                        // second-kind branch.
                        c.S0 = c.V0 - c.S0;
                        c.V0 = 255;
                        goto L__8019E65C;
                    }
                    // Everything that remains fits, so the whole of A2 is consumed by this node.
                    c.V0 = c.A1 + 1;
                    c.S0 = c.A2;
                L__8019E65C:
                    mem.WriteU8(c.A0 + 49, ( U8) c.V0);
                    mem.WriteU8(c.A0 + 37, ( U8) c.V0);
                    mem.WriteU16(c.A0 + 32, ( U16) c.A3);
                    mem.WriteU16(c.A0 + 8, ( U16) c.A3);
                    mem.WriteU16(c.A0 + 44, ( U16) c.T1);
                    mem.WriteU16(c.A0 + 20, ( U16) c.T1);
                    goto L__8019E710;
                }
                // Offsets from 254 onward repeat every 126 units. The multiply by 0x82082083, the
                // add, the shift by 6 and the sign correction make a truncating signed divide by
                // 126, and the quotient times 126 is subtracted to leave the remainder.
                c.S0 = c.V1 - 430;
                c.V0 = 0x82080000;
                c.V0 = c.V0 | 8323;
                {
                    S64 mul_temp = ( S64) ( S32) c.S0 * ( S64) ( S32) c.V0;
                    c.LO = ( UW) ( mul_temp & 0xFFFFFFFF);
                    c.HI = ( UW) ( ( ( U64) mul_temp >> 32) & 0xFFFFFFFF);
                }
                c.V0 = 15;
                mem.WriteU16(c.A0 + 26, ( U16) c.V0);
                c.V0 = 204;
                mem.WriteU8(c.A0 + 36, ( U8) c.V0);
                mem.WriteU8(c.A0 + 12, ( U8) c.V0);
                c.V0 = 253;
                c.V1 = ( UW) (( S32) c.S0 >> 31);
                mem.WriteU8(c.A0 + 48, ( U8) c.V0);
                mem.WriteU8(c.A0 + 24, ( U8) c.V0);
                c.V0 = c.HI;
                c.V0 = c.V0 + c.S0;
                c.V0 = ( UW) (( S32) c.V0 >> 6);
                c.V0 = c.V0 - c.V1;
                c.V1 = c.V0 << 6;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                // S0 is now (V1-430) mod 126. For example, V1 = 700 gives 270, quotient 2,
                // remainder 18, and a start byte of 19.
                c.S0 = c.S0 - c.V1;
                c.V0 = c.S0 + 1;
                c.A1 = c.S0 + c.A2;
                mem.WriteU8(c.A0 + 25, ( U8) c.V0);
                mem.WriteU8(c.A0 + 13, ( U8) c.V0);
                // A second-kind node holds at most 126 - S0 units. Its end byte is S0+A2+1, or 127
                // when the span reaches the cycle edge.
                c.V0 = (( S32) c.A1 < 127) ? 1U : 0;
                if(c.V0 != 0)
                {
                    c.V0 = 126;
                }
                else
                {
                    c.V0 = 126;
                    c.S0 = c.V0 - c.S0;
                    c.V0 = 127;
                    goto L__8019E6E0;
                }
                c.V0 = c.A1 + 1;
                c.S0 = c.A2;
            L__8019E6E0:
                mem.WriteU8(c.A0 + 49, ( U8) c.V0);
                mem.WriteU8(c.A0 + 37, ( U8) c.V0);
                mem.WriteU16(c.A0 + 32, ( U16) c.A3);
                mem.WriteU16(c.A0 + 8, ( U16) c.A3);
                mem.WriteU16(c.A0 + 44, ( U16) c.T0);
                mem.WriteU16(c.A0 + 20, ( U16) c.T0);
            L__8019E710:
                c.V0 = c.S2;
                // This node covers [old S2, new S2). Both values go into two halfword pairs, and
                // the consumed count is taken off A2.
                c.S2 = c.S2 + c.S0;
                c.A2 = c.A2 - c.S0;
                mem.WriteU16(c.A0 + 22, ( U16) c.V0);
                mem.WriteU16(c.A0 + 10, ( U16) c.V0);
                c.V0 = c.S2;
                mem.WriteU16(c.A0 + 46, ( U16) c.V0);
                mem.WriteU16(c.A0 + 34, ( U16) c.V0);
                c.V0 = 19;
                mem.WriteU16(c.A0 + 14, ( U16) c.T3);
                mem.WriteU16(c.A0 + 50, ( U16) c.V0);
                // Advances to the next node. The loop ends once A2 reaches zero.
                c.A0 = mem.ReadU32(c.A0);
                // Example with S5 = 300: S2 = 0 and A2 = 240. The first node takes 130 units, from
                // start byte 125 to end byte 255. The next starts at offset 254, remainder 0, and
                // takes the remaining 110 units with end byte 111.
                if(c.A2 == 0)
                {
                    break;
                }
                c.V1 = c.S2 + c.S5;
            }
            c.V1 = c.S2 + c.S5;
            // Any nodes after the last filled one get +50 = 8.
            if(c.A0 == 0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    mem.WriteU16(c.A0 + 50, ( U16) c.V0);
                    c.A0 = mem.ReadU32(c.A0);
                } while(c.A0 != 0);
            }
        L__8019E720:
            c.RA = mem.ReadU32(c.SP + 40);
            c.S5 = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }
        /// <summary>
        /// Sets up a three-node chain on first call, then each call bumps the halfword counter at
        /// +128. When the +12434 coordinate is at least 769, it clips [992, 1504) to a window and
        /// writes scaled window bounds into the first three nodes. Otherwise, and for every node
        /// past the third, it sets +50 to 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019E72C(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44);
            // This setup matches func_8019E398 except for three points. The slot request passes 3
            // rather than 4, the nodes get +38 = 158, and neither +132 nor +128 is reset here.
            if(c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1380;
                c.RA = 0x8019E75C;
                BO3_InitializeEntity(c, mem);
                c.A0 = 3;
                mem.WriteU16(c.S0 + 84, 0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((U32) (c.V0 - 14408));
                c.A1 = 3;
                c.RA = 0x8019E778;
                Call(c, mem, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = ( UW) (( S32) c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if(c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S0;
                    c.RA = 0x8019E794;
                    DestroyEntity_bo3(c, mem);
                    goto L__8019E964;
                }
                // The slot index times 52 plus the table base gives the chain head, as in
                // func_8019E398.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.T2 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S0 + 52);
                c.V1 = 0x800000;
                mem.WriteU32(c.S0 + 100, c.A0);
                mem.WriteU32(c.S0 + 124, c.T2);
                c.V0 = c.V0 | c.V1;
                if(c.T2 == 0)
                {
                    mem.WriteU32(c.S0 + 52, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S0 + 52, c.V0);
                    c.V1 = 158;
                    c.V0 = 8;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, mem);
                        mem.WriteU16(c.T2 + 38, ( U16) c.V1);
                        mem.WriteU16(c.T2 + 50, ( U16) c.V0);
                        c.T2 = mem.ReadU32(c.T2);
                    } while(c.T2 != 0);
                }
            }
            // T2 is re-read from +124 on every call, so the steps below always start at the chain
            // head.
            c.T2 = mem.ReadU32(c.S0 + 124);
            c.T4 = 0x80070000;
            c.T4 = ( UW) (( S16) mem.ReadU16((U32) (c.T4 + 12430)));
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.V1 = 0x80070000;
            c.V1 = ( UW) (( S16) mem.ReadU16((U32) (c.V1 + 12434)));
            // The counter is stored as counter+1 in both arms. Its low bit then picks the scale
            // factor.
            c.A0 = c.V0 + 1;
            c.V0 = (( S32) c.V1 < 769) ? 1U : 0;
            if(c.V0 != 0)
            {
                mem.WriteU16(c.S0 + 128, ( U16) c.A0);
            }
            else
            {
                mem.WriteU16(c.S0 + 128, ( U16) c.A0);
                c.A3 = 992;
                c.A2 = 1504;
                // A3 = 992 - V1 and A2 = 1504 - V1 are window-relative edges. A3 is floored at -16
                // - (V1&7), and A2 is capped at 240 + ((-V1)&7).
                c.A3 = c.A3 - c.V1;
                c.A2 = c.A2 - c.V1;
                c.V0 = (( S32) c.A3 < -16) ? 1U : 0;
                if(c.V0 == 0)
                {
                    c.T1 = c.V1 & 7;
                }
                else
                {
                    c.T1 = c.V1 & 7;
                    c.V0 = 0xFFFFFFF0;
                    c.A3 = c.V0 - c.T1;
                }
                c.V0 = (( S32) c.A2 < 241) ? 1U : 0;
                if(c.V0 != 0)
                {
                    c.V0 = c.A3 + c.V1;
                }
                else
                {
                    c.V0 = c.A3 + c.V1;
                    c.V0 = ( UW) 0 - c.T1;
                    c.V0 = c.V0 & 7;
                    c.A2 = c.V0 + 240;
                    c.V0 = c.A3 + c.V1;
                }
                // T1 and T3 are the clipped edges measured from 992. For example, V1 = 1000 gives
                // A3 = -8 and A2 = 240, so T1 = 0 and T3 = 248.
                c.T1 = c.V0 - 992;
                c.V0 = c.A2 + c.V1;
                c.T3 = c.V0 - 992;
                // On odd counts the edges are scaled by 19/40, and on even counts by 18/40. The
                // shifts and adds form 19x or 18x, and the high word of the product with
                // 0x66666667, shifted right 4 with the sign corrected, divides by 40 truncating
                // toward zero.
                c.V0 = c.A0 & 1;
                if(c.V0 == 0)
                {
                    c.V0 = c.T1 << 2;
                }
                else
                {
                    c.V0 = c.T1 << 2;
                    c.V0 = c.V0 + c.T1;
                    c.V0 = c.V0 << 2;
                    c.T1 = c.V0 - c.T1;
                    c.A0 = 0x66660000;
                    c.A0 = c.A0 | 26215;
                    {
                        S64 mul_temp = ( S64) ( S32) c.T1 * ( S64) ( S32) c.A0;
                        c.LO = ( UW) ( mul_temp & 0xFFFFFFFF);
                        c.HI = ( UW) ( ( ( U64) mul_temp >> 32) & 0xFFFFFFFF);
                    }
                    c.V0 = c.T3 << 2;
                    c.V0 = c.V0 + c.T3;
                    c.V1 = c.HI;
                    c.V0 = c.V0 << 2;
                    c.T3 = c.V0 - c.T3;
                    goto L__MulHigh;
                }
                c.V0 = c.T1 << 3;
                c.V0 = c.V0 + c.T1;
                c.T1 = c.V0 << 1;
                c.A0 = 0x66660000;
                c.A0 = c.A0 | 26215;
                {
                    S64 mul_temp = ( S64) ( S32) c.T1 * ( S64) ( S32) c.A0;
                    c.LO = ( UW) ( mul_temp & 0xFFFFFFFF);
                    c.HI = ( UW) ( ( ( U64) mul_temp >> 32) & 0xFFFFFFFF);
                }
                c.V0 = c.T3 << 3;
                c.V1 = c.HI;
                c.V0 = c.V0 + c.T3;
                c.T3 = c.V0 << 1;
            // The product for T3 is shared by both parities; only T1's multiply differs. For
            // example, T3 = 248 gives 4464/40 = 111 on even counts and 4712/40 = 117 on odd
            // counts.
            L__MulHigh:
                {
                    S64 mul_temp = ( S64) ( S32) c.T3 * ( S64) ( S32) c.A0;
                    c.LO = ( UW) ( mul_temp & 0xFFFFFFFF);
                    c.HI = ( UW) ( ( ( U64) mul_temp >> 32) & 0xFFFFFFFF);
                }
                c.V0 = ( UW) (( S32) c.T1 >> 31);
                c.V1 = ( UW) (( S32) c.V1 >> 4);
                c.T1 = c.V1 - c.V0;
                c.V1 = ( UW) (( S32) c.T3 >> 31);
                c.V0 = c.HI;
                c.V0 = ( UW) (( S32) c.V0 >> 4);
                c.T3 = c.V0 - c.V1;
                // The bounds come from T4: A1 = 128 - T4 and T0 = 288 - T4. Every node also gets
                // +50 = 1079.
                c.A1 = 128;
                c.A1 = c.A1 - c.T4;
                c.T0 = 288;
                c.T0 = c.T0 - c.T4;
                c.V1 = c.T1;
                c.V0 = c.T3;
                c.T1 = 1079;
                c.A0 = 32;
                // The first node spans A1..T0. Its byte triples at +4 and +16 take the scaled T1
                // value, and those at +28 and +40 take the scaled T3 value. Its halfwords at
                // +10/+22 and +34/+46 take A3 and A2.
                mem.WriteU8(c.T2 + 17, ( U8) c.V1);
                mem.WriteU8(c.T2 + 5, ( U8) c.V1);
                mem.WriteU8(c.T2 + 18, ( U8) c.V1);
                mem.WriteU8(c.T2 + 6, ( U8) c.V1);
                mem.WriteU8(c.T2 + 16, ( U8) c.V1);
                mem.WriteU8(c.T2 + 4, ( U8) c.V1);
                mem.WriteU8(c.T2 + 41, ( U8) c.V0);
                mem.WriteU8(c.T2 + 29, ( U8) c.V0);
                mem.WriteU8(c.T2 + 42, ( U8) c.V0);
                mem.WriteU8(c.T2 + 30, ( U8) c.V0);
                mem.WriteU8(c.T2 + 40, ( U8) c.V0);
                mem.WriteU8(c.T2 + 28, ( U8) c.V0);
                mem.WriteU16(c.T2 + 32, ( U16) c.A1);
                mem.WriteU16(c.T2 + 8, ( U16) c.A1);
                mem.WriteU16(c.T2 + 44, ( U16) c.T0);
                mem.WriteU16(c.T2 + 20, ( U16) c.T0);
                mem.WriteU16(c.T2 + 22, ( U16) c.A3);
                mem.WriteU16(c.T2 + 10, ( U16) c.A3);
                mem.WriteU16(c.T2 + 46, ( U16) c.A2);
                mem.WriteU16(c.T2 + 34, ( U16) c.A2);
                mem.WriteU16(c.T2 + 50, ( U16) c.T1);
                // The second node spans 32 - T4 up to A1. Its triples at +4 and +28 are zero and
                // those at +16 and +40 hold the scaled values, so the values appear only toward
                // A1.
                c.T2 = mem.ReadU32(c.T2);
                c.A0 = c.A0 - c.T4;
                mem.WriteU8(c.T2 + 29, ( U8) 0);
                mem.WriteU8(c.T2 + 5, ( U8) 0);
                mem.WriteU8(c.T2 + 30, ( U8) 0);
                mem.WriteU8(c.T2 + 6, ( U8) 0);
                mem.WriteU8(c.T2 + 28, ( U8) 0);
                mem.WriteU8(c.T2 + 4, ( U8) 0);
                mem.WriteU8(c.T2 + 17, ( U8) c.V1);
                mem.WriteU8(c.T2 + 18, ( U8) c.V1);
                mem.WriteU8(c.T2 + 16, ( U8) c.V1);
                mem.WriteU8(c.T2 + 41, ( U8) c.V0);
                mem.WriteU8(c.T2 + 42, ( U8) c.V0);
                mem.WriteU8(c.T2 + 40, ( U8) c.V0);
                mem.WriteU16(c.T2 + 32, ( U16) c.A0);
                mem.WriteU16(c.T2 + 8, ( U16) c.A0);
                c.A0 = 384;
                mem.WriteU16(c.T2 + 44, ( U16) c.A1);
                mem.WriteU16(c.T2 + 20, ( U16) c.A1);
                mem.WriteU16(c.T2 + 22, ( U16) c.A3);
                mem.WriteU16(c.T2 + 10, ( U16) c.A3);
                mem.WriteU16(c.T2 + 46, ( U16) c.A2);
                mem.WriteU16(c.T2 + 34, ( U16) c.A2);
                mem.WriteU16(c.T2 + 50, ( U16) c.T1);
                // The third node spans T0 up to 384 - T4. This time the triples at +16 and +40 are
                // zero, so the values appear only toward T0.
                c.T2 = mem.ReadU32(c.T2);
                c.A0 = c.A0 - c.T4;
                mem.WriteU8(c.T2 + 5, ( U8) c.V1);
                mem.WriteU8(c.T2 + 6, ( U8) c.V1);
                mem.WriteU8(c.T2 + 4, ( U8) c.V1);
                mem.WriteU8(c.T2 + 29, ( U8) c.V0);
                mem.WriteU8(c.T2 + 30, ( U8) c.V0);
                mem.WriteU8(c.T2 + 28, ( U8) c.V0);
                mem.WriteU8(c.T2 + 41, ( U8) 0);
                mem.WriteU8(c.T2 + 42, ( U8) 0);
                mem.WriteU8(c.T2 + 40, ( U8) 0);
                mem.WriteU8(c.T2 + 17, ( U8) 0);
                mem.WriteU8(c.T2 + 18, ( U8) 0);
                mem.WriteU8(c.T2 + 16, ( U8) 0);
                mem.WriteU16(c.T2 + 32, ( U16) c.T0);
                mem.WriteU16(c.T2 + 8, ( U16) c.T0);
                mem.WriteU16(c.T2 + 44, ( U16) c.A0);
                mem.WriteU16(c.T2 + 20, ( U16) c.A0);
                mem.WriteU16(c.T2 + 22, ( U16) c.A3);
                mem.WriteU16(c.T2 + 10, ( U16) c.A3);
                mem.WriteU16(c.T2 + 46, ( U16) c.A2);
                mem.WriteU16(c.T2 + 34, ( U16) c.A2);
                mem.WriteU16(c.T2 + 50, ( U16) c.T1);
                // Advancing past the third node leaves T2 at the fourth node, so the loop below
                // marks only nodes 4 and later.
                c.T2 = mem.ReadU32(c.T2);
            }
            if(c.T2 == 0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    mem.WriteU16(c.T2 + 50, ( U16) c.V0);
                    c.T2 = mem.ReadU32(c.T2);
                } while(c.T2 != 0);
            }
        // All paths, including the destroy path, restore S0 and RA and release the 24-byte frame.
        L__8019E964:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
