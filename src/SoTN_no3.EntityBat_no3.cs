/*
 * Runs update logic for entity records that live in emulated memory. EntityBat_no3 and
 * EntityZombie_no3 first test bit 256 of the word at offset 52 and branch to a spawn-and-destroy
 * path. Otherwise they use the 16-bit state at offset 44 to pick a code address from a five-entry
 * table in memory, and that address selects the case that runs. EntityZombieSpawner_no3 counts
 * down a timer and places child entities on alternating sides of itself. All three receive the
 * entity address in A0 of the shared CpuContext and reach memory only through PSMemory reads and
 * writes. Each saves S0, S1 and RA in a 32-byte stack frame that its exit path restores, and
 * func_801D66F0 and func_801D66F8 repeat that exit sequence on a frame that must already be on the
 * stack.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_no3 {
        /// <summary>
        /// Updates one entity whose address arrives in A0. When bit 256 at offset 52 is set, it
        /// calls CreateEntityFromEntity_no3 with 2 in A0 if a new entity address was obtained,
        /// plays sound 1692 and destroys itself. Otherwise the state table decides what runs.
        /// Results of called routines are read back from V0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static unsafe void EntityBat_no3(CpuContext ctx, IMemory memory) {
            // Compatibility GPRs
            ref uint at = ref ctx.At;
            // These ref locals alias the CpuContext registers, so each assignment below changes
            // the shared context that called routines read and write.
            ref var _v0 = ref ctx.V0;
            ref var _v1 = ref ctx.V1;
            ref var _a0 = ref ctx.A0;
            ref var _a1 = ref ctx.A1;
            ref var _a2 = ref ctx.A2;
            ref var _s0 = ref ctx.S0;
            ref var _s1 = ref ctx.S1;
            ref var _sp = ref ctx.SP;
            ref var _ra = ref ctx.RA;
    
            var mem = (PSMemory)memory;
            // Reserves a 32-byte frame and saves S1, RA and S0 at offsets 20, 24 and 16. The exit
            // at L_801D6948 reloads the same slots, and func_801D66F0 and func_801D66F8 assume
            // this layout too, so the offsets must stay in step.
            _sp = _sp - 32u;
            mem.WriteU32(_sp + 20u, _s1);
            // The entity address moves to S1 because A0 is overwritten as the first argument of
            // every later call.
            _s1 = _a0;
            mem.WriteU32(_sp + 24u, _ra);
            mem.WriteU32(_sp + 16u, _s0);
            _v0 = mem.ReadU32(_s1 + 52u);
            _v0 = unchecked(_v0 & 256u);
            if (_v0 != 0) {
                // A0 and A1 are two addresses 6016 bytes apart, passed to the routine at
                // 2149340372. Its V0 result is used as the new entity's address, and zero means no
                // entity was obtained.
                _a0 = 2148007936u;
                _a0 = unchecked(_a0 - 10152u);
                _a1 = unchecked(_a0 + 6016u);
                _ra = 2149409436u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149340372u);
                _s0 = _v0;
                // With V0 zero the child setup is skipped, but the sound and the self-destruction
                // below still run.
                if (_s0 == 0) {
                    _a0 = 2u;
                } else {
                    _a0 = 2u;
                    _a1 = _s1;
                    _a2 = _s0;
                    _ra = 2149409460u;
                    // Passes 2 in A0, this entity in A1 and the new entity in A2. The new entity's
                    // 16-bit field at offset 48 is then set to 1.
                    CreateEntityFromEntity_no3(ctx, memory);
                    _v0 = 1u;
                    mem.WriteU16(_s0 + 48u, (ushort)_v0);
                }
                // Both branches reach this point, so the sound plays and the entity is destroyed
                // whether or not a child was created.
                _a0 = 1692u;
                _ra = 2149409476u;
                PlaySfxPositional_no3(ctx, memory);
                _a0 = _s1;
                _ra = 2149409484u;
                DestroyEntity_no3(ctx, memory);
            } else {
                _v1 = mem.ReadU16(_s1 + 44u);
                // Only states 0 to 4 have table entries. A state of 5 or more jumps to the exit
                // and does nothing.
                _v0 = (_v1 < 5u) ? 1u : 0u;
                if (_v0 == 0) {
                    _v0 = unchecked(_v1 << 2);
                } else {
                    // Each table entry is 4 bytes, so the state is shifted left by 2. For example,
                    // state 3 reads its entry from 2149253120 + 12 + 30628.
                    _v0 = unchecked(_v1 << 2);
                    at = unchecked((0u + 2149253120u));
                    unchecked {
                        at = at + _v0;
                    }
                    _v0 = mem.ReadU32(at + 30628u);
                    // The entry read from memory is a code address, and it is matched against the
                    // handler addresses below. Every matched case ends at L_801D6948.
                    switch (_v0) {
                        case 2149409536u:
                        {
                            // After InitializeEntity_no3 runs with this data address in A0, the
                            // 16-bit field at offset 86 is set to 31.
                            _a0 = unchecked((0u + 2149056512u) + 2960u);
                            _ra = 2149409552u;
                            InitializeEntity_no3(ctx, memory);
                            _v0 = 31u;
                            mem.WriteU16(_s1 + 86u, (ushort)_v0);
                            goto L_801D6948;
                        }
                        case 2149409564u:
                        {
                            _ra = 2149409572u;
                            // S0 keeps the result of the routine at 2149338980 while
                            // GetDistanceToPlayerY_no3 puts its own result in V0. Both values are
                            // compared below as signed 16-bit numbers.
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149338980u);
                            _s0 = _v0;
                            _ra = 2149409580u;
                            GetDistanceToPlayerY_no3(ctx, memory);
                            // Shifting left and then arithmetically right by 16 sign-extends the
                            // low half. A low half of 65520 becomes -16, which passes the test
                            // against 96, while 112 fails it.
                            _s0 = unchecked(_s0 << 16);
                            _s0 = unchecked((uint)((int)_s0 >> 16));
                            _s0 = (unchecked((int)_s0 < 96)) ? 1u : 0u;
                            if (_s0 == 0) {
                                _v0 = unchecked(_v0 << 16);
                                goto L_801D6948;
                            }
                            _v0 = unchecked(_v0 << 16);
                            _v0 = unchecked((uint)((int)_v0 >> 16));
                            _v0 = (unchecked((int)_v0 < 96)) ? 1u : 0u;
                            // Both values must be below 96 before the next check runs. If either
                            // fails, offset 44 is unchanged and the same state runs on the next
                            // update.
                            if (_v0 == 0) {
                                goto L_801D6948;
                            }
                            _ra = 2149409624u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149339092u);
                            // If bit 1 of the result from 2149339092 is set, the state stays put.
                            // Otherwise offset 44 is incremented, which selects the next table
                            // entry.
                            _v0 = _v0 & 2u;
                            if (_v0 != 0) {
                                goto L_801D6948;
                            }
                            _v0 = mem.ReadU16(_s1 + 44u);
                            _v0 = unchecked(_v0 + 1u);
                            mem.WriteU16(_s1 + 44u, (ushort)_v0);
                            goto L_801D6948;
                        }
                        case 2149409648u:
                        {
                            // The routine at 2149338516 gets a data address in A0 and the entity
                            // in A1. A nonzero V0 leaves this state to repeat later, and only a
                            // zero result carries on.
                            _a0 = unchecked((0u + 2149056512u) + 15456u);
                            _a1 = _s1;
                            _ra = 2149409664u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149338516u);
                            if (_v0 != 0) {
                                goto L_801D6948;
                            }
                            _ra = 2149409680u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149339092u);
                            // Bit 0 of the result is inverted before it is stored at offset 20, so
                            // 1 becomes 0 and 0 becomes 1. The stored value then chooses the sign
                            // written to offset 8.
                            _v0 = unchecked(_v0 & 1u);
                            _v0 = unchecked(_v0 ^ 1u);
                            mem.WriteU16(_s1 + 20u, (ushort)_v0);
                            _v1 = mem.ReadU16(_s1 + 20u);
                            // Offset 12 gets 57344 on both paths. Offset 8 gets 16384 when offset
                            // 20 is nonzero, and 4294950912 (which is -16384 as a signed word)
                            // when it is zero.
                            _v0 = 57344u;
                            if (_v1 == 0) {
                                mem.WriteU32(_s1 + 12u, _v0);
                            } else {
                                mem.WriteU32(_s1 + 12u, _v0);
                                _v0 = 16384u;
                                goto L_801D6740;
                            }
                            _v0 = 4294950912u;
                        L_801D6740:
                            mem.WriteU32(_s1 + 8u, _v0);
                            _ra = 2149409728u;
                            Random_no3(ctx, memory);
                            // The random value is masked to 0..3 and tripled through (v << 1) + v,
                            // so offset 80 receives 0, 3, 6 or 9. Offset 82 is then cleared and
                            // the state advances.
                            _v0 = _v0 & 3u;
                            _v1 = unchecked(_v0 << 1);
                            _a0 = mem.ReadU16(_s1 + 44u);
                            _v1 = unchecked(_v1 + _v0);
                            mem.WriteU16(_s1 + 80u, (ushort)_v1);
                            mem.WriteU16(_s1 + 82u, (ushort)0u);
                            _a0 = unchecked(_a0 + 1u);
                            mem.WriteU16(_s1 + 44u, (ushort)_a0);
                            goto L_801D6948;
                        }
                        case 2149409764u:
                        {
                            _a0 = unchecked((0u + 2149056512u) + 15428u);
                            _a1 = _s1;
                            _ra = 2149409780u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149338516u);
                            _ra = 2149409788u;
                            // After the table call and MoveEntity_no3, the state advances only
                            // when the signed result of GetDistanceToPlayerY_no3 is below 32.
                            MoveEntity_no3(ctx, memory);
                            _ra = 2149409796u;
                            GetDistanceToPlayerY_no3(ctx, memory);
                            _v0 = (unchecked((int)_v0 < 32)) ? 1u : 0u;
                            if (_v0 == 0) {
                                goto L_801D6948;
                            }
                            // Offset 8 becomes 65536 when offset 20 is nonzero, and 4294901760
                            // (-65536 signed) otherwise. Offset 124 is seeded with 2048 for use by
                            // the next state.
                            _v0 = mem.ReadU16(_s1 + 20u);
                            if (_v0 != 0) {
                                _v0 = 65536u;
                            } else {
                                _v0 = 65536u;
                                _v0 = 4294901760u;
                            }
                            mem.WriteU32(_s1 + 8u, _v0);
                            _v0 = mem.ReadU16(_s1 + 44u);
                            _v1 = 2048u;
                            mem.WriteU32(_s1 + 124u, _v1);
                            _v0 = unchecked(_v0 + 1u);
                            mem.WriteU16(_s1 + 44u, (ushort)_v0);
                            goto L_801D6948;
                        }
                        case 2149409856u:
                        {
                            _a0 = unchecked((0u + 2149056512u) + 15428u);
                            _a1 = _s1;
                            _ra = 2149409872u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149338516u);
                            _ra = 2149409880u;
                            MoveEntity_no3(ctx, memory);
                            // Adds 65536 to offset 12 and compares the sum, unsigned, with 131072.
                            // The test is true only when the signed value lies outside
                            // -65536..65536: 70000 gives 135536, and -70000 wraps to a huge
                            // unsigned number. Either case negates the step at offset 124.
                            _v0 = mem.ReadU32(_s1 + 12u);
                            _v1 = 65536u;
                            unchecked {
                                _v0 = _v0 + _v1;
                            }
                            _v1 = 131072u;
                            _v1 = (_v1 < _v0) ? 1u : 0u;
                            if (_v1 != 0) {
                                _v0 = mem.ReadU32(_s1 + 124u);
                                unchecked {
                                    _v0 = (uint)(0u - _v0);
                                }
                                mem.WriteU32(_s1 + 124u, _v0);
                            }
                            // Offset 12 then moves by the step at offset 124. Starting from the
                            // seeded 2048, it keeps moving one way until the bound is crossed,
                            // then reverses.
                            _v0 = mem.ReadU32(_s1 + 12u);
                            _v1 = mem.ReadU32(_s1 + 124u);
                            unchecked {
                                _v0 = _v0 + _v1;
                            }
                            mem.WriteU32(_s1 + 12u, _v0);
                            goto L_801D6948;
                        }
                        case 2149410160u:
                        {
                            // Runs the same sequence as the matching case in EntityZombie_no3,
                            // acting on the address held in S0.
                            _a0 = unchecked((0u + 2149056512u) + 2984u);
                            _ra = 2149410176u;
                            InitializeEntity_no3(ctx, memory);
                            _v0 = 8u;
                            mem.WriteU8(_s0 + 70u, (byte)_v0);
                            _v0 = 16u;
                            mem.WriteU16(_s0 + 18u, (ushort)_v0);
                            _v0 = mem.ReadU16(_s0 + 36u);
                            mem.WriteU8(_s0 + 71u, (byte)0u);
                            _v1 = 2147745792u;
                            _v1 = mem.ReadU32(_v1 - 13928u);
                            unchecked {
                                _v0 = _v0 + 4u;
                            }
                            _v1 = _v1 & 1u;
                            if (_v1 == 0) {
                                mem.WriteU16(_s0 + 36u, (ushort)_v0);
                            } else {
                                mem.WriteU16(_s0 + 36u, (ushort)_v0);
                                _v0 = mem.ReadU16(_s0 + 22u);
                                unchecked {
                                    _v0 = _v0 + 1u;
                                }
                                mem.WriteU16(_s0 + 22u, (ushort)_v0);
                            }
                            _ra = 2149410248u;
                            Random_no3(ctx, memory);
                            _v0 = _v0 & 1u;
                            if (_v0 != 0) {
                                _v0 = mem.ReadU16(_s0 + 22u);
                                unchecked {
                                    _v0 = _v0 + 1u;
                                }
                                mem.WriteU16(_s0 + 22u, (ushort)_v0);
                            }
                            mem.WriteU16(_s0 + 86u, (ushort)0u);
                            goto L_801D6948;
                        }
                        case 2149410284u:
                        {
                            _a0 = unchecked((0u + 2149056512u) + 15532u);
                            _ra = 2149410300u;
                            // Same gated turn as the matching case in EntityZombie_no3, using S0
                            // as the entity.
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149339252u);
                            _v0 = _v0 & 1u;
                            if (_v0 == 0) {
                                goto L_801D6948;
                            }
                            _ra = 2149410320u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149339092u);
                            _v0 = _v0 & 1u;
                            _v1 = mem.ReadU16(_s0 + 44u);
                            _v0 = _v0 ^ 1u;
                            mem.WriteU16(_s0 + 20u, (ushort)_v0);
                            _v1 = unchecked(_v1 + 1u);
                            mem.WriteU16(_s0 + 44u, (ushort)_v1);
                            goto L_801D6948;
                        }
                        case 2149410348u:
                        {
                            _a0 = unchecked((0u + 2149056512u) + 15492u);
                            _a1 = _s0;
                            _ra = 2149410364u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149338516u);
                            // A zero result calls SetStep_no3 with 3. Separately, offsets 18 and
                            // 71 change by 2 only while the signed field at offset 82 is zero.
                            if (_v0 == 0) {
                                _a0 = 3u;
                                _ra = 2149410380u;
                                SetStep_no3(ctx, memory);
                            }
                            _v0 = (uint)(short)mem.ReadU16(_s0 + 82u);
                            if (_v0 != 0) {
                                goto L_801D6948;
                            }
                            _v0 = mem.ReadU16(_s0 + 18u);
                            _v1 = mem.ReadU8(_s0 + 71u);
                            unchecked {
                                _v0 = _v0 - 2u;
                                _v1 = _v1 + 2u;
                            }
                            mem.WriteU16(_s0 + 18u, (ushort)_v0);
                            mem.WriteU8(_s0 + 71u, (byte)_v1);
                            goto L_801D6948;
                        }
                        case 2149410424u:
                        {
                            _a0 = unchecked((0u + 2149056512u) + 15484u);
                            _a1 = _s0;
                            _ra = 2149410440u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149338516u);
                            _a0 = unchecked((0u + 2149056512u) + 15548u);
                            _ra = 2149410456u;
                            // Same collision step as in EntityZombie_no3: offset 8 takes a signed
                            // 32768 based on offset 20, and bits 64 or 128 of the result clear
                            // offset 60 and set step 4.
                            UnkCollisionFunc2_no3(ctx, memory);
                            _v1 = mem.ReadU16(_s0 + 20u);
                            if (_v1 == 0) {
                                _a0 = _v0;
                            } else {
                                _a0 = _v0;
                                _v0 = 32768u;
                                goto L_801D6778;
                            }
                            _v0 = 4294934528u;
                        L_801D6778:
                            mem.WriteU32(_s0 + 8u, _v0);
                            _v0 = _a0 & 192u;
                            if (_v0 == 0) {
                                goto L_801D6948;
                            }
                            mem.WriteU16(_s0 + 60u, (ushort)0u);
                            _a0 = 4u;
                            _ra = 2149410512u;
                            SetStep_no3(ctx, memory);
                            goto L_801D6948;
                        }
                        case 2149410520u:
                        {
                            _a0 = unchecked((0u + 2149056512u) + 15512u);
                            _a1 = _s0;
                            _ra = 2149410536u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149338516u);
                            // A zero result from the table call destroys the entity addressed by
                            // S0.
                            if (_v0 == 0) {
                                _a0 = _s0;
                                _ra = 2149410552u;
                                DestroyEntity_no3(ctx, memory);
                            }
                            goto L_801D6948;
                        }
                        default:
                        {
                            // A table entry that matches no case is called by address through the
                            // dispatcher, and the method returns as soon as that call comes back.
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, _v0);
                            return;
                        }
                    }
                }
            }
        // Shared exit: reloads RA, S1 and S0 from the frame and releases its 32 bytes.
        L_801D6948:
            _ra = mem.ReadU32(_sp + 24u);
            _s1 = mem.ReadU32(_sp + 20u);
            _s0 = mem.ReadU32(_sp + 16u);
            _sp = unchecked(_sp + 32);
            return;
        }

        /// <summary>
        /// Updates one entity whose address arrives in A0 and is kept in S0. While bit 256 at
        /// offset 52 is set and the state at offset 44 is below 4, it plays sound 1630, clears
        /// offset 60 and tries to create a child with 98 in A0, then destroys itself. Otherwise it
        /// runs the five-entry state table read at offset 30648, which sits 20 bytes after the
        /// table EntityBat_no3 reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static unsafe void EntityZombie_no3(CpuContext ctx, IMemory memory) {
            // Compatibility GPRs
            ref uint at = ref ctx.At;
            ref var _v0 = ref ctx.V0;
            ref var _v1 = ref ctx.V1;
            ref var _a0 = ref ctx.A0;
            ref var _a1 = ref ctx.A1;
            ref var _a2 = ref ctx.A2;
            ref var _s0 = ref ctx.S0;
            ref var _s1 = ref ctx.S1;
            ref var _sp = ref ctx.SP;
            ref var _ra = ref ctx.RA;
    
            var mem = (PSMemory)memory;
            _sp = _sp - 32u;
            // Same 32-byte frame layout as EntityBat_no3, but here the entity address is held in
            // S0 instead of S1.
            mem.WriteU32(_sp + 16u, _s0);
            _s0 = _a0;
            mem.WriteU32(_sp + 24u, _ra);
            mem.WriteU32(_sp + 20u, _s1);
            _v0 = mem.ReadU32(_s0 + 52u);
            _v0 = unchecked(_v0 & 256u);
            if (_v0 != 0) {
                _v0 = mem.ReadU16(_s0 + 44u);
                _v0 = (_v0 < 4u) ? 1u : 0u;
                // If the bit is set but the state is 4 or higher, control falls through to the
                // state table instead of the spawn path.
                if (_v0 != 0) {
                    _a0 = 1630u;
                    _ra = 2149410036u;
                    PlaySfxPositional_no3(ctx, memory);
                    mem.WriteU16(_s0 + 60u, (ushort)0u);
                    _a0 = 2148007936u;
                    _a0 = unchecked(_a0 - 10152u);
                    // Two addresses 6016 bytes apart go to the routine at 2149340372. A nonzero V0
                    // is taken as the child entity's address.
                    _a1 = unchecked(_a0 + 6016u);
                    _ra = 2149410056u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149340372u);
                    _s1 = _v0;
                    // With V0 zero the child setup is skipped, but the jump to L_801D6B80 still
                    // destroys this entity.
                    if (_s1 == 0) {
                        _a0 = 98u;
                    } else {
                        _a0 = 98u;
                        _a1 = _s0;
                        _a2 = _s1;
                        _ra = 2149410080u;
                        CreateEntityFromEntity_no3(ctx, memory);
                        // The child's offset 36 becomes this entity's offset 36 plus 1, and 12 is
                        // added to the child's own offset 6. Both are read after
                        // CreateEntityFromEntity_no3 returns.
                        _v0 = mem.ReadU16(_s0 + 36u);
                        _v1 = 3u;
                        // The child's 16-bit field at offset 48 is set to 3.
                        mem.WriteU16(_s1 + 48u, (ushort)_v1);
                        _v1 = mem.ReadU16(_s1 + 6u);
                        unchecked {
                            _v0 = _v0 + 1u;
                            _v1 = _v1 + 12u;
                        }
                        mem.WriteU16(_s1 + 36u, (ushort)_v0);
                        mem.WriteU16(_s1 + 6u, (ushort)_v1);
                    }
                    goto L_801D6B80;
                }
            }
            _v1 = mem.ReadU16(_s0 + 44u);
            // States of 5 or more skip the table and go straight to the exit.
            _v0 = (_v1 < 5u) ? 1u : 0u;
            if (_v0 == 0) {
                _v0 = unchecked(_v1 << 2);
                goto L_801D6B90;
            }
            _v0 = unchecked(_v1 << 2);
            // The entry is read from 2149253120 + 30648 + state × 4; state 2, for example, reads
            // at offset 30656.
            at = unchecked((0u + 2149253120u));
            unchecked {
                at = at + _v0;
            }
            _v0 = mem.ReadU32(at + 30648u);
            switch (_v0) {
                case 2149410160u:
                {
                    _a0 = unchecked((0u + 2149056512u) + 2984u);
                    _ra = 2149410176u;
                    // After InitializeEntity_no3, offset 70 is set to 8, offset 18 to 16 and
                    // offset 71 to 0, and offset 36 is raised by 4.
                    InitializeEntity_no3(ctx, memory);
                    _v0 = 8u;
                    mem.WriteU8(_s0 + 70u, (byte)_v0);
                    _v0 = 16u;
                    mem.WriteU16(_s0 + 18u, (ushort)_v0);
                    _v0 = mem.ReadU16(_s0 + 36u);
                    mem.WriteU8(_s0 + 71u, (byte)0u);
                    _v1 = 2147745792u;
                    // If bit 0 of the global word at 2147745792 - 13928 is set, offset 22 gains 1,
                    // and a random bit can add another 1. Offset 22 therefore rises by 0, 1 or 2,
                    // and offset 86 is then cleared.
                    _v1 = mem.ReadU32(_v1 - 13928u);
                    unchecked {
                        _v0 = _v0 + 4u;
                    }
                    _v1 = _v1 & 1u;
                    if (_v1 == 0) {
                        mem.WriteU16(_s0 + 36u, (ushort)_v0);
                    } else {
                        mem.WriteU16(_s0 + 36u, (ushort)_v0);
                        _v0 = mem.ReadU16(_s0 + 22u);
                        unchecked {
                            _v0 = _v0 + 1u;
                        }
                        mem.WriteU16(_s0 + 22u, (ushort)_v0);
                    }
                    _ra = 2149410248u;
                    Random_no3(ctx, memory);
                    _v0 = _v0 & 1u;
                    if (_v0 != 0) {
                        _v0 = mem.ReadU16(_s0 + 22u);
                        unchecked {
                            _v0 = _v0 + 1u;
                        }
                        mem.WriteU16(_s0 + 22u, (ushort)_v0);
                    }
                    mem.WriteU16(_s0 + 86u, (ushort)0u);
                    goto L_801D6B90;
                }
                case 2149410284u:
                {
                    _a0 = unchecked((0u + 2149056512u) + 15532u);
                    _ra = 2149410300u;
                    // The state advances only when bit 0 of the result from 2149339252 is set.
                    // When it does, offset 20 gets the inverted bit 0 of the call at 2149339092
                    // and offset 44 is incremented.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149339252u);
                    _v0 = _v0 & 1u;
                    if (_v0 == 0) {
                        goto L_801D6B90;
                    }
                    _ra = 2149410320u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149339092u);
                    _v0 = _v0 & 1u;
                    _v1 = mem.ReadU16(_s0 + 44u);
                    _v0 = _v0 ^ 1u;
                    mem.WriteU16(_s0 + 20u, (ushort)_v0);
                    _v1 = unchecked(_v1 + 1u);
                    mem.WriteU16(_s0 + 44u, (ushort)_v1);
                    goto L_801D6B90;
                }
                case 2149410348u:
                {
                    _a0 = unchecked((0u + 2149056512u) + 15492u);
                    _a1 = _s0;
                    _ra = 2149410364u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149338516u);
                    // A zero result from the table call calls SetStep_no3 with 3.
                    if (_v0 == 0) {
                        _a0 = 3u;
                        _ra = 2149410380u;
                        SetStep_no3(ctx, memory);
                    }
                    // While the signed field at offset 82 is zero, each pass subtracts 2 from
                    // offset 18 and adds 2 to the byte at offset 71.
                    _v0 = (uint)(short)mem.ReadU16(_s0 + 82u);
                    if (_v0 != 0) {
                        goto L_801D6B90;
                    }
                    _v0 = mem.ReadU16(_s0 + 18u);
                    _v1 = mem.ReadU8(_s0 + 71u);
                    unchecked {
                        _v0 = _v0 - 2u;
                        _v1 = _v1 + 2u;
                    }
                    mem.WriteU16(_s0 + 18u, (ushort)_v0);
                    mem.WriteU8(_s0 + 71u, (byte)_v1);
                    goto L_801D6B90;
                }
                case 2149410424u:
                {
                    _a0 = unchecked((0u + 2149056512u) + 15484u);
                    _a1 = _s0;
                    _ra = 2149410440u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149338516u);
                    _a0 = unchecked((0u + 2149056512u) + 15548u);
                    _ra = 2149410456u;
                    // The result of UnkCollisionFunc2_no3 is held in A0 because V0 is reused for
                    // the value written to offset 8.
                    UnkCollisionFunc2_no3(ctx, memory);
                    _v1 = mem.ReadU16(_s0 + 20u);
                    if (_v1 == 0) {
                        _a0 = _v0;
                    } else {
                        _a0 = _v0;
                        // Offset 8 gets 32768 when offset 20 is nonzero, and 4294934528 (-32768
                        // signed) otherwise.
                        _v0 = 32768u;
                        goto L_801D6B10;
                    }
                    _v0 = 4294934528u;
                L_801D6B10:
                    mem.WriteU32(_s0 + 8u, _v0);
                    // 192 covers bits 64 and 128. If either bit is set in the saved result, offset
                    // 60 is cleared and SetStep_no3 is called with 4.
                    _v0 = _a0 & 192u;
                    if (_v0 == 0) {
                        goto L_801D6B90;
                    }
                    mem.WriteU16(_s0 + 60u, (ushort)0u);
                    _a0 = 4u;
                    _ra = 2149410512u;
                    SetStep_no3(ctx, memory);
                    goto L_801D6B90;
                }
                case 2149410520u:
                {
                    _a0 = unchecked((0u + 2149056512u) + 15512u);
                    _a1 = _s0;
                    _ra = 2149410536u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149338516u);
                    // A nonzero result keeps the state. A zero result falls to L_801D6B80, the
                    // same destroy path the spawn branch uses.
                    if (_v0 != 0) {
                        goto L_801D6B90;
                    }
                    goto L_801D6B80;
                }
                default:
                {
                    // An unmatched table entry is called by address, and the method returns when
                    // that call comes back.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, _v0);
                    return;
                }
            }
        // Both the hit branch and the last state reach this point with the entity in S0, and it is
        // destroyed before the exit.
        L_801D6B80:
            _a0 = _s0;
            _ra = 2149410552u;
            DestroyEntity_no3(ctx, memory);
        L_801D6B90:
            _ra = mem.ReadU32(_sp + 24u);
            _s1 = mem.ReadU32(_sp + 20u);
            _s0 = mem.ReadU32(_sp + 16u);
            _sp = unchecked(_sp + 32);
            return;
        }

        /// <summary>
        /// Destroys the entity held in S0, then runs the shared exit, reloading RA, S1 and S0 from
        /// offsets 24, 20 and 16 and releasing 32 bytes. It builds no frame of its own, so SP must
        /// already point at a frame laid out by a prologue like EntityZombie_no3's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static unsafe void func_801D66F0(CpuContext ctx, IMemory memory) {
            // Compatibility GPRs
            ref var _a0 = ref ctx.A0;
            ref var _s0 = ref ctx.S0;
            ref var _s1 = ref ctx.S1;
            ref var _sp = ref ctx.SP;
            ref var _ra = ref ctx.RA;
    
            var mem = (PSMemory)memory;
            _a0 = _s0;
            _ra = 2149410552u;
            DestroyEntity_no3(ctx, memory);
            _ra = mem.ReadU32(_sp + 24u);
            _s1 = mem.ReadU32(_sp + 20u);
            _s0 = mem.ReadU32(_sp + 16u);
            _sp = unchecked(_sp + 32);
        }

        /// <summary>
        /// Runs only the shared exit sequence. SP must already point at a 32-byte frame holding S0,
        /// S1 and RA at offsets 16, 20 and 24, because the frame is released whatever is there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static unsafe void func_801D66F8(CpuContext ctx, IMemory memory) {
            // Compatibility GPRs
            ref var _s0 = ref ctx.S0;
            ref var _s1 = ref ctx.S1;
            ref var _sp = ref ctx.SP;
            ref var _ra = ref ctx.RA;
    
            var mem = (PSMemory)memory;
            _ra = mem.ReadU32(_sp + 24u);
            _s1 = mem.ReadU32(_sp + 20u);
            _s0 = mem.ReadU32(_sp + 16u);
            _sp = unchecked(_sp + 32);
        }

        /// <summary>
        /// Handles a spawner entity whose address arrives in A0 and is kept in S1. It counts down a
        /// 16-bit timer at offset 128, and while a global byte is nonzero, a timer reaching zero
        /// creates a child with 76 in A0. The child is placed 96 to 159 units to one side, on
        /// alternating sides, and the timer is then re-armed with a random delay.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static unsafe void EntityZombieSpawner_no3(CpuContext ctx, IMemory memory) {
            // Compatibility GPRs
            ref var _v0 = ref ctx.V0;
            ref var _v1 = ref ctx.V1;
            ref var _a0 = ref ctx.A0;
            ref var _a1 = ref ctx.A1;
            ref var _a2 = ref ctx.A2;
            ref var _s0 = ref ctx.S0;
            ref var _s1 = ref ctx.S1;
            ref var _sp = ref ctx.SP;
            ref var _ra = ref ctx.RA;
    
            var mem = (PSMemory)memory;
            _sp = _sp - 32u;
            mem.WriteU32(_sp + 20u, _s1);
            // The spawner address is kept in S1 because A0 is replaced by the argument of each
            // call.
            _s1 = _a0;
            mem.WriteU32(_sp + 24u, _ra);
            mem.WriteU32(_sp + 16u, _s0);
            _v0 = mem.ReadU16(_s1 + 44u);
            // Setup runs when offset 44 is zero. The timer is set to 1 so that the first enabled
            // update spawns, and the word at offset 52 keeps only its bit 8192.
            if (_v0 == 0) {
                _a0 = unchecked((0u + 2149056512u) + 2768u);
                _ra = 2149410628u;
                InitializeEntity_no3(ctx, memory);
                _v0 = mem.ReadU32(_s1 + 52u);
                _v1 = 1u;
                mem.WriteU16(_s1 + 128u, (ushort)_v1);
                _v0 = _v0 & 8192u;
                mem.WriteU32(_s1 + 52u, _v0);
            }
            _v0 = 2147745792u;
            // While the global byte at 2147745792 - 16861 is zero, nothing below runs and the
            // timer stays frozen.
            _v0 = mem.ReadU8(_v0 - 16861u);
            if (_v0 == 0) {
                _v1 = 128u;
            } else {
                _v1 = 128u;
                _v0 = mem.ReadU16(_s1 + 128u);
                // Each enabled update writes 128 to the spawner's own offset 2 before the timer is
                // decremented.
                mem.WriteU16(_s1 + 2u, (ushort)_v1);
                _v0 = unchecked(_v0 - 1u);
                mem.WriteU16(_s1 + 128u, (ushort)_v0);
                // Only the low 16 bits are tested. A timer of 1 becomes 0 and spawns, while a
                // timer already at 0 wraps to 65535 and waits that long.
                _v0 = unchecked(_v0 << 16);
                if (_v0 == 0) {
                    // Two addresses 1504 bytes apart go to the routine at 2149340372, and a
                    // nonzero V0 becomes the child.
                    _a0 = 2148007936u;
                    _a0 = unchecked(_a0 - 22184u);
                    _a1 = unchecked(_a0 + 1504u);
                    _ra = 2149410712u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149340372u);
                    _s0 = _v0;
                    if (_s0 == 0) {
                        _a0 = 76u;
                    } else {
                        _a0 = 76u;
                        _a1 = _s1;
                        _a2 = _s0;
                        _ra = 2149410736u;
                        CreateEntityFromEntity_no3(ctx, memory);
                        _ra = 2149410744u;
                        Random_no3(ctx, memory);
                        // The random value is masked to 0..63 and 96 is added, giving 96..159.
                        // When offset 136 is nonzero the amount is added to the child's offset 2,
                        // and when it is zero it is subtracted; for example, random 10 with offset
                        // 136 zero moves a child at 300 to 194.
                        _v0 = _v0 & 63u;
                        _v1 = mem.ReadU32(_s1 + 136u);
                        if (_v1 == 0) {
                            _a0 = unchecked(_v0 + 96u);
                        } else {
                            _a0 = unchecked(_v0 + 96u);
                            _v0 = mem.ReadU16(_s0 + 2u);
                            unchecked {
                                _v0 = _v0 + _a0;
                            }
                            goto L_StoreX;
                        }
                        _v0 = mem.ReadU16(_s0 + 2u);
                        unchecked {
                            _v0 = _v0 - _a0;
                        }
                    L_StoreX:
                        mem.WriteU16(_s0 + 2u, (ushort)_v0);
                        // The child's offset 6 is lowered by 48.
                        _v0 = mem.ReadU16(_s0 + 6u);
                        unchecked {
                            _v0 = _v0 - 48u;
                        }
                        mem.WriteU16(_s0 + 6u, (ushort)_v0);
                        _v0 = mem.ReadU32(_s1 + 136u);
                        // Toggling bit 0 of offset 136 makes the next child go to the opposite
                        // side.
                        _v0 = _v0 ^ 1u;
                        mem.WriteU32(_s1 + 136u, _v0);
                        _a0 = 2147942400u;
                        // The sum of a global signed 16-bit value and the child's signed offset 2
                        // must lie within the word at 12480 plus 128 and the word at 12488 minus
                        // 128, inclusive. For example, with those words at 0 and 512 the sum must
                        // be between 128 and 384, or the child is destroyed at once.
                        _a0 = (uint)(short)mem.ReadU16(_a0 + 12430u);
                        _v1 = (uint)(short)mem.ReadU16(_s0 + 2u);
                        _v0 = 2147942400u;
                        _v0 = mem.ReadU32(_v0 + 12480u);
                        unchecked {
                            _a0 = _a0 + _v1;
                            _v0 = _v0 + 128u;
                        }
                        _v0 = (unchecked((int)_a0 < (int)_v0)) ? 1u : 0u;
                        if (_v0 == 0) {
                            _v0 = 2147942400u;
                            _v0 = mem.ReadU32(_v0 + 12488u);
                            unchecked {
                                _v0 = _v0 - 128u;
                            }
                            _v0 = (unchecked((int)_v0 < (int)_a0)) ? 1u : 0u;
                            if (_v0 == 0) {
                                goto L_ResetTimer;
                            }
                        }
                        _a0 = _s0;
                        _ra = 2149410900u;
                        DestroyEntity_no3(ctx, memory);
                    }
                L_ResetTimer:
                    _ra = 2149410908u;
                    Random_no3(ctx, memory);
                    _v0 = _v0 & 63u;
                    unchecked {
                        _v0 = _v0 + 32u;
                    }
                    mem.WriteU16(_s1 + 128u, (ushort)_v0);
                }
            }
            // Restores RA, S1 and S0 from the frame and releases its 32 bytes.
            _ra = mem.ReadU32(_sp + 24u);
            _s1 = mem.ReadU32(_sp + 20u);
            _s0 = mem.ReadU32(_sp + 16u);
            _sp = unchecked(_sp + 32);
            return;
        }

    }
}
