/*
 * Advances one entity by one frame through a numbered state machine. The halfword at +0x2C picks
 * the step and +0x2E picks a sub-step within it. Each step moves, animates, turns toward the
 * player, spawns child entities, plays sounds and counts a frame timer at +0x80, then calls
 * SetStep_rbo0 or SetSubStep_rbo0 to move on. Two checks at the top can force step 8 or step 14
 * before the dispatch. Steps share module globals at 0x80180000+0x6B0 (bits that release steps 1
 * and 2) and +0x6B4 (a counter raised in step 14 and read by steps 5 and 9). Almost every path
 * ends at L_UpdateHitbox, which loads four bytes for the index at +0x56 from two tables and keeps
 * the entity inside fixed bounds.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Recompiled;
using static ZalriVel.Runtime.Interrupts;
using static Recompiled.SoTN_main;

namespace Recompiled;
public static partial class SoTN_rbo0 {
    /// <summary>
    /// Expects the entity's address in c.A0 and keeps it in c.S1 for the whole call, so every
    /// +offset below is relative to that entity. All effects are writes to the entity, to module
    /// globals and to spawned entities.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFakeSypha(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Opens a 0x30-byte stack frame and saves RA and S0 to S4, which this routine overwrites.
        // L_Return restores them from the same slots, so any further saved register needs a slot
        // both here and there.
        c.SP = c.SP - 0x30u;
        a.WriteU32(c.SP + 0x1Cu, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x2Cu, c.RA);
        a.WriteU32(c.SP + 0x28u, c.S4);
        a.WriteU32(c.SP + 0x24u, c.S3);
        a.WriteU32(c.SP + 0x20u, c.S2);
        a.WriteU32(c.SP + 0x18u, c.S0);
        // If either low bit of the byte at +0x48 is set while the step is below 8, the entity is
        // forced into step 8. Steps 8 and above, including 14 and the 255 step, are left alone.
        c.V0 = a.ReadU8(c.S1 + 0x48u);
        c.V0 = c.V0 & 3u;
        if(c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S1 + 0x2Cu);
            c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
            if(c.V0 != 0u) {
                c.A0 = 8u;
                // RA is loaded with a fixed value before every call, so the c.RA a callee sees is
                // that value. It is saved on entry and restored at L_Return.
                c.RA = 0x80197854u;
                SetStep_rbo0(c, m);
            }
        }
        // Bit 0x100 of the word at +0x34 forces step 14, and the equality test skips the call once
        // the step is already 14. This check runs after the step 8 check, so when both apply, step
        // 14 is requested last.
        c.V0 = a.ReadU32(c.S1 + 0x34u);
        c.V0 = c.V0 & 0x100u;
        if(c.V0 == 0u) {
            c.V0 = 14u;
        } else {
            c.V0 = 14u;
            c.V1 = a.ReadU16(c.S1 + 0x2Cu);
            if(c.V1 == c.V0) {
                c.V0 = 7u;
                goto L_CheckStep;
            }
            c.V0 = 7u;
            c.A0 = 14u;
            c.RA = 0x80197880u;
            SetStep_rbo0(c, m);
        }
        // Re-reads the step, since either SetStep_rbo0 call above may have changed it.
        c.V1 = a.ReadU16(c.S1 + 0x2Cu);
        c.V0 = 7u;
    // The dispatch is a chain of signed comparisons that splits the step around 8, then around 3
    // or 11, and so on. Values without a case go straight to L_UpdateHitbox. Step 7 is the
    // equality case here: it skips every branch and runs the animation after the block.
    L_CheckStep:
        if(c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 8 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 8 ? 1 : 0);
            if(c.V0 == 0u) {
                // S0 is set to 3 on every path to steps below 8. Step 5 relies on it as the
                // sub-step number it compares at its sub-step check and as the base of its timer
                // formula.
                c.S0 = 3u;
            } else {
                c.S0 = 3u;
                if(c.V1 == c.S0) {
                    c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                    goto L_Step3;
                }
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                if(c.V0 == 0u) {
                    c.A0 = 1u;
                } else {
                    // A0 = 1 also matters after the jump, because step 2 compares its sub-step
                    // with A0 to recognise sub-step 1.
                    c.A0 = 1u;
                    if(c.V1 == c.A0) {
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        goto L_Step1;
                    }
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if(c.V0 == 0u) {
                        goto L_Step2;
                    }
                    if(c.V1 != 0u) {
                        goto L_UpdateHitbox;
                    }
                    goto L_Step0;
                }
                c.V0 = 5u;
                if(c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                    goto L_Step5;
                }
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                if(c.V0 != 0u) {
                    goto L_Step4;
                }
                goto L_Step6;
            }
            c.V0 = 11u;
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
                goto L_Step11;
            }
            c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = 9u;
            } else {
                c.V0 = 9u;
                if(c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
                    goto L_Step9;
                }
                c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
                if(c.V0 == 0u) {
                    // V0 = 1 carries into step 10, whose first test compares the sub-step with V0.
                    c.V0 = 1u;
                    goto L_Step10;
                }
                c.V0 = 1u;
                goto L_Step8;
            }
            c.V0 = 13u;
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 13 ? 1 : 0);
                goto L_Step13;
            }
            c.V0 = (uint)((int)c.V1 < 13 ? 1 : 0);
            if(c.V0 != 0u) {
                // V0 = 1 carries into step 12, which compares its sub-step with V0 just as step 10
                // does.
                c.V0 = 1u;
                goto L_Step12;
            }
            c.V0 = 1u;
            c.V0 = 14u;
            if(c.V1 == c.V0) {
                // 255 is the only step above 14 that has a case; it leads to the FntPrint block at
                // L_StepDebug.
                c.V0 = 255u;
                goto L_Step14;
            }
            c.V0 = 255u;
            if(c.V1 != c.V0) {
                goto L_UpdateHitbox;
            }
            goto L_StepDebug;
        // Step 0 runs once. It initialises from the data at 0x80180000+1220 and passes 0x19 and
        // the slot 0xBC bytes before this one to CreateEntityFromCurrentEntity_rbo0. It then
        // clears +0x3C, places that slot's +0x6 and calls SetStep_rbo0(1), falling straight into
        // step 1 in the same frame.
        L_Step0:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1220u;
            c.RA = 0x80197950u;
            InitializeEntity_rbo0(c, m);
            c.A0 = 0x19u;
            c.A1 = c.S1 - 0xBCu;
            a.WriteU16(c.S1 + 0x3Cu, (ushort)0);
            c.RA = 0x80197960u;
            CreateEntityFromCurrentEntity_rbo0(c, m);
            c.A0 = 1u;
            c.V1 = 0x80070000u;
            // The other slot's +0x6 becomes 186 minus the global halfword at 0x80070000+12434. For
            // example, with that global at 10 it becomes 176.
            c.V1 = a.ReadU16(c.V1 + 12434u);
            c.V0 = 186u;
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S1 - 0xB6u, (ushort)c.V0);
            c.RA = 0x8019797Cu;
            SetStep_rbo0(c, m);
        // Step 1 sets +0x56 to 5 every frame and waits for bit 0 of the global word at
        // 0x80180000+0x6B0. Once that bit is seen, it calls SetStep_rbo0(2).
        L_Step1:
            c.V0 = 0x80180000u;
            c.V0 = a.ReadU32(c.V0 + 0x6B0u);
            c.V1 = 5u;
            c.V0 = c.V0 & 1u;
            if(c.V0 == 0u) {
                a.WriteU16(c.S1 + 0x56u, (ushort)c.V1);
                goto L_UpdateHitbox;
            }
            a.WriteU16(c.S1 + 0x56u, (ushort)c.V1);
            c.A0 = 2u;
            c.RA = 0x8019799Cu;
            SetStep_rbo0(c, m);
            goto L_UpdateHitbox;
        // In sub-step 0, step 2 waits until the word at S1-0x30 (offset +0x8C of the slot used in
        // step 0) becomes non-zero, then sets +0x56 to 0. In sub-step 1 it waits for that word to
        // return to zero, then sets +0x56 to 6. Sub-step 2 waits for bit 1 of the global at
        // 0x80180000+0x6B0. A0 still holds 1 from the dispatch.
        L_Step2:
            c.V1 = a.ReadU16(c.S1 + 0x2Eu);
            if(c.V1 == c.A0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if(c.V0 != 0u) {
                    if(c.V1 != 0u) {
                        goto L_UpdateHitbox;
                    }
                } else {
                    c.V0 = 2u;
                    if(c.V1 != c.V0) {
                        goto L_UpdateHitbox;
                    }
                    goto L_Step2Sub2;
                }
                c.V0 = a.ReadU32(c.S1 - 0x30u);
                if(c.V0 == 0u) {
                    goto L_UpdateHitbox;
                }
                c.V0 = a.ReadU16(c.S1 + 0x2Eu);
                a.WriteU16(c.S1 + 0x56u, (ushort)0);
                goto L_NextSubStep;
            }
            c.V0 = a.ReadU32(c.S1 - 0x30u);
            if(c.V0 != 0u) {
                c.V1 = 6u;
                goto L_UpdateHitbox;
            }
            c.V1 = 6u;
            c.V0 = a.ReadU16(c.S1 + 0x2Eu);
            a.WriteU16(c.S1 + 0x56u, (ushort)c.V1);
            goto L_NextSubStep;
        // Once bit 1 is set, +0x3C becomes 3 and step 3 is requested.
        L_Step2Sub2:
            c.V0 = 0x80180000u;
            c.V0 = a.ReadU32(c.V0 + 0x6B0u);
            c.V0 = c.V0 & 2u;
            if(c.V0 == 0u) {
                goto L_UpdateHitbox;
            }
            c.V0 = 3u;
            a.WriteU16(c.S1 + 0x3Cu, (ushort)c.V0);
            c.A0 = 3u;
            c.RA = 0x80197A40u;
            SetStep_rbo0(c, m);
            goto L_UpdateHitbox;
        // Sub-step 0 faces the player: +0x14 becomes 1 when bit 0 of the GetSideToPlayer_rbo0
        // result is clear. It also sets +0x56 to 192 and the Y speed at +0xC to 0xFFFF4000
        // (-49152), then falls into sub-step 1 in the same frame.
        L_Step3:
            c.V1 = a.ReadU16(c.S1 + 0x2Eu);
            if(c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if(c.V1 != c.V0) {
                    goto L_UpdateHitbox;
                }
                goto L_Step3Sub1;
            }
            c.RA = 0x80197A70u;
            GetSideToPlayer_rbo0(c, m);
            c.A0 = 0xFFFF0000u;
            c.A0 = c.A0 | 16384u;
            c.V0 = c.V0 & 1u;
            c.V1 = a.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            c.V0 = 192u;
            a.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
            a.WriteU32(c.S1 + 0xCu, c.A0);
            c.V1 = c.V1 + 1u;
            a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
        L_Step3Sub1:
            c.RA = 0x80197AA4u;
            MoveEntity_rbo0(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3276u;
            c.A1 = c.S1;
            c.RA = 0x80197AB4u;
            AnimateEntity_rbo0(c, m);
            // Sub-step 1 moves and animates until Y plus the global at 0x80070000+12434 drops
            // below 128. For example, with that global at 0 and Y at 127, 128-0-127 = 1 > 0, so
            // L_SetStep5 requests step 5.
            c.V0 = 128u;
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434u);
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x6u);
            c.A1 = c.V0 - c.V1;
            c.A1 = c.A1 - c.A0;
            if((int)c.A1 > 0) {
                goto L_SetStep5;
            }
            goto L_UpdateHitbox;
        // On first entry (sub-step 0), step 4 clears both speeds and sets the sub-step to 1 so
        // this happens once. After that it only animates with the data at 0x80180000+3196 and
        // keeps facing the player. Within this routine, the only ways out of step 4 are the step 8
        // and step 14 checks at the top.
        L_Step4:
            c.V0 = a.ReadU16(c.S1 + 0x2Eu);
            if(c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S1 + 0x2Eu);
                a.WriteU32(c.S1 + 0x8u, 0u);
                a.WriteU32(c.S1 + 0xCu, 0u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3196u;
            c.A1 = c.S1;
            c.RA = 0x80197B10u;
            AnimateEntity_rbo0(c, m);
            c.RA = 0x80197B18u;
            GetSideToPlayer_rbo0(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            goto L_UpdateHitbox;
        // Sub-step 0 sets up and falls into the steering code that sub-step 1 repeats. Sub-step 2
        // brakes and turns, and sub-step 3 slows down and hands over to step 9. S0 still holds 3
        // from the dispatch for the last comparison.
        L_Step5:
            c.V1 = a.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 1u;
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if(c.V0 != 0u) {
                    if(c.V1 != 0u) {
                        goto L_UpdateHitbox;
                    }
                } else {
                    c.V0 = 2u;
                    if(c.V1 == c.V0) {
                        goto L_Step5Sub2;
                    }
                    if(c.V1 != c.S0) {
                        goto L_UpdateHitbox;
                    }
                    goto L_Step5Sub3;
                }
                // Sub-step 0 clears the Y speed and sets timer +0x80 to (Random & 31) + ((3 -
                // counter at 0x80180000+0x6B4) << 4). With the counter at 1 and a random 10 that
                // gives 10 + 32 = 42 frames, so a higher counter gives a shorter timer.
                a.WriteU32(c.S1 + 0xCu, 0u);
                c.RA = 0x80197B74u;
                Random_rbo0(c, m);
                c.V0 = c.V0 & 31u;
                c.V1 = a.ReadU16(c.S1 + 0x2Eu);
                c.A0 = 0x80180000u;
                c.A0 = a.ReadU32(c.A0 + 0x6B4u);
                c.V1 = c.V1 + 1u;
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 4;
                c.V0 = c.V0 + c.A0;
                a.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
                a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
            }
            c.RA = 0x80197BA4u;
            MoveEntity_rbo0(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3196u;
            c.A1 = c.S1;
            c.RA = 0x80197BB4u;
            AnimateEntity_rbo0(c, m);
            // Vertical steering around Y = 128 uses a dead band, with A1 = 128 - Y. At Y 133 or
            // more, Y speed drops by 512, floored at -24576 (0xFFFFA000). At Y 123 or less, it
            // rises by 1024, capped at 24576. Between those it is left alone.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x6u);
            c.V1 = 128u;
            c.A1 = c.V1 - c.V0;
            c.V0 = (uint)((int)c.A1 < -4 ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
                c.V0 = a.ReadU32(c.S1 + 0xCu);
                c.V0 = c.V0 - 512u;
                a.WriteU32(c.S1 + 0xCu, c.V0);
                // The test (int)V0 < -24575 catches -24576 and below, so -24576 itself is
                // rewritten with the same value.
                c.V0 = (uint)((int)c.V0 < -24575 ? 1 : 0);
                if(c.V0 == 0u) {
                    c.V0 = 0xFFFFA000u;
                } else {
                    c.V0 = 0xFFFFA000u;
                    a.WriteU32(c.S1 + 0xCu, c.V0);
                }
                c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
            }
            if(c.V0 == 0u) {
                c.V0 = a.ReadU32(c.S1 + 0xCu);
                c.V0 = c.V0 + 1024u;
                a.WriteU32(c.S1 + 0xCu, c.V0);
                c.V0 = (uint)((int)c.V0 < 24576 ? 1 : 0);
                if(c.V0 != 0u) {
                    c.V0 = 24576u;
                } else {
                    c.V0 = 24576u;
                    a.WriteU32(c.S1 + 0xCu, c.V0);
                }
            }
            // X speed moves by 1024 a frame toward the facing direction (non-zero facing means
            // positive) and is held within ±49152 (0xC000 and 0xFFFF4000). For example, 48640 +
            // 1024 = 49664 exceeds 0xBFFF and is replaced by 0xC000.
            c.V0 = a.ReadU16(c.S1 + 0x14u);
            if(c.V0 == 0u) {
                c.V0 = 0xBFFFu;
            } else {
                c.V0 = 0xBFFFu;
                c.V1 = a.ReadU32(c.S1 + 0x8u);
                c.V1 = c.V1 + 1024u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if(c.V0 == 0u) {
                    a.WriteU32(c.S1 + 0x8u, c.V1);
                    goto L_Step5Facing;
                }
                a.WriteU32(c.S1 + 0x8u, c.V1);
                c.V0 = 0xC000u;
                a.WriteU32(c.S1 + 0x8u, c.V0);
                goto L_Step5Facing;
            }
            c.V1 = 0xFFFF0000u;
            c.V0 = a.ReadU32(c.S1 + 0x8u);
            c.V1 = c.V1 | 16384u;
            c.V0 = c.V0 - 1024u;
            a.WriteU32(c.S1 + 0x8u, c.V0);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if(c.V0 == 0u) {
                a.WriteU32(c.S1 + 0x8u, c.V1);
            }
        // If the player is now on the other side from the stored facing and
        // GetDistanceToPlayerX_rbo0 gives 65 or more, sub-step 2 is requested. The timer then
        // counts down, and when it reaches zero sub-step 3 is requested after any sub-step 2
        // request in the same frame.
        L_Step5Facing:
            c.RA = 0x80197C78u;
            GetSideToPlayer_rbo0(c, m);
            c.V0 = c.V0 & 1u;
            c.V1 = a.ReadU16(c.S1 + 0x14u);
            c.S0 = c.V0 ^ 1u;
            if(c.V1 != c.S0) {
                c.RA = 0x80197C94u;
                GetDistanceToPlayerX_rbo0(c, m);
                c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
                if(c.V0 == 0u) {
                    c.A0 = 2u;
                    c.RA = 0x80197CA8u;
                    SetSubStep_rbo0(c, m);
                }
            }
            c.V0 = a.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            // Shifting left by 16 keeps only the low halfword, so the test matches the ushort
            // stored at +0x80. A timer that starts at 0 wraps to 0xFFFF instead of ending.
            c.V0 = c.V0 << 16;
            if(c.V0 != 0u) {
                goto L_UpdateHitbox;
            }
            c.A0 = 3u;
            c.RA = 0x80197CCCu;
            SetSubStep_rbo0(c, m);
            goto L_UpdateHitbox;
        // Each frame both speeds lose 1/32 of themselves through an arithmetic shift, for example
        // 49152 - 1536 = 47616, while the animation at 0x80180000+3260 plays. When
        // AnimateEntity_rbo0 returns zero, L_Step9Turn flips facing and, with A0 = 1, puts step 5
        // back in sub-step 1.
        L_Step5Sub2:
            c.RA = 0x80197CDCu;
            MoveEntity_rbo0(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3260u;
            c.A1 = c.S1;
            c.V0 = a.ReadU32(c.S1 + 0x8u);
            c.V1 = a.ReadU32(c.S1 + 0xCu);
            // The speed updates sit between loading the AnimateEntity_rbo0 arguments and the call,
            // so they must not use A0 or A1.
            c.A2 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V0 - c.A2;
            a.WriteU32(c.S1 + 0x8u, c.V0);
            c.V0 = (uint)((int)c.V1 >> 5);
            c.V1 = c.V1 - c.V0;
            a.WriteU32(c.S1 + 0xCu, c.V1);
            c.RA = 0x80197D0Cu;
            AnimateEntity_rbo0(c, m);
            if(c.V0 != 0u) {
                c.A0 = 1u;
                goto L_UpdateHitbox;
            }
            c.A0 = 1u;
            goto L_Step9Turn;
        // Slows both speeds by a sixteenth, using division that rounds toward zero: adding 15 to
        // negative values before the shift makes -100 lose -6, just as 100 loses 6. Once the
        // updated X speed lies within ±8191, step 9 follows through L_SetStep9.
        L_Step5Sub3:
            c.RA = 0x80197D24u;
            MoveEntity_rbo0(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3196u;
            c.A1 = c.S1;
            c.RA = 0x80197D34u;
            AnimateEntity_rbo0(c, m);
            c.V1 = a.ReadU32(c.S1 + 0x8u);
            if((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.A0 = a.ReadU32(c.S1 + 0xCu);
            c.V0 = c.V1 - c.V0;
            a.WriteU32(c.S1 + 0x8u, c.V0);
            if((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = c.A0 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = a.ReadU32(c.S1 + 0x8u);
            c.V0 = c.A0 - c.V0;
            if((int)c.V1 < 0) {
                c.V1 = 0u - c.V1;
            }
            c.V1 = (uint)((int)c.V1 < 8192 ? 1 : 0);
            if(c.V1 == 0u) {
                a.WriteU32(c.S1 + 0xCu, c.V0);
                goto L_UpdateHitbox;
            }
            a.WriteU32(c.S1 + 0xCu, c.V0);
            goto L_SetStep9;
        // Step 6 uses the same 1/32 decay and 3260 animation as step 5 sub-step 2. When the
        // animation finishes, it sets +0x56 to 187, flips facing and requests step 5 itself rather
        // than a sub-step.
        L_Step6:
            c.RA = 0x80197D98u;
            MoveEntity_rbo0(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3260u;
            c.A1 = c.S1;
            c.V0 = a.ReadU32(c.S1 + 0x8u);
            c.V1 = a.ReadU32(c.S1 + 0xCu);
            c.A2 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V0 - c.A2;
            a.WriteU32(c.S1 + 0x8u, c.V0);
            c.V0 = (uint)((int)c.V1 >> 5);
            c.V1 = c.V1 - c.V0;
            a.WriteU32(c.S1 + 0xCu, c.V1);
            c.RA = 0x80197DC8u;
            AnimateEntity_rbo0(c, m);
            if(c.V0 != 0u) {
                c.A0 = 5u;
                goto L_UpdateHitbox;
            }
            c.A0 = 5u;
            c.V0 = a.ReadU16(c.S1 + 0x14u);
            c.V1 = 187u;
            a.WriteU16(c.S1 + 0x56u, (ushort)c.V1);
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            c.RA = 0x80197DE8u;
            SetStep_rbo0(c, m);
            goto L_UpdateHitbox;
        // Sub-step 0 checks whether the stored facing already matches the player's side: if so, it
        // requests sub-step 2 at once, otherwise it moves to sub-step 1. In either case the
        // 0x80180000+3260 animation runs this frame. When it finishes, L_Step9Turn flips facing,
        // sets +0x56 to 187 and requests sub-step 2.
        L_Step9:
            c.V1 = a.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 1u;
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if(c.V0 != 0u) {
                    if(c.V1 != 0u) {
                        goto L_UpdateHitbox;
                    }
                } else {
                    c.V0 = 2u;
                    if(c.V1 != c.V0) {
                        goto L_UpdateHitbox;
                    }
                    goto L_Step9Sub2;
                }
                c.S0 = a.ReadU16(c.S1 + 0x14u);
                c.RA = 0x80197E38u;
                GetSideToPlayer_rbo0(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                if(c.S0 == c.V0) {
                    c.A0 = 2u;
                    c.RA = 0x80197E50u;
                    SetSubStep_rbo0(c, m);
                } else {
                    c.V0 = a.ReadU16(c.S1 + 0x2Eu);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                }
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3260u;
            c.A1 = c.S1;
            c.RA = 0x80197E78u;
            AnimateEntity_rbo0(c, m);
            if(c.V0 != 0u) {
                c.A0 = 2u;
                goto L_UpdateHitbox;
            }
            c.A0 = 2u;
        // Shared by step 5 sub-step 2 (A0 = 1) and step 9 (A0 = 2). Whoever jumps here must first
        // load the target sub-step into A0.
        L_Step9Turn:
            c.V0 = a.ReadU16(c.S1 + 0x14u);
            c.V1 = 187u;
            a.WriteU16(c.S1 + 0x56u, (ushort)c.V1);
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            c.RA = 0x80197E98u;
            SetSubStep_rbo0(c, m);
            goto L_UpdateHitbox;
        // After the 0x80180000+3212 animation ends, SetStep_rbo0 is called for 11, then possibly
        // for 10, 12 and 13, in that order. Step 10 follows when the counter at 0x80180000+0x6B4
        // is positive and at least one of three things holds: bit 0 of the word at
        // 0x80070000+12076 is set, the player is 65 or more away, or bit 1 of the side result is
        // set.
        L_Step9Sub2:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3212u;
            c.A1 = c.S1;
            c.RA = 0x80197EB0u;
            AnimateEntity_rbo0(c, m);
            if(c.V0 != 0u) {
                goto L_UpdateHitbox;
            }
            c.A0 = 11u;
            c.RA = 0x80197EC0u;
            SetStep_rbo0(c, m);
            c.V0 = 0x80180000u;
            c.V0 = a.ReadU32(c.V0 + 0x6B4u);
            if((int)c.V0 <= 0) {
                goto L_UpdateHitbox;
            }
            c.RA = 0x80197EDCu;
            GetSideToPlayer_rbo0(c, m);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 + 12076u);
            c.V1 = c.V1 & 1u;
            if(c.V1 != 0u) {
                c.S0 = c.V0;
            } else {
                c.S0 = c.V0;
                c.RA = 0x80197EFCu;
                GetDistanceToPlayerX_rbo0(c, m);
                c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
                if(c.V0 == 0u) {
                    c.V0 = c.S0 & 2u;
                } else {
                    c.V0 = c.S0 & 2u;
                    if(c.V0 == 0u) {
                        goto L_Step9CheckRange;
                    }
                }
            }
            c.A0 = 10u;
            c.RA = 0x80197F18u;
            SetStep_rbo0(c, m);
        // The remaining checks need the counter at 2 or more. Step 12 is requested when the player
        // is at least 81 away and the facing equals (side & 1) ^ 1, the value steps 3 and 4 store
        // to face the player. Step 13 is requested last whenever the word at 0x80180000+0xC60 is
        // zero.
        L_Step9CheckRange:
            c.V0 = 0x80180000u;
            c.V0 = a.ReadU32(c.V0 + 0x6B4u);
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if(c.V0 != 0u) {
                goto L_UpdateHitbox;
            }
            c.V0 = c.S0 & 1u;
            c.S0 = c.V0 ^ 1u;
            c.RA = 0x80197F3Cu;
            GetDistanceToPlayerX_rbo0(c, m);
            c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S1 + 0x14u);
                if(c.V0 == c.S0) {
                    c.A0 = 12u;
                    c.RA = 0x80197F60u;
                    SetStep_rbo0(c, m);
                }
            }
            c.V0 = 0x80180000u;
            c.V0 = a.ReadU32(c.V0 + 0xC60u);
            if(c.V0 != 0u) {
                goto L_UpdateHitbox;
            }
            c.A0 = 13u;
            c.RA = 0x80197F7Cu;
            SetStep_rbo0(c, m);
            goto L_UpdateHitbox;
        // Step 10 is entered with V0 = 1. Sub-step 0 spawns one child with 40, sets a 32-frame
        // timer and plays 1630. Sub-step 1 waits out that timer through L_CountDown. Sub-step 2
        // sets 128 frames and plays 2003. Sub-step 3 spawns with 41 every fourth frame until
        // L_AnimateTimer requests step 7.
        L_Step10:
            c.V1 = a.ReadU16(c.S1 + 0x2Eu);
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if(c.V0 != 0u) {
                    if(c.V1 != 0u) {
                        goto L_UpdateHitbox;
                    }
                } else {
                    c.V0 = 2u;
                    if(c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L_Step10Sub2;
                    }
                    c.V0 = 3u;
                    if(c.V1 != c.V0) {
                        goto L_UpdateHitbox;
                    }
                    goto L_Step10Sub3;
                }
                // AllocEntity_rbo0 gets a start address and an end 6016 bytes later. On a zero
                // result the spawn is skipped, but the timer, sound and sub-step advance below
                // still happen.
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x80197FD8u;
                AllocEntity_rbo0(c, m);
                c.S0 = c.V0;
                if(c.S0 == 0u) {
                    c.A0 = 40u;
                } else {
                    c.A0 = 40u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x80197FF0u;
                    CreateEntityFromEntity_rbo0(c, m);
                    // The child is placed 10 to the right when facing is non-zero and 10 to the
                    // left otherwise, and 4 up. It takes the parent's facing, +0x30 = 3, and a
                    // +0x24 one above the parent's.
                    c.V0 = a.ReadU16(c.S1 + 0x14u);
                    if(c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 + 10u;
                    } else {
                        c.V0 = a.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 - 10u;
                    }
                    a.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x6u);
                    c.V0 = c.V0 - 4u;
                    a.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 0x14u);
                    a.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 0x24u);
                    c.V1 = 3u;
                    a.WriteU16(c.S0 + 0x30u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                }
                c.A0 = 1630u;
                c.V0 = 32u;
                a.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
                c.RA = 0x8019805Cu;
                PlaySfxPositional_rbo0(c, m);
                c.V0 = a.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3228u;
            c.A1 = c.S1;
            c.RA = 0x8019807Cu;
            AnimateEntity_rbo0(c, m);
            goto L_CountDown;
        L_Step10Sub2:
            c.A0 = 2003u;
            c.V0 = 128u;
            a.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            c.RA = 0x80198094u;
            PlaySfxPositional_rbo0(c, m);
            c.V0 = a.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
        L_Step10Sub3:
            c.V0 = a.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 & 3u;
            if(c.V0 != 0u) {
                goto L_AnimateTimer;
            }
            // The spawns in sub-step 3 use a second range starting at 0x80080000-22184, also 6016
            // bytes long.
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801980C8u;
            AllocEntity_rbo0(c, m);
            c.S0 = c.V0;
            if(c.S0 == 0u) {
                c.A0 = 41u;
                goto L_AnimateTimer;
            }
            c.A0 = 41u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801980E0u;
            CreateEntityFromEntity_rbo0(c, m);
            c.V0 = a.ReadU16(c.S1 + 0x14u);
            if(c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S0 + 0x2u);
                c.V0 = c.V0 + 10u;
            } else {
                c.V0 = a.ReadU16(c.S0 + 0x2u);
                c.V0 = c.V0 - 10u;
            }
            a.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x6u);
            c.V0 = c.V0 - 4u;
            a.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
            // +0x30 of each child alternates between 0 and 1. Spawns happen when the timer is a
            // multiple of 4, and bit 2 flips between consecutive multiples: 128 gives 0 and 124
            // gives 1.
            c.V0 = a.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 & 4u;
            c.V0 = (uint)(0u < c.V0 ? 1 : 0);
            a.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x14u);
            a.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x24u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
            goto L_AnimateTimer;
        // Step 11 follows the same four sub-steps as step 10 with other values. The first child
        // gets +0x30 = 4 and no sound is played. Sub-step 2 sets 80 frames and plays 2066.
        // Sub-step 3 spawns a child with 42 every frame (8 right or left, 6 up).
        L_Step11:
            c.V1 = a.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 1u;
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if(c.V0 != 0u) {
                    if(c.V1 != 0u) {
                        goto L_UpdateHitbox;
                    }
                } else {
                    c.V0 = 2u;
                    if(c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L_Step11Sub2;
                    }
                    c.V0 = 3u;
                    if(c.V1 != c.V0) {
                        goto L_UpdateHitbox;
                    }
                    goto L_Step11Sub3;
                }
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x801981A4u;
                AllocEntity_rbo0(c, m);
                c.S0 = c.V0;
                if(c.S0 == 0u) {
                    c.A0 = 40u;
                } else {
                    c.A0 = 40u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801981BCu;
                    CreateEntityFromEntity_rbo0(c, m);
                    c.V0 = a.ReadU16(c.S1 + 0x14u);
                    if(c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 + 10u;
                    } else {
                        c.V0 = a.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 - 10u;
                    }
                    a.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x6u);
                    c.V0 = c.V0 - 4u;
                    a.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 0x14u);
                    a.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 0x24u);
                    c.V1 = 4u;
                    a.WriteU16(c.S0 + 0x30u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                }
                c.V0 = a.ReadU16(c.S1 + 0x2Eu);
                c.V1 = 32u;
                a.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3228u;
            c.A1 = c.S1;
            c.RA = 0x8019823Cu;
            AnimateEntity_rbo0(c, m);
            goto L_CountDown;
        L_Step11Sub2:
            c.A0 = 2066u;
            c.V0 = 80u;
            a.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            c.RA = 0x80198254u;
            PlaySfxPositional_rbo0(c, m);
            c.V0 = a.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
        L_Step11Sub3:
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x80198274u;
            AllocEntity_rbo0(c, m);
            c.S0 = c.V0;
            if(c.S0 == 0u) {
                c.A0 = 42u;
            } else {
                c.A0 = 42u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x8019828Cu;
                CreateEntityFromEntity_rbo0(c, m);
                c.V0 = a.ReadU16(c.S1 + 0x14u);
                if(c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 0x2u);
                    c.V0 = c.V0 + 8u;
                } else {
                    c.V0 = a.ReadU16(c.S0 + 0x2u);
                    c.V0 = c.V0 - 8u;
                }
                a.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x6u);
                c.V0 = c.V0 - 6u;
                a.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x14u);
                a.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x24u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
            }
            // Tests the timer before L_AnimateTimer decrements it. The first sub-step 3 frame sees
            // 80, then 72, 64 and so on, so 1650 plays ten times over the 80 frames.
            c.V0 = a.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 & 7u;
            if(c.V0 != 0u) {
                goto L_AnimateTimer;
            }
            c.A0 = 1650u;
            c.RA = 0x80198300u;
            PlaySfxPositional_rbo0(c, m);
            goto L_AnimateTimer;
        // Step 12 is entered with V0 = 1. Sub-step 0 spawns a child with 40 and +0x30 = 5 and
        // plays 1681. Sub-step 1 counts 32 frames. Sub-step 2 spawns three children with 43 in one
        // frame and sets 64 frames. Sub-step 3 goes through L_CheckSub3 to L_AnimateTimer, which
        // ends in step 7.
        L_Step12:
            c.V1 = a.ReadU16(c.S1 + 0x2Eu);
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if(c.V0 != 0u) {
                    if(c.V1 != 0u) {
                        goto L_UpdateHitbox;
                    }
                } else {
                    c.V0 = 2u;
                    if(c.V1 == c.V0) {
                        c.S2 = 0u;
                        goto L_Step12Sub2;
                    }
                    c.S2 = 0u;
                    c.V0 = 3u;
                    goto L_CheckSub3;
                }
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x80198354u;
                AllocEntity_rbo0(c, m);
                c.S0 = c.V0;
                if(c.S0 == 0u) {
                    c.A0 = 40u;
                } else {
                    c.A0 = 40u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x8019836Cu;
                    CreateEntityFromEntity_rbo0(c, m);
                    c.V0 = a.ReadU16(c.S1 + 0x14u);
                    if(c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 + 10u;
                    } else {
                        c.V0 = a.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 - 10u;
                    }
                    a.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x6u);
                    c.V0 = c.V0 - 4u;
                    a.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 0x14u);
                    a.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 0x24u);
                    c.V1 = 5u;
                    a.WriteU16(c.S0 + 0x30u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                }
                c.A0 = 1681u;
                c.V0 = 32u;
                a.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
                c.RA = 0x801983D8u;
                PlaySfxPositional_rbo0(c, m);
                c.V0 = a.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3228u;
            c.A1 = c.S1;
            c.RA = 0x801983F8u;
            AnimateEntity_rbo0(c, m);
            goto L_CountDown;
        // Spawns three children in one frame. S3 starts at 0xFFFFFE00 and rises by 512 per shot,
        // so with non-zero facing +0x1E gets 0xFE00, 0 and 0x200. With facing zero, +0x1E is
        // overwritten by (S2 << 9) + 1536, giving 1536, 2048 and 2560. A failed allocation skips
        // that shot but still counts it.
        L_Step12Sub2:
            c.S4 = 0x80080000u;
            c.S4 = c.S4 - 22184u;
            c.S3 = 0xFFFFFE00u;
            while(true) {
                Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016u;
                c.RA = 0x80198418u;
                AllocEntity_rbo0(c, m);
                c.S0 = c.V0;
                if(c.S0 == 0u) {
                    c.A0 = 43u;
                } else {
                    c.A0 = 43u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x80198430u;
                    CreateEntityFromEntity_rbo0(c, m);
                    c.V0 = a.ReadU16(c.S1 + 0x14u);
                    if(c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 + 8u;
                    } else {
                        c.V0 = a.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 - 8u;
                    }
                    a.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x6u);
                    c.V0 = c.V0 - 6u;
                    a.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 0x14u);
                    a.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 0x24u);
                    a.WriteU16(c.S0 + 0x1Eu, (ushort)c.S3);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 0x14u);
                    if(c.V0 != 0u) {
                        c.V1 = c.S2 << 9;
                    } else {
                        c.V1 = c.S2 << 9;
                        c.V0 = c.V1 + 1536u;
                        a.WriteU16(c.S0 + 0x1Eu, (ushort)c.V0);
                    }
                }
                c.S2 = c.S2 + 1u;
                c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
                if(c.V0 == 0u) {
                    break;
                }
                c.S3 = c.S3 + 512u;
            }
            c.S3 = c.S3 + 512u;
            c.A0 = 1679u;
            c.RA = 0x801984B8u;
            PlaySfxPositional_rbo0(c, m);
            c.V0 = a.ReadU16(c.S1 + 0x2Eu);
            c.V1 = 64u;
            goto L_SetTimerNextSub;
        // Sub-step 0 sets a 32-frame timer and plays 1650. Sub-step 1 spawns a child with 40 every
        // fourth frame, with Random & 31 added to its Y and +0x30 = 6. Sub-step 2 spawns one child
        // with 44 and sets 128 frames. Sub-step 3 waits out that timer and then goes to step 7.
        L_Step13:
            c.V1 = a.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 1u;
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L_Step13Sub1;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if(c.V0 != 0u) {
                if(c.V1 == 0u) {
                    c.A0 = 1650u;
                    goto L_Step13Sub0;
                }
                c.A0 = 1650u;
                goto L_UpdateHitbox;
            }
            c.V0 = 2u;
            if(c.V1 == c.V0) {
                c.V0 = 3u;
                goto L_Step13Sub2;
            }
            c.V0 = 3u;
        // Reached from steps 12 and 13 with V0 = 3 and V1 = the sub-step; only sub-step 3 goes on
        // to the shared timer.
        L_CheckSub3:
            if(c.V1 != c.V0) {
                goto L_UpdateHitbox;
            }
            goto L_AnimateTimer;
        L_Step13Sub0:
            c.V0 = 32u;
            a.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            c.RA = 0x80198514u;
            PlaySfxPositional_rbo0(c, m);
            c.V0 = a.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
        L_Step13Sub1:
            c.V0 = a.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 & 3u;
            if(c.V0 == 0u) {
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x80198548u;
                AllocEntity_rbo0(c, m);
                c.S0 = c.V0;
                if(c.S0 == 0u) {
                    c.A0 = 40u;
                } else {
                    c.A0 = 40u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x80198560u;
                    CreateEntityFromEntity_rbo0(c, m);
                    c.RA = 0x80198568u;
                    Random_rbo0(c, m);
                    c.V1 = a.ReadU16(c.S0 + 0x6u);
                    c.V0 = c.V0 & 31u;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S0 + 0x6u, (ushort)c.V1);
                    // This child gets a +0x24 one less than the parent's, where the other spawns
                    // use one more.
                    c.V0 = a.ReadU16(c.S1 + 0x24u);
                    c.V1 = 6u;
                    a.WriteU16(c.S0 + 0x30u, (ushort)c.V1);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                }
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3228u;
            c.A1 = c.S1;
            c.RA = 0x8019859Cu;
            AnimateEntity_rbo0(c, m);
            goto L_CountDown;
        L_Step13Sub2:
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801985B4u;
            AllocEntity_rbo0(c, m);
            c.S0 = c.V0;
            if(c.S0 == 0u) {
                c.A0 = 44u;
            } else {
                c.A0 = 44u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801985CCu;
                CreateEntityFromEntity_rbo0(c, m);
                // The child takes the parent's X, and its Y is 200 minus the global at
                // 0x80070000+12434.
                c.V0 = a.ReadU16(c.S1 + 0x2u);
                a.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
                c.V1 = 0x80070000u;
                c.V1 = a.ReadU16(c.V1 + 12434u);
                c.V0 = 200u;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S1 + 0x2Eu);
            c.V1 = 128u;
        // Expects V1 = the new timer and V0 = the current sub-step. It stores both and falls into
        // L_AnimateTimer in the same frame, so for example a 128 timer is already 127 when the
        // frame ends.
        L_SetTimerNextSub:
            a.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
        // Shared end of steps 10 to 13: animates with the data at 0x80180000+3228 and counts the
        // timer down. When the timer's low halfword reaches zero it calls SetStep_rbo0(7), and
        // step 7 then plays the 3244 animation and goes on to step 5.
        L_AnimateTimer:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3228u;
            c.A1 = c.S1;
            c.RA = 0x80198610u;
            AnimateEntity_rbo0(c, m);
            c.V0 = a.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if(c.V0 != 0u) {
                goto L_UpdateHitbox;
            }
            c.A0 = 7u;
            c.RA = 0x80198634u;
            SetStep_rbo0(c, m);
            goto L_UpdateHitbox;
        // Sub-step 0 plays 2067 and sets X speed to 0x20000 (131072) if bit 0 of the
        // GetSideToPlayer_rbo0 result is set, otherwise to 0xFFFE0000 (-131072). It also sets Y
        // speed to 0xFFFD8000 (-163840) and a 16-frame timer.
        L_Step8:
            c.V0 = a.ReadU16(c.S1 + 0x2Eu);
            if(c.V0 == 0u) {
                c.A0 = 2067u;
                c.RA = 0x80198654u;
                PlaySfxPositional_rbo0(c, m);
                c.RA = 0x8019865Cu;
                GetSideToPlayer_rbo0(c, m);
                c.V0 = c.V0 & 1u;
                if(c.V0 != 0u) {
                    c.V0 = 131072u;
                } else {
                    c.V0 = 131072u;
                    c.V0 = 0xFFFE0000u;
                }
                a.WriteU32(c.S1 + 0x8u, c.V0);
                c.V0 = 0xFFFD0000u;
                c.V0 = c.V0 | 32768u;
                a.WriteU32(c.S1 + 0xCu, c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x2Eu);
                c.V1 = 16u;
                a.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3268u;
            c.A1 = c.S1;
            c.RA = 0x801986A0u;
            AnimateEntity_rbo0(c, m);
            c.RA = 0x801986A8u;
            MoveEntity_rbo0(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3180u;
            c.V0 = a.ReadU32(c.S1 + 0x8u);
            c.V1 = a.ReadU32(c.S1 + 0xCu);
            c.A1 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V0 - c.A1;
            // Each frame X loses 1/32 and Y gains 6144. Over the 16 frames Y speed climbs from
            // -163840 to -65536 before step 9 is requested. A0 was already loaded for
            // func_us_80194338, so this arithmetic uses other registers.
            c.V1 = c.V1 + 6144u;
            a.WriteU32(c.S1 + 0x8u, c.V0);
            a.WriteU32(c.S1 + 0xCu, c.V1);
            c.RA = 0x801986D0u;
            func_us_80194338(c, m);
            c.V0 = a.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if(c.V0 != 0u) {
                goto L_UpdateHitbox;
            }
        // Also the exit of step 5 sub-step 3.
        L_SetStep9:
            c.A0 = 9u;
            c.RA = 0x801986F4u;
            SetStep_rbo0(c, m);
            goto L_UpdateHitbox;
        // Sub-step 0, entered with V1 = 32 for the timer, clears +0x3C and X speed and sets Y
        // speed to -163840. It adds one to the counter at 0x80180000+0x6B4 that steps 5 and 9
        // read, plays 2068, and falls into sub-step 1's work in the same frame.
        L_Step14:
            c.V1 = a.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 1u;
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if(c.V0 != 0u) {
                    if(c.V1 == 0u) {
                        c.V1 = 32u;
                        goto L_Step14Sub0;
                    }
                    c.V1 = 32u;
                    goto L_UpdateHitbox;
                }
                c.V0 = 2u;
                if(c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L_Step14Sub2;
                }
                c.V0 = 3u;
                if(c.V1 != c.V0) {
                    goto L_UpdateHitbox;
                }
                goto L_Step14Sub3;
            L_Step14Sub0:
                c.V0 = 0xFFFD0000u;
                c.V0 = c.V0 | 32768u;
                a.WriteU32(c.S1 + 0xCu, c.V0);
                c.V0 = 0x80180000u;
                c.V0 = a.ReadU32(c.V0 + 0x6B4u);
                a.WriteU16(c.S1 + 0x3Cu, (ushort)0);
                a.WriteU32(c.S1 + 0x8u, 0u);
                a.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                c.At = 0x80180000u;
                a.WriteU32(c.At + 0x6B4u, c.V0);
                c.A0 = 2068u;
                c.RA = 0x80198774u;
                PlaySfxPositional_rbo0(c, m);
                c.V0 = a.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3268u;
            c.A1 = c.S1;
            c.RA = 0x80198794u;
            AnimateEntity_rbo0(c, m);
            c.RA = 0x8019879Cu;
            MoveEntity_rbo0(c, m);
            c.V0 = a.ReadU32(c.S1 + 0xCu);
            c.V1 = a.ReadU16(c.S1 + 0x80u);
            // The shift by 4 is arithmetic, so a negative Y speed loses a rounded-down sixteenth:
            // -163840 becomes -153600 after the first frame. When the 32-frame timer ends, 2003
            // plays, a 64-frame timer starts and sub-step 2 begins.
            c.A0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 - 1u;
            a.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if(c.V1 != 0u) {
                a.WriteU32(c.S1 + 0xCu, c.V0);
                goto L_UpdateHitbox;
            }
            a.WriteU32(c.S1 + 0xCu, c.V0);
            c.A0 = 2003u;
            c.RA = 0x801987C8u;
            PlaySfxPositional_rbo0(c, m);
            c.V0 = a.ReadU16(c.S1 + 0x2Eu);
            c.V1 = 64u;
            a.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
            goto L_NextSubStep;
        // Each frame moves and adds 4096 to Y speed, with no cap. When the low two bits of the
        // global word at 0x80040000-13928 are zero, it spawns a child with 40, +0x30 = 9, 12 added
        // to its Y and +0x24 one above the parent's. The countdown then leads to sub-step 3.
        L_Step14Sub2:
            c.RA = 0x801987E0u;
            MoveEntity_rbo0(c, m);
            c.V0 = a.ReadU32(c.S1 + 0xCu);
            c.V1 = 0x80040000u;
            c.V1 = a.ReadU32(c.V1 - 13928u);
            c.V0 = c.V0 + 4096u;
            c.V1 = c.V1 & 3u;
            if(c.V1 != 0u) {
                a.WriteU32(c.S1 + 0xCu, c.V0);
            } else {
                a.WriteU32(c.S1 + 0xCu, c.V0);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x8019880Cu;
                AllocEntity_rbo0(c, m);
                c.S0 = c.V0;
                if(c.S0 == 0u) {
                    c.A0 = 40u;
                } else {
                    c.A0 = 40u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x80198824u;
                    CreateEntityFromEntity_rbo0(c, m);
                    c.V0 = a.ReadU16(c.S1 + 0x24u);
                    c.V1 = 9u;
                    a.WriteU16(c.S0 + 0x30u, (ushort)c.V1);
                    c.V1 = a.ReadU16(c.S0 + 0x6u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 + 12u;
                    a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 0x6u, (ushort)c.V1);
                }
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3180u;
            c.RA = 0x80198854u;
            func_us_80194338(c, m);
        // Shared countdown: when the timer's low halfword reaches zero the sub-step advances by
        // one. Steps 10 to 14 use it to end their waiting sub-steps.
        L_CountDown:
            c.V0 = a.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if(c.V0 != 0u) {
                goto L_UpdateHitbox;
            }
            c.V0 = a.ReadU16(c.S1 + 0x2Eu);
        // Callers jump here with V0 holding the current sub-step, which is incremented and stored.
        L_NextSubStep:
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            goto L_UpdateHitbox;
        // Final state: sets +0x56 to 0 and returns directly, skipping L_UpdateHitbox and the
        // bounds clamp. Nothing here changes the step, so this repeats every frame.
        L_Step14Sub3:
            a.WriteU16(c.S1 + 0x56u, (ushort)0);
            goto L_Return;
        }
        // Step 7 lands here: it plays the 0x80180000+3244 animation and, when AnimateEntity_rbo0
        // returns zero, L_SetStep5 sends it to step 5. Step 3 also jumps to L_SetStep5.
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 3244u;
        c.A1 = c.S1;
        c.RA = 0x8019889Cu;
        AnimateEntity_rbo0(c, m);
        if(c.V0 != 0u) {
            goto L_UpdateHitbox;
        }
    L_SetStep5:
        c.A0 = 5u;
        c.RA = 0x801988ACu;
        SetStep_rbo0(c, m);
        goto L_UpdateHitbox;
    // Step 255 prints the signed +0x56 value with FntPrint, using the format at 0x80190000+13928.
    // It changes that value from the halfword at 0x80090000+29848: bit 128 adds one and bit 32
    // subtracts one. +0x30 and +0x2E act as latches, so a bit held over many frames changes the
    // value once, and each latch clears when its bit is clear.
    L_StepDebug:
        c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x56u);
        c.A0 = 0x80190000u;
        c.A0 = c.A0 + 13928u;
        c.RA = 0x801988C8u;
        FntPrint(c, m);
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16(c.V0 + 29848u);
        c.V0 = c.V0 & 128u;
        if(c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S1 + 0x30u);
            if(c.V0 != 0u) {
                goto L_UpdateHitbox;
            }
            c.V0 = a.ReadU16(c.S1 + 0x56u);
            c.V1 = a.ReadU16(c.S1 + 0x30u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | 1u;
            a.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
            a.WriteU16(c.S1 + 0x30u, (ushort)c.V1);
        } else {
            a.WriteU16(c.S1 + 0x30u, (ushort)0);
        }
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16(c.V0 + 29848u);
        c.V0 = c.V0 & 32u;
        if(c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S1 + 0x2Eu);
            if(c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S1 + 0x56u);
                c.V1 = a.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
            }
        } else {
            a.WriteU16(c.S1 + 0x2Eu, (ushort)0);
        }
    // Looks up a 4-byte record. The signed +0x56 value indexes a byte table at 0x80180000+1816,
    // and that byte times 4 selects a record in the table at 0x80180000+1720. For example, +0x56 =
    // 5 with byte 3 at 1816+5 reads from 1720+12. Bytes 0 and 1 go to +0x10 and +0x12, and bytes 2
    // and 3 to +0x46 and +0x47.
    L_UpdateHitbox:
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x56u);
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU8(c.At + 1816u);
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 1720u;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1u;
        // Shifting left 24 and then arithmetic right 24 sign-extends the byte, so 0xF0 is stored
        // as 0xFFF0 (-16).
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S1 + 0x10u, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S1 + 0x12u, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1);
        a.WriteU8(c.S1 + 0x46u, (byte)c.V0);
        c.V0 = a.ReadU8(c.V1 + 1u);
        // Bounds are checked in a space offset by two globals: X plus the halfword at
        // 0x80070000+12430, and Y plus the one at +12434.
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x6u);
        a.WriteU8(c.S1 + 0x47u, (byte)c.V0);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 12434u);
        c.A0 = 0x80070000u;
        c.A0 = (uint)(short)a.ReadU16(c.A0 + 12430u);
        c.A1 = c.V1 + c.V0;
        c.A2 = c.A0;
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x2u);
        // Only the edge the entity is moving toward is clamped. With negative X speed that is the
        // left bound 80; otherwise it is the right bound 432, where 432 passes and 433 or more is
        // set back. For example, an offset of 16 and X of 420 gives 436, so X becomes 432 - 16 =
        // 416.
        c.V1 = a.ReadU32(c.S1 + 0x8u);
        if((int)c.V1 >= 0) {
            c.V0 = c.V0 + c.A0;
        } else {
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = 80u;
                goto L_ClampY;
            }
            c.V0 = 80u;
            c.V0 = c.V0 - c.A2;
            goto L_StoreX;
        }
        c.V0 = (uint)((int)c.V0 < 433 ? 1 : 0);
        if(c.V0 != 0u) {
            c.V0 = 432u;
            goto L_ClampY;
        }
        c.V0 = 432u;
        c.V0 = c.V0 - c.A2;
    L_StoreX:
        a.WriteU16(c.S1 + 0x2u, (ushort)c.V0);
    // Y is clamped only while Y speed is negative. If Y plus the +12434 global is below 64, Y
    // becomes 64 minus that global; there is no lower bound here.
    L_ClampY:
        c.V0 = a.ReadU32(c.S1 + 0xCu);
        if((int)c.V0 >= 0) {
            c.V0 = (uint)((int)c.A1 < 64 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.A1 < 64 ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = 64u;
            } else {
                c.V0 = 64u;
                c.V1 = 0x80070000u;
                c.V1 = a.ReadU16(c.V1 + 12434u);
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
            }
        }
    // Restores the saved registers and pops the frame. Step 14 sub-step 3 jumps here directly,
    // bypassing the table lookup and clamps.
    L_Return:
        c.RA = a.ReadU32(c.SP + 0x2Cu);
        c.S4 = a.ReadU32(c.SP + 0x28u);
        c.S3 = a.ReadU32(c.SP + 0x24u);
        c.S2 = a.ReadU32(c.SP + 0x20u);
        c.S1 = a.ReadU32(c.SP + 0x1Cu);
        c.S0 = a.ReadU32(c.SP + 0x18u);
        c.SP = c.SP + 0x30u;
    }
}
