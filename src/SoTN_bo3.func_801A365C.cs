/*
 * Two update routines drive an entity record, passed in A0, through a step machine. The halfword
 * at +0x2C picks the step and the halfword at +0x2E a substep within it, and most paths animate
 * the entity through BO3_AnimateEntity with an address chosen by the step. Both routines test bits
 * of the shared flag word at 0x80180D48 to decide when to advance or to call DestroyEntity_bo3,
 * and the first uses +0x80 as a countdown. The first routine reaches its steps through jump tables
 * read from memory, can spawn child entities through BO3_AllocEntity and the routine at
 * 0x801A8DF0, and shrinks +0x1A/+0x1C from 0x100 to 0x80. The second places its entity from a
 * 12-byte-per-entry table chosen by +0x30 and shares the same shrink logic.
 */
using Recompiled;
using System;

namespace Recompiled {
    public static partial class SoTN_bo3 {
        /// <summary>
        /// Updates the entity whose address arrives in A0 and stays in S1 for the whole call. S0 to
        /// S3 and RA are saved in a 0x28-byte stack frame because the helper calls below overwrite
        /// them, and paths that reach L_Exit restore them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A365C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 0x28u;
            mem.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x20u, c.RA);
            mem.WriteU32(c.SP + 0x1Cu, c.S3);
            mem.WriteU32(c.SP + 0x18u, c.S2);
            mem.WriteU32(c.SP + 0x10u, c.S0);
            // Bit 0x100 of the word at +0x34 forces step 6. When it is set and +0x2C is not
            // already 6, func_801AA75C is called with 6 and the step is read again. When it is
            // already 6, the call is skipped and the compare result goes straight to L_Dispatch.
            c.V0 = mem.ReadU32(c.S1 + 0x34u);
            c.V0 &= 0x100u;
            if (c.V0 == 0) {
                c.V0 = 0x6u;
            } else {
                c.V0 = 0x6u;
                c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
                if (c.V1 == c.V0) {
                    c.V0 = c.V1 < 0x7u ? 1u : 0u;
                    goto L_Dispatch;
                }
                c.V0 = c.V1 < 0x7u ? 1u : 0u;
                c.A0 = 0x6u;
                c.RA = 0x801A36A4u;
                func_801AA75C(c, m);
            }
            // The step is read again after the call, so the dispatch uses whatever +0x2C holds at
            // that point rather than the value read before.
            c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V1 < 0x7u ? 1u : 0u;
            L_Dispatch: ;
            // Steps 0 to 6 index the first jump table at 0x8019CA60 (0x801A0000 - 0x35A0 plus
            // step*4), so step 3 reads the word at 0x8019CA6C. Step values of 7 or more skip all
            // work and go to L_Exit.
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000u;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At - 0x35A0u);
                uint switchV = c.V0;
                // The loaded word is matched against this method's seven label addresses. Any
                // other value is handed to Dispatcher.Call, and the method returns directly after
                // that call.
                if (switchV <= 0x801A3738u) {
                    if (switchV == 0x801A36D0u) goto L_801A36D0;
                    if (switchV == 0x801A3708u) goto L_801A3708;
                    if (switchV == 0x801A3738u) goto L_801A3738;
                } else if (switchV <= 0x801A3888u) {
                    if (switchV == 0x801A3824u) goto L_801A3824;
                    if (switchV == 0x801A3888u) goto L_801A3888;
                } else {
                    if (switchV == 0x801A39B8u) goto L_801A39B8;
                    if (switchV == 0x801A3BA4u) goto L_801A3BA4;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // Sets up the entity from the data at 0x801805AC and stores 20 at +0x10, -14
                // (0xFFF2) at +0x12, and 24 and 20 in the bytes at +0x46 and +0x47. It then calls
                // func_801AA75C with 1 and falls into the next case, so the entity also animates
                // on this same call.
                L_801A36D0: ;
                c.A0 = 0x80180000u;
                c.A0 += 0x5ACu;
                c.RA = 0x801A36E0u;
                BO3_InitializeEntity(c, m);
                c.A0 = 0x1u;
                c.V0 = 0x14u;
                mem.WriteU16(c.S1 + 0x10u, (ushort)c.V0);
                c.V0 = 0xFFFFFFF2u;
                mem.WriteU16(c.S1 + 0x12u, (ushort)c.V0);
                c.V0 = 0x18u;
                mem.WriteU8(c.S1 + 0x46u, (byte)c.V0);
                c.V0 = 0x14u;
                mem.WriteU8(c.S1 + 0x47u, (byte)c.V0);
                c.RA = 0x801A3708u;
                func_801AA75C(c, m);
                // Animates with 0x80180DD4. When bit 0x1 of the flag word is set it goes to
                // L_ChangeToStep2, which calls func_801AA75C with 2; otherwise it exits.
                L_801A3708: ;
                c.A0 = 0x80180000u;
                c.A0 += 0xDD4u;
                c.A1 = c.S1;
                c.RA = 0x801A3718u;
                BO3_AnimateEntity(c, m);
                c.V0 = 0x80180000u;
                c.V0 = mem.ReadU32(c.V0 + 0xD48u);
                c.V0 &= 0x1u;
                if (c.V0 != 0) goto L_ChangeToStep2;
                goto L_Exit;
                // Substep 0 loads a countdown of 0x60 (96) into +0x80 and becomes 1 on the same
                // call, substep 1 runs the idle block below, substep 2 jumps to L_Step2Anim, and
                // any higher value exits. The substep is read zero-extended, so the signed compare
                // with 2 only ever sees 0 to 0xFFFF.
                L_801A3738: ;
                c.V1 = mem.ReadU16(c.S1 + 0x2Eu);
                c.V0 = 0x1u;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.V1 = 0x60u;
                            goto L_Step0Timer;
                        }
                        c.V1 = 0x60u;
                        goto L_Exit;
                    }
                    c.V0 = 0x2u;
                    if (c.V1 != c.V0) goto L_Exit;
                    goto L_Step2Anim;
                    L_Step0Timer: ;
                    c.V0 = mem.ReadU16(c.S1 + 0x2Eu);
                    mem.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
                    c.V0 += 0x1u;
                    mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                }
                // Idle block: animate with 0x80180DD4, then call func_801AA77C with 2 when the low
                // seven bits of Random_bo3's result are all zero (one value in 128).
                c.A0 = 0x80180000u;
                c.A0 += 0xDD4u;
                c.A1 = c.S1;
                c.RA = 0x801A3794u;
                BO3_AnimateEntity(c, m);
                c.RA = 0x801A379Cu;
                Random_bo3(c, m);
                c.V0 &= 0x7Fu;
                if (c.V0 == 0) {
                    c.A0 = 0x2u;
                    c.RA = 0x801A37B0u;
                    func_801AA77C(c, m);
                }
                // The countdown is decremented and shifted left by 16, so only its low 16 bits are
                // tested. Starting from 96, it reaches zero on the 96th pass, counting the pass
                // that loaded it.
                c.V0 = mem.ReadU16(c.S1 + 0x80u);
                c.V0 -= 0x1u;
                mem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
                c.V0 <<= 16;
                if (c.V0 != 0) goto L_Exit;
                // When the countdown expires, the byte at +0x86 picks the argument to
                // func_801AA75C, 3 when it is zero and 4 otherwise, and bit 0 of that byte is then
                // flipped. Starting from 0, successive expiries pass 3, 4, 3 and so on.
                c.V0 = mem.ReadU8(c.S1 + 0x86u);
                if (c.V0 == 0) {
                    c.A0 = 0x3u;
                } else {
                    c.A0 = 0x3u;
                    c.A0 = 0x4u;
                }
                c.RA = 0x801A37E8u;
                func_801AA75C(c, m);
                c.V0 = mem.ReadU8(c.S1 + 0x86u);
                c.V0 ^= 0x1u;
                mem.WriteU8(c.S1 + 0x86u, (byte)c.V0);
                goto L_Exit;
                // Runs the animation at 0x80180DE8. Once BO3_AnimateEntity returns 0,
                // func_801AA77C is called with 1; a non-zero return simply exits.
                L_Step2Anim: ;
                c.A0 = 0x80180000u;
                c.A0 += 0xDE8u;
                c.A1 = c.S1;
                c.RA = 0x801A380Cu;
                BO3_AnimateEntity(c, m);
                if (c.V0 != 0) goto L_Exit;
                c.A0 = 0x1u;
                c.RA = 0x801A381Cu;
                func_801AA77C(c, m);
                goto L_Exit;
                // Substep 0 stores a 0x20 (32) countdown, plays sound 0x783 through
                // BO3_PlaySfxPositional and becomes 1 on the same call. Substep 1 counts down at
                // L_801A38D4, substep 2 waits at L_Step2Wait, and higher values exit.
                L_801A3824: ;
                c.V1 = mem.ReadU16(c.S1 + 0x2Eu);
                c.V0 = 0x1u;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    goto L_801A38D4;
                }
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = 0x783u;
                        goto L_SetShortTimer;
                    }
                    c.A0 = 0x783u;
                    goto L_Exit;
                }
                c.V0 = 0x2u;
                if (c.V1 != c.V0) goto L_Exit;
                goto L_Step2Wait;
                L_SetShortTimer: ;
                c.V0 = 0x20u;
                goto L_StoreTimerPlaySfx;
                // Once the animation at 0x80180DE8 returns 0, control goes to L_ChangeToStep2,
                // which calls func_801AA75C with 2.
                L_Step2Wait: ;
                c.A0 = 0x80180000u;
                c.A0 += 0xDE8u;
                c.A1 = c.S1;
                c.RA = 0x801A3878u;
                BO3_AnimateEntity(c, m);
                if (c.V0 != 0) goto L_Exit;
                goto L_ChangeToStep2;
                // Substeps 0 to 4 index a second jump table at 0x8019CA80 (0x801A0000 - 0x3580),
                // which sits eight words after the first. Substeps of 5 or more exit, and a loaded
                // word matching none of the five labels goes to Dispatcher.Call and returns.
                L_801A3888: ;
                c.V1 = mem.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V1 < 0x5u ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto L_Exit;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000u;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At - 0x3580u);
                switchV = c.V0;
                if (switchV <= 0x801A38D4u) {
                    if (switchV == 0x801A38B4u) goto L_801A38B4;
                    if (switchV == 0x801A38D4u) goto L_801A38D4;
                } else {
                    if (switchV == 0x801A3910u) goto L_801A3910;
                    if (switchV == 0x801A3938u) goto L_801A3938;
                    if (switchV == 0x801A3998u) goto L_801A3998;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // Substep 0 of this step uses a longer countdown of 0x28 (40). It shares the
                // store, the sound 0x783 and the substep increment with L_SetShortTimer.
                L_801A38B4: ;
                c.A0 = 0x783u;
                c.V0 = 0x28u;
                L_StoreTimerPlaySfx: ;
                mem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
                c.RA = 0x801A38C4u;
                BO3_PlaySfxPositional(c, m);
                c.V0 = mem.ReadU16(c.S1 + 0x2Eu);
                c.V0 += 0x1u;
                mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                // Animates with 0x80180DE0 and decrements the countdown at +0x80; when its low 16
                // bits reach zero, func_801AA77C is called with 2. This point is reached both as a
                // case label and by fall-through from the timer setup.
                L_801A38D4: ;
                c.A0 = 0x80180000u;
                c.A0 += 0xDE0u;
                c.A1 = c.S1;
                c.RA = 0x801A38E4u;
                BO3_AnimateEntity(c, m);
                c.V0 = mem.ReadU16(c.S1 + 0x80u);
                c.V0 -= 0x1u;
                mem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
                c.V0 <<= 16;
                if (c.V0 != 0) goto L_Exit;
                c.A0 = 0x2u;
                c.RA = 0x801A3908u;
                func_801AA77C(c, m);
                goto L_Exit;
                // Waits for the animation at 0x80180E04 to return 0, then calls func_801AA77C with
                // 3.
                L_801A3910: ;
                c.A0 = 0x80180000u;
                c.A0 += 0xE04u;
                c.A1 = c.S1;
                c.RA = 0x801A3920u;
                BO3_AnimateEntity(c, m);
                if (c.V0 != 0) goto L_Exit;
                c.A0 = 0x3u;
                c.RA = 0x801A3930u;
                func_801AA77C(c, m);
                goto L_Exit;
                // Asks BO3_AllocEntity for a slot in the range 0x8007A958 to 0x8007C0D8 (base plus
                // 0x1780). A new entity is passed to 0x801A8DF0 with 0x37, this entity and itself,
                // moved +48 at +0x2 and -8 at +0x6, and given this entity's +0x24 plus 1. The
                // substep advances even when the allocation returns 0.
                L_801A3938: ;
                c.A0 = 0x80080000u;
                c.A0 -= 0x56A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801A3948u;
                BO3_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 0x37u;
                } else {
                    c.A0 = 0x37u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801A3960u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A8DF0u);
                    c.V0 = mem.ReadU16(c.S0 + 0x2u);
                    c.V1 = mem.ReadU16(c.S0 + 0x6u);
                    c.V0 += 0x30u;
                    c.V1 -= 0x8u;
                    mem.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 0x6u, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.S1 + 0x24u);
                    c.V0 += 0x1u;
                    mem.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(c.S1 + 0x2Eu);
                c.V0 += 0x1u;
                mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                // Waits for the animation at 0x80180E18 to return 0, then goes to L_ChangeToStep2.
                L_801A3998: ;
                c.A0 = 0x80180000u;
                c.A0 += 0xE18u;
                c.A1 = c.S1;
                c.RA = 0x801A39A8u;
                BO3_AnimateEntity(c, m);
                if (c.V0 != 0) goto L_Exit;
                goto L_ChangeToStep2;
                // S2 holds 1 for the comparisons with +0x50 below. Substeps 0, 1 and 2 each run
                // their own animation (0x80180E5C, 0x80180E6C, 0x80180E80), substep 3 goes to
                // L_Step3Final, and higher values go straight to L_SpawnBurst.
                L_801A39B8: ;
                c.V1 = mem.ReadU16(c.S1 + 0x2Eu);
                c.S2 = 0x1u;
                if (c.V1 == c.S2) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 != 0) goto L_SpawnBurst;
                    } else {
                        c.V0 = 0x2u;
                        if (c.V1 == c.V0) {
                            c.V0 = 0x3u;
                            goto L_Step2Fade;
                        }
                        c.V0 = 0x3u;
                        if (c.V1 != c.V0) goto L_SpawnBurst;
                        goto L_Step3Final;
                    }
                    c.A0 = 0x80180000u;
                    c.A0 += 0xE5Cu;
                    c.A1 = c.S1;
                    c.RA = 0x801A3A0Cu;
                    BO3_AnimateEntity(c, m);
                    // The animation result is kept in S0 before the optional call, so the call
                    // cannot overwrite it. When the word at +0x50 equals 1, the routine whose
                    // address is stored at 0x8003C7DC is called with 0x780.
                    c.V1 = mem.ReadU32(c.S1 + 0x50u);
                    if (c.V1 != c.S2) {
                        c.S0 = c.V0;
                    } else {
                        c.S0 = c.V0;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                        c.A0 = 0x780u;
                        c.RA = 0x801A3A30u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    }
                    // Once the animation returns 0, func_801AA77C is called with 1 and
                    // L_SpawnBurst runs with S0 = 0, so the burst is spawned.
                    if (c.S0 != 0) goto L_Exit;
                    c.A0 = 0x1u;
                    c.RA = 0x801A3A40u;
                    func_801AA77C(c, m);
                    goto L_SpawnBurst;
                }
                // Substep 1 follows the same pattern with the animation at 0x80180E6C and ends
                // with func_801AA77C(2) and the burst.
                c.A0 = 0x80180000u;
                c.A0 += 0xE6Cu;
                c.A1 = c.S1;
                c.RA = 0x801A3A58u;
                BO3_AnimateEntity(c, m);
                c.V1 = mem.ReadU32(c.S1 + 0x50u);
                if (c.V1 != c.S2) {
                    c.S0 = c.V0;
                } else {
                    c.S0 = c.V0;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                    c.A0 = 0x780u;
                    c.RA = 0x801A3A7Cu;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
                if (c.S0 != 0) goto L_Exit;
                c.A0 = 0x2u;
                c.RA = 0x801A3A8Cu;
                func_801AA77C(c, m);
                goto L_SpawnBurst;
                // Substep 2 runs the animation at 0x80180E80 and ends with func_801AA77C(3) and
                // the burst.
                L_Step2Fade: ;
                c.A0 = 0x80180000u;
                c.A0 += 0xE80u;
                c.A1 = c.S1;
                c.RA = 0x801A3AA4u;
                BO3_AnimateEntity(c, m);
                c.V1 = mem.ReadU32(c.S1 + 0x50u);
                if (c.V1 != c.S2) {
                    c.S0 = c.V0;
                } else {
                    c.S0 = c.V0;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                    c.A0 = 0x780u;
                    c.RA = 0x801A3AC8u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
                if (c.S0 != 0) goto L_Exit;
                c.A0 = 0x3u;
                c.RA = 0x801A3AD8u;
                func_801AA77C(c, m);
                goto L_SpawnBurst;
                // S0 is set to 1 so that while BO3_AnimateEntity returns non-zero, the jump to
                // L_SpawnBurst only exits. When the animation returns 0, the step is changed with
                // func_801AA75C(2) and no burst is spawned.
                L_Step3Final: ;
                c.S0 = 0x1u;
                c.A0 = 0x80180000u;
                c.A0 += 0xE94u;
                c.A1 = c.S1;
                c.RA = 0x801A3AF4u;
                BO3_AnimateEntity(c, m);
                if (c.V0 != 0) goto L_SpawnBurst;
                L_ChangeToStep2: ;
                c.A0 = 0x2u;
                c.RA = 0x801A3B04u;
                func_801AA75C(c, m);
                goto L_Exit;
                // With S0 non-zero nothing is spawned. With S0 zero, the routines stored at
                // 0x8003C7DC and 0x8003C7C0 are called with 0x80A and 1, then eight allocations
                // are tried over the same slot range as above.
                L_SpawnBurst: ;
                if (c.S0 != 0) {
                    c.A0 = 0x80Au;
                    goto L_Exit;
                }
                c.A0 = 0x80Au;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                c.S3 = 0x80080000u;
                c.S3 -= 0x56A8u;
                c.S2 = 0u;
                c.RA = 0x801A3B2Cu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3840u);
                c.A0 = 0x1u;
                c.RA = 0x801A3B40u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S3;
                // S2 counts attempts, not successes, so the loop ends after exactly 8 passes even
                // if every allocation returns 0. A0 is reloaded from S3 on each pass because the
                // calls overwrite it, and interrupts are polled once per pass.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = c.S3 + 0x1780u;
                    c.RA = 0x801A3B4Cu;
                    BO3_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.S2 = c.S2 + 0x1u;
                    } else {
                        // Each spawned entity is set up by 0x801A8DF0 with 0x38 and gets 0 at
                        // +0x6. It also gets this entity's +0x2 plus 0 to 127 from Random_bo3, and
                        // this entity's +0x24 plus 2.
                        c.S2 = c.S2 + 0x1u;
                        c.A0 = 0x38u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801A3B68u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A8DF0u);
                        mem.WriteU16(c.S0 + 0x6u, (ushort)0u);
                        c.RA = 0x801A3B70u;
                        Random_bo3(c, m);
                        c.V1 = mem.ReadU16(c.S1 + 0x2u);
                        c.V0 &= 0x7Fu;
                        c.V1 += c.V0;
                        mem.WriteU16(c.S0 + 0x2u, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.S1 + 0x24u);
                        c.V0 += 0x2u;
                        mem.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                    }
                    c.V0 = (int)c.S2 < 8 ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.A0 = c.S3;
                }
                c.A0 = c.S3;
                goto L_Exit;
                // Substep 0 clears +0x3C, plays sound 0x783 and becomes 1 on the same call.
                // Substep 1 animates with 0x80180DE0 and advances when bit 0x20 of the flag word
                // is set, substep 2 prepares the shrink, and substep 3 keeps shrinking; every path
                // ends at L_CheckDestroy.
                L_801A3BA4: ;
                c.V1 = mem.ReadU16(c.S1 + 0x2Eu);
                c.V0 = 0x1u;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.A0 = 0x783u;
                            goto L_Step0Start;
                        }
                        c.A0 = 0x783u;
                        goto L_CheckDestroy;
                    }
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x3u;
                        goto L_Step2Setup;
                    }
                    c.V0 = 0x3u;
                    if (c.V1 != c.V0) goto L_CheckDestroy;
                    goto L_Step3Shrink;
                    L_Step0Start: ;
                    mem.WriteU16(c.S1 + 0x3Cu, (ushort)0u);
                    c.RA = 0x801A3BF0u;
                    BO3_PlaySfxPositional(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 0x2Eu);
                    c.V0 += 0x1u;
                    mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                }
                c.A0 = 0x80180000u;
                c.A0 += 0xDE0u;
                c.A1 = c.S1;
                c.RA = 0x801A3C10u;
                BO3_AnimateEntity(c, m);
                c.V0 = 0x80180000u;
                c.V0 = mem.ReadU32(c.V0 + 0xD48u);
                c.V0 &= 0x20u;
                if (c.V0 == 0) goto L_CheckDestroy;
                c.V0 = mem.ReadU16(c.S1 + 0x2Eu);
                c.V0 += 0x1u;
                mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                goto L_CheckDestroy;
                // Sets the halfwords at +0x1A and +0x1C to 0x100 (256), sets the low two bits of
                // the byte at +0x19, and advances to substep 3, so the shrink starts on the same
                // call.
                L_Step2Setup: ;
                c.V1 = mem.ReadU16(c.S1 + 0x2Eu);
                c.V0 = 0x100u;
                mem.WriteU16(c.S1 + 0x1Cu, (ushort)c.V0);
                mem.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 0x19u);
                c.V1 += 0x1u;
                c.V0 |= 0x3u;
                mem.WriteU8(c.S1 + 0x19u, (byte)c.V0);
                mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
                // While the signed value at +0x1A is above 0x80, +0x1C is decremented and copied
                // into +0x1A. Starting from 256, both values settle at 128 after 128 passes.
                L_Step3Shrink: ;
                c.A0 = 0x80180000u;
                c.A0 += 0xDE0u;
                c.A1 = c.S1;
                c.RA = 0x801A3C70u;
                BO3_AnimateEntity(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x1Au);
                c.V0 = (int)c.V0 < 0x81 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S1 + 0x1Cu);
                    c.V0 -= 0x1u;
                    mem.WriteU16(c.S1 + 0x1Cu, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
                }
                // Bit 0x8 of the flag word destroys the entity through DestroyEntity_bo3, whatever
                // the substep was.
                L_CheckDestroy: ;
                c.V0 = 0x80180000u;
                c.V0 = mem.ReadU32(c.V0 + 0xD48u);
                c.V0 &= 0x8u;
                if (c.V0 != 0) {
                    c.A0 = c.S1;
                    c.RA = 0x801A3CB8u;
                    DestroyEntity_bo3(c, m);
                }
            }
            // Restores the registers saved at entry and releases the 0x28-byte stack frame.
            L_Exit: ;
            c.RA = mem.ReadU32(c.SP + 0x20u);
            c.S3 = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x28u;
        }

        /// <summary>
        /// Updates the entity passed in A0 and kept in S0, reading the flag word at 0x80180D48 into
        /// A1 once at the start; bit 0x10 of it destroys the entity at once. Only S0 and RA are
        /// saved, in a 0x18-byte stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A3CD8(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.A1 = 0x80180000u;
            c.A1 = mem.ReadU32(c.A1 + 0xD48u);
            c.SP -= 0x18u;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            c.V0 = c.A1 & 0x10u;
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 0x14u, c.RA);
            } else {
                mem.WriteU32(c.SP + 0x14u, c.RA);
                c.RA = 0x801A3D00u;
                DestroyEntity_bo3(c, m);
                goto L_Exit;
            }
            // Step 0 sets up the entity from 0x801805B8 and falls into step 1 on the same call.
            // Step 2 goes to L_Step2, and steps above 2 exit.
            c.A0 = mem.ReadU16(c.S0 + 0x2Cu);
            c.A2 = 0x1u;
            if (c.A0 == c.A2) {
                c.V0 = (int)c.A0 < 2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.A0 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.A0 != 0) goto L_Exit;
                } else {
                    c.V0 = 0x2u;
                    if (c.A0 != c.V0) goto L_Exit;
                    goto L_Step2;
                }
                c.A0 = 0x80180000u;
                c.A0 += 0x5B8u;
                c.RA = 0x801A3D54u;
                BO3_InitializeEntity(c, m);
                // The value at +0x30 selects a 12-byte entry of the table at 0x80180F4C
                // (index*3*4, so index 2 reads 0x80180F64). The entry's halfword at +4 goes to
                // +0x24, and its halfwords at +6 and +8, minus the halfwords at 0x8007308E and
                // 0x80073092, become +0x2 and +0x6.
                c.V1 = mem.ReadU16(c.S0 + 0x30u);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 0x80180000u;
                c.V1 += 0xF4Cu;
                c.A0 = c.V0 + c.V1;
                c.V0 = mem.ReadU16(c.A0 + 0x4u);
                mem.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A0 + 0x6u);
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU16(c.V1 + 0x308Eu);
                c.V0 -= c.V1;
                mem.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A0 + 0x8u);
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU16(c.V1 + 0x3092u);
                c.V0 -= c.V1;
                mem.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
            }
            // Step 1 passes the first word of the same table entry to BO3_AnimateEntity, and the
            // step advances when bit 0x2 of the flag word is set.
            c.V0 = mem.ReadU16(c.S0 + 0x30u);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.At = 0x80180000u;
            c.At += c.V1;
            c.A0 = mem.ReadU32(c.At + 0xF4Cu);
            c.A1 = c.S0;
            c.RA = 0x801A3DD8u;
            BO3_AnimateEntity(c, m);
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 + 0xD48u);
            c.V0 &= 0x2u;
            if (c.V0 == 0) goto L_Exit;
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            c.V0 += 0x1u;
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            goto L_Exit;
            // Substep 0 advances when bit 0x40 of the flag word is set; A1 still holds that word
            // because nothing on this path has made a call. Substep 1 sets up the shrink and,
            // because A0 still holds the step value 2, the compare with A0 sends substep 2 to
            // L_Shrink.
            L_Step2: ;
            c.V1 = mem.ReadU16(c.S0 + 0x2Eu);
            if (c.V1 == c.A2) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = c.A1 & 0x40u;
                        goto L_WaitFlag;
                    }
                    c.V0 = c.A1 & 0x40u;
                    goto L_Animate;
                }
                if (c.V1 != c.A0) goto L_Animate;
                goto L_Shrink;
                L_WaitFlag: ;
                if (c.V0 == 0) goto L_Animate;
                c.V0 = mem.ReadU16(c.S0 + 0x2Eu);
                c.V0 += 0x1u;
                mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0);
                goto L_Animate;
            }
            c.V1 = mem.ReadU16(c.S0 + 0x2Eu);
            c.V0 = 0x100u;
            mem.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 0x19u);
            c.V1 += 0x1u;
            c.V0 |= 0x3u;
            mem.WriteU8(c.S0 + 0x19u, (byte)c.V0);
            mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.V1);
            // Same shrink as in the first method: +0x1C drops by one and is copied into +0x1A
            // until +0x1A is no longer above 128.
            L_Shrink: ;
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x1Au);
            c.V0 = (int)c.V0 < 0x81 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.S0 + 0x1Cu);
                c.V0 -= 0x1u;
                mem.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
                mem.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
            }
            // Every step-2 substep, including those that match no case, animates with the first
            // word of the table entry chosen by +0x30.
            L_Animate: ;
            c.V1 = mem.ReadU16(c.S0 + 0x30u);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.At = 0x80180000u;
            c.At += c.V0;
            c.A0 = mem.ReadU32(c.At + 0xF4Cu);
            c.A1 = c.S0;
            c.RA = 0x801A3ECCu;
            BO3_AnimateEntity(c, m);
            L_Exit: ;
            c.RA = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x18u;
        }
    }
}
