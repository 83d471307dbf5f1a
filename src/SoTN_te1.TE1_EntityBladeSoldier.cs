/*
 * Runs a state machine for an entity held in emulated memory (PSMemory), with the entity pointer
 * passed in A0 of a CpuContext. TE1_EntityBladeSoldier picks a handler from the step halfword at
 * +44, and for one handler a sub-step at +46, through tables of code addresses. Its handlers
 * animate the entity, set facing and motion, and probe collision. Its last branch spawns up to
 * eight entities with 49 in A0, then destroys itself and the entity 188 bytes after it.
 * TE1_EntityBladeSoldierAttackHitbox runs on that +188 entity and copies state back from -188;
 * func_801D0770 reads the +48 and +136 fields the spawn loop writes; TE1_CheckSurroundings works
 * on an entity pointer read from a fixed word.
 */
namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;
    public static partial class SoTN_te1
    {
        /// <summary>
        /// Updates the entity at A0 once. Handlers change the words at +8 and +12, facing at +20,
        /// and timers and counters. They move the state on by writing +44 or +46 or by calling the
        /// routine at 2149336440 with a small code in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityBladeSoldier(CpuContext c, IMemory m)
        {
            // m must be a PSMemory; any other IMemory makes this cast throw InvalidCastException.
            PSMemory mem = (PSMemory)(object)m;
            // Reserves a 48-byte frame for S0–S5 and RA, reloaded at L17, so callees below may
            // change them. S1 keeps the entity pointer for the whole update.
            c.SP = c.SP - 48u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 40u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 16u, c.S0);
            // When bit 256 of the flag word at +52 is set, the routine at 2149336440 runs with
            // code 7 first; the handler is then chosen from +44 as read after that call.
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.A0 = 7u;
                c.RA = 2149384624u;
                Dispatcher.Call(c, m, 2149336440u);
            }
            // Steps 0–7 go through the table; a step of 8 or more skips straight to L17 with no
            // effect.
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The entry address is 2149318656 - 5204 + step × 4, so step 3 reads the word 12
                // bytes past the table start.
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 5204u);
                // The loaded address is matched against the handler labels by nested range tests.
                // An address matching none is passed to Dispatcher.Call, and the method returns
                // right after it.
                uint target = c.V0;
                if (target <= 2149385032u) {
                    if (target <= 2149384744u) {
                        if (target == 2149384668u) {
                            goto L0;
                        }
                        if (target == 2149384704u) {
                            goto L1;
                        }
                        if (target == 2149384744u) {
                            goto L2;
                        }
                    } else {
                        if (target == 2149384808u) {
                            goto L3;
                        }
                        if (target == 2149384912u) {
                            goto L4;
                        }
                        if (target == 2149385032u) {
                            goto L6;
                        }
                    }
                } else if (target <= 2149385280u) {
                    if (target == 2149385076u) {
                        goto L7;
                    }
                    if (target == 2149385124u) {
                        goto L8;
                    }
                    if (target == 2149385280u) {
                        goto L9;
                    }
                } else if (target <= 2149385480u) {
                    if (target == 2149385344u) {
                        goto L10;
                    }
                    if (target == 2149385480u) {
                        goto L11;
                    }
                } else {
                    if (target == 2149385532u) {
                        goto L12;
                    }
                    if (target == 2149385808u) {
                        goto L15;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                // L0 initialises the entity from the data at 2149056512 + 2792. It then creates an
                // entity with 48 in A0 in the slot at S1 + 188: the one
                // TE1_EntityBladeSoldierAttackHitbox reads back through -188 and L16 destroys.
                L0: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2792u;
                c.RA = 2149384684u;
                TE1_InitializeEntity(c, m);
                c.A0 = 48u;
                c.A1 = c.S1 + 188u;
                c.RA = 2149384696u;
                TE1_CreateEntityFromCurrentEntity(c, m);
                goto L17;
                // L1 probes collision with the data at 2149056512 + 9196; only a nonzero result
                // calls the routine at 2149336440 with code 2.
                L1: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9196u;
                c.RA = 2149384720u;
                TE1_UnkCollisionFunc3(c, m);
                if (c.V0 == 0u) {
                    goto L17;
                }
                c.A0 = 2u;
                c.RA = 2149384736u;
                Dispatcher.Call(c, m, 2149336440u);
                goto L17;
                // L2 stores the low bit of TE1_GetSideToPlayer inverted at +20, so side 0 gives
                // facing 1 and side 1 gives facing 0.
                L2: ;
                c.RA = 2149384752u;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9276u;
                c.A1 = c.S1;
                c.RA = 2149384780u;
                TE1_AnimateEntity(c, m);
                c.RA = 2149384788u;
                Dispatcher.Call(c, m, 2149333476u);
                // The routine at 2149333476 returns a value compared as signed: below 96 goes to
                // L14, which sends code 4.
                c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
                if (c.V0 != 0u) {
                    goto L14;
                }
                goto L17;
                // L3 refreshes facing only when TE1_AnimateEntity returns 0. It copies the facing
                // byte to +128 and sets +8 to +32768 when that byte is nonzero, or -32768
                // (4294934528 unsigned) when it is zero.
                L3: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9220u;
                c.A1 = c.S1;
                c.RA = 2149384824u;
                TE1_AnimateEntity(c, m);
                if (c.V0 == 0u) {
                    c.RA = 2149384840u;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                }
                c.V0 = mem.ReadU8(c.S1 + 20u);
                mem.WriteU8(c.S1 + 128u, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 128u);
                if (c.V0 != 0u) {
                    c.V0 = 32768u;
                } else {
                    c.V0 = 32768u;
                    c.V0 = 4294934528u;
                }
                mem.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149384892u;
                Dispatcher.Call(c, m, 2149333476u);
                // A result below 76 sets +44 to 4; the V0 = 4 on both paths only feeds that write.
                // Both paths then reach L5.
                c.V0 = (uint)((int)c.V0 < 76 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 4u;
                    goto L5;
                }
                c.V0 = 4u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto L5;
                // L4 mirrors L3, but +128 gets the facing inverted, so +8 takes the opposite sign
                // from L3 for the same facing. A result of 93 or more sets +44 to 3.
                L4: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9236u;
                c.A1 = c.S1;
                c.RA = 2149384928u;
                TE1_AnimateEntity(c, m);
                if (c.V0 == 0u) {
                    c.RA = 2149384944u;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                }
                c.V0 = mem.ReadU8(c.S1 + 20u);
                c.V0 = c.V0 ^ 1u;
                mem.WriteU8(c.S1 + 128u, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 128u);
                if (c.V0 != 0u) {
                    c.V0 = 32768u;
                } else {
                    c.V0 = 32768u;
                    c.V0 = 4294934528u;
                }
                mem.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149385000u;
                Dispatcher.Call(c, m, 2149333476u);
                c.V0 = (uint)((int)c.V0 < 93 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
                // L5, shared by L3 and L4, calls the routine at 2149384148 once per update.
                L5: ;
                c.RA = 2149385024u;
                Dispatcher.Call(c, m, 2149384148u);
                goto L17;
                // L6: sub-steps 0–4 at +46 index a second table at 2149318656 - 5172 + sub-step ×
                // 4; sub-step 5 or more does nothing this update.
                L6: ;
                c.V1 = mem.ReadU16(c.S1 + 46u);
                c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.V1 << 2;
                    goto L17;
                }
                c.V0 = c.V1 << 2;
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 5172u);
                // This table accepts five targets; an unmatched address goes to Dispatcher.Call
                // and returns, as with the first table.
                target = c.V0;
                if (target <= 2149385124u) {
                    if (target == 2149385076u) {
                        goto L7;
                    }
                    if (target == 2149385124u) {
                        goto L8;
                    }
                } else {
                    if (target == 2149385280u) {
                        goto L9;
                    }
                    if (target == 2149385344u) {
                        goto L10;
                    }
                    if (target == 2149385480u) {
                        goto L11;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                // L7 faces the entity, sets the countdown at +140 to 32 and zeroes +8 and +12. It
                // advances +46, then falls through into L8 in the same update.
                L7: ;
                c.RA = 2149385084u;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V1 = mem.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = 32u;
                mem.WriteU16(c.S1 + 140u, (ushort)c.V0);
                mem.WriteU32(c.S1 + 8u, 0u);
                mem.WriteU32(c.S1 + 12u, 0u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
                // L8: each time TE1_AnimateEntity returns 0, the halfword at +140 counts down, and
                // the sub-step advances when it reaches 0, so from 32 that takes 32 such returns.
                L8: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9288u;
                c.A1 = c.S1;
                c.RA = 2149385140u;
                TE1_AnimateEntity(c, m);
                if (c.V0 == 0u) {
                    c.V0 = mem.ReadU16(c.S1 + 140u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU16(c.S1 + 140u, (ushort)c.V0);
                    // Shifting left by 16 tests only the low halfword that was stored. A timer of
                    // 1 becomes 0 and advances; a timer of 0 becomes 0xFFFFFFFF, stored as 65535,
                    // and does not.
                    c.V0 = c.V0 << 16;
                    if (c.V0 == 0u) {
                        c.V0 = mem.ReadU16(c.S1 + 46u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                    }
                }
                // When the signed halfword at +86 equals 15, +8 becomes +131072 or -131072 by
                // facing. 15 is also the value TE1_EntityBladeSoldierAttackHitbox subtracts from
                // +86 to pick its record.
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 86u);
                c.V0 = 15u;
                if (c.V1 == c.V0) {
                    c.V0 = mem.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u) {
                        c.V0 = 131072u;
                    } else {
                        c.V0 = 131072u;
                        c.V0 = 4294836224u;
                    }
                    mem.WriteU32(c.S1 + 8u, c.V0);
                }
                // The 32-bit read at +80 spans the halfwords at +80 and +82, so the sound with
                // 1728 in A0 plays only when together they form the word 15.
                c.V1 = mem.ReadU32(c.S1 + 80u);
                c.V0 = 15u;
                if (c.V1 == c.V0) {
                    c.A0 = 1728u;
                    c.RA = 2149385256u;
                    TE1_PlaySfxPositional(c, m);
                }
                // Every pass through L7 or L8 ends with TE1_UnkCollisionFunc2 on the data at
                // 2149056512 + 9212.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9212u;
                c.RA = 2149385272u;
                TE1_UnkCollisionFunc2(c, m);
                goto L17;
                // L9 uses a random bit to store one of two data addresses at +144, which L10
                // passes to TE1_AnimateEntity, then runs func_801C4598 with 3 in A0.
                L9: ;
                c.RA = 2149385288u;
                Random_te1(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) {
                    c.V0 = 2149056512u;
                    c.V0 = c.V0 + 9332u;
                    mem.WriteU32(c.S1 + 144u, c.V0);
                } else {
                    c.V0 = 2149056512u;
                    c.V0 = c.V0 + 9364u;
                    mem.WriteU32(c.S1 + 144u, c.V0);
                }
                c.A0 = 3u;
                c.RA = 2149385336u;
                func_801C4598(c, m);
                goto L17;
                // L10 keeps the TE1_AnimateEntity result in S0 so it survives the collision call
                // that follows.
                L10: ;
                c.A0 = mem.ReadU32(c.S1 + 144u);
                c.A1 = c.S1;
                c.RA = 2149385356u;
                TE1_AnimateEntity(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9212u;
                c.S0 = c.V0;
                c.RA = 2149385372u;
                TE1_UnkCollisionFunc2(c, m);
                // func_801D00AC runs only when the magnitude of +8 is above 65536; the sign test
                // makes -70000 qualify as well as 70000.
                c.V1 = mem.ReadU32(c.S1 + 8u);
                c.V0 = 65536u;
                if ((int)c.V1 < 0) {
                    c.V1 = 0u - c.V1;
                }
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.RA = 2149385412u;
                    func_801D00AC(c, m);
                }
                // +8 loses a sixteenth, rounded toward zero because 15 is added to negative values
                // before the arithmetic shift. 131072 becomes 122880; -17 gives (-2 >> 4) = -1 and
                // becomes -16.
                c.V1 = mem.ReadU32(c.S1 + 8u);
                if ((int)c.V1 >= 0) {
                    c.V0 = c.V1;
                } else {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 15u;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V1 - c.V0;
                // While the animation result is nonzero, only the reduced +8 is stored. Once it is
                // 0 and +8 is below 16384, the sub-step advances; any negative value also passes
                // this signed test.
                if (c.S0 != 0u) {
                    mem.WriteU32(c.S1 + 8u, c.V0);
                    goto L17;
                }
                mem.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = (uint)((int)c.V0 < 16384 ? 1 : 0);
                if (c.V0 == 0u) {
                    goto L17;
                }
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                goto L17;
                // L11 increments the byte at +132 and uses the new value modulo 8 to pick a byte
                // from 2149056512 + 9500 for +124. The byte wraps from 255 to 0 without breaking
                // the modulo-8 sequence. It then sends code 4.
                L11: ;
                c.V0 = mem.ReadU8(c.S1 + 132u);
                c.V0 = c.V0 + 1u;
                c.S0 = c.V0 & 7u;
                mem.WriteU8(c.S1 + 132u, (byte)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.S0;
                c.V0 = mem.ReadU8(c.At + 9500u);
                c.A0 = 4u;
                mem.WriteU8(c.S1 + 124u, (byte)c.V0);
                c.RA = 2149385524u;
                Dispatcher.Call(c, m, 2149336440u);
                goto L17;
                // L12 branches on +46: sub-step 1 jumps to the collision code after this block, 2
                // goes to L13, 0 runs the block below, and any other value ends the update.
                L12: ;
                c.V1 = mem.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 != 0u) {
                            goto L17;
                        }
                    } else {
                        c.V0 = 2u;
                        if (c.V1 != c.V0) {
                            goto L17;
                        }
                        goto L13;
                    }
                    // Sub-step 0 waits until bit 0 of the TE1_AnimateEntity result is clear. It
                    // then flips the byte from +128 with a 1-in-4 chance (random & 3 == 0) and
                    // sets +8 to ±131072 from it. It sets +12 to -196608, clears +80 and +82, and
                    // advances +46 to 1.
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9252u;
                    c.A1 = c.S1;
                    c.RA = 2149385608u;
                    TE1_AnimateEntity(c, m);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u) {
                        goto L17;
                    }
                    c.S0 = mem.ReadU8(c.S1 + 128u);
                    c.RA = 2149385632u;
                    Random_te1(c, m);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 == 0u) {
                        c.S0 = c.S0 ^ 1u;
                    }
                    if (c.S0 != 0u) {
                        c.V0 = 131072u;
                    } else {
                        c.V0 = 131072u;
                        c.V0 = 4294836224u;
                    }
                    mem.WriteU32(c.S1 + 8u, c.V0);
                    c.V1 = mem.ReadU16(c.S1 + 46u);
                    c.V0 = 4294770688u;
                    mem.WriteU32(c.S1 + 12u, c.V0);
                    mem.WriteU16(c.S1 + 80u, (ushort)0);
                    mem.WriteU16(c.S1 + 82u, (ushort)0);
                    c.V1 = c.V1 + 1u;
                    mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
                    goto L17;
                }
                // In sub-step 1, a nonzero collision result plays the sound with 1606 in A0 and
                // advances +46 to 2. TE1_CheckFieldCollision with 2 in A1 runs on every sub-step-1
                // update, hit or not.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9196u;
                c.RA = 2149385712u;
                TE1_UnkCollisionFunc3(c, m);
                if (c.V0 != 0u) {
                    c.A0 = 1606u;
                    c.RA = 2149385728u;
                    TE1_PlaySfxPositional(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9508u;
                c.A1 = 2u;
                c.RA = 2149385760u;
                TE1_CheckFieldCollision(c, m);
                goto L17;
                // L13 (sub-step 2) waits for TE1_AnimateEntity to return 0, then falls into L14.
                L13: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9264u;
                c.A1 = c.S1;
                c.RA = 2149385784u;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0u) {
                    goto L17;
                }
                // L14 is shared by L2 and L13 and sends code 4 to the routine at 2149336440.
                L14: ;
                c.A0 = 4u;
                c.RA = 2149385800u;
                Dispatcher.Call(c, m, 2149336440u);
                goto L17;
                // L15 allocates entities from a range starting at 2148007936 - 11512 and 6016
                // bytes long. S2 is the piece index 0–7, S3 walks the halfword table at 2149056512
                // + 9468, and S4 is the byte offset into the halfword table at 2149056512 + 9484.
                L15: ;
                c.S2 = 0u;
                c.S5 = 2148007936u;
                c.S5 = c.S5 - 11512u;
                c.S4 = 0u;
                c.S3 = 2149056512u;
                c.S3 = c.S3 + 9468u;
                while (true) {
                    // Interrupts.Poll runs at the top of each pass of the spawn loop.
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 6016u;
                    c.RA = 2149385844u;
                    TE1_AllocEntity(c, m);
                    c.S0 = c.V0;
                    // If allocation returns 0, the loop stops early and L16 still destroys this
                    // entity, so fewer than eight pieces may appear.
                    if (c.S0 == 0u) {
                        c.A0 = 49u;
                        goto L16;
                    }
                    c.A0 = 49u;
                    c.A1 = c.S0;
                    c.RA = 2149385864u;
                    TE1_CreateEntityFromCurrentEntity(c, m);
                    // Each piece gets the owner's facing at +20, its index at +48, and a byte from
                    // 2149056512 + 9396 + index at +136: the two fields func_801D0770 uses as
                    // table index and countdown.
                    c.V0 = mem.ReadU16(c.S1 + 20u);
                    mem.WriteU16(c.S0 + 48u, (ushort)c.S2);
                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.S2;
                    c.V0 = mem.ReadU8(c.At + 9396u);
                    mem.WriteU8(c.S0 + 136u, (byte)c.V0);
                    // The halfword at +2 moves against the facing: nonzero facing subtracts the
                    // table value, zero facing adds it.
                    c.V0 = mem.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU16(c.S0 + 2u);
                        c.V1 = mem.ReadU16(c.S3);
                        c.V0 = c.V0 - c.V1;
                    } else {
                        c.V0 = mem.ReadU16(c.S0 + 2u);
                        c.V1 = mem.ReadU16(c.S3);
                        c.V0 = c.V0 + c.V1;
                    }
                    mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    c.At = 2149056512u;
                    c.At = c.At + c.S4;
                    c.V1 = mem.ReadU16(c.At + 9484u);
                    c.S4 = c.S4 + 2u;
                    c.V0 = c.V0 + c.V1;
                    // The word tables at 2149056512 + 9404 and + 9436, indexed by index × 4, give
                    // the piece's +8 and +12; index 3 reads 12 bytes into each.
                    c.V1 = c.S2 << 2;
                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V0 = mem.ReadU32(c.At + 9404u);
                    mem.WriteU32(c.S0 + 8u, c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V0 = mem.ReadU32(c.At + 9436u);
                    c.S2 = c.S2 + 1u;
                    mem.WriteU32(c.S0 + 12u, c.V0);
                    // The loop ends once index 7 has been written, so at most eight pieces spawn.
                    c.V0 = (uint)((int)c.S2 < 8 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S3 = c.S3 + 2u;
                }
                c.S3 = c.S3 + 2u;
                // L16 destroys the entity created at L0 at S1 + 188 first, plays the sound with
                // 1580 in A0, then destroys this entity.
                L16: ;
                c.A0 = c.S1 + 188u;
                c.RA = 2149386040u;
                TE1_DestroyEntity(c, m);
                c.A0 = 1580u;
                c.RA = 2149386048u;
                TE1_PlaySfxPositional(c, m);
                c.A0 = c.S1;
                c.RA = 2149386056u;
                TE1_DestroyEntity(c, m);
            }
            // L17 reloads RA and S0–S5 and releases the 48-byte frame; every handler except the
            // unmatched-table paths leaves through here.
            L17: ;
            c.RA = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
        /// <summary>
        /// Updates an entity whose +48 holds an index and +136 a byte countdown. With +44 zero, it
        /// initialises from 2149056512 + 2792, sets byte +25 to 4, ORs 3223322624 | 8192 into +52,
        /// clears +60 and sets +86. Otherwise each call decrements +136 and, while it stays
        /// nonzero, adds a per-index halfword to +30 and runs two further routines. When it reaches
        /// zero, +38 becomes 2, +40 gets 2149318656 + 23488, and +48 and +44 are cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D0770(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU8(c.S0 + 136u);
                c.V0 = c.V0 - 1u;
                mem.WriteU8(c.S0 + 136u, (byte)c.V0);
                // Only the low byte is tested, matching the byte write: a countdown of 1 reaches
                // zero here, while 0 wraps to 255 and keeps counting.
                c.V0 = c.V0 & 255u;
                if (c.V0 == 0u) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    // The index is doubled to address a halfword table, so index 2 reads at
                    // 2149056512 + 9380 + 4.
                    c.V0 = mem.ReadU16(c.S0 + 48u);
                    c.V1 = mem.ReadU16(c.S0 + 30u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 9380u);
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S0 + 30u, (ushort)c.V1);
                    c.RA = 2149386196u;
                    Dispatcher.Call(c, m, 2149333704u);
                    c.RA = 2149386204u;
                    func_801C3A98(c, m);
                    goto L0;
                }
                // V0 still holds 2 from the branch above when it is written to +38.
                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 2149318656u;
                c.V0 = c.V0 + 23488u;
                mem.WriteU32(c.S0 + 40u, c.V0);
                mem.WriteU16(c.S0 + 48u, (ushort)0);
                // With +44 cleared, the next call takes the initialisation branch again, now with
                // +48 equal to 0.
                mem.WriteU16(c.S0 + 44u, (ushort)0);
            } else {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2792u;
                c.RA = 2149386256u;
                TE1_InitializeEntity(c, m);
                c.A0 = 3223322624u;
                c.A0 = c.A0 | 8192u;
                c.V0 = mem.ReadU32(c.S0 + 52u);
                c.V1 = 4u;
                mem.WriteU8(c.S0 + 25u, (byte)c.V1);
                c.V1 = mem.ReadU16(c.S0 + 20u);
                c.V0 = c.V0 | c.A0;
                mem.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 48u);
                mem.WriteU16(c.S0 + 60u, (ushort)0);
                // +86 is set to index + 35 for both facings, so index 0 gives 35 and index 7 gives
                // 42.
                c.V0 = c.V0 + 35u;
                if (c.V1 == 0u) {
                    mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    // Only nonzero facing negates the value already at +8.
                    c.V0 = mem.ReadU32(c.S0 + 8u);
                    c.V0 = 0u - c.V0;
                    mem.WriteU32(c.S0 + 8u, c.V0);
                }
            }
            L0: ;
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Keeps the entity at A0 attached to the entity 188 bytes before it. It copies the owner's
        /// words at +0 and +4 and its facing halfword, then picks a four-byte record from the
        /// owner's frame at +86. On the first run (+44 zero) it initialises from 2149056512 + 2804
        /// and sets +60 to 1. It destroys itself once the owner's halfword at +38 is not 47.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityBladeSoldierAttackHitbox(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2804u;
                c.RA = 2149386392u;
                TE1_InitializeEntity(c, m);
                c.V0 = 1u;
                mem.WriteU16(c.S0 + 60u, (ushort)c.V0);
            }
            // Negative offsets reach into the owner: -188 and -184 are its +0 and +4, -102 is +86,
            // -168 is +20 and -150 is +38.
            c.V0 = mem.ReadU32(c.S0 - 188u);
            c.V1 = mem.ReadU32(c.S0 - 184u);
            mem.WriteU32(c.S0, c.V0);
            mem.WriteU32(c.S0 + 4u, c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 - 102u);
            c.V0 = mem.ReadU16(c.S0 - 168u);
            // Frame minus 15 is kept only in 0–5, and anything outside becomes 0: frame 17 gives
            // 2, frame 10 gives -5 then 0, frame 21 gives 6 then 0.
            c.V1 = c.V1 - 15u;
            if ((int)c.V1 >= 0) {
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            } else {
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V1 = 0u;
            }
            c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V1 = 0u;
            }
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            // A signed byte from 2149056512 + 9520 selects the record at 2149056512 + 9528 + n ×
            // 4. Its first two bytes are sign-extended into the halfwords at +16 and +18, and its
            // last two are stored as bytes at +70 and +71.
            c.V1 = (uint)(sbyte)mem.ReadU8(c.At + 9520u);
            c.V0 = c.V1 << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 9528u;
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = c.V0 + 1u;
            // Shifting left then arithmetically right by 24 sign-extends the byte, so 255 becomes
            // -1 and is written as halfword 65535.
            c.V1 = c.V1 << 24;
            c.V1 = (uint)((int)c.V1 >> 24);
            mem.WriteU16(c.S0 + 16u, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 << 24;
            c.V1 = (uint)((int)c.V1 >> 24);
            mem.WriteU16(c.S0 + 18u, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.V0);
            mem.WriteU8(c.S0 + 70u, (byte)c.V1);
            c.V0 = mem.ReadU8(c.V0 + 1u);
            c.V1 = mem.ReadU16(c.S0 - 150u);
            mem.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = 47u;
            // The owner check comes after the fields are updated, so the last update before
            // destruction still copies the owner's state.
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 2149386572u;
                TE1_DestroyEntity(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Takes no entity argument. It probes collision with the data at 2149056512 + 9564 and
        /// reads an entity pointer from the word at 2147942400 - 15764. It reports outcomes by
        /// calling the routine at 2149336440 with 5 or 6 in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_CheckSurroundings(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            c.SP = c.SP - 24u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9564u;
            mem.WriteU32(c.SP + 20u, c.RA);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149386616u;
            TE1_UnkCollisionFunc2(c, m);
            // Only a result of exactly 128 runs the second probe with 3 in A1, and code 5 is sent
            // only if the 2 bit of its result is set.
            c.V1 = 128u;
            if (c.V0 == c.V1) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9884u;
                c.A1 = 3u;
                c.RA = 2149386644u;
                TE1_UnkCollisionFunc(c, m);
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0u) {
                    c.A0 = 5u;
                    c.RA = 2149386664u;
                    Dispatcher.Call(c, m, 2149336440u);
                }
            } else {
                // For any other result, the byte at +129 of the pointed-to entity is a countdown:
                // while nonzero it drops by one and nothing else happens this call.
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 - 15764u);
                c.V0 = mem.ReadU8(c.V1 + 129u);
                if (c.V0 == 0u) {
                    c.RA = 2149386708u;
                    Dispatcher.Call(c, m, 2149333476u);
                    // At zero, a value below 112 (signed) from the routine at 2149333476 leads to
                    // comparing the entity's +20 with the low bit of TE1_GetSideToPlayer, and code
                    // 6 is sent only when they differ. Unlike TE1_EntityBladeSoldier, the bit is
                    // compared without inversion.
                    c.V0 = (uint)((int)c.V0 < 112 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15764u);
                        c.S0 = mem.ReadU16(c.V0 + 20u);
                        c.RA = 2149386744u;
                        TE1_GetSideToPlayer(c, m);
                        c.V0 = c.V0 & 1u;
                        if (c.S0 != c.V0) {
                            c.A0 = 6u;
                            c.RA = 2149386764u;
                            Dispatcher.Call(c, m, 2149336440u);
                        }
                    }
                } else {
                    c.V0 = mem.ReadU8(c.V1 + 129u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU8(c.V1 + 129u, (byte)c.V0);
                }
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
