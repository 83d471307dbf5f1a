using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
#if false // Left out of the build (see README): needs TE4_CreateEntityFromCurrentEntity, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD4C0(CpuContext c, IMemory m) {
            // The cast needs the concrete PSMemory; any other IMemory throws InvalidCastException.
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 40u;
            a.WriteU32((c.SP + 20u), c.S1);
            // S1 keeps the entity pointer across every call below, since A0 is reused for each
            // callee's argument.
            c.S1 = (uint)(int)c.A0;
            a.WriteU32((c.SP + 32u), c.RA);
            a.WriteU32((c.SP + 28u), c.S3);
            a.WriteU32((c.SP + 24u), c.S2);
            a.WriteU32((c.SP + 16u), c.S0);
            c.A1 = a.ReadU16((c.S1 + 44u));
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 8916u;
            c.RA = 2149373168u;
            SoTN_main.FntPrint(c, m);
            c.A1 = a.ReadU16((c.S1 + 46u));
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 8900u;
            c.RA = 2149373188u;
            SoTN_main.FntPrint(c, m);
            c.A1 = (uint)(short)a.ReadU16((c.S1 + 130u));
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 8884u;
            c.RA = 2149373208u;
            SoTN_main.FntPrint(c, m);
            c.V0 = a.ReadU32((c.S1 + 52u));
            c.V0 = c.V0 & 256u;
            // When bit 0x100 of the word at +52 is set and the step is not already 6, sound 1962
            // plays, the halfword at +60 is cleared and step 6 begins. Once in step 6, this adds
            // nothing more.
            if (c.V0 == 0u) {
                c.V0 = 6u;
            } else {
                c.V0 = 6u;
                c.V1 = a.ReadU16((c.S1 + 44u));
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L0;
                }
                c.V0 = 3u;
                c.A0 = 1962u;
                c.RA = 2149373252u;
                TE4_PlaySfxPositional(c, m);
                a.WriteU16((c.S1 + 60u), (ushort)0u);
                c.A0 = 6u;
                c.RA = 2149373264u;
                func_801C3650(c, m);
            }
            // Re-read +44 so that a step func_801C3650 just stored is dispatched in this same
            // call.
            c.V1 = a.ReadU16((c.S1 + 44u));
            c.V0 = 3u;
            L0: ;
            // Dispatch on the step at +44. Steps 0 and 1 share a path, 2 waits for the player, 3
            // and 4 move, 5 plays an animation back to 3, 6 bursts and 255 is the debug stepper.
            // Any other value only restores registers.
            if (c.V1 == c.V0) {
                c.V0 = c.V1 < 4 ? 1u : 0u;
            } else {
                c.V0 = c.V1 < 4 ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    if (c.V1 == c.V0) {
                        c.V0 = c.V1 < 2 ? 1u : 0u;
                        goto L2;
                    }
                    c.V0 = c.V1 < 2 ? 1u : 0u;
                    if (c.V0 == 0u) {
                        goto L3;
                    }
                    if (c.V1 != 0u) {
                        goto L18;
                    }
                    goto L1;
                }
                c.V0 = 5u;
                if (c.V1 == c.V0) {
                    c.V0 = c.V1 < 5 ? 1u : 0u;
                    goto L13;
                }
                c.V0 = c.V1 < 5 ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = 6u;
                    goto L6;
                }
                c.V0 = 6u;
                if (c.V1 == c.V0) {
                    c.V0 = 255u;
                    goto L15;
                }
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    goto L18;
                }
                goto L17;
                // Step 0 runs once and then falls into the step 1 check in the same call.
                L1: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2492u;
                c.RA = 2149373380u;
                TE4_InitializeEntity(c, m);
                c.A0 = 42u;
                c.A1 = c.S1 + 188u;
                c.RA = 2149373392u;
                TE4_CreateEntityFromCurrentEntity(c, m);
                L2: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7240u;
                c.RA = 2149373408u;
                func_801C2C10(c, m);
                // Only bit 0 of func_801C2C10's result moves the entity to step 2.
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    goto L18;
                }
                c.A0 = 2u;
                c.RA = 2149373428u;
                func_801C3650(c, m);
                goto L18;
                L3: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7352u;
                c.A1 = c.S1;
                c.RA = 2149373452u;
                TE4_AnimateEntity(c, m);
                c.RA = 2149373460u;
                // Only bit 0 of the dispatched result is kept at +20. Later, +20 is compared with
                // +132 to pick the velocity sign and with the global halfword to run the timers.
                Dispatcher.Call(c, m, 2149329708u);
                c.V0 = c.V0 & 1u;
                a.WriteU16((c.S1 + 20u), (ushort)c.V0);
                c.RA = 2149373472u;
                // A player within 96 starts step 3.
                TE4_GetDistanceToPlayerX(c, m);
                c.V0 = (int)c.V0 < 96 ? 1u : 0u;
                if (c.V0 != 0u) {
                    goto L14;
                }
                goto L18;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7264u;
            c.A1 = c.S1;
            c.RA = 2149373508u;
            TE4_AnimateEntity(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7256u;
            c.RA = 2149373524u;
            TE4_UnkCollisionFunc2(c, m);
            c.V0 = c.V0 & 96u;
            // Bits 0x20 or 0x40 of the collision result undo a horizontal step. +8 is subtracted
            // from +0 before +8 is recomputed below, so the velocity removed is the one from the
            // previous call.
            if (c.V0 != 0u) {
                c.V0 = a.ReadU32(c.S1);
                c.V1 = a.ReadU32((c.S1 + 8u));
                c.V0 = c.V0 - c.V1;
                a.WriteU32(c.S1, c.V0);
            }
            c.V1 = a.ReadU16((c.S1 + 20u));
            c.V0 = a.ReadU8((c.S1 + 132u));
            // Equal +20 and +132 give a velocity of 0xC000 (49152). Different values give
            // 0xFFFF4000, which is -49152.
            if (c.V1 == c.V0) {
                c.V0 = 4294901760u;
            } else {
                c.V0 = 4294901760u;
                c.V0 = c.V0 | 16384u;
                goto L4;
            }
            c.V0 = 49152u;
            L4: ;
            a.WriteU32((c.S1 + 8u), c.V0);
            c.V0 = a.ReadU8((c.S1 + 132u));
            if (c.V0 != 0u) {
                c.V1 = a.ReadU32((c.S1 + 8u));
                // Signed divide by 4 rounding toward zero through the +3 bias, so three quarters
                // of the velocity is kept. 0xC000 becomes 0x9000, -0xC000 becomes -0x9000, and -7
                // becomes -7 - (-1) = -6 rather than -5.
                if ((int)c.V1 >= 0) {
                    c.V0 = c.V1;
                } else {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.V1 - c.V0;
                a.WriteU32((c.S1 + 8u), c.V0);
            }
            c.V1 = a.ReadU16((c.S1 + 46u));
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = c.V1 < 2 ? 1u : 0u;
            } else {
                c.V0 = c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L12;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L12;
                    }
                    goto L5;
                }
                // Substep 0 runs once. It sets +132, starts the +130 timer at 96 and falls into
                // substep 1 in the same call.
                c.RA = 2149373708u;
                Dispatcher.Call(c, m, 2149329708u);
                c.V0 = c.V0 & 1u;
                a.WriteU16((c.S1 + 20u), (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU8((c.S1 + 132u), (byte)c.V0);
                c.V0 = a.ReadU16((c.S1 + 46u));
                c.V1 = 96u;
                a.WriteU16((c.S1 + 130u), (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16((c.S1 + 46u), (ushort)c.V0);
            }
            c.RA = 2149373752u;
            Dispatcher.Call(c, m, 2149329708u);
            c.V0 = c.V0 & 1u;
            a.WriteU16((c.S1 + 20u), (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 11932u);
            // The +130 timer counts down only while the global halfword differs from +20.
            c.V0 = a.ReadU16((c.S1 + 20u));
            if (c.V1 != c.V0) {
                c.V0 = a.ReadU16((c.S1 + 130u));
                c.V0 = c.V0 - 1u;
                a.WriteU16((c.S1 + 130u), (ushort)c.V0);
            }
            c.RA = 2149373808u;
            TE4_GetDistanceToPlayerX(c, m);
            // At a distance of 97 or more, while the global halfword equals +20, step 4 starts.
            c.V0 = (int)c.V0 < 97 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 11932u);
                c.V0 = a.ReadU16((c.S1 + 20u));
                if (c.V1 == c.V0) {
                    c.A0 = 4u;
                    goto L11;
                }
                c.A0 = 4u;
            }
            // +130 is read signed. Substep 2 starts on the call that brings it to exactly 0.
            c.V0 = (uint)(short)a.ReadU16((c.S1 + 130u));
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16((c.S1 + 46u));
                c.V0 = c.V0 + 1u;
                a.WriteU16((c.S1 + 46u), (ushort)c.V0);
            }
            c.RA = 2149373884u;
            TE4_GetDistanceToPlayerX(c, m);
            // Within 40 goes to step 5 through L10.
            c.V0 = (int)c.V0 < 40 ? 1u : 0u;
            goto L10;
            L5: ;
            c.RA = 2149373900u;
            Dispatcher.Call(c, m, 2149329708u);
            c.V0 = c.V0 & 1u;
            // Substep 2 stores the opposite of bit 0 and clears +132. It returns to step 2 only at
            // a distance of 161 or more.
            c.V0 = c.V0 ^ 1u;
            a.WriteU16((c.S1 + 20u), (ushort)c.V0);
            a.WriteU8((c.S1 + 132u), (byte)0u);
            c.RA = 2149373920u;
            TE4_GetDistanceToPlayerX(c, m);
            c.V0 = (int)c.V0 < 161 ? 1u : 0u;
            if (c.V0 != 0u) {
                c.A0 = 2u;
                goto L12;
            }
            c.A0 = 2u;
            goto L11;
            L6: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7264u;
            c.A1 = c.S1;
            c.RA = 2149373956u;
            TE4_AnimateEntity(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7256u;
            c.RA = 2149373972u;
            TE4_UnkCollisionFunc2(c, m);
            c.V0 = c.V0 & 96u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU32(c.S1);
                c.V1 = a.ReadU32((c.S1 + 8u));
                c.V0 = c.V0 - c.V1;
                a.WriteU32(c.S1, c.V0);
            }
            c.RA = 2149374012u;
            Dispatcher.Call(c, m, 2149329708u);
            c.V0 = c.V0 & 1u;
            a.WriteU16((c.S1 + 20u), (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 11932u);
            c.V0 = a.ReadU16((c.S1 + 20u));
            // While the global halfword equals +20, the +130 timer is reset to 32 and +132 is
            // cleared. Otherwise the timer counts down with +132 set, and reaching 0 returns to
            // step 3.
            if (c.V1 == c.V0) {
                c.V0 = 32u;
            } else {
                c.V0 = 32u;
                c.V0 = a.ReadU16((c.S1 + 130u));
                c.V0 = c.V0 - 1u;
                a.WriteU16((c.S1 + 130u), (ushort)c.V0);
                c.V1 = (uint)(short)a.ReadU16((c.S1 + 130u));
                c.V0 = 1u;
                if (c.V1 != 0u) {
                    a.WriteU8((c.S1 + 132u), (byte)c.V0);
                    goto L7;
                }
                a.WriteU8((c.S1 + 132u), (byte)c.V0);
                goto L14;
            }
            a.WriteU16((c.S1 + 130u), (ushort)c.V0);
            a.WriteU8((c.S1 + 132u), (byte)0u);
            L7: ;
            c.V1 = a.ReadU16((c.S1 + 20u));
            c.V0 = a.ReadU8((c.S1 + 132u));
            if (c.V1 == c.V0) {
                c.V0 = 4294901760u;
            } else {
                c.V0 = 4294901760u;
                c.V0 = c.V0 | 16384u;
                goto L8;
            }
            c.V0 = 49152u;
            L8: ;
            a.WriteU32((c.S1 + 8u), c.V0);
            c.V0 = a.ReadU8((c.S1 + 132u));
            if (c.V0 != 0u) {
                c.V1 = a.ReadU32((c.S1 + 8u));
                if ((int)c.V1 >= 0) {
                    c.V0 = c.V1;
                } else {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.V1 - c.V0;
                a.WriteU32((c.S1 + 8u), c.V0);
            }
            c.V1 = a.ReadU16((c.S1 + 46u));
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = c.V1 < 2 ? 1u : 0u;
            } else {
                c.V0 = c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L12;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L12;
                    }
                    goto L9;
                }
                // Substep 0 of step 4 starts the +128 countdown at 48 and falls into substep 1.
                c.RA = 2149374244u;
                Dispatcher.Call(c, m, 2149329708u);
                c.V0 = c.V0 & 1u;
                a.WriteU16((c.S1 + 20u), (ushort)c.V0);
                c.V0 = a.ReadU16((c.S1 + 46u));
                c.V1 = 48u;
                a.WriteU16((c.S1 + 128u), (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16((c.S1 + 46u), (ushort)c.V0);
            }
            c.V0 = a.ReadU32((c.S1 + 8u));
            c.A0 = 2147745792u;
            c.A0 = a.ReadU32(c.A0 - 14252u);
            // Adding the sign bit before the shift halves toward zero, and the larger half is
            // kept. 0x9000 becomes 0x4800, 0xC000 becomes 0x6000, and -5 becomes -5 - (-2) = -3.
            c.V1 = c.V0 >> 31;
            c.V1 = c.V0 + c.V1;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = c.V0 - c.V1;
            // +82 advances only on calls where bit 0 of the global word is set.
            c.A0 = c.A0 & 1u;
            if (c.A0 == 0u) {
                a.WriteU32((c.S1 + 8u), c.V0);
            } else {
                a.WriteU32((c.S1 + 8u), c.V0);
                c.V0 = a.ReadU16((c.S1 + 82u));
                c.V0 = c.V0 + 1u;
                a.WriteU16((c.S1 + 82u), (ushort)c.V0);
            }
            c.V0 = a.ReadU16((c.S1 + 128u));
            c.V0 = c.V0 - 1u;
            a.WriteU16((c.S1 + 128u), (ushort)c.V0);
            // Shifting left by 16 tests only the halfword just stored. If +128 was already 0 it
            // wraps to 0xFFFF and the substep does not advance. Starting from 48, it advances on
            // the 48th call.
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16((c.S1 + 46u));
                c.V0 = c.V0 + 1u;
                a.WriteU16((c.S1 + 46u), (ushort)c.V0);
            }
            L9: ;
            c.RA = 2149374380u;
            TE4_GetDistanceToPlayerX(c, m);
            // Within 64 enters step 5.
            c.V0 = (int)c.V0 < 64 ? 1u : 0u;
            L10: ;
            if (c.V0 == 0u) {
                c.A0 = 5u;
                goto L12;
            }
            c.A0 = 5u;
            L11: ;
            c.RA = 2149374400u;
            func_801C3650(c, m);
            L12: ;
            // Steps 3 and 4 reach this point. Either low bit of +72 calls func_801C3650 with 5
            // after any earlier call made in this pass, so 5 is the last request.
            c.V0 = a.ReadU8((c.S1 + 72u));
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u) {
                goto L18;
            }
            c.RA = 2149374428u;
            Dispatcher.Call(c, m, 2149329708u);
            c.V0 = c.V0 & 1u;
            a.WriteU16((c.S1 + 20u), (ushort)c.V0);
            c.A0 = 5u;
            c.RA = 2149374444u;
            func_801C3650(c, m);
            goto L18;
            L13: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7280u;
            c.A1 = c.S1;
            c.RA = 2149374468u;
            TE4_AnimateEntity(c, m);
            // A nonzero result keeps step 5; zero returns to step 3.
            if (c.V0 != 0u) {
                goto L18;
            }
            L14: ;
            c.A0 = 3u;
            c.RA = 2149374484u;
            func_801C3650(c, m);
            goto L18;
            L15: ;
            c.V1 = a.ReadU16((c.S1 + 46u));
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.S2 = 0u;
                    goto L16;
                }
                c.S2 = 0u;
                goto L18;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14252u);
            c.V0 = c.V0 & 3u;
            // A fragment is attempted only when the low two bits of the global word are zero, one
            // value in four.
            if (c.V0 == 0u) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149374564u;
                TE4_AllocEntity(c, m);
                // Allocation can return 0. In that case this spawn is skipped and nothing else
                // changes.
                c.S0 = (uint)(int)c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 6u;
                } else {
                    c.A0 = 6u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149374588u;
                    TE4_CreateEntityFromEntity(c, m);
                    c.RA = 2149374596u;
                    Random_te4(c, m);
                    c.V1 = a.ReadU16((c.S0 + 2u));
                    // Moves the child's halfword at +2 by 32 - (random & 47), which ranges from
                    // -15 to +32.
                    c.V0 = c.V0 & 47u;
                    c.V1 = c.V1 + 32u;
                    c.V1 = c.V1 - c.V0;
                    a.WriteU16((c.S0 + 2u), (ushort)c.V1);
                    c.RA = 2149374620u;
                    Random_te4(c, m);
                    // Moves +6 by 32 - (random & 63), which ranges from -31 to +32.
                    c.V1 = a.ReadU16((c.S0 + 6u));
                    c.V0 = c.V0 & 63u;
                    c.V1 = c.V1 + 32u;
                    c.V1 = c.V1 - c.V0;
                    a.WriteU16((c.S0 + 6u), (ushort)c.V1);
                }
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7328u;
            c.A1 = c.S1;
            c.RA = 2149374656u;
            TE4_AnimateEntity(c, m);
            // Substep 1 starts once this animation returns 0.
            if (c.V0 != 0u) {
                goto L18;
            }
            c.V0 = a.ReadU16((c.S1 + 46u));
            c.V0 = c.V0 + 1u;
            a.WriteU16((c.S1 + 46u), (ushort)c.V0);
            goto L18;
            L16: ;
            c.S3 = 2148007936u;
            c.S3 = c.S3 - 11512u;
            c.A0 = c.S3;
            // Exactly six type 43 children are attempted, with index 0 to 5 stored at +48. A
            // failed allocation still uses up its index, so indices can have gaps.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016u;
                c.RA = 2149374704u;
                TE4_AllocEntity(c, m);
                c.S0 = (uint)(int)c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 43u;
                } else {
                    c.A0 = 43u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149374728u;
                    TE4_CreateEntityFromEntity(c, m);
                    a.WriteU16((c.S0 + 48u), (ushort)c.S2);
                    c.V0 = a.ReadU16((c.S1 + 20u));
                    a.WriteU16((c.S0 + 20u), (ushort)c.V0);
                }
                c.S2 = c.S2 + 1u;
                c.V0 = (int)c.S2 < 6 ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            // The entity is destroyed only after the loop, so every child copies +20 from it while
            // it is still live.
            c.A0 = c.S1;
            c.RA = 2149374768u;
            TE4_DestroyEntity(c, m);
            goto L18;
            // Step 255 prints +86 and lets two bits of a global halfword change it: bit 0x80 adds
            // 1 and bit 0x20 subtracts 1.
            L17: ;
            c.A1 = (uint)(short)a.ReadU16((c.S1 + 86u));
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 8868u;
            c.RA = 2149374796u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 28488u);
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u) {
                // Here +48 and +46 act as latches. A held bit changes +86 once, and its latch
                // clears only when the bit is released.
                c.V0 = a.ReadU16((c.S1 + 48u));
                if (c.V0 != 0u) {
                    goto L18;
                }
                c.V0 = a.ReadU16((c.S1 + 86u));
                c.V1 = a.ReadU16((c.S1 + 48u));
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16((c.S1 + 86u), (ushort)c.V0);
                a.WriteU16((c.S1 + 48u), (ushort)c.V1);
            } else {
                a.WriteU16((c.S1 + 48u), (ushort)0u);
            }
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 28488u);
            c.V0 = c.V0 & 32u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16((c.S1 + 46u));
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16((c.S1 + 86u));
                    c.V1 = a.ReadU16((c.S1 + 46u));
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 | 1u;
                    a.WriteU16((c.S1 + 86u), (ushort)c.V0);
                    a.WriteU16((c.S1 + 46u), (ushort)c.V1);
                }
            } else {
                a.WriteU16((c.S1 + 46u), (ushort)0u);
            }
            L18: ;
            c.RA = a.ReadU32((c.SP + 32u));
            c.S3 = a.ReadU32((c.SP + 28u));
            c.S2 = a.ReadU32((c.SP + 24u));
            c.S1 = a.ReadU32((c.SP + 20u));
            c.S0 = a.ReadU32((c.SP + 16u));
            c.SP = c.SP + 40u;
        }
#endif
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDBFC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 24u;
            a.WriteU32((c.SP + 16u), c.S0);
            c.S0 = (uint)(int)c.A0;
            a.WriteU32((c.SP + 20u), c.RA);
            c.V1 = a.ReadU16((c.S0 + 44u));
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2504u;
            c.RA = 2149375036u;
            TE4_InitializeEntity(c, m);
            L0: ;
            // Every negative offset here reads the entity 188 bytes below this one: -188 is its
            // +0, -184 its +4, -168 its +20, -102 its +86 and -150 its +38. func_801CD4C0 creates
            // its entity 42 at exactly its own address + 188.
            c.V1 = a.ReadU16((c.S0 - 168u));
            c.V0 = (uint)(short)a.ReadU16((c.S0 - 102u));
            c.A0 = a.ReadU32((c.S0 - 188u));
            c.A1 = a.ReadU32((c.S0 - 184u));
            a.WriteU16((c.S0 + 20u), (ushort)c.V1);
            a.WriteU32(c.S0, c.A0);
            a.WriteU32((c.S0 + 4u), c.A1);
            // The signed +86 of that entity picks a byte r from the table at 7420, and r picks the
            // 4-byte record at 7388 + 4r.
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 7420u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 7388u;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            // The first two record bytes are sign-extended, so 0xF0 is stored as -16 in the
            // halfword, not 240.
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16((c.S0 + 16u), (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16((c.S0 + 18u), (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            a.WriteU8((c.S0 + 70u), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1 + 1u));
            // This entity stays alive only while the halfword at -150 is 41; any other value
            // destroys it after this call's copy.
            c.V1 = a.ReadU16((c.S0 - 150u));
            a.WriteU8((c.S0 + 71u), (byte)c.V0);
            c.V0 = 41u;
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 2149375176u;
                TE4_DestroyEntity(c, m);
            }
            L1: ;
            c.RA = a.ReadU32((c.SP + 20u));
            c.S0 = a.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDCDC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 24u;
            a.WriteU32((c.SP + 16u), c.S0);
            c.S0 = (uint)(int)c.A0;
            a.WriteU32((c.SP + 20u), c.RA);
            c.V1 = a.ReadU16((c.S0 + 46u));
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2516u;
            c.RA = 2149375260u;
            TE4_InitializeEntity(c, m);
            // +86 is the +48 index plus 28; for example, index 5 gives 33.
            c.V0 = a.ReadU16((c.S0 + 48u));
            c.V0 = c.V0 + 28u;
            a.WriteU16((c.S0 + 86u), (ushort)c.V0);
            L0: ;
            c.RA = 2149375284u;
            func_801C2B70(c, m);
            // +12 advances by +156 before +156 gains the table entry, so each entry first moves
            // +12 on the next call.
            c.V0 = a.ReadU32((c.S0 + 12u));
            c.A0 = a.ReadU32((c.S0 + 156u));
            c.V1 = a.ReadU16((c.S0 + 48u));
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 2;
            a.WriteU32((c.S0 + 12u), c.V0);
            c.V0 = a.ReadU32((c.S0 + 156u));
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            // The +48 index selects the 4-byte entry at 7364 + 4 × index. Values of +46 other than
            // 0 and 1 do nothing.
            c.V1 = a.ReadU32(c.At + 7364u);
            c.V0 = c.V0 + c.V1;
            a.WriteU32((c.S0 + 156u), c.V0);
            L1: ;
            c.RA = a.ReadU32((c.SP + 20u));
            c.S0 = a.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_ApproachTarget(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 16u;
            // A0 points at a signed halfword, A1 is the target and A2 is the step. All comparisons
            // use A1 and A2 cut to 16 signed bits.
            c.A3 = (uint)(short)a.ReadU16(c.A0);
            c.T1 = (uint)(int)c.A1;
            c.A1 = (uint)(int)c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = (uint)(int)c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.A3 - c.A1;
            if ((int)c.V1 < 0) {
                c.V1 = 0u - c.V1;
            }
            // When the distance is below the step, the value snaps to the target and 1 is
            // returned. Otherwise it moves one step and 0 is returned. For example, with value 10,
            // target 3 and step 4, the first call gives 6 and returns 0, and the next gives 3 and
            // returns 1.
            c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V1 == 0u) {
                c.T0 = (uint)(int)c.A3;
            } else {
                c.T0 = (uint)(int)c.A3;
                a.WriteU16(c.A0, (ushort)c.T1);
                c.V0 = 1u;
                goto L0;
            }
            c.V0 = (int)c.A1 < (int)c.A3 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = (uint)(int)c.T0 - (uint)(int)c.A2;
            } else {
                c.V0 = (uint)(int)c.T0 - (uint)(int)c.A2;
                a.WriteU16(c.A0, (ushort)c.V0);
            }
            // A step of 0 never snaps and never moves the value.
            c.V0 = (uint)(short)a.ReadU16(c.A0);
            c.V1 = (uint)(int)c.V0;
            c.V0 = (int)c.V0 < (int)c.A1 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = (uint)(int)c.A2 + (uint)(int)c.V1;
            } else {
                c.V0 = (uint)(int)c.A2 + (uint)(int)c.V1;
                a.WriteU16(c.A0, (ushort)c.V0);
            }
            c.V0 = 0u;
            L0: ;
            c.SP = c.SP + 16u;
        }
    }
}
