/*
 * Runs one update of a stepped entity whose data sits in emulated memory at the address passed in
 * A0, using MIPS-style registers in the context and a PSMemory view of m. It first lets several
 * flags request a new step through SetStep_np3, then re-reads the step halfword at offset 44 and
 * branches to one handler per step (0 to 14, 16 and 255). Inside a step, the substep halfword at
 * 46 and the countdown halfword at 128 order the work. Handlers animate through AnimateEntity_np3,
 * face and measure the player, play sounds and spawn child entities with AllocEntity_np3 and
 * CreateEntityFromEntity_np3. Nearly every path ends at a shared tail that copies a hitbox entry
 * chosen by halfword 86 into the entity; the paths that destroy the entity skip it.
 */
namespace Recompiled
{
    // NightPatch 3 (NP3) recompiler output.
    public static partial class SoTN_np3
    {
        // NP3: replacement for EntitySlogra.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySlogra_np3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast assumes m is a PSMemory; any other IMemory makes it throw
            // InvalidCastException.
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Opens a 32-byte stack frame and saves S1, RA and S0 at offsets 20, 24 and 16; L29
            // restores them from the same slots, so every exit must pass through it. S1 is
            // callee-saved under the MIPS convention, which is why the entity pointer is kept
            // there across all the calls below.
            c.SP = c.SP - 32U;
            mem.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24U, c.RA);
            mem.WriteU32(c.SP + 16U, c.S0);
            // Step 0 skips every forcing check below and only clears byte 156. Any other step
            // clears it too and then runs four checks in order, so more than one SetStep_np3 call
            // can happen in one call before the step is re-read for dispatch.
            c.V1 = mem.ReadU16(c.S1 + 44U);
            if (c.V1 == 0U)
            {
                mem.WriteU8(c.S1 + 156U, 0);
            }
            else
            {
                mem.WriteU8(c.S1 + 156U, 0);
                c.V0 = mem.ReadU8(c.S1 + 72U);
                // Only the low two bits of byte 72 matter: any nonzero value in them requests step
                // 8, unless the step is already 8.
                c.V0 = c.V0 & 3U;
                if (c.V0 == 0U)
                {
                    c.V0 = 8U;
                }
                else
                {
                    c.V0 = 8U;
                    if (c.V1 != c.V0)
                    {
                        c.A0 = 8U;
                        // Each call is preceded by storing a fixed return address in RA, as a MIPS
                        // jal would.
                        c.RA = 2149280216U;
                        SetStep_np3(c, m);
                    }
                }
                // While byte 134 is still zero, this compares the signed halfword at offset 62
                // with a quarter of a signed halfword reached through a pointer stored at a fixed
                // address. Byte 134 is set to 1 in the step-12 and step-16 handlers, and nothing
                // in this method clears it again, so from then on the check is off.
                c.V0 = mem.ReadU8(c.S1 + 134U);
                if (c.V0 == 0U)
                {
                    c.V0 = 2147745792U;
                    c.V0 = ((uint)(mem.ReadU32(c.V0 - 14328U)));
                    c.V1 = (uint)(short)((ushort)(mem.ReadU16(c.V0 + 9724U)));
                    // Adding 3 to a negative value before the arithmetic shift makes the quarter
                    // round toward zero like signed division: -5 becomes -2 and shifts to -1,
                    // whereas -5 >> 2 alone would give -2.
                    if (unchecked((int)c.V1) < unchecked((int)0U))
                    {
                        c.V1 = c.V1 + 3U;
                    }
                    c.V0 = (uint)(short)((ushort)(mem.ReadU16(c.S1 + 62U)));
                    c.V1 = unchecked((uint)(((int)c.V1) >> 2));
                    // When halfword 62 is below that quarter and the step is not yet 12, halfword
                    // 60 is zeroed, sound 1802 is played and step 12 is requested.
                    c.V0 = (unchecked((int)c.V0) < unchecked((int)c.V1)) ? 1U : 0U;
                    if (c.V0 == 0U)
                    {
                        c.V0 = 12U;
                    }
                    else
                    {
                        c.V0 = 12U;
                        c.V1 = mem.ReadU16(c.S1 + 44U);
                        if (c.V1 != c.V0)
                        {
                            mem.WriteU16(c.S1 + 60U, ((ushort)0U));
                            c.A0 = 1802U;
                            c.RA = 2149280312U;
                            PlaySfxPositional_np3(c, m);
                            c.A0 = 12U;
                            c.RA = 2149280320U;
                            SetStep_np3(c, m);
                        }
                    }
                }
                // A nonzero byte at offset 1661 requests step 13, except when the step is 16 or
                // already 13, so this check never interrupts step 16.
                c.V0 = mem.ReadU8(c.S1 + 1661U);
                if (c.V0 == 0U)
                {
                    c.V0 = 16U;
                }
                else
                {
                    c.V0 = 16U;
                    c.V1 = mem.ReadU16(c.S1 + 44U);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 13U;
                    }
                    else
                    {
                        c.V0 = 13U;
                        if (c.V1 != c.V0)
                        {
                            c.A0 = 13U;
                            c.RA = 2149280368U;
                            SetStep_np3(c, m);
                        }
                    }
                }
                // A nonzero word at a fixed global address requests step 14. The step-12 handler
                // writes 1 there when its animation ends, and this method never clears that word,
                // so after that the check fires on every later call.
                c.V0 = 2149056512U;
                c.V0 = ((uint)(mem.ReadU32(c.V0 + 4812U)));
                if (c.V0 == 0U)
                {
                    c.V0 = 14U;
                }
                else
                {
                    c.V0 = 14U;
                    c.V1 = mem.ReadU16(c.S1 + 44U);
                    // Halfword 60 is zeroed even when the step is already 14; only the SetStep_np3
                    // call is skipped then.
                    if (c.V1 == c.V0)
                    {
                        mem.WriteU16(c.S1 + 60U, ((ushort)0U));
                    }
                    else
                    {
                        mem.WriteU16(c.S1 + 60U, ((ushort)0U));
                        c.A0 = 14U;
                        c.RA = 2149280412U;
                        SetStep_np3(c, m);
                    }
                }
            }
            // Re-reads the step after the checks above and branches on it. 0 goes to L0, 1 to L1,
            // 2 to L2, 3 to L3, 4 to L8, 5 to L9, 6 to L18, 8 to the block after this tree, 9 to
            // L4, 10 to L15, 11 to L16, 12 to L14, 13 to L19, 14 to L22, 16 to L23 and 255 to L27.
            // The value 7, and any other value, goes straight to the L28 tail.
            c.V1 = mem.ReadU16(c.S1 + 44U);
            c.V0 = 8U;
            if (c.V1 == c.V0)
            {
                c.V0 = (unchecked((int)c.V1) < unchecked((int)9U)) ? 1U : 0U;
            }
            else
            {
                c.V0 = (unchecked((int)c.V1) < unchecked((int)9U)) ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    c.A0 = 3U;
                }
                else
                {
                    // A0 is set to 3 here and left untouched on the way to L9, whose comparison
                    // against c.A0 relies on it to recognise substep 3.
                    c.A0 = 3U;
                    if (c.V1 == c.A0)
                    {
                        c.V0 = (unchecked((int)c.V1) < unchecked((int)4U)) ? 1U : 0U;
                        goto L3;
                    }
                    c.V0 = (unchecked((int)c.V1) < unchecked((int)4U)) ? 1U : 0U;
                    if (c.V0 == 0U)
                    {
                        c.V0 = 1U;
                    }
                    else
                    {
                        c.V0 = 1U;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = (unchecked((int)c.V1) < unchecked((int)2U)) ? 1U : 0U;
                            goto L1;
                        }
                        c.V0 = (unchecked((int)c.V1) < unchecked((int)2U)) ? 1U : 0U;
                        if (c.V0 == 0U) goto L2;
                        // The step was read as an unsigned halfword, so it is never negative here;
                        // a value below 2 that is not 1 is 0 and reaches L0.
                        if (c.V1 != 0U) goto L28;
                        goto L0;
                    }
                    c.V0 = 5U;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (unchecked((int)c.V1) < unchecked((int)5U)) ? 1U : 0U;
                        goto L9;
                    }
                    c.V0 = (unchecked((int)c.V1) < unchecked((int)5U)) ? 1U : 0U;
                    if (c.V0 != 0U)
                    {
                        c.V0 = 6U;
                        goto L8;
                    }
                    c.V0 = 6U;
                    if (c.V1 != c.V0) goto L28;
                    goto L18;
                }
                c.V0 = 12U;
                if (c.V1 == c.V0)
                {
                    c.V0 = (unchecked((int)c.V1) < unchecked((int)13U)) ? 1U : 0U;
                    goto L14;
                }
                c.V0 = (unchecked((int)c.V1) < unchecked((int)13U)) ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    c.V0 = 10U;
                }
                else
                {
                    c.V0 = 10U;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (unchecked((int)c.V1) < unchecked((int)11U)) ? 1U : 0U;
                        goto L15;
                    }
                    c.V0 = (unchecked((int)c.V1) < unchecked((int)11U)) ? 1U : 0U;
                    if (c.V0 != 0U) { goto L4; }
                    goto L16;
                }
                c.V0 = 14U;
                if (c.V1 == c.V0)
                {
                    c.V0 = (unchecked((int)c.V1) < unchecked((int)14U)) ? 1U : 0U;
                    goto L22;
                }
                c.V0 = (unchecked((int)c.V1) < unchecked((int)14U)) ? 1U : 0U;
                // V0 is left at 1 on the way to L19, whose first comparison uses it to recognise
                // substep 1.
                if (c.V0 != 0U) { c.V0 = 1U; goto L19; }
                c.V0 = 1U;
                c.V0 = 16U;
                if (c.V1 == c.V0)
                {
                    c.V0 = 255U;
                    goto L23;
                }
                c.V0 = 255U;
                if (c.V1 != c.V0) goto L28;
                goto L27;
            // Step 0 destroys the entity at L26, skipping the hitbox tail, if either of two global
            // bytes is nonzero. The second is the byte whose bit 0 the step-16 handler sets, so
            // once that has happened an entity entering step 0 removes itself at once.
            L0:
                c.V0 = 2147745792U;
                c.V0 = ((uint)(mem.ReadU8(c.V0 - 16784U)));
                if (c.V0 != 0U) { goto L26; }
                c.V0 = 2147745792U;
                c.V0 = ((uint)(mem.ReadU8(c.V0 - 16859U)));
                if (c.V0 != 0U) { goto L26; }
                // Otherwise it initialises from a table at a fixed offset. It keeps bit 0 of
                // GetSideToPlayer_np3's result and inverts it into halfword 20 (1 becomes 0, 0
                // becomes 1). It then creates a related entity with A0 = 79 and A1 pointing at
                // offset 188 of this one, and falls through into step 1.
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 2884U;
                c.RA = 2149280668U;
                InitializeEntity_np3(c, m);
                c.RA = 2149280676U;
                GetSideToPlayer_np3(c, m);
                c.V0 = c.V0 & 1U;
                c.V0 = c.V0 ^ 1U;
                mem.WriteU16(c.S1 + 20U, ((ushort)((ushort)c.V0)));
                c.A0 = 79U;
                c.A1 = c.S1 + 188U;
                c.RA = 2149280700U;
                CreateEntityFromCurrentEntity_np3(c, m);
            // Step 1, which is also reached from step 0 in the same call: when bit 0 of
            // UnkCollisionFunc3_np3's result is set, step 2 is requested.
            L1:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 4816U;
                c.RA = 2149280716U;
                UnkCollisionFunc3_np3(c, m);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0U) { goto L28; }
                c.A0 = 2U;
                c.RA = 2149280736U;
                SetStep_np3(c, m);
                goto L28;
            // Step 2 animates and, once GetDistanceToPlayerX_np3 returns less than 96 in a signed
            // compare, jumps to L13 to request step 9.
            L2:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 4852U;
                c.A1 = c.S1;
                c.RA = 2149280760U;
                AnimateEntity_np3(c, m);
                c.RA = 2149280768U;
                GetDistanceToPlayerX_np3(c, m);
                c.V0 = (unchecked((int)c.V0) < unchecked((int)96U)) ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    goto L13;
                }
                goto L28;
            // Step 3 uses the same animation table as step 2 and shares the tail at L12, which
            // requests step 9 when AnimateEntity_np3 returns 0.
            L3:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 4852U;
                goto L12;
            // Step 9, substep 0: faces the player and stores in byte 133 a 1 if byte 132 is
            // nonzero, or a 0 otherwise. It starts the countdown at 128 and advances the substep,
            // so this setup runs once.
            L4:
                c.V0 = mem.ReadU16(c.S1 + 46U);
                if (c.V0 == 0U)
                {
                    c.RA = 2149280828U;
                    GetSideToPlayer_np3(c, m);
                    c.V0 = c.V0 & 1U;
                    c.V1 = mem.ReadU8(c.S1 + 132U);
                    c.V0 = c.V0 ^ 1U;
                    if (c.V1 == 0U)
                    {
                        mem.WriteU16(c.S1 + 20U, ((ushort)((ushort)c.V0)));
                    }
                    else
                    {
                        mem.WriteU16(c.S1 + 20U, ((ushort)((ushort)c.V0)));
                        c.V0 = 1U;
                        mem.WriteU8(c.S1 + 133U, ((byte)c.V0));
                        goto L5;
                    }
                    mem.WriteU8(c.S1 + 133U, ((byte)0U));
                L5:
                    c.V0 = mem.ReadU16(c.S1 + 46U);
                    c.V1 = 128U;
                    mem.WriteU16(c.S1 + 128U, ((ushort)c.V1));
                    c.V0 = c.V0 + 1U;
                    mem.WriteU16(c.S1 + 46U, ((ushort)c.V0));
                }
                // Every call in step 9 animates, turns to face the player again and writes the
                // word at offset 8. That word is 49152 when halfword 20 differs from byte 133, and
                // otherwise 4294901760 | 16384, which as a signed 32-bit value is -49152.
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 4840U;
                c.A1 = c.S1;
                c.RA = 2149280900U;
                AnimateEntity_np3(c, m);
                c.RA = 2149280908U;
                GetSideToPlayer_np3(c, m);
                c.V0 = c.V0 & 1U;
                c.V0 = c.V0 ^ 1U;
                mem.WriteU16(c.S1 + 20U, ((ushort)((ushort)c.V0)));
                c.V1 = mem.ReadU16(c.S1 + 20U);
                c.V0 = mem.ReadU8(c.S1 + 133U);
                if (c.V1 != c.V0)
                {
                    c.V0 = 49152U;
                }
                else
                {
                    c.V0 = 49152U;
                    c.V0 = 4294901760U;
                    c.V0 = c.V0 | 16384U;
                }
                // A0 is loaded with the table address for UnkCollisionFunc2_np3 before the store
                // at offset 8, which leaves A0 alone.
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 4832U;
                mem.WriteU32(c.S1 + 8U, c.V0);
                c.RA = 2149280964U;
                UnkCollisionFunc2_np3(c, m);
                // With byte 133 zero and the player closer than 72, there are two outcomes. If
                // byte 132 is nonzero, byte 133 is toggled. If byte 132 is zero, the countdown is
                // set to 1 and control goes to L6. If byte 133 is still zero after that, the
                // far-distance test is skipped.
                c.V0 = mem.ReadU8(c.S1 + 133U);
                if (c.V0 == 0U)
                {
                    c.RA = 2149280988U;
                    GetDistanceToPlayerX_np3(c, m);
                    c.V0 = (unchecked((int)c.V0) < unchecked((int)72U)) ? 1U : 0U;
                    if (c.V0 != 0U)
                    {
                        c.V0 = mem.ReadU8(c.S1 + 132U);
                        if (c.V0 != 0U)
                        {
                            c.V0 = 1U;
                        }
                        else
                        {
                            c.V0 = 1U;
                            mem.WriteU16(c.S1 + 128U, ((ushort)((ushort)c.V0)));
                            goto L6;
                        }
                        c.V0 = mem.ReadU8(c.S1 + 133U);
                        c.V0 = c.V0 ^ 1U;
                        mem.WriteU8(c.S1 + 133U, ((byte)c.V0));
                    }
                L6:
                    c.V0 = mem.ReadU8(c.S1 + 133U);
                    if (c.V0 == 0U)
                    {
                        goto L7;
                    }
                }
                // When the player is 113 or farther away, a nonzero byte 132 sets the countdown to
                // 1 so the step ends in this call. A zero byte 132 toggles byte 133 instead.
                c.RA = 2149281064U;
                GetDistanceToPlayerX_np3(c, m);
                c.V0 = (unchecked((int)c.V0) < unchecked((int)113U)) ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    c.V0 = mem.ReadU8(c.S1 + 132U);
                    if (c.V0 == 0U)
                    {
                        c.V0 = 1U;
                    }
                    else
                    {
                        c.V0 = 1U;
                        mem.WriteU16(c.S1 + 128U, ((ushort)((ushort)c.V0)));
                        goto L7;
                    }
                    c.V0 = mem.ReadU8(c.S1 + 133U);
                    c.V0 = c.V0 ^ 1U;
                    mem.WriteU8(c.S1 + 133U, ((byte)c.V0));
                }
            // Calls the routine at a fixed address through the dispatcher and keeps the low six
            // bits of its result. When those bits are all zero, for example for a result of 64 or
            // 192, step 3 is requested.
            L7:
                c.RA = 2149281124U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172U);
                c.V0 = c.V0 & 63U;
                if (c.V0 == 0U)
                {
                    c.A0 = 3U;
                    c.RA = 2149281144U;
                    SetStep_np3(c, m);
                }
                // The countdown is decremented as a 16-bit value and tested by shifting left 16,
                // so only exactly 0 ends it. A start of 128 expires after 128 calls, a countdown
                // set to 1 above expires in this same call, and 0 wraps to 65535.
                c.V0 = mem.ReadU16(c.S1 + 128U);
                c.V0 = c.V0 + 4294967295U;
                mem.WriteU16(c.S1 + 128U, ((ushort)((ushort)c.V0)));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0U) { goto L28; }
                // On expiry the next step is 4 if byte 132 was zero and 5 otherwise. Byte 132 is
                // then toggled, so the two steps alternate.
                c.V0 = mem.ReadU8(c.S1 + 132U);
                if (c.V0 == 0U)
                {
                    c.A0 = 4U;
                }
                else
                {
                    c.A0 = 4U;
                    c.A0 = 5U;
                }
                c.RA = 2149281200U;
                SetStep_np3(c, m);
                c.V0 = mem.ReadU8(c.S1 + 132U);
                c.V0 = c.V0 ^ 1U;
                mem.WriteU8(c.S1 + 132U, ((byte)c.V0));
                goto L28;
            // Step 4 plays sound 1801 once on substep 0 and requests step 9 when the animation
            // returns 0. It also plays sound 1734 whenever the word at offset 80 equals 4.
            L8:
                c.V0 = mem.ReadU16(c.S1 + 46U);
                if (c.V0 == 0U)
                {
                    c.A0 = 1801U;
                    c.RA = 2149281244U;
                    PlaySfxPositional_np3(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 46U);
                    c.V0 = c.V0 + 1U;
                    mem.WriteU16(c.S1 + 46U, ((ushort)((ushort)c.V0)));
                }
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 4904U;
                c.A1 = c.S1;
                c.RA = 2149281276U;
                AnimateEntity_np3(c, m);
                if (c.V0 == 0U)
                {
                    c.A0 = 9U;
                    c.RA = 2149281292U;
                    SetStep_np3(c, m);
                }
                c.V1 = mem.ReadU32(c.S1 + 80U);
                c.V0 = 4U;
                if (c.V1 != c.V0) goto L28;
                c.A0 = 1734U;
                c.RA = 2149281316U;
                PlaySfxPositional_np3(c, m);
                goto L28;
            // Step 5 splits on the substep. Substep 0 faces the player and advances to 1, and
            // substeps 0 and 1 then both animate. Substep 2 goes to L10, substep 3 (matched
            // against A0, still 3) goes to L11, and any other value does nothing.
            L9:
                c.V1 = mem.ReadU16(c.S1 + 46U);
                c.V0 = 1U;
                if (c.V1 == c.V0)
                {
                    c.V0 = (unchecked((int)c.V1) < unchecked((int)2U)) ? 1U : 0U;
                }
                else
                {
                    c.V0 = (unchecked((int)c.V1) < unchecked((int)2U)) ? 1U : 0U;
                    if (c.V0 != 0U)
                    {
                        if (c.V1 != 0U) { goto L28; }
                    }
                    else
                    {
                        c.V0 = 2U;
                        if (c.V1 == c.V0) goto L10;
                        if (c.V1 != c.A0) { goto L28; }
                        goto L11;
                    }
                    c.RA = 2149281400U;
                    GetSideToPlayer_np3(c, m);
                    c.V0 = c.V0 & 1U;
                    c.V1 = mem.ReadU16(c.S1 + 46U);
                    c.V0 = c.V0 ^ 1U;
                    mem.WriteU16(c.S1 + 20U, ((ushort)((ushort)c.V0)));
                    c.V1 = c.V1 + 1U;
                    mem.WriteU16(c.S1 + 46U, ((ushort)((ushort)c.V1)));
                }
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 4864U;
                c.A1 = c.S1;
                c.RA = 2149281440U;
                AnimateEntity_np3(c, m);
                // A nonzero result from AnimateEntity_np3 means the animation is still running; on
                // 0, sound 1680 plays and a new entity is requested.
                if (c.V0 != 0U) { goto L28; }
                c.A0 = 1680U;
                c.RA = 2149281456U;
                PlaySfxPositional_np3(c, m);
                // Adding 4294945112 wraps modulo 2^32 and so subtracts 22184. A0 and A1 = A0 +
                // 6016 are the two bounds passed to AllocEntity_np3.
                c.A0 = 2148007936U;
                c.A0 = c.A0 + 4294945112U;
                c.A1 = c.A0 + 6016U;
                c.RA = 2149281472U;
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                // A zero result means no entity was obtained; the spawn setup is skipped, but
                // SetSubStep_np3 still runs.
                if (c.S0 == 0U)
                {
                    c.A0 = 80U;
                }
                else
                {
                    c.A0 = 80U;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149281496U;
                    // The new entity, created with A0 = 80, has 68 added to halfword 2 when
                    // halfword 20 is nonzero and 68 subtracted when it is zero. It also has 6
                    // subtracted from halfword 6, copies halfword 20, and gets halfword 36 one
                    // above this entity's.
                    CreateEntityFromEntity_np3(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 20U);
                    if (c.V0 != 0U)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 2U);
                        c.V0 = c.V0 + 68U;
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 + 2U);
                        c.V0 = c.V0 - 68U;
                    }
                    mem.WriteU16(c.S0 + 2U, ((ushort)((ushort)c.V0)));
                    c.V0 = mem.ReadU16(c.S0 + 6U);
                    c.V0 = c.V0 - 6U;
                    mem.WriteU16(c.S0 + 6U, ((ushort)((ushort)c.V0)));
                    c.V0 = mem.ReadU16(c.S1 + 20U);
                    mem.WriteU16(c.S0 + 20U, ((ushort)((ushort)c.V0)));
                    c.V0 = mem.ReadU16(c.S1 + 36U);
                    c.V0 = c.V0 + 1U;
                    mem.WriteU16(c.S0 + 36U, ((ushort)((ushort)c.V0)));
                }
                c.A0 = 2U;
                c.RA = 2149281592U;
                SetSubStep_np3(c, m);
                goto L28;
            // Substep 2 of step 5 plays another animation and switches to substep 3 when it
            // returns 0.
            L10:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 4880U;
                c.A1 = c.S1;
                c.RA = 2149281616U;
                AnimateEntity_np3(c, m);
                if (c.V0 != 0U) { goto L28; }
                c.A0 = 3U;
                c.RA = 2149281632U;
                SetSubStep_np3(c, m);
                goto L28;
            // Substep 3 of step 5 loads its own table and shares L12 with step 3.
            L11:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 4892U;
            L12:
                c.A1 = c.S1;
                c.RA = 2149281656U;
                AnimateEntity_np3(c, m);
                if (c.V0 != 0U) { goto L28; }
            // Reached from step 2 directly and from step 3 and substep 3 of step 5 through L12;
            // requests step 9.
            L13:
                c.A0 = 9U;
                c.RA = 2149281672U;
                SetStep_np3(c, m);
                goto L28;
            }
            // Step 8 plays sound 1804 once on substep 0 and chooses its animation table by byte
            // 134.
            c.V0 = mem.ReadU16(c.S1 + 46U);
            if (c.V0 == 0U)
            {
                c.A0 = 1804U;
                c.RA = 2149281704U;
                PlaySfxPositional_np3(c, m);
                c.V0 = mem.ReadU16(c.S1 + 46U);
                c.V0 = c.V0 + 1U;
                mem.WriteU16(c.S1 + 46U, ((ushort)((ushort)c.V0)));
            }
            c.V0 = mem.ReadU8(c.S1 + 134U);
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 4936U;
            if (c.V0 != 0U)
            {
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 5000U;
            }
            c.A1 = c.S1;
            c.RA = 2149281756U;
            AnimateEntity_np3(c, m);
            // When the animation returns 0, it requests step 9 and then, if byte 134 is set, step
            // 10 as well, so two SetStep_np3 calls run back to back in that case.
            if (c.V0 != 0U) { goto L28; }
            c.A0 = 9U;
            c.RA = 2149281772U;
            SetStep_np3(c, m);
            c.V0 = mem.ReadU8(c.S1 + 134U);
            if (c.V0 == 0U) { goto L28; }
            c.A0 = 10U;
            c.RA = 2149281796U;
            SetStep_np3(c, m);
            goto L28;
        // Step 12: when the animation returns 0, it writes 1 to the global word tested near the
        // top and requests step 14 directly.
        L14:
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 4956U;
            c.A1 = c.S1;
            c.RA = 2149281820U;
            AnimateEntity_np3(c, m);
            if (c.V0 != 0U)
            {
                c.V0 = 1U;
            }
            else
            {
                c.V0 = 1U;
                c.At = 2149056512U;
                mem.WriteU32(c.At + 4812U, c.V0);
                c.A0 = 14U;
                c.RA = 2149281844U;
                SetStep_np3(c, m);
            }
            // Unsigned compare: once the halfword at offset 80 is 2 or more, byte 134 is set to 1.
            // That disables the check on halfword 62 and switches steps 8, 13 and 14 to their
            // other animation tables.
            c.V0 = mem.ReadU16(c.S1 + 80U);
            c.V0 = (ushort)(c.V0 < 2U ? 1 : 0);
            if (c.V0 != 0U)
            {
                c.V0 = 1U;
                goto L28;
            }
            c.V0 = 1U;
            mem.WriteU8(c.S1 + 134U, ((byte)c.V0));
            goto L28;
        // Step 10 requests step 11 through L21 after its animation returns 0.
        L15:
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 4988U;
            c.A1 = c.S1;
            c.RA = 2149281888U;
            AnimateEntity_np3(c, m);
            if (c.V0 != 0U) { goto L28; }
            goto L21;
        // Step 11 works like step 9 with three differences. Its setup always sets byte 133 to 1,
        // and its close and far tests only toggle byte 133 without shortening the countdown. A
        // zero six-bit result requests step 10, and expiry of the countdown requests step 6.
        L16:
            c.V0 = mem.ReadU16(c.S1 + 46U);
            if (c.V0 == 0U)
            {
                c.RA = 2149281928U;
                GetSideToPlayer_np3(c, m);
                c.V0 = c.V0 & 1U;
                c.V0 = c.V0 ^ 1U;
                mem.WriteU16(c.S1 + 20U, ((ushort)((ushort)c.V0)));
                c.V0 = 1U;
                mem.WriteU8(c.S1 + 133U, ((byte)c.V0));
                c.V0 = mem.ReadU16(c.S1 + 46U);
                c.V1 = 128U;
                mem.WriteU16(c.S1 + 128U, ((ushort)c.V1));
                c.V0 = c.V0 + 1U;
                mem.WriteU16(c.S1 + 46U, ((ushort)((ushort)c.V0)));
            }
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 4976U;
            c.A1 = c.S1;
            c.RA = 2149281984U;
            AnimateEntity_np3(c, m);
            c.RA = 2149281992U;
            GetSideToPlayer_np3(c, m);
            c.V0 = c.V0 & 1U;
            c.V0 = c.V0 ^ 1U;
            mem.WriteU16(c.S1 + 20U, ((ushort)((ushort)c.V0)));
            c.V1 = mem.ReadU16(c.S1 + 20U);
            c.V0 = mem.ReadU8(c.S1 + 133U);
            if (c.V1 != c.V0)
            {
                c.V0 = 49152U;
            }
            else
            {
                c.V0 = 49152U;
                c.V0 = 4294901760U;
                c.V0 = c.V0 | 16384U;
            }
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 4832U;
            mem.WriteU32(c.S1 + 8U, c.V0);
            c.RA = 2149282048U;
            UnkCollisionFunc2_np3(c, m);
            c.V0 = mem.ReadU8(c.S1 + 133U);
            if (c.V0 == 0U)
            {
                c.RA = 2149282072U;
                GetDistanceToPlayerX_np3(c, m);
                c.V0 = (unchecked((int)c.V0) < unchecked((int)72U)) ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    c.V0 = mem.ReadU8(c.S1 + 133U);
                    c.V0 = c.V0 ^ 1U;
                    mem.WriteU8(c.S1 + 133U, ((byte)c.V0));
                }
                c.V0 = mem.ReadU8(c.S1 + 133U);
                if (c.V0 == 0U)
                {
                    goto L17;
                }
            }
            c.RA = 2149282124U;
            GetDistanceToPlayerX_np3(c, m);
            c.V0 = (unchecked((int)c.V0) < unchecked((int)113U)) ? 1U : 0U;
            if (c.V0 == 0U)
            {
                c.V0 = mem.ReadU8(c.S1 + 133U);
                c.V0 = c.V0 ^ 1U;
                mem.WriteU8(c.S1 + 133U, ((byte)c.V0));
            }
        L17:
            c.RA = 2149282160U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172U);
            c.V0 = c.V0 & 63U;
            if (c.V0 == 0U)
            {
                c.A0 = 10U;
                c.RA = 2149282180U;
                SetStep_np3(c, m);
            }
            c.V0 = mem.ReadU16(c.S1 + 128U);
            c.V0 = c.V0 + 4294967295U;
            mem.WriteU16(c.S1 + 128U, ((ushort)((ushort)c.V0)));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0U) { goto L28; }
            c.A0 = 6U;
            c.RA = 2149282216U;
            SetStep_np3(c, m);
            goto L28;
        // Step 6 requests step 11 when the animation returns 0 and plays sound 1736 whenever the
        // word at offset 80 equals 7.
        L18:
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 5020U;
            c.A1 = c.S1;
            c.RA = 2149282240U;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0U)
            {
                c.A0 = 11U;
                c.RA = 2149282256U;
                SetStep_np3(c, m);
            }
            c.V1 = mem.ReadU32(c.S1 + 80U);
            c.V0 = 7U;
            if (c.V1 != c.V0) goto L28;
            c.A0 = 1736U;
            c.RA = 2149282280U;
            PlaySfxPositional_np3(c, m);
            goto L28;
        // Step 13: V0 is 1 on entry, so substep 1 takes the first branch. Substep 0 waits while
        // byte 1661 is nonzero, then zeroes words 8 and 12 and advances to 1 through L24. Substep
        // 2 goes to L20.
        L19:
            c.V1 = mem.ReadU16(c.S1 + 46U);
            if (c.V1 == c.V0)
            {
                c.V0 = (unchecked((int)c.V1) < unchecked((int)2U)) ? 1U : 0U;
            }
            else
            {
                c.V0 = (unchecked((int)c.V1) < unchecked((int)2U)) ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    if (c.V1 != 0U) { goto L28; }
                }
                else
                {
                    c.V0 = 2U;
                    if (c.V1 != c.V0) { goto L28; }
                    goto L20;
                }
                c.V0 = mem.ReadU8(c.S1 + 1661U);
                if (c.V0 != 0U) { goto L28; }
                c.V0 = mem.ReadU16(c.S1 + 46U);
                mem.WriteU32(c.S1 + 8U, 0);
                mem.WriteU32(c.S1 + 12U, 0);
                goto L24;
            }
            // Substep 1 animates with a table chosen by byte 134. When bit 0 of
            // UnkCollisionFunc3_np3's result is set, it calls through a function pointer read from
            // a fixed global word with A0 = 1, sets the countdown to 16 and advances to substep 2.
            c.V0 = mem.ReadU8(c.S1 + 134U);
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 5068U;
            if (c.V0 != 0U)
            {
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 5044U;
            }
            c.A1 = c.S1;
            c.RA = 2149282416U;
            AnimateEntity_np3(c, m);
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 4816U;
            c.RA = 2149282432U;
            UnkCollisionFunc3_np3(c, m);
            c.V0 = c.V0 & 1U;
            if (c.V0 == 0U) { goto L28; }
            c.V0 = 2147745792U;
            c.V0 = ((uint)(mem.ReadU32(c.V0 - 14400U)));
            c.A0 = 1U;
            c.RA = 2149282464U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 46U);
            c.V1 = 16U;
            mem.WriteU16(c.S1 + 128U, ((ushort)c.V1));
            goto L24;
        // Substep 2 of step 13 counts 16 calls down, then requests step 9, followed by step 11
        // through L21 when byte 134 is set.
        L20:
            c.V0 = mem.ReadU16(c.S1 + 128U);
            c.V0 = c.V0 + 4294967295U;
            mem.WriteU16(c.S1 + 128U, ((ushort)((ushort)c.V0)));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0U) { goto L28; }
            c.A0 = 9U;
            c.RA = 2149282516U;
            SetStep_np3(c, m);
            c.V0 = mem.ReadU8(c.S1 + 134U);
            if (c.V0 == 0U) { goto L28; }
        L21:
            c.A0 = 11U;
            c.RA = 2149282540U;
            SetStep_np3(c, m);
            goto L28;
        // Step 14 only animates, with a table chosen by byte 134; nothing in this handler requests
        // another step.
        L22:
            c.V0 = mem.ReadU8(c.S1 + 134U);
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 4852U;
            if (c.V0 != 0U)
            {
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 4988U;
            }
            c.A1 = c.S1;
            c.RA = 2149282584U;
            AnimateEntity_np3(c, m);
            goto L28;
        // Step 16, substep 0: zeroes halfword 60, makes sure byte 134 is 1, starts a 64-call
        // countdown and plays sound 1687. It also sets bit 0 of the global byte tested in step 0
        // and advances the substep. Substeps 0 and 1 then continue below, while substep 2 goes to
        // L25.
        L23:
            c.V1 = mem.ReadU16(c.S1 + 46U);
            c.V0 = 1U;
            if (c.V1 == c.V0)
            {
                c.V0 = (unchecked((int)c.V1) < unchecked((int)2U)) ? 1U : 0U;
            }
            else
            {
                c.V0 = (unchecked((int)c.V1) < unchecked((int)2U)) ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    if (c.V1 != 0U) { goto L28; }
                }
                else
                {
                    c.V0 = 2U;
                    if (c.V1 != c.V0) { goto L28; }
                    goto L25;
                }
                c.V0 = mem.ReadU8(c.S1 + 134U);
                if (c.V0 != 0U)
                {
                    mem.WriteU16(c.S1 + 60U, ((ushort)0U));
                }
                else
                {
                    mem.WriteU16(c.S1 + 60U, ((ushort)0U));
                    c.V0 = 1U;
                    mem.WriteU8(c.S1 + 134U, ((byte)c.V0));
                }
                c.A0 = 1687U;
                c.V0 = 64U;
                mem.WriteU16(c.S1 + 128U, ((ushort)c.V0));
                c.RA = 2149282692U;
                PlaySfxPositional_np3(c, m);
                c.V1 = 2147745792U;
                c.V1 = c.V1 - 16859U;
                c.V0 = mem.ReadU8(c.V1);
                c.V0 = c.V0 | 1U;
                mem.WriteU8(c.V1, ((byte)c.V0));
                c.V0 = mem.ReadU16(c.S1 + 46U);
                c.V0 = c.V0 + 1U;
                mem.WriteU16(c.S1 + 46U, ((ushort)((ushort)c.V0)));
            }
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 4816U;
            c.RA = 2149282748U;
            UnkCollisionFunc3_np3(c, m);
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 5060U;
            c.A1 = c.S1;
            c.RA = 2149282764U;
            AnimateEntity_np3(c, m);
            // A spawn with A0 = 2 is attempted only when the low two bits of a fixed global word
            // are zero.
            c.V0 = 2147745792U;
            c.V0 = ((uint)(mem.ReadU32(c.V0 - 13928U)));
            c.V0 = c.V0 & 3U;
            if (c.V0 == 0U)
            {
                c.A0 = 2148007936U;
                c.A0 = c.A0 - 10152U;
                c.A1 = c.A0 + 6016U;
                c.RA = 2149282804U;
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0U)
                {
                    c.A0 = 2U;
                }
                else
                {
                    c.A0 = 2U;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149282828U;
                    CreateEntityFromEntity_np3(c, m);
                    // Each coordinate of the spawned entity takes a separate dispatched result
                    // masked to 0..31, minus 16, so halfwords 2 and 6 shift by -16 to 15. Halfword
                    // 48 is set to 1 and halfword 36 to this entity's value plus one.
                    c.RA = 2149282836U;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172U);
                    c.V1 = mem.ReadU16(c.S0 + 2U);
                    c.V0 = c.V0 & 31U;
                    c.V1 = c.V1 - 16U;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S0 + 2U, ((ushort)c.V1));
                    c.RA = 2149282860U;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172U);
                    c.V1 = mem.ReadU16(c.S0 + 6U);
                    c.V0 = c.V0 & 31U;
                    c.V1 = c.V1 - 16U;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S0 + 6U, ((ushort)c.V1));
                    c.V0 = mem.ReadU16(c.S1 + 36U);
                    c.V1 = 1U;
                    mem.WriteU16(c.S0 + 48U, ((ushort)c.V1));
                    c.V0 = c.V0 + 1U;
                    mem.WriteU16(c.S0 + 36U, ((ushort)((ushort)c.V0)));
                }
            }
            // When the 64-call countdown expires, the substep is re-read (it is 1 by then) and
            // falls into L24, which raises it to 2.
            c.V0 = mem.ReadU16(c.S1 + 128U);
            c.V0 = c.V0 + 4294967295U;
            mem.WriteU16(c.S1 + 128U, ((ushort)((ushort)c.V0)));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0U) { goto L28; }
            c.V0 = mem.ReadU16(c.S1 + 46U);
        // Shared increment: every caller loads the current substep into V0 first, and the result
        // is stored back as a 16-bit value.
        L24:
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S1 + 46U, ((ushort)((ushort)c.V0)));
            goto L28;
        // Substep 2 of step 16 spawns one last entity with A0 = 2, sets its halfword 48 to 3 and
        // adds 16 to its halfword 6, then destroys this entity.
        L25:
            c.A0 = 2148007936U;
            c.A0 = c.A0 - 10152U;
            c.A1 = c.A0 + 6016U;
            c.RA = 2149282964U;
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0U)
            {
                c.A0 = 2U;
            }
            else
            {
                c.A0 = 2U;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149282988U;
                CreateEntityFromEntity_np3(c, m);
                c.V0 = mem.ReadU16(c.S0 + 6U);
                c.V1 = 3U;
                mem.WriteU16(c.S0 + 48U, ((ushort)c.V1));
                c.V0 = c.V0 + 16U;
                mem.WriteU16(c.S0 + 6U, ((ushort)((ushort)c.V0)));
            }
        // After DestroyEntity_np3 control jumps straight to L29, so the hitbox tail never runs for
        // a destroyed entity.
        L26:
            c.A0 = c.S1;
            c.RA = 2149283016U;
            DestroyEntity_np3(c, m);
            goto L29;
        // Step 255 passes the signed halfword 86 in A1 to FntPrint together with a string at a
        // fixed address. Two bits of a global halfword then adjust halfword 86.
        L27:
            c.A1 = (uint)(short)((ushort)(mem.ReadU16(c.S1 + 86U)));
            c.A0 = 2149253120U;
            c.A0 = c.A0 + 7888U;
            c.RA = 2149283044U;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472U;
            c.V0 = mem.ReadU16(c.V0 + 29848U);
            c.V0 = c.V0 & 128U;
            // Bit 128 adds 1 to halfword 86 only while halfword 48 is 0, then sets halfword 48.
            // Halfword 48 is cleared whenever the bit is clear, so each clear-to-set change adds
            // exactly 1, however long the bit stays set.
            if (c.V0 != 0U)
            {
                c.V0 = mem.ReadU16(c.S1 + 48U);
                if (c.V0 != 0U) { goto L28; }
                c.V0 = mem.ReadU16(c.S1 + 86U);
                c.V1 = mem.ReadU16(c.S1 + 48U);
                c.V0 = c.V0 + 1U;
                c.V1 = c.V1 | 1U;
                mem.WriteU16(c.S1 + 86U, ((ushort)c.V0));
                mem.WriteU16(c.S1 + 48U, ((ushort)c.V1));
            }
            else
            {
                mem.WriteU16(c.S1 + 48U, ((ushort)0U));
            }
            // Bit 32 does the same with halfword 46 as its latch and subtracts 1, so halfword 86
            // can become negative; L28 then uses it as a negative signed index.
            c.V0 = 2148073472U;
            c.V0 = mem.ReadU16(c.V0 + 29848U);
            c.V0 = c.V0 & 32U;
            if (c.V0 != 0U)
            {
                c.V0 = mem.ReadU16(c.S1 + 46U);
                if (c.V0 == 0U)
                {
                    c.V0 = mem.ReadU16(c.S1 + 86U);
                    c.V1 = mem.ReadU16(c.S1 + 46U);
                    c.V0 = c.V0 - 1U;
                    c.V1 = c.V1 | 1U;
                    mem.WriteU16(c.S1 + 86U, ((ushort)c.V0));
                    mem.WriteU16(c.S1 + 46U, ((ushort)c.V1));
                }
            }
            else
            {
                mem.WriteU16(c.S1 + 46U, ((ushort)0U));
            }
        // Reads a byte from a fixed table indexed by the signed halfword 86, multiplies it by 4 to
        // pick a 4-byte entry in a second table, and copies that entry into the entity.
        L28:
            c.V0 = (uint)(short)((ushort)(mem.ReadU16(c.S1 + 86U)));
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 5164U);
            c.V1 = 2149056512U;
            c.V1 = c.V1 + 5100U;
            // For example, an index byte of 3 selects the entry 12 bytes past the second table's
            // start.
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = c.V1 + 1U;
            // Bytes 0 and 1 of the entry are sign-extended by shifting left 24 and arithmetic
            // right 24 before going to halfwords 16 and 18. A byte of 248 becomes -8 and is stored
            // as 65528, while 8 stays 8. Bytes 2 and 3 are copied unchanged to bytes 70 and 71.
            c.V0 = c.V0 << 24;
            c.V0 = unchecked((uint)(((int)c.V0) >> 24));
            mem.WriteU16(c.S1 + 16U, ((ushort)c.V0));
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = c.V1 + 1U;
            c.V0 = c.V0 << 24;
            c.V0 = unchecked((uint)(((int)c.V0) >> 24));
            mem.WriteU16(c.S1 + 18U, ((ushort)c.V0));
            c.V0 = mem.ReadU8(c.V1);
            mem.WriteU8(c.S1 + 70U, ((byte)c.V0));
            c.V0 = mem.ReadU8(c.V1 + 1U);
            mem.WriteU8(c.S1 + 71U, ((byte)c.V0));
        // Restores RA, S1 and S0 from the slots written at entry and releases the 32-byte frame.
        L29:
            c.RA = mem.ReadU32(c.SP + 24U);
            c.S1 = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
        }
    }
}
