/*
 * Routines that act on game objects in PSMemory through the register fields of CpuContext, taking
 * arguments in A0–A3 and giving results in V0 or by writing memory. Every method except
 * RBO1_PrizeDropFall saves RA and the S registers it uses below SP and restores them before
 * returning. Several work on the object whose address is stored at 0x80070000 - 15432 and pass its
 * halfwords at +2 and +6 to a probe routine reached through a function pointer. One walks a chain
 * of offset pairs through that probe and shifts the object on a hit. Another tests box overlap
 * against the record at 0x80070000 + 13272 and pushes it out. The rest move or rewrite an object,
 * and the collect routines raise a clamped counter from a table and then destroy the current
 * object.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo1
    {
        /// <summary>
        /// Probes a chain of points starting at the current object's position and stops at the
        /// first probe that reports a qualifying hit, shifting the object's halfword at +2 by an
        /// amount the probe returned. A0 points to pairs of 16-bit offsets and A1 holds the pair
        /// count in its low 16 bits. The word at object+8 sets the direction: zero skips
        /// everything, negative adds each first offset, positive subtracts it; the second offset of
        /// each pair is always added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_CheckFieldCollision(CpuContext context, IMemory memory)
        {
            PSMemory ps = (PSMemory) memory;
            // The pair count is parked in V0 because A1 is reused for the object pointer on the
            // next lines.
            context.V0 = context.A1;
            context.A1 = 0x80070000;
            // The object address is kept at 0x80070000 - 15432; the same word is read again when a
            // hit is applied.
            context.A1 = ps.ReadU32(context.A1 - 15432);
            // Reserves 88 bytes: the probe writes its result record from SP+16, and SP+56 to SP+80
            // hold the saved registers.
            context.SP = context.SP - 88;
            ps.WriteU32(context.SP + 80, context.RA);
            ps.WriteU32(context.SP + 76, context.S5);
            ps.WriteU32(context.SP + 72, context.S4);
            ps.WriteU32(context.SP + 68, context.S3);
            ps.WriteU32(context.SP + 64, context.S2);
            ps.WriteU32(context.SP + 60, context.S1);
            ps.WriteU32(context.SP + 56, context.S0);
            context.S3 = ps.ReadU32(context.A1 + 8);
            context.S0 = context.A0;
            if (context.S3 != 0)
            {
                // Shifting left and then arithmetically right by 16 sign-extends the count, so a
                // count with bit 15 set is negative and the loop is skipped.
                context.V0 = (uint)(context.V0 << 16);
                context.V0 = (uint) ((int) context.V0 >> 16);
                // S1 and S4 start as the object's halfwords at +2 and +6 and accumulate the
                // offsets, so each probe point is relative to the previous one. Example: start
                // (100, 50), positive direction, pairs (8, 4) and (8, 4) probe (92, 54) and then
                // (84, 58).
                context.S1 = ps.ReadU16(context.A1 + 2);
                context.S4 = ps.ReadU16(context.A1 + 6);
                // S2 counts the probes already made; it decides whether bit 0x8000 of a result is
                // honoured.
                context.S2 = 0;
                if ((int) context.V0 > 0)
                {
                    context.S5 = context.V0;
                    do
                    {
                        // Polled once per probe, so a long chain still gives interrupt handling a
                        // chance to run.
                        Interrupts.Poll(context, memory);
                        if ((int) context.S3 < 0)
                        {
                            context.V0 = ps.ReadU16(context.S0);
                            context.S0 = (uint) (context.S0 + 2);
                            context.V0 = (uint) (context.S1 + context.V0);
                        }
                        else
                        {
                            context.V0 = ps.ReadU16(context.S0);
                            context.S0 = (uint) (context.S0 + 2);
                            context.V0 = (uint) (context.S1 - context.V0);
                        }
                        context.S1 = context.V0;
                        // Only the low 16 bits of the running coordinates are passed,
                        // sign-extended, so the sums wrap at 16 bits.
                        context.A0 = (uint)(context.S1 << 16);
                        context.A0 = (uint) ((int) context.A0 >> 16);
                        // The probe fills a record at SP+16: its first word holds flag bits, and
                        // the halfwords at SP+36 and SP+44 are the two correction amounts used
                        // below.
                        context.A2 = context.SP + 16;
                        context.A3 = 0;
                        context.A1 = ps.ReadU16(context.S0);
                        context.V0 = 0x80040000;
                        // The probe routine is reached through the function pointer stored at
                        // 0x80040000 - 14404.
                        context.V0 = ps.ReadU32(context.V0 - 14404);
                        context.A1 = (uint) (context.S4 + context.A1);
                        context.S4 = context.A1;
                        context.A1 = (uint)(context.A1 << 16);
                        context.A1 = (uint) ((int) context.A1 >> 16);
                        context.RA = 0x80199568;
                        Dispatcher.Call(context, memory, context.V0);
                        context.V1 = ps.ReadU32(context.SP + 16);
                        context.V0 = context.V1 & 0x2;
                        // S0 steps past the second offset, so the next iteration starts on the
                        // next pair.
                        context.S0 = (uint) (context.S0 + 2);
                        // Only a result with bit 0x2 set can end the walk; any other result moves
                        // on to the next pair.
                        if (context.V0 != 0)
                        {
                            context.V0 = context.V1 & 0x8000;
                            // A 0x2 hit that also has bit 0x8000 set is ignored only on the first
                            // probe, while S2 is still 0. From the second probe on, every 0x2 hit
                            // ends the walk.
                            if (context.V0 == 0 || (uint)(context.S2 << 16) != 0)
                            {
                                context.V0 = 0x80070000;
                                context.V0 = ps.ReadU32(context.V0 - 15432);
                                // A negative direction takes the correction from SP+44 and
                                // otherwise from SP+36. The correction is added to the object's +2
                                // halfword as a 16-bit value that wraps.
                                if ((int) context.S3 < 0)
                                {
                                    context.A0 = ps.ReadU16(context.SP + 44);
                                }
                                else
                                {
                                    context.A0 = ps.ReadU16(context.SP + 36);
                                }
                                context.V1 = ps.ReadU16(context.V0 + 2);
                                context.V1 = context.V1 + context.A0;
                                ps.WriteU16(context.V0 + 2, (ushort) context.V1);
                                // Leaves after the first applied hit, so each call makes at most
                                // one correction.
                                break;
                            }
                        }
                        // Counts in 16 bits and continues while the sign-extended counter is below
                        // the pair count, so a count of N makes at most N probes.
                        context.V0 = (uint)(context.S2 + 1);
                        context.S2 = context.V0;
                        context.V0 = (uint)(context.V0 << 16);
                        context.V0 = (uint) ((int) context.V0 >> 16);
                        context.V0 = ((int) context.V0 < (int) context.S5) ? 1u : 0u;
                    } while (context.V0 != 0);
                }
            }
            // Restores the registers and frees the frame on every path, including the early exits
            // for a zero direction word or a count that is not positive.
            context.RA = ps.ReadU32(context.SP + 80);
            context.S5 = ps.ReadU32(context.SP + 76);
            context.S4 = ps.ReadU32(context.SP + 72);
            context.S3 = ps.ReadU32(context.SP + 68);
            context.S2 = ps.ReadU32(context.SP + 64);
            context.S1 = ps.ReadU32(context.SP + 60);
            context.S0 = ps.ReadU32(context.SP + 56);
            context.SP = context.SP + 88;
        }

        /// <summary>
        /// Tests whether the box around the object at A0 overlaps the record at 0x80070000 + 13272
        /// and, if so, moves that record out along one axis. A1 and A2 are extents added to sizes
        /// fetched by a call, and A3 holds flags: 0x4 and 0x2 allow vertical pushes, 0x1 horizontal
        /// ones, 0x8 limits horizontal steps to 2, and 0x10 relaxes one vertical check. V0 is 0
        /// when nothing moved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_GetPlayerCollisionWith(CpuContext context, IMemory memory)
        {
            PSMemory ps = (PSMemory) memory;
            context.SP = context.SP - 88;
            ps.WriteU32(context.SP + 76, context.S5);
            // A1, A2 and A3 move into S5, S3 and S2 so they survive the call below.
            context.S5 = context.A1;
            ps.WriteU32(context.SP + 68, context.S3);
            context.S3 = context.A2;
            ps.WriteU32(context.SP + 64, context.S2);
            ps.WriteU32(context.SP + 72, context.S4);
            context.S4 = 0x80070000;
            // S4 is the base of the record being pushed. Its halfwords at +2 and +6 are compared
            // and changed, and its word at +12 gates the vertical pushes.
            context.S4 = context.S4 + 13272;
            ps.WriteU32(context.SP + 84, context.RA);
            ps.WriteU32(context.SP + 80, context.S6);
            ps.WriteU32(context.SP + 60, context.S1);
            ps.WriteU32(context.SP + 56, context.S0);
            context.S0 = ps.ReadU16(context.A0 + 2);
            context.T0 = ps.ReadU16(context.A0 + 6);
            context.S6 = 0x80070000;
            // Only the low two bits of S6 are used, and they decide the return code of the
            // vertical pushes.
            context.S6 = ps.ReadU32(context.S6 + 12076);
            // Adding 32 and masking to 16 bits turns a signed range test into one unsigned
            // compare, so only +2 values from -32 to 288 pass. Example: -32 (0xFFE0) becomes 0 and
            // passes; 289 becomes 321 and fails.
            context.V0 = (uint) (context.S0 + 32);
            context.V0 = (uint)(context.V0 & 0xFFFF);
            context.V0 = (context.V0 < 321) ? 1u : 0u;
            context.S2 = context.A3;
            bool pushed = false;
            if (context.V0 != 0)
            {
                // The same method applies to the +6 halfword: only values from -384 to 384 pass,
                // and anything outside returns 0 without calling the function pointer.
                context.V0 = (uint) (context.T0 + 384);
                context.V0 = (uint)(context.V0 & 0xFFFF);
                context.V0 = (context.V0 < 769) ? 1u : 0u;
                if (context.V0 != 0)
                {
                    context.V0 = 0;
                    context.V0 = 0x80070000;
                    context.V0 = ps.ReadU16(context.V0 + 13278);
                    // T0 becomes the vertical distance (record +6 minus object +6), and A1 the
                    // horizontal distance (record +2 minus object +2).
                    context.V0 = context.V0 - context.T0;
                    context.T0 = context.V0;
                    context.V0 = 0x80070000;
                    context.V0 = ps.ReadU16(context.V0 + 13274);
                    context.V1 = ps.ReadU16(context.A0 + 20);
                    context.A1 = context.V0 - context.S0;
                    context.V0 = ps.ReadU16(context.A0 + 16);
                    // A nonzero halfword at object+20 makes the horizontal offset at object+16 get
                    // added to the distance; otherwise the offset is subtracted from it.
                    if (context.V1 != 0)
                    {
                        context.S0 = context.V0 + context.A1;
                    }
                    else
                    {
                        context.S0 = context.A1 - context.V0;
                    }
                    context.V0 = ps.ReadU16(context.A0 + 18);
                    // The vertical offset at object+18 is always subtracted.
                    context.S1 = context.T0 - context.V0;
                    context.V0 = 0x80040000;
                    // Calls the function pointer at 0x80040000 - 14232 with A0 = SP+16. The
                    // halfwords read afterwards from SP+36 and SP+40 are added to the extents in
                    // A1 and A2.
                    context.V0 = ps.ReadU32(context.V0 - 14232);
                    context.A0 = context.SP + 16;
                    context.RA = 0x801996E0;
                    Dispatcher.Call(context, memory, context.V0);
                    // T2 bit 0 is set when the horizontal difference, taken as a signed 16-bit
                    // value, is above zero, and bit 1 when the vertical one is. These bits pick
                    // the side a push comes from.
                    context.V0 = (uint)(context.S0 << 16);
                    context.A0 = ((int) 0 < (int) context.V0) ? 1u : 0u;
                    context.T2 = context.A0;
                    context.V0 = ps.ReadU16(context.SP + 36);
                    context.V1 = ps.ReadU16(context.SP + 40);
                    context.A1 = context.S5 + context.V0;
                    context.V0 = (uint)(context.S1 << 16);
                    context.A2 = context.S3 + context.V1;
                    if ((int) context.V0 > 0)
                    {
                        context.T2 = (uint) (context.A0 | 0x2);
                    }
                    // Adding the summed extent shifts the difference so that overlap means a value
                    // from 0 to twice the extent, which is tested unsigned below. Example: extent
                    // 10 and difference -5 give 5, which lies within 0..20 and overlaps;
                    // difference -15 gives -5, or 0xFFFB, which fails.
                    context.T1 = context.S0 + context.A1;
                    context.S0 = context.T1;
                    context.A3 = context.S1 + context.A2;
                    context.T0 = context.A3;
                    context.S5 = context.A1 << 1;
                    context.V0 = (uint)(context.S0 & 0xFFFF);
                    context.A0 = (uint)(context.S5 & 0xFFFF);
                    context.V0 = (context.A0 < context.V0) ? 1u : 0u;
                    context.S3 = context.A2 << 1;
                    // Both axes must pass; otherwise nothing moves and V0 ends as 0.
                    if (context.V0 == 0)
                    {
                        context.V1 = (uint)(context.T0 & 0xFFFF);
                        context.V0 = (uint)(context.S3 & 0xFFFF);
                        context.V0 = (context.V0 < context.V1) ? 1u : 0u;
                        if (context.V0 == 0)
                        {
                            context.V0 = 0;
                            context.V0 = (uint)(context.T1 << 16);
                            context.V0 = (uint) ((int) context.V0 >> 16);
                            // Vertical pushes are tried only when the horizontal overlap is
                            // strictly inside its range, so it is neither 0 nor the full doubled
                            // extent.
                            if (context.V0 != 0 && context.V0 != context.A0)
                            {
                                // Flag 0x4 pushes the record toward smaller +6 by the overlap A3.
                                // It needs T2 not exactly 2, a non-negative word at record+12, and
                                // an overlap below 8.
                                context.V0 = context.S2 & 0x4;
                                if (context.V0 != 0)
                                {
                                    context.V1 = (uint)(context.T2 & 0xFFFF);
                                    context.V0 = 0x2;
                                    if (context.V1 != context.V0)
                                    {
                                        context.V0 = ps.ReadU32(context.S4 + 12);
                                        if ((int) context.V0 >= 0)
                                        {
                                            context.V0 = (uint)(context.A3 << 16);
                                            context.V0 = (uint) ((int) context.V0 >> 16);
                                            context.V0 = ((int) context.V0 < 8) ? 1u : 0u;
                                            if (context.V0 != 0)
                                            {
                                                // V0 becomes 4 when the low two bits of S6 are zero
                                                // and 0 otherwise; this is the return value for this
                                                // push.
                                                context.V0 = context.S6 & 0x3;
                                                context.V0 = (context.V0 < 1) ? 1u : 0u;
                                                context.V0 = (uint)(context.V0 << 2);
                                                // The same amount is taken from the halfword at
                                                // 0x80090000 + 29838. Its store, and the store of
                                                // the flag word, happen after the branches at the
                                                // shared exit.
                                                context.A1 = 0x80090000;
                                                context.A1 = context.A1 + 29838;
                                                context.V1 = ps.ReadU16(context.S4 + 6);
                                                context.A2 = 0x80070000;
                                                context.A2 = context.A2 + 12064;
                                                context.V1 = context.V1 - context.A3;
                                                ps.WriteU16(context.S4 + 6, (ushort) context.V1);
                                                context.V1 = ps.ReadU16(context.A1);
                                                context.A0 = ps.ReadU32(context.A2);
                                                context.V1 = context.V1 - context.A3;
                                                // Here 0x41 is ORed into the word at 0x80070000 +
                                                // 12064; the other pushes use 0x42, 0x48 and 0x44.
                                                context.A0 = context.A0 | 0x41;
                                                pushed = true;
                                            }
                                        }
                                    }
                                }
                                if (!pushed)
                                {
                                    // Flag 0x2 pushes toward larger +6 and needs T2 bit 1. The
                                    // overlap from that side is the doubled extent minus the
                                    // shifted difference.
                                    context.V0 = context.S2 & 0x2;
                                    if (context.V0 != 0)
                                    {
                                        context.V0 = context.T2 & 0x2;
                                        if (context.V0 != 0)
                                        {
                                            context.V0 = ps.ReadU32(context.S4 + 12);
                                            context.A3 = context.S3 - context.T0;
                                            // A positive word at record+12 blocks this push unless
                                            // flag 0x10 is set.
                                            bool nudge = (int) context.V0 <= 0;
                                            if (!nudge)
                                            {
                                                context.V0 = context.S2 & 0x10;
                                                nudge = context.V0 != 0;
                                            }
                                            if (nudge)
                                            {
                                                context.V0 = (uint)(context.A3 << 16);
                                                context.V0 = (uint) ((int) context.V0 >> 16);
                                                context.V0 = ((int) context.V0 < 16) ? 1u : 0u;
                                                // T0 takes this overlap even when it is 16 or more
                                                // and the push is declined, and the horizontal test
                                                // below then uses that value.
                                                context.T0 = context.A3;
                                                if (context.V0 != 0)
                                                {
                                                    context.V0 = context.S6 & 0x3;
                                                    context.V0 = (context.V0 < 1) ? 1u : 0u;
                                                    // V0 becomes 2 when the low two bits of S6 are zero
                                                    // and 0 otherwise.
                                                    context.V0 = (uint)(context.V0 << 1);
                                                    context.A1 = 0x80090000;
                                                    context.A1 = context.A1 + 29838;
                                                    context.V1 = ps.ReadU16(context.S4 + 6);
                                                    context.A2 = 0x80070000;
                                                    context.A2 = context.A2 + 12064;
                                                    context.V1 = context.A3 + context.V1;
                                                    ps.WriteU16(context.S4 + 6, (ushort) context.V1);
                                                    context.V1 = ps.ReadU16(context.A1);
                                                    context.A0 = ps.ReadU32(context.A2);
                                                    context.V1 = context.A3 + context.V1;
                                                    context.A0 = context.A0 | 0x42;
                                                    pushed = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Horizontal pushes are tried only when no vertical push happened, the
                            // vertical value in T0 is strictly inside its range, and flag 0x1 is
                            // set.
                            if (!pushed)
                            {
                                context.V0 = (uint)(context.T0 << 16);
                                context.V1 = (uint) ((int) context.V0 >> 16);
                                context.V0 = context.S3 & 0xFFFF;
                                if (context.V1 != 0 && context.V1 != context.V0)
                                {
                                    context.V0 = context.S2 & 0x1;
                                    if (context.V0 != 0)
                                    {
                                        context.V0 = context.T2 & 0x1;
                                        // A1 is the overlap measured from the other side: the
                                        // doubled extent minus the shifted difference.
                                        context.A1 = context.S5 - context.S0;
                                        // With T2 bit 0 set, the record moves toward larger +2 by
                                        // A1; otherwise it moves toward smaller +2 by the shifted
                                        // difference. Either way the step is mirrored into the
                                        // halfword at 0x80090000 + 29834.
                                        if (context.V0 != 0)
                                        {
                                            context.V0 = context.S2 & 0x8;
                                            context.S0 = context.A1;
                                            // Flag 0x8 caps the step, so any signed amount of 3 or
                                            // more becomes 2. Example: an overlap of 7 moves 2
                                            // this call, while an overlap of 1 moves 1.
                                            if (context.V0 != 0)
                                            {
                                                context.V0 = (uint)(context.A1 << 16);
                                                context.V0 = (uint) ((int) context.V0 >> 16);
                                                context.V0 = ((int) context.V0 < 3) ? 1u : 0u;
                                                if (context.V0 == 0)
                                                {
                                                    context.S0 = 0x2;
                                                }
                                            }
                                            // Horizontal pushes always return 1.
                                            context.V0 = 0x1;
                                            context.A1 = 0x80090000;
                                            context.A1 = context.A1 + 29834;
                                            context.V1 = ps.ReadU16(context.S4 + 2);
                                            context.A2 = 0x80070000;
                                            context.A2 = context.A2 + 12064;
                                            context.V1 = context.S0 + context.V1;
                                            ps.WriteU16(context.S4 + 2, (ushort) context.V1);
                                            context.V1 = ps.ReadU16(context.A1);
                                            context.A0 = ps.ReadU32(context.A2);
                                            context.V1 = context.S0 + context.V1;
                                            context.A0 = context.A0 | 0x48;
                                        }
                                        else
                                        {
                                            context.V0 = context.S2 & 0x8;
                                            if (context.V0 != 0)
                                            {
                                                context.V0 = (uint)(context.S0 << 16);
                                                context.V0 = (uint) ((int) context.V0 >> 16);
                                                context.V0 = ((int) context.V0 < 3) ? 1u : 0u;
                                                if (context.V0 == 0)
                                                {
                                                    context.S0 = 0x2;
                                                }
                                            }
                                            context.V0 = 0x1;
                                            context.A1 = 0x80090000;
                                            context.A1 = context.A1 + 29834;
                                            context.V1 = ps.ReadU16(context.S4 + 2);
                                            context.A2 = 0x80070000;
                                            context.A2 = context.A2 + 12064;
                                            context.V1 = context.V1 - context.S0;
                                            ps.WriteU16(context.S4 + 2, (ushort) context.V1);
                                            context.V1 = ps.ReadU16(context.A1);
                                            context.A0 = ps.ReadU32(context.A2);
                                            context.V1 = context.V1 - context.S0;
                                            context.A0 = context.A0 | 0x44;
                                        }
                                        pushed = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The two deferred stores happen only here: V1 goes into the halfword at A1 and A0
            // into the word at A2, both set by whichever branch pushed.
            if (pushed)
            {
                ps.WriteU16(context.A1, (ushort) context.V1);
                ps.WriteU32(context.A2, context.A0);
            }
            else
            {
                context.V0 = 0;
            }
            context.RA = ps.ReadU32(context.SP + 84);
            context.S6 = ps.ReadU32(context.SP + 80);
            context.S5 = ps.ReadU32(context.SP + 76);
            context.S4 = ps.ReadU32(context.SP + 72);
            context.S3 = ps.ReadU32(context.SP + 68);
            context.S2 = ps.ReadU32(context.SP + 64);
            context.S1 = ps.ReadU32(context.SP + 60);
            context.S0 = ps.ReadU32(context.SP + 56);
            context.SP = context.SP + 88;
        }

        /// <summary>
        /// Marks the entity at A0 through RBO1_PreventEntityFromRespawning, then either destroys it
        /// or rewrites it in place. Bit 0x2 of the byte at 0x80090000 + 31086 decides: when it is
        /// clear the entity is destroyed, and when it is set the entity is rewritten. The low 12
        /// bits of the halfword at +48 select which of two forms it takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_ReplaceBreakableWithItemDrop(CpuContext context, IMemory memory)
        {
            PSMemory ps = (PSMemory) memory;
            context.SP = context.SP - 24;
            ps.WriteU32(context.SP + 16, context.S0);
            ps.WriteU32(context.SP + 20, context.RA);
            // The entity pointer is held in S0 because A0 is overwritten by the calls.
            context.S0 = context.A0;
            context.RA = 0x80199968;
            RBO1_PreventEntityFromRespawning(context, memory);
            context.V0 = 0x80090000;
            context.V0 = ps.ReadU8(context.V0 + 31086);
            context.V0 = context.V0 & 0x2;
            if (context.V0 == 0)
            {
                context.A0 = context.S0;
                context.RA = 0x80199988;
                DestroyEntity_rbo1(context, memory);
            }
            else
            {
                context.V0 = ps.ReadU16(context.S0 + 48);
                context.A0 = context.V0 & 0xfff;
                context.V0 = context.A0;
                context.V1 = context.V0;
                // Values below 128 get 3 at +38 and 0x801A0000 - 24708 at +40, with +80 and +82
                // cleared. Values of 128 or more get 10, 0x801A0000 - 22128, and are reduced by
                // 128. Example: 0x1085 masks to 133 and is stored as 5; 66 stays 66.
                context.V0 = (context.V1 < 128) ? 1u : 0u;
                ps.WriteU16(context.S0 + 48, (ushort) context.V1);
                if (context.V0 != 0)
                {
                    context.V0 = 3;
                    ps.WriteU16(context.S0 + 38, (ushort) context.V0);
                    context.V0 = 0x801A0000;
                    context.V0 = context.V0 - 24708;
                    ps.WriteU32(context.S0 + 40, context.V0);
                    ps.WriteU16(context.S0 + 82, (ushort) 0);
                    ps.WriteU16(context.S0 + 80, (ushort) 0);
                }
                else
                {
                    context.V1 = context.A0 - 128;
                    context.V0 = 10;
                    ps.WriteU16(context.S0 + 38, (ushort) context.V0);
                    context.V0 = 0x801A0000;
                    context.V0 = context.V0 - 22128;
                    ps.WriteU32(context.S0 + 40, context.V0);
                }
                // Both forms end with the adjusted value at +48, 0x10 in the byte at +109, and +44
                // cleared.
                context.V0 = 0x10;
                ps.WriteU16(context.S0 + 48, (ushort) context.V1);
                ps.WriteU8(context.S0 + 109, (byte) context.V0);
                ps.WriteU16(context.S0 + 44, (ushort) 0);
            }
            context.RA = ps.ReadU32(context.SP + 20);
            context.S0 = ps.ReadU32(context.SP + 16);
            context.SP = context.SP + 24;
        }

        /// <summary>
        /// Updates the current object, found at 0x80070000 - 15432, without a stack frame or calls.
        /// While its word at +12 is not negative, the signed halfword at +136 is added to the word
        /// at +132. The sum is copied to +8, and the step is negated when the sum equals exactly
        /// 0x10000 or -0x10000. Example: a step of 0x800 from 0 reaches 0x10000 after 32 calls and
        /// then runs back down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_PrizeDropFall(CpuContext context, IMemory memory)
        {
            PSMemory ps = (PSMemory) memory;
            context.A0 = 0x80070000;
            context.A0 = ps.ReadU32(context.A0 - 15432);
            context.V0 = ps.ReadU32(context.A0 + 12);
            if ((int) context.V0 >= 0)
            {
                context.V0 = (uint) ((short) (ps.ReadU16(context.A0 + 136)));
                context.V1 = ps.ReadU32(context.A0 + 132);
                context.V1 = context.V0 + context.V1;
                context.V0 = 0x10000;
                ps.WriteU32(context.A0 + 132, context.V1);
                bool reverse = context.V1 == context.V0;
                ps.WriteU32(context.A0 + 8, context.V1);
                if (!reverse)
                {
                    context.V0 = 0xffff0000;
                    reverse = context.V1 == context.V0;
                }
                if (reverse)
                {
                    context.V0 = ps.ReadU16(context.A0 + 136);
                    context.V0 = 0 - context.V0;
                    ps.WriteU16(context.A0 + 136, (ushort) context.V0);
                }
                context.A0 = 0x80070000;
                context.A0 = ps.ReadU32(context.A0 - 15432);
            }
            // The word at +12 grows by 8192 per call only while it is below 16384, so it settles
            // at a value from 16384 to 24575.
            context.V1 = ps.ReadU32(context.A0 + 12);
            context.V0 = ((int) context.V1 < 16384) ? 1u : 0u;
            if (context.V0 == 0)
            {
                context.V0 = (uint) (context.V1 + 8192);
            }
            else
            {
                context.V0 = (uint) (context.V1 + 8192);
                ps.WriteU32(context.A0 + 12, context.V0);
            }
        }

        /// <summary>
        /// Moves the current object using the probe function pointer that RBO1_CheckFieldCollision
        /// also uses, with points at +6 minus 7 and +6 plus 7. The low 16 bits of A0 act as a mode
        /// flag and pick the follow-up when the second probe reports neither bit 0x1 nor bit 0x4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_PrizeDropFall2(CpuContext context, IMemory memory)
        {
            PSMemory ps = (PSMemory) memory;
            context.V1 = 0x80070000;
            context.V1 = ps.ReadU32(context.V1 - 15432);
            context.SP = context.SP - 64;
            ps.WriteU32(context.SP + 60, context.RA);
            ps.WriteU32(context.SP + 56, context.S0);
            context.V0 = ps.ReadU32(context.V1 + 8);
            context.S0 = context.A0;
            // The +6 minus 7 point is probed only while the word at +8 is negative; a result with
            // bit 0x1 or 0x4 zeroes the word at +12.
            if ((int) context.V0 < 0)
            {
                context.A2 = context.SP + 16;
                context.A3 = 0;
                context.A0 = (uint) ((short) (ps.ReadU16(context.V1 + 2)));
                context.A1 = (uint) ((short) (ps.ReadU16(context.V1 + 6)));
                context.V0 = 0x80040000;
                context.V0 = ps.ReadU32(context.V0 - 14404);
                context.A1 = context.A1 - 7;
                context.RA = 0x80199AD8;
                Dispatcher.Call(context, memory, context.V0);
                context.V0 = ps.ReadU32(context.SP + 16);
                context.V0 = context.V0 & 0x5;
                if (context.V0 != 0)
                {
                    context.V0 = 0x80070000;
                    context.V0 = ps.ReadU32(context.V0 - 15432);
                    ps.WriteU32(context.V0 + 12, 0);
                }
            }
            // The second probe always runs at +6 plus 7, reusing the record at SP+16, and its
            // result drives everything below.
            context.A2 = context.SP + 16;
            context.V0 = 0x80070000;
            context.V0 = ps.ReadU32(context.V0 - 15432);
            context.A3 = 0;
            context.A0 = (uint) ((short) (ps.ReadU16(context.V0 + 2)));
            context.A1 = (uint) ((short) (ps.ReadU16(context.V0 + 6)));
            context.V0 = 0x80040000;
            context.V0 = ps.ReadU32(context.V0 - 14404);
            context.A1 = context.A1 + 7;
            context.RA = 0x80199B28;
            Dispatcher.Call(context, memory, context.V0);
            // With a nonzero flag, a probe result without bit 0x1 or 0x4 calls func_80198910 and
            // then the routine at 0x80198940.
            context.V0 = (uint)(context.S0 & 0xFFFF);
            if (context.V0 != 0)
            {
                context.V0 = ps.ReadU32(context.SP + 16);
                context.V0 = context.V0 & 0x5;
                if (context.V0 == 0)
                {
                    context.RA = 0x80199B50;
                    func_80198910(context, memory);
                    context.RA = 0x80199B58;
                    Dispatcher.Call(context, memory, 0x80198940);
                }
                else
                {
                    // On a hit, the words at +8 and +12 are cleared. Bit 0x4 then adds 8192 to the
                    // word at +4; otherwise the halfword correction at SP+40 is added to +6.
                    context.A0 = 0x80070000;
                    context.A0 = ps.ReadU32(context.A0 - 15432);
                    ps.WriteU32(context.A0 + 8, 0);
                    ps.WriteU32(context.A0 + 12, 0);
                    context.V0 = ps.ReadU32(context.SP + 16);
                    context.V0 = context.V0 & 0x4;
                    if (context.V0 != 0)
                    {
                        context.V0 = ps.ReadU32(context.A0 + 4);
                        context.V0 = (uint) (context.V0 + 8192);
                        ps.WriteU32(context.A0 + 4, context.V0);
                    }
                    else
                    {
                        context.V0 = ps.ReadU16(context.A0 + 6);
                        context.V1 = ps.ReadU16(context.SP + 40);
                        context.V0 = context.V0 + context.V1;
                        ps.WriteU16(context.A0 + 6, (ushort) context.V0);
                    }
                }
            }
            else
            {
                // With a zero flag a hit does nothing, and only a miss runs func_80198910 and
                // RBO1_PrizeDropFall.
                context.V0 = ps.ReadU32(context.SP + 16);
                context.V0 = context.V0 & 0x5;
                if (context.V0 == 0)
                {
                    context.RA = 0x80199BD0;
                    func_80198910(context, memory);
                    context.RA = 0x80199BD8;
                    RBO1_PrizeDropFall(context, memory);
                }
            }
            context.RA = ps.ReadU32(context.SP + 60);
            context.S0 = ps.ReadU32(context.SP + 56);
            context.SP = context.SP + 64;
        }

        /// <summary>
        /// Calls the function pointer at 0x80040000 - 14372 with 0x67A, then updates a clamped
        /// counter. A signed byte from the table at 0x80180000 + 4640, indexed by the low 16 bits
        /// of A0, is added to the word at 0x80090000 + 31656. The sum is clamped to the word at
        /// 0x80090000 + 31660, and the current object is destroyed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_CollectHeart(CpuContext context, IMemory memory)
        {
            PSMemory ps = (PSMemory) memory;
            context.SP = context.SP - 24;
            ps.WriteU32(context.SP + 16, context.S0);
            context.S0 = context.A0;
            context.V0 = 0x80040000;
            context.V0 = ps.ReadU32(context.V0 - 14372);
            ps.WriteU32(context.SP + 20, context.RA);
            context.A0 = 0x67A;
            context.RA = 0x80199C0C;
            Dispatcher.Call(context, memory, context.V0);
            context.A1 = 0x80090000;
            context.A1 = context.A1 + 31656;
            context.S0 = context.S0 & 0xFFFF;
            context.At = 0x80180000;
            context.At = context.At + context.S0;
            // The byte is sign-extended, so an entry above 127 lowers the count; the signed
            // compare below limits the count only from above.
            context.V0 = (uint) ((sbyte) (ps.ReadU8(context.At + 4640)));
            context.V1 = ps.ReadU32(context.A1);
            context.A0 = 0x80090000;
            context.A0 = ps.ReadU32(context.A0 + 31660);
            context.V0 = context.V0 + context.V1;
            // The unclamped sum is stored first and replaced only when it exceeds the cap.
            // Example: count 95, entry 5 and cap 99 store 100, which is then replaced by 99.
            ps.WriteU32(context.A1, context.V0);
            context.V0 = ((int) context.A0 < (int) context.V0) ? 1u : 0u;
            if (context.V0 != 0)
            {
                ps.WriteU32(context.A1, context.A0);
            }
            // The object destroyed is the one at 0x80070000 - 15432, not A0, which served only as
            // a table index.
            context.A0 = 0x80070000;
            context.A0 = ps.ReadU32(context.A0 - 15432);
            context.RA = 0x80199C58;
            DestroyEntity_rbo1(context, memory);
            context.RA = ps.ReadU32(context.SP + 20);
            context.S0 = ps.ReadU32(context.SP + 16);
            context.SP = context.SP + 24;
        }

        /// <summary>
        /// Calls the function pointer at 0x80040000 - 14372 with 0x6A9, then adds a word from the
        /// table at 0x80180000 + 4496 to the word at 0x80090000 + 31728. The total is clamped to
        /// 0xF423F (999999). The current object is destroyed last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_CollectGold(CpuContext context, IMemory memory)
        {
            PSMemory ps = (PSMemory) memory;
            context.SP = context.SP - 32;
            ps.WriteU32(context.SP + 16, context.S0);
            context.S0 = context.A0;
            context.V0 = 0x80040000;
            context.V0 = ps.ReadU32(context.V0 - 14372);
            context.A0 = 0x6A9;
            ps.WriteU32(context.SP + 24, context.RA);
            ps.WriteU32(context.SP + 20, context.S1);
            context.RA = 0x80199C90;
            Dispatcher.Call(context, memory, context.V0);
            context.S0 = context.S0 - 2;
            context.A1 = 0xF0000;
            context.A0 = 0x80090000;
            context.A0 = context.A0 + 31728;
            context.S0 = context.S0 & 0xFFFF;
            // The index is A0 minus 2 in 16 bits, scaled by 4 and kept in S1 so that both tables
            // use the same entry. Example: A0 = 2 picks the first entry, and A0 = 5 gives byte
            // offset 12.
            context.S1 = context.S0 << 2;
            context.V0 = ps.ReadU32(context.A0);
            context.At = 0x80180000;
            context.At = context.At + context.S1;
            context.V1 = ps.ReadU32(context.At + 4496);
            context.A1 = context.A1 | 0x423F;
            context.V0 = context.V0 + context.V1;
            ps.WriteU32(context.A0, context.V0);
            context.V0 = ((int) context.A1 < (int) context.V0) ? 1u : 0u;
            if (context.V0 != 0)
            {
                ps.WriteU32(context.A0, context.A1);
            }
            // If the word at 0x80090000 + 29712 is nonzero, the word after it is passed to the
            // function pointer at 0x80040000 - 14412 and the first word is cleared, so this call
            // is made once until the word is set again.
            context.S0 = 0x80090000;
            context.S0 = context.S0 + 29712;
            context.V0 = ps.ReadU32(context.S0);
            if (context.V0 != 0)
            {
                context.A0 = 0x80090000;
                context.A0 = ps.ReadU32(context.A0 + 29716);
                context.V0 = 0x80040000;
                context.V0 = ps.ReadU32(context.V0 - 14412);
                context.RA = 0x80199D08;
                Dispatcher.Call(context, memory, context.V0);
                ps.WriteU32(context.S0, 0);
            }
            context.At = 0x80180000;
            context.At = context.At + context.S1;
            // The second table, at 0x80180000 + 4456, supplies A0 for RBO1_BottomCornerText, which
            // is called with A1 = 1.
            context.A0 = ps.ReadU32(context.At + 4456);
            context.A1 = 0x1;
            context.RA = 0x80199D20;
            RBO1_BottomCornerText(context, memory);
            context.A0 = 0x80070000;
            context.A0 = ps.ReadU32(context.A0 - 15432);
            context.RA = 0x80199D30;
            DestroyEntity_rbo1(context, memory);
            context.RA = ps.ReadU32(context.SP + 24);
            context.S1 = ps.ReadU32(context.SP + 20);
            context.S0 = ps.ReadU32(context.SP + 16);
            context.SP = context.SP + 32;
        }
    }
}
