/*
 * These methods run entity logic on a CPU register context and a byte-addressed memory image.
 * Arguments arrive in A0/A1 and results come back in V0, and each method saves RA and any S
 * registers it uses on a frame carved from SP, restoring them before it returns.
 * EntityFrozenShadeIcicleUnk keeps an entity in line with a parent record. func_us_801D37A4 and
 * func_us_801D38E4 choose the next step through SetStep_no4, using player distance, random bits
 * and a countdown. func_us_801D3918 animates an entity, adjusts its word 8 by a table step and
 * checks collision.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;


namespace Recompiled {
    public static partial class SoTN_no4 {

        /// <summary>
        /// Reads the parent pointer at offset 96, copies the parent's first two words and its
        /// halfword 60 into the entity, then calls UnkEntityFunc0_no4 and MoveEntity_no4 on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityFrozenShadeIcicleUnk(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory memory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 32u;
            memory.WriteU32((c.SP + 16u), c.S0);
            // S0 holds the entity through the method because A0 is overwritten with each call's
            // argument.
            c.S0 = c.A0;
            memory.WriteU32((c.SP + 24u), c.RA);
            memory.WriteU32((c.SP + 20u), c.S1);
            c.S1 = memory.ReadU32((c.S0 + 96u));
            c.V1 = memory.ReadU16((c.S1 + 38u));
            c.V0 = 71u;
            // DestroyEntity_no4 is skipped only when the parent's halfword 38 is 71 and the
            // parent's word 96 points back at this entity; in every other case it runs, and
            // control still reaches L0.
            if (c.V1 == c.V0) {
                c.V0 = memory.ReadU32((c.S1 + 96u));
                if (c.V0 == c.S0) {
                    goto L0;
                }
            }
            c.A0 = c.S0;
            c.RA = 2149432368u;
            DestroyEntity_no4(c, m);
            L0:
            c.V0 = memory.ReadU16((c.S0 + 44u));
            // A zero halfword 44 selects the setup path, which initialises from the data at base
            // plus 3196 and sets bytes 70 and 71 to 2.
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3196u;
                c.RA = 2149432400u;
                InitializeEntity_no4(c, m);
                // 0x3FFF0000 | 0xFFFF gives 0x3FFFFFFF, so the AND below clears only the top two
                // bits of word 52.
                c.V0 = 1073676288u;
                c.V0 = c.V0 | 65535u;
                c.V1 = memory.ReadU32((c.S0 + 52u));
                c.A0 = 2u;
                memory.WriteU8((c.S0 + 70u), (byte)c.A0);
                memory.WriteU8((c.S0 + 71u), (byte)c.A0);
                c.V1 = c.V1 & c.V0;
                memory.WriteU32((c.S0 + 52u), c.V1);
            }
            // Words 0 and 4 are copied from the parent on every call, not only during setup.
            c.V0 = memory.ReadU32(c.S1);
            memory.WriteU32(c.S0, c.V0);
            c.V0 = memory.ReadU32((c.S1 + 4u));
            memory.WriteU32((c.S0 + 4u), c.V0);
            c.V0 = memory.ReadU16((c.S1 + 60u));
            // A nonzero parent value is copied with bit 0 forced on, e.g. 0x0010 becomes 0x0011;
            // zero stays zero.
            if (c.V0 != 0u) {
                c.V0 = memory.ReadU16((c.S1 + 60u));
                c.V0 = c.V0 | 1u;
                memory.WriteU16((c.S0 + 60u), (ushort)c.V0);
            }
            else {
                memory.WriteU16((c.S0 + 60u), (ushort)0);
            }
            // MoveEntity_no4 runs last, after all copied fields are in place.
            c.A0 = memory.ReadU16((c.S0 + 48u));
            c.A1 = 6144u;
            c.RA = 2149432508u;
            UnkEntityFunc0_no4(c, m);
            c.A0 = c.S0;
            c.RA = 2149432516u;
            MoveEntity_no4(c, m);
            c.RA = memory.ReadU32((c.SP + 24u));
            c.S1 = memory.ReadU32((c.SP + 20u));
            c.S0 = memory.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }
        /// <summary>
        /// Picks the next step either from the player's X distance or from a countdown on the
        /// record whose pointer is held in a global word.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801D37A4_no4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory memory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU32((c.V0 + 12076u));
            c.SP = c.SP - 24u;
            // The mask 7168 (0x1C00) tests three bits of the global word; any set bit takes the
            // distance branch instead of the countdown.
            c.V0 = c.V0 & 7168u;
            if (c.V0 == 0u) {
                memory.WriteU32((c.SP + 16u), c.RA);
            }
            else {
                memory.WriteU32((c.SP + 16u), c.RA);
                c.RA = 2149432572u;
GetDistanceToPlayerX_no4(c, m);
                // Signed compare: a distance under 73 changes nothing; otherwise a random low bit
                // decides whether step 9 is set.
                c.V0 = (((int)c.V0 < 73) ? 1u : 0u);
                if (c.V0 != 0u) {
                    goto L0;
                }
                c.RA = 2149432592u;
Random_no4(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    goto L0;
                }
                c.A0 = 9u;
                c.RA = 2149432612u;
SetStep_no4(c, m);
                goto L0;
            }
            // The record pointer is read again after every call, because calls may replace V0, V1
            // and A0.
            c.V1 = 2147942400u;
            c.V1 = memory.ReadU32((c.V1 - 15432u));
            c.V0 = memory.ReadU8((c.V1 + 124u));
            // Byte 124 counts down as an 8-bit value, and a new step is chosen only when it
            // reaches zero.
            c.V0 = c.V0 - 1u;
            memory.WriteU8((c.V1 + 124u), (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u) {
                c.A0 = 2147942400u;
                c.A0 = memory.ReadU32((c.A0 - 15432u));
                c.V0 = memory.ReadU8((c.A0 + 132u));
                // Byte 132 goes up by one on each reload, and its low three bits index an
                // eight-entry byte table of steps; e.g. 13 picks entry 5 and leaves 14 behind.
                c.V1 = c.V0 + 1u;
                c.V0 = c.V0 & 7u;
                memory.WriteU8((c.A0 + 132u), (byte)c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = memory.ReadU8((c.At + 11024u));
                c.RA = 2149432712u;
SetStep_no4(c, m);
                c.RA = 2149432720u;
Random_no4(c, m);
                // Two random bits pick one of four reload values for the countdown at byte 124.
                c.V0 = c.V0 & 3u;
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU32((c.V1 - 15432u));
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU8((c.At + 11032u));
                memory.WriteU8((c.V1 + 124u), (byte)c.V0);
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32((c.V0 - 15432u));
                c.V0 = memory.ReadU16((c.V0 + 48u));
                // Step 11 is set only when halfword 48 is nonzero, the X distance is 81 or more
                // and a random bit is 1, and it replaces the step just set.
                if (c.V0 != 0u) {
                    c.RA = 2149432788u;
GetDistanceToPlayerX_no4(c, m);
                    c.V0 = (((int)c.V0 < 81) ? 1u : 0u);
                    if (c.V0 == 0u) {
                        c.RA = 2149432808u;
Random_no4(c, m);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u) {
                            c.A0 = 11u;
                            c.RA = 2149432828u;
SetStep_no4(c, m);
                        }
                    }
                }
                // Word 8 of the record is cleared on every reload, whatever step was taken.
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32((c.V0 - 15432u));
                memory.WriteU32((c.V0 + 8u), 0u);
            }
            L0:
            c.RA = memory.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Sets step 3 when GetDistanceToPlayerY_no4 returns a signed distance of 65 or more; below
        /// that nothing changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801D38E4_no4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory memory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 24u;
            memory.WriteU32((c.SP + 16u), c.RA);
            c.RA = 2149432876u;
GetDistanceToPlayerY_no4(c, m);
            c.V0 = (((int)c.V0 < 65) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.A0 = 3u;
                c.RA = 2149432896u;
SetStep_no4(c, m);
            }
            c.RA = memory.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// A0 is the entity and the low byte of A1 indexes three parallel tables: animation
        /// pointers, halfword limits and word steps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801D3918_no4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory memory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 32u;
            memory.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            memory.WriteU32((c.SP + 20u), c.S1);
            c.S1 = c.A1;
            c.V0 = c.S1 & 255u;
            c.V0 = c.V0 << 2;
            memory.WriteU32((c.SP + 24u), c.RA);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = memory.ReadU32((c.At + 11360u));
            c.A1 = c.S0;
            c.RA = 2149432964u;
AnimateEntity_no4(c, m);
            // Only when bit 128 of AnimateEntity_no4's result is set, halfword 44 is 7 and
            // halfword 80 is not 3: if byte 136 differs from halfword 20, word 8 is negated, and
            // byte 136 then takes the low byte of halfword 20.
            c.V0 = c.V0 & 128u;
            if (c.V0 == 0u) {
                c.V0 = 7u;
            }
            else {
                c.V0 = 7u;
                c.V1 = memory.ReadU16((c.S0 + 44u));
                if (c.V1 != c.V0) {
                    c.V0 = 3u;
                }
                else {
                    c.V0 = 3u;
                    c.V1 = memory.ReadU16((c.S0 + 80u));
                    if (c.V1 != c.V0) {
                        c.V1 = memory.ReadU8((c.S0 + 136u));
                        c.V0 = memory.ReadU16((c.S0 + 20u));
                        if (c.V1 != c.V0) {
                            c.V0 = memory.ReadU32((c.S0 + 8u));
                            c.V0 = 0u - c.V0;
                            memory.WriteU32((c.S0 + 8u), c.V0);
                        }
                        c.V0 = memory.ReadU8((c.S0 + 20u));
                        memory.WriteU8((c.S0 + 136u), (byte)c.V0);
                    }
                }
            }
            // The limit table is read with index*2 because it holds halfwords, and the step table
            // with index*4 because it holds words.
            c.A1 = c.S1 & 255u;
            c.V0 = c.A1 << 1;
            c.V1 = memory.ReadU16((c.S0 + 80u));
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU16((c.At + 11136u));
            c.S1 = memory.ReadU32((c.S0 + 8u));
            // Unsigned compare of halfword 80 with the limit. Below the limit, byte 136 being zero
            // adds the step and nonzero subtracts it; at or above the limit the sense flips, and a
            // zero word 8 is stored unchanged. Example: below the limit with byte 136 = 1, 0x8000
            // minus a 0x1000 step gives 0x7000.
            c.V1 = ((c.V1 < c.V0) ? 1u : 0u);
            if (c.V1 == 0u) {
                if (c.S1 == 0u) {
                    goto L1;
                }
                c.V0 = memory.ReadU8((c.S0 + 136u));
                if (c.V0 != 0u) {
                    c.V0 = c.A1 << 2;
                    goto L0;
                }
                c.V0 = c.A1 << 2;
            }
            else {
                c.V0 = memory.ReadU8((c.S0 + 136u));
                if (c.V0 == 0u) {
                    c.V0 = c.A1 << 2;
                    goto L0;
                }
                c.V0 = c.A1 << 2;
            }
            c.V0 = c.A1 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32((c.At + 11144u));
            c.S1 = c.S1 - c.V0;
            goto L1;
            L0:
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32((c.At + 11144u));
            c.S1 = c.S1 + c.V0;
            // The new value is stored to word 8 before the collision call, which gets the data at
            // base plus 11376.
            L1:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11376u;
            memory.WriteU32((c.S0 + 8u), c.S1);
            c.RA = 2149433204u;
UnkCollisionFunc2_no4(c, m);
            // When the collision result has both 0x20 and 0x40 set, the new word 8 value is
            // subtracted from the entity's word 0.
            c.V0 = c.V0 & 96u;
            c.V1 = 96u;
            if (c.V0 == c.V1) {
                c.V0 = memory.ReadU32(c.S0);
                c.V0 = c.V0 - c.S1;
                memory.WriteU32(c.S0, c.V0);
            }
            c.RA = memory.ReadU32((c.SP + 24u));
            c.S1 = memory.ReadU32((c.SP + 20u));
            c.S0 = memory.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }
    }
}
