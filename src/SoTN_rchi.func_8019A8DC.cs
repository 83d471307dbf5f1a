/*
 * Runs per-frame behaviour for one kind of entity, and the per-frame update pass over the entity
 * slot array. func_8019A8DC runs one step for one entity. When a flag bit is set, it tries to
 * allocate another entity, calls two routines and destroys itself. Otherwise it dispatches on the
 * state halfword at +44 through a five-entry table of code addresses. RCHI_Update_Impl counts down
 * 32 global halfword counters and a global countdown, then walks 192 slots of 188 bytes,
 * destroying, skipping or calling each slot's update pointer after flag, range and countdown
 * checks; RCHI_UpdateStageEntities runs a reduced form of that walk. Random_rchi steps a global
 * seed and returns its top byte, and the two hook wrappers let PreHook.Run veto the real work.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_rchi {
        /// <summary>
        /// Runs one step for the entity whose address arrives in A0. S1 keeps that address
        /// throughout, and S0, S1 and RA are saved in a 72-byte frame that the shared exit reloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019A8DC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 72u;
            a.WriteU32(c.SP + 60u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 64u, c.RA);
            a.WriteU32(c.SP + 56u, c.S0);
            // Bit 256 of the flags word at +52 selects the teardown path; when it is clear, the
            // state machine runs instead.
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                // A0 and A1 = A0 + 6016 bound the search done by RCHI_AllocEntity. A1 equals the
                // end address the slot loops below stop at, so at 188 bytes per slot the range
                // spans 32 slots.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149165332u;
                RCHI_AllocEntity(c, m);
                c.S0 = c.V0;
                // When no slot was found (V0 = 0), the setup call is skipped, but the routine call
                // and the self-destruction below still run.
                if (c.S0 == 0u) {
                    c.A0 = 2u;
                }
                else {
                    // The new entity is passed to the routine at the fixed address with A0 = 2, A1
                    // = this entity and A2 = the new one, and then its +48 halfword is set to 1.
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149165356u;
                    Dispatcher.Call(c, m, 2149176032u);
                    c.V0 = 1u;
                    a.WriteU16(c.S0 + 48u, (ushort) c.V0);
                }
                // Loads a code address from a global word and calls it with A0 = 1614; this runs
                // whether or not a slot was allocated.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372u);
                c.A0 = 1614u;
                c.RA = 2149165384u;
                Dispatcher.Call(c, m, c.V0);
                // This entity is freed last, after every step that used it through S1 or A1.
                c.A0 = c.S1;
                c.RA = 2149165392u;
                DestroyEntity_rchi(c, m);
            }
            else {
                // The state halfword at +44 picks the case; values of 5 and above match nothing
                // and go straight to the exit.
                c.V1 = a.ReadU16(c.S1 + 44u);
                c.V0 = (uint) (c.V1 < 5u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.V1 << 2;
                }
                else {
                    // Table entries are four bytes, so state 3 reads the word 12 bytes past the
                    // table base. The fetched address is compared with the five case starts, and
                    // an address that matches none is run through the dispatcher.
                    c.V0 = c.V1 << 2;
                    c.At = 2149187584u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU32(c.At - 28808u);
                    uint b = c.V0;
                    if (b <= 2149165496u) {
                        if (b == 2149165444u) {
                            goto L0;
                        }
                        if (b == 2149165496u) {
                            goto L1;
                        }
                    }
                    else {
                        if (b == 2149165600u) {
                            goto L2;
                        }
                        if (b == 2149165720u) {
                            goto L4;
                        }
                        if (b == 2149165896u) {
                            goto L5;
                        }
                    }
                    Dispatcher.Call(c, m, c.V0);
                    return;
                    L0:;
                    // Setup case: +128 and +132 both start at 96, and +136 gets rand() & 63 plus
                    // 32, a value from 32 to 95. For example, a rand result of 200 gives 200 & 63
                    // = 8, which becomes 40.
                    c.V0 = 96u;
                    a.WriteU32(c.S1 + 128u, c.V0);
                    a.WriteU32(c.S1 + 132u, c.V0);
                    c.RA = 2149165460u;
                    SoTN_main.rand(c, m);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 1668u;
                    c.V0 = c.V0 & 63u;
                    c.V0 = c.V0 + 32u;
                    a.WriteU32(c.S1 + 136u, c.V0);
                    c.RA = 2149165484u;
                    // RCHI_InitializeEntity receives the fixed data address in A0, and the +86
                    // halfword is set to 31 after it returns.
                    RCHI_InitializeEntity(c, m);
                    c.V0 = 31u;
                    a.WriteU16(c.S1 + 86u, (ushort) c.V0);
                    goto L6;
                    L1:;
                    // Waits until three tests pass: the signed low halfword of
                    // RCHI_GetDistanceToPlayerX's result is below +132, the signed low halfword of
                    // func_8019E348's result is below +128, and the 2 bit of
                    // RCHI_GetSideToPlayer's result is clear. Then the state goes up by one.
                    c.RA = 2149165504u;
                    RCHI_GetDistanceToPlayerX(c, m);
                    c.S0 = c.V0;
                    c.RA = 2149165512u;
                    func_8019E348(c, m);
                    c.V1 = c.V0;
                    // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword,
                    // so 0xFFF0 compares as -16 and passes against a limit of 96.
                    c.S0 = c.S0 << 16;
                    c.V0 = a.ReadU32(c.S1 + 132u);
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                    if (c.S0 == 0u) {
                        c.V0 = c.V1 << 16;
                        goto L6;
                    }
                    c.V0 = c.V1 << 16;
                    c.V1 = a.ReadU32(c.S1 + 128u);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u) {
                        goto L6;
                    }
                    c.RA = 2149165568u;
                    RCHI_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 2u;
                    if (c.V0 != 0u) {
                        goto L6;
                    }
                    c.V0 = a.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 44u, (ushort) c.V0);
                    goto L6;
                    L2:;
                    // Plays the animation at the fixed data address. While RCHI_AnimateEntity
                    // returns non-zero, the case ends here and repeats on the next call.
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2272u;
                    c.A1 = c.S1;
                    c.RA = 2149165616u;
                    RCHI_AnimateEntity(c, m);
                    if (c.V0 != 0u) {
                        goto L6;
                    }
                    c.RA = 2149165632u;
                    RCHI_GetSideToPlayer(c, m);
                    // +20 becomes the inverse of bit 0 of the side result. +12 is set to 0x12000
                    // in both branches, and +8 gets 16384 when +20 is non-zero or 4294950912
                    // (-16384) when it is zero.
                    c.V1 = 65536u;
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S1 + 20u, (ushort) c.V0);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    c.V1 = c.V1 | 8192u;
                    if (c.V0 == 0u) {
                        a.WriteU32(c.S1 + 12u, c.V1);
                    }
                    else {
                        a.WriteU32(c.S1 + 12u, c.V1);
                        c.V0 = 16384u;
                        goto L3;
                    }
                    c.V0 = 4294950912u;
                    L3:;
                    a.WriteU32(c.S1 + 8u, c.V0);
                    c.RA = 2149165684u;
                    // Random_rchi & 3 gives r from 0 to 3, and (r << 1) + r stores 3r in +80, so
                    // 0, 3, 6 or 9. +82 is cleared before the state advances.
                    Random_rchi(c, m);
                    c.V0 = c.V0 & 3u;
                    c.V1 = c.V0 << 1;
                    c.A0 = a.ReadU16(c.S1 + 44u);
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S1 + 80u, (ushort) c.V1);
                    a.WriteU16(c.S1 + 82u, (ushort) 0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU16(c.S1 + 44u, (ushort) c.A0);
                    goto L6;
                    L4:;
                    // Animates with a second data address. S0 then serves as a stop flag that
                    // either of the two tests below can set.
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2244u;
                    c.A1 = c.S1;
                    c.RA = 2149165736u;
                    RCHI_AnimateEntity(c, m);
                    c.S0 = 0u;
                    c.RA = 2149165744u;
                    func_8019E3C0(c, m);
                    // Calls the routine whose address is held in a global word, with A0 = signed
                    // +2, A1 = signed +6 plus 32, A2 = a 4-byte result slot at SP + 16 and A3 = 0.
                    // The word it leaves in that slot is tested next.
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A1 = (uint) (short) a.ReadU16(c.S1 + 6u);
                    c.A0 = (uint) (short) a.ReadU16(c.S1 + 2u);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14404u);
                    c.A1 = c.A1 + 32u;
                    c.RA = 2149165780u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 16u);
                    // If the result has either bit of mask 9 set, +12 is zeroed and the stop flag
                    // is set.
                    c.V0 = c.V0 & 9u;
                    if (c.V0 != 0u) {
                        a.WriteU32(c.S1 + 12u, 0u);
                        c.S0 = 1u;
                    }
                    c.RA = 2149165816u;
                    // The stop flag is also set when func_8019E348's result is smaller, as a
                    // signed value, than the 32..95 threshold stored at +136 by the setup case.
                    func_8019E348(c, m);
                    c.V1 = a.ReadU32(c.S1 + 136u);
                    c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.S0 = 1u;
                    }
                    if (c.S0 == 0u) {
                        goto L6;
                    }
                    // On stop, +8 gets 65536 | 32768 = 98304 when +20 is non-zero, or 0xFFFE0000 |
                    // 0x8000 = -98304 when it is zero. +124 becomes 2048 and the state becomes 4.
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u) {
                        c.V0 = 65536u;
                    }
                    else {
                        c.V0 = 65536u;
                        c.V0 = 4294836224u;
                    }
                    c.V0 = c.V0 | 32768u;
                    a.WriteU32(c.S1 + 8u, c.V0);
                    c.V0 = 2048u;
                    a.WriteU32(c.S1 + 124u, c.V0);
                    c.V0 = 4u;
                    a.WriteU16(c.S1 + 44u, (ushort) c.V0);
                    goto L6;
                    L5:;
                    // Animates like the previous case, then moves +12 by the step in +124,
                    // reversing the step once +12 has left the range -65536..65536.
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2244u;
                    c.A1 = c.S1;
                    c.RA = 2149165912u;
                    RCHI_AnimateEntity(c, m);
                    c.RA = 2149165920u;
                    func_8019E3C0(c, m);
                    c.V0 = a.ReadU32(c.S1 + 12u);
                    // Adding 65536 and testing unsigned above 131072 catches both sides in one
                    // compare. +12 = 70000 gives 135536, so the step reverses; -70000 wraps to a
                    // huge unsigned value, which also reverses; 65536 gives exactly 131072, which
                    // keeps the step.
                    c.V1 = 65536u;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 131072u;
                    c.V1 = (uint) (c.V1 < c.V0 ? 1 : 0);
                    if (c.V1 != 0u) {
                        c.V0 = a.ReadU32(c.S1 + 124u);
                        c.V0 = 0u - c.V0;
                        a.WriteU32(c.S1 + 124u, c.V0);
                    }
                    // The updated +12 is stored in both branches. Only a positive value triggers
                    // the same routine call as before, this time with A1 = signed +6 plus 4, and a
                    // result with mask 9 set zeroes +12 again.
                    c.V0 = a.ReadU32(c.S1 + 12u);
                    c.V1 = a.ReadU32(c.S1 + 124u);
                    c.A1 = (uint) (short) a.ReadU16(c.S1 + 6u);
                    c.A0 = (uint) (short) a.ReadU16(c.S1 + 2u);
                    c.V0 = c.V0 + c.V1;
                    if ((int) c.V0 <= 0) {
                        a.WriteU32(c.S1 + 12u, c.V0);
                    }
                    else {
                        a.WriteU32(c.S1 + 12u, c.V0);
                        c.A1 = c.A1 + 4u;
                        c.A2 = c.SP + 16u;
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A3 = 0u;
                        c.RA = 2149166020u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 9u;
                        if (c.V0 != 0u) {
                            a.WriteU32(c.S1 + 12u, 0u);
                        }
                    }
                }
                L6:;
            }
            // Shared exit for all paths that reach it: reloads RA, S1 and S0 from the frame and
            // releases its 72 bytes.
            c.RA = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
            return;
        }

        /// <summary>
        /// Steps the global 32-bit seed as seed * 257 * 65537 + 1, wrapping modulo 2^32, stores it
        /// back and returns its top 8 bits in V0 (0 to 255). Starting from seed 1: 257 * 65537 =
        /// 0x01010101, plus 1 gives 0x01010102, so the result is 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_rchi(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2148073472u;
            c.V1 = a.ReadU32(c.V1 + 30904u);
            c.V0 = c.V1 << 8;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.At = 2148073472u;
            a.WriteU32(c.At + 30904u, c.V0);
            c.V0 = c.V0 >> 24;
            return;
        }

        /// <summary>PreHook</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_Update(CpuContext c, IMemory m) {
            // Returns without calling RCHI_Update_Impl when PreHook.Run with
            // WidescreenPatch.UpdateWide returns false.
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) { return; }
            RCHI_Update_Impl(c, m);
        }

        /// <summary>
        /// Runs the per-frame pass: counters first, then the global countdown, then every slot in
        /// address order. S1 walks slot starts while S0 stays 72 bytes ahead, so S0's negative
        /// offsets reach the earlier fields of the slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_Update_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40u;
            c.A0 = 0u;
            // Walks 32 halfword counters from the base in A2. Adding A1 = 65535 and keeping the
            // low 16 bits is a decrement, and counters already at zero are left alone, so each one
            // counts down to 0 and stops.
            c.A2 = 2149253120u;
            c.A2 = c.A2 - 21792u;
            c.A1 = 65535u;
            a.WriteU32(c.SP + 32u, c.RA);
            a.WriteU32(c.SP + 28u, c.S1);
            a.WriteU32(c.SP + 24u, c.S0);
            c.V0 = c.A0 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                // (A0 << 16) >> 15 sign-extends the index and doubles it into a byte offset; for
                // example, index 5 reads base + 10.
                c.V0 = (uint) ((int) c.V0 >> 15);
                c.V1 = c.V0 + c.A2;
                c.V0 = a.ReadU16(c.V1);
                if (c.V0 == 0u) {
                    c.V0 = c.A0 + 1u;
                }
                else {
                    c.V0 = c.A0 + 1u;
                    c.V0 = a.ReadU16(c.V1);
                    c.V0 = c.V0 + c.A1;
                    a.WriteU16(c.V1, (ushort) c.V0);
                    c.V0 = c.A0 + 1u;
                }
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint) ((int) c.V0 >> 16);
                c.V0 = (uint) ((int) c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = c.A0 << 16;
            }
            c.V0 = c.A0 << 16;
            // A non-zero global countdown word is decremented. When it reaches zero, the code
            // address held in a second global is called, with A0 set to the word 4 bytes after the
            // countdown. A countdown that is already zero is left untouched.
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 29712u;
            c.V0 = a.ReadU32(c.V1);
            if (c.V0 == 0u) {
                c.V0 = c.V0 - 1u;
            }
            else {
                c.V0 = c.V0 - 1u;
                if (c.V0 != 0u) {
                    a.WriteU32(c.V1, c.V0);
                }
                else {
                    a.WriteU32(c.V1, c.V0);
                    c.A0 = 2148073472u;
                    c.A0 = a.ReadU32(c.A0 + 29716u);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14412u);
                    c.RA = 2149166280u;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            // Slots run from S1's start up to the end bound in 188-byte steps, which covers 36096
            // bytes or 192 slots; RCHI_UpdateStageEntities uses the same bounds.
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 25304u;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136u;
            c.V0 = (uint) (c.S1 < c.V0 ? 1 : 0);
            if (c.V0 == 0u) {
                c.S0 = c.S1 + 72u;
            }
            else {
                c.S0 = c.S1 + 72u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // A slot runs only when its update pointer at slot +40 is non-zero. If its +44
                    // halfword is zero as well, every check is skipped and the slot is called at
                    // once.
                    c.V0 = a.ReadU32(c.S0 - 32u);
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S0 - 28u);
                        if (c.V0 != 0u) {
                            // Flags live at slot +52. A negative value (top bit set) turns on the
                            // range test, where bit 0x40000000 selects the narrow band and its
                            // absence the wide band.
                            c.A1 = a.ReadU32(c.S0 - 20u);
                            if ((int) c.A1 >= 0) {
                                c.V0 = 33554432u;
                            }
                            else {
                                c.V0 = 33554432u;
                                c.V0 = 1073741824u;
                                c.V0 = c.A1 & c.V0;
                                c.A0 = a.ReadU16(c.S0 - 70u);
                                c.V1 = a.ReadU16(c.S0 - 66u);
                                if (c.V0 == 0u) {
                                    c.V0 = c.A0 + 64u;
                                }
                                else {
                                    // Narrow band: after masking to 16 bits, the +2 halfword plus
                                    // 64 must be under 385 and the +6 halfword plus 64 under 353,
                                    // so +2 may be -64..320 and +6 -64..288. For example, +2 = 321
                                    // gives 385 and the slot is destroyed; +2 = -65 wraps to 65535
                                    // and is destroyed too.
                                    c.V0 = c.A0 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint) (c.V0 < 385u ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        c.V0 = c.V1 + 64u;
                                        goto L1;
                                    }
                                    c.V0 = c.V1 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint) (c.V0 < 353u ? 1 : 0);
                                    if (c.V0 != 0u) {
                                        c.V0 = 33554432u;
                                        goto L0;
                                    }
                                    c.V0 = 33554432u;
                                    goto L1;
                                }
                                // Wide band: offsets of 128 with limits 513 and 481 allow +2 from
                                // -128 to 384 and +6 from -128 to 352.
                                c.V0 = c.A0 + 128u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint) (c.V0 < 513u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = c.V1 + 128u;
                                    goto L1;
                                }
                                c.V0 = c.V1 + 128u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint) (c.V0 < 481u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = 33554432u;
                                    goto L1;
                                }
                                c.V0 = 33554432u;
                            }
                            // Bit 0x2000000 adds a limit on +6. The +6 halfword plus one global
                            // halfword, taken as signed 16 bits, must not exceed another global
                            // halfword times 256 plus 128. With that second global at 1, the limit
                            // is 384, so a sum of 385 destroys the slot.
                            L0:;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                c.V0 = c.A1 & 15u;
                                goto L2;
                            }
                            c.V0 = c.A1 & 15u;
                            c.V0 = a.ReadU16(c.S0 - 66u);
                            c.A0 = 2147942400u;
                            c.A0 = a.ReadU16(c.A0 + 12434u);
                            c.V1 = 2147942400u;
                            c.V1 = a.ReadU16(c.V1 + 12456u);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 << 8;
                            c.V1 = c.V1 + 128u;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint) ((int) c.V0 >> 16);
                            c.V1 = c.V1 << 16;
                            c.V1 = (uint) ((int) c.V1 >> 16);
                            c.V1 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
                            if (c.V1 == 0u) {
                                c.V0 = c.A1 & 15u;
                                goto L2;
                            }
                            c.V0 = c.A1 & 15u;
                            // Destroyed slots advance S1 here and jump past the shared advance, so
                            // S1 still moves by exactly one slot.
                            L1:;
                            c.A0 = c.S1;
                            c.RA = 2149166536u;
                            DestroyEntity_rchi(c, m);
                            c.S1 = c.S1 + 188u;
                            goto L4;
                            L2:;
                            // A non-zero low nibble of the flags is a countdown. It picks a
                            // halfword from the fixed table at byte offset (slot byte +73 * 2 +
                            // flag bit 0) * 2, decrements the flags word (which cannot borrow out
                            // of a non-zero nibble) and writes the table value to slot +22.
                            if (c.V0 == 0u) {
                                c.V1 = c.A1 & 1u;
                            }
                            else {
                                c.V1 = c.A1 & 1u;
                                c.V0 = a.ReadU8(c.S0 + 1u);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V1 = a.ReadU32(c.S0 - 20u);
                                c.At = 2149056512u;
                                c.At = c.At + c.V0;
                                c.V0 = a.ReadU16(c.At + 2332u);
                                c.V1 = c.V1 - 1u;
                                a.WriteU32(c.S0 - 20u, c.V1);
                                c.V1 = c.V1 & 15u;
                                if (c.V1 != 0u) {
                                    a.WriteU16(c.S0 - 50u, (ushort) c.V0);
                                }
                                else {
                                    a.WriteU16(c.S0 - 50u, (ushort) c.V0);
                                    c.V0 = a.ReadU16(c.S0 + 34u);
                                    a.WriteU16(c.S0 + 34u, (ushort) 0);
                                    a.WriteU16(c.S0 - 50u, (ushort) c.V0);
                                }
                            }
                            // If 0x20000000 is set and 0x10000000 is clear, the slot is skipped
                            // this pass unless it lies inside the narrow band.
                            c.V0 = 536870912u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                c.V0 = 268435456u;
                            }
                            else {
                                c.V0 = 268435456u;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0u) {
                                    c.V0 = a.ReadU16(c.S0 - 70u);
                                    c.V0 = c.V0 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint) (c.V0 < 385u ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        goto L3;
                                    }
                                    c.V0 = a.ReadU16(c.S0 - 66u);
                                    c.V0 = c.V0 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint) (c.V0 < 353u ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        goto L3;
                                    }
                                }
                            }
                            // A non-zero signed halfword at slot +88 is decremented. While it was
                            // non-zero, the slot is skipped unless flag 0x100000 is set; once it
                            // is zero, it no longer blocks the call.
                            c.V0 = (uint) (short) a.ReadU16(c.S0 + 16u);
                            if (c.V0 == 0u) {
                                c.V1 = c.V0;
                            }
                            else {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 1u;
                                a.WriteU16(c.S0 + 16u, (ushort) c.V0);
                                c.V0 = 1048576u;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0u) {
                                    goto L3;
                                }
                            }
                            // When a global word is non-zero, slots with any bit of 0x2100 still
                            // run. Slots with only 0x200 run when the low two bits of another
                            // global are zero, and all other slots are skipped.
                            c.V0 = 2148073472u;
                            c.V0 = a.ReadU32(c.V0 + 29692u);
                            if (c.V0 == 0u) {
                                c.V0 = c.A1 & 8448u;
                            }
                            else {
                                c.V0 = c.A1 & 8448u;
                                if (c.V0 != 0u) {
                                    c.V0 = c.A1 & 512u;
                                }
                                else {
                                    c.V0 = c.A1 & 512u;
                                    if (c.V0 == 0u) {
                                        goto L3;
                                    }
                                    c.V0 = 2147745792u;
                                    c.V0 = a.ReadU32(c.V0 - 14140u);
                                    c.V0 = c.V0 & 3u;
                                    if (c.V0 != 0u) {
                                        goto L3;
                                    }
                                }
                            }
                        }
                        // Before the call, the slot address is stored in a global and passed in
                        // A0. After the call returns, the halfword at slot +68 and the byte at
                        // slot +72 are cleared.
                        c.V0 = a.ReadU32(c.S0 - 32u);
                        c.At = 2147942400u;
                        a.WriteU32(c.At - 15432u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 2149166824u;
                        Dispatcher.Call(c, m, c.V0);
                        a.WriteU16(c.S0 - 4u, (ushort) 0);
                        a.WriteU8(c.S0, (byte) 0);
                    }
                    L3:;
                    c.S1 = c.S1 + 188u;
                    L4:;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 4136u;
                    c.V0 = (uint) (c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S0 = c.S0 + 188u;
                }
                c.S0 = c.S0 + 188u;
            }
            c.RA = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
            return;
        }

        /// <summary>
        /// Walks the same 192 slots with fewer checks. Slots with a non-zero update pointer and a
        /// zero +44 halfword are always called; those with a non-zero +44 are called only when flag
        /// 0x10000 is set, and in that case the low-nibble countdown runs first. S2 holds the
        /// halfword table base used by that countdown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_UpdateStageEntities(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 25304u;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136u;
            c.V0 = (uint) (c.S1 < c.V0 ? 1 : 0);
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 24u, c.S2);
            if (c.V0 == 0u) {
                a.WriteU32(c.SP + 16u, c.S0);
            }
            else {
                a.WriteU32(c.SP + 16u, c.S0);
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 2332u;
                c.S0 = c.S1 + 72u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.S0 - 32u);
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S0 - 28u);
                        if (c.V0 == 0u) {
                            c.V0 = 65536u;
                        }
                        else {
                            c.V0 = 65536u;
                            c.V1 = a.ReadU32(c.S0 - 20u);
                            c.V0 = c.V1 & c.V0;
                            if (c.V0 == 0u) {
                                c.V0 = c.V1 & 15u;
                                goto L0;
                            }
                            c.V0 = c.V1 & 15u;
                            if (c.V0 != 0u) {
                                c.V0 = a.ReadU8(c.S0 + 1u);
                                // The table index takes bit 0 of the halfword read at slot +52
                                // together with the byte at slot +73. The 32-bit flags are then
                                // decremented as in RCHI_Update_Impl.
                                c.V1 = a.ReadU16(c.S0 - 20u);
                                c.V0 = c.V0 << 1;
                                c.V1 = c.V1 & 1u;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.S2;
                                c.V1 = a.ReadU32(c.S0 - 20u);
                                c.V0 = a.ReadU16(c.V0);
                                c.V1 = c.V1 - 1u;
                                a.WriteU32(c.S0 - 20u, c.V1);
                                c.V1 = c.V1 & 15u;
                                if (c.V1 != 0u) {
                                    a.WriteU16(c.S0 - 50u, (ushort) c.V0);
                                }
                                else {
                                    a.WriteU16(c.S0 - 50u, (ushort) c.V0);
                                    c.V0 = a.ReadU16(c.S0 + 34u);
                                    a.WriteU16(c.S0 + 34u, (ushort) 0);
                                    a.WriteU16(c.S0 - 50u, (ushort) c.V0);
                                }
                            }
                        }
                        // Uses the same call sequence as the main pass: the slot address is stored
                        // globally and in A0, and slot +68 and +72 are cleared afterwards.
                        c.V0 = a.ReadU32(c.S0 - 32u);
                        c.At = 2147942400u;
                        a.WriteU32(c.At - 15432u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 2149167084u;
                        Dispatcher.Call(c, m, c.V0);
                        a.WriteU16(c.S0 - 4u, (ushort) 0);
                        a.WriteU8(c.S0, (byte) 0);
                    }
                    L0:;
                    c.S1 = c.S1 + 188u;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 4136u;
                    c.V0 = (uint) (c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S0 = c.S0 + 188u;
                }
                c.S0 = c.S0 + 188u;
            }
            // Reloads RA and S0 through S2, which were saved in the 32-byte frame.
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>PreHook</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_HitDetection(CpuContext c, IMemory m) {
            // Returns without calling RCHI_HitDetection_Impl when PreHook.Run with
            // WidescreenPatch.HitDetectionWide returns false.
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) { return; }
            RCHI_HitDetection_Impl(c, m);
        }
    }
}
