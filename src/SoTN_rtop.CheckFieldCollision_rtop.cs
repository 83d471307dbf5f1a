/*
 * Each method works directly on the CpuContext register fields (A0–A3 for arguments, V0 for
 * results, S0–S6 and RA saved in a stack frame cut from SP) and reads and writes memory through
 * PSMemory. Calls to routines held in memory go through Dispatcher.Call, with RA set to a resume
 * address first. Most methods act on the object whose pointer is read from 0x80070000 - 0x3C48.
 * CheckFieldCollision_rtop and PrizeDropFall2_rtop both probe the same routine at 0x80040000 -
 * 0x3844 through a result buffer at SP+0x10. PrizeDropFall2_rtop calls PrizeDropFall_rtop. The
 * collect methods update global counters and then destroy that object.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rtop
    {
        /// <summary>
        /// Walks a table at A0 of A1 entries, each two signed halfwords (x then y, four bytes per
        /// entry). The offsets build up a running point that starts at the object's halfwords +0x2
        /// and +0x6, so each offset is relative to the previous point, not to the origin. The
        /// collision routine is probed at each point. On the first qualifying hit, a halfword from
        /// the result buffer is added to the object's +0x2 and the scan stops.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckFieldCollision_rtop(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // The count arrives in A1, but A1 is reused for the object pointer at once, so the
            // count is parked in V0 first.
            c.V0 = c.A1;
            c.A1 = 0x80070000;
            c.A1 = ram.ReadU32(c.A1 - 0x3C48);
            // The 0x58-byte frame holds the saved registers at 0x38–0x50 and the probe's result
            // buffer from SP+0x10. The restore block at the end must use the same offsets.
            c.SP = c.SP - 0x58;
            ram.WriteU32(c.SP + 0x50, c.RA);
            ram.WriteU32(c.SP + 0x4C, c.S5);
            ram.WriteU32(c.SP + 0x48, c.S4);
            ram.WriteU32(c.SP + 0x44, c.S3);
            ram.WriteU32(c.SP + 0x40, c.S2);
            ram.WriteU32(c.SP + 0x3C, c.S1);
            ram.WriteU32(c.SP + 0x38, c.S0);
            // The word at +0x8 is both a gate and a direction. Zero skips all probing. A negative
            // value makes x offsets add, and any other value makes them subtract. Example: x 100
            // and entry 8 probe at 108 when it is negative, and at 92 otherwise.
            c.S3 = ram.ReadU32(c.A1 + 0x8);
            if (c.S3 == 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                // Shifting left and then arithmetic-right by 16 sign-extends the low halfword. A
                // count of 0xFFFF becomes -1 and skips the loop as non-positive.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S1 = ram.ReadU16(c.A1 + 0x2);
                c.S4 = ram.ReadU16(c.A1 + 0x6);
                if ((int)(c.V0) <= 0)
                {
                    c.S2 = 0;
                }
                else
                {
                    c.S2 = 0;
                    c.S5 = c.V0;
                    do
                    {
                        // Polled once per table entry, so pending interrupt work keeps running
                        // during a long scan.
                        Interrupts.Poll(c, m);
                        if ((int)(c.S3) < 0)
                        {
                            c.V0 = ram.ReadU16(c.S0);
                            c.S0 = c.S0 + 0x2;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = ram.ReadU16(c.S0);
                            c.S0 = c.S0 + 0x2;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        // The probe takes the sign-extended x in A0, y in A1, the buffer address
                        // in A2 and zero in A3. The y value builds up in S4 the same way x does in
                        // S1.
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = c.SP + 0x10;
                        c.A3 = 0;
                        c.A1 = ram.ReadU16(c.S0);
                        c.V0 = 0x80040000;
                        c.V0 = ram.ReadU32(c.V0 - 0x3844);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x801A6918;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = ram.ReadU32(c.SP + 0x10);
                        // Only bit 0x2 of the first result word triggers a response. Otherwise S0
                        // skips past the y halfword and the next entry is probed.
                        c.V0 = c.V1 & 0x2;
                        if (c.V0 == 0)
                        {
                            c.S0 = c.S0 + 0x2;
                        }
                        else
                        {
                            c.S0 = c.S0 + 0x2;
                            // If the result also has 0x8000 set on entry index 0, the hit is
                            // ignored and scanning goes on. On any later entry it is handled like
                            // a plain hit.
                            c.V0 = c.V1 & 0x8000;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S2 << 16;
                            }
                            else
                            {
                                c.V0 = c.S2 << 16;
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.S2 + 0x1;
                                    goto L0;
                                }
                                c.V0 = c.S2 + 0x1;
                            }
                            // The correction is the halfword at SP+0x2C when +0x8 is negative and
                            // at SP+0x24 otherwise. The pointer is reloaded because A0 and V0 were
                            // reused for the probe.
                            if ((int)(c.S3) < 0)
                            {
                                c.V0 = 0x80070000;
                                c.V0 = ram.ReadU32(c.V0 - 0x3C48);
                                c.A0 = ram.ReadU16(c.SP + 0x2C);
                            }
                            else
                            {
                                c.V0 = 0x80070000;
                                c.V0 = ram.ReadU32(c.V0 - 0x3C48);
                                c.A0 = ram.ReadU16(c.SP + 0x24);
                            }
                            c.V1 = ram.ReadU16(c.V0 + 0x2);
                            c.V1 = c.V1 + c.A0;
                            ram.WriteU16(c.V0 + 0x2, (ushort)c.V1);
                            break;
                        }
                        // The index in S2 is compared as a sign-extended halfword against the
                        // count held in S5, so at most the count's entries are read.
                        c.V0 = c.S2 + 0x1;
                        L0:
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)(c.V0) < (int)(c.S5)) ? 1u : 0u;
                    } while (c.V0 != 0);
                }
            }
            c.RA = ram.ReadU32(c.SP + 0x50);
            c.S5 = ram.ReadU32(c.SP + 0x4C);
            c.S4 = ram.ReadU32(c.SP + 0x48);
            c.S3 = ram.ReadU32(c.SP + 0x44);
            c.S2 = ram.ReadU32(c.SP + 0x40);
            c.S1 = ram.ReadU32(c.SP + 0x3C);
            c.S0 = ram.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x58;

        }
        
        /// <summary>
        /// Tests the entity at A0 against a box around the halfword pair at 0x800733DA/0x800733DE.
        /// The box's extents are A1 and A2, each widened by halfwords from a routine's result
        /// buffer. Depending on flag bits in A3, it pushes that block's position out of the
        /// overlap. V0 is 0 for no contact or no push. It is 1 after a horizontal push. After a
        /// vertical push it is 4 or 2 when the low two bits of the word at 0x80072F2C are zero, and
        /// 0 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPlayerCollisionWith_rtop(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 0x58;
            ram.WriteU32(c.SP + 0x4C, c.S5);
            c.S5 = c.A1;
            ram.WriteU32(c.SP + 0x44, c.S3);
            c.S3 = c.A2;
            ram.WriteU32(c.SP + 0x40, c.S2);
            ram.WriteU32(c.SP + 0x48, c.S4);
            // S4 addresses the block whose halfwords +0x2 and +0x6 are compared and adjusted, and
            // whose word +0xC is tested as signed before vertical pushes.
            c.S4 = 0x80070000;
            c.S4 = c.S4 + 0x33D8;
            ram.WriteU32(c.SP + 0x54, c.RA);
            ram.WriteU32(c.SP + 0x50, c.S6);
            ram.WriteU32(c.SP + 0x3C, c.S1);
            ram.WriteU32(c.SP + 0x38, c.S0);
            c.S0 = ram.ReadU16(c.A0 + 0x2);
            c.T0 = ram.ReadU16(c.A0 + 0x6);
            c.S6 = 0x80070000;
            c.S6 = ram.ReadU32(c.S6 + 0x2F2C);
            // Adding 0x20 and comparing the low halfword unsigned below 0x141 accepts a signed x
            // from -0x20 to 0x120 in one test. Example: x -0x10 gives 0x10 and passes. x 0x130
            // gives 0x150, fails, and returns 0.
            c.V0 = c.S0 + 0x20;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (c.V0 < 0x141) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.S2 = c.A3;
            }
            else
            {
                c.S2 = c.A3;
                // The same trick for y: (y + 0x180) & 0xFFFF below 0x301 accepts -0x180 to 0x180.
                c.V0 = c.T0 + 0x180;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = (c.V0 < 0x301) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 0;
                    goto L7;
                }
                c.V0 = 0;
                // T0 and A1 become the block's y and x minus the entity's. A positive difference
                // means the block has the larger coordinate.
                c.V0 = 0x80070000;
                c.V0 = ram.ReadU16(c.V0 + 0x33DE);
                c.V0 = c.V0 - c.T0;
                c.T0 = c.V0;
                c.V0 = 0x80070000;
                c.V0 = ram.ReadU16(c.V0 + 0x33DA);
                c.V1 = ram.ReadU16(c.A0 + 0x14);
                // A nonzero halfword at +0x14 flips how the x hitbox offset at +0x10 is applied:
                // it is added instead of subtracted. The y offset at +0x12 is always subtracted.
                if (c.V1 == 0)
                {
                    c.A1 = c.V0 - c.S0;
                }
                else
                {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = ram.ReadU16(c.A0 + 0x10);
                    c.S0 = c.V0 + c.A1;
                    goto L0;
                }
                c.V0 = ram.ReadU16(c.A0 + 0x10);
                c.S0 = c.A1 - c.V0;
                L0:
                c.V0 = ram.ReadU16(c.A0 + 0x12);
                c.S1 = c.T0 - c.V0;
                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 0x3798);
                c.A0 = c.SP + 0x10;
                c.RA = 0x801A6A90;
                // The routine at 0x80040000 - 0x3798 fills the buffer at SP+0x10. Only the
                // halfwords at SP+0x24 and SP+0x28 are read back, and they widen the extents.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.S0 << 16;
                // T2 records the side the block is on: bit 0 when the signed x difference is
                // positive, bit 1 when the signed y difference is positive. Push directions below
                // are chosen from these bits.
                c.A0 = ((int)(0) < (int)(c.V0)) ? 1u : 0u;
                c.T2 = c.A0;
                c.V0 = ram.ReadU16(c.SP + 0x24);
                c.V1 = ram.ReadU16(c.SP + 0x28);
                c.A1 = c.S5 + c.V0;
                c.V0 = c.S1 << 16;
                if ((int)(c.V0) <= 0)
                {
                    c.A2 = c.S3 + c.V1;
                }
                else
                {
                    c.A2 = c.S3 + c.V1;
                    c.T2 = c.A0 | 0x2;
                }
                // Adding the extent turns each difference into an offset from the box's near edge,
                // so overlap means 0 ≤ offset ≤ 2×extent. The unsigned compares also reject
                // negatives, because they wrap past any width. Example: extent 8 and difference -3
                // give offset 5, inside 0..16. A difference of -10 gives 0xFFFE and is rejected.
                c.T1 = c.S0 + c.A1;
                c.S0 = c.T1;
                c.A3 = c.S1 + c.A2;
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = c.S0 & 0xFFFF;
                c.A0 = c.S5 & 0xFFFF;
                c.V0 = (c.A0 < c.V0) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.S3 = c.A2 << 1;
                }
                else
                {
                    c.S3 = c.A2 << 1;
                    c.V1 = c.T0 & 0xFFFF;
                    c.V0 = c.S3 & 0xFFFF;
                    c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0;
                        goto L7;
                    }
                    c.V0 = 0;
                    // An x offset of exactly 0 or exactly the full width means the edges only
                    // touch. The vertical pushes are then skipped and the horizontal tests at L2
                    // run.
                    c.V0 = c.T1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0)
                    {
                        if (c.V0 == c.A0)
                        {
                            c.V0 = c.S2 & 0x4;
                        }
                        else
                        {
                            // Flag 0x4 enables the downward-offset push unless T2 is exactly 2. It
                            // also needs block word +0xC to be non-negative and the y offset to be
                            // below 8. The offset is then subtracted from block +0x6 and from the
                            // halfword at 0x8009748E, and 0x41 is ORed into the word at
                            // 0x80072F20. Example: an offset of 5 lowers +0x6 by 5.
                            c.V0 = c.S2 & 0x4;
                            if (c.V0 == 0)
                            {
                                c.V1 = c.T2 & 0xFFFF;
                            }
                            else
                            {
                                c.V1 = c.T2 & 0xFFFF;
                                c.V0 = 0x2;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = c.S2 & 0x2;
                                    goto L1;
                                }
                                c.V0 = c.S2 & 0x2;
                                c.V0 = ram.ReadU32(c.S4 + 0xC);
                                if ((int)(c.V0) < 0)
                                {
                                    c.V0 = c.A3 << 16;
                                }
                                else
                                {
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = ((int)(c.V0) < 0x8) ? 1u : 0u;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = c.S6 & 0x3;
                                    }
                                    else
                                    {
                                        c.V0 = c.S6 & 0x3;
                                        c.V0 = (c.V0 < 0x1) ? 1u : 0u;
                                        c.V0 = c.V0 << 2;
                                        c.A1 = 0x80090000;
                                        c.A1 = c.A1 + 0x748E;
                                        c.V1 = ram.ReadU16(c.S4 + 0x6);
                                        c.A2 = 0x80070000;
                                        c.A2 = c.A2 + 0x2F20;
                                        c.V1 = c.V1 - c.A3;
                                        ram.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                                        c.V1 = ram.ReadU16(c.A1);
                                        c.A0 = ram.ReadU32(c.A2);
                                        c.V1 = c.V1 - c.A3;
                                        c.A0 = c.A0 | 0x41;
                                        goto L5;
                                    }
                                }
                            }
                            // Flag 0x2 together with T2 bit 1 enables the opposite push. If block
                            // word +0xC is positive, flag 0x10 is also required. The depth is
                            // 2×height minus the offset: height 10 and offset 17 give 3.
                            c.V0 = c.S2 & 0x2;
                            L1:
                            if (c.V0 == 0)
                            {
                                c.V0 = c.T2 & 0x2;
                            }
                            else
                            {
                                c.V0 = c.T2 & 0x2;
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.T0 << 16;
                                    goto L2;
                                }
                                c.V0 = c.T0 << 16;
                                c.V0 = ram.ReadU32(c.S4 + 0xC);
                                if ((int)(c.V0) <= 0)
                                {
                                    c.A3 = c.S3 - c.T0;
                                }
                                else
                                {
                                    c.A3 = c.S3 - c.T0;
                                    c.V0 = c.S2 & 0x10;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = c.T0 << 16;
                                        goto L2;
                                    }
                                    c.V0 = c.T0 << 16;
                                }
                                // A depth under 0x10 is added to +0x6 and 0x8009748E, with 0x42
                                // ORed into the flags. A larger depth replaces T0, and the
                                // horizontal tests use it in place of the offset.
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = ((int)(c.V0) < 0x10) ? 1u : 0u;
                                if (c.V0 == 0)
                                {
                                    c.T0 = c.A3;
                                }
                                else
                                {
                                    c.T0 = c.A3;
                                    c.V0 = c.S6 & 0x3;
                                    c.V0 = (c.V0 < 0x1) ? 1u : 0u;
                                    c.V0 = c.V0 << 1;
                                    c.A1 = 0x80090000;
                                    c.A1 = c.A1 + 0x748E;
                                    c.V1 = ram.ReadU16(c.S4 + 0x6);
                                    c.A2 = 0x80070000;
                                    c.A2 = c.A2 + 0x2F20;
                                    c.V1 = c.A3 + c.V1;
                                    ram.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                                    c.V1 = ram.ReadU16(c.A1);
                                    c.A0 = ram.ReadU32(c.A2);
                                    c.V1 = c.A3 + c.V1;
                                    c.A0 = c.A0 | 0x42;
                                    goto L5;
                                }
                            }
                        }
                    }
                    // A horizontal push needs flag 0x1 and a y value that is neither 0 nor the
                    // full height. Otherwise the result is 0.
                    c.V0 = c.T0 << 16;
                    L2:
                    c.V1 = (uint)((int)c.V0 >> 16);
                    if (c.V1 == 0)
                    {
                        c.V0 = c.S3 & 0xFFFF;
                        goto L6;
                    }
                    c.V0 = c.S3 & 0xFFFF;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.S2 & 0x1;
                        goto L6;
                    }
                    c.V0 = c.S2 & 0x1;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.T2 & 0x1;
                        goto L6;
                    }
                    c.V0 = c.T2 & 0x1;
                    // If T2 bit 0 is set, the push is the width minus the offset. It is added to
                    // +0x2 and 0x8009748A, with flags |= 0x48. If bit 0 is clear, the offset
                    // itself is subtracted, with flags |= 0x44. Both paths return 1.
                    if (c.V0 == 0)
                    {
                        c.A1 = c.S5 - c.S0;
                    }
                    else
                    {
                        c.A1 = c.S5 - c.S0;
                        // With flag 0x8, a push of 3 or more is clamped to 2 for this call.
                        // Example: a depth of 7 moves by 2. Pushes below 3 apply in full.
                        c.V0 = c.S2 & 0x8;
                        if (c.V0 == 0)
                        {
                            c.S0 = c.A1;
                        }
                        else
                        {
                            c.S0 = c.A1;
                            c.V0 = c.A1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = ((int)(c.V0) < 0x3) ? 1u : 0u;
                            if (c.V0 != 0)
                            {
                                c.V0 = 0x1;
                                goto L3;
                            }
                            c.V0 = 0x1;
                            c.S0 = 0x2;
                        }
                        c.V0 = 0x1;
                        L3:
                        c.A1 = 0x80090000;
                        c.A1 = c.A1 + 0x748A;
                        c.V1 = ram.ReadU16(c.S4 + 0x2);
                        c.A2 = 0x80070000;
                        c.A2 = c.A2 + 0x2F20;
                        c.V1 = c.S0 + c.V1;
                        ram.WriteU16(c.S4 + 0x2, (ushort)c.V1);
                        c.V1 = ram.ReadU16(c.A1);
                        c.A0 = ram.ReadU32(c.A2);
                        c.V1 = c.S0 + c.V1;
                        c.A0 = c.A0 | 0x48;
                        goto L5;
                    }
                    c.V0 = c.S2 & 0x8;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0 << 16;
                    }
                    else
                    {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)(c.V0) < 0x3) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x1;
                            goto L4;
                        }
                        c.V0 = 0x1;
                        c.S0 = 0x2;
                    }
                    c.V0 = 0x1;
                    L4:
                    c.A1 = 0x80090000;
                    c.A1 = c.A1 + 0x748A;
                    c.V1 = ram.ReadU16(c.S4 + 0x2);
                    c.A2 = 0x80070000;
                    c.A2 = c.A2 + 0x2F20;
                    c.V1 = c.V1 - c.S0;
                    ram.WriteU16(c.S4 + 0x2, (ushort)c.V1);
                    c.V1 = ram.ReadU16(c.A1);
                    c.A0 = ram.ReadU32(c.A2);
                    c.V1 = c.V1 - c.S0;
                    c.A0 = c.A0 | 0x44;
                    // Every push path ends here, storing the adjusted mirror halfword and the ORed
                    // flag word. V0 is left as the branch set it.
                    L5:
                    ram.WriteU16(c.A1, (ushort)c.V1);
                    ram.WriteU32(c.A2, c.A0);
                    goto L7;
                }
            }
            // The common exit for no contact or no push, returning 0.
            L6:
            c.V0 = 0;
            L7:
            c.RA = ram.ReadU32(c.SP + 0x54);
            c.S6 = ram.ReadU32(c.SP + 0x50);
            c.S5 = ram.ReadU32(c.SP + 0x4C);
            c.S4 = ram.ReadU32(c.SP + 0x48);
            c.S3 = ram.ReadU32(c.SP + 0x44);
            c.S2 = ram.ReadU32(c.SP + 0x40);
            c.S1 = ram.ReadU32(c.SP + 0x3C);
            c.S0 = ram.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x58;


        }
        
        /// <summary>
        /// Stops the entity at A0 from respawning. Then, if bit 0x2 of the byte at 0x8009796E is
        /// clear, it destroys the entity. Otherwise it rebuilds the entity from the low 12 bits of
        /// halfword +0x30. Below 0x80, the value is kept, +0x26 becomes 3, +0x28 becomes
        /// 0x801A732C, and +0x50/+0x52 are cleared. At 0x80 and above, 0x80 is subtracted, +0x26
        /// becomes 0xA, and +0x28 becomes 0x801A7D40. Example: 0x1042 gives 0x42 with form 3.
        /// 0x0085 gives 0x05 with form 0xA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReplaceBreakableWithItemDrop_rtop(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 0x18;
            ram.WriteU32(c.SP + 0x10, c.S0);
            ram.WriteU32(c.SP + 0x14, c.RA);
            // S0 keeps the entity across the calls. PreventEntityFromRespawning_rtop still
            // receives it in A0.
            c.S0 = c.A0;
            c.RA = 0x801A6D18;
            PreventEntityFromRespawning_rtop(c, m);
            c.V0 = 0x80090000;
            c.V0 = ram.ReadU8(c.V0 + 0x796E);
            c.V0 = c.V0 & 0x2;
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801A6D38;
                DestroyEntity_rtop(c, m);
            }
            else
            {
                c.V0 = ram.ReadU16(c.S0 + 0x30);
                c.A0 = c.V0 & 0xFFF;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = (c.V1 < 0x80) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    ram.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                }
                else
                {
                    ram.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                    c.V0 = 0x3;
                    ram.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                    c.V0 = 0x801A0000;
                    c.V0 = c.V0 + 0x732C;
                    ram.WriteU32(c.S0 + 0x28, c.V0);
                    ram.WriteU16(c.S0 + 0x52, (ushort)0);
                    ram.WriteU16(c.S0 + 0x50, (ushort)0);
                    goto L0;
                }
                c.V1 = c.A0 - 0x80;
                c.V0 = 0xA;
                ram.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 0x801A0000;
                c.V0 = c.V0 + 0x7D40;
                ram.WriteU32(c.S0 + 0x28, c.V0);
                L0:
                c.V0 = 0x10;
                // Both forms finish by storing the adjusted +0x30, setting byte +0x6D to 0x10 and
                // clearing halfword +0x2C.
                ram.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                ram.WriteU8(c.S0 + 0x6D, (byte)c.V0);
                ram.WriteU16(c.S0 + 0x2C, (ushort)0);
            }
            c.RA = ram.ReadU32(c.SP + 0x14);
            c.S0 = ram.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
        
        /// <summary>
        /// Acts on the object at 0x80070000 - 0x3C48. While its word +0xC is non-negative, it adds
        /// the signed step at halfword +0x88 to word +0x84 and copies the sum to word +0x8. The
        /// step is negated only when the sum equals exactly 0x10000 or -0x10000. Example: step
        /// 0x1000 from 0 reaches 0x10000 after 16 calls and then runs back down. Word +0xC then
        /// grows by 0x2000 while it is below 0x4000, so it stops at the first value at or above
        /// that (0x3000 becomes 0x5000).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall_rtop(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.A0 = 0x80070000;
            c.A0 = ram.ReadU32(c.A0 - 0x3C48);
            c.V0 = ram.ReadU32(c.A0 + 0xC);
            if ((int)(c.V0) >= 0)
            {
                c.V0 = ram.ReadU16(c.A0 + 0x88);
                c.V1 = ram.ReadU32(c.A0 + 0x84);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x10000;
                ram.WriteU32(c.A0 + 0x84, c.V1);
                if (c.V1 == c.V0)
                {
                    ram.WriteU32(c.A0 + 0x8, c.V1);
                }
                else
                {
                    ram.WriteU32(c.A0 + 0x8, c.V1);
                    c.V0 = 0xFFFF0000;
                    if (c.V1 != c.V0)
                    {
                        goto L0;
                    }
                }
                c.V0 = ram.ReadU16(c.A0 + 0x88);
                c.V0 = 0 - c.V0;
                ram.WriteU16(c.A0 + 0x88, (ushort)c.V0);
                L0:
                c.A0 = 0x80070000;
                c.A0 = ram.ReadU32(c.A0 - 0x3C48);
            }
            c.V1 = ram.ReadU32(c.A0 + 0xC);
            c.V0 = ((int)(c.V1) < 0x4000) ? 1u : 0u;
            if (c.V0 == 0)
            {
                // V0 ends as +0xC plus 0x2000 on both paths, but the value is stored only below
                // 0x4000.
                c.V0 = c.V1 + 0x2000;
                return;
            }
            c.V0 = c.V1 + 0x2000;
            ram.WriteU32(c.A0 + 0xC, c.V0);

        }
        
        /// <summary>
        /// Probes the collision routine 7 units above and 7 units below the current object's y
        /// halfword, with the result at SP+0x10. The low halfword of A0, kept in S0, selects the
        /// behaviour. While neither bit 0x1 nor 0x4 is set in the result, nonzero calls
        /// MoveEntity_rtop then FallEntity_rtop, and zero calls MoveEntity_rtop then
        /// PrizeDropFall_rtop. On a hit with nonzero, words +0x8 and +0xC are cleared. Then either
        /// the buffer halfword at SP+0x28 is added to y, or 0x2000 is added to word +0x4 when bit
        /// 0x4 is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall2_rtop(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU32(c.V1 - 0x3C48);
            c.SP = c.SP - 0x40;
            ram.WriteU32(c.SP + 0x3C, c.RA);
            ram.WriteU32(c.SP + 0x38, c.S0);
            c.V0 = ram.ReadU32(c.V1 + 0x8);
            // The upper probe runs only while word +0x8 is negative. A hit there on bit 0x1 or 0x4
            // zeroes word +0xC.
            if ((int)(c.V0) >= 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = ram.ReadU16(c.V1 + 0x2);
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = ram.ReadU16(c.V1 + 0x6);
                c.A1 = c.A1 << 16;
                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 0x3844);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A1 = c.A1 - 0x7;
                c.RA = 0x801A6E88;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ram.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0)
                {
                    c.A2 = c.SP + 0x10;
                    goto L0;
                }
                c.A2 = c.SP + 0x10;
                c.V0 = 0x80070000;
                c.V0 = ram.ReadU32(c.V0 - 0x3C48);
                ram.WriteU32(c.V0 + 0xC, 0);
            }
            // The lower probe overwrites the same buffer, so every later test reads only its
            // result.
            c.A2 = c.SP + 0x10;
            L0:
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48);
            c.A3 = 0;
            c.A0 = ram.ReadU16(c.V0 + 0x2);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = ram.ReadU16(c.V0 + 0x6);
            c.A1 = c.A1 << 16;
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3844);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A1 = c.A1 + 0x7;
            c.RA = 0x801A6ED8;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 << 16;
            if (c.V0 != 0)
            {
                c.V0 = ram.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0)
                {
                    c.RA = 0x801A6F00;
                    MoveEntity_rtop(c, m);
                    c.RA = 0x801A6F08;
                    FallEntity_rtop(c, m);
                }
                else
                {
                    c.A0 = 0x80070000;
                    c.A0 = ram.ReadU32(c.A0 - 0x3C48);
                    ram.WriteU32(c.A0 + 0x8, 0);
                    ram.WriteU32(c.A0 + 0xC, 0);
                    c.V0 = ram.ReadU32(c.SP + 0x10);
                    c.V0 = c.V0 & 0x4;
                    if (c.V0 == 0)
                    {
                        c.V0 = ram.ReadU16(c.A0 + 0x6);
                        c.V1 = ram.ReadU16(c.SP + 0x28);
                        c.V0 = c.V0 + c.V1;
                        ram.WriteU16(c.A0 + 0x6, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = ram.ReadU32(c.A0 + 0x4);
                        c.V0 = c.V0 + 0x2000;
                        ram.WriteU32(c.A0 + 0x4, c.V0);
                    }
                }
            }
            else
            {
                c.V0 = ram.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0)
                {
                    c.RA = 0x801A6F80;
                    MoveEntity_rtop(c, m);
                    c.RA = 0x801A6F88;
                    PrizeDropFall_rtop(c, m);
                }
            }
            c.RA = ram.ReadU32(c.SP + 0x3C);
            c.S0 = ram.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x40;
        }
        
        /// <summary>
        /// Calls the routine at 0x80040000 - 0x3824 with 0x67A. It then adds the signed byte at
        /// 0x80181160 + (A0 &amp; 0xFFFF) to the word at 0x80097BA8, caps it at the word at
        /// 0x80097BAC, and destroys the current object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeart_rtop(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 0x18;
            ram.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3824);
            ram.WriteU32(c.SP + 0x14, c.RA);
            c.A0 = 0x67A;
            c.RA = 0x801A6FBC;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 0x80090000;
            c.A1 = c.A1 + 0x7BA8;
            c.S0 = c.S0 & 0xFFFF;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = (uint)(sbyte)ram.ReadU8(c.At + 0x1160);
            c.V1 = ram.ReadU32(c.A1);
            c.A0 = 0x80090000;
            c.A0 = ram.ReadU32(c.A0 + 0x7BAC);
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.A1, c.V0);
            // The sum is stored first and replaced by the cap only if it is larger, using a signed
            // compare. Example: count 10, byte 5 and cap 12 store 12. A byte of 0xFF subtracts 1.
            c.V0 = ((int)(c.A0) < (int)(c.V0)) ? 1u : 0u;
            if (c.V0 != 0)
            {
                ram.WriteU32(c.A1, c.A0);
            }
            c.A0 = 0x80070000;
            c.A0 = ram.ReadU32(c.A0 - 0x3C48);
            c.RA = 0x801A7008;
            DestroyEntity_rtop(c, m);
            c.RA = ram.ReadU32(c.SP + 0x14);
            c.S0 = ram.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
        
        /// <summary>
        /// The index is A0 - 2 (low 16 bits) times 4, into two word tables. The word at 0x801810D0
        /// + index is added to the word at 0x80097BF0, which is capped at 0xF423F (999999). The
        /// word at 0x801810A8 + index goes to BottomCornerText_rtop with A1 = 1. Example: A0 = 3
        /// reads 0x801810D4 and 0x801810AC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectGold_rtop(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 0x20;
            ram.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x6A9;
            ram.WriteU32(c.SP + 0x18, c.RA);
            ram.WriteU32(c.SP + 0x14, c.S1);
            c.RA = 0x801A7040;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = c.S0 - 0x2;
            c.A1 = 0xF0000;
            c.A0 = 0x80090000;
            c.A0 = c.A0 + 0x7BF0;
            c.S0 = c.S0 & 0xFFFF;
            // The scaled index lives in S1, which this method saves in its frame, so it survives
            // the calls before the second table read.
            c.S1 = c.S0 << 2;
            c.V0 = ram.ReadU32(c.A0);
            c.At = 0x80180000;
            c.At = c.At + c.S1;
            c.V1 = ram.ReadU32(c.At + 0x10D0);
            c.A1 = c.A1 | 0x423F;
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.A0, c.V0);
            c.V0 = ((int)(c.A1) < (int)(c.V0)) ? 1u : 0u;
            if (c.V0 != 0)
            {
                ram.WriteU32(c.A0, c.A1);
            }
            c.S0 = 0x80090000;
            c.S0 = c.S0 + 0x7410;
            c.V0 = ram.ReadU32(c.S0);
            // When the word at 0x80097410 is nonzero, the routine at 0x80040000 - 0x384C is called
            // with the word at 0x80097414, and 0x80097410 is then cleared. A set value therefore
            // triggers this call only once.
            if (c.V0 != 0)
            {
                c.A0 = 0x80090000;
                c.A0 = ram.ReadU32(c.A0 + 0x7414);
                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801A70B8;
                Dispatcher.Call(c, m, c.V0);
                ram.WriteU32(c.S0, 0);
            }
            c.At = 0x80180000;
            c.At = c.At + c.S1;
            c.A0 = ram.ReadU32(c.At + 0x10A8);
            c.A1 = 1;
            c.RA = 0x801A70D0;
            BottomCornerText_rtop(c, m);
            // The current object is reloaded from the global pointer for destruction, because A0
            // was reused for the other calls.
            c.A0 = 0x80070000;
            c.A0 = ram.ReadU32(c.A0 - 0x3C48);
            c.RA = 0x801A70E0;
            DestroyEntity_rtop(c, m);
            c.RA = ram.ReadU32(c.SP + 0x18);
            c.S1 = ram.ReadU32(c.SP + 0x14);
            c.S0 = ram.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }
    }

}
