/*
 * Moves objects and checks them for collisions by reading and writing PSMemory through a
 * CpuContext register set. Arguments arrive in A0–A3 and V0 carries results. Each method that
 * makes calls saves RA and the S registers it uses in a frame below SP and restores them before
 * returning. Most methods work on one object P, reached through the pointer stored at 0x80070000 −
 * 15432. P's halfwords at +2 and +6 are handed as two coordinates to a probe routine, called
 * through the function pointer at 0x80040000 − 14404, and its results are read back from a buffer
 * at SP+16. RNO3_GetPlayerCollisionWith instead tests an object against a box based at 0x80070000
 * + 13272 and may push that box; several handlers end by passing an object to the routine at
 * 0x801B72C8.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// Probes a chain of points starting from P+2 and P+6. A0 points to pairs of halfword
        /// offsets, and the low 16 bits of A1 give the number of pairs. Each pair moves the running
        /// point: the first offset is subtracted when the word at P+8 is non-negative and added
        /// when it is negative, and the second offset is always added. The first hit that qualifies
        /// adds a halfword from the probe buffer to P+2 and ends the walk. A zero word at P+8 skips
        /// everything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_CheckFieldCollision(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // The count is parked in V0 because A1 is reused for the pointer P on the next lines.
            c.V0 = c.A1;
            c.A1 = 0x80070000u;
            c.A1 = ps.ReadU32(c.A1 - 15432u);
            // Allocates an 88-byte frame. RA and S0–S5 are saved at offsets 56–80 and restored
            // from the same offsets at the end, so both blocks must stay in step.
            c.SP = c.SP - 88u;
            ps.WriteU32(c.SP + 80u, c.RA);
            ps.WriteU32(c.SP + 76u, c.S5);
            ps.WriteU32(c.SP + 72u, c.S4);
            ps.WriteU32(c.SP + 68u, c.S3);
            ps.WriteU32(c.SP + 64u, c.S2);
            ps.WriteU32(c.SP + 60u, c.S1);
            ps.WriteU32(c.SP + 56u, c.S0);
            // S3 holds the word at P+8. Only its sign and whether it is zero are used, to pick add
            // or subtract for the first offset.
            c.S3 = ps.ReadU32(c.A1 + 8u);
            if (c.S3 == 0u)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                // Shifting left and then arithmetically right by 16 sign-extends the low halfword,
                // so an A1 of 0xFFFF becomes −1 and the loop is skipped.
                c.V0 = (uint)((int)c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                // S1 and S4 are the running coordinates, seeded from P+2 and P+6. Every pair
                // updates them cumulatively, so each probe point is relative to the previous one,
                // not to the start.
                c.S1 = (uint)ps.ReadU16(c.A1 + 2u);
                c.S4 = (uint)ps.ReadU16(c.A1 + 6u);
                if ((int)c.V0 <= 0)
                {
                    c.S2 = 0u;
                }
                else
                {
                    c.S2 = 0u;
                    // S5 keeps the signed count. S2 counts iterations and is compared through its
                    // sign-extended low 16 bits.
                    c.S5 = c.V0;
                    do
                    {
                        // Lets pending interrupts run once per probe.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        if ((int)c.S3 < 0)
                        {
                            // Example: with S1 = 100 and a first offset of 4, the result is 104
                            // when P+8 is negative and 96 when it is not.
                            c.V0 = (uint)ps.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = (uint)ps.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        // Both coordinates are sign-extended to 16 bits before being passed in A0
                        // and A1.
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        // A2 points at a result buffer at SP+16 inside this frame, and A3 is zero.
                        // After the call, the code reads a flags word at SP+16 and halfwords at
                        // SP+36 and SP+44.
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A1 = (uint)ps.ReadU16(c.S0);
                        c.V0 = 0x80040000u;
                        c.V0 = ps.ReadU32(c.V0 - 14404u);
                        // S4 accumulates the second offsets: with P+6 = 50 and offsets 8 then 3,
                        // the probes use 58 and then 61.
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x801B82D4u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // Bit 0x2 of the returned flags marks a hit. Without it, the pointer only
                        // steps past the second offset and the loop continues.
                        c.V1 = ps.ReadU32(c.SP + 16u);
                        c.V0 = c.V1 & 0x2u;
                        if (c.V0 == 0u)
                        {
                            c.S0 = c.S0 + 2u;
                        }
                        else
                        {
                            c.S0 = c.S0 + 2u;
                            // A hit that also has bit 0x8000 set is ignored on the first pair (low
                            // halfword of S2 is zero), and the loop goes on. On any later pair, or
                            // whenever 0x8000 is clear, the hit is applied.
                            c.V0 = c.V1 & 0x00008000u;
                            bool passThrough = false;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.S2 << 16;
                            }
                            else
                            {
                                c.V0 = c.S2 << 16;
                                passThrough = c.V0 == 0u;
                                c.V0 = c.S2 + 1u;
                            }
                            if (!passThrough)
                            {
                                // The correction halfword comes from SP+44 when P+8 is negative
                                // and from SP+36 otherwise, using the same sign test that chose
                                // add or subtract for the first offset.
                                if ((int)c.S3 < 0)
                                {
                                    // P is reloaded from the global rather than reused. The
                                    // halfword at P+2 is increased by the buffer value, with
                                    // 16-bit wraparound on the store.
                                    c.V0 = 0x80070000u;
                                    c.V0 = ps.ReadU32(c.V0 - 15432u);
                                    c.A0 = (uint)ps.ReadU16(c.SP + 44u);
                                }
                                else
                                {
                                    c.V0 = 0x80070000u;
                                    c.V0 = ps.ReadU32(c.V0 - 15432u);
                                    c.A0 = (uint)ps.ReadU16(c.SP + 36u);
                                }
                                c.V1 = (uint)ps.ReadU16(c.V0 + 2u);
                                c.V1 = c.V1 + c.A0;
                                ps.WriteU16(c.V0 + 2u, (ushort)(c.V1));
                                // Only one correction is applied per call, because the loop ends
                                // at the first applied hit.
                                break;
                            }
                        }
                        // S2 is incremented and compared as a signed 16-bit value against the
                        // count, so a count of 3 probes pairs 0, 1 and 2.
                        c.V0 = c.S2 + 1u;
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                    }
                    while (c.V0 != 0u);
                }
            }
            // Restores RA and S0–S5 from the frame and pops the 88 bytes.
            c.RA = ps.ReadU32(c.SP + 80u);
            c.S5 = ps.ReadU32(c.SP + 76u);
            c.S4 = ps.ReadU32(c.SP + 72u);
            c.S3 = ps.ReadU32(c.SP + 68u);
            c.S2 = ps.ReadU32(c.SP + 64u);
            c.S1 = ps.ReadU32(c.SP + 60u);
            c.S0 = ps.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Tests whether the object at A0 overlaps a box based at B = 0x80070000 + 13272, using
        /// half extents built from A1, A2 and probe results. When the A3 flag bits allow it, the
        /// method pushes B on one axis. V0 is 0 when nothing moves. A horizontal push returns 1.
        /// The two vertical pushes return 4 or 2 when the low two bits of the word at 0x80070000 +
        /// 12076 are zero, and 0 otherwise. Every push also shifts a matching halfword at
        /// 0x8009748A or 0x8009748E and ORs a mask into the word at 0x80072F20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_GetPlayerCollisionWith(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // pushed selects the shared exit. When it is set, V1 is stored as a halfword at A1 and
            // A0 as a word at A2; every push path prepares all four registers first.
            bool pushed = false;
            c.SP = c.SP - 88u;
            ps.WriteU32(c.SP + 76u, c.S5);
            // S5 and S3 keep the A1 and A2 extents. S2 keeps the A3 flag bits tested below: 0x1,
            // 0x2, 0x4, 0x8 and 0x10.
            c.S5 = c.A1;
            ps.WriteU32(c.SP + 68u, c.S3);
            c.S3 = c.A2;
            ps.WriteU32(c.SP + 64u, c.S2);
            ps.WriteU32(c.SP + 72u, c.S4);
            // S4 = B. Its halfwords at +2 and +6 are compared and adjusted, and its word at +12
            // gates the vertical pushes.
            c.S4 = 0x80070000u;
            c.S4 = c.S4 + 13272u;
            ps.WriteU32(c.SP + 84u, c.RA);
            ps.WriteU32(c.SP + 80u, c.S6);
            ps.WriteU32(c.SP + 60u, c.S1);
            ps.WriteU32(c.SP + 56u, c.S0);
            c.S0 = (uint)ps.ReadU16(c.A0 + 2u);
            c.T0 = (uint)ps.ReadU16(c.A0 + 6u);
            c.S6 = 0x80070000u;
            // S6 holds the word at 0x80070000 + 12076. Only its low two bits are used, to choose
            // the V0 code of vertical pushes.
            c.S6 = ps.ReadU32(c.S6 + 12076u);
            // Adding 32 and comparing unsigned below 0x141 accepts a 16-bit X from −32 to 288. For
            // example, 0xFFF0 (−16) becomes 16 and passes, while 300 becomes 332 and fails.
            c.V0 = c.S0 + 32u;
            c.V0 = c.V0 & 0xFFFFu;
            c.V0 = (uint)(c.V0 < 0x141u ? 1 : 0);
            c.S2 = c.A3;
            if (c.V0 != 0u)
            {
                // The same trick for Y: adding 384 and testing below 0x301 accepts −384 to 384.
                // Failing either check returns 0 without a probe.
                c.V0 = c.T0 + 384u;
                c.V0 = c.V0 & 0xFFFFu;
                c.V0 = (uint)(c.V0 < 0x301u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    // T0 and A1 become B's offsets from the object: B+6 − Y and B+2 − X.
                    c.V0 = 0x80070000u;
                    c.V0 = (uint)ps.ReadU16(c.V0 + 13278u);
                    c.V0 = c.V0 - c.T0;
                    c.T0 = c.V0;
                    c.V0 = 0x80070000u;
                    c.V0 = (uint)ps.ReadU16(c.V0 + 13274u);
                    c.V1 = (uint)ps.ReadU16(c.A0 + 20u);
                    c.A1 = c.V0 - c.S0;
                    c.V0 = (uint)ps.ReadU16(c.A0 + 16u);
                    // The halfword at A0+20 picks the sign applied to A0+16: zero subtracts it and
                    // nonzero adds it. A0+18 is always subtracted from the Y offset.
                    if (c.V1 == 0u)
                    {
                        c.S0 = c.A1 - c.V0;
                    }
                    else
                    {
                        c.S0 = c.V0 + c.A1;
                    }
                    c.V0 = (uint)ps.ReadU16(c.A0 + 18u);
                    c.S1 = c.T0 - c.V0;
                    c.V0 = 0x80040000u;
                    // Calls the function pointer stored at 0x80040000 − 14232 with A0 = SP+16.
                    // Halfwords at SP+36 and SP+40 are read back afterwards and added to the A1
                    // and A2 extents.
                    c.V0 = ps.ReadU32(c.V0 - 14232u);
                    c.A0 = c.SP + 16u;
                    c.RA = 0x801B844Cu;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // T2 collects side bits taken before the extents are added: bit 0 when the
                    // 16-bit X offset is positive, bit 1 when the Y offset is positive.
                    c.V0 = c.S0 << 16;
                    c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
                    c.T2 = c.A0;
                    c.V0 = (uint)ps.ReadU16(c.SP + 36u);
                    c.V1 = (uint)ps.ReadU16(c.SP + 40u);
                    c.A1 = c.S5 + c.V0;
                    c.V0 = c.S1 << 16;
                    if ((int)c.V0 <= 0)
                    {
                        c.A2 = c.S3 + c.V1;
                    }
                    else
                    {
                        c.A2 = c.S3 + c.V1;
                        c.T2 = c.A0 | 0x2u;
                    }
                    // Adding the half extent h to an offset maps the range −h..h onto 0..2h, so
                    // one unsigned compare against 2h tests both sides at once.
                    c.T1 = c.S0 + c.A1;
                    c.S0 = c.T1;
                    c.A3 = c.S1 + c.A2;
                    c.T0 = c.A3;
                    c.S5 = c.A1 << 1;
                    c.V0 = c.S0 & 0xFFFFu;
                    c.A0 = c.S5 & 0xFFFFu;
                    // Example: with h = 10, an X offset of −4 gives T1 = 6, which is not above 20,
                    // so the boxes overlap. An offset of −12 gives 0xFFFE, which is above 20 as
                    // unsigned, so there is no overlap and 0 is returned.
                    c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
                    c.S3 = c.A2 << 1;
                    if (c.V0 == 0u)
                    {
                        c.V1 = c.T0 & 0xFFFFu;
                        c.V0 = c.S3 & 0xFFFFu;
                        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            // The vertical checks run only when the shifted X offset is neither 0
                            // nor exactly 2h. When the boxes only meet at a side edge, only the
                            // horizontal check at the end applies.
                            c.V0 = c.T1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            if (c.V0 != 0u)
                            {
                                if (c.V0 == c.A0)
                                {
                                    c.V0 = c.S2 & 0x4u;
                                }
                                else
                                {
                                    // Flag 0x4, with T2 other than exactly 2, allows subtracting
                                    // the shifted Y offset from B+6. This also requires the word
                                    // at B+12 to be non-negative and that offset to be below 8.
                                    c.V0 = c.S2 & 0x4u;
                                    c.V1 = c.T2 & 0xFFFFu;
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = 0x2u;
                                        if (c.V1 != c.V0)
                                        {
                                            c.V0 = c.S2 & 0x2u;
                                            c.V0 = (uint)ps.ReadU32(c.S4 + 12u);
                                            if ((int)c.V0 < 0)
                                            {
                                                c.V0 = c.A3 << 16;
                                            }
                                            else
                                            {
                                                c.V0 = c.A3 << 16;
                                                c.V0 = (uint)((int)c.V0 >> 16);
                                                c.V0 = (uint)((int)c.V0 < 0x0008 ? 1 : 0);
                                                if (c.V0 == 0u)
                                                {
                                                    c.V0 = c.S6 & 0x3u;
                                                }
                                                else
                                                {
                                                    // V0 becomes 4 when the low two bits of S6 are zero
                                                    // and 0 otherwise. B+6 and the halfword at
                                                    // 0x8009748E both lose A3, and the exit ORs 0x41
                                                    // into the word at 0x80072F20.
                                                    c.V0 = c.S6 & 0x3u;
                                                    c.V0 = (uint)(c.V0 < 0x1u ? 1 : 0);
                                                    c.V0 = c.V0 << 2;
                                                    c.A1 = 0x8009748Eu;
                                                    c.V1 = (uint)ps.ReadU16(c.S4 + 6u);
                                                    c.A2 = 0x80072F20u;
                                                    c.V1 = c.V1 - c.A3;
                                                    ps.WriteU16(c.S4 + 6u, (ushort)(c.V1));
                                                    c.V1 = (uint)ps.ReadU16(c.A1);
                                                    c.A0 = (uint)ps.ReadU32(c.A2);
                                                    c.V1 = c.V1 - c.A3;
                                                    c.A0 = c.A0 | 0x41u;
                                                    pushed = true;
                                                }
                                            }
                                        }
                                    }
                                    if (!pushed)
                                    {
                                        // Flag 0x2, together with T2 bit 1, allows the opposite
                                        // move: A3 = 2h minus the shifted Y offset is added to B+6
                                        // when it is below 16.
                                        c.V0 = c.S2 & 0x2u;
                                        if (c.V0 == 0u)
                                        {
                                            c.V0 = c.T2 & 0x2u;
                                        }
                                        else
                                        {
                                            c.V0 = c.T2 & 0x2u;
                                            if (c.V0 != 0u)
                                            {
                                                bool climb = true;
                                                c.V0 = c.T0 << 16;
                                                c.V0 = (uint)ps.ReadU32(c.S4 + 12u);
                                                // When the word at B+12 is positive, this move also
                                                // needs flag 0x10; a zero or negative word skips
                                                // that requirement.
                                                if ((int)c.V0 <= 0)
                                                {
                                                    c.A3 = c.S3 - c.T0;
                                                }
                                                else
                                                {
                                                    c.A3 = c.S3 - c.T0;
                                                    c.V0 = c.S2 & 0x10u;
                                                    climb = c.V0 != 0u;
                                                    c.V0 = c.T0 << 16;
                                                }
                                                if (climb)
                                                {
                                                    c.V0 = c.A3 << 16;
                                                    c.V0 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = (uint)((int)c.V0 < 0x0010 ? 1 : 0);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.T0 = c.A3;
                                                    }
                                                    else
                                                    {
                                                        c.T0 = c.A3;
                                                        // V0 becomes 2 when the low two bits of S6 are zero
                                                        // and 0 otherwise. The OR mask here is 0x42.
                                                        c.V0 = c.S6 & 0x3u;
                                                        c.V0 = (uint)(c.V0 < 0x1u ? 1 : 0);
                                                        c.V0 = c.V0 << 1;
                                                        c.A1 = 0x8009748Eu;
                                                        c.V1 = (uint)ps.ReadU16(c.S4 + 6u);
                                                        c.A2 = 0x80072F20u;
                                                        c.V1 = c.A3 + c.V1;
                                                        ps.WriteU16(c.S4 + 6u, (ushort)(c.V1));
                                                        c.V1 = (uint)ps.ReadU16(c.A1);
                                                        c.A0 = (uint)ps.ReadU32(c.A2);
                                                        c.V1 = c.A3 + c.V1;
                                                        c.A0 = c.A0 | 0x42u;
                                                        pushed = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (!pushed)
                            {
                                // The horizontal push needs flag 0x1 and a shifted Y offset that
                                // is neither 0 nor 2h, the same edge exclusion as above but on the
                                // other axis.
                                c.V0 = c.T0 << 16;
                                c.V1 = (uint)((int)c.V0 >> 16);
                                if (c.V1 != 0u)
                                {
                                    c.V0 = c.S3 & 0xFFFFu;
                                    if (c.V1 != c.V0)
                                    {
                                        c.V0 = c.S2 & 0x1u;
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = c.T2 & 0x1u;
                                            // If T2 bit 0 is set (X offset positive), B+2 grows by
                                            // 2h minus the shifted X. Otherwise it shrinks by the
                                            // shifted X itself.
                                            c.A1 = c.S5 - c.S0;
                                            if (c.V0 != 0u)
                                            {
                                                // Flag 0x8 caps the step: any amount of 3 or more
                                                // becomes 2, so an overlap of 5 moves B by only 2.
                                                c.V0 = c.S2 & 0x8u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.S0 = c.A1;
                                                }
                                                else
                                                {
                                                    c.S0 = c.A1;
                                                    c.V0 = c.A1 << 16;
                                                    c.V0 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = (uint)((int)c.V0 < 0x0003 ? 1 : 0);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.S0 = 0x2u;
                                                    }
                                                }
                                                // Horizontal pushes return 1 and mirror the step
                                                // into the halfword at 0x8009748A. The mask is 0x48
                                                // when adding and 0x44 when subtracting.
                                                c.V0 = 0x1u;
                                                c.A1 = 0x8009748Au;
                                                c.V1 = (uint)ps.ReadU16(c.S4 + 2u);
                                                c.A2 = 0x80072F20u;
                                                c.V1 = c.S0 + c.V1;
                                                ps.WriteU16(c.S4 + 2u, (ushort)(c.V1));
                                                c.V1 = (uint)ps.ReadU16(c.A1);
                                                c.A0 = (uint)ps.ReadU32(c.A2);
                                                c.V1 = c.S0 + c.V1;
                                                c.A0 = c.A0 | 0x48u;
                                            }
                                            else
                                            {
                                                c.V0 = c.S2 & 0x8u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.V0 = c.S0 << 16;
                                                }
                                                else
                                                {
                                                    c.V0 = c.S0 << 16;
                                                    c.V0 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = (uint)((int)c.V0 < 0x0003 ? 1 : 0);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.S0 = 0x2u;
                                                    }
                                                }
                                                c.V0 = 0x1u;
                                                c.A1 = 0x8009748Au;
                                                c.V1 = (uint)ps.ReadU16(c.S4 + 2u);
                                                c.A2 = 0x80072F20u;
                                                c.V1 = c.V1 - c.S0;
                                                ps.WriteU16(c.S4 + 2u, (ushort)(c.V1));
                                                c.V1 = (uint)ps.ReadU16(c.A1);
                                                c.A0 = (uint)ps.ReadU32(c.A2);
                                                c.V1 = c.V1 - c.S0;
                                                c.A0 = c.A0 | 0x44u;
                                            }
                                            pushed = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Stores the mirrored halfword and the ORed word that the chosen path prepared. On the
            // no-push path, V0 is forced to 0 instead.
            if (pushed)
            {
                ps.WriteU16(c.A1, (ushort)(c.V1));
                ps.WriteU32(c.A2, c.A0);
            }
            else
            {
                c.V0 = 0u;
            }
            c.RA = ps.ReadU32(c.SP + 84u);
            c.S6 = ps.ReadU32(c.SP + 80u);
            c.S5 = ps.ReadU32(c.SP + 76u);
            c.S4 = ps.ReadU32(c.SP + 72u);
            c.S3 = ps.ReadU32(c.SP + 68u);
            c.S2 = ps.ReadU32(c.SP + 64u);
            c.S1 = ps.ReadU32(c.SP + 60u);
            c.S0 = ps.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Calls RNO3_PreventEntityFromRespawning for the entity at A0. Then bit 0x2 of the byte at
        /// 0x80090000 + 31086 decides what happens next. If the bit is clear, the entity is handed
        /// to the routine at 0x801B72C8. If it is set, the entity's fields at +38, +40, +44, +48
        /// and +109 are rewritten, plus +80 and +82 in one case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B86C0_rno3(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.S0);
            ps.WriteU32(c.SP + 20u, c.RA);
            // S0 keeps the entity across the call, because every later access goes through S0.
            c.S0 = c.A0;
            c.RA = 0x801B86D4u;
            RNO3_PreventEntityFromRespawning(c, m);
            c.V0 = 0x80090000u;
            c.V0 = ps.ReadU8(c.V0 + 31086u);
            c.V0 = c.V0 & 0x2u;
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 0x801B86F4u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B72C8u);
            }
            else
            {
                // Only the low 12 bits of the halfword at +48 are kept. Values of 0x80 and above
                // are reduced by 128, set +38 to 10 and store one fixed address in +40. Smaller
                // values set +38 to 3, store another address in +40 and clear +80 and +82.
                c.V0 = (uint)ps.ReadU16(c.S0 + 48u);
                c.A0 = c.V0 & 0xFFFu;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = (uint)(c.V1 < 0x80u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    // The stores to +48 inside the branches are superseded by the store after the
                    // branches, which writes the final value.
                    ps.WriteU16(c.S0 + 48u, (ushort)(c.V1));
                    // Example: 0x1085 masks to 0x85 = 133, which becomes 5, while 0x2040 masks to
                    // 64 and stays 64.
                    c.V1 = c.A0 - 128u;
                    c.V0 = 0xAu;
                    ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                    c.V0 = 0x801C0000u;
                    c.V0 = c.V0 - 26884u;
                    ps.WriteU32(c.S0 + 40u, c.V0);
                }
                else
                {
                    ps.WriteU16(c.S0 + 48u, (ushort)(c.V1));
                    c.V0 = 0x3u;
                    ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                    c.V0 = 0x801C0000u;
                    c.V0 = c.V0 - 29464u;
                    ps.WriteU32(c.S0 + 40u, c.V0);
                    ps.WriteU16(c.S0 + 82u, (ushort)(0u));
                    ps.WriteU16(c.S0 + 80u, (ushort)(0u));
                }
                // Both branches finish by storing the value in +48, 0x10 in the byte at +109 and
                // zero in +44.
                c.V0 = 0x10u;
                ps.WriteU16(c.S0 + 48u, (ushort)(c.V1));
                ps.WriteU8(c.S0 + 109u, (byte)(c.V0));
                ps.WriteU16(c.S0 + 44u, (ushort)(0u));
            }
            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// While the word at P+12 is non-negative, adds the signed halfword step at P+136 to the
        /// word at P+132 and copies the sum into P+8. The step is negated when the sum lands
        /// exactly on 0x10000 or −0x10000. Afterwards, P+12 grows by 8192 while it is below 0x4000,
        /// and V0 ends as P+12 + 8192 in every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_PrizeDropFall(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A0 = 0x80070000u;
            c.A0 = ps.ReadU32(c.A0 - 15432u);
            c.V0 = ps.ReadU32(c.A0 + 12u);
            if ((int)c.V0 >= 0)
            {
                // Example: a step of 0x1000 starting from 0 reaches 0x10000 after 16 calls, and
                // the step turns to −0x1000. A step that jumps past a bound without landing on it
                // is not reversed there.
                c.V0 = (uint)(short)ps.ReadU16(c.A0 + 136u);
                c.V1 = (uint)ps.ReadU32(c.A0 + 132u);
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x00010000u;
                ps.WriteU32(c.A0 + 132u, c.V1);
                // V0 stays 0x10000 when that bound is hit and is otherwise replaced by 0xFFFF0000,
                // so the single comparison that follows covers both bounds.
                if (c.V1 == c.V0)
                {
                    ps.WriteU32(c.A0 + 8u, c.V1);
                }
                else
                {
                    ps.WriteU32(c.A0 + 8u, c.V1);
                    c.V0 = 0xFFFF0000u;
                }
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)ps.ReadU16(c.A0 + 136u);
                    c.V0 = 0x00000000u - c.V0;
                    ps.WriteU16(c.A0 + 136u, (ushort)(c.V0));
                }
                // P is reread from the global before the second test.
                c.A0 = 0x80070000u;
                c.A0 = ps.ReadU32(c.A0 - 15432u);
            }
            c.V1 = ps.ReadU32(c.A0 + 12u);
            // Signed test: a value of 0 goes to 0x2000 and then 0x4000, where growth stops. A
            // negative start climbs by 0x2000 per call.
            c.V0 = (uint)((int)c.V1 < 0x00004000 ? 1 : 0);
            if (c.V0 == 0u)
            {
                // The sum is placed in V0 but not stored once the limit has been reached.
                c.V0 = c.V1 + 8192u;
                return;
            }
            c.V0 = c.V1 + 8192u;
            ps.WriteU32(c.A0 + 12u, c.V0);
        }

        /// <summary>
        /// Runs the probe at P's position with the second coordinate shifted by −7 and then by +7.
        /// The low halfword of A0 selects the follow-up. Nonzero calls func_801B767C and
        /// RNO3_FallEntity when there is no hit, and zeroes P+8 and P+12 and corrects the position
        /// on a hit. Zero calls func_801B767C and RNO3_PrizeDropFall when there is no hit, and does
        /// nothing on a hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_PrizeDropFall2(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.SP = c.SP - 64u;
            ps.WriteU32(c.SP + 60u, c.RA);
            ps.WriteU32(c.SP + 56u, c.S0);
            // The −7 probe runs only when the word at P+8 is negative. A result with bit 0x1 or
            // 0x4 set clears P+12.
            c.V0 = ps.ReadU32(c.V1 + 8u);
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                // Both probe coordinates are the sign-extended halfwords at P+2 and P+6. A2 points
                // at the buffer at SP+16 and A3 is zero, as in the other probes.
                c.A0 = (uint)(short)ps.ReadU16(c.V1 + 2u);
                c.A1 = (uint)(short)ps.ReadU16(c.V1 + 6u);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 - 7u;
                c.RA = 0x801B8844u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 0x5u;
                if (c.V0 != 0u)
                {
                    c.A2 = c.SP + 16u;
                    c.V0 = 0x80070000u;
                    c.V0 = ps.ReadU32(c.V0 - 15432u);
                    ps.WriteU32(c.V0 + 12u, 0u);
                }
            }
            // The +7 probe always runs and reuses the same buffer, so its flags, not the −7
            // result, decide everything below.
            c.A2 = c.SP + 16u;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.A3 = 0u;
            c.A0 = (uint)(short)ps.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)ps.ReadU16(c.V0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 0x801B8894u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 & 0xFFFFu;
            if (c.V0 != 0u)
            {
                c.V0 = ps.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 0x5u;
                if (c.V0 == 0u)
                {
                    c.RA = 0x801B88BCu;
                    func_801B767C(c, m);
                    c.RA = 0x801B88C4u;
                    RNO3_FallEntity(c, m);
                }
                else
                {
                    // On a hit, P+8 and P+12 are both zeroed. Bit 0x4 then adds 8192 to the word
                    // at P+4; otherwise the halfword at SP+40 from the probe is added to P+6.
                    c.A0 = 0x80070000u;
                    c.A0 = ps.ReadU32(c.A0 - 15432u);
                    ps.WriteU32(c.A0 + 8u, 0u);
                    ps.WriteU32(c.A0 + 12u, 0u);
                    c.V0 = ps.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 0x4u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = ps.ReadU32(c.A0 + 4u);
                        c.V0 = c.V0 + 8192u;
                        ps.WriteU32(c.A0 + 4u, c.V0);
                    }
                    else
                    {
                        c.V0 = (uint)ps.ReadU16(c.A0 + 6u);
                        c.V1 = (uint)ps.ReadU16(c.SP + 40u);
                        c.V0 = c.V0 + c.V1;
                        ps.WriteU16(c.A0 + 6u, (ushort)(c.V0));
                    }
                }
            }
            else
            {
                // With a zero selector, a hit leaves P unchanged.
                c.V0 = ps.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 0x5u;
                if (c.V0 == 0u)
                {
                    c.RA = 0x801B893Cu;
                    func_801B767C(c, m);
                    c.RA = 0x801B8944u;
                    RNO3_PrizeDropFall(c, m);
                }
            }
            c.RA = ps.ReadU32(c.SP + 60u);
            c.S0 = ps.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }

        /// <summary>
        /// Calls the routine whose pointer is stored at 0x80040000 − 14372, with A0 = 0x67A. Then
        /// adds a signed byte from a table at 0x80180000 + 6524, indexed by the low halfword of the
        /// original A0, to the word at 0x80097BA8. The total is capped at the word at 0x80097BAC,
        /// and P is passed to the routine at 0x801B72C8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_CollectHeart(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14372u);
            ps.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 0x67Au;
            c.RA = 0x801B8978u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A1 = 0x80097BA8u;
            // S0 still holds the original A0, so the table index survives the dispatched call.
            c.S0 = c.S0 & 0xFFFFu;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            // The table byte is sign-extended, so entries above 0x7F lower the total.
            c.V0 = (uint)(sbyte)ps.ReadU8(c.At + 6524u);
            c.V1 = (uint)ps.ReadU32(c.A1);
            c.A0 = 0x80097BACu;
            c.A0 = ps.ReadU32(c.A0);
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.A1, c.V0);
            // Signed cap: a current total of 98, a cap of 100 and an entry of 5 give 103, which is
            // replaced by 100. A total at or below the cap is kept.
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                ps.WriteU32(c.A1, c.A0);
            }
            c.A0 = 0x80070000u;
            c.A0 = ps.ReadU32(c.A0 - 15432u);
            c.RA = 0x801B89C4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B72C8u);
            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Calls the routine whose pointer is stored at 0x80040000 − 14372, with A0 = 0x6A9. Then
        /// adds a word from a table at 0x80180000 + 6380 to the word at 0x80097BF0, capped at
        /// 999999. Next it handles a pending word at 0x80097410, passes the matching entry of a
        /// second table to RNO3_BottomCornerText with A1 = 1, and finally passes P to the routine
        /// at 0x801B72C8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_CollectGold(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14372u);
            c.A0 = 0x6A9u;
            ps.WriteU32(c.SP + 24u, c.RA);
            ps.WriteU32(c.SP + 20u, c.S1);
            c.RA = 0x801B89FCu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The index is A0 − 2 in 16 bits, scaled by 4 for word tables. For example, A0 = 5
            // reads entry 3 at byte offset 12, while an A0 below 2 wraps to 0xFFFE or 0xFFFF.
            c.S0 = c.S0 - 2u;
            c.A1 = 0x000F0000u;
            c.A0 = 0x80097BF0u;
            c.S0 = c.S0 & 0xFFFFu;
            c.S1 = c.S0 << 2;
            c.V0 = (uint)ps.ReadU32(c.A0);
            c.At = 0x80180000u;
            c.At = c.At + c.S1;
            c.V1 = (uint)ps.ReadU32(c.At + 6380u);
            // A1 = 0xF0000 | 0x423F = 0xF423F = 999999, which is the cap; the comparison is
            // signed.
            c.A1 = c.A1 | 0x423Fu;
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.A0, c.V0);
            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                ps.WriteU32(c.A0, c.A1);
            }
            // When the word at 0x80097410 is nonzero, the routine whose pointer is at 0x80040000 −
            // 14412 is called with the word at 0x80097414, and the word at 0x80097410 is then
            // cleared.
            c.S0 = 0x80097410u;
            c.V0 = (uint)ps.ReadU32(c.S0);
            if (c.V0 != 0u)
            {
                c.A0 = 0x80097414u;
                c.A0 = ps.ReadU32(c.A0);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14412u);
                c.RA = 0x801B8A74u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                ps.WriteU32(c.S0, 0u);
            }
            // S1 still holds the scaled index, so the second table at 0x80180000 + 6340 is read
            // with the same entry number.
            c.At = 0x80180000u;
            c.At = c.At + c.S1;
            c.A0 = (uint)ps.ReadU32(c.At + 6340u);
            c.A1 = 0x1u;
            c.RA = 0x801B8A8Cu;
            RNO3_BottomCornerText(c, m);
            c.A0 = 0x80070000u;
            c.A0 = ps.ReadU32(c.A0 - 15432u);
            c.RA = 0x801B8A9Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B72C8u);
            c.RA = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
