using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rbo3 {
        /// <summary>
        /// Walks count (A1) probe points from the table at A0, each a pair of 16-bit steps,
        /// starting from the current entity's halfwords at +0x2 and +0x6, and does nothing when the
        /// entity's word at +0x8 is zero. When a probe reports bit 0x2, a halfword from the probe
        /// buffer is added to the entity's +0x2 and the walk stops.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckFieldCollision_rbo3(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object) m;
            // The count is parked in V0 because A1 is reused at once for the entity pointer.
            c.V0 = c.A1;
            c.A1 = 0x80070000;
            c.A1 = a.ReadU32(c.A1 - 0x3C48);
            c.SP = c.SP - 0x58;
            a.WriteU32(c.SP + 0x50, c.RA);
            a.WriteU32(c.SP + 0x4c, c.S5);
            a.WriteU32(c.SP + 0x48, c.S4);
            a.WriteU32(c.SP + 0x44, c.S3);
            a.WriteU32(c.SP + 0x40, c.S2);
            a.WriteU32(c.SP + 0x3c, c.S1);
            a.WriteU32(c.SP + 0x38, c.S0);
            // S3 holds the signed direction word; zero skips the whole walk.
            c.S3 = a.ReadU32(c.A1 + 0x8);
            if (c.S3 == 0) {
                c.S0 = c.A0;
            } else {
                c.S0 = c.A0;
                // Only the low 16 bits of the count matter, sign-extended: 0x10003 gives 3 passes,
                // and 0xFFFF gives -1 and no passes.
                c.V0 <<= 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                // S1 and S4 are running probe coordinates that start at the entity's position
                // halfwords and accumulate every step, so each pair in the table is relative to
                // the previous probe point.
                c.S1 = a.ReadU16(c.A1 + 0x2);
                c.S4 = a.ReadU16(c.A1 + 0x6);
                if ((int)c.V0 <= 0) {
                    c.S2 = 0;
                } else {
                    c.S2 = 0;
                    c.S5 = c.V0;
                    do {
                        Interrupts.Poll(c, m);
                        // The first step is added for a negative direction word and subtracted
                        // otherwise: with +0x2 = 100 and a step of 8, the probe lands at 108 or
                        // 92.
                        if ((int)c.S3 < 0) {
                            c.V0 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 0x2;
                            c.V0 = c.S1 + c.V0;
                        } else {
                            c.V0 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 0x2;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        // Both coordinates are passed sign-extended from 16 bits; A2 points at the
                        // stack buffer the callee fills, and A3 is zero.
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)(((int)c.A0) >> 16);
                        c.A2 = c.SP + 0x10;
                        c.A3 = 0;
                        c.A1 = a.ReadU16(c.S0);
                        // The probe routine is reached through the address stored at 0x8003C7BC.
                        c.V0 = 0x80040000;
                        c.V0 = a.ReadU32(c.V0 - 0x3844);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 <<= 16;
                        c.A1 = (uint)(((int)c.A1) >> 16);
                        c.RA = 0x801975BC;
                        Dispatcher.Call(c, m, c.V0);
                        // Without bit 0x2 the pointer moves past the second step, already read
                        // without advancing, and the walk goes on.
                        c.V1 = a.ReadU32(c.SP + 0x10);
                        c.V0 = c.V1 & 0x2;
                        if (c.V0 == 0) {
                            c.S0 = c.S0 + 0x2;
                        } else {
                            c.S0 = c.S0 + 0x2;
                            // A hit that also carries bit 0x8000 is ignored on the first pass (S2
                            // low half zero) and the walk continues; on any later pass, or without
                            // 0x8000, it is applied.
                            c.V0 = c.V1 & 0x8000;
                            if (c.V0 == 0) {
                                c.V0 = c.S2 << 16;
                            } else {
                                c.V0 = c.S2 << 16;
                                if (c.V0 == 0) {
                                    c.V0 = c.S2 + 0x1;
                                    goto L0;
                                }
                                c.V0 = c.S2 + 0x1;
                            }
                            // The correction comes from buffer +0x2C for a negative direction word
                            // and +0x24 otherwise, and the entity pointer is reloaded because A1
                            // now holds a probe coordinate.
                            if ((int)c.S3 < 0) {
                                c.V0 = 0x80070000;
                                c.V0 = a.ReadU32(c.V0 - 0x3C48);
                                c.A0 = a.ReadU16(c.SP + 0x2c);
                            } else {
                                c.V0 = 0x80070000;
                                c.V0 = a.ReadU32(c.V0 - 0x3C48);
                                c.A0 = a.ReadU16(c.SP + 0x24);
                            }
                            c.V1 = a.ReadU16(c.V0 + 0x2);
                            c.V1 = c.V1 + c.A0;
                            a.WriteU16(c.V0 + 0x2, (ushort)c.V1);
                            // Only the first applied hit adjusts the entity.
                            break;
                        }
                        c.V0 = c.S2 + 0x1;
                    L0: ;
                        // S2 counts passes and is compared sign-extended against the count in S5,
                        // so the loop runs count times unless a hit ends it.
                        c.S2 = c.V0;
                        c.V0 <<= 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        c.V0 = (uint)(((int)c.V0 < (int)c.S5) ? 1 : 0);
                    } while (c.V0 != 0);
                }
            }
            c.RA = a.ReadU32(c.SP + 0x50);
            c.S5 = a.ReadU32(c.SP + 0x4c);
            c.S4 = a.ReadU32(c.SP + 0x48);
            c.S3 = a.ReadU32(c.SP + 0x44);
            c.S2 = a.ReadU32(c.SP + 0x40);
            c.S1 = a.ReadU32(c.SP + 0x3c);
            c.S0 = a.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x58;
        }
        
        /// <summary>
        /// Tests the entity in A0 against the block at 0x800733D8, with extra half-width A1, extra
        /// half-height A2 and option bits A3, and returns in V0 zero or the value of the push it
        /// applied. Option bits 0x4 and 0x2 allow the two vertical pushes, 0x1 the horizontal one,
        /// 0x10 gates one vertical case, and 0x8 limits horizontal pushes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPlayerCollisionWith_rbo3(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object) m;
            c.SP = c.SP - 0x58;
            a.WriteU32(c.SP + 0x4c, c.S5);
            c.S5 = c.A1;
            a.WriteU32(c.SP + 0x44, c.S3);
            c.S3 = c.A2;
            a.WriteU32(c.SP + 0x40, c.S2);
            a.WriteU32(c.SP + 0x48, c.S4);
            c.S4 = 0x80070000;
            c.S4 = c.S4 + 0x33D8;
            a.WriteU32(c.SP + 0x54, c.RA);
            a.WriteU32(c.SP + 0x50, c.S6);
            a.WriteU32(c.SP + 0x3c, c.S1);
            a.WriteU32(c.SP + 0x38, c.S0);
            // S0 and T0 take the entity's position halfwords; S6 keeps the word at 0x80072F2C,
            // whose low two bits later choose what the vertical pushes return.
            c.S0 = a.ReadU16(c.A0 + 0x2);
            c.T0 = a.ReadU16(c.A0 + 0x6);
            c.S6 = 0x80070000;
            c.S6 = a.ReadU32(c.S6 + 0x2F2C);
            // Adding 0x20 and masking to 16 bits tests -0x20 <= x <= 0x120 in one unsigned
            // compare: 0xFFF0 (-16) gives 0x10 and passes, 0x130 gives 0x150 and fails, returning
            // 0.
            c.V0 = c.S0 + 0x20;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (uint)((c.V0 < 0x141) ? 1 : 0);
            if (c.V0 == 0) {
                c.S2 = c.A3;
            } else {
                c.S2 = c.A3;
                // The same trick on +0x6 passes only -0x180..0x180 and otherwise returns 0.
                c.V0 = c.T0 + 0x180;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = (uint)((c.V0 < 0x301) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0;
                    goto L7;
                }
                c.V0 = 0;
                c.V0 = 0x80070000;
                // T0 becomes block +0x6 minus the entity's +0x6, and A1 block +0x2 minus the
                // entity's +0x2.
                c.V0 = a.ReadU16(c.V0 + 0x33DE);
                c.V0 = c.V0 - c.T0;
                c.T0 = c.V0;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU16(c.V0 + 0x33DA);
                c.V1 = a.ReadU16(c.A0 + 0x14);
                // A nonzero +0x14 mirrors the +0x10 offset, adding it to the horizontal difference
                // instead of subtracting it.
                if (c.V1 == 0) {
                    c.A1 = c.V0 - c.S0;
                } else {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = a.ReadU16(c.A0 + 0x10);
                    c.S0 = c.V0 + c.A1;
                    goto L0;
                }
                c.V0 = a.ReadU16(c.A0 + 0x10);
                c.S0 = c.A1 - c.V0;
            L0: ;
                c.V0 = a.ReadU16(c.A0 + 0x12);
                c.S1 = c.T0 - c.V0;
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x3798);
                // The routine at 0x8003C868 fills the stack buffer whose halfwords at +0x24 and
                // +0x28 widen the box.
                c.A0 = c.SP + 0x10;
                c.RA = 0x80197734;
                Dispatcher.Call(c, m, c.V0);
                // T2 records where the block lies: bit 0x1 when the signed 16-bit horizontal
                // difference is positive, bit 0x2 when the vertical one is.
                c.V0 = c.S0 << 16;
                c.A0 = (uint)((0 < (int)c.V0) ? 1 : 0);
                c.T2 = c.A0;
                c.V0 = a.ReadU16(c.SP + 0x24);
                c.V1 = a.ReadU16(c.SP + 0x28);
                c.A1 = c.S5 + c.V0;
                c.V0 = c.S1 << 16;
                if ((int)c.V0 <= 0) {
                    c.A2 = c.S3 + c.V1;
                } else {
                    c.A2 = c.S3 + c.V1;
                    c.T2 = c.A0 | 0x2;
                }
                // Shifting each difference by its half-size maps overlap to 0..2*half-size, and
                // negatives wrap high under the 16-bit unsigned compare, so one test per axis
                // covers both edges: with half-width 10, -5 gives 5 (overlap) and -15 gives 0xFFFB
                // (returns 0).
                c.T1 = c.S0 + c.A1;
                c.S0 = c.T1;
                c.A3 = c.S1 + c.A2;
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = c.S0 & 0xFFFF;
                c.A0 = c.S5 & 0xFFFF;
                c.V0 = (uint)((c.A0 < c.V0) ? 1 : 0);
                if (c.V0 != 0) {
                    c.S3 = c.A2 << 1;
                } else {
                    c.S3 = c.A2 << 1;
                    c.V1 = c.T0 & 0xFFFF;
                    c.V0 = c.S3 & 0xFFFF;
                    c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 0;
                        goto L7;
                    }
                    c.V0 = 0;
                    // A shifted horizontal value of exactly 0 skips both vertical pushes; exactly
                    // 2*half-width skips only the option-0x4 push.
                    c.V0 = c.T1 << 16;
                    c.V0 = (uint)(((int)c.V0) >> 16);
                    if (c.V0 != 0) {
                        if (c.V0 == c.A0) {
                            c.V0 = c.S2 & 0x4;
                        } else {
                            c.V0 = c.S2 & 0x4;
                            // The option-0x4 push needs bit 0x4, T2 not exactly 0x2, a
                            // non-negative word at block +0xC, and a signed vertical value under
                            // 8; any failure falls to the option-0x2 check.
                            if (c.V0 == 0) {
                                c.V1 = c.T2 & 0xFFFF;
                            } else {
                                c.V1 = c.T2 & 0xFFFF;
                                c.V0 = 0x2;
                                if (c.V1 == c.V0) {
                                    c.V0 = c.S2 & 0x2;
                                    goto L1;
                                }
                                c.V0 = c.S2 & 0x2;
                                c.V0 = a.ReadU32(c.S4 + 0xC);
                                if ((int)c.V0 < 0) {
                                    c.V0 = c.A3 << 16;
                                } else {
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)(((int)c.V0) >> 16);
                                    c.V0 = (uint)(((int)c.V0 < 0x8) ? 1 : 0);
                                    if (c.V0 == 0) {
                                        c.V0 = c.S6 & 3;
                                    } else {
                                        // Returns 4 when S6's low two bits are zero and 0
                                        // otherwise; the push happens either way.
                                        c.V0 = c.S6 & 3;
                                        c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
                                        c.V0 <<= 2;
                                        // Subtracts the vertical value from block +0x6 and from
                                        // the halfword at 0x8009748E and ORs 0x41 into 0x80072F20;
                                        // L5 stores the last two.
                                        c.A1 = 0x80090000;
                                        c.A1 = c.A1 + 0x748E;
                                        c.V1 = a.ReadU16(c.S4 + 0x6);
                                        c.A2 = 0x80070000;
                                        c.A2 = c.A2 + 0x2F20;
                                        c.V1 = c.V1 - c.A3;
                                        a.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                                        c.V1 = a.ReadU16(c.A1 + 0x0);
                                        c.A0 = a.ReadU32(c.A2 + 0x0);
                                        c.V1 = c.V1 - c.A3;
                                        c.A0 = c.A0 | 0x41;
                                        goto L5;
                                    }
                                }
                            }
                            c.V0 = c.S2 & 0x2;
                        L1: ;
                            // The option-0x2 push needs bit 0x2 and T2 bit 0x2, plus option 0x10
                            // when block +0xC is positive; its depth is 2*half-height minus the
                            // shifted value.
                            if (c.V0 == 0) {
                                c.V0 = c.T2 & 0x2;
                            } else {
                                c.V0 = c.T2 & 0x2;
                                if (c.V0 == 0) {
                                    c.V0 = c.T0 << 16;
                                    goto L2;
                                }
                                c.V0 = c.T0 << 16;
                                c.V0 = a.ReadU32(c.S4 + 0xC);
                                if ((int)c.V0 <= 0) {
                                    c.A3 = c.S3 - c.T0;
                                } else {
                                    c.A3 = c.S3 - c.T0;
                                    c.V0 = c.S2 & 0x10;
                                    if (c.V0 == 0) {
                                        c.V0 = c.T0 << 16;
                                        goto L2;
                                    }
                                    c.V0 = c.T0 << 16;
                                }
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)(((int)c.V0) >> 16);
                                c.V0 = (uint)(((int)c.V0 < 0x10) ? 1 : 0);
                                if (c.V0 == 0) {
                                    // A depth of 0x10 or more replaces T0, so the horizontal stage
                                    // tests the remaining overlap instead.
                                    c.T0 = c.A3;
                                } else {
                                    // Adds the depth to block +0x6 and 0x8009748E, ORs 0x42 into
                                    // 0x80072F20, and returns 2 or 0 by the same test on S6.
                                    c.T0 = c.A3;
                                    c.V0 = c.S6 & 3;
                                    c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
                                    c.V0 <<= 1;
                                    c.A1 = 0x80090000;
                                    c.A1 = c.A1 + 0x748E;
                                    c.V1 = a.ReadU16(c.S4 + 0x6);
                                    c.A2 = 0x80070000;
                                    c.A2 = c.A2 + 0x2F20;
                                    c.V1 = c.A3 + c.V1;
                                    a.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                                    c.V1 = a.ReadU16(c.A1 + 0x0);
                                    c.A0 = a.ReadU32(c.A2 + 0x0);
                                    c.V1 = c.A3 + c.V1;
                                    c.A0 = c.A0 | 0x42;
                                    goto L5;
                                }
                            }
                        }
                    }
                    c.V0 = c.T0 << 16;
                L2: ;
                    // The horizontal push is skipped, returning 0, when the vertical value is 0 or
                    // equals 2*half-height, or when option 0x1 is clear.
                    c.V1 = (uint)(((int)c.V0) >> 16);
                    if (c.V1 == 0) {
                        c.V0 = c.S3 & 0xFFFF;
                        goto L6;
                    }
                    c.V0 = c.S3 & 0xFFFF;
                    if (c.V1 == c.V0) {
                        c.V0 = c.S2 & 0x1;
                        goto L6;
                    }
                    c.V0 = c.S2 & 0x1;
                    if (c.V0 == 0) {
                        c.V0 = c.T2 & 0x1;
                        goto L6;
                    }
                    c.V0 = c.T2 & 0x1;
                    // With T2 bit 0x1 the block moves forward by 2*half-width minus the shifted
                    // value (flags 0x48); otherwise it moves back by the shifted value (flags
                    // 0x44).
                    if (c.V0 == 0) {
                        c.A1 = c.S5 - c.S0;
                    } else {
                        c.A1 = c.S5 - c.S0;
                        // Option 0x8 caps the move: a signed depth of 3 or more becomes 2, so 5
                        // moves by 2 while 1 or 2 move by themselves.
                        c.V0 = c.S2 & 0x8;
                        if (c.V0 == 0) {
                            c.S0 = c.A1;
                        } else {
                            c.S0 = c.A1;
                            c.V0 = c.A1 << 16;
                            c.V0 = (uint)(((int)c.V0) >> 16);
                            c.V0 = (uint)(((int)c.V0 < 0x3) ? 1 : 0);
                            if (c.V0 != 0) {
                                c.V0 = 0x1;
                                goto L3;
                            }
                            c.V0 = 0x1;
                            c.S0 = 0x2;
                        }
                        c.V0 = 0x1;
                    L3: ;
                        // Adds the depth to block +0x2 and 0x8009748A; every horizontal push
                        // returns 1.
                        c.A1 = 0x80090000;
                        c.A1 = c.A1 + 0x748A;
                        c.V1 = a.ReadU16(c.S4 + 0x2);
                        c.A2 = 0x80070000;
                        c.A2 = c.A2 + 0x2F20;
                        c.V1 = c.S0 + c.V1;
                        a.WriteU16(c.S4 + 0x2, (ushort)c.V1);
                        c.V1 = a.ReadU16(c.A1 + 0x0);
                        c.A0 = a.ReadU32(c.A2 + 0x0);
                        c.V1 = c.S0 + c.V1;
                        c.A0 = c.A0 | 0x48;
                        goto L5;
                    }
                    c.V0 = c.S2 & 0x8;
                    if (c.V0 == 0) {
                        c.V0 = c.S0 << 16;
                    } else {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        c.V0 = (uint)(((int)c.V0 < 0x3) ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 0x1;
                            goto L4;
                        }
                        c.V0 = 0x1;
                        c.S0 = 0x2;
                    }
                    c.V0 = 0x1;
                L4: ;
                    c.A1 = 0x80090000;
                    c.A1 = c.A1 + 0x748A;
                    c.V1 = a.ReadU16(c.S4 + 0x2);
                    c.A2 = 0x80070000;
                    c.A2 = c.A2 + 0x2F20;
                    c.V1 = c.V1 - c.S0;
                    a.WriteU16(c.S4 + 0x2, (ushort)c.V1);
                    c.V1 = a.ReadU16(c.A1 + 0x0);
                    c.A0 = a.ReadU32(c.A2 + 0x0);
                    c.V1 = c.V1 - c.S0;
                    c.A0 = c.A0 | 0x44;
                // Shared store for all pushes: writes the mirrored halfword and the flag word,
                // then returns the V0 chosen by the branch.
                L5: ;
                    a.WriteU16(c.A1 + 0x0, (ushort)c.V1);
                    a.WriteU32(c.A2 + 0x0, c.A0);
                    goto L7;
                }
            }
        // Paths without a push return 0.
        L6: ;
            c.V0 = 0;
        L7: ;
            c.RA = a.ReadU32(c.SP + 0x54);
            c.S6 = a.ReadU32(c.SP + 0x50);
            c.S5 = a.ReadU32(c.SP + 0x4c);
            c.S4 = a.ReadU32(c.SP + 0x48);
            c.S3 = a.ReadU32(c.SP + 0x44);
            c.S2 = a.ReadU32(c.SP + 0x40);
            c.S1 = a.ReadU32(c.SP + 0x3c);
            c.S0 = a.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x58;
        }
        
        /// <summary>
        /// Runs the routine at 0x80196698 for the entity in A0, then destroys it unless bit 0x2 of
        /// the byte at 0x8009796E is set, in which case it rewrites +0x26, +0x28 and +0x30 from the
        /// low 12 bits of +0x30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReplaceBreakableWithItemDrop_rbo3(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object) m;
            c.SP = c.SP - 0x18;
            a.WriteU32(c.SP + 0x10, c.S0);
            a.WriteU32(c.SP + 0x14, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801979BC;
            Dispatcher.Call(c, m, 0x80196698);
            c.V0 = 0x80090000;
            c.V0 = a.ReadU8(c.V0 + 0x796E);
            c.V0 = c.V0 & 0x2;
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801979DC;
                DestroyEntity_rbo3(c, m);
            } else {
                // Values below 0x80 keep +0x30 masked, store 3 and 0x80197FD0 and clear +0x50 and
                // +0x52; values of 0x80 or more store 0xA and 0x801989E4 and keep only the excess.
                // Example: 0x1085 masks to 0x85 and becomes 5 with 0xA; 0x0042 stays 0x42 with 3.
                c.V0 = a.ReadU16(c.S0 + 0x30);
                c.A0 = c.V0 & 0xfff;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = (uint)((c.V1 < 0x80) ? 1 : 0);
                if (c.V0 == 0) {
                    a.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                } else {
                    a.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                    c.V0 = 0x3;
                    a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                    c.V0 = 0x80190000;
                    c.V0 = c.V0 + 0x7FD0;
                    a.WriteU32(c.S0 + 0x28, c.V0);
                    a.WriteU16(c.S0 + 0x52, 0x0);
                    a.WriteU16(c.S0 + 0x50, 0x0);
                    goto L0;
                }
                c.V1 = c.A0 - 0x80;
                c.V0 = 0xA;
                a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 0x801A0000;
                c.V0 = c.V0 - 0x761C;
                a.WriteU32(c.S0 + 0x28, c.V0);
            L0: ;
                // Both cases then store the final +0x30, 0x10 at byte +0x6D and zero at +0x2C.
                c.V0 = 0x10;
                a.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                a.WriteU8(c.S0 + 0x6D, (byte)c.V0);
                a.WriteU16(c.S0 + 0x2c, (ushort)0x0);
            }
            c.RA = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
        
        /// <summary>
        /// While the current entity's +0xC word is non-negative, the step at +0x88 is added to the
        /// word at +0x84, copied to +0x8, and negated when the sum is exactly 0x10000 or
        /// 0xFFFF0000; then +0xC grows by 0x2000 while below 0x4000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall_rbo3(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object) m;
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 0x3C48);
            c.V0 = a.ReadU32(c.A0 + 0xC);
            if ((int)c.V0 >= 0) {
                // With a step of 0x4000 from 0 the sum runs 0x4000, 0x8000, 0xC000, 0x10000 and
                // then turns back toward 0xFFFF0000; a step that never lands exactly on a bound
                // never turns.
                c.V0 = (uint)(short)a.ReadU16(c.A0 + 0x88);
                c.V1 = a.ReadU32(c.A0 + 0x84);
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x10000;
                a.WriteU32(c.A0 + 0x84, c.V1);
                if (c.V1 == c.V0) {
                    a.WriteU32(c.A0 + 0x8, c.V1);
                } else {
                    a.WriteU32(c.A0 + 0x8, c.V1);
                    c.V0 = 0xFFFF0000;
                    if (c.V1 != c.V0) goto L0;
                }
                c.V0 = a.ReadU16(c.A0 + 0x88);
                c.V0 = 0 - c.V0;
                a.WriteU16(c.A0 + 0x88, (ushort)c.V0);
            L0: ;
                c.A0 = 0x80070000;
                c.A0 = a.ReadU32(c.A0 - 0x3C48);
            }
            // Signed check: 0x3000 becomes 0x5000 and is stored, while 0x5000 is left alone, so a
            // value starting below 0x4000 stops below 0x6000.
            c.V1 = a.ReadU32(c.A0 + 0xC);
            c.V0 = (uint)(((int)c.V1 < 0x4000) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 + 0x2000;
                return;
            }
            c.V0 = c.V1 + 0x2000;
            a.WriteU32(c.A0 + 0xC, c.V0);
        }
        
        /// <summary>
        /// Probes at the current entity's +0x2 with +0x6 minus 7 and plus 7 through the routine at
        /// 0x8003C7BC, testing result bits 0x1 and 0x4 (mask 5); A0's low 16 bits choose which
        /// follow-up runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall2_rbo3(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object) m;
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 - 0x3C48);
            c.SP = c.SP - 0x40;
            a.WriteU32(c.SP + 0x3c, c.RA);
            a.WriteU32(c.SP + 0x38, c.S0);
            c.V0 = a.ReadU32(c.V1 + 0x8);
            // The first probe runs only when the word at +0x8 is negative, and a hit there zeroes
            // +0xC.
            if ((int)c.V0 >= 0) {
                c.S0 = c.A0;
            } else {
                c.S0 = c.A0;
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = (uint)(short)a.ReadU16(c.V1 + 0x2);
                c.A1 = (uint)(short)a.ReadU16(c.V1 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 - 0x7;
                c.RA = 0x80197B2C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0) {
                    c.A2 = c.SP + 0x10;
                    goto L0;
                }
                c.A2 = c.SP + 0x10;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 - 0x3C48);
                a.WriteU32(c.V0 + 0xC, 0x0);
            }
            // The second probe always runs, and its buffer drives everything after it.
            c.A2 = c.SP + 0x10;
        L0: ;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 0x3C48);
            c.A3 = 0;
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 0x2);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 0x6);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 + 0x7;
            c.RA = 0x80197B7C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 & 0xFFFF;
            // Nonzero selector: a miss moves and drops the entity; a hit zeroes +0x8 and +0xC and
            // either adds 0x2000 to the word at +0x4 (bit 0x4) or adds buffer halfword +0x28 to
            // +0x6.
            if (c.V0 != 0) {
                c.V0 = a.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0) {
                    c.RA = 0x80197BA4;
                    MoveEntity_rbo3(c, m);
                    c.RA = 0x80197BAC;
                    FallEntity_rbo3(c, m);
                } else {
                    c.A0 = 0x80070000;
                    c.A0 = a.ReadU32(c.A0 - 0x3C48);
                    a.WriteU32(c.A0 + 0x8, 0x0);
                    a.WriteU32(c.A0 + 0xC, 0x0);
                    c.V0 = a.ReadU32(c.SP + 0x10);
                    c.V0 = c.V0 & 0x4;
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU32(c.A0 + 0x4);
                        c.V0 = c.V0 + 0x2000;
                        a.WriteU32(c.A0 + 0x4, c.V0);
                    } else {
                        c.V0 = a.ReadU16(c.A0 + 0x6);
                        c.V1 = a.ReadU16(c.SP + 0x28);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU16(c.A0 + 0x6, (ushort)c.V0);
                    }
                }
            } else {
                // Zero selector: the entity moves and runs PrizeDropFall_rbo3 only when the probe
                // misses; a hit changes nothing.
                c.V0 = a.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0) {
                    c.RA = 0x80197C24;
                    MoveEntity_rbo3(c, m);
                    c.RA = 0x80197C2C;
                    PrizeDropFall_rbo3(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 0x3c);
            c.S0 = a.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x40;
        }
        
        /// <summary>
        /// Calls the routine at 0x8003C7DC with 0x67A, adds a signed byte from the table at
        /// 0x80180F80, indexed by A0's low 16 bits, to the word at 0x80097BA8, caps it at the word
        /// at 0x80097BAC, then destroys the current entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeart_rbo3(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object) m;
            c.SP = c.SP - 0x18;
            a.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3824);
            a.WriteU32(c.SP + 0x14, c.RA);
            c.A0 = 0x67A;
            c.RA = 0x80197C60;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 0x80090000;
            c.A1 = c.A1 + 0x7BA8;
            c.S0 = c.S0 & 0xFFFF;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = (uint)(sbyte)a.ReadU8(c.At + 0xF80);
            c.V1 = a.ReadU32(c.A1 + 0x0);
            c.A0 = 0x80090000;
            c.A0 = a.ReadU32(c.A0 + 0x7BAC);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A1 + 0x0, c.V0);
            // Signed cap: 50 plus 15 with a cap of 60 stores 60; no lower clamp exists, so a
            // negative entry lowers the value.
            c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
            if (c.V0 != 0) {
                a.WriteU32(c.A1 + 0x0, c.A0);
            }
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 0x3C48);
            c.RA = 0x80197CAC;
            DestroyEntity_rbo3(c, m);
            c.RA = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
        
        /// <summary>
        /// After calling 0x8003C7DC with 0x6A9, adds a table word to 0x80097BF0 capped at 0xF423F
        /// (999999), flushes a pending value, shows a table entry through BottomCornerText_rbo3
        /// with A1 = 1, and destroys the current entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectGold_rbo3(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object) m;
            c.SP = c.SP - 0x20;
            a.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x6A9;
            a.WriteU32(c.SP + 0x18, c.RA);
            a.WriteU32(c.SP + 0x14, c.S1);
            c.RA = 0x80197CE4;
            Dispatcher.Call(c, m, c.V0);
            // Both tables are indexed by ((A0 - 2) & 0xFFFF) * 4, so A0 = 2 selects the first word
            // and A0 = 3 the second; S1 keeps this byte offset across the calls.
            c.S0 = c.S0 - 0x2;
            c.A1 = 0xF0000;
            c.A0 = 0x80090000;
            c.A0 = c.A0 + 0x7BF0;
            c.S0 = c.S0 & 0xffff;
            c.S1 = c.S0 << 2;
            c.V0 = a.ReadU32(c.A0 + 0x0);
            c.At = 0x80180000;
            c.At = c.At + c.S1;
            c.V1 = a.ReadU32(c.At + 0xEF0);
            c.A1 = c.A1 | 0x423F;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A0 + 0x0, c.V0);
            // Signed compare: 999990 plus 20 stores 999999.
            c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
            if (c.V0 != 0) {
                a.WriteU32(c.A0 + 0x0, c.A1);
            }
            c.S0 = 0x80090000;
            c.S0 = c.S0 + 0x7410;
            c.V0 = a.ReadU32(c.S0 + 0x0);
            // The flag at 0x80097410 is cleared only after the word at 0x80097414 has been passed
            // to the routine at 0x8003C7B4.
            if (c.V0 != 0) {
                c.A0 = 0x80090000;
                c.A0 = a.ReadU32(c.A0 + 0x7414);
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x384C);
                c.RA = 0x80197D5C;
                Dispatcher.Call(c, m, c.V0);
                a.WriteU32(c.S0 + 0x0, 0x0);
            }
            c.At = 0x80180000;
            c.At = c.At + c.S1;
            c.A0 = a.ReadU32(c.At + 0xEC8);
            c.A1 = 0x1;
            c.RA = 0x80197D74;
            BottomCornerText_rbo3(c, m);
            // The current entity is reloaded from 0x8006C3B8 because A0 held the table selector,
            // not an entity.
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 0x3C48);
            c.RA = 0x80197D84;
            DestroyEntity_rbo3(c, m);
            c.RA = a.ReadU32(c.SP + 0x18);
            c.S1 = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }
    }
}
