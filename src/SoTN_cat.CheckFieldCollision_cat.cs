/*
 * These routines run collision tests and spawn entities against a register context and emulated
 * memory. Each one lowers SP to build a frame, saves the S registers and RA it uses, takes
 * arguments in A0–A3 (one also reads caller stack slots), leaves any result in V0 and restores the
 * saved registers before returning. Two probe routines read the object pointer stored at
 * 2147942400-15432 and walk halfword offset lists around its position. They pass each point to the
 * routine whose address is held at 2147745792-14404 and read flags from the block it fills at
 * SP+16. GetPlayerCollisionWith_cat overlaps an entity's box with the record at 2147942400+13272,
 * pushes that record out, and copies the move into a second halfword and a status word. The
 * remaining routines spawn, reuse or destroy entities through AllocEntity_cat,
 * InitializeEntity_cat and DestroyEntity_cat, writing fixed field offsets.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_cat {
    /// <summary>
    /// Walks A1 pairs of halfword offsets at A0, each pair moving a probe point from the position
    /// of the object pointed to at 2147942400-15432. X offsets are added when that object's +8 word
    /// is negative and subtracted otherwise; y offsets are always added. Offsets accumulate, so
    /// each probe starts from the previous point rather than the object's origin. The first result
    /// with bit 2 set shifts the object's x and ends the walk.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_cat(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(m);
        // A1 is reused as a pointer right below, so the probe count is parked in V0 first.
        c.V0 = c.A1;
        c.A1 = 2147942_400;
        c.A1 = a.ReadU32(c.A1 - 15432);
        // The 88-byte frame holds RA and S0–S5 at its top and the callee's result block from SP+16
        // upward; the exit path restores from the same offsets.
        c.SP = c.SP - 88;
        a.WriteU32(c.SP + 80, c.RA);
        a.WriteU32(c.SP + 76, c.S5);
        a.WriteU32(c.SP + 72, c.S4);
        a.WriteU32(c.SP + 68, c.S3);
        a.WriteU32(c.SP + 64, c.S2);
        a.WriteU32(c.SP + 60, c.S1);
        a.WriteU32(c.SP + 56, c.S0);
        // A zero word at +8 skips all probing; otherwise its sign alone fixes the x direction for
        // the whole walk.
        c.S3 = a.ReadU32(c.A1 + 8);
        c.S0 = c.A0;
        if (c.S3 != 0) {
            // Shifting left then arithmetically right by 16 sign-extends the low half, so a count
            // of 65535 becomes -1, fails the > 0 test and runs no probes.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.S1 = a.ReadU16(c.A1 + 2);
            c.S4 = a.ReadU16(c.A1 + 6);
            c.S2 = 0;
            if (((int)(c.V0)) > 0) {
                c.S5 = c.V0;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Example: with the object at x 100 and a non-negative +8 word, x offsets 4
                    // then 6 give probe x 96 then 90, because S1 keeps the running value.
                    if (((int)(c.S3)) < 0) {
                        c.V0 = a.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 + c.V0;
                    } else {
                        c.V0 = a.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)(c.A0) >> 16);
                    // A2 points the callee at the result block on this frame and A3 is cleared; A0
                    // and A1 carry the sign-extended probe coordinates.
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A1 = a.ReadU16(c.S0);
                    c.V0 = 2147745_792;
                    c.V0 = a.ReadU32(c.V0 - 14404);
                    // S4 keeps the running y in the same cumulative way that S1 does for x.
                    c.A1 = c.S4 + c.A1;
                    c.S4 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)(c.A1) >> 16);
                    c.RA = 2149317_320;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = a.ReadU32(c.SP + 16);
                    c.V0 = c.V1 & 2;
                    // Steps past the y offset, so S0 points at the next pair whichever branch
                    // follows.
                    c.S0 = c.S0 + 2;
                    // Bit 2 clear in the result word means no hit, and the counter simply moves
                    // on.
                    if (c.V0 == 0) {
                        c.V0 = c.S2 + 1;
                    } else {
                        c.V0 = c.V1 & 32768;
                        // A hit that also has bit 0x8000 set is ignored only on the first pair,
                        // while the low half of S2 is still zero; on later pairs it is taken like
                        // any other hit.
                        if (c.V0 != 0 && (c.S2 << 16) == 0) {
                            c.V0 = c.S2 + 1;
                        } else {
                            c.V0 = 2147942_400;
                            c.V0 = a.ReadU32(c.V0 - 15432);
                            // The halfword at block+28 (SP+44) is used when the +8 word is
                            // negative and block+20 (SP+36) otherwise; it is added to the object's
                            // x at +2 as a 16-bit store that wraps.
                            if (((int)(c.S3)) < 0) {
                                c.A0 = a.ReadU16(c.SP + 44);
                            } else {
                                c.A0 = a.ReadU16(c.SP + 36);
                            }
                            c.V1 = a.ReadU16(c.V0 + 2);
                            c.V1 = c.V1 + c.A0;
                            a.WriteU16(c.V0 + 2, (ushort)c.V1);
                            // Only the first qualifying hit adjusts x; leaving here skips the
                            // remaining pairs.
                            break;
                        }
                    }
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)(c.V0) >> 16);
                    // The loop continues while the sign-extended counter is below the count, so
                    // count 3 runs pairs 0, 1 and 2 unless a hit breaks out.
                    c.V0 = ((int)(c.V0) < ((int)(c.S5)) ? 1u : 0u);
                } while (c.V0 != 0);
            }
        }
        c.RA = a.ReadU32(c.SP + 80);
        c.S5 = a.ReadU32(c.SP + 76);
        c.S4 = a.ReadU32(c.SP + 72);
        c.S3 = a.ReadU32(c.SP + 68);
        c.S2 = a.ReadU32(c.SP + 64);
        c.S1 = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Tests the entity at A0 against the record at 2147942400+13272, using size values in A1 (x)
    /// and A2 (y) widened by the query block, with flag bits in A3. On overlap it pushes the record
    /// out along one axis and moves the halfword at 2148073472+29834 (x) or +29838 (y) by the same
    /// amount. V0 returns 1 for an x push, 4, 2 or 0 for a y push, and 0 when nothing moves.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_cat(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(m);
        c.SP = c.SP - 88;
        a.WriteU32(c.SP + 76, c.S5);
        c.S5 = c.A1;
        a.WriteU32(c.SP + 68, c.S3);
        c.S3 = c.A2;
        a.WriteU32(c.SP + 64, c.S2);
        a.WriteU32(c.SP + 72, c.S4);
        c.S4 = 2147942_400;
        c.S4 = c.S4 + 13272;
        a.WriteU32(c.SP + 84, c.RA);
        a.WriteU32(c.SP + 80, c.S6);
        a.WriteU32(c.SP + 60, c.S1);
        a.WriteU32(c.SP + 56, c.S0);
        // S0 and T0 take the entity's x and y; the word at 12076 read into S6 only feeds the low
        // two bits used for the y-push return values.
        c.S0 = a.ReadU16(c.A0 + 2);
        c.T0 = a.ReadU16(c.A0 + 6);
        c.S6 = 2147942_400;
        c.S6 = a.ReadU32(c.S6 + 12076);
        // Adding 32 and masking to 16 bits turns the signed test -32..288 into one unsigned
        // compare below 321; the y test below does the same for -384..384.
        c.V0 = c.S0 + 32;
        c.V0 = c.V0 & 65535;
        c.V0 = ((c.V0 < 321) ? 1u : 0u);
        c.S2 = c.A3;
        bool pushed = false;
        if (c.V0 != 0) {
            c.V0 = c.T0 + 384;
            c.V0 = c.V0 & 65535;
            c.V0 = ((c.V0 < 769) ? 1u : 0u);
        }
        if (c.V0 != 0) {
            c.V0 = 0;
            c.V0 = 2147942_400;
            // T0 becomes record y minus entity y and A1 record x minus entity x, giving distances
            // from the entity to the record.
            c.V0 = a.ReadU16(c.V0 + 13278);
            c.V0 = c.V0 - c.T0;
            c.T0 = c.V0;
            c.V0 = 2147942_400;
            c.V0 = a.ReadU16(c.V0 + 13274);
            c.V1 = a.ReadU16(c.A0 + 20);
            c.A1 = c.V0 - c.S0;
            // The entity's +16 offset is subtracted from the x distance when +20 is zero and added
            // otherwise, mirroring it; +18 is always subtracted from the y distance.
            if (c.V1 == 0) {
                c.V0 = a.ReadU16(c.A0 + 16);
                c.S0 = c.A1 - c.V0;
            } else {
                c.V0 = a.ReadU16(c.A0 + 16);
                c.S0 = c.V0 + c.A1;
            }
            c.V0 = a.ReadU16(c.A0 + 18);
            c.S1 = c.T0 - c.V0;
            c.V0 = 2147745_792;
            c.V0 = a.ReadU32(c.V0 - 14232);
            c.A0 = c.SP + 16;
            c.RA = 2149317_696;
            // The called routine fills the block at SP+16; its halfwords at block+20 and block+24
            // (SP+36, SP+40) are added to the A1 and A2 sizes.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 << 16;
            // T2 bit 0 records a positive 16-bit x distance and bit 1 a positive y distance; the
            // push cases use them to pick a direction.
            c.A0 = ((0 < ((int)(c.V0))) ? 1u : 0u);
            c.T2 = c.A0;
            c.V0 = a.ReadU16(c.SP + 36);
            c.V1 = a.ReadU16(c.SP + 40);
            c.A1 = c.S5 + c.V0;
            c.V0 = c.S1 << 16;
            c.A2 = c.S3 + c.V1;
            if (((int)(c.V0)) > 0) {
                c.T2 = c.A0 | 2;
            }
            // S0 and T0 become distance plus size, while S5 and S3 hold twice the size. An
            // unsigned compare of the low halves then tests -size <= distance <= size in one step.
            // Example: size 10 and distance -4 give 6, inside 0..20; distance -12 gives 65534
            // unsigned, so no overlap.
            c.T1 = c.S0 + c.A1;
            c.S0 = c.T1;
            c.A3 = c.S1 + c.A2;
            c.T0 = c.A3;
            c.S5 = c.A1 << 1;
            c.V0 = c.S0 & 65535;
            c.A0 = c.S5 & 65535;
            c.V0 = ((c.A0 < c.V0) ? 1u : 0u);
            c.S3 = c.A2 << 1;
            // The y test runs only when x passed, so V0 stays nonzero if either axis is out of
            // range.
            if (c.V0 == 0) {
                c.V1 = c.T0 & 65535;
                c.V0 = c.S3 & 65535;
                c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
            }
            if (c.V0 == 0) {
                c.V0 = c.T1 << 16;
                c.V0 = (uint)((int)(c.V0) >> 16);
                // An x value of exactly 0 or exactly twice the size skips both y pushes and falls
                // through to the x push.
                if (c.V0 != 0 && c.V0 != c.A0) {
                    c.V0 = c.S2 & 4;
                    c.V1 = c.T2 & 65535;
                    // The flag-4 push needs T2 other than exactly 2, a non-negative word at
                    // record+12 and a y overlap (T0) below 8. It subtracts that overlap from
                    // record+6 and from the halfword at +29838.
                    if (c.V0 != 0 && c.V1 != 2) {
                        c.V0 = a.ReadU32(c.S4 + 12);
                        if (((int)(c.V0)) >= 0) {
                            c.V0 = c.A3 << 16;
                            c.V0 = (uint)((int)(c.V0) >> 16);
                            c.V0 = ((int)(c.V0) < 8 ? 1u : 0u);
                            if (c.V0 != 0) {
                                c.V0 = c.S6 & 3;
                                // V0 becomes 4 when the low two bits of S6 are zero and 0
                                // otherwise; the flag-2 case below yields 2 or 0 the same way.
                                c.V0 = ((c.V0 < 1) ? 1u : 0u);
                                c.V0 = c.V0 << 2;
                                c.A1 = 2148_073_472;
                                c.A1 = c.A1 + 29838;
                                c.V1 = a.ReadU16(c.S4 + 6);
                                c.A2 = 2147942_400;
                                c.A2 = c.A2 + 12064;
                                c.V1 = c.V1 - c.A3;
                                a.WriteU16(c.S4 + 6, (ushort)c.V1);
                                c.V1 = a.ReadU16(c.A1);
                                c.A0 = a.ReadU32(c.A2);
                                c.V1 = c.V1 - c.A3;
                                // 65, 66, 68 and 72 are 64 plus 1, 2, 4 and 8, one pattern per
                                // push case; the shared store after the branches ORs it into the
                                // word at A2.
                                c.A0 = c.A0 | 65;
                                pushed = true;
                            }
                        }
                    }
                    if (!pushed) {
                        // The flag-2 push needs T2 bit 1 and either a non-positive record+12 or
                        // flag 16. It measures overlap from the far edge (twice the size minus
                        // T0), needs it below 16, and adds it to record+6.
                        c.V0 = c.S2 & 2;
                        if (c.V0 != 0) {
                            c.V0 = c.T2 & 2;
                            if (c.V0 != 0) {
                                c.V0 = a.ReadU32(c.S4 + 12);
                                c.A3 = c.S3 - c.T0;
                                if (((int)(c.V0)) <= 0 || (c.S2 & 16) != 0) {
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)((int)(c.V0) >> 16);
                                    c.V0 = ((int)(c.V0) < 16 ? 1u : 0u);
                                    // T0 takes the far-edge overlap even when the < 16 test then
                                    // fails, so the x-push edge check below sees that new value.
                                    c.T0 = c.A3;
                                    if (c.V0 != 0) {
                                        c.V0 = c.S6 & 3;
                                        c.V0 = ((c.V0 < 1) ? 1u : 0u);
                                        c.V0 = c.V0 << 1;
                                        c.A1 = 2148_073_472;
                                        c.A1 = c.A1 + 29838;
                                        c.V1 = a.ReadU16(c.S4 + 6);
                                        c.A2 = 2147942_400;
                                        c.A2 = c.A2 + 12064;
                                        c.V1 = c.A3 + c.V1;
                                        a.WriteU16(c.S4 + 6, (ushort)c.V1);
                                        c.V1 = a.ReadU16(c.A1);
                                        c.A0 = a.ReadU32(c.A2);
                                        c.V1 = c.A3 + c.V1;
                                        c.A0 = c.A0 | 66;
                                        pushed = true;
                                    }
                                }
                            }
                        }
                    }
                }
                if (!pushed) {
                    // The x push requires the y value strictly between 0 and twice the y size,
                    // plus flag 1.
                    c.V0 = c.T0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.S3 & 65535;
                    if (c.V1 != 0 && c.V1 != c.V0) {
                        c.V0 = c.S2 & 1;
                        if (c.V0 != 0) {
                            c.V0 = c.T2 & 1;
                            // With T2 bit 0 set, the far-edge distance (twice the size minus S0)
                            // is added to record+2; otherwise S0 is subtracted. Flag 8 caps either
                            // amount: 3 or more becomes 2. Example: size 10 and S0 15 with bit 0
                            // give 5, which becomes 2 under flag 8.
                            c.A1 = c.S5 - c.S0;
                            if (c.V0 != 0) {
                                c.V0 = c.S2 & 8;
                                c.S0 = c.A1;
                                if (c.V0 != 0) {
                                    c.V0 = c.A1 << 16;
                                    c.V0 = (uint)((int)(c.V0) >> 16);
                                    c.V0 = ((int)(c.V0) < 3 ? 1u : 0u);
                                    if (c.V0 == 0) {
                                        c.S0 = 2;
                                    }
                                }
                                c.V0 = 1;
                                c.A1 = 2148_073_472;
                                c.A1 = c.A1 + 29834;
                                c.V1 = a.ReadU16(c.S4 + 2);
                                c.A2 = 2147942_400;
                                c.A2 = c.A2 + 12064;
                                c.V1 = c.S0 + c.V1;
                                a.WriteU16(c.S4 + 2, (ushort)c.V1);
                                c.V1 = a.ReadU16(c.A1);
                                c.A0 = a.ReadU32(c.A2);
                                c.V1 = c.S0 + c.V1;
                                c.A0 = c.A0 | 72;
                            } else {
                                c.V0 = c.S2 & 8;
                                if (c.V0 != 0) {
                                    c.V0 = c.S0 << 16;
                                    c.V0 = (uint)((int)(c.V0) >> 16);
                                    c.V0 = ((int)(c.V0) < 3 ? 1u : 0u);
                                    if (c.V0 == 0) {
                                        c.S0 = 2;
                                    }
                                }
                                c.V0 = 1;
                                c.A1 = 2148_073_472;
                                c.A1 = c.A1 + 29834;
                                c.V1 = a.ReadU16(c.S4 + 2);
                                c.A2 = 2147942_400;
                                c.A2 = c.A2 + 12064;
                                c.V1 = c.V1 - c.S0;
                                a.WriteU16(c.S4 + 2, (ushort)c.V1);
                                c.V1 = a.ReadU16(c.A1);
                                c.A0 = a.ReadU32(c.A2);
                                c.V1 = c.V1 - c.S0;
                                c.A0 = c.A0 | 68;
                            }
                            pushed = true;
                        }
                    }
                }
                // The shared tail writes the adjusted halfword to the address in A1 and the ORed
                // pattern back to the word at A2, completing whichever push ran.
                if (pushed) {
                    a.WriteU16(c.A1, (ushort)c.V1);
                    a.WriteU32(c.A2, c.A0);
                }
            }
        }
        // Every path without a push, including the early range rejections, returns 0.
        if (!pushed) {
            c.V0 = 0;
        }
        c.RA = a.ReadU32(c.SP + 84);
        c.S6 = a.ReadU32(c.SP + 80);
        c.S5 = a.ReadU32(c.SP + 76);
        c.S4 = a.ReadU32(c.SP + 72);
        c.S3 = a.ReadU32(c.SP + 68);
        c.S2 = a.ReadU32(c.SP + 64);
        c.S1 = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Calls PreventEntityFromRespawning_cat on the entity at A0, then destroys the entity unless
    /// bit 2 of the byte at 2148073472+31086 is set. Otherwise the entity is reused in place: the
    /// low 12 bits of its +48 halfword pick one of two setups, and +44 is cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_cat(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(m);
        c.SP = c.SP - 24;
        a.WriteU32(c.SP + 16, c.S0);
        a.WriteU32(c.SP + 20, c.RA);
        // S0 holds the entity pointer so it can be passed again after the first call.
        c.S0 = c.A0;
        c.RA = 2149318344;
        PreventEntityFromRespawning_cat(c, m);
        c.V0 = 2148_073_472;
        c.V0 = a.ReadU8(c.V0 + 31086);
        c.V0 = c.V0 & 2;
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 2149318376;
            DestroyEntity_cat(c, m);
        } else {
            c.V0 = a.ReadU16(c.S0 + 48);
            // Only the low 12 bits of +48 are kept. Values below 128 write 3 to +38, address
            // 2149318656+10360 to +40 and clear +80 and +82. Larger values write 10,
            // 2149318656+12940 and subtract 128. Example: 0x1085 masks to 133, takes the second
            // branch and leaves 5 in +48.
            c.A0 = c.V0 & 4095;
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = ((c.V1 < 128) ? 1u : 0u);
            a.WriteU16(c.S0 + 48, (ushort)c.V1);
            if (c.V0 != 0) {
                c.V0 = 3;
                a.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 2149_318_656;
                c.V0 = c.V0 + 10360;
                a.WriteU32(c.S0 + 40, c.V0);
                a.WriteU16(c.S0 + 82, (ushort)0);
                a.WriteU16(c.S0 + 80, (ushort)0);
            } else {
                c.V1 = c.A0 - 128;
                c.V0 = 10;
                a.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 2149_318_656;
                c.V0 = c.V0 + 12940;
                a.WriteU32(c.S0 + 40, c.V0);
            }
            c.V0 = 16;
            // This store replaces the masked value written above with V1, which equals it on the
            // first branch.
            a.WriteU16(c.S0 + 48, (ushort)c.V1);
            a.WriteU8(c.S0 + 109, (byte)c.V0);
            a.WriteU16(c.S0 + 44, (ushort)0);
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Probes one point per halfword pair in the list at A0 until a first halfword of 255. Each
    /// pair is taken relative to the current position of the object pointed to at 2147942400-15432,
    /// not accumulated. A nonzero low byte of A1 adds the x offset; zero subtracts it. Each probe's
    /// result bit 0 becomes one bit of the mask returned in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_cat(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(m);
        c.SP = c.SP - 88;
        a.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 76, c.S1);
        c.S1 = 0;
        a.WriteU32(c.SP + 80, c.S2);
        c.S2 = c.A1;
        c.V0 = 255;
        a.WriteU32(c.SP + 84, c.RA);
        while (true) {
            // The sign-extended copy is compared with 255, so only a halfword of exactly 255 ends
            // the list; 0xFFFF does not, since it becomes -1.
            c.V1 = (uint)(short)a.ReadU16(c.S0);
            c.A0 = a.ReadU16(c.S0);
            if (c.V1 == c.V0) {
                break;
            }
            c.V0 = c.S2 & 255;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Shifting before each probe puts the first pair in the highest used bit: hits on the
            // first and third of three pairs give binary 101, that is 5. With more than eight
            // pairs, the earliest bits fall outside the returned low byte.
            c.S1 = c.S1 << 1;
            if (c.V0 != 0) {
                // The object pointer is reloaded each pass, so every probe uses the object's
                // current position.
                c.V0 = 2147942_400;
                c.V0 = a.ReadU32(c.V0 - 15432);
                c.V0 = a.ReadU16(c.V0 + 2);
                c.S0 = c.S0 + 2;
                c.V0 = c.V0 + c.A0;
            } else {
                c.V0 = 2147942_400;
                c.V0 = a.ReadU32(c.V0 - 15432);
                c.V1 = a.ReadU16(c.S0);
                c.V0 = a.ReadU16(c.V0 + 2);
                c.S0 = c.S0 + 2;
                c.V0 = c.V0 - c.V1;
            }
            c.A0 = c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)(c.A0) >> 16);
            c.V0 = 2147942_400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.A2 = c.SP + 16;
            c.A1 = a.ReadU16(c.V0 + 6);
            c.V0 = a.ReadU16(c.S0);
            c.A3 = 0;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 2147745_792;
            // Same query routine address as CheckFieldCollision_cat, with the block at SP+16 and
            // A3 cleared.
            c.V0 = a.ReadU32(c.V0 - 14404);
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.RA = 2149318_672;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            c.S0 = c.S0 + 2;
            if (c.V0 != 0) {
                c.S1 = c.S1 | 1;
            }
            // V0 was used as scratch, so it is reloaded with 255 for the next terminator compare.
            c.V0 = 255;
        }
        c.V0 = c.S2 & 255;
        // V0 returns only the low byte of the bitmask.
        c.V0 = c.S1 & 255;
        c.RA = a.ReadU32(c.SP + 84);
        c.S2 = a.ReadU32(c.SP + 80);
        c.S1 = a.ReadU32(c.SP + 76);
        c.S0 = a.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Acts only while the halfword at +44 is 0 or 1. On 0 it initializes the entity from data at
    /// 2149056512+4440 and copies the +38 halfword of the entity pointed to by +128 into +140. Each
    /// run counts in byte +124 and spawns a child every sixth run. It also copies the linked
    /// entity's x and y, and destroys itself once the linked +38 differs from the copy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_cat(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(m);
        c.SP = c.SP - 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        c.V1 = a.ReadU16(c.S0 + 44);
        c.V0 = 1;
        if (c.V1 == 0 || c.V1 == c.V0) {
            if (c.V1 == 0) {
                c.A0 = 2149_056_512;
                c.A0 = c.A0 + 4440;
                c.RA = 2149318816;
                InitializeEntity_cat(c, m);
                c.V0 = a.ReadU32(c.S0 + 128);
                c.V0 = a.ReadU16(c.V0 + 38);
                a.WriteU16(c.S0 + 140, (ushort)c.V0);
            }
            // The counter is tested before incrementing: old values 0 to 4 just count, and at 5 a
            // child is allocated and the counter is reset, so from 0 a spawn happens on the sixth
            // run.
            c.V0 = a.ReadU8(c.S0 + 124);
            c.V1 = c.V0 + 1;
            c.V0 = ((c.V0 < 5) ? 1u : 0u);
            a.WriteU8(c.S0 + 124, (byte)c.V1);
            if (c.V0 == 0) {
                c.A0 = 2148_007_936;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149318876;
                // AllocEntity_cat gets a start address and that address plus 6016; a zero result
                // skips the child setup, but the counter is still reset.
                AllocEntity_cat(c, m);
                c.S1 = c.V0;
                c.A0 = 2;
                if (c.S1 != 0) {
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149318900;
                    // The fixed-address routine gets A0 = 2, A1 = this entity and A2 = the child.
                    // The child then gets 2 at +38, address 2149318656+12524 at +40 and this
                    // entity's +48 value.
                    Dispatcher.Call(c, m, 2149309840);
                    c.V0 = 2;
                    a.WriteU16(c.S1 + 38, (ushort)c.V0);
                    c.V0 = 2149_318_656;
                    c.V0 = c.V0 + 12524;
                    a.WriteU32(c.S1 + 40, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 48);
                    a.WriteU16(c.S1 + 48, (ushort)c.V0);
                }
                a.WriteU8(c.S0 + 124, (byte)0);
            }
            c.V0 = a.ReadU32(c.S0 + 128);
            c.V1 = a.ReadU32(c.S0 + 128);
            c.V0 = a.ReadU16(c.V0 + 2);
            a.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 6);
            c.V1 = a.ReadU32(c.S0 + 128);
            a.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V1 = a.ReadU16(c.V1 + 38);
            c.V0 = a.ReadU16(c.S0 + 140);
            // The position copy happens before this check, so even a destroyed entity gets the
            // linked entity's last position.
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 2149318996;
                DestroyEntity_cat(c, m);
            }
        }
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Spawns up to the low byte of A1 entities beside the entity at A0. Each one's x is the source
    /// x plus A3 plus index times a step, and its y is the source y plus an offset. Arguments past
    /// A3 are read from the caller's stack just above the 64-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariantsSpawner_cat(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(m);
        c.SP = c.SP - 64;
        // With SP lowered by 64, SP+80, SP+84 and SP+88 are the caller's SP+16, +20 and +24: the y
        // offset, a base index byte and the x step.
        c.V1 = a.ReadU32(c.SP + 80);
        a.WriteU32(c.SP + 36, c.S3);
        c.S3 = c.A0;
        a.WriteU32(c.SP + 24, c.S0);
        c.S0 = 0;
        a.WriteU32(c.SP + 40, c.S4);
        c.S4 = c.A1;
        a.WriteU32(c.SP + 52, c.S7);
        a.WriteU32(c.SP + 60, c.RA);
        a.WriteU32(c.SP + 56, c.FP);
        a.WriteU32(c.SP + 48, c.S6);
        a.WriteU32(c.SP + 44, c.S5);
        a.WriteU32(c.SP + 32, c.S2);
        a.WriteU32(c.SP + 28, c.S1);
        c.V0 = a.ReadU16(c.S3 + 6);
        c.S2 = a.ReadU8(c.SP + 84);
        c.FP = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S3 + 2);
        c.V1 = a.ReadU32(c.SP + 88);
        c.A0 = c.V0 + c.A3;
        // Only A1's low byte counts, so a count of 256 spawns nothing.
        c.V0 = c.S4 & 255;
        c.S7 = c.A2;
        if (((int)(c.V0)) > 0) {
            c.S5 = 2148_007_936;
            c.S5 = c.S5 - 22184;
            c.V0 = c.V1 << 16;
            // The step is sign-extended, so 0xFFF0 lowers x by 16 per spawn. Example: source x
            // 100, A3 8, step 16 and count 3 give x 108, 124 and 140.
            c.S6 = (uint)((int)(c.V0) >> 16);
            c.S1 = c.A0;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016;
                c.RA = 2149319148;
                // A zero result skips the setup, but the index and x still advance, so spacing
                // stays even and fewer entities appear.
                AllocEntity_cat(c, m);
                c.A0 = c.V0;
                c.V0 = 20;
                if (c.A0 != 0) {
                    a.WriteU16(c.A0 + 38, (ushort)c.V0);
                    c.V0 = 2149_318_656;
                    c.V0 = c.V0 + 900;
                    a.WriteU32(c.A0 + 40, c.V0);
                    // A2's low byte becomes the +48 value of each spawn.
                    c.V0 = c.S7 & 255;
                    a.WriteU16(c.A0 + 48, (ushort)c.V0);
                    // Base plus index is stored as a byte at +148 and, doubled, indexes a halfword
                    // table at 2149056512+7580 whose entry goes to both +26 and +28. Example: base
                    // 2 and index 1 read the entry 6 bytes in.
                    c.V0 = c.S2 + c.S0;
                    a.WriteU8(c.A0 + 148, (byte)c.V0);
                    c.V0 = c.S2 + c.S0;
                    c.V0 = c.V0 << 1;
                    a.WriteU16(c.A0 + 2, (ushort)c.S1);
                    a.WriteU16(c.A0 + 6, (ushort)c.FP);
                    c.At = 2149_056_512;
                    c.At = c.At + c.V0;
                    c.V1 = a.ReadU16(c.At + 7580);
                    c.V0 = 3;
                    a.WriteU8(c.A0 + 25, (byte)c.V0);
                    a.WriteU16(c.A0 + 26, (ushort)c.V1);
                    a.WriteU16(c.A0 + 28, (ushort)c.V1);
                    // Each spawn's +36 is the source's +36 plus one.
                    c.V0 = a.ReadU16(c.S3 + 36);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.A0 + 36, (ushort)c.V0);
                }
                c.S0 = c.S0 + 1;
                c.V0 = c.S4 & 255;
                c.V0 = (((int)(c.S0) < (int)(c.V0)) ? 1u : 0u);
                c.S1 = c.S1 + c.S6;
            } while (c.V0 != 0);
        }
        c.RA = a.ReadU32(c.SP + 60);
        c.FP = a.ReadU32(c.SP + 56);
        c.S7 = a.ReadU32(c.SP + 52);
        c.S6 = a.ReadU32(c.SP + 48);
        c.S5 = a.ReadU32(c.SP + 44);
        c.S4 = a.ReadU32(c.SP + 40);
        c.S3 = a.ReadU32(c.SP + 36);
        c.S2 = a.ReadU32(c.SP + 32);
        c.S1 = a.ReadU32(c.SP + 28);
        c.S0 = a.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }
}
