/*
 * Handles collision and pickup logic for records in emulated memory. Each routine takes its
 * arguments in the CpuContext registers A0–A3 and returns in V0, and it saves the S registers and
 * RA it uses in a frame carved out at SP and restores them before returning. Several routines
 * share the record whose pointer is stored at 0x80070000 - 15432. BO0_PrizeDropFall writes its
 * +0x8 and +0xC words, BO0_PrizeDropFall2 reads and clears them, BO0_CheckFieldCollision reads the
 * sign of +0x8 and adjusts its +0x2 halfword, and the two collect routines destroy it after
 * updating words at fixed addresses. Routines outside this file are called by name or through
 * Dispatcher.Call with an address loaded from a fixed table slot, after RA is set.
 * BO0_GetPlayerCollisionWith instead pushes the record at 0x800733D8 out of an overlap box and
 * reports the kind of push in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        /// <summary>
        /// Walks a chain of probe points given as u16 pairs at A0, with the count in the low 16
        /// bits of A1, starting from the halfwords at +0x2 and +0x6 of the shared record. Each pair
        /// moves the running point and the point is tested with the probe routine. The first
        /// accepted hit nudges the record's +0x2 halfword by a value from the probe buffer and ends
        /// the walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_CheckFieldCollision(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            // The count is parked in V0 because A1 is reused at once to hold the shared record
            // pointer.
            c.V0 = c.A1;
            c.A1 = 0x80070000;
            c.A1 = _m.ReadU32(c.A1 - 15432);
            // Reserves a 0x58-byte frame; the probe buffer at SP+0x10 sits below the saved
            // registers at SP+0x38 and up.
            c.SP = c.SP - 0x58;
            _m.WriteU32(c.SP + 0x50, c.RA);
            _m.WriteU32(c.SP + 0x4C, c.S5);
            _m.WriteU32(c.SP + 0x48, c.S4);
            _m.WriteU32(c.SP + 0x44, c.S3);
            _m.WriteU32(c.SP + 0x40, c.S2);
            _m.WriteU32(c.SP + 0x3C, c.S1);
            _m.WriteU32(c.SP + 0x38, c.S0);
            // S3 is the record's +0x8 word; zero skips the whole walk, and its sign later picks
            // both the x direction and which buffer halfword is applied.
            c.S3 = _m.ReadU32(c.A1 + 0x8);
            if (c.S3 == 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                // Sign-extends the low 16 bits of the count, so 0xFFFF becomes -1, and a count of
                // zero or below makes no probes.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)(c.V0) >> 16));
                // S1 and S4 hold the running x and y; they accumulate across iterations, so each
                // table pair is an offset from the previous point, not from the start.
                c.S1 = _m.ReadU16(c.A1 + 0x2);
                c.S4 = _m.ReadU16(c.A1 + 0x6);
                if ((int)c.V0 <= 0)
                {
                    c.S2 = 0;
                }
                else
                {
                    // S2 is the 16-bit probe index and S5 the count it is compared against at the
                    // bottom of the loop.
                    c.S2 = 0;
                    c.S5 = c.V0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // A negative +0x8 adds the x offset and a positive one subtracts it; e.g.
                        // running x 100 with offset 8 gives 108 or 92.
                        if ((int)c.S3 < 0)
                        {
                            c.V0 = _m.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = _m.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        // Probe arguments: A0 and A1 are the sign-extended x and y, A2 points at
                        // the result buffer on the stack, and A3 is zero.
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)(((int)(c.A0) >> 16));
                        c.A2 = c.SP + 0x10;
                        c.A3 = 0;
                        c.A1 = _m.ReadU16(c.S0);
                        c.V0 = 0x80040000;
                        c.V0 = _m.ReadU32(c.V0 - 14404);
                        // Y offsets are always added, whatever the sign of +0x8; S4 keeps the sum
                        // for the next pair.
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)(((int)(c.A1) >> 16));
                        c.RA = 0x801C0500;
                        // Calls the routine whose address is stored at 0x80040000 - 14404; the
                        // flag word it leaves at SP+0x10 is read back next.
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = _m.ReadU32(c.SP + 0x10);
                        // Bit 0x2 of the returned flags marks a hit; without it the pair is
                        // skipped and the walk moves on.
                        c.V0 = c.V1 & 0x2;
                        if (c.V0 == 0)
                        {
                            // Both paths step S0 past the y offset, so S0 then points at the next
                            // pair's x.
                            c.S0 = c.S0 + 2;
                        }
                        else
                        {
                            c.S0 = c.S0 + 2;
                            // A hit that also has bit 0x8000 set is ignored only on the first
                            // probe (index 0); on any later probe it is accepted like a plain hit.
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
                                    c.V0 = c.S2 + 1;
                                    goto LAB_801BB9E4;
                                }
                                else
                                {
                                    c.V0 = c.S2 + 1;
                                }
                            }
                            // On an accepted hit, the correction is buffer halfword SP+0x2C when
                            // +0x8 is negative and SP+0x24 otherwise. It is added to the record's
                            // +0x2 halfword with 16-bit wraparound.
                            if ((int)c.S3 < 0)
                            {
                                c.V0 = 0x80070000;
                                c.V0 = _m.ReadU32(c.V0 - 15432);
                                c.A0 = _m.ReadU16(c.SP + 0x2C);
                            }
                            else
                            {
                                c.V0 = 0x80070000;
                                c.V0 = _m.ReadU32(c.V0 - 15432);
                                c.A0 = _m.ReadU16(c.SP + 0x24);
                            }
                            c.V1 = _m.ReadU16(c.V0 + 0x2);
                            c.V1 = c.V1 + c.A0;
                            _m.WriteU16(c.V0 + 0x2, (ushort)c.V1);
                            // Leaves the loop at the first accepted hit, so at most one correction
                            // is applied per call.
                            break;
                        }
                    LAB_801BB9E4:
                        c.V0 = c.S2 + 1;
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)(((int)(c.V0) >> 16));
                        c.V0 = ((int)(c.V0) < (int)(c.S5)) ? (1u) : (0u);
                    } while (c.V0 != 0);
                }
            }
            // Restores the saved registers and releases the frame; every path, including the
            // zero-speed and zero-count exits, reaches here.
            c.RA = _m.ReadU32(c.SP + 0x50);
            c.S5 = _m.ReadU32(c.SP + 0x4C);
            c.S4 = _m.ReadU32(c.SP + 0x48);
            c.S3 = _m.ReadU32(c.SP + 0x44);
            c.S2 = _m.ReadU32(c.SP + 0x40);
            c.S1 = _m.ReadU32(c.SP + 0x3C);
            c.S0 = _m.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x58;
            return;
        }

        /// <summary>
        /// Tests the box of the entity at A0 against the record at 0x800733D8 (kept in S4) and,
        /// when they overlap and the flag bits in A3 allow it, pushes that record out. A1 and A2
        /// are extents added to buffer halfwords +0x14 and +0x18 from the routine at 0x80040000 -
        /// 14232. V0 returns 0 for no push and 1 for a push along +0x2. A push along +0x6 returns 4
        /// or 2, or 0, depending on the low two bits of the word at 0x80072F2C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_GetPlayerCollisionWith(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.SP = c.SP - 0x58;
            _m.WriteU32(c.SP + 0x4C, c.S5);
            c.S5 = c.A1;
            _m.WriteU32(c.SP + 0x44, c.S3);
            c.S3 = c.A2;
            _m.WriteU32(c.SP + 0x40, c.S2);
            _m.WriteU32(c.SP + 0x48, c.S4);
            c.S4 = 0x80070000;
            c.S4 = c.S4 + 0x33D8;
            _m.WriteU32(c.SP + 0x54, c.RA);
            _m.WriteU32(c.SP + 0x50, c.S6);
            _m.WriteU32(c.SP + 0x3C, c.S1);
            _m.WriteU32(c.SP + 0x38, c.S0);
            // S0 and T0 take the entity's +0x2 and +0x6 halfwords. The unsigned range checks below
            // accept x from -0x20 to 0x120 and y from -0x180 to 0x180. E.g. x 0xFFF0 (-16) gives
            // 0x10 and is accepted, while x 0x130 gives 0x150 and is rejected.
            c.S0 = _m.ReadU16(c.A0 + 0x2);
            c.T0 = _m.ReadU16(c.A0 + 0x6);
            c.S6 = 0x80070000;
            // S6 is read once here and only its low two bits matter: they decide whether a push
            // along +0x6 returns a nonzero code.
            c.S6 = _m.ReadU32(c.S6 + 0x2F2C);
            c.V0 = c.S0 + 0x20;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (c.V0 < 0x141) ? 1u : 0u;
            if (c.V0 == 0)
            {
                // Out of x range: control falls through to the common exit with V0 = 0.
                c.S2 = c.A3;
            }
            else
            {
                c.S2 = c.A3;
                c.V0 = c.T0 + 0x180;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = (c.V0 < 0x301) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 0;
                    goto LAB_801BC34C;
                }
                else
                {
                    c.V0 = 0;
                    c.V0 = 0x80070000;
                    // T0 becomes the record's +0x6 minus the entity's y, and A1 becomes the
                    // record's +0x2 minus the entity's x.
                    c.V0 = _m.ReadU16(c.V0 + 0x33DE);
                    c.V0 = c.V0 - c.T0;
                    c.T0 = c.V0;
                    c.V0 = 0x80070000;
                    c.V0 = _m.ReadU16(c.V0 + 0x33DA);
                    c.V1 = _m.ReadU16(c.A0 + 0x14);
                    // A zero halfword at +0x14 subtracts the entity's +0x10 offset from the x gap,
                    // and a nonzero one adds it; the +0x12 offset is always subtracted from the y
                    // gap.
                    if (c.V1 == 0)
                    {
                        c.A1 = c.V0 - c.S0;
                    }
                    else
                    {
                        c.A1 = c.V0 - c.S0;
                        c.V0 = _m.ReadU16(c.A0 + 0x10);
                        c.S0 = c.V0 + c.A1;
                        goto LAB_801BC2E4;
                    }
                    c.V0 = _m.ReadU16(c.A0 + 0x10);
                    c.S0 = c.A1 - c.V0;
                LAB_801BC2E4:
                    c.V0 = _m.ReadU16(c.A0 + 0x12);
                    c.S1 = c.T0 - c.V0;
                    c.V0 = 0x80040000;
                    c.V0 = _m.ReadU32(c.V0 - 14232);
                    c.A0 = c.SP + 0x10;
                    c.RA = 0x801C0678;
                    // The routine at 0x80040000 - 14232 takes only the buffer pointer in A0, and
                    // its results are read from the frame at SP+0x10.
                    Dispatcher.Call(c, m, c.V0);
                    // T2 collects the gap signs as sign-extended 16-bit values: bit 0 when the x
                    // gap is positive, bit 1 when the y gap is positive.
                    c.V0 = c.S0 << 16;
                    c.A0 = (0 < (int)(c.V0)) ? (1u) : (0u);
                    c.T2 = c.A0;
                    c.V0 = _m.ReadU16(c.SP + 0x24);
                    c.V1 = _m.ReadU16(c.SP + 0x28);
                    c.A1 = c.S5 + c.V0;
                    c.V0 = c.S1 << 16;
                    if ((int)c.V0 <= 0)
                    {
                        c.A2 = c.S3 + c.V1;
                    }
                    else
                    {
                        c.A2 = c.S3 + c.V1;
                        c.T2 = c.A0 | 0x2;
                    }
                    // Shifts each gap by its summed extent so that overlap becomes one unsigned
                    // compare: S0 = dx + w must lie in 0..2w. E.g. with w 10, dx -15 gives 0xFFFB,
                    // above 20, so no overlap; dx 5 gives 15, so they overlap.
                    c.T1 = c.S0 + c.A1;
                    c.S0 = c.T1;
                    c.A3 = c.S1 + c.A2;
                    c.T0 = c.A3;
                    c.S5 = c.A1 << 1;
                    c.V0 = c.S0 & 0xFFFF;
                    c.A0 = c.S5 & 0xFFFF;
                    c.V0 = (c.A0 < c.V0) ? (1u) : (0u);
                    // Outside on x, so it exits with V0 = 0; the same test on y follows, with T0 =
                    // dy + h against S3 = 2h.
                    if (c.V0 != 0)
                    {
                        c.S3 = c.A2 << 1;
                    }
                    else
                    {
                        c.S3 = c.A2 << 1;
                        c.V1 = c.T0 & 0xFFFF;
                        c.V0 = c.S3 & 0xFFFF;
                        c.V0 = (c.V0 < c.V1) ? (1u) : (0u);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0;
                            goto LAB_801BC34C;
                        }
                        else
                        {
                            c.V0 = 0;
                            // When the shifted x gap equals 0 or the 16-bit value of 2w, both +0x6
                            // pushes are skipped and control goes straight to the y edge test
                            // further down.
                            c.V0 = c.T1 << 16;
                            c.V0 = (uint)(((int)(c.V0) >> 16));
                            if (c.V0 != 0)
                            {
                                if (c.V0 == c.A0)
                                {
                                    c.V0 = c.S2 & 0x4;
                                }
                                else
                                {
                                    c.V0 = c.S2 & 0x4;
                                    // A3 bit 0x4 enables the push that subtracts from +0x6. The
                                    // exception is T2 exactly 2 (x gap not positive, y gap
                                    // positive), which goes to the bit 0x2 test instead.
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
                                            goto LAB_801BC42C;
                                        }
                                        else
                                        {
                                            c.V0 = c.S2 & 0x2;
                                            // That push also needs the record's +0xC word to be
                                            // non-negative and the shifted y gap, as a signed
                                            // value, to be below 8; otherwise the bit 0x2 test
                                            // runs.
                                            c.V0 = _m.ReadU32(c.S4 + 0xC);
                                            if ((int)c.V0 < 0)
                                            {
                                                c.V0 = c.A3 << 16;
                                            }
                                            else
                                            {
                                                c.V0 = c.A3 << 16;
                                                c.V0 = (uint)(((int)(c.V0) >> 16));
                                                c.V0 = ((int)(c.V0) < 0x8) ? (1u) : (0u);
                                                if (c.V0 == 0)
                                                {
                                                    c.V0 = c.S6 & 0x3;
                                                }
                                                else
                                                {
                                                    c.V0 = c.S6 & 0x3;
                                                    // V0 is 4 when the low two bits of S6 are zero and 0
                                                    // otherwise; this becomes the return value.
                                                    c.V0 = (c.V0 < 0x1) ? (1u) : (0u);
                                                    c.V0 = c.V0 << 2;
                                                    c.A1 = 0x80090000;
                                                    c.A1 = c.A1 + 0x748E;
                                                    // Moves the record's +0x6 halfword down by the
                                                    // shifted y gap and prepares the same change for the
                                                    // halfword at 0x8009748E, plus 0x41 ORed into the
                                                    // word at 0x80072F20. Those last two writes happen
                                                    // at LAB_801BC3F4.
                                                    c.V1 = _m.ReadU16(c.S4 + 0x6);
                                                    c.A2 = 0x80070000;
                                                    c.A2 = c.A2 + 0x2F20;
                                                    c.V1 = c.V1 - c.A3;
                                                    _m.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                                                    c.V1 = _m.ReadU16(c.A1);
                                                    c.A0 = _m.ReadU32(c.A2);
                                                    c.V1 = c.V1 - c.A3;
                                                    c.A0 = c.A0 | 0x41;
                                                    goto LAB_801BC3F4;
                                                }
                                            }
                                        }
                                    }
                                    c.V0 = c.S2 & 0x2;
                                LAB_801BC42C:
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
                                            goto LAB_801BC494;
                                        }
                                        else
                                        {
                                            c.V0 = c.T0 << 16;
                                            // A positive +0xC word additionally needs A3 bit 0x10;
                                            // a zero or negative one does not.
                                            c.V0 = _m.ReadU32(c.S4 + 0xC);
                                            if ((int)c.V0 <= 0)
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
                                                    goto LAB_801BC494;
                                                }
                                                else
                                                {
                                                    c.V0 = c.T0 << 16;
                                                }
                                            }
                                            c.V0 = c.A3 << 16;
                                            c.V0 = (uint)(((int)(c.V0) >> 16));
                                            // Only a push below 16 is applied; e.g. h 12 and dy 10
                                            // give 2, which is pushed. Otherwise T0 takes that
                                            // value, and the x push test below uses it.
                                            c.V0 = ((int)(c.V0) < 0x10) ? (1u) : (0u);
                                            if (c.V0 == 0)
                                            {
                                                c.T0 = c.A3;
                                            }
                                            else
                                            {
                                                c.T0 = c.A3;
                                                c.V0 = c.S6 & 0x3;
                                                // Returns 2 when the low two bits of S6 are zero and
                                                // 0 otherwise. It adds the gap to +0x6 and to the
                                                // halfword at 0x8009748E and ORs 0x42 into the flag
                                                // word.
                                                c.V0 = (c.V0 < 0x1) ? (1u) : (0u);
                                                c.V0 = c.V0 << 1;
                                                c.A1 = 0x80090000;
                                                c.A1 = c.A1 + 0x748E;
                                                c.V1 = _m.ReadU16(c.S4 + 0x6);
                                                c.A2 = 0x80070000;
                                                c.A2 = c.A2 + 0x2F20;
                                                c.V1 = c.A3 + c.V1;
                                                _m.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                                                c.V1 = _m.ReadU16(c.A1);
                                                c.A0 = _m.ReadU32(c.A2);
                                                c.V1 = c.A3 + c.V1;
                                                c.A0 = c.A0 | 0x42;
                                                goto LAB_801BC3F4;
                                            }
                                        }
                                    }
                                }
                            }
                            c.V0 = c.T0 << 16;
                        LAB_801BC494:
                            c.V1 = (uint)(((int)(c.V0) >> 16));
                            if (c.V1 == 0)
                            {
                                c.V0 = c.S3 & 0xFFFF;
                                goto LAB_801BC348;
                            }
                            else
                            {
                                c.V0 = c.S3 & 0xFFFF;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = c.S2 & 0x1;
                                    goto LAB_801BC348;
                                }
                                else
                                {
                                    c.V0 = c.S2 & 0x1;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = c.T2 & 0x1;
                                        goto LAB_801BC348;
                                    }
                                    else
                                    {
                                        // With a positive x gap the push is S5 - S0 = 2w - (dx +
                                        // w) and is added to +0x2; with a non-positive gap the
                                        // shifted gap S0 itself is subtracted, at LAB_801BC58C.
                                        c.V0 = c.T2 & 0x1;
                                        if (c.V0 == 0)
                                        {
                                            c.A1 = c.S5 - c.S0;
                                        }
                                        else
                                        {
                                            c.A1 = c.S5 - c.S0;
                                            // A3 bit 0x8 caps a push of 3 or more at 2; e.g. a
                                            // push of 5 moves the record by only 2.
                                            c.V0 = c.S2 & 0x8;
                                            if (c.V0 == 0)
                                            {
                                                c.S0 = c.A1;
                                            }
                                            else
                                            {
                                                c.S0 = c.A1;
                                                c.V0 = c.A1 << 16;
                                                c.V0 = (uint)(((int)(c.V0) >> 16));
                                                c.V0 = ((int)(c.V0) < 0x3) ? (1u) : (0u);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = 0x1;
                                                    goto LAB_801BC4FC;
                                                }
                                                else
                                                {
                                                    c.V0 = 0x1;
                                                    c.S0 = 0x2;
                                                }
                                            }
                                            c.V0 = 0x1;
                                        LAB_801BC4FC:
                                            c.A1 = 0x80090000;
                                            c.A1 = c.A1 + 0x748A;
                                            c.V1 = _m.ReadU16(c.S4 + 0x2);
                                            c.A2 = 0x80070000;
                                            c.A2 = c.A2 + 0x2F20;
                                            // Adds the push to +0x2 and to the halfword at
                                            // 0x8009748A, ORs 0x48 into the flag word, and returns
                                            // 1.
                                            c.V1 = c.S0 + c.V1;
                                            _m.WriteU16(c.S4 + 0x2, (ushort)c.V1);
                                            c.V1 = _m.ReadU16(c.A1);
                                            c.A0 = _m.ReadU32(c.A2);
                                            c.V1 = c.S0 + c.V1;
                                            c.A0 = c.A0 | 0x48;
                                            goto LAB_801BC3F4;
                                        }
                                    }
                                    c.V0 = c.S2 & 0x8;
                                }
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.S0 << 16;
                                }
                                else
                                {
                                    c.V0 = c.S0 << 16;
                                    c.V0 = (uint)(((int)(c.V0) >> 16));
                                    c.V0 = ((int)(c.V0) < 0x3) ? (1u) : (0u);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = 0x1;
                                        goto LAB_801BC58C;
                                    }
                                    else
                                    {
                                        c.V0 = 0x1;
                                        c.S0 = 0x2;
                                    }
                                }
                                c.V0 = 0x1;
                            LAB_801BC58C:
                                c.A1 = 0x80090000;
                                c.A1 = c.A1 + 0x748A;
                                c.V1 = _m.ReadU16(c.S4 + 0x2);
                                c.A2 = 0x80070000;
                                c.A2 = c.A2 + 0x2F20;
                                // Subtracts the push from +0x2 and from the halfword at
                                // 0x8009748A, ORs 0x44 into the flag word, and returns 1.
                                c.V1 = c.V1 - c.S0;
                                _m.WriteU16(c.S4 + 0x2, (ushort)c.V1);
                                c.V1 = _m.ReadU16(c.A1);
                                c.A0 = _m.ReadU32(c.A2);
                                c.V1 = c.V1 - c.S0;
                                c.A0 = c.A0 | 0x44;
                            }
                        // Shared tail for all four pushes: A1, V1, A2 and A0 carry the mirror
                        // halfword's address and value and the flag word's address and value set
                        // by the branch that jumped here.
                        LAB_801BC3F4:
                            _m.WriteU16(c.A1, (ushort)c.V1);
                            _m.WriteU32(c.A2, c.A0);
                            goto LAB_801BC34C;
                        }
                    }
                }
            }
        // Paths that find no contact or no allowed push land here and return 0; LAB_801BC34C
        // returns whatever V0 already holds.
        LAB_801BC348:
            c.V0 = 0;
        LAB_801BC34C:
            c.RA = _m.ReadU32(c.SP + 0x54);
            c.S6 = _m.ReadU32(c.SP + 0x50);
            c.S5 = _m.ReadU32(c.SP + 0x4C);
            c.S4 = _m.ReadU32(c.SP + 0x48);
            c.S3 = _m.ReadU32(c.SP + 0x44);
            c.S2 = _m.ReadU32(c.SP + 0x40);
            c.S1 = _m.ReadU32(c.SP + 0x3C);
            c.S0 = _m.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x58;
            return;
        }

        /// <summary>
        /// Marks the entity at A0 with BO0_PreventEntityFromRespawning, then either destroys it or
        /// rewrites it in place. When bit 0x2 of the byte at 0x8009796E is clear, it calls
        /// DestroyEntity_bo0. Otherwise the low 12 bits of +0x30 pick one of two setups, both
        /// ending with +0x6D set to 0x10 and +0x2C cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.SP = c.SP - 0x18;
            _m.WriteU32(c.SP + 0x10, c.S0);
            _m.WriteU32(c.SP + 0x14, c.RA);
            // S0 keeps the entity pointer so it survives the call and can be passed again to
            // DestroyEntity_bo0.
            c.S0 = c.A0;
            c.RA = (uint)(0x801C0900);
            BO0_PreventEntityFromRespawning(c, m);
            c.V0 = 0x80090000;
            c.V0 = _m.ReadU8(c.V0 + 0x796E);
            c.V0 = c.V0 & 0x2;
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = (uint)(0x801C0920);
                DestroyEntity_bo0(c, m);
            }
            else
            {
                c.V0 = _m.ReadU16(c.S0 + 0x30);
                // Below 0x80: +0x26 = 3, the word 0x801C0F14 at +0x28, +0x50/+0x52 cleared, value
                // kept. From 0x80 up: +0x26 = 0xA, the word 0x801C1928, value minus 0x80. E.g.
                // 0x1085 masks to 0x85 and stores 0x05 with 0xA; 0x2005 stores 0x005 with 3.
                c.A0 = c.V0 & 0xFFF;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = (c.V1 < 0x80) ? (1u) : (0u);
                if (c.V0 == 0)
                {
                    // This write is overwritten at LAB_801BC8D4 with the final V1, so only the
                    // masked and possibly reduced value remains.
                    _m.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                }
                else
                {
                    _m.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                    c.V0 = 0x3;
                    _m.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                    c.V0 = 0x801C0000;
                    c.V0 = c.V0 + 0xF14;
                    _m.WriteU32(c.S0 + 0x28, c.V0);
                    _m.WriteU16(c.S0 + 0x52, (ushort)(0 & 0xFFFF));
                    _m.WriteU16(c.S0 + 0x50, (ushort)(0 & 0xFFFF));
                    goto LAB_801BC8D4;
                }
                c.V1 = c.A0 - 0x80;
                c.V0 = 0xA;
                _m.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 0x801C0000;
                c.V0 = c.V0 + 0x1928;
                _m.WriteU32(c.S0 + 0x28, c.V0);
            LAB_801BC8D4:
                c.V0 = 0x10;
                _m.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                _m.WriteU8(c.S0 + 0x6D, (byte)c.V0);
                _m.WriteU16(c.S0 + 0x2C, (ushort)(0 & 0xFFFF));
            }
            c.RA = _m.ReadU32(c.SP + 0x14);
            c.S0 = _m.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
            return;
        }

        /// <summary>
        /// Updates the shared record's motion without a stack frame. While +0xC is non-negative,
        /// the word at +0x84 steps by the signed halfword at +0x88 and is copied into +0x8. The
        /// step's sign flips when the sum is exactly 0x10000 or -0x10000; e.g. step 0x1000 from 0
        /// reaches 0x10000 after 16 calls, then heads back down. Then +0xC gains 0x2000 while below
        /// 0x4000, so from 0 it goes to 0x2000, then 0x4000, and stays.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_PrizeDropFall(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.A0 = 0x80070000;
            c.A0 = _m.ReadU32(c.A0 - 15432);
            c.V0 = _m.ReadU32(c.A0 + 0xC);
            if ((int)c.V0 >= 0)
            {
                // Reads +0x88 sign-extended so that a negated step subtracts.
                c.V0 = (uint)(short)_m.ReadU16(c.A0 + 0x88);
                c.V1 = _m.ReadU32(c.A0 + 0x84);
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x10000;
                _m.WriteU32(c.A0 + 0x84, c.V1);
                if (c.V1 == c.V0)
                {
                    _m.WriteU32(c.A0 + 0x8, c.V1);
                }
                else
                {
                    _m.WriteU32(c.A0 + 0x8, c.V1);
                    c.V0 = 0xFFFF0000;
                    if (c.V1 != c.V0)
                    {
                        goto LAB_801BF890;
                    }
                }
                c.V0 = _m.ReadU16(c.A0 + 0x88);
                // The negation is written back as 16 bits, so 0x1000 becomes 0xF000.
                c.V0 = 0 - c.V0;
                _m.WriteU16(c.A0 + 0x88, (ushort)c.V0);
            LAB_801BF890:
                c.A0 = 0x80070000;
                c.A0 = _m.ReadU32(c.A0 - 15432);
            }
            c.V1 = _m.ReadU32(c.A0 + 0xC);
            // The compare is signed, so a negative +0xC also gains 0x2000; V0 holds +0xC plus
            // 0x2000 on both returns, even when nothing is written.
            c.V0 = ((int)(c.V1) < 0x4000) ? (1u) : (0u);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + 0x2000;
                return;
            }
            else
            {
                c.V0 = c.V1 + 0x2000;
                _m.WriteU32(c.A0 + 0xC, c.V0);
                return;
            }
        }

        /// <summary>
        /// Runs two probes around the shared record, then either settles it or lets it keep moving;
        /// the low 16 bits of A0 choose between the BO0_FallEntity and BO0_PrizeDropFall
        /// follow-ups. Both probes use the routine at 0x80040000 - 14404 with the buffer at
        /// SP+0x10, and bits 0x1 and 0x4 of its flag word count as contact.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_PrizeDropFall2(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.V1 = 0x80070000;
            c.V1 = _m.ReadU32(c.V1 - 15432);
            c.SP = c.SP - 0x40;
            _m.WriteU32(c.SP + 0x3C, c.RA);
            _m.WriteU32(c.SP + 0x38, c.S0);
            // The first probe is made only when the record's +0x8 word is negative; contact there
            // zeros the +0xC word.
            c.V0 = _m.ReadU32(c.V1 + 0x8);
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = (uint)(short)_m.ReadU16(c.V1 + 0x2);
                c.A1 = (uint)(short)_m.ReadU16(c.V1 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = _m.ReadU32(c.V0 - 14404);
                // The first probe uses 7 less than the record's +0x6 value and the second uses 7
                // more; both pass sign-extended coordinates and A3 = 0.
                c.A1 = c.A1 - 0x7;
                c.RA = 0x801C0A70;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = _m.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0)
                {
                    c.A2 = c.SP + 0x10;
                    goto LAB_801BF9A4;
                }
                else
                {
                    c.A2 = c.SP + 0x10;
                    c.V0 = 0x80070000;
                    c.V0 = _m.ReadU32(c.V0 - 15432);
                    _m.WriteU32(c.V0 + 0xC, 0);
                }
            }
            // Both paths reach the second probe; the global pointer is reloaded because V0 and V1
            // were reused by the first call.
            c.A2 = c.SP + 0x10;
        LAB_801BF9A4:
            c.V0 = 0x80070000;
            c.V0 = _m.ReadU32(c.V0 - 15432);
            c.A3 = 0;
            c.A0 = (uint)(short)_m.ReadU16(c.V0 + 0x2);
            c.A1 = (uint)(short)_m.ReadU16(c.V0 + 0x6);
            c.V0 = 0x80040000;
            c.V0 = _m.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 0x7;
            c.RA = 0x801C0AC0;
            Dispatcher.Call(c, m, c.V0);
            // Nonzero mode with no contact calls func_801BF8A8 and then BO0_FallEntity. With
            // contact it zeros +0x8 and +0xC, then adds 0x2000 to the +0x4 word if bit 0x4 is set,
            // or else adds buffer halfword SP+0x28 to +0x6.
            c.V0 = c.S0 & 0xFFFF;
            if (c.V0 != 0)
            {
                c.V0 = _m.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0)
                {
                    c.RA = (uint)(0x801C0AE8);
                    func_801BF8A8(c, m);
                    c.RA = (uint)(0x801C0AF0);
                    BO0_FallEntity(c, m);
                }
                else
                {
                    c.A0 = 0x80070000;
                    c.A0 = _m.ReadU32(c.A0 - 15432);
                    _m.WriteU32(c.A0 + 0x8, 0);
                    _m.WriteU32(c.A0 + 0xC, 0);
                    c.V0 = _m.ReadU32(c.SP + 0x10);
                    c.V0 = c.V0 & 0x4;
                    if (c.V0 != 0)
                    {
                        c.V0 = _m.ReadU32(c.A0 + 0x4);
                        c.V0 = c.V0 + 0x2000;
                        _m.WriteU32(c.A0 + 0x4, c.V0);
                    }
                    else
                    {
                        c.V0 = _m.ReadU16(c.A0 + 0x6);
                        c.V1 = _m.ReadU16(c.SP + 0x28);
                        c.V0 = c.V0 + c.V1;
                        _m.WriteU16(c.A0 + 0x6, (ushort)c.V0);
                    }
                }
            }
            else
            {
                // Zero mode acts only without contact, calling func_801BF8A8 and then
                // BO0_PrizeDropFall; with contact the record is left as the first probe left it.
                c.V0 = _m.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0)
                {
                    c.RA = (uint)(0x801C0B68);
                    func_801BF8A8(c, m);
                    c.RA = (uint)(0x801C0B70);
                    BO0_PrizeDropFall(c, m);
                }
            }
            c.RA = _m.ReadU32(c.SP + 0x3C);
            c.S0 = _m.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x40;
            return;
        }

        /// <summary>
        /// Takes a table index in A0 and calls the routine at 0x80040000 - 14372 with A0 = 0x67A.
        /// It adds a signed byte from the table at 0x80181CA8 to the word at 0x80097BA8, capped by
        /// the word at 0x80097BAC, then destroys the shared record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_CollectHeart(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.SP = c.SP - 0x18;
            _m.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000;
            c.V0 = _m.ReadU32(c.V0 - 14372);
            _m.WriteU32(c.SP + 0x14, c.RA);
            c.A0 = 0x67A;
            c.RA = (uint)(0x801C0BA4);
            Dispatcher.Call(c, m, c.V0);
            c.A1 = (uint)(0x80090000 + 0x7BA8u);
            // Only the low 16 bits of the index are used, as an unscaled byte offset into the
            // table.
            c.S0 = c.S0 & 0xFFFF;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = (uint)(sbyte)_m.ReadU8(c.At + 0x1CA8);
            c.V1 = _m.ReadU32(c.A1);
            c.A0 = 0x80090000;
            c.A0 = _m.ReadU32(c.A0 + 0x7BAC);
            // The sum is stored before the signed cap test and replaced by the cap if larger; e.g.
            // 50 plus 5 with a cap of 53 ends at 53. A negative table byte lowers the word.
            c.V0 = c.V0 + c.V1;
            _m.WriteU32(c.A1, c.V0);
            c.V0 = ((int)(c.A0) < (int)(c.V0)) ? (1u) : (0u);
            if (c.V0 != 0)
            {
                _m.WriteU32(c.A1, c.A0);
            }
            // Destroys the record held by the global pointer, not anything derived from the A0
            // passed in.
            c.A0 = 0x80070000;
            c.A0 = _m.ReadU32(c.A0 - 15432);
            c.RA = (uint)(0x801C0BF0);
            DestroyEntity_bo0(c, m);
            c.RA = _m.ReadU32(c.SP + 0x14);
            c.S0 = _m.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
            return;
        }

        /// <summary>
        /// Takes an index in A0 and calls the routine at 0x80040000 - 14372 with A0 = 0x6A9. It
        /// adds a word from the table at 0x80181C18 to the word at 0x80097BF0, capped at 999999,
        /// and clears a pending entry through the routine at 0x80040000 - 14412. It then shows an
        /// entry from the table at 0x80181BF0 with BO0_BottomCornerText and destroys the shared
        /// record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_CollectGold(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.SP = c.SP - 0x20;
            _m.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000;
            c.V0 = _m.ReadU32(c.V0 - 14372);
            c.A0 = 0x6A9;
            _m.WriteU32(c.SP + 0x18, c.RA);
            _m.WriteU32(c.SP + 0x14, c.S1);
            c.RA = (uint)(0x801C0C28);
            Dispatcher.Call(c, m, c.V0);
            // The index is rebased by 2 and scaled by 4 for the two word tables; e.g. index 2
            // reads entry 0 and index 5 reads entry 3. An index below 2 wraps to 0xFFFE or 0xFFFF
            // and gives a large offset.
            c.S0 = c.S0 - 0x2;
            c.A1 = 0xF0000;
            c.A0 = (uint)(0x80090000 + 0x7BF0u);
            c.S0 = c.S0 & 0xFFFF;
            c.S1 = c.S0 << 2;
            c.V0 = _m.ReadU32(c.A0);
            c.At = 0x80180000;
            c.At = c.At + c.S1;
            c.V1 = _m.ReadU32(c.At + 0x1C18);
            // 0xF0000 | 0x423F is 0xF423F, that is 999999, the signed cap applied after the sum is
            // stored.
            c.A1 = c.A1 | 0x423F;
            c.V0 = c.V0 + c.V1;
            _m.WriteU32(c.A0, c.V0);
            c.V0 = ((int)(c.A1) < (int)(c.V0)) ? (1u) : (0u);
            if (c.V0 != 0)
            {
                _m.WriteU32(c.A0, c.A1);
            }
            c.S0 = 0x80090000;
            c.S0 = c.S0 + 0x7410;
            // When the word at 0x80097410 is nonzero, the word at 0x80097414 is passed to the
            // routine at 0x80040000 - 14412, and 0x80097410 is then cleared.
            c.V0 = _m.ReadU32(c.S0);
            if (c.V0 != 0)
            {
                c.A0 = 0x80090000;
                c.A0 = _m.ReadU32(c.A0 + 0x7414);
                c.V0 = 0x80040000;
                c.V0 = _m.ReadU32(c.V0 - 14412);
                c.RA = (uint)(0x801C0CA0);
                Dispatcher.Call(c, m, c.V0);
                _m.WriteU32(c.S0, 0);
            }
            c.At = 0x80180000;
            c.At = c.At + c.S1;
            // S1 is held in a saved register so the scaled index outlasts the earlier calls and
            // picks the text entry here; A1 = 1 is the second argument to BO0_BottomCornerText.
            c.A0 = _m.ReadU32(c.At + 0x1BF0);
            c.A1 = 0x1;
            c.RA = (uint)(0x801C0CB8);
            BO0_BottomCornerText(c, m);
            c.A0 = 0x80070000;
            c.A0 = _m.ReadU32(c.A0 - 15432);
            c.RA = (uint)(0x801C0CC8);
            DestroyEntity_bo0(c, m);
            c.RA = _m.ReadU32(c.SP + 0x18);
            c.S1 = _m.ReadU32(c.SP + 0x14);
            c.S0 = _m.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
            return;
        }

    }
}
