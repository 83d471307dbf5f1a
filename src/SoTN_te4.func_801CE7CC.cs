/*
 * Three per-frame entity routines that share one pattern. Each saves its callee-saved registers on
 * the emulated stack and keeps the entity pointer from A0 in S0 or S1. Each then branches on the
 * 16-bit state at entity offset 44, and any state it does not handle goes straight to the
 * epilogue. The handled states call TE4_InitializeEntity with a table pointer, advance the entity
 * through TE4_AnimateEntity and func_801C2B70, and end it with TE4_DestroyEntity. func_801CE900
 * adds random or table-driven starting values and a countdown at offset 128, and spawns a child
 * through TE4_AllocEntity and TE4_CreateEntityFromEntity before removing itself.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_te4 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CE7CC(CpuContext c, IMemory m) {
            // The memory interface is cast to PSMemory for the typed reads and writes; any other
            // IMemory implementation throws InvalidCastException here.
            PSMemory mem = (PSMemory)m;
            // Reserves 24 bytes of emulated stack, with S0 and RA saved in its top two words and
            // restored at label_1, so the caller's values survive the nested calls.
            c.SP = c.SP - 24u;
            mem.WriteU32((c.SP + 16u),c.S0);
            c.S0 = c.A0;
            mem.WriteU32((c.SP + 20u),c.RA);
            // State 0 initializes and then runs the state-1 code, state 1 jumps to label_0, and
            // any other value exits without work.
            c.V1 = mem.ReadU16((c.S0 + 44u));
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto label_1;
                }
                goto label_0;
            }
            // A0 gets the sum of the two constants, which is the pointer handed to
            // TE4_InitializeEntity.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2564u;
            c.RA = 2149378060u;// TE4_InitializeEntity
            TE4_InitializeEntity(c, m);
            c.V0 = 16u;
            // After initialization a byte of 16 is stored at offset 24 before control falls
            // through into the per-frame code.
            mem.WriteU8((c.S0 + 24u),((byte)c.V0));
            label_0:
            c.V0 = mem.ReadU32((c.S0 + 156u));
            c.V1 = mem.ReadU32(c.V0);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7552u;
            mem.WriteU32((c.S0 + 0u),c.V1);
            c.V0 = mem.ReadU32((c.V0 + 4u));
            c.A1 = c.S0;
            mem.WriteU32((c.S0 + 4u),c.V0);
            c.RA = 2149378108u;// TE4_AnimateEntity
            // TE4_AnimateEntity takes the table pointer in A0 and this entity in A1; a zero result
            // in V0 destroys the entity.
            TE4_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 2149378124u;// TE4_DestroyEntity
                TE4_DestroyEntity(c, m);
            }
            label_1:
            c.RA = mem.ReadU32((c.SP + 20u));
            c.S0 = mem.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Same two-state shape as func_801CE7CC, but this entity also goes through func_801C2B70
        /// every frame and ends when bit 256 of its word at offset 52 is set, not on the animation
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CE860(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32((c.SP + 16u),c.S0);
            c.S0 = c.A0;
            mem.WriteU32((c.SP + 20u),c.RA);
            c.V1 = mem.ReadU16((c.S0 + 44u));
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto label_1;
                }
                goto label_0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2552u;
            c.RA = 2149378208u;// TE4_InitializeEntity
            TE4_InitializeEntity(c, m);
            // The halfword at offset 20 picks the sign of the word stored at offset 8: nonzero
            // stores 393216, and zero stores 4294574080, which is 2^32 - 393216, or -393216 as a
            // signed word.
            c.V0 = mem.ReadU16((c.S0 + 20u));
            if (c.V0 != 0u) {
                c.V0 = 393216u;
            } else {
                c.V0 = 393216u;
                c.V0 = 4294574080u;
            }
            mem.WriteU32((c.S0 + 8u),c.V0);
            label_0:
            c.RA = 2149378240u;// func_801C2B70
            // func_801C2B70 runs every frame, the first one included, before the animation step.
            func_801C2B70(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7572u;
            c.A1 = c.S0;
            c.RA = 2149378256u;// TE4_AnimateEntity
            TE4_AnimateEntity(c, m);
            // The word at offset 52 is masked with 256, and the entity is destroyed only when that
            // bit is set.
            c.V0 = mem.ReadU32((c.S0 + 52u));
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 2149378284u;// TE4_DestroyEntity
                TE4_DestroyEntity(c, m);
            }
            label_1:
            c.RA = mem.ReadU32((c.SP + 20u));
            c.S0 = mem.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Four-state entity. State 0 sets up motion, states 1 and 2 move and add 6144 to the word
        /// at offset 12 each frame, and state 3 is a two-phase timed stage that spawns a child and
        /// then destroys itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CE900(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32((c.SP + 20u),c.S1);
            c.S1 = c.A0;
            mem.WriteU32((c.SP + 28u),c.RA);
            mem.WriteU32((c.SP + 24u),c.S2);
            mem.WriteU32((c.SP + 16u),c.S0);
            // State 1 falls past the large else block to the animate-and-move code, 0 runs
            // initialization, 2 goes to label_0, 3 goes to label_1, and any other value exits. A0
            // is set to 1 here and still holds 1 when state 3 compares its substate.
            c.V1 = mem.ReadU16((c.S1 + 44u));
            c.A0 = 1u;
            if (c.V1 == c.A0) {
                c.V0 = (((int)c.V1 < 2) ? 1u : 0u);
            } else {
                c.V0 = (((int)c.V1 < 2) ? 1u : 0u);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto label_2;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto label_0;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto label_2;
                    }
                    goto label_1;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2564u;
                c.RA = 2149378412u;// TE4_InitializeEntity
                TE4_InitializeEntity(c, m);
                // The halfword at offset 48 selects random starting values when it is zero, and
                // otherwise the table-driven or short setup.
                c.V0 = mem.ReadU16((c.S1 + 48u));
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    mem.WriteU16((c.S1 + 44u),((ushort)c.V0));
                    c.RA = 2149378436u;// Random_te4
                    Random_te4(c, m);
                    // The magnitude is (rand & 31) + 16, giving 16 to 47. The angle is rand*6 +
                    // 2304, cut to its low 16 bits and sign-extended. For example, rolls of 5 and
                    // 10 give magnitude 21 and angle 2364.
                    c.V0 = c.V0 & 31u;
                    c.S2 = c.V0 + 16u;
                    c.RA = 2149378448u;// Random_te4
                    Random_te4(c, m);
                    c.S0 = c.V0 << 1;
                    c.S0 = c.S0 + c.V0;
                    c.S0 = c.S0 << 1;
                    c.S0 = c.S0 + 2304u;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)(((int)c.S0) >> 16);
                    c.A0 = c.S0;
                    c.RA = 2149378480u;// rcos
                    SoTN_main.rcos(c, m);
                    // The low 32 bits of magnitude times rcos go to offset 8, and magnitude times
                    // rsin goes to offset 12. HI receives the upper half but is not read.
                    ulong _multResult0 = (ulong)((long)(int)c.S2 * (long)(int)c.V0);
                    c.LO = (uint)_multResult0;
                    c.HI = (uint)(_multResult0 >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    mem.WriteU32((c.S1 + 8u),c.V0);
                    c.RA = 2149378500u;// rsin
                    SoTN_main.rsin(c, m);
                    ulong _multResult1 = (ulong)((long)(int)c.S2 * (long)(int)c.V0);
                    c.LO = (uint)_multResult1;
                    c.HI = (uint)(_multResult1 >> 32);
                    c.V0 = c.LO;
                    mem.WriteU32((c.S1 + 12u),c.V0);
                    goto label_2;
                }
                c.V0 = mem.ReadU16((c.S1 + 48u));
                c.V1 = mem.ReadU16((c.S1 + 48u));
                mem.WriteU16((c.S1 + 86u),((ushort)c.V0));
                // Values below 59 set byte 4 at offset 25 and move to state 2. Larger values index
                // 12-byte records from base+7624 at (value-59)*12, so 61 reads the record at +24.
                c.V0 = ((c.V1 < 59u) ? 1u : 0u);
                if (c.V0 != 0u) {
                    c.V0 = 4u;
                } else {
                    c.V0 = 4u;
                    c.S2 = c.V1 - 59u;
                    c.V0 = c.S2 << 1;
                    c.V0 = c.V0 + c.S2;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2149056512u;
                    c.V1 = c.V1 + 7624u;
                    c.V1 = c.V0 + c.V1;
                    c.A0 = mem.ReadU32((c.V1 + 4u));
                    // The word at record+4 goes to offset 8, negated when offset 20 is nonzero.
                    // Then +8 goes to offset 12, the halfword at +0 to the timer at 128 and the
                    // byte at +2 to offset 134, and the state becomes 3.
                    c.V0 = mem.ReadU16((c.S1 + 20u));
                    if (c.V0 == 0u) {
                        mem.WriteU32((c.S1 + 8u),c.A0);
                    } else {
                        mem.WriteU32((c.S1 + 8u),c.A0);
                        c.V0 = 0u - c.A0;
                        mem.WriteU32((c.S1 + 8u),c.V0);
                    }
                    c.V0 = mem.ReadU32((c.V1 + 8u));
                    mem.WriteU32((c.S1 + 12u),c.V0);
                    c.V0 = mem.ReadU16((c.V1 + 0u));
                    mem.WriteU16((c.S1 + 128u),((ushort)c.V0));
                    c.V1 = mem.ReadU8((c.V1 + 2u));
                    c.V0 = 3u;
                    mem.WriteU16((c.S1 + 44u),((ushort)c.V0));
                    mem.WriteU8((c.S1 + 134u),((byte)c.V1));
                    goto label_2;
                }
                mem.WriteU8((c.S1 + 25u),((byte)c.V0));
                c.V0 = 2u;
                mem.WriteU16((c.S1 + 44u),((ushort)c.V0));
                goto label_2;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7584u;
            c.A1 = c.S1;
            c.RA = 2149378672u;// TE4_AnimateEntity
            TE4_AnimateEntity(c, m);
            c.RA = 2149378680u;// func_801C2B70
            func_801C2B70(c, m);
            c.V0 = mem.ReadU32((c.S1 + 12u));
            // State 1 adds 6144 to the word at offset 12 after moving, and state 2 does the same
            // and also adds 128 to the halfword at offset 30.
            c.V0 = c.V0 + 6144u;
            mem.WriteU32((c.S1 + 12u),c.V0);
            goto label_2;
            label_0:
            c.RA = 2149378708u;// func_801C2B70
            func_801C2B70(c, m);
            c.V0 = mem.ReadU32((c.S1 + 12u));
            c.V1 = mem.ReadU16((c.S1 + 30u));
            c.V0 = c.V0 + 6144u;
            c.V1 = c.V1 + 128u;
            mem.WriteU32((c.S1 + 12u),c.V0);
            mem.WriteU16((c.S1 + 30u),((ushort)c.V1));
            goto label_2;
            label_1:
            c.V0 = mem.ReadU16((c.S1 + 46u));
            if (c.V0 != 0u) {
                if (c.V0 != c.A0) {
                    goto label_2;
                }
            } else {
                c.V0 = mem.ReadU16((c.S1 + 128u));
                c.V0 = c.V0 - 1u;
                mem.WriteU16((c.S1 + 128u),((ushort)c.V0));
                // Shifting left by 16 tests only the low halfword, so a timer of 1 fires on
                // reaching 0, while a timer already at 0 wraps to 65535 and keeps waiting.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    c.V1 = 32u;
                    goto label_2;
                }
                c.V1 = 32u;
                c.V0 = mem.ReadU16((c.S1 + 46u));
                mem.WriteU16((c.S1 + 128u),((ushort)c.V1));
                c.V0 = c.V0 + 1u;
                mem.WriteU16((c.S1 + 46u),((ushort)c.V0));
                goto label_2;
            }
            c.RA = 2149378824u;// func_801C2B70
            func_801C2B70(c, m);
            // A nonzero byte at offset 134, taken from the table record, adds 8192 per frame to
            // offset 12 in this phase.
            c.V0 = mem.ReadU8((c.S1 + 134u));
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU32((c.S1 + 12u));
                c.V0 = c.V0 + 8192u;
                mem.WriteU32((c.S1 + 12u),c.V0);
            }
            c.V0 = mem.ReadU16((c.S1 + 128u));
            c.V0 = c.V0 - 1u;
            mem.WriteU16((c.S1 + 128u),((ushort)c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u) {
                // When the timer runs out, TE4_AllocEntity receives a range built from these
                // constants. A zero result means no child is made, but this entity is destroyed
                // either way.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149378900u;// TE4_AllocEntity
                TE4_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149378924u;// TE4_CreateEntityFromEntity
                    TE4_CreateEntityFromEntity(c, m);
                    // The child is given 1 at offset 48 and has 16 added to its halfword at offset
                    // 6.
                    c.V0 = mem.ReadU16((c.S0 + 6u));
                    c.V1 = 1u;
                    mem.WriteU16((c.S0 + 48u),((ushort)c.V1));
                    c.V0 = c.V0 + 16u;
                    mem.WriteU16((c.S0 + 6u),((ushort)c.V0));
                }
                c.A0 = c.S1;
                c.RA = 2149378952u;// TE4_DestroyEntity
                TE4_DestroyEntity(c, m);
            }
            label_2:
            c.RA = mem.ReadU32((c.SP + 28u));
            c.S2 = mem.ReadU32((c.SP + 24u));
            c.S1 = mem.ReadU32((c.SP + 20u));
            c.S0 = mem.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }
    }
}
