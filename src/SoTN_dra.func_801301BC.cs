/*
 * Three handlers share one convention: they take a CpuContext whose registers carry arguments,
 * plus a PSMemory view, and they move data only through fixed memory addresses and through fields
 * at offsets from a pointer. func_801301BC and func_80130230 each end by reloading ten saved
 * registers from a 144-byte stack frame they do not allocate, so SP must already point at that
 * frame. func_801301BC first builds a table address from the word at S6+100 and calls
 * func_8012F178. func_80130264 and func_80130618 update the object whose address arrives in A0 on
 * each call. They hand it to DestroyEntity_dra when bit 4 of a global word is clear, fill its
 * fields once while its halfword at +44 is zero, copy shared globals into it, and adjust its
 * offsets through two-level jump tables read from memory, passing unmatched targets to
 * Dispatcher.Call.
 */
#pragma warning disable CS8981, CS0649, CS0169, CS1591, CS0108, CS0659

namespace Recompiled {

    public static partial class SoTN_dra {

        /// <summary>
        /// Sets A2 as a flag and, when the flag is set, forces both the halfword at base+13294 and
        /// S6+22 to 33037 before calling func_8012F178. After the callee returns, it copies that
        /// global into S6+22 again, so the value the callee left in the global is the one that
        /// stays. The closing block is the same epilogue as func_80130230.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801301BC(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory memory) {
            ZalriVel.Runtime.Memory.PSMemory m = (ZalriVel.Runtime.Memory.PSMemory)memory;
            // The absolute value of the signed word at base+13280 is tested below. Edge case: the
            // most negative int stays negative after 0u - V1, so it never counts as above the
            // threshold.
            c.V1 = 2147942400u;
            c.V1 = m.ReadU32(c.V1 + 13280u);
            c.V0 = 196608u;
            if((int)c.V1 < 0) {
                c.V1 = 0u - c.V1;
            }
            // Signed test 196608 < |word|. For example, 200000 sets the flag, while exactly 196608
            // or -196608 does not.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if(c.V0 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                // Only the second store counts, so A2 leaves this branch as 1 and is still set
                // when func_8012F178 is called.
                c.A2 = 1u;
                c.V0 = 33037u;
                c.At = 2147942400u;
                m.WriteU16(c.At + 13294u, (ushort)(c.V0 >> 0));
                m.WriteU16(c.S6 + 22u, (ushort)(c.V0 >> 0));
            }
            c.V0 = m.ReadU32(c.S6 + 100u);
            // A0 = v*52 + (2148007936 + 28652): the shifts and adds build 2v, 3v, 12v, 13v and
            // then 52v. For a word of 2 the offset is 104, the third 52-byte slot.
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A0 = c.A0 + c.V0;
            // RA is set to the value the callee sees as its return address; the saved RA reloaded
            // below replaces it.
            c.RA = 0x80130220;
            func_8012F178(c, memory);
            c.V0 = 2147942400u;
            // The halfword at base+13294 is reread after the call, not reused from before, so any
            // change func_8012F178 made to it reaches S6+22.
            c.V0 = m.ReadU16(c.V0 + 13294u);
            m.WriteU16(c.S6 + 22u, (ushort)(c.V0 >> 0));
            // Offsets 104 through 140 hold S0..S7, FP and RA in that order, 4 bytes apart. Popping
            // 144 bytes returns SP to where it was before the frame was built.
            c.RA = m.ReadU32(c.SP + 140u);
            c.FP = m.ReadU32(c.SP + 136u);
            c.S7 = m.ReadU32(c.SP + 132u);
            c.S6 = m.ReadU32(c.SP + 128u);
            c.S5 = m.ReadU32(c.SP + 124u);
            c.S4 = m.ReadU32(c.SP + 120u);
            c.S3 = m.ReadU32(c.SP + 116u);
            c.S2 = m.ReadU32(c.SP + 112u);
            c.S1 = m.ReadU32(c.SP + 108u);
            c.S0 = m.ReadU32(c.SP + 104u);
            c.SP = c.SP + 144u;
        }

        /// <summary>
        /// Consists only of this epilogue: it reloads the same ten registers from the same offsets
        /// as the tail of func_801301BC and pops 144 bytes, so SP must point at a frame with that
        /// layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80130230(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory memory) {
            ZalriVel.Runtime.Memory.PSMemory m = (ZalriVel.Runtime.Memory.PSMemory)memory;
            c.RA = m.ReadU32(c.SP + 140u);
            c.FP = m.ReadU32(c.SP + 136u);
            c.S7 = m.ReadU32(c.SP + 132u);
            c.S6 = m.ReadU32(c.SP + 128u);
            c.S5 = m.ReadU32(c.SP + 124u);
            c.S4 = m.ReadU32(c.SP + 120u);
            c.S3 = m.ReadU32(c.SP + 116u);
            c.S2 = m.ReadU32(c.SP + 112u);
            c.S1 = m.ReadU32(c.SP + 108u);
            c.S0 = m.ReadU32(c.SP + 104u);
            c.SP = c.SP + 144u;
        }

        /// <summary>
        /// Per-call update for the object whose address arrives in A0, kept in S0 for the whole
        /// method. It uses a 24-byte frame with the caller's S0 at SP+16 and RA at SP+20; both are
        /// reloaded before the normal returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80130264(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory memory) {
            ZalriVel.Runtime.Memory.PSMemory m = (ZalriVel.Runtime.Memory.PSMemory)memory;
            c.V0 = 2147942400u;
            c.V0 = m.ReadU32(c.V0 + 12076u);
            c.SP = c.SP - 24u;
            m.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            // Bit 4 of the word at base+12076 gates everything. When it is clear, the object is
            // passed to DestroyEntity_dra with A0 still holding its address, and the method
            // returns at once with its frame popped.
            c.V0 = c.V0 & 4u;
            if(c.V0 != 0u) {
                m.WriteU32(c.SP + 20u, c.RA);
            } else {
                m.WriteU32(c.SP + 20u, c.RA);
                c.RA = 0x8013028C;
                DestroyEntity_dra(c, memory);
                c.RA = m.ReadU32(c.SP + 20u);
                c.S0 = m.ReadU32(c.SP + 16u);
                c.SP = c.SP + 24u;
                return;
            }
            // Halfword +44 works as a step counter. Zero means not yet set up, so the block below
            // runs once: it fills fixed fields and raises +44 to 1, which keeps later calls out of
            // the block.
            c.V0 = m.ReadU16(c.S0 + 44u);
            if(c.V0 != 0u) {
                c.V0 = 15u;
            } else {
                c.V0 = 15u;
                m.WriteU16(c.S0 + 84u, (ushort)(c.V0 >> 0));
                c.V0 = 1u;
                m.WriteU16(c.S0 + 86u, (ushort)(c.V0 >> 0));
                c.V0 = 126u;
                m.WriteU16(c.S0 + 90u, (ushort)(c.V0 >> 0));
                c.A0 = 2147942400u;
                c.A0 = m.ReadU16(c.A0 + 13294u);
                c.V1 = m.ReadU16(c.S0 + 44u);
                c.V0 = 67502080u;
                m.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 4u;
                m.WriteU8(c.S0 + 25u, (byte)(c.V0 >> 0));
                c.V0 = 9u;
                m.WriteU16(c.S0 + 34u, (ushort)(c.V0 >> 0));
                // Truncated to 16 bits, this stores 65532, which reads as -4 when the field is
                // treated as a signed short.
                c.V0 = 4294967292u;
                m.WriteU16(c.S0 + 16u, (ushort)(c.V0 >> 0));
                c.V0 = 10u;
                m.WriteU16(c.S0 + 18u, (ushort)(c.V0 >> 0));
                c.V0 = 20u;
                m.WriteU8(c.S0 + 70u, (byte)(c.V0 >> 0));
                c.V0 = 6u;
                m.WriteU16(c.S0 + 32u, (ushort)(0 >> 0));
                m.WriteU8(c.S0 + 71u, (byte)(c.V0 >> 0));
                c.V1 = c.V1 + 1u;
                m.WriteU16(c.S0 + 22u, (ushort)(c.A0 >> 0));
                m.WriteU16(c.S0 + 44u, (ushort)(c.V1 >> 0));
            }
            // From here on, every call refreshes the object from globals: +36 from base+13308, +20
            // from base+13292, and words +0 and +4 from base+13272 and base+13276.
            c.V0 = 2147942400u;
            c.V0 = m.ReadU16(c.V0 + 13308u);
            c.V1 = 2148794368u;
            c.V1 = m.ReadU16(c.V1 - 31696u);
            m.WriteU16(c.S0 + 36u, (ushort)(c.V0 >> 0));
            c.V0 = 2147942400u;
            c.V0 = m.ReadU16(c.V0 + 13292u);
            m.WriteU16(c.S0 + 20u, (ushort)(c.V0 >> 0));
            c.V0 = 2147942400u;
            c.V0 = m.ReadU32(c.V0 + 13272u);
            m.WriteU32(c.S0 + 0u, c.V0);
            c.V0 = 2048u;
            c.A0 = 2147942400u;
            c.A0 = m.ReadU32(c.A0 + 13276u);
            // +30 = 2048 minus the halfword at 2148794368-31696. For example, 512 gives 1536.
            c.V0 = c.V0 - c.V1;
            m.WriteU16(c.S0 + 30u, (ushort)(c.V0 >> 0));
            m.WriteU32(c.S0 + 4u, c.A0);
            c.V0 = 2147942400u;
            // The index is the halfword at base+13318 minus 1, tested unsigned against 9. A value
            // of 0 wraps to 4294967295 and, like anything above 9, skips the table. Values 1..9
            // select word (value-1)*4 of the table at 2148401152+7984.
            c.V0 = m.ReadU16(c.V0 + 13318u);
            c.V1 = c.V0 - 1u;
            c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2148401152u;
                c.At = c.At + c.V0;
                c.V0 = m.ReadU32(c.At + 7984u);
                // The entry read from memory is matched against known addresses, and each matching
                // branch carries out that case in place.
                uint jumpTarget = c.V0;
                if(jumpTarget == 0x8013038C) {
                    // Case: when the word at 2148204544+2324 equals 1, 384 is subtracted from +30.
                    c.V1 = 2148204544u;
                    c.V1 = m.ReadU32(c.V1 + 2324u);
                    c.V0 = 1u;
                    if(c.V1 == c.V0) {
                        c.V0 = m.ReadU16(c.S0 + 30u);
                        c.V0 = c.V0 - 384u;
                        m.WriteU16(c.S0 + 30u, (ushort)(c.V0 >> 0));
                    }
                } else if(jumpTarget == 0x801303B4) {
                    // Second level: the word at 2148204544+2324, tested unsigned below 5, selects
                    // an entry of the table at 2148401152+8024. Out-of-range values skip it but
                    // still reach the bit-15 check further down.
                    c.V1 = 2148204544u;
                    c.V1 = m.ReadU32(c.V1 + 2324u);
                    c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                    if(c.V0 == 0u) {
                        c.V0 = c.V1 << 2;
                    } else {
                        c.V0 = c.V1 << 2;
                        c.At = 2148401152u;
                        c.At = c.At + c.V0;
                        c.V0 = m.ReadU32(c.At + 8024u);
                        uint innerTarget = c.V0;
                        if(innerTarget == 0x801303E4) {
                            // Signed halfword at base+13358: 33 sets +86 to 31, and 34 sets it to
                            // 32. On a mismatch V1 keeps the value read, so the second test
                            // compares that same value against 34 without rereading.
                            c.A0 = 2147942400u;
                            c.A0 = c.A0 + 13358u;
                            c.V1 = (uint)(short)m.ReadU16(c.A0);
                            c.V0 = 33u;
                            if(c.V1 != c.V0) {
                                c.V0 = 34u;
                            } else {
                                c.V0 = 34u;
                                c.V0 = 31u;
                                m.WriteU16(c.S0 + 86u, (ushort)(c.V0 >> 0));
                                c.V1 = (uint)(short)m.ReadU16(c.A0);
                                c.V0 = 34u;
                            }
                            if(c.V1 != c.V0) {
                                c.V0 = 32u;
                            } else {
                                c.V0 = 32u;
                                m.WriteU16(c.S0 + 86u, (ushort)(c.V0 >> 0));
                            }
                        } else if(innerTarget == 0x8013040C || innerTarget == 0x80130430) {
                            // Both cases index a signed-short table by the halfword at base+13352
                            // times 2, using offsets 2652 or 2668 from 2148204544. The value is
                            // added to +6, and value*32 is subtracted from +30; for example, 3
                            // adds 3 to +6 and takes 96 from +30.
                            c.V0 = 2147942400u;
                            c.V0 = m.ReadU16(c.V0 + 13352u);
                            c.V0 = c.V0 << 1;
                            c.At = 2148204544u;
                            c.At = c.At + c.V0;
                            if(innerTarget == 0x8013040C) {
                                c.V1 = (uint)(short)m.ReadU16(c.At + 2652u);
                            } else {
                                c.V1 = (uint)(short)m.ReadU16(c.At + 2668u);
                            }
                            c.V0 = m.ReadU16(c.S0 + 6u);
                            c.V0 = c.V0 + c.V1;
                            m.WriteU16(c.S0 + 6u, (ushort)(c.V0 >> 0));
                            c.V0 = m.ReadU16(c.S0 + 30u);
                            c.V1 = c.V1 << 5;
                            c.V0 = c.V0 - c.V1;
                            m.WriteU16(c.S0 + 30u, (ushort)(c.V0 >> 0));
                        } else if(innerTarget == 0x80130470) {
                            // Same indexing into the table at offset 2684, but only +6 changes.
                            c.V0 = 2147942400u;
                            c.V0 = m.ReadU16(c.V0 + 13352u);
                            c.V0 = c.V0 << 1;
                            c.At = 2148204544u;
                            c.At = c.At + c.V0;
                            c.V1 = (uint)(short)m.ReadU16(c.At + 2684u);
                            c.V0 = m.ReadU16(c.S0 + 6u);
                            c.V0 = c.V0 + c.V1;
                            m.WriteU16(c.S0 + 6u, (ushort)(c.V0 >> 0));
                        } else {
                            // Any other inner target goes to Dispatcher.Call, and this method
                            // returns right after it.
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
                            return;
                        }
                    }
                    c.V0 = 2147942400u;
                    // Bit 15 (32768) of the word at base+12064 adds 2 to +6 whenever this case
                    // runs, whether or not the inner table was used.
                    c.V0 = m.ReadU32(c.V0 + 12064u);
                    c.V0 = c.V0 & 32768u;
                    if(c.V0 != 0u) {
                        c.V0 = m.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 + 2u;
                        m.WriteU16(c.S0 + 6u, (ushort)(c.V0 >> 0));
                    }
                } else if(jumpTarget == 0x801304D0) {
                    // Halfword base+13358 of 18 adds 4 to +6, 19 adds 8, and 20 adds 8. The 18
                    // test leaves V1 as read for the 19 comparison, and the 20 test rereads the
                    // halfword.
                    c.A0 = 2147942400u;
                    c.A0 = c.A0 + 13358u;
                    c.V1 = (uint)(short)m.ReadU16(c.A0);
                    c.V0 = 18u;
                    if(c.V1 != c.V0) {
                        c.V0 = 19u;
                    } else {
                        c.V0 = 19u;
                        c.V0 = m.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 + 4u;
                        m.WriteU16(c.S0 + 6u, (ushort)(c.V0 >> 0));
                        c.V1 = (uint)(short)m.ReadU16(c.A0);
                        c.V0 = 19u;
                    }
                    if(c.V1 == c.V0) {
                        c.V0 = m.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 + 8u;
                        m.WriteU16(c.S0 + 6u, (ushort)(c.V0 >> 0));
                    }
                    c.V1 = (uint)(short)m.ReadU16(c.A0);
                    c.V0 = 20u;
                    if(c.V1 == c.V0) {
                        c.V0 = m.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 + 8u;
                        m.WriteU16(c.S0 + 6u, (ushort)(c.V0 >> 0));
                    }
                } else if(jumpTarget != 0x80130538) {
                    // Target 0x80130538 needs no adjustment; any other target goes to
                    // Dispatcher.Call and ends the method.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
                    return;
                }
            }
            // Out-of-range indexes and all handled cases meet here. The location at
            // 2148794368-31696 is now read as a full word, and a value of exactly 2560 adds 2 to
            // +6.
            c.V1 = 2148794368u;
            c.V1 = m.ReadU32(c.V1 - 31696u);
            c.V0 = 2560u;
            if(c.V1 == c.V0) {
                c.V0 = m.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 + 2u;
                m.WriteU16(c.S0 + 6u, (ushort)(c.V0 >> 0));
            }
            c.V0 = 2147942400u;
            c.V0 = m.ReadU16(c.V0 + 13294u);
            // +60 is cleared and +22 is refreshed from base+13294 on every call that gets this
            // far.
            m.WriteU16(c.S0 + 60u, (ushort)(0 >> 0));
            m.WriteU16(c.S0 + 22u, (ushort)(c.V0 >> 0));
            // Same magnitude test as in func_801301BC. Only when |word at base+13280| exceeds
            // 196608 is func_8011A328 considered.
            c.V1 = 2147942400u;
            c.V1 = m.ReadU32(c.V1 + 13280u);
            c.V0 = 196608u;
            if((int)c.V1 < 0) {
                c.V1 = 0u - c.V1;
            }
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = 2u;
            } else {
                // func_8011A328 runs with A0 = the object and A1 = 13 unless the halfword at
                // base+13318 is 2 and the word at 2148204544+2324 is 4 at the same time. When the
                // halfword is not 2, V0 is still 2, so the test below is true.
                c.V0 = 2u;
                c.V1 = 2147942400u;
                c.V1 = m.ReadU16(c.V1 + 13318u);
                if(c.V1 != c.V0) {
                    c.A0 = c.S0;
                } else {
                    c.A0 = c.S0;
                    c.V1 = 2148204544u;
                    c.V1 = m.ReadU32(c.V1 + 2324u);
                    c.V0 = 4u;
                }
                if(c.V1 != c.V0) {
                    c.A1 = 13u;
                    c.RA = 0x801305C0;
                    func_8011A328(c, memory);
                    // +58 becomes 3 in both branches. Only a nonzero byte at +72 leads to
                    // CastSpell with A0 = 13.
                    c.V1 = m.ReadU8(c.S0 + 72u);
                    c.V0 = 3u;
                    if(c.V1 == 0u) {
                        m.WriteU16(c.S0 + 58u, (ushort)(c.V0 >> 0));
                    } else {
                        m.WriteU16(c.S0 + 58u, (ushort)(c.V0 >> 0));
                        c.A0 = 13u;
                        c.RA = 0x801305D8;
                        CastSpell(c, memory);
                        // A zero result from CastSpell stores 3 to the word at 2148204544+2324,
                        // 224 to byte base+13444, and 24 to the word at 2148204544+2332. A nonzero
                        // result leaves all three unchanged.
                        if(c.V0 != 0u) {
                            c.V0 = 3u;
                        } else {
                            c.V0 = 3u;
                            c.At = 2148204544u;
                            m.WriteU32(c.At + 2324u, c.V0);
                            c.V0 = 224u;
                            c.At = 2147942400u;
                            m.WriteU8(c.At + 13444u, (byte)(c.V0 >> 0));
                            c.V0 = 24u;
                            c.At = 2148204544u;
                            m.WriteU32(c.At + 2332u, c.V0);
                        }
                    }
                }
            }
            // Byte +72 is cleared on every path that reaches here, so each nonzero setting can
            // trigger the CastSpell step at most once.
            m.WriteU8(c.S0 + 72u, (byte)(0 >> 0));
            c.RA = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Same flow as func_80130264, but the object stays in A1 instead of S0, so only RA is
        /// saved (at SP+16) in its 24-byte frame. The constants and tables differ, and a final
        /// block writes fields +24, +25 and +108.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80130618(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory memory) {
            ZalriVel.Runtime.Memory.PSMemory m = (ZalriVel.Runtime.Memory.PSMemory)memory;
            c.SP = c.SP - 24u;
            c.V0 = 2147942400u;
            c.V0 = m.ReadU32(c.V0 + 12076u);
            // A0 is copied to A1, so A0 still holds the object address for DestroyEntity_dra and
            // can be reused as scratch later.
            c.A1 = c.A0;
            c.V0 = c.V0 & 4u;
            if(c.V0 != 0u) {
                m.WriteU32(c.SP + 16u, c.RA);
            } else {
                m.WriteU32(c.SP + 16u, c.RA);
                c.RA = 0x8013063C;
                DestroyEntity_dra(c, memory);
                c.RA = m.ReadU32(c.SP + 16u);
                c.SP = c.SP + 24u;
                return;
            }
            // First call only (halfword +44 zero): sets +84=15, +86=35, +90=126, word +52, byte
            // +25=4, +32=1, +34=8, copies +22 from base+13294, and raises +44 by 1.
            c.V0 = m.ReadU16(c.A1 + 44u);
            if(c.V0 != 0u) {
                c.V0 = 15u;
            } else {
                c.V0 = 15u;
                m.WriteU16(c.A1 + 84u, (ushort)(c.V0 >> 0));
                c.V0 = 35u;
                m.WriteU16(c.A1 + 86u, (ushort)(c.V0 >> 0));
                c.V0 = 126u;
                m.WriteU16(c.A1 + 90u, (ushort)(c.V0 >> 0));
                c.A0 = 2147942400u;
                c.A0 = m.ReadU16(c.A0 + 13294u);
                c.V1 = m.ReadU16(c.A1 + 44u);
                c.V0 = 67502080u;
                m.WriteU32(c.A1 + 52u, c.V0);
                c.V0 = 4u;
                m.WriteU8(c.A1 + 25u, (byte)(c.V0 >> 0));
                c.V0 = 1u;
                m.WriteU16(c.A1 + 32u, (ushort)(c.V0 >> 0));
                c.V0 = 8u;
                m.WriteU16(c.A1 + 34u, (ushort)(c.V0 >> 0));
                c.V1 = c.V1 + 1u;
                m.WriteU16(c.A1 + 22u, (ushort)(c.A0 >> 0));
                m.WriteU16(c.A1 + 44u, (ushort)(c.V1 >> 0));
            }
            c.V0 = 2147942400u;
            c.V0 = m.ReadU16(c.V0 + 13308u);
            // +36 follows base+13308 minus 2.
            c.V0 = c.V0 - 2u;
            m.WriteU16(c.A1 + 36u, (ushort)(c.V0 >> 0));
            c.V0 = 2147942400u;
            c.V0 = m.ReadU16(c.V0 + 13292u);
            m.WriteU16(c.A1 + 20u, (ushort)(c.V0 >> 0));
            // +30 = -trunc((word at 2148794368-31696 - 2048) / 2). Adding the sign bit before the
            // arithmetic shift makes the halving round toward zero: 2560 gives 512, then 256,
            // stored as -256; 2047 gives -1, then 0, stored as 0 rather than -1.
            c.V0 = 2148794368u;
            c.V0 = m.ReadU32(c.V0 - 31696u);
            c.V1 = 2147942400u;
            // Words +0 and +4 come from base+16468 and base+16472 here, not from the addresses
            // func_80130264 uses.
            c.V1 = m.ReadU32(c.V1 + 16468u);
            c.V0 = c.V0 - 2048u;
            m.WriteU32(c.A1 + 0u, c.V1);
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V1 = 2147942400u;
            c.V1 = m.ReadU32(c.V1 + 16472u);
            c.V0 = 0u - c.V0;
            m.WriteU16(c.A1 + 30u, (ushort)(c.V0 >> 0));
            m.WriteU32(c.A1 + 4u, c.V1);
            c.V0 = 2147942400u;
            // Same 1..9 index rule on the halfword at base+13318, with the table at
            // 2148401152+8048.
            c.V0 = m.ReadU16(c.V0 + 13318u);
            c.V1 = c.V0 - 1u;
            c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2148401152u;
                c.At = c.At + c.V0;
                c.V0 = m.ReadU32(c.At + 8048u);
                uint jumpTarget = c.V0;
                if(jumpTarget == 0x80130730 || jumpTarget == 0x80130760 || jumpTarget == 0x80130860) {
                    if(jumpTarget == 0x80130730) {
                        // When the word at 2148204544+2324 is 1, +30 drops by 256 and +6 rises by
                        // 8.
                        c.V1 = 2148204544u;
                        c.V1 = m.ReadU32(c.V1 + 2324u);
                        c.V0 = 1u;
                        if(c.V1 == c.V0) {
                            c.V0 = m.ReadU16(c.A1 + 30u);
                            c.V1 = m.ReadU16(c.A1 + 6u);
                            c.V0 = c.V0 - 256u;
                            c.V1 = c.V1 + 8u;
                            m.WriteU16(c.A1 + 30u, (ushort)(c.V0 >> 0));
                            m.WriteU16(c.A1 + 6u, (ushort)(c.V1 >> 0));
                        }
                    } else if(jumpTarget == 0x80130760) {
                        // The inner table is at 2148401152+8088, again selected by the word at
                        // 2148204544+2324 when it is below 5.
                        c.V1 = 2148204544u;
                        c.V1 = m.ReadU32(c.V1 + 2324u);
                        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                        if(c.V0 == 0u) {
                            c.V0 = c.V1 << 2;
                        } else {
                            c.V0 = c.V1 << 2;
                            c.At = 2148401152u;
                            c.At = c.At + c.V0;
                            c.V0 = m.ReadU32(c.At + 8088u);
                            uint innerTarget = c.V0;
                            if(innerTarget == 0x80130790) {
                                // Same 33/34 test as in func_80130264, but storing 65 and 66 into
                                // +86.
                                c.A0 = 2147942400u;
                                c.A0 = c.A0 + 13358u;
                                c.V1 = (uint)(short)m.ReadU16(c.A0);
                                c.V0 = 33u;
                                if(c.V1 != c.V0) {
                                    c.V0 = 34u;
                                } else {
                                    c.V0 = 34u;
                                    c.V0 = 65u;
                                    m.WriteU16(c.A1 + 86u, (ushort)(c.V0 >> 0));
                                    c.V1 = (uint)(short)m.ReadU16(c.A0);
                                    c.V0 = 34u;
                                }
                                if(c.V1 != c.V0) {
                                    c.V0 = 66u;
                                } else {
                                    c.V0 = 66u;
                                    m.WriteU16(c.A1 + 86u, (ushort)(c.V0 >> 0));
                                }
                            } else if(innerTarget == 0x801307C8 || innerTarget == 0x801307EC || innerTarget == 0x80130810) {
                                // Three signed-short tables, at 2148204544 plus 2700, 2716 or
                                // 2732, are indexed by halfword base+13352 times 2 and affect only
                                // +6.
                                c.V0 = 2147942400u;
                                c.V0 = m.ReadU16(c.V0 + 13352u);
                                c.V0 = c.V0 << 1;
                                c.At = 2148204544u;
                                c.At = c.At + c.V0;
                                if(innerTarget == 0x801307C8) {
                                    c.V1 = (uint)(short)m.ReadU16(c.At + 2700u);
                                } else if(innerTarget == 0x801307EC) {
                                    c.V1 = (uint)(short)m.ReadU16(c.At + 2716u);
                                } else {
                                    c.V1 = (uint)(short)m.ReadU16(c.At + 2732u);
                                }
                                c.V0 = m.ReadU16(c.A1 + 6u);
                                c.V0 = c.V0 + c.V1;
                                m.WriteU16(c.A1 + 6u, (ushort)(c.V0 >> 0));
                            } else {
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
                                return;
                            }
                        }
                        // A signed word below 1793 at 2148794368-31696 adds 1 to +6. This runs
                        // only for this case, and the test below 1537 after it can add 2 more, so
                        // 1500 gives +3 in total.
                        c.V0 = 2148794368u;
                        c.V0 = m.ReadU32(c.V0 - 31696u);
                        c.V0 = (uint)((int)c.V0 < 1793 ? 1 : 0);
                        if(c.V0 != 0u) {
                            c.V0 = m.ReadU16(c.A1 + 6u);
                            c.V0 = c.V0 + 1u;
                            m.WriteU16(c.A1 + 6u, (ushort)(c.V0 >> 0));
                        }
                    } else {
                        // Target 0x80130860 uses the same 18/19/20 offsets to +6 as func_80130264.
                        c.A0 = 2147942400u;
                        c.A0 = c.A0 + 13358u;
                        c.V1 = (uint)(short)m.ReadU16(c.A0);
                        c.V0 = 18u;
                        if(c.V1 != c.V0) {
                            c.V0 = 19u;
                        } else {
                            c.V0 = 19u;
                            c.V0 = m.ReadU16(c.A1 + 6u);
                            c.V0 = c.V0 + 4u;
                            m.WriteU16(c.A1 + 6u, (ushort)(c.V0 >> 0));
                            c.V1 = (uint)(short)m.ReadU16(c.A0);
                            c.V0 = 19u;
                        }
                        if(c.V1 == c.V0) {
                            c.V0 = m.ReadU16(c.A1 + 6u);
                            c.V0 = c.V0 + 8u;
                            m.WriteU16(c.A1 + 6u, (ushort)(c.V0 >> 0));
                        }
                        c.V1 = (uint)(short)m.ReadU16(c.A0);
                        c.V0 = 20u;
                        if(c.V1 == c.V0) {
                            c.V0 = m.ReadU16(c.A1 + 6u);
                            c.V0 = c.V0 + 8u;
                            m.WriteU16(c.A1 + 6u, (ushort)(c.V0 >> 0));
                        }
                    }
                    // Shared by the three targets above: a word below 1537 adds 2 to +6.
                    c.V0 = 2148794368u;
                    c.V0 = m.ReadU32(c.V0 - 31696u);
                    c.V0 = (uint)((int)c.V0 < 1537 ? 1 : 0);
                    if(c.V0 != 0u) {
                        c.V0 = m.ReadU16(c.A1 + 6u);
                        c.V0 = c.V0 + 2u;
                        m.WriteU16(c.A1 + 6u, (ushort)(c.V0 >> 0));
                    }
                } else if(jumpTarget == 0x801308F4) {
                    // When the word at 2148204544+2324 is 0, +6 rises by 1 and +30 drops by 384.
                    c.V0 = 2148204544u;
                    c.V0 = m.ReadU32(c.V0 + 2324u);
                    if(c.V0 == 0u) {
                        c.V0 = m.ReadU16(c.A1 + 6u);
                        c.V1 = m.ReadU16(c.A1 + 30u);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 - 384u;
                        m.WriteU16(c.A1 + 6u, (ushort)(c.V0 >> 0));
                        m.WriteU16(c.A1 + 30u, (ushort)(c.V1 >> 0));
                    }
                } else if(jumpTarget != 0x80130920) {
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
                    return;
                }
            }
            // Every path that reaches here resets byte +24 to 0 and clears the bit of value 8 in
            // byte +25, keeping its other bits. Both are set again only if the test below passes
            // on this call.
            c.V0 = 2147942400u;
            c.V0 = m.ReadU16(c.V0 + 13294u);
            c.V1 = m.ReadU8(c.A1 + 25u);
            m.WriteU8(c.A1 + 24u, (byte)(0 >> 0));
            c.V1 = c.V1 & 247u;
            m.WriteU16(c.A1 + 22u, (ushort)(c.V0 >> 0));
            m.WriteU8(c.A1 + 25u, (byte)(c.V1 >> 0));
            c.V0 = 2147942400u;
            // Magnitude test against 196608 as elsewhere. When it passes, the bit of value 8 in
            // +25 is set and +24 becomes 112.
            c.V0 = m.ReadU32(c.V0 + 13280u);
            c.A0 = 196608u;
            if((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = c.V1 | 8u;
            } else {
                c.V0 = c.V1 | 8u;
                m.WriteU8(c.A1 + 25u, (byte)(c.V0 >> 0));
                c.V0 = 112u;
                m.WriteU8(c.A1 + 24u, (byte)(c.V0 >> 0));
                c.V0 = 2147942400u;
                c.V0 = m.ReadU32(c.V0 + 13280u);
                if((int)c.V0 < 0) {
                    c.V0 = 0u - c.V0;
                }
                // Byte +108 = 255 minus min((|word| - 196608) >> 12, 160). For example, an excess
                // of 40960 shifts to 10 and stores 245. Any excess of 655360 or more gives 160 and
                // stores 95, and an excess under 4096 stores 255.
                c.V0 = c.V0 - c.A0;
                c.V1 = (uint)((int)c.V0 >> 12);
                c.V0 = (uint)((int)c.V1 < 161 ? 1 : 0);
                if(c.V0 != 0u) {
                    c.V0 = ~(0u | c.V1);
                } else {
                    c.V0 = ~(0u | c.V1);
                    c.V1 = 160u;
                    c.V0 = ~(0u | c.V1);
                }
                m.WriteU8(c.A1 + 108u, (byte)(c.V0 >> 0));
            }
            // Only RA was saved, so reloading it and popping 24 bytes ends the method.
            c.RA = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

    }
}
