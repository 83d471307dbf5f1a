/*
 * Runs one update of an entity whose address arrives in A0, keeping it in S0 and reading and
 * writing its fields as offsets from it through PSMemory. Before dispatching it may animate the
 * entity, forces steps 2–4 to 5 when the byte at +72 is set, and recomputes +22. The step at +44
 * indexes a table of code addresses. Addresses handled here jump to labels for initialization,
 * falling and landing, countdowns, handler selection by the index in +48, and sequences that take
 * a 52-byte record and resize a square in it; any other address goes to Dispatcher.Call. Counters
 * at +128, +138 and +124 carry timing across calls, and each phase advances +44 or +46 itself.
 */
namespace Recompiled {
    public static partial class SoTN_rcat {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityPrizeDrop_rcat(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // Reserves 88 bytes of stack and saves S0, S1 and RA at SP+72, +76 and +80. SP+16
            // upward is the output buffer handed to the position probes below, and L14 restores
            // from these same slots.
            c.SP = c.SP - 88u;
            a.WriteU32(c.SP + 72u, c.S0);
            // S0 keeps the entity address for the whole call because A0 is reused for arguments,
            // so every field access below is S0 plus an offset.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 80u, c.RA);
            a.WriteU32(c.SP + 76u, c.S1);
            // S1 gets the low 15 bits of the halfword at +48 on both branches; bit 15 is dropped
            // here and only tested later by reading +48 directly. Animation runs only when the
            // step at +44 is nonzero, with its script address taken from a word table at a fixed
            // base indexed by S1 times four.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V1 = a.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) {
                c.S1 = c.V0 & 32767u;
            } else {
                c.S1 = c.V0 & 32767u;
                c.V0 = c.S1 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = a.ReadU32(c.At + 7468u);
                c.A1 = c.S0;
                c.RA = 2149289416u;
                AnimateEntity_rcat(c, m);
            }
            // Unsigned subtraction folds the range test into one compare: steps 2, 3 and 4 give
            // 0–2 and pass, while 0 and 1 wrap to huge values and fail. When the byte at +72 is
            // nonzero, such a step is forced to 5.
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 - 2u;
            c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU8(c.S0 + 72u);
                if (c.V0 == 0u) {
                    c.V0 = 5u;
                } else {
                    c.V0 = 5u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            }
            // +22 is cleared on every call and set to 33119 only when the byte at +109 is 24 or
            // more, bit 1 of the global word is clear, and +48 is not exactly 1. If any one of
            // these fails, it stays 0.
            c.V0 = a.ReadU8(c.S0 + 109u);
            c.V0 = (uint)(c.V0 < 24u ? 1 : 0);
            if (c.V0 != 0u) {
                a.WriteU16(c.S0 + 22u, (ushort)0);
            } else {
                a.WriteU16(c.S0 + 22u, (ushort)0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14140u);
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    c.V1 = a.ReadU16(c.S0 + 48u);
                    if (c.V1 == c.V0) {
                        c.V0 = 33119u;
                    } else {
                        c.V0 = 33119u;
                        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    }
                }
            }
            // Steps 8 and above skip the dispatch and go straight to the epilogue. For smaller
            // steps, the word at the table base plus step×4 is a code address, and the nested
            // comparisons below search the addresses this method handles locally.
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 2280u);
                uint b = c.V0;
                if (b <= 2149290344u) {
                    if (b <= 2149289884u) {
                        if (b == 2149289568u) {
                            goto L0;
                        }
                        if (b == 2149289716u) {
                            goto L1;
                        }
                        if (b == 2149289884u) {
                            goto L2;
                        }
                    } else {
                        if (b == 2149290192u) {
                            goto L4;
                        }
                        if (b == 2149290288u) {
                            goto L5;
                        }
                        if (b == 2149290344u) {
                            goto L6;
                        }
                    }
                } else if (b <= 2149292148u) {
                    if (b == 2149290512u) {
                        goto L8;
                    }
                    if (b == 2149292060u) {
                        goto L15;
                    }
                    if (b == 2149292148u) {
                        goto L16;
                    }
                } else if (b <= 2149292928u) {
                    if (b == 2149292700u) {
                        goto L20;
                    }
                    if (b == 2149292928u) {
                        goto L22;
                    }
                } else {
                    if (b == 2149293036u) {
                        goto L25;
                    }
                    if (b == 2149293148u) {
                        goto L26;
                    }
                }
                // An address not in the list above is run through the dispatcher, and the method
                // returns right after it without passing through L14.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // Initialization: after InitializeEntity_rcat runs with a fixed descriptor
                // address, the halfword at +36 becomes a global halfword minus 20 and the byte at
                // +24 is cleared. An index of 24 or more in S1 is reset to 0 in both S1 and +48.
                L0: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4024u;
                c.RA = 2149289584u;
                InitializeEntity_rcat(c, m);
                c.V0 = 2148073472u;
                c.V0 = a.ReadU16(c.V0 + 29704u);
                a.WriteU8(c.S0 + 24u, (byte)0);
                c.V0 = c.V0 - 20u;
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = (uint)(c.S1 < 24u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = c.S1 - 14u;
                } else {
                    c.V0 = c.S1 - 14u;
                    a.WriteU16(c.S0 + 48u, (ushort)0);
                    c.S1 = 0u;
                    c.V0 = c.S1 - 14u;
                }
                // The unsigned test S1−14 < 9 accepts only 14 through 22 (14→0, 22→8, while 23→9
                // fails). For those, a global word doubled indexes a halfword table. If that entry
                // equals S1, the index is replaced by 1 in both +48 and A0; otherwise A0 keeps the
                // original index.
                c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A0 = c.S1 & 65535u;
                } else {
                    c.A0 = c.S1 & 65535u;
                    c.V0 = 2148073472u;
                    c.V0 = a.ReadU32(c.V0 + 31740u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU16(c.At + 7368u);
                    if (c.S1 != c.V0) {
                        c.S1 = 1u;
                    } else {
                        c.S1 = 1u;
                        a.WriteU16(c.S0 + 48u, (ushort)c.S1);
                        c.A0 = c.S1 & 65535u;
                    }
                }
                // The byte at +70 is set to 4 only when the final index in A0 is 0 or 2. Example:
                // a stored index of 30 is reset to 0, fails the 14–22 window because 0−14 wraps,
                // and so sets +70.
                if (c.A0 == 0u) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    if (c.A0 != c.V0) {
                        goto L14;
                    }
                }
                c.V0 = 4u;
                a.WriteU8(c.S0 + 70u, (byte)c.V0);
                goto L14;
                // Probes at the entity position (+2 and +6, both sign-extended), with SP+16 as the
                // output buffer and A3 = 0, through a function pointer loaded from a global. If
                // any of the low three result bits is set, the entity is destroyed; otherwise the
                // step advances by one.
                L1: ;
                c.A2 = c.SP + 16u;
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A3 = 0u;
                c.RA = 2149289748u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 7u;
                if (c.V0 != 0u) {
                    c.A0 = c.S0;
                    c.RA = 2149289776u;
                    DestroyEntity_rcat(c, m);
                } else {
                    c.V0 = a.ReadU16(c.S0 + 44u);
                    // A nonzero halfword at +148 is used as a 1-based bit number into a global
                    // byte array: n−1 gives byte (n−1)>>3, via the sign-extending shift pair, and
                    // bit (n−1)&7. Example: +148 = 10 gives index 9, byte 1 and mask 2, which is
                    // OR'd in so other bits stay set.
                    c.V1 = (uint)(short)a.ReadU16(c.S0 + 148u);
                    c.V0 = c.V0 + 1u;
                    c.A2 = c.V1;
                    if (c.V1 == 0u) {
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        c.A0 = c.A2 - 1u;
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = c.A0 & 7u;
                        c.V0 = 1u;
                        c.At = 2147745792u;
                        c.At = c.At + c.A1;
                        c.V1 = a.ReadU8(c.At - 16484u);
                        c.V0 = c.V0 << ((int)c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.At = 2147745792u;
                        c.At = c.At + c.A1;
                        a.WriteU8(c.At - 16484u, (byte)c.V1);
                    }
                }
                // This check runs after either branch above, including after DestroyEntity_rcat.
                // Only index 0 writes 4294901760 to the word at +132 and 2048 to the halfword at
                // +136.
                if (c.S1 != 0u) {
                    c.V0 = 4294901760u;
                    goto L14;
                }
                c.V0 = 4294901760u;
                a.WriteU32(c.S0 + 132u, c.V0);
                c.V0 = 2048u;
                a.WriteU16(c.S0 + 136u, (ushort)c.V0);
                goto L14;
                // Falling phase. When the word at +12 is negative, the probe is aimed at +6 − 7,
                // and a hit on bit 0 or bit 2 (mask 5) zeroes +12. MoveEntity_rcat then runs, and
                // a second probe at +6 + 7 decides landing.
                L2: ;
                c.V0 = a.ReadU32(c.S0 + 12u);
                if ((int)c.V0 >= 0) {
                    c.A2 = c.SP + 16u;
                } else {
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                    c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14404u);
                    c.A1 = c.A1 - 7u;
                    c.RA = 2149289932u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 5u;
                    if (c.V0 != 0u) {
                        a.WriteU32(c.S0 + 12u, 0u);
                    }
                }
                c.RA = 2149289964u;
                MoveEntity_rcat(c, m);
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 + 7u;
                c.RA = 2149290000u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // For a nonzero index, landing needs both a mask-5 hit and a positive +12. It
                // zeroes +8 and +12, puts 240 in +128, shifts +6 by the halfword at SP+40 (24
                // bytes into the probe buffer), advances the step and skips FallEntity_rcat.
                // Otherwise FallEntity_rcat runs. CheckFieldCollision_rcat runs in both cases.
                if (c.S1 != 0u) {
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 5u;
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU32(c.S0 + 12u);
                        if ((int)c.V0 <= 0) {
                            c.V0 = 240u;
                        } else {
                            c.V0 = 240u;
                            a.WriteU32(c.S0 + 8u, 0u);
                            a.WriteU32(c.S0 + 12u, 0u);
                            c.A0 = a.ReadU16(c.SP + 40u);
                            c.V1 = a.ReadU16(c.S0 + 44u);
                            a.WriteU8(c.S0 + 128u, (byte)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 6u);
                            c.V1 = c.V1 + 1u;
                            c.V0 = c.V0 + c.A0;
                            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                            goto L3;
                        }
                    }
                    c.RA = 2149290096u;
                    FallEntity_rcat(c, m);
                    L3: ;
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7564u;
                    c.A1 = 2u;
                    c.RA = 2149290112u;
                    CheckFieldCollision_rcat(c, m);
                    goto L14;
                }
                // Index 0 lands on a mask-5 hit alone, without the +12 sign test, and gets 96 in
                // +128 instead of 240. Without a hit, PrizeDropFall_rcat handles the call and the
                // step stays.
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u) {
                    c.V0 = 96u;
                } else {
                    c.V0 = 96u;
                    c.A0 = a.ReadU16(c.SP + 40u);
                    c.V1 = a.ReadU16(c.S0 + 44u);
                    a.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    goto L14;
                }
                c.RA = 2149290184u;
                PrizeDropFall_rcat(c, m);
                goto L14;
                // Countdown phase. Bit 15 of +48 pauses the count. Otherwise the byte at +128 is
                // decremented, and on reaching 0 it is reloaded with 80 for a nonzero index or 64
                // for index 0, and the step advances.
                L4: ;
                c.S1 = c.S1 & 65535u;
                c.A0 = c.S1;
                c.RA = 2149290204u;
                PrizeDropFall2_rcat(c, m);
                c.V0 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 32768u;
                if (c.V0 != 0u) {
                    goto L14;
                }
                c.V0 = a.ReadU8(c.S0 + 128u);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u) {
                    goto L14;
                }
                if (c.S1 != 0u) {
                    c.V0 = 80u;
                } else {
                    c.V0 = 80u;
                    c.V0 = 64u;
                }
                a.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L14;
                // Adding 255 and keeping the low byte is a decrement modulo 256, and the full sum
                // in V1 has the same low bits. At 0 the entity is destroyed through L7. Otherwise
                // +86 is cleared whenever bit 1 of the new count is set, which happens on
                // alternating pairs of calls: 7→6 clears it, 6→5 does not.
                L5: ;
                c.A0 = c.S1;
                c.RA = 2149290296u;
                PrizeDropFall2_rcat(c, m);
                c.V0 = a.ReadU8(c.S0 + 128u);
                c.V1 = c.V0 + 255u;
                c.V0 = c.V1;
                a.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = c.V0 & 255u;
                if (c.V0 == 0u) {
                    c.V0 = c.V1 & 2u;
                    goto L7;
                }
                c.V0 = c.V1 & 2u;
                if (c.V0 == 0u) {
                    goto L14;
                }
                a.WriteU16(c.S0 + 86u, (ushort)0);
                goto L14;
                // Picks a handler by index range: 0–1 CollectHeart_rcat, 2–11 CollectGold_rcat, 12
                // CollectHeartVessel_rcat, 13 CollectDummy_rcat, 14–22 a fixed address through the
                // dispatcher, and 23 CollectLifeVessel_rcat. Anything above 23 falls to L7 and is
                // destroyed. Each test relies on the previous compare having failed, so the order
                // matters.
                L6: ;
                c.A0 = c.S1 & 65535u;
                c.V0 = (uint)(c.A0 < 2u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = (uint)(c.A0 < 12u ? 1 : 0);
                } else {
                    c.V0 = (uint)(c.A0 < 12u ? 1 : 0);
                    c.RA = 2149290368u;
                    CollectHeart_rcat(c, m);
                    goto L14;
                }
                if (c.V0 == 0u) {
                    c.V0 = 12u;
                } else {
                    c.V0 = 12u;
                    c.RA = 2149290392u;
                    CollectGold_rcat(c, m);
                    goto L14;
                }
                if (c.A0 != c.V0) {
                    c.V0 = (uint)(c.A0 < 14u ? 1 : 0);
                } else {
                    c.V0 = (uint)(c.A0 < 14u ? 1 : 0);
                    c.RA = 2149290416u;
                    CollectHeartVessel_rcat(c, m);
                    goto L14;
                }
                if (c.V0 == 0u) {
                    c.V0 = (uint)(c.A0 < 23u ? 1 : 0);
                } else {
                    c.V0 = (uint)(c.A0 < 23u ? 1 : 0);
                    c.RA = 2149290440u;
                    CollectDummy_rcat(c, m);
                    goto L14;
                }
                if (c.V0 == 0u) {
                    c.V0 = 23u;
                } else {
                    c.V0 = 23u;
                    c.RA = 2149290464u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149288788u);
                    goto L14;
                }
                if (c.A0 == c.V0) {
                    c.RA = 2149290488u;
                    CollectLifeVessel_rcat(c, m);
                    goto L14;
                }
                L7: ;
                c.A0 = c.S0;
                c.RA = 2149290504u;
                DestroyEntity_rcat(c, m);
                goto L14;
                // The substep at +46 selects the work: 1 continues at the falling code after this
                // block, 0 goes to L9, 2 goes to L12, and any other value does nothing on this
                // call. The halfword is zero-extended, so the signed <2 test only admits 0 and 1.
                L8: ;
                c.V1 = a.ReadU16(c.S0 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.V0 = c.S1 - 14u;
                            goto L9;
                        }
                        c.V0 = c.S1 - 14u;
                        goto L14;
                    }
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L14;
                    }
                    goto L12;
                    L9: ;
                    // Applies the same 14–22 window and table match as initialization, replacing
                    // the index with 1 on a match; +86 is cleared either way.
                    c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
                    if (c.V0 == 0u) {
                        a.WriteU16(c.S0 + 86u, (ushort)0);
                    } else {
                        a.WriteU16(c.S0 + 86u, (ushort)0);
                        c.V0 = 2148073472u;
                        c.V0 = a.ReadU32(c.V0 + 31740u);
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU16(c.At + 7368u);
                        if (c.S1 != c.V0) {
                            c.A0 = 4u;
                            goto L10;
                        }
                        c.A0 = 4u;
                        c.S1 = 1u;
                        a.WriteU16(c.S0 + 48u, (ushort)c.S1);
                    }
                    c.A0 = 4u;
                    L10: ;
                    // Requests a record from the allocator pointer with A0 = 4 and A1 = 1. A
                    // result of −1, after sign-extending its low 16 bits, leaves the substep at 0
                    // so the request repeats on the next call.
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14408u);
                    c.A1 = 1u;
                    c.RA = 2149290656u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = uint.MaxValue;
                    if (c.A0 == c.V0) {
                        c.V0 = c.A0 << 1;
                        goto L14;
                    }
                    // The shift-add chain multiplies the record index by 52: ((i·2 + i)·4 + i)·4.
                    // Example: i = 3 gives 6, 9, 36, 39 and then 156. The record address is that
                    // plus a fixed base. The index is kept at +100, and bit 23 of the word at +52
                    // is set while the record is held.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.A1 = c.V0 + c.V1;
                    c.V0 = a.ReadU32(c.S0 + 52u);
                    c.V1 = 8388608u;
                    a.WriteU32(c.S0 + 100u, c.A0);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32(c.S0 + 52u, c.V0);
                    // Fills the record. The three bytes at offsets 0–2 of each of four groups 12
                    // bytes apart (+4, +16, +28, +40) get 128. The bytes at +12/+13, +24/+25,
                    // +36/+37 and +48/+49 get 0 or 32, +50 gets 8, and +38 takes the entity's +36
                    // plus one. The substep then moves to 1.
                    c.V0 = 26u;
                    a.WriteU16(c.A1 + 26u, (ushort)c.V0);
                    c.V0 = 368u;
                    a.WriteU16(c.A1 + 14u, (ushort)c.V0);
                    c.V0 = 32u;
                    a.WriteU8(c.A1 + 49u, (byte)c.V0);
                    a.WriteU8(c.A1 + 37u, (byte)c.V0);
                    a.WriteU8(c.A1 + 48u, (byte)c.V0);
                    a.WriteU8(c.A1 + 24u, (byte)c.V0);
                    c.V0 = 128u;
                    a.WriteU8(c.A1 + 42u, (byte)c.V0);
                    a.WriteU8(c.A1 + 30u, (byte)c.V0);
                    a.WriteU8(c.A1 + 18u, (byte)c.V0);
                    a.WriteU8(c.A1 + 6u, (byte)c.V0);
                    a.WriteU8(c.A1 + 41u, (byte)c.V0);
                    a.WriteU8(c.A1 + 29u, (byte)c.V0);
                    a.WriteU8(c.A1 + 17u, (byte)c.V0);
                    a.WriteU8(c.A1 + 5u, (byte)c.V0);
                    a.WriteU8(c.A1 + 40u, (byte)c.V0);
                    a.WriteU8(c.A1 + 28u, (byte)c.V0);
                    a.WriteU8(c.A1 + 16u, (byte)c.V0);
                    a.WriteU8(c.A1 + 4u, (byte)c.V0);
                    c.V0 = 8u;
                    a.WriteU8(c.A1 + 25u, (byte)0);
                    a.WriteU8(c.A1 + 13u, (byte)0);
                    a.WriteU8(c.A1 + 36u, (byte)0);
                    a.WriteU8(c.A1 + 12u, (byte)0);
                    a.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 36u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 46u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 46u, (ushort)c.V0);
                    goto L14;
                }
                // Substep 1 uses the same move, probe at +6 + 7 and landing rule as the
                // nonzero-index falling phase. The difference is that landing advances the substep
                // at +46 rather than the step and leaves +128 alone.
                c.RA = 2149290880u;
                MoveEntity_rcat(c, m);
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 + 7u;
                c.RA = 2149290916u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU32(c.S0 + 12u);
                    if ((int)c.V0 > 0) {
                        c.V0 = a.ReadU16(c.S0 + 6u);
                        c.V1 = a.ReadU16(c.S0 + 46u);
                        a.WriteU32(c.S0 + 8u, 0u);
                        a.WriteU32(c.S0 + 12u, 0u);
                        c.A0 = a.ReadU16(c.SP + 40u);
                        c.V1 = c.V1 + 1u;
                        c.V0 = c.V0 + c.A0;
                        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 46u, (ushort)c.V1);
                        goto L11;
                    }
                }
                c.RA = 2149291000u;
                FallEntity_rcat(c, m);
                L11: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7564u;
                c.A1 = 2u;
                c.RA = 2149291016u;
                CheckFieldCollision_rcat(c, m);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 138u);
                a.WriteU16(c.S0 + 86u, (ushort)0);
                // While the signed counter at +138 is nonzero, it is only decremented. At zero,
                // the record's coordinate pairs are set to a 2×2 square around the entity: +8/+10
                // = (+2−1, +6−1), +20/+22 = (+2+1, +6−1), +32/+34 = (+2−1, +6+1), +44/+46 = (+2+1,
                // +6+1). +50 becomes 55.
                if (c.V0 == 0u) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1u;
                    a.WriteU16(c.S0 + 138u, (ushort)c.V0);
                    goto L14;
                }
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.A0 = 2148007936u;
                c.A0 = c.A0 + 28652u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = a.ReadU16(c.S0 + 2u);
                c.A1 = c.V0 + c.A0;
                c.V1 = c.V1 - 1u;
                a.WriteU16(c.A1 + 32u, (ushort)c.V1);
                a.WriteU16(c.A1 + 8u, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                a.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V1 = 55u;
                a.WriteU16(c.A1 + 50u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 46u, (ushort)c.V0);
                a.WriteU16(c.A1 + 34u, (ushort)c.V0);
                goto L14;
                // Substep 2 grows and then shrinks the square. The counter +138 is incremented,
                // and for 1 through 16 it is used directly as the half-size A2. From 17 on, the
                // half-size is 32 − n, and each of the three byte lanes at +40..+42 drops by 8 and
                // is copied to all four groups.
                L12: ;
                c.A0 = c.S1;
                c.RA = 2149291172u;
                PrizeDropFall2_rcat(c, m);
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.A0 = a.ReadU16(c.S0 + 138u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                c.A0 = c.A0 + 1u;
                c.V1 = c.A0;
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
                if (c.V0 == 0u) {
                    a.WriteU16(c.S0 + 138u, (ushort)c.V1);
                } else {
                    a.WriteU16(c.S0 + 138u, (ushort)c.V1);
                    c.A2 = c.V1;
                    a.WriteU16(c.S0 + 86u, (ushort)0);
                    goto L13;
                }
                c.V1 = 32u;
                c.A2 = c.V1 - c.A0;
                c.V0 = a.ReadU8(c.A1 + 40u);
                c.V1 = a.ReadU8(c.A1 + 41u);
                c.A0 = a.ReadU8(c.A1 + 42u);
                c.V0 = c.V0 - 8u;
                c.V1 = c.V1 - 8u;
                c.A0 = c.A0 - 8u;
                a.WriteU8(c.A1 + 40u, (byte)c.V0);
                a.WriteU8(c.A1 + 28u, (byte)c.V0);
                a.WriteU8(c.A1 + 16u, (byte)c.V0);
                a.WriteU8(c.A1 + 4u, (byte)c.V0);
                a.WriteU8(c.A1 + 41u, (byte)c.V1);
                a.WriteU8(c.A1 + 29u, (byte)c.V1);
                a.WriteU8(c.A1 + 17u, (byte)c.V1);
                a.WriteU8(c.A1 + 5u, (byte)c.V1);
                a.WriteU8(c.A1 + 42u, (byte)c.A0);
                a.WriteU8(c.A1 + 30u, (byte)c.A0);
                a.WriteU8(c.A1 + 18u, (byte)c.A0);
                a.WriteU8(c.A1 + 6u, (byte)c.A0);
                // Writes the corners at +2 ± A2 and +6 ± A2 in the same order as the 2×2 case.
                // Example: n = 20 gives a half-size of 12. By n = 32 the half-size is 0, and the
                // lanes, which start at 128 from L10, have fallen 16 × 8 = 128 to 0.
                L13: ;
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 - c.A2;
                a.WriteU16(c.A1 + 32u, (ushort)c.V0);
                a.WriteU16(c.A1 + 8u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.A2 + c.V0;
                a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                a.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 - c.A2;
                a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V0 = c.A2 + c.V0;
                a.WriteU16(c.A1 + 46u, (ushort)c.V0);
                a.WriteU16(c.A1 + 34u, (ushort)c.V0);
                // At n = 32, the record index at +100 is passed to a global release pointer and
                // bit 23 of +52 is cleared with mask 0xFF7FFFFF. +128 is set to 208, and the step
                // becomes 3 with substep 0, so this path is not entered again.
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 138u);
                c.V0 = 32u;
                if (c.V1 == c.V0) {
                    c.A0 = a.ReadU32(c.S0 + 100u);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14412u);
                    c.RA = 2149291452u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = 4286513152u;
                    c.A0 = c.A0 | 65535u;
                    c.V1 = a.ReadU32(c.S0 + 52u);
                    c.V0 = 208u;
                    a.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = 3u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 46u, (ushort)0);
                    c.V1 = c.V1 & c.A0;
                    a.WriteU32(c.S0 + 52u, c.V1);
                }
            }
            // Common exit for the 88-byte frame, restoring RA, S1 and S0 from the slots filled in
            // the prologue.
            L14: ;
            c.RA = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
            return;
            // When the global word is nonzero, a fixed address is stored in +40, +48 is zeroed and
            // +38 is set to 3. SetStep_rcat is then called with A0 = 0, and this method is
            // re-entered on the same entity before leaving through L30. When the word is zero, the
            // entity is initialized with the same descriptor as L0, and the counter at +124 starts
            // at 0.
            L15: ;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13920u);
            if (c.V0 == 0u) {
                c.A0 = 0u;
            } else {
                c.A0 = 0u;
                c.V0 = 2149318656u;
                c.V0 = c.V0 - 29304u;
                a.WriteU32(c.S0 + 40u, c.V0);
                c.V0 = 3u;
                a.WriteU16(c.S0 + 48u, (ushort)0);
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.RA = 2149292108u;
                SetStep_rcat(c, m);
                c.A0 = c.S0;
                c.RA = 2149292116u;
                EntityPrizeDrop_rcat(c, m);
                goto L30;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4024u;
            c.RA = 2149292140u;
            InitializeEntity_rcat(c, m);
            a.WriteU16(c.S0 + 124u, (ushort)0);
            goto L29;
            // Probes at the entity position, and any of the low three result bits destroys the
            // entity. Otherwise the loop scans a 32-entry halfword table for the first zero entry,
            // polling interrupts on each pass. S1 ends at that slot, or at 32 when every entry is
            // nonzero.
            L16: ;
            c.A2 = c.SP + 16u;
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 2149292180u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u) {
                c.S1 = 0u;
                goto L28;
            }
            c.S1 = 0u;
            c.S5 = 2149318656u;
            c.S5 = c.S5 + 15980u;
            c.V0 = c.S1 << 16;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // (S1<<16)>>15 sign-extends the 16-bit slot number and doubles it in one step,
                // giving the byte offset of the halfword entry.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = a.ReadU16(c.V0);
                if (c.V0 == 0u) {
                    c.V0 = c.S1 + 1u;
                    goto L17;
                }
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
            L17: ;
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            // With a free slot, the +148 bit is set as in L1 and a record is requested with A0 = 4
            // and A1 = 1. No free slot, or a −1 from the allocator, destroys the entity. In the
            // allocator case the +148 bit has already been set.
            c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 148u);
                if (c.V0 == 0u) {
                    c.A0 = c.V0;
                } else {
                    c.A0 = c.V0;
                    c.A0 = c.A0 - 1u;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = a.ReadU8(c.At - 16484u);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    a.WriteU8(c.At - 16484u, (byte)c.V1);
                }
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149292372u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.S3 != c.V0) {
                    c.V1 = 8388608u;
                    goto L18;
                }
                c.V1 = 8388608u;
            }
            c.A0 = c.S0;
            c.RA = 2149292400u;
            DestroyEntity_rcat(c, m);
            goto L30;
            // Keeps the record index at +100, sets bit 23 of +52, and claims the slot by writing
            // 480 into its table entry, so a later scan skips it.
            L18: ;
            c.V0 = a.ReadU32(c.S0 + 52u);
            a.WriteU32(c.S0 + 100u, c.S3);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480u;
            a.WriteU16(c.V0, (ushort)c.V1);
            // The low 16 bits of S2 choose where two halfwords come from. Below 169 they come from
            // +44/+46 of a 52-byte entry (index × 52) in one table. From 169 up, 169 is subtracted
            // and they come from +24/+26 of a 32-byte entry (index << 5) in another. The slot
            // number goes in A2.
            c.V1 = c.S2 & 65535u;
            c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
            if (c.V0 == 0u) {
                a.WriteU16(c.S0 + 140u, (ushort)c.S1);
            } else {
                a.WriteU16(c.S0 + 140u, (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 2147745792u;
                c.V1 = a.ReadU32(c.V1 - 14288u);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = a.ReadU16(c.V0 + 44u);
                c.A1 = a.ReadU16(c.V0 + 46u);
                goto L19;
            }
            c.S2 = c.S2 - 169u;
            c.V0 = c.S2 & 65535u;
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14284u);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = a.ReadU16(c.V0 + 24u);
            c.A1 = a.ReadU16(c.V0 + 26u);
            L19: ;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14292u);
            c.A2 = c.S4;
            c.RA = 2149292556u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The slot number places the record on a grid of 16-unit cells: (slot & 7) << 4 gives
            // the column offset and (slot & 24) << 1 the row offset. Example: slot 11 gives column
            // 48 and row 16, so the byte pairs become 49/63 and 145/159, and +14 gets 464 + 11 =
            // 475.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            c.A0 = c.V1 & 7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1u;
            c.A0 = c.A0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            c.V0 = 26u;
            a.WriteU16(c.A3 + 26u, (ushort)c.V0);
            c.V0 = c.S1 + 464u;
            a.WriteU8(c.A3 + 49u, (byte)c.V1);
            a.WriteU8(c.A3 + 37u, (byte)c.V1);
            c.V1 = 128u;
            a.WriteU16(c.A3 + 14u, (ushort)c.V0);
            c.V0 = 6u;
            a.WriteU8(c.A3 + 36u, (byte)c.A1);
            a.WriteU8(c.A3 + 12u, (byte)c.A1);
            a.WriteU8(c.A3 + 48u, (byte)c.A0);
            a.WriteU8(c.A3 + 24u, (byte)c.A0);
            a.WriteU8(c.A3 + 25u, (byte)c.A2);
            a.WriteU8(c.A3 + 13u, (byte)c.A2);
            a.WriteU16(c.A3 + 38u, (ushort)c.V1);
            a.WriteU16(c.A3 + 50u, (ushort)c.V0);
            // +124 is set to 128, and L23 advances the step by one.
            c.V0 = a.ReadU16(c.S0 + 44u);
            a.WriteU16(c.S0 + 124u, (ushort)c.V1);
            goto L23;
            // Uses the same falling and landing logic as the nonzero-index path of L2, but ends at
            // L29 instead of the 88-byte exit.
            L20: ;
            c.V0 = a.ReadU32(c.S0 + 12u);
            if ((int)c.V0 >= 0) {
                c.A2 = c.SP + 16u;
            } else {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 - 7u;
                c.RA = 2149292748u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0u) {
                    a.WriteU32(c.S0 + 12u, 0u);
                }
            }
            c.RA = 2149292780u;
            MoveEntity_rcat(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 2149292816u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU32(c.S0 + 12u);
                if ((int)c.V0 <= 0) {
                    c.V0 = 240u;
                } else {
                    c.V0 = 240u;
                    a.WriteU32(c.S0 + 8u, 0u);
                    a.WriteU32(c.S0 + 12u, 0u);
                    c.A0 = a.ReadU16(c.SP + 40u);
                    c.V1 = a.ReadU16(c.S0 + 44u);
                    a.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    goto L21;
                }
            }
            c.RA = 2149292904u;
            FallEntity_rcat(c, m);
            L21: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7564u;
            c.A1 = 2u;
            c.RA = 2149292920u;
            CheckFieldCollision_rcat(c, m);
            goto L29;
            // Countdown, with PrizeDropFall2_rcat given A0 = 1. When bit 15 of +48 is set, the
            // slot entry recorded at +140 is overwritten with 16 and the count does not move.
            // Otherwise +128 counts down, and at 0 it is reloaded with 80 and the step advances.
            L22: ;
            c.A0 = 1u;
            c.RA = 2149292936u;
            PrizeDropFall2_rcat(c, m);
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 32768u;
            if (c.V0 != 0u) {
                c.V1 = 16u;
                goto L24;
            }
            c.V1 = 16u;
            c.V0 = a.ReadU8(c.S0 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u) {
                c.V1 = 80u;
                goto L29;
            }
            c.V1 = 80u;
            c.V0 = a.ReadU16(c.S0 + 44u);
            a.WriteU8(c.S0 + 128u, (byte)c.V1);
            L23: ;
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L29;
            L24: ;
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 140u);
            c.V0 = c.V0 << 1;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            a.WriteU16(c.At + 15980u, (ushort)c.V1);
            goto L29;
            // Applies the same modulo-256 decrement of +128 as L5, destroying the entity at 0. On
            // every other call, the record's +50 gets 8 when bit 1 of the new count is set and 2
            // when it is clear, so the value switches every two calls.
            L25: ;
            c.A0 = 1u;
            c.RA = 2149293044u;
            PrizeDropFall2_rcat(c, m);
            c.V0 = a.ReadU8(c.S0 + 128u);
            c.A0 = c.V0 + 255u;
            c.V0 = c.A0;
            a.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u) {
                goto L28;
            }
            c.V1 = a.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2u;
            if (c.V0 == 0u) {
                c.V0 = 8u;
            } else {
                c.V0 = 8u;
                a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                goto L29;
            }
            c.V0 = 2u;
            a.WriteU16(c.A3 + 50u, (ushort)c.V0);
            goto L29;
            // If the global word is nonzero, the word stored beside it is passed to the release
            // pointer and the flag word is zeroed, so a later pass skips the release. A global
            // function is then called with 1660.
            L26: ;
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29712u;
            c.V0 = a.ReadU32(c.S1);
            if (c.V0 != 0u) {
                c.A0 = 2148073472u;
                c.A0 = a.ReadU32(c.A0 + 29716u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14412u);
                c.RA = 2149293200u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                a.WriteU32(c.S1, 0u);
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1660u;
            c.RA = 2149293224u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Uses the same 169 split on S2 as L18, but here the first word of the chosen entry is
            // kept in S1, and A1 carries 0 for the first table or 2 for the second into the next
            // call. That word is then passed to BottomCornerText_rcat with A1 = 1 before the
            // entity is destroyed.
            c.A0 = c.S2 & 65535u;
            c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A1 = 0u;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 2147745792u;
                c.V1 = a.ReadU32(c.V1 - 14288u);
                c.V0 = c.V0 << 2;
                goto L27;
            }
            c.S2 = c.S2 - 169u;
            c.A0 = c.S2 & 65535u;
            c.A1 = 2u;
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14284u);
            c.V0 = c.A0 << 5;
            L27: ;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14260u);
            c.S1 = a.ReadU32(c.V0);
            c.RA = 2149293320u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1u;
            c.RA = 2149293332u;
            BottomCornerText_rcat(c, m);
            // Destruction falls straight into L29, so the +124 update still reads the entity
            // afterwards.
            L28: ;
            c.A0 = c.S0;
            c.RA = 2149293340u;
            DestroyEntity_rcat(c, m);
            L29: ;
            // For steps 2 and up, +124 is decremented if nonzero, with a floor of 0, and then
            // passed with the entity to BlinkItem_rcat. Example: the 128 set in L18 reaches 0
            // after 128 such calls and then stays there.
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S0 + 124u);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 124u);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                }
                c.A1 = a.ReadU16(c.S0 + 124u);
                c.A0 = c.S0;
                c.RA = 2149293404u;
                BlinkItem_rcat(c, m);
            }
            L30: ;
            c.RA = a.ReadU32(c.SP + 88u);
            c.S5 = a.ReadU32(c.SP + 84u);
            c.S4 = a.ReadU32(c.SP + 80u);
            c.S3 = a.ReadU32(c.SP + 76u);
            c.S2 = a.ReadU32(c.SP + 72u);
            c.S1 = a.ReadU32(c.SP + 68u);
            c.S0 = a.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }
    }
}
