/*
 * Routines that work on CPU register state held in a CpuContext and on emulated memory. Those that
 * make calls carve a stack frame below SP for the callee-saved registers and restore it before
 * returning. Several of them act on a record reached through the word at 0x80070000 - 15432, whose
 * halfwords at +2 and +6 serve as coordinates and whose words at +8 and +12 steer the logic.
 * CheckFieldCollision_rare and PrizeDropFall2_rare probe points through the function whose address
 * is in the word at 0x80040000 - 14404, then act on flag bits it leaves in a buffer at SP+16.
 * GetPlayerCollisionWith_rare fills its buffer through 0x80040000 - 14232 and pushes the record at
 * 0x80070000 + 13272 out of an overlapping box, while the pickup routines raise capped counters
 * and then call 0x801A9F58. Dispatcher.Call targets are often read from memory at run time, so RA
 * is loaded with a fixed return address before each call.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rare
    {
        /// <summary>
        /// Walks a list of 16-bit delta pairs at A0, taking the pair count from the low 16 bits of
        /// A1. It accumulates each pair into a probe point, starting from the record's +2 and +6
        /// halfwords. At the first qualifying hit it corrects the record's +2 halfword by a value
        /// from the probe's buffer and stops walking.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckFieldCollision_rare(CpuContext c, IMemory m)
        {
            // The cast requires every IMemory passed in to be a PSMemory; any other implementation
            // throws InvalidCastException.
            var mem = (PSMemory)m;
            // The count is parked in V0 because A1 is reused at once for the base pointer.
            c.V0 = c.A1;
            c.A1 = 0x80070000; // lui $a1, $8007
            c.A1 = mem.ReadU32(c.A1 - 15432);
            // An 88-byte frame: RA and S0–S5 are spilled at SP+56..80 and reloaded from the same
            // slots at the end, and SP+16 onward is the result buffer handed to the probe.
            c.SP = c.SP - 88;
            mem.WriteU32(c.SP + 80, c.RA);
            mem.WriteU32(c.SP + 76, c.S5);
            mem.WriteU32(c.SP + 72, c.S4);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            mem.WriteU32(c.SP + 56, c.S0);
            // The signed word at +8 picks the walk: zero skips all work, negative makes each first
            // delta add to the +2 position, and non-negative makes it subtract.
            c.S3 = mem.ReadU32(c.A1 + 8);
            if (c.S3 == 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                // A left shift followed by an arithmetic right shift sign-extends the low 16 bits,
                // so a count of 0xFFFE becomes -2 and the loop is skipped.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // S1 and S4 start at the record's halfwords and carry over from pair to pair, so
                // each list entry is relative to the previous probe point, not to the record.
                c.S1 = (uint)mem.ReadU16(c.A1 + 2);
                c.S4 = (uint)mem.ReadU16(c.A1 + 6);
                if ((int)c.V0 <= (int)0)
                {
                    c.S2 = 0;
                }
                else
                {
                    c.S2 = 0;
                    // S5 holds the count and S2 the zero-based pair index.
                    c.S5 = c.V0;
                    do
                    {
                        // Services pending interrupts once per pair, before probing.
                        Interrupts.Poll(c, m);
                        // Example with +2 = 100, +6 = 50 and a first pair of (4, 8): a negative +8
                        // word probes at 104, otherwise at 96; the second coordinate becomes 58
                        // either way.
                        if ((int)c.S3 < (int)0)
                        {
                            c.V0 = (uint)mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = (uint)mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = (uint)c.V0;
                        // Probe arguments: A0 is the sign-extended first coordinate, A1 the
                        // sign-extended accumulated second coordinate, A2 the buffer on this frame
                        // and A3 zero.
                        c.A0 = (uint)c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        // The second halfword of the pair is read before S0 moves past it; the
                        // step after the probe brings S0 to the next entry, 4 bytes along.
                        c.A1 = (uint)mem.ReadU16(c.S0);
                        c.V0 = 0x80040000; // lui $v0, $8004
                        c.V0 = mem.ReadU32(c.V0 - 14404);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x801AAF64;
                        // Calls the probe whose address is stored at 0x80040000 - 14404; it fills
                        // the buffer at SP+16 that is read back below.
                        Dispatcher.Call(c, m, (uint)c.V0);
                        c.V1 = mem.ReadU32(c.SP + 16);
                        // Bit 1 of the result word clear means no hit at this point, and the walk
                        // moves on to the next pair.
                        c.V0 = c.V1 & 2;
                        if (c.V0 == 0)
                        {
                            c.S0 = c.S0 + 2;
                        }
                        else
                        {
                            c.S0 = c.S0 + 2;
                            // A hit with bit 15 set on the very first pair (low 16 bits of S2
                            // still zero) is passed over like a miss. Every other hit corrects the
                            // +2 halfword and ends the loop.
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
                                    goto L3_SkipMerge;
                                }
                                c.V0 = c.S2 + 1;
                            }
                            // The correction comes from the buffer halfword at SP+44 when +8 is
                            // negative and from SP+36 otherwise. The record pointer is reloaded
                            // from the global word because A1 no longer holds it.
                            if ((int)c.S3 < (int)0)
                            {
                                c.V0 = 0x80070000; // lui $v0, $8007
                                c.V0 = mem.ReadU32(c.V0 - 15432);
                                c.A0 = (uint)mem.ReadU16(c.SP + 44);
                            }
                            else
                            {
                                c.V0 = 0x80070000; // lui $v0, $8007
                                c.V0 = mem.ReadU32(c.V0 - 15432);
                                c.A0 = (uint)mem.ReadU16(c.SP + 36);
                            }
                            c.V1 = (uint)mem.ReadU16(c.V0 + 2);
                            c.V1 = c.V1 + c.A0;
                            // The add wraps at 16 bits, and break leaves the loop so later pairs
                            // are not probed.
                            mem.WriteU16(c.V0 + 2, (ushort)c.V1);
                            break;
                        }
                        // Both the miss path and the passed-over first hit reach the index update
                        // with V0 = S2 + 1.
                        c.V0 = c.S2 + 1;
                    L3_SkipMerge:
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // The loop runs while the sign-extended index is below the count; with a
                        // count of 3, pairs 0, 1 and 2 are probed.
                        c.V0 = ((int)c.V0 < (int)c.S5) ? 1U : 0U;
                    } while (c.V0 != 0);
                }
            }
            // Restores RA and S0–S5 and releases the 88-byte frame on every path.
            c.RA = mem.ReadU32(c.SP + 80);
            c.S5 = mem.ReadU32(c.SP + 76);
            c.S4 = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
        }

        /// <summary>
        /// Tests the box of the record in A0 against the record at 0x80070000 + 13272. When they
        /// overlap and the flags allow, it pushes that record's +2 or +6 halfword out and mirrors
        /// the push into a halfword at 0x80090000 + 29834 or + 29838. A1 and A2 are half-extents
        /// and A3 holds enable flags 1, 2, 4, 8 and 0x10. V0 returns 0 when nothing is pushed, 1
        /// for a +2 push, and 4, 2 or 0 for the +6 pushes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPlayerCollisionWith_rare(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // An 88-byte frame spills RA and S0–S6. S5, S3 and S2 take A1, A2 and A3 so that they
            // survive the call below.
            c.SP = c.SP - 88;
            mem.WriteU32(c.SP + 76, c.S5);
            c.S5 = c.A1;
            mem.WriteU32(c.SP + 68, c.S3);
            c.S3 = c.A2;
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 72, c.S4);
            // S4 points at the record being pushed; its +2 and +6 halfwords are the same addresses
            // as 0x80070000 + 13274 and + 13278, read further down.
            c.S4 = 0x80070000; // lui $s4, $8007
            c.S4 = c.S4 + 13272;
            mem.WriteU32(c.SP + 84, c.RA);
            mem.WriteU32(c.SP + 80, c.S6);
            mem.WriteU32(c.SP + 60, c.S1);
            mem.WriteU32(c.SP + 56, c.S0);
            c.S0 = (uint)mem.ReadU16(c.A0 + 2);
            c.T0 = (uint)mem.ReadU16(c.A0 + 6);
            // Only the low two bits of this word are used, to choose between a nonzero and a zero
            // return on the +6 pushes.
            c.S6 = 0x80070000; // lui $s6, $8007
            c.S6 = mem.ReadU32(c.S6 + 12076);
            // Range gate on the A0 record's +2 halfword: adding 32 and masking to 16 bits maps
            // -32..288 onto 0..320. So 0xFFF0 (-16) gives 16 and passes, while 300 gives 332 and
            // fails; either gate failing returns 0.
            c.V0 = c.S0 + 32;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (c.V0 < 321) ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.S2 = c.A3;
            }
            else
            {
                c.S2 = c.A3;
                // The same gate on the +6 halfword accepts -384..384.
                c.V0 = c.T0 + 384;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = (c.V0 < 769) ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = 0;
                    goto L7_SkipEpilogue;
                }
                c.V0 = 0;
                // T0 becomes the +6 distance from the A0 record to the pushed record, and is later
                // reduced by the A0 record's halfword at +18.
                c.V0 = 0x80070000; // lui $v0, $8007
                c.V0 = (uint)mem.ReadU16(c.V0 + 13278);
                c.V0 = c.V0 - c.T0;
                c.T0 = c.V0;
                c.V0 = 0x80070000; // lui $v0, $8007
                c.V0 = (uint)mem.ReadU16(c.V0 + 13274);
                // A nonzero halfword at +20 of the A0 record adds its +16 offset to the +2
                // distance; zero subtracts it.
                c.V1 = (uint)mem.ReadU16(c.A0 + 20);
                if (c.V1 == 0)
                {
                    c.A1 = c.V0 - c.S0;
                }
                else
                {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = (uint)mem.ReadU16(c.A0 + 16);
                    c.S0 = c.V0 + c.A1;
                    goto L0_End_16C;
                }
                c.V0 = (uint)mem.ReadU16(c.A0 + 16);
                c.S0 = c.A1 - c.V0;
            L0_End_16C:
                c.V0 = (uint)mem.ReadU16(c.A0 + 18);
                c.S1 = c.T0 - c.V0;
                // Calls the routine whose address is in the word at 0x80040000 - 14232 with A0
                // pointing at this frame's buffer. The halfwords it leaves at SP+36 and SP+40 are
                // added to the half-extents from A1 and A2.
                c.V0 = 0x80040000; // lui $v0, $8004
                c.V0 = mem.ReadU32(c.V0 - 14232);
                c.A0 = c.SP + 16;
                c.RA = 0x801AB0DC;
                Dispatcher.Call(c, m, (uint)c.V0);
                // T2 records the signs of the 16-bit distances before they are shifted: bit 0 is
                // set when the +2 distance is positive, and bit 1 when the +6 distance is
                // positive.
                c.V0 = c.S0 << 16;
                c.A0 = (0 < (int)c.V0) ? 1U : 0U;
                c.T2 = c.A0;
                c.V0 = (uint)mem.ReadU16(c.SP + 36);
                c.V1 = (uint)mem.ReadU16(c.SP + 40);
                c.A1 = c.S5 + c.V0;
                c.V0 = c.S1 << 16;
                if ((int)c.V0 <= (int)0)
                {
                    c.A2 = c.S3 + c.V1;
                }
                else
                {
                    c.A2 = c.S3 + c.V1;
                    c.T2 = c.A0 | 2;
                }
                // Adding the combined half-extent h turns each overlap test into 0 <= d <= 2h. For
                // h = 10 and a distance of -4, T1 = 6 and S5 = 20.
                c.T1 = c.S0 + c.A1;
                c.S0 = c.T1;
                c.A3 = c.S1 + c.A2;
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = c.S0 & 0xFFFF;
                c.A0 = c.S5 & 0xFFFF;
                // In a 16-bit unsigned compare, a shifted distance that went negative wraps above
                // 2h, so one compare rejects both sides; a miss on either axis returns 0.
                c.V0 = (c.A0 < c.V0) ? 1U : 0U;
                if (c.V0 != 0)
                {
                    c.S3 = c.A2 << 1;
                }
                else
                {
                    c.S3 = c.A2 << 1;
                    c.V1 = c.T0 & 0xFFFF;
                    c.V0 = c.S3 & 0xFFFF;
                    c.V0 = (c.V0 < c.V1) ? 1U : 0U;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0;
                        goto L7_SkipEpilogue;
                    }
                    c.V0 = 0;
                    // When the shifted +2 distance is 0 or exactly 2h, both +6 push attempts are
                    // skipped and control goes straight to the +2 push tests.
                    c.V0 = c.T1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0)
                    {
                        if (c.V0 == c.A0)
                        {
                            c.V0 = c.S2 & 4;
                        }
                        else
                        {
                            c.V0 = c.S2 & 4;
                            // The push that lowers +6 (OR 0x41) needs flag bit 4. It is not tried
                            // when T2 is exactly 2, when the signed word at +12 of the pushed
                            // record is negative, or when the shifted +6 distance is 8 or more.
                            if (c.V0 == 0)
                            {
                                c.V1 = c.T2 & 0xFFFF;
                            }
                            else
                            {
                                c.V1 = c.T2 & 0xFFFF;
                                c.V0 = 2;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = c.S2 & 2;
                                    goto L1_MidMerge;
                                }
                                c.V0 = c.S2 & 2;
                                c.V0 = mem.ReadU32(c.S4 + 12);
                                if ((int)c.V0 < (int)0)
                                {
                                    c.V0 = c.A3 << 16;
                                }
                                else
                                {
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = ((int)c.V0 < 8) ? 1U : 0U;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = c.S6 & 3;
                                    }
                                    else
                                    {
                                        // Returns 4 when the low two bits of S6 are zero and 0
                                        // otherwise. The shifted +6 distance is subtracted from
                                        // both the record's +6 halfword and the halfword at
                                        // 0x80090000 + 29838, so a distance of 5 takes 120 to 115.
                                        c.V0 = c.S6 & 3;
                                        c.V0 = (c.V0 < 1) ? 1U : 0U;
                                        c.V0 = c.V0 << 2;
                                        c.A1 = 0x80090000; // lui $a1, $8009
                                        c.A1 = c.A1 + 29838;
                                        c.V1 = (uint)mem.ReadU16(c.S4 + 6);
                                        c.A2 = 0x80070000; // lui $a2, $8007
                                        c.A2 = c.A2 + 12064;
                                        c.V1 = c.V1 - c.A3;
                                        mem.WriteU16(c.S4 + 6, (ushort)c.V1);
                                        c.V1 = (uint)mem.ReadU16(c.A1);
                                        c.A0 = mem.ReadU32(c.A2);
                                        c.V1 = c.V1 - c.A3;
                                        c.A0 = c.A0 | 0x41;
                                        goto L5_Writeback;
                                    }
                                }
                            }
                            c.V0 = c.S2 & 2;
                        // The push that raises +6 by 2h minus the shifted distance needs flag bit
                        // 2 and T2 bit 1. When the word at +12 is positive it also needs flag bit
                        // 0x10, and it is made only when the amount is below 16.
                        L1_MidMerge:
                            if (c.V0 == 0)
                            {
                                c.V0 = c.T2 & 2;
                            }
                            else
                            {
                                c.V0 = c.T2 & 2;
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.T0 << 16;
                                    goto L2_After;
                                }
                                c.V0 = c.T0 << 16;
                                c.V0 = mem.ReadU32(c.S4 + 12);
                                if ((int)c.V0 <= (int)0)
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
                                        goto L2_After;
                                    }
                                    c.V0 = c.T0 << 16;
                                }
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = ((int)c.V0 < 16) ? 1U : 0U;
                                if (c.V0 == 0)
                                {
                                    // An amount of 16 or more replaces T0, so the zero and edge
                                    // tests after L2_After see that amount instead of the original
                                    // distance.
                                    c.T0 = c.A3;
                                }
                                else
                                {
                                    // Returns 2 when the low two bits of S6 are zero, else 0, and
                                    // ORs 0x42 into the word at 0x80070000 + 12064. For 2h = 20
                                    // and a shifted distance of 12, the push is 8.
                                    c.T0 = c.A3;
                                    c.V0 = c.S6 & 3;
                                    c.V0 = (c.V0 < 1) ? 1U : 0U;
                                    c.V0 = c.V0 << 1;
                                    c.A1 = 0x80090000; // lui $a1, $8009
                                    c.A1 = c.A1 + 29838;
                                    c.V1 = (uint)mem.ReadU16(c.S4 + 6);
                                    c.A2 = 0x80070000; // lui $a2, $8007
                                    c.A2 = c.A2 + 12064;
                                    c.V1 = c.A3 + c.V1;
                                    mem.WriteU16(c.S4 + 6, (ushort)c.V1);
                                    c.V1 = (uint)mem.ReadU16(c.A1);
                                    c.A0 = mem.ReadU32(c.A2);
                                    c.V1 = c.A3 + c.V1;
                                    c.A0 = c.A0 | 0x42;
                                    goto L5_Writeback;
                                }
                            }
                        }
                    }
                    c.V0 = c.T0 << 16;
                L2_After:
                    c.V1 = (uint)((int)c.V0 >> 16);
                    // A +2 push needs a nonzero shifted +6 value that differs from 2h, plus flag
                    // bit 1; otherwise 0 is returned.
                    if (c.V1 == 0)
                    {
                        c.V0 = c.S3 & 0xFFFF;
                        goto L6_ReturnZero;
                    }
                    c.V0 = c.S3 & 0xFFFF;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.S2 & 1;
                        goto L6_ReturnZero;
                    }
                    c.V0 = c.S2 & 1;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.T2 & 1;
                        goto L6_ReturnZero;
                    }
                    // T2 bit 0 picks the direction. When set, +2 increases by 2h minus the shifted
                    // distance (OR 0x48); when clear, it decreases by the shifted distance itself
                    // (OR 0x44).
                    c.V0 = c.T2 & 1;
                    if (c.V0 == 0)
                    {
                        c.A1 = c.S5 - c.S0;
                    }
                    else
                    {
                        c.A1 = c.S5 - c.S0;
                        // Flag bit 8 clamps the push: a sign-extended amount of 3 or more becomes
                        // 2, so 7 becomes 2 while 1 stays 1.
                        c.V0 = c.S2 & 8;
                        if (c.V0 == 0)
                        {
                            c.S0 = c.A1;
                        }
                        else
                        {
                            c.S0 = c.A1;
                            c.V0 = c.A1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = ((int)c.V0 < 3) ? 1U : 0U;
                            if (c.V0 != 0)
                            {
                                c.V0 = 1;
                                goto L3_HighDir;
                            }
                            c.V0 = 1;
                            c.S0 = 2;
                        }
                        c.V0 = 1;
                    L3_HighDir:
                        c.A1 = 0x80090000; // lui $a1, $8009
                        c.A1 = c.A1 + 29834;
                        c.V1 = (uint)mem.ReadU16(c.S4 + 2);
                        c.A2 = 0x80070000; // lui $a2, $8007
                        c.A2 = c.A2 + 12064;
                        c.V1 = c.S0 + c.V1;
                        mem.WriteU16(c.S4 + 2, (ushort)c.V1);
                        c.V1 = (uint)mem.ReadU16(c.A1);
                        c.A0 = mem.ReadU32(c.A2);
                        c.V1 = c.S0 + c.V1;
                        c.A0 = c.A0 | 0x48;
                        goto L5_Writeback;
                    }
                    c.V0 = c.S2 & 8;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0 << 16;
                    }
                    else
                    {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 3) ? 1U : 0U;
                        if (c.V0 != 0)
                        {
                            c.V0 = 1;
                            goto L4_LowDir;
                        }
                        c.V0 = 1;
                        c.S0 = 2;
                    }
                    c.V0 = 1;
                L4_LowDir:
                    c.A1 = 0x80090000; // lui $a1, $8009
                    c.A1 = c.A1 + 29834;
                    c.V1 = (uint)mem.ReadU16(c.S4 + 2);
                    c.A2 = 0x80070000; // lui $a2, $8007
                    c.A2 = c.A2 + 12064;
                    c.V1 = c.V1 - c.S0;
                    mem.WriteU16(c.S4 + 2, (ushort)c.V1);
                    c.V1 = (uint)mem.ReadU16(c.A1);
                    c.A0 = mem.ReadU32(c.A2);
                    c.V1 = c.V1 - c.S0;
                    c.A0 = c.A0 | 0x44;
                // Shared store for all four pushes: A1 holds the mirrored halfword's address and
                // V1 its new value, while A2 holds the flag word's address and A0 its new value.
                L5_Writeback:
                    mem.WriteU16(c.A1, (ushort)c.V1);
                    mem.WriteU32(c.A2, c.A0);
                    goto L7_SkipEpilogue;
                }
            }
        // Reached from a miss on the +2 overlap test and from each rejected +2 push.
        L6_ReturnZero:
            c.V0 = 0;
        // Restores RA and S0–S6 and frees the frame; V0 keeps whichever result was set.
        L7_SkipEpilogue:
            c.RA = mem.ReadU32(c.SP + 84);
            c.S6 = mem.ReadU32(c.SP + 80);
            c.S5 = mem.ReadU32(c.SP + 76);
            c.S4 = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
        }

        /// <summary>
        /// Calls PreventEntityFromRespawning_rare on the record in A0. If bit 1 of the byte at
        /// 0x80090000 + 31086 is clear, it then hands the record to 0x801A9F58; otherwise it
        /// rewrites the record in place from its +48 halfword.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReplaceBreakableWithItemDrop_rare(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // A 24-byte frame for RA and S0; S0 keeps the record pointer across the calls.
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            mem.WriteU32(c.SP + 20, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801AB364;
            PreventEntityFromRespawning_rare(c, m);
            c.V0 = 0x80090000; // lui $v0, $8009
            c.V0 = mem.ReadU8(c.V0 + 31086);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801AB384;
                Dispatcher.Call(c, m, 0x801A9F58);
                goto Epilogue2AB00;
            }
            // Only the low 12 bits of +48 are kept. Values 0..127 stay as they are, while 128 and
            // above lose 128: 0x8085 masks to 133 and stores 5 with +38 = 10, and 0x0042 stores 66
            // with +38 = 3.
            c.V0 = (uint)mem.ReadU16(c.S0 + 48);
            c.A0 = c.V0 & 0x0FFF;
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = (c.V1 < 128) ? 1U : 0U;
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S0 + 48, (ushort)c.V1);
            }
            else
            {
                // Below 128, +38 = 3, the word at +40 = 0x801B0000 - 18056, and the halfwords at
                // +80 and +82 are cleared.
                mem.WriteU16(c.S0 + 48, (ushort)c.V1);
                c.V0 = 3;
                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 0x801B0000; // lui $v0, $801b
                c.V0 = c.V0 - 18056;
                mem.WriteU32(c.S0 + 40, c.V0);
                mem.WriteU16(c.S0 + 82, (ushort)0);
                mem.WriteU16(c.S0 + 80, (ushort)0);
                goto L0_EndIf;
            }
            // The masked value written above is overwritten with the reduced one at L0_EndIf.
            c.V1 = c.A0 - 128;
            c.V0 = 10;
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 0x801B0000; // lui $v0, $801b
            c.V0 = c.V0 - 15476;
            mem.WriteU32(c.S0 + 40, c.V0);
        // Both setups finish alike: +48 gets V1, byte +109 gets 16, and halfword +44 is cleared.
        L0_EndIf:
            c.V0 = 16;
            mem.WriteU16(c.S0 + 48, (ushort)c.V1);
            mem.WriteU8(c.S0 + 109, (byte)c.V0);
            mem.WriteU16(c.S0 + 44, (ushort)0);
        // Both exits restore RA and S0 and free the frame.
        Epilogue2AB00:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Updates the record at the global pointer without a stack frame. While its word at +12 is
        /// non-negative, the word at +132 advances by the signed step at +136 and is copied to +8.
        /// The step reverses when +132 lands exactly on 65536 or -65536, and then +12 gains 8192
        /// while it is below 16384.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall_rare(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = 0x80070000; // lui $a0, $8007
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.V0 = mem.ReadU32(c.A0 + 12);
            if ((int)c.V0 >= (int)0)
            {
                // Example: with a step of 4096 and +132 at 61440, +132 reaches 65536, +8 becomes
                // 65536 and the step becomes -4096.
                c.V0 = (uint)(short)mem.ReadU16(c.A0 + 136);
                c.V1 = mem.ReadU32(c.A0 + 132);
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x00010000;
                mem.WriteU32(c.A0 + 132, c.V1);
                if (c.V1 == c.V0)
                {
                    mem.WriteU32(c.A0 + 8, c.V1);
                }
                else
                {
                    mem.WriteU32(c.A0 + 8, c.V1);
                    c.V0 = 0xFFFF0000;
                    if (c.V1 != c.V0)
                    {
                        goto L0_End2AD54_2;
                    }
                }
                c.V0 = (uint)mem.ReadU16(c.A0 + 136);
                // Negation works on the halfword, so a step of 0x1000 becomes 0xF000.
                c.V0 = 0 - c.V0;
                mem.WriteU16(c.A0 + 136, (ushort)c.V0);
            L0_End2AD54_2:
                c.A0 = 0x80070000; // lui $a0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432);
            }
            c.V1 = mem.ReadU32(c.A0 + 12);
            // The compare is signed: values below 16384, negatives included, gain 8192, so 12288
            // becomes 20480 and -8192 becomes 0. Values of 16384 and up are left alone, so 24575
            // is the most this step can produce.
            c.V0 = ((int)c.V1 < 16384) ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + 8192;
                return;
            }
            c.V0 = c.V1 + 8192;
            mem.WriteU32(c.A0 + 12, c.V0);
        }

        /// <summary>
        /// Probes the record's +2 position at +6 minus 7 and at +6 plus 7 through the function at
        /// 0x80040000 - 14404, testing result bits 0 and 2 (mask 5). The A0 argument decides what
        /// follows a clear second probe: nonzero runs MoveEntity_rare and then 0x801AA33C, and zero
        /// runs MoveEntity_rare and then PrizeDropFall_rare.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall2_rare(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V1 = 0x80070000; // lui $v1, $8007
            c.V1 = mem.ReadU32(c.V1 - 15432);
            // A 64-byte frame holds RA, S0 and the probe buffer at SP+16; S0 keeps the A0
            // argument.
            c.SP = c.SP - 64;
            mem.WriteU32(c.SP + 60, c.RA);
            mem.WriteU32(c.SP + 56, c.S0);
            // The first probe is made only while the word at +8 is negative, and a hit there
            // zeroes the word at +12.
            c.V0 = mem.ReadU32(c.V1 + 8);
            if ((int)c.V0 >= (int)0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16(c.V1 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.V1 + 6);
                c.V0 = 0x80040000; // lui $v0, $8004
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 - 7;
                c.RA = 0x801AB4D4;
                Dispatcher.Call(c, m, (uint)c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 == 0)
                {
                    c.A2 = c.SP + 16;
                    goto L0_StoreSpeedX;
                }
                c.A2 = c.SP + 16;
                c.V0 = 0x80070000; // lui $v0, $8007
                c.V0 = mem.ReadU32(c.V0 - 15432);
                mem.WriteU32(c.V0 + 12, 0);
            }
            c.A2 = c.SP + 16;
        L0_StoreSpeedX:
            c.V0 = 0x80070000; // lui $v0, $8007
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.V0 = 0x80040000; // lui $v0, $8004
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 7;
            c.RA = 0x801AB524;
            Dispatcher.Call(c, m, (uint)c.V0);
            // Only the low 16 bits of the A0 argument are tested.
            c.V0 = c.S0 & 0xFFFF;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 == 0)
                {
                    c.RA = 0x801AB54C;
                    MoveEntity_rare(c, m);
                    c.RA = 0x801AB554;
                    Dispatcher.Call(c, m, 0x801AA33C);
                }
                else
                {
                    // A hit with nonzero A0 zeroes +8 and +12. Then, if result bit 2 is set, 8192
                    // is added to the word at +4; otherwise the buffer halfword at SP+40 is added
                    // to the +6 halfword.
                    c.A0 = 0x80070000; // lui $a0, $8007
                    c.A0 = mem.ReadU32(c.A0 - 15432);
                    mem.WriteU32(c.A0 + 8, 0);
                    mem.WriteU32(c.A0 + 12, 0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 4;
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU32(c.A0 + 4);
                        c.V0 = c.V0 + 8192;
                        mem.WriteU32(c.A0 + 4, c.V0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A0 + 6);
                        c.V1 = (uint)mem.ReadU16(c.SP + 40);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.A0 + 6, (ushort)c.V0);
                    }
                }
            }
            else
            {
                // With A0 zero, a hit does nothing further, and a miss moves the record and runs
                // PrizeDropFall_rare on it.
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 == 0)
                {
                    c.RA = 0x801AB5CC;
                    MoveEntity_rare(c, m);
                    c.RA = 0x801AB5D4;
                    PrizeDropFall_rare(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
        }

        /// <summary>
        /// Adds a per-index signed byte from the table at 0x80180000 + 4880 to the counter at
        /// 0x80090000 + 31656 and caps it. The low 16 bits of A0 are the index; the record at the
        /// global pointer is then handed to 0x801A9F58.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeart_rare(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000; // lui $v0, $8004
            c.V0 = mem.ReadU32(c.V0 - 14372);
            mem.WriteU32(c.SP + 20, c.RA);
            // Calls the routine whose address is stored at 0x80040000 - 14372 with A0 = 1658; the
            // caller's A0 was saved in S0 just before.
            c.A0 = 1658;
            c.RA = 0x801AB608;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.A1 = 0x80090000; // lui $a1, $8009
            c.A1 = c.A1 + 31656;
            c.S0 = c.S0 & 0xFFFF;
            c.At = 0x80180000; // lui $at, $8018
            c.At = c.At + (c.S0);
            // Entries are signed bytes, so an entry of 0xFF subtracts 1.
            c.V0 = (uint)(sbyte)mem.ReadU8(c.At + 4880);
            c.V1 = mem.ReadU32(c.A1);
            c.A0 = 0x80090000; // lui $a0, $8009
            c.A0 = mem.ReadU32(c.A0 + 31660);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A1, c.V0);
            // The cap is a signed compare against the word at 0x80090000 + 31660: 95 plus 10 gives
            // 105, and with a cap of 99 the counter is stored as 99.
            c.V0 = ((int)c.A0 < (int)c.V0) ? 1U : 0U;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.A1, c.A0);
            }
            // The routine at 0x801A9F58 receives the record at the global pointer, not the
            // caller's A0.
            c.A0 = 0x80070000; // lui $a0, $8007
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.RA = 0x801AB654;
            Dispatcher.Call(c, m, 0x801A9F58);
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Adds a per-index word to the counter at 0x80090000 + 31728, capped at 999999, and runs
        /// and clears a pending call if one is set. It then shows text chosen by the same index
        /// through BottomCornerText_rare and hands the record at the global pointer to 0x801A9F58.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectGold_rare(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000; // lui $v0, $8004
            c.V0 = mem.ReadU32(c.V0 - 14372);
            // Same call as in CollectHeart_rare, through the word at 0x80040000 - 14372, but with
            // A0 = 1705.
            c.A0 = 1705;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            c.RA = 0x801AB68C;
            Dispatcher.Call(c, m, (uint)c.V0);
            // The table offset is A0 minus 2, masked to 16 bits and scaled by 4, so A0 = 2 selects
            // entry 0 and A0 = 5 selects byte offset 12. S1 keeps that offset for both word
            // tables.
            c.S0 = c.S0 - 2;
            c.A1 = 983040;
            c.A0 = 0x80090000; // lui $a0, $8009
            c.A0 = c.A0 + 31728;
            c.S0 = c.S0 & 0xFFFF;
            c.S1 = c.S0 << 2;
            c.V0 = mem.ReadU32(c.A0);
            c.At = 0x80180000; // lui $at, $8018
            c.At = c.At + (c.S1);
            c.V1 = mem.ReadU32(c.At + 4736);
            // 983040 ORed with 16959 is 0xF0000 | 0x423F = 999999, the cap applied below with a
            // signed compare.
            c.A1 = c.A1 | 16959;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A0, c.V0);
            c.V0 = ((int)c.A1 < (int)c.V0) ? 1U : 0U;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.A0, c.A1);
            }
            // A nonzero word at 0x80090000 + 29712 triggers a call through the word at 0x80040000
            // - 14412, with the word at +29716 as argument. The flag word is then zeroed, so the
            // call happens once.
            c.S0 = 0x80090000; // lui $s0, $8009
            c.S0 = c.S0 + 29712;
            c.V0 = mem.ReadU32(c.S0);
            if (c.V0 != 0)
            {
                c.A0 = 0x80090000; // lui $a0, $8009
                c.A0 = mem.ReadU32(c.A0 + 29716);
                c.V0 = 0x80040000; // lui $v0, $8004
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.RA = 0x801AB704;
                Dispatcher.Call(c, m, (uint)c.V0);
                mem.WriteU32(c.S0, 0);
            }
            // The text argument is the word at the same offset in the table at 0x80180000 + 4696,
            // passed with A1 = 1.
            c.At = 0x80180000; // lui $at, $8018
            c.At = c.At + (c.S1);
            c.A0 = mem.ReadU32(c.At + 4696);
            c.A1 = 1;
            c.RA = 0x801AB71C;
            BottomCornerText_rare(c, m);
            c.A0 = 0x80070000; // lui $a0, $8007
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.RA = 0x801AB72C;
            Dispatcher.Call(c, m, 0x801A9F58);
            // Restores RA, S1 and S0 and frees the 32-byte frame.
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
