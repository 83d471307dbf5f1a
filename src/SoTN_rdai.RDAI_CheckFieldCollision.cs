/*
 * Game-object routines written against a register file (CpuContext) and a memory image (PSMemory):
 * arguments arrive in A0–A3 and a result, where there is one, is left in V0. Routines that call
 * others lower SP to carve a frame, spill RA and the S registers they use there, and reload them
 * before returning. Most of them work on the object whose pointer is held at 0x80070000 - 15432,
 * reading its 16-bit fields at +2 and +6 and its 32-bit words at +8 and +12. Calls go through
 * Dispatcher.Call with RA set to the return address first, often through function pointers loaded
 * from a table near 0x80040000. The pointer at 0x80040000 - 14404 is a probe that takes two
 * sign-extended 16-bit values in A0/A1 and fills a result block at A2, whose first word the
 * callers test bit by bit. RDAI_PrizeDropFall2 chains into RDAI_PrizeDropFall, and several
 * routines end by handing the shared object to DestroyEntity_rdai.
 */
using Recompiled;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rdai {
        /// <summary>
        /// Walks a list of halfword pairs at A0, A1 of them, starting from the shared object's
        /// fields +2 and +6, and probes each running point. On the first qualifying hit it adds an
        /// offset from the probe's result block to field +2 and stops. Does nothing when the
        /// object's word +8 is zero, or when the count, taken as a signed 16-bit value, is zero or
        /// negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_CheckFieldCollision(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // The count moves to V0 because A1 is reused for the object pointer.
            c.V0 = c.A1;
            c.A1 = 0x80070000U;
            c.A1 = a.ReadU32(c.A1 - 15432U);
            // 88-byte frame: saved registers sit at +56..+80 and the probe's result block starts
            // at +16.
            c.SP = c.SP - 88U;
            a.WriteU32(c.SP + 80U, c.RA);
            a.WriteU32(c.SP + 76U, c.S5);
            a.WriteU32(c.SP + 72U, c.S4);
            a.WriteU32(c.SP + 68U, c.S3);
            a.WriteU32(c.SP + 64U, c.S2);
            a.WriteU32(c.SP + 60U, c.S1);
            a.WriteU32(c.SP + 56U, c.S0);
            c.S3 = a.ReadU32(c.A1 + 8U);
            // A zero word +8 skips the whole walk; otherwise its sign later picks the direction of
            // the first coordinate.
            if (c.S3 == 0U) {
                c.S0 = c.A0;
            }
            else {
                c.S0 = c.A0;
                // The shift pair sign-extends the low 16 bits of the count. For example,
                // 0x0001FFFF gives -1, which the next test treats as an empty list.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // S1 and S4 are running sums seeded from the object's fields +2 and +6; they
                // accumulate across pairs instead of restarting from the object.
                c.S1 = a.ReadU16(c.A1 + 2U);
                c.S4 = a.ReadU16(c.A1 + 6U);
                if ((int)c.V0 <= 0) {
                    c.S2 = 0U;
                }
                else {
                    c.S2 = 0U;
                    c.S5 = c.V0;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // With word +8 negative, the first halfword of the pair is added to S1;
                        // otherwise it is subtracted. Example: S1 = 100 and halfword 6 give 106
                        // when +8 is negative and 94 otherwise.
                        if ((int)c.S3 < 0) {
                            c.V0 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 2U;
                            c.V0 = c.S1 + c.V0;
                        }
                        else {
                            c.V0 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 2U;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        // Result block for the probe; its halfwords at +36 and +44 are read after
                        // a hit.
                        c.A2 = c.SP + 16U;
                        c.A3 = 0U;
                        // The second halfword of the pair is added to S4 on both paths, so S0
                        // moves 4 bytes per pair.
                        c.A1 = a.ReadU16(c.S0);
                        c.V0 = 0x80040000U;
                        c.V0 = a.ReadU32(c.V0 - 14404U);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        // The probe at the pointer stored at 0x80040000 - 14404 receives the
                        // sign-extended sums in A0/A1 and A3 = 0.
                        c.RA = 0x801B8A50U;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = a.ReadU32(c.SP + 16U);
                        c.V0 = c.V1 & 2U;
                        // Bit 2 of the result's first word marks a hit; without it the loop moves
                        // on to the next pair.
                        if (c.V0 == 0U) {
                            c.S0 = c.S0 + 2U;
                        }
                        else {
                            c.S0 = c.S0 + 2U;
                            // When bit 0x8000 is also set, a hit on the first pair (S2 == 0) is
                            // ignored and the walk continues. On later pairs it is handled like
                            // any other hit.
                            c.V0 = c.V1 & 32768U;
                            if (c.V0 == 0U) {
                                c.V0 = c.S2 << 16;
                            }
                            else {
                                c.V0 = c.S2 << 16;
                                if (c.V0 == 0U) {
                                    c.V0 = c.S2 + 1U;
                                    goto L_801B0C2C;
                                }
                                c.V0 = c.S2 + 1U;
                            }
                            // The correction comes from halfword +44 of the result block when +8
                            // is negative and from +36 otherwise, and is added to the object's
                            // field +2. The pointer is reloaded because A1 was overwritten for the
                            // call.
                            if ((int)c.S3 < 0) {
                                c.V0 = 0x80070000U;
                                c.V0 = a.ReadU32(c.V0 - 15432U);
                                c.A0 = a.ReadU16(c.SP + 44U);
                            }
                            else {
                                c.V0 = 0x80070000U;
                                c.V0 = a.ReadU32(c.V0 - 15432U);
                                c.A0 = a.ReadU16(c.SP + 36U);
                            }
                            c.V1 = a.ReadU16(c.V0 + 2U);
                            c.V1 = c.V1 + c.A0;
                            a.WriteU16(c.V0 + 2U, (ushort)c.V1);
                            // Only the first qualifying hit is applied; the loop ends here.
                            break;
                        }
                        c.V0 = c.S2 + 1U;
                    L_801B0C2C:
                        c.S2 = c.V0;
                        // The counter is compared as a signed 16-bit value against the count saved
                        // in S5.
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < (int)c.S5) ? 1U : 0U;
                    } while (c.V0 != 0U);
                }
            }
            c.RA = a.ReadU32(c.SP + 80U);
            c.S5 = a.ReadU32(c.SP + 76U);
            c.S4 = a.ReadU32(c.SP + 72U);
            c.S3 = a.ReadU32(c.SP + 68U);
            c.S2 = a.ReadU32(c.SP + 64U);
            c.S1 = a.ReadU32(c.SP + 60U);
            c.S0 = a.ReadU32(c.SP + 56U);
            c.SP = c.SP + 88U;
        }
        /// <summary>
        /// Compares the object at A0 against the record at 0x80070000 + 13272 (held in S4). If they
        /// overlap, it pushes the record along field +2 or field +6, as the flag bits in A3 allow,
        /// and sets bits in the word at 0x80070000 + 12064. A1 and A2 are added to halfwords of a
        /// block filled by the function at 0x80040000 - 14232. V0 returns 0 when nothing moves and
        /// 1 after a field +2 push. After a field +6 push it returns 4 or 2, but only when the low
        /// two bits of the word at 0x80070000 + 12076 are zero; otherwise it returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_GetPlayerCollisionWith(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 88U;
            a.WriteU32(c.SP + 76U, c.S5);
            c.S5 = c.A1;
            a.WriteU32(c.SP + 68U, c.S3);
            c.S3 = c.A2;
            a.WriteU32(c.SP + 64U, c.S2);
            a.WriteU32(c.SP + 72U, c.S4);
            c.S4 = 0x80070000U;
            c.S4 = c.S4 + 13272U;
            a.WriteU32(c.SP + 84U, c.RA);
            a.WriteU32(c.SP + 80U, c.S6);
            a.WriteU32(c.SP + 60U, c.S1);
            a.WriteU32(c.SP + 56U, c.S0);
            c.S0 = a.ReadU16(c.A0 + 2U);
            c.T0 = a.ReadU16(c.A0 + 6U);
            c.S6 = 0x80070000U;
            c.S6 = a.ReadU32(c.S6 + 12076U);
            // Unsigned wraparound turns this into a signed window: (S0 + 32) & 0xFFFF < 321
            // accepts field +2 from -32 to 288. For example, -33 wraps to 65535, fails, and
            // returns 0.
            c.V0 = c.S0 + 32U;
            c.V0 = c.V0 & 65535U;
            c.V0 = (uint)(c.V0 < 321U ? 1 : 0);
            if (c.V0 == 0U) {
                c.S2 = c.A3;
            }
            else {
                c.S2 = c.A3;
                // The same test for field +6 accepts values from -384 to 384; outside that, V0 = 0
                // and the routine returns.
                c.V0 = c.T0 + 384U;
                c.V0 = c.V0 & 65535U;
                c.V0 = (uint)(c.V0 < 769U ? 1 : 0);
                if (c.V0 == 0U) {
                    c.V0 = 0U;
                    goto L_801B92DC;
                }
                c.V0 = 0U;
                // T0 becomes the record's field +6 minus the object's field +6, and A1 becomes the
                // record's field +2 minus the object's field +2.
                c.V0 = 0x80070000U;
                c.V0 = a.ReadU16(c.V0 + 13278U);
                c.V0 = c.V0 - c.T0;
                c.T0 = c.V0;
                c.V0 = 0x80070000U;
                c.V0 = a.ReadU16(c.V0 + 13274U);
                c.V1 = a.ReadU16(c.A0 + 20U);
                // Nonzero halfword +20 of the object adds its +16 to the difference; zero
                // subtracts +16 from it.
                if (c.V1 == 0U) {
                    c.A1 = c.V0 - c.S0;
                }
                else {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = a.ReadU16(c.A0 + 16U);
                    c.S0 = c.V0 + c.A1;
                    goto L_801B8D20;
                }
                c.V0 = a.ReadU16(c.A0 + 16U);
                c.S0 = c.A1 - c.V0;
            L_801B8D20:
                c.V0 = a.ReadU16(c.A0 + 18U);
                c.S1 = c.T0 - c.V0;
                c.V0 = 0x80040000U;
                c.V0 = a.ReadU32(c.V0 - 14232U);
                c.A0 = c.SP + 16U;
                // Fills the block at SP+16, whose halfwords at +36 and +40 are added to A1 and A2.
                c.RA = 0x801B8BC8U;
                Dispatcher.Call(c, m, c.V0);
                // T2 gets bit 1 when the 16-bit S0 offset is positive and bit 2 when S1 is
                // positive. For example, S0 = 5 and S1 = -3 give T2 = 1.
                c.V0 = c.S0 << 16;
                c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
                c.T2 = c.A0;
                c.V0 = a.ReadU16(c.SP + 36U);
                c.V1 = a.ReadU16(c.SP + 40U);
                c.A1 = c.S5 + c.V0;
                c.V0 = c.S1 << 16;
                if ((int)c.V0 <= 0) {
                    c.A2 = c.S3 + c.V1;
                }
                else {
                    c.A2 = c.S3 + c.V1;
                    c.T2 = c.A0 | 2U;
                }
                // Both offsets are shifted by their extents (S0 += A1, T0 = S1 + A2), and the
                // extents are doubled into S5 and S3. Overlap then means 0 ≤ offset ≤ doubled
                // extent.
                c.T1 = c.S0 + c.A1;
                c.S0 = c.T1;
                c.A3 = c.S1 + c.A2;
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = c.S0 & 65535U;
                c.A0 = c.S5 & 65535U;
                // Unsigned 16-bit compares reject both sides at once, because a negative offset
                // wraps above any doubled extent. Example: an extent of 10 gives S5 = 20, so
                // offsets 0..20 pass while 21 or -1 (65535) return 0.
                c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
                if (c.V0 != 0U) {
                    c.S3 = c.A2 << 1;
                }
                else {
                    c.S3 = c.A2 << 1;
                    c.V1 = c.T0 & 65535U;
                    c.V0 = c.S3 & 65535U;
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if (c.V0 != 0U) {
                        c.V0 = 0U;
                        goto L_801B92DC;
                    }
                    c.V0 = 0U;
                    // The field +6 pushes below are tried only while the field +2 offset is
                    // strictly inside its range. On either edge (0 or S5), control drops straight
                    // to the field +2 stage.
                    c.V0 = c.T1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0U) {
                        if (c.V0 == c.A0) {
                            c.V0 = c.S2 & 4U;
                        }
                        else {
                            // Flag bit 4 allows a push that lowers the record's field +6. When T2
                            // is exactly 2 (only S1 positive), the flag bit 2 path is tried
                            // instead.
                            c.V0 = c.S2 & 4U;
                            if (c.V0 == 0U) {
                                c.V1 = c.T2 & 65535U;
                            }
                            else {
                                c.V1 = c.T2 & 65535U;
                                c.V0 = 2U;
                                if (c.V1 == c.V0) {
                                    c.V0 = c.S2 & 2U;
                                    goto L_801B8E60;
                                }
                                c.V0 = c.S2 & 2U;
                                // This push also needs the record's word +12 to be non-negative
                                // and the sign-extended A3 offset to be below 8; otherwise the
                                // flag bit 2 test follows.
                                c.V0 = a.ReadU32(c.S4 + 12U);
                                if ((int)c.V0 < 0) {
                                    c.V0 = c.A3 << 16;
                                }
                                else {
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = ((int)c.V0 < 8) ? 1U : 0U;
                                    if (c.V0 == 0U) {
                                        c.V0 = c.S6 & 3U;
                                    }
                                    else {
                                        c.V0 = c.S6 & 3U;
                                        // V0 = 4 only when the low two bits of the word at
                                        // 0x80070000 + 12076 are zero, else 0; this value is
                                        // returned.
                                        c.V0 = (uint)(c.V0 < 1U ? 1 : 0);
                                        c.V0 = c.V0 << 2;
                                        c.A1 = 0x80090000U;
                                        c.A1 = c.A1 + 29838U;
                                        // The record's field +6 and the halfword at 0x80090000 +
                                        // 29838 both drop by A3, and 65 (64 + 1) is ORed into the
                                        // word at 0x80070000 + 12064. The shared tail stores the
                                        // last two.
                                        c.V1 = a.ReadU16(c.S4 + 6U);
                                        c.A2 = 0x80070000U;
                                        c.A2 = c.A2 + 12064U;
                                        c.V1 = c.V1 - c.A3;
                                        a.WriteU16(c.S4 + 6U, (ushort)c.V1);
                                        c.V1 = a.ReadU16(c.A1);
                                        c.A0 = a.ReadU32(c.A2);
                                        c.V1 = c.V1 - c.A3;
                                        c.A0 = c.A0 | 65U;
                                        goto L_801B8E8C;
                                    }
                                }
                            }
                            c.V0 = c.S2 & 2U;
                        L_801B8E60:
                            if (c.V0 == 0U) {
                                c.V0 = c.T2 & 2U;
                            }
                            else {
                                c.V0 = c.T2 & 2U;
                                if (c.V0 == 0U) {
                                    c.V0 = c.T0 << 16;
                                    goto L_801B905C;
                                }
                                c.V0 = c.T0 << 16;
                                c.V0 = a.ReadU32(c.S4 + 12U);
                                if ((int)c.V0 <= 0) {
                                    // A3 is the distance from the far edge. Example: S3 = 40 and
                                    // T0 = 30 give 10.
                                    c.A3 = c.S3 - c.T0;
                                }
                                else {
                                    c.A3 = c.S3 - c.T0;
                                    c.V0 = c.S2 & 16U;
                                    if (c.V0 == 0U) {
                                        c.V0 = c.T0 << 16;
                                        goto L_801B905C;
                                    }
                                    c.V0 = c.T0 << 16;
                                }
                                // Below 16, the record's field +6 and the halfword at 0x80090000 +
                                // 29838 rise by A3, 66 (64 + 2) is ORed into the flags word, and
                                // V0 is 2 or 0 by the same low-bits rule. At 16 or more, T0 takes
                                // A3's value and the field +2 stage runs with it.
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = ((int)c.V0 < 16) ? 1U : 0U;
                                if (c.V0 == 0U) {
                                    c.T0 = c.A3;
                                }
                                else {
                                    c.T0 = c.A3;
                                    c.V0 = c.S6 & 3U;
                                    c.V0 = (uint)(c.V0 < 1U ? 1 : 0);
                                    c.V0 = c.V0 << 1;
                                    c.A1 = 0x80090000U;
                                    c.A1 = c.A1 + 29838U;
                                    c.V1 = a.ReadU16(c.S4 + 6U);
                                    c.A2 = 0x80070000U;
                                    c.A2 = c.A2 + 12064U;
                                    c.V1 = c.A3 + c.V1;
                                    a.WriteU16(c.S4 + 6U, (ushort)c.V1);
                                    c.V1 = a.ReadU16(c.A1);
                                    c.A0 = a.ReadU32(c.A2);
                                    c.V1 = c.A3 + c.V1;
                                    c.A0 = c.A0 | 66U;
                                    goto L_801B8E8C;
                                }
                            }
                        }
                    }
                    c.V0 = c.T0 << 16;
                L_801B905C:
                    c.V1 = (uint)((int)c.V0 >> 16);
                    if (c.V1 == 0U) {
                        c.V0 = c.S3 & 65535U;
                        goto L_801B92C4;
                    }
                    c.V0 = c.S3 & 65535U;
                    if (c.V1 == c.V0) {
                        c.V0 = c.S2 & 1U;
                        goto L_801B92C4;
                    }
                    c.V0 = c.S2 & 1U;
                    if (c.V0 == 0U) {
                        c.V0 = c.T2 & 1U;
                        goto L_801B92C4;
                    }
                    c.V0 = c.T2 & 1U;
                    // With T2 bit 1 set, the push is S5 - S0 (the distance to the far edge) and it
                    // raises field +2. Otherwise the push is S0 itself and it lowers field +2.
                    if (c.V0 == 0U) {
                        c.A1 = c.S5 - c.S0;
                    }
                    else {
                        c.A1 = c.S5 - c.S0;
                        // Flag bit 8 caps the push: a sign-extended value of 3 or more becomes 2,
                        // while smaller ones, negatives included, pass unchanged. For example, 7
                        // becomes 2 and 1 stays 1.
                        c.V0 = c.S2 & 8U;
                        if (c.V0 == 0U) {
                            c.S0 = c.A1;
                        }
                        else {
                            c.S0 = c.A1;
                            c.V0 = c.A1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = ((int)c.V0 < 3) ? 1U : 0U;
                            if (c.V0 != 0U) {
                                c.V0 = 1U;
                                goto L_801B90EC;
                            }
                            c.V0 = 1U;
                            c.S0 = 2U;
                        }
                        c.V0 = 1U;
                    L_801B90EC:
                        c.A1 = 0x80090000U;
                        c.A1 = c.A1 + 29834U;
                        c.V1 = a.ReadU16(c.S4 + 2U);
                        c.A2 = 0x80070000U;
                        c.A2 = c.A2 + 12064U;
                        c.V1 = c.S0 + c.V1;
                        a.WriteU16(c.S4 + 2U, (ushort)c.V1);
                        c.V1 = a.ReadU16(c.A1);
                        c.A0 = a.ReadU32(c.A2);
                        c.V1 = c.S0 + c.V1;
                        c.A0 = c.A0 | 72U;
                        goto L_801B8E8C;
                    }
                    c.V0 = c.S2 & 8U;
                    if (c.V0 == 0U) {
                        c.V0 = c.S0 << 16;
                    }
                    else {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 3) ? 1U : 0U;
                        if (c.V0 != 0U) {
                            c.V0 = 1U;
                            goto L_801B92A4;
                        }
                        c.V0 = 1U;
                        c.S0 = 2U;
                    }
                    c.V0 = 1U;
                L_801B92A4:
                    c.A1 = 0x80090000U;
                    c.A1 = c.A1 + 29834U;
                    c.V1 = a.ReadU16(c.S4 + 2U);
                    c.A2 = 0x80070000U;
                    c.A2 = c.A2 + 12064U;
                    c.V1 = c.V1 - c.S0;
                    a.WriteU16(c.S4 + 2U, (ushort)c.V1);
                    c.V1 = a.ReadU16(c.A1);
                    c.A0 = a.ReadU32(c.A2);
                    c.V1 = c.V1 - c.S0;
                    c.A0 = c.A0 | 68U;
                L_801B8E8C:
                    a.WriteU16(c.A1, (ushort)c.V1);
                    a.WriteU32(c.A2, c.A0);
                    goto L_801B92DC;
                }
            }
        L_801B92C4:
            c.V0 = 0U;
        L_801B92DC:
            c.RA = a.ReadU32(c.SP + 84U);
            c.S6 = a.ReadU32(c.SP + 80U);
            c.S5 = a.ReadU32(c.SP + 76U);
            c.S4 = a.ReadU32(c.SP + 72U);
            c.S3 = a.ReadU32(c.SP + 68U);
            c.S2 = a.ReadU32(c.SP + 64U);
            c.S1 = a.ReadU32(c.SP + 60U);
            c.S0 = a.ReadU32(c.SP + 56U);
            c.SP = c.SP + 88U;
        }
        /// <summary>
        /// Runs the routine at 0x801B7B2C on the object in A0. It then destroys the object when bit
        /// 2 of the byte at 0x80090000 + 31086 is clear, and otherwise rewrites the object in
        /// place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24U;
            a.WriteU32(c.SP + 16U, c.S0);
            a.WriteU32(c.SP + 20U, c.RA);
            // S0 keeps the object across the calls, since callees restore S registers.
            c.S0 = c.A0;
            c.RA = 0x801B8E50U;
            Dispatcher.Call(c, m, 0x801B7B2CU);
            c.V0 = 0x80090000U;
            c.V0 = a.ReadU8(c.V0 + 31086U);
            c.V0 = c.V0 & 2U;
            if (c.V0 == 0U) {
                c.A0 = c.S0;
                c.RA = 0x801B8E70U;
                DestroyEntity_rdai(c, m);
                goto L_801B95B4;
            }
            // The low 12 bits of halfword +48 select the form. Below 128, it sets +38 to 3 and +40
            // to 0x801C0000 - 27548 and clears +80 and +82. At 128 and up, it subtracts 128 and
            // sets +38 to 10 and +40 to 0x801C0000 - 24968. Example: 0x1085 masks to 133 and
            // becomes 5 with +38 = 10.
            c.V0 = a.ReadU16(c.S0 + 48U);
            c.A0 = c.V0 & 4095U;
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = (c.V1 < 128U) ? 1U : 0U;
            if (c.V0 == 0U) {
                a.WriteU16(c.S0 + 48U, (ushort)c.V1);
                goto L_801B9598;
            }
            a.WriteU16(c.S0 + 48U, (ushort)c.V1);
            c.V0 = 3U;
            a.WriteU16(c.S0 + 38U, (ushort)c.V0);
            c.V0 = 0x801C0000U;
            c.V0 = c.V0 - 27548U;
            a.WriteU32(c.S0 + 40U, c.V0);
            a.WriteU16(c.S0 + 82U, (ushort)0);
            a.WriteU16(c.S0 + 80U, (ushort)0);
            goto L_801B85F0;
        L_801B9598:
            c.V1 = c.A0 - 128U;
            c.V0 = 10U;
            a.WriteU16(c.S0 + 38U, (ushort)c.V0);
            c.V0 = 0x801C0000U;
            c.V0 = c.V0 - 24968U;
            a.WriteU32(c.S0 + 40U, c.V0);
        L_801B85F0:
            c.V0 = 16U;
            a.WriteU16(c.S0 + 48U, (ushort)c.V1);
            a.WriteU8(c.S0 + 109U, (byte)c.V0);
            a.WriteU16(c.S0 + 44U, (ushort)0);
        L_801B95B4:
            c.RA = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }
        /// <summary>
        /// Updates words of the shared object without a stack frame. While word +12 is
        /// non-negative, +132 takes a bounded oscillating step that is copied into +8. Then +12
        /// grows toward a cap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_PrizeDropFall(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.A0 = 0x80070000U;
            c.A0 = a.ReadU32(c.A0 - 15432U);
            c.V0 = a.ReadU32(c.A0 + 12U);
            if ((int)c.V0 >= 0) {
                // The signed halfword +136 is the step added to +132. When the sum lands exactly
                // on 0x10000 or 0xFFFF0000 (-0x10000), the step is negated. Example: +132 = 0xF000
                // with step 0x1000 reaches 0x10000, and the step becomes -0x1000.
                c.V0 = (uint)(short)a.ReadU16(c.A0 + 136U);
                c.V1 = a.ReadU32(c.A0 + 132U);
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x10000U;
                a.WriteU32(c.A0 + 132U, c.V1);
                if (c.V1 == c.V0) {
                    goto L_801B8064;
                }
                c.V0 = 0xFFFF0000U;
                if (c.V1 != c.V0) {
                    goto L_801B8074;
                }
            L_801B8064:
                c.V0 = a.ReadU16(c.A0 + 136U);
                c.V0 = 0U - c.V0;
                a.WriteU16(c.A0 + 136U, (ushort)c.V0);
            L_801B8074:
                a.WriteU32(c.A0 + 8U, c.V1);
                // The pointer is reloaded so that A0 is the object for the +12 update, which runs
                // on both paths.
                c.A0 = 0x80070000U;
                c.A0 = a.ReadU32(c.A0 - 15432U);
            }
            c.V1 = a.ReadU32(c.A0 + 12U);
            // +12 grows by 8192 only while it is below 16384 (signed). For example, it goes 0,
            // then 8192, then 16384 and then stays.
            c.V0 = ((int)c.V1 < 16384) ? 1U : 0U;
            if (c.V0 == 0U) {
                c.V0 = c.V1 + 8192U;
                goto L_801B80C0;
            }
            c.V0 = c.V1 + 8192U;
            a.WriteU32(c.A0 + 12U, c.V0);
        L_801B80C0:
            ;
        }
        /// <summary>
        /// Probes two points around the shared object with the probe at 0x80040000 - 14404, at
        /// field +6 minus 7 and plus 7. Depending on A0's low 16 bits and on result bits 1 and 4
        /// (mask 5), it either passes control to further routines or settles the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_PrizeDropFall2(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 0x80070000U;
            c.V1 = a.ReadU32(c.V1 - 15432U);
            c.SP = c.SP - 64U;
            a.WriteU32(c.SP + 60U, c.RA);
            a.WriteU32(c.SP + 56U, c.S0);
            c.V0 = a.ReadU32(c.V1 + 8U);
            // The minus-7 probe runs only while word +8 is negative; a hit there clears +12.
            if ((int)c.V0 >= 0) {
                c.S0 = c.A0;
                goto L_801B82DC;
            }
            c.S0 = c.A0;
            c.A2 = c.SP + 16U;
            c.A3 = 0U;
            c.A0 = (uint)(short)a.ReadU16(c.V1 + 2U);
            c.A1 = (uint)(short)a.ReadU16(c.V1 + 6U);
            c.V0 = 0x80040000U;
            c.V0 = a.ReadU32(c.V0 - 14404U);
            c.A1 = c.A1 - 7U;
            c.RA = 0x801B8FC0U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16U);
            c.V0 = c.V0 & 5U;
            if (c.V0 == 0U) {
                c.A2 = c.SP + 16U;
                goto L_801B82DC;
            }
            c.A2 = c.SP + 16U;
            c.V0 = 0x80070000U;
            c.V0 = a.ReadU32(c.V0 - 15432U);
            a.WriteU32(c.V0 + 12U, 0U);
        L_801B82DC:
            c.A2 = c.SP + 16U;
            c.V0 = 0x80070000U;
            c.V0 = a.ReadU32(c.V0 - 15432U);
            c.A3 = 0U;
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 2U);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 6U);
            c.V0 = 0x80040000U;
            c.V0 = a.ReadU32(c.V0 - 14404U);
            // The plus-7 probe runs on every path; its result at SP+16 drives both branches below.
            c.A1 = c.A1 + 7U;
            c.RA = 0x801B9010U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 & 65535U;
            // With A0's low half nonzero, a miss calls 0x801B7DF8 and then 0x801B7E28. A hit
            // clears +8 and +12; then result bit 4 adds 8192 to word +4, and otherwise halfword
            // +40 of the result is added to field +6.
            if (c.V0 != 0U) {
                c.V0 = a.ReadU32(c.SP + 16U);
                c.V0 = c.V0 & 5U;
                if (c.V0 == 0U) {
                    c.RA = 0x801B9038U;
                    Dispatcher.Call(c, m, 0x801B7DF8U);
                    c.RA = 0x801B9040U;
                    Dispatcher.Call(c, m, 0x801B7E28U);
                    goto L_801B84C4;
                }
                c.A0 = 0x80070000U;
                c.A0 = a.ReadU32(c.A0 - 15432U);
                a.WriteU32(c.A0 + 8U, 0U);
                a.WriteU32(c.A0 + 12U, 0U);
                c.V0 = a.ReadU32(c.SP + 16U);
                c.V0 = c.V0 & 4U;
                if (c.V0 != 0U) {
                    c.V0 = a.ReadU32(c.A0 + 4U);
                    c.V0 = c.V0 + 8192U;
                    a.WriteU32(c.A0 + 4U, c.V0);
                    goto L_801B84C4;
                }
                c.V0 = a.ReadU16(c.A0 + 6U);
                c.V1 = a.ReadU16(c.SP + 40U);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.A0 + 6U, (ushort)c.V0);
                goto L_801B84C4;
            }
            // With A0's low half zero, only a miss acts, calling 0x801B7DF8 and then
            // RDAI_PrizeDropFall. A hit leaves the object unchanged.
            c.V0 = a.ReadU32(c.SP + 16U);
            c.V0 = c.V0 & 5U;
            if (c.V0 == 0U) {
                c.RA = 0x801B90B8U;
                Dispatcher.Call(c, m, 0x801B7DF8U);
                c.RA = 0x801B90C0U;
                RDAI_PrizeDropFall(c, m);
            }
        L_801B84C4:
            c.RA = a.ReadU32(c.SP + 60U);
            c.S0 = a.ReadU32(c.SP + 56U);
            c.SP = c.SP + 64U;
        }
        /// <summary>
        /// Calls the function at 0x80040000 - 14372 with 1658. It then adds a signed byte from the
        /// table at 0x80180000 + 5576, indexed by A0's low 16 bits, to the word at 0x80090000 +
        /// 31656, caps that word at the value held at 0x80090000 + 31660, and destroys the shared
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_CollectHeart(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24U;
            a.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000U;
            c.V0 = a.ReadU32(c.V0 - 14372U);
            a.WriteU32(c.SP + 20U, c.RA);
            c.A0 = 1658U;
            c.RA = 0x801B90F4U;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 0x80090000U;
            c.A1 = c.A1 + 31656U;
            // S0 carried the index across the call; only its low 16 bits are used as a byte
            // offset.
            c.S0 = c.S0 & 65535U;
            c.At = 0x80180000U;
            c.At = c.At + c.S0;
            c.V0 = (uint)(sbyte)a.ReadU8(c.At + 5576U);
            c.V1 = a.ReadU32(c.A1);
            c.A0 = 0x80090000U;
            c.A0 = a.ReadU32(c.A0 + 31660U);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A1, c.V0);
            // Signed cap: for example, 40 + 5 = 45 against a limit of 42 stores 42. A negative
            // byte lowers the total and has no lower bound here.
            c.V0 = ((int)c.A0 < (int)c.V0) ? 1U : 0U;
            if (c.V0 != 0U) {
                a.WriteU32(c.A1, c.A0);
            }
            c.A0 = 0x80070000U;
            c.A0 = a.ReadU32(c.A0 - 15432U);
            c.RA = 0x801B9140U;
            DestroyEntity_rdai(c, m);
            c.RA = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }
        /// <summary>
        /// Calls the function at 0x80040000 - 14372 with 1705 and adds a table word to the counter
        /// at 0x80090000 + 31728, capped at 999999. It then runs a pending call if one is flagged,
        /// shows a second table entry through RDAI_BottomCornerText, and destroys the shared
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B9154_rdai(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32U;
            a.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000U;
            c.V0 = a.ReadU32(c.V0 - 14372U);
            c.A0 = 1705U;
            a.WriteU32(c.SP + 24U, c.RA);
            a.WriteU32(c.SP + 20U, c.S1);
            c.RA = 0x801B9178U;
            Dispatcher.Call(c, m, c.V0);
            // The index is (A0 - 2) & 0xFFFF, scaled by 4 into S1 for the word tables at
            // 0x80180000 + 5432 and + 5392. For example, A0 = 3 gives offset 4, while A0 of 0 or 1
            // wraps to 65534 or 65535.
            c.S0 = c.S0 - 2U;
            c.A1 = 0xF0000U;
            c.A0 = 0x80090000U;
            c.A0 = c.A0 + 31728U;
            c.S0 = c.S0 & 65535U;
            c.S1 = c.S0 << 2;
            c.V0 = a.ReadU32(c.A0);
            c.At = 0x80180000U;
            c.At = c.At + c.S1;
            c.V1 = a.ReadU32(c.At + 5432U);
            // The limit is 0xF0000 | 16959 = 999999; a sum above it is clamped by a signed
            // compare.
            c.A1 = c.A1 | 16959U;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A0, c.V0);
            c.V0 = ((int)c.A1 < (int)c.V0) ? 1U : 0U;
            if (c.V0 != 0U) {
                a.WriteU32(c.A0, c.A1);
            }
            c.S0 = 0x80090000U;
            c.S0 = c.S0 + 29712U;
            // If the word at 0x80090000 + 29712 is nonzero, the function at 0x80040000 - 14412 is
            // called with the word at +29716. The first word is then cleared, so the call runs
            // once per nonzero setting.
            c.V0 = a.ReadU32(c.S0);
            if (c.V0 != 0U) {
                c.A0 = 0x80090000U;
                c.A0 = a.ReadU32(c.A0 + 29716U);
                c.V0 = 0x80040000U;
                c.V0 = a.ReadU32(c.V0 - 14412U);
                c.RA = 0x801B91F0U;
                Dispatcher.Call(c, m, c.V0);
                a.WriteU32(c.S0, 0U);
            }
            c.At = 0x80180000U;
            c.At = c.At + c.S1;
            // The matching entry of the second table goes to RDAI_BottomCornerText with A1 = 1
            // before the object is destroyed.
            c.A0 = a.ReadU32(c.At + 5392U);
            c.A1 = 1U;
            c.RA = 0x801B9208U;
            RDAI_BottomCornerText(c, m);
            c.A0 = 0x80070000U;
            c.A0 = a.ReadU32(c.A0 - 15432U);
            c.RA = 0x801B9218U;
            DestroyEntity_rdai(c, m);
            c.RA = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
        }
    }
}
