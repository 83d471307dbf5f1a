/*
 * Collision and pickup routines that work on a shared CPU register context and a PSMemory view of
 * emulated memory. Each method reads its arguments from A0–A3, saves the S registers and RA it
 * uses in a stack frame below SP, restores them before returning, and leaves any result in V0.
 * Most methods start from one pointer word read at 2147942400 - 15432 and edit fields at fixed
 * offsets of the block it points to. Probing and helper routines are reached through
 * Dispatcher.Call, using addresses read from a table near 2147745792, and they hand results back
 * in a buffer at SP+16. The pickup methods add a table entry to a capped counter and then destroy
 * the entity that pointer names.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;
namespace Recompiled {
    public static partial class SoTN_top {
        /// <summary>
        /// Walks a list of halfword offset pairs at A0, with the count in the sign-extended low 16
        /// bits of A1, and moves a probe point away from the position halfwords at +2 and +6 of the
        /// global block. It calls the probe routine at each point. The first probe whose result has
        /// flag value 2 ends the walk and adds a halfword from the result buffer to the block's +2
        /// halfword. Nothing happens when the block's word at +8 is zero or the count is not
        /// positive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckFieldCollision_top(CpuContext c, IMemory m) {
            // Every read and write goes through the PSMemory view, so m must be a PSMemory or the
            // cast throws.
            PSMemory a = (PSMemory)m;
            // The count arrives in A1, but A1 is reused for the block pointer, so the count is
            // parked in V0 first.
            c.V0 = c.A1;
            c.A1 = 2147942400u;
            c.A1 = a.ReadU32(c.A1 - 15432u);
            // Uses an 88-byte frame: RA and S0–S5 are saved at offsets 56–80, and SP+16 upward is
            // the result buffer the probe routine fills.
            c.SP = c.SP - 88u;
            a.WriteU32(c.SP + 80u, c.RA);
            a.WriteU32(c.SP + 76u, c.S5);
            a.WriteU32(c.SP + 72u, c.S4);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 60u, c.S1);
            a.WriteU32(c.SP + 56u, c.S0);
            // The sign of the word at +8 decides how x offsets are applied: added when it is
            // negative, subtracted when it is not. Zero skips the whole walk.
            c.S3 = a.ReadU32(c.A1 + 8u);
            if(c.S3 == 0u) {
                c.S0 = c.A0;
            } else {
                c.S0 = c.A0;
                // Sign-extends the low 16 bits, so 0xFFFF counts as -1 and fails the
                // positive-count test below.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // S1 and S4 are running coordinates: each pair moves them from the previous probe
                // point, not from the start.
                c.S1 = a.ReadU16(c.A1 + 2u);
                c.S4 = a.ReadU16(c.A1 + 6u);
                if((int)c.V0 <= 0) {
                    c.S2 = 0u;
                } else {
                    c.S2 = 0u;
                    c.S5 = c.V0;
                    do {
                        Poll(c, m);
                        // Example: start x = 100, word at +8 positive, pairs {4,0} then {4,2}. The
                        // probes land at x 96 with y unchanged, then at x 92 with y + 2.
                        if((int)c.S3 < 0) {
                            c.V0 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 + c.V0;
                        } else {
                            c.V0 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        // Probe arguments are A0 = x and A1 = y, both sign-extended from 16 bits,
                        // A2 = the SP+16 buffer, and A3 = 0.
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A1 = a.ReadU16(c.S0);
                        // The probe routine's address is read from 2147745792 - 14404 and reached
                        // through Dispatcher.Call. RA holds the return address the routine sees.
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 2149259860u;
                        Dispatcher.Call(c, m, c.V0);
                        // Flag value 2 in the first result word decides whether this probe counts
                        // as a hit.
                        c.V1 = a.ReadU32(c.SP + 16u);
                        c.V0 = c.V1 & 2u;
                        if(c.V0 == 0u) {
                            // Steps past the y offset on both paths, so S0 points at the next
                            // pair.
                            c.S0 = c.S0 + 2u;
                        } else {
                            c.S0 = c.S0 + 2u;
                            // When flag 32768 is also set, a hit on the first probe (index 0) is
                            // ignored and the walk goes on. On later probes it counts like any
                            // other hit.
                            c.V0 = c.V1 & 32768u;
                            if(c.V0 == 0u) {
                                c.V0 = c.S2 << 16;
                            } else {
                                c.V0 = c.S2 << 16;
                                if(c.V0 == 0u) {
                                    c.V0 = c.S2 + 1u;
                                    goto label_0;
                                }
                                c.V0 = c.S2 + 1u;
                            }
                            // The correction comes from result halfword SP+44 when offsets are
                            // added and from SP+36 when they are subtracted. The block pointer is
                            // read again because A1 and V0 were reused.
                            if((int)c.S3 < 0) {
                                c.V0 = 2147942400u;
                                c.V0 = a.ReadU32(c.V0 - 15432u);
                                c.A0 = a.ReadU16(c.SP + 44u);
                            } else {
                                c.V0 = 2147942400u;
                                c.V0 = a.ReadU32(c.V0 - 15432u);
                                c.A0 = a.ReadU16(c.SP + 36u);
                            }
                            // Adds the correction to the +2 halfword with 16-bit wraparound, then
                            // leaves the loop, so at most one correction is applied per call.
                            c.V1 = a.ReadU16(c.V0 + 2u);
                            c.V1 = c.V1 + c.A0;
                            a.WriteU16(c.V0 + 2u, (ushort)c.V1);
                            break;
                        }
                        // With no hit, the index advances and the loop repeats while the
                        // sign-extended index is below the count kept in S5.
                        c.V0 = c.S2 + 1u;
                        label_0:
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                    } while(c.V0 != 0u);
                }
            }
            // Every path ends here, the zero and empty cases included: RA and S0–S5 are restored
            // and the frame is released.
            c.RA = a.ReadU32(c.SP + 80u);
            c.S5 = a.ReadU32(c.SP + 76u);
            c.S4 = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }
        
        /// <summary>
        /// Tests a box built from the block at A0 against the block at 2147942400 + 13272. The
        /// sizes come from A1 and A2 plus halfwords returned by the routine at 2147745792 - 14232.
        /// On overlap it may push the second block along one axis by the overlap depth, copy the
        /// change into a halfword at 2148073472 + 29834 or + 29838, and OR a value into the word at
        /// 2147942400 + 12064. Flag bits in A3 choose which pushes are allowed. V0 is 0 whenever no
        /// push happens.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetPlayerCollisionWith_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 88u;
            // S5, S3 and S2 keep the arguments A1, A2 and A3 across the call below.
            a.WriteU32(c.SP + 76u, c.S5);
            c.S5 = c.A1;
            a.WriteU32(c.SP + 68u, c.S3);
            c.S3 = c.A2;
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 72u, c.S4);
            // S4 addresses the block tested against. Its halfwords at +2 and +6 are compared and
            // adjusted, and its word at +12 gates the pushes along +6.
            c.S4 = 2147942400u;
            c.S4 = c.S4 + 13272u;
            a.WriteU32(c.SP + 84u, c.RA);
            a.WriteU32(c.SP + 80u, c.S6);
            a.WriteU32(c.SP + 60u, c.S1);
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = a.ReadU16(c.A0 + 2u);
            c.T0 = a.ReadU16(c.A0 + 6u);
            c.S6 = 2147942400u;
            // Only the low two bits of S6 matter here: they decide what the pushes along +6
            // return.
            c.S6 = a.ReadU32(c.S6 + 12076u);
            // Range check on the halfword at A0+2: adding 32 and masking maps -32..288 onto
            // 0..320, and anything else fails the unsigned compare and returns 0. Example: 300
            // becomes 332 and is rejected, while 65530 (-6) becomes 26 and is accepted.
            c.V0 = c.S0 + 32u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
            if(c.V0 == 0u) {
                c.S2 = c.A3;
            } else {
                c.S2 = c.A3;
                // Applies the same check to A0+6 with the range -384..384 (offset 384, limit 769).
                c.V0 = c.T0 + 384u;
                c.V0 = c.V0 & 65535u;
                c.V0 = (uint)(c.V0 < 769u ? 1 : 0);
                if(c.V0 == 0u) {
                    c.V0 = 0u;
                    goto label_7;
                }
                c.V0 = 0u;
                // T0 becomes the block's +6 halfword minus A0+6, and later minus A0+18.
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 13278u);
                c.V0 = c.V0 - c.T0;
                c.T0 = c.V0;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 13274u);
                // The halfword at A0+20 sets the sign of the A0+16 offset: nonzero adds it to the
                // +2 difference, zero subtracts it.
                c.V1 = a.ReadU16(c.A0 + 20u);
                if(c.V1 == 0u) {
                    c.A1 = c.V0 - c.S0;
                } else {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = a.ReadU16(c.A0 + 16u);
                    c.S0 = c.V0 + c.A1;
                    goto label_0;
                }
                c.V0 = a.ReadU16(c.A0 + 16u);
                c.S0 = c.A1 - c.V0;
                label_0:
                c.V0 = a.ReadU16(c.A0 + 18u);
                c.S1 = c.T0 - c.V0;
                c.V0 = 2147745792u;
                // The routine fills SP+16 onward. Its halfwords at SP+36 and SP+40 are added to A1
                // and A2 to give the two size sums.
                c.V0 = a.ReadU32(c.V0 - 14232u);
                c.A0 = c.SP + 16u;
                c.RA = 2149260236u;
                Dispatcher.Call(c, m, c.V0);
                // T2 records direction: value 1 when the +2 distance is positive, with value 2
                // added when the +6 distance is positive.
                c.V0 = c.S0 << 16;
                c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
                c.T2 = c.A0;
                c.V0 = a.ReadU16(c.SP + 36u);
                c.V1 = a.ReadU16(c.SP + 40u);
                c.A1 = c.S5 + c.V0;
                c.V0 = c.S1 << 16;
                if((int)c.V0 <= 0) {
                    c.A2 = c.S3 + c.V1;
                } else {
                    c.A2 = c.S3 + c.V1;
                    c.T2 = c.A0 | 2u;
                }
                // Adding each size sum turns overlap into 0 ≤ shifted distance ≤ 2×sum. The test
                // is unsigned, so a negative result wraps high and fails. Example: sum 10 with
                // distance -4 gives 6, inside 0..20; distance -12 gives -2, which wraps and
                // returns 0.
                c.T1 = c.S0 + c.A1;
                c.S0 = c.T1;
                c.A3 = c.S1 + c.A2;
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = c.S0 & 65535u;
                c.A0 = c.S5 & 65535u;
                c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
                if(c.V0 != 0u) {
                    c.S3 = c.A2 << 1;
                } else {
                    c.S3 = c.A2 << 1;
                    c.V1 = c.T0 & 65535u;
                    c.V0 = c.S3 & 65535u;
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if(c.V0 != 0u) {
                        c.V0 = 0u;
                        goto label_7;
                    }
                    c.V0 = 0u;
                    // When the shifted +2 distance lies strictly inside its window, the pushes
                    // along +6 are tried first. At either edge, or when no such push applies,
                    // control reaches the checks at label_2.
                    c.V0 = c.T1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if(c.V0 != 0u) {
                        if(c.V0 == c.A0) {
                            c.V0 = c.S2 & 4u;
                        } else {
                            // Flag 4 in A3 enables the push that subtracts the shifted +6
                            // distance. It is skipped when T2 is exactly 2, when the block's word
                            // at +12 is negative, or when the depth is 8 or more.
                            c.V0 = c.S2 & 4u;
                            if(c.V0 == 0u) {
                                c.V1 = c.T2 & 65535u;
                            } else {
                                c.V1 = c.T2 & 65535u;
                                c.V0 = 2u;
                                if(c.V1 == c.V0) {
                                    c.V0 = c.S2 & 2u;
                                    goto label_1;
                                }
                                c.V0 = c.S2 & 2u;
                                c.V0 = a.ReadU32(c.S4 + 12u);
                                if((int)c.V0 < 0) {
                                    c.V0 = c.A3 << 16;
                                } else {
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                                    if(c.V0 == 0u) {
                                        c.V0 = c.S6 & 3u;
                                    } else {
                                        // This push subtracts the depth from the +6 halfword and
                                        // its copy at 2148073472 + 29838 and ORs in 65. It returns
                                        // 4 when the low two bits of S6 are zero and 0 otherwise.
                                        c.V0 = c.S6 & 3u;
                                        c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                                        c.V0 = c.V0 << 2;
                                        c.A1 = 2148073472u;
                                        c.A1 = c.A1 + 29838u;
                                        c.V1 = a.ReadU16(c.S4 + 6u);
                                        c.A2 = 2147942400u;
                                        c.A2 = c.A2 + 12064u;
                                        c.V1 = c.V1 - c.A3;
                                        a.WriteU16(c.S4 + 6u, (ushort)c.V1);
                                        c.V1 = a.ReadU16(c.A1);
                                        c.A0 = a.ReadU32(c.A2);
                                        c.V1 = c.V1 - c.A3;
                                        c.A0 = c.A0 | 65u;
                                        goto label_5;
                                    }
                                }
                            }
                            // Flag 2 in A3 enables the opposite push, which needs a positive +6
                            // distance (T2 value 2). Its depth is 2×sum minus the shifted
                            // distance.
                            c.V0 = c.S2 & 2u;
                            label_1:
                            if(c.V0 == 0u) {
                                c.V0 = c.T2 & 2u;
                            } else {
                                c.V0 = c.T2 & 2u;
                                if(c.V0 == 0u) {
                                    c.V0 = c.T0 << 16;
                                    goto label_2;
                                }
                                c.V0 = c.T0 << 16;
                                // When the block's word at +12 is positive, this push also needs
                                // flag 16 in A3. When that word is zero or negative, it does not.
                                c.V0 = a.ReadU32(c.S4 + 12u);
                                if((int)c.V0 <= 0) {
                                    c.A3 = c.S3 - c.T0;
                                } else {
                                    c.A3 = c.S3 - c.T0;
                                    c.V0 = c.S2 & 16u;
                                    if(c.V0 == 0u) {
                                        c.V0 = c.T0 << 16;
                                        goto label_2;
                                    }
                                    c.V0 = c.T0 << 16;
                                }
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                // Overlaps of 16 or more are not pushed, but T0 keeps the new
                                // depth for the edge test at label_2.
                                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                                if(c.V0 == 0u) {
                                    c.T0 = c.A3;
                                } else {
                                    c.T0 = c.A3;
                                    // This push adds the depth to the +6 halfword and its copy and
                                    // ORs in 66. It returns 2 when the low two bits of S6 are zero
                                    // and 0 otherwise.
                                    c.V0 = c.S6 & 3u;
                                    c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                                    c.V0 = c.V0 << 1;
                                    c.A1 = 2148073472u;
                                    c.A1 = c.A1 + 29838u;
                                    c.V1 = a.ReadU16(c.S4 + 6u);
                                    c.A2 = 2147942400u;
                                    c.A2 = c.A2 + 12064u;
                                    c.V1 = c.A3 + c.V1;
                                    a.WriteU16(c.S4 + 6u, (ushort)c.V1);
                                    c.V1 = a.ReadU16(c.A1);
                                    c.A0 = a.ReadU32(c.A2);
                                    c.V1 = c.A3 + c.V1;
                                    c.A0 = c.A0 | 66u;
                                    goto label_5;
                                }
                            }
                        }
                    }
                    c.V0 = c.T0 << 16;
                    label_2:
                    c.V1 = (uint)((int)c.V0 >> 16);
                    if(c.V1 == 0u) {
                        c.V0 = c.S3 & 65535u;
                        goto label_6;
                    }
                    c.V0 = c.S3 & 65535u;
                    if(c.V1 == c.V0) {
                        c.V0 = c.S2 & 1u;
                        goto label_6;
                    }
                    c.V0 = c.S2 & 1u;
                    if(c.V0 == 0u) {
                        c.V0 = c.T2 & 1u;
                        goto label_6;
                    }
                    c.V0 = c.T2 & 1u;
                    // With a positive +2 distance, 2×sum minus the shifted distance is added to
                    // +2. Otherwise the shifted distance itself is subtracted.
                    if(c.V0 == 0u) {
                        c.A1 = c.S5 - c.S0;
                    } else {
                        c.A1 = c.S5 - c.S0;
                        // Flag 8 caps the push: a depth of 3 or more becomes 2. Example: a depth
                        // of 5 moves the position by 2, while a depth of 1 moves it by 1.
                        c.V0 = c.S2 & 8u;
                        if(c.V0 == 0u) {
                            c.S0 = c.A1;
                        } else {
                            c.S0 = c.A1;
                            c.V0 = c.A1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                            if(c.V0 != 0u) {
                                c.V0 = 1u;
                                goto label_3;
                            }
                            c.V0 = 1u;
                            c.S0 = 2u;
                        }
                        c.V0 = 1u;
                        label_3:
                        c.A1 = 2148073472u;
                        c.A1 = c.A1 + 29834u;
                        c.V1 = a.ReadU16(c.S4 + 2u);
                        c.A2 = 2147942400u;
                        c.A2 = c.A2 + 12064u;
                        c.V1 = c.S0 + c.V1;
                        a.WriteU16(c.S4 + 2u, (ushort)c.V1);
                        c.V1 = a.ReadU16(c.A1);
                        c.A0 = a.ReadU32(c.A2);
                        c.V1 = c.S0 + c.V1;
                        c.A0 = c.A0 | 72u;
                        goto label_5;
                    }
                    c.V0 = c.S2 & 8u;
                    if(c.V0 == 0u) {
                        c.V0 = c.S0 << 16;
                    } else {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                        if(c.V0 != 0u) {
                            c.V0 = 1u;
                            goto label_4;
                        }
                        c.V0 = 1u;
                        c.S0 = 2u;
                    }
                    c.V0 = 1u;
                    label_4:
                    c.A1 = 2148073472u;
                    c.A1 = c.A1 + 29834u;
                    c.V1 = a.ReadU16(c.S4 + 2u);
                    c.A2 = 2147942400u;
                    c.A2 = c.A2 + 12064u;
                    c.V1 = c.V1 - c.S0;
                    a.WriteU16(c.S4 + 2u, (ushort)c.V1);
                    c.V1 = a.ReadU16(c.A1);
                    c.A0 = a.ReadU32(c.A2);
                    c.V1 = c.V1 - c.S0;
                    c.A0 = c.A0 | 68u;
                    // Shared store for every push: A1/V1 give the copy halfword's address and new
                    // value, and A2/A0 give the flag word's address and new value.
                    label_5:
                    a.WriteU16(c.A1, (ushort)c.V1);
                    a.WriteU32(c.A2, c.A0);
                    goto label_7;
                }
            }
            label_6:
            c.V0 = 0u;
            label_7:
            c.RA = a.ReadU32(c.SP + 84u);
            c.S6 = a.ReadU32(c.SP + 80u);
            c.S5 = a.ReadU32(c.SP + 76u);
            c.S4 = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }
        
        /// <summary>
        /// Passes the entity at A0 to PreventEntityFromRespawning_top. If bit value 2 of the byte
        /// at 2148073472 + 31086 is clear, the entity is destroyed. Otherwise it is rewritten in
        /// place from the low 12 bits of its halfword at +48.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReplaceBreakableWithItemDrop_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            a.WriteU32(c.SP + 20u, c.RA);
            // S0 keeps the entity across both calls; A0 still holds it for the first call.
            c.S0 = c.A0;
            c.RA = 2149260884u;
            PreventEntityFromRespawning_top(c, m);
            c.V0 = 2148073472u;
            c.V0 = a.ReadU8(c.V0 + 31086u);
            c.V0 = c.V0 & 2u;
            if(c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 2149260916u;
                DestroyEntity_top(c, m);
            } else {
                c.V0 = a.ReadU16(c.S0 + 48u);
                // Only the low 12 bits count. Below 128 the value is kept, the entity gets 3 at
                // +38 and 2149253120 + 9320 at +40, and its halfwords at +80 and +82 are cleared.
                c.A0 = c.V0 & 4095u;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
                if(c.V0 == 0u) {
                    a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                } else {
                    a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                    c.V0 = 3u;
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = 2149253120u;
                    c.V0 = c.V0 + 9320u;
                    a.WriteU32(c.S0 + 40u, c.V0);
                    a.WriteU16(c.S0 + 82u, (ushort)0);
                    a.WriteU16(c.S0 + 80u, (ushort)0);
                    goto label_0;
                }
                // From 128 up, 128 is subtracted, 10 goes to +38 and 2149253120 + 11900 goes to
                // +40. Example: 0x1085 masks to 133 and is stored as 5.
                c.V1 = c.A0 - 128u;
                c.V0 = 10u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 2149253120u;
                c.V0 = c.V0 + 11900u;
                a.WriteU32(c.S0 + 40u, c.V0);
                label_0:
                c.V0 = 16u;
                a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                a.WriteU8(c.S0 + 109u, (byte)c.V0);
                a.WriteU16(c.S0 + 44u, (ushort)0);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        
        /// <summary>
        /// Works on the global block. While its word at +12 is non-negative, it adds the signed
        /// halfword step at +136 to the word at +132 and copies the sum to +8, reversing the step
        /// when the sum is exactly 65536 or -65536. It then raises +12 by 8192 while that word is
        /// below 16384. No frame is used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PrizeDropFall_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.V0 = a.ReadU32(c.A0 + 12u);
            if((int)c.V0 >= 0) {
                // Example: a step of 4096 taking 61440 to 65536 flips the step to -4096. The
                // compare is exact, so the step turns only when the sum lands on ±65536.
                c.V0 = (uint)(short)a.ReadU16(c.A0 + 136u);
                c.V1 = a.ReadU32(c.A0 + 132u);
                c.V1 = c.V0 + c.V1;
                c.V0 = 65536u;
                a.WriteU32(c.A0 + 132u, c.V1);
                if(c.V1 == c.V0) {
                    a.WriteU32(c.A0 + 8u, c.V1);
                } else {
                    a.WriteU32(c.A0 + 8u, c.V1);
                    // 4294901760 is -65536 as a 32-bit word.
                    c.V0 = 4294901760u;
                    if(c.V1 != c.V0) {
                        goto label_0;
                    }
                }
                c.V0 = a.ReadU16(c.A0 + 136u);
                c.V0 = 0u - c.V0;
                a.WriteU16(c.A0 + 136u, (ushort)c.V0);
                label_0:
                c.A0 = 2147942400u;
                c.A0 = a.ReadU32(c.A0 - 15432u);
            }
            // The compare is signed, so negative values also gain 8192. Example: 0 goes to 8192,
            // then 16384, and then stays there.
            c.V1 = a.ReadU32(c.A0 + 12u);
            c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = c.V1 + 8192u;
                return;
            }
            c.V0 = c.V1 + 8192u;
            a.WriteU32(c.A0 + 12u, c.V0);
        }

        /// <summary>
        /// Probes at the block's position with y - 7 and y + 7, using the same routine
        /// CheckFieldCollision_top calls. If the y + 7 result has neither flag 1 nor flag 4 set, it
        /// calls MoveEntity_top. After that it calls FallEntity_top when the low 16 bits of A0 are
        /// nonzero, and PrizeDropFall_top when they are zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PrizeDropFall2_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.SP = c.SP - 64u;
            a.WriteU32(c.SP + 60u, c.RA);
            a.WriteU32(c.SP + 56u, c.S0);
            // The y - 7 probe runs only when the word at +8 is negative. A hit there (flag 1 or 4)
            // zeroes the word at +12.
            c.V0 = a.ReadU32(c.V1 + 8u);
            if((int)c.V0 >= 0) {
                c.S0 = c.A0;
            } else {
                c.S0 = c.A0;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                // A0 and A1 are the sign-extended halfwords at +2 and +6; the result lands at
                // SP+16.
                c.A0 = (uint)(short)a.ReadU16(c.V1 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.V1 + 6u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 - 7u;
                c.RA = 2149261252u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if(c.V0 == 0u) {
                    c.A2 = c.SP + 16u;
                    goto label_0;
                }
                c.A2 = c.SP + 16u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15432u);
                a.WriteU32(c.V0 + 12u, 0u);
            }
            c.A2 = c.SP + 16u;
            label_0:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 2149261332u;
            Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the A0 argument choose between the two branches.
            c.V0 = c.S0 & 65535u;
            if(c.V0 != 0u) {
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if(c.V0 == 0u) {
                    c.RA = 2149261372u;
                    MoveEntity_top(c, m);
                    c.RA = 2149261380u;
                    FallEntity_top(c, m);
                } else {
                    // On a hit with A0 nonzero, +8 and +12 are cleared. Flag 4 then adds 8192 to
                    // the word at +4; otherwise result halfword SP+40 is added to the +6 halfword.
                    c.A0 = 2147942400u;
                    c.A0 = a.ReadU32(c.A0 - 15432u);
                    a.WriteU32(c.A0 + 8u, 0u);
                    a.WriteU32(c.A0 + 12u, 0u);
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 4u;
                    if(c.V0 != 0u) {
                        c.V0 = a.ReadU32(c.A0 + 4u);
                        c.V0 = c.V0 + 8192u;
                        a.WriteU32(c.A0 + 4u, c.V0);
                    } else {
                        c.V0 = a.ReadU16(c.A0 + 6u);
                        c.V1 = a.ReadU16(c.SP + 40u);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU16(c.A0 + 6u, (ushort)c.V0);
                    }
                }
            } else {
                // With A0 zero, a hit does nothing further.
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if(c.V0 == 0u) {
                    c.RA = 2149261500u;
                    MoveEntity_top(c, m);
                    c.RA = 2149261508u;
                    PrizeDropFall_top(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }
        
        /// <summary>
        /// Calls the routine at 2147745792 - 14372 with 1658. It then adds a signed byte from the
        /// table at 2149056512 + 5752 to the word at 2148073472 + 31656 and clamps the total to the
        /// word at + 31660. Finally it destroys the entity the global pointer names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CollectHeart_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            a.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 1658u;
            c.RA = 2149261560u;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 2148073472u;
            c.A1 = c.A1 + 31656u;
            // The index is the low 16 bits of the argument, one byte per entry. Entries are
            // sign-extended, so an entry can also lower the total.
            c.S0 = c.S0 & 65535u;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = (uint)(sbyte)a.ReadU8(c.At + 5752u);
            c.V1 = a.ReadU32(c.A1);
            c.A0 = 2148073472u;
            c.A0 = a.ReadU32(c.A0 + 31660u);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A1, c.V0);
            // The clamp is signed and only bounds from above. Example: 95 + 5 = 100 with a limit
            // of 99 stores 99.
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if(c.V0 != 0u) {
                a.WriteU32(c.A1, c.A0);
            }
            // DestroyEntity_top receives the global pointer, not the argument.
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.RA = 2149261636u;
            DestroyEntity_top(c, m);
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        
        /// <summary>
        /// Follows the same pattern with word tables. The entry selected by the argument is added
        /// to the word at 2148073472 + 31728 under a cap. A pending call flagged at 2148073472 +
        /// 29712 is made and cleared. BottomCornerText_top then gets the entry from a second table,
        /// and the entity is destroyed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CollectGold_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1705u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.RA = 2149261692u;
            Dispatcher.Call(c, m, c.V0);
            // The index is (A0 - 2) & 0xFFFF, scaled by 4 into S1 and reused for the tables at
            // 2149056512 + 5608 and + 5568. Example: A0 = 5 gives byte offset 12.
            c.S0 = c.S0 - 2u;
            c.A1 = 983040u;
            c.A0 = 2148073472u;
            c.A0 = c.A0 + 31728u;
            c.S0 = c.S0 & 65535u;
            c.S1 = c.S0 << 2;
            c.V0 = a.ReadU32(c.A0);
            c.At = 2149056512u;
            c.At = c.At + c.S1;
            c.V1 = a.ReadU32(c.At + 5608u);
            // The cap is 983040 | 16959 = 999999, compared signed.
            c.A1 = c.A1 | 16959u;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A0, c.V0);
            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if(c.V0 != 0u) {
                a.WriteU32(c.A0, c.A1);
            }
            c.S0 = 2148073472u;
            c.S0 = c.S0 + 29712u;
            // When the word at +29712 is nonzero, the routine at 2147745792 - 14412 is called with
            // the word at +29716, and +29712 is then set to zero.
            c.V0 = a.ReadU32(c.S0);
            if(c.V0 != 0u) {
                c.A0 = 2148073472u;
                c.A0 = a.ReadU32(c.A0 + 29716u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14412u);
                c.RA = 2149261812u;
                Dispatcher.Call(c, m, c.V0);
                a.WriteU32(c.S0, 0u);
            }
            c.At = 2149056512u;
            c.At = c.At + c.S1;
            // BottomCornerText_top gets the second table's entry in A0 and 1 in A1.
            c.A0 = a.ReadU32(c.At + 5568u);
            c.A1 = 1u;
            c.RA = 2149261836u;
            BottomCornerText_top(c, m);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.RA = 2149261852u;
            DestroyEntity_top(c, m);
            // Restores RA, S1 and S0 and releases the 32-byte frame.
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    };
};
