/*
 * Runs one update of a state-driven enemy entity and of a companion entity that sits 0xBC bytes
 * after it in memory, both working directly on entity fields through PSMemory at fixed offsets.
 * EntityBladeMaster dispatches on the halfword at +0x2C, with the halfword at +0x2E as a per-state
 * substep. It sets the words at +0x8 and +0xC, which read as 16.16 fixed point (0x18000 is 1.5),
 * and calls the shared _are helpers to animate, collide, change state and spawn or destroy
 * entities. Almost every path then ends at L_UpdateHitbox, which turns the halfword at +0x56 into
 * box data at +0x10, +0x12, +0x46 and +0x47. EntityBladeMasterAttackHitbox copies the parent's
 * first two words and +0x14, then picks its own box data from the parent's +0x56 by way of two
 * 8-byte-record tables.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_are
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityBladeMaster(CpuContext c, IMemory m)
    {
        // The CpuContext registers carry arguments and results between these helpers: A0 to A2 in,
        // V0 out, and S0 to S3 kept across calls.
        var a = (PSMemory)m;
        // Carves a 0x28-byte frame and saves S0 to S3 and RA, because S2 holds the entity pointer
        // across every helper call. L_Exit restores them in the same slots.
        c.SP -= 0x28u;
        a.WriteU32(c.SP + 0x18u, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 0x20u, c.RA);
        a.WriteU32(c.SP + 0x1Cu, c.S3);
        a.WriteU32(c.SP + 0x14u, c.S1);
        a.WriteU32(c.SP + 0x10u, c.S0);
        // Prints the +0x2C state and the signed +0x82 counter through FntPrint on every call,
        // using the format strings at 0x801B5438 and 0x801B5448.
        c.A1 = a.ReadU16(c.S2 + 0x2Cu);
        c.A0 = 0x801B0000u;
        c.A0 = c.A0 + 0x5438u;
        c.RA = 0x801C3874u;
        SoTN_main.FntPrint(c, m);
        c.A1 = (uint)(short)a.ReadU16(c.S2 + 0x82u);
        c.A0 = 0x801B0000u;
        c.A0 = c.A0 + 0x5448u;
        c.RA = 0x801C3888u;
        SoTN_main.FntPrint(c, m);
        // When bit 0x100 of the word at +0x34 is set, the entity clears +0x3C, destroys the
        // companion at +0xBC and switches to state 0xF. It then still falls into the dispatch
        // below within the same call.
        c.V0 = a.ReadU32(c.S2 + 0x34u);
        c.V0 = c.V0 & 0x100u;
        if (c.V0 == 0u)
        {
            c.S1 = 0x00000007u;
        }
        else
        {
            // S1 = 7 serves both as the first pivot of the dispatch and later as the +0x50 value
            // that state 10 compares against.
            c.S1 = 0x00000007u;
            a.WriteU16(c.S2 + 0x3Cu, (ushort)0);
            c.A0 = c.S2 + 0xBCu;
            c.RA = 0x801C38A8u;
            DestroyEntity_are(c, m);
            c.A0 = 0x0000000Fu;
            c.RA = 0x801C38B0u;
            SetStep_are(c, m);
        }
        c.V1 = a.ReadU16(c.S2 + 0x2Cu);
        if (c.V1 == c.S1)
        {
            c.V0 = (uint)((int)c.V1 < 8 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 8 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 0x00000003u;
            }
            else
            {
                c.V0 = 0x00000003u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                    goto L_Step3;
                }
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 0x00000001u;
                }
                else
                {
                    c.V0 = 0x00000001u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        goto L_Step1;
                    }
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        goto L_Step2;
                    }
                    // At this point V1 is below 2 and not 1, so it can only be 0, and this jump is
                    // never taken.
                    if (c.V1 != 0u)
                    {
                        goto L_UpdateHitbox;
                    }
                    goto L_Step0;
                }
                c.V0 = 0x00000005u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                    goto L_Step5;
                }
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L_Step4;
                }
                goto L_Step6;
            }
            // S0 = 11 is set only on the path for values of 8 and above. State 9, reached only
            // through this path, relies on it to match a +0x50 value of 11.
            c.S0 = 0x0000000Bu;
            if (c.V1 == c.S0)
            {
                c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
                goto L_Step11;
            }
            c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 0x00000009u;
            }
            else
            {
                c.V0 = 0x00000009u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
                    goto L_Step9;
                }
                c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L_Step8;
                }
                goto L_Step10;
            }
            c.V0 = 0x0000000Du;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 13 ? 1 : 0);
                goto L_Step13;
            }
            c.V0 = (uint)((int)c.V1 < 13 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 0x0000000Fu;
                goto L_Step12;
            }
            c.V0 = 0x0000000Fu;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x000000FFu;
                goto L_Step15;
            }
            c.V0 = 0x000000FFu;
            // The values 14 and 16 to 254, and everything above 255, do no state work. They only
            // refresh the box data.
            if (c.V1 != c.V0)
            {
                goto L_UpdateHitbox;
            }
            goto L_Step255;
            // In state 0 the entity initializes from the data at 0x80180B10 and creates entity
            // type 0x23 in the slot 0xBC bytes after itself. That slot is where
            // EntityBladeMasterAttackHitbox looks for its parent.
            L_Step0:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xB10u;
            c.RA = 0x801C397Cu;
            InitializeEntity_are(c, m);
            c.A0 = 0x00000023u;
            c.A1 = c.S2 + 0xBCu;
            c.RA = 0x801C3988u;
            CreateEntityFromCurrentEntity_are(c, m);
            goto L_UpdateHitbox;
            // In state 1 it waits until bit 0 of the value returned by the call at 0x801BBEFC
            // (argument 0x80181B34) is set, then moves to state 2.
            L_Step1:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1B34u;
            c.RA = 0x801C39A0u;
            Dispatcher.Call(c, m, 0x801BBEFCu);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0u)
            {
                goto L_UpdateHitbox;
            }
            c.A0 = 0x00000002u;
            c.RA = 0x801C39B4u;
            SetStep_are(c, m);
            goto L_UpdateHitbox;
            // The halfword at +0x14 gets the inverse of bit 0 of GetSideToPlayer_are's result. For
            // example, a result of 1 stores 0. States 3 to 8 then pick the sign of their velocity
            // from this value.
            L_Step2:
            c.RA = 0x801C39C4u;
            GetSideToPlayer_are(c, m);
            c.V0 = c.V0 & 0x1u;
            c.V0 = c.V0 ^ 0x1u;
            a.WriteU16(c.S2 + 0x14u, (ushort)c.V0);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1C54u;
            c.A1 = c.S2;
            c.RA = 0x801C39E0u;
            AnimateEntity_are(c, m);
            c.RA = 0x801C39E8u;
            GetDistanceToPlayerX_are(c, m);
            // A player X distance under 128 starts state 3. Any larger value, taken as signed,
            // keeps the entity in state 2.
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto L_UpdateHitbox;
            }
            c.A0 = 0x00000003u;
            c.RA = 0x801C39FCu;
            SetStep_are(c, m);
            goto L_UpdateHitbox;
            // On its first call, when the substep is 0, state 3 faces the player, loads the byte
            // counter at +0x84 with 2, bumps the substep and sets the velocity. Later calls only
            // animate and count.
            L_Step3:
            c.V0 = a.ReadU16(c.S2 + 0x2Eu);
            if (c.V0 == 0u)
            {
                c.RA = 0x801C3A1Cu;
                GetSideToPlayer_are(c, m);
                c.V0 = c.V0 & 0x1u;
                c.V0 = c.V0 ^ 0x1u;
                a.WriteU16(c.S2 + 0x14u, (ushort)c.V0);
                c.V0 = 0x00000002u;
                a.WriteU8(c.S2 + 0x84u, (byte)c.V0);
                c.V0 = a.ReadU16(c.S2 + 0x2Eu);
                c.V1 = a.ReadU16(c.S2 + 0x14u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
                // If +0x14 is 0, the velocity becomes 0xFFFE0000 | 0x8000 = 0xFFFE8000, which is
                // -1.5. Otherwise it becomes 0x00018000, which is +1.5.
                if (c.V1 == 0u)
                {
                    c.V0 = 0xFFFE0000u;
                }
                else
                {
                    c.V0 = 0xFFFE0000u;
                    c.V0 = 0x00010000u;
                }
                c.V0 = c.V0 | 0x8000u;
                a.WriteU32(c.S2 + 0x8u, c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1B4Cu;
            c.A1 = c.S2;
            c.RA = 0x801C3A64u;
            AnimateEntity_are(c, m);
            // S0 keeps AnimateEntity_are's result because UnkCollisionFunc2_are, which runs only
            // while +0x50 is below 4, overwrites V0.
            c.V1 = a.ReadU16(c.S2 + 0x50u);
            c.V1 = (uint)(c.V1 < 4u ? 1 : 0);
            if (c.V1 == 0u)
            {
                c.S0 = c.V0;
            }
            else
            {
                c.S0 = c.V0;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x1B44u;
                c.RA = 0x801C3A88u;
                UnkCollisionFunc2_are(c, m);
            }
            if (c.S0 == 0u)
            {
                c.V0 = a.ReadU8(c.S2 + 0x84u);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S2 + 0x84u, (byte)c.V0);
            }
            // Each zero result from AnimateEntity_are lowers +0x84 by one. Once it reaches 0, the
            // entity switches to state 4, while CheckPlayerApproaching runs on every call either
            // way.
            c.V0 = a.ReadU8(c.S2 + 0x84u);
            if (c.V0 != 0u)
            {
                c.A0 = 0x00000004u;
                goto L_CheckApproach;
            }
            c.A0 = 0x00000004u;
            goto L_SetStepAndCheckApproach;
            // State 4 mirrors state 3. The counter starts at 1 and the velocity has the opposite
            // sign (+1.5 when +0x14 is 0, -1.5 otherwise). Collision is checked after the
            // decrement rather than before, and when the counter runs out the entity returns to
            // state 3.
            L_Step4:
            c.V0 = a.ReadU16(c.S2 + 0x2Eu);
            if (c.V0 == 0u)
            {
                c.RA = 0x801C3AD0u;
                GetSideToPlayer_are(c, m);
                c.V0 = c.V0 & 0x1u;
                c.V0 = c.V0 ^ 0x1u;
                a.WriteU16(c.S2 + 0x14u, (ushort)c.V0);
                c.V0 = 0x00000001u;
                a.WriteU8(c.S2 + 0x84u, (byte)c.V0);
                c.V0 = a.ReadU16(c.S2 + 0x2Eu);
                c.V1 = a.ReadU16(c.S2 + 0x14u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
                if (c.V1 == 0u)
                {
                    c.V0 = 0x00010000u;
                }
                else
                {
                    c.V0 = 0x00010000u;
                    c.V0 = 0xFFFE0000u;
                }
                c.V0 = c.V0 | 0x8000u;
                a.WriteU32(c.S2 + 0x8u, c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1B5Cu;
            c.A1 = c.S2;
            c.RA = 0x801C3B18u;
            AnimateEntity_are(c, m);
            if (c.V0 == 0u)
            {
                c.V0 = a.ReadU8(c.S2 + 0x84u);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S2 + 0x84u, (byte)c.V0);
            }
            c.V0 = a.ReadU16(c.S2 + 0x50u);
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x1B44u;
                c.RA = 0x801C3B54u;
                UnkCollisionFunc2_are(c, m);
            }
            c.V0 = a.ReadU8(c.S2 + 0x84u);
            if (c.V0 != 0u)
            {
                c.A0 = 0x00000003u;
                goto L_CheckApproach;
            }
            c.A0 = 0x00000003u;
            // State 3 reaches this point with A0 = 4 and state 4 with A0 = 3, so SetStep_are
            // always runs before CheckPlayerApproaching.
            L_SetStepAndCheckApproach:
            c.RA = 0x801C3B6Cu;
            SetStep_are(c, m);
            L_CheckApproach:
            c.RA = 0x801C3B74u;
            CheckPlayerApproaching(c, m);
            goto L_UpdateHitbox;
            // In state 9 a zero animation result moves the entity to state 4. A +0x50 word equal
            // to S0 (11 here) plays sound 0x6C7.
            L_Step9:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1B90u;
            c.A1 = c.S2;
            c.RA = 0x801C3B8Cu;
            AnimateEntity_are(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = 0x00000004u;
                c.RA = 0x801C3B9Cu;
                SetStep_are(c, m);
            }
            c.V0 = a.ReadU32(c.S2 + 0x50u);
            if (c.V0 != c.S0)
            {
                goto L_UpdateHitbox;
            }
            c.A0 = 0x000006C7u;
            c.RA = 0x801C3BB4u;
            PlaySfxPositional_are(c, m);
            goto L_UpdateHitbox;
            // State 13 pins +0x56 at 10. If the halfword at 0x800733EC differs from +0x14, it
            // clears +0x82 and leaves for state 8 at once.
            L_Step13:
            c.V0 = 0x0000000Au;
            a.WriteU16(c.S2 + 0x56u, (ushort)c.V0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU16(c.V1 + 0x33ECu);
            c.V0 = a.ReadU16(c.S2 + 0x14u);
            if (c.V1 == c.V0)
            {
                c.V0 = 0x00000001u;
            }
            else
            {
                c.V0 = 0x00000001u;
                a.WriteU16(c.S2 + 0x82u, (ushort)0);
                c.A0 = 0x00000008u;
                c.RA = 0x801C3BE8u;
                SetStep_are(c, m);
                goto L_UpdateHitbox;
            }
            // Each call on which the halfword at 0x80073404 equals 1 adds one to +0x82. When +0x82
            // reaches 25 (signed), it is reset and state 5 is requested.
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU16(c.V1 + 0x3404u);
            if (c.V1 == c.V0)
            {
                c.V0 = a.ReadU16(c.S2 + 0x82u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 0x82u, (ushort)c.V0);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 0x82u);
            c.V0 = (uint)((int)c.V0 < 25 ? 1 : 0);
            if (c.V0 == 0u)
            {
                a.WriteU16(c.S2 + 0x82u, (ushort)0);
                c.A0 = 0x00000005u;
                c.RA = 0x801C3C34u;
                SetStep_are(c, m);
            }
            // This check runs even after the state 5 request above. With bit 0x40 set at
            // 0x80073406, a second SetStep_are call for 6 (when 0x80073404 is 2) or 7 is made
            // after it in the same call.
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU16(c.V0 + 0x3406u);
            c.V0 = c.V0 & 0x40u;
            if (c.V0 == 0u)
            {
                c.V0 = 0x00000002u;
                goto L_UpdateHitbox;
            }
            c.V0 = 0x00000002u;
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU16(c.V1 + 0x3404u);
            if (c.V1 == c.V0)
            {
                c.A0 = 0x00000006u;
                c.RA = 0x801C3C68u;
                SetStep_are(c, m);
                goto L_UpdateHitbox;
            }
            c.A0 = 0x00000007u;
            c.RA = 0x801C3C78u;
            SetStep_are(c, m);
            goto L_UpdateHitbox;
            // State 5 works only with substeps 0 and 1. Any other substep goes directly to the box
            // update.
            L_Step5:
            c.V1 = a.ReadU16(c.S2 + 0x2Eu);
            if (c.V1 == 0u)
            {
                c.V0 = 0x00000001u;
            }
            else
            {
                c.V0 = 0x00000001u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0xFFFF0000u;
                    goto L_Step5Moving;
                }
                c.V0 = 0xFFFF0000u;
                goto L_UpdateHitbox;
            }
            c.V0 = a.ReadU16(c.S2 + 0x14u);
            if (c.V0 != 0u)
            {
                c.V0 = 0x00020000u;
            }
            else
            {
                c.V0 = 0x00020000u;
                c.V0 = 0xFFFE0000u;
            }
            // X velocity is +2.0 (0x20000) when +0x14 is nonzero, else -2.0. Y velocity is -7.0
            // (0xFFF90000), +0x56 is set to 0x2D, and L_AdvanceSubstep then raises the substep
            // from the V0 read just before.
            a.WriteU32(c.S2 + 0x8u, c.V0);
            c.V0 = 0xFFF90000u;
            a.WriteU32(c.S2 + 0xCu, c.V0);
            c.V0 = a.ReadU16(c.S2 + 0x2Eu);
            c.V1 = 0x0000002Du;
            a.WriteU16(c.S2 + 0x56u, (ushort)c.V1);
            goto L_AdvanceSubstep;
            // V0 holds 0xFFFF0000 (-1.0). Animation advances only while the signed Y velocity at
            // +0xC is greater than -1.0. For example, -7.0 skips the animation and -0.5 runs it.
            L_Step5Moving:
            c.V1 = a.ReadU32(c.S2 + 0xCu);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x1BECu;
                c.A1 = c.S2;
                c.RA = 0x801C3CF4u;
                AnimateEntity_are(c, m);
            }
            // When bit 0 of this call's result is set, sound 0x647 plays and the entity enters
            // state 11 by way of L_PlaySfxAndSetStep11. State 6 shares that exit.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1B34u;
            c.RA = 0x801C3D04u;
            Dispatcher.Call(c, m, 0x801BBEFCu);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0u)
            {
                c.A0 = 0x00000647u;
                goto L_UpdateHitbox;
            }
            c.A0 = 0x00000647u;
            goto L_PlaySfxAndSetStep11;
            // State 11 animates with the data at 0x80181C18 and falls back to state 4 once
            // AnimateEntity_are returns 0.
            L_Step11:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1C18u;
            c.A1 = c.S2;
            c.RA = 0x801C3D28u;
            AnimateEntity_are(c, m);
            if (c.V0 != 0u)
            {
                goto L_UpdateHitbox;
            }
            goto L_SetStep4;
        }
        // This is state 7. On substep 0 it sets X velocity to ±4.0 (0x40000 when +0x14 is nonzero,
        // 0xFFFC0000 otherwise), plays sound 0x616 and advances the substep.
        c.V1 = a.ReadU16(c.S2 + 0x2Eu);
        if (c.V1 == 0u)
        {
            c.V0 = 0x00000001u;
        }
        else
        {
            c.V0 = 0x00000001u;
            if (c.V1 != c.V0)
            {
                goto L_UpdateHitbox;
            }
            goto L_Step7Moving;
        }
        c.V0 = a.ReadU16(c.S2 + 0x14u);
        if (c.V0 != 0u)
        {
            c.V0 = 0x00040000u;
        }
        else
        {
            c.V0 = 0xFFFC0000u;
        }
        a.WriteU32(c.S2 + 0x8u, c.V0);
        c.A0 = 0x00000616u;
        c.RA = 0x801C3D80u;
        PlaySfxPositional_are(c, m);
        c.V0 = a.ReadU16(c.S2 + 0x2Eu);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
        // The first call falls through here too, so motion and friction start on the same call
        // that set the velocity.
        L_Step7Moving:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1BC4u;
        c.A1 = c.S2;
        c.RA = 0x801C3DA0u;
        AnimateEntity_are(c, m);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1B44u;
        c.RA = 0x801C3DB0u;
        UnkCollisionFunc2_are(c, m);
        // Each call removes 1/32 of the velocity. For negative values, 31 is added before the
        // arithmetic shift so the division rounds toward zero. For example, 0x40000 becomes
        // 0x40000 - 0x2000 = 0x3E000.
        c.V1 = a.ReadU32(c.S2 + 0x8u);
        if ((int)c.V1 >= 0)
        {
            c.V0 = c.V1;
        }
        else
        {
            c.V0 = c.V1;
            c.V0 = c.V1 + 0x1Fu;
        }
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V0 = c.V1 - c.V0;
        a.WriteU32(c.S2 + 0x8u, c.V0);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        // Once the absolute velocity drops below 0x6000 (0.375), the entity returns to state 4.
        // Starting from 0x40000 and shrinking by 31/32 per call, this takes roughly 75 calls.
        c.V0 = (uint)((int)c.V0 < 0x6000 ? 1 : 0);
        if (c.V0 == 0u)
        {
            goto L_UpdateHitbox;
        }
        L_SetStep4:
        c.A0 = 0x00000004u;
        c.RA = 0x801C3DF0u;
        SetStep_are(c, m);
        goto L_UpdateHitbox;
        // State 6 mirrors state 5 with smaller values: X velocity of ±1.5 (0x18000 when +0x14 is
        // nonzero, else 0xFFFE8000), Y velocity of -5.0 (0xFFFB0000), and +0x56 left as it is.
        L_Step6:
        c.V1 = a.ReadU16(c.S2 + 0x2Eu);
        if (c.V1 == 0u)
        {
            c.V0 = 0x00000001u;
        }
        else
        {
            c.V0 = 0x00000001u;
            if (c.V1 != c.V0)
            {
                goto L_UpdateHitbox;
            }
            goto L_Step6Moving;
        }
        c.V0 = a.ReadU16(c.S2 + 0x14u);
        if (c.V0 != 0u)
        {
            c.V0 = 0x00010000u;
        }
        else
        {
            c.V0 = 0x00010000u;
            c.V0 = 0xFFFE0000u;
        }
        c.V0 = c.V0 | 0x8000u;
        a.WriteU32(c.S2 + 0x8u, c.V0);
        c.V0 = a.ReadU16(c.S2 + 0x2Eu);
        c.V1 = 0xFFFB0000u;
        a.WriteU32(c.S2 + 0xCu, c.V1);
        // States 5 and 6 both arrive here with V0 holding the substep value they read. The new
        // value is written back as a halfword.
        L_AdvanceSubstep:
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
        goto L_UpdateHitbox;
        // Substep 1 of state 6 runs the same 0x801BBEFC check as state 5, but plays sound 0x648.
        L_Step6Moving:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1C28u;
        c.A1 = c.S2;
        c.RA = 0x801C3E5Cu;
        AnimateEntity_are(c, m);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1B34u;
        c.RA = 0x801C3E6Cu;
        Dispatcher.Call(c, m, 0x801BBEFCu);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 == 0u)
        {
            c.A0 = 0x00000648u;
            goto L_UpdateHitbox;
        }
        c.A0 = 0x00000648u;
        L_PlaySfxAndSetStep11:
        c.RA = 0x801C3E80u;
        PlaySfxPositional_are(c, m);
        c.A0 = 0x0000000Bu;
        c.RA = 0x801C3E88u;
        SetStep_are(c, m);
        goto L_UpdateHitbox;
        // State 8 sets X velocity to ±2.5 (0x28000 when +0x14 is nonzero, else 0xFFFD8000) and Y
        // velocity to 0, plays sound 0x6BD and advances to substep 1, which also runs on this same
        // call.
        L_Step8:
        c.V1 = a.ReadU16(c.S2 + 0x2Eu);
        if (c.V1 == 0u)
        {
            c.V0 = 0x00000001u;
        }
        else
        {
            c.V0 = 0x00000001u;
            if (c.V1 != c.V0)
            {
                goto L_UpdateHitbox;
            }
            goto L_Step8Moving;
        }
        c.V0 = a.ReadU16(c.S2 + 0x14u);
        if (c.V0 != 0u)
        {
            c.V0 = 0x00020000u;
        }
        else
        {
            c.V0 = 0x00020000u;
            c.V0 = 0xFFFD0000u;
        }
        c.V0 = c.V0 | 0x8000u;
        a.WriteU32(c.S2 + 0x8u, c.V0);
        c.A0 = 0x000006BDu;
        a.WriteU32(c.S2 + 0xCu, 0u);
        c.RA = 0x801C3ED8u;
        PlaySfxPositional_are(c, m);
        c.V0 = a.ReadU16(c.S2 + 0x2Eu);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
        L_Step8Moving:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1B44u;
        c.RA = 0x801C3EF8u;
        UnkCollisionFunc2_are(c, m);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1C38u;
        c.A1 = c.S2;
        c.RA = 0x801C3F08u;
        AnimateEntity_are(c, m);
        // When +0x14 matches the halfword at 0x800733EC, state 8 ends in state 5 and skips the
        // distance test.
        c.A0 = a.ReadU16(c.S2 + 0x14u);
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU16(c.V0 + 0x33ECu);
        if (c.A0 == c.V0)
        {
            c.A0 = 0x00000005u;
            c.RA = 0x801C3F28u;
            SetStep_are(c, m);
            goto L_UpdateHitbox;
        }
        // d is the signed halfword at +0x2 minus the signed halfword at 0x800733DA, negated when
        // +0x14 is nonzero. For example, 100 - 70 = 30 with +0x14 = 0 gives d = 30.
        c.V1 = (uint)(short)a.ReadU16(c.S2 + 0x2u);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x33DAu);
        if (c.A0 == 0u)
        {
            c.V0 = c.V1 - c.V0;
        }
        else
        {
            c.V0 = c.V1 - c.V0;
            c.V0 = 0u - c.V0;
        }
        // A negative d chooses state 12. A d from 0 to 0x2F chooses state 10. A d of 0x30 or more
        // leaves the entity in state 8.
        if ((int)c.V0 >= 0)
        {
            c.V0 = (uint)((int)c.V0 < 0x30 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V0 < 0x30 ? 1 : 0);
            c.A0 = 0x0000000Cu;
            c.RA = 0x801C3F58u;
            SetStep_are(c, m);
            goto L_UpdateHitbox;
        }
        if (c.V0 == 0u)
        {
            goto L_UpdateHitbox;
        }
        c.A0 = 0x0000000Au;
        c.RA = 0x801C3F70u;
        SetStep_are(c, m);
        goto L_UpdateHitbox;
        // State 12 animates until AnimateEntity_are returns 0 and then requests state 4. It still
        // runs collision and removes 1/8 of the X velocity on that same call, with a bias of 7 so
        // negative values round toward zero.
        L_Step12:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1C40u;
        c.A1 = c.S2;
        c.RA = 0x801C3F88u;
        AnimateEntity_are(c, m);
        if (c.V0 == 0u)
        {
            c.A0 = 0x00000004u;
            c.RA = 0x801C3F98u;
            SetStep_are(c, m);
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1B44u;
        c.RA = 0x801C3FA8u;
        UnkCollisionFunc2_are(c, m);
        c.V1 = a.ReadU32(c.S2 + 0x8u);
        if ((int)c.V1 >= 0)
        {
            c.V0 = c.V1;
        }
        else
        {
            c.V0 = c.V1;
            c.V0 = c.V1 + 7u;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        goto L_ApplyFriction;
        // On its first call state 10 sets the byte at +0x141 to 1 and advances the substep. Later
        // calls only animate.
        L_Step10:
        c.V0 = a.ReadU16(c.S2 + 0x2Eu);
        if (c.V0 != 0u)
        {
            c.V1 = 0x00000001u;
        }
        else
        {
            c.V1 = 0x00000001u;
            c.V0 = a.ReadU16(c.S2 + 0x2Eu);
            a.WriteU8(c.S2 + 0x141u, (byte)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1B6Cu;
        c.A1 = c.S2;
        c.RA = 0x801C3FF4u;
        AnimateEntity_are(c, m);
        if (c.V0 == 0u)
        {
            c.A0 = 0x00000004u;
            c.RA = 0x801C4004u;
            SetStep_are(c, m);
        }
        // A +0x50 word equal to S1 (7) plays sound 0x6C8. Once +0x56 reads 0x15, +0x141 returns to
        // 0.
        c.V0 = a.ReadU32(c.S2 + 0x50u);
        if (c.V0 == c.S1)
        {
            c.A0 = 0x000006C8u;
            c.RA = 0x801C401Cu;
            PlaySfxPositional_are(c, m);
        }
        c.V1 = (uint)(short)a.ReadU16(c.S2 + 0x56u);
        c.V0 = 0x00000015u;
        if (c.V1 == c.V0)
        {
            a.WriteU8(c.S2 + 0x141u, (byte)0);
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1B44u;
        c.RA = 0x801C4040u;
        UnkCollisionFunc2_are(c, m);
        // State 10's friction removes 1/16 of the X velocity, with a bias of 15 for negative
        // values. For example, 0x10000 becomes 0xF000.
        c.V1 = a.ReadU32(c.S2 + 0x8u);
        if ((int)c.V1 >= 0)
        {
            c.V0 = c.V1;
        }
        else
        {
            c.V0 = c.V1;
            c.V0 = c.V1 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        // Every path into this label has V1 holding the X velocity it read and V0 holding the
        // fraction to subtract from it.
        L_ApplyFriction:
        c.V0 = c.V1 - c.V0;
        a.WriteU32(c.S2 + 0x8u, c.V0);
        goto L_UpdateHitbox;
        // State 15 runs two passes, with S1 = 0 and then 1. Each pass asks AllocEntity_are for a
        // slot between 0x8007D858 and 0x8007EFD8.
        L_Step15:
        c.S1 = 0u;
        c.S3 = 0x80080000u;
        c.S3 = c.S3 - 0x27A8u;
        c.A0 = c.S3;
        while (true)
        {
            // Interrupts are polled once per pass. A0 has to be set to S3 again before each
            // AllocEntity_are call, because the previous pass's calls overwrite it.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x1780u;
            c.RA = 0x801C407Cu;
            AllocEntity_are(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 0x00000024u;
            }
            else
            {
                c.A0 = 0x00000024u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801C4094u;
                CreateEntityFromEntity_are(c, m);
                // Each entity of type 0x24 that is created gets its pass index (0 or 1) at +0x30
                // and this entity's +0x14. A zero result from the allocation skips the pass but
                // still counts it.
                c.V0 = a.ReadU16(c.S2 + 0x14u);
                a.WriteU16(c.S0 + 0x30u, (ushort)c.S1);
                a.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
            }
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.A0 = c.S3;
        }
        // After the loop, sound 0x62A plays and the entity destroys itself. It jumps to L_Exit so
        // the box tables are never read for the destroyed entity.
        c.A0 = c.S3;
        c.A0 = 0x0000062Au;
        c.RA = 0x801C40B8u;
        PlaySfxPositional_are(c, m);
        c.A0 = c.S2;
        c.RA = 0x801C40C0u;
        DestroyEntity_are(c, m);
        goto L_Exit;
        // State 255 prints +0x56 using the format at 0x801B5454 and lets two bits of the halfword
        // at 0x80097498 step +0x56 up and down.
        L_Step255:
        c.A1 = (uint)(short)a.ReadU16(c.S2 + 0x56u);
        c.A0 = 0x801B0000u;
        c.A0 = c.A0 + 0x5454u;
        c.RA = 0x801C40DCu;
        SoTN_main.FntPrint(c, m);
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16(c.V0 + 0x7498u);
        c.V0 = c.V0 & 0x80u;
        // Bit 0x80 raises +0x56 by one, and only on the first call where the bit is seen set, with
        // +0x30 bit 0 as the latch. While the latch stays set, later calls skip the 0x20 test
        // below. The latch clears on a call where bit 0x80 is clear.
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S2 + 0x30u);
            if (c.V0 != 0u)
            {
                goto L_UpdateHitbox;
            }
            c.V0 = a.ReadU16(c.S2 + 0x56u);
            c.V1 = a.ReadU16(c.S2 + 0x30u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | 0x1u;
            a.WriteU16(c.S2 + 0x56u, (ushort)c.V0);
            a.WriteU16(c.S2 + 0x30u, (ushort)c.V1);
        }
        else
        {
            a.WriteU16(c.S2 + 0x30u, (ushort)0);
        }
        // Bit 0x20 lowers +0x56 by one in the same edge-triggered way, using +0x2E as its latch.
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16(c.V0 + 0x7498u);
        c.V0 = c.V0 & 0x20u;
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S2 + 0x2Eu);
            if (c.V0 == 0u)
            {
                c.V0 = a.ReadU16(c.S2 + 0x56u);
                c.V1 = a.ReadU16(c.S2 + 0x2Eu);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 | 0x1u;
                a.WriteU16(c.S2 + 0x56u, (ushort)c.V0);
                a.WriteU16(c.S2 + 0x2Eu, (ushort)c.V1);
            }
        }
        else
        {
            a.WriteU16(c.S2 + 0x2Eu, (ushort)0);
        }
        // The signed +0x56 indexes a byte table at 0x80181C9C, and the byte it finds picks a
        // 4-byte record at 0x80181C5C. For example, if the byte for index 10 is 3, the record sits
        // at 0x80181C68.
        L_UpdateHitbox:
        c.V0 = (uint)(short)a.ReadU16(c.S2 + 0x56u);
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.S1 = a.ReadU8(c.At + 0x1C9Cu);
        c.V0 = 0x80180000u;
        c.V0 = c.V0 + 0x1C5Cu;
        c.V1 = c.S1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1u;
        // The first two record bytes are sign-extended, so 0xF0 is stored at +0x10 as -16. The
        // last two bytes are copied to +0x46 and +0x47 unchanged.
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S2 + 0x10u, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S2 + 0x12u, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1);
        a.WriteU8(c.S2 + 0x46u, (byte)c.V0);
        c.V0 = a.ReadU8(c.V1 + 1u);
        a.WriteU8(c.S2 + 0x47u, (byte)c.V0);
        // Restores the registers saved in the prologue. The state 15 path jumps straight here.
        L_Exit:
        c.RA = a.ReadU32(c.SP + 0x20u);
        c.S3 = a.ReadU32(c.SP + 0x1Cu);
        c.S2 = a.ReadU32(c.SP + 0x18u);
        c.S1 = a.ReadU32(c.SP + 0x14u);
        c.S0 = a.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x28u;
    }

    /// <summary>
    /// Updates the entity created in state 0. It treats the memory 0xBC bytes before itself as its
    /// parent and keeps the same dispatch-free layout on every call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityBladeMasterAttackHitbox(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP -= 0x18u;
        a.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14u, c.RA);
        // Initialization with the data at 0x80180B1C happens only while this entity's +0x2C is 0.
        // The copying below runs on every call.
        c.V0 = a.ReadU16(c.S0 + 0x2Cu);
        if (c.V0 == 0u)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xB1Cu;
            c.RA = 0x801C421Cu;
            InitializeEntity_are(c, m);
        }
        // The parent's words at +0x0 and +0x4 and its +0x14 are copied into the same offsets here.
        // A1 takes the parent's signed +0x56.
        c.V0 = a.ReadU32(c.S0 - 0xBCu);
        c.A1 = (uint)(short)a.ReadU16(c.S0 - 0x66u);
        c.V1 = a.ReadU32(c.S0 - 0xB8u);
        c.A0 = a.ReadU16(c.S0 - 0xA8u);
        a.WriteU32(c.S0, c.V0);
        c.V0 = a.ReadU8(c.S0 + 0x85u);
        a.WriteU16(c.S0 + 0x14u, (ushort)c.A0);
        c.A0 = c.S0 - 0xBCu;
        // A nonzero byte at +0x85 selects the table at 0x80181CF8 and a base of 0x10. Otherwise
        // the table at 0x80181CD8 and a base of 0x1D are used.
        if (c.V0 == 0u)
        {
            a.WriteU32(c.S0 + 0x4u, c.V1);
        }
        else
        {
            a.WriteU32(c.S0 + 0x4u, c.V1);
            // Subtracting the base leaves an index, and any result below 0 or of 4 and above
            // becomes 0. For example, with +0x85 set, 0x12 gives index 2 and 0x30 gives index 0.
            c.A1 = c.A1 - 0x10u;
            if ((int)c.A1 >= 0)
            {
                c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
                c.A1 = 0u;
                c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
            }
            if (c.V0 == 0u)
            {
                c.A1 = 0u;
            }
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x1CF8u;
            // Each record is 8 bytes, so the index is shifted left by 3 to give a byte offset into
            // the table.
            c.V0 = c.A1 << 3;
            goto L_ApplyHitbox;
        }
        c.A1 = c.A1 - 0x1Du;
        if ((int)c.A1 >= 0)
        {
            c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
            c.A1 = 0u;
            c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
        }
        if (c.V0 == 0u)
        {
            c.A1 = 0u;
        }
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0x1CD8u;
        c.V0 = c.A1 << 3;
        // Each record supplies halfwords at +0 and +2 for +0x10 and +0x12, and bytes at +4 and +6
        // for +0x46 and +0x47. Bytes 5 and 7 are not read.
        L_ApplyHitbox:
        c.V1 = c.V1 + c.V0;
        c.V0 = a.ReadU16(c.V1);
        c.V1 = c.V1 + 2u;
        a.WriteU16(c.S0 + 0x10u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1);
        c.V1 = c.V1 + 2u;
        a.WriteU16(c.S0 + 0x12u, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1);
        a.WriteU8(c.S0 + 0x46u, (byte)c.V0);
        c.V0 = a.ReadU8(c.V1 + 2u);
        a.WriteU8(c.S0 + 0x47u, (byte)c.V0);
        // If the parent's halfword at +0x26 is not 0x22, this entity destroys itself, after it has
        // already written its fields for this call.
        c.V1 = a.ReadU16(c.A0 + 0x26u);
        c.V0 = 0x00000022u;
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 0x801C42ECu;
            DestroyEntity_are(c, m);
        }
        c.RA = a.ReadU32(c.SP + 0x14u);
        c.S0 = a.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }
}
