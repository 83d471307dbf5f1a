/*
 * Updates one entity per call, and separately splits a textured four-corner primitive into smaller
 * quads. EntityBigRedFireball_rbo0 sets the entity up while the halfword at offset 44 is zero,
 * deriving a velocity from an angle and a speed byte. After that, on every call, it may scale the
 * velocity down, then moves and animates the entity, destroying it when animation returns zero.
 * UnkRecursivePrimFunc1_rbo0 builds a 3x3 grid of interpolated vertices and texture coordinates in
 * caller-supplied scratch memory and projects four sub-quads through RotTransPers4. It then either
 * copies each sub-quad into a chain of destination primitives or recurses on it with one less
 * depth. Both methods take and return values through CpuContext fields and stack slots in IMemory,
 * so callers must fill A0..A3 and the stack arguments first.
 */
using System;
using System.Text.Json;
using System.Net.Http;
using System.IO.Compression;
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_rbo0 {
        /// <summary>
        /// Expects the entity address in A0 and keeps it in S1 so it survives the nested calls; S0,
        /// S1 and RA are saved in a 32-byte frame and restored before returning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBigRedFireball_rbo0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU16(c.S1 + 44u);
            // Setup runs while the halfword at offset 44 is zero: InitializeEntity_rbo0 is called
            // with a fixed address in A0, then fixed values go to offsets 84, 22, 108 and 36.
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1088u;
                c.RA = 2149196984u;
                InitializeEntity_rbo0(c, m);
                // Bytes 24 and 25 are read back and ORed with masks rather than overwritten, so
                // bits already present are kept.
                c.V1 = a.ReadU8(c.S1 + 24u);
                c.V0 = 2u;
                a.WriteU16(c.S1 + 84u, (ushort)c.V0);
                c.V0 = 33206u;
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 112u;
                a.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.V0 = 192u;
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S1 + 25u);
                c.V1 = c.V1 | 48u;
                a.WriteU8(c.S1 + 24u, (byte)c.V1);
                c.V1 = a.ReadU8(c.S1 + 132u);
                c.V0 = c.V0 | 12u;
                a.WriteU8(c.S1 + 25u, (byte)c.V0);
                // Byte 132 selects how the angle at offset 128 and the speed byte at 133 are
                // adjusted: 1 goes through the speed check below, 2 jumps to L0, and any other
                // value goes straight to L1. Each path loads the upper half of the divisor
                // constant into A0, which L1 completes with an OR.
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.A0 = 715784192u;
                        goto L0;
                    }
                    c.A0 = 715784192u;
                    goto L1;
                }
                // With byte 132 equal to 1, a speed byte below 4 is left alone. Otherwise it drops
                // by 3, because adding 253 wraps in the byte (7 becomes 260, stored as 4), and the
                // angle moves back by 2048, half of the 4096 range it is masked to at L1.
                c.V0 = a.ReadU8(c.S1 + 133u);
                c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 715784192u;
                    goto L1;
                }
                c.A0 = 715784192u;
                c.V0 = a.ReadU8(c.S1 + 133u);
                c.V1 = a.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 + 253u;
                c.V1 = c.V1 - 2048u;
                a.WriteU8(c.S1 + 133u, (byte)c.V0);
                a.WriteU16(c.S1 + 128u, (ushort)c.V1);
                goto L1;
                // L0 turns the angle by 192 times the speed byte, computed as ((s<<1)+s)<<6; for s
                // = 2 that adds 384.
                L0: ;
                c.V0 = a.ReadU8(c.S1 + 133u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = a.ReadU16(c.S1 + 128u);
                c.V1 = c.V1 << 6;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                // L1 multiplies the speed byte by 320 (((s<<2)+s)<<6). A signed high-word multiply
                // by the constant in A0, a shift right by 2 and subtracting the sign word divide
                // that by 24, rounding toward zero. For s = 3 this gives 960 and a speed of 40 in
                // S0.
                L1: ;
                c.V0 = a.ReadU8(c.S1 + 133u);
                c.A0 = c.A0 | 43691u;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                long b = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)b;
                c.HI = (uint)(b >> 32);
                c.V0 = a.ReadU16(c.S1 + 128u);
                // The angle is wrapped to 0..4095 and stored both at 128 and at offset 30, so the
                // sign-extended reload into A0 is never negative.
                c.V0 = c.V0 & 4095u;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 128u);
                c.V1 = (uint)((int)c.V1 >> 31);
                a.WriteU16(c.S1 + 30u, (ushort)c.V0);
                // S0 holds the speed across the rsin and rcos calls, while S1 still holds the
                // entity.
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 2149197220u;
                // rsin takes the angle in A0 and returns in V0; the low word of speed times that
                // result becomes the 32-bit value at offset 8.
                SoTN_main.rsin(c, m);
                long e = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)e;
                c.HI = (uint)(e >> 32);
                // A0 is reloaded from memory because rsin may have changed it; the negated product
                // of speed and the rcos result is stored at offset 12.
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 128u);
                c.V0 = c.LO;
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149197240u;
                SoTN_main.rcos(c, m);
                long f = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)f;
                c.HI = (uint)(f >> 32);
                c.V0 = c.LO;
                c.V0 = 0u - c.V0;
                a.WriteU32(c.S1 + 12u, c.V0);
            }
            // Once the halfword at offset 80 is 13 or more, both 32-bit values at offsets 8 and 12
            // are scaled to three quarters on each call: divided by 4 rounding toward zero, then
            // tripled as (q<<1)+q.
            c.V0 = a.ReadU16(c.S1 + 80u);
            c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V1 = a.ReadU32(c.S1 + 8u);
                // Adding 3 before the arithmetic shift makes negatives round toward zero: -10
                // becomes -7, shifts to -2 and ends as -6, while 10 shifts to 2 and ends as 6.
                if ((int)c.V1 < 0) {
                    c.V1 = c.V1 + 3u;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = a.ReadU32(c.S1 + 12u);
                c.V0 = c.V0 + c.V1;
                // The value at 8 is stored in both arms; only the adjustment to the offset 12
                // value depends on its sign.
                if ((int)c.A0 >= 0) {
                    a.WriteU32(c.S1 + 8u, c.V0);
                } else {
                    a.WriteU32(c.S1 + 8u, c.V0);
                    c.A0 = c.A0 + 3u;
                }
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S1 + 12u, c.V0);
            }
            c.RA = 2149197348u;
            // Moving and animating happen on every call, setup or not, using the entity held in
            // S1.
            MoveEntity_rbo0(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 5772u;
            c.A1 = c.S1;
            c.RA = 2149197364u;
            // AnimateEntity_rbo0 gets a fixed address in A0 and the entity in A1; a zero in V0
            // afterwards leads to DestroyEntity_rbo0 with the entity in A0.
            AnimateEntity_rbo0(c, m);
            if (c.V0 == 0u) {
                c.A0 = c.S1;
                c.RA = 2149197380u;
                DestroyEntity_rbo0(c, m);
            }
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        /// <summary>
        /// Takes four vertex pointers in A0..A3 plus four stack arguments at the caller's
        /// SP+16..28: a source primitive, a depth, the current destination primitive and a scratch
        /// block. Returns in V0 the next unused destination, or 0 when the destination is zero or
        /// the chain runs out. Each level uses 144 bytes of scratch and passes the next 144 on, so
        /// the block needs 144 bytes per depth level.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc1_rbo0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 128u;
            c.T0 = c.A0;
            // With the 128-byte frame, the caller's argument slots sit at SP+144..156: T5 is the
            // source primitive, T3 the destination and T4 the scratch block; the depth at SP+148
            // is read later.
            c.T3 = a.ReadU32(c.SP + 152u);
            c.T4 = a.ReadU32(c.SP + 156u);
            c.T5 = a.ReadU32(c.SP + 144u);
            c.T1 = c.A1;
            a.WriteU32(c.SP + 124u, c.RA);
            a.WriteU32(c.SP + 120u, c.FP);
            a.WriteU32(c.SP + 116u, c.S7);
            a.WriteU32(c.SP + 112u, c.S6);
            a.WriteU32(c.SP + 108u, c.S5);
            a.WriteU32(c.SP + 104u, c.S4);
            a.WriteU32(c.SP + 100u, c.S3);
            a.WriteU32(c.SP + 96u, c.S2);
            a.WriteU32(c.SP + 92u, c.S1);
            // A zero destination returns 0 at once, before any scratch memory is written.
            if (c.T3 == 0u) {
                a.WriteU32(c.SP + 88u, c.S0);
                goto L1;
            }
            a.WriteU32(c.SP + 88u, c.S0);
            // Scratch layout: T2 gets the 52-byte sub-quad being built, S5 nine 8-byte vertices
            // (72 bytes) and S6 nine 2-byte texture pairs. T4 moves 144 bytes on, to the block
            // handed to the nested call.
            c.T2 = c.T4;
            c.T4 = c.T4 + 52u;
            c.S5 = c.T4;
            c.T4 = c.T4 + 72u;
            // Each corner vertex is copied as two 32-bit words with left/right partial-word
            // accesses, so A0..A3 need not be word aligned; the corners land in grid slots 0, 2, 6
            // and 8 (offsets 0, 16, 48, 64).
            c.V0 = a.ReadWordLeft(c.V0, c.T0 + 3u);
            c.V0 = a.ReadWordRight(c.V0, c.T0);
            c.V1 = a.ReadWordLeft(c.V1, c.T0 + 7u);
            c.V1 = a.ReadWordRight(c.V1, c.T0 + 4u);
            a.WriteWordLeft(c.S5 + 3u, c.V0);
            a.WriteWordRight(c.S5, c.V0);
            a.WriteWordLeft(c.S5 + 7u, c.V1);
            a.WriteWordRight(c.S5 + 4u, c.V1);
            c.V0 = a.ReadWordLeft(c.V0, c.T1 + 3u);
            c.V0 = a.ReadWordRight(c.V0, c.T1);
            c.V1 = a.ReadWordLeft(c.V1, c.T1 + 7u);
            c.V1 = a.ReadWordRight(c.V1, c.T1 + 4u);
            a.WriteWordLeft(c.S5 + 19u, c.V0);
            a.WriteWordRight(c.S5 + 16u, c.V0);
            a.WriteWordLeft(c.S5 + 23u, c.V1);
            a.WriteWordRight(c.S5 + 20u, c.V1);
            c.V0 = a.ReadWordLeft(c.V0, c.A2 + 3u);
            c.V0 = a.ReadWordRight(c.V0, c.A2);
            c.V1 = a.ReadWordLeft(c.V1, c.A2 + 7u);
            c.V1 = a.ReadWordRight(c.V1, c.A2 + 4u);
            a.WriteWordLeft(c.S5 + 51u, c.V0);
            a.WriteWordRight(c.S5 + 48u, c.V0);
            a.WriteWordLeft(c.S5 + 55u, c.V1);
            a.WriteWordRight(c.S5 + 52u, c.V1);
            c.V0 = a.ReadWordLeft(c.V0, c.A3 + 3u);
            c.V0 = a.ReadWordRight(c.V0, c.A3);
            c.V1 = a.ReadWordLeft(c.V1, c.A3 + 7u);
            c.V1 = a.ReadWordRight(c.V1, c.A3 + 4u);
            a.WriteWordLeft(c.S5 + 67u, c.V0);
            a.WriteWordRight(c.S5 + 64u, c.V0);
            a.WriteWordLeft(c.S5 + 71u, c.V1);
            a.WriteWordRight(c.S5 + 68u, c.V1);
            c.S6 = c.T4;
            c.T4 = c.T4 + 20u;
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = c.A2 + 48u;
            // Fills the other grid slots with rounded midpoints (a+b+1)>>1 of the halfwords at
            // offsets 0, 2 and 4. Slot 1 comes from 0 and 2, slot 7 from 6 and 8, slot 3 from 0
            // and 6 and slot 5 from 2 and 8. Centre slot 4 comes from 3 and 5, so the edges must
            // be done first. The pair -3 and -4 gives -3; 3 and 4 gives 4.
            c.V0 = (uint)(short)a.ReadU16(c.S5);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 16u);
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 18u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 2u);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 8u, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 4u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 20u);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 10u, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 48u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 64u);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 12u, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 50u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 66u);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 56u, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 52u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 68u);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 58u, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 48u);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 60u, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 2u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 50u);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 24u, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 4u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 52u);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 26u, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 28u, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 16u);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 64u);
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 66u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 18u);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 40u, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 20u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 68u);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 42u, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 24u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 40u);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 44u, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 42u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)a.ReadU16(c.S5 + 26u);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S5 + 32u, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S5 + 44u);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1u;
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 28u);
            c.A0 = (uint)((int)c.A0 >> 1);
            a.WriteU16(c.S5 + 34u, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S5 + 36u, (ushort)c.V0);
            // The source primitive's texture pairs at offsets 12, 24, 36 and 48 become slots 0, 2,
            // 6 and 8 of S6.
            c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 12u);
            c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 13u);
            a.WriteU8(c.S6, (byte)c.V0);
            a.WriteU8(c.S6 + 1u, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 24u);
            c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 25u);
            a.WriteU8(c.S6 + 4u, (byte)c.V0);
            a.WriteU8(c.S6 + 5u, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 36u);
            c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 37u);
            a.WriteU8(c.S6 + 12u, (byte)c.V0);
            a.WriteU8(c.S6 + 13u, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 48u);
            c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 49u);
            a.WriteU8(c.S6 + 16u, (byte)c.V0);
            a.WriteU8(c.S6 + 17u, (byte)c.V1);
            // The same midpoint rule fills the other texture slots from unsigned bytes: 1 and 7
            // along the edges, 3 and 5 down the sides, then 4 from 3 and 5. With 250 and 255, the
            // sum 506 halves to 253, so results stay within a byte.
            c.V0 = a.ReadU8(c.S6);
            c.V1 = a.ReadU8(c.S6 + 4u);
            c.A0 = a.ReadU8(c.S6 + 5u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = a.ReadU8(c.S6 + 1u);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 2u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 12u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = a.ReadU8(c.S6 + 16u);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S6 + 3u, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 14u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 13u);
            c.V1 = a.ReadU8(c.S6 + 17u);
            c.A0 = a.ReadU8(c.S6 + 12u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = a.ReadU8(c.S6);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 15u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 1u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = a.ReadU8(c.S6 + 13u);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S6 + 6u, (byte)c.V1);
            c.V1 = a.ReadU8(c.S6 + 4u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = a.ReadU8(c.S6 + 16u);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 7u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 5u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = a.ReadU8(c.S6 + 17u);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S6 + 10u, (byte)c.V1);
            c.V1 = a.ReadU8(c.S6 + 6u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = a.ReadU8(c.S6 + 10u);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 11u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S6 + 7u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = a.ReadU8(c.S6 + 11u);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S6 + 8u, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S6 + 9u, (byte)c.V0);
            // Copies 48 bytes of the source in 16-byte steps. A3 is not advanced on the last pass,
            // so it is bumped after the loop and word 48 is copied, giving 52 bytes in T2.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A2);
                c.V1 = a.ReadU32(c.A2 + 4u);
                c.A0 = a.ReadU32(c.A2 + 8u);
                c.A1 = a.ReadU32(c.A2 + 12u);
                a.WriteU32(c.A3, c.V0);
                a.WriteU32(c.A3 + 4u, c.V1);
                a.WriteU32(c.A3 + 8u, c.A0);
                a.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T0) {
                    break;
                }
                c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = a.ReadU32(c.A2);
            a.WriteU32(c.A3, c.V0);
            // S4 walks a fixed table holding four signed halfword grid indices per sub-quad. The
            // counter at SP+48 runs 0..3, and SP+56 keeps T2+48 as the copy loop's end because T6
            // is reused.
            c.S4 = 2149056512u;
            c.S4 = c.S4 + 6140u;
            a.WriteU32(c.SP + 48u, 0u);
            c.T6 = c.T2 + 48u;
            a.WriteU32(c.SP + 56u, c.T6);
            L0: ;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S0 = (uint)(short)a.ReadU16(c.S4);
            c.S4 = c.S4 + 2u;
            c.S1 = (uint)(short)a.ReadU16(c.S4);
            c.S4 = c.S4 + 2u;
            c.S2 = (uint)(short)a.ReadU16(c.S4);
            c.S4 = c.S4 + 2u;
            c.S3 = (uint)(short)a.ReadU16(c.S4);
            c.S4 = c.S4 + 2u;
            c.V0 = c.T2 + 8u;
            // RotTransPers4 gets the four grid vertices in A0..A3 and, through stack slots, the
            // addresses at T2 offsets 8, 20, 32 and 44 plus two locals at SP+40 and SP+44. T0
            // through T4 are saved at SP+64..80 because the call may change them.
            a.WriteU32(c.SP + 16u, c.V0);
            c.V0 = c.T2 + 20u;
            a.WriteU32(c.SP + 20u, c.V0);
            c.V0 = c.T2 + 32u;
            a.WriteU32(c.SP + 24u, c.V0);
            c.V0 = c.T2 + 44u;
            a.WriteU32(c.SP + 28u, c.V0);
            c.V0 = c.SP + 40u;
            a.WriteU32(c.SP + 32u, c.V0);
            c.V0 = c.SP + 44u;
            a.WriteU32(c.SP + 36u, c.V0);
            a.WriteU32(c.SP + 72u, c.T2);
            a.WriteU32(c.SP + 76u, c.T3);
            a.WriteU32(c.SP + 80u, c.T4);
            c.V0 = c.S0 << 3;
            c.T1 = c.S5 + c.V0;
            c.A0 = c.T1;
            c.V0 = c.S1 << 3;
            c.T0 = c.S5 + c.V0;
            c.A1 = c.T0;
            c.V0 = c.S2 << 3;
            c.FP = c.S5 + c.V0;
            c.A2 = c.FP;
            c.V0 = c.S3 << 3;
            c.S7 = c.S5 + c.V0;
            c.A3 = c.S7;
            a.WriteU32(c.SP + 64u, c.T0);
            a.WriteU32(c.SP + 68u, c.T1);
            c.RA = 2149198528u;
            SoTN_main.RotTransPers4(c, m);
            // Indices are doubled to address the 2-byte texture slots, and each pair is stored at
            // the offsets 12, 24, 36 and 48 it was read from in the source.
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + c.S6;
            c.S1 = c.S1 << 1;
            c.S1 = c.S1 + c.S6;
            c.S2 = c.S2 << 1;
            c.S2 = c.S2 + c.S6;
            c.S3 = c.S3 << 1;
            c.T2 = a.ReadU32(c.SP + 72u);
            c.S3 = c.S3 + c.S6;
            c.V1 = (uint)(sbyte)a.ReadU8(c.S0);
            c.A0 = (uint)(sbyte)a.ReadU8(c.S0 + 1u);
            a.WriteU8(c.T2 + 12u, (byte)c.V1);
            a.WriteU8(c.T2 + 13u, (byte)c.A0);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S1);
            c.A0 = (uint)(sbyte)a.ReadU8(c.S1 + 1u);
            a.WriteU8(c.T2 + 24u, (byte)c.V1);
            a.WriteU8(c.T2 + 25u, (byte)c.A0);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S2);
            c.A0 = (uint)(sbyte)a.ReadU8(c.S2 + 1u);
            a.WriteU8(c.T2 + 36u, (byte)c.V1);
            a.WriteU8(c.T2 + 37u, (byte)c.A0);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S3);
            c.A0 = (uint)(sbyte)a.ReadU8(c.S3 + 1u);
            a.WriteU8(c.T2 + 48u, (byte)c.V1);
            a.WriteU8(c.T2 + 49u, (byte)c.A0);
            // V1 keeps RotTransPers4's result. At depth 1, a result of zero or less skips this
            // sub-quad; deeper levels recurse regardless of it.
            c.V1 = c.V0;
            c.V0 = 1u;
            c.T0 = a.ReadU32(c.SP + 64u);
            c.T1 = a.ReadU32(c.SP + 68u);
            c.T3 = a.ReadU32(c.SP + 76u);
            c.T6 = a.ReadU32(c.SP + 148u);
            c.T4 = a.ReadU32(c.SP + 80u);
            if (c.T6 != c.V0) {
                c.A0 = c.T1;
                goto L2;
            }
            c.A0 = c.T1;
            if ((int)c.V1 <= 0) {
                c.A3 = c.T3;
                goto L3;
            }
            c.A3 = c.T3;
            // The destination's first word is read before the 52-byte copy overwrites it and
            // written back afterwards, so the link survives. That word becomes the next
            // destination, and a zero there ends the whole call with 0.
            c.T0 = a.ReadU32(c.T3);
            c.A2 = c.T2;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A2);
                c.V1 = a.ReadU32(c.A2 + 4u);
                c.A0 = a.ReadU32(c.A2 + 8u);
                c.A1 = a.ReadU32(c.A2 + 12u);
                a.WriteU32(c.A3, c.V0);
                a.WriteU32(c.A3 + 4u, c.V1);
                a.WriteU32(c.A3 + 8u, c.A0);
                a.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                c.T6 = a.ReadU32(c.SP + 56u);
                if (c.A2 == c.T6) {
                    break;
                }
                c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = a.ReadU32(c.A2);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.T3, c.T0);
            c.T3 = c.T0;
            if (c.T3 != 0u) {
                goto L3;
            }
            // L1 returns 0, reached either from a zero destination at entry or from the chain
            // ending after a copy.
            L1: ;
            c.V0 = 0u;
            goto L4;
            L2: ;
            // Recursion: this sub-quad in T2 becomes the nested source, the depth drops by one,
            // and the nested call starts at destination T3 with the next 144-byte scratch block.
            // Its corner vertices are the grid slots picked for this sub-quad. Its result replaces
            // T3; a zero makes each later nested call return 0 at once.
            c.A1 = c.T0;
            c.A2 = c.FP;
            c.T6 = a.ReadU32(c.SP + 148u);
            c.A3 = c.S7;
            a.WriteU32(c.SP + 16u, c.T2);
            a.WriteU32(c.SP + 24u, c.T3);
            a.WriteU32(c.SP + 28u, c.T4);
            a.WriteU32(c.SP + 72u, c.T2);
            a.WriteU32(c.SP + 80u, c.T4);
            c.V0 = c.T6 - 1u;
            a.WriteU32(c.SP + 20u, c.V0);
            c.RA = 2149198816u;
            UnkRecursivePrimFunc1_rbo0(c, m);
            c.T3 = c.V0;
            c.T4 = a.ReadU32(c.SP + 80u);
            c.T2 = a.ReadU32(c.SP + 72u);
            // After the fourth sub-quad, the current destination, possibly zero, is returned in
            // V0.
            L3: ;
            c.T6 = a.ReadU32(c.SP + 48u);
            c.T6 = c.T6 + 1u;
            c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
            if (c.V0 != 0u) {
                a.WriteU32(c.SP + 48u, c.T6);
                goto L0;
            }
            a.WriteU32(c.SP + 48u, c.T6);
            c.V0 = c.T3;
            L4: ;
            // Saved registers and RA are reloaded on every exit, including the early zero return.
            c.RA = a.ReadU32(c.SP + 124u);
            c.FP = a.ReadU32(c.SP + 120u);
            c.S7 = a.ReadU32(c.SP + 116u);
            c.S6 = a.ReadU32(c.SP + 112u);
            c.S5 = a.ReadU32(c.SP + 108u);
            c.S4 = a.ReadU32(c.SP + 104u);
            c.S3 = a.ReadU32(c.SP + 100u);
            c.S2 = a.ReadU32(c.SP + 96u);
            c.S1 = a.ReadU32(c.SP + 92u);
            c.S0 = a.ReadU32(c.SP + 88u);
            c.SP = c.SP + 128u;
        }
    }
}
