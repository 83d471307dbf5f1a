/*
 * Per-frame routines for several short-lived records, plus a helper that projects a rectangle to
 * screen space, all working on a shared register context and emulated memory. Each entity routine
 * takes a record address in A0 and reads its halfword 44: 0 runs one-time setup through
 * TE2_InitializeEntity, 1 runs the per-frame step, and any other value returns at once. Setup and
 * the later steps share nothing but the record's fields, so velocities, sizes and counters written
 * at setup drive later calls. Every routine saves the callee-saved registers and RA it uses on the
 * emulated stack, sets RA before each call, and restores them on exit. TE2_UnkPrimHelper follows a
 * pointer to a second record, builds a matrix from it, loads the matrix into Gte and projects four
 * corners into the caller's structure.
 */
using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_te2 {

        /// <summary>
        /// SoTN Method
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_EntityMinotaurAttackHitbox(CpuContext c, IMemory m) {
            // Ties this record to the record 188 bytes below it in memory. While that record's
            // halfword 38 equals 60, each call copies its position words (offsets 0 and 4) and its
            // halfword 20 into the same offsets here. Box offsets and sizes come from a table
            // indexed by that record's halfword 86. Any other value destroys this record.
            c.SP -= 24u;
            m.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 20u, c.RA);
            // State 0 runs setup and then falls through to the follow step in the same call; state
            // 1 runs only the follow step.
            c.V1 = m.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2824u;
            c.RA = 2149435776u;
            TE2_InitializeEntity(c, m);
            // Written after TE2_InitializeEntity returns, so this zero is not overwritten by it.
            m.WriteU16(c.S0 + 86u, (ushort)0);
            L0:
            c.V1 = m.ReadU16(c.S0 - 150u);
            c.V0 = 60u;
            if (c.V1 == c.V0) {
                // V0 is 1 on both paths that reach the copy below, and this is the value stored
                // into halfword 60.
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.A0 = c.S0;
                c.RA = 2149435804u;
                TE2_DestroyEntity(c, m);
                goto L1;
            }
            // Read as a signed halfword, so it is sign-extended before being used as a byte index
            // into the first table.
            c.A2 = (uint)(short)m.ReadU16(c.S0 - 102u);
            c.V1 = m.ReadU16(c.S0 - 168u);
            c.A0 = m.ReadU32(c.S0 - 188u);
            c.A1 = m.ReadU32(c.S0 - 184u);
            m.WriteU16(c.S0 + 60u, (ushort)c.V0);
            m.WriteU16(c.S0 + 20u, (ushort)c.V1);
            m.WriteU32(c.S0, c.A0);
            m.WriteU32(c.S0 + 4u, c.A1);
            c.At = 2149056512u;
            c.At = c.At + c.A2;
            // Two-level lookup: the byte found at the index selects a 4-byte entry in the second
            // table (byte × 4). For example, byte 3 selects the entry 12 bytes from that table's
            // start.
            c.V0 = m.ReadU8(c.At + 13508u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 13376u;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = m.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            // Shifting left 24 and then arithmetically right 24 sign-extends the byte, so 0xF0 is
            // stored as -16.
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            m.WriteU16(c.S0 + 16u, (ushort)c.V0);
            c.V0 = m.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            m.WriteU16(c.S0 + 18u, (ushort)c.V0);
            // The entry's last two bytes are copied unsigned into bytes 70 and 71.
            c.V0 = m.ReadU8(c.V1);
            m.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = m.ReadU8(c.V1 + 1u);
            m.WriteU8(c.S0 + 71u, (byte)c.V0);
            L1:
            c.RA = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        /// <summary>
        /// SoTN Method
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_EntityMinotaurFireball(CpuContext c, IMemory m) {
            // Setup gives the record a velocity from a table entry. On this call and every later
            // state-1 call, it then moves via func_801C610C and adds 8192 to word 12.
            c.SP -= 32u;
            m.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            m.WriteU32(c.SP + 28u, c.RA);
            m.WriteU32(c.SP + 20u, c.S1);
            m.WriteU32(c.SP + 16u, c.S0);
            c.V1 = m.ReadU16(c.S2 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2836u;
            c.RA = 2149436028u;
            TE2_InitializeEntity(c, m);
            // Halfword 48 selects an 8-byte entry (index × 8). Word 4 of the entry is the angle
            // for rcos and rsin, and word 0 is the speed. For example, index 2 selects the entry
            // at offset 16.
            c.V0 = m.ReadU16(c.S2 + 48u);
            c.V0 = c.V0 << 3;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.S1 = m.ReadU32(c.At + 13572u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.S0 = m.ReadU32(c.At + 13568u);
            c.A0 = c.S1;
            c.RA = 2149436072u;
            SoTN_main.rcos(c, m);
            // The speed is negated, so both components come out with the opposite sign of the
            // cosine and sine.
            c.S0 = 0u - c.S0;
            {
                // The product is a signed 64-bit multiply, but only LO, the low 32 bits, is kept
                // before the shift.
                long prod = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }
            c.A0 = c.S1;
            c.V0 = c.LO;
            // rcos and rsin use 4096 for 1.0, and the right shift by 12 removes that scale.
            // Example: speed 0x20000 at angle 0 gives cosine 4096, so word 8 becomes -0x20000.
            c.V0 = (uint)((int)c.V0 >> 12);
            c.RA = 2149436100u;
            m.WriteU32(c.S2 + 8u, c.V0);
            SoTN_main.rsin(c, m);
            {
                long prod = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }
            c.V1 = m.ReadU16(c.S2 + 20u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            // A nonzero halfword 20 mirrors the result by negating word 8; word 12 is stored the
            // same way in both branches.
            if (c.V1 == 0u) {
                m.WriteU32(c.S2 + 12u, c.V0);
            } else {
                m.WriteU32(c.S2 + 12u, c.V0);
                c.V0 = m.ReadU32(c.S2 + 8u);
                c.V0 = 0u - c.V0;
                m.WriteU32(c.S2 + 8u, c.V0);
            }
            L0:
            c.RA = 2149436148u;
            func_801C610C(c, m);
            c.V0 = m.ReadU32(c.S2 + 12u);
            // The 8192 is added after each move. Starting from -0x20000, word 12 reaches 0 after
            // 16 calls.
            c.V0 = c.V0 + 8192u;
            m.WriteU32(c.S2 + 12u, c.V0);
            L1:
            c.RA = m.ReadU32(c.SP + 28u);
            c.S2 = m.ReadU32(c.SP + 24u);
            c.S1 = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }

        /// <summary>
        /// SoTN Method
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_EntityMinotaurSpitLiquid(CpuContext c, IMemory m) {
            // Setup derives a direction from angle halfword 30, mirrored when halfword 20 is
            // nonzero and offset by a random term. It sets a velocity of 36 times the sine and
            // cosine, along with sizes and a byte counter. Later state-1 calls move the record,
            // grow halfwords 26 and 28, count byte 108 down and run TE2_AnimateEntity, destroying
            // the record when that returns 0. Setup returns without running the first update.
            c.SP -= 32u;
            m.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            m.WriteU32(c.SP + 24u, c.RA);
            m.WriteU32(c.SP + 16u, c.S0);
            c.V1 = m.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2848u;
            c.RA = 2149436260u;
            TE2_InitializeEntity(c, m);
            c.V1 = m.ReadU16(c.S1 + 20u);
            // 33131 goes into halfword 22 on both branches; only the nonzero branch also negates
            // halfword 30.
            c.V0 = 33131u;
            if (c.V1 == 0u) {
                m.WriteU16(c.S1 + 22u, (ushort)c.V0);
            } else {
                m.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S1 + 30u);
                c.V0 = 0u - c.V0;
                m.WriteU16(c.S1 + 30u, (ushort)c.V0);
            }
            // Cleared only after the mirror test above has read it.
            m.WriteU16(c.S1 + 20u, (ushort)0);
            c.RA = 2149436300u;
            Random_te2(c, m);
            // New angle = old angle + 128 - the Random_te2 result, kept as 16 bits; the
            // sign-extended copy in S0 feeds both rsin and rcos. Example: angle 0 and a random
            // value of 100 give 28.
            c.V1 = m.ReadU16(c.S1 + 30u);
            c.V1 = c.V1 + 128u;
            c.V1 = c.V1 - c.V0;
            c.S0 = c.V1 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            m.WriteU16(c.S1 + 30u, (ushort)c.V1);
            c.RA = 2149436336u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            // (v << 3) + v is 9v, and << 2 makes 36v, so word 8 gets 36 × sine with no shift by
            // 12. Example: sine 4096 gives 147456.
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            m.WriteU32(c.S1 + 8u, c.V1);
            c.RA = 2149436360u;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            // The cosine term is negated, so angle 0 (cosine 4096) gives -147456 in word 12.
            c.V1 = 0u - c.V1;
            c.V0 = 48u;
            m.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = 15u;
            m.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 64u;
            m.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 128u;
            m.WriteU16(c.S1 + 28u, (ushort)c.V0);
            c.V0 = 128u;
            m.WriteU32(c.S1 + 12u, c.V1);
            m.WriteU8(c.S1 + 108u, (byte)c.V0);
            // Setup ends here, so movement starts on the next call.
            goto L1;
            L0:
            c.RA = 2149436432u;
            func_801C610C(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 13168u;
            c.A1 = c.S1;
            c.V0 = m.ReadU16(c.S1 + 26u);
            c.V1 = m.ReadU8(c.S1 + 108u);
            // Halfwords 26 and 28 grow by 16 and 14 per call, so from 64 and 128 they reach 224
            // and 268 after ten calls.
            c.V0 = c.V0 + 16u;
            m.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S1 + 28u);
            // Adding 255 to a byte and storing it as a byte subtracts 1 with wraparound. From 128
            // it hits 0 after 128 calls and then wraps to 255; here the counter does not decide
            // destruction.
            c.V1 = c.V1 + 255u;
            m.WriteU8(c.S1 + 108u, (byte)c.V1);
            c.V0 = c.V0 + 14u;
            m.WriteU16(c.S1 + 28u, (ushort)c.V0);
            c.RA = 2149436484u;
            // A0 is a fixed-base data pointer and A1 is the record; a zero result in V0 leads to
            // TE2_DestroyEntity.
            TE2_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = c.S1;
                c.RA = 2149436500u;
                TE2_DestroyEntity(c, m);
            }
            L1:
            c.RA = m.ReadU32(c.SP + 24u);
            c.S1 = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }

        /// <summary>
        /// SoTN Method
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801DCC6C(CpuContext c, IMemory m) {
            // Setup fills size and timing fields, writes a random 0 or 1 into halfword 20, and
            // sets byte counter 108 to 96 - 2 × halfword 48. It then falls straight into the
            // update. Each update moves the record, subtracts 4096 from word 12, adds 8 to
            // halfword 26, takes 4 from halfword 28 and counts byte 108 down by 2. The record is
            // destroyed when the counter reaches 0 or TE2_AnimateEntity returns 0.
            c.SP -= 24u;
            m.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 20u, c.RA);
            c.V1 = m.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2284u;
            c.RA = 2149436588u;
            TE2_InitializeEntity(c, m);
            c.V1 = m.ReadU16(c.S0 + 48u);
            // Only the low 16 bits of this constant reach halfword 84.
            c.V0 = 4294934553u;
            m.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 92u;
            m.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = 600u;
            m.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 48u;
            m.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 11u;
            m.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 384u;
            m.WriteU16(c.S0 + 28u, (ushort)c.V0);
            c.V0 = 160u;
            m.WriteU16(c.S0 + 26u, (ushort)c.V0);
            // Read as signed, word 12 starts at -196608, and each update lowers it by 4096.
            c.V0 = 4294770688u;
            m.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = 96u;
            // The counter 96 - 2n is always even, so steps of 2 land exactly on 0. Example: n = 3
            // gives 90, and the record is destroyed on the 45th update, counting the one in the
            // setup call.
            c.V1 = c.V1 << 1;
            c.V0 = c.V0 - c.V1;
            m.WriteU8(c.S0 + 108u, (byte)c.V0);
            c.RA = 2149436676u;
            Random_te2(c, m);
            // Keeping only the lowest bit makes halfword 20 either 0 or 1.
            c.V0 = c.V0 & 1u;
            m.WriteU16(c.S0 + 20u, (ushort)c.V0);
            L0:
            c.RA = 2149436692u;
            func_801C610C(c, m);
            c.V0 = m.ReadU32(c.S0 + 12u);
            c.V1 = m.ReadU16(c.S0 + 26u);
            c.V0 = c.V0 - 4096u;
            m.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = m.ReadU8(c.S0 + 108u);
            c.V1 = c.V1 + 8u;
            m.WriteU16(c.S0 + 26u, (ushort)c.V1);
            // Adding 254 to a byte subtracts 2 modulo 256.
            c.V0 = c.V0 + 254u;
            m.WriteU8(c.S0 + 108u, (byte)c.V0);
            c.V0 = m.ReadU16(c.S0 + 28u);
            c.V1 = m.ReadU8(c.S0 + 108u);
            c.V0 = c.V0 - 4u;
            // A zero counter skips TE2_AnimateEntity and destroys the record. Otherwise the record
            // survives only while TE2_AnimateEntity returns nonzero. Halfword 28 gets the reduced
            // value on both branches.
            if (c.V1 == 0u) {
                m.WriteU16(c.S0 + 28u, (ushort)c.V0);
            } else {
                m.WriteU16(c.S0 + 28u, (ushort)c.V0);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13196u;
                c.A1 = c.S0;
                c.RA = 2149436764u;
                TE2_AnimateEntity(c, m);
                if (c.V0 != 0u) {
                    goto L1;
                }
            }
            c.A0 = c.S0;
            c.RA = 2149436780u;
            TE2_DestroyEntity(c, m);
            L1:
            c.RA = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        /// <summary>
        /// SoTN Method
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_UnkPrimHelper(CpuContext c, IMemory m) {
            // The first word of the structure in A0 points to a linked record. A matrix is built
            // from that record, and four rectangle corners sized by its halfwords 28 and 30 are
            // projected into screen words at offsets 8, 20, 32 and 44 of the structure. Byte 43 of
            // the structure holds flag bits: 8 advances the position, 32 adds X and Y rotation,
            // and 16 adds scaling.
            c.SP -= 144u;
            m.WriteU32(c.SP + 128u, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 140u, c.RA);
            m.WriteU32(c.SP + 136u, c.S2);
            m.WriteU32(c.SP + 132u, c.S1);
            // Eight bytes from a fixed base are copied to stack offset 120 with paired left/right
            // word accesses, which allow an unaligned source. This block becomes the angle vector
            // for RotMatrix.
            c.A1 = 2149318656u;
            c.A1 = c.A1 + 5396u;
            c.V0 = m.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = m.ReadWordRight(c.V0, c.A1);
            c.V1 = m.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = m.ReadWordRight(c.V1, c.A1 + 4u);
            m.WriteWordLeft(c.SP + 123u, c.V0);
            m.WriteWordRight(c.SP + 120u, c.V0);
            m.WriteWordLeft(c.SP + 127u, c.V1);
            m.WriteWordRight(c.SP + 124u, c.V1);
            c.V0 = m.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 8u;
            if (c.V0 == 0u) {
                c.A1 = c.SP + 120u;
            } else {
                c.A1 = c.SP + 120u;
                // Halfwords 20 (high) and 22 (low) are joined on the stack into one 32-bit value,
                // word 12 is added, and the halves are written back, so a carry out of 22 reaches
                // 20. Example: 20=5, 22=0xC000 and word 12=0x4000 give 20=6, 22=0.
                c.V0 = m.ReadU32(c.S0);
                c.V0 = m.ReadU16(c.V0 + 20u);
                m.WriteU16(c.SP + 18u, (ushort)c.V0);
                c.V0 = m.ReadU32(c.S0);
                c.V0 = m.ReadU16(c.V0 + 22u);
                m.WriteU16(c.SP + 16u, (ushort)c.V0);
                c.V1 = m.ReadU32(c.S0);
                c.V0 = m.ReadU32(c.SP + 16u);
                c.V1 = m.ReadU32(c.V1 + 12u);
                c.V0 = c.V0 + c.V1;
                m.WriteU32(c.SP + 16u, c.V0);
                c.V1 = m.ReadU32(c.S0);
                c.V0 = m.ReadU16(c.SP + 18u);
                m.WriteU16(c.V1 + 20u, (ushort)c.V0);
                c.V1 = m.ReadU32(c.S0);
                c.V0 = m.ReadU16(c.SP + 16u);
                m.WriteU16(c.V1 + 22u, (ushort)c.V0);
                // Word 16 is then added to word 8 of the same linked record.
                c.V1 = m.ReadU32(c.S0);
                c.V0 = m.ReadU32(c.V1 + 8u);
                c.A0 = m.ReadU32(c.V1 + 16u);
                c.V0 = c.V0 + c.A0;
                m.WriteU32(c.V1 + 8u, c.V0);
            }
            c.V0 = m.ReadU32(c.S0);
            c.A0 = c.A1;
            // Byte 42 of the linked record fills four 3-byte groups spaced 12 apart, written as (v
            // << 8) | v plus one more byte. For example, 0x80 gives 0x80, 0x80, 0x80 in each
            // group.
            c.V1 = m.ReadU8(c.V0 + 42u);
            c.S1 = c.SP + 88u;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            m.WriteU16(c.S0 + 40u, (ushort)c.V0);
            m.WriteU16(c.S0 + 28u, (ushort)c.V0);
            m.WriteU16(c.S0 + 16u, (ushort)c.V0);
            m.WriteU16(c.S0 + 4u, (ushort)c.V0);
            m.WriteU8(c.S0 + 42u, (byte)c.V1);
            m.WriteU8(c.S0 + 30u, (byte)c.V1);
            m.WriteU8(c.S0 + 18u, (byte)c.V1);
            m.WriteU8(c.S0 + 6u, (byte)c.V1);
            // Stack offsets 40 to 48 hold the translation vector (0, 0, 1024 - signed halfword
            // 24). Example: halfword 24 = 256 gives z = 768.
            m.WriteU32(c.SP + 40u, 0u);
            m.WriteU32(c.SP + 44u, 0u);
            c.V0 = m.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)m.ReadU16(c.V0 + 24u);
            c.V0 = 1024u;
            c.V0 = c.V0 - c.V1;
            m.WriteU32(c.SP + 48u, c.V0);
            c.RA = 2149437100u;
            // RotMatrix fills the matrix at stack offset 88; the X, Y and Z rotations below are
            // applied to that same matrix, so their order changes the result.
            SoTN_main.RotMatrix(c, m);
            c.V0 = m.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 32u;
            if (c.V0 != 0u) {
                c.V0 = m.ReadU32(c.S0);
                c.A0 = m.ReadU16(c.V0 + 44u);
                c.A1 = c.S1;
                // Halfword 46 is parked on the stack and reloaded for RotMatrixY after RotMatrixX
                // returns.
                m.WriteU16(c.SP + 32u, (ushort)c.A0);
                c.V0 = m.ReadU32(c.S0);
                c.A0 = c.A0 << 16;
                c.V0 = m.ReadU16(c.V0 + 46u);
                c.A0 = (uint)((int)c.A0 >> 16);
                m.WriteU16(c.SP + 34u, (ushort)c.V0);
                c.RA = 2149437164u;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)m.ReadU16(c.SP + 34u);
                c.A1 = c.S1;
                c.RA = 2149437176u;
                SoTN_main.RotMatrixY(c, m);
            }
            c.V0 = m.ReadU32(c.S0);
            c.V0 = m.ReadU16(c.V0 + 26u);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            m.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.RA = 2149437208u;
            // The Z rotation by halfword 26 is applied whatever the flags are.
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            c.S2 = c.SP + 40u;
            c.A1 = c.S2;
            c.RA = 2149437224u;
            // TransMatrix copies the vector at offset 40 into the matrix, which lets the bit-16
            // branch reuse that buffer as the scale vector.
            SoTN_main.TransMatrix(c, m);
            c.V0 = m.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 16u;
            if (c.V0 == 0u) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                c.V0 = m.ReadU32(c.S0);
                c.V0 = (uint)(short)m.ReadU16(c.V0 + 32u);
                m.WriteU32(c.SP + 40u, c.V0);
                c.V0 = m.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = (uint)(short)m.ReadU16(c.V0 + 34u);
                // The scale vector is (halfword 32, halfword 34, 4096), and 4096 means 1.0, so the
                // third axis keeps its scale.
                c.V0 = 4096u;
                m.WriteU32(c.SP + 48u, c.V0);
                m.WriteU32(c.SP + 44u, c.V1);
                c.RA = 2149437292u;
                SoTN_main.ScaleMatrix(c, m);
            }
            c.A0 = c.S1;
            c.RA = 2149437300u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 2149437308u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 1024u;
            c.RA = 2149437316u;
            // A screen distance of 1024 and a projection centre of (halfword 20, halfword 10) of
            // the linked record set how corners map to the screen.
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = m.ReadU32(c.S0);
            c.A0 = (uint)(short)m.ReadU16(c.V0 + 20u);
            c.A1 = (uint)(short)m.ReadU16(c.V0 + 10u);
            c.RA = 2149437340u;
            SoTN_main.SetGeomOffset(c, m);

            // Each corner is an 8-byte vector (x, y, 0) with x and y equal to plus or minus half
            // of halfwords 28 and 30. Adding the sign bit before the arithmetic shift rounds
            // toward zero, so width 5 gives -2 and 2. The corner order is (-,-), (+,-), (-,+),
            // (+,+).
            c.V0 = m.ReadU32(c.S0);
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 28u);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16(c.SP + 56u, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S0);
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 30u);
            m.WriteU16(c.SP + 60u, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16(c.SP + 58u, (ushort)c.V0);

            c.V0 = m.ReadU32(c.S0);
            c.V0 = m.ReadU16(c.V0 + 28u);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU16(c.SP + 64u, (ushort)c.V1);
            c.V0 = m.ReadU32(c.S0);
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 30u);
            m.WriteU16(c.SP + 68u, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16(c.SP + 66u, (ushort)c.V0);

            c.V0 = m.ReadU32(c.S0);
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 28u);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16(c.SP + 72u, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S0);
            c.V1 = m.ReadU16(c.V0 + 30u);
            m.WriteU16(c.SP + 76u, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16(c.SP + 74u, (ushort)c.V0);

            c.V0 = m.ReadU32(c.S0);
            c.V0 = m.ReadU16(c.V0 + 28u);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU16(c.SP + 80u, (ushort)c.V1);
            c.V0 = m.ReadU32(c.S0);
            c.V1 = m.ReadU16(c.V0 + 30u);
            m.WriteU16(c.SP + 84u, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16(c.SP + 82u, (ushort)c.V0);

            // Each corner is loaded into Gte registers 0 and 1 and projected by Rtps with the
            // matrix set above. Register 14's screen X/Y word is stored in the structure, so
            // offsets 56, 64, 72 and 80 map to 8, 20, 32 and 44.
            c.V0 = c.SP + 56u;
            Gte.Write(0, m.ReadU32(c.V0));
            Gte.Write(1, m.ReadU32(c.V0 + 4u));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 8u;
            m.WriteU32(c.V0, Gte.Read(14));

            c.V0 = c.SP + 64u;
            Gte.Write(0, m.ReadU32(c.V0));
            Gte.Write(1, m.ReadU32(c.V0 + 4u));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 20u;
            m.WriteU32(c.V0, Gte.Read(14));

            c.V0 = c.SP + 72u;
            Gte.Write(0, m.ReadU32(c.V0));
            Gte.Write(1, m.ReadU32(c.V0 + 4u));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 32u;
            m.WriteU32(c.V0, Gte.Read(14));

            c.V0 = c.SP + 80u;
            Gte.Write(0, m.ReadU32(c.V0));
            Gte.Write(1, m.ReadU32(c.V0 + 4u));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 44u;
            m.WriteU32(c.V0, Gte.Read(14));

            c.RA = m.ReadU32(c.SP + 140u);
            c.S2 = m.ReadU32(c.SP + 136u);
            c.S1 = m.ReadU32(c.SP + 132u);
            c.S0 = m.ReadU32(c.SP + 128u);
            c.SP += 144u;
        }
    }
}
