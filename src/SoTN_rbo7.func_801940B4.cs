/*
 * Runs one update of a state machine for the entity whose address arrives in A0; that address
 * stays in S2 for the whole call. The halfword at +44 picks the state, and inside most states the
 * halfword at +46 acts as a step counter. The states create child entities, steer shared global
 * coordinates toward points from a per-pose offset table, set up and animate linked lists of
 * drawing entries, and play positional sounds. State changes go through func_80199F2C and
 * func_80199F4C, and states 5 and 8 pick their handlers from jump tables in module data. Nearly
 * every path ends at L37, which loads +16, +18, +70 and +71 from a byte table indexed by +86, and
 * then L38 restores the saved registers.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_rbo7 {
        /// <summary>
        /// Stops the JIT from inlining this large body into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801940B4(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Opens a 184-byte frame. SP+144..SP+183 hold the ten saved registers. SP+16..SP+107
            // holds a 92-byte buffer that is passed to SetDrawEnv in state 8, and SP+112..SP+119
            // is a scratch set of four halfwords.
            c.SP = c.SP - 184u;
            // S2 is saved before it is overwritten with the entity address, because every later
            // field access goes through S2. L38 reloads all ten saved values from this frame.
            a.WriteU32(c.SP + 152u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 180u, c.RA);
            a.WriteU32(c.SP + 176u, c.FP);
            a.WriteU32(c.SP + 172u, c.S7);
            a.WriteU32(c.SP + 168u, c.S6);
            a.WriteU32(c.SP + 164u, c.S5);
            a.WriteU32(c.SP + 160u, c.S4);
            a.WriteU32(c.SP + 156u, c.S3);
            a.WriteU32(c.SP + 148u, c.S1);
            a.WriteU32(c.SP + 144u, c.S0);
            // Prints the state (+44) and then the step (+46) through FntPrint. A0 is the address
            // of a format string in module data and A1 is the value.
            c.A1 = a.ReadU16(c.S2 + 44u);
            c.A0 = 2149122048u;
            c.A0 = c.A0 + 13384u;
            // RA gets a fixed value before every call and is reloaded from SP+180 at L38, so these
            // loads do not outlive this method.
            c.RA = 2149138680u;
            SoTN_main.FntPrint(c, m);
            c.A1 = a.ReadU16(c.S2 + 46u);
            c.A0 = 2149122048u;
            c.A0 = c.A0 + 13396u;
            c.RA = 2149138700u;
            SoTN_main.FntPrint(c, m);
            // If bit 256 of the word at +52 is set, the state is forced to 8 through
            // func_80199F2C(8), unless +44 already equals 8. In that case the jump to L0 leaves V1
            // = 8 and V0 = 4, and the tree below sends it straight to L19.
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                c.V0 = 8u;
            } else {
                c.V0 = 8u;
                c.V1 = a.ReadU16(c.S2 + 44u);
                if (c.V1 == c.V0) {
                    c.V0 = 4u;
                    goto L0;
                }
                c.V0 = 4u;
                c.A0 = 8u;
                c.RA = 2149138744u;
                func_80199F2C(c, m);
            }
            // Reads +44 again after the possible call instead of reusing the earlier value, so the
            // dispatch works on whatever the field holds now.
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = 4u;
            L0: ;
            // Branch tree on the state in V1: 0 goes to L1, 1 to L2, 2 to L3, 3 to L5, 4 falls out
            // to the block after this one, 5 to L7, 6 to L17, 8 to L19, 255 to L36, and any other
            // value to L37. The comparisons are signed, but V1 came from a 16-bit load, so it is
            // never negative.
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    if (c.V1 == c.V0) {
                        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                        goto L2;
                    }
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        // S0 = 2 is set on both arms because state 3 later compares +80 against S0
                        // and relies on it still holding 2.
                        c.S0 = 2u;
                    } else {
                        c.S0 = 2u;
                        if (c.V1 != 0u) {
                            goto L37;
                        }
                        goto L1;
                    }
                    if (c.V1 == c.S0) {
                        c.V0 = 3u;
                        goto L3;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L37;
                    }
                    goto L5;
                }
                c.V0 = 6u;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 6) ? 1u : 0u;
                    goto L17;
                }
                c.V0 = ((int)c.V1 < 6) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = 8u;
                    goto L7;
                }
                c.V0 = 8u;
                if (c.V1 == c.V0) {
                    c.V0 = 255u;
                    goto L19;
                }
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    goto L37;
                }
                goto L36;
                // State 0 setup. It initializes the entity from the descriptor at 2149056512+1080,
                // clears +60, copies +36 into +164, and calls RBO7_CreateEntityFromEntity with
                // type 27, source S2 and target S2+188. There is no jump here, so the same call
                // then runs L2 and L3 as well.
                L1: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1080u;
                c.RA = 2149138884u;
                RBO7_InitializeEntity(c, m);
                c.A0 = 27u;
                c.A1 = c.S2;
                c.V0 = a.ReadU16(c.S2 + 36u);
                c.A2 = c.S2 + 188u;
                a.WriteU16(c.S2 + 60u, (ushort)0);
                a.WriteU16(c.S2 + 164u, (ushort)c.V0);
                c.RA = 2149138912u;
                RBO7_CreateEntityFromEntity(c, m);
                // Creates two type-26 entities at S2+376 and S2+564, which are 188 bytes apart,
                // the same spacing as the type-27 one at S2+188. The first gets 2 at its +48
                // (S2+424) and this entity's +36 plus 1 at its +36 (S2+412). The second gets 3 at
                // its +48 and +36 minus 1 at its +36.
                L2: ;
                c.A0 = 26u;
                c.A1 = c.S2;
                c.A2 = c.S2 + 376u;
                c.RA = 2149138928u;
                RBO7_CreateEntityFromEntity(c, m);
                c.A0 = 26u;
                c.A1 = c.S2;
                c.A2 = c.S2 + 564u;
                c.V0 = a.ReadU16(c.S2 + 36u);
                c.V1 = 2u;
                a.WriteU16(c.S2 + 424u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 412u, (ushort)c.V0);
                c.RA = 2149138964u;
                RBO7_CreateEntityFromEntity(c, m);
                // Requests state 2 through func_80199F2C(2), then keeps running into L3 in this
                // same call.
                c.A0 = 2u;
                c.V0 = a.ReadU16(c.S2 + 36u);
                c.V1 = 3u;
                a.WriteU16(c.S2 + 612u, (ushort)c.V1);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S2 + 600u, (ushort)c.V0);
                c.RA = 2149138992u;
                func_80199F2C(c, m);
                // State 2, chosen by the step. Step 0 waits for bit 1 of the flag word at
                // 2149056512+1480 and then advances through L29. Step 1 animates with +1508 until
                // the call returns 0, then plays sound 1544, sets byte +132 to 1 and calls
                // func_80199F4C(2). Step 2 is L4. Any other step only reaches L37.
                L3: ;
                c.V1 = a.ReadU16(c.S2 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        if (c.V1 != 0u) {
                            goto L37;
                        }
                    } else {
                        c.V0 = 2u;
                        if (c.V1 != c.V0) {
                            goto L37;
                        }
                        goto L4;
                    }
                    // This method also sets bit 2 of this word at L20 and bit 4 when the state-8
                    // entry animation finishes, so the flag word is shared between states.
                    c.V0 = 2149056512u;
                    c.V0 = a.ReadU32(c.V0 + 1480u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u) {
                        goto L29;
                    }
                    goto L37;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1508u;
                c.A1 = c.S2;
                c.RA = 2149139100u;
                // The step only proceeds when RBO7_AnimateEntity leaves 0 in V0. Any nonzero
                // result ends this call at L37.
                RBO7_AnimateEntity(c, m);
                if (c.V0 != 0u) {
                    goto L37;
                }
                c.A0 = 1544u;
                c.RA = 2149139116u;
                RBO7_PlaySfxPositional(c, m);
                c.V0 = 1u;
                a.WriteU8(c.S2 + 132u, (byte)c.V0);
                c.A0 = 2u;
                c.RA = 2149139132u;
                func_80199F4C(c, m);
                goto L37;
                // Step 2: once the +1520 sequence returns 0, writes 3 to +60 and joins L18, which
                // calls func_80199F2C(3).
                L4: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1520u;
                c.A1 = c.S2;
                c.RA = 2149139156u;
                RBO7_AnimateEntity(c, m);
                if (c.V0 != 0u) {
                    c.V0 = 3u;
                    goto L37;
                }
                c.V0 = 3u;
                a.WriteU16(c.S2 + 60u, (ushort)c.V0);
                goto L18;
                // State 3 with step 0 only. Sets the countdown +128 to 128, points +20 at the
                // player (bit 0 of RBO7_GetSideToPlayer, inverted) and moves the step to 1, so
                // this setup runs once.
                L5: ;
                c.V0 = a.ReadU16(c.S2 + 46u);
                if (c.V0 != 0u) {
                    c.V0 = 128u;
                } else {
                    c.V0 = 128u;
                    a.WriteU16(c.S2 + 128u, (ushort)c.V0);
                    c.RA = 2149139196u;
                    RBO7_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V1 = a.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                    c.V1 = c.V1 + 1u;
                    a.WriteU16(c.S2 + 46u, (ushort)c.V1);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1532u;
                c.A1 = c.S2;
                c.RA = 2149139236u;
                // Each time the +1532 sequence returns 0, +20 is recomputed toward the player's
                // side.
                RBO7_AnimateEntity(c, m);
                if (c.V0 == 0u) {
                    c.RA = 2149139252u;
                    RBO7_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                }
                // When the signed halfword +82 is 0 and +80 is either 2 (S0 still holds the 2 set
                // during dispatch) or 8, sound 2078 plays.
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 82u);
                if (c.V0 == 0u) {
                    c.V1 = a.ReadU16(c.S2 + 80u);
                    if (c.V1 == c.S0) {
                        c.V0 = 8u;
                    } else {
                        c.V0 = 8u;
                        if (c.V1 != c.V0) {
                            goto L6;
                        }
                    }
                    c.A0 = 2078u;
                    c.RA = 2149139312u;
                    RBO7_PlaySfxPositional(c, m);
                }
                L6: ;
                // The word at +8 becomes 32768 when +20 is nonzero and 4294934528 (the 32-bit form
                // of -32768) when it is 0. RBO7_UnkCollisionFunc2 then runs with the descriptor at
                // +1500.
                c.V0 = a.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = 32768u;
                } else {
                    c.V0 = 32768u;
                    c.V0 = 4294934528u;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1500u;
                a.WriteU32(c.S2 + 8u, c.V0);
                c.RA = 2149139348u;
                RBO7_UnkCollisionFunc2(c, m);
                c.RA = 2149139356u;
                // Only when the low four bits of Random_rbo7's result are all 0, an entity is
                // allocated from the range 2148007936-22184 plus 6016 bytes. If that succeeds, it
                // is made a type-29 child: +6 raised by 32, +36 set to the parent's +36 plus 1,
                // and +2 moved 6 toward the side given by +20 (minus 6 when +20 is nonzero).
                Random_rbo7(c, m);
                c.V0 = c.V0 & 15u;
                if (c.V0 == 0u) {
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 22184u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149139384u;
                    RBO7_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 29u;
                    } else {
                        c.A0 = 29u;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 2149139408u;
                        RBO7_CreateEntityFromEntity(c, m);
                        c.V0 = a.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 + 32u;
                        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S2 + 36u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S2 + 20u);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.S0 + 2u);
                            c.V0 = c.V0 - 6u;
                        } else {
                            c.V0 = a.ReadU16(c.S0 + 2u);
                            c.V0 = c.V0 + 6u;
                        }
                        a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    }
                }
                // The countdown is decremented as 16 bits, and shifting left by 16 tests only that
                // low half. Starting from 128 at step 0, the 128th state-3 call reaches 0 and
                // calls func_80199F2C(4). A countdown that was already 0 wraps to 65535 and does
                // not trigger.
                c.V0 = a.ReadU16(c.S2 + 128u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S2 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0u) {
                    c.A0 = 4u;
                    c.RA = 2149139520u;
                    func_80199F2C(c, m);
                }
                // S4 is the +20 value that would face the player. S1 is the global word at
                // 2147942400+13280, with its sign flipped when +20 is nonzero.
                c.RA = 2149139528u;
                RBO7_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.S4 = c.V0 ^ 1u;
                c.V0 = a.ReadU16(c.S2 + 20u);
                c.S1 = 2147942400u;
                c.S1 = a.ReadU32(c.S1 + 13280u);
                if (c.V0 != 0u) {
                    c.S1 = 0u - c.S1;
                }
                c.RA = 2149139568u;
                // func_80199F2C(4) is called only when the X distance is 57 to 63 (below 64 but
                // not below 57), +20 already equals S4, and S1 is positive. The distance is
                // fetched twice because V0 is reused between the tests.
                RBO7_GetDistanceToPlayerX(c, m);
                c.V0 = ((int)c.V0 < 64) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.RA = 2149139588u;
                    RBO7_GetDistanceToPlayerX(c, m);
                    c.V0 = ((int)c.V0 < 57) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V0 = a.ReadU16(c.S2 + 20u);
                        if (c.V0 == c.S4 && (int)c.S1 > 0) {
                            c.A0 = 4u;
                            c.RA = 2149139632u;
                            func_80199F2C(c, m);
                        }
                    }
                }
                // Either of the two low bits of byte +72 triggers func_80199F2C(6). None of these
                // checks returns, so one call can make several state requests in sequence.
                c.V0 = a.ReadU8(c.S2 + 72u);
                c.V0 = c.V0 & 3u;
                if (c.V0 != 0u) {
                    c.A0 = 6u;
                    c.RA = 2149139660u;
                    func_80199F2C(c, m);
                }
                // At an X distance under 38 with +20 equal to S4, S1 becomes signed +2 plus the
                // signed global halfword at 2147942400+12430. The unsigned test S1 - 81 < 351
                // accepts 81 through 431. For example, +2 = 100 with a global of 0 gives 19 and is
                // accepted, while S1 = 80 wraps to 4294967295 and is rejected.
                c.RA = 2149139668u;
                RBO7_GetDistanceToPlayerX(c, m);
                c.V0 = ((int)c.V0 < 38) ? 1u : 0u;
                if (c.V0 == 0u) {
                    goto L37;
                }
                c.V0 = a.ReadU16(c.S2 + 20u);
                if (c.V0 != c.S4) {
                    goto L37;
                }
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430u);
                c.S1 = c.V1 + c.V0;
                c.V0 = c.S1 - 81u;
                c.V0 = (c.V0 < 351u) ? 1u : 0u;
                if (c.V0 == 0u) {
                    goto L37;
                }
                c.A0 = 5u;
                c.RA = 2149139740u;
                func_80199F2C(c, m);
                goto L37;
            }
            // State 4: when the +1600 sequence returns 0, sets +16 = 8, +18 = 65500 (the 16-bit
            // form of -36), byte +70 = 16 and byte +71 = 36, then calls func_80199F2C(3).
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1600u;
            c.A1 = c.S2;
            c.RA = 2149139764u;
            RBO7_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                c.A0 = 3u;
            } else {
                c.A0 = 3u;
                c.V0 = 8u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 4294967260u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 16u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 36u;
                a.WriteU8(c.S2 + 71u, (byte)c.V0);
                c.RA = 2149139808u;
                func_80199F2C(c, m);
            }
            // Reads +80 and +82 as one 32-bit word, so sound 2077 plays only when that combined
            // value equals 3.
            c.V1 = a.ReadU32(c.S2 + 80u);
            c.V0 = 3u;
            if (c.V1 != c.V0) {
                goto L37;
            }
            c.A0 = 2077u;
            c.RA = 2149139832u;
            RBO7_PlaySfxPositional(c, m);
            goto L37;
            // State 5: steps 0 to 6 index seven 32-bit handler addresses at 2149122048+13456, four
            // bytes apart. Steps 7 and above skip the table and land on L16 after this block.
            L7: ;
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = (c.V1 < 7u) ? 1u : 0u;
            uint b;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149122048u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 13456u);
                b = c.V0;
                // The range tests only narrow the search. Each target is still reached by one
                // exact equality with a handler address for L8 to L15.
                if (b <= 2149140252u) {
                    if (b == 2149139884u) {
                        goto L8;
                    }
                    if (b == 2149139916u) {
                        goto L9;
                    }
                    if (b == 2149140252u) {
                        goto L10;
                    }
                } else if (b <= 2149140516u) {
                    if (b == 2149140476u) {
                        goto L11;
                    }
                    if (b == 2149140516u) {
                        goto L12;
                    }
                } else {
                    if (b == 2149140744u) {
                        goto L13;
                    }
                    if (b == 2149140904u) {
                        goto L15;
                    }
                }
                // An address that matches no handler is called through Dispatcher.Call, and this
                // method returns right after it.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // Turns +20 toward the player and advances the step, then runs on into L9 in the
                // same call.
                L8: ;
                c.RA = 2149139892u;
                RBO7_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V1 = a.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V1);
                // Calls func_80199F2C(3) when the +1560 sequence returns 0. The capture test below
                // still runs in this call.
                L9: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1560u;
                c.A1 = c.S2;
                c.RA = 2149139932u;
                RBO7_AnimateEntity(c, m);
                if (c.V0 == 0u) {
                    c.A0 = 3u;
                    c.RA = 2149139948u;
                    func_80199F2C(c, m);
                }
                // Reads a signed offset pair from the table at 2149056512+1740, four bytes per
                // entry, indexed by signed +86 minus 17. For example, +86 = 17 reads the halfwords
                // at +1740 and +1742, and +86 = 19 reads those at +1748 and +1750. X is negated
                // when +20 is nonzero, and both values are added to the position in +2/+6. L10 and
                // L16 repeat this lookup.
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 86u);
                c.V1 = a.ReadU16(c.S2 + 20u);
                c.V0 = c.V0 - 17u;
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.S1 = (uint)(short)a.ReadU16(c.At + 1740u);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.S3 = (uint)(short)a.ReadU16(c.At + 1742u);
                if (c.V1 != 0u) {
                    c.S1 = 0u - c.S1;
                }
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 6u);
                c.S1 = c.S1 + c.V0;
                c.S3 = c.S3 + c.V1;
                // Compares that point with the signed global pair at 2147942400+13274/+13278.
                // Absolute values come from negating negatives. The capture runs only when the X
                // gap is under 8, the Y gap is under 12, and the global word at +12076 has none of
                // the bits in 17039360 | 454. Otherwise the step stays and control goes to L16.
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 13278u);
                c.S1 = c.S1 - c.V0;
                if ((int)c.S1 >= 0) {
                    c.V0 = c.S1;
                } else {
                    c.V0 = c.S1;
                    c.V0 = 0u - c.V0;
                }
                c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.S3 = c.S3 - c.V1;
                    goto L16;
                }
                c.S3 = c.S3 - c.V1;
                if ((int)c.S3 >= 0) {
                    c.V0 = c.S3;
                } else {
                    c.V0 = c.S3;
                    c.V0 = 0u - c.V0;
                }
                c.V0 = ((int)c.V0 < 12) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V1 = 17039360u;
                    goto L16;
                }
                c.V1 = 17039360u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12076u);
                c.V1 = c.V1 | 454u;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                    goto L16;
                }
                // On capture: globals +12160 = 1, +12164 = 8 and +12162 = 0. The global halfwords
                // at +12480, +12488, +12484 and +12492 are saved into +156, +158, +160 and +162.
                // Then +12480 gets the signed value of +12430 and +12488 gets that value plus 256.
                // Byte +135 = 1 records the save, +134 is cleared, and the step becomes 2. L13 and
                // L20 write +156/+158 back.
                c.V0 = 1u;
                c.A0 = 2147942400u;
                c.A0 = c.A0 + 12480u;
                c.At = 2147942400u;
                a.WriteU16(c.At + 12160u, (ushort)c.V0);
                c.V1 = a.ReadU16(c.A0);
                c.V0 = 8u;
                c.At = 2147942400u;
                a.WriteU16(c.At + 12164u, (ushort)c.V0);
                c.At = 2147942400u;
                a.WriteU16(c.At + 12162u, (ushort)0);
                a.WriteU16(c.S2 + 156u, (ushort)c.V1);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 12488u);
                a.WriteU16(c.S2 + 158u, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 12484u);
                a.WriteU16(c.S2 + 160u, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 12492u);
                a.WriteU16(c.S2 + 162u, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430u);
                a.WriteU32(c.A0, c.V0);
                c.V0 = c.V0 + 256u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12488u, c.V0);
                c.V0 = 1u;
                a.WriteU8(c.S2 + 135u, (byte)c.V0);
                c.V0 = 2u;
                a.WriteU8(c.S2 + 134u, (byte)0);
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                goto L16;
                // Moves each global coordinate one unit toward the target per call, using gaps
                // measured before the move. For example, target X 105 with the global at 100 gives
                // S1 = 5, so the global becomes 101. Only a call that starts with both gaps at 0
                // advances the step.
                L10: ;
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 86u);
                c.V1 = a.ReadU16(c.S2 + 20u);
                c.V0 = c.V0 - 17u;
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.S1 = (uint)(short)a.ReadU16(c.At + 1740u);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.S3 = (uint)(short)a.ReadU16(c.At + 1742u);
                if (c.V1 != 0u) {
                    c.S1 = 0u - c.S1;
                }
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 6u);
                c.S1 = c.S1 + c.V0;
                c.S3 = c.S3 + c.V1;
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 13278u);
                c.S1 = c.S1 - c.V0;
                if ((int)c.S1 <= 0) {
                    c.S3 = c.S3 - c.V1;
                } else {
                    c.S3 = c.S3 - c.V1;
                    c.V0 = c.V0 + 1u;
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 13274u, (ushort)c.V0);
                }
                if ((int)c.S1 < 0) {
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU16(c.V0 + 13274u);
                    c.V0 = c.V0 - 1u;
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 13274u, (ushort)c.V0);
                }
                if ((int)c.S3 <= 0) {
                    c.V0 = c.V1 + 1u;
                } else {
                    c.V0 = c.V1 + 1u;
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 13278u, (ushort)c.V0);
                }
                if ((int)c.S3 < 0) {
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU16(c.V0 + 13278u);
                    c.V0 = c.V0 - 1u;
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 13278u, (ushort)c.V0);
                }
                if (c.S1 != 0u || c.S3 != 0u) {
                    goto L16;
                }
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                goto L16;
                // Waits for the +1560 sequence to return 0, then calls func_80199F4C(4).
                L11: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1560u;
                c.A1 = c.S2;
                c.RA = 2149140492u;
                RBO7_AnimateEntity(c, m);
                if (c.V0 != 0u) {
                    goto L16;
                }
                c.A0 = 4u;
                c.RA = 2149140508u;
                func_80199F4C(c, m);
                goto L16;
                // S4 keeps the whole AnimateEntity result. Bit 128 subtracts byte +134 from +82.
                // An exact 0 adds one to +134 and sets global +12160 = 3 and +12164 = half of the
                // halfword at offset 10806 of the block pointed to by 2147745792-14328.
                L12: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1572u;
                c.A1 = c.S2;
                c.RA = 2149140532u;
                RBO7_AnimateEntity(c, m);
                c.S4 = c.V0;
                c.V0 = c.S4 & 128u;
                if (c.V0 != 0u) {
                    c.V1 = a.ReadU8(c.S2 + 134u);
                    c.V0 = a.ReadU16(c.S2 + 82u);
                    c.V0 = c.V0 - c.V1;
                    a.WriteU16(c.S2 + 82u, (ushort)c.V0);
                }
                if (c.S4 == 0u) {
                    c.V0 = a.ReadU8(c.S2 + 134u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU8(c.S2 + 134u, (byte)c.V0);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14328u);
                    c.V1 = a.ReadU16(c.V0 + 10806u);
                    c.V0 = 3u;
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 12160u, (ushort)c.V0);
                    // Signed halving that rounds toward zero: the sign bit is added before the
                    // arithmetic shift, so -5 becomes -2 rather than -3, and 7 becomes 3.
                    c.V1 = c.V1 << 16;
                    c.V0 = (uint)((int)c.V1 >> 16);
                    c.V1 = c.V1 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 12164u, (ushort)c.V0);
                }
                // +36 is the global halfword at 2148073472+29704 plus 4 when +86 is 21 to 25 (the
                // unsigned test +86 - 21 < 5), otherwise that halfword minus 4.
                c.V0 = a.ReadU16(c.S2 + 86u);
                c.V0 = c.V0 - 21u;
                c.V0 = (c.V0 < 5u) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = 2148073472u;
                    c.V0 = a.ReadU16(c.V0 + 29704u);
                    c.V0 = c.V0 + 4u;
                } else {
                    c.V0 = 2148073472u;
                    c.V0 = a.ReadU16(c.V0 + 29704u);
                    c.V0 = c.V0 - 4u;
                }
                a.WriteU16(c.S2 + 36u, (ushort)c.V0);
                // Once +134, cleared at capture, reaches 4, func_80199F4C(5) is called.
                c.V0 = a.ReadU8(c.S2 + 134u);
                c.V0 = (c.V0 < 4u) ? 1u : 0u;
                if (c.V0 != 0u) {
                    goto L16;
                }
                c.A0 = 5u;
                c.RA = 2149140736u;
                func_80199F4C(c, m);
                goto L16;
                // Sets globals +12160 = 4 and +12164 to the same pointed-to halfword, and clears
                // +135. The word at +13280 becomes 393216 (6 × 65536) when +20 is nonzero or
                // 4294574080 (-393216) when it is 0, and +13284 (S0 + 12) becomes 4294836224
                // (-131072). Bit 262144 in the global word at +12076 zeroes +13280 again.
                L13: ;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14328u);
                c.V1 = a.ReadU16(c.V0 + 10806u);
                c.V0 = 4u;
                c.At = 2147942400u;
                a.WriteU16(c.At + 12160u, (ushort)c.V0);
                c.At = 2147942400u;
                a.WriteU16(c.At + 12164u, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S2 + 20u);
                c.S0 = 2147942400u;
                c.S0 = c.S0 + 13272u;
                if (c.V0 == 0u) {
                    a.WriteU8(c.S2 + 135u, (byte)0);
                } else {
                    a.WriteU8(c.S2 + 135u, (byte)0);
                    c.V0 = 393216u;
                    goto L14;
                }
                c.V0 = 4294574080u;
                L14: ;
                c.At = 2147942400u;
                a.WriteU32(c.At + 13280u, c.V0);
                c.V0 = 4294836224u;
                a.WriteU32(c.S0 + 12u, c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12076u);
                c.V1 = 262144u;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0u) {
                    a.WriteU32(c.S0 + 8u, 0u);
                }
                // Restores what L9 saved: +36 from +164, and globals +12480 and +12488 from the
                // signed halfwords +156 and +158. Then advances the step and falls into L15.
                c.V0 = a.ReadU16(c.S2 + 164u);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 156u);
                a.WriteU16(c.S2 + 36u, (ushort)c.V0);
                c.At = 2147942400u;
                a.WriteU32(c.At + 12480u, c.V1);
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 158u);
                c.At = 2147942400u;
                a.WriteU32(c.At + 12488u, c.V0);
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                // Calls func_80199F2C(3) once the +1592 sequence returns 0.
                L15: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1592u;
                c.A1 = c.S2;
                c.RA = 2149140920u;
                RBO7_AnimateEntity(c, m);
                if (c.V0 == 0u) {
                    c.A0 = 3u;
                    c.RA = 2149140936u;
                    func_80199F2C(c, m);
                }
            }
            // Only steps 3, 4 and 5 pass the unsigned test step - 3 < 3. For those, the global
            // pair +13274/+13278 is set directly to the position plus the table offset on every
            // call. Other steps leave the pair alone.
            L16: ;
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 - 3u;
            c.V0 = (c.V0 < 3u) ? 1u : 0u;
            if (c.V0 == 0u) {
                goto L37;
            }
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 86u);
            c.V1 = a.ReadU16(c.S2 + 20u);
            c.V0 = c.V0 - 17u;
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.S1 = (uint)(short)a.ReadU16(c.At + 1740u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.S3 = (uint)(short)a.ReadU16(c.At + 1742u);
            if (c.V1 != 0u) {
                c.S1 = 0u - c.S1;
            }
            c.V0 = a.ReadU16(c.S2 + 2u);
            c.V0 = c.V0 + c.S1;
            c.At = 2147942400u;
            a.WriteU16(c.At + 13274u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.V0 = c.V0 + c.S3;
            c.At = 2147942400u;
            a.WriteU16(c.At + 13278u, (ushort)c.V0);
            goto L37;
            // State 6, step 0: ratan2 receives the Y gap in A0 and the X gap in A1, measured from
            // this entity to the global point (+13274, +13278). The result plus 1024 is written to
            // +30 of every child created below.
            L17: ;
            c.V0 = a.ReadU16(c.S2 + 46u);
            if (c.V0 == 0u) {
                c.S4 = 0u;
                c.S1 = 2148007936u;
                c.S1 = c.S1 - 22184u;
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 13274u);
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278u);
                c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
                c.A1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.A0 = c.V0 - c.A0;
                c.A1 = c.V1 - c.A1;
                c.RA = 2149141124u;
                SoTN_main.ratan2(c, m);
                c.S3 = c.V0 + 1024u;
                c.A0 = c.S1;
                while (true) {
                    // Interrupts.Poll runs at the top of each pass of every loop in this method.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Eight passes, each allocating from the range 2148007936-22184 plus 6016
                    // bytes, the same range used for the type-29 children in state 3. A failed
                    // allocation skips that child but still counts toward the eight. Each type-28
                    // child is moved 4 along +2 against the side given by +20 and gets this
                    // entity's +36 plus 1.
                    c.A1 = c.S1 + 6016u;
                    c.RA = 2149141140u;
                    RBO7_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 28u;
                    } else {
                        c.A0 = 28u;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 2149141164u;
                        RBO7_CreateEntityFromEntity(c, m);
                        a.WriteU16(c.S0 + 30u, (ushort)c.S3);
                        c.V0 = a.ReadU16(c.S2 + 20u);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.S0 + 2u);
                            c.V0 = c.V0 - 4u;
                        } else {
                            c.V0 = a.ReadU16(c.S0 + 2u);
                            c.V0 = c.V0 + 4u;
                        }
                        a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S2 + 36u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    }
                    c.S4 = c.S4 + 1u;
                    c.V0 = ((int)c.S4 < 8) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A0 = c.S1;
                }
                // After the loop, sound 2075 plays and the step advances, so the children are
                // created only once.
                c.A0 = c.S1;
                c.A0 = 2075u;
                c.RA = 2149141252u;
                RBO7_PlaySfxPositional(c, m);
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            // Every state-6 call, including the one that creates children, animates with +1552. A
            // 0 result reaches L18 and func_80199F2C(3).
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1552u;
            c.A1 = c.S2;
            c.RA = 2149141284u;
            RBO7_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L37;
            }
            L18: ;
            c.A0 = 3u;
            c.RA = 2149141300u;
            func_80199F2C(c, m);
            goto L37;
            // State 8: steps 0 to 9 select one of ten addresses from the table at
            // 2149122048+13488, and steps 10 and up go to L37. One of the known addresses maps to
            // L37 itself. An address that matches none goes to Dispatcher.Call, followed by an
            // immediate return.
            L19: ;
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = (c.V1 < 10u) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L37;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149122048u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 13488u);
            b = c.V0;
            if (b <= 2149142664u) {
                if (b <= 2149141448u) {
                    if (b == 2149141352u) {
                        goto L20;
                    }
                    if (b == 2149141448u) {
                        goto L21;
                    }
                } else {
                    if (b == 2149141480u) {
                        goto L22;
                    }
                    if (b == 2149142348u) {
                        goto L24;
                    }
                    if (b == 2149142664u) {
                        goto L25;
                    }
                }
            } else if (b <= 2149143012u) {
                if (b == 2149142976u) {
                    goto L26;
                }
                if (b == 2149143012u) {
                    goto L27;
                }
            } else {
                if (b == 2149143480u) {
                    goto L30;
                }
                if (b == 2149143796u) {
                    goto L33;
                }
                if (b == 2149144340u) {
                    goto L37;
                }
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            // Sets bit 2 of the shared flag word and clears +60. If byte +135 shows a save was
            // made in state 5, puts +156/+158 back into globals +12480/+12488 and clears +12160.
            // Then plays sound 2076, advances the step and runs on into L21.
            L20: ;
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 1480u);
            c.V0 = c.V0 | 2u;
            c.At = 2149056512u;
            a.WriteU32(c.At + 1480u, c.V0);
            c.V0 = a.ReadU8(c.S2 + 135u);
            if (c.V0 == 0u) {
                a.WriteU16(c.S2 + 60u, (ushort)0);
            } else {
                a.WriteU16(c.S2 + 60u, (ushort)0);
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 156u);
                c.At = 2147942400u;
                a.WriteU32(c.At + 12480u, c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 158u);
                c.At = 2147942400u;
                a.WriteU16(c.At + 12160u, (ushort)0);
                c.At = 2147942400u;
                a.WriteU32(c.At + 12488u, c.V0);
            }
            c.A0 = 2076u;
            c.RA = 2149141432u;
            RBO7_PlaySfxPositional(c, m);
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            // Stays on this step until the +1552 sequence returns 0, then L29 advances it.
            L21: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1552u;
            c.A1 = c.S2;
            c.RA = 2149141464u;
            RBO7_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L37;
            }
            goto L29;
            // Calls through the function pointer stored at 2147745792-14408 with A0 = 4 and A1 =
            // 8, and treats the low 16 bits of the result as a signed index. A result of -1 sets
            // the state to 0 and leaves through L38, skipping L37.
            L22: ;
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 8u;
            c.RA = 2149141504u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 != c.V0) {
                // The shifts and adds multiply the index a by 52: 2a, 3a, 12a, 13a, then 52a.
                // Index 3 gives an entry 156 bytes past 2148007936+28652. That address goes to
                // +124, the index to +100, and bit 8388608 of +52 is set. L27 tests this bit and
                // clears it after calling the pointer at -14412 with +100.
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                a.WriteU16(c.S2 + 44u, (ushort)0);
                goto L38;
            }
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S2 + 100u, c.A1);
            a.WriteU32(c.S2 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S2 + 52u, c.V0);
            c.V0 = 2147745792u;
            // Calls the pointer at 2147745792-14340 with the entry address, and keeps the result
            // in T1 as the SetDrawEnv target. A 0 result skips to printing the string at +13408
            // and calling the fixed address 2149159660 with A0 = S2, then leaves through L38.
            c.V0 = a.ReadU32(c.V0 - 14340u);
            c.A0 = c.S0;
            c.RA = 2149141604u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            if (c.T1 == 0u) {
                c.V0 = 7u;
            } else {
                // Entry set-up: byte +7 = 7, +38 = 19 (23 when +48 is nonzero) and +50 = 0.
                c.V0 = 7u;
                a.WriteU8(c.S0 + 7u, (byte)c.V0);
                c.V0 = 19u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 48u);
                if (c.V0 == 0u) {
                    c.A3 = c.SP + 16u;
                } else {
                    c.A3 = c.SP + 16u;
                    c.V0 = 23u;
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                }
                // Copies 92 bytes into SP+16, starting 4 bytes into the block pointed to by the
                // global at 2147942400-15492. Five 16-byte passes end when A2 reaches block + 84,
                // then 12 more bytes follow. This copy is the buffer SetDrawEnv receives, edited
                // below before the call.
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15492u);
                a.WriteU16(c.S0 + 50u, (ushort)0);
                c.A2 = c.V0 + 4u;
                c.T0 = c.V0 + 84u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.A2);
                    c.V1 = a.ReadU32(c.A2 + 4u);
                    c.A0 = a.ReadU32(c.A2 + 8u);
                    c.A1 = a.ReadU32(c.A2 + 12u);
                    a.WriteU32(c.A3, c.V0);
                    a.WriteU32(c.A3 + 4u, c.V1);
                    a.WriteU32(c.A3 + 8u, c.A0);
                    a.WriteU32(c.A3 + 12u, c.A1);
                    c.A2 = c.A2 + 16u;
                    if (c.A2 == c.T0) {
                        break;
                    }
                    c.A3 = c.A3 + 16u;
                }
                c.A3 = c.A3 + 16u;
                c.V0 = a.ReadU32(c.A2);
                c.V1 = a.ReadU32(c.A2 + 4u);
                c.A0 = a.ReadU32(c.A2 + 8u);
                a.WriteU32(c.A3, c.V0);
                a.WriteU32(c.A3 + 4u, c.V1);
                a.WriteU32(c.A3 + 8u, c.A0);
                // Byte 24 of the copy (SP+40) becomes 1. S1 = 1 is reused at L23 as a byte +7
                // value.
                c.S1 = 1u;
                a.WriteU8(c.SP + 40u, (byte)c.S1);
                c.V0 = a.ReadU16(c.S2 + 48u);
                if (c.V0 == 0u) {
                    c.S3 = 256u;
                } else {
                    c.S3 = 256u;
                    c.S3 = 384u;
                }
                // Builds the four halfwords {0, S3, 128, 128} at SP+112, with S3 = 256, or 384
                // when +48 is nonzero. The left/right word pairs move them as two 32-bit words
                // into the first eight bytes of the copy. Copy offsets 8 and 10 then get 0 and
                // 256.
                c.V0 = 128u;
                a.WriteU16(c.SP + 112u, (ushort)0);
                a.WriteU16(c.SP + 114u, (ushort)c.S3);
                a.WriteU16(c.SP + 116u, (ushort)c.V0);
                a.WriteU16(c.SP + 118u, (ushort)c.V0);
                c.V0 = a.ReadWordLeft(c.V0, c.SP + 115u);
                c.V0 = a.ReadWordRight(c.V0, c.SP + 112u);
                c.V1 = a.ReadWordLeft(c.V1, c.SP + 119u);
                c.V1 = a.ReadWordRight(c.V1, c.SP + 116u);
                a.WriteWordLeft(c.SP + 19u, c.V0);
                a.WriteWordRight(c.SP + 16u, c.V0);
                a.WriteWordLeft(c.SP + 23u, c.V1);
                a.WriteWordRight(c.SP + 20u, c.V1);
                c.A0 = c.T1;
                c.A1 = c.SP + 16u;
                c.V0 = 256u;
                a.WriteU16(c.SP + 24u, (ushort)0);
                a.WriteU16(c.SP + 26u, (ushort)c.V0);
                c.RA = 2149141844u;
                SoTN_main.SetDrawEnv(c, m);
                // Follows the first word of the entry to the next entry and calls the -14340
                // pointer on it. A nonzero result continues at L23, and a 0 result takes the
                // print-and-exit path.
                c.S0 = a.ReadU32(c.S0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14340u);
                c.A0 = c.S0;
                c.RA = 2149141868u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    c.V0 = 7u;
                    goto L23;
                }
                c.V0 = 7u;
            }
            c.A0 = 2149122048u;
            c.A0 = c.A0 + 13408u;
            c.RA = 2149141892u;
            SoTN_main.FntPrint(c, m);
            // A0 = S2 passes this entity to the fixed call target.
            c.A0 = c.S2;
            c.RA = 2149141900u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149159660u);
            goto L38;
            // Second entry: byte +7 = 7, +38 = 22 (26 with +48) and +50 = 2048. S3 becomes 127, or
            // 255 when +48 is nonzero. The third entry in the chain is stored in +172 and set up
            // below.
            L23: ;
            a.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.V0 = 22u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                c.S3 = 127u;
            } else {
                c.S3 = 127u;
                c.V0 = 26u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            }
            c.V0 = 2048u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.S0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                a.WriteU32(c.S2 + 172u, c.S0);
            } else {
                a.WriteU32(c.S2 + 172u, c.S0);
                c.S3 = 255u;
            }
            // Third entry: byte +7 = 4 and +26 = 272. Bytes +24/+48 = 63, +12/+36 = 0, +13/+25 =
            // S3 - 112 (15 or 143), and +37/+49 = S3 (127 or 255).
            c.V1 = c.S3 - 112u;
            c.V0 = 4u;
            a.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.V0 = 272u;
            a.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 63u;
            a.WriteU8(c.S0 + 48u, (byte)c.V0);
            a.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = c.S3;
            a.WriteU8(c.S0 + 36u, (byte)0);
            a.WriteU8(c.S0 + 12u, (byte)0);
            a.WriteU8(c.S0 + 25u, (byte)c.V1);
            a.WriteU8(c.S0 + 13u, (byte)c.V1);
            a.WriteU8(c.S0 + 49u, (byte)c.V0);
            a.WriteU8(c.S0 + 37u, (byte)c.V0);
            // Corner coordinates from the position: X halfwords +8/+32 = x - 32 and +20/+44 = x +
            // 31; Y halfwords +10/+22 = y - 81 and +34/+46 = y + 31. For x = 150 and y = 200 that
            // gives 118, 181, 119 and 231. The entry also gets +50 = 51 and +38 = +164 plus 1.
            c.V0 = a.ReadU16(c.S2 + 2u);
            c.V1 = c.V0 - 32u;
            c.V0 = c.V0 + 31u;
            a.WriteU16(c.S0 + 32u, (ushort)c.V1);
            a.WriteU16(c.S0 + 8u, (ushort)c.V1);
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.V1 = c.V0 + 31u;
            c.V0 = c.V0 - 81u;
            a.WriteU16(c.S0 + 46u, (ushort)c.V1);
            a.WriteU16(c.S0 + 34u, (ushort)c.V1);
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 164u);
            c.V1 = 51u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            // Fourth entry: byte +7 = 1 (S1), bytes +12/+13 = 128, bytes +4 to +6 cleared and +8 =
            // 0. +10 = 128 when +48 is nonzero, else 0 (the 0 < +48 test shifted left by 7). +38 =
            // 21 or 25 and +50 = 81.
            c.S0 = a.ReadU32(c.S0);
            a.WriteU8(c.S0 + 7u, (byte)c.S1);
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = 128u;
            a.WriteU8(c.S0 + 12u, (byte)c.V0);
            a.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = 21u;
            a.WriteU16(c.S0 + 8u, (ushort)0);
            a.WriteU8(c.S0 + 6u, (byte)0);
            a.WriteU8(c.S0 + 5u, (byte)0);
            a.WriteU8(c.S0 + 4u, (byte)0);
            c.V1 = (0u < c.V1) ? 1u : 0u;
            c.S3 = c.V1 << 7;
            a.WriteU16(c.S0 + 10u, (ushort)c.S3);
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                c.V0 = 25u;
            } else {
                c.V0 = 25u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            }
            c.V0 = 81u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            // Every remaining entry up to the 0 link gets +50 = 8.
            c.S0 = a.ReadU32(c.S0);
            if (c.S0 == 0u) {
                c.V0 = 8u;
            } else {
                c.V0 = 8u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // The entity itself gets +36 = 20 (24 with +48), +2 = 32, +6 = S3 - 32 (96, or 224
            // with +48) and +22 from the halfword at 2149056512+1086. L35 stores +52 with bit
            // 134217728 and the low four bits cleared (mask 4160684032 | 65520), together with
            // step + 1.
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = 20u;
            if (c.V1 == 0u) {
                a.WriteU16(c.S2 + 36u, (ushort)c.V0);
            } else {
                a.WriteU16(c.S2 + 36u, (ushort)c.V0);
                c.V0 = 24u;
                a.WriteU16(c.S2 + 36u, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                c.S3 = 128u;
            } else {
                c.S3 = 128u;
                c.S3 = 256u;
            }
            c.A1 = 4160684032u;
            c.A1 = c.A1 | 65520u;
            c.V0 = 32u;
            a.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.V0 = c.S3 - 32u;
            a.WriteU16(c.S2 + 6u, (ushort)c.V0);
            c.A0 = 2149056512u;
            c.A0 = a.ReadU16(c.A0 + 1086u);
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 & c.A1;
            a.WriteU16(c.S2 + 22u, (ushort)c.A0);
            goto L35;
            // Rebuilds the position from the third entry kept in +172: +2 = its +8 plus 32 and +6
            // = its +34 minus 31. These undo the x - 32 and y + 31 written at L23, so x = 150
            // gives 118 there and 150 back here. Also sets +22 = 33223, +36 = +164 and bit
            // 134217728 of +52.
            L24: ;
            c.V0 = 33223u;
            c.S0 = a.ReadU32(c.S2 + 172u);
            c.V1 = 134217728u;
            a.WriteU16(c.S2 + 22u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.A0 = a.ReadU16(c.S2 + 164u);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S2 + 52u, c.V0);
            a.WriteU16(c.S2 + 36u, (ushort)c.A0);
            c.V0 = a.ReadU16(c.S0 + 8u);
            c.A3 = c.SP + 16u;
            c.V0 = c.V0 + 32u;
            a.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 34u);
            // The entry in +124 gets byte +7 = 7, and its word at +16 becomes the SetDrawEnv
            // target. The same 92-byte copy and halfword rectangle are built as in L22, except
            // that copy bytes 22 and 24 are set to 0.
            c.S0 = a.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 - 31u;
            a.WriteU16(c.S2 + 6u, (ushort)c.V0);
            c.V0 = 7u;
            a.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15492u);
            c.T1 = a.ReadU32(c.S0 + 16u);
            c.A2 = c.V0 + 4u;
            c.T0 = c.V0 + 84u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A2);
                c.V1 = a.ReadU32(c.A2 + 4u);
                c.A0 = a.ReadU32(c.A2 + 8u);
                c.A1 = a.ReadU32(c.A2 + 12u);
                a.WriteU32(c.A3, c.V0);
                a.WriteU32(c.A3 + 4u, c.V1);
                a.WriteU32(c.A3 + 8u, c.A0);
                a.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T0) {
                    break;
                }
                c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 8u);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4u, c.V1);
            a.WriteU32(c.A3 + 8u, c.A0);
            a.WriteU8(c.SP + 40u, (byte)0);
            a.WriteU8(c.SP + 38u, (byte)0);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                c.S3 = 256u;
            } else {
                c.S3 = 256u;
                c.S3 = 384u;
            }
            c.V0 = 128u;
            a.WriteU16(c.SP + 112u, (ushort)0);
            a.WriteU16(c.SP + 114u, (ushort)c.S3);
            a.WriteU16(c.SP + 116u, (ushort)c.V0);
            a.WriteU16(c.SP + 118u, (ushort)c.V0);
            c.V0 = a.ReadWordLeft(c.V0, c.SP + 115u);
            c.V0 = a.ReadWordRight(c.V0, c.SP + 112u);
            c.V1 = a.ReadWordLeft(c.V1, c.SP + 119u);
            c.V1 = a.ReadWordRight(c.V1, c.SP + 116u);
            a.WriteWordLeft(c.SP + 19u, c.V0);
            a.WriteWordRight(c.SP + 16u, c.V0);
            a.WriteWordLeft(c.SP + 23u, c.V1);
            a.WriteWordRight(c.SP + 20u, c.V1);
            c.A0 = c.T1;
            c.A1 = c.SP + 16u;
            c.S1 = 256u;
            a.WriteU16(c.SP + 24u, (ushort)0);
            a.WriteU16(c.SP + 26u, (ushort)c.S1);
            c.RA = 2149142616u;
            SoTN_main.SetDrawEnv(c, m);
            // After SetDrawEnv: the entry gets +38 = 19 or 23 and +50 = 0, the countdown +128
            // becomes 256, the step advances, and execution continues into L25 in this call.
            c.V0 = 19u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                c.V0 = 23u;
            } else {
                c.V0 = 23u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            }
            a.WriteU16(c.S0 + 50u, (ushort)0);
            c.V0 = a.ReadU16(c.S2 + 46u);
            a.WriteU16(c.S2 + 128u, (ushort)c.S1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            // Each call draws three random values: FP = 0..31 with S1 = FP - 16 (-16..15), S5 =
            // -(0..63), and S4 = 0 or 1. The countdown +128 is printed and decremented. At 0 it is
            // reset to 80 and the step advances, so from 256 this step lasts 256 calls.
            L25: ;
            c.RA = 2149142672u;
            Random_rbo7(c, m);
            c.FP = c.V0 & 31u;
            c.S1 = c.FP - 16u;
            c.RA = 2149142684u;
            Random_rbo7(c, m);
            c.V0 = c.V0 & 63u;
            c.S5 = 0u - c.V0;
            c.RA = 2149142696u;
            Random_rbo7(c, m);
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 128u);
            c.A0 = 2149122048u;
            c.A0 = c.A0 + 13420u;
            c.S4 = c.V0 & 1u;
            c.RA = 2149142716u;
            SoTN_main.FntPrint(c, m);
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.S3 = c.S5 + 32u;
            } else {
                c.S3 = c.S5 + 32u;
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V1 = 80u;
                a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            // Allocates from 2147942400+25304 to 2148007936-4136 and makes a type-30 child of the
            // current entity. The child's +2 moves by S1 and its +6 by S3 - 8 = S5 + 24 (-39..24).
            // It gets +20 = S4 and +48 = 0.
            c.S7 = 2147942400u;
            c.S7 = c.S7 + 25304u;
            c.A0 = c.S7;
            c.S6 = 2148007936u;
            c.S6 = c.S6 - 4136u;
            c.A1 = c.S6;
            c.RA = 2149142792u;
            RBO7_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 30u;
            } else {
                c.A0 = 30u;
                c.A1 = c.S0;
                c.RA = 2149142812u;
                RBO7_CreateEntityFromCurrentEntity(c, m);
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V1 = a.ReadU16(c.S0 + 6u);
                a.WriteU16(c.S0 + 20u, (ushort)c.S4);
                a.WriteU16(c.S0 + 48u, (ushort)0);
                c.V0 = c.V0 + c.S1;
                c.V1 = c.V1 - 8u;
                c.V1 = c.V1 + c.S3;
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                a.WriteU16(c.S0 + 6u, (ushort)c.V1);
            }
            // A second child is added only when the low three bits of the global word at
            // 2147745792-13928 are 0. Its position is absolute: +2 = FP + 16 (16..47) and +6 = S5
            // + 132, or S5 + 260 when +48 is nonzero. It gets +48 = 1, +20 = S4 and +36 = 20 or
            // 24.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u) {
                c.A0 = c.S7;
                goto L37;
            }
            c.A0 = c.S7;
            c.A1 = c.S6;
            c.RA = 2149142880u;
            RBO7_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 30u;
                goto L37;
            }
            c.A0 = 30u;
            c.A1 = c.S0;
            c.RA = 2149142900u;
            RBO7_CreateEntityFromCurrentEntity(c, m);
            c.V0 = c.FP + 16u;
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 != 0u) {
                c.V0 = c.S5 + 260u;
            } else {
                c.V0 = c.S5 + 260u;
                c.V0 = c.S5 + 132u;
            }
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = 1u;
            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = 20u;
            a.WriteU16(c.S0 + 20u, (ushort)c.S4);
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                c.V0 = 24u;
                goto L37;
            }
            c.V0 = 24u;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            goto L37;
            // Counts +128 down and advances the step through L29 when it reaches 0.
            L26: ;
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto L37;
            }
            goto L29;
            // If bit 8388608 of +52 is set, calls the pointer at 2147745792-14412 with the index
            // in +100, then clears the bit with the mask 4286513152 | 65535.
            L27: ;
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.S1 = 8388608u;
            c.V0 = c.V0 & c.S1;
            if (c.V0 == 0u) {
                c.A0 = 22u;
            } else {
                c.A0 = 22u;
                c.A0 = a.ReadU32(c.S2 + 100u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14412u);
                c.RA = 2149143056u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = 4286513152u;
                c.V0 = a.ReadU32(c.S2 + 52u);
                c.V1 = c.V1 | 65535u;
                c.V0 = c.V0 & c.V1;
                a.WriteU32(c.S2 + 52u, c.V0);
                c.A0 = 22u;
            }
            // Requests a new index from the pointer at -14368 with A0 = 22 and A1 = 256. A result
            // of -1 sets the step to 6 and leaves through L38. Otherwise the entry address (index
            // × 52 plus the L22 base) goes to +172, the index to +100, and bit 8388608 is set
            // again.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14368u);
            c.A1 = 256u;
            c.RA = 2149143100u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                c.V0 = 6u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                goto L38;
            }
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.S0 = c.V0 + c.A0;
            c.V1 = a.ReadU32(c.S2 + 52u);
            c.V0 = 4u;
            a.WriteU32(c.S2 + 100u, c.A1);
            a.WriteU32(c.S2 + 172u, c.S0);
            c.V1 = c.V1 | c.S1;
            a.WriteU32(c.S2 + 52u, c.V1);
            // Head entry: byte +7 = 4, +26 = 18, +14 = 455, bytes +12/+36 = 40, +13/+25 = 128,
            // +24/+48 = 0 and +37/+49 = 192.
            a.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.V0 = 18u;
            a.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 455u;
            a.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 40u;
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
            a.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 128u;
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            a.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = 192u;
            a.WriteU8(c.S0 + 48u, (byte)0);
            a.WriteU8(c.S0 + 24u, (byte)0);
            a.WriteU8(c.S0 + 49u, (byte)c.V0);
            a.WriteU8(c.S0 + 37u, (byte)c.V0);
            // The X corners mirror with +20. When +20 is 0, +20/+44 = x - 16 and +8/+32 = x + 24;
            // otherwise +8/+32 = x - 24 and +20/+44 = x + 16. For x = 100 that is 84 and 124, or
            // 76 and 116. The Y corners are y - 32 at +10/+22 and y + 32 at +34/+46.
            c.S1 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.V0 = a.ReadU16(c.S2 + 20u);
            c.S3 = (uint)(short)a.ReadU16(c.S2 + 6u);
            if (c.V0 == 0u) {
                c.V0 = c.S1 - 24u;
            } else {
                c.V0 = c.S1 - 24u;
                c.V1 = c.S1 + 16u;
                a.WriteU16(c.S0 + 32u, (ushort)c.V0);
                a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                a.WriteU16(c.S0 + 20u, (ushort)c.V1);
                goto L28;
            }
            c.V0 = c.S1 - 16u;
            c.V1 = c.S1 + 24u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            a.WriteU16(c.S0 + 32u, (ushort)c.V1);
            a.WriteU16(c.S0 + 8u, (ushort)c.V1);
            L28: ;
            c.V0 = c.S3 + 32u;
            c.V1 = c.S3 - 32u;
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            a.WriteU16(c.S0 + 34u, (ushort)c.V0);
            a.WriteU16(c.S0 + 22u, (ushort)c.V1);
            a.WriteU16(c.S0 + 10u, (ushort)c.V1);
            // The head gets +50 = 2 and +38 = +36. Its link is stored in +124 even when it is 0.
            // Each later entry gets +26 = 18, +14 = 455, bytes +24/+25 = 1, +50 = 8, byte +43 = 0
            // and +38 = +36.
            c.V1 = a.ReadU16(c.S2 + 36u);
            c.V0 = 2u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            a.WriteU16(c.S0 + 38u, (ushort)c.V1);
            c.S0 = a.ReadU32(c.S0);
            if (c.S0 == 0u) {
                a.WriteU32(c.S2 + 124u, c.S0);
            } else {
                a.WriteU32(c.S2 + 124u, c.S0);
                c.A2 = 18u;
                c.A1 = 455u;
                c.V1 = 1u;
                c.A0 = 8u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 26u, (ushort)c.A2);
                    a.WriteU16(c.S0 + 14u, (ushort)c.A1);
                    a.WriteU8(c.S0 + 25u, (byte)c.V1);
                    a.WriteU8(c.S0 + 24u, (byte)c.V1);
                    c.V0 = a.ReadU16(c.S2 + 36u);
                    a.WriteU16(c.S0 + 50u, (ushort)c.A0);
                    a.WriteU8(c.S0 + 43u, (byte)0);
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Clears +86 and +176, sets +128 = 1 so the first pass through L30 reaches 0 at once,
            // plays sound 2079, and falls into L29.
            c.A0 = 2079u;
            c.V0 = 1u;
            a.WriteU16(c.S2 + 86u, (ushort)0);
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            a.WriteU16(c.S2 + 176u, (ushort)0);
            c.RA = 2149143460u;
            RBO7_PlaySfxPositional(c, m);
            // Shared step increment used by several handlers before L37.
            L29: ;
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto L37;
            // Each time the countdown +128 reaches 0 it is reset to 6 and a batch of 40 passes
            // runs. Each pass asks RBO7_FindFirstUnkPrim for an entry from the list at +124. A
            // returned entry gets byte +43 = 2, byte +12 = the pass number, byte +13 = the low
            // byte of +176 minus 128, +36 = a random 0..31, +50 = 2, and +32, +44 and +46 cleared.
            // The loop then falls into L33.
            L30: ;
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.V0 = 6u;
            } else {
                c.V0 = 6u;
                c.S4 = 0u;
                c.S6 = 2u;
                c.S5 = 0u;
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                a.WriteU16(c.S2 + 128u, (ushort)c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 176u);
                // S1 = x - 16 and S3 = y + signed +176 - 32. Since +176 grows by one per batch,
                // each batch starts one unit further along +10.
                c.S1 = c.V1 - 16u;
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 6u);
                c.V0 = c.V0 - 32u;
                c.S3 = c.V1 + c.V0;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = a.ReadU32(c.S2 + 124u);
                    c.RA = 2149143560u;
                    RBO7_FindFirstUnkPrim(c, m);
                    c.S0 = c.V0;
                    if (c.S0 != 0u) {
                        a.WriteU8(c.S0 + 43u, (byte)c.S6);
                        a.WriteU8(c.S0 + 12u, (byte)c.S4);
                        c.V0 = a.ReadU8(c.S2 + 176u);
                        c.V0 = c.V0 - 128u;
                        a.WriteU8(c.S0 + 13u, (byte)c.V0);
                        // +8 mirrors with +20: S1 + pass when +20 is 0, otherwise S1 + 32 - pass.
                        // For x = 100 and pass 10 that gives 94 or 106, equal distances from x.
                        // The word +20 becomes pass × 4096, or S5 = -pass × 4096.
                        c.V0 = a.ReadU16(c.S2 + 20u);
                        if (c.V0 == 0u) {
                            c.V0 = c.S4 - 32u;
                        } else {
                            c.V0 = c.S4 - 32u;
                            c.V0 = c.S1 - c.V0;
                            goto L31;
                        }
                        c.V0 = c.S1 + c.S4;
                        L31: ;
                        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 10u, (ushort)c.S3);
                        c.V0 = a.ReadU16(c.S2 + 20u);
                        if (c.V0 == 0u) {
                            c.V0 = c.S4 << 12;
                        } else {
                            c.V0 = c.S4 << 12;
                            a.WriteU32(c.S0 + 20u, c.S5);
                            goto L32;
                        }
                        a.WriteU32(c.S0 + 20u, c.V0);
                        L32: ;
                        a.WriteU32(c.S0 + 32u, 0u);
                        a.WriteU16(c.S0 + 44u, (ushort)0);
                        a.WriteU16(c.S0 + 46u, (ushort)0);
                        c.RA = 2149143676u;
                        Random_rbo7(c, m);
                        c.V0 = c.V0 & 31u;
                        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 50u, (ushort)c.S6);
                    }
                    c.S4 = c.S4 + 1u;
                    c.V0 = ((int)c.S4 < 40) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S5 = c.S5 - 4096u;
                }
                // After the batch, the entry in +172 has bytes +13/+25 and halfwords +10/+22
                // raised by 1, and +176 counts batches. The step advances when signed +176 reaches
                // 64.
                c.S5 = c.S5 - 4096u;
                c.S0 = a.ReadU32(c.S2 + 172u);
                c.V0 = a.ReadU8(c.S0 + 25u);
                c.V1 = a.ReadU16(c.S0 + 22u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 + 1u;
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                a.WriteU8(c.S0 + 13u, (byte)c.V0);
                a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                a.WriteU16(c.S0 + 10u, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S2 + 176u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 176u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 64) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }
            }
            // Walks the +124 list and stops before the entry whose link is 0. S4 becomes 1 if any
            // entry is in phase 2 or 8 of byte +43. A phase-2 entry counts +36 down, and at 0
            // switches to phase 8 with +36 = 32.
            L33: ;
            c.S0 = a.ReadU32(c.S2 + 124u);
            c.V0 = a.ReadU32(c.S0);
            if (c.V0 == 0u) {
                c.S4 = 0u;
            } else {
                c.S4 = 0u;
                c.A0 = 8u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = a.ReadU8(c.S0 + 43u);
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 36u);
                        c.S4 = c.S4 | 1u;
                        if (c.V0 != 0u) {
                            c.V1 = c.V0;
                        } else {
                            c.V1 = c.V0;
                            c.V0 = 32u;
                            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                            a.WriteU8(c.S0 + 43u, (byte)c.A0);
                            goto L34;
                        }
                        c.V0 = c.V1 - 1u;
                        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    }
                    L34: ;
                    // Phase 8 moves the entry: integer +8 and fraction +44 combine into one 32-bit
                    // value, +20 is added, and both halves are written back; Y does the same with
                    // +10, +46 and +32. +32 drops by 16384 per call and +36 counts down; at 0 the
                    // entry gets +50 = 8 and phase 0. Example: +8 = 50, +44 = 32768 and +20 = 4096
                    // give 50 and 36864.
                    c.V0 = a.ReadU8(c.S0 + 43u);
                    if (c.V0 == c.A0) {
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 8u);
                        c.V1 = a.ReadU16(c.S0 + 44u);
                        c.S1 = c.V0 << 16;
                        c.S1 = c.S1 + c.V1;
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 10u);
                        c.V1 = a.ReadU16(c.S0 + 46u);
                        c.S3 = c.V0 << 16;
                        c.S3 = c.S3 + c.V1;
                        c.V0 = a.ReadU32(c.S0 + 20u);
                        c.V1 = a.ReadU32(c.S0 + 32u);
                        c.S1 = c.S1 + c.V0;
                        c.S3 = c.S3 + c.V1;
                        c.V0 = (uint)((int)c.S1 >> 16);
                        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S3 >> 16);
                        a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S0 + 32u);
                        c.V1 = a.ReadU16(c.S0 + 36u);
                        c.S4 = c.S4 | 1u;
                        a.WriteU16(c.S0 + 44u, (ushort)c.S1);
                        a.WriteU16(c.S0 + 46u, (ushort)c.S3);
                        c.V0 = c.V0 - 16384u;
                        c.V1 = c.V1 - 1u;
                        a.WriteU16(c.S0 + 36u, (ushort)c.V1);
                        c.V1 = c.V1 << 16;
                        if (c.V1 != 0u) {
                            a.WriteU32(c.S0 + 32u, c.V0);
                        } else {
                            a.WriteU32(c.S0 + 32u, c.V0);
                            a.WriteU16(c.S0 + 50u, (ushort)c.A0);
                            a.WriteU8(c.S0 + 43u, (byte)0);
                        }
                    }
                    c.S0 = a.ReadU32(c.S0);
                    c.V0 = a.ReadU32(c.S0);
                } while (c.V0 != 0u);
            }
            // S0 ends on the entry whose link is 0, or on the head itself when the head's link is
            // 0. It gets +8 = +10 = 65520 (-16), +50 = 2 and +38 = +36. If no entry was active,
            // the -14412 pointer is called with +100, bit 4 goes into the shared flag word, bit
            // 8388608 of +52 is cleared, and the step advances through L35.
            c.V0 = 4294967280u;
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S2 + 36u);
            c.V0 = 2u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            if (c.S4 != 0u) {
                a.WriteU16(c.S0 + 38u, (ushort)c.V1);
                goto L37;
            }
            a.WriteU16(c.S0 + 38u, (ushort)c.V1);
            c.A0 = a.ReadU32(c.S2 + 100u);
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 1480u);
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14412u);
            c.V0 = c.V0 | 4u;
            c.At = 2149056512u;
            a.WriteU32(c.At + 1480u, c.V0);
            c.RA = 2149144108u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.A0 = 4286513152u;
            c.A0 = c.A0 | 65535u;
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 & c.A0;
            // Shared store of +52 and the incremented step, used by L23 and by the end of L33.
            L35: ;
            a.WriteU32(c.S2 + 52u, c.V0);
            a.WriteU16(c.S2 + 46u, (ushort)c.V1);
            goto L37;
            // State 255: prints +86, sets +60 = 1 and bytes +70/+71 = 2, and clears +16 and +18.
            // It then reads the global halfword at 2148073472+29848. Bit 128 raises +86 and bit 32
            // lowers it, once each time the bit becomes set, because +48 and +46 latch to 1 while
            // the bit stays set and return to 0 once it clears.
            L36: ;
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 86u);
            c.A0 = 2149122048u;
            c.A0 = c.A0 + 13432u;
            c.RA = 2149144164u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 1u;
            a.WriteU16(c.S2 + 60u, (ushort)c.V0);
            c.V0 = 2u;
            a.WriteU8(c.S2 + 71u, (byte)c.V0);
            a.WriteU8(c.S2 + 70u, (byte)c.V0);
            a.WriteU16(c.S2 + 18u, (ushort)0);
            a.WriteU16(c.S2 + 16u, (ushort)0);
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S2 + 48u);
                if (c.V0 != 0u) {
                    goto L37;
                }
                c.V0 = a.ReadU16(c.S2 + 86u);
                c.V1 = a.ReadU16(c.S2 + 48u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16(c.S2 + 86u, (ushort)c.V0);
                a.WriteU16(c.S2 + 48u, (ushort)c.V1);
            } else {
                a.WriteU16(c.S2 + 48u, (ushort)0);
            }
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & 32u;
            // Holding bit 128 for three calls raises +86 once, and the two later calls go to L37.
            // Calls that change +86 or find neither bit held leave through L38 without the table
            // update.
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S2 + 46u);
                if (c.V0 != 0u) {
                    goto L37;
                }
                c.V0 = a.ReadU16(c.S2 + 86u);
                c.V1 = a.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16(c.S2 + 86u, (ushort)c.V0);
                a.WriteU16(c.S2 + 46u, (ushort)c.V1);
                goto L38;
            }
            a.WriteU16(c.S2 + 46u, (ushort)0);
            goto L38;
            // Common tail. The byte at 2149056512+1824 + signed +86 selects a 4-byte row of the
            // table at 2149056512+1796. The row's first two bytes are sign-extended into +16 and
            // +18, and the last two are copied to bytes +70 and +71; a row byte of 248 stores -8
            // (65528). The global halfword +12160 is then printed.
            L37: ;
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 86u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 1824u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 1796u;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S2 + 16u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S2 + 18u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            a.WriteU8(c.S2 + 70u, (byte)c.V0);
            c.V0 = a.ReadU8(c.V1 + 1u);
            a.WriteU8(c.S2 + 71u, (byte)c.V0);
            c.A1 = 2147942400u;
            c.A1 = a.ReadU16(c.A1 + 12160u);
            c.A0 = 2149122048u;
            c.A0 = c.A0 + 13444u;
            c.RA = 2149144460u;
            SoTN_main.FntPrint(c, m);
            // Reloads the ten saved registers from the frame and releases its 184 bytes. Paths
            // that must skip the L37 table update jump straight here.
            L38: ;
            c.RA = a.ReadU32(c.SP + 180u);
            c.FP = a.ReadU32(c.SP + 176u);
            c.S7 = a.ReadU32(c.SP + 172u);
            c.S6 = a.ReadU32(c.SP + 168u);
            c.S5 = a.ReadU32(c.SP + 164u);
            c.S4 = a.ReadU32(c.SP + 160u);
            c.S3 = a.ReadU32(c.SP + 156u);
            c.S2 = a.ReadU32(c.SP + 152u);
            c.S1 = a.ReadU32(c.SP + 148u);
            c.S0 = a.ReadU32(c.SP + 144u);
            c.SP = c.SP + 184u;
        }
    }
}
