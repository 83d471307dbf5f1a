/*
 * Advances an entity by one pass of a state machine, with the entity record's address arriving in
 * A0. The step halfword at +44 picks a branch: setup, a wait, an animated approach and retreat
 * driven by timers, randomly chosen moves that set velocities at +8 and +12 and spawn child
 * entities, a staged ending sequence, or a debug editor for +86. Steps change through
 * SetStep_rare, while the substep at +46 and the counters at +128 and +130 are updated in place in
 * the record, so all state carries between passes in its fields. Most paths finish at L_SetHitbox,
 * which copies hitbox values chosen by +86 from tables into the entity. Calls pass arguments in A0
 * to A2, take results in V0 and set RA before each jump.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rare
    {
        /// <summary>
        /// S1 holds the entity pointer for the whole pass, and every field access below is an
        /// offset from it. S0 is scratch for spawned children and for the facing-adjusted word in
        /// step 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWerewolf(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Reserves 40 bytes and saves S1, RA and S0 at SP+28, +32 and +24. L_Return restores
            // them, so any new path has to end there to keep SP balanced.
            c.SP = ((c.SP - 40u));
            mem.WriteU32((c.SP + 28u), c.S1);
            c.S1 = c.A0;
            mem.WriteU32((c.SP + 32u), c.RA);
            mem.WriteU32((c.SP + 24u), c.S0);
            // If bit 256 of the word at +52 is set, step 24 is requested while the step is below
            // 24. The compare is unsigned, so steps 24 and 255 are left alone. Example: step 5
            // with the bit set calls SetStep_rare with 24 before the dispatch below.
            c.V0 = mem.ReadU32((c.S1 + 52u));
            c.V0 = (uint)(c.V0 & 256u);
            if((c.V0 == 0u)) goto L_ReadStep;
            c.V0 = mem.ReadU16((c.S1 + 44u));
            c.V0 = (uint)((c.V0 < 24u) ? 1u : 0u);
            if((c.V0 == 0u)) goto L_ReadStep;
            c.A0 = 24u;
            c.RA = 0x801B72D4u;
            SetStep_rare(c, m);
        // The step is read after any SetStep_rare call above, not before.
        L_ReadStep:
            c.V1 = mem.ReadU16((c.S1 + 44u));
            // Binary search with signed compares over the handled steps 0, 1, 2, 3, 4, 5, 6, 8,
            // 10, 12, 14, 24 and 255. Any other value, such as 7, 9, 13 or 300, reaches
            // L_SetHitbox and only refreshes the hitbox.
            c.V0 = 6u;
            // The assignment inside the braces repeats the line after it, so V0 holds the same
            // flag whether or not the branch is taken. The same pattern recurs throughout the
            // method.
            if((c.V1 == c.V0)) { c.V0 = (uint)(((int)c.V1 < 7) ? 1u : 0u); goto L_Step6; }
            c.V0 = (uint)(((int)c.V1 < 7) ? 1u : 0u);
            c.S0 = 2u;
            if((c.V0 == 0u)) goto L_StepAbove6;
            if((c.V1 == c.S0)) { c.V0 = (uint)(((int)c.V1 < 3) ? 1u : 0u); goto L_Step2; }
            c.V0 = (uint)(((int)c.V1 < 3) ? 1u : 0u);
            if((c.V0 != 0u)) {
                c.V0 = 1u;
                if((c.V1 == 0u)) goto L_Step0;
                if((c.V1 != c.V0)) goto L_SetHitbox;
                goto L_Step1;
            }
            c.V0 = 4u;
            if((c.V1 == c.V0)) { c.V0 = (uint)(((int)c.V1 < 5) ? 1u : 0u); goto L_Step4; }
            c.V0 = (uint)(((int)c.V1 < 5) ? 1u : 0u);
            if((c.V0 != 0u)) goto L_Step3;
            goto L_Step5;
        L_StepAbove6:
            c.V0 = 12u;
            if((c.V1 == c.V0)) { c.V0 = (uint)(((int)c.V1 < 13) ? 1u : 0u); goto L_Step12; }
            c.V0 = (uint)(((int)c.V1 < 13) ? 1u : 0u);
            if((c.V0 == 0u)) { c.V0 = 8u; goto L_StepAbove12; }
            c.V0 = 8u;
            if((c.V1 == c.V0)) { c.V0 = 10u; goto L_Step8; }
            c.V0 = 10u;
            if((c.V1 != c.V0)) goto L_SetHitbox;
            goto L_Step10;
        L_StepAbove12:
            c.V0 = 24u;
            if((c.V1 == c.V0)) { c.V0 = (uint)(((int)c.V1 < 25) ? 1u : 0u); goto L_Step24; }
            c.V0 = (uint)(((int)c.V1 < 25) ? 1u : 0u);
            if((c.V0 == 0u)) { c.V0 = 14u; goto L_StepAbove24; }
            c.V0 = 14u;
            if((c.V1 != c.V0)) goto L_SetHitbox;
            goto L_Step14;
        L_StepAbove24:
            c.V0 = 255u;
            if((c.V1 != c.V0)) goto L_SetHitbox;
            goto L_Step255;
        L_Step0:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 1984u);
            c.RA = 0x801B73A4u;
            InitializeEntity_rare(c, m);
            c.A0 = 27u;
            c.A1 = (uint)(c.S1 + 188u);
            c.RA = 0x801B73B0u;
            CreateEntityFromCurrentEntity_rare(c, m);
        L_Step1:
            c.A0 = 2149056512u;
            // Step 1 waits until bit 0 of UnkCollisionFunc3_rare's result is set, then requests
            // step 2.
            c.A0 = (uint)(c.A0 + 7428u);
            c.RA = 0x801B73C0u;
            UnkCollisionFunc3_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            if((c.V0 == 0u)) goto L_SetHitbox;
            c.A0 = 2u;
            c.RA = 0x801B73D4u;
            SetStep_rare(c, m);
            goto L_SetHitbox;
        L_Step2:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7444u);
            c.A1 = c.S1;
            c.RA = 0x801B73ECu;
            AnimateEntity_rare(c, m);
            c.RA = 0x801B73F4u;
            GetDistanceToPlayerX_rare(c, m);
            c.V0 = (uint)(((int)c.V0 < 96) ? 1u : 0u);
            if((c.V0 != 0u)) goto L_SetStep3;
            goto L_SetHitbox;
        L_Step3:
            c.V0 = mem.ReadU16((c.S1 + 46u));
            if((c.V0 != 0u)) goto L_Step3Animate;
            c.RA = 0x801B7420u;
            GetSideToPlayer_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            c.V1 = (uint)(short)mem.ReadU16((c.S1 + 130u));
            c.V0 = (uint)(c.V0 ^ 1u);
            mem.WriteU16((c.S1 + 20u), (ushort)c.V0);
            if((c.V1 != 0u)) goto L_Step3Advance;
            c.V0 = 32u;
            mem.WriteU16((c.S1 + 130u), (ushort)c.V0);
        L_Step3Advance:
            c.V0 = mem.ReadU16((c.S1 + 46u));
            c.V0 = (uint)(c.V0 + 1u);
            mem.WriteU16((c.S1 + 46u), (ushort)c.V0);
        L_Step3Animate:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7444u);
            c.A1 = c.S1;
            c.RA = 0x801B745Cu;
            AnimateEntity_rare(c, m);
            if((c.V0 != 0u)) goto L_Step3Timer;
            c.RA = 0x801B746Cu;
            GetSideToPlayer_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            c.V0 = (uint)(c.V0 ^ 1u);
            mem.WriteU16((c.S1 + 20u), (ushort)c.V0);
        L_Step3Timer:
            c.V0 = (uint)(short)mem.ReadU16((c.S1 + 130u));
            c.V1 = c.V0;
            if((c.V0 == 0u)) goto L_Step3TimerDone;
            c.V0 = (uint)(c.V1 - 1u);
            mem.WriteU16((c.S1 + 130u), (ushort)c.V0);
            goto L_Step3Check;
        L_Step3TimerDone:
            c.A0 = 5u;
            c.RA = 0x801B749Cu;
            SetStep_rare(c, m);
        L_Step3Check:
            c.V1 = mem.ReadU16((c.S1 + 20u));
            // S0 is a word from a fixed address, negated when facing is nonzero. Step 6 is
            // requested only if facing equals a halfword at another fixed address, the distance is
            // below 56, and S0 is positive. Example: a word of 5 gives 5 with facing 0 and passes,
            // but gives -5 with facing 1 and fails. This check also runs on a pass that just
            // requested step 5.
            c.S0 = 2147942400u;
            c.S0 = mem.ReadU32((c.S0 + 13280u));
            if((c.V1 == 0u)) goto L_Step3Facing;
            c.S0 = (uint)(0u - c.S0);
        L_Step3Facing:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16((c.V0 + 13292u));
            if((c.V1 != c.V0)) goto L_SetHitbox;
            c.RA = 0x801B74D0u;
            GetDistanceToPlayerX_rare(c, m);
            c.V0 = (uint)(((int)c.V0 < 56) ? 1u : 0u);
            if((c.V0 == 0u)) goto L_SetHitbox;
            if((int)(c.S0) > 0) goto L_SetStep6;
            goto L_SetHitbox;
        L_Step5:
            c.V0 = mem.ReadU16((c.S1 + 46u));
            if((c.V0 != 0u)) goto L_Step5Animate;
            c.RA = 0x801B7504u;
            GetSideToPlayer_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            c.V0 = (uint)(c.V0 ^ 1u);
            mem.WriteU16((c.S1 + 20u), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S1 + 46u));
            c.V1 = 32u;
            mem.WriteU8((c.S1 + 132u), (byte)0u);
            mem.WriteU16((c.S1 + 128u), (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 1u);
            mem.WriteU16((c.S1 + 46u), (ushort)c.V0);
        L_Step5Animate:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7456u);
            c.A1 = c.S1;
            c.RA = 0x801B7538u;
            AnimateEntity_rare(c, m);
            if((c.V0 != 0u)) goto L_Step5Move;
            c.RA = 0x801B7548u;
            GetSideToPlayer_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            c.V0 = (uint)(c.V0 ^ 1u);
            mem.WriteU16((c.S1 + 20u), (ushort)c.V0);
        L_Step5Move:
            c.V1 = mem.ReadU16((c.S1 + 20u));
            c.V0 = mem.ReadU8((c.S1 + 132u));
            if((c.V1 != c.V0)) { c.V0 = 65536u; goto L_Step5Speed; }
            c.V0 = 65536u;
            c.V0 = 4294901760u;
        L_Step5Speed:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7420u);
            mem.WriteU32((c.S1 + 8u), c.V0);
            c.RA = 0x801B757Cu;
            UnkCollisionFunc2_rare(c, m);
            c.RA = 0x801B7584u;
            GetDistanceToPlayerX_rare(c, m);
            // Byte +132 is cleared at a distance of 113 or more and set to 1 below 48. Between the
            // two it keeps its value, so the sign chosen above does not change inside that band.
            c.V0 = (uint)(((int)c.V0 < 113) ? 1u : 0u);
            if((c.V0 != 0u)) goto L_Step5Near;
            mem.WriteU8((c.S1 + 132u), (byte)0u);
        L_Step5Near:
            c.RA = 0x801B759Cu;
            GetDistanceToPlayerX_rare(c, m);
            c.V0 = (uint)(((int)c.V0 < 48) ? 1u : 0u);
            if((c.V0 == 0u)) { c.V0 = 1u; goto L_Step5Countdown; }
            c.V0 = 1u;
            mem.WriteU8((c.S1 + 132u), (byte)c.V0);
        L_Step5Countdown:
            c.V0 = mem.ReadU16((c.S1 + 128u));
            c.V0 = (uint)(c.V0 - 1u);
            mem.WriteU16((c.S1 + 128u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if((c.V0 != 0u)) goto L_SetHitbox;
            c.A0 = 4u;
            c.RA = 0x801B75D0u;
            SetStep_rare(c, m);
            goto L_SetHitbox;
        L_Step4:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7444u);
            c.A1 = c.S1;
            c.RA = 0x801B75E8u;
            AnimateEntity_rare(c, m);
            if((c.V0 != 0u)) goto L_Step4Sub;
            c.RA = 0x801B75F8u;
            GetSideToPlayer_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            c.V0 = (uint)(c.V0 ^ 1u);
            mem.WriteU16((c.S1 + 20u), (ushort)c.V0);
        L_Step4Sub:
            c.V1 = mem.ReadU16((c.S1 + 46u));
            c.V0 = 1u;
            if((c.V1 == c.V0)) { c.V0 = (uint)(((int)c.V1 < 2) ? 1u : 0u); goto L_Step4Countdown; }
            c.V0 = (uint)(((int)c.V1 < 2) ? 1u : 0u);
            if((c.V0 != 0u)) {
                if((c.V1 == 0u)) { c.V1 = 32u; goto L_Step4Start; }
                c.V1 = 32u;
                goto L_SetHitbox;
            }
            // S0 still holds 2 from the dispatch at the top, so this line compares the substep
            // with 2.
            if((c.V1 != c.S0)) goto L_SetHitbox;
            goto L_Step4Decide;
        L_Step4Start:
            c.V0 = mem.ReadU16((c.S1 + 46u));
            mem.WriteU16((c.S1 + 128u), (ushort)c.V1);
            goto L_AdvanceSubstep;
        L_Step4Countdown:
            c.V0 = mem.ReadU16((c.S1 + 128u));
            c.V0 = (uint)(c.V0 - 1u);
            mem.WriteU16((c.S1 + 128u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if((c.V0 != 0u)) goto L_SetHitbox;
            goto L_NextSubstep;
        L_Step4Decide:
            c.V1 = mem.ReadU16((c.S1 + 20u));
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16((c.V0 + 13292u));
            if((c.V1 != c.V0)) goto L_Step4Away;
            c.RA = 0x801B768Cu;
            GetDistanceToPlayerX_rare(c, m);
            c.V0 = (uint)(((int)c.V0 < 64) ? 1u : 0u);
            if((c.V0 == 0u)) goto L_Step4FacingFar;
            c.RA = 0x801B76A0u;
            Random_rare(c, m);
            c.V0 = (uint)(c.V0 & 3u);
            if((c.V0 != 0u)) goto L_SetStep10;
        L_SetStep6:
            c.A0 = 6u;
            c.RA = 0x801B76B4u;
            SetStep_rare(c, m);
            goto L_SetHitbox;
        L_Step4FacingFar:
            c.RA = 0x801B76C4u;
            Random_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            if((c.V0 != 0u)) goto L_SetStep12;
            goto L_SetStep8;
        L_Step4Away:
            c.RA = 0x801B76E0u;
            GetDistanceToPlayerX_rare(c, m);
            c.V0 = (uint)(((int)c.V0 < 56) ? 1u : 0u);
            if((c.V0 == 0u)) goto L_Step4AwayFar;
            c.RA = 0x801B76F4u;
            Random_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            if((c.V0 == 0u)) goto L_SetStep8;
        L_SetStep10:
            c.A0 = 10u;
            c.RA = 0x801B7708u;
            SetStep_rare(c, m);
            goto L_SetHitbox;
        L_SetStep8:
            c.A0 = 8u;
            c.RA = 0x801B7718u;
            SetStep_rare(c, m);
            goto L_SetHitbox;
        L_Step4AwayFar:
            c.RA = 0x801B7728u;
            Random_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            if((c.V0 == 0u)) goto L_SetStep14;
        L_SetStep12:
            c.A0 = 12u;
            c.RA = 0x801B773Cu;
            SetStep_rare(c, m);
            goto L_SetHitbox;
        L_SetStep14:
            c.A0 = 14u;
            c.RA = 0x801B774Cu;
            SetStep_rare(c, m);
            goto L_SetHitbox;
        L_Step6:
            c.A0 = 2149056512u;
            // Step 6 animates and returns to step 3 when the animation ends. When the word at +80
            // equals 8, it calls a fixed target with A0 = 1735; steps 8 to 14 call the same target
            // with other A0 values.
            c.A0 = (uint)(c.A0 + 7472u);
            c.A1 = c.S1;
            c.RA = 0x801B7764u;
            AnimateEntity_rare(c, m);
            if((c.V0 != 0u)) goto L_Step6Sound;
            c.A0 = 3u;
            c.RA = 0x801B7774u;
            SetStep_rare(c, m);
        L_Step6Sound:
            c.V1 = mem.ReadU32((c.S1 + 80u));
            c.V0 = 8u;
            if((c.V1 != c.V0)) goto L_SetHitbox;
            c.A0 = 1735u;
            c.RA = 0x801B778Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
            goto L_SetHitbox;
        L_Step8:
            c.V1 = mem.ReadU16((c.S1 + 46u));
            c.V0 = 1u;
            // Substep 1 jumps to the shared L_WaitLanding, which advances +46 once bit 0 of
            // UnkCollisionFunc3_rare is set.
            if((c.V1 == c.V0)) { c.V0 = (uint)(((int)c.V1 < 2) ? 1u : 0u); goto L_WaitLanding; }
            c.V0 = (uint)(((int)c.V1 < 2) ? 1u : 0u);
            if((c.V0 == 0u)) goto L_Step8Later;
            if((c.V1 != 0u)) goto L_SetHitbox;
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7504u);
            c.A1 = c.S1;
            c.RA = 0x801B77E0u;
            AnimateEntity_rare(c, m);
            if((c.V0 != 0u)) { c.V0 = 45u; goto L_SetHitbox; }
            c.V0 = 45u;
            mem.WriteU16((c.S1 + 86u), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S1 + 20u));
            c.V1 = 4294836224u;
            mem.WriteU32((c.S1 + 8u), c.V1);
            if((c.V0 == 0u)) goto L_Step8Jump;
            c.V0 = 131072u;
            mem.WriteU32((c.S1 + 8u), c.V0);
        L_Step8Jump:
            mem.WriteU32((c.S1 + 12u), c.V1);
            c.A0 = 1u;
            c.RA = 0x801B7810u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149231544u);
            goto L_SetHitbox;
        L_Step8Later:
            c.V0 = 2u;
            if((c.V1 != c.V0)) goto L_SetHitbox;
            // Substep 2 animates and returns to step 3 when the animation ends. When +80 equals 4
            // it calls the earlier target with 1679 and asks AllocEntity_rare for a slot, with A0
            // and A1 = A0 + 6016 as the two arguments.
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7512u);
            c.A1 = c.S1;
            c.RA = 0x801B7828u;
            AnimateEntity_rare(c, m);
            if((c.V0 != 0u)) goto L_Step8Fire;
            c.A0 = 3u;
            c.RA = 0x801B7838u;
            SetStep_rare(c, m);
        L_Step8Fire:
            c.V1 = mem.ReadU32((c.S1 + 80u));
            c.V0 = 4u;
            if((c.V1 != c.V0)) goto L_SetHitbox;
            c.A0 = 1679u;
            c.RA = 0x801B7850u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
            c.A0 = 2148007936u;
            c.A0 = (uint)(c.A0 - 22184u);
            c.A1 = (uint)(c.A0 + 6016u);
            c.RA = 0x801B7860u;
            AllocEntity_rare(c, m);
            c.S0 = c.V0;
            // A zero result means no slot was returned, and the child setup is skipped.
            if((c.S0 == 0u)) { c.A0 = 28u; goto L_SetHitbox; }
            c.A0 = 28u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801B7878u;
            // The child is set up through a fixed target with A0 = 28, A1 = this entity and A2 =
            // the child. The child then gets this entity's facing, and its +6 halfword is reduced
            // by 16.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149225004u);
            c.V0 = mem.ReadU16((c.S0 + 6u));
            c.V1 = mem.ReadU16((c.S1 + 20u));
            c.V0 = (uint)(c.V0 - 16u);
            mem.WriteU16((c.S0 + 20u), (ushort)c.V1);
            mem.WriteU16((c.S0 + 6u), (ushort)c.V0);
            goto L_SetHitbox;
        L_Step10:
            c.V0 = mem.ReadU16((c.S1 + 46u));
            if((c.V0 != 0u)) goto L_Step10Move;
            mem.WriteU32((c.S1 + 8u), 0u);
            mem.WriteU32((c.S1 + 12u), 0u);
            c.RA = 0x801B78ACu;
            GetSideToPlayer_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            c.V1 = mem.ReadU16((c.S1 + 46u));
            c.V0 = (uint)(c.V0 ^ 1u);
            mem.WriteU16((c.S1 + 20u), (ushort)c.V0);
            c.V1 = (uint)(c.V1 + 1u);
            mem.WriteU16((c.S1 + 46u), (ushort)c.V1);
        L_Step10Move:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7420u);
            c.RA = 0x801B78D4u;
            UnkCollisionFunc2_rare(c, m);
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7528u);
            c.A1 = c.S1;
            c.RA = 0x801B78E4u;
            AnimateEntity_rare(c, m);
            if((c.V0 != 0u)) goto L_Step10Slow;
            c.A0 = 3u;
            c.RA = 0x801B78F4u;
            SetStep_rare(c, m);
        L_Step10Slow:
            c.V1 = mem.ReadU32((c.S1 + 8u));
            c.V0 = c.V1;
            if((int)(c.V1) >= 0) goto L_Step10Shift;
            c.V0 = (uint)(c.V1 + 15u);
        L_Step10Shift:
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = (uint)(c.V1 - c.V0);
            // When +80 equals 3, the reduced value is replaced after calling the earlier target
            // with 1558. X becomes 262144 when facing is nonzero, otherwise -262144 (4294705152).
            c.V1 = mem.ReadU32((c.S1 + 80u));
            mem.WriteU32((c.S1 + 8u), c.V0);
            c.V0 = 3u;
            if((c.V1 != c.V0)) goto L_SetHitbox;
            c.A0 = 1558u;
            c.RA = 0x801B792Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
            c.V0 = mem.ReadU16((c.S1 + 20u));
            if((c.V0 != 0u)) {
                c.V0 = 262144u;
                mem.WriteU32((c.S1 + 8u), c.V0);
                goto L_SetHitbox;
            }
            c.V0 = 262144u;
            c.V0 = 4294705152u;
            mem.WriteU32((c.S1 + 8u), c.V0);
            goto L_SetHitbox;
        L_Step12:
            c.V1 = mem.ReadU16((c.S1 + 46u));
            c.V0 = 1u;
            if((c.V1 == c.V0)) { c.V0 = (uint)(((int)c.V1 < 2) ? 1u : 0u); goto L_Step12Animate; }
            c.V0 = (uint)(((int)c.V1 < 2) ? 1u : 0u);
            if((c.V0 == 0u)) goto L_Step12Later;
            if((c.V1 != 0u)) goto L_SetHitbox;
            c.RA = 0x801B799Cu;
            GetSideToPlayer_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            c.V1 = mem.ReadU16((c.S1 + 46u));
            c.V0 = (uint)(c.V0 ^ 1u);
            mem.WriteU16((c.S1 + 20u), (ushort)c.V0);
            c.V1 = (uint)(c.V1 + 1u);
            mem.WriteU16((c.S1 + 46u), (ushort)c.V1);
        L_Step12Animate:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7548u);
            c.A1 = c.S1;
            c.RA = 0x801B79C4u;
            AnimateEntity_rare(c, m);
            if((c.V0 != 0u)) goto L_SetHitbox;
            c.A0 = 2u;
            c.RA = 0x801B79D4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149231544u);
            goto L_SetHitbox;
        L_Step12Later:
            c.V0 = 2u;
            if((c.V1 == c.V0)) { c.V0 = 3u; goto L_Step12Lunge; }
            c.V0 = 3u;
            if((c.V1 != c.V0)) goto L_SetHitbox;
            goto L_Step12Slide;
        L_Step12Lunge:
            c.V0 = mem.ReadU16((c.S1 + 20u));
            if((c.V0 == 0u)) goto L_Step12LungeLeft;
            c.V0 = 393216u;
            goto L_Step12LungeSpeed;
        L_Step12LungeLeft:
            c.V0 = 4294574080u;
        L_Step12LungeSpeed:
            mem.WriteU32((c.S1 + 8u), c.V0);
            c.A0 = 1573u;
            c.RA = 0x801B7A04u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
            c.V0 = mem.ReadU16((c.S1 + 46u));
            c.V0 = (uint)(c.V0 + 1u);
            mem.WriteU16((c.S1 + 46u), (ushort)c.V0);
        L_Step12Slide:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7420u);
            c.RA = 0x801B7A24u;
            UnkCollisionFunc2_rare(c, m);
            // Reduces X velocity by a thirty-second, adding 31 to negative values before the
            // shift: 393216 becomes 393216 - 12288 = 380928. AnimateEntity_rare's result goes on
            // to L_CheckDone, so step 3 is requested once it returns 0.
            c.V1 = mem.ReadU32((c.S1 + 8u));
            c.V0 = c.V1;
            if((int)(c.V1) >= 0) goto L_Step12Shift;
            c.V0 = (uint)(c.V1 + 31u);
        L_Step12Shift:
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = (uint)(c.V1 - c.V0);
            mem.WriteU32((c.S1 + 8u), c.V0);
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7576u);
            c.A1 = c.S1;
            c.RA = 0x801B7A54u;
            AnimateEntity_rare(c, m);
            goto L_CheckDone;
        L_Step14:
            c.V1 = mem.ReadU16((c.S1 + 46u));
            c.V0 = (uint)((c.V1 < 5u) ? 1u : 0u);
            if((c.V0 == 0u)) { c.V0 = c.V1 << 2; goto L_SetHitbox; }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = mem.ReadU32((c.At + 21748u));
        {
            var _sw_target = c.V0;
            if(_sw_target == 2149284488u) goto L_Step14Start;
            if(_sw_target == 2149284552u) goto L_Step14Rise;
            if(_sw_target == 2149284632u) goto L_Step14Spin;
            if(_sw_target == 2149284816u) goto L_Step14Fall;
            if(_sw_target == 2149285008u) goto L_Step14Recover;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        }
        L_Step14Start:
            c.RA = 0x801B7A90u;
            // Sets facing, then X velocity to 262144 or -327680 combined with 32768 by OR. 262144
            // | 32768 = 294912, and 0xFFFB0000 | 0x8000 = 0xFFFB8000 = -294912, so both directions
            // have the same speed. Y velocity is zeroed, +46 advanced, and control falls into the
            // next animation.
            GetSideToPlayer_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            c.V0 = (uint)(c.V0 ^ 1u);
            mem.WriteU16((c.S1 + 20u), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S1 + 20u));
            if((c.V0 != 0u)) { c.V0 = 262144u; goto L_Step14StartSpeed; }
            c.V0 = 262144u;
            c.V0 = 4294639616u;
        L_Step14StartSpeed:
            c.V0 = (uint)(c.V0 | 32768u);
            mem.WriteU32((c.S1 + 8u), c.V0);
            c.V0 = mem.ReadU16((c.S1 + 46u));
            mem.WriteU32((c.S1 + 12u), 0u);
            c.V0 = (uint)(c.V0 + 1u);
            mem.WriteU16((c.S1 + 46u), (ushort)c.V0);
        L_Step14Rise:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7640u);
            c.A1 = c.S1;
            c.RA = 0x801B7AD8u;
            AnimateEntity_rare(c, m);
            if((c.V0 != 0u)) { c.V0 = 32u; goto L_SetHitbox; }
            // After that animation ends: +128 = 32, +86 = 21, Y velocity = -262144, and bit 4 is
            // set in byte +25. +46 is written twice, and the second write leaves it at 3.
            c.V0 = 32u;
            c.V1 = mem.ReadU16((c.S1 + 46u));
            mem.WriteU16((c.S1 + 128u), (ushort)c.V0);
            c.V0 = 21u;
            mem.WriteU16((c.S1 + 86u), (ushort)c.V0);
            c.V0 = 4294705152u;
            mem.WriteU32((c.S1 + 12u), c.V0);
            c.V0 = mem.ReadU8((c.S1 + 25u));
            c.V1 = (uint)(c.V1 + 1u);
            c.V0 = (uint)(c.V0 | 4u);
            mem.WriteU8((c.S1 + 25u), (byte)c.V0);
            c.V0 = 3u;
            mem.WriteU16((c.S1 + 46u), (ushort)c.V1);
            mem.WriteU16((c.S1 + 46u), (ushort)c.V0);
            goto L_SetHitbox;
        L_Step14Spin:
            c.A0 = 2149056512u;
            // Each pass runs UnkCollisionFunc2_rare and lowers halfword +30 by 256. When bit 3
            // (value 8) of a fixed-address word is clear, it calls the earlier target with 1925.
            c.A0 = (uint)(c.A0 + 7420u);
            c.RA = 0x801B7B28u;
            UnkCollisionFunc2_rare(c, m);
            c.V0 = mem.ReadU16((c.S1 + 30u));
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32((c.V1 - 13928u));
            c.V0 = (uint)(c.V0 - 256u);
            c.V1 = (uint)(c.V1 & 8u);
            mem.WriteU16((c.S1 + 30u), (ushort)c.V0);
            if((c.V1 != 0u)) goto L_Step14SpinSpawn;
            c.A0 = 1925u;
            c.RA = 0x801B7B4Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
        L_Step14SpinSpawn:
            c.V0 = mem.ReadU16((c.S1 + 128u));
            c.V0 = (uint)(c.V0 & 3u);
            if((c.V0 != 0u)) goto L_Step14SpinCountdown;
            c.A0 = 2148007936u;
            c.A0 = (uint)(c.A0 - 10152u);
            c.A1 = (uint)(c.A0 + 6016u);
            c.RA = 0x801B7B70u;
            AllocEntity_rare(c, m);
            c.S0 = c.V0;
            if((c.S0 == 0u)) { c.A0 = 29u; goto L_Step14SpinCountdown; }
            c.A0 = 29u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801B7B88u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149225004u);
            c.V0 = mem.ReadU16((c.S1 + 20u));
            mem.WriteU16((c.S0 + 20u), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S1 + 30u));
            mem.WriteU16((c.S0 + 30u), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S1 + 86u));
            mem.WriteU16((c.S0 + 48u), (ushort)c.V0);
        L_Step14SpinCountdown:
            c.V0 = mem.ReadU16((c.S1 + 128u));
            c.V0 = (uint)(c.V0 - 1u);
            mem.WriteU16((c.S1 + 128u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if((c.V0 != 0u)) { c.V0 = 10u; goto L_SetHitbox; }
            c.V0 = 10u;
            goto L_Step14Landed;
        L_Step14Fall:
            c.V0 = mem.ReadU16((c.S1 + 30u));
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32((c.V1 - 13928u));
            c.V0 = (uint)(c.V0 - 256u);
            c.V1 = (uint)(c.V1 & 8u);
            mem.WriteU16((c.S1 + 30u), (ushort)c.V0);
            if((c.V1 != 0u)) goto L_Step14FallSpawn;
            c.A0 = 1925u;
            c.RA = 0x801B7BF4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
        L_Step14FallSpawn:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 13928u));
            c.V0 = (uint)(c.V0 & 3u);
            if((c.V0 != 0u)) goto L_Step14FallLand;
            c.A0 = 2148007936u;
            c.A0 = (uint)(c.A0 - 10152u);
            c.A1 = (uint)(c.A0 + 6016u);
            c.RA = 0x801B7C1Cu;
            AllocEntity_rare(c, m);
            c.S0 = c.V0;
            if((c.S0 == 0u)) { c.A0 = 29u; goto L_Step14FallLand; }
            c.A0 = 29u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801B7C34u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149225004u);
            c.V0 = mem.ReadU16((c.S1 + 20u));
            mem.WriteU16((c.S0 + 20u), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S1 + 30u));
            mem.WriteU16((c.S0 + 30u), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S1 + 86u));
            mem.WriteU16((c.S0 + 48u), (ushort)c.V0);
        L_Step14FallLand:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7428u);
            c.RA = 0x801B7C68u;
            UnkCollisionFunc3_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            if((c.V0 == 0u)) { c.V0 = 10u; goto L_SetHitbox; }
            c.V0 = 10u;
        L_Step14Landed:
            mem.WriteU16((c.S1 + 86u), (ushort)c.V0);
            c.V0 = 16u;
            mem.WriteU16((c.S1 + 128u), (ushort)c.V0);
            c.V0 = 4u;
            mem.WriteU8((c.S1 + 25u), (byte)0u);
            mem.WriteU16((c.S1 + 46u), (ushort)c.V0);
            goto L_SetHitbox;
        L_Step14Recover:
            c.V0 = mem.ReadU16((c.S1 + 128u));
            c.V0 = (uint)(c.V0 - 1u);
            mem.WriteU16((c.S1 + 128u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
        L_CheckDone:
            if((c.V0 != 0u)) goto L_SetHitbox;
        L_SetStep3:
            c.A0 = 3u;
            c.RA = 0x801B7CB4u;
            SetStep_rare(c, m);
            goto L_SetHitbox;
        L_Step24:
            c.V1 = mem.ReadU16((c.S1 + 46u));
            c.V0 = (uint)((c.V1 < 5u) ? 1u : 0u);
            if((c.V0 == 0u)) { c.V0 = c.V1 << 2; goto L_SetHitbox; }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = mem.ReadU32((c.At + 21772u));
        {
            var _sw_target = c.V0;
            if(_sw_target == 2149285096u) goto L_Step24Start;
            if(_sw_target == 2149285156u) goto L_WaitLanding;
            if(_sw_target == 2149285204u) goto L_Step24Dying;
            if(_sw_target == 2149285312u) goto L_Step24Fade;
            if(_sw_target == 2149285352u) goto L_Step24Destroy;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        }
        L_Step24Start:
            c.V1 = mem.ReadU16((c.S1 + 20u));
            c.V0 = 131072u;
            mem.WriteU16((c.S1 + 60u), (ushort)0u);
            mem.WriteU32((c.S1 + 8u), c.V0);
            if((c.V1 == 0u)) goto L_Step24Knockback;
            c.V0 = 4294836224u;
            mem.WriteU32((c.S1 + 8u), c.V0);
        L_Step24Knockback:
            c.V0 = 4294836224u;
            mem.WriteU32((c.S1 + 12u), c.V0);
            c.V0 = mem.ReadU16((c.S1 + 46u));
            c.V1 = 7u;
            mem.WriteU16((c.S1 + 30u), (ushort)0u);
            mem.WriteU16((c.S1 + 86u), (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 1u);
            mem.WriteU16((c.S1 + 46u), (ushort)c.V0);
        L_WaitLanding:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7428u);
            c.RA = 0x801B7D34u;
            UnkCollisionFunc3_rare(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            if((c.V0 == 0u)) goto L_SetHitbox;
        L_NextSubstep:
            c.V0 = mem.ReadU16((c.S1 + 46u));
        L_AdvanceSubstep:
            c.V0 = (uint)(c.V0 + 1u);
            mem.WriteU16((c.S1 + 46u), (ushort)c.V0);
            goto L_SetHitbox;
        L_Step24Dying:
            c.A0 = 2149056512u;
            // When the animation ends, a child slot is requested and set up with 30. The child's
            // +6 is raised by 27 and it copies +36. The target is then called with A0 = 3 whether
            // or not a slot was returned.
            c.A0 = (uint)(c.A0 + 7600u);
            c.A1 = c.S1;
            c.RA = 0x801B7D64u;
            AnimateEntity_rare(c, m);
            if((c.V0 != 0u)) goto L_SetHitbox;
            c.A0 = 2148007936u;
            c.A0 = (uint)(c.A0 - 10152u);
            c.A1 = (uint)(c.A0 + 6016u);
            c.RA = 0x801B7D7Cu;
            AllocEntity_rare(c, m);
            c.S0 = c.V0;
            if((c.S0 == 0u)) { c.A0 = 30u; goto L_Step24DyingDone; }
            c.A0 = 30u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801B7D94u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149225004u);
            c.V0 = mem.ReadU16((c.S0 + 6u));
            c.V0 = (uint)(c.V0 + 27u);
            mem.WriteU16((c.S0 + 6u), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S1 + 36u));
            mem.WriteU16((c.S0 + 36u), (ushort)c.V0);
        L_Step24DyingDone:
            c.A0 = 3u;
            c.RA = 0x801B7DB8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149231544u);
            goto L_SetHitbox;
        L_Step24Fade:
            c.A0 = 2149056512u;
            // Calls the fixed target with 4 once this animation ends.
            c.A0 = (uint)(c.A0 + 7612u);
            c.A1 = c.S1;
            c.RA = 0x801B7DD0u;
            AnimateEntity_rare(c, m);
            if((c.V0 != 0u)) goto L_SetHitbox;
            c.A0 = 4u;
            c.RA = 0x801B7DE0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149231544u);
            goto L_SetHitbox;
        L_Step24Destroy:
            mem.WriteU16((c.S1 + 86u), (ushort)0u);
            c.A0 = c.S1;
            c.RA = 0x801B7DF4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149228376u);
            goto L_Return;
        L_Step255:
            c.A1 = (uint)(short)mem.ReadU16((c.S1 + 86u));
            c.A0 = 2149187584u;
            c.A0 = (uint)(c.A0 + 21732u);
            c.RA = 0x801B7E10u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU16((c.V0 + 29848u));
            c.V0 = (uint)(c.V0 & 128u);
            if((c.V0 != 0u)) goto L_DebugNextHeld;
            mem.WriteU16((c.S1 + 48u), (ushort)0u);
            goto L_DebugPrev;
        L_DebugNextHeld:
            c.V0 = mem.ReadU16((c.S1 + 48u));
            if((c.V0 != 0u)) goto L_SetHitbox;
            c.V0 = mem.ReadU16((c.S1 + 86u));
            c.V1 = mem.ReadU16((c.S1 + 48u));
            c.V0 = (uint)(c.V0 + 1u);
            c.V1 = (uint)(c.V1 | 1u);
            mem.WriteU16((c.S1 + 86u), (ushort)c.V0);
            mem.WriteU16((c.S1 + 48u), (ushort)c.V1);
        L_DebugPrev:
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU16((c.V0 + 29848u));
            c.V0 = (uint)(c.V0 & 32u);
            if((c.V0 != 0u)) goto L_DebugPrevHeld;
            mem.WriteU16((c.S1 + 46u), (ushort)0u);
            goto L_SetHitbox;
        L_DebugPrevHeld:
            c.V0 = mem.ReadU16((c.S1 + 46u));
            if((c.V0 != 0u)) goto L_SetHitbox;
            c.V0 = mem.ReadU16((c.S1 + 86u));
            c.V1 = mem.ReadU16((c.S1 + 46u));
            c.V0 = (uint)(c.V0 - 1u);
            c.V1 = (uint)(c.V1 | 1u);
            mem.WriteU16((c.S1 + 86u), (ushort)c.V0);
            mem.WriteU16((c.S1 + 46u), (ushort)c.V1);
        L_SetHitbox:
            c.V0 = (uint)(short)mem.ReadU16((c.S1 + 86u));
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = mem.ReadU8((c.At + 7828u));
            c.V1 = 2149056512u;
            c.V1 = (uint)(c.V1 + 7680u);
            c.V0 = c.V0 << 2;
            c.V1 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = (uint)(c.V1 + 1u);
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            mem.WriteU16((c.S1 + 16u), (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = (uint)(c.V1 + 1u);
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            mem.WriteU16((c.S1 + 18u), (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1);
            mem.WriteU8((c.S1 + 70u), (byte)c.V0);
            c.V0 = mem.ReadU8((c.V1 + 1u));
            mem.WriteU8((c.S1 + 71u), (byte)c.V0);
        L_Return:
            c.RA = mem.ReadU32((c.SP + 32u));
            c.S1 = mem.ReadU32((c.SP + 28u));
            c.S0 = mem.ReadU32((c.SP + 24u));
            c.SP = ((c.SP + 40u));
        }
    }
}
