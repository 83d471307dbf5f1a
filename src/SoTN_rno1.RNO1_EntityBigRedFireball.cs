/*
 * Holds two routines that share no state. The first runs one update of a fireball entity: it sets
 * the entity up on demand and gives it a velocity computed from an angle and a speed byte. It cuts
 * that velocity to three quarters once the halfword at offset 80 reaches 13, then calls
 * func_801AC7B8 and animation, and destroys the entity when animation yields zero. The second
 * splits a four-point shape into four by midpoint subdivision and recurses to a given depth. At
 * the last level it writes qualifying pieces into blocks of an output list. Both keep arguments
 * and results in context registers and save the registers they change in a stack frame released
 * before returning.
 */
namespace Recompiled {
    public static partial class SoTN_rno1 {
        /// <summary>
        /// Updates the entity whose address arrives in A0. Setup runs when the halfword at offset
        /// 44 is zero. The 32-bit words at offsets 8 and 12 receive the sine product and the
        /// negated cosine product, and the later steps scale and use them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO1_EntityBigRedFireball(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // Opens a 32-byte frame and saves S1, RA and S0, which this routine overwrites; the
            // epilogue restores them before SP is put back.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            // The entity address stays in S1 for the whole routine because A0 is reused for call
            // arguments; the code relies on callees preserving S1 as the calling convention
            // requires.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU16(c.S1 + 44u);
            // Setup runs only while the halfword at offset 44 reads zero; otherwise only the
            // velocity scaling, func_801AC7B8, animation and destroy steps below run.
            if (c.V0 == 0u)
            {
                // A0 is built as a base address plus an offset for InitializeEntity; RA is loaded
                // with a return address before each call.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1660u;
                c.RA = 2149258316u;
                RNO1_InitializeEntity(c, m);
                // Byte 24 is read after InitializeEntity returns, so the bits ORed in below add to
                // whatever the initializer left there rather than replacing it.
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
                // Byte 132 picks how the angle at offset 128 is adjusted: 1 goes to L_004B, 2 to
                // L_00D2, any other value straight to L_00DA. Every path sets A0 to the high half
                // of the multiplier used at L_00DA.
                c.V1 = a.ReadU8(c.S1 + 132u);
                c.V0 = c.V0 | 12u;
                a.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 2u;
                    goto L_004B;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 715784192u;
                    goto L_00D2;
                }
                c.A0 = 715784192u;
                goto L_00DA;
            L_004B:
                c.V0 = a.ReadU8(c.S1 + 133u);
                c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = 715784192u;
                    goto L_00DA;
                }
                c.A0 = 715784192u;
                c.V0 = a.ReadU8(c.S1 + 133u);
                c.V1 = a.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 + 253u;
                c.V1 = c.V1 - 2048u;
                a.WriteU8(c.S1 + 133u, (byte)c.V0);
                a.WriteU16(c.S1 + 128u, (ushort)c.V1);
                goto L_00DA;
            L_00D2:
                c.V0 = a.ReadU8(c.S1 + 133u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = a.ReadU16(c.S1 + 128u);
                c.V1 = c.V1 << 6;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            L_00DA:
                c.V0 = a.ReadU8(c.S1 + 133u);
                c.A0 = c.A0 | 43691u;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                long b;
                b = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)b;
                c.HI = (uint)(b >> 32);
                c.V0 = a.ReadU16(c.S1 + 128u);
                // The angle is masked to 0..4095, stored back and copied to the halfword at offset
                // 30, so additions and subtractions wrap. For example, 1000 minus 2048 stored as
                // an unsigned halfword becomes 3048 after masking.
                c.V0 = c.V0 & 4095u;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                // The sign-extended angle goes in A0 for rsin. V1's sign (0 or all ones) is
                // subtracted below so the quotient truncates toward zero for negative products.
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 128u);
                c.V1 = (uint)((int)c.V1 >> 31);
                a.WriteU16(c.S1 + 30u, (ushort)c.V0);
                // S0 holds the speed across both trig calls, which is why it was saved in the
                // prologue.
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 2149258552u;
                SoTN_main.rsin(c, m);
                long e;
                // The word at offset 8 is the low 32 bits of speed times the rsin result.
                e = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)e;
                c.HI = (uint)(e >> 32);
                // The angle is reloaded for rcos rather than assuming A0 survived the rsin call.
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 128u);
                c.V0 = c.LO;
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149258572u;
                SoTN_main.rcos(c, m);
                long f;
                f = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)f;
                c.HI = (uint)(f >> 32);
                c.V0 = c.LO;
                // The cosine product is negated before storing, so a positive cosine gives a
                // negative word at offset 12.
                c.V0 = 0u - c.V0;
                a.WriteU32(c.S1 + 12u, c.V0);
            }
            // Once the halfword at offset 80 is 13 or more, both velocity words shrink to three
            // quarters on every call, compounding. Each is divided by 4 rounding toward zero
            // (adding 3 first when negative) and then tripled, so 10 becomes 6 and -10 becomes -6.
            c.V0 = a.ReadU16(c.S1 + 80u);
            c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = a.ReadU32(c.S1 + 8u);
                if ((int)c.V1 < 0)
                {
                    c.V1 = c.V1 + 3u;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = a.ReadU32(c.S1 + 12u);
                c.V0 = c.V0 + c.V1;
                // Both branches store the new offset-8 value; only the negative case adds 3 to the
                // offset-12 word before its shift.
                if ((int)c.A0 >= 0)
                {
                    a.WriteU32(c.S1 + 8u, c.V0);
                }
                else {
                    a.WriteU32(c.S1 + 8u, c.V0);
                    c.A0 = c.A0 + 3u;
                }
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S1 + 12u, c.V0);
            }
            c.RA = 2149258680u;
            func_801AC7B8(c, m);
            // RNO1_AnimateEntity takes a table address in A0 (base plus 5712) and the entity in
            // A1. A zero in V0 afterwards makes DestroyEntity_rno1 run on the entity.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 5712u;
            c.A1 = c.S1;
            c.RA = 2149258696u;
            RNO1_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
                c.RA = 2149258712u;
                DestroyEntity_rno1(c, m);
            }
            // Restores the saved registers and releases the frame.
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        
        /// <summary>
        /// Takes four 8-byte point pointers in A0..A3 and builds a 3x3 grid of rounded midpoints,
        /// plus a matching grid from the byte pairs of the source block. Stack arguments give the
        /// source block, a depth, an output list head and a scratch area. At depth 1, each of the
        /// four sub-shapes whose RotTransPers4 result is positive is written into the list;
        /// otherwise the routine recurses with depth minus one. V0 returns the next unused list
        /// block, or 0 once the list runs out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO1_UnkRecursivePrimFunc1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // The caller's stack arguments sit above this 128-byte frame: SP+144 is the source
            // block (T5), +148 the depth, +152 the list head (T3) and +156 the scratch area (T4).
            c.SP = c.SP - 128u;
            c.T0 = c.A0;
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
            // An empty list (T3 zero) returns 0 at once. S0 is saved on both paths because the
            // shared epilogue restores it.
            if (c.T3 == 0u)
            {
                a.WriteU32(c.SP + 88u, c.S0);
                goto L_0302;
            }
            a.WriteU32(c.SP + 88u, c.S0);
            // Scratch layout from T4: 52 bytes for the working block copy (T2), nine 8-byte points
            // at +52 (S5), nine byte pairs at +124 (S6), and from +144 the scratch passed to the
            // next depth, so each level uses 144 bytes.
            c.T2 = c.T4;
            c.T4 = c.T4 + 52u;
            c.S5 = c.T4;
            c.T4 = c.T4 + 72u;
            // Each Left/Right pair moves a full word at an address that need not be 4-aligned. The
            // four input points land in grid slots 0, 2, 6 and 8 (offsets 0, 16, 48 and 64), which
            // are the grid's corners.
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
            // A2 and A3 are prepared for the block copy loop further down; T0 marks the address
            // where its 16-byte steps stop.
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = c.A2 + 48u;
            // Midpoints are rounded averages (a+b+1)>>1 of sign-extended halfwords: 3 and 6 give
            // 5, and -3 and -6 give -4. Slots 1, 3, 5 and 7 are edge midpoints of corner pairs
            // 0-2, 0-6, 2-8 and 6-8, each with components at +0, +2 and +4.
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 0u);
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
            c.V0 = (uint)(short)a.ReadU16(c.S5 + 0u);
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
            // The centre slot 4 (offset 32) averages slots 3 and 5, so it must follow their writes
            // above.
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
            // Byte pairs at source offsets 12, 24, 36 and 48 go to pair slots 0, 2, 6 and 8,
            // matching the corner points.
            c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 12u);
            c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 13u);
            a.WriteU8(c.S6 + 0u, (byte)c.V0);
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
            // Pair midpoints use the same rounded average on bytes read back unsigned. The centre
            // pair (offset 8) averages slots 3 and 5 and so is computed last.
            c.V0 = a.ReadU8(c.S6 + 0u);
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
            c.V1 = a.ReadU8(c.S6 + 0u);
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
            // Copies the source block into the working copy at T2 in 16-byte steps up to 48 bytes;
            // the word moved after the loop completes 52 bytes.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A2 + 0u);
                c.V1 = a.ReadU32(c.A2 + 4u);
                c.A0 = a.ReadU32(c.A2 + 8u);
                c.A1 = a.ReadU32(c.A2 + 12u);
                a.WriteU32(c.A3 + 0u, c.V0);
                a.WriteU32(c.A3 + 4u, c.V1);
                a.WriteU32(c.A3 + 8u, c.A0);
                a.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T0)
                {
                    break;
                }
                c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = a.ReadU32(c.A2 + 0u);
            a.WriteU32(c.A3 + 0u, c.V0);
            // S4 walks a fixed table of halfword index quadruples, one quadruple per pass. The
            // counter at SP+48 runs passes 0 to 3, and SP+56 holds the copy end T2+48 used when
            // emitting.
            c.S4 = 2149056512u;
            c.S4 = c.S4 + 6080u;
            a.WriteU32(c.SP + 48u, 0u);
            c.T6 = c.T2 + 48u;
            a.WriteU32(c.SP + 56u, c.T6);
            L_0363:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S0 = (uint)(short)a.ReadU16(c.S4 + 0u);
                c.S4 = c.S4 + 2u;
                c.S1 = (uint)(short)a.ReadU16(c.S4 + 0u);
                c.S4 = c.S4 + 2u;
                c.S2 = (uint)(short)a.ReadU16(c.S4 + 0u);
                c.S4 = c.S4 + 2u;
                c.S3 = (uint)(short)a.ReadU16(c.S4 + 0u);
                c.S4 = c.S4 + 2u;
                // RotTransPers4's extra arguments are T2 offsets 8, 20, 32 and 44, followed by
                // local words at SP+40 and SP+44. They are rewritten each pass because the
                // recursive call below reuses SP+16..28 for its own arguments.
                c.V0 = c.T2 + 8u;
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
                // T2, T3, T4 and the T0/T1 point addresses are spilled to the stack because the
                // call may change them.
                a.WriteU32(c.SP + 72u, c.T2);
                a.WriteU32(c.SP + 76u, c.T3);
                a.WriteU32(c.SP + 80u, c.T4);
                // Each table index times 8 selects a grid point. The four points go in A0..A3 and
                // are also kept in T1, T0, FP and S7 for the recursive call.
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
                c.RA = 2149259860u;
                SoTN_main.RotTransPers4(c, m);
                // The same indices times 2 select byte pairs, which are written into the working
                // copy at offsets 12, 24, 36 and 48 so it describes the sub-shape.
                c.S0 = c.S0 << 1;
                c.S0 = c.S0 + c.S6;
                c.S1 = c.S1 << 1;
                c.S1 = c.S1 + c.S6;
                c.S2 = c.S2 << 1;
                c.S2 = c.S2 + c.S6;
                c.S3 = c.S3 << 1;
                c.T2 = a.ReadU32(c.SP + 72u);
                c.S3 = c.S3 + c.S6;
                c.V1 = (uint)(sbyte)a.ReadU8(c.S0 + 0u);
                c.A0 = (uint)(sbyte)a.ReadU8(c.S0 + 1u);
                a.WriteU8(c.T2 + 12u, (byte)c.V1);
                a.WriteU8(c.T2 + 13u, (byte)c.A0);
                c.V1 = (uint)(sbyte)a.ReadU8(c.S1 + 0u);
                c.A0 = (uint)(sbyte)a.ReadU8(c.S1 + 1u);
                a.WriteU8(c.T2 + 24u, (byte)c.V1);
                a.WriteU8(c.T2 + 25u, (byte)c.A0);
                c.V1 = (uint)(sbyte)a.ReadU8(c.S2 + 0u);
                c.A0 = (uint)(sbyte)a.ReadU8(c.S2 + 1u);
                a.WriteU8(c.T2 + 36u, (byte)c.V1);
                a.WriteU8(c.T2 + 37u, (byte)c.A0);
                c.V1 = (uint)(sbyte)a.ReadU8(c.S3 + 0u);
                c.A0 = (uint)(sbyte)a.ReadU8(c.S3 + 1u);
                a.WriteU8(c.T2 + 48u, (byte)c.V1);
                a.WriteU8(c.T2 + 49u, (byte)c.A0);
                // V1 keeps the RotTransPers4 result. A depth other than 1 goes to L_07F4 to
                // recurse; at depth 1 a result of zero or less skips this sub-shape.
                c.V1 = c.V0;
                c.V0 = 1u;
                c.T0 = a.ReadU32(c.SP + 64u);
                c.T1 = a.ReadU32(c.SP + 68u);
                c.T3 = a.ReadU32(c.SP + 76u);
                c.T6 = a.ReadU32(c.SP + 148u);
                c.T4 = a.ReadU32(c.SP + 80u);
                if (c.T6 != c.V0)
                {
                    c.A0 = c.T1;
                    goto L_07F4;
                }
                c.A0 = c.T1;
                if ((int)c.V1 <= 0)
                {
                    c.A3 = c.T3;
                    goto L_07F5;
                }
                c.A3 = c.T3;
                // To emit, the current block's first word is saved as the link and the 52-byte
                // working copy overwrites the block. The link is then written back into the first
                // word and becomes the new head; a zero link means the list is used up.
                c.T0 = a.ReadU32(c.T3 + 0u);
                c.A2 = c.T2;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.A2 + 0u);
                    c.V1 = a.ReadU32(c.A2 + 4u);
                    c.A0 = a.ReadU32(c.A2 + 8u);
                    c.A1 = a.ReadU32(c.A2 + 12u);
                    a.WriteU32(c.A3 + 0u, c.V0);
                    a.WriteU32(c.A3 + 4u, c.V1);
                    a.WriteU32(c.A3 + 8u, c.A0);
                    a.WriteU32(c.A3 + 12u, c.A1);
                    c.A2 = c.A2 + 16u;
                    c.T6 = a.ReadU32(c.SP + 56u);
                    if (c.A2 == c.T6)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 16u;
                }
                c.A3 = c.A3 + 16u;
                c.V0 = a.ReadU32(c.A2 + 0u);
                a.WriteU32(c.A3 + 0u, c.V0);
                a.WriteU32(c.T3 + 0u, c.T0);
                c.T3 = c.T0;
                if (c.T3 != 0u)
                {
                    goto L_07F5;
                }
            // Reached from the empty-list check at entry or when the link runs out; returns 0.
            L_0302:
                c.V0 = 0u;
                goto L_0831;
            L_07F4:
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
                c.RA = 2149260148u;
                RNO1_UnkRecursivePrimFunc1(c, m);
                c.T3 = c.V0;
                c.T4 = a.ReadU32(c.SP + 80u);
                c.T2 = a.ReadU32(c.SP + 72u);
            L_07F5:
                c.T6 = a.ReadU32(c.SP + 48u);
                c.T6 = c.T6 + 1u;
                c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    a.WriteU32(c.SP + 48u, c.T6);
                    goto L_0363;
                }
                a.WriteU32(c.SP + 48u, c.T6);
                c.V0 = c.T3;
            L_0831:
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
