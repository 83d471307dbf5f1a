/*
 * Collision and pickup routines run against emulated memory through a CPU register context:
 * arguments arrive in A0–A3, results leave in V0, and a routine that calls out saves RA and the S
 * registers it uses in a frame below SP and restores them before returning. Most routines work on
 * an object whose pointer sits in one fixed global word (15432 below 2147942400) and address its
 * fields by byte offset. External routines are loaded from a fixed function-pointer table and run
 * through Dispatcher.Call after RA is set to the return address. Two of those routines fill a
 * buffer at SP+16 whose flag word and halfwords the caller reads back. The probe routines move the
 * object by what that buffer reports, the overlap test pushes a second record out of a box, and
 * the collect routines raise a capped counter and then destroy the object.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_rbo4 {
        /// <summary>
        /// Walks a path of halfword (x step, y step) pairs starting at A0, A1 pairs long, from the
        /// halfwords at +2 and +6 of the global-pointer object, probing through the table routine
        /// at each point. The walk stops at the first probe whose flag word has the 2 bit set,
        /// unless that probe is the first step and also has the 0x8000 bit. On that stop a halfword
        /// from the probe buffer is added to the object's +2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO4_CheckFieldCollision(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Keep the pair count in V0 before A1 is reused for the object pointer.
            c.V0 = c.A1;
            c.A1 = 2147942400;
            c.A1 = a.ReadU32(c.A1 - 15432u);
            // Prologue
            c.SP -= 88;
            a.WriteU32(c.SP + 80, c.RA);
            a.WriteU32(c.SP + 76, c.S5);
            a.WriteU32(c.SP + 72, c.S4);
            a.WriteU32(c.SP + 68, c.S3);
            a.WriteU32(c.SP + 64, c.S2);
            a.WriteU32(c.SP + 60, c.S1);
            a.WriteU32(c.SP + 56, c.S0);
            // A zero word at +8 skips the whole walk; otherwise its sign picks the x direction
            // below.
            c.S3 = a.ReadU32(c.A1 + 8);
            if (c.S3 == 0u) {
                c.S0 = c.A0;
            } else {
                c.S0 = c.A0;
                // The count is sign-extended from 16 bits, so 0 or anything negative as a short
                // (for example 0x8000) runs no probes.
                c.V0 = (uint)(c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                // S1 and S4 are the running x and y and carry from step to step, so each pair is
                // an offset from the previous probe point, not from the start.
                c.S1 = a.ReadU16(c.A1 + 2);
                c.S4 = a.ReadU16(c.A1 + 6);
                if ((int)c.V0 <= 0) {
                    c.S2 = 0u;
                } else {
                    c.S2 = 0u;
                    // S2 counts finished steps and S5 holds the limit; the loop test compares them
                    // as signed 16-bit values.
                    c.S5 = c.V0;
                    do {
                        Interrupts.Poll(c, m);
                        // x moves against the sign of the +8 word: subtract when it is positive,
                        // add when negative. Example: start x 100, +8 positive, steps (4, 0) then
                        // (4, 0): probes land at x 96 and then 92 with y unchanged.
                        if ((int)c.S3 < 0) {
                            c.V0 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 + c.V0;
                        } else {
                            c.V0 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        c.A0 = (uint)(c.S1 << 16);
                        c.A0 = (uint)((int)c.A0 >> 16);
                        // The buffer runs from SP+16 up to the saved registers at SP+56; the flag
                        // word at SP+16 and the halfwords at SP+36 and SP+44 are read back after
                        // the call.
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A1 = a.ReadU16(c.S0);
                        c.V0 = 2147745792u;
                        // The probe routine's address is loaded from the table again on every
                        // step.
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = (uint)(c.A1 << 16);
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 2149175856u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = a.ReadU32(c.SP + 16);
                        // With the 2 bit clear the walk just moves on to the next pair.
                        c.V0 = c.V1 & 2;
                        if (c.V0 == 0u) {
                            c.S0 = c.S0 + 2u;
                        } else {
                            c.S0 = c.S0 + 2u;
                            // With the 2 bit set, the 0x8000 bit matters only on the first step
                            // (low half of S2 zero): that probe is ignored and the walk continues,
                            // while on any later step the walk still ends.
                            c.V0 = c.V1 & 32768;
                            if (c.V0 == 0u) {
                                c.V0 = (uint)(c.S2 << 16);
                            } else {
                                c.V0 = (uint)(c.S2 << 16);
                                if (c.V0 == 0u) {
                                    c.V0 = c.S2 + 1u;
                                    goto L0;
                                }
                                c.V0 = c.S2 + 1u;
                            }
                            // The object pointer is read again because V0 was reused. The
                            // correction comes from SP+44 when the +8 word is negative and from
                            // SP+36 otherwise, and it is added to +2 with 16-bit wrap before the
                            // loop exits.
                            if ((int)c.S3 < 0) {
                                c.V0 = 2147942400;
                                c.V0 = a.ReadU32(c.V0 - 15432u);
                                c.A0 = a.ReadU16(c.SP + 44);
                            } else {
                                c.V0 = 2147942400;
                                c.V0 = a.ReadU32(c.V0 - 15432u);
                                c.A0 = a.ReadU16(c.SP + 36);
                            }
                            c.V1 = a.ReadU16(c.V0 + 2);
                            c.V1 = c.V1 + c.A0;
                            a.WriteU16(c.V0 + 2, (ushort)c.V1);
                            break;
                        }
                        c.V0 = c.S2 + 1u;
                        L0:;
                        c.S2 = c.V0;
                        // Signed 16-bit comparison of the step count against the limit ends the
                        // loop after S5 steps.
                        c.V0 = (uint)(c.V0 << 16);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.V0 < (int)c.S5 ? 1u : 0u;
                    } while (c.V0 != 0u);
                }
            }
            // Epilogue
            c.RA = a.ReadU32(c.SP + 80);
            c.S5 = a.ReadU32(c.SP + 76);
            c.S4 = a.ReadU32(c.SP + 72);
            c.S3 = a.ReadU32(c.SP + 68);
            c.S2 = a.ReadU32(c.SP + 64);
            c.S1 = a.ReadU32(c.SP + 60);
            c.S0 = a.ReadU32(c.SP + 56);
            c.SP += 88;
        }

        /// <summary>
        /// Tests whether the box of the object at A0 overlaps the record at 2147942400+13272 (kept
        /// in S4) and, by the option bits in A3, pushes that record along one axis. A1 and A2 are
        /// added to the half-extents the box routine reports at SP+36 and SP+40. V0 is 0 when
        /// nothing is pushed and 1 after a push of +2. After a push of +6 it is 4 or 2 by branch,
        /// but only when the low two bits of the word loaded into S6 are zero; otherwise it is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO4_GetPlayerCollisionWith(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Prologue
            c.SP -= 88;
            a.WriteU32(c.SP + 76, c.S5);
            c.S5 = c.A1;
            a.WriteU32(c.SP + 68, c.S3);
            c.S3 = c.A2;
            a.WriteU32(c.SP + 64, c.S2);
            a.WriteU32(c.SP + 72, c.S4);
            // The record's halfwords at +2 and +6 are compared against the object's +2 and +6, and
            // they are the ones rewritten by a push.
            c.S4 = 2147942400;
            c.S4 = c.S4 + 13272;
            a.WriteU32(c.SP + 84, c.RA);
            a.WriteU32(c.SP + 80, c.S6);
            a.WriteU32(c.SP + 60, c.S1);
            a.WriteU32(c.SP + 56, c.S0);
            c.S0 = a.ReadU16(c.A0 + 2);
            c.T0 = a.ReadU16(c.A0 + 6);
            c.S6 = 2147942400;
            c.S6 = a.ReadU32(c.S6 + 12076);
            // Early reject: the object's +2 must lie in -32..288 and its +6 in -384..384 as signed
            // shorts. Adding the bias and comparing unsigned folds both bounds into one test.
            // Outside either range the result is 0.
            c.V0 = c.S0 + 32;
            c.V0 = (uint)(c.V0 & 65535);
            c.V0 = c.V0 < 321 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.S2 = c.A3;
            } else {
                c.S2 = c.A3;
                c.V0 = c.T0 + 384;
                c.V0 = (uint)(c.V0 & 65535);
                c.V0 = c.V0 < 769 ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = 0u;
                    goto L7;
                }
                c.V0 = 0u;
                // T0 becomes the record's +6 minus the object's +6, and A1 the record's +2 minus
                // the object's +2.
                c.V0 = 2147942400;
                c.V0 = a.ReadU16(c.V0 + 13278);
                c.V0 = c.V0 - c.T0;
                c.T0 = c.V0;
                c.V0 = 2147942400;
                c.V0 = a.ReadU16(c.V0 + 13274);
                // A nonzero halfword at +20 mirrors the box: the offset at +16 is added to the +2
                // difference instead of subtracted. The offset at +18 is always subtracted from
                // the +6 difference.
                c.V1 = a.ReadU16(c.A0 + 20);
                if (c.V1 == 0u) {
                    c.A1 = c.V0 - c.S0;
                } else {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = a.ReadU16(c.A0 + 16);
                    c.S0 = c.V0 + c.A1;
                    goto L0;
                }
                c.V0 = a.ReadU16(c.A0 + 16);
                c.S0 = c.A1 - c.V0;
                L0:;
                c.V0 = a.ReadU16(c.A0 + 18);
                c.S1 = c.T0 - c.V0;
                c.V0 = 2147745792u;
                // This table routine fills the buffer at SP+16, which supplies the half-extents at
                // SP+36 and SP+40.
                c.V0 = a.ReadU32(c.V0 - 14232u);
                c.A0 = c.SP + 16u;
                c.RA = 2149176232;
                Dispatcher.Call(c, m, c.V0);
                // T2 records the side: value 1 when the +2 difference is positive as a signed
                // short, value 2 when the +6 difference is.
                c.V0 = (uint)(c.S0 << 16);
                c.A0 = 0 < (int)c.V0 ? 1u : 0u;
                c.T2 = c.A0;
                c.V0 = a.ReadU16(c.SP + 36);
                c.V1 = a.ReadU16(c.SP + 40);
                c.A1 = c.S5 + c.V0;
                c.V0 = (uint)(c.S1 << 16);
                if ((int)c.V0 <= 0) {
                    c.A2 = c.S3 + c.V1;
                } else {
                    c.A2 = c.S3 + c.V1;
                    c.T2 = c.A0 | 2u;
                }
                // S0 and T0 become each difference plus its half-extent sum, and S5 and S3 become
                // twice each sum. An axis overlaps when the shifted difference lies in 0..twice
                // the sum, and comparing unsigned 16-bit values rejects negatives too. Example:
                // sum 20 and difference -5 give 15, within 0..40; difference -25 gives 0xFFFB,
                // above 40, so the result is 0.
                c.T1 = c.S0 + c.A1;
                c.S0 = c.T1;
                c.A3 = c.S1 + c.A2;
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = (uint)(c.S0 & 65535);
                c.A0 = (uint)(c.S5 & 65535);
                c.V0 = c.A0 < c.V0 ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.S3 = c.A2 << 1;
                } else {
                    c.S3 = c.A2 << 1;
                    c.V1 = (uint)(c.T0 & 65535);
                    c.V0 = (uint)(c.S3 & 65535);
                    c.V0 = c.V0 < c.V1 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = 0u;
                        goto L7;
                    }
                    c.V0 = 0u;
                    // The +6 pushes are tried only when the +2 axis overlap is strictly inside,
                    // neither 0 nor exactly twice the sum; touching edges go straight to the +2
                    // test.
                    c.V0 = (uint)(c.T1 << 16);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0u) {
                        if (c.V0 == c.A0) {
                            // Option 4 is skipped when T2 is exactly 2 or the record's +12 word is
                            // negative. Otherwise a +6 depth A3 below 8 is subtracted from the
                            // record's +6 and from the halfword at 2148073472+29838, and 65 is
                            // ORed into the word at 2147942400+12064.
                            c.V0 = c.S2 & 4u;
                        } else {
                            c.V0 = c.S2 & 4u;
                            if (c.V0 == 0u) {
                                c.V1 = (uint)(c.T2 & 65535);
                            } else {
                                c.V1 = (uint)(c.T2 & 65535);
                                c.V0 = 2u;
                                if (c.V1 == c.V0) {
                                    c.V0 = c.S2 & 2u;
                                    goto L1;
                                }
                                c.V0 = c.S2 & 2u;
                                c.V0 = a.ReadU32(c.S4 + 12);
                                if ((int)c.V0 < 0) {
                                    c.V0 = (uint)(c.A3 << 16);
                                } else {
                                    c.V0 = (uint)(c.A3 << 16);
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (int)c.V0 < 8 ? 1u : 0u;
                                    if (c.V0 == 0u) {
                                        c.V0 = c.S6 & 3u;
                                    } else {
                                        c.V0 = c.S6 & 3u;
                                        c.V0 = c.V0 < 1u ? 1u : 0u;
                                        c.V0 = c.V0 << 2;
                                        c.A1 = 2148073472;
                                        c.A1 = c.A1 + 29838;
                                        c.V1 = a.ReadU16(c.S4 + 6);
                                        c.A2 = 2147942400;
                                        c.A2 = c.A2 + 12064;
                                        c.V1 = c.V1 - c.A3;
                                        a.WriteU16(c.S4 + 6, (ushort)c.V1);
                                        c.V1 = a.ReadU16(c.A1);
                                        c.A0 = a.ReadU32(c.A2);
                                        c.V1 = c.V1 - c.A3;
                                        c.A0 = c.A0 | 65u;
                                        goto L5;
                                    }
                                }
                            }
                            c.V0 = c.S2 & 2u;
                            // Option 2 needs the value 2 in T2, and if the record's +12 word is
                            // positive it also needs option 16. The depth from the other side, S3
                            // minus T0, is added to +6 and to the 29838 halfword when it is below
                            // 16, and 66 is ORed in. A depth of 16 or more is kept in T0 and used
                            // by the +2 test below.
                            L1:;
                            if (c.V0 == 0u) {
                                c.V0 = c.T2 & 2u;
                            } else {
                                c.V0 = c.T2 & 2u;
                                if (c.V0 == 0u) {
                                    c.V0 = (uint)(c.T0 << 16);
                                    goto L2;
                                }
                                c.V0 = (uint)(c.T0 << 16);
                                c.V0 = a.ReadU32(c.S4 + 12);
                                if ((int)c.V0 <= 0) {
                                    c.A3 = c.S3 - c.T0;
                                } else {
                                    c.A3 = c.S3 - c.T0;
                                    c.V0 = c.S2 & 16u;
                                    if (c.V0 == 0u) {
                                        c.V0 = (uint)(c.T0 << 16);
                                        goto L2;
                                    }
                                    c.V0 = (uint)(c.T0 << 16);
                                }
                                c.V0 = (uint)(c.A3 << 16);
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (int)c.V0 < 16 ? 1u : 0u;
                                if (c.V0 == 0u) {
                                    c.T0 = c.A3;
                                } else {
                                    c.T0 = c.A3;
                                    c.V0 = c.S6 & 3u;
                                    c.V0 = c.V0 < 1u ? 1u : 0u;
                                    c.V0 = c.V0 << 1;
                                    c.A1 = 2148073472;
                                    c.A1 = c.A1 + 29838;
                                    c.V1 = a.ReadU16(c.S4 + 6);
                                    c.A2 = 2147942400;
                                    c.A2 = c.A2 + 12064;
                                    c.V1 = c.A3 + c.V1;
                                    a.WriteU16(c.S4 + 6, (ushort)c.V1);
                                    c.V1 = a.ReadU16(c.A1);
                                    c.A0 = a.ReadU32(c.A2);
                                    c.V1 = c.A3 + c.V1;
                                    c.A0 = c.A0 | 66u;
                                    goto L5;
                                }
                            }
                        }
                    }
                    // A push of +2 needs option 1 and a +6 value in T0 that is neither 0 nor equal
                    // to twice the sum; every other case returns 0.
                    c.V0 = (uint)(c.T0 << 16);
                    L2:;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    if (c.V1 == 0u) {
                        c.V0 = (uint)(c.S3 & 65535);
                        goto L6;
                    }
                    c.V0 = (uint)(c.S3 & 65535);
                    if (c.V1 == c.V0) {
                        c.V0 = c.S2 & 1u;
                        goto L6;
                    }
                    c.V0 = c.S2 & 1u;
                    if (c.V0 == 0u) {
                        c.V0 = c.T2 & 1u;
                        goto L6;
                    }
                    c.V0 = c.T2 & 1u;
                    // With value 1 in T2 the record is pushed forward by the rest of the overlap,
                    // twice the sum minus S0; otherwise it is pushed back by S0 itself. Example:
                    // sum 20 and difference 5 give S0 25, so the forward push is 15.
                    if (c.V0 == 0u) {
                        c.A1 = c.S5 - c.S0;
                    } else {
                        c.A1 = c.S5 - c.S0;
                        // Option 8 caps the push: any amount of 3 or more becomes 2, so the record
                        // moves at most 2 per call.
                        c.V0 = c.S2 & 8u;
                        if (c.V0 == 0u) {
                            c.S0 = c.A1;
                        } else {
                            c.S0 = c.A1;
                            c.V0 = (uint)(c.A1 << 16);
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (int)c.V0 < 3 ? 1u : 0u;
                            if (c.V0 != 0u) {
                                c.V0 = 1u;
                                goto L3;
                            }
                            c.V0 = 1u;
                            c.S0 = 2u;
                        }
                        c.V0 = 1u;
                        L3:;
                        // The same amount goes to the halfword at 2148073472+29834 as to the
                        // record's +2, 72 is ORed into the word at 2147942400+12064, and V0 is 1.
                        c.A1 = 2148073472;
                        c.A1 = c.A1 + 29834;
                        c.V1 = a.ReadU16(c.S4 + 2);
                        c.A2 = 2147942400;
                        c.A2 = c.A2 + 12064;
                        c.V1 = c.S0 + c.V1;
                        a.WriteU16(c.S4 + 2, (ushort)c.V1);
                        c.V1 = a.ReadU16(c.A1);
                        c.A0 = a.ReadU32(c.A2);
                        c.V1 = c.S0 + c.V1;
                        c.A0 = c.A0 | 72u;
                        goto L5;
                    }
                    // Pushing back subtracts S0, capped the same way under option 8, and ORs in
                    // 68.
                    c.V0 = c.S2 & 8u;
                    if (c.V0 == 0u) {
                        c.V0 = (uint)(c.S0 << 16);
                    } else {
                        c.V0 = (uint)(c.S0 << 16);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.V0 < 3 ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.V0 = 1u;
                            goto L4;
                        }
                        c.V0 = 1u;
                        c.S0 = 2u;
                    }
                    c.V0 = 1u;
                    L4:;
                    c.A1 = 2148073472;
                    c.A1 = c.A1 + 29834;
                    c.V1 = a.ReadU16(c.S4 + 2);
                    c.A2 = 2147942400;
                    c.A2 = c.A2 + 12064;
                    c.V1 = c.V1 - c.S0;
                    a.WriteU16(c.S4 + 2, (ushort)c.V1);
                    c.V1 = a.ReadU16(c.A1);
                    c.A0 = a.ReadU32(c.A2);
                    c.V1 = c.V1 - c.S0;
                    c.A0 = c.A0 | 68u;
                    // Shared tail of all four pushes: A1 holds the halfword address and V1 its new
                    // value, and A2 holds the flag word address and A0 its new value.
                    L5:;
                    a.WriteU16(c.A1, (ushort)c.V1);
                    a.WriteU32(c.A2, c.A0);
                    goto L7;
                }
            }
            L6:;
            // Every path that pushes nothing ends here with 0.
            c.V0 = 0u;
            L7:;
            // Epilogue
            c.RA = a.ReadU32(c.SP + 84);
            c.S6 = a.ReadU32(c.SP + 80);
            c.S5 = a.ReadU32(c.SP + 76);
            c.S4 = a.ReadU32(c.SP + 72);
            c.S3 = a.ReadU32(c.SP + 68);
            c.S2 = a.ReadU32(c.SP + 64);
            c.S1 = a.ReadU32(c.SP + 60);
            c.S0 = a.ReadU32(c.SP + 56);
            c.SP += 88;
        }

        /// <summary>
        /// Calls RBO4_PreventEntityFromRespawning on the entity at A0. It is then destroyed when
        /// the 2 bit of the byte at 2148073472+31086 is clear, or else rewritten in place. The low
        /// 12 bits of its +48 halfword pick the form: below 128 the value is kept, +38 becomes 3
        /// and +80 and +82 are cleared; from 128 up the value minus 128 is stored and +38 becomes
        /// 10. Each branch stores its own code address at +40, and both set the byte at +109 to 16
        /// and clear +44.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO4_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Prologue
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            a.WriteU32(c.SP + 20, c.RA);
            c.S0 = c.A0;
            c.RA = 2149176880;
            RBO4_PreventEntityFromRespawning(c, m);
            c.V0 = 2148073472;
            c.V0 = a.ReadU8(c.V0 + 31086);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) {
                // A0 is reloaded from S0 for the destroy call.
                c.A0 = c.S0;
                c.RA = 2149176912;
                DestroyEntity_rbo4(c, m);
            } else {
                c.V0 = a.ReadU16(c.S0 + 48);
                // Example: 0x1085 masks to 133, 128 or more, so +48 becomes 5 and +38 becomes 10;
                // 0x0045 masks to 69, which is kept, and +38 becomes 3.
                c.A0 = c.V0 & 4095u;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = c.V1 < 128u ? 1u : 0u;
                if (c.V0 == 0u) {
                    // In this branch the store is replaced at L0 by the value minus 128.
                    a.WriteU16(c.S0 + 48, (ushort)c.V1);
                } else {
                    a.WriteU16(c.S0 + 48, (ushort)c.V1);
                    c.V0 = 3u;
                    a.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = 2149187584u;
                    c.V0 = c.V0 - 9148u;
                    a.WriteU32(c.S0 + 40, c.V0);
                    a.WriteU16(c.S0 + 82, (ushort)0u);
                    a.WriteU16(c.S0 + 80, (ushort)0u);
                    goto L0;
                }
                c.V1 = c.A0 - 128u;
                c.V0 = 10u;
                a.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 2149187584u;
                c.V0 = c.V0 - 6568u;
                a.WriteU32(c.S0 + 40, c.V0);
                L0:;
                c.V0 = 16u;
                a.WriteU16(c.S0 + 48, (ushort)c.V1);
                a.WriteU8(c.S0 + 109, (byte)c.V0);
                a.WriteU16(c.S0 + 44, (ushort)0u);
            }
            // Epilogue
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// While the global-pointer object's +12 word is not negative, the signed halfword step at
        /// +136 is added to the accumulator at +132 and the result is copied to +8. The step is
        /// negated when the accumulator equals 65536 or -65536, so +8 swings between those bounds.
        /// Then +12 grows by 8192 while it is below 16384.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO4_PrizeDropFall(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.A0 = 2147942400;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.V0 = a.ReadU32(c.A0 + 12);
            if ((int)c.V0 >= 0) {
                c.V0 = a.ReadU16(c.A0 + 136);
                c.V0 = (uint)(short)c.V0;
                c.V1 = a.ReadU32(c.A0 + 132);
                c.V1 = c.V0 + c.V1;
                c.V0 = 65536u;
                a.WriteU32(c.A0 + 132, c.V1);
                // Reversal needs an exact match with 65536 or 4294901760, its negative as
                // unsigned. Example: step 2048 and accumulator 63488 reach 65536, so the step
                // becomes -2048.
                if (c.V1 == c.V0) {
                    a.WriteU32(c.A0 + 8, c.V1);
                } else {
                    a.WriteU32(c.A0 + 8, c.V1);
                    c.V0 = 4294901760u;
                    if (c.V1 != c.V0) {
                        goto L0;
                    }
                }
                c.V0 = a.ReadU16(c.A0 + 136);
                c.V0 = 0u - c.V0;
                a.WriteU16(c.A0 + 136, (ushort)c.V0);
                L0:;
                c.A0 = 2147942400;
                c.A0 = a.ReadU32(c.A0 - 15432);
            }
            c.V1 = a.ReadU32(c.A0 + 12);
            // Signed compare. Example: from 0 the word goes to 8192, then 16384, and stays; from
            // 10000 it goes once to 18192. A negative +12 skips the swing above but still grows
            // here.
            c.V0 = (int)c.V1 < 16384 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 + 8192u;
                return;
            }
            c.V0 = c.V1 + 8192u;
            a.WriteU32(c.A0 + 12, c.V0);
        }

        /// <summary>
        /// Probes through the table routine at the object's +2 and at its +6 minus 7 and plus 7,
        /// all sign-extended, and acts when the flag word has the 1 or 4 bit (mask 5). A nonzero
        /// low half of A0 lands or drops the object; a zero one runs only the drop path when
        /// nothing is hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO4_PrizeDropFall2(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 - 15432);
            // Prologue
            c.SP -= 64;
            a.WriteU32(c.SP + 60, c.RA);
            a.WriteU32(c.SP + 56, c.S0);
            // The minus-7 probe runs only while the +8 word is negative, and a hit there clears
            // the +12 word.
            c.V0 = a.ReadU32(c.V1 + 8);
            if ((int)c.V0 >= 0) {
                c.S0 = c.A0;
            } else {
                c.S0 = c.A0;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = a.ReadU16(c.V1 + 2);
                c.A0 = (uint)(short)c.A0;
                c.A1 = a.ReadU16(c.V1 + 6);
                c.A1 = (uint)(short)c.A1;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 - 7u;
                c.RA = 2149177248;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u) {
                    c.A2 = c.SP + 16u;
                    goto L0;
                }
                c.A2 = c.SP + 16u;
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 - 15432);
                a.WriteU32(c.V0 + 12, 0u);
            }
            c.A2 = c.SP + 16u;
            L0:;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.A3 = 0u;
            c.A0 = a.ReadU16(c.V0 + 2);
            c.A0 = (uint)(short)c.A0;
            c.A1 = a.ReadU16(c.V0 + 6);
            c.A1 = (uint)(short)c.A1;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 2149177328;
            Dispatcher.Call(c, m, c.V0);
            // Nonzero A0: with no hit, func_8019C5D8 and then RBO4_FallEntity run. A hit clears +8
            // and +12, then adds 8192 to the word at +4 when the 4 bit is set, or otherwise adds
            // the buffer halfword at SP+40 to +6.
            c.V0 = c.S0 & 65535u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u) {
                    c.RA = 2149177368;
                    func_8019C5D8(c, m);
                    c.RA = 2149177376;
                    RBO4_FallEntity(c, m);
                } else {
                    // The object pointer is read again because A0 may have changed during the
                    // dispatched call.
                    c.A0 = 2147942400;
                    c.A0 = a.ReadU32(c.A0 - 15432);
                    a.WriteU32(c.A0 + 8, 0u);
                    a.WriteU32(c.A0 + 12, 0u);
                    c.V0 = a.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 4u;
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU32(c.A0 + 4);
                        c.V0 = c.V0 + 8192u;
                        a.WriteU32(c.A0 + 4, c.V0);
                    } else {
                        c.V0 = a.ReadU16(c.A0 + 6);
                        c.V1 = a.ReadU16(c.SP + 40);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU16(c.A0 + 6, (ushort)c.V0);
                    }
                }
            } else {
                // Zero A0: a hit leaves the object as it is; no hit runs func_8019C5D8 and then
                // RBO4_PrizeDropFall.
                c.V0 = a.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u) {
                    c.RA = 2149177496;
                    func_8019C5D8(c, m);
                    c.RA = 2149177504;
                    RBO4_PrizeDropFall(c, m);
                }
            }
            // Epilogue
            c.RA = a.ReadU32(c.SP + 60);
            c.S0 = a.ReadU32(c.SP + 56);
            c.SP += 64;
        }

        /// <summary>
        /// Calls the table routine at 2147745792-14372 with A0 1658. It then adds the signed byte
        /// at index A0 (low 16 bits) of the table at 2149056512+4236 to the word at
        /// 2148073472+31656, capped by the word after it, and destroys the global-pointer object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO4_CollectHeart(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Prologue
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            a.WriteU32(c.SP + 20, c.RA);
            c.A0 = 1658;
            c.RA = 2149177556;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 2148073472;
            c.A1 = c.A1 + 31656;
            c.S0 = c.S0 & 65535u;
            c.At = 2149056512;
            c.At = c.At + c.S0;
            c.V0 = (uint)(sbyte)a.ReadU8(c.At + 4236);
            c.V1 = a.ReadU32(c.A1);
            c.A0 = 2148073472;
            c.A0 = a.ReadU32(c.A0 + 31660);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A1, c.V0);
            // Signed comparison. Example: count 48, byte 5 and cap 50 give 53, which is stored and
            // then replaced by 50. A negative byte lowers the count with no floor.
            c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0u) {
                a.WriteU32(c.A1, c.A0);
            }
            c.A0 = 2147942400;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.RA = 2149177632;
            DestroyEntity_rbo4(c, m);
            // Epilogue
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Calls the same table routine with A0 1705, then uses A0 minus 2 (low 16 bits) as an
        /// index into two word tables at 2149056512+4092 and +4052, so A0 2 selects the first
        /// entry. The first table's value is added to the word at 2148073472+31728 under a cap, and
        /// the second's is passed with A1 1 to RBO4_BottomCornerText before the global-pointer
        /// object is destroyed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO4_CollectGold(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Prologue
            c.SP -= 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1705;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            c.RA = 2149177688;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = c.S0 - 2u;
            c.A1 = 983040;
            c.A0 = 2148073472;
            c.A0 = c.A0 + 31728;
            c.S0 = c.S0 & 65535u;
            c.S1 = c.S0 << 2;
            c.V0 = a.ReadU32(c.A0);
            c.At = 2149056512;
            c.At = c.At + c.S1;
            c.V1 = a.ReadU32(c.At + 4092);
            // 983040 | 16959 works out to 999999, the counter's cap, and the comparison below is
            // signed.
            c.A1 = c.A1 | 16959;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A0, c.V0);
            c.V0 = (int)c.A1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0u) {
                a.WriteU32(c.A0, c.A1);
            }
            // When the word at 2148073472+29712 is nonzero, the table routine at 2147745792-14412
            // is called with the word after it. The first word is then cleared, so later pickups
            // skip the call until it is set again.
            c.S0 = 2148073472;
            c.S0 = c.S0 + 29712;
            c.V0 = a.ReadU32(c.S0);
            if (c.V0 != 0u) {
                c.A0 = 2148073472;
                c.A0 = a.ReadU32(c.A0 + 29716);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14412u);
                c.RA = 2149177808;
                Dispatcher.Call(c, m, c.V0);
                a.WriteU32(c.S0, 0u);
            }
            // S1 still holds the index times 4 and selects the second table's entry for the same
            // pickup.
            c.At = 2149056512;
            c.At = c.At + c.S1;
            c.A0 = a.ReadU32(c.At + 4052);
            c.A1 = 1u;
            c.RA = 2149177832;
            RBO4_BottomCornerText(c, m);
            c.A0 = 2147942400;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.RA = 2149177848;
            DestroyEntity_rbo4(c, m);
            // Epilogue
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
        }
    }
}
