namespace Recompiled {
    public static partial class SoTN_rbo0 {
#if false // Left out of the build (see README): needs func_us_80196838, which nothing defines
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityFakeGrant(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            // A 40-byte frame holds S0, S1 and RA, restored at the end. The two Dispatcher.Call
            // exits return without restoring them.
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 28u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 32u, c.RA);
            a.WriteU32(c.SP + 24u, c.S0);
            // If either low bit of byte +72 is set and the step is below 8 (unsigned compare), the
            // step becomes 8. Steps 8 and up are left alone.
            c.V0 = a.ReadU8(c.S1 + 72u);
            c.V0 = c.V0 & 3u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 8u;
                    c.RA = 2149148888u;
                    SetStep_rbo0(c, m);
                }
            }
            // Bit 256 of word +52 forces step 11 unless the step is already 11. Both branches set
            // S0 to 6 because the dispatch below compares against it.
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                c.S0 = 6u;
            } else {
                c.S0 = 6u;
                c.V1 = a.ReadU16(c.S1 + 44u);
                c.V0 = 11u;
                if (c.V1 == c.V0) {
                    goto L0;
                }
                c.A0 = 11u;
                c.RA = 2149148932u;
                SetStep_rbo0(c, m);
            }
            // Skipped when the step is already 11, since V1 then already holds it.
            c.V1 = a.ReadU16(c.S1 + 44u);
            L0: ;
            if (c.V1 == c.S0) {
                // Step 6 has no code in this block; it drops to the substep table after it.
                c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.S0 = 2u;
                    if (c.V1 == c.S0) {
                        c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                        goto L3;
                    }
                    c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.V0 = 1u;
                            goto L1;
                        }
                        c.V0 = 1u;
                        if (c.V1 != c.V0) {
                            goto L41;
                        }
                        goto L2;
                    }
                    c.V0 = 4u;
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                        goto L6;
                    }
                    c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = 1u;
                        goto L8;
                    }
                    c.V0 = 1u;
                    goto L5;
                }
                c.V0 = 9u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
                    goto L13;
                }
                c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 7u;
                } else {
                    c.V0 = 7u;
                    if (c.V1 == c.V0) {
                        c.V0 = 8u;
                        goto L7;
                    }
                    c.V0 = 8u;
                    if (c.V1 != c.V0) {
                        goto L41;
                    }
                    goto L25;
                }
                c.V0 = 11u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 11 ? 1 : 0);
                    goto L25;
                }
                c.V0 = (uint)((int)c.V1 < 11 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                    goto L18;
                }
                c.V0 = 1u;
                // 255 is the only step above 11 that does anything; it runs the frame viewer.
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    goto L41;
                }
                goto L40;
                L1: ;
                // Step 0 does one-time setup, then falls into step 1 in the same frame. The two
                // spawns write into the entities 188 bytes before and after this one.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1208u;
                c.RA = 2149149128u;
                InitializeEntity_rbo0(c, m);
                c.A0 = 25u;
                c.A1 = c.S1 - 188u;
                a.WriteU16(c.S1 + 60u, 0);
                c.RA = 2149149144u;
                CreateEntityFromCurrentEntity_rbo0(c, m);
                c.A0 = 38u;
                c.A1 = c.S1 + 188u;
                // Sets halfword +6 of the entity at S1-188 (address S1-182) to 186 minus a global
                // halfword; with 50 there it becomes 136.
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 12434u);
                c.V0 = 186u;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S1 - 182u, (ushort)c.V0);
                c.RA = 2149149176u;
                CreateEntityFromCurrentEntity_rbo0(c, m);
                c.A0 = 1u;
                c.RA = 2149149184u;
                SetStep_rbo0(c, m);
                L2: ;
                // Step 1 keeps +86 at 3 every frame. It moves to step 2 once bit 0 of the global
                // word at 2149056512 + 1712 is set.
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32(c.V0 + 1712u);
                c.V1 = 3u;
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                    goto L41;
                }
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                c.A0 = 2u;
                c.RA = 2149149216u;
                SetStep_rbo0(c, m);
                goto L41;
                L3: ;
                // Step 2 runs its substeps in order. Substep 0 waits for the word 48 bytes before
                // this entity to be nonzero. Substep 1 waits for it to be zero again and then sets
                // +86 to 4. Substep 2 waits on bit 1 of the +1712 global, then sets +60 to 3 and
                // step 3.
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 != 0u) {
                            goto L41;
                        }
                    } else {
                        if (c.V1 != c.S0) {
                            goto L41;
                        }
                        goto L4;
                    }
                    c.V0 = a.ReadU32(c.S1 - 48u);
                    if (c.V0 != 0u) {
                        goto L37;
                    }
                    goto L41;
                }
                c.V0 = a.ReadU32(c.S1 - 48u);
                if (c.V0 != 0u) {
                    c.V1 = 4u;
                    goto L41;
                }
                c.V1 = 4u;
                c.V0 = a.ReadU16(c.S1 + 46u);
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                goto L38;
                L4: ;
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32(c.V0 + 1712u);
                c.V0 = c.V0 & 2u;
                if (c.V0 == 0u) {
                    goto L41;
                }
                c.V0 = 3u;
                a.WriteU16(c.S1 + 60u, (ushort)c.V0);
                c.A0 = 3u;
                c.RA = 2149149372u;
                SetStep_rbo0(c, m);
                goto L41;
                L5: ;
                // Step 3. Substep 0 faces the player, sets +86 to 147, clears +8 and starts +12 at
                // -524288 (4294443008). Substep 1 shares the landing code with step 9, and substep
                // 2 shares L17.
                c.V1 = a.ReadU16(c.S1 + 46u);
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 == 0u) {
                        goto L14;
                    }
                    if (c.V1 != 0u) {
                        goto L41;
                    }
                    c.RA = 2149149420u;
                    GetSideToPlayer_rbo0(c, m);
                    // Bit 0 of GetSideToPlayer_rbo0 is inverted to get the facing stored at +20.
                    // The same inversion is used wherever facing is compared.
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    c.V0 = 147u;
                    a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V1 = 4294443008u;
                    a.WriteU32(c.S1 + 8u, 0u);
                    a.WriteU32(c.S1 + 12u, c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.RA = 2149149472u;
                MoveEntity_rbo0(c, m);
                // +12 grows by 6144 after each move. From -524288 it reaches zero after about 86
                // frames (524288 / 6144 ≈ 85.3). When func_us_80196838 reports bit 0, sound 1607
                // plays and the substep becomes 2.
                c.V0 = a.ReadU32(c.S1 + 12u);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2920u;
                c.V0 = c.V0 + 6144u;
                a.WriteU32(c.S1 + 12u, c.V0);
                c.RA = 2149149496u;
                func_us_80196838(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    goto L41;
                }
                c.A0 = 1607u;
                c.RA = 2149149516u;
                PlaySfxPositional_rbo0(c, m);
                goto L19;
                L6: ;
                // Step 4. On its first frame +128 is set to 32 only when the global word at
                // 2149056512 + 1716 is 2 or more; otherwise the earlier value stays.
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u) {
                    c.V0 = 2149056512u;
                    c.V0 = a.ReadU32(c.V0 + 1716u);
                    c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 32u;
                    } else {
                        c.V0 = 32u;
                        a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2936u;
                c.A1 = c.S1;
                c.RA = 2149149600u;
                AnimateEntity_rbo0(c, m);
                // Speed +8 is 65536 when +20 is nonzero, else -65536 (4294901760).
                c.V0 = a.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = 65536u;
                } else {
                    c.V0 = 65536u;
                    c.V0 = 4294901760u;
                }
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149149628u;
                MoveEntity_rbo0(c, m);
                // This is a 16-bit countdown. Only an exact zero in the low 16 bits triggers, and
                // a counter already at 0 goes to 65535. On zero the step becomes 4, or 6 when the
                // +1716 global is 2 or more.
                c.V0 = a.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0u) {
                    c.A0 = 4u;
                    c.RA = 2149149664u;
                    SetStep_rbo0(c, m);
                    c.V0 = 2149056512u;
                    c.V0 = a.ReadU32(c.V0 + 1716u);
                    c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.A0 = 6u;
                        c.RA = 2149149696u;
                        SetStep_rbo0(c, m);
                    }
                }
                // The checks below are independent, so several SetStep_rbo0 calls can run in one
                // frame, in this order. First step 7 when facing differs from GetSideToPlayer_rbo0
                // and the distance is 65 or more. Then step 5 when the distance is under 4. Then
                // step 6 on a random bit when the +1716 global is above 0.
                c.RA = 2149149704u;
                GetSideToPlayer_rbo0(c, m);
                c.V0 = c.V0 & 1u;
                c.V1 = a.ReadU16(c.S1 + 20u);
                c.V0 = c.V0 ^ 1u;
                if (c.V1 != c.V0) {
                    c.RA = 2149149732u;
                    GetDistanceToPlayerX_rbo0(c, m);
                    c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.A0 = 7u;
                        c.RA = 2149149752u;
                        SetStep_rbo0(c, m);
                    }
                }
                c.RA = 2149149760u;
                GetDistanceToPlayerX_rbo0(c, m);
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                if (c.V0 == 0u) {
                    goto L41;
                }
                c.A0 = 5u;
                c.RA = 2149149780u;
                SetStep_rbo0(c, m);
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32(c.V0 + 1716u);
                if ((int)c.V0 <= 0) {
                    goto L41;
                }
                c.RA = 2149149808u;
                Random_rbo0(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    goto L41;
                }
                c.A0 = 6u;
                c.RA = 2149149828u;
                SetStep_rbo0(c, m);
                goto L41;
                L7: ;
                // Step 7: when the animation at +2956 ends, +20 flips, +86 becomes 109 and the
                // step returns to 4.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2956u;
                c.A1 = c.S1;
                c.RA = 2149149852u;
                AnimateEntity_rbo0(c, m);
                if (c.V0 != 0u) {
                    c.A0 = 4u;
                    goto L41;
                }
                c.A0 = 4u;
                c.V0 = a.ReadU16(c.S1 + 20u);
                c.V1 = 109u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.RA = 2149149884u;
                SetStep_rbo0(c, m);
                goto L41;
                L8: ;
                // Step 5 returns to step 4 when the +2976 animation ends. S0 is 2 here, so the
                // spawn fires when word +80 equals 2.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2976u;
                c.A1 = c.S1;
                c.RA = 2149149908u;
                AnimateEntity_rbo0(c, m);
                if (c.V0 == 0u) {
                    c.A0 = 4u;
                    c.RA = 2149149924u;
                    SetStep_rbo0(c, m);
                }
                c.V0 = a.ReadU32(c.S1 + 80u);
                if (c.V0 != c.S0) {
                    goto L41;
                }
                c.A0 = 1573u;
                c.RA = 2149149948u;
                PlaySfxPositional_rbo0(c, m);
                // Allocates between A0 and A0 + 6016. Nothing spawns when AllocEntity_rbo0 returns
                // 0.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 22184u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149149964u;
                AllocEntity_rbo0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 36u;
                    goto L41;
                }
                c.A0 = 36u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149149988u;
                CreateEntityFromEntity_rbo0(c, m);
                goto L41;
            }
            // Step 6: the substep indexes a table of code addresses at 2149122048 + 13876 +
            // substep × 4. Substep 5 and up go straight to L41.
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u) {
                goto L41;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149122048u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 13876u);
            uint b = c.V0;
            if (b <= 2149150108u) {
                if (b == 2149150044u) {
                    goto L9;
                }
                if (b == 2149150108u) {
                    goto L10;
                }
            } else {
                if (b == 2149150140u) {
                    goto L11;
                }
                if (b == 2149150284u) {
                    goto L12;
                }
                if (b == 2149151272u) {
                    goto L35;
                }
            }
            // Any target not listed goes to the dispatcher, and the method returns at once without
            // running L41.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L9: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2992u;
            c.A1 = c.S1;
            c.RA = 2149150060u;
            AnimateEntity_rbo0(c, m);
            if (c.V0 == 0u) {
                c.A0 = 1u;
                c.RA = 2149150076u;
                SetSubStep_rbo0(c, m);
            }
            // Sound 1700 plays on frames where word +80 equals 12.
            c.V1 = a.ReadU32(c.S1 + 80u);
            c.V0 = 12u;
            if (c.V1 != c.V0) {
                goto L41;
            }
            c.A0 = 1700u;
            c.RA = 2149150100u;
            PlaySfxPositional_rbo0(c, m);
            goto L41;
            L10: ;
            // Sets +8 = 0, +12 = 196608 | 32768 = 229376 and +30 = 0, then falls into the next
            // block in the same frame.
            c.V1 = 196608u;
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = c.V1 | 32768u;
            a.WriteU32(c.S1 + 8u, 0u);
            a.WriteU32(c.S1 + 12u, c.V1);
            a.WriteU16(c.S1 + 30u, (ushort)0);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            L11: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3020u;
            // +30 drops by 384 per frame as a 16-bit value: 0, 65152, 64768 and so on.
            c.V0 = a.ReadU16(c.S1 + 30u);
            c.A1 = c.S1;
            c.V0 = c.V0 - 384u;
            a.WriteU16(c.S1 + 30u, (ushort)c.V0);
            c.RA = 2149150168u;
            AnimateEntity_rbo0(c, m);
            // Bit 128 of byte +72 clears +25 and moves to substep 3.
            c.V0 = a.ReadU8(c.S1 + 72u);
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u) {
                a.WriteU8(c.S1 + 25u, 0);
                c.A0 = 3u;
                c.RA = 2149150200u;
                SetSubStep_rbo0(c, m);
            }
            c.RA = 2149150208u;
            MoveEntity_rbo0(c, m);
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2904u;
            c.V0 = c.V0 + 4096u;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.RA = 2149150232u;
            // When func_us_80194338 reports bit 0, +25 is cleared and substep 4 is set. With the
            // +1716 global at 2 or more the step becomes 10.
            func_us_80194338(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.A0 = 4u;
                goto L41;
            }
            c.A0 = 4u;
            a.WriteU8(c.S1 + 25u, 0);
            c.RA = 2149150252u;
            SetSubStep_rbo0(c, m);
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 1716u);
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                goto L41;
            }
            goto L34;
            L12: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3028u;
            c.A1 = c.S1;
            c.RA = 2149150300u;
            AnimateEntity_rbo0(c, m);
            c.RA = 2149150308u;
            MoveEntity_rbo0(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2904u;
            c.RA = 2149150324u;
            func_us_80194338(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                goto L41;
            }
            c.A0 = 1607u;
            c.RA = 2149150344u;
            PlaySfxPositional_rbo0(c, m);
            a.WriteU8(c.S1 + 25u, 0);
            goto L32;
            L13: ;
            // Step 9. Substep 0 sets +86 to 147, +8 to 0 and +12 to -524288, then falls into
            // substep 1; the landing is the same as in step 3.
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L16;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.V1 = 4294443008u;
                    goto L15;
                }
                c.V1 = 4294443008u;
                goto L41;
            }
            L14: ;
            c.V0 = 2u;
            if (c.V1 != c.V0) {
                goto L41;
            }
            goto L17;
            L15: ;
            c.V0 = 147u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU32(c.S1 + 8u, 0u);
            a.WriteU32(c.S1 + 12u, c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            L16: ;
            c.RA = 2149150448u;
            MoveEntity_rbo0(c, m);
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2920u;
            c.V0 = c.V0 + 6144u;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.RA = 2149150472u;
            func_us_80196838(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                goto L41;
            }
            c.A0 = 1607u;
            c.RA = 2149150492u;
            PlaySfxPositional_rbo0(c, m);
            goto L19;
            L17: ;
            c.RA = 2149150508u;
            MoveEntity_rbo0(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3048u;
            c.A1 = c.S1;
            c.RA = 2149150524u;
            AnimateEntity_rbo0(c, m);
            if (c.V0 != 0u) {
                goto L41;
            }
            c.A0 = 4u;
            c.RA = 2149150540u;
            SetStep_rbo0(c, m);
            goto L41;
            L18: ;
            // Step 10, substep 0, compares facing with GetSideToPlayer_rbo0. If they differ, +20
            // flips and the +3136 animation plays as substep 1; otherwise substep 2 uses the +3092
            // animation. Both go to step 9 when their animation ends.
            c.V1 = a.ReadU16(c.S1 + 46u);
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L21;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L41;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto L41;
                }
                goto L22;
            }
            c.RA = 2149150616u;
            GetSideToPlayer_rbo0(c, m);
            c.V0 = c.V0 & 1u;
            c.V1 = a.ReadU16(c.S1 + 20u);
            c.V0 = c.V0 ^ 1u;
            if (c.V0 != c.V1) {
                goto L20;
            }
            L19: ;
            c.A0 = 2u;
            c.RA = 2149150644u;
            SetSubStep_rbo0(c, m);
            goto L41;
            L20: ;
            c.A0 = 1u;
            c.RA = 2149150660u;
            SetSubStep_rbo0(c, m);
            c.V0 = a.ReadU16(c.S1 + 20u);
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            L21: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3136u;
            c.A1 = c.S1;
            c.RA = 2149150692u;
            AnimateEntity_rbo0(c, m);
            if (c.V0 == 0u) {
                c.A0 = 9u;
                c.RA = 2149150708u;
                SetStep_rbo0(c, m);
            }
            // Spawns on the frame word +80 equals 9.
            c.V1 = a.ReadU32(c.S1 + 80u);
            c.V0 = 9u;
            goto L23;
            L22: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3092u;
            c.A1 = c.S1;
            c.RA = 2149150736u;
            AnimateEntity_rbo0(c, m);
            if (c.V0 == 0u) {
                c.A0 = 9u;
                c.RA = 2149150752u;
                SetStep_rbo0(c, m);
            }
            // No spawn while halfword +82 is nonzero. S0 is still 6 here, so halfword +80 must be
            // 6 or 15.
            c.V0 = a.ReadU16(c.S1 + 82u);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto L41;
            }
            c.V1 = a.ReadU16(c.S1 + 80u);
            if (c.V1 == c.S0) {
                c.V0 = 15u;
                goto L24;
            }
            c.V0 = 15u;
            L23: ;
            if (c.V1 != c.V0) {
                goto L41;
            }
            L24: ;
            c.A0 = 1573u;
            c.RA = 2149150800u;
            PlaySfxPositional_rbo0(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149150816u;
            AllocEntity_rbo0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 37u;
                goto L41;
            }
            c.A0 = 37u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149150840u;
            CreateEntityFromEntity_rbo0(c, m);
            // The spawned entity copies this entity's facing from +20.
            c.V0 = a.ReadU16(c.S1 + 20u);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            goto L41;
            L25: ;
            // Steps 8 and 11 share a seven-entry table at 2149122048 + 13900; substep 7 and up go
            // to L41. The L43 target also skips the frame record and the screen clamp.
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
            if (c.V0 == 0u) {
                goto L41;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149122048u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 13900u);
            b = c.V0;
            if (b <= 2149151076u) {
                if (b == 2149150900u) {
                    goto L26;
                }
                if (b == 2149151036u) {
                    goto L28;
                }
                if (b == 2149151076u) {
                    goto L29;
                }
            } else if (b <= 2149151192u) {
                if (b == 2149151116u) {
                    goto L30;
                }
                if (b == 2149151192u) {
                    goto L33;
                }
            } else {
                if (b == 2149151312u) {
                    goto L36;
                }
                if (b == 2149151780u) {
                    goto L43;
                }
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L26: ;
            // In step 11 only, the +1716 global counts up by one and +60 is cleared; +25 is
            // cleared in both steps.
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 11u;
            if (c.V1 != c.V0) {
                a.WriteU8(c.S1 + 25u, 0);
            } else {
                a.WriteU8(c.S1 + 25u, 0);
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32(c.V0 + 1716u);
                a.WriteU16(c.S1 + 60u, (ushort)0);
                c.V0 = c.V0 + 1u;
                c.At = 2149056512u;
                a.WriteU32(c.At + 1716u, c.V0);
            }
            c.RA = 2149150948u;
            GetSideToPlayer_rbo0(c, m);
            c.V0 = c.V0 & 1u;
            // Speed +8 is 131072 when GetSideToPlayer_rbo0 bit 0 is set, else -131072. Halfword +6
            // then drops by 1.
            if (c.V0 != 0u) {
                c.V0 = 131072u;
            } else {
                c.V0 = 131072u;
                c.V0 = 4294836224u;
            }
            a.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2920u;
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.RA = 2149150992u;
            func_us_80196838(c, m);
            c.V0 = c.V0 & 1u;
            // If func_us_80196838 bit 0 is clear, +12 becomes -131072 and the substep 1. If it is
            // set, sound 1607 plays and the substep becomes 2. Either way the animation block
            // below runs this frame.
            if (c.V0 == 0u) {
                c.V0 = 4294836224u;
            } else {
                c.V0 = 4294836224u;
                c.A0 = 1607u;
                c.RA = 2149151012u;
                PlaySfxPositional_rbo0(c, m);
                c.A0 = 2u;
                goto L27;
            }
            a.WriteU32(c.S1 + 12u, c.V0);
            c.A0 = 1u;
            L27: ;
            c.RA = 2149151036u;
            SetSubStep_rbo0(c, m);
            L28: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3060u;
            c.A1 = c.S1;
            c.RA = 2149151052u;
            AnimateEntity_rbo0(c, m);
            if (c.V0 != 0u) {
                goto L31;
            }
            c.A0 = 3u;
            c.RA = 2149151068u;
            SetSubStep_rbo0(c, m);
            goto L31;
            L29: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3072u;
            c.A1 = c.S1;
            c.RA = 2149151092u;
            AnimateEntity_rbo0(c, m);
            if (c.V0 != 0u) {
                goto L31;
            }
            c.A0 = 3u;
            c.RA = 2149151108u;
            SetSubStep_rbo0(c, m);
            goto L31;
            L30: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3084u;
            c.A1 = c.S1;
            c.RA = 2149151132u;
            AnimateEntity_rbo0(c, m);
            L31: ;
            c.RA = 2149151140u;
            MoveEntity_rbo0(c, m);
            // +12 grows by 8192 per frame; from -131072 it reaches zero after 16 frames.
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2904u;
            c.V0 = c.V0 + 8192u;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.RA = 2149151164u;
            func_us_80194338(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                goto L41;
            }
            L32: ;
            c.A0 = 4u;
            c.RA = 2149151184u;
            SetSubStep_rbo0(c, m);
            goto L41;
            L33: ;
            // In step 11, +128 becomes 64 as the countdown used by L36, and sound 1989 plays. In
            // step 8, the step becomes 9 after the +3036 animation when the +1716 global is under
            // 2, else step 10 at once.
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 11u;
            if (c.V1 != c.V0) {
                c.A0 = 1989u;
            } else {
                c.A0 = 1989u;
                c.V0 = 64u;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.RA = 2149151220u;
                PlaySfxPositional_rbo0(c, m);
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                goto L39;
            }
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 1716u);
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                goto L35;
            }
            L34: ;
            c.A0 = 10u;
            c.RA = 2149151264u;
            SetStep_rbo0(c, m);
            goto L41;
            L35: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3036u;
            c.A1 = c.S1;
            c.RA = 2149151288u;
            AnimateEntity_rbo0(c, m);
            if (c.V0 != 0u) {
                goto L41;
            }
            c.A0 = 9u;
            c.RA = 2149151304u;
            SetStep_rbo0(c, m);
            goto L41;
            L36: ;
            // Spawns only on frames where the low two bits of this global word are zero. The new
            // entity gets +48 = 8, +36 one above this entity's, and its own +6 raised by 12.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149151352u;
                AllocEntity_rbo0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 40u;
                } else {
                    c.A0 = 40u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149151376u;
                    CreateEntityFromEntity_rbo0(c, m);
                    c.V0 = a.ReadU16(c.S1 + 36u);
                    c.V1 = 8u;
                    a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                    c.V1 = a.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 + 12u;
                    a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 6u, (ushort)c.V1);
                }
            }
            // When the 16-bit countdown at +128 reaches zero, +86 is cleared and the substep
            // advances.
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto L41;
            }
            L37: ;
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU16(c.S1 + 86u, 0);
            L38: ;
            c.V0 = c.V0 + 1u;
            L39: ;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto L41;
            L40: ;
            // Step 255 prints the signed +86 through FntPrint.
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 86u);
            c.A0 = 2149122048u;
            c.A0 = c.A0 + 13860u;
            c.RA = 2149151476u;
            SoTN_main.FntPrint(c, m);
            // Bit 128 of this global halfword steps +86 up, and bit 32 steps it down. +48 and +46
            // act as held flags, so one press changes +86 only once; each clears when its bit is
            // clear.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 48u);
                if (c.V0 != 0u) {
                    goto L41;
                }
                c.V0 = a.ReadU16(c.S1 + 86u);
                c.V1 = a.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                a.WriteU16(c.S1 + 48u, (ushort)c.V1);
            } else {
                a.WriteU16(c.S1 + 48u, 0);
            }
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & 32u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16(c.S1 + 86u);
                    c.V1 = a.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 | 1u;
                    a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    a.WriteU16(c.S1 + 46u, (ushort)c.V1);
                }
            } else {
                a.WriteU16(c.S1 + 46u, 0);
            }
            L41: ;
            // +86, sign-extended, selects a byte at 2149056512 + 1816. That byte times 4 picks a
            // 4-byte record at 2149056512 + 1720. Its first two bytes are sign-extended into +16
            // and +18, and the next two are copied to +70 and +71. A table byte of 3 reads the
            // record at 1720 + 12.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 1816u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 1720u;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            a.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = a.ReadU8(c.V1 + 1u);
            // The screen clamp adds the global halfword to +2. When +8 is negative only the left
            // limit is checked; otherwise only the right limit.
            c.V1 = a.ReadU32(c.S1 + 8u);
            a.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 12430u);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.A1 = c.A0;
            if ((int)c.V1 >= 0) {
                c.V0 = c.V0 + c.A0;
            } else {
                c.V0 = c.V0 + c.A0;
                // Left limit: if the sum is under 88, +2 becomes 88 minus the global.
                c.V0 = (uint)((int)c.V0 < 88 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 88u;
                    goto L43;
                }
                c.V0 = 88u;
                c.V0 = c.V0 - c.A1;
                goto L42;
            }
            // Right limit: a sum of 425 or more sets +2 to 424 minus the global. With the global
            // at 100 and +2 at 330, the sum of 430 gives +2 = 324.
            c.V0 = (uint)((int)c.V0 < 425 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 424u;
                goto L43;
            }
            c.V0 = 424u;
            c.V0 = c.V0 - c.A1;
            L42: ;
            a.WriteU16(c.S1 + 2u, (ushort)c.V0);
            L43: ;
            c.RA = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
        }
#endif
    }
}
