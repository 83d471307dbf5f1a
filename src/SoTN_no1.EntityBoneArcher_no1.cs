/*
 * Runs one update of an entity state machine for the entity whose base address arrives in A0. The
 * step halfword at +0x2C picks a handler, and +0x2E serves as a per-step sub-step and first-entry
 * marker. Steps 3 to 6 move the entity and run countdowns that choose among attack steps 7 to 10,
 * which animate from a 12-byte-per-row table and spawn type 0x45 entities on chosen frames. Step
 * 11 spawns up to nine entities, and step 12 counts down and spawns one; both then destroy the
 * entity. Every other path ends in a shared block that sets four fields from the signed halfword
 * at +0x56.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBoneArcher_no1(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException when m is not a PSMemory. All field offsets below
        // are byte offsets from the entity base held in S1.
        var ps = (PSMemory)m;
        // This reserves a 56-byte frame and stores S0–S7 and RA at +0x10..+0x30. The method has a
        // single exit at EpilogueJump, which reloads them, so every path, Destroy included,
        // restores them.
        c.SP -= 56u;
        ps.WriteU32(c.SP + 0x14u, c.S1);
        // S1 takes the entity pointer only after its old value is stored on the line above. It
        // keeps that pointer for the rest of the method and is passed as A1 to AnimateEntity_no1
        // and CreateEntityFromEntity_no1.
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 0x30u, c.RA);
        ps.WriteU32(c.SP + 0x2Cu, c.S7);
        ps.WriteU32(c.SP + 0x28u, c.S6);
        ps.WriteU32(c.SP + 0x24u, c.S5);
        ps.WriteU32(c.SP + 0x20u, c.S4);
        ps.WriteU32(c.SP + 0x1Cu, c.S3);
        ps.WriteU32(c.SP + 0x18u, c.S2);
        ps.WriteU32(c.SP + 0x10u, c.S0);
        // When bit 0x100 of the word at +0x34 is set, +0x3C is cleared and step 0xB is requested.
        // The step at +0x2C is read only after this, so if SetStep_no1 changes it, the dispatch
        // below already sees the new value.
        c.V0 = ps.ReadU32(c.S1 + 0x34u);
        c.V0 &= 0x100u;
        if (c.V0 != 0u) {
            ps.WriteU16(c.S1 + 0x3Cu, (ushort)0);
            c.A0 = 0xBu;
            c.RA = 0x801D05E4u;
            SetStep_no1(c, m);
        }
        // This compare tree maps the unsigned step to a label: 0, 1, 2 and 3 go to their own
        // handlers, 4 and 5 share one, 6 is the code after this if/else, 7–10 share one, and 11,
        // 12, 13, 14 and 0xFF each have their own.
        c.A0 = ps.ReadU16(c.S1 + 0x2Cu);
        c.V0 = 0x6u;
        // For step 6, control jumps past the whole else block to the handler that follows it.
        if (c.A0 == c.V0) {
            c.V0 = (int)c.A0 < 0x7 ? 1u : 0u;
        } else {
            c.V0 = (int)c.A0 < 0x7 ? 1u : 0u;
            // Values of 7 and above leave this branch and continue at the 0xC comparison.
            if (c.V0 == 0u) {
                c.V0 = 0x2u;
            } else {
                c.V0 = 0x2u;
                if (c.A0 == c.V0) {
                    c.V0 = (int)c.A0 < 0x3 ? 1u : 0u;
                    goto Step2;
                }
                c.V0 = (int)c.A0 < 0x3 ? 1u : 0u;
                if (c.V0 != 0u) {
                    // Below 3, only 0 and 1 remain, because 2 was taken above; any other value
                    // would skip straight to UpdateHitbox.
                    if (c.A0 == 0u) {
                        c.V0 = 0x1u;
                        goto Step0;
                    }
                    c.V0 = 0x1u;
                    if (c.A0 != c.V0) {
                        goto UpdateHitbox;
                    }
                    goto Step1;
                }
                c.V0 = 0x3u;
                if (c.A0 != c.V0) {
                    goto Step4And5;
                }
                goto Step3;
            }
            // Among values of 7 and above, 12 is checked first, then 11, then 7–10. A1 = 1 is
            // loaded here because Steps7To10 uses it as a compare constant.
            c.V0 = 0xCu;
            if (c.A0 == c.V0) {
                c.V0 = (int)c.A0 < 0xD ? 1u : 0u;
                goto Step12;
            }
            c.V0 = (int)c.A0 < 0xD ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = (int)c.A0 < 0xB ? 1u : 0u;
            } else {
                c.V0 = (int)c.A0 < 0xB ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.A1 = 0x1u;
                    goto Steps7To10;
                }
                c.A1 = 0x1u;
                goto Step11;
            }
            // Values of 13 and above: 13, 14 and 0xFF have handlers. Any other value, for example
            // 0x20, runs only the UpdateHitbox block.
            c.V0 = 0xEu;
            if (c.A0 == c.V0) {
                c.V0 = (int)c.A0 < 0xE ? 1u : 0u;
                goto Step14;
            }
            c.V0 = (int)c.A0 < 0xE ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = 0xFFu;
                goto Step13;
            }
            c.V0 = 0xFFu;
            if (c.A0 != c.V0) {
                goto UpdateHitbox;
            }
            goto Step255;
            Step0:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xAC4u;
            c.RA = 0x801D0690u;
            InitializeEntity_no1(c, m);
            // A nonzero halfword at +0x30 writes step 12 directly, clears +0x3C and ORs 0xC0202000
            // into the flags. It also sets +0x56 to +0x30 plus 0x18, so a value of 3 gives 0x1B.
            c.V0 = ps.ReadU16(c.S1 + 0x30u);
            if (c.V0 == 0u) {
                c.A0 = 0xC0200000u;
            } else {
                c.A0 = 0xC0200000u;
                c.V0 = 0xCu;
                ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 0x30u);
                c.V1 = ps.ReadU32(c.S1 + 0x34u);
                c.A0 = c.A0 | 0x2000u;
                ps.WriteU16(c.S1 + 0x3Cu, (ushort)0);
                c.V0 = c.V0 + 0x18u;
                c.V1 = c.V1 | c.A0;
                ps.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                ps.WriteU32(c.S1 + 0x34u, c.V1);
                goto UpdateHitbox;
            }
            // With +0x30 zero, bit 0 of this call's result is inverted into +0x14: a result of 1
            // stores 0, and a result of 0 stores 1. The same idiom recurs in several steps below.
            c.RA = 0x801D06D4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
            c.V0 = c.V0 & 0x1u;
            c.V0 = c.V0 ^ 0x1u;
            ps.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            goto UpdateHitbox;
            // The call and table here match step 6. When bit 0 of the result is set, 2 is stored
            // straight into +0x2C rather than through SetStep_no1.
            Step1:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2BD8u;
            c.RA = 0x801D06F4u;
            UnkCollisionFunc3_no1(c, m);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0u) {
                c.V0 = 0x2u;
                goto UpdateHitbox;
            }
            c.V0 = 0x2u;
            ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
            goto UpdateHitbox;
            // Facing is refreshed on every call. A signed result below 0x80 from the second call
            // moves to step 3.
            Step2:
            c.RA = 0x801D0710u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
            c.V0 = c.V0 & 0x1u;
            c.V0 = c.V0 ^ 0x1u;
            ps.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            c.RA = 0x801D0720u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4458u);
            c.V0 = (uint)((int)c.V0 < 0x80 ? 1 : 0);
            if (c.V0 != 0u) {
                goto SetStep3;
            }
            goto UpdateHitbox;
            // On first entry, when +0x2E is 0, the countdown at +0x84 is armed to 0x40 and +0x2E
            // is bumped so it is not armed again. The halfword at +0x56 is forced to 1 on every
            // call.
            Step3:
            c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
            if (c.V0 != 0u) {
                c.V0 = 0x1u;
            } else {
                c.V0 = 0x1u;
                c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
                c.V1 = 0x40u;
                ps.WriteU16(c.S1 + 0x84u, (ushort)c.V1);
                c.V0 = c.V0 + 0x1u;
                ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                c.V0 = 0x1u;
            }
            ps.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
            c.RA = 0x801D0764u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
            c.V0 = c.V0 & 0x1u;
            c.V0 = c.V0 ^ 0x1u;
            ps.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            c.RA = 0x801D0774u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4458u);
            // A result below 0x60 requests step 0xD, but execution still runs the countdown below.
            // A countdown hitting zero in the same call therefore calls SetStep_no1 a second time.
            c.V0 = (uint)((int)c.V0 < 0x60 ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = 0xDu;
                c.RA = 0x801D0788u;
                SetStep_no1(c, m);
            }
            // The shift tests only the low 16 bits of the new value. From 0x40 the countdown
            // reaches zero on its 64th call. If it was already 0, it wraps to 0xFFFF.
            c.V0 = ps.ReadU16(c.S1 + 0x84u);
            c.V0 = c.V0 - 0x1u;
            ps.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto UpdateHitbox;
            }
            // The next step is 7 plus the rotation byte at +0x8C, so the bytes 0, 1 and 2 select
            // steps 7, 8 and 9.
            c.S0 = ps.ReadU8(c.S1 + 0x8Cu);
            c.A0 = c.S0 + 0x7u;
            goto NextAttack;
            // Plays the animation at 0x80182C04 until AnimateEntity_no1 returns 0, then moves to
            // step 5.
            Step13:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2C04u;
            c.A1 = c.S1;
            c.RA = 0x801D07C0u;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0u) {
                goto UpdateHitbox;
            }
            c.A0 = 0x5u;
            c.RA = 0x801D07D0u;
            SetStep_no1(c, m);
            goto UpdateHitbox;
            // Plays the animation at 0x80182C0C until AnimateEntity_no1 returns 0, then moves to
            // step 3.
            Step14:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2C0Cu;
            c.A1 = c.S1;
            c.RA = 0x801D07E8u;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0u) {
                goto UpdateHitbox;
            }
            goto SetStep3;
            // Steps 4 and 5 share this code. On first entry they arm the countdown at +0x86 to
            // 0x40 and bump +0x2E.
            Step4And5:
            c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
            if (c.V0 != 0u) {
                c.V1 = 0x40u;
            } else {
                c.V1 = 0x40u;
                c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
                ps.WriteU16(c.S1 + 0x86u, (ushort)c.V1);
                c.V0 = c.V0 + 0x1u;
                ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2BF8u;
            c.A1 = c.S1;
            c.RA = 0x801D0828u;
            // Facing is refreshed only on calls where this animation returns 0.
            AnimateEntity_no1(c, m);
            if (c.V0 == 0u) {
                c.RA = 0x801D0838u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
                c.V0 = c.V0 & 0x1u;
                c.V0 = c.V0 ^ 0x1u;
                ps.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            }
            // S0 = 0 means no explicit next step has been chosen yet. The result of
            // UnkCollisionFunc2_no1 is kept in S5 so it is still available after the later calls.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2BE8u;
            c.S0 = 0u;
            c.RA = 0x801D0854u;
            UnkCollisionFunc2_no1(c, m);
            c.V1 = ps.ReadU16(c.S1 + 0x14u);
            // A nonzero +0x14 stores 0xC000 at +0x8. A zero +0x14 stores 0xFFFF4000, which is
            // −0xC000 as a signed 32-bit value.
            if (c.V1 == 0u) {
                c.S5 = c.V0;
            } else {
                c.S5 = c.V0;
                c.V0 = 0xC000u;
                goto SetVelocityX;
            }
            c.V0 = 0xFFFF0000u;
            c.V0 = c.V0 | 0x4000u;
            SetVelocityX:
            ps.WriteU32(c.S1 + 0x8u, c.V0);
            // Step 5 negates the word at +0x8, so it moves opposite to step 4 for the same facing.
            c.V0 = ps.ReadU16(c.S1 + 0x2Cu);
            c.A0 = 0x5u;
            if (c.V0 == c.A0) {
                c.V0 = ps.ReadU32(c.S1 + 0x8u);
                c.V0 = 0x0u - c.V0;
                ps.WriteU32(c.S1 + 0x8u, c.V0);
            }
            // Step 4 takes the else branch. Step 5 continues below this if. A step that is neither
            // goes straight to the countdown.
            c.V1 = ps.ReadU16(c.S1 + 0x2Cu);
            c.V0 = 0x4u;
            if (c.V1 != c.V0) {
                if (c.V1 != c.A0) {
                    goto AttackCountdown;
                }
            } else {
                // In step 4, a result below 0x40 requests step 5. If bit 0x80 of S5 is set and the
                // call with 0x80182BF0 and 2 returns bit 1, step 6 is requested as well, and that
                // later request comes last.
                c.RA = 0x801D08C0u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4458u);
                c.V0 = (uint)((int)c.V0 < 0x40 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.S5 & 0x80u;
                } else {
                    c.V0 = c.S5 & 0x80u;
                    c.A0 = 0x5u;
                    c.RA = 0x801D08D4u;
                    SetStep_no1(c, m);
                    c.V0 = c.S5 & 0x80u;
                }
                if (c.V0 == 0u) {
                    goto AttackCountdown;
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2BF0u;
                c.A1 = 0x2u;
                c.RA = 0x801D08F0u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4F8Cu);
                c.V0 = c.V0 & 0x2u;
                if (c.V0 == 0u) {
                    goto AttackCountdown;
                }
                c.A0 = 0x6u;
                c.RA = 0x801D0904u;
                SetStep_no1(c, m);
                goto AttackCountdown;
            }
            // In step 5, a signed result of 0x81 or more requests step 4.
            c.RA = 0x801D0914u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4458u);
            c.V0 = (uint)((int)c.V0 < 0x81 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.S5 & 0x80u;
            } else {
                c.V0 = c.S5 & 0x80u;
                c.A0 = 0x4u;
                c.RA = 0x801D0928u;
                SetStep_no1(c, m);
                c.V0 = c.S5 & 0x80u;
            }
            // When bit 0x80 of S5 is set in step 5, S0 becomes 0xA and +0x86 becomes 1. The
            // countdown below then goes 1 − 1 = 0 in this same call, so SetStep_no1 is called with
            // 10 at once.
            if (c.V0 == 0u) {
                c.V0 = 0x1u;
            } else {
                c.V0 = 0x1u;
                c.S0 = 0xAu;
                ps.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x86u, (ushort)c.V0);
            }
            // Shared countdown for steps 4 and 5. When the low 16 bits reach zero, the next step
            // is chosen and requested.
            AttackCountdown:
            c.V0 = ps.ReadU16(c.S1 + 0x86u);
            c.V0 = c.V0 - 0x1u;
            ps.WriteU16(c.S1 + 0x86u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto UpdateHitbox;
            }
            // A nonzero S0 overrides the 7 + rotation choice, but +0x8C still advances at
            // NextAttack.
            if (c.S0 != 0u) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.S0 = ps.ReadU8(c.S1 + 0x8Cu);
                c.S0 = c.S0 + 0x7u;
                c.A0 = c.S0;
            }
            // After requesting the step, +0x8C cycles through 0, 1 and 2. For example, 2 picks
            // step 9, becomes 3 and is reset to 0. The mask means a byte of 255 that wraps to 0
            // also stays below 3.
            NextAttack:
            c.RA = 0x801D097Cu;
            SetStep_no1(c, m);
            c.V0 = ps.ReadU8(c.S1 + 0x8Cu);
            c.V0 = c.V0 + 0x1u;
            ps.WriteU8(c.S1 + 0x8Cu, (byte)c.V0);
            c.V0 = c.V0 & 0xFFu;
            c.V0 = (uint)(c.V0 < 0x3u ? 1 : 0);
            if (c.V0 != 0u) {
                goto UpdateHitbox;
            }
            ps.WriteU8(c.S1 + 0x8Cu, (byte)0);
            goto UpdateHitbox;
        }
        // This is step 6. On first entry it stores ±0x10000 at +0x8 by facing (0xFFFF0000 is
        // −0x10000) and 0xFFFC0000 (−0x40000) at +0xC. It also sets +0x56 to 0xE and bumps +0x2E.
        c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
        if (c.V0 == 0u) {
            c.V0 = ps.ReadU16(c.S1 + 0x14u);
            if (c.V0 != 0u) {
                c.V0 = 0x10000u;
            } else {
                c.V0 = 0x10000u;
                c.V0 = 0xFFFF0000u;
            }
            ps.WriteU32(c.S1 + 0x8u, c.V0);
            c.V0 = 0xFFFC0000u;
            ps.WriteU32(c.S1 + 0xCu, c.V0);
            c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
            c.V1 = 0xEu;
            ps.WriteU16(c.S1 + 0x56u, (ushort)c.V1);
            c.V0 = c.V0 + 0x1u;
            ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
        }
        // When bit 0 of the result is set, step 4 is requested. Until then, each call runs only
        // this check and the UpdateHitbox block.
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x2BD8u;
        c.RA = 0x801D09F8u;
        UnkCollisionFunc3_no1(c, m);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 == 0u) {
            goto UpdateHitbox;
        }
        c.A0 = 0x4u;
        c.RA = 0x801D0A0Cu;
        SetStep_no1(c, m);
        goto UpdateHitbox;
        // This handles steps 7–10, with A0 holding the step and A1 = 1. Sub-step 0 chooses a path,
        // sub-steps 1 and 2 play a lead-in animation, and sub-step 3 runs the attack. Any other
        // sub-step does nothing here.
        Steps7To10:
        c.V1 = ps.ReadU16(c.S1 + 0x2Eu);
        // Sub-step 1 falls through to the 0x80182C0C animation after this block.
        if (c.V1 == c.A1) {
            c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A2 = 0x2u;
            } else {
                c.A2 = 0x2u;
                if (c.V1 == 0u) {
                    c.V0 = 0x9u;
                    goto SubStep0;
                }
                c.V0 = 0x9u;
                goto UpdateHitbox;
            }
            if (c.V1 == c.A2) {
                c.V0 = 0x3u;
                goto SubStep2;
            }
            c.V0 = 0x3u;
            if (c.V1 == c.V0) {
                c.S5 = c.A0 - 0x7u;
                goto SubStep3;
            }
            c.S5 = c.A0 - 0x7u;
            goto UpdateHitbox;
            // The byte at +0x47 was written by the UpdateHitbox block on an earlier call. Step 9
            // with 0xE there picks sub-step 2, and steps 7, 8 and 10 with 0x16 there pick sub-step
            // 1. Anything else goes straight to sub-step 3.
            SubStep0:
            if (c.A0 != c.V0) {
                c.V0 = 0x16u;
            } else {
                c.V0 = 0x16u;
                c.V1 = ps.ReadU8(c.S1 + 0x47u);
                c.V0 = 0xEu;
                if (c.V1 != c.V0) {
                    c.V0 = 0x3u;
                    goto StoreSubStep;
                }
                c.V0 = 0x3u;
                c.V0 = 0x2u;
                ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                goto UpdateHitbox;
            }
            c.V1 = ps.ReadU8(c.S1 + 0x47u);
            if (c.V1 != c.V0) {
                c.V0 = 0x3u;
            } else {
                c.V0 = 0x3u;
                c.V0 = 0x1u;
                ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                goto UpdateHitbox;
            }
            StoreSubStep:
            ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            goto UpdateHitbox;
        }
        // Sub-step 1 uses the animation at 0x80182C0C, as step 14 does, and sub-step 2 uses
        // 0x80182C04, as step 13 does. Either one moves to sub-step 3 once AnimateEntity_no1
        // returns 0.
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x2C0Cu;
        goto AnimateThenSubStep3;
        SubStep2:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x2C04u;
        AnimateThenSubStep3:
        c.A1 = c.S1;
        c.RA = 0x801D0ABCu;
        AnimateEntity_no1(c, m);
        if (c.V0 != 0u) {
            goto UpdateHitbox;
        }
        c.A0 = 0x3u;
        c.RA = 0x801D0ACCu;
        SetSubStep_no1(c, m);
        goto UpdateHitbox;
        // The table row is 0x80182CD4 + 12 × (step − 7): the shift and add give 3 × S5, and the
        // second shift multiplies by 4. For step 9 that is 0x80182CEC. The row's first word is the
        // animation passed to AnimateEntity_no1.
        SubStep3:
        c.V0 = c.S5 << 1;
        c.V0 = c.V0 + c.S5;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0x2CD4u;
        c.S2 = c.V0 + c.V1;
        c.S0 = ps.ReadU32(c.S2);
        // The word at +0x50 is compared with 5, 1, 4 and 2 for steps 7, 8, 9 and 10. A match calls
        // 0x801CA21C with 0x6C9 before animating. A2 = 2 was loaded on the way into sub-step 3.
        c.V0 = 0x8u;
        if (c.A0 == c.V0) {
            c.V0 = (int)c.A0 < 0x9 ? 1u : 0u;
        } else {
            c.V0 = (int)c.A0 < 0x9 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 0x7u;
            } else {
                c.V0 = 0x7u;
                if (c.A0 == c.V0) {
                    c.A0 = c.S0;
                    goto CheckStep7;
                }
                c.A0 = c.S0;
                goto AnimateAttack;
            }
            c.V0 = 0x9u;
            if (c.A0 == c.V0) {
                c.V0 = 0xAu;
                goto CheckStep9;
            }
            c.V0 = 0xAu;
            if (c.A0 == c.V0) {
                c.A0 = c.S0;
                goto CheckStep10;
            }
            c.A0 = c.S0;
            goto AnimateAttack;
            CheckStep7:
            c.V1 = ps.ReadU32(c.S1 + 0x50u);
            c.V0 = 0x5u;
            goto ComparePose;
        }
        c.V0 = ps.ReadU32(c.S1 + 0x50u);
        if (c.V0 != c.A1) {
            c.A0 = c.S0;
            goto AnimateAttack;
        }
        c.A0 = c.S0;
        goto PoseMatched;
        CheckStep10:
        c.V0 = ps.ReadU32(c.S1 + 0x50u);
        if (c.V0 != c.A2) {
            goto AnimateAttack;
        }
        goto PoseMatched;
        CheckStep9:
        c.V1 = ps.ReadU32(c.S1 + 0x50u);
        c.V0 = 0x4u;
        ComparePose:
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            goto AnimateAttack;
        }
        c.A0 = c.S0;
        PoseMatched:
        c.A0 = 0x6C9u;
        c.RA = 0x801D0B84u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
        c.A0 = c.S0;
        // While the animation runs, control goes to AttackRunning. When it ends, facing is
        // refreshed and +0x84 is reloaded to 0x40, priming step 3's countdown. Step 9 then moves
        // to step 14, and every other step moves to step 3.
        AnimateAttack:
        c.A1 = c.S1;
        c.RA = 0x801D0B90u;
        AnimateEntity_no1(c, m);
        if (c.V0 != 0u) {
            goto AttackRunning;
        }
        c.RA = 0x801D0BA0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
        c.V0 = c.V0 & 0x1u;
        c.V1 = ps.ReadU16(c.S1 + 0x2Cu);
        c.V0 = c.V0 ^ 0x1u;
        ps.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
        c.V0 = 0x40u;
        ps.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
        c.V0 = 0x9u;
        if (c.V1 == c.V0) {
            c.A0 = 0xEu;
            c.RA = 0x801D0BCCu;
            SetStep_no1(c, m);
            goto UpdateHitbox;
        }
        SetStep3:
        c.A0 = 0x3u;
        c.RA = 0x801D0BDCu;
        SetStep_no1(c, m);
        goto UpdateHitbox;
        // Spawning happens only while the signed halfword at +0x52 is 0 and +0x56 equals row byte
        // +4 (S5 = 0) or row byte +5 (S5 = 1).
        AttackRunning:
        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x52u);
        if (c.V0 != 0u) {
            goto UpdateHitbox;
        }
        c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x56u);
        c.V0 = ps.ReadU8(c.S2 + 0x4u);
        if (c.V1 == c.V0) {
            c.S5 = 0u;
        } else {
            c.S5 = 0u;
            c.V0 = ps.ReadU8(c.S2 + 0x5u);
            if (c.V1 != c.V0) {
                c.S5 = 0x1u;
                goto UpdateHitbox;
            }
            c.S5 = 0x1u;
        }
        // Allocation searches from 0x80080000 − 0x56A8 to 0x1780 bytes beyond it. A zero result
        // skips the spawn for this call.
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x56A8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801D0C28u;
        AllocEntity_no1(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            goto UpdateHitbox;
        }
        // After calling 0x801CA21C with 0x627, a type 0x45 entity is created from this one, and
        // the new entity gets a copy of its facing.
        c.A0 = 0x627u;
        c.RA = 0x801D0C3Cu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
        c.A0 = 0x45u;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801D0C4Cu;
        CreateEntityFromEntity_no1(c, m);
        c.V0 = ps.ReadU16(c.S1 + 0x14u);
        if (c.S5 == 0u) {
            ps.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
        } else {
            ps.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
            // A match on byte +5 points S2 back at row 0, so its offsets come from the first row
            // whatever the step is. The row halfwords +6 and +8 are added to the new entity's +0x2
            // and +0x6, wrapping at 16 bits.
            c.S2 = 0x80180000u;
            c.S2 = c.S2 + 0x2CD4u;
        }
        c.V0 = ps.ReadU16(c.S0 + 0x2u);
        c.V1 = ps.ReadU16(c.S2 + 0x6u);
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 0x6u);
        c.V1 = ps.ReadU16(c.S2 + 0x8u);
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
        goto UpdateHitbox;
        // S5 is bit 0 of the result, not inverted here. S6 is the allocation range start, S2 walks
        // the word table at 0x80182D24 for +0xC, and S4 walks the one at 0x80182D04 for +0x8. S7
        // marks where the S2 table starts.
        Step11:
        c.S3 = 0x1u;
        c.RA = 0x801D0C94u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
        c.S5 = c.V0 & 0x1u;
        c.S6 = 0x80080000u;
        c.S6 = c.S6 - 0x27A8u;
        c.S2 = 0x80180000u;
        c.S2 = c.S2 + 0x2D24u;
        c.S7 = c.S2;
        c.S4 = 0x80180000u;
        c.S4 = c.S4 + 0x2D04u;
        // The loop makes up to eight passes as S2 advances by 4 until it reaches S7 + 0x20. S3
        // counts 1..8 and becomes each spawned entity's +0x30. A failed allocation leaves early
        // but still tries the final spawn.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S6;
            c.A1 = c.S6 + 0x1780u;
            c.RA = 0x801D0CC0u;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 0x44u;
                goto SpawnLastPart;
            }
            c.A0 = 0x44u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D0CD8u;
            CreateEntityFromEntity_no1(c, m);
            c.V0 = ps.ReadU16(c.S1 + 0x14u);
            ps.WriteU16(c.S0 + 0x30u, (ushort)c.S3);
            // The table word goes into the new entity's +0x8 unchanged when S5 is 1 and negated
            // when S5 is 0.
            if (c.S5 == 0u) {
                ps.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
            } else {
                ps.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                c.V0 = ps.ReadU32(c.S4);
                ps.WriteU32(c.S0 + 0x8u, c.V0);
                goto SetPartVelocityY;
            }
            c.V0 = ps.ReadU32(c.S4);
            c.V0 = 0x0u - c.V0;
            ps.WriteU32(c.S0 + 0x8u, c.V0);
            SetPartVelocityY:
            c.V0 = ps.ReadU32(c.S2);
            c.S2 = c.S2 + 0x4u;
            c.S4 = c.S4 + 0x4u;
            ps.WriteU32(c.S0 + 0xCu, c.V0);
            // The byte table is indexed from 0x80182D43 + S3, so the first entity spawned reads
            // 0x80182D44. The byte is stored in that entity's +0x88.
            c.At = 0x80180000u;
            c.At = c.At + c.S3;
            c.V0 = ps.ReadU8(c.At + 0x2D43u);
            ps.WriteU16(c.S0 + 0x88u, (ushort)c.V0);
            c.V0 = c.S7 + 0x20u;
            // This compare is signed, but both addresses share the top bit, so their order is
            // kept.
            c.V0 = (uint)((int)c.S2 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.S3 = c.S3 + 0x1u;
        }
        c.S3 = c.S3 + 0x1u;
        // After calling 0x801CA21C with 0x62A, one type 2 entity with +0x30 = 2 is created if a
        // slot is found. This entity is destroyed either way.
        SpawnLastPart:
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x27A8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801D0D48u;
        AllocEntity_no1(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            goto Destroy;
        }
        c.A0 = 0x62Au;
        c.RA = 0x801D0D5Cu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
        c.A0 = 0x2u;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801D0D6Cu;
        CreateEntityFromEntity_no1(c, m);
        c.V0 = 0x2u;
        ps.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
        goto Destroy;
        // Each call runs MoveEntity_no1, adds 0x4000 to +0xC and decrements +0x88. A starting
        // +0x88 of 3 reaches zero on the third call. The +0xC store happens on both branches.
        Step12:
        c.RA = 0x801D0D80u;
        MoveEntity_no1(c, m);
        c.V0 = ps.ReadU32(c.S1 + 0xCu);
        c.V1 = ps.ReadU16(c.S1 + 0x88u);
        c.V0 = c.V0 + 0x4000u;
        c.V1 = c.V1 - 0x1u;
        ps.WriteU16(c.S1 + 0x88u, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0u) {
            ps.WriteU32(c.S1 + 0xCu, c.V0);
            goto UpdateHitbox;
        }
        ps.WriteU32(c.S1 + 0xCu, c.V0);
        // When the count reaches zero, a type 2 entity with +0x30 = 0 is spawned if a slot is
        // free, and then this entity is destroyed.
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x27A8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801D0DB0u;
        AllocEntity_no1(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.A0 = 0x2u;
        } else {
            c.A0 = 0x2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D0DC8u;
            CreateEntityFromEntity_no1(c, m);
            ps.WriteU16(c.S0 + 0x30u, (ushort)0);
        }
        // Destroying the entity skips the UpdateHitbox block and leaves through the epilogue.
        Destroy:
        c.A0 = c.S1;
        c.RA = 0x801D0DD4u;
        DestroyEntity_no1(c, m);
        goto EpilogueJump;
        // FntPrint_ receives the address 0x801B4B60 as its first argument and the signed +0x56 as
        // its second.
        Step255:
        c.A1 = (uint)(short)ps.ReadU16(c.S1 + 0x56u);
        c.A0 = 0x801B0000u;
        c.A0 = c.A0 + 0x4B60u;
        c.RA = 0x801D0DF0u;
        SoTN_main.FntPrint(c, m);
        // Bit 0x80 of the halfword at 0x80097498 raises +0x56 by one per rising edge, with +0x30
        // as the latch. While the latch is set, the method jumps straight to UpdateHitbox and
        // skips the 0x20 check. A clear bit resets the latch.
        c.V0 = 0x80090000u;
        c.V0 = ps.ReadU16(c.V0 + 0x7498u);
        c.V0 = c.V0 & 0x80u;
        if (c.V0 != 0u) {
            c.V0 = ps.ReadU16(c.S1 + 0x30u);
            if (c.V0 != 0u) {
                goto UpdateHitbox;
            }
            c.V0 = ps.ReadU16(c.S1 + 0x56u);
            c.V1 = ps.ReadU16(c.S1 + 0x30u);
            c.V0 = c.V0 + 0x1u;
            c.V1 = c.V1 | 0x1u;
            ps.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0x30u, (ushort)c.V1);
        } else {
            ps.WriteU16(c.S1 + 0x30u, (ushort)0);
        }
        // Bit 0x20 works the same way with +0x2E as the latch, but lowers +0x56 by one.
        c.V0 = 0x80090000u;
        c.V0 = ps.ReadU16(c.V0 + 0x7498u);
        c.V0 = c.V0 & 0x20u;
        if (c.V0 != 0u) {
            c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
            if (c.V0 == 0u) {
                c.V0 = ps.ReadU16(c.S1 + 0x56u);
                c.V1 = ps.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 - 0x1u;
                c.V1 = c.V1 | 0x1u;
                ps.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
            }
        } else {
            ps.WriteU16(c.S1 + 0x2Eu, (ushort)0);
        }
        // S5 is the signed +0x56. The unsigned S5 − 0xB < 4 holds only for 11..14, because
        // negative values wrap to large numbers. For 11..14 or 33 and up, this stores +0x10 = 4,
        // +0x12 = 0xFFF9, +0x46 = 8 and +0x47 = 0x16. Otherwise it stores 0, 1, 0x11 and 0xE.
        UpdateHitbox:
        c.S5 = (uint)(short)ps.ReadU16(c.S1 + 0x56u);
        c.V0 = c.S5 - 0xBu;
        c.V0 = (uint)(c.V0 < 0x4u ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 0x4u;
        } else {
            c.V0 = 0x4u;
            c.V0 = (uint)((int)c.S5 < 0x21 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 0x4u;
                goto SmallHitbox;
            }
            c.V0 = 0x4u;
        }
        ps.WriteU16(c.S1 + 0x10u, (ushort)c.V0);
        c.V0 = 0xFFFFFFF9u;
        ps.WriteU16(c.S1 + 0x12u, (ushort)c.V0);
        c.V0 = 0x8u;
        ps.WriteU8(c.S1 + 0x46u, (byte)c.V0);
        c.V0 = 0x16u;
        goto StoreHitboxHeight;
        SmallHitbox:
        c.V0 = 0x1u;
        ps.WriteU16(c.S1 + 0x12u, (ushort)c.V0);
        c.V0 = 0x11u;
        ps.WriteU8(c.S1 + 0x46u, (byte)c.V0);
        c.V0 = 0xEu;
        ps.WriteU16(c.S1 + 0x10u, (ushort)0);
        StoreHitboxHeight:
        ps.WriteU8(c.S1 + 0x47u, (byte)c.V0);
        // The epilogue reloads the registers stored in the prologue from the same offsets and pops
        // the 56-byte frame.
        EpilogueJump:
        c.RA = ps.ReadU32(c.SP + 48u);
        c.S7 = ps.ReadU32(c.SP + 44u);
        c.S6 = ps.ReadU32(c.SP + 40u);
        c.S5 = ps.ReadU32(c.SP + 36u);
        c.S4 = ps.ReadU32(c.SP + 32u);
        c.S3 = ps.ReadU32(c.SP + 28u);
        c.S2 = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP += 56u;
    }
}
