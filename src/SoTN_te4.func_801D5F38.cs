/*
 * Advances the entity whose address arrives in A0 by one update, keeping that address in S1 and
 * working only through fields at fixed offsets in it. The halfword at +44 selects a step, the
 * halfword at +46 a substep inside it, and the halfword at +128 acts as a countdown, so each call
 * runs one small slice of a longer sequence and then returns. Steps call TE4_AnimateEntity with
 * table addresses, play sounds, spawn child entities through TE4_AllocEntity and
 * TE4_CreateEntityFromEntity, and pass a small code in A0 to func_801C3650 or func_801C3670. Paths
 * that end at L34 then refresh four fields from tables indexed by the halfword at +86.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D5F38(CpuContext c, IMemory m) {
            // The cast requires m to be a PSMemory; any other IMemory makes it throw
            // InvalidCastException.
            PSMemory a = (PSMemory)m;
            // Reserves 40 bytes of stack and stores RA and S0–S3 at offsets 16 to 32, so the
            // registers this method reuses can be reloaded at L34.
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 20u, c.S1);
            // S1 holds the entity address from here on, because A0 is overwritten with the first
            // argument of nearly every call below.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 32u, c.RA);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 16u, c.S0);
            // The low two bits of the byte at +72 pass code 10 to func_801C3650, but only while
            // the step at +44 is below 10, so the check is skipped once the step is 10 or higher.
            c.V0 = a.ReadU8(c.S1 + 72u);
            c.V0 = c.V0 & 3u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 10u;
                    // Each call is preceded by a fixed value in RA, which stays in the register
                    // state the callee receives.
                    c.RA = 2149408644u;
                    func_801C3650(c, m);
                }
            }
            // Bit 0x100 of the word at +52 plays sound 1947 and passes code 11, gated on a step
            // below 11. This check runs after the one above, so both can fire in the same call.
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = (uint)(c.V0 < 11u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 1947u;
                    c.RA = 2149408692u;
                    TE4_PlaySfxPositional(c, m);
                    c.A0 = 11u;
                    c.RA = 2149408700u;
                    func_801C3650(c, m);
                }
            }
            // The compare tree that follows is a switch on the step at +44. Step 0 runs L0, 1 L1,
            // 2 L2, 3 L6, 4 L4, 5 the block after this if-else, 6 L11, 7 L8, 8 L18, 9 L25, 10 L31
            // and 255 L33. Any other value goes straight to L34.
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 5u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                        goto L2;
                    }
                    c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                    if (c.V0 != 0u) {
                        // Step 0 falls from L0 into L1, so initialization and the first step-1
                        // check happen in the same call.
                        if (c.V1 == 0u) {
                            c.V0 = 1u;
                            goto L0;
                        }
                        c.V0 = 1u;
                        if (c.V1 != c.V0) {
                            goto L34;
                        }
                        goto L1;
                    }
                    c.V0 = 3u;
                    if (c.V1 == c.V0) {
                        c.V0 = 4u;
                        goto L6;
                    }
                    c.V0 = 4u;
                    if (c.V1 != c.V0) {
                        goto L34;
                    }
                    goto L4;
                }
                c.V0 = 8u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
                    goto L18;
                }
                c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 6u;
                } else {
                    c.V0 = 6u;
                    if (c.V1 == c.V0) {
                        c.V0 = 7u;
                        goto L11;
                    }
                    c.V0 = 7u;
                    if (c.V1 == c.V0) {
                        // V0 must be 1 on arrival, because L8 compares the substep against it; L25
                        // relies on the same preset at the jump further down.
                        c.V0 = 1u;
                        goto L8;
                    }
                    c.V0 = 1u;
                    goto L34;
                }
                c.V0 = 10u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
                    goto L31;
                }
                c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                    goto L25;
                }
                c.V0 = 1u;
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    goto L34;
                }
                goto L33;
                // Step 0 passes the table address base plus 2744 to TE4_InitializeEntity and then
                // continues into step 1 without returning.
                L0: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2744u;
                c.RA = 2149408892u;
                TE4_InitializeEntity(c, m);
                // Step 1 passes base plus 9064 to func_801C2C10 and sends code 2 only when bit 0
                // of the result is set; otherwise nothing changes and the check repeats on the
                // next call.
                L1: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9064u;
                c.RA = 2149408908u;
                func_801C2C10(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    goto L34;
                }
                c.A0 = 2u;
                c.RA = 2149408928u;
                func_801C3650(c, m);
                goto L34;
                // Step 2 dispatches on the substep: 0 animates with base plus 9088 here, 1 goes to
                // L3, and any other value leaves the entity to L34.
                L2: ;
                c.V1 = a.ReadU16(c.S1 + 46u);
                if (c.V1 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    if (c.V1 != c.V0) {
                        goto L34;
                    }
                    goto L3;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9088u;
                c.A1 = c.S1;
                c.RA = 2149408984u;
                TE4_AnimateEntity(c, m);
                c.RA = 2149408992u;
                TE4_GetDistanceToPlayerX(c, m);
                // The distance is compared as signed, so any value below 80, including negatives,
                // reaches L20 and passes code 1 to func_801C3670. For example, 79 passes and 80
                // waits.
                c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
                if (c.V0 != 0u) {
                    goto L20;
                }
                goto L34;
                // Only the table address differs from L23, so both share the tail at L24, which
                // sends code 4 once the animation reports 0.
                L3: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9096u;
                goto L24;
                // Step 4 runs substep 0 here and substep 1 at L5; any other substep does nothing.
                L4: ;
                c.V1 = a.ReadU16(c.S1 + 46u);
                if (c.V1 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    if (c.V1 != c.V0) {
                        goto L34;
                    }
                    goto L5;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9120u;
                c.A1 = c.S1;
                c.RA = 2149409076u;
                TE4_AnimateEntity(c, m);
                if (c.V0 != 0u) {
                    c.A0 = 1u;
                    goto L34;
                }
                // When the animation reports 0, +8 is set to 0 and +12 to −262144 read as signed,
                // and then code 1 goes to func_801C3670.
                c.A0 = 1u;
                c.V0 = 4294705152u;
                a.WriteU32(c.S1 + 8u, 0u);
                a.WriteU32(c.S1 + 12u, c.V0);
                c.RA = 2149409100u;
                func_801C3670(c, m);
                goto L34;
                // Substep 1 adds 8192 to the word at +12 on each call after func_801C2B70.
                // Starting from −262144, it reaches 0 after 32 calls if nothing else writes it.
                L5: ;
                c.RA = 2149409116u;
                func_801C2B70(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9132u;
                c.V0 = a.ReadU32(c.S1 + 12u);
                c.A1 = c.S1;
                c.V0 = c.V0 + 8192u;
                a.WriteU32(c.S1 + 12u, c.V0);
                c.RA = 2149409144u;
                TE4_AnimateEntity(c, m);
                if (c.V0 != 0u) {
                    goto L34;
                }
                c.A0 = 3u;
                c.RA = 2149409160u;
                func_801C3650(c, m);
                // A nonzero byte at +134, which L21 sets and L25 clears, adds a second hand-off
                // with code 9 right after code 3.
                c.V0 = a.ReadU8(c.S1 + 134u);
                if (c.V0 == 0u) {
                    goto L34;
                }
                c.A0 = 9u;
                c.RA = 2149409184u;
                func_801C3650(c, m);
                goto L34;
                // Step 3 animates every call and counts the timer down; the timer is only loaded
                // on the call that still sees substep 0.
                L6: ;
                // Loading 128 also moves the substep to 1, so later calls keep counting down
                // instead of reloading.
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 != 0u) {
                    c.V1 = 128u;
                } else {
                    c.V1 = 128u;
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    a.WriteU16(c.S1 + 128u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9140u;
                c.A1 = c.S1;
                c.RA = 2149409240u;
                TE4_AnimateEntity(c, m);
                // Shifting left by 16 tests only the low halfword of the decremented value,
                // matching the 16-bit field. A stored 1 becomes 0 and fires, while a stored 0
                // wraps to 0xFFFF and waits 65535 more calls.
                c.V0 = a.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    goto L34;
                }
                // The byte at +132 picks code 5 when it is 0 and code 6 otherwise, and is then
                // flipped with XOR 1. When it holds 0 or 1, successive expiries alternate between
                // the two codes.
                c.V0 = a.ReadU8(c.S1 + 132u);
                if (c.V0 == 0u) {
                    c.A0 = 5u;
                } else {
                    c.A0 = 5u;
                    c.A0 = 6u;
                }
                c.RA = 2149409296u;
                func_801C3650(c, m);
                c.V0 = a.ReadU8(c.S1 + 132u);
                c.V0 = c.V0 ^ 1u;
                a.WriteU8(c.S1 + 132u, (byte)c.V0);
                goto L34;
            }
            // Step 5: substep 0 is handled just below, substep 1 at the global check further on,
            // substep 2 at L7, and any other value does nothing.
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L34;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L34;
                    }
                    goto L7;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9176u;
                c.A1 = c.S1;
                c.RA = 2149409392u;
                TE4_AnimateEntity(c, m);
                if (c.V0 != 0u) {
                    goto L34;
                }
                // Once the animation reports 0, sound 1945 plays and the timer gets 48 before L20
                // passes code 1 to func_801C3670. The substep itself is left unchanged here.
                c.A0 = 1945u;
                c.RA = 2149409408u;
                TE4_PlaySfxPositional(c, m);
                c.V0 = 48u;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                goto L20;
            }
            // Substep 1 reads a word outside the entity; only when its low three bits are zero
            // (for example 8, 16 or 24) does a burst of eight children spawn on this call.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14252u);
            c.V0 = c.V0 & 7u;
            if (c.V0 == 0u) {
                // S2 counts attempts, not successes. A failed TE4_AllocEntity, with 0 in V0, still
                // increments it, so the loop ends after exactly eight tries. A0 and A1 pass a
                // range that starts at S3 and ends 6016 bytes later.
                c.S2 = 0u;
                c.S3 = 2148007936u;
                c.S3 = c.S3 - 23544u;
                c.A0 = c.S3;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = c.S3 + 6016u;
                    c.RA = 2149409468u;
                    TE4_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.S2 = c.S2 + 1u;
                    } else {
                        c.S2 = c.S2 + 1u;
                        c.A0 = 74u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149409496u;
                        // Each child is created with 74 in A0 from this entity, and its halfword
                        // at +6 is then lowered by 28; for example, 100 becomes 72.
                        TE4_CreateEntityFromEntity(c, m);
                        c.V0 = a.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 - 28u;
                        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    }
                    c.V0 = (uint)((int)c.S2 < 8 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A0 = c.S3;
                }
                c.A0 = c.S3;
            }
            // The timer set to 48 in substep 0 counts down here; when its low halfword reaches 0,
            // L27 advances the substep to 2.
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto L34;
            }
            goto L27;
            // Substep 2 animates with base plus 9188 and, once that reports 0, sends code 7.
            L7: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9188u;
            c.A1 = c.S1;
            c.RA = 2149409576u;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L34;
            }
            c.A0 = 7u;
            c.RA = 2149409592u;
            func_801C3650(c, m);
            // Writes 2 to the substep, the same value that led here.
            c.V0 = 2u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto L34;
            // Step 7: substeps 0 and 1 animate with base plus 9156, 2 goes to L9, 3 to L10, and
            // any other value does nothing.
            L8: ;
            c.V1 = a.ReadU16(c.S1 + 46u);
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L34;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L9;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L34;
                    }
                    goto L10;
                }
                // Substep 0 zeroes +8 and +12 and moves to substep 1 before animating, so the
                // substep-1 animation also runs in this call.
                c.V0 = a.ReadU16(c.S1 + 46u);
                a.WriteU32(c.S1 + 8u, 0u);
                a.WriteU32(c.S1 + 12u, 0u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9156u;
            c.A1 = c.S1;
            c.RA = 2149409708u;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L34;
            }
            // Code 2 goes to func_801C3670 only on a call where the animation reports 0.
            c.A0 = 2u;
            c.RA = 2149409724u;
            func_801C3670(c, m);
            goto L34;
            // Substep 2 lowers +12 by 6144 each call until func_801C2C10 with base plus 9064 sets
            // bit 0, and then L27 advances to substep 3. Starting from 0, three calls give −18432.
            L9: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9064u;
            c.RA = 2149409748u;
            func_801C2C10(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                goto L27;
            }
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.V0 = c.V0 - 6144u;
            a.WriteU32(c.S1 + 12u, c.V0);
            goto L34;
            // Substep 3 sends code 4 and then code 8 to func_801C3650, in that order, once the
            // animation reports 0.
            L10: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9164u;
            c.A1 = c.S1;
            c.RA = 2149409796u;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L34;
            }
            c.A0 = 4u;
            c.RA = 2149409812u;
            func_801C3650(c, m);
            c.A0 = 8u;
            c.RA = 2149409820u;
            func_801C3650(c, m);
            goto L34;
            // Step 6 jumps through a table indexed by the substep.
            L11: ;
            c.V1 = a.ReadU16(c.S1 + 46u);
            // Substeps 6 and above skip the table, leaving only the tail at L34 to run.
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L34;
            }
            // The substep times 4 indexes a table of 32-bit words; for example, substep 3 reads
            // the word 12 bytes in. The loaded word is matched against the addresses below, each
            // of which maps to a label.
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 8432u);
            uint b = c.V0;
            // The comparisons form a binary search over the sorted addresses, so only a few tests
            // are needed to pick the label.
            if (b <= 2149410240u) {
                if (b <= 2149410004u) {
                    if (b == 2149409872u) {
                        goto L12;
                    }
                    if (b == 2149409888u) {
                        goto L13;
                    }
                    if (b == 2149410004u) {
                        goto L14;
                    }
                } else {
                    if (b == 2149410100u) {
                        goto L15;
                    }
                    if (b == 2149410140u) {
                        goto L16;
                    }
                    if (b == 2149410240u) {
                        goto L17;
                    }
                }
            } else if (b <= 2149412156u) {
                if (b == 2149412060u) {
                    goto L35;
                }
                if (b == 2149412100u) {
                    goto L36;
                }
                if (b == 2149412156u) {
                    goto L37;
                }
            } else if (b <= 2149412292u) {
                if (b == 2149412208u) {
                    goto L38;
                }
                if (b == 2149412292u) {
                    goto L39;
                }
            } else {
                if (b == 2149412452u) {
                    goto L40;
                }
                if (b == 2149412500u) {
                    goto L41;
                }
            }
            // A word matching no label is passed to Dispatcher.Call, and the method returns right
            // after that call.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            // Clears byte +133, which L14 later sets to 1 and L37 reads through the address stored
            // at +156. Then it animates through L19 with base plus 9196.
            L12: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9196u;
            a.WriteU8(c.S1 + 133u, (byte)0);
            goto L19;
            // Makes four attempts to spawn children with 75 in A0. Each child gets the loop index
            // 0–3 at +48, this entity's address at +156, and this entity's +36 plus 1 at its +36.
            L13: ;
            c.S2 = 0u;
            c.S3 = 2148007936u;
            c.S3 = c.S3 - 23544u;
            c.A0 = c.S3;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016u;
                c.RA = 2149409912u;
                TE4_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 75u;
                } else {
                    c.A0 = 75u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149409936u;
                    TE4_CreateEntityFromEntity(c, m);
                    a.WriteU16(c.S0 + 48u, (ushort)c.S2);
                    a.WriteU32(c.S0 + 156u, c.S1);
                    c.V0 = a.ReadU16(c.S1 + 36u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                }
                // The counter advances whether or not the allocation succeeded, so there are
                // always four attempts.
                c.S2 = c.S2 + 1u;
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            // After the burst, sound 1945 plays, the timer gets 128 and the substep advances;
            // execution then falls into L14, so the animation also runs this call.
            c.A0 = 1945u;
            c.RA = 2149409984u;
            TE4_PlaySfxPositional(c, m);
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = 128u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            // Animates with base plus 9204 and counts the timer down, acting only when its low
            // halfword reaches 0.
            L14: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9204u;
            c.A1 = c.S1;
            c.RA = 2149410020u;
            TE4_AnimateEntity(c, m);
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.A0 = 3u;
                goto L34;
            }
            // On expiry the entity sets byte +133 to 1, byte +25 to 3, both +26 and +28 to 256, +8
            // to 0 and +12 to −393216, and then passes code 3 to func_801C3670.
            c.A0 = 3u;
            c.V0 = 1u;
            a.WriteU8(c.S1 + 133u, (byte)c.V0);
            c.V0 = 3u;
            a.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 256u;
            a.WriteU16(c.S1 + 28u, (ushort)c.V0);
            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 4294574080u;
            a.WriteU32(c.S1 + 12u, c.V0);
            a.WriteU32(c.S1 + 8u, 0u);
            c.RA = 2149410092u;
            func_801C3670(c, m);
            goto L34;
            // Advances the substep only on a call where the animation reports 0, and in every case
            // falls into L16.
            L15: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9212u;
            c.A1 = c.S1;
            c.RA = 2149410116u;
            TE4_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            // Runs func_801C2B70 and then damps +12 and shrinks +26 and +28 until the shrink limit
            // is reached.
            L16: ;
            c.RA = 2149410148u;
            func_801C2B70(c, m);
            // Subtracts one eighth of the signed word at +12, rounded toward zero by adding 7 to
            // negative values before the arithmetic shift. For example, −393216 becomes −393216 −
            // (−49152) = −344064, and −7 stays −7.
            c.A0 = a.ReadU32(c.S1 + 12u);
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = c.A0 + 7u;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            // The signed halfword at +26 is tested before shrinking. While it is 225 or more, +26
            // and +28 both take +28's value minus 4, so starting at 256 it takes eight calls
            // (shrinking at 256, 252 … 228) to reach 224.
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 26u);
            c.V0 = c.A0 - c.V0;
            c.V1 = (uint)((int)c.V1 < 225 ? 1 : 0);
            if (c.V1 != 0u) {
                a.WriteU32(c.S1 + 12u, c.V0);
            } else {
                a.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = a.ReadU16(c.S1 + 28u);
                c.V0 = c.V0 - 4u;
                a.WriteU16(c.S1 + 28u, (ushort)c.V0);
                a.WriteU16(c.S1 + 26u, (ushort)c.V0);
                goto L34;
            }
            // Once shrinking has stopped, the step only advances, through L27, when the substep
            // already equals 4.
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 4u;
            if (c.V1 != c.V0) {
                goto L34;
            }
            goto L27;
            // Grows +28 by 8 and copies it to +26, comparing the sign-extended sum with 257. From
            // 224, four calls continue (232, 240, 248, 256), and the fifth reaches 264, clears
            // byte +25 and sends code 7 through L32.
            L17: ;
            c.V0 = a.ReadU16(c.S1 + 28u);
            c.V0 = c.V0 + 8u;
            c.V1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
            a.WriteU16(c.S1 + 28u, (ushort)c.V1);
            if (c.V0 != 0u) {
                a.WriteU16(c.S1 + 26u, (ushort)c.V1);
                goto L34;
            }
            a.WriteU16(c.S1 + 26u, (ushort)c.V1);
            a.WriteU8(c.S1 + 25u, (byte)0);
            goto L32;
            // Step 8: substep 0 animates with base plus 9272 through L19, 1 goes to L21, 2 to L22,
            // 3 to L23, and any other value does nothing.
            L18: ;
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L21;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L34;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L22;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    goto L34;
                }
                goto L23;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9272u;
            // Shared animation tail for L12 and step 8 substep 0, which arrive with A0 already
            // set.
            L19: ;
            c.A1 = c.S1;
            c.RA = 2149410372u;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L34;
            }
            // Passes code 1 to func_801C3670; reached from L19 and from steps 2 and 5.
            L20: ;
            c.A0 = 1u;
            c.RA = 2149410388u;
            func_801C3670(c, m);
            goto L34;
            // Substep 1 loads the timer with 128, sets byte +134 to 1 and advances to substep 2,
            // then falls into L22 in the same call.
            L21: ;
            c.V0 = 128u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = 1u;
            a.WriteU8(c.S1 + 134u, (byte)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            L22: ;
            // Spawns one child when the timer's low two bits are 0, so a count from 128 gives 32
            // attempts (at 128, 124 … 4). The range used here starts at 2148007936 minus 11512
            // rather than minus 23544.
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149410460u;
                TE4_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 76u;
                } else {
                    c.A0 = 76u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149410484u;
                    TE4_CreateEntityFromEntity(c, m);
                    // A successful spawn gets this entity's address at +156 and 1 at +48.
                    c.V0 = 1u;
                    a.WriteU32(c.S0 + 156u, c.S1);
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
            }
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.V1 = 64u;
                goto L34;
            }
            // On expiry the timer is reloaded with 64, and L28 adds 1 to the substep value loaded
            // into V0 here, moving to substep 3.
            c.V1 = 64u;
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            goto L28;
            // Substep 3 animates with base plus 9284 through L24, which sends code 4 once the
            // animation reports 0.
            L23: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9284u;
            L24: ;
            c.A1 = c.S1;
            c.RA = 2149410552u;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L34;
            }
            c.A0 = 4u;
            c.RA = 2149410568u;
            func_801C3650(c, m);
            goto L34;
            // Step 9: substeps 0 and 1 share the animation below, 2 goes to L29, 3 to L30, and any
            // other value does nothing.
            L25: ;
            c.V1 = a.ReadU16(c.S1 + 46u);
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L34;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L29;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L34;
                    }
                    goto L30;
                }
                // Substep 0 clears byte +134, stores the inverse of bit 0 from the Dispatcher.Call
                // result at +20, and advances to substep 1 before animating.
                a.WriteU8(c.S1 + 134u, (byte)0);
                c.RA = 2149410652u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149329708u);
                c.V0 = c.V0 & 1u;
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V1);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9292u;
            c.A1 = c.S1;
            c.RA = 2149410692u;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                c.V0 = 96u;
                goto L34;
            }
            // When the animation reports 0, the timer gets 96 and +8 gets −131072 if +20 is
            // nonzero or 131072 if it is 0, so the two values of +20 give opposite signs. +12 gets
            // −131072 either way.
            c.V0 = 96u;
            c.V1 = a.ReadU16(c.S1 + 20u);
            if (c.V1 == 0u) {
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            } else {
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.V0 = 4294836224u;
                goto L26;
            }
            c.V0 = 131072u;
            L26: ;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.A0 = 1945u;
            c.V0 = 4294836224u;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.RA = 2149410748u;
            TE4_PlaySfxPositional(c, m);
            // L27 reloads the substep before L28 adds 1, while L22 enters at L28 with the substep
            // already in V0.
            L27: ;
            c.V0 = a.ReadU16(c.S1 + 46u);
            L28: ;
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto L34;
            // For timer values of 73 and above (24 calls when starting from 96), +8 and +12 each
            // lose an eighth of themselves, rounded toward zero, after func_801C2B70. For example,
            // 131072 becomes 114688.
            L29: ;
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 128u);
            c.V0 = (uint)((int)c.V0 < 73 ? 1 : 0);
            if (c.V0 == 0u) {
                c.RA = 2149410796u;
                func_801C2B70(c, m);
                c.V1 = a.ReadU32(c.S1 + 8u);
                if ((int)c.V1 >= 0) {
                    c.V0 = c.V1;
                } else {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 7u;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.A0 = a.ReadU32(c.S1 + 12u);
                c.V0 = c.V1 - c.V0;
                a.WriteU32(c.S1 + 8u, c.V0);
                if ((int)c.A0 >= 0) {
                    c.V0 = c.A0;
                } else {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 7u;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.A0 - c.V0;
                a.WriteU32(c.S1 + 12u, c.V0);
            }
            // A child is spawned with 76 whenever the timer's low three bits are zero: from 96
            // that happens at 96, 88 … 8, twelve attempts. Each child gets this entity's address
            // at +156 and its +20 copied to the child's +20.
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 & 7u;
            if (c.V0 == 0u) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 23544u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149410892u;
                TE4_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 76u;
                } else {
                    c.A0 = 76u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149410916u;
                    TE4_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    a.WriteU32(c.S0 + 156u, c.S1);
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }
            }
            // When the timer's low halfword reaches 0, code 3 goes to func_801C3670.
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto L34;
            }
            c.A0 = 3u;
            c.RA = 2149410964u;
            func_801C3670(c, m);
            goto L34;
            // Substep 3 sends code 3 to func_801C3650 once the animation with base plus 9304
            // reports 0.
            L30: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9304u;
            c.A1 = c.S1;
            c.RA = 2149410988u;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L34;
            }
            c.A0 = 3u;
            c.RA = 2149411004u;
            func_801C3650(c, m);
            goto L34;
            // Step 10 runs its setup only on substep 0 and then damps and animates on every call.
            L31: ;
            // The direction is chosen as in step 9, but +8 gets −262144 when +20 is nonzero and
            // 262144 when it is 0; +12 gets −131072.
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u) {
                c.RA = 2149411036u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149329708u);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = 4294705152u;
                } else {
                    c.V0 = 4294705152u;
                    c.V0 = 262144u;
                }
                a.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = 4294836224u;
                a.WriteU32(c.S1 + 12u, c.V0);
                // Makes eight attempts to spawn children with 77 from the range at minus 11512.
                // Bit 0 of Random_te4 sets each child's +36 to one above or one below this
                // entity's +36.
                c.S2 = 0u;
                c.S3 = 2148007936u;
                c.S3 = c.S3 - 11512u;
                c.A0 = c.S3;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = c.S3 + 6016u;
                    c.RA = 2149411104u;
                    TE4_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 77u;
                    } else {
                        c.A0 = 77u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149411128u;
                        TE4_CreateEntityFromEntity(c, m);
                        c.RA = 2149411136u;
                        Random_te4(c, m);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.S1 + 36u);
                            c.V0 = c.V0 + 1u;
                        } else {
                            c.V0 = a.ReadU16(c.S1 + 36u);
                            c.V0 = c.V0 - 1u;
                        }
                        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    }
                    c.S2 = c.S2 + 1u;
                    c.V0 = (uint)((int)c.S2 < 8 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A0 = c.S3;
                }
                c.A0 = c.S3;
                // Sound 1946 plays and the substep becomes 1, so this setup runs only once per
                // entry to the step.
                c.A0 = 1946u;
                c.RA = 2149411200u;
                TE4_PlaySfxPositional(c, m);
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            // On every call, +8 and +12 lose one sixteenth of themselves, rounded toward zero with
            // a bias of 15 for negatives. For example, 262144 becomes 245760 and −131072 becomes
            // −122880.
            c.RA = 2149411224u;
            func_801C2B70(c, m);
            c.V1 = a.ReadU32(c.S1 + 8u);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.A0 = a.ReadU32(c.S1 + 12u);
            c.V0 = c.V1 - c.V0;
            a.WriteU32(c.S1 + 8u, c.V0);
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = c.A0 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.A0 - c.V0;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9328u;
            c.A1 = c.S1;
            c.RA = 2149411300u;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L34;
            }
            // Sends code 7; reached from L17 and from step 10 once its animation reports 0.
            L32: ;
            c.A0 = 7u;
            c.RA = 2149411316u;
            func_801C3650(c, m);
            goto L34;
            // Step 255 prints the signed halfword at +86 with FntPrint, using the format at the
            // address in A0, and then adjusts +86 from two bits of a global halfword.
            L33: ;
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 86u);
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 8448u;
            c.RA = 2149411344u;
            SoTN_main.FntPrint(c, m);
            // Bit 0x80 raises +86 by 1 only on the first call that sees the bit set. The halfword
            // at +48 acts as a latch that stays set while the bit is on and is cleared when it
            // goes off.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 28488u);
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 48u);
                if (c.V0 != 0u) {
                    goto L34;
                }
                c.V0 = a.ReadU16(c.S1 + 86u);
                c.V1 = a.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                a.WriteU16(c.S1 + 48u, (ushort)c.V1);
            } else {
                a.WriteU16(c.S1 + 48u, (ushort)0);
            }
            // Bit 0x20 lowers +86 the same way, reusing the substep field at +46 as its latch.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 28488u);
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
                a.WriteU16(c.S1 + 46u, (ushort)0);
            }
            // Shared tail: the signed halfword at +86 indexes a byte table at base plus 9404, and
            // that byte times 4 selects a 4-byte record at base plus 9344. For example, a byte of
            // 3 selects the record 12 bytes in.
            L34: ;
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 9404u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 9344u;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            // The first two record bytes are sign-extended into the halfwords at +16 and +18, so
            // 0xFF stores −1; the last two bytes are copied unchanged into the bytes at +70 and
            // +71.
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
            a.WriteU8(c.S1 + 71u, (byte)c.V0);
            // Reloads RA and S0–S3 from the slots filled at entry and releases the 40-byte frame.
            c.RA = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
            return;
            // Reached only from the jump table. Initializes with base plus 2768, sets byte +25 to
            // 3, clears +26 and +28, sets byte +24 to 48, and falls into L36.
            L35: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2768u;
            c.RA = 2149412076u;
            TE4_InitializeEntity(c, m);
            c.V0 = 3u;
            a.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 48u;
            a.WriteU16(c.S1 + 28u, (ushort)0);
            a.WriteU16(c.S1 + 26u, (ushort)0);
            a.WriteU8(c.S1 + 24u, (byte)c.V0);
            // Grows +28 by 6 and copies it to +26; once the sign-extended sum is 161 or more, the
            // step at +44 advances. From 0 that takes 27 calls, reaching 162.
            L36: ;
            c.V0 = a.ReadU16(c.S1 + 28u);
            c.V0 = c.V0 + 6u;
            c.V1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 161 ? 1 : 0);
            a.WriteU16(c.S1 + 28u, (ushort)c.V1);
            if (c.V0 != 0u) {
                a.WriteU16(c.S1 + 26u, (ushort)c.V1);
            } else {
                a.WriteU16(c.S1 + 26u, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
            // Animates with base plus 9228 and then reads byte +133 of the entity whose address is
            // stored at +156. Only when that byte is nonzero does +44 advance by one through L42;
            // otherwise the method exits through L43.
            L37: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9228u;
            c.A1 = c.S1;
            c.RA = 2149412172u;
            TE4_AnimateEntity(c, m);
            c.V0 = a.ReadU32(c.S1 + 156u);
            c.V0 = a.ReadU8(c.V0 + 133u);
            if (c.V0 == 0u) {
                goto L43;
            }
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L42;
            // Builds a heading from +48 as (index << 9) + 256, sign-extended to 16 bits, so
            // indices 0–3 give 256, 768, 1280 and 1792. The rcos and rsin of that heading, each
            // shifted left by 6, become +8 and +12; the heading is kept at +160.
            L38: ;
            c.S0 = a.ReadU16(c.S1 + 48u);
            c.S0 = c.S0 << 9;
            c.S0 = c.S0 + 256u;
            c.S2 = c.S0;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149412244u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 6;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149412260u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 6;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V1 = 128u;
            a.WriteU16(c.S1 + 160u, (ushort)c.S2);
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            // Passes 24, the heading at +160 and the angle from TE4_GetAngleBetweenEntities (this
            // entity and the fixed address in A1) to TE4_GetNormalizedAngle. The result is then
            // turned into +8 and +12 as in L38 and stored back at +160.
            L39: ;
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 11912u;
            c.A0 = c.S1;
            c.RA = 2149412308u;
            TE4_GetAngleBetweenEntities(c, m);
            c.A0 = 24u;
            c.V0 = c.V0 << 16;
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 160u);
            c.A2 = (uint)((int)c.V0 >> 16);
            c.RA = 2149412328u;
            TE4_GetNormalizedAngle(c, m);
            c.S0 = c.V0;
            c.S2 = c.S0;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149412352u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 6;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149412368u;
            SoTN_main.rsin(c, m);
            // Bit 0x80 of byte +72 sets the timer to 16 and +44 to 6. The decrement below runs on
            // the new timer in the same call, leaving 15.
            c.V1 = a.ReadU8(c.S1 + 72u);
            c.V0 = c.V0 << 6;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V1 = c.V1 & 128u;
            if (c.V1 == 0u) {
                a.WriteU16(c.S1 + 160u, (ushort)c.S2);
            } else {
                a.WriteU16(c.S1 + 160u, (ushort)c.S2);
                c.V0 = 16u;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.V0 = 6u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
            // When the timer's low halfword reaches 0, +44 advances and execution falls into L40.
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
            // Sets bit 31 of the word at +52 before animating, then calls func_801C2B70 and exits
            // through L43.
            L40: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9228u;
            c.A1 = c.S1;
            c.V0 = a.ReadU32(c.A1 + 52u);
            c.V1 = 2147483648u;
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.A1 + 52u, c.V0);
            c.RA = 2149412484u;
            TE4_AnimateEntity(c, m);
            c.RA = 2149412492u;
            func_801C2B70(c, m);
            goto L43;
            // Copies the halfwords at +2 and +6 of the entity at the fixed address that L39 passes
            // in A1 into this entity's +2 and +6, and sets +44 back to 5 once the timer's low
            // halfword reaches 0.
            L41: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9228u;
            c.A1 = c.S1;
            c.RA = 2149412516u;
            TE4_AnimateEntity(c, m);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 11914u);
            a.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 11918u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                a.WriteU16(c.S1 + 6u, (ushort)c.V1);
                goto L43;
            }
            a.WriteU16(c.S1 + 6u, (ushort)c.V1);
            c.V0 = 5u;
            // Common store of the new step value from L37 and L41.
            L42: ;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            // Exit path for the jump-table targets L35 to L41.
            L43: ;
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
