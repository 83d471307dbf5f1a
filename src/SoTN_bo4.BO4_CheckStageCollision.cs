/*
 * Runs one collision pass over a set of fixed memory words. It moves the current flag word at S4
 * into the slot 4 bytes later and zeroes it. When the first argument is nonzero, it refreshes the
 * second halfword of every probe offset pair from one of two tables, chosen by the low two bits of
 * another word. Using the saved previous flags, it adds the words at +25312 and +25316 into the
 * words at +25304 and +25308, scaling the first by 10/16 or 13/16 for some flag values and
 * skipping a direction whose flag bit is set. It then runs 4, 4 and 14 probes through a routine
 * whose address is read from memory, each probe filling a 36-byte record. BO4_CheckFloor,
 * BO4_CheckCeiling and BO4_CheckWallLeft each run only after the probe set before them has filled
 * its records, and the clears and the bit-32 update that follow read the current flag word, not
 * the saved one.
 */
namespace Recompiled
{
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;

    public static unsafe partial class SoTN_bo4
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO4_CheckStageCollision(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // Opens a 40-byte frame holding RA and S0–S4. The calls below overwrite RA, and the
            // loops use S0–S3 as counters and bases, so all six are reloaded just before the
            // return.
            c.SP = unchecked(c.SP - 40);
            memory.WriteU32(unchecked(c.SP + 32), c.S4);
            // S4 points at the current flag word for the whole method. Offsets written as +N in
            // these comments are added to the constant loaded just before them. The next steps
            // copy the old flags 4 bytes further on and zero this word, so T4 (that later word)
            // holds the previous pass's flags, and every flag test before the probes reads those.
            c.S4 = 2149384192; /* found in function CheckStageCollision */
            c.S4 = unchecked(c.S4 + 19824);
            memory.WriteU32(unchecked(c.SP + 36), c.RA);
            memory.WriteU32(unchecked(c.SP + 28), c.S3);
            memory.WriteU32(unchecked(c.SP + 24), c.S2);
            memory.WriteU32(unchecked(c.SP + 20), c.S1);
            memory.WriteU32(unchecked(c.SP + 16), c.S0);
            c.V0 = memory.ReadU32(c.S4);
            memory.WriteU32(unchecked(c.S4 + 0), 0);
            memory.WriteU32(unchecked(c.S4 + 4), c.V0);
            c.T2 = 2149384192; /* found in function CheckStageCollision */
            // T2 is the word 12 bytes past S4. Only its low two bits are used, to pick which
            // source table each copy loop reads.
            c.T2 = memory.ReadU32(unchecked(c.T2 + 19836));
            // A zero first argument skips both copy loops and leaves the probe offset tables as
            // they are. T4 is set in both arms because the code after the loops needs it either
            // way.
            if (c.A0 == 0u)
            {
                c.T4 = unchecked(c.S4 + 4);
            }
            else
            {
                c.T4 = unchecked(c.S4 + 4);
                c.T1 = unchecked(c.T2 & 3);
                c.V1 = 2149056512; /* found in function CheckStageCollision */
                c.V1 = unchecked(c.V1 + 4750);
                c.T0 = 2149056512; /* found in function CheckStageCollision */
                c.T0 = unchecked(c.T0 + 4716);
                c.A0 = 2149056512; /* found in function CheckStageCollision */
                c.A0 = unchecked(c.A0 + 4766);
                c.A3 = 2149056512; /* found in function CheckStageCollision */
                c.A3 = unchecked(c.A3 + 4724);
                c.A2 = 2149056512; /* found in function CheckStageCollision */
                c.A2 = unchecked(c.A2 + 4684);
                c.A1 = 2149056512; /* found in function CheckStageCollision */
                c.A1 = unchecked(c.A1 + 4692);
                // T3 = V1 + 16 and V1 steps by 4, so this loop runs 4 times (V1 = +4750, 4754,
                // 4758, 4762). Pass k writes one halfword to +4766+4k and one to +4750+4k. These
                // are the second halfwords of the pairs the first probe loop reads at +4764/+4766
                // and the second reads at +4748/+4750.
                c.T3 = unchecked(c.V1 + 16);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);

                    // Nonzero low bits take the tables at +4692 and +4684; zero takes +4724 and
                    // +4716. Sources step by 2 bytes while destinations step by 4, because
                    // destinations are every other halfword of a pair table.
                    if (c.T1 != 0u)
                    {
                        c.V0 = memory.ReadU16(c.A1);
                        memory.WriteU16(c.A0, (ushort)c.V0);
                        c.V0 = memory.ReadU16(c.A2);
                        memory.WriteU16(c.V1, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = memory.ReadU16(c.A3);
                        memory.WriteU16(c.A0, (ushort)c.V0);
                        c.V0 = memory.ReadU16(c.T0);
                        memory.WriteU16(c.V1, (ushort)c.V0);
                    }

                    c.V1 = unchecked(c.V1 + 4);
                    c.T0 = unchecked(c.T0 + 2);
                    c.A0 = unchecked(c.A0 + 4);
                    c.A3 = unchecked(c.A3 + 2);
                    c.A2 = unchecked(c.A2 + 2);
                    // Signed compare of the advanced V1 against the end marker; when V1 reaches
                    // +4766 the loop stops, after the fourth copy.
                    c.V0 = unchecked((int)c.V1 < (int)c.T3 ? 1u : 0u);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A1 = unchecked(c.A1 + 2);
                }
                c.A1 = unchecked(c.A1 + 2);
                c.A3 = unchecked(c.T2 & 3);
                c.V1 = 2149056512; /* found in function CheckStageCollision */
                c.V1 = unchecked(c.V1 + 4810);
                c.A2 = 2149056512; /* found in function CheckStageCollision */
                c.A2 = unchecked(c.A2 + 4732);
                c.A1 = 28;
                c.A0 = 2149056512; /* found in function CheckStageCollision */
                c.A0 = unchecked(c.A0 + 4700);
                // T0 = V1 + 28 with a step of 4 gives 7 passes (V1 = +4810 … +4834). A1 starts at
                // 28, so the other destination runs +4782, 4786 … 4806. Together they fill the
                // second halfword of all 14 pairs the third probe loop reads at +4780+4k, and pass
                // k writes the same value to pair k and pair k+7.
                c.T0 = unchecked(c.V1 + 28);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);

                    // Nonzero low bits of T2 read the table at +4700; zero reads +4732. Each
                    // source halfword is read twice, once for each destination.
                    if (c.A3 != 0u)
                    {
                        c.V0 = memory.ReadU16(c.A0);
                        c.At = 2149056512; /* found in function CheckStageCollision */
                        c.At = unchecked(c.At + c.A1);
                        memory.WriteU16(unchecked(c.At + 4754), (ushort)c.V0);
                        c.V0 = memory.ReadU16(c.A0);
                        memory.WriteU16(c.V1, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = memory.ReadU16(c.A2);
                        c.At = 2149056512; /* found in function CheckStageCollision */
                        c.At = unchecked(c.At + c.A1);
                        memory.WriteU16(unchecked(c.At + 4754), (ushort)c.V0);
                        c.V0 = memory.ReadU16(c.A2);
                        memory.WriteU16(c.V1, (ushort)c.V0);
                    }

                    c.V1 = unchecked(c.V1 + 4);
                    c.A2 = unchecked(c.A2 + 2);
                    c.A1 = unchecked(c.A1 + 4);
                    c.V0 = unchecked((int)c.V1 < (int)c.T0 ? 1u : 0u);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A0 = unchecked(c.A0 + 2);
                }
                c.A0 = unchecked(c.A0 + 2);
            }
            // V0 is the previous flags word. A1 keeps its top four bits (mask 61440) in both arms
            // because the positive-velocity block further down compares A1 as well.
            c.V0 = memory.ReadU32(c.T4);
            c.A0 = 2147942400; /* found in function CheckStageCollision */
            c.A0 = memory.ReadU32(unchecked(c.A0 + 25312));
            // The word at +25312 is added into the word at +25304 here only when it is negative
            // and bit 8 of the previous flags is clear. Non-negative values are handled by the
            // next block.
            if ((c.A0 & 0x80000000) == 0u)
            {
                c.A1 = unchecked(c.V0 & 61440);
            }
            else
            {
                c.A1 = unchecked(c.V0 & 61440);
                c.V0 = unchecked(c.V0 & 8);
                if (c.V0 != 0u)
                {
                    c.V0 = 49152;
                }
                else
                {
                    c.V0 = 49152;
                    // When the top bits equal 49152, the amount becomes A0 * 10 / 16: (A0 << 2) +
                    // A0 is 5·A0, and doubling gives 10·A0. For example, A0 = 32 gives 320 >> 4 =
                    // 20.
                    if (c.A1 != c.V0)
                    {
                        c.V0 = 53248;
                    }
                    else
                    {
                        c.V0 = 53248;
                        c.V0 = unchecked(c.A0 << 2);
                        c.V0 = unchecked(c.V0 + c.A0);
                        c.V0 = unchecked(c.V0 << 1);
                        // Adding 15 before the arithmetic shift rounds negative values toward
                        // zero, like a signed divide. A0 = -3 gives -30, then -15 >> 4 = -1, where
                        // a plain -30 >> 4 would give -2.
                        if ((c.V0 & 0x80000000) == 0u)
                        {
                            c.A0 = unchecked((uint)((int)c.V0 >> 4));
                        }
                        else
                        {
                            c.A0 = unchecked((uint)((int)c.V0 >> 4));
                            c.V0 = unchecked(c.V0 + 15);
                            c.A0 = unchecked((uint)((int)c.V0 >> 4));
                        }

                        c.V0 = 53248;
                    }

                    // When the top bits equal 53248, the amount becomes A0 * 13 / 16: ((A0 << 1) +
                    // A0) << 2 is 12·A0, plus A0 is 13·A0. For example, A0 = -32 gives -416, then
                    // (-416 + 15) >> 4 = -26. Any other top bits leave A0 unscaled.
                    if (c.A1 != c.V0)
                    {
                        c.V0 = unchecked(c.A0 << 1);
                    }
                    else
                    {
                        c.V0 = unchecked(c.A0 << 1);
                        c.V0 = unchecked(c.V0 + c.A0);
                        c.V0 = unchecked(c.V0 << 2);
                        c.V0 = unchecked(c.V0 + c.A0);
                        if ((c.V0 & 0x80000000) == 0u)
                        {
                            c.A0 = unchecked((uint)((int)c.V0 >> 4));
                        }
                        else
                        {
                            c.A0 = unchecked((uint)((int)c.V0 >> 4));
                            c.V0 = unchecked(c.V0 + 15);
                            c.A0 = unchecked((uint)((int)c.V0 >> 4));
                        }
                    }

                    // The word at +25304 gets A0, scaled or not, added with wraparound and written
                    // back as a full word.
                    c.V1 = 2147942400; /* found in function CheckStageCollision */
                    c.V1 = unchecked(c.V1 + 25304);
                    c.V0 = memory.ReadU32(c.V1);
                    c.V0 = unchecked(c.A0 + c.V0);
                    memory.WriteU32(c.V1, c.V0);
                }
            }
            c.V0 = 2147942400; /* found in function CheckStageCollision */
            c.V0 = memory.ReadU32(unchecked(c.V0 + 25312));
            // Same scheme for a positive word at +25312, gated by bit 4 and using 32768 and 36864
            // as the two scaling cases. A0 still holds the word read above, because a positive
            // value skipped the negative block.
            if ((int)c.V0 > 0)
            {
                c.V0 = memory.ReadU32(c.T4);
                c.V0 = unchecked(c.V0 & 4);
                if (c.V0 != 0u)
                {
                    c.V0 = 32768;
                }
                else
                {
                    c.V0 = 32768;
                    if (c.A1 != c.V0)
                    {
                        c.V0 = 36864;
                    }
                    else
                    {
                        c.V0 = 36864;
                        c.V0 = unchecked(c.A0 << 2);
                        c.V0 = unchecked(c.V0 + c.A0);
                        c.V0 = unchecked(c.V0 << 1);
                        if ((c.V0 & 0x80000000) == 0u)
                        {
                            c.A0 = unchecked((uint)((int)c.V0 >> 4));
                        }
                        else
                        {
                            c.A0 = unchecked((uint)((int)c.V0 >> 4));
                            c.V0 = unchecked(c.V0 + 15);
                            c.A0 = unchecked((uint)((int)c.V0 >> 4));
                        }

                        c.V0 = 36864;
                    }

                    if (c.A1 != c.V0)
                    {
                        c.V0 = unchecked(c.A0 << 1);
                    }
                    else
                    {
                        c.V0 = unchecked(c.A0 << 1);
                        c.V0 = unchecked(c.V0 + c.A0);
                        c.V0 = unchecked(c.V0 << 2);
                        c.V0 = unchecked(c.V0 + c.A0);
                        if ((c.V0 & 0x80000000) == 0u)
                        {
                            c.A0 = unchecked((uint)((int)c.V0 >> 4));
                        }
                        else
                        {
                            c.A0 = unchecked((uint)((int)c.V0 >> 4));
                            c.V0 = unchecked(c.V0 + 15);
                            c.A0 = unchecked((uint)((int)c.V0 >> 4));
                        }
                    }

                    c.V1 = 2147942400; /* found in function CheckStageCollision */
                    c.V1 = unchecked(c.V1 + 25304);
                    c.V0 = memory.ReadU32(c.V1);
                    c.V0 = unchecked(c.A0 + c.V0);
                    memory.WriteU32(c.V1, c.V0);
                }
            }
            // The word at +25316 is added into +25308 when it is negative and bit 2 of the
            // previous flags is clear, or when it is positive and bit 1 is clear. No scaling
            // applies on this axis. V1 is reloaded after the first add so the positive test reads
            // it fresh.
            c.V1 = 2147942400; /* found in function CheckStageCollision */
            c.V1 = memory.ReadU32(unchecked(c.V1 + 25316));
            if ((c.V1 & 0x80000000) != 0u)
            {
                c.V0 = memory.ReadU32(c.T4);
                c.V0 = unchecked(c.V0 & 2);
                if (c.V0 == 0u)
                {
                    c.V0 = 2147942400; /* found in function CheckStageCollision */
                    c.V0 = memory.ReadU32(unchecked(c.V0 + 25308));
                    c.V0 = unchecked(c.V0 + c.V1);
                    c.At = 2147942400; /* found in function CheckStageCollision */
                    memory.WriteU32(unchecked(c.At + 25308), c.V0);
                    c.V1 = 2147942400; /* found in function CheckStageCollision */
                    c.V1 = memory.ReadU32(unchecked(c.V1 + 25316));
                }
            }
            // S1 is zeroed on both paths because it serves as the probe counter of the loop below.
            if ((int)c.V1 <= 0)
            {
                c.S1 = 0u;
            }
            else
            {
                c.S1 = 0u;
                c.V0 = memory.ReadU32(c.T4);
                c.V0 = unchecked(c.V0 & 1);
                if (c.V0 == 0u)
                {
                    c.V0 = 2147942400; /* found in function CheckStageCollision */
                    c.V0 = memory.ReadU32(unchecked(c.V0 + 25308));
                    c.V0 = unchecked(c.V0 + c.V1);
                    c.At = 2147942400; /* found in function CheckStageCollision */
                    memory.WriteU32(unchecked(c.At + 25308), c.V0);
                }
            }
            // Four probes. Iteration i passes A0 and A1 as the halfwords at +25306 and +25310 plus
            // the offset pair at +4764+4i / +4766+4i, A2 as a 36-byte output record at +18976+36i,
            // and A3 = 0.
            c.S3 = 2147942400; /* found in function CheckStageCollision */
            c.S3 = unchecked(c.S3 + 25306);
            c.S2 = 0u;
            c.S0 = 0u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);

                c.A2 = 2149384192; /* found in function CheckStageCollision */
                c.A2 = unchecked(c.A2 + 18976);
                c.A2 = unchecked(c.S2 + c.A2);
                c.A3 = 0u;
                c.S2 = unchecked(c.S2 + 36);
                c.At = 2149056512; /* found in function CheckStageCollision */
                c.At = unchecked(c.At + c.S0);
                c.V0 = memory.ReadU16(unchecked(c.At + 4764));
                c.At = 2149056512; /* found in function CheckStageCollision */
                c.At = unchecked(c.At + c.S0);
                c.V1 = memory.ReadU16(unchecked(c.At + 4766));
                c.S0 = unchecked(c.S0 + 4);
                c.S1 = unchecked(c.S1 + 1);
                c.A0 = memory.ReadU16(c.S3);
                c.A1 = memory.ReadU16(unchecked(c.S3 + 4));
                c.A0 = unchecked(c.A0 + c.V0);
                // Shifting left and then arithmetically right by 16 keeps the low 16 bits of the
                // sum as a signed value, so a sum of 65535 is passed as -1.
                c.A0 = unchecked(c.A0 << 16);
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.A1 = unchecked(c.A1 + c.V1);
                c.A1 = unchecked(c.A1 << 16);
                c.V0 = 2147745792; /* found in function CheckStageCollision */
                // The probe routine is not fixed. Its address is loaded from a word in memory on
                // every iteration and run through the dispatcher, with RA set to the point after
                // the call.
                c.V0 = memory.ReadU32(unchecked(c.V0 - 14404));
                c.A1 = unchecked((uint)((int)c.A1 >> 16));
                c.RA = 2149326852; /* found in function CheckStageCollision */
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // S1 counts finished probes, and the loop ends after the fourth.
                c.V0 = unchecked((int)c.S1 < 4 ? 1u : 0u);
            }
            while (c.V0 != 0u);
            c.S1 = 0;
            c.RA = 2149326872; /* found in function CheckStageCollision */
            // Runs only after all four records starting at +18976 have been filled by the loop
            // above.
            Recompiled.SoTN_bo4.BO4_CheckFloor(c, m);
            // Second set of 4 probes. It uses the offset pairs at +4748/+4750 and writes records
            // from +19120, which lies directly after the first 4·36 = 144 bytes.
            c.S3 = 2147942400; /* found in function CheckStageCollision */
            c.S3 = unchecked(c.S3 + 25306);
            c.S2 = 0u;
            c.S0 = 0u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);

                c.A2 = 2149384192; /* found in function CheckStageCollision */
                c.A2 = unchecked(c.A2 + 19120);
                c.A2 = unchecked(c.S2 + c.A2);
                c.A3 = 0u;
                c.S2 = unchecked(c.S2 + 36);
                c.At = 2149056512; /* found in function CheckStageCollision */
                c.At = unchecked(c.At + c.S0);
                c.V0 = memory.ReadU16(unchecked(c.At + 4748));
                c.At = 2149056512; /* found in function CheckStageCollision */
                c.At = unchecked(c.At + c.S0);
                c.V1 = memory.ReadU16(unchecked(c.At + 4750));
                c.S0 = unchecked(c.S0 + 4);
                c.S1 = unchecked(c.S1 + 1);
                c.A0 = memory.ReadU16(c.S3);
                c.A1 = memory.ReadU16(unchecked(c.S3 + 4));
                c.A0 = unchecked(c.A0 + c.V0);
                c.A0 = unchecked(c.A0 << 16);
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.A1 = unchecked(c.A1 + c.V1);
                c.A1 = unchecked(c.A1 << 16);
                c.V0 = 2147745792; /* found in function CheckStageCollision */
                c.V0 = memory.ReadU32(unchecked(c.V0 - 14404));
                c.A1 = unchecked((uint)((int)c.A1 >> 16));
                c.RA = 2149326988; /* found in function CheckStageCollision */
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = unchecked((int)c.S1 < 4 ? 1u : 0u);
            }
            while (c.V0 != 0u);
            c.RA = 2149327008; /* found in function CheckStageCollision */
            Recompiled.SoTN_bo4.BO4_CheckCeiling(c, m);
            // From here on, the current flag word at S4 is tested, not the saved one at T4. Bit 1
            // with a non-negative word at +25316 clears the halfword at +25308, and the next test
            // clears it for bit 2 with a word ≤ 0.
            c.V0 = memory.ReadU32(c.S4);
            c.V0 = unchecked(c.V0 & 1);
            if (c.V0 != 0u)
            {
                c.V0 = 2147942400; /* found in function CheckStageCollision */
                c.V0 = memory.ReadU32(unchecked(c.V0 + 25316));
                if ((c.V0 & 0x80000000) == 0u)
                {
                    c.At = 2147942400; /* found in function CheckStageCollision */
                    memory.WriteU16(unchecked(c.At + 25308), 0);
                }
            }
            c.V0 = memory.ReadU32(c.S4);
            c.V0 = unchecked(c.V0 & 2);
            if (c.V0 == 0u)
            {
                c.S1 = 0u;
            }
            else
            {
                c.S1 = 0u;
                c.V0 = 2147942400; /* found in function CheckStageCollision */
                c.V0 = memory.ReadU32(unchecked(c.V0 + 25316));
                if ((int)c.V0 <= 0)
                {
                    c.At = 2147942400; /* found in function CheckStageCollision */
                    memory.WriteU16(unchecked(c.At + 25308), 0);
                }
            }
            // Third set: 14 probes with offset pairs at +4780+4i / +4782+4i, writing records from
            // +19264, again 144 bytes past the previous set. Only the loop bound differs from the
            // sets above.
            c.S3 = 2147942400; /* found in function CheckStageCollision */
            c.S3 = unchecked(c.S3 + 25306);
            c.S2 = 0u;
            c.S0 = 0u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);

                c.A2 = 2149384192; /* found in function CheckStageCollision */
                c.A2 = unchecked(c.A2 + 19264);
                c.A2 = unchecked(c.S2 + c.A2);
                c.A3 = 0u;
                c.S2 = unchecked(c.S2 + 36);
                c.At = 2149056512; /* found in function CheckStageCollision */
                c.At = unchecked(c.At + c.S0);
                c.V0 = memory.ReadU16(unchecked(c.At + 4780));
                c.At = 2149056512; /* found in function CheckStageCollision */
                c.At = unchecked(c.At + c.S0);
                c.V1 = memory.ReadU16(unchecked(c.At + 4782));
                c.S0 = unchecked(c.S0 + 4);
                c.S1 = unchecked(c.S1 + 1);
                c.A0 = memory.ReadU16(c.S3);
                c.A1 = memory.ReadU16(unchecked(c.S3 + 4));
                c.A0 = unchecked(c.A0 + c.V0);
                c.A0 = unchecked(c.A0 << 16);
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.A1 = unchecked(c.A1 + c.V1);
                c.A1 = unchecked(c.A1 << 16);
                c.V0 = 2147745792; /* found in function CheckStageCollision */
                c.V0 = memory.ReadU32(unchecked(c.V0 - 14404));
                c.A1 = unchecked((uint)((int)c.A1 >> 16));
                c.RA = 2149327220; /* found in function CheckStageCollision */
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = unchecked((int)c.S1 < 14 ? 1u : 0u);
            }
            while (c.V0 != 0u);
            c.RA = 2149327240; /* found in function CheckStageCollision */
            // Calls a fixed address through the dispatcher, with no argument setup of its own,
            // between the wall probes and BO4_CheckWallLeft.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336264);
            c.RA = 2149327248; /* found in function CheckStageCollision */
            Recompiled.SoTN_bo4.BO4_CheckWallLeft(c, m);
            // Bit 4 with a positive word at +25312, or bit 8 with a negative one, clears the
            // halfword at +25304. This uses the same bits that gated the add into that word, but
            // read from the current flags.
            c.V0 = memory.ReadU32(c.S4);
            c.V0 = unchecked(c.V0 & 4);
            if (c.V0 != 0u)
            {
                c.V0 = 2147942400; /* found in function CheckStageCollision */
                c.V0 = memory.ReadU32(unchecked(c.V0 + 25312));
                if ((int)c.V0 > 0)
                {
                    c.At = 2147942400; /* found in function CheckStageCollision */
                    memory.WriteU16(unchecked(c.At + 25304), 0);
                }
            }
            c.V0 = memory.ReadU32(c.S4);
            c.V0 = unchecked(c.V0 & 8);
            if (c.V0 != 0u)
            {
                c.V0 = 2147942400; /* found in function CheckStageCollision */
                c.V0 = memory.ReadU32(unchecked(c.V0 + 25312));
                if ((c.V0 & 0x80000000) != 0u)
                {
                    c.At = 2147942400; /* found in function CheckStageCollision */
                    memory.WriteU16(unchecked(c.At + 25304), 0);
                }
            }
            // Bit 32768 of the current flags sets bit 32 here. The V0 computed in the other arm is
            // overwritten below without being stored, so only this arm writes.
            c.V1 = memory.ReadU32(c.S4);
            c.V0 = unchecked(c.V1 & 32768);
            if (c.V0 == 0u)
            {
                c.V0 = unchecked(c.V1 | 32);
            }
            else
            {
                c.V0 = unchecked(c.V1 | 32);
                memory.WriteU32(c.S4, c.V0);
            }
            // Tests bit 1 of the first word of probe records 1, 2 and 3 from the first loop
            // (+19012, +19048 and +19084 are +18976 plus 36, 72 and 108); record 0 is not tested.
            // The checks stop at the first record with the bit clear and leave V0 zero, so bit 32
            // is set if any of the three lacks it.
            c.V0 = 2149384192; /* found in function CheckStageCollision */
            c.V0 = memory.ReadU32(unchecked(c.V0 + 19012));
            c.V0 = unchecked(c.V0 & 1);
            if (c.V0 != 0u)
            {
                c.V0 = 2149384192; /* found in function CheckStageCollision */
                c.V0 = memory.ReadU32(unchecked(c.V0 + 19048));
                c.V0 = unchecked(c.V0 & 1);
                if (c.V0 != 0u)
                {
                    c.V0 = 2149384192; /* found in function CheckStageCollision */
                    c.V0 = memory.ReadU32(unchecked(c.V0 + 19084));
                    c.V0 = unchecked(c.V0 & 1);
                }
            }
            if (c.V0 == 0u)
            {
                c.V0 = memory.ReadU32(c.S4);
                c.V0 = unchecked(c.V0 | 32);
                memory.WriteU32(c.S4, c.V0);
            }
            // Restores RA and S0–S4 from the frame and pops its 40 bytes, so the caller gets back
            // the register values it had at entry.
            c.RA = memory.ReadU32(unchecked(c.SP + 36));
            c.S4 = memory.ReadU32(unchecked(c.SP + 32));
            c.S3 = memory.ReadU32(unchecked(c.SP + 28));
            c.S2 = memory.ReadU32(unchecked(c.SP + 24));
            c.S1 = memory.ReadU32(unchecked(c.SP + 20));
            c.S0 = memory.ReadU32(unchecked(c.SP + 16));
            c.SP = unchecked(c.SP + 40);
            return;
        }
    }
}
