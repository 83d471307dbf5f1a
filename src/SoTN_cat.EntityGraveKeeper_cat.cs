/*
 * Advances one entity by one call of a step-driven state machine. The entity pointer comes in A0
 * and is kept in S1 for every handler. The 16-bit step at offset 44 selects an entry in a fixed
 * jump table, and that entry picks one or two local handlers. Each handler uses the 16-bit
 * sub-step at offset 46 to run first-time setup, then calls AnimateEntity_cat, SetStep_cat or
 * SetSubStep_cat when an animation ends or a distance, collision or flag test passes. Handlers
 * share the signed words at offsets 8 and 12, the facing at 20 and the flags at 130, which Walk
 * and ReactToPlayer write and Hop, Jump and Dash read.
 */
namespace Recompiled
{
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Context;
    using Address = System.UInt32;
    using Word = System.UInt32;

    public static partial class SoTN_cat
    {
        /// <summary>
        /// Builds a 72-byte frame and runs the reset check on bit 256 of offset 52. For steps below
        /// 14 it dispatches through the table; on every path except an unmatched table entry it
        /// then restores RA, S1 and S0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityGraveKeeper_cat(CpuContext c, IMemory m)
        {
            // S1, RA and S0 are saved here and restored at the end. The handlers reuse S1 as the
            // entity base and some of them (ReactToPlayer, Dash, Die) overwrite S0.
            c.SP = c.SP - 72u;
            m.WriteU32(c.SP + 60u, c.S1);
            // A0 is reused for callee arguments, so S1 is the only place the entity pointer
            // survives across calls.
            c.S1 = c.A0;
            m.WriteU32(c.SP + 64u, c.RA);
            m.WriteU32(c.SP + 56u, c.S0);
            c.V0 = m.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            bool stepLoaded = false;
            // stepLoaded records that V1 already holds the step, so the step is not read again
            // below.
            if (c.V0 == 0u)
            {
                c.V0 = 12u;
            }
            else
            {
                c.V0 = 12u;
                c.V1 = m.ReadU16(c.S1 + 44u);
                // With the bit set and the step already 12, nothing is reset; V1 keeps the value
                // 12, which passes the below-14 test and dispatches.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(c.V1 < 14u ? 1 : 0);
                    stepLoaded = true;
                }
                else
                {
                    c.V0 = (uint)(c.V1 < 14u ? 1 : 0);
                    // This passes the address S1+188, the same address Initialize hands to
                    // CreateEntityFromCurrentEntity_cat, so the object created there is destroyed
                    // on reset.
                    c.A0 = c.S1 + 188u;
                    c.RA = 2149389492u;
                    DestroyEntity_cat(c, m);
                    // The 16-bit value at offset 60 is cleared before the step is forced to 12.
                    m.WriteU16(c.S1 + 60u, (ushort)0);
                    c.A0 = 12u;
                    c.RA = 2149389504u;
                    SetStep_cat(c, m);
                }
            }
            // The step is read again because SetStep_cat above may have changed it.
            if (!stepLoaded)
            {
                c.V1 = m.ReadU16(c.S1 + 44u);
                c.V0 = (uint)(c.V1 < 14u ? 1 : 0);
            }
            // Steps 14 and up fail the unsigned below-14 test and skip dispatch, going straight to
            // the register restore.
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Each table entry is 4 bytes, so the entry sits at step times 4 from the table
                // base; for example, step 3 reads offset 12.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = m.ReadU32(c.At + 27760u);
                // The case labels are compared against the loaded table entry. Which step reaches
                // which handler is decided by the table contents.
                switch (c.V0)
                {
                    // Initialize and WaitForGround run back to back in the same call, so the
                    // ground test runs on the first frame too.
                    case 2149389548u:
                        Initialize();
                        WaitForGround();
                        break;
                    case 2149389584u:
                        WaitForGround();
                        break;
                    case 2149389628u:
                        WaitForPlayer();
                        break;
                    case 2149389692u:
                        Rise();
                        break;
                    // ReactToPlayer always runs after Walk in the same call, so any SetStep_cat it
                    // makes comes after one made by Walk.
                    case 2149389780u:
                        Walk();
                        ReactToPlayer();
                        break;
                    case 2149390448u:
                        Crouch();
                        break;
                    case 2149390568u:
                        Hop();
                        break;
                    case 2149390744u:
                        Strike();
                        break;
                    case 2149390832u:
                        Dash();
                        break;
                    case 2149391228u:
                        Jump();
                        break;
                    case 2149391664u:
                        Recover();
                        break;
                    case 2149391720u:
                        Slide();
                        break;
                    case 2149391936u:
                        Die();
                        break;
                    default:
                        // An entry matching no case is passed to Dispatcher.Call, and the method
                        // returns at once without reaching the restore below.
                        Address jump_target = c.V0;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, jump_target);
                        return;
                }
            }
            // The offsets match the saves at entry; the restore must run after every handler,
            // since handlers change S0.
            c.RA = m.ReadU32(c.SP + 64u);
            c.S1 = m.ReadU32(c.SP + 60u);
            c.S0 = m.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;

            // Sets the entity up from a fixed data address, sets offset 86 to 11 and creates a
            // child object at S1+188 with argument 69.
            void Initialize()
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4716u;
                c.RA = 2149389564u;
                InitializeEntity_cat(c, m);
                c.V0 = 11u;
                // Offset 86 is also written as 11 by WaitForPlayer and as 10 by Jump.
                m.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.A0 = 69u;
                c.A1 = c.S1 + 188u;
                c.RA = 2149389584u;
                CreateEntityFromCurrentEntity_cat(c, m);
            }

            // Calls UnkCollisionFunc3_cat with a fixed data address and moves to step 2 once bit 0
            // of its result is set; otherwise the step is left unchanged.
            void WaitForGround()
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9916u;
                c.RA = 2149389600u;
                UnkCollisionFunc3_cat(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.A0 = 2u;
                    c.RA = 2149389620u;
                    SetStep_cat(c, m);
                }
            }

            // Refreshes the facing and the two fields at 71 and 18 on every call, then moves to
            // step 3 when the player is close.
            void WaitForPlayer()
            {
                c.V0 = 11u;
                m.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.RA = 2149389640u;
                GetSideToPlayer_cat(c, m);
                c.V0 = c.V0 & 1u;
                // The stored facing is the inverse of bit 0 of GetSideToPlayer_cat. For example, a
                // result of 0 stores 1 at offset 20, a convention Walk, Hop, Dash, Jump and Slide
                // rely on.
                c.V0 = c.V0 ^ 1u;
                m.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = 8u;
                // Byte 71 and half-word 18 are set to 8 here and in Crouch; Rise sets them to 20
                // and 0 before step 4.
                m.WriteU8(c.S1 + 71u, (byte)c.V0);
                c.V0 = 8u;
                m.WriteU16(c.S1 + 18u, (ushort)c.V0);
                c.RA = 2149389672u;
                GetDistanceToPlayerX_cat(c, m);
                // The distance is compared as a signed int, so 95 moves to step 3 while 96 or more
                // waits.
                c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = 3u;
                    c.RA = 2149390560u;
                    SetStep_cat(c, m);
                }
            }

            // Runs the rise animation from a fixed data address and moves to step 4 once
            // AnimateEntity_cat returns 0.
            void Rise()
            {
                c.V0 = m.ReadU16(c.S1 + 46u);
                // Sub-step 0 is used only as a once flag: dust spawns on the first call, and the
                // sub-step then becomes 1.
                if (c.V0 == 0u)
                {
                    c.RA = 2149389716u;
                    SpawnDustParticles_cat(c, m);
                    c.V0 = m.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    m.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9996u;
                c.A1 = c.S1;
                c.RA = 2149389748u;
                AnimateEntity_cat(c, m);
                // AnimateEntity_cat returns nonzero while the animation continues. A0 is set to 4
                // on both paths, but SetStep_cat is only called on the zero result.
                if (c.V0 != 0u)
                {
                    c.A0 = 4u;
                    return;
                }
                c.A0 = 4u;
                c.V0 = 20u;
                m.WriteU8(c.S1 + 71u, (byte)c.V0);
                m.WriteU16(c.S1 + 18u, (ushort)0);
                c.RA = 2149389772u;
                SetStep_cat(c, m);
            }

            // Animates the walk, sets the signed word at offset 8 from the facing and, depending
            // on the step (4 or 5), switches step by player distance or by a collision test.
            void Walk()
            {
                c.V0 = m.ReadU16(c.S1 + 46u);
                // On the first call of this step the entity turns toward the player and the
                // sub-step becomes 1, so the turn happens once per entry.
                if (c.V0 == 0u)
                {
                    c.RA = 2149389804u;
                    GetSideToPlayer_cat(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V1 = m.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 ^ 1u;
                    m.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    c.V1 = c.V1 + 1u;
                    m.WriteU16(c.S1 + 46u, (ushort)c.V1);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9932u;
                c.RA = 2149389844u;
                UnkCollisionFunc2_cat(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9948u;
                c.A1 = c.S1;
                c.RA = 2149389860u;
                AnimateEntity_cat(c, m);
                // At the end of each walk animation cycle the entity turns to the player again and
                // sets offset 130 to 1, which ReactToPlayer later consumes.
                if (c.V0 == 0u)
                {
                    c.RA = 2149389876u;
                    GetSideToPlayer_cat(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    m.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    c.V0 = 1u;
                    m.WriteU16(c.S1 + 130u, (ushort)c.V0);
                }
                // Facing nonzero gives 49152; facing 0 gives 0xFFFF0000 OR 16384, which is
                // 0xFFFF4000, or -49152 as a signed int.
                c.V0 = m.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = 49152u;
                }
                else
                {
                    c.V0 = 49152u;
                    c.V0 = 4294901760u;
                    c.V0 = c.V0 | 16384u;
                }
                m.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = m.ReadU16(c.S1 + 44u);
                c.A0 = 5u;
                // In step 5 the sign is flipped, so the word at offset 8 points the other way from
                // step 4.
                if (c.V0 == c.A0)
                {
                    c.V0 = m.ReadU32(c.S1 + 8u);
                    c.V0 = 0u - c.V0;
                    m.WriteU32(c.S1 + 8u, c.V0);
                }
                c.V1 = m.ReadU16(c.S1 + 44u);
                c.V0 = 4u;
                bool changeStep = false;
                // Step 4 checks whether the player is near; step 5 checks whether the player has
                // gone far; any other step changes nothing here.
                if (c.V1 != c.V0)
                {
                    if (c.V1 == c.A0)
                    {
                        c.RA = 2149390072u;
                        GetDistanceToPlayerX_cat(c, m);
                        // In step 5 a distance of 129 or more sets A0 to 4 and flags a return to
                        // step 4.
                        c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
                        c.A0 = 4u;
                        changeStep = c.V0 == 0u;
                    }
                }
                else
                {
                    c.RA = 2149389996u;
                    GetDistanceToPlayerX_cat(c, m);
                    // In step 4 a distance below 64 moves to step 5 at once; the collision test
                    // below can still request step 7 afterwards.
                    c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 5u;
                        c.RA = 2149390016u;
                        SetStep_cat(c, m);
                    }
                    c.V0 = c.S0 & 128u;
                    if (c.V0 != 0u)
                    {
                        // UnkCollisionFunc_cat is called with a fixed data address and A1 = 2; bit
                        // 2 of its result requests step 7.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 9940u;
                        c.A1 = 2u;
                        c.RA = 2149390044u;
                        UnkCollisionFunc_cat(c, m);
                        c.V0 = c.V0 & 2u;
                        c.A0 = 7u;
                        changeStep = c.V0 != 0u;
                    }
                }
                // A0 still holds the step chosen above (4 or 7) when changeStep is true.
                if (changeStep)
                {
                    c.RA = 2149390092u;
                    SetStep_cat(c, m);
                }
            }

            // Acts only when the stored facing differs from the raw side bit. It then chooses
            // steps 7, 8, 9, 10, 11 or 13 from the player distance, two global half-words and the
            // flags at offset 130.
            void ReactToPlayer()
            {
                c.S0 = m.ReadU16(c.S1 + 20u);
                c.RA = 2149390104u;
                GetSideToPlayer_cat(c, m);
                c.V0 = c.V0 & 1u;
                // Walk stores the inverted side bit, so a match here means the player's side has
                // changed since the facing was last set, and nothing happens.
                if (c.S0 == c.V0)
                {
                    return;
                }
                c.RA = 2149390124u;
                GetDistanceToPlayerX_cat(c, m);
                // S0 now holds a fixed global address; its word at +8 sets the direction bit in A0
                // further down.
                c.S0 = 2147942400u;
                c.S0 = c.S0 + 13272u;
                c.V1 = 2147942400u;
                c.V1 = m.ReadU16(c.V1 + 13318u);
                c.V1 = c.V1 & 64u;
                c.A1 = c.V0;
                // When bit 64 of the global half-word is set and the distance is below 48, the
                // step becomes 7 if the other global half-word equals 2 (also storing 2 at offset
                // 130), otherwise 13.
                if (c.V1 != 0u)
                {
                    c.V0 = (uint)((int)c.A1 < 48 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 2u;
                        c.V1 = 2147942400u;
                        c.V1 = m.ReadU16(c.V1 + 13316u);
                        if (c.V1 == c.V0)
                        {
                            m.WriteU16(c.S1 + 130u, (ushort)c.V0);
                            c.A0 = 7u;
                            c.RA = 2149390200u;
                            SetStep_cat(c, m);
                            return;
                        }
                        c.A0 = 13u;
                        c.RA = 2149390216u;
                        SetStep_cat(c, m);
                        return;
                    }
                    c.V0 = 2u;
                }
                // Offset 130 acts as an arm flag: nothing happens while it is 0, and it is cleared
                // before any further choice, so each arming gives at most one reaction.
                c.V0 = (uint)(short)m.ReadU16(c.S1 + 130u);
                c.A0 = 0u;
                if (c.V0 == 0u)
                {
                    return;
                }
                c.V0 = m.ReadU16(c.S1 + 20u);
                m.WriteU16(c.S1 + 130u, (ushort)0);
                // A0 becomes 1 when the global word at S0+8 has the sign matching the facing. With
                // facing 0 that means the word is 0 or more; otherwise it means the word is 0 or
                // less.
                if (c.V0 == 0u)
                {
                    c.V0 = m.ReadU32(c.S0 + 8u);
                    if ((int)c.V0 >= 0)
                    {
                        c.A0 = 1u;
                    }
                }
                else
                {
                    c.V0 = m.ReadU32(c.S0 + 8u);
                    c.A0 = (uint)((int)c.V0 < 1 ? 1 : 0);
                }
                c.V1 = 2147942400u;
                c.V1 = m.ReadU16(c.V1 + 13316u);
                c.V0 = 4u;
                // When the global half-word equals 4 and the distance is 65 or more, offset 130 is
                // set to 1 if A0 is 0, cleared if A0 is 1, and the step becomes 10.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.A1 < 65 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.A0 & 1u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 1u;
                            m.WriteU16(c.S1 + 130u, (ushort)c.V0);
                        }
                        else
                        {
                            c.V0 = 1u;
                            m.WriteU16(c.S1 + 130u, (ushort)0);
                        }
                        c.A0 = 10u;
                        c.RA = 2149390424u;
                        SetStep_cat(c, m);
                        return;
                    }
                }
                // Below 64 the step is 8 when A0 is 1 and 11 when A0 is 0.
                c.V0 = (uint)((int)c.A1 < 64 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.A0 == 0u)
                    {
                        c.A0 = 11u;
                        c.RA = 2149390372u;
                        SetStep_cat(c, m);
                        return;
                    }
                    c.A0 = 8u;
                    c.RA = 2149390388u;
                    SetStep_cat(c, m);
                    return;
                }
                // For example, with the global half-word at 4 and a distance of exactly 64, the 65
                // test and the 64 test both fail, so the step is 9 or 10. From 256 on nothing
                // happens.
                c.V0 = (uint)((int)c.A1 < 256 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    return;
                }
                if (c.A0 == 0u)
                {
                    c.A0 = 10u;
                    c.RA = 2149390424u;
                    SetStep_cat(c, m);
                    return;
                }
                c.A0 = 9u;
                c.RA = 2149390440u;
                SetStep_cat(c, m);
            }

            // Plays a one-time dust burst, keeps fields 71 and 18 at 8, and returns to step 3
            // after the animation ends, but only while bit 64 of the global half-word is clear.
            void Crouch()
            {
                c.V0 = m.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u)
                {
                    c.RA = 2149390472u;
                    SpawnDustParticles_cat(c, m);
                    c.V0 = m.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    m.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 10008u;
                c.A1 = c.S1;
                c.V0 = 8u;
                m.WriteU8(c.A1 + 71u, (byte)c.V0);
                c.V0 = 8u;
                m.WriteU16(c.A1 + 18u, (ushort)c.V0);
                c.RA = 2149390520u;
                AnimateEntity_cat(c, m);
                if (c.V0 != 0u)
                {
                    return;
                }
                // If bit 64 of the global half-word is still set when the animation ends, the step
                // stays, so the next call animates again.
                c.V0 = 2147942400u;
                c.V0 = m.ReadU16(c.V0 + 13318u);
                c.V0 = c.V0 & 64u;
                if (c.V0 != 0u)
                {
                    return;
                }
                c.A0 = 3u;
                c.RA = 2149390560u;
                SetStep_cat(c, m);
            }

            // Sub-step 0 plays the animation and then sets the two signed words and sub-step 1.
            // Sub-step 1 waits for the ground test; any other sub-step does nothing.
            void Hop()
            {
                c.V1 = m.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == 0u)
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9960u;
                    c.A1 = c.S1;
                    c.RA = 2149390616u;
                    AnimateEntity_cat(c, m);
                    if (c.V0 != 0u)
                    {
                        return;
                    }
                    c.V0 = m.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 131072u;
                    }
                    else
                    {
                        c.V0 = 131072u;
                        // Facing nonzero gives 131072; facing 0 gives 0xFFFE0000, or -131072.
                        // Offset 12 is then set to 0xFFFC0000, or -262144.
                        c.V0 = 4294836224u;
                    }
                    m.WriteU32(c.S1 + 8u, c.V0);
                    c.V0 = m.ReadU16(c.S1 + 130u);
                    c.V1 = 4294705152u;
                    c.V0 = c.V0 & 2u;
                    m.WriteU32(c.S1 + 12u, c.V1);
                    // Bit 2 of offset 130, which ReactToPlayer writes as 2, reverses the sign of
                    // the word at offset 8.
                    if (c.V0 != 0u)
                    {
                        c.V0 = m.ReadU32(c.S1 + 8u);
                        c.V0 = 0u - c.V0;
                        m.WriteU32(c.S1 + 8u, c.V0);
                    }
                    c.A0 = 1u;
                    c.RA = 2149390692u;
                    SetSubStep_cat(c, m);
                    return;
                }
                if (c.V1 != c.V0)
                {
                    return;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9916u;
                c.RA = 2149390716u;
                UnkCollisionFunc3_cat(c, m);
                c.V0 = c.V0 & 1u;
                // While bit 0 of the ground test is clear, func_us_801D12E0_cat is called with the
                // byte at offset 133 and the sub-step stays 1.
                if (c.V0 == 0u)
                {
                    c.A0 = m.ReadU8(c.S1 + 133u);
                    c.RA = 2149391656u;
                    func_us_801D12E0_cat(c, m);
                    return;
                }
                // On landing, sound 1607 is played and the step returns to 4.
                c.A0 = 1607u;
                c.RA = 2149390736u;
                PlaySfxPositional_cat(c, m);
                c.A0 = 4u;
                c.RA = 2149391928u;
                SetStep_cat(c, m);
            }

            // Plays the strike animation; when it ends, picks step 4 or 11 from bit 0 of
            // Random_cat.
            void Strike()
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9972u;
                c.A1 = c.S1;
                c.RA = 2149390760u;
                AnimateEntity_cat(c, m);
                if (c.V0 == 0u)
                {
                    c.RA = 2149390776u;
                    Random_cat(c, m);
                    // Odd random values give step 4, even values give step 11.
                    c.V0 = c.V0 & 1u;
                    c.A0 = 11u;
                    if (c.V0 != 0u)
                    {
                        c.A0 = 4u;
                    }
                    c.RA = 2149390800u;
                    SetStep_cat(c, m);
                }
                // This runs even in the call that ended the animation. Sound 1877 plays while the
                // 32-bit value at offset 80 equals 2.
                c.V1 = m.ReadU32(c.S1 + 80u);
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    return;
                }
                c.A0 = 1877u;
                c.RA = 2149390824u;
                PlaySfxPositional_cat(c, m);
            }

            // Sub-step 0 waits for a wind-up animation, then starts the dash with a 64-count
            // timer. Sub-steps 1 and 2 share a tail that counts the timer down and can end the
            // dash early; sub-step 2 also slows the word at offset 8.
            void Dash()
            {
                // S0 is borrowed here for the sub-step, which is why the caller's S0 is restored
                // on exit.
                c.S0 = m.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.S0 != c.V0)
                {
                    c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.S0 != 0u)
                        {
                            return;
                        }
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 9984u;
                        c.A1 = c.S1;
                        c.RA = 2149390908u;
                        AnimateEntity_cat(c, m);
                        if (c.V0 != 0u)
                        {
                            return;
                        }
                        c.A0 = 1877u;
                        c.RA = 2149390924u;
                        PlaySfxPositional_cat(c, m);
                        c.V0 = m.ReadU16(c.S1 + 20u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 131072u;
                        }
                        else
                        {
                            c.V0 = 131072u;
                            c.V0 = 4294836224u;
                        }
                        // The start value is 131072 when facing is nonzero and -131072 when it is
                        // 0. Offset 128 gets 64, and offsets 80 and 82 are cleared.
                        m.WriteU32(c.S1 + 8u, c.V0);
                        c.V1 = m.ReadU16(c.S1 + 46u);
                        c.V0 = 64u;
                        m.WriteU16(c.S1 + 128u, (ushort)c.V0);
                        m.WriteU16(c.S1 + 82u, (ushort)0);
                        m.WriteU16(c.S1 + 80u, (ushort)0);
                        c.V1 = c.V1 + 1u;
                        m.WriteU16(c.S1 + 46u, (ushort)c.V1);
                        return;
                    }
                    c.V0 = 2u;
                    if (c.S0 != c.V0)
                    {
                        return;
                    }
                    // Removes 1/32 of the value each call, rounding the removed part toward zero.
                    // For example, 131072 becomes 126976, and -100 becomes -97 because
                    // (-100+31)>>5 is -3.
                    c.V1 = m.ReadU32(c.S1 + 8u);
                    c.V0 = c.V1;
                    if ((int)c.V1 < 0)
                    {
                        c.V0 = c.V1 + 31u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.V0 = c.V1 - c.V0;
                    m.WriteU32(c.S1 + 8u, c.V0);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9972u;
                    c.A1 = c.S1;
                    c.RA = 2149391028u;
                    AnimateEntity_cat(c, m);
                    // When this animation ends in sub-step 2, the step returns to 4 and the shared
                    // tail is skipped.
                    if (c.V0 == 0u)
                    {
                        c.A0 = 4u;
                        c.RA = 2149391928u;
                        SetStep_cat(c, m);
                        return;
                    }
                    c.V0 = m.ReadU32(c.S1 + 80u);
                    // S0 is 2 here, so sound 1548 plays while the 32-bit value at offset 80 equals
                    // 2. When the half-word there equals 4, offset 8 is set to 0.
                    if (c.V0 == c.S0)
                    {
                        c.A0 = 1548u;
                        c.RA = 2149391060u;
                        PlaySfxPositional_cat(c, m);
                    }
                    c.V1 = m.ReadU16(c.S1 + 80u);
                    c.V0 = 4u;
                    if (c.V1 == c.V0)
                    {
                        m.WriteU32(c.S1 + 8u, 0u);
                    }
                }
                else
                {
                    c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9932u;
                c.RA = 2149391096u;
                // Bit 128 of this collision result clears offset 130 and sets step 10. The
                // countdown below still runs in the same call.
                UnkCollisionFunc2_cat(c, m);
                c.V0 = c.V0 & 128u;
                if (c.V0 != 0u)
                {
                    m.WriteU16(c.S1 + 130u, (ushort)0);
                    c.A0 = 10u;
                    c.RA = 2149391120u;
                    SetStep_cat(c, m);
                }
                // Only the low 16 bits are tested, via the shift. Started at 64, the step returns
                // to 4 on the 64th pass through this tail.
                c.V0 = m.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                m.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0u)
                {
                    c.A0 = 4u;
                    c.RA = 2149391928u;
                    SetStep_cat(c, m);
                    return;
                }
                c.RA = 2149391156u;
                GetDistanceToPlayerX_cat(c, m);
                // A player distance below 48 moves the dash into sub-step 2, where the word at
                // offset 8 starts slowing.
                c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    m.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.V1 = m.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    return;
                }
                // Dust spawns only in sub-step 1 and only when the low three bits of the global
                // word are 0, which is one in every eight values.
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 7u;
                if (c.V0 != 0u)
                {
                    return;
                }
                c.RA = 2149391220u;
                SpawnDustParticles_cat(c, m);
            }

            // Sub-step 0 launches from the animation end, sub-step 1 may be changed by bit 128 of
            // byte 260, and both sub-steps 1 and 2 run the shared tail. The tail adjusts offset
            // 12, moves or tests for landing, and otherwise calls func_us_801D12E0_cat.
            void Jump()
            {
                c.V1 = m.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u)
                        {
                            return;
                        }
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 9960u;
                        c.A1 = c.S1;
                        c.RA = 2149391304u;
                        AnimateEntity_cat(c, m);
                        if (c.V0 != 0u)
                        {
                            return;
                        }
                        c.A0 = 1876u;
                        c.RA = 2149391320u;
                        PlaySfxPositional_cat(c, m);
                        c.V0 = m.ReadU16(c.S1 + 130u);
                        c.V0 = c.V0 & 1u;
                        // With bit 0 of offset 130 clear, offset 8 is 131072 OR 32768, which is
                        // 163840, and offset 12 is -262144. With it set, offset 8 is 196608 and
                        // offset 12 is 0xFFFA0000, or -393216.
                        if (c.V0 == 0u)
                        {
                            c.V0 = 196608u;
                            c.V0 = 131072u;
                            c.V0 = c.V0 | 32768u;
                            m.WriteU32(c.S1 + 8u, c.V0);
                            c.V0 = 4294705152u;
                        }
                        else
                        {
                            c.V0 = 196608u;
                            m.WriteU32(c.S1 + 8u, c.V0);
                            c.V0 = 4294574080u;
                        }
                        m.WriteU32(c.S1 + 12u, c.V0);
                        c.V0 = m.ReadU16(c.S1 + 20u);
                        // Facing 0 makes the word at offset 8 negative, matching the sign rule in
                        // Hop and Dash.
                        if (c.V0 == 0u)
                        {
                            c.V0 = m.ReadU32(c.S1 + 8u);
                            c.V0 = 0u - c.V0;
                            m.WriteU32(c.S1 + 8u, c.V0);
                        }
                        c.V0 = m.ReadU16(c.S1 + 46u);
                        // Byte 132 starts at 0, so the func_us_801D12E0_cat call at the end of the
                        // tail runs until sub-step 1 sets it.
                        m.WriteU8(c.S1 + 132u, (byte)0);
                        c.V0 = c.V0 + 1u;
                        m.WriteU16(c.S1 + 46u, (ushort)c.V0);
                        return;
                    }
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        return;
                    }
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    // When bit 128 of byte 260 is set in sub-step 1, sound 1656 plays, offset 12
                    // becomes -196608 and byte 132 becomes 1. The sub-step advances to 2.
                    c.V0 = m.ReadU8(c.S1 + 260u);
                    c.V0 = c.V0 & 128u;
                    if (c.V0 != 0u)
                    {
                        c.A0 = 1656u;
                        c.RA = 2149391444u;
                        PlaySfxPositional_cat(c, m);
                        c.A0 = m.ReadU16(c.S1 + 46u);
                        c.V0 = 4294770688u;
                        m.WriteU32(c.S1 + 12u, c.V0);
                        c.V0 = 1u;
                        m.WriteU8(c.S1 + 132u, (byte)c.V0);
                        // The word at offset 8 is negated and halved, rounding toward zero via the
                        // added sign bit. For example, 163840 becomes -81920.
                        c.V0 = m.ReadU32(c.S1 + 8u);
                        c.A0 = c.A0 + 1u;
                        c.V0 = 0u - c.V0;
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        m.WriteU32(c.S1 + 8u, c.V0);
                        m.WriteU16(c.S1 + 46u, (ushort)c.A0);
                    }
                }
                // Compared as signed ints: above -65536, offset 12 loses 4096 and offset 86 is set
                // to 10. For example, -262144 skips this and, after MoveEntity_cat, gains 16384 to
                // reach -245760.
                c.V1 = m.ReadU32(c.S1 + 12u);
                c.V0 = 4294901760u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 - 4096u;
                }
                else
                {
                    c.V0 = c.V1 - 4096u;
                    m.WriteU32(c.S1 + 12u, c.V0);
                    c.V0 = 10u;
                    m.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    c.V1 = m.ReadU32(c.S1 + 12u);
                }
                // Once offset 12 exceeds 65536, MoveEntity_cat is no longer called and the ground
                // test runs instead. Landing clears byte 133, plays sound 1607 and sets step 6.
                c.V0 = 65536u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9916u;
                    c.RA = 2149391564u;
                    UnkCollisionFunc3_cat(c, m);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u)
                    {
                        m.WriteU8(c.S1 + 133u, (byte)0);
                        c.A0 = 1607u;
                        c.RA = 2149391588u;
                        PlaySfxPositional_cat(c, m);
                        c.A0 = 6u;
                        c.RA = 2149391596u;
                        SetStep_cat(c, m);
                        return;
                    }
                }
                else
                {
                    // Below that limit each call moves the entity and adds 16384. Combined with
                    // the 4096 taken above -65536, the net gain there is 12288 per call.
                    c.RA = 2149391612u;
                    MoveEntity_cat(c, m);
                    c.V0 = m.ReadU32(c.S1 + 12u);
                    c.V0 = c.V0 + 16384u;
                    m.WriteU32(c.S1 + 12u, c.V0);
                }
                // After byte 132 is set, the call at the end is skipped for the rest of this jump.
                c.V0 = m.ReadU8(c.S1 + 132u);
                if (c.V0 != 0u)
                {
                    return;
                }
                c.A0 = m.ReadU8(c.S1 + 133u);
                c.RA = 2149391656u;
                func_us_801D12E0_cat(c, m);
            }

            // Spawns dust on the first call only, plays the animation from a fixed data address,
            // and returns to step 4 when it ends.
            void Recover()
            {
                c.V0 = m.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u)
                {
                    c.RA = 2149391688u;
                    SpawnDustParticles_cat(c, m);
                    c.V0 = m.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    m.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 10020u;
                c.A1 = c.S1;
                c.RA = 2149391912u;
                AnimateEntity_cat(c, m);
                if (c.V0 != 0u)
                {
                    return;
                }
                c.A0 = 4u;
                c.RA = 2149391928u;
                SetStep_cat(c, m);
            }

            // Clears both signed words on entry. When the 32-bit value at offset 80 reaches 4, it
            // plays sound 1877 and sets offset 8 to plus or minus 131072 by facing. Then it slows
            // the word each call and returns to step 4 after the animation.
            void Slide()
            {
                c.V0 = m.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u)
                {
                    c.V0 = m.ReadU16(c.S1 + 46u);
                    m.WriteU32(c.S1 + 8u, 0u);
                    m.WriteU32(c.S1 + 12u, 0u);
                    c.V0 = c.V0 + 1u;
                    m.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.V1 = m.ReadU32(c.S1 + 80u);
                c.V0 = 4u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 1877u;
                    c.RA = 2149391780u;
                    PlaySfxPositional_cat(c, m);
                    c.V0 = m.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 131072u;
                    }
                    else
                    {
                        c.V0 = 4294836224u;
                    }
                    m.WriteU32(c.S1 + 8u, c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9932u;
                c.RA = 2149391828u;
                UnkCollisionFunc2_cat(c, m);
                // This is the same 1/32 reduction as in Dash. Values from -31 to 31 give a removed
                // part of 0, so once the word is that small it stays unchanged.
                c.V1 = m.ReadU32(c.S1 + 8u);
                c.V0 = c.V1;
                if ((int)c.V1 < 0)
                {
                    c.V0 = c.V1 + 31u;
                }
                c.V0 = (uint)((int)c.V0 >> 5);
                c.V0 = c.V1 - c.V0;
                m.WriteU32(c.S1 + 8u, c.V0);
                // Dust needs a nonzero word at offset 8 and zero low three bits in the global
                // word.
                if (c.V0 != 0u)
                {
                    c.V0 = 2147745792u;
                    c.V0 = m.ReadU32(c.V0 - 13928u);
                    c.V0 = c.V0 & 7u;
                    if (c.V0 == 0u)
                    {
                        c.RA = 2149391896u;
                        SpawnDustParticles_cat(c, m);
                    }
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 10032u;
                c.A1 = c.S1;
                c.RA = 2149391912u;
                AnimateEntity_cat(c, m);
                if (c.V0 != 0u)
                {
                    return;
                }
                c.A0 = 4u;
                c.RA = 2149391928u;
                SetStep_cat(c, m);
            }

            // Sub-step 0 sets offset 8 away from the player and plays sound 1878. Sub-step 1 slows
            // offset 8 while an animation plays. Sub-step 2 spawns a follow-up object, plays sound
            // 1627 and destroys this entity; both of the first two end by advancing the sub-step.
            void Die()
            {
                c.V1 = m.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 2u;
                        if (c.V1 != c.V0)
                        {
                            return;
                        }
                        // AllocEntity_cat receives a fixed start address in A0 and that address
                        // plus 6016 in A1. A zero result skips the set-up of the new object.
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 - 10152u;
                        c.A1 = c.A0 + 6016u;
                        c.RA = 2149392160u;
                        AllocEntity_cat(c, m);
                        c.S0 = c.V0;
                        c.A0 = 2u;
                        if (c.S0 != 0u)
                        {
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149392184u;
                            // The routine at the fixed address gets A0 = 2, this entity in A1 and
                            // the new object in A2; afterwards the new object's half-word at
                            // offset 48 is set to 3.
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149309840u);
                            c.V0 = 3u;
                            m.WriteU16(c.S0 + 48u, (ushort)c.V0);
                        }
                        c.A0 = 1627u;
                        c.RA = 2149392200u;
                        PlaySfxPositional_cat(c, m);
                        c.A0 = c.S1;
                        c.RA = 2149392208u;
                        // This entity is destroyed on the same call, so nothing below runs for it.
                        DestroyEntity_cat(c, m);
                        return;
                    }
                    // Offset 8 becomes 131072 and is negated when bit 0 of GetSideToPlayer_cat is
                    // 0.
                    c.V0 = 131072u;
                    if (c.V1 != 0u)
                    {
                        return;
                    }
                    m.WriteU32(c.S1 + 8u, c.V0);
                    c.RA = 2149392008u;
                    GetSideToPlayer_cat(c, m);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = m.ReadU32(c.S1 + 8u);
                        c.V0 = 0u - c.V0;
                        m.WriteU32(c.S1 + 8u, c.V0);
                    }
                    c.A0 = 1878u;
                    c.RA = 2149392044u;
                    PlaySfxPositional_cat(c, m);
                }
                else
                {
                    // Sub-step 1 uses the same collision call and 1/32 slowing as Slide, and
                    // advances only when the animation at the fixed data address returns 0.
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9932u;
                    c.RA = 2149392068u;
                    UnkCollisionFunc2_cat(c, m);
                    c.V1 = m.ReadU32(c.S1 + 8u);
                    c.V0 = c.V1;
                    if ((int)c.V1 < 0)
                    {
                        c.V0 = c.V1 + 31u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.V0 = c.V1 - c.V0;
                    m.WriteU32(c.S1 + 8u, c.V0);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 10048u;
                    c.A1 = c.S1;
                    c.RA = 2149392116u;
                    AnimateEntity_cat(c, m);
                    if (c.V0 != 0u)
                    {
                        return;
                    }
                }
                // Reached from sub-step 0 directly and from sub-step 1 at animation end, so each
                // moves the sub-step on by one.
                c.V0 = m.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                m.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
        }
    }
}
