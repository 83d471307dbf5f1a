/*
 * Runs one update of an entity whose record address arrives in A0. The address is kept in S1 for
 * the whole call, so every field offset below is relative to that record. Two checks run first and
 * may force a new step through SetStep_dai. Then the step number at +44 selects a state handler
 * through an address table. Handlers animate the entity, compare results of distance and side
 * queries against thresholds, pick later steps, and spawn child entities through AllocEntity_dai,
 * CreateEntityFromEntity_dai and MakeEntityFromId_dai. Named handlers end at updateHitbox, which
 * writes hitbox and byte fields chosen by the value at +86, and then restores the saved registers.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;


public static partial class SoTN_dai
{
    /// <summary>
    /// The entity record address is passed in c.A0. S0–S3 and RA are saved in a 40-byte stack frame
    /// and restored at the end on every path that reaches the epilogue.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntitySkelerang_dai(CpuContext c, IMemory m)
    {
        // The cast requires the runtime to pass a PSMemory. Any other IMemory makes this throw
        // before any state is touched.
        var p = (PSMemory)m;

        // Reserves the frame first. The five saves below use offsets 16 to 32, and the epilogue
        // reads them back from the same slots.
        c.SP = c.SP - 40u;
        p.WriteU32(c.SP + 20u, c.S1);
        // S1 is saved and restored around calls, so the entity address survives every SetStep_dai,
        // AnimateEntity_dai and Dispatcher call in this method.
        c.S1 = c.A0;
        p.WriteU32(c.SP + 32u, c.RA);
        p.WriteU32(c.SP + 28u, c.S3);
        p.WriteU32(c.SP + 24u, c.S2);
        p.WriteU32(c.SP + 16u, c.S0);
        // Bit 0 of the step number limits this proximity check to odd steps. Step 5 runs it and
        // step 4 skips it.
        c.V0 = p.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            // Each RA assignment before a call stores a fixed code address for the callee. The RA
            // held on entry comes back from the stack slot in the epilogue.
            c.RA = 2149402308u;
            GetDistanceToPlayerY_dai(c, m);
            // Both comparisons are signed. Only a vertical result below 32 followed by a
            // fixed-address result below 80 forces step 8.
            c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.RA = 2149402328u;
                Dispatcher.Call(c, m, 2149357216u);
                c.V0 = ((int)c.V0 < 80) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 8u;
                    c.RA = 2149402348u;
                    SetStep_dai(c, m);
                }
            }
        }
        // Bit 8 (value 256) of the word at +52 triggers the branch below. It has an effect only
        // when the current step is below 10; for steps 10 and up only A0 is loaded.
        c.V0 = p.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u)
        {
            c.V0 = p.ReadU16(c.S1 + 44u);
            c.V0 = (c.V0 < 10u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A0 = 1579u;
            }
            else
            {
                c.A0 = 1579u;
                // Clears +60 before sound 1579 is played at the entity's position.
                p.WriteU16(c.S1 + 60u, (ushort)0);
                c.RA = 2149402396u;
                PlaySfxPositional_dai(c, m);
                // S1+188 is the first of three child records kept inside this one at +188, +376
                // and +564, each 188 bytes apart. The same fixed-address call is made on S1 itself
                // in finishSpawn.
                c.A0 = c.S1 + 188u;
                c.RA = 2149402404u;
                Dispatcher.Call(c, m, 2149356448u);
                c.V0 = (uint)(short)p.ReadU16(c.S1 + 86u);
                c.V1 = 4u;
                // +420 and +608 are the step fields (+44) of the children at +376 and +564. Both
                // are set to 4 here.
                p.WriteU16(c.S1 + 420u, (ushort)c.V1);
                p.WriteU16(c.S1 + 608u, (ushort)c.V1);
                // The value at +86 is read signed and picks the next step. For example, 25 gives
                // step 12, while 40 or more gives step 10.
                c.V0 = ((int)c.V0 < 40) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 12u;
                }
                else
                {
                    c.A0 = 12u;
                    c.A0 = 10u;
                }
                c.RA = 2149402444u;
                SetStep_dai(c, m);
            }
        }
        // Steps of 17 and above skip the table and the switch entirely and go straight to
        // updateHitbox.
        c.V1 = p.ReadU16(c.S1 + 44u);
        c.V0 = (c.V1 < 17u) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The table entry is read at 2149318656 + 480 + step×4; for step 3 that is offset 492.
            // The switch compares the stored code address, not the step number, so two steps
            // holding the same address share a handler.
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 480u);
            switch (c.V0)
            {
                case 2149402488u: goto init;
                case 2149402592u: goto landing;
                case 2149402628u: goto idle;
                case 2149402712u: goto approach;
                case 2149402744u: goto walk;
                case 2149402916u: goto attack;
                case 2149403068u: goto waitReturn;
                case 2149403124u: goto recover;
                case 2149403200u: goto subStep;
                case 2149403412u: goto spawnSingle;
                case 2149403476u: goto spawnBurst;
                case 2149403716u: goto drift;
                case 2149403912u: goto debug;
                case 2149404076u: goto updateHitbox;
                default:
                    // An address not in the list is run through Dispatcher.Call. The method then
                    // returns immediately, without the hitbox writes or the register restore
                    // below.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }

        init:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2684u;
            c.RA = 2149402504u;
            InitializeEntity_dai(c, m);
            c.A0 = 60u;
            c.A1 = c.S1;
            c.A2 = c.S1 + 188u;
            c.RA = 2149402520u;
            CreateEntityFromEntity_dai(c, m);
            c.A0 = 59u;
            c.A1 = c.S1;
            c.A2 = c.S1 + 376u;
            c.RA = 2149402536u;
            CreateEntityFromEntity_dai(c, m);
            c.A0 = 59u;
            c.A1 = c.S1;
            // The parent's +48 value is copied into +396 and +584, which are the +20 fields of the
            // two 59 children, and into the parent's own +20. Their +48 fields become 0 and 1,
            // which tells the two children apart.
            c.V0 = p.ReadU16(c.S1 + 48u);
            c.A2 = c.S1 + 564u;
            p.WriteU16(c.S1 + 424u, (ushort)0);
            p.WriteU16(c.S1 + 396u, (ushort)c.V0);
            c.RA = 2149402564u;
            CreateEntityFromEntity_dai(c, m);
            c.V1 = p.ReadU16(c.S1 + 48u);
            c.A0 = p.ReadU16(c.S1 + 48u);
            c.V0 = 1u;
            p.WriteU16(c.S1 + 612u, (ushort)c.V0);
            p.WriteU16(c.S1 + 584u, (ushort)c.V1);
            p.WriteU16(c.S1 + 20u, (ushort)c.A0);
            goto updateHitbox;

        landing:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8240u;
            c.RA = 2149402608u;
            UnkCollisionFunc3_dai(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) goto setStep3;
            goto updateHitbox;

        idle:
            c.V0 = p.ReadU16(c.S1 + 6u);
            c.V1 = 1u;
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                p.WriteU16(c.S1 + 86u, (ushort)c.V1);
                goto updateHitbox;
            }
            p.WriteU16(c.S1 + 86u, (ushort)c.V1);
            c.RA = 2149402656u;
            Dispatcher.Call(c, m, 2149357216u);
            // Step 5 needs a fixed-address result below 128 and a side match. A match means the
            // side bit from GetSideToPlayer_dai, inverted, equals the facing value at +20.
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            if (c.V0 == 0u) goto updateHitbox;
            c.RA = 2149402676u;
            GetSideToPlayer_dai(c, m);
            c.V0 = c.V0 & 1u;
            c.V1 = p.ReadU16(c.S1 + 20u);
            c.V0 = c.V0 ^ 1u;
            if (c.V0 != c.V1) goto updateHitbox;
            c.A0 = 5u;
            c.RA = 2149402704u;
            SetStep_dai(c, m);
            goto updateHitbox;

        approach:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8292u;
            c.A1 = c.S1;
            c.RA = 2149402728u;
            AnimateEntity_dai(c, m);
            if (c.V0 != 0u) goto updateHitbox;
            goto setStep4;

        walk:
            c.V0 = p.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u)
            {
                c.V0 = p.ReadU16(c.S1 + 46u);
                p.WriteU16(c.S1 + 132u, (ushort)0);
                c.V0 = c.V0 + 1u;
                p.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8312u;
            c.A1 = c.S1;
            c.RA = 2149402792u;
            AnimateEntity_dai(c, m);
            // +132 counts the animation cycles that finished in this step. Each time
            // AnimateEntity_dai returns 0 the count rises by 1.
            if (c.V0 == 0u)
            {
                c.V0 = p.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 + 1u;
                p.WriteU16(c.S1 + 132u, (ushort)c.V0);
            }
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 132u);
            c.V0 = 3u;
            // After the third cycle the counter resets and the player is checked. Both results
            // below 144 together with a side match give step 4. A failed check at any stage falls
            // through to setStep3.
            if (c.V1 != c.V0) goto updateHitbox;
            p.WriteU16(c.S1 + 132u, (ushort)0);
            c.RA = 2149402840u;
            Dispatcher.Call(c, m, 2149357216u);
            c.V0 = ((int)c.V0 < 144) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.RA = 2149402860u;
                GetDistanceToPlayerY_dai(c, m);
                c.V0 = ((int)c.V0 < 144) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.RA = 2149402880u;
                    GetSideToPlayer_dai(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V1 = p.ReadU16(c.S1 + 20u);
                    c.V0 = c.V0 ^ 1u;
                    if (c.V0 == c.V1) goto setStep4;
                }
            }
        setStep3:
            c.A0 = 3u;
            c.RA = 2149402908u;
            SetStep_dai(c, m);
            goto updateHitbox;

        attack:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8348u;
            c.A1 = c.S1;
            c.RA = 2149402932u;
            AnimateEntity_dai(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = 6u;
                c.RA = 2149402948u;
                SetStep_dai(c, m);
            }
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 86u);
            c.V0 = 30u;
            // The release below happens only on the frame where +86 equals exactly 30, read
            // signed.
            if (c.V1 != c.V0) goto updateHitbox;
            c.A0 = 1694u;
            c.RA = 2149402972u;
            PlaySfxPositional_dai(c, m);
            // Copies halfwords from a fixed global address into +190 and +194, the +2 and +6
            // fields of the child at +188. The parent's +2 and +6 go to the same fields of the
            // children at +376 and +564.
            c.V0 = 2147942400u;
            c.V0 = p.ReadU16(c.V0 + 13274u);
            c.A0 = p.ReadU16(c.S1 + 420u);
            c.A1 = p.ReadU16(c.S1 + 2u);
            c.V1 = p.ReadU16(c.S1 + 608u);
            c.A2 = p.ReadU16(c.S1 + 6u);
            p.WriteU16(c.S1 + 190u, (ushort)c.V0);
            c.A3 = 2147942400u;
            c.A3 = p.ReadU16(c.A3 + 13278u);
            c.V0 = p.ReadU16(c.S1 + 6u);
            // The steps of the two children at +420 and +608 each rise by one, for example from 4
            // to 5, and their +86 fields (at +462 and +650) are set to 43.
            c.A0 = c.A0 + 1u;
            p.WriteU16(c.S1 + 378u, (ushort)c.A1);
            c.A1 = p.ReadU16(c.S1 + 2u);
            c.V1 = c.V1 + 1u;
            p.WriteU16(c.S1 + 420u, (ushort)c.A0);
            p.WriteU16(c.S1 + 570u, (ushort)c.A2);
            p.WriteU16(c.S1 + 608u, (ushort)c.V1);
            p.WriteU16(c.S1 + 382u, (ushort)c.V0);
            c.V0 = 43u;
            p.WriteU16(c.S1 + 462u, (ushort)c.V0);
            p.WriteU16(c.S1 + 566u, (ushort)c.A1);
            p.WriteU16(c.S1 + 650u, (ushort)c.V0);
            p.WriteU16(c.S1 + 194u, (ushort)c.A3);
            goto updateHitbox;

        waitReturn:
            c.V1 = p.ReadU16(c.S1 + 420u);
            c.V0 = 3u;
            if (c.V1 != c.V0) goto updateHitbox;
            c.V0 = p.ReadU16(c.S1 + 608u);
            if (c.V0 != c.V1)
            {
                c.A0 = 7u;
                goto updateHitbox;
            }
            c.A0 = 7u;
            c.V0 = 1u;
            p.WriteU16(c.S1 + 420u, (ushort)c.V0);
            p.WriteU16(c.S1 + 608u, (ushort)c.V0);
            c.RA = 2149403116u;
            SetStep_dai(c, m);
            goto updateHitbox;

        recover:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8400u;
            c.A1 = c.S1;
            c.RA = 2149403140u;
            AnimateEntity_dai(c, m);
            if (c.V0 != 0u) goto updateHitbox;
            c.V0 = p.ReadU16(c.S1 + 132u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S1 + 132u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 3) ? 1u : 0u;
            if (c.V0 == 0u) goto setStep9;
        setStep4:
            c.A0 = 4u;
            c.RA = 2149403192u;
            SetStep_dai(c, m);
            goto updateHitbox;

        subStep:
            c.V1 = p.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto updateHitbox;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) goto updateHitbox;
                    goto subStepFinal;
                }
                // Phase 0 plays one animation and moves to phase 1 when AnimateEntity_dai returns
                // 0.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8404u;
                c.A1 = c.S1;
                c.RA = 2149403276u;
                AnimateEntity_dai(c, m);
                if (c.V0 != 0u) goto updateHitbox;
                goto advanceSubStep;
            }
            // Phase 1 animates and then holds while the fixed-address result is below 81 and the
            // vertical distance is below 49. Otherwise it advances to phase 2.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8444u;
            c.A1 = c.S1;
            c.RA = 2149403308u;
            AnimateEntity_dai(c, m);
            c.RA = 2149403316u;
            Dispatcher.Call(c, m, 2149357216u);
            c.V0 = ((int)c.V0 < 81) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.RA = 2149403336u;
                GetDistanceToPlayerY_dai(c, m);
                c.V0 = ((int)c.V0 < 49) ? 1u : 0u;
                if (c.V0 != 0u) goto updateHitbox;
            }
        advanceSubStep:
            c.V0 = p.ReadU16(c.S1 + 46u);
            p.WriteU16(c.S1 + 80u, (ushort)0);
            p.WriteU16(c.S1 + 82u, (ushort)0);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto updateHitbox;
        subStepFinal:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8424u;
            c.A1 = c.S1;
            c.RA = 2149403388u;
            AnimateEntity_dai(c, m);
            if (c.V0 != 0u) goto updateHitbox;
        setStep9:
            c.A0 = 9u;
            c.RA = 2149403404u;
            SetStep_dai(c, m);
            goto updateHitbox;

        spawnSingle:
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149403428u;
            AllocEntity_dai(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
                goto finishSpawn;
            }
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149403452u;
            CreateEntityFromEntity_dai(c, m);
            c.V0 = p.ReadU16(c.S0 + 6u);
            c.V1 = 2u;
            // The new child 2 gets +48 = 2 and is moved 24 units on +6.
            p.WriteU16(c.S0 + 48u, (ushort)c.V1);
            c.V0 = c.V0 + 24u;
            p.WriteU16(c.S0 + 6u, (ushort)c.V0);
            goto finishSpawn;

        spawnBurst:
            c.S2 = 0u;
            c.S3 = 2148007936u;
            c.S3 = c.S3 - 10152u;
            c.A0 = c.S3;
            while (true)
            {
                // Interrupts.Poll runs once per pass of this loop.
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016u;
                c.RA = 2149403500u;
                AllocEntity_dai(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 58u;
                }
                else
                {
                    c.A0 = 58u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149403524u;
                    MakeEntityFromId_dai(c, m);
                    c.V0 = 2281701376u;
                    c.V0 = c.V0 | 8192u;
                    p.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = c.S2 + 44u;
                    p.WriteU16(c.S0 + 60u, (ushort)0);
                    // Each spawned record gets +86 = 44 + index and +48 = index. For example,
                    // index 3 gives 47.
                    p.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    p.WriteU16(c.S0 + 48u, (ushort)c.S2);
                    c.V0 = p.ReadU16(c.S1 + 20u);
                    p.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.RA = 2149403564u;
                    GetSideToPlayer_dai(c, m);
                    c.V0 = c.V0 & 1u;
                    // +10 gets a random 0 to 3, negated when the side bit is 0.
                    if (c.V0 == 0u)
                    {
                        c.RA = 2149403584u;
                        Random_dai(c, m);
                        c.V0 = c.V0 & 3u;
                        c.V0 = 0u - c.V0;
                    }
                    else
                    {
                        c.RA = 2149403604u;
                        Random_dai(c, m);
                        c.V0 = c.V0 & 3u;
                    }
                    p.WriteU16(c.S0 + 10u, (ushort)c.V0);
                    c.RA = 2149403616u;
                    Random_dai(c, m);
                    c.V0 = c.V0 & 3u;
                    // +14 becomes −2 minus a random 0 to 3, so it falls in −2 to −5 (0xFFFE to
                    // 0xFFFB as a halfword). The record's +132 is set to 16 and its step to 14.
                    c.V1 = 0xFFFFFFFEu;
                    c.V1 = c.V1 - c.V0;
                    c.V0 = 16u;
                    p.WriteU16(c.S0 + 132u, (ushort)c.V0);
                    c.V0 = 14u;
                    p.WriteU16(c.S0 + 14u, (ushort)c.V1);
                    p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
                c.S2 = c.S2 + 1u;
                c.V0 = ((int)c.S2 < 8) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            // After the loop, one more child 2 is created with +48 = 2.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149403680u;
            AllocEntity_dai(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
                goto finishSpawn;
            }
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149403704u;
            CreateEntityFromEntity_dai(c, m);
            c.V0 = 2u;
            p.WriteU16(c.S0 + 48u, (ushort)c.V0);
            goto finishSpawn;

        drift:
            c.RA = 2149403724u;
            // After MoveEntity_dai, the word at +12 rises by 12288 on every call of this step.
            MoveEntity_dai(c, m);
            c.V0 = p.ReadU32(c.S1 + 12u);
            c.V1 = p.ReadU16(c.S1 + 132u);
            c.V0 = c.V0 + 12288u;
            c.V1 = c.V1 - 1u;
            p.WriteU16(c.S1 + 132u, (ushort)c.V1);
            // The counter at +132 counts down. Only when its low 16 bits reach 0 is a child
            // spawned; a counter of 1 spawns on this call.
            c.V1 = c.V1 << 16;
            if (c.V1 != 0u)
            {
                p.WriteU32(c.S1 + 12u, c.V0);
                goto updateHitbox;
            }
            p.WriteU32(c.S1 + 12u, c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149403772u;
            AllocEntity_dai(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149403796u;
                CreateEntityFromEntity_dai(c, m);
                c.V0 = p.ReadU16(c.S1 + 20u);
                // The byte at +48 indexes a table of two-halfword entries at 2149056512 + 8256.
                // The first halfword is subtracted from the child's +2 when +20 is nonzero and
                // added when it is 0. The second halfword is always added to +6.
                c.A0 = p.ReadU8(c.S1 + 48u);
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 << 2;
                }
                else
                {
                    c.V0 = c.A0 << 2;
                    c.V1 = p.ReadU16(c.S0 + 2u);
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16(c.At + 8256u);
                    c.V1 = c.V1 - c.V0;
                    goto storeOffset;
                }
                c.V1 = p.ReadU16(c.S0 + 2u);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU16(c.At + 8256u);
                c.V1 = c.V1 + c.V0;
            storeOffset:
                p.WriteU16(c.S0 + 2u, (ushort)c.V1);
                c.V0 = c.A0 << 2;
                c.V1 = p.ReadU16(c.S0 + 6u);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU16(c.At + 8258u);
                c.V1 = c.V1 + c.V0;
                p.WriteU16(c.S0 + 6u, (ushort)c.V1);
            }
        finishSpawn:
            c.A0 = c.S1;
            c.RA = 2149403904u;
            Dispatcher.Call(c, m, 2149356448u);
            goto updateHitbox;

        debug:
            c.A1 = (uint)(short)p.ReadU16(c.S1 + 86u);
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 464u;
            c.RA = 2149403932u;
            SoTN_main.FntPrint(c, m);
            // While bit 128 of the global halfword stays set, +86 rises only on the first call,
            // because +48 is used as a latch that clears when the bit clears.
            c.V0 = 2148073472u;
            c.V0 = p.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u)
            {
                c.V0 = p.ReadU16(c.S1 + 48u);
                if (c.V0 != 0u) goto updateHitbox;
                c.V0 = p.ReadU16(c.S1 + 86u);
                c.V1 = p.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                p.WriteU16(c.S1 + 86u, (ushort)c.V0);
                p.WriteU16(c.S1 + 48u, (ushort)c.V1);
            }
            else
            {
                p.WriteU16(c.S1 + 48u, (ushort)0);
            }
            // Bit 32 works the same way, but it lowers +86 and uses +46 as its latch.
            c.V0 = 2148073472u;
            c.V0 = p.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & 32u;
            if (c.V0 != 0u)
            {
                c.V0 = p.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u)
                {
                    c.V0 = p.ReadU16(c.S1 + 86u);
                    c.V1 = p.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 | 1u;
                    p.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    p.WriteU16(c.S1 + 46u, (ushort)c.V1);
                }
            }
            else
            {
                p.WriteU16(c.S1 + 46u, (ushort)0);
            }
        }
    updateHitbox:
        c.V0 = (uint)(short)p.ReadU16(c.S1 + 86u);
        c.V0 = ((int)c.V0 < 40) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = 2u;
        }
        else
        {
            c.V0 = 2u;
            c.V0 = uint.MaxValue;
            p.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = 16u;
            p.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V0 = 8u;
            p.WriteU8(c.S1 + 70u, (byte)c.V0);
            goto epilogue;
        }
        p.WriteU16(c.S1 + 18u, (ushort)c.V0);
        c.V0 = 5u;
        p.WriteU8(c.S1 + 70u, (byte)c.V0);
        c.V0 = 21u;
        p.WriteU16(c.S1 + 16u, (ushort)0);
    epilogue:
        p.WriteU8(c.S1 + 71u, (byte)c.V0);
        // The saved registers are restored from the same slots used on entry before the frame is
        // released.
        c.RA = p.ReadU32(c.SP + 32u);
        c.S3 = p.ReadU32(c.SP + 28u);
        c.S2 = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }
}
