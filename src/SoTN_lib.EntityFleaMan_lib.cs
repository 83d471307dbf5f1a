/*
 * Advances one entity by one update. The entity's record address arrives in A0, and all work goes
 * through the emulated registers in CpuContext and the guest memory behind the PSMemory cast. A
 * global bit, or bit 256 of the entity's flag word at +52, can turn the call into a sound plus a
 * fixed guest routine. Otherwise a countdown at +124 is ticked and the step halfword at +44 picks
 * a handler from a five-entry address table in guest memory. Handlers chain by rewriting that
 * step: setup, waiting for the player to come near, choosing a speed pair, then collision checks
 * until a result bit sends it back. A second set of handlers, reached by the same address
 * matching, works on the entity in S1: it fills and animates a 52-byte record obtained through a
 * guest function pointer, spawns child entities and destroys the entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System;

namespace Recompiled;

public static partial class SoTN_lib {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityFleaMan_lib(CpuContext cpu, IMemory memory) {
        // The concrete type is required: the cast throws InvalidCastException if any other IMemory
        // implementation is passed in.
        var mem = (ZalriVel.Runtime.Memory.PSMemory)memory;
        // Reads a global word. Only its lowest bit is used below, and only to force bit 256 on in
        // the entity's flag word at +52.
        cpu.V0 = 2149056512u;
        cpu.V0 = mem.ReadU32(cpu.V0 + 6860u);
        // Opens a 40-byte frame, with S0 at SP+24, S1 at SP+28 and RA at SP+32; L13 reads them
        // back from exactly these slots.
        cpu.SP = cpu.SP - 40u;
        mem.WriteU32(cpu.SP + 24u, cpu.S0);
        // From here S0 is the entity base, and every +N offset in the first group of handlers is
        // relative to it.
        cpu.S0 = cpu.A0;
        mem.WriteU32(cpu.SP + 32u, cpu.RA);
        cpu.V0 = cpu.V0 & 1u;
        // Both branches store S1 at SP+28. Only the set-bit branch also ORs 256 into +52, so a set
        // global bit always leads to the hand-off path tested next.
        if (cpu.V0 == 0u) {
            mem.WriteU32(cpu.SP + 28u, cpu.S1);
        } else {
            mem.WriteU32(cpu.SP + 28u, cpu.S1);
            cpu.V0 = mem.ReadU32(cpu.S0 + 52u);
            cpu.V0 = cpu.V0 | 256u;
            mem.WriteU32(cpu.S0 + 52u, cpu.V0);
        }
        // Bit 256 of +52 may already be set from an earlier call, so the hand-off runs whenever
        // the bit is on, not just when the global bit set it this time.
        cpu.V0 = mem.ReadU32(cpu.S0 + 52u);
        cpu.V0 = cpu.V0 & 256u;
        if (cpu.V0 != 0u) {
            // Plays sound 1681 for this entity, then calls the fixed guest routine with A0 = 1 and
            // A1 = 0. Control then falls through to L13, so no step handler runs on this call.
            cpu.A0 = 1681u;
            // RA is loaded with the guest return address before each call, so the callee sees the
            // same link value it would have on the guest CPU.
            cpu.RA = 2149385044u;
            PlaySfxPositional_lib(cpu, mem);
            cpu.A0 = 1u;
            cpu.A1 = 0u;
            cpu.RA = 2149385056u;
            Dispatcher.Call(cpu, mem, 2149331632u);
        } else {
            // The halfword at +124 is read sign-extended and acts as a countdown. A nonzero value
            // is decremented and +60 is cleared; zero is left alone and +60 is set to 19. Example:
            // 3 becomes 2 and +60 reads 0; once it reaches 0, every later call writes 19.
            cpu.V0 = (uint)(short)mem.ReadU16(cpu.S0 + 124u);
            if (cpu.V0 == 0u) {
                cpu.V1 = cpu.V0;
            } else {
                cpu.V1 = cpu.V0;
                cpu.V0 = cpu.V1 - 1u;
                mem.WriteU16(cpu.S0 + 124u, (ushort)cpu.V0);
                mem.WriteU16(cpu.S0 + 60u, (ushort)0);
                goto L0;
            }
            cpu.V0 = 19u;
            mem.WriteU16(cpu.S0 + 60u, (ushort)cpu.V0);
            L0: ;
            // +44 is the step number. Only steps 0 to 4 are looked up; a larger value goes
            // straight to L13 and no handler runs.
            cpu.V1 = mem.ReadU16(cpu.S0 + 44u);
            cpu.V0 = (uint)(cpu.V1 < 5u ? 1 : 0);
            if (cpu.V0 == 0u) {
                cpu.V0 = cpu.V1 << 2;
            } else {
                cpu.V0 = cpu.V1 << 2;
                // The handler address comes from a word table in guest memory, 4 bytes per step,
                // starting 8884 bytes below 2149253120. Step 2, for example, reads the word at
                // 2149253120 − 8884 + 8.
                cpu.At = 2149253120u;
                cpu.At = cpu.At + cpu.V0;
                cpu.V0 = mem.ReadU32(cpu.At - 8884u);
                var _last_jumptable_addr = cpu.V0;
                // Maps the table's target address to a local label through a binary comparison
                // tree. L1, L3, L5, L6 and L12 serve steps 0–4 of the entity in S0 and leave
                // through L13. The remaining labels act on S1 and leave through L35.
                if (_last_jumptable_addr <= 2149386872u) {
                    if (_last_jumptable_addr <= 2149385324u) {
                        if (_last_jumptable_addr <= 2149385236u) {
                            if (_last_jumptable_addr == 2149385148u) {
                                goto L1;
                            }
                            if (_last_jumptable_addr == 2149385236u) {
                                goto L3;
                            }
                        } else {
                            if (_last_jumptable_addr == 2149385308u) {
                                goto L5;
                            }
                            if (_last_jumptable_addr == 2149385324u) {
                                goto L6;
                            }
                        }
                    } else if (_last_jumptable_addr <= 2149385956u) {
                        if (_last_jumptable_addr == 2149385668u) {
                            goto L12;
                        }
                        if (_last_jumptable_addr == 2149385956u) {
                            goto L14;
                        }
                    } else {
                        if (_last_jumptable_addr == 2149386072u) {
                            goto L15;
                        }
                        if (_last_jumptable_addr == 2149386424u) {
                            goto L16;
                        }
                        if (_last_jumptable_addr == 2149386872u) {
                            goto L17;
                        }
                    }
                } else if (_last_jumptable_addr <= 2149387992u) {
                    if (_last_jumptable_addr <= 2149387500u) {
                        if (_last_jumptable_addr == 2149387108u) {
                            goto L20;
                        }
                        if (_last_jumptable_addr == 2149387500u) {
                            goto L21;
                        }
                    } else {
                        if (_last_jumptable_addr == 2149387824u) {
                            goto L26;
                        }
                        if (_last_jumptable_addr == 2149387916u) {
                            goto L27;
                        }
                        if (_last_jumptable_addr == 2149387992u) {
                            goto L28;
                        }
                    }
                } else if (_last_jumptable_addr <= 2149388592u) {
                    if (_last_jumptable_addr == 2149388396u) {
                        goto L30;
                    }
                    if (_last_jumptable_addr == 2149388592u) {
                        goto L31;
                    }
                } else {
                    if (_last_jumptable_addr == 2149388804u) {
                        goto L33;
                    }
                    if (_last_jumptable_addr == 2149388844u) {
                        goto L34;
                    }
                    if (_last_jumptable_addr == 2149388916u) {
                        goto L35;
                    }
                }
                // An address not matched above goes to the dispatcher, and this method returns as
                // soon as that call does.
                Dispatcher.Call(cpu, mem, cpu.V0);
                return;
                // Step 0 sets up the entity. A0 points 2516 bytes past the fixed base 2149056512
                // before InitializeEntity runs.
                L1: ;
                cpu.A0 = 2149056512u;
                cpu.A0 = cpu.A0 + 2516u;
                cpu.RA = 2149385164u;
                InitializeEntity_lib(cpu, mem);
                cpu.V0 = mem.ReadU16(cpu.S0 + 48u);
                cpu.V1 = 16u;
                cpu.V0 = cpu.V0 & 1u;
                // With bit 0 of +48 set, the entity starts already moving: +20 = 1, X speed 320, Y
                // speed 160, step 2. Otherwise it starts in step 1. Both paths write 16 to +86.
                if (cpu.V0 == 0u) {
                    mem.WriteU16(cpu.S0 + 86u, (ushort)cpu.V1);
                } else {
                    mem.WriteU16(cpu.S0 + 86u, (ushort)cpu.V1);
                    cpu.V0 = 1u;
                    mem.WriteU16(cpu.S0 + 20u, (ushort)cpu.V0);
                    cpu.V0 = 320u;
                    mem.WriteU32(cpu.S0 + 8u, cpu.V0);
                    cpu.V0 = 160u;
                    mem.WriteU32(cpu.S0 + 12u, cpu.V0);
                    cpu.V0 = 2u;
                    goto L2;
                }
                cpu.V0 = 1u;
                L2: ;
                mem.WriteU16(cpu.S0 + 44u, (ushort)cpu.V0);
                // The countdown at +124 is tested again at L4. If it is nonzero, the step just
                // written is replaced by 3; at zero it stays.
                cpu.V0 = (uint)(short)mem.ReadU16(cpu.S0 + 124u);
                goto L4;
                // Step 1 animates from the data at base + 11788, turns the entity toward the
                // player and waits for it to come near.
                L3: ;
                cpu.A0 = 2149056512u;
                cpu.A0 = cpu.A0 + 11788u;
                cpu.A1 = cpu.S0;
                cpu.RA = 2149385252u;
                AnimateEntity_lib(cpu, mem);
                cpu.RA = 2149385260u;
                UpdateFacingDirection_lib(cpu, mem);
                cpu.RA = 2149385268u;
                GetDistanceToPlayerX_lib(cpu, mem);
                // The compare is signed, so a negative X distance also counts as near. A distance
                // of 96 or more ends the call without testing Y.
                cpu.V0 = (uint)((int)cpu.V0 < 96 ? 1 : 0);
                if (cpu.V0 == 0u) {
                    goto L13;
                }
                cpu.RA = 2149385288u;
                GetDistanceToPlayerY_lib(cpu, mem);
                // A Y distance under 64 (signed) leaves 1 in V0, and L4 turns that into step 3.
                cpu.V0 = (uint)((int)cpu.V0 < 64 ? 1 : 0);
                // L4 is shared with step 0. V0 here holds a yes/no value, and only a nonzero value
                // writes step 3; zero leaves the step as it was.
                L4: ;
                if (cpu.V0 == 0u) {
                    cpu.V0 = 3u;
                    goto L13;
                }
                cpu.V0 = 3u;
                mem.WriteU16(cpu.S0 + 44u, (ushort)cpu.V0);
                goto L13;
                // Step 2 clears +36 and applies the stored speeds through MoveEntity. The step
                // value is not changed, so it repeats on every call.
                L5: ;
                mem.WriteU16(cpu.S0 + 36u, (ushort)0);
                cpu.RA = 2149385316u;
                MoveEntity_lib(cpu, mem);
                goto L13;
                // Step 3 picks a move index from 0 to 4 in A0, which L9 turns into a speed pair
                // and a sound. A value of 1, 2 or 3 in the halfword at +68 forces index 2 without
                // a random draw. A value of 0, or anything from 4 up, goes to the random pick at
                // L8.
                L6: ;
                cpu.RA = 2149385332u;
                UpdateFacingDirection_lib(cpu, mem);
                cpu.V0 = mem.ReadU16(cpu.S0 + 68u);
                if (cpu.V0 == 0u) {
                    cpu.V0 = (uint)(cpu.V0 < 4u ? 1 : 0);
                    goto L8;
                }
                cpu.V0 = (uint)(cpu.V0 < 4u ? 1 : 0);
                if (cpu.V0 == 0u) {
                    goto L8;
                }
                // L7 is the shared exit that picks index 2. It is reached from the +68 test and
                // from both distance bands below.
                L7: ;
                Interrupts.Poll(cpu, mem);
                cpu.A0 = 2u;
                goto L9;
                L8: ;
                // Draws a random 0–7, then compares the X distance unsigned, so a negative
                // distance counts as far. Under 80: draws 0–1 give 3, 2 gives 2, 3 gives 1, 4–7
                // give 0. From 80 to 127: 0 gives 3, 1 gives 2, 2 gives 0, and 3–7 are settled by
                // the facing compare below. At 128 or more the index is 4.
                cpu.RA = 2149385372u;
                Random_lib(cpu, mem);
                cpu.S1 = cpu.V0 & 7u;
                cpu.RA = 2149385380u;
                GetDistanceToPlayerX_lib(cpu, mem);
                cpu.A1 = cpu.V0;
                cpu.V0 = (uint)(cpu.A1 < 80u ? 1 : 0);
                if (cpu.V0 == 0u) {
                    // V1 is set on both paths because the 80–127 band below compares the same
                    // masked draw.
                    cpu.V1 = cpu.S1 & 255u;
                } else {
                    cpu.V1 = cpu.S1 & 255u;
                    cpu.V0 = 2u;
                    if (cpu.V1 == cpu.V0) {
                        cpu.V0 = (uint)((int)cpu.V1 < 3 ? 1 : 0);
                        goto L7;
                    }
                    cpu.V0 = (uint)((int)cpu.V1 < 3 ? 1 : 0);
                    if (cpu.V0 != 0u) {
                        cpu.V0 = 3u;
                    } else {
                        cpu.V0 = 3u;
                        if (cpu.V1 == cpu.V0) {
                            cpu.A0 = 1u;
                            goto L9;
                        }
                        cpu.A0 = 1u;
                        cpu.A0 = 0u;
                        goto L9;
                    }
                    if ((int)cpu.V1 < 0) {
                        cpu.A0 = 0u;
                        goto L9;
                    }
                    cpu.A0 = 0u;
                    cpu.A0 = 3u;
                    goto L9;
                }
                cpu.V0 = (uint)(cpu.A1 < 128u ? 1 : 0);
                if (cpu.V0 == 0u) {
                    cpu.V0 = 1u;
                } else {
                    cpu.V0 = 1u;
                    if (cpu.V1 == cpu.V0) {
                        cpu.V0 = (uint)((int)cpu.V1 < 2 ? 1 : 0);
                        goto L7;
                    }
                    cpu.V0 = (uint)((int)cpu.V1 < 2 ? 1 : 0);
                    if (cpu.V0 != 0u) {
                        if (cpu.V1 == 0u) {
                            cpu.A0 = 3u;
                            goto L9;
                        }
                        cpu.A0 = 3u;
                    } else {
                        cpu.V0 = 2u;
                        if (cpu.V1 == cpu.V0) {
                            cpu.A0 = 0u;
                            goto L9;
                        }
                        cpu.A0 = 0u;
                    }
                    // For draws 3–7 in the middle band, A0 becomes 1 when +20 equals the global
                    // halfword at 2147942400 + 13292 (their XOR is below 1) and 0 otherwise.
                    cpu.V0 = mem.ReadU16(cpu.S0 + 20u);
                    cpu.V1 = 2147942400u;
                    cpu.V1 = mem.ReadU16(cpu.V1 + 13292u);
                    cpu.V0 = cpu.V0 ^ cpu.V1;
                    cpu.V0 = (uint)(cpu.V0 < 1u ? 1 : 0);
                    cpu.A0 = cpu.V0;
                    goto L9;
                }
                cpu.A0 = 4u;
                L9: ;
                // Speeds come from two word tables indexed by A0 × 4. X is read from base + 11748
                // and negated when +20 is nonzero; Y is read from base + 11768. Example: index 2
                // reads the words at base + 11756 and base + 11776.
                cpu.V0 = cpu.A0 << 2;
                cpu.V1 = mem.ReadU16(cpu.S0 + 20u);
                cpu.At = 2149056512u;
                cpu.At = cpu.At + cpu.V0;
                cpu.A1 = mem.ReadU32(cpu.At + 11748u);
                if (cpu.V1 == 0u) {
                    cpu.V0 = 0u - cpu.A1;
                } else {
                    cpu.V0 = 0u - cpu.A1;
                    mem.WriteU32(cpu.S0 + 8u, cpu.V0);
                    goto L10;
                }
                mem.WriteU32(cpu.S0 + 8u, cpu.A1);
                L10: ;
                // Sound by index: 1 plays 1728, 0 and 2 play 1729, and 3 or 4 play nothing and
                // jump to L11.
                cpu.V1 = cpu.A0 & 255u;
                cpu.V0 = cpu.V1 << 2;
                cpu.At = 2149056512u;
                cpu.At = cpu.At + cpu.V0;
                cpu.V0 = mem.ReadU32(cpu.At + 11768u);
                mem.WriteU32(cpu.S0 + 12u, cpu.V0);
                cpu.V0 = 1u;
                if (cpu.V1 == cpu.V0) {
                    cpu.A0 = 1728u;
                } else {
                    cpu.A0 = 1728u;
                    if (cpu.V1 == 0u) {
                        cpu.A0 = 1729u;
                    } else {
                        cpu.A0 = 1729u;
                        cpu.V0 = 2u;
                        if (cpu.V1 != cpu.V0) {
                            goto L11;
                        }
                    }
                }
                cpu.RA = 2149385648u;
                PlaySfxPositional_lib(cpu, mem);
                L11: ;
                // Moves from step 3 to step 4, so the next call runs the collision handler.
                cpu.V0 = mem.ReadU16(cpu.S0 + 44u);
                cpu.V0 = cpu.V0 + 1u;
                mem.WriteU16(cpu.S0 + 44u, (ushort)cpu.V0);
                goto L13;
                // Step 4 sets +86 from the signed Y speed at +12. Adding 16383 lets one unsigned
                // test cover −16383..16383, which gives 19; a larger positive speed gives 18 and a
                // larger negative one gives 20. Example: −20000 + 16383 wraps to a huge unsigned
                // value, fails the test, and being negative selects 20.
                L12: ;
                cpu.V1 = mem.ReadU32(cpu.S0 + 12u);
                cpu.V0 = cpu.V1 + 16383u;
                cpu.V0 = (uint)(cpu.V0 < 32767u ? 1 : 0);
                if (cpu.V0 != 0u) {
                    cpu.A0 = 19u;
                } else if ((int)cpu.V1 >= 0) {
                    cpu.A0 = 18u;
                } else {
                    cpu.A0 = 18u;
                    cpu.A0 = 20u;
                }
                mem.WriteU16(cpu.S0 + 86u, (ushort)cpu.A0);
                cpu.A0 = 2149056512u;
                cpu.A0 = cpu.A0 + 11800u;
                cpu.RA = 2149385732u;
                // Runs the collision pass with the data at base + 11800. Bit 0 of its result sends
                // the entity back to step 3 to choose again; otherwise it stays in step 4.
                UnkCollisionFunc3_lib(cpu, mem);
                cpu.V0 = cpu.V0 & 1u;
                if (cpu.V0 == 0u) {
                    cpu.V0 = 3u;
                } else {
                    cpu.V0 = 3u;
                    mem.WriteU16(cpu.S0 + 44u, (ushort)cpu.V0);
                }
                // The two field-collision checks run whether or not the step was reset, with mode
                // values 3 and 2 in A1.
                cpu.A0 = 2149056512u;
                cpu.A0 = cpu.A0 + 11816u;
                cpu.A1 = 3u;
                cpu.RA = 2149385764u;
                CheckFieldCollisionY_lib(cpu, mem);
                cpu.A0 = 2149056512u;
                cpu.A0 = cpu.A0 + 11828u;
                cpu.A1 = 2u;
                cpu.RA = 2149385780u;
                CheckFieldCollision_lib(cpu, mem);
            }
        }
        // Exit for the first group: restores RA, S1 and S0 from the slots written at the top and
        // frees the 40-byte frame.
        L13: ;
        cpu.RA = mem.ReadU32(cpu.SP + 32u);
        cpu.S1 = mem.ReadU32(cpu.SP + 28u);
        cpu.S0 = mem.ReadU32(cpu.SP + 24u);
        cpu.SP = cpu.SP + 40u;
        return;
        // Code from here on is reached only by goto, starting from the target matches above. It
        // treats S1 as the entity and leaves through L35. This setup block initialises from base +
        // 2528 and sets +36 to 120.
        L14: ;
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 2528u;
        cpu.RA = 2149385972u;
        InitializeEntity_lib(cpu, mem);
        cpu.V0 = 120u;
        mem.WriteU16(cpu.S1 + 36u, (ushort)cpu.V0);
        cpu.A0 = 2147942400u;
        cpu.A0 = cpu.A0 + 25304u;
        cpu.A1 = cpu.A0 + 24064u;
        cpu.RA = 2149385996u;
        // Asks for a free slot in a range 24064 bytes long. If one is granted, the new entity is
        // built from this one with id 78 and its +156 word points back at S1. A zero result skips
        // that, and setup continues either way.
        AllocEntity_lib(cpu, mem);
        cpu.S0 = cpu.V0;
        if (cpu.S0 == 0u) {
            cpu.A0 = 78u;
        } else {
            cpu.A0 = 78u;
            cpu.A1 = cpu.S1;
            cpu.A2 = cpu.S0;
            cpu.RA = 2149386020u;
            CreateEntityFromEntity_lib(cpu, mem);
            mem.WriteU32(cpu.S0 + 156u, cpu.S1);
        }
        // Clears +60, +132 and byte +129, and ORs 8192 into +52. +20 then gets the inverse of bit
        // 0 of the fixed routine's result, and +96 is zeroed.
        cpu.V0 = mem.ReadU32(cpu.S1 + 52u);
        mem.WriteU16(cpu.S1 + 60u, (ushort)0);
        mem.WriteU16(cpu.S1 + 132u, (ushort)0);
        mem.WriteU8(cpu.S1 + 129u, (byte)0);
        cpu.V0 = cpu.V0 | 8192u;
        mem.WriteU32(cpu.S1 + 52u, cpu.V0);
        cpu.RA = 2149386052u;
        Dispatcher.Call(cpu, mem, 2149329316u);
        cpu.V0 = cpu.V0 & 1u;
        cpu.V0 = cpu.V0 ^ 1u;
        mem.WriteU16(cpu.S1 + 20u, (ushort)cpu.V0);
        mem.WriteU32(cpu.S1 + 96u, 0u);
        goto L35;
        // Does nothing further until bit 0 of the collision result from base + 11888 is set.
        L15: ;
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 11888u;
        cpu.RA = 2149386088u;
        UnkCollisionFunc3_lib(cpu, mem);
        cpu.V0 = cpu.V0 & 1u;
        if (cpu.V0 == 0u) {
            cpu.A0 = 4u;
            goto L35;
        }
        cpu.A0 = 4u;
        // Advances the step before requesting a record. The function pointer read from 2147745792
        // − 14408 is called with A0 = 4 and A1 = 1, and its result is sign-extended from 16 bits.
        // A result of −1 destroys this entity through L32.
        cpu.V0 = mem.ReadU16(cpu.S1 + 44u);
        cpu.V0 = cpu.V0 + 1u;
        mem.WriteU16(cpu.S1 + 44u, (ushort)cpu.V0);
        cpu.V0 = 2147745792u;
        cpu.V0 = mem.ReadU32(cpu.V0 - 14408u);
        cpu.A1 = 1u;
        cpu.RA = 2149386136u;
        Dispatcher.Call(cpu, mem, cpu.V0);
        cpu.V0 = cpu.V0 << 16;
        cpu.A0 = (uint)((int)cpu.V0 >> 16);
        cpu.V0 = 4294967295u;
        if (cpu.A0 == cpu.V0) {
            cpu.V0 = cpu.A0 << 1;
            goto L32;
        }
        // Scales the index by 52 using shifts and adds: ((i·3)·4 + i)·4. Example: i = 3 gives 9,
        // 36, 39, then 156, so the record lives 156 bytes past the array base.
        cpu.V0 = cpu.A0 << 1;
        cpu.V0 = cpu.V0 + cpu.A0;
        cpu.V0 = cpu.V0 << 2;
        cpu.V0 = cpu.V0 + cpu.A0;
        cpu.V0 = cpu.V0 << 2;
        cpu.V1 = 2148007936u;
        cpu.V1 = cpu.V1 + 28652u;
        cpu.A2 = cpu.V0 + cpu.V1;
        cpu.V0 = mem.ReadU32(cpu.S1 + 52u);
        cpu.V1 = 8388608u;
        // The index goes to +100 and the record address to +124, and bit 0x800000 of +52 is set.
        // Later steps read +124 back and clear that bit after passing the index to the other guest
        // function pointer.
        mem.WriteU32(cpu.S1 + 100u, cpu.A0);
        mem.WriteU32(cpu.S1 + 124u, cpu.A2);
        cpu.V0 = cpu.V0 | cpu.V1;
        mem.WriteU32(cpu.S1 + 52u, cpu.V0);
        cpu.V0 = 20u;
        mem.WriteU16(cpu.A2 + 26u, (ushort)cpu.V0);
        cpu.V0 = 631u;
        mem.WriteU16(cpu.A2 + 14u, (ushort)cpu.V0);
        cpu.V0 = 128u;
        cpu.V1 = 160u;
        mem.WriteU8(cpu.A2 + 24u, (byte)cpu.V1);
        mem.WriteU8(cpu.A2 + 48u, (byte)cpu.V1);
        cpu.V1 = 168u;
        mem.WriteU8(cpu.A2 + 12u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 36u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 13u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 25u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 6u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 5u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 4u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 18u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 17u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 16u, (byte)cpu.V0);
        cpu.V0 = 66u;
        mem.WriteU8(cpu.A2 + 37u, (byte)cpu.V1);
        mem.WriteU8(cpu.A2 + 49u, (byte)cpu.V1);
        mem.WriteU8(cpu.A2 + 30u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 29u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 28u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 42u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 41u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 40u, (byte)cpu.V0);
        // +38 becomes the entity's +36 plus 2. +50 gets bits 1 and 2 ORed in, and its other bits
        // are kept.
        cpu.V0 = mem.ReadU16(cpu.S1 + 36u);
        cpu.V1 = mem.ReadU16(cpu.A2 + 50u);
        cpu.V0 = cpu.V0 + 2u;
        cpu.V1 = cpu.V1 | 6u;
        mem.WriteU16(cpu.A2 + 38u, (ushort)cpu.V0);
        mem.WriteU16(cpu.A2 + 50u, (ushort)cpu.V1);
        // All four X fields (+8, +20, +32, +44) start at the entity's +2 plus 1. The Y fields
        // +10/+22 start at +6 plus 20, and +34/+46 at +6 plus 22.
        cpu.V0 = mem.ReadU16(cpu.S1 + 2u);
        cpu.V0 = cpu.V0 + 1u;
        mem.WriteU16(cpu.A2 + 8u, (ushort)cpu.V0);
        mem.WriteU16(cpu.A2 + 44u, (ushort)cpu.V0);
        mem.WriteU16(cpu.A2 + 32u, (ushort)cpu.V0);
        mem.WriteU16(cpu.A2 + 20u, (ushort)cpu.V0);
        cpu.V0 = mem.ReadU16(cpu.S1 + 6u);
        cpu.V0 = cpu.V0 + 20u;
        mem.WriteU16(cpu.A2 + 10u, (ushort)cpu.V0);
        cpu.V0 = mem.ReadU16(cpu.S1 + 6u);
        cpu.V0 = cpu.V0 + 22u;
        mem.WriteU16(cpu.A2 + 34u, (ushort)cpu.V0);
        cpu.V0 = mem.ReadU16(cpu.A2 + 10u);
        cpu.V1 = mem.ReadU16(cpu.A2 + 34u);
        mem.WriteU16(cpu.A2 + 22u, (ushort)cpu.V0);
        mem.WriteU16(cpu.A2 + 46u, (ushort)cpu.V1);
        goto L35;
        // Returns at once whenever bit 0 of the global word at 2147745792 − 13928 is set.
        L16: ;
        cpu.V0 = 2147745792u;
        cpu.V0 = mem.ReadU32(cpu.V0 - 13928u);
        cpu.V0 = cpu.V0 & 1u;
        if (cpu.V0 != 0u) {
            cpu.V0 = 16u;
            goto L35;
        }
        cpu.V0 = 16u;
        // The byte at +128 is this step's counter. At exactly 16, the +8 field jumps by 8: down
        // when +20 is nonzero, up otherwise.
        cpu.V1 = mem.ReadU8(cpu.S1 + 128u);
        cpu.A2 = mem.ReadU32(cpu.S1 + 124u);
        if (cpu.V1 == cpu.V0) {
            cpu.V0 = mem.ReadU16(cpu.S1 + 20u);
            if (cpu.V0 != 0u) {
                cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
                cpu.V0 = cpu.V0 - 8u;
            } else {
                cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
                cpu.V0 = cpu.V0 + 8u;
            }
            mem.WriteU16(cpu.A2 + 8u, (ushort)cpu.V0);
        }
        // Below 16, +8 and +20 move one unit in opposite directions and are copied to +32 and +44.
        // From 16 on, +22 drops by one, and from 32 +10 drops too. From 54, +22 is raised back and
        // +10 drops once more, so +22 holds still while +10 falls by 2 per call.
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V0 = (uint)(cpu.V0 < 16u ? 1 : 0);
        if (cpu.V0 != 0u) {
            cpu.V0 = mem.ReadU16(cpu.S1 + 20u);
            if (cpu.V0 != 0u) {
                cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
                cpu.V1 = mem.ReadU16(cpu.A2 + 20u);
                cpu.V0 = cpu.V0 + 1u;
                cpu.V1 = cpu.V1 - 1u;
            } else {
                cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
                cpu.V1 = mem.ReadU16(cpu.A2 + 20u);
                cpu.V0 = cpu.V0 - 1u;
                cpu.V1 = cpu.V1 + 1u;
            }
            mem.WriteU16(cpu.A2 + 8u, (ushort)cpu.V0);
            mem.WriteU16(cpu.A2 + 20u, (ushort)cpu.V1);
            cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
            cpu.V1 = mem.ReadU16(cpu.A2 + 20u);
            mem.WriteU16(cpu.A2 + 32u, (ushort)cpu.V0);
            mem.WriteU16(cpu.A2 + 44u, (ushort)cpu.V1);
        } else {
            cpu.V0 = mem.ReadU16(cpu.A2 + 22u);
            cpu.V0 = cpu.V0 - 1u;
            mem.WriteU16(cpu.A2 + 22u, (ushort)cpu.V0);
            cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
            cpu.V0 = (uint)(cpu.V0 < 32u ? 1 : 0);
            if (cpu.V0 == 0u) {
                cpu.V0 = mem.ReadU16(cpu.A2 + 10u);
                cpu.V0 = cpu.V0 - 1u;
                mem.WriteU16(cpu.A2 + 10u, (ushort)cpu.V0);
            }
            cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
            cpu.V0 = (uint)(cpu.V0 < 54u ? 1 : 0);
            if (cpu.V0 == 0u) {
                cpu.V0 = mem.ReadU16(cpu.A2 + 22u);
                cpu.V1 = mem.ReadU16(cpu.A2 + 10u);
                cpu.V0 = cpu.V0 + 1u;
                cpu.V1 = cpu.V1 - 1u;
                mem.WriteU16(cpu.A2 + 22u, (ushort)cpu.V0);
                mem.WriteU16(cpu.A2 + 10u, (ushort)cpu.V1);
            }
        }
        // From 61 on, +8 creeps one unit per call, in the same direction as during the first 16
        // calls.
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V0 = (uint)(cpu.V0 < 61u ? 1 : 0);
        if (cpu.V0 == 0u) {
            cpu.V0 = mem.ReadU16(cpu.S1 + 20u);
            if (cpu.V0 != 0u) {
                cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
                cpu.V0 = cpu.V0 + 1u;
            } else {
                cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
                cpu.V0 = cpu.V0 - 1u;
            }
            mem.WriteU16(cpu.A2 + 8u, (ushort)cpu.V0);
        }
        // The counter is bumped first, then the six bytes at +28..+30 and +40..+42 become
        // counter·2 + 4. The byte store keeps only the low 8 bits. Example: counter 61 writes 126.
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V0 = cpu.V0 + 1u;
        mem.WriteU8(cpu.S1 + 128u, (byte)cpu.V0);
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V0 = cpu.V0 << 1;
        cpu.V0 = cpu.V0 + 4u;
        mem.WriteU8(cpu.A2 + 30u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 29u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 28u, (byte)cpu.V0);
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V0 = cpu.V0 << 1;
        cpu.V0 = cpu.V0 + 4u;
        mem.WriteU8(cpu.A2 + 42u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 41u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 40u, (byte)cpu.V0);
        // At 62 the counter is reset to 0, and L29 adds one to the step halfword read into V0.
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V0 = (uint)(cpu.V0 < 62u ? 1 : 0);
        if (cpu.V0 != 0u) {
            goto L35;
        }
        cpu.V0 = mem.ReadU16(cpu.S1 + 44u);
        mem.WriteU8(cpu.S1 + 128u, (byte)0);
        goto L29;
        L17: ;
        // Acts only when the global word is a multiple of 6. Multiplying by the combined constant
        // 2863311531, taking the high word and shifting right by 2 gives the quotient by 6, which
        // is multiplied back by 6 and compared. Example: 12 gives high word 8, quotient 2, back to
        // 12, so the step proceeds. 13 also gives 12, so it returns.
        cpu.V0 = 2863267840u;
        cpu.A0 = 2147745792u;
        cpu.A0 = mem.ReadU32(cpu.A0 - 13928u);
        cpu.V0 = cpu.V0 | 43691u;
        ulong __mult_result = (ulong)cpu.A0 * (ulong)cpu.V0;
        cpu.LO = (uint)__mult_result;
        cpu.HI = (uint)(__mult_result >> 32);
        cpu.V1 = cpu.HI;
        cpu.V1 = cpu.V1 >> 2;
        cpu.V0 = cpu.V1 << 1;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 1;
        if (cpu.A0 != cpu.V0) {
            cpu.V0 = 6u;
            goto L35;
        }
        cpu.V0 = 6u;
        // +46 is set to 6, and the record's +8 field moves one unit: up when +20 is nonzero, down
        // otherwise.
        cpu.A2 = mem.ReadU32(cpu.S1 + 124u);
        cpu.V1 = mem.ReadU16(cpu.S1 + 20u);
        if (cpu.V1 == 0u) {
            mem.WriteU16(cpu.S1 + 46u, (ushort)cpu.V0);
        } else {
            mem.WriteU16(cpu.S1 + 46u, (ushort)cpu.V0);
            cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
            cpu.V0 = cpu.V0 + 1u;
            goto L18;
        }
        cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
        cpu.V0 = cpu.V0 - 1u;
        L18: ;
        mem.WriteU16(cpu.A2 + 8u, (ushort)cpu.V0);
        // The counter byte is bumped on every qualifying call. Old values 0–3 stop here; the fifth
        // pass goes on.
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V1 = cpu.V0 + 1u;
        cpu.V0 = (uint)(cpu.V0 < 4u ? 1 : 0);
        if (cpu.V0 != 0u) {
            mem.WriteU8(cpu.S1 + 128u, (byte)cpu.V1);
            goto L35;
        }
        mem.WriteU8(cpu.S1 + 128u, (byte)cpu.V1);
        // Turns the record address back into its index. The offset from the array base is 52·i;
        // the low word of its product with the combined constant 3303820997 is 4·i, and the
        // arithmetic shift by 2 leaves i. Example: i = 3 gives offset 156, low word 12, index 3.
        cpu.V1 = 3303800832u;
        cpu.V1 = cpu.V1 | 20165u;
        cpu.A2 = mem.ReadU32(cpu.S1 + 124u);
        cpu.V0 = 2148007936u;
        cpu.V0 = cpu.V0 + 28652u;
        cpu.V0 = cpu.A2 - cpu.V0;
        long __mult_result_2 = (long)(int)cpu.V0 * (long)(int)cpu.V1;
        cpu.LO = (uint)__mult_result_2;
        cpu.HI = (uint)(__mult_result_2 >> 32);
        cpu.V0 = 2147745792u;
        // That index is passed in A0 to the function pointer read from 2147745792 − 14412.
        cpu.V0 = mem.ReadU32(cpu.V0 - 14412u);
        cpu.A0 = cpu.LO;
        cpu.A0 = (uint)((int)cpu.A0 >> 2);
        cpu.RA = 2149387040u;
        Dispatcher.Call(cpu, mem, cpu.V0);
        // Clears bit 0x800000 of +52 (mask 0xFF7FFFFF). X speed becomes 16384 when +20 is nonzero
        // and −16384 when it is zero. Then +86 is set to 1, the counter reset and the step set to
        // 6.
        cpu.A0 = 4286513152u;
        cpu.A0 = cpu.A0 | 65535u;
        cpu.V0 = mem.ReadU32(cpu.S1 + 52u);
        cpu.V1 = mem.ReadU16(cpu.S1 + 20u);
        cpu.V0 = cpu.V0 & cpu.A0;
        if (cpu.V1 == 0u) {
            mem.WriteU32(cpu.S1 + 52u, cpu.V0);
        } else {
            mem.WriteU32(cpu.S1 + 52u, cpu.V0);
            cpu.V0 = 16384u;
            goto L19;
        }
        cpu.V0 = 4294950912u;
        L19: ;
        mem.WriteU32(cpu.S1 + 8u, cpu.V0);
        cpu.V0 = 1u;
        mem.WriteU16(cpu.S1 + 86u, (ushort)cpu.V0);
        cpu.V0 = 6u;
        mem.WriteU8(cpu.S1 + 128u, (byte)0);
        mem.WriteU16(cpu.S1 + 44u, (ushort)cpu.V0);
        goto L35;
        // Has the same bit-0 gate and the same counter-driven field movement as the block at L16.
        // At 62, instead of resetting and advancing, it passes the record index on as in L17 and
        // sends the entity to step 6 through L24/L25.
        L20: ;
        cpu.V0 = 2147745792u;
        cpu.V0 = mem.ReadU32(cpu.V0 - 13928u);
        cpu.V0 = cpu.V0 & 1u;
        if (cpu.V0 != 0u) {
            goto L35;
        }
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.A2 = mem.ReadU32(cpu.S1 + 124u);
        cpu.V0 = (uint)(cpu.V0 < 16u ? 1 : 0);
        if (cpu.V0 != 0u) {
            cpu.V0 = mem.ReadU16(cpu.S1 + 20u);
            if (cpu.V0 != 0u) {
                cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
                cpu.V1 = mem.ReadU16(cpu.A2 + 20u);
                cpu.V0 = cpu.V0 + 1u;
                cpu.V1 = cpu.V1 - 1u;
            } else {
                cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
                cpu.V1 = mem.ReadU16(cpu.A2 + 20u);
                cpu.V0 = cpu.V0 - 1u;
                cpu.V1 = cpu.V1 + 1u;
            }
            mem.WriteU16(cpu.A2 + 8u, (ushort)cpu.V0);
            mem.WriteU16(cpu.A2 + 20u, (ushort)cpu.V1);
            cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
            cpu.V1 = mem.ReadU16(cpu.A2 + 20u);
            mem.WriteU16(cpu.A2 + 32u, (ushort)cpu.V0);
            mem.WriteU16(cpu.A2 + 44u, (ushort)cpu.V1);
        } else {
            cpu.V0 = mem.ReadU16(cpu.A2 + 22u);
            cpu.V0 = cpu.V0 - 1u;
            mem.WriteU16(cpu.A2 + 22u, (ushort)cpu.V0);
            cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
            cpu.V0 = (uint)(cpu.V0 < 32u ? 1 : 0);
            if (cpu.V0 == 0u) {
                cpu.V0 = mem.ReadU16(cpu.A2 + 10u);
                cpu.V0 = cpu.V0 - 1u;
                mem.WriteU16(cpu.A2 + 10u, (ushort)cpu.V0);
            }
            cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
            cpu.V0 = (uint)(cpu.V0 < 54u ? 1 : 0);
            if (cpu.V0 == 0u) {
                cpu.V0 = mem.ReadU16(cpu.A2 + 22u);
                cpu.V1 = mem.ReadU16(cpu.A2 + 10u);
                cpu.V0 = cpu.V0 + 1u;
                cpu.V1 = cpu.V1 - 1u;
                mem.WriteU16(cpu.A2 + 22u, (ushort)cpu.V0);
                mem.WriteU16(cpu.A2 + 10u, (ushort)cpu.V1);
            }
        }
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V0 = cpu.V0 + 1u;
        mem.WriteU8(cpu.S1 + 128u, (byte)cpu.V0);
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V0 = cpu.V0 << 1;
        cpu.V0 = cpu.V0 + 4u;
        mem.WriteU8(cpu.A2 + 30u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 29u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 28u, (byte)cpu.V0);
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V0 = cpu.V0 << 1;
        cpu.V0 = cpu.V0 + 4u;
        mem.WriteU8(cpu.A2 + 42u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 41u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 40u, (byte)cpu.V0);
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V0 = (uint)(cpu.V0 < 62u ? 1 : 0);
        if (cpu.V0 != 0u) {
            cpu.V1 = 3303800832u;
            goto L35;
        }
        cpu.V1 = 3303800832u;
        cpu.V1 = cpu.V1 | 20165u;
        cpu.A2 = mem.ReadU32(cpu.S1 + 124u);
        cpu.V0 = 2148007936u;
        cpu.V0 = cpu.V0 + 28652u;
        cpu.V0 = cpu.A2 - cpu.V0;
        long __mult_result_3 = (long)(int)cpu.V0 * (long)(int)cpu.V1;
        cpu.LO = (uint)__mult_result_3;
        cpu.HI = (uint)(__mult_result_3 >> 32);
        cpu.V0 = 2147745792u;
        cpu.V0 = mem.ReadU32(cpu.V0 - 14412u);
        cpu.A0 = cpu.LO;
        cpu.A0 = (uint)((int)cpu.A0 >> 2);
        cpu.RA = 2149387464u;
        Dispatcher.Call(cpu, mem, cpu.V0);
        cpu.A0 = 4286513152u;
        cpu.A0 = cpu.A0 | 65535u;
        cpu.V0 = mem.ReadU32(cpu.S1 + 52u);
        cpu.V1 = mem.ReadU16(cpu.S1 + 20u);
        cpu.V0 = cpu.V0 & cpu.A0;
        if (cpu.V1 == 0u) {
            mem.WriteU32(cpu.S1 + 52u, cpu.V0);
            goto L24;
        }
        mem.WriteU32(cpu.S1 + 52u, cpu.V0);
        cpu.V0 = 16384u;
        goto L25;
        // Same gate. Below 62, +8 and +20 move one unit apart per call: +8 up when +20 is nonzero
        // (via L22), down otherwise. From 62 the direction reverses, and +10 and +22 each drop by
        // one per call.
        L21: ;
        cpu.V0 = 2147745792u;
        cpu.V0 = mem.ReadU32(cpu.V0 - 13928u);
        cpu.V0 = cpu.V0 & 1u;
        if (cpu.V0 != 0u) {
            goto L35;
        }
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.A2 = mem.ReadU32(cpu.S1 + 124u);
        cpu.V0 = (uint)(cpu.V0 < 62u ? 1 : 0);
        if (cpu.V0 != 0u) {
            cpu.V0 = mem.ReadU16(cpu.S1 + 20u);
            if (cpu.V0 != 0u) {
                goto L22;
            }
            cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
            cpu.V1 = mem.ReadU16(cpu.A2 + 20u);
            cpu.V0 = cpu.V0 - 1u;
            cpu.V1 = cpu.V1 + 1u;
            goto L23;
        }
        cpu.V0 = mem.ReadU16(cpu.A2 + 22u);
        cpu.V1 = mem.ReadU16(cpu.A2 + 10u);
        cpu.V0 = cpu.V0 - 1u;
        cpu.V1 = cpu.V1 - 1u;
        mem.WriteU16(cpu.A2 + 22u, (ushort)cpu.V0);
        mem.WriteU16(cpu.A2 + 10u, (ushort)cpu.V1);
        cpu.V0 = mem.ReadU16(cpu.S1 + 20u);
        if (cpu.V0 != 0u) {
            cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
            cpu.V1 = mem.ReadU16(cpu.A2 + 20u);
            cpu.V0 = cpu.V0 - 1u;
            cpu.V1 = cpu.V1 + 1u;
            goto L23;
        }
        L22: ;
        cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
        cpu.V1 = mem.ReadU16(cpu.A2 + 20u);
        cpu.V0 = cpu.V0 + 1u;
        cpu.V1 = cpu.V1 - 1u;
        // L23 stores the new X pair and mirrors it into +32 and +44, so all four X fields stay
        // paired.
        L23: ;
        mem.WriteU16(cpu.A2 + 8u, (ushort)cpu.V0);
        mem.WriteU16(cpu.A2 + 20u, (ushort)cpu.V1);
        cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
        cpu.V1 = mem.ReadU16(cpu.A2 + 20u);
        mem.WriteU16(cpu.A2 + 32u, (ushort)cpu.V0);
        mem.WriteU16(cpu.A2 + 44u, (ushort)cpu.V1);
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V0 = cpu.V0 + 1u;
        mem.WriteU8(cpu.S1 + 128u, (byte)cpu.V0);
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        // At 107 the record index is passed on, the flag is cleared and the entity goes to step 6
        // with a ±16384 X speed, as in L17.
        cpu.V0 = (uint)(cpu.V0 < 107u ? 1 : 0);
        if (cpu.V0 != 0u) {
            cpu.V1 = 3303800832u;
            goto L35;
        }
        cpu.V1 = 3303800832u;
        cpu.V1 = cpu.V1 | 20165u;
        cpu.A2 = mem.ReadU32(cpu.S1 + 124u);
        cpu.V0 = 2148007936u;
        cpu.V0 = cpu.V0 + 28652u;
        cpu.V0 = cpu.A2 - cpu.V0;
        long __mult_result_4 = (long)(int)cpu.V0 * (long)(int)cpu.V1;
        cpu.LO = (uint)__mult_result_4;
        cpu.HI = (uint)(__mult_result_4 >> 32);
        cpu.V0 = 2147745792u;
        cpu.V0 = mem.ReadU32(cpu.V0 - 14412u);
        cpu.A0 = cpu.LO;
        cpu.A0 = (uint)((int)cpu.A0 >> 2);
        cpu.RA = 2149387760u;
        Dispatcher.Call(cpu, mem, cpu.V0);
        cpu.A0 = 4286513152u;
        cpu.A0 = cpu.A0 | 65535u;
        cpu.V0 = mem.ReadU32(cpu.S1 + 52u);
        cpu.V1 = mem.ReadU16(cpu.S1 + 20u);
        cpu.V0 = cpu.V0 & cpu.A0;
        if (cpu.V1 == 0u) {
            mem.WriteU32(cpu.S1 + 52u, cpu.V0);
        } else {
            mem.WriteU32(cpu.S1 + 52u, cpu.V0);
            cpu.V0 = 16384u;
            goto L25;
        }
        // L24/L25 are the shared tail: V0 carries −16384 or 16384 into the X speed at +8, followed
        // by +86 = 1 and step 6.
        L24: ;
        cpu.V0 = 4294950912u;
        L25: ;
        mem.WriteU32(cpu.S1 + 8u, cpu.V0);
        cpu.V0 = 1u;
        mem.WriteU16(cpu.S1 + 86u, (ushort)cpu.V0);
        cpu.V0 = 6u;
        mem.WriteU16(cpu.S1 + 44u, (ushort)cpu.V0);
        goto L35;
        // Animates from base + 11836, runs the collision helper with base + 11904 and keeps its
        // result in S0, then writes 3 to +60.
        L26: ;
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 11836u;
        cpu.A1 = cpu.S1;
        cpu.RA = 2149387840u;
        AnimateEntity_lib(cpu, mem);
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 11904u;
        cpu.RA = 2149387856u;
        UnkCollisionFunc2_lib(cpu, mem);
        cpu.V1 = 3u;
        mem.WriteU16(cpu.S1 + 60u, (ushort)cpu.V1);
        cpu.S0 = cpu.V0;
        cpu.RA = 2149387872u;
        // An X distance under 64 (signed) clears the halfwords at +80 and +82 and selects step 7.
        // Any of bits 5–7 (mask 224) in the saved collision result then overrides that with step
        // 8.
        GetDistanceToPlayerX_lib(cpu, mem);
        cpu.V0 = (uint)((int)cpu.V0 < 64 ? 1 : 0);
        if (cpu.V0 == 0u) {
            cpu.V0 = 7u;
        } else {
            cpu.V0 = 7u;
            mem.WriteU16(cpu.S1 + 80u, (ushort)0);
            mem.WriteU16(cpu.S1 + 82u, (ushort)0);
            mem.WriteU16(cpu.S1 + 44u, (ushort)cpu.V0);
        }
        cpu.V0 = cpu.S0 & 224u;
        if (cpu.V0 == 0u) {
            cpu.V0 = 8u;
            goto L35;
        }
        cpu.V0 = 8u;
        mem.WriteU16(cpu.S1 + 44u, (ushort)cpu.V0);
        goto L35;
        // Animates from base + 11852. A zero return sets byte +129 to 1, clears +80 and +82, and
        // returns to step 6.
        L27: ;
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 11852u;
        cpu.A1 = cpu.S1;
        cpu.RA = 2149387932u;
        AnimateEntity_lib(cpu, mem);
        if (cpu.V0 != 0u) {
            cpu.V0 = 1u;
        } else {
            cpu.V0 = 1u;
            mem.WriteU8(cpu.S1 + 129u, (byte)cpu.V0);
            cpu.V0 = 6u;
            mem.WriteU16(cpu.S1 + 80u, (ushort)0);
            mem.WriteU16(cpu.S1 + 82u, (ushort)0);
            mem.WriteU16(cpu.S1 + 44u, (ushort)cpu.V0);
        }
        // Sound 1932 plays when the 32-bit word covering +80 and +82 equals 3. Right after the
        // clear above it reads 0, so nothing plays on that call.
        cpu.V1 = mem.ReadU32(cpu.S1 + 80u);
        cpu.V0 = 3u;
        if (cpu.V1 != cpu.V0) {
            goto L35;
        }
        cpu.A0 = 1932u;
        cpu.RA = 2149387984u;
        PlaySfxPositional_lib(cpu, mem);
        goto L35;
        // Requests a record with A0 = 4 and A1 = 1, as in L15. A result of −1 destroys the entity
        // through L32.
        L28: ;
        cpu.A0 = 4u;
        cpu.V0 = 2147745792u;
        cpu.V0 = mem.ReadU32(cpu.V0 - 14408u);
        cpu.A1 = 1u;
        cpu.RA = 2149388016u;
        Dispatcher.Call(cpu, mem, cpu.V0);
        cpu.V0 = cpu.V0 << 16;
        cpu.A0 = (uint)((int)cpu.V0 >> 16);
        cpu.V0 = 4294967295u;
        if (cpu.A0 == cpu.V0) {
            cpu.V0 = cpu.A0 << 1;
            goto L32;
        }
        cpu.V0 = cpu.A0 << 1;
        cpu.V0 = cpu.V0 + cpu.A0;
        cpu.V0 = cpu.V0 << 2;
        cpu.V0 = cpu.V0 + cpu.A0;
        cpu.V0 = cpu.V0 << 2;
        cpu.V1 = 2148007936u;
        cpu.V1 = cpu.V1 + 28652u;
        cpu.A2 = cpu.V0 + cpu.V1;
        cpu.V0 = mem.ReadU32(cpu.S1 + 52u);
        cpu.V1 = 8388608u;
        mem.WriteU32(cpu.S1 + 100u, cpu.A0);
        mem.WriteU32(cpu.S1 + 124u, cpu.A2);
        cpu.V0 = cpu.V0 | cpu.V1;
        mem.WriteU32(cpu.S1 + 52u, cpu.V0);
        cpu.V0 = 20u;
        mem.WriteU16(cpu.A2 + 26u, (ushort)cpu.V0);
        cpu.V0 = 631u;
        mem.WriteU16(cpu.A2 + 14u, (ushort)cpu.V0);
        cpu.V0 = 128u;
        cpu.V1 = 160u;
        mem.WriteU8(cpu.A2 + 24u, (byte)cpu.V1);
        mem.WriteU8(cpu.A2 + 48u, (byte)cpu.V1);
        cpu.V1 = 168u;
        mem.WriteU8(cpu.A2 + 12u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 36u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 13u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 25u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 37u, (byte)cpu.V1);
        mem.WriteU8(cpu.A2 + 49u, (byte)cpu.V1);
        mem.WriteU8(cpu.A2 + 6u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 5u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 4u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 18u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 17u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 16u, (byte)cpu.V0);
        // Unlike L15, all six bytes at +28..+30 and +40..+42 start at 128 here.
        mem.WriteU8(cpu.A2 + 30u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 29u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 28u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 42u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 41u, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 40u, (byte)cpu.V0);
        cpu.V0 = mem.ReadU16(cpu.S1 + 36u);
        cpu.V1 = mem.ReadU16(cpu.A2 + 50u);
        cpu.V0 = cpu.V0 + 2u;
        cpu.V1 = cpu.V1 | 6u;
        mem.WriteU16(cpu.A2 + 38u, (ushort)cpu.V0);
        mem.WriteU16(cpu.A2 + 50u, (ushort)cpu.V1);
        // The two X fields are set 32 apart around the entity's +2: +8 at +2+17 and +20 at +2−15
        // when +20 is nonzero, swapped when it is zero. They are then mirrored into +32 and +44.
        cpu.V0 = mem.ReadU16(cpu.S1 + 20u);
        if (cpu.V0 != 0u) {
            cpu.V0 = mem.ReadU16(cpu.S1 + 2u);
            cpu.V0 = cpu.V0 + 17u;
            mem.WriteU16(cpu.A2 + 8u, (ushort)cpu.V0);
            cpu.V0 = mem.ReadU16(cpu.S1 + 2u);
            cpu.V0 = cpu.V0 - 15u;
        } else {
            cpu.V0 = mem.ReadU16(cpu.S1 + 2u);
            cpu.V0 = cpu.V0 - 15u;
            mem.WriteU16(cpu.A2 + 8u, (ushort)cpu.V0);
            cpu.V0 = mem.ReadU16(cpu.S1 + 2u);
            cpu.V0 = cpu.V0 + 17u;
        }
        mem.WriteU16(cpu.A2 + 20u, (ushort)cpu.V0);
        cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
        cpu.V1 = mem.ReadU16(cpu.A2 + 20u);
        mem.WriteU16(cpu.A2 + 32u, (ushort)cpu.V0);
        mem.WriteU16(cpu.A2 + 44u, (ushort)cpu.V1);
        // The Y fields run from the entity's +6 − 19 (+10, +22) to +6 + 21 (+34, +46).
        cpu.V0 = mem.ReadU16(cpu.S1 + 6u);
        cpu.V0 = cpu.V0 - 19u;
        mem.WriteU16(cpu.A2 + 10u, (ushort)cpu.V0);
        mem.WriteU16(cpu.A2 + 22u, (ushort)cpu.V0);
        cpu.V0 = mem.ReadU16(cpu.S1 + 6u);
        cpu.V0 = cpu.V0 + 21u;
        mem.WriteU16(cpu.A2 + 34u, (ushort)cpu.V0);
        mem.WriteU16(cpu.A2 + 46u, (ushort)cpu.V0);
        // Clears +86, the counter, +46 and +60, plays sound 1650 and advances the step through
        // L29.
        cpu.A0 = 1650u;
        mem.WriteU16(cpu.S1 + 86u, (ushort)0);
        mem.WriteU8(cpu.S1 + 128u, (byte)0);
        mem.WriteU16(cpu.S1 + 46u, (ushort)0);
        mem.WriteU16(cpu.S1 + 60u, (ushort)0);
        cpu.RA = 2149388376u;
        PlaySfxPositional_lib(cpu, mem);
        cpu.V0 = mem.ReadU16(cpu.S1 + 44u);
        // Shared increment: V0 must already hold the current step halfword from +44 when control
        // arrives here.
        L29: ;
        cpu.V0 = cpu.V0 + 1u;
        mem.WriteU16(cpu.S1 + 44u, (ushort)cpu.V0);
        goto L35;
        // Same bit-0 gate. For the first 16 calls only +8 moves by one (down when +20 is nonzero,
        // up otherwise); +20, +32 and +44 are read and written back unchanged. While the counter
        // is under 38, +10 and +22 each rise by one. When the counter reads 39 before its bump,
        // the entity is destroyed through L32.
        L30: ;
        cpu.V0 = 2147745792u;
        cpu.V0 = mem.ReadU32(cpu.V0 - 13928u);
        cpu.V0 = cpu.V0 & 1u;
        if (cpu.V0 != 0u) {
            goto L35;
        }
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.A2 = mem.ReadU32(cpu.S1 + 124u);
        cpu.V0 = (uint)(cpu.V0 < 16u ? 1 : 0);
        if (cpu.V0 != 0u) {
            cpu.V0 = mem.ReadU16(cpu.S1 + 20u);
            if (cpu.V0 != 0u) {
                cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
                cpu.V1 = mem.ReadU16(cpu.A2 + 20u);
                cpu.A0 = mem.ReadU16(cpu.A2 + 32u);
                cpu.A1 = mem.ReadU16(cpu.A2 + 44u);
                cpu.V0 = cpu.V0 - 1u;
            } else {
                cpu.V0 = mem.ReadU16(cpu.A2 + 8u);
                cpu.V1 = mem.ReadU16(cpu.A2 + 20u);
                cpu.A0 = mem.ReadU16(cpu.A2 + 32u);
                cpu.A1 = mem.ReadU16(cpu.A2 + 44u);
                cpu.V0 = cpu.V0 + 1u;
            }
            mem.WriteU16(cpu.A2 + 8u, (ushort)cpu.V0);
            mem.WriteU16(cpu.A2 + 20u, (ushort)cpu.V1);
            mem.WriteU16(cpu.A2 + 32u, (ushort)cpu.A0);
            mem.WriteU16(cpu.A2 + 44u, (ushort)cpu.A1);
        }
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V0 = (uint)(cpu.V0 < 38u ? 1 : 0);
        if (cpu.V0 != 0u) {
            cpu.V0 = mem.ReadU16(cpu.A2 + 22u);
            cpu.V1 = mem.ReadU16(cpu.A2 + 10u);
            cpu.V0 = cpu.V0 + 1u;
            cpu.V1 = cpu.V1 + 1u;
            mem.WriteU16(cpu.A2 + 22u, (ushort)cpu.V0);
            mem.WriteU16(cpu.A2 + 10u, (ushort)cpu.V1);
        }
        cpu.V0 = mem.ReadU8(cpu.S1 + 128u);
        cpu.V1 = cpu.V0 + 1u;
        cpu.V0 = (uint)(cpu.V0 < 39u ? 1 : 0);
        if (cpu.V0 != 0u) {
            mem.WriteU8(cpu.S1 + 128u, (byte)cpu.V1);
            goto L35;
        }
        mem.WriteU8(cpu.S1 + 128u, (byte)cpu.V1);
        goto L32;
        L31: ;
        // Spawns four children, then one more, and destroys itself. S3 counts attempts, not
        // successes, so exactly four slots are tried even when an allocation returns 0. S2 steps 8
        // bytes per attempt through word pairs at base + 11912 (X speed) and base + 11916 (Y
        // speed).
        cpu.S3 = 0u;
        cpu.S4 = 2148007936u;
        cpu.S4 = cpu.S4 - 10152u;
        cpu.S2 = 0u;
        while (true) {
            Interrupts.Poll(cpu, mem);
            cpu.A0 = cpu.S4;
            cpu.A1 = cpu.S4 + 6016u;
            cpu.RA = 2149388620u;
            AllocEntity_lib(cpu, mem);
            cpu.S0 = cpu.V0;
            if (cpu.S0 == 0u) {
                cpu.S3 = cpu.S3 + 1u;
            } else {
                cpu.S3 = cpu.S3 + 1u;
                cpu.A0 = 77u;
                cpu.A1 = cpu.S1;
                cpu.A2 = cpu.S0;
                cpu.RA = 2149388648u;
                // Each child is made with id 77 and gets 16 or 17 at +86 from one random bit. It
                // is also given step 11, the table speeds and bit 8192 on +52.
                MakeEntityFromId_lib(cpu, mem);
                cpu.RA = 2149388656u;
                Random_lib(cpu, mem);
                cpu.V0 = cpu.V0 & 1u;
                cpu.V0 = cpu.V0 + 16u;
                mem.WriteU16(cpu.S0 + 86u, (ushort)cpu.V0);
                cpu.V0 = 11u;
                mem.WriteU16(cpu.S0 + 44u, (ushort)cpu.V0);
                cpu.At = 2149056512u;
                cpu.At = cpu.At + cpu.S2;
                cpu.V0 = mem.ReadU32(cpu.At + 11912u);
                mem.WriteU32(cpu.S0 + 8u, cpu.V0);
                cpu.V0 = mem.ReadU32(cpu.S0 + 52u);
                cpu.At = 2149056512u;
                cpu.At = cpu.At + cpu.S2;
                cpu.V1 = mem.ReadU32(cpu.At + 11916u);
                cpu.V0 = cpu.V0 | 8192u;
                mem.WriteU32(cpu.S0 + 52u, cpu.V0);
                mem.WriteU32(cpu.S0 + 12u, cpu.V1);
            }
            // The loop ends when S3 reaches 4. Offsets 0, 8, 16 and 24 are used for the four
            // attempts.
            cpu.V0 = (uint)((int)cpu.S3 < 4 ? 1 : 0);
            if (cpu.V0 == 0u) {
                break;
            }
            cpu.S2 = cpu.S2 + 8u;
        }
        cpu.S2 = cpu.S2 + 8u;
        // A fifth slot is requested from the same range. If granted, it is built with id 2 and +48
        // = 2. Sound 1579 plays either way before this entity is destroyed.
        cpu.A0 = cpu.S4;
        cpu.A1 = cpu.A0 + 6016u;
        cpu.RA = 2149388748u;
        AllocEntity_lib(cpu, mem);
        cpu.S0 = cpu.V0;
        if (cpu.S0 == 0u) {
            cpu.A0 = 2u;
        } else {
            cpu.A0 = 2u;
            cpu.A1 = cpu.S1;
            cpu.A2 = cpu.S0;
            cpu.RA = 2149388772u;
            CreateEntityFromEntity_lib(cpu, mem);
            cpu.V0 = 2u;
            mem.WriteU16(cpu.S0 + 48u, (ushort)cpu.V0);
        }
        cpu.A0 = 1579u;
        cpu.RA = 2149388788u;
        PlaySfxPositional_lib(cpu, mem);
        // Destroys the entity in S1. It is reached from L31 by fall-through, from L30 when its
        // counter runs out, and from L15 and L28 when the record request returns −1.
        L32: ;
        cpu.A0 = cpu.S1;
        cpu.RA = 2149388796u;
        DestroyEntity_lib(cpu, mem);
        goto L35;
        // Moves the entity, ORs the top two bits into +52 and adds 16384 to the Y speed at +12, so
        // the Y speed grows by that amount on every call in this step.
        L33: ;
        cpu.RA = 2149388812u;
        MoveEntity_lib(cpu, mem);
        cpu.V0 = 3221225472u;
        cpu.V1 = mem.ReadU32(cpu.S1 + 52u);
        cpu.A0 = mem.ReadU32(cpu.S1 + 12u);
        cpu.V1 = cpu.V1 | cpu.V0;
        cpu.A0 = cpu.A0 + 16384u;
        mem.WriteU32(cpu.S1 + 52u, cpu.V1);
        mem.WriteU32(cpu.S1 + 12u, cpu.A0);
        goto L35;
        L34: ;
        // Detects the rising edge of bit 128 of the global halfword, with +48 as a latch: +86 goes
        // up by one only on the first call after the bit turns on. Example: two calls in a row
        // with the bit set add 1 once. A call with the bit clear resets +48 to 0, so the next set
        // bit counts again.
        cpu.V0 = 2148073472u;
        cpu.V0 = mem.ReadU16(cpu.V0 + 29840u);
        cpu.V0 = cpu.V0 & 128u;
        if (cpu.V0 != 0u) {
            cpu.V0 = mem.ReadU16(cpu.S1 + 48u);
            if (cpu.V0 == 0u) {
                cpu.V0 = mem.ReadU16(cpu.S1 + 86u);
                cpu.V1 = mem.ReadU16(cpu.S1 + 48u);
                cpu.V0 = cpu.V0 + 1u;
                cpu.V1 = cpu.V1 | 1u;
                mem.WriteU16(cpu.S1 + 86u, (ushort)cpu.V0);
                mem.WriteU16(cpu.S1 + 48u, (ushort)cpu.V1);
            }
        } else {
            mem.WriteU16(cpu.S1 + 48u, (ushort)0);
        }
        // Exit for the second group: restores RA from SP+36 and S4 down to S0 from SP+32 to SP+16,
        // then drops the 40-byte frame.
        L35: ;
        cpu.RA = mem.ReadU32(cpu.SP + 36u);
        cpu.S4 = mem.ReadU32(cpu.SP + 32u);
        cpu.S3 = mem.ReadU32(cpu.SP + 28u);
        cpu.S2 = mem.ReadU32(cpu.SP + 24u);
        cpu.S1 = mem.ReadU32(cpu.SP + 20u);
        cpu.S0 = mem.ReadU32(cpu.SP + 16u);
        cpu.SP = cpu.SP + 40u;
    }
}
