/*
 * Entity routines that work on a shared CPU context and memory: arguments arrive in A0–A3, results
 * leave in V0, and S registers and RA are saved in a frame cut from SP and restored before return.
 * Entities are 188-byte records addressed by fixed offsets: +38 is an id that marks a slot
 * occupied, +44 a step counter, and the words at +8/+12 are added to the position words at +0/+4.
 * TT_001_ServantInit sets up one record, and TT_001_UpdateServantDefault drives it on each call
 * through a table of step handlers. Those handlers steer with UpdateEntityVelocityTowardsTarget,
 * pick targets with FindValidTarget_tt_001 and CheckEntityValid_tt_001, spawn helper records, and
 * run ProcessEvent_tt_001. Globals near 0x80170000 carry results and counters from one call to the
 * next.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    /// <summary>
    /// Every method takes the context and memory, casts the memory to PSMemory, and exchanges data
    /// only through registers and memory; each loop calls Interrupts.Poll once per pass.
    /// </summary>
    public static class SoTN_tt_001
    {
        /// <summary>
        /// Installs the animation pointer in A1 as the word at A0+76 and restarts playback by
        /// zeroing the index halfword at +80 and the timer halfword at +82, which
        /// ServantUpdateAnim_tt_001 reads. Passing the pointer that is already installed leaves
        /// both halfwords alone, so calling this on every update with the same animation does not
        /// restart it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void SetEntityAnimation_tt_001(CpuContext c, IMemory m)
        {
            // Offsets added to A0 address fields of the record passed in; nothing else is read.
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU32(c.A0 + 76);
            if (c.V0 != c.A1)
            {
                mem.WriteU32(c.A0 + 76, c.A1);
                mem.WriteU16(c.A0 + 80, 0);
                mem.WriteU16(c.A0 + 82, 0);
            }
        }

        /// <summary>
        /// Steers the record whose pointer is stored in the global word at 0x80070000-15432 toward
        /// the point (A1, A2); the caller's A0 is overwritten by that pointer. It turns the heading
        /// at +130 by at most the step at +132, sets the words at +8 and +12 from the new heading
        /// and the distance, enforces a minimum magnitude on each, and returns the integer distance
        /// in V0. Intermediate results are also left in globals at 0x80170000+13744..13760 for
        /// later reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void UpdateEntityVelocityTowardsTarget(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Opens a 32-byte frame holding S0, S1 and RA; S0 and S1 then keep the target
            // coordinates unchanged across the three calls below.
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            // The low 16 bits of each target coordinate are sign-extended, so 0xFFF0 becomes -16,
            // before they are passed to the angle routine.
            c.A1 = c.S0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.S1 << 16;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            mem.WriteU32(c.SP + 24, c.RA);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x80170FB8;
            // V0 comes back as a 12-bit angle from the record to the target and is kept at
            // 0x80170000+13752.
            CalculateAngleToEntity_tt_001(c, m);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.A0 = c.V0 << 16;
            // StepAngleTowards_tt_001 receives the target angle in A0, the current heading from
            // +130 in A1 and the largest allowed turn from +132 in A2.
            c.A1 = (uint)(short)mem.ReadU16(c.V1 + 130);
            c.A2 = (uint)(short)mem.ReadU16(c.V1 + 132);
            c.At = 0x80170000;
            mem.WriteU16(c.At + 13752, (ushort)c.V0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x80170FDC;
            StepAngleTowards_tt_001(c, m);
            c.A3 = 0x80070000;
            c.A3 = mem.ReadU32(c.A3 - 15432);
            // Differences between the target and the record's halfwords at +2 and +6 are squared
            // as signed 32-bit products through HI/LO, and only the low word is kept.
            c.A2 = mem.ReadU16(c.A3 + 2);
            c.A2 = c.S0 - c.A2;
            c.V1 = c.A2 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            long mul_0 = (long)(int)c.V1 * (long)(int)c.V1;
            c.LO = (uint)mul_0;
            c.HI = (uint)(mul_0 >> 32);
            c.A1 = mem.ReadU16(c.A3 + 6);
            c.A1 = c.S1 - c.A1;
            c.A0 = c.LO;
            c.V1 = c.A1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            long mul_1 = (long)(int)c.V1 * (long)(int)c.V1;
            c.LO = (uint)mul_1;
            c.HI = (uint)(mul_1 >> 32);
            c.At = 0x80170000;
            mem.WriteU16(c.At + 13756, (ushort)c.V0);
            // The stepped heading goes both to the global at +13756 and back to +130, so the next
            // call turns from it.
            mem.WriteU16(c.A3 + 130, (ushort)c.V0);
            c.At = 0x80170000;
            mem.WriteU16(c.At + 13744, (ushort)c.A2);
            c.At = 0x80170000;
            mem.WriteU16(c.At + 13748, (ushort)c.A1);
            c.V0 = c.LO;
            c.A0 = c.A0 + c.V0;
            // The sum of squares is shifted left 12 before SquareRoot12 and the result shifted
            // right 12, giving an integer distance. The shift keeps every bit only while the sum
            // is below 2^20. For dx 3 and dy 4 the argument is 25<<12 = 102400.
            c.A0 = c.A0 << 12;
            c.RA = 0x80171048;
            SoTN_main.SquareRoot12(c, m);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.At = 0x80170000;
            mem.WriteU16(c.At + 13760, (ushort)c.V0);
            // The step at +44 selects the scaling of the rcos/rsin times distance products: step 2
            // doubles them, step 3 multiplies them by 8, and any other step shifts them right by 2
            // arithmetically. A product of 1000 becomes 2000, 8000 or 250.
            c.V1 = mem.ReadU16(c.V1 + 44);
            c.V0 = 2;
            if (c.V1 != c.V0)
            {
                c.V0 = 3;
                if (c.V1 != c.V0)
                {
                    goto L0;
                }
            }
            else
            {
                // Step 2: the X product is stored at +8 here, while the Y product is finished and
                // stored at L1.
                c.A0 = 0x80170000;
                c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13756);
                c.RA = 0x80171090;
                SoTN_main.rcos(c, m);
                c.V1 = 0x80170000;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13760);
                long mul_2 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_2;
                c.HI = (uint)(mul_2 >> 32);
                c.A0 = 0x80170000;
                c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13756);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 - 15432);
                c.V0 = c.LO;
                c.V0 = c.V0 << 1;
                mem.WriteU32(c.V1 + 8, c.V0);
                c.RA = 0x801710C0;
                SoTN_main.rsin(c, m);
                c.V1 = 0x80170000;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13760);
                long mul_3 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_3;
                c.HI = (uint)(mul_3 >> 32);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 - 15432);
                c.V0 = c.LO;
                c.V0 = c.V0 << 1;
                goto L1;
            }
            // Reached only when the step is 3; it is the same sequence with a shift left of 3.
            c.A0 = 0x80170000;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13756);
            c.RA = 0x801710F4;
            SoTN_main.rcos(c, m);
            c.V1 = 0x80170000;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13760);
            long mul_4 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mul_4;
            c.HI = (uint)(mul_4 >> 32);
            c.A0 = 0x80170000;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13756);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = c.LO;
            c.V0 = c.V0 << 3;
            mem.WriteU32(c.V1 + 8, c.V0);
            c.RA = 0x80171124;
            SoTN_main.rsin(c, m);
            c.V1 = 0x80170000;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13760);
            long mul_5 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mul_5;
            c.HI = (uint)(mul_5 >> 32);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = c.LO;
            c.V0 = c.V0 << 3;
            goto L1;
        // Every step other than 2 and 3 lands here and scales down instead of up.
        L0:;
            c.A0 = 0x80170000;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13756);
            c.RA = 0x80171158;
            SoTN_main.rcos(c, m);
            c.V1 = 0x80170000;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13760);
            long mul_6 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mul_6;
            c.HI = (uint)(mul_6 >> 32);
            c.A0 = 0x80170000;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13756);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 2);
            mem.WriteU32(c.V1 + 8, c.V0);
            c.RA = 0x80171188;
            SoTN_main.rsin(c, m);
            c.V1 = 0x80170000;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13760);
            long mul_7 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mul_7;
            c.HI = (uint)(mul_7 >> 32);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 2);
        L1:;
            // The Y product is negated before it is stored at +12, so a positive rsin result gives
            // a negative +12.
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.V1 + 12, c.V0);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.A0 = mem.ReadU32(c.V1 + 8);
            // Minimum magnitude for +8: values 1..16383 become 0x4000 and values -16383..-1 become
            // -0x4000, tested through unsigned compares of value-1 and value+16383. Zero and
            // magnitudes of 16384 or more are kept as they are. For example 0x1000 becomes 0x4000
            // while 0 stays 0.
            c.V0 = c.A0 - 1;
            c.V0 = (uint)(c.V0 < 16383 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0x4000;
            }
            else
            {
                c.V0 = 0x4000;
                c.V0 = c.A0 + 16383;
                c.V0 = (uint)(c.V0 < 16383 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0xFFFFC000;
                    goto L2;
                }
                c.V0 = 0xFFFFC000;
            }
            mem.WriteU32(c.V1 + 8, c.V0);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
        L2:;
            // The same minimum-magnitude rule is applied to +12.
            c.A0 = mem.ReadU32(c.V1 + 12);
            c.V0 = c.A0 - 1;
            c.V0 = (uint)(c.V0 < 16383 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0x4000;
            }
            else
            {
                c.V0 = 0x4000;
                c.V0 = c.A0 + 16383;
                c.V0 = (uint)(c.V0 < 16383 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0xFFFFC000;
                    goto L3;
                }
                c.V0 = 0xFFFFC000;
            }
            mem.WriteU32(c.V1 + 12, c.V0);
        L3:;
            c.V0 = 0x80170000;
            // When the distance is 257 or more, the heading-based result is replaced: +8 and +12
            // become dx<<14 and dy<<14, which is dx/4 and dy/4 in units of 0x10000. For example dx
            // 300 gives 0x4B0000.
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13760);
            c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 15432);
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 2);
                c.A0 = (uint)(short)mem.ReadU16(c.V0 + 6);
                c.V1 = c.S0 - c.V1;
                c.V1 = c.V1 << 14;
                c.A0 = c.S1 - c.A0;
                c.A0 = c.A0 << 14;
                mem.WriteU32(c.V0 + 8, c.V1);
                mem.WriteU32(c.V0 + 12, c.A0);
            }
            c.V0 = 0x80170000;
            // V0 returns the distance, reloaded as a signed halfword from 0x80170000+13760.
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13760);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Scans the 128 records that start at 0x80070000+25304 for one that the record in A0 can
        /// target. A candidate must be occupied (+38), have +60 nonzero and flag 0x200000 of +52
        /// clear, lie within x -16..272 and y 0..240, be within 48 of A0 on both axes and on the
        /// side chosen by A0's +20, and have +62 below 28672. The first candidate without flag
        /// 0x80000 in +52 is given that flag and returned in V0. If every candidate already has it,
        /// one is picked round-robin from a cursor at 0x80170000+14368. With no candidate, V0 is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void FindValidTarget_tt_001(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // T3 counts candidates, T0 is the record index, and T1 is the record base. A1 points
            // at +52 of the record, so negative offsets reach earlier fields. T2 walks a 128-word
            // mark table at 0x80170000+13764.
            c.T3 = 0;
            c.T1 = 0x80070000;
            c.T1 = c.T1 + 25304;
            c.T0 = 0;
            c.T4 = 0x80000;
            c.A1 = c.T1 + 52;
            c.T2 = 0x80170000;
            c.T2 = c.T2 + 13764;
        L0:;
            Interrupts.Poll(c, m);
            // Each slot's mark is cleared before its record is tested, so the marks only describe
            // the current call.
            mem.WriteU32(c.T2 + 0, 0);
            c.V0 = mem.ReadU16(c.A1 - 14);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.A1 + 8);
                if (c.V0 == 0)
                {
                    c.V1 = 0x200000;
                }
                else
                {
                    c.V1 = 0x200000;
                    c.V0 = mem.ReadU32(c.A1 + 0);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 == 0)
                    {
                        // The signed halfword at +2 must be at least -16 and below 273; -16 passes
                        // and 273 fails.
                        c.A2 = (uint)(short)mem.ReadU16(c.A1 - 50);
                        c.V0 = (uint)((int)c.A2 < -16 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)((int)c.A2 < 273 ? 1 : 0);
                        }
                        else
                        {
                            c.V0 = (uint)((int)c.A2 < 273 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                // The signed halfword at +6 must be in 0..240.
                                c.A3 = (uint)(short)mem.ReadU16(c.A1 - 46);
                                c.V0 = (uint)((int)c.A3 < 241 ? 1 : 0);
                                if (c.V0 != 0 && (int)c.A3 >= 0)
                                {
                                    c.V0 = mem.ReadU16(c.A1 + 8);
                                    // Records with bit 0x8 of +60 also need a nonzero word from a
                                    // table with a 12-byte stride. The word at 0x80170000+14352 is
                                    // divided by 10 (multiply by 0x66666667, keep HI>>2, subtract
                                    // the sign bit), and the quotient times 12 indexes from
                                    // 0x80170510. A value of 37 gives quotient 3 and reads
                                    // 0x80170534; zero there skips the record.
                                    c.V0 = c.V0 & 8;
                                    if (c.V0 == 0)
                                    {
                                        c.V1 = 0x66660000;
                                    }
                                    else
                                    {
                                        c.V1 = 0x66660000;
                                        c.V0 = 0x80170000;
                                        c.V0 = mem.ReadU32(c.V0 + 14352);
                                        c.V1 = c.V1 | 0x6667;
                                        long mul_8 = (long)(int)c.V0 * (long)(int)c.V1;
                                        c.LO = (uint)mul_8;
                                        c.HI = (uint)(mul_8 >> 32);
                                        c.V0 = (uint)((int)c.V0 >> 31);
                                        c.V1 = c.HI;
                                        c.V1 = (uint)((int)c.V1 >> 2);
                                        c.V1 = c.V1 - c.V0;
                                        c.V0 = c.V1 << 1;
                                        c.V0 = c.V0 + c.V1;
                                        c.V0 = c.V0 << 2;
                                        c.At = 0x80170000;
                                        c.At = c.At + c.V0;
                                        c.V0 = mem.ReadU32(c.At + 0x510);
                                        if (c.V0 == 0)
                                        {
                                            goto L1;
                                        }
                                    }
                                    // The absolute difference from A0's +2 and +6 must be under 49
                                    // on each axis, so a gap of 48 passes.
                                    c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2);
                                    c.V0 = c.V1 - c.A2;
                                    if ((int)c.V0 < 0)
                                    {
                                        c.V0 = 0 - c.V0;
                                    }
                                    c.V0 = (uint)((int)c.V0 < 49 ? 1 : 0);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6);
                                        c.V0 = c.V0 - c.A3;
                                        if ((int)c.V0 < 0)
                                        {
                                            c.V0 = 0 - c.V0;
                                        }
                                        c.V0 = (uint)((int)c.V0 < 49 ? 1 : 0);
                                        if (c.V0 != 0)
                                        {
                                            // Side test: when A0's +20 is nonzero, the candidate's
                                            // x must not be less than A0's x; when it is zero, the
                                            // candidate's x must not be greater. Equal x passes in
                                            // both cases.
                                            c.V0 = mem.ReadU16(c.A0 + 20);
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = (uint)((int)c.A2 < (int)c.V1 ? 1 : 0);
                                            }
                                            else
                                            {
                                                c.V0 = (uint)((int)c.A2 < (int)c.V1 ? 1 : 0);
                                                c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                                            }
                                            if (c.V0 == 0)
                                            {
                                                // The candidate's +62, read signed, must be below
                                                // 28672.
                                                c.V0 = (uint)(short)mem.ReadU16(c.A1 + 10);
                                                c.V0 = (uint)((int)c.V0 < 28672 ? 1 : 0);
                                                if (c.V0 != 0)
                                                {
                                                    // Candidates that already carry 0x80000 are only
                                                    // counted and marked in the table. The first one
                                                    // without it gets the flag and is returned at once,
                                                    // so each call hands out a record not yet handed out
                                                    // while any remain.
                                                    c.V1 = mem.ReadU32(c.A1 + 0);
                                                    c.V0 = c.V1 & c.T4;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.T3 = c.T3 + 1;
                                                    }
                                                    else
                                                    {
                                                        c.T3 = c.T3 + 1;
                                                        c.V0 = c.V1 | c.T4;
                                                        mem.WriteU32(c.A1 + 0, c.V0);
                                                        c.V0 = c.T1;
                                                        return;
                                                    }
                                                    c.V0 = 1;
                                                    mem.WriteU32(c.T2 + 0, c.V0);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        L1:;
            // Moves on to the next mark word, the next index and the next 188-byte record.
            c.T2 = c.T2 + 4;
            c.T0 = c.T0 + 1;
            c.A1 = c.A1 + 188;
            c.V0 = (uint)((int)c.T0 < 128 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L2_end;
            }
            c.T1 = c.T1 + 188;
            goto L0;
            L2_end:;
            c.T1 = c.T1 + 188;
            // All candidates were already flagged. The cursor is reduced modulo 128 by a signed
            // divide by 128 (adding 127 when negative), so 130 becomes 2.
            if (c.T3 != 0)
            {
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 14368);
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 127;
                }
                c.A0 = (uint)((int)c.V0 >> 7);
                c.V0 = c.A0 << 7;
                c.A0 = c.V1 - c.V0;
                c.T0 = 0;
                c.A1 = 0x80170000;
                c.A1 = c.A1 + 13764;
                c.A2 = 0x80070000;
                c.A2 = c.A2 + 25304;
                c.V0 = c.A0 << 2;
            // Probes up to 128 slots, starting at the cursor and wrapping after 127. The first
            // marked slot gives the record at base + index*188, built as ((index*3)<<4 -
            // index)<<2, and the cursor becomes (index+1) mod 128. With cursor 2 and slot 5
            // marked, record 5 is returned and the cursor becomes 6.
            L3:;
                Interrupts.Poll(c, m);
                c.V0 = c.V0 + c.A1;
                c.V0 = mem.ReadU32(c.V0 + 0);
                if (c.V0 == 0)
                {
                    c.V1 = c.A0 + 1;
                }
                else
                {
                    c.V1 = c.A0 + 1;
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.A0;
                    c.V0 = c.V0 << 2;
                    c.T1 = c.V0 + c.A2;
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = c.V1;
                    }
                    else
                    {
                        c.V0 = c.V1;
                        c.V0 = c.A0 + 0x80;
                    }
                    c.V0 = (uint)((int)c.V0 >> 7);
                    c.V0 = c.V0 << 7;
                    c.V0 = c.V1 - c.V0;
                    c.At = 0x80170000;
                    mem.WriteU32(c.At + 14368, c.V0);
                    c.V0 = c.T1;
                    return;
                }
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.A0 + 0x80;
                }
                c.A0 = (uint)((int)c.V0 >> 7);
                c.V0 = c.A0 << 7;
                c.A0 = c.V1 - c.V0;
                c.T0 = c.T0 + 1;
                c.V0 = (uint)((int)c.T0 < 128 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L3_end;
                }
                c.V0 = c.A0 << 2;
                goto L3;
            L3_end:;
                c.V0 = c.A0 << 2;
            }
            // Reached when no candidate was counted or no marked slot was found; V0 of 0 means no
            // target.
            c.V0 = 0;
        }

        /// <summary>
        /// Returns 1 in V0 when the record at A0 has +60 nonzero, its signed x at +2 in -16..272,
        /// its signed y at +6 in 0..240, and its signed +62 in 1..28671; every other case returns
        /// 0. Unlike FindValidTarget_tt_001, it does not test +38 or the +52 flags, and it requires
        /// +62 to be positive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void CheckEntityValid_tt_001(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU16(c.A0 + 60);
            if (c.V0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2);
            c.V0 = (uint)((int)c.V1 < -16 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V0 = (uint)((int)c.V1 < 273 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6);
            c.V0 = (uint)((int)c.V1 < 241 ? 1 : 0);
            if (c.V0 != 0)
            {
                if ((int)c.V1 < 0)
                {
                    c.V0 = 0;
                    return;
                }
                c.V0 = 0;
                // A +62 of 28672 or more fails, and so does 0 or below, through the final compare
                // with 0.
                c.A0 = (uint)(short)mem.ReadU16(c.A0 + 62);
                c.V0 = (uint)((int)c.A0 < 28672 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(0 < (int)c.A0 ? 1 : 0);
                    return;
                }
                c.V0 = (uint)(0 < (int)c.A0 ? 1 : 0);
            }
            c.V0 = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void unused_1560_tt_001(CpuContext c, IMemory m)
        {
        }

        /// <summary>
        /// Finds the first of three 188-byte slots from 0x80070000+14212 whose id at +38 is zero,
        /// clears it, and fills it from the parent in A0. The id is 0xDB when A1 is nonzero and
        /// 0xDA when it is zero; +36 and +20 are copied, +52 is set to 0x4000000, the position
        /// words at +0 and +4 are copied, and the parent pointer goes to +140. Returns the slot in
        /// V0, or 0 when all three slots are occupied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void CreateChildEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            c.V1 = 0;
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 14212;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
        L0:;
            Interrupts.Poll(c, m);
            // S0 holds the slot under test, and V1 counts the slots examined.
            c.S0 = c.A0;
            c.V0 = mem.ReadU16(c.S0 + 38);
            if (c.V0 == 0)
            {
                c.V1 = c.V1 + 1;
                goto L0_end_0;
            }
            c.V1 = c.V1 + 1;
            // After the third occupied slot the loop exits with V0 already 0 from this comparison,
            // and that is the failure result.
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L0_end;
            }
            c.A0 = c.S0 + 188;
            goto L0;
        L0_end:;
            c.A0 = c.S0 + 188;
            goto L1;
        L0_end_0:;
            // The slot is cleared before any field is written, because DestroyEntity_tt_001 zeroes
            // all 188 bytes and would wipe earlier writes.
            c.A0 = c.S0;
            c.RA = 0x801715C0;
            DestroyEntity_tt_001(c, m);
            if (c.S2 != 0)
            {
                c.V0 = 0xDB;
            }
            else
            {
                c.V0 = 0xDB;
                c.V0 = 0xDA;
            }
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 36);
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 20);
            c.V0 = 0x4000000;
            mem.WriteU32(c.S0 + 52, c.V0);
            mem.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S1 + 0);
            mem.WriteU32(c.S0 + 0, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 4);
            mem.WriteU32(c.S0 + 140, c.S1);
            mem.WriteU32(c.S0 + 4, c.V0);
            c.V0 = c.S0;
        L1:;
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Sets up the record at 0x80070000+14024 unless the mode in A0 is 3, which returns with
        /// nothing changed. It copies two halfword tables into memory at 0x80070000-3124 and -3028
        /// and passes the first to LoadImage. It then clears the record and copies position, +36
        /// and facing from the record at 0x80070000+13272, four records earlier. It places the
        /// record according to the mode and flags, calls the pointer at 0x80040000-14220, and
        /// clears the word at 0x80170000+14364.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void TT_001_ServantInit(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 40;
            mem.WriteU32(c.SP + 28, c.S1);
            c.S1 = c.A0;
            c.V0 = 3;
            mem.WriteU32(c.SP + 32, c.RA);
            if (c.S1 == c.V0)
            {
                mem.WriteU32(c.SP + 24, c.S0);
            }
            else
            {
                mem.WriteU32(c.SP + 24, c.S0);
                // First table: 256 halfwords from 0x80170000+1096. Each entry whose index is not a
                // multiple of 16 is written a second time with bit 0x8000 set, so indices 0, 16,
                // 32 and so on keep the source value and the rest gain 0x8000.
                c.A0 = 0x80070000;
                c.A0 = c.A0 - 3124;
                c.A2 = 0x80170000;
                c.A2 = c.A2 + 1096;
                c.V1 = 0;
            L0:;
                Interrupts.Poll(c, m);
                c.A1 = mem.ReadU16(c.A2 + 0);
                c.A2 = c.A2 + 2;
                c.V0 = c.V1 & 0xF;
                if (c.V0 == 0)
                {
                    mem.WriteU16(c.A0, (ushort)c.A1);
                }
                else
                {
                    mem.WriteU16(c.A0, (ushort)c.A1);
                    c.V0 = c.A1 | 0x8000;
                    mem.WriteU16(c.A0, (ushort)c.V0);
                }
                c.V1 = c.V1 + 1;
                c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L0_end;
                }
                c.A0 = c.A0 + 2;
                goto L0;
            L0_end:;
                c.A0 = c.A0 + 2;
                // Second table: 32 halfwords from 0x80170000+1408, copied unchanged to
                // 0x80070000-3028.
                c.A0 = 0x80070000;
                c.A0 = c.A0 - 3028;
                c.A2 = 0x80170000;
                c.A2 = c.A2 + 1408;
                c.V1 = 0;
            L1:;
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 0);
                c.A2 = c.A2 + 2;
                c.V1 = c.V1 + 1;
                mem.WriteU16(c.A0, (ushort)c.V0);
                c.V0 = (uint)((int)c.V1 < 32 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L1_end;
                }
                c.A0 = c.A0 + 2;
                goto L1;
            L1_end:;
                c.A0 = c.A0 + 2;
                // LoadImage gets A0 pointing at the halfwords 0, 0xF4, 0x100 and 1 at SP+16, +18,
                // +20 and +22, and A1 pointing at the 256-entry table built above.
                c.A0 = c.SP + 16;
                c.A1 = 0x80070000;
                c.A1 = c.A1 - 3124;
                c.V0 = 0x100;
                mem.WriteU16(c.SP + 20, (ushort)c.V0);
                c.V0 = 1;
                mem.WriteU16(c.SP + 22, (ushort)c.V0);
                c.V0 = 0xF4;
                mem.WriteU16(c.SP + 16, (ushort)0);
                mem.WriteU16(c.SP + 18, (ushort)c.V0);
                c.RA = 0x801716DC;
                SoTN_main.LoadImage(c, m);
                c.S0 = 0x80070000;
                c.S0 = c.S0 + 14024;
                c.A0 = c.S0;
                // Stores 0x80170000+64 into +80 of the structure whose address is held at
                // 0x80040000-14456.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14456);
                c.V1 = 0x80170000;
                c.V1 = c.V1 + 64;
                mem.WriteU32(c.V0 + 80, c.V1);
                // The record is zeroed first, so every field not set below starts at 0.
                c.RA = 0x80171700;
                DestroyEntity_tt_001(c, m);
                // Field writes use absolute addresses: 14114 is +90, 14046 is +22, 14108 is +84
                // (only 0x8014, the low half of 0xFFFF8014, is stored), 14062 is +38 set to id
                // 0xD1, 14072 is +48, 14060 is +36, 14044 is +20 and 14028 is +4.
                c.V0 = 0x6C;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 14114, (ushort)c.V0);
                c.V0 = 0x140;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 14046, (ushort)c.V0);
                c.V0 = 0xFFFF8014;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 14108, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 13308);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 13292);
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 + 13272);
                c.A1 = 0xD1;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 14062, (ushort)c.A1);
                c.At = 0x80070000;
                mem.WriteU16(c.At + 14072, (ushort)0);
                // +36 becomes the reference record's +36 minus 2, and +20 becomes (reference +20 +
                // 1) & 1, so a reference value of 0 gives 1 and 1 gives 0.
                c.V0 = c.V0 - 2;
                c.V1 = c.V1 + 1;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 14060, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 13276);
                c.V1 = c.V1 & 1;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 14044, (ushort)c.V1);
                mem.WriteU32(c.S0 + 0, c.A0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 14028, c.V0);
                c.V0 = 1;
                // Mode 1 places the record at the fixed words 0x800000 and 0xFFE00000 and skips
                // the flag-dependent placement.
                if (c.S1 != c.V0)
                {
                    c.V0 = 0x800000;
                    goto L2;
                }
                c.V0 = 0x800000;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 14062, (ushort)c.A1);
                mem.WriteU32(c.S0 + 0, c.V0);
                c.V0 = 0xFFE00000;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 14028, c.V0);
                c.A0 = c.S0;
                goto L3;
            L2:;
                // Other modes: when bit 0x20 of the halfword at 0x80040000-14584 is set,
                // ServantUnk0_tt_001 picks the x word (0xC00000 for a nonzero result, 0x400000 for
                // zero) and the y word is 0xA00000.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU16(c.V0 - 14584);
                c.At = 0x80070000;
                mem.WriteU16(c.At + 14062, (ushort)c.A1);
                c.V0 = c.V0 & 0x20;
                if (c.V0 != 0)
                {
                    c.RA = 0x801717D0;
                    ServantUnk0_tt_001(c, m);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0xC00000;
                    }
                    else
                    {
                        c.V0 = 0x400000;
                    }
                    mem.WriteU32(c.S0 + 0, c.V0);
                    c.V0 = 0xA00000;
                }
                else
                {
                    // Otherwise x is the reference x word plus 0x120000 when the reference +20 is
                    // nonzero, or minus 0x120000 when it is zero, and y is the reference y word
                    // minus 0x200000. 0x120000 is 0x12 in the upper half, the same 0x12 that
                    // TT_001_UpdateServantDefault adds to the reference halfword at +2.
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 13292);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x120000;
                    }
                    else
                    {
                        c.V0 = 0x120000;
                        c.V0 = 0xFFEE0000;
                    }
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU32(c.S0 + 0, c.V0);
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 + 13276);
                    c.V1 = 0xFFE00000;
                    c.V0 = c.V0 + c.V1;
                }
                mem.WriteU32(c.S0 + 4, c.V0);
                c.A0 = c.S0;
            L3:;
                // Both placement paths end here with A0 as the record. The pointer at
                // 0x80040000-14220 is called with A1 0, A2 0 and A3 0x80170000+14352, the same
                // call TT_001_UpdateServantDefault makes on each update, and the flag word at
                // 0x80170000+14364 is cleared.
                c.A1 = 0;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14220);
                c.A3 = 0x80170000;
                c.A3 = c.A3 + 14352;
                c.A2 = 0;
                c.RA = 0x80171844;
                Dispatcher.Call(c, m, c.V0);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14364, 0);
            }
            c.RA = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Per-call update for the record in A0. After the shared call through 0x80040000-14220, it
        /// refreshes a target point (x at 0x80170000+14276, y at +14280) from either
        /// ServantUnk0_tt_001 or the reference record at 0x80070000+13272, and advances a phase at
        /// +128. It then runs the handler chosen by the step at +44 from a table at
        /// 0x80170000+3836. Handlers that do not return early reach L24, which swings +136, runs
        /// ProcessEvent_tt_001 and makes two more calls by address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void TT_001_UpdateServantDefault(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A1 = 0;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14220);
            c.A3 = 0x80170000;
            c.A3 = c.A3 + 14352;
            mem.WriteU32(c.SP + 20, c.RA);
            c.A2 = 0;
            c.RA = 0x80171890;
            Dispatcher.Call(c, m, c.V0);
            // A nonzero word at 0x80170000+14364, set by TT_001_DestroyServantEntity, makes +36
            // follow the reference record's +36 minus 2 again.
            c.V0 = 0x80170000;
            c.V0 = mem.ReadU32(c.V0 + 14364);
            if (c.V0 != 0)
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 13308);
                c.V0 = c.V0 - 2;
                mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            // Bytes +70 and +71 are zeroed on every call; the L7 handler can set both to 8 later
            // in the same call.
            c.V0 = mem.ReadU16(c.S0 + 44);
            mem.WriteU8(c.S0 + 70, (byte)0);
            // The target words at 0x80170000+14296 and +14300 are recomputed only while the step
            // is 0 or 1; later steps keep the last values.
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                mem.WriteU8(c.S0 + 71, (byte)0);
            }
            else
            {
                mem.WriteU8(c.S0 + 71, (byte)0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU16(c.V0 - 14584);
                c.V0 = c.V0 & 0x20;
                if (c.V0 != 0)
                {
                    c.RA = 0x801718EC;
                    ServantUnk0_tt_001(c, m);
                    // Result of ServantUnk0_tt_001: 1 gives x 0xC0, 0 gives x 0x40, and 2 gives
                    // 0x40 when the record's x at +2 is below 129 and 0xC0 otherwise. Any other
                    // value leaves x unchanged. y is 0xA0 in each case.
                    c.V1 = c.V0;
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            if (c.V1 == 0)
                            {
                                c.V0 = 0x40;
                                goto L0;
                            }
                            c.V0 = 0x40;
                            c.V0 = 0xA0;
                            goto L2;
                        }
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 0xA0;
                            goto L1;
                        }
                        c.V0 = 0xA0;
                        goto L2;
                    L0:;
                        c.At = 0x80170000;
                        mem.WriteU32(c.At + 14296, c.V0);
                        c.V0 = 0xA0;
                        goto L2;
                    }
                    c.V0 = 0xC0;
                    c.At = 0x80170000;
                    mem.WriteU32(c.At + 14296, c.V0);
                    c.V0 = 0xA0;
                    goto L2;
                L1:;
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V1 = 0x40;
                    }
                    else
                    {
                        c.V1 = 0x40;
                        c.V1 = 0xC0;
                    }
                    c.At = 0x80170000;
                    mem.WriteU32(c.At + 14296, c.V1);
                    c.V0 = 0xA0;
                }
                else
                {
                    // Without bit 0x20, x is the reference record's signed x halfword plus 0x12
                    // when its +20 is nonzero, or minus 0x12 when it is zero, and y is its y
                    // halfword minus 0x20.
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 13292);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x80070000;
                        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
                        c.V0 = c.V0 + 0x12;
                    }
                    else
                    {
                        c.V0 = 0x80070000;
                        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
                        c.V0 = c.V0 - 0x12;
                    }
                    c.At = 0x80170000;
                    mem.WriteU32(c.At + 14296, c.V0);
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
                    c.V0 = c.V0 - 0x20;
                }
            L2:;
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14300, c.V0);
            }
            c.V0 = 0x80170000;
            // Only the low halfword of the x target word is copied to 0x80170000+14276.
            c.V0 = mem.ReadU16(c.V0 + 14296);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 128);
            c.At = 0x80170000;
            mem.WriteU16(c.At + 14276, (ushort)c.V0);
            c.RA = 0x801719E4;
            // The y target at +14280 is the stored y plus rsin(+128) shifted right 10. The phase
            // at +128 then advances by 0x20 and wraps at 0x1000, so it repeats every 128 calls.
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 10);
            c.V1 = 0x80170000;
            c.V1 = mem.ReadU16(c.V1 + 14300);
            c.A0 = mem.ReadU16(c.S0 + 128);
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 + 0x20;
            c.At = 0x80170000;
            mem.WriteU16(c.At + 14280, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.A0 = c.A0 & 0xFFF;
            // Steps 0..6 read a 4-byte entry from the table at 0x80170000+3836, and the entry is
            // matched against the handler addresses below. Any other value is called through
            // Dispatcher, and the method returns without the L24 tail. Steps of 7 or more go
            // straight to L24.
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S0 + 128, (ushort)c.A0);
            }
            else
            {
                mem.WriteU16(c.S0 + 128, (ushort)c.A0);
                c.V0 = c.V1 << 2;
                c.At = 0x80170000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 3836);
                uint targetjmp = c.V0;
                if (targetjmp == 0x80171A34) goto L3;
                if (targetjmp == 0x80171A84) goto L4;
                if (targetjmp == 0x80171BF8) goto L7;
                if (targetjmp == 0x80171E14) goto L11;
                if (targetjmp == 0x80171F78) goto L17;
                if (targetjmp == 0x80171FF4) goto L20;
                Dispatcher.Call(c, m, c.V0);
                return;
            // Setup handler: +52 becomes 0xC020000, bytes +24/+25 become 0x30/8, +126 is copied
            // from +48, and the animation at 0x80170000+1192 is installed. +132, the largest turn
            // per steering call, becomes 0x200; +136 becomes 0x80 and +138 becomes -1. The step
            // then advances by one.
            L3:;
                c.A0 = c.S0;
                c.A1 = 0x80170000;
                c.A1 = c.A1 + 1192;
                c.V1 = mem.ReadU16(c.S0 + 48);
                c.V0 = 0xC020000;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 0x30;
                mem.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = 8;
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                mem.WriteU16(c.S0 + 126, (ushort)c.V1);
                c.RA = 0x80171A64;
                SoTN_tt_001.SetEntityAnimation_tt_001(c, m);
                c.V0 = 0x200;
                mem.WriteU16(c.S0 + 132, (ushort)c.V0);
                c.V0 = 0x80;
                mem.WriteU16(c.S0 + 136, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V1 = 0xFFFFFFFF;
                mem.WriteU16(c.S0 + 138, (ushort)c.V1);
                goto L18;
            // Follow handler. If either bit of the mask 0x1000001 is set in the word at
            // 0x80070000+12076, the step becomes 4 and +140 is cleared at L8.
            L4:;
                c.V1 = 0x1000000;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12076);
                c.V1 = c.V1 | 1;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0)
                {
                    c.V0 = 4;
                    goto L8;
                }
                c.V0 = 4;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU16(c.V0 - 14584);
                c.V0 = c.V0 & 0x20;
                // With bit 0x20 of the halfword at 0x80040000-14584 set, +20 becomes 0 when the
                // reference x is less than this record's x and 1 otherwise.
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 1;
                        goto L5;
                    }
                    c.V0 = 1;
                    mem.WriteU16(c.S0 + 20, (ushort)0);
                    goto L6;
                }
                // Otherwise +20 is compared with the reference record's +20. When they match, the
                // target x decides: an equal x flips +20, facing 0 with the target to the right
                // sets 1, and a nonzero facing with the target to the left sets 0.
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 13292;
                c.V0 = mem.ReadU16(c.A0 + 0);
                c.A1 = mem.ReadU16(c.S0 + 20);
                if (c.V0 == c.A1)
                {
                    c.A0 = 0x80170000;
                    c.A0 = (uint)(short)mem.ReadU16(c.A0 + 14276);
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.V0 = c.A0 - c.V1;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0 - c.V0;
                    }
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = (uint)(c.A1 < 1 ? 1 : 0);
                        goto L5;
                    }
                    c.V0 = (uint)(c.A1 < 1 ? 1 : 0);
                    if (c.A1 == 0)
                    {
                        c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = (uint)(c.A1 < 1 ? 1 : 0);
                            goto L6;
                        }
                        c.V0 = (uint)(c.A1 < 1 ? 1 : 0);
                        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                        goto L6;
                    }
                    c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 1;
                        goto L6;
                    }
                    c.V0 = 1;
                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                    goto L6;
                }
                // When they differ, the gap in the facing direction must reach 32 before +20
                // copies the reference facing. The gap is record x minus target x for a nonzero
                // facing and target x minus record x for zero. With facing 0, x 100 and target
                // 150, the gap of 50 qualifies.
                if (c.A1 != 0)
                {
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.V1 = 0x80170000;
                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 14276);
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V0 = 0x80170000;
                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 14276);
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - c.V1;
                }
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto L6;
                }
                c.V0 = mem.ReadU16(c.A0 + 0);
            L5:;
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            // Steers toward the target point, then adds +8 to +0 and +12 to +4.
            L6:;
                c.A1 = 0x80170000;
                c.A1 = (uint)(short)mem.ReadU16(c.A1 + 14276);
                c.A2 = 0x80170000;
                c.A2 = (uint)(short)mem.ReadU16(c.A2 + 14280);
                c.A0 = c.S0;
                c.RA = 0x80171BAC;
                UpdateEntityVelocityTowardsTarget(c, m);
                c.V0 = mem.ReadU32(c.S0 + 0);
                c.V1 = mem.ReadU32(c.S0 + 8);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S0 + 0, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 4);
                c.V1 = mem.ReadU32(c.S0 + 12);
                c.A0 = 0x80040000;
                c.A0 = mem.ReadU32(c.A0 - 14588);
                c.V0 = c.V0 + c.V1;
                // A nonzero word at 0x80040000-14588 skips the target search for this call.
                if (c.A0 != 0)
                {
                    mem.WriteU32(c.S0 + 4, c.V0);
                    goto L24;
                }
                mem.WriteU32(c.S0 + 4, c.V0);
                // The result of FindValidTarget_tt_001 is stored at +164, 0 when there is none; a
                // nonzero result advances the step.
                c.A0 = c.S0;
                c.RA = 0x80171BE4;
                FindValidTarget_tt_001(c, m);
                if (c.V0 == 0)
                {
                    mem.WriteU32(c.S0 + 164, c.V0);
                    goto L24;
                }
                mem.WriteU32(c.S0 + 164, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                goto L19;
            // Chase handler for the record held at +164. The mask 0x1000001 sends it to step 4.
            // Otherwise a nonzero word at 0x80040000-14588 resets the step to 1, but the rest of
            // the handler still runs in this call.
            L7:;
                c.V1 = 0x1000000;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12076);
                c.V1 = c.V1 | 1;
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0)
                {
                    c.V0 = 4;
                    goto L9;
                }
                c.V0 = 4;
            L8:;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                mem.WriteU16(c.S0 + 140, (ushort)0);
                goto L24;
            L9:;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14588);
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                }
                c.A0 = mem.ReadU32(c.S0 + 164);
                c.RA = 0x80171C44;
                // If the target no longer passes CheckEntityValid_tt_001, the step returns to 1.
                SoTN_tt_001.CheckEntityValid_tt_001(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                    goto L22;
                }
                c.V0 = 1;
                // The target's +2 and +6 become the target point. +20 follows the sign of +8: 1
                // for positive, 0 for negative, unchanged for zero.
                c.V0 = mem.ReadU32(c.S0 + 164);
                c.V1 = mem.ReadU32(c.S0 + 164);
                c.A0 = mem.ReadU32(c.S0 + 8);
                c.V0 = mem.ReadU16(c.V0 + 2);
                c.V1 = mem.ReadU16(c.V1 + 6);
                c.At = 0x80170000;
                mem.WriteU16(c.At + 14276, (ushort)c.V0);
                c.At = 0x80170000;
                mem.WriteU16(c.At + 14280, (ushort)c.V1);
                if ((int)c.A0 <= 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                }
                c.V0 = mem.ReadU32(c.S0 + 8);
                if ((int)c.V0 < 0)
                {
                    mem.WriteU16(c.S0 + 20, (ushort)0);
                }
                c.A1 = 0x80170000;
                c.A1 = (uint)(short)mem.ReadU16(c.A1 + 14276);
                c.A2 = 0x80170000;
                c.A2 = (uint)(short)mem.ReadU16(c.A2 + 14280);
                c.A0 = c.S0;
                c.RA = 0x80171CA8;
                UpdateEntityVelocityTowardsTarget(c, m);
                // The returned distance is saved at 0x80170000+14284. At step 2, a distance under
                // 8 clears +134 and moves to step 3.
                c.A0 = c.V0;
                c.V1 = mem.ReadU16(c.S0 + 44);
                c.V0 = 2;
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14284, c.A0);
                if (c.V1 != c.V0)
                {
                    c.V0 = (uint)((int)c.A0 < 8 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 < 8 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        goto L10;
                    }
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    mem.WriteU16(c.S0 + 134, (ushort)0);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L10;
                }
                // At other steps, while the distance is under 8, +134 counts calls and is compared
                // with the 12-byte entry selected by the word at 0x80170000+14352 divided by 10,
                // from base 0x80170508. When the count equals the entry's first word minus 30, the
                // routine at 0x80171568 is called with A1 0 and its V0 is stored at +148.
                if (c.V0 == 0)
                {
                    c.A1 = 0x66660000;
                }
                else
                {
                    c.A1 = 0x66660000;
                    c.A0 = mem.ReadU16(c.S0 + 134);
                    c.A3 = 0x80170000;
                    c.A3 = c.A3 + 14352;
                    c.A0 = c.A0 + 1;
                    mem.WriteU16(c.S0 + 134, (ushort)c.A0);
                    c.V0 = mem.ReadU32(c.A3 + 0);
                    c.A1 = c.A1 | 0x6667;
                    long mul_9 = (long)(int)c.V0 * (long)(int)c.A1;
                    c.LO = (uint)mul_9;
                    c.HI = (uint)(mul_9 >> 32);
                    c.A0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = (uint)((int)c.V1 >> 2);
                    c.V1 = c.V1 - c.V0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 0x80170000;
                    c.At = c.At + c.V0;
                    c.V1 = mem.ReadU32(c.At + 1288);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.V0 = c.V1 - 0x1E;
                    if (c.A0 != c.V0)
                    {
                        c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                        c.A0 = c.S0;
                        c.A1 = 0;
                        c.RA = 0x80171D50;
                        Dispatcher.Call(c, m, 0x80171568);
                        mem.WriteU32(c.S0 + 148, c.V0);
                        goto L10;
                    }
                    // When the count goes past the entry's first word, it restarts at 0. The
                    // pointer at 0x80040000-14220 is then called with A1 from the entry's second
                    // word, A2 1 and A3 still 0x80170000+14352, and bytes +70 and +71 are set to
                    // 8.
                    if (c.V0 == 0)
                    {
                        c.A0 = c.S0;
                        goto L10;
                    }
                    c.A0 = c.S0;
                    mem.WriteU16(c.S0 + 134, (ushort)0);
                    c.V0 = mem.ReadU32(c.A3 + 0);
                    long mul_a = (long)(int)c.V0 * (long)(int)c.A1;
                    c.LO = (uint)mul_a;
                    c.HI = (uint)(mul_a >> 32);
                    c.V0 = (uint)((int)c.V0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = (uint)((int)c.V1 >> 2);
                    c.V1 = c.V1 - c.V0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 0x80170000;
                    c.At = c.At + c.V0;
                    c.A1 = mem.ReadU32(c.At + 1292);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14220);
                    c.A2 = 1;
                    c.RA = 0x80171DAC;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 8;
                    mem.WriteU8(c.S0 + 70, (byte)c.V0);
                    mem.WriteU8(c.S0 + 71, (byte)c.V0);
                    goto L10;
                }
                // Distance of 8 or more: +134 is cleared. If the record at +148 still has id 0xDA,
                // the id CreateChildEntity gives when A1 is 0, its +48 is set to 1 and the pointer
                // at 0x80170000+40 is called with it.
                c.A0 = mem.ReadU32(c.S0 + 148);
                mem.WriteU16(c.S0 + 134, (ushort)0);
                c.V1 = mem.ReadU16(c.A0 + 38);
                c.V0 = 0xDA;
                if (c.V1 != c.V0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    mem.WriteU16(c.A0 + 48, (ushort)c.V0);
                    c.A0 = mem.ReadU32(c.S0 + 148);
                    c.V0 = 0x80170000;
                    c.V0 = mem.ReadU32(c.V0 + 40);
                    c.RA = 0x80171DF0;
                    Dispatcher.Call(c, m, c.V0);
                }
            // Adds +8 and +12 to the position words.
            L10:;
                c.V0 = mem.ReadU32(c.S0 + 0);
                c.A0 = mem.ReadU32(c.S0 + 8);
                c.V1 = mem.ReadU32(c.S0 + 4);
                c.A1 = mem.ReadU32(c.S0 + 12);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 + c.A1;
                mem.WriteU32(c.S0 + 0, c.V0);
                mem.WriteU32(c.S0 + 4, c.V1);
                goto L24;
            // Handler that runs a sub-sequence indexed by +140. With neither mask bit set, it
            // checks the record at +152: if that record has id 0xDB, its +48 is set to 1 and the
            // pointer at 0x80170000+44 is called with it. The step then returns to 1.
            L11:;
                c.V1 = 0x1000000;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12076);
                c.V1 = c.V1 | 1;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0)
                {
                    c.V0 = 0xDB;
                }
                else
                {
                    c.V0 = 0xDB;
                    c.A0 = mem.ReadU32(c.S0 + 152);
                    c.V1 = mem.ReadU16(c.A0 + 38);
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 1;
                        goto L22;
                    }
                    c.V0 = 1;
                    mem.WriteU16(c.A0 + 48, (ushort)c.V0);
                    c.A0 = mem.ReadU32(c.S0 + 152);
                    c.V0 = 0x80170000;
                    c.V0 = mem.ReadU32(c.V0 + 44);
                    c.RA = 0x80171E64;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 1;
                    goto L22;
                }
                // With a mask bit set, it steers toward the target point but adds only +12 to +4,
                // so only the y word moves here.
                c.A1 = 0x80170000;
                c.A1 = (uint)(short)mem.ReadU16(c.A1 + 14276);
                c.A2 = 0x80170000;
                c.A2 = (uint)(short)mem.ReadU16(c.A2 + 14280);
                c.A0 = c.S0;
                c.RA = 0x80171E84;
                UpdateEntityVelocityTowardsTarget(c, m);
                c.V0 = mem.ReadU32(c.S0 + 4);
                c.V1 = mem.ReadU32(c.S0 + 12);
                // +140 is read signed but compared unsigned, so values 8 and above skip the second
                // table at 0x80170000+3868.
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 140);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S0 + 4, c.V0);
                c.V0 = (uint)(c.A0 < 8 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 << 2;
                    goto L24;
                }
                c.V0 = c.A0 << 2;
                c.At = 0x80170000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 3868);
                targetjmp = c.V0;
                if (targetjmp == 0x80171EBC) goto L12;
                if (targetjmp == 0x80171EF4) goto L13;
                if (targetjmp == 0x80171F18) goto L15;
                if (targetjmp == 0x80171F2C) goto L16;
                if (targetjmp == 0x80172D4C) goto L25;
                if (targetjmp == 0x80172D8C) goto L26;
                if (targetjmp == 0x80172DB0) goto L27;
                if (targetjmp == 0x80172DC4) goto L28;
                if (targetjmp == 0x80172DE8) goto L29;
                if (targetjmp == 0x80172E0C) goto L30;
                if (targetjmp == 0x80172E68) goto L33;
                if (targetjmp == 0x80172E8C) goto L34;
                if (targetjmp == 0x80172EAC) goto L35;
                Dispatcher.Call(c, m, c.V0);
                return;
            // Counts +134. On the first count +20 is flipped (0 becomes 1 and any other value
            // becomes 0), and at 16 the sub-sequence moves on through L15.
            L12:;
                c.V0 = mem.ReadU16(c.S0 + 134);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 134, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
                    goto L14;
                }
                c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
                c.V0 = mem.ReadU16(c.S0 + 20);
                c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                goto L24;
            // Waits on +134 and moves on when the count reaches 61, after 60 calls below it.
            L13:;
                c.V0 = mem.ReadU16(c.S0 + 134);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 134, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 61 ? 1 : 0);
            L14:;
                if (c.V0 != 0)
                {
                    goto L24;
                }
            // Clears +134 and advances the sub-step at +140.
            L15:;
                c.V0 = mem.ReadU16(c.S0 + 140);
                mem.WriteU16(c.S0 + 134, (ushort)0);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 140, (ushort)c.V0);
                goto L24;
            // On the first count, calls the routine at 0x80171568 with A1 1 and keeps its V0 at
            // +152. At 61 it clears +134 and advances the main step at +44.
            L16:;
                c.V0 = mem.ReadU16(c.S0 + 134);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 134, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 61 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 61 ? 1 : 0);
                    c.A0 = c.S0;
                    c.A1 = 1;
                    c.RA = 0x80171F5C;
                    Dispatcher.Call(c, m, 0x80171568);
                    mem.WriteU32(c.S0 + 152, c.V0);
                    goto L24;
                }
                if (c.V0 != 0)
                {
                    goto L24;
                }
                c.V0 = mem.ReadU16(c.S0 + 44);
                mem.WriteU16(c.S0 + 134, (ushort)0);
                goto L18;
            // Rise handler. With a mask bit set, +12 drops by 0x4000 on each call while it is
            // above -0x18000; from 0 it reaches -0x18000 after six calls. +12 is then added to +4.
            // Once y at +6 is below -16, the record is placed at x 0x800000 and y 0xFFF00000 with
            // +12 cleared, and the step advances. Without a mask bit the step returns to 1.
            L17:;
                c.V1 = 0x1000000;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12076);
                c.V1 = c.V1 | 1;
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0)
                {
                    c.V0 = 0xFFFE0000;
                    goto L21;
                }
                c.V0 = 0xFFFE0000;
                c.V1 = mem.ReadU32(c.S0 + 12);
                c.V0 = c.V0 | 0x8000;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 - 0x4000;
                }
                else
                {
                    c.V0 = c.V1 - 0x4000;
                    mem.WriteU32(c.S0 + 12, c.V0);
                }
                c.V0 = mem.ReadU32(c.S0 + 4);
                c.V1 = mem.ReadU32(c.S0 + 12);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S0 + 4, c.V0);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = (uint)((int)c.V0 < -16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x800000;
                    goto L24;
                }
                c.V0 = 0x800000;
                mem.WriteU32(c.S0 + 0, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V1 = 0xFFF00000;
                mem.WriteU32(c.S0 + 12, 0);
                mem.WriteU32(c.S0 + 4, c.V1);
            // Shared tails: L18 adds one to the step held in V0, and L19 stores V0 as the step.
            L18:;
                c.V0 = c.V0 + 1;
            L19:;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L24;
            // Places the record at x 0x800000 and y 0xFFF00000 while a mask bit is set; otherwise
            // the step returns to 1.
            L20:;
                c.V1 = 0x1000000;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12076);
                c.V1 = c.V1 | 1;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0)
                {
                    c.V0 = 0x800000;
                    goto L23;
                }
                c.V0 = 0x800000;
            L21:;
                c.V0 = 1;
            L22:;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L24;
            L23:;
                mem.WriteU32(c.S0 + 0, c.V0);
                c.V0 = 0xFFF00000;
                mem.WriteU32(c.S0 + 4, c.V0);
            }
        // Common tail: +136 moves by the signed delta at +138, and the delta is negated whenever
        // the new value leaves 0x21..0x7F. Starting from 0x80 with -1, it runs down to 0x20,
        // turns, rises to 0x80 and turns again. Its low byte is copied to +108.
        L24:;
            c.V0 = mem.ReadU16(c.S0 + 136);
            c.V1 = mem.ReadU16(c.S0 + 138);
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 - 0x21;
            c.V1 = c.V1 & 0xFFFF;
            c.V1 = (uint)(c.V1 < 0x5F ? 1 : 0);
            if (c.V1 != 0)
            {
                mem.WriteU16(c.S0 + 136, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S0 + 136, (ushort)c.V0);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138);
                c.V0 = 0 - c.V0;
                mem.WriteU16(c.S0 + 138, (ushort)c.V0);
            }
            c.A0 = c.S0;
            c.V0 = mem.ReadU8(c.S0 + 136);
            c.A1 = 0;
            mem.WriteU8(c.S0 + 108, (byte)c.V0);
            c.RA = 0x80172070;
            // ProcessEvent_tt_001 runs with A1 0 for this record. Then the routine at 0x80171560
            // is called with the record, and the pointer at 0x80040000-14396 is called with A0 0
            // and A1 0x80170000+1280.
            SoTN_tt_001.ProcessEvent_tt_001(c, m);
            c.A0 = c.S0;
            c.RA = 0x80172078;
            Dispatcher.Call(c, m, 0x80171560);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14396);
            c.A1 = 0x80170000;
            c.A1 = c.A1 + 1280;
            c.A0 = 0;
            c.RA = 0x80172090;
            Dispatcher.Call(c, m, c.V0);
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        // L25 to L38 repeat the handlers of ProcessSfxState_tt_001 for sub-table entries that
        // point at them. They read and advance +44 and write 0x80170000+3808 in the same way, and
        // they return without the L24 tail.
        L25:;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 14588);
            c.V0 = 0x4020000;
            if (c.V1 != 0)
            {
                mem.WriteU32(c.S0 + 52, c.V0);
                goto L35;
            }
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14208);
            c.RA = 0x80172D74;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0)
            {
                c.A0 = 0x10;
                goto L37;
            }
            c.A0 = 0x10;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            goto L31;
        L26:;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14204);
            c.RA = 0x80172DA0;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0)
            {
                goto L32;
            }
            goto L37;
        L27:;
            c.A0 = mem.ReadU16(c.S0 + 48);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            goto L31;
        L28:;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14344);
            c.RA = 0x80172DD8;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0)
            {
                goto L32;
            }
            goto L37;
        L29:;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14344);
            c.RA = 0x80172DFC;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0)
            {
                goto L37;
            }
            goto L32;
        L30:;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14584);
            c.V0 = c.V0 & 0x60;
            if (c.V0 != 0)
            {
                c.V0 = 0x63;
                goto L36;
            }
            c.V0 = 0x63;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14208);
            c.RA = 0x80172E38;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0)
            {
                c.A0 = 0x11;
                goto L37;
            }
            c.A0 = 0x11;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
        L31:;
            c.RA = 0x80172E54;
            Dispatcher.Call(c, m, c.V0);
        L32:;
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L37;
        L33:;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14204);
            c.RA = 0x80172E7C;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0)
            {
                c.V0 = 0x63;
                goto L37;
            }
            c.V0 = 0x63;
            goto L36;
        L34:;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 0xA;
            c.RA = 0x80172EA0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 4;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L37;
        L35:;
            c.V0 = 0x63;
        L36:;
            c.At = 0x80170000;
            mem.WriteU32(c.At + 3808, c.V0);
            c.A0 = c.S0;
            c.RA = 0x80172EC0;
            SoTN_tt_001.DestroyEntity_tt_001(c, m);
            goto L38;
        L37:;
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.At = 0x80170000;
            mem.WriteU32(c.At + 3808, c.V0);
        L38:;
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void unused_20A4(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void unused_20AC(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void unused_20B4(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void unused_20BC(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void unused_20C4(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void unused_20CC(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void unused_20D4(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void unused_20DC(CpuContext c, IMemory m)
        {
        }

        /// <summary>
        /// Drives a record that positions eight linked 52-byte nodes on a circle around its parent
        /// at +140. A nonzero +48 destroys it at once. Step 0 gets a node index from the pointer at
        /// 0x80040000-14408 (A0 4, A1 8), fills the nodes, sets a radius counter at
        /// 0x80170000+14324 to 30, and calls the pointer at 0x80040000-14372 with 0x6B0. On each
        /// call after that, the angle at +14328 grows by 0x32, the radius drops by one and the
        /// nodes are placed; a negative radius destroys the record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void UpdateAttackEntities(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 48);
            if (c.V0 != 0)
            {
                c.RA = 0x8017210C;
                SoTN_tt_001.DestroyEntity_tt_001(c, m);
            }
            else
            {
                c.V1 = mem.ReadU16(c.S0 + 44);
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 != c.V0)
                    {
                        goto L2;
                    }
                    goto L0;
                }
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 8;
                c.RA = 0x8017214C;
                Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from 16 bits, and -1 means nothing was obtained, so
                // the record is destroyed. The value stays at +100, which DestroyEntity_tt_001
                // passes to the pointer at 0x80040000-14412 because 0x4820000 in +52 includes bit
                // 0x800000.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFF;
                if (c.V0 == c.V1)
                {
                    mem.WriteU32(c.S0 + 100, c.V0);
                    goto L1;
                }
                mem.WriteU32(c.S0 + 100, c.V0);
                c.T3 = 0x1A;
                c.T2 = 0x143;
                c.T1 = 0x78;
                c.A2 = 0x80;
                c.T0 = 0x30;
                c.A3 = 0x38;
                c.V1 = mem.ReadU32(c.S0 + 100);
                c.V0 = 0x4820000;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14304, 0);
                // Node address = 0x80086FEC + index*52, built as ((index*3)<<2 + index)<<2; index
                // 2 gives 0x80086FEC+104.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.V0 = c.V0 + c.V1;
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14320, c.V0);
            // Fills eight nodes, reaching each next node through the word at +0 of the current
            // one, with the counter at 0x80170000+14304 stopping the walk at 8. +38 of each node
            // is the record's +36 plus 1, and +50 is 0x135.
            Loop0:;
                Interrupts.Poll(c, m);
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 14320);
                mem.WriteU8(c.V0 + 36, (byte)c.T1);
                mem.WriteU8(c.V0 + 12, (byte)c.T1);
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 14320);
                mem.WriteU16(c.V0 + 26, (ushort)c.T3);
                mem.WriteU16(c.V0 + 14, (ushort)c.T2);
                mem.WriteU8(c.V1 + 48, (byte)c.A2);
                mem.WriteU8(c.V1 + 24, (byte)c.A2);
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 14320);
                mem.WriteU8(c.V0 + 25, (byte)c.T0);
                mem.WriteU8(c.V0 + 13, (byte)c.T0);
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 14320);
                mem.WriteU8(c.V0 + 49, (byte)c.A3);
                mem.WriteU8(c.V0 + 37, (byte)c.A3);
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 14320);
                mem.WriteU8(c.V0 + 42, (byte)c.A2);
                mem.WriteU8(c.V0 + 30, (byte)c.A2);
                mem.WriteU8(c.V0 + 18, (byte)c.A2);
                mem.WriteU8(c.V0 + 6, (byte)c.A2);
                mem.WriteU8(c.V0 + 41, (byte)c.A2);
                mem.WriteU8(c.V0 + 29, (byte)c.A2);
                mem.WriteU8(c.V0 + 17, (byte)c.A2);
                mem.WriteU8(c.V0 + 5, (byte)c.A2);
                mem.WriteU8(c.V0 + 40, (byte)c.A2);
                mem.WriteU8(c.V0 + 28, (byte)c.A2);
                mem.WriteU8(c.V0 + 16, (byte)c.A2);
                mem.WriteU8(c.V0 + 4, (byte)c.A2);
                c.V0 = mem.ReadU16(c.S0 + 36);
                c.A0 = 0x80170000;
                c.A0 = mem.ReadU32(c.A0 + 14320);
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 14304);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A0 + 38, (ushort)c.V0);
                c.V0 = 0x135;
                c.A1 = mem.ReadU32(c.A0 + 0);
                c.V1 = c.V1 + 1;
                mem.WriteU16(c.A0 + 50, (ushort)c.V0);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14320, c.A1);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14304, c.V1);
                c.V1 = (uint)((int)c.V1 < 8 ? 1 : 0);
                if (c.V1 == 0)
                {
                    goto Loop0_end;
                }
                c.V0 = 0x1E;
                goto Loop0;
            Loop0_end:;
                c.V0 = 0x1E;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 14372);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14324, c.V0);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14328, 0);
                c.A0 = 0x6B0;
                c.RA = 0x801722AC;
                Dispatcher.Call(c, m, c.V1);
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            // The angle advances by 0x32 modulo 0x1000 and the radius drops by one. Step 0 falls
            // through to here, so the first call already uses radius 29, and placement runs for
            // radii 29 down to 0.
            L0:;
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 14328);
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 14324);
                c.V0 = c.V0 + 0x32;
                c.V0 = c.V0 & 0xFFF;
                c.V1 = c.V1 - 1;
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14328, c.V0);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14324, c.V1);
                if ((int)c.V1 >= 0)
                {
                    goto L2;
                }
            L1:;
                c.A0 = c.S0;
                c.RA = 0x801722F8;
                DestroyEntity_tt_001(c, m);
                goto L3;
            // Copies the parent's x and y halfwords to +2 and +6. Each node then sits at angle
            // counter*512 + base, so the eight nodes are 1/8 turn apart.
            L2:;
                c.V0 = mem.ReadU32(c.S0 + 140);
                c.V1 = mem.ReadU32(c.S0 + 100);
                c.A0 = mem.ReadU16(c.V0 + 2);
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 14328);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14304, 0);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14308, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = mem.ReadU32(c.S0 + 140);
                c.V0 = c.V0 << 2;
                mem.WriteU16(c.S0 + 2, (ushort)c.A0);
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x6FEC;
                c.V1 = mem.ReadU16(c.V1 + 6);
                c.V0 = c.V0 + c.A0;
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14320, c.V0);
                mem.WriteU16(c.S0 + 6, (ushort)c.V1);
            Loop1:;
                Interrupts.Poll(c, m);
                c.A0 = 0x80170000;
                c.A0 = mem.ReadU32(c.A0 + 14304);
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 14308);
                c.A0 = c.A0 << 9;
                c.A0 = c.A0 + c.V0;
                // Node centre x = record x + ((rcos(angle) * radius) >> 12) and centre y = record
                // y - ((rsin(angle) * radius) >> 12), both with arithmetic shifts.
                c.RA = 0x80172378;
                SoTN_main.rcos(c, m);
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 14324);
                long mul_b = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_b;
                c.HI = (uint)(mul_b >> 32);
                c.A0 = 0x80170000;
                c.A0 = mem.ReadU32(c.A0 + 14304);
                c.A0 = c.A0 << 9;
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 14308);
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A0 = c.A0 + c.V0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V1 = c.V1 + c.V0;
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14312, c.V1);
                c.RA = 0x801723C4;
                SoTN_main.rsin(c, m);
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 14324);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                long mul_c = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_c;
                c.HI = (uint)(mul_c >> 32);
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU16(c.V0 + 14312);
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 14320);
                // The x/y halfword pairs at +8/+10, +20/+22, +32/+34 and +44/+46 get the corners
                // of an 8-by-8 square around the centre: x-4 at +8 and +32, x+4 at +20 and +44,
                // y-4 at +10 and +22, and y+4 at +34 and +46.
                c.A0 = c.V0 - 4;
                mem.WriteU16(c.V1 + 32, (ushort)c.A0);
                mem.WriteU16(c.V1 + 8, (ushort)c.A0);
                c.A0 = 0x80170000;
                c.A0 = mem.ReadU32(c.A0 + 14304);
                c.V0 = c.V0 + 4;
                mem.WriteU16(c.V1 + 44, (ushort)c.V0);
                mem.WriteU16(c.V1 + 20, (ushort)c.V0);
                c.A0 = c.A0 + 1;
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14304, c.A0);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.A1 = c.A1 - c.V0;
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14316, c.A1);
                c.A1 = 0x80170000;
                c.A1 = mem.ReadU16(c.A1 + 14316);
                c.V0 = mem.ReadU32(c.V1 + 0);
                c.A0 = (uint)((int)c.A0 < 8 ? 1 : 0);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14320, c.V0);
                c.V0 = c.A1 - 4;
                c.A1 = c.A1 + 4;
                mem.WriteU16(c.V1 + 22, (ushort)c.V0);
                mem.WriteU16(c.V1 + 10, (ushort)c.V0);
                mem.WriteU16(c.V1 + 46, (ushort)c.A1);
                if (c.A0 != 0)
                {
                    mem.WriteU16(c.V1 + 34, (ushort)c.A1);
                    goto Loop1;
                }
                mem.WriteU16(c.V1 + 34, (ushort)c.A1);
            }
        L3:;
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Drives a record that positions three linked 52-byte nodes beside its parent. Step 0 gets
        /// a node index from the pointer at 0x80040000-14408 (A0 4, A1 3) and fills the nodes.
        /// Steps 1 and 2 each wait for the counter at 0x80170000+14340 to reach 11, then clear bit
        /// 0x8 of +50 on the second and third node. Step 3 destroys the record when the counter
        /// reaches 41. A nonzero +48 or an index of -1 also destroys it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void UpdateConfusedEntities(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 48);
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.RA = 0x80172494;
                SoTN_tt_001.DestroyEntity_tt_001(c, m);
                goto L7;
            }
            // Step dispatch: 0 goes to L0, 1 to the block after L0's block, 2 to L1, 3 to L4, and
            // any other value straight to the L6 placement.
            c.V1 = mem.ReadU16(c.S0 + 44);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = 4;
                        goto L0;
                    }
                    c.A0 = 4;
                    goto L6;
                }
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    goto L1;
                }
                c.V0 = 3;
                if (c.V1 != c.V0)
                {
                    goto L6;
                }
                goto L4;
            L0:;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 3;
                c.RA = 0x801724F4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFF;
                if (c.V0 == c.V1)
                {
                    mem.WriteU32(c.S0 + 100, c.V0);
                    goto L5;
                }
                mem.WriteU32(c.S0 + 100, c.V0);
                c.T2 = 0x143;
                c.T1 = 0x1E;
                c.T0 = 0x78;
                c.A3 = 8;
                c.A2 = 0x80;
                c.A1 = 0x10;
                c.V1 = mem.ReadU32(c.S0 + 100);
                c.V0 = 0xC820000;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14336, 0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.V0 = c.V0 + c.V1;
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14332, c.V0);
            Loop0:;
                Interrupts.Poll(c, m);
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 14332);
                mem.WriteU8(c.V0 + 36, (byte)c.T0);
                mem.WriteU8(c.V0 + 12, (byte)c.T0);
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 14332);
                mem.WriteU16(c.V0 + 14, (ushort)c.T2);
                mem.WriteU16(c.V0 + 26, (ushort)c.T1);
                mem.WriteU8(c.V1 + 25, (byte)c.A3);
                mem.WriteU8(c.V1 + 13, (byte)c.A3);
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 14332);
                mem.WriteU8(c.V0 + 48, (byte)c.A2);
                mem.WriteU8(c.V0 + 24, (byte)c.A2);
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 14332);
                mem.WriteU8(c.V0 + 49, (byte)c.A1);
                mem.WriteU8(c.V0 + 37, (byte)c.A1);
                c.V0 = mem.ReadU16(c.S0 + 36);
                c.A0 = 0x80170000;
                c.A0 = mem.ReadU32(c.A0 + 14332);
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 14336);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A0 + 38, (ushort)c.V0);
                // The first node's +50 is 0x102, and the two nodes after it get 0x10A; the values
                // differ only in bit 0x8.
                c.V0 = 0x102;
                if (c.V1 == 0)
                {
                    mem.WriteU16(c.A0 + 50, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.A0 + 50, (ushort)c.V0);
                    c.V0 = 0x10A;
                    mem.WriteU16(c.A0 + 50, (ushort)c.V0);
                }
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 14332);
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 14336);
                c.V0 = mem.ReadU32(c.V0 + 0);
                c.V1 = c.V1 + 1;
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14336, c.V1);
                c.V1 = (uint)((int)c.V1 < 3 ? 1 : 0);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14332, c.V0);
                if (c.V1 != 0)
                {
                    goto Loop0;
                }
                // After the loop, the counter at 14340 is cleared and the step advances to 1.
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14340, 0);
                c.V0 = c.V0 + 1;
                goto L3;
            }
            // Step 1: counts 1..10 have no effect. At 11, the second node (the word at +0 of the
            // head node) loses bit 0x8 of +50, the counter resets and the step advances.
            c.V0 = 0x80170000;
            c.V0 = mem.ReadU32(c.V0 + 14340);
            c.V0 = c.V0 + 1;
            c.At = 0x80170000;
            mem.WriteU32(c.At + 14340, c.V0);
            c.V0 = (uint)((int)c.V0 < 11 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L6;
            }
            c.V0 = mem.ReadU32(c.S0 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.V1 = c.V1 + c.V0;
            c.A0 = mem.ReadU32(c.V1 + 0);
            c.V0 = mem.ReadU16(c.A0 + 50);
            c.V0 = c.V0 & 0xFFF7;
            mem.WriteU16(c.A0 + 50, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.At = 0x80170000;
            mem.WriteU32(c.At + 14340, 0);
            c.At = 0x80170000;
            mem.WriteU32(c.At + 14332, c.V1);
            goto L2;
        // Step 2 does the same for the third node, which is reached by following +0 twice.
        L1:;
            c.V0 = 0x80170000;
            c.V0 = mem.ReadU32(c.V0 + 14340);
            c.V0 = c.V0 + 1;
            c.At = 0x80170000;
            mem.WriteU32(c.At + 14340, c.V0);
            c.V0 = (uint)((int)c.V0 < 11 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L6;
            }
            c.V0 = mem.ReadU32(c.S0 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.V1 = c.V1 + c.V0;
            c.A1 = mem.ReadU32(c.V1 + 0);
            c.A0 = mem.ReadU32(c.A1 + 0);
            c.V0 = mem.ReadU16(c.A0 + 50);
            c.V0 = c.V0 & 0xFFF7;
            mem.WriteU16(c.A0 + 50, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.At = 0x80170000;
            mem.WriteU32(c.At + 14340, 0);
            c.At = 0x80170000;
            mem.WriteU32(c.At + 14332, c.V1);
            c.At = 0x80170000;
            mem.WriteU32(c.At + 14332, c.A1);
        L2:;
            c.At = 0x80170000;
            mem.WriteU32(c.At + 14332, c.A0);
            c.V0 = c.V0 + 1;
        L3:;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L6;
        // Step 3 waits until the counter reaches 41 and then destroys the record.
        L4:;
            c.V0 = 0x80170000;
            c.V0 = mem.ReadU32(c.V0 + 14340);
            c.V0 = c.V0 + 1;
            c.At = 0x80170000;
            mem.WriteU32(c.At + 14340, c.V0);
            c.V0 = (uint)((int)c.V0 < 41 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L6;
            }
        L5:;
            c.A0 = c.S0;
            c.RA = 0x80172770;
            DestroyEntity_tt_001(c, m);
            goto L7;
        // Placement on every call: the record takes the parent's x and y, which are also saved at
        // 0x80170000+14344 and +14348. Node i becomes an 8-by-8 square offset by the halfwords at
        // 0x80170000+1440+2i for x and 0x80170000+1448+2i for y.
        L6:;
            c.T0 = 0x80170000;
            c.T0 = c.T0 + 1440;
            c.T4 = 0x80170000;
            c.T4 = c.T4 + 1448;
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 0x6FEC;
            c.At = 0x80170000;
            mem.WriteU32(c.At + 14336, 0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU32(c.S0 + 140);
            c.V0 = c.V0 + c.A0;
            c.At = 0x80170000;
            mem.WriteU32(c.At + 14332, c.V0);
            c.V1 = mem.ReadU16(c.V1 + 2);
            c.V0 = mem.ReadU32(c.S0 + 140);
            c.A2 = c.V1;
            c.T3 = c.A2 + 8;
            mem.WriteU16(c.S0 + 2, (ushort)c.A2);
            c.V0 = mem.ReadU16(c.V0 + 6);
            c.T2 = c.A2 - 8;
            c.At = 0x80170000;
            mem.WriteU16(c.At + 14344, (ushort)c.A2);
            c.A3 = c.V0;
            c.T1 = c.A3 + 8;
            mem.WriteU16(c.S0 + 6, (ushort)c.A3);
            c.At = 0x80170000;
            mem.WriteU16(c.At + 14348, (ushort)c.A3);
        Loop1:;
            Interrupts.Poll(c, m);
            // When +20 is zero the square spans x+off to x+8+off; when it is nonzero it is
            // mirrored to x-8-off to x-off, so one offset table serves both facings.
            c.V0 = mem.ReadU16(c.S0 + 20);
            if (c.V0 == 0)
            {
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 14336);
                c.V1 = c.V1 << 1;
                c.V1 = c.V1 + c.T0;
                c.V0 = mem.ReadU16(c.V1 + 0);
                c.A0 = 0x80170000;
                c.A0 = mem.ReadU32(c.A0 + 14332);
                c.V0 = c.A2 + c.V0;
                mem.WriteU16(c.A0 + 32, (ushort)c.V0);
                mem.WriteU16(c.A0 + 8, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1 + 0);
                c.V0 = c.V0 + c.T3;
            }
            else
            {
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 14336);
                c.V1 = c.V1 << 1;
                c.V1 = c.V1 + c.T0;
                c.V0 = mem.ReadU16(c.V1 + 0);
                c.A0 = 0x80170000;
                c.A0 = mem.ReadU32(c.A0 + 14332);
                c.V0 = c.T2 - c.V0;
                mem.WriteU16(c.A0 + 32, (ushort)c.V0);
                mem.WriteU16(c.A0 + 8, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1 + 0);
                c.V0 = c.A2 - c.V0;
            }
            mem.WriteU16(c.A0 + 44, (ushort)c.V0);
            mem.WriteU16(c.A0 + 20, (ushort)c.V0);
            c.A0 = 0x80170000;
            c.A0 = mem.ReadU32(c.A0 + 14336);
            c.A1 = 0x80170000;
            c.A1 = mem.ReadU32(c.A1 + 14332);
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.T4;
            c.V0 = mem.ReadU16(c.V1 + 0);
            c.A0 = c.A0 + 1;
            c.At = 0x80170000;
            mem.WriteU32(c.At + 14336, c.A0);
            c.A0 = (uint)((int)c.A0 < 3 ? 1 : 0);
            c.V0 = c.A3 + c.V0;
            mem.WriteU16(c.A1 + 22, (ushort)c.V0);
            mem.WriteU16(c.A1 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 0);
            c.V1 = mem.ReadU32(c.A1 + 0);
            c.V0 = c.V0 + c.T1;
            c.At = 0x80170000;
            mem.WriteU32(c.At + 14332, c.V1);
            mem.WriteU16(c.A1 + 46, (ushort)c.V0);
            if (c.A0 != 0)
            {
                mem.WriteU16(c.A1 + 34, (ushort)c.V0);
                goto Loop1;
            }
            mem.WriteU16(c.A1 + 34, (ushort)c.V0);
        L7:;
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void unused_28EC(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void unused_28F4(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void unused_28FC(CpuContext c, IMemory m)
        {
        }

        /// <summary>
        /// Destroys the record in A0. If its +48 equals 0xF, it first sets the word at
        /// 0x80170000+14364 to 1; TT_001_UpdateServantDefault reacts to that word and
        /// TT_001_ServantInit clears it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void TT_001_DestroyServantEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V1 = mem.ReadU16(c.A0 + 48);
            c.V0 = 0xF;
            if (c.V1 != c.V0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 0x80170000;
                mem.WriteU32(c.At + 14364, c.V0);
            }
            c.RA = 0x8017292C;
            SoTN_tt_001.DestroyEntity_tt_001(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Advances the animation at +76 of the record in A0. The animation is an array of 4-byte
        /// entries, each a duration halfword followed by a frame halfword; +80 is the entry index
        /// and +82 the remaining count, read signed. V0 returns 0 normally, -1 while the animation
        /// is held or has just ended, and -2 right after it switches. A1, when nonzero, is a table
        /// of 4-byte boxes; A2 is a table of animation pointers used by the switch entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void ServantUpdateAnim_tt_001(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 8;
            c.A3 = (uint)(short)mem.ReadU16(c.A0 + 82);
            c.T1 = 0;
            c.V0 = 0xFFFFFFFF;
            // A count of -1 means the animation has ended, so nothing advances and only the frame
            // outputs at L1 are refreshed.
            if (c.A3 != c.V0)
            {
                c.V1 = c.A3;
            }
            else
            {
                c.V1 = c.A3;
                c.T1 = 0xFFFFFFFF;
                goto L1;
            }
            // A count of 0, as left by SetEntityAnimation_tt_001, loads the current entry's
            // duration without moving the index.
            if (c.A3 != 0)
            {
                c.V0 = c.V1 - 1;
            }
            else
            {
                c.V0 = c.V1 - 1;
                c.V0 = mem.ReadU16(c.A0 + 80);
                c.V1 = mem.ReadU32(c.A0 + 76);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = mem.ReadU16(c.V0 + 0);
                mem.WriteU16(c.A0 + 82, (ushort)c.V0);
                goto L1;
            }
            mem.WriteU16(c.A0 + 82, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // When the decremented count reaches 0, the index moves to the next entry, and that
            // entry's duration selects the case below.
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.A0 + 80);
                c.T0 = c.V0 + 1;
                mem.WriteU16(c.A0 + 80, (ushort)c.T0);
                c.V0 = mem.ReadU16(c.A0 + 80);
                c.V1 = mem.ReadU32(c.A0 + 76);
                c.V0 = c.V0 << 2;
                c.A3 = c.V0 + c.V1;
                c.V1 = mem.ReadU16(c.A3 + 0);
                // Duration 0 is a jump: the entry's second halfword becomes the index, and the
                // count loads the duration found there. With entries {3,5},{2,6},{0,0}, frame 5
                // lasts 3 calls, frame 6 lasts 2, then playback returns to entry 0.
                if (c.V1 != 0)
                {
                    c.V0 = 0xFFFF;
                }
                else
                {
                    c.V0 = 0xFFFF;
                    c.V0 = mem.ReadU16(c.A3 + 2);
                    mem.WriteU16(c.A0 + 80, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.A0 + 80);
                    c.V1 = mem.ReadU32(c.A0 + 76);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU16(c.V0 + 0);
                    mem.WriteU16(c.A0 + 82, (ushort)c.V0);
                    goto L1;
                }
                // Duration 0xFFFF ends the animation. The index steps back one (index + 0xFFFF in
                // 16 bits), the count becomes 0xFFFF, which reads as -1, and V0 is -1.
                if (c.V1 != c.V0)
                {
                    c.V0 = c.T0 + c.V1;
                }
                else
                {
                    c.V0 = c.T0 + c.V1;
                    c.T1 = 0xFFFFFFFF;
                    mem.WriteU16(c.A0 + 80, (ushort)c.V0);
                    c.V0 = 0xFFFFFFFF;
                    goto L0;
                }
                // Duration 0xFFFE switches the animation: the word at A2 + 4×(second halfword)
                // becomes +76, the index restarts at 0 with that animation's first duration, and
                // V0 is -2.
                c.V0 = 0xFFFE;
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU16(c.A3 + 2);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A2;
                    c.V0 = mem.ReadU32(c.V0 + 0);
                    mem.WriteU32(c.A0 + 76, c.V0);
                    c.V0 = mem.ReadU32(c.A0 + 76);
                    mem.WriteU16(c.A0 + 80, (ushort)0);
                    c.V0 = mem.ReadU16(c.V0 + 0);
                    c.T1 = 0xFFFFFFFE;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.A3 + 0);
                }
            L0:;
                mem.WriteU16(c.A0 + 82, (ushort)c.V0);
            }
        L1:;
            // With A1 nonzero, frame >> 9 selects a 4-byte entry of A1. Its two signed bytes go to
            // +16 and +18 and its two unsigned bytes to +70 and +71. A frame of 0x0405 uses the
            // entry at A1+8.
            if (c.A1 != 0)
            {
                c.V0 = mem.ReadU16(c.A0 + 80);
                c.V1 = mem.ReadU32(c.A0 + 76);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = mem.ReadU16(c.V0 + 2);
                c.V0 = c.V0 >> 9;
                c.V0 = c.V0 << 2;
                c.A1 = c.A1 + c.V0;
                c.V0 = mem.ReadU8(c.A1 + 0);
                c.A1 = c.A1 + 1;
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                mem.WriteU16(c.A0 + 16, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.A1 + 0);
                c.A1 = c.A1 + 1;
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                mem.WriteU16(c.A0 + 18, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.A1 + 0);
                mem.WriteU8(c.A0 + 70, (byte)c.V0);
                c.V0 = mem.ReadU8(c.A1 + 1);
                mem.WriteU8(c.A0 + 71, (byte)c.V0);
            }
            // The low nine bits of the frame go to +86; 0x0405 gives 5.
            c.V0 = mem.ReadU16(c.A0 + 80);
            c.V1 = mem.ReadU32(c.A0 + 76);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.V0 + 2);
            c.V0 = c.V0 & 0x1FF;
            mem.WriteU16(c.A0 + 86, (ushort)c.V0);
            c.V0 = c.T1;
            c.SP = c.SP + 8;
        }

        /// <summary>
        /// Releases and clears the record in A0. When bit 0x800000 of +52 is set, +100 is first
        /// passed to the pointer at 0x80040000-14412; this has to come before the clear, which
        /// zeroes +100. The record is then cleared as 47 words, 188 bytes, the record stride used
        /// throughout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void DestroyEntity_tt_001(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 0x800000;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.A0 = mem.ReadU32(c.S0 + 100);
                c.RA = 0x80172B1C;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = c.S0;
            c.A1 = 0x2F;
            c.V1 = 0;
        // A0 walks the record four bytes at a time while V1 counts the 47 words written.
        L0:;
            Interrupts.Poll(c, m);
            mem.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L0_end;
            }
            c.A0 = c.A0 + 4;
            goto L0;
        L0_end:;
            c.A0 = c.A0 + 4;
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Moves the value in A0 toward zero by A1 without crossing zero and returns it in V0. For
        /// example -5 with 3 gives -2, -2 with 3 gives 0, 5 with 3 gives 2, and 0 gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void AccumulateTowardZero_tt_001(CpuContext c, IMemory m)
        {
            c.V0 = c.A0;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + c.A1;
                if ((int)c.V0 > 0)
                {
                    c.V0 = 0;
                    return;
                }
            }
            else
            {
                c.V0 = c.V0 - c.A1;
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0;
                }
            }
        }

        /// <summary>
        /// Reads entry A0 of a 4-byte table at 0x80170000+3812, whose two signed halfwords are a
        /// first and a last record index. Returns in V0 the first record in that inclusive range
        /// (188-byte records from 0x80070000+13272) whose +38 equals A1. Returns 0 when none
        /// matches or when last is below first. An entry of {4,6} checks records 4, 5 and 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void SearchForEntityInRange_tt_001(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A2 = c.A1;
            c.A0 = c.A0 << 2;
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 13272;
            c.At = 0x80170000;
            c.At = c.At + c.A0;
            c.A1 = (uint)(short)mem.ReadU16(c.At + 3812);
            c.At = 0x80170000;
            c.At = c.At + c.A0;
            c.A0 = (uint)(short)mem.ReadU16(c.At + 3814);
            // The first record's address is base + first*188, built as ((first*3)<<4 - first)<<2.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.SP = c.SP - 8;
            }
            else
            {
                c.SP = c.SP - 8;
            Loop0:;
                Interrupts.Poll(c, m);
                // Index A1 rises with the record pointer, and the scan stops only after last has
                // been checked.
                c.V0 = mem.ReadU16(c.V1 + 38);
                if (c.V0 != c.A2)
                {
                    c.A1 = c.A1 + 1;
                }
                else
                {
                    c.A1 = c.A1 + 1;
                    c.V0 = c.V1;
                    goto L0;
                }
                c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto Loop0_end;
                }
                c.V1 = c.V1 + 188;
                goto Loop0;
            Loop0_end:;
                c.V1 = c.V1 + 188;
            }
            c.V0 = 0;
        L0:;
            c.SP = c.SP + 8;
        }

        /// <summary>
        /// Returns in V0 the angle from the record in A0 to the point (A1, A2), masked to 0..4095.
        /// Both differences are cut to 16 bits and sign-extended. ratan2 receives the negated y
        /// difference in A0 and the x difference in A1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void CalculateAngleToEntity_tt_001(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = mem.ReadU16(c.A0 + 2);
            c.V1 = mem.ReadU16(c.A0 + 6);
            c.A1 = c.A1 - c.V0;
            c.A0 = c.A2 - c.V1;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 << 16;
            c.A0 = 0 - c.A0;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x80172C38;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xFFF;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Turns the angle A1 toward A0 by at most A2, the shorter way round a 4096-unit circle,
        /// and returns the result masked to 12 bits. When the gap |A1-A0| is smaller than A2, the
        /// gap is used, so the target is reached exactly. Gaps of 2048 or more turn the other way:
        /// current 100, target 4000, step 64 gives 36, and current 4000, target 100 gives 4064.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void StepAngleTowards_tt_001(CpuContext c, IMemory m)
        {
            c.A3 = c.A2;
            c.V0 = c.A1 << 16;
            c.T1 = (uint)((int)c.V0 >> 16);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.T1 - c.A0;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            c.T0 = c.V0;
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            // The limit test uses the gap sign-extended from 16 bits and A2 sign-extended the same
            // way.
            c.A2 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
            if (c.A2 == 0)
            {
                c.V0 = (uint)((int)c.T1 < (int)c.A0 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.T1 < (int)c.A0 ? 1 : 0);
                c.A3 = c.T0;
            }
            // V0 is 1 when the current angle is below the target; together with the 2048 test it
            // chooses between adding and subtracting.
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.V1 < 2048 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2048 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.A3 + c.A1;
                    goto L0;
                }
                c.V0 = c.A3 + c.A1;
                c.V0 = c.A1 - c.A3;
                goto L0;
            }
            if (c.V0 == 0)
            {
                c.V0 = c.A3 + c.A1;
            }
            else
            {
                c.V0 = c.A3 + c.A1;
                c.V0 = c.A1 - c.A3;
            }
        L0:;
            c.V0 = c.V0 & 0xFFF;
        }

        /// <summary>
        /// Returns in V0 the integer distance from the record in A0 to (A1, A2). The squared
        /// differences are summed, shifted left 12 for SquareRoot12, and the result is shifted
        /// right 12. A1 and A2 are used as full 32-bit values. The shift keeps every bit only while
        /// the sum is below 2^20; for dx 3 and dy 4 the argument is 102400.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void CalculateDistance_tt_001(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 2);
            c.A1 = c.A1 - c.V0;
            long mul_d = (long)(int)c.A1 * (long)(int)c.A1;
            c.LO = (uint)mul_d;
            c.HI = (uint)(mul_d >> 32);
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6);
            c.A0 = c.LO;
            c.A2 = c.A2 - c.V0;
            long mul_e = (long)(int)c.A2 * (long)(int)c.A2;
            c.LO = (uint)mul_e;
            c.HI = (uint)(mul_e >> 32);
            c.V0 = c.LO;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 12;
            c.RA = 0x80172CFC;
            SoTN_main.SquareRoot12(c, m);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Runs one stage of a sequence chosen by the step at +44 of the record in A0, through a
        /// 9-entry table at 0x80170000+3900. The outcome is mirrored in the word at
        /// 0x80170000+3808: the step after the stage, or 0x63 when the record is destroyed. Stages
        /// call functions whose addresses are stored at words below 0x80040000, and most advance
        /// the step only on a given call result. A stage therefore repeats on later calls until its
        /// condition holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void ProcessSfxState_tt_001(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V1 = mem.ReadU16(c.S0 + 44);
            // Steps of 9 or more skip every stage and only publish the step.
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x80170000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 3900);
                uint targetjmp = c.V0;
                if (targetjmp == 0x80172D4C) goto L0;
                if (targetjmp == 0x80172D8C) goto L1;
                if (targetjmp == 0x80172DB0) goto L2;
                if (targetjmp == 0x80172DC4) goto L3;
                if (targetjmp == 0x80172DE8) goto L4;
                if (targetjmp == 0x80172E0C) goto L5;
                if (targetjmp == 0x80172E68) goto L8;
                if (targetjmp == 0x80172E8C) goto L9;
                if (targetjmp == 0x80172EAC) goto L10;
                Dispatcher.Call(c, m, c.V0);
                return;
            // Sets +52 to 0x4020000. A nonzero word at 0x80040000-14588 ends the record with 0x63.
            // Otherwise, if the pointer at 0x80040000-14208 returns nonzero, the pointer at -14372
            // is called with 0x10 and the step advances.
            L0:;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 14588);
                c.V0 = 0x4020000;
                if (c.V1 != 0)
                {
                    mem.WriteU32(c.S0 + 52, c.V0);
                    goto L10;
                }
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14208);
                c.RA = 0x80172D74;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0)
                {
                    c.A0 = 0x10;
                    goto L12;
                }
                c.A0 = 0x10;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                goto L6;
            // Advances when the pointer at 0x80040000-14204 returns nonzero.
            L1:;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14204);
                c.RA = 0x80172DA0;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0)
                {
                    goto L7;
                }
                goto L12;
            // Calls the pointer at 0x80040000-14372 with the halfword at +48 and always advances.
            L2:;
                c.A0 = mem.ReadU16(c.S0 + 48);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                goto L6;
            // Advances when the pointer at 0x80040000-14344 returns nonzero.
            L3:;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14344);
                c.RA = 0x80172DD8;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0)
                {
                    goto L7;
                }
                goto L12;
            // The reverse of L3: the same call must return zero before the step advances.
            L4:;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14344);
                c.RA = 0x80172DFC;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0)
                {
                    goto L12;
                }
                goto L7;
            // Any of bits 0x60 in the word at 0x80040000-14584 ends the record with 0x63.
            // Otherwise this behaves like L0 but passes 0x11.
            L5:;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14584);
                c.V0 = c.V0 & 0x60;
                if (c.V0 != 0)
                {
                    c.V0 = 0x63;
                    goto L11;
                }
                c.V0 = 0x63;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14208);
                c.RA = 0x80172E38;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0)
                {
                    c.A0 = 0x11;
                    goto L12;
                }
                c.A0 = 0x11;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
            L6:;
                c.RA = 0x80172E54;
                Dispatcher.Call(c, m, c.V0);
            L7:;
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L12;
            // Ends the record with 0x63 once the pointer at 0x80040000-14204 returns nonzero.
            L8:;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14204);
                c.RA = 0x80172E7C;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x63;
                    goto L12;
                }
                c.V0 = 0x63;
                goto L11;
            // Calls the pointer at 0x80040000-14372 with 0xA and sets the step back to 4.
            L9:;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 0xA;
                c.RA = 0x80172EA0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 4;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L12;
            L10:;
                c.V0 = 0x63;
            // 0x63 is written before the record is cleared, since +44 is zero afterwards.
            L11:;
                c.At = 0x80170000;
                mem.WriteU32(c.At + 3808, c.V0);
                c.A0 = c.S0;
                c.RA = 0x80172EC0;
                SoTN_tt_001.DestroyEntity_tt_001(c, m);
                goto L13;
            }
            // Publishes the current step for stages that left the record alive.
            L12:;
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.At = 0x80170000;
            mem.WriteU32(c.At + 3808, c.V0);
            L13:;
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Keeps a linked list of 48-byte entries for the owner record in A0 and spawns a record
        /// from an entry when its countdown allows. A nonzero A1 clears the three cached keys at
        /// 0x80170000+3824/3828/3832, so the next call rebuilds. When the keys still equal the
        /// words at 0x80070000-13372, +12464 and +12468, the existing list is walked. Otherwise the
        /// keys are updated and the list is rebuilt from the table at 0x80170000+1504, which ends
        /// at an entry whose +12 is -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void ProcessEvent_tt_001(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 48;
            mem.WriteU32(c.SP + 40, c.S6);
            c.S6 = c.A0;
            mem.WriteU32(c.SP + 44, c.RA);
            mem.WriteU32(c.SP + 36, c.S5);
            mem.WriteU32(c.SP + 32, c.S4);
            mem.WriteU32(c.SP + 28, c.S3);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            // The reset path returns without touching the list; only the key cache is cleared.
            if (c.A1 == 0)
            {
                mem.WriteU32(c.SP + 16, c.S0);
            }
            else
            {
                mem.WriteU32(c.SP + 16, c.S0);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 3832, 0);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 3828, 0);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 3824, 0);
                goto L7;
            }
            c.S5 = 0x80070000;
            c.S5 = (uint)(short)mem.ReadU16(c.S5 + 12430);
            c.V1 = 0x80170000;
            c.V1 = mem.ReadU32(c.V1 + 3824);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 13372);
            c.S4 = 0x80070000;
            c.S4 = (uint)(short)mem.ReadU16(c.S4 + 12434);
            // S5 and S4 hold the signed halfwords at 0x80070000+12430 and +12434, which an entry's
            // +20 and +24 must match before it spawns.
            if (c.V1 == c.V0)
            {
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 3828);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12464);
                if (c.V1 == c.V0)
                {
                    c.V1 = 0x80170000;
                    c.V1 = mem.ReadU32(c.V1 + 3832);
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 + 12468);
                    if (c.V1 == c.V0)
                    {
                        goto L5;
                    }
                }
            }
            // Rebuild: S1 starts as the word at 0x80170000+3820, the address where the list head
            // is written. Each linked entry's +0 later receives the next entry's address.
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 + 12464);
            c.S1 = 0x80170000;
            c.S1 = mem.ReadU32(c.S1 + 3820);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 13372);
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 + 12468);
            c.At = 0x80170000;
            mem.WriteU32(c.At + 3828, c.V1);
            c.V1 = 0x80170000;
            c.V1 = mem.ReadU32(c.V1 + 1516);
            c.At = 0x80170000;
            mem.WriteU32(c.At + 3824, c.V0);
            c.V0 = 0xFFFFFFFF;
            c.At = 0x80170000;
            mem.WriteU32(c.At + 3832, c.A0);
            // If the first entry's +12 is already -1, the list is left empty.
            if (c.V1 == c.V0)
            {
                c.S3 = 0xFFFFFFFF;
            }
            else
            {
                c.S3 = 0xFFFFFFFF;
                c.S2 = 0x30;
            Loop0:;
                Interrupts.Poll(c, m);
                c.V0 = 0x80170000;
                c.V0 = c.V0 + 1456;
                c.S0 = c.S2 + c.V0;
                // An entry's +8 must be -1 or equal the first key. A negative +12 is accepted only
                // when bit 0x20 of the word at 0x80090000+29856 is set, and a non-negative one
                // only when that bit is clear; the absolute value of +12 must equal the second
                // key.
                c.V1 = mem.ReadU32(c.S0 + 8);
                if (c.V1 != c.S3)
                {
                    c.V0 = 0x80170000;
                    c.V0 = mem.ReadU32(c.V0 + 3824);
                    if (c.V1 != c.V0)
                    {
                        goto L4;
                    }
                }
                c.V0 = mem.ReadU32(c.S0 + 12);
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 29856);
                    c.V0 = c.V0 & 0x20;
                    if (c.V0 != 0)
                    {
                        goto L0;
                    }
                    goto L4;
                }
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU32(c.V0 + 29856);
                c.V0 = c.V0 & 0x20;
                if (c.V0 != 0)
                {
                    goto L4;
                }
            L0:;
                c.V0 = mem.ReadU32(c.S0 + 12);
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32(c.V1 + 3828);
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0 - c.V0;
                }
                if (c.V0 == c.V1)
                {
                    // Entries that also match the third key, S5 and S4 go on to the spawn check.
                    // Entries that match only the second key are linked without spawning.
                    c.V1 = mem.ReadU32(c.S0 + 16);
                    c.V0 = 0x80170000;
                    c.V0 = mem.ReadU32(c.V0 + 3832);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = mem.ReadU32(c.S0 + 20);
                        if (c.V0 == c.S5)
                        {
                            c.V0 = mem.ReadU32(c.S0 + 24);
                            if (c.V0 == c.S4)
                            {
                                // A +28 of -1 means no condition. A negative +28 is suppressed
                                // when the byte at 0x80040000-16916 plus its low 16 bits is
                                // nonzero. A +28 with bit 0x40000000 is suppressed when bit 0 of
                                // the byte at 0x80090000+31076 plus its low 16 bits is set.
                                // Suppressed entries are still linked.
                                c.V1 = mem.ReadU32(c.S0 + 28);
                                if (c.V1 != c.S3)
                                {
                                    if ((int)c.V1 >= 0)
                                    {
                                        c.V0 = 0x40000000;
                                    }
                                    else
                                    {
                                        c.V0 = 0x40000000;
                                        c.V0 = c.V1 & 0xFFFF;
                                        c.At = 0x80040000;
                                        c.At = c.At + c.V0;
                                        c.V0 = mem.ReadU8(c.At - 16916);
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = 0x40000000;
                                            goto L1;
                                        }
                                        c.V0 = 0x40000000;
                                    }
                                    c.V0 = c.V1 & c.V0;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = c.V1 & 0xFFFF;
                                    }
                                    else
                                    {
                                        c.V0 = c.V1 & 0xFFFF;
                                        c.At = 0x80090000;
                                        c.At = c.At + c.V0;
                                        c.V0 = mem.ReadU8(c.At + 31076);
                                        c.V0 = c.V0 & 0x1;
                                        if (c.V0 != 0)
                                        {
                                            goto L1;
                                        }
                                    }
                                }
                                // An entry with a count at +32 gets +4 = +32-1 and waits. An entry
                                // without one spawns at once through CreateEventEntity_tt_001,
                                // with +36 as the id and +40 as the parameter; a nonzero +44 then
                                // keeps it out of the list.
                                c.V0 = mem.ReadU32(c.S0 + 32);
                                if (c.V0 != 0)
                                {
                                    mem.WriteU32(c.S0 + 4, 0);
                                    goto L2;
                                }
                                mem.WriteU32(c.S0 + 4, 0);
                                c.A1 = mem.ReadU32(c.S0 + 36);
                                c.A2 = mem.ReadU32(c.S0 + 40);
                                c.A0 = c.S6;
                                c.RA = 0x80173130;
                                SoTN_tt_001.CreateEventEntity_tt_001(c, m);
                                c.V0 = mem.ReadU32(c.S0 + 44);
                                if (c.V0 != 0)
                                {
                                    goto L4;
                                }
                            }
                        }
                    L1:;
                        c.V0 = mem.ReadU32(c.S0 + 32);
                        if (c.V0 == 0)
                        {
                            goto L3;
                        }
                    L2:;
                        c.V0 = mem.ReadU32(c.S0 + 32);
                        c.V0 = c.V0 - 1;
                        mem.WriteU32(c.S0 + 4, c.V0);
                    // Appends the entry: the previous link slot receives its address, and its own
                    // +0 becomes the next link slot.
                    L3:;
                        mem.WriteU32(c.S1, c.S0);
                        c.S1 = c.S0;
                    }
                }
            L4:;
                c.S2 = c.S2 + 48;
                c.At = 0x80170000;
                c.At = c.At + c.S2;
                c.V0 = mem.ReadU32(c.At + 1468);
                if (c.V0 != c.S3)
                {
                    goto Loop0;
                }
            }
            // Ends the list with 0.
            mem.WriteU32(c.S1, 0);
            goto L7;
        // Walk: S1 is the link slot, not the entry, so an entry can be unlinked by copying its +0
        // into the slot while S1 stays put.
        L5:;
            c.S1 = 0x80170000;
            c.S1 = mem.ReadU32(c.S1 + 3820);
        Loop1:;
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.S1 + 0);
            if (c.V0 == 0)
            {
                goto L7;
            }
            c.V1 = mem.ReadU32(c.S1 + 0);
            c.V0 = mem.ReadU32(c.V1 + 20);
            if (c.V0 == c.S5)
            {
                c.V0 = mem.ReadU32(c.V1 + 24);
                if (c.V0 != c.S4)
                {
                    c.V0 = 0xFFFFFFFF;
                }
                else
                {
                    c.V0 = 0xFFFFFFFF;
                    c.V1 = mem.ReadU32(c.V1 + 28);
                    if (c.V1 != c.V0)
                    {
                        if ((int)c.V1 >= 0)
                        {
                            c.V0 = 0x40000000;
                        }
                        else
                        {
                            c.V0 = 0x40000000;
                            c.V0 = c.V1 & 0xFFFF;
                            c.At = 0x80040000;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU8(c.At - 16916);
                            if (c.V0 != 0)
                            {
                                c.V0 = 0x40000000;
                                goto L6;
                            }
                            c.V0 = 0x40000000;
                        }
                        c.V0 = c.V1 & c.V0;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.V1 & 0xFFFF;
                        }
                        else
                        {
                            c.V0 = c.V1 & 0xFFFF;
                            c.At = 0x80090000;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU8(c.At + 31076);
                            c.V0 = c.V0 & 0x1;
                            if (c.V0 != 0)
                            {
                                goto L6;
                            }
                        }
                    }
                    // Matching, unsuppressed entries count +4 down to 0. At 0 they spawn and
                    // reload +4 from +32, so with +32 of 3 a spawn happens every 4 calls. A
                    // nonzero +44 unlinks the entry after it spawns.
                    c.V1 = mem.ReadU32(c.S1 + 0);
                    c.V0 = mem.ReadU32(c.V1 + 4);
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V0 - 1;
                    }
                    else
                    {
                        c.V0 = c.V0 - 1;
                        c.A1 = mem.ReadU32(c.V1 + 36);
                        c.A2 = mem.ReadU32(c.V1 + 40);
                        c.A0 = c.S6;
                        c.RA = 0x80173254;
                        SoTN_tt_001.CreateEventEntity_tt_001(c, m);
                        c.V1 = mem.ReadU32(c.S1 + 0);
                        c.V0 = mem.ReadU32(c.V1 + 44);
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU32(c.V1 + 0);
                            mem.WriteU32(c.S1 + 0, c.V0);
                            goto Loop1;
                        }
                        c.V0 = mem.ReadU32(c.V1 + 32);
                    }
                    mem.WriteU32(c.V1 + 4, c.V0);
                }
            }
        // Moves S1 to the current entry, whose +0 is the next link slot.
        L6:;
            c.S1 = mem.ReadU32(c.S1 + 0);
            goto Loop1;
        L7:;
            c.RA = mem.ReadU32(c.SP + 44);
            c.S6 = mem.ReadU32(c.SP + 40);
            c.S5 = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }

        /// <summary>
        /// Uses the same search over the three slots at 0x80070000+14212 and the same fill as
        /// CreateChildEntity, but the id at +38 comes from A1 and +48 from A2. When all three slots
        /// are occupied, nothing is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void CreateEventEntity_tt_001(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 40;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 28, c.S3);
            c.S3 = c.A2;
            c.A0 = 0;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 14212;
            mem.WriteU32(c.SP + 32, c.RA);
        L0:;
            Interrupts.Poll(c, m);
            c.V1 = c.S0;
            c.V0 = mem.ReadU16(c.V1 + 38);
            if (c.V0 == 0)
            {
                c.A0 = c.A0 + 1;
                goto L0_end_0;
            }
            c.A0 = c.A0 + 1;
            c.V0 = (uint)((int)c.A0 < 3 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L0_end;
            }
            c.S0 = c.V1 + 188;
            goto L0;
        L0_end:;
            c.S0 = c.V1 + 188;
            goto L1;
        L0_end_0:;
            c.A0 = c.S0;
            c.RA = 0x8017331C;
            DestroyEntity_tt_001(c, m);
            mem.WriteU16(c.S0 + 38, (ushort)c.S2);
            c.V0 = mem.ReadU16(c.S1 + 36);
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 20);
            c.V0 = 0x4000000;
            mem.WriteU32(c.S0 + 52, c.V0);
            mem.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S1 + 0);
            mem.WriteU32(c.S0 + 0, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 4);
            mem.WriteU32(c.S0 + 140, c.S1);
            mem.WriteU16(c.S0 + 48, (ushort)c.S3);
            mem.WriteU32(c.S0 + 4, c.V0);
        L1:;
            c.RA = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Returns 1 in V0 when the record at 0x80070000+13272 has a nonzero +12 or +8 whose
        /// direction bit is clear in the word at 0x80070000+12064. The pairs are: +12 negative with
        /// 0x1, +12 positive with 0x2, +8 negative with 0x8, and +8 positive with 0x4. With A0
        /// zero, nothing else can give 1. With A0 nonzero, it compares the halfwords at
        /// 0x80070000+12144/12146 with that record's +44/+46: a difference gives 1, and equal
        /// nonzero +44 values give 1. If both pairs are equal with +44 at 0, +46 values of 0 or 4
        /// give 0 and any other value gives 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void IsMovementAllowed_tt_001(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 13284);
            // A negative +12 whose bit is set falls through; the reloaded value is still negative,
            // so the positive test below does not fire.
            if ((int)c.V0 < 0)
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                    return;
                }
                c.V0 = 1;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 13284);
            }
            if ((int)c.V0 > 0)
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 0x2;
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                    return;
                }
                c.V0 = 1;
            }
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 13280);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 0x8;
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                    return;
                }
                c.V0 = 1;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 13280);
            }
            if ((int)c.V0 > 0)
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 0x4;
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                    return;
                }
                c.V0 = 1;
            }
            // From here only the halfword comparisons remain, and they run only when A0 is
            // nonzero.
            if (c.A0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 12144);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13316);
            if (c.V1 == c.V0)
            {
                if (c.V1 != 0)
                {
                    c.V0 = 1;
                    return;
                }
                c.V0 = 1;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 12146);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 13318);
                if (c.V1 == c.V0)
                {
                    goto L0;
                }
            }
            c.V0 = 1;
            return;
        L0:;
            if (c.V1 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V0 = c.V1 ^ 0x4;
            c.V0 = (uint)(0u < c.V0 ? 1 : 0);
        }

        /// <summary>
        /// Returns 1 as soon as any of the 128 records from 0x80070000+25304 qualifies, else 0. A
        /// qualifying record is occupied (+38), has +60 nonzero and bit 0x200000 of +52 clear, lies
        /// within x -16..272 and y 0..240, and has signed +62 below 28672. A0 points at +62 of the
        /// current record (25366 = 25304 + 62), so the other fields are read at negative offsets.
        /// Unlike CheckEntityValid_tt_001, a zero or negative +62 passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void CheckAllEntitiesValid_tt_001(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A1 = 0;
            c.A2 = 0x200000;
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 25366;
        L0:;
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A0 - 24);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.A0 - 2);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU32(c.A0 - 10);
                    c.V0 = c.V0 & c.A2;
                    if (c.V0 == 0)
                    {
                        c.V1 = (uint)(short)mem.ReadU16(c.A0 - 60);
                        c.V0 = (uint)((int)c.V1 < -16 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)((int)c.V1 < 273 ? 1 : 0);
                        }
                        else
                        {
                            c.V0 = (uint)((int)c.V1 < 273 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V1 = (uint)(short)mem.ReadU16(c.A0 - 56);
                                c.V0 = (uint)((int)c.V1 < 241 ? 1 : 0);
                                if (c.V0 != 0 && (int)c.V1 >= 0)
                                {
                                    c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0);
                                    c.V0 = (uint)((int)c.V0 < 28672 ? 1 : 0);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = 1;
                                        return;
                                    }
                                    c.V0 = 1;
                                }
                            }
                        }
                    }
                }
            }
            c.A1 = c.A1 + 1;
            c.V0 = (uint)((int)c.A1 < 128 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L0_end;
            }
            c.A0 = c.A0 + 188;
            goto L0;
        L0_end:;
            c.A0 = c.A0 + 188;
            c.V0 = 0;
        }

        /// <summary>
        /// Returns 0, 1 or 2 from the halfword H at 0x80040000-14584 and the word W at
        /// 0x80090000+29856. H of 0x22 and H of 0x20 swap answers with W. For W in 32..52, 0x22
        /// gives 1 and 0x20 gives 0; for any other W, 0x22 gives 0 and 0x20 gives 1. Any other H
        /// gives 2. The W range is one unsigned test of W-32 below 21, so a W under 32 wraps around
        /// and fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void ServantUnk0_tt_001(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 29856);
            c.V0 = c.V0 - 32;
            c.V0 = (uint)(c.V0 < 21 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0x22;
            }
            else
            {
                c.V0 = 0x22;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU16(c.V1 - 14584);
                if (c.V1 != c.V0)
                {
                    c.V0 = c.V1 ^ 0x20;
                }
                else
                {
                    c.V0 = c.V1 ^ 0x20;
                    c.V0 = 1;
                    return;
                }
                // (H ^ 0x20) != 0, shifted left once, yields 2 for any H other than 0x20 and 0 for
                // 0x20.
                c.V0 = (uint)(0u < c.V0 ? 1 : 0);
                c.V0 = c.V0 << 1;
                return;
            }
            // W outside 32..52: the halfword is reloaded and compared with 0x22 and 0x20 in turn.
            c.A0 = 0x80040000;
            c.A0 = mem.ReadU16(c.A0 - 14584);
            if (c.A0 != c.V0)
            {
                c.V1 = 0x20;
            }
            else
            {
                c.V1 = 0x20;
                c.V0 = 0;
                return;
            }
            if (c.A0 == c.V1)
            {
                c.V0 = 1;
                return;
            }
            c.V0 = 1;
            c.V0 = 2;
        }
    }
}
