/*
 * Two routines run over an emulated register set `c` and memory `m`: one sets up, moves, animates
 * and finally destroys an entity, and one recursively subdivides a four-vertex primitive. Both
 * take their first four arguments in A0–A3 and any further ones from the caller's stack starting
 * at SP+16. Each saves the callee-saved registers it uses in its own stack frame, restores them
 * before returning, and returns any value in V0. The entity routine derives two 32-bit fields from
 * an angle and a byte, scales them down once a counter is high enough, then hands off to
 * animation. The subdivision routine builds a 3x3 grid of vertices and byte pairs from four
 * corners. It projects each of its four sub-quads through RotTransPers4, then either recurses or
 * copies the finished primitive into the next node of a linked list, returning the list pointer
 * that remains.
 */
namespace Recompiled
{
    using System;

    public static partial class SoTN_rno2
    {
        /// <summary>
        /// Takes the entity pointer in A0 and keeps it in S1 for the whole call, so every field
        /// offset below is relative to that entity. The setup branch runs whenever the 16-bit field
        /// at +44 is zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO2_EntityBigRedFireball(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var p = (ZalriVel.Runtime.Memory.PSMemory)m;
            {
                // The 32-byte frame holds S0 at +16, S1 at +20 and RA at +24. S0 and S1 must
                // survive the nested calls below, so they are saved here and reloaded in the
                // epilogue.
                c.SP -= (uint)32;
                p.WriteU32((c.SP + 20), c.S1);
                c.S1 = c.A0;
                p.WriteU32((c.SP + 24), c.RA);
                p.WriteU32((c.SP + 16), c.S0);
                c.V0 = p.ReadU16((c.S1 + 44));
                if ((c.V0 == 0))
                {
                    // A0 is a table address built from two constants for RNO2_InitializeEntity.
                    // Each RA assignment before a call records the address that call returns to.
                    c.A0 = 2149056512;
                    c.A0 += 2152;
                    c.RA = 2149314896;
                    RNO2_InitializeEntity(c, m);
                    c.V1 = p.ReadU8((uint)(c.S1 + 24));
                    c.V0 = 2;
                    p.WriteU16((c.S1 + 84), (ushort)c.V0);
                    c.V0 = 33206;
                    p.WriteU16((c.S1 + 22), (ushort)c.V0);
                    c.V0 = 112;
                    p.WriteU8((uint)(c.S1 + 108), (byte)c.V0);
                    c.V0 = 192;
                    p.WriteU16((c.S1 + 36), (ushort)c.V0);
                    c.V0 = p.ReadU8((uint)(c.S1 + 25));
                    // The OR sets bits 48 in byte +24 and bits 12 in byte +25 without clearing
                    // flag bits that are already set there.
                    c.V1 = (uint)(c.V1 | 48);
                    p.WriteU8((uint)(c.S1 + 24), (byte)c.V1);
                    // Byte +132 picks how the angle at +128 changes. A value of 1 may shift the
                    // angle by 2048 and lower byte +133 by 3. A value of 2 adds 192 per unit of
                    // +133. Any other value leaves the angle as it is. A0 gets the high half of
                    // the divider constant on every path, because L_801B70B0 only ORs in the low
                    // half.
                    c.V1 = p.ReadU8((uint)(c.S1 + 132));
                    c.V0 = (uint)(c.V0 | 12);
                    p.WriteU8((uint)(c.S1 + 25), (byte)c.V0);
                    c.V0 = 1;
                    if ((c.V1 == c.V0))
                    {
                        c.V0 = 2;
                    }
                    else
                    {
                        c.V0 = 2;
                        if ((c.V1 == c.V0))
                        {
                            c.A0 = 715784192;
                            goto L_801B70A4;
                        }
                        c.A0 = 715784192;
                        goto L_801B70B0;
                    }
                    // This is case 1 only. If +133 is below 4, both fields stay unchanged.
                    // Otherwise adding 253 to the byte subtracts 3 modulo 256 (5 becomes 2), and
                    // +128 drops by 2048.
                    c.V0 = p.ReadU8((uint)(c.S1 + 133));
                    c.V0 = (c.V0 < 4 ? 1u : 0u);
                    if ((c.V0 != 0))
                    {
                        c.A0 = 715784192;
                        goto L_801B70B0;
                    }
                    c.A0 = 715784192;
                    c.V0 = p.ReadU8((uint)(c.S1 + 133));
                    c.V1 = p.ReadU16((c.S1 + 128));
                    c.V0 += 253;
                    c.V1 -= 2048;
                    p.WriteU8((uint)(c.S1 + 133), (byte)c.V0);
                    p.WriteU16((c.S1 + 128), (ushort)c.V1);
                    goto L_801B70B0;
                    // In case 2, +128 grows by b * 192, where b is byte +133, computed as ((b <<
                    // 1) + b) << 6. For b = 3 that adds 576, so an angle of 1000 becomes 1576.
                    L_801B70A4:
                    c.V0 = p.ReadU8((uint)(c.S1 + 133));
                    c.V1 = (uint)(c.V0 << 1);
                    c.V1 = (uint)(c.V1 + c.V0);
                    c.V0 = p.ReadU16((c.S1 + 128));
                    c.V1 = (uint)(c.V1 << 6);
                    c.V0 = (uint)(c.V0 + c.V1);
                    p.WriteU16((c.S1 + 128), (ushort)c.V0);
                    // S0 = (b * 320) / 24, truncated, where b is byte +133. The product b * 320 is
                    // built as ((b << 2) + b) << 6 and multiplied as signed 64-bit by A0. The high
                    // word, shifted right by 2 and corrected by V1's sign, gives the quotient: b =
                    // 3 gives 960 and S0 = 40; b = 2 gives 640 and S0 = 26.
                    L_801B70B0:
                    c.V0 = p.ReadU8((uint)(c.S1 + 133));
                    c.A0 = (uint)(c.A0 | 43691);
                    c.V1 = (uint)(c.V0 << 2);
                    c.V1 = (uint)(c.V1 + c.V0);
                    c.V1 = (uint)(c.V1 << 6);
                    {
                        // LO and HI emulate the multiply unit by splitting the signed 64-bit
                        // product into its low and high 32-bit halves. Only HI is used from this
                        // product.
                        long r = (long)(int)c.V1 * (long)(int)c.A0;
                        c.LO = unchecked((uint)(r));
                        c.HI = unchecked((uint)(r >> 32));
                    }
                    c.V0 = p.ReadU16((c.S1 + 128));
                    // Masking to 4095 brings the adjusted angle back into 0..4095; for example
                    // 1000 - 2048 = -1048 becomes 3048. Because of the mask, subtracting 2048
                    // equals adding 2048 modulo 4096. The masked value is stored at both +128 and
                    // +30.
                    c.V0 = (uint)(c.V0 & 4095);
                    p.WriteU16((c.S1 + 128), (ushort)c.V0);
                    c.A0 = (uint)((short)(p.ReadU16((c.S1 + 128))));
                    // V1 >> 31 is 0 for a non-negative V1 and -1 otherwise, and subtracting it
                    // moves a negative quotient toward zero. V1 is at most 255 * 320 = 81600 here,
                    // so the correction is 0.
                    c.V1 = (uint)((int)c.V1 >> 31);
                    p.WriteU16((c.S1 + 30), (ushort)c.V0);
                    // S0 is finished before rsin because S0 is callee-saved and survives the call,
                    // while HI and V1 are not read after it.
                    c.S0 = c.HI;
                    c.S0 = (uint)((int)c.S0 >> 2);
                    c.S0 -= c.V1;
                    c.RA = 2149315132;
                    SoTN_main.rsin(c, m);
                    {
                        // The 32-bit field at +8 gets the low word of S0 * rsin(angle). A0 is
                        // reloaded from +128 for rcos because the rsin call is not relied on to
                        // leave A0 intact.
                        long r = (long)(int)c.S0 * (long)(int)c.V0;
                        c.LO = unchecked((uint)(r));
                        c.HI = unchecked((uint)(r >> 32));
                    }
                    c.A0 = (uint)((short)(p.ReadU16((c.S1 + 128))));
                    c.V0 = c.LO;
                    p.WriteU32((c.S1 + 8), c.V0);
                    c.RA = 2149315152;
                    SoTN_main.rcos(c, m);
                    {
                        long r = (long)(int)c.S0 * (long)(int)c.V0;
                        c.LO = unchecked((uint)(r));
                        c.HI = unchecked((uint)(r >> 32));
                    }
                    c.V0 = c.LO;
                    // The field at +12 gets the negated low word of S0 * rcos(angle), so a
                    // positive cosine result stores a negative value.
                    c.V0 = (uint)(0 - c.V0);
                    p.WriteU32((c.S1 + 12), c.V0);
                }
                // This check runs on every call, including the setup call. When the 16-bit field
                // at +80 is 13 or more, the fields at +8 and +12 are both scaled by 3/4. Each is
                // divided by 4 with rounding toward zero (3 is added to a negative value before
                // the arithmetic shift), then multiplied by 3 as (q << 1) + q. For example, 100
                // becomes 75 and -10 becomes -6.
                c.V0 = p.ReadU16((c.S1 + 80));
                c.V0 = (c.V0 < 13 ? 1u : 0u);
                if ((c.V0 == 0))
                {
                    c.V1 = p.ReadU32((uint)(c.S1 + 8));
                    if ((int)(c.V1) < 0)
                    {
                        c.V1 += 3;
                    }
                    c.V1 = (uint)((int)c.V1 >> 2);
                    c.V0 = (uint)(c.V1 << 1);
                    c.A0 = p.ReadU32((c.S1 + 12));
                    c.V0 = (uint)(c.V0 + c.V1);
                    // The store to +8 is the same on both branches; only the rounding adjustment
                    // of A0 differs, which is why the write appears twice.
                    if ((int)(c.A0) >= 0)
                    {
                        p.WriteU32((c.S1 + 8), c.V0);
                        goto L_801B71E4;
                    }
                    p.WriteU32((c.S1 + 8), c.V0);
                    c.A0 += 3;
                    L_801B71E4:
                    c.V1 = (uint)((int)c.A0 >> 2);
                    c.V0 = (uint)(c.V1 << 1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    p.WriteU32((c.S1 + 12), c.V0);
                }
                // This call runs after the optional scaling and before animation, with the entity
                // still held in S1.
                c.RA = 2149315260;
                func_801BA4BC(c, m);
                // RNO2_AnimateEntity receives a table address in A0 and the entity in A1. A zero
                // V0 from it passes the entity to DestroyEntity_rno2, and nothing after that reads
                // the entity.
                c.A0 = 2149056512;
                c.A0 += 6052;
                c.A1 = c.S1;
                c.RA = 2149315276;
                RNO2_AnimateEntity(c, m);
                if ((c.V0 == 0))
                {
                    c.A0 = c.S1;
                    c.RA = 2149315292;
                    DestroyEntity_rno2(c, m);
                }
                c.RA = p.ReadU32((c.SP + 24));
                c.S1 = p.ReadU32((c.SP + 20));
                c.S0 = p.ReadU32((c.SP + 16));
                c.SP += 32;
            }
        }

        /// <summary>
        /// Vertices arrive as four 8-byte blocks addressed by A0–A3. The caller's stack words at
        /// +16, +20, +24 and +28 (read at SP+144..156 after the 128-byte frame) hold the source
        /// primitive, the depth, the output list pointer and a scratch base. The routine returns in
        /// V0 the list pointer left after its output, or 0 once the list runs out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO2_UnkRecursivePrimFunc1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var p = (ZalriVel.Runtime.Memory.PSMemory)m;
            {
                c.SP -= (uint)128;
                c.T0 = c.A0;
                // These stack arguments are loaded before any register is saved. T3 is the current
                // list node, T4 the scratch base, and T5 the source primitive whose 52 bytes serve
                // as the template for every sub-quad.
                c.T3 = p.ReadU32((c.SP + 152));
                c.T4 = p.ReadU32((c.SP + 156));
                c.T5 = p.ReadU32((c.SP + 144));
                c.T1 = c.A1;
                p.WriteU32((c.SP + 124), c.RA);
                p.WriteU32((c.SP + 120), c.FP);
                p.WriteU32((c.SP + 116), c.S7);
                p.WriteU32((c.SP + 112), c.S6);
                p.WriteU32((c.SP + 108), c.S5);
                p.WriteU32((c.SP + 104), c.S4);
                p.WriteU32((c.SP + 100), c.S3);
                p.WriteU32((c.SP + 96), c.S2);
                p.WriteU32((c.SP + 92), c.S1);
                // A zero list pointer returns 0 at once, so a recursive call made after the list
                // is used up does nothing. The S0 save is repeated on both branches.
                if ((c.T3 == 0))
                {
                    p.WriteU32((c.SP + 88), c.S0);
                    goto L_801DED34;
                }
                p.WriteU32((c.SP + 88), c.S0);
                // The scratch layout from base T2 is as follows. Bytes 0..51 take a copy of the
                // primitive. T2+52 (S5) holds nine 8-byte vertices, and T2+124 (S6) holds nine
                // byte pairs. T2+144 becomes the next depth level's scratch base, so each level
                // uses its own 144 bytes.
                c.T2 = c.T4;
                c.T4 += 52;
                c.S5 = c.T4;
                c.T4 += 72;
                // The left/right word pairs copy 8 bytes per vertex at any alignment. A0 fills
                // grid slot 0, A1 slot 2, A2 slot 6 and A3 slot 8, the corners of a 3x3 grid whose
                // slot k sits at S5 + 8k.
                c.V0 = p.ReadWordLeft(c.V0, (uint)(c.T0 + 3));
                c.V0 = p.ReadWordRight(c.V0, (c.T0));
                c.V1 = p.ReadWordLeft(c.V1, (uint)(c.T0 + 7));
                c.V1 = p.ReadWordRight(c.V1, (uint)(c.T0 + 4));
                p.WriteWordLeft((c.S5 + 3), c.V0);
                p.WriteWordRight((c.S5), c.V0);
                p.WriteWordLeft((c.S5 + 7), c.V1);
                p.WriteWordRight((uint)(c.S5 + 4), c.V1);
                c.V0 = p.ReadWordLeft(c.V0, (uint)(c.T1 + 3));
                c.V0 = p.ReadWordRight(c.V0, (c.T1));
                c.V1 = p.ReadWordLeft(c.V1, (uint)(c.T1 + 7));
                c.V1 = p.ReadWordRight(c.V1, (uint)(c.T1 + 4));
                p.WriteWordLeft((uint)(c.S5 + 19), c.V0);
                p.WriteWordRight((uint)(c.S5 + 16), c.V0);
                p.WriteWordLeft((uint)(c.S5 + 23), c.V1);
                p.WriteWordRight((uint)(c.S5 + 20), c.V1);
                c.V0 = p.ReadWordLeft(c.V0, (uint)(c.A2 + 3));
                c.V0 = p.ReadWordRight(c.V0, (c.A2));
                c.V1 = p.ReadWordLeft(c.V1, (uint)(c.A2 + 7));
                c.V1 = p.ReadWordRight(c.V1, (uint)(c.A2 + 4));
                p.WriteWordLeft((uint)(c.S5 + 51), c.V0);
                p.WriteWordRight((uint)(c.S5 + 48), c.V0);
                p.WriteWordLeft((uint)(c.S5 + 55), c.V1);
                p.WriteWordRight((uint)(c.S5 + 52), c.V1);
                c.V0 = p.ReadWordLeft(c.V0, (uint)(c.A3 + 3));
                c.V0 = p.ReadWordRight(c.V0, (c.A3));
                c.V1 = p.ReadWordLeft(c.V1, (uint)(c.A3 + 7));
                c.V1 = p.ReadWordRight(c.V1, (uint)(c.A3 + 4));
                p.WriteWordLeft((uint)(c.S5 + 67), c.V0);
                p.WriteWordRight((uint)(c.S5 + 64), c.V0);
                p.WriteWordLeft((uint)(c.S5 + 71), c.V1);
                p.WriteWordRight((uint)(c.S5 + 68), c.V1);
                c.S6 = c.T4;
                c.T4 += 20;
                c.A3 = c.T2;
                c.A2 = c.T5;
                c.T0 = (uint)(c.A2 + 48);
                // Each remaining vertex is the rounded midpoint (a + b + 1) >> 1 of the three
                // signed 16-bit components. Slot 1 comes from slots 0 and 2, slot 7 from 6 and 8,
                // slot 3 from 0 and 6, and slot 5 from 2 and 8. Slot 4 comes from slots 3 and 5,
                // so it has to be computed last. For example, 3 and 4 give 4, and -3 and -4 give
                // -3.
                c.V0 = (uint)((short)(p.ReadU16((c.S5))));
                c.V1 = (uint)((short)(p.ReadU16((uint)(c.S5 + 16))));
                c.A0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 18))));
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 + 1);
                c.V1 = (uint)((short)(p.ReadU16((uint)(c.S5 + 2))));
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16((uint)(c.S5 + 8), (ushort)c.V0);
                c.V0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 4))));
                c.V1 = (uint)(c.V1 + c.A0);
                c.V1 = (uint)(c.V1 + 1);
                c.A0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 20))));
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU16((uint)(c.S5 + 10), (ushort)c.V1);
                c.V1 = (uint)((short)(p.ReadU16((uint)(c.S5 + 48))));
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 + 1);
                c.A0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 64))));
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16((uint)(c.S5 + 12), (ushort)c.V0);
                c.V0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 50))));
                c.V1 = (uint)(c.V1 + c.A0);
                c.V1 = (uint)(c.V1 + 1);
                c.A0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 66))));
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU16((uint)(c.S5 + 56), (ushort)c.V1);
                c.V1 = (uint)((short)(p.ReadU16((uint)(c.S5 + 52))));
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 + 1);
                c.A0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 68))));
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16((uint)(c.S5 + 58), (ushort)c.V0);
                c.V0 = (uint)((short)(p.ReadU16((c.S5))));
                c.V1 = (uint)(c.V1 + c.A0);
                c.V1 = (uint)(c.V1 + 1);
                c.A0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 48))));
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU16((uint)(c.S5 + 60), (ushort)c.V1);
                c.V1 = (uint)((short)(p.ReadU16((uint)(c.S5 + 2))));
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 + 1);
                c.A0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 50))));
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16((uint)(c.S5 + 24), (ushort)c.V0);
                c.V0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 4))));
                c.V1 = (uint)(c.V1 + c.A0);
                c.V1 = (uint)(c.V1 + 1);
                c.A0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 52))));
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU16((uint)(c.S5 + 26), (ushort)c.V1);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 + 1);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16((uint)(c.S5 + 28), (ushort)c.V0);
                c.V0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 16))));
                c.V1 = (uint)((short)(p.ReadU16((uint)(c.S5 + 64))));
                c.A0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 66))));
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 + 1);
                c.V1 = (uint)((short)(p.ReadU16((uint)(c.S5 + 18))));
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16((uint)(c.S5 + 40), (ushort)c.V0);
                c.V0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 20))));
                c.V1 = (uint)(c.V1 + c.A0);
                c.V1 = (uint)(c.V1 + 1);
                c.A0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 68))));
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU16((uint)(c.S5 + 42), (ushort)c.V1);
                c.V1 = (uint)((short)(p.ReadU16((uint)(c.S5 + 24))));
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 + 1);
                c.A0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 40))));
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16((uint)(c.S5 + 44), (ushort)c.V0);
                c.V0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 42))));
                c.V1 = (uint)(c.V1 + c.A0);
                c.V1 = (uint)(c.V1 + 1);
                c.A0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 26))));
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU16((uint)(c.S5 + 32), (ushort)c.V1);
                c.V1 = (uint)((short)(p.ReadU16((uint)(c.S5 + 44))));
                c.A0 = (uint)(c.A0 + c.V0);
                c.A0 = (uint)(c.A0 + 1);
                c.V0 = (uint)((short)(p.ReadU16((uint)(c.S5 + 28))));
                c.A0 = (uint)((int)c.A0 >> 1);
                p.WriteU16((uint)(c.S5 + 34), (ushort)c.A0);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 + 1);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16((uint)(c.S5 + 36), (ushort)c.V0);
                // The corner byte pairs come from the source primitive at +12, +24, +36 and +48
                // and fill pairs 0, 2, 6 and 8 at S6 + 2k. The same midpoint rule then fills pairs
                // 1, 7, 3, 5 and last 4, reading the bytes as unsigned, so 250 and 255 give 253.
                c.V0 = (uint)((sbyte)(p.ReadU8((uint)(c.T5 + 12))));
                c.V1 = (uint)((sbyte)(p.ReadU8((uint)(c.T5 + 13))));
                p.WriteU8((c.S6), (byte)c.V0);
                p.WriteU8((uint)(c.S6 + 1), (byte)c.V1);
                c.V0 = (uint)((sbyte)(p.ReadU8((uint)(c.T5 + 24))));
                c.V1 = (uint)((sbyte)(p.ReadU8((uint)(c.T5 + 25))));
                p.WriteU8((uint)(c.S6 + 4), (byte)c.V0);
                p.WriteU8((uint)(c.S6 + 5), (byte)c.V1);
                c.V0 = (uint)((sbyte)(p.ReadU8((uint)(c.T5 + 36))));
                c.V1 = (uint)((sbyte)(p.ReadU8((uint)(c.T5 + 37))));
                p.WriteU8((uint)(c.S6 + 12), (byte)c.V0);
                p.WriteU8((uint)(c.S6 + 13), (byte)c.V1);
                c.V0 = (uint)((sbyte)(p.ReadU8((uint)(c.T5 + 48))));
                c.V1 = (uint)((sbyte)(p.ReadU8((uint)(c.T5 + 49))));
                p.WriteU8((uint)(c.S6 + 16), (byte)c.V0);
                p.WriteU8((uint)(c.S6 + 17), (byte)c.V1);
                c.V0 = (uint)((p.ReadU8((c.S6))));
                c.V1 = (uint)((p.ReadU8((uint)(c.S6 + 4))));
                c.A0 = (uint)((p.ReadU8((uint)(c.S6 + 5))));
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 + 1);
                c.V1 = (uint)((p.ReadU8((uint)(c.S6 + 1))));
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8((uint)(c.S6 + 2), (byte)c.V0);
                c.V0 = (uint)((p.ReadU8((uint)(c.S6 + 12))));
                c.V1 = (uint)(c.V1 + c.A0);
                c.V1 = (uint)(c.V1 + 1);
                c.A0 = (uint)((p.ReadU8((uint)(c.S6 + 16))));
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8((uint)(c.S6 + 3), (byte)c.V1);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 + 1);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8((uint)(c.S6 + 14), (byte)c.V0);
                c.V0 = (uint)((p.ReadU8((uint)(c.S6 + 13))));
                c.V1 = (uint)((p.ReadU8((uint)(c.S6 + 17))));
                c.A0 = (uint)((p.ReadU8((uint)(c.S6 + 12))));
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 + 1);
                c.V1 = (uint)((p.ReadU8((c.S6))));
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8((uint)(c.S6 + 15), (byte)c.V0);
                c.V0 = (uint)((p.ReadU8((uint)(c.S6 + 1))));
                c.V1 = (uint)(c.V1 + c.A0);
                c.V1 = (uint)(c.V1 + 1);
                c.A0 = (uint)((p.ReadU8((uint)(c.S6 + 13))));
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8((uint)(c.S6 + 6), (byte)c.V1);
                c.V1 = (uint)((p.ReadU8((uint)(c.S6 + 4))));
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 + 1);
                c.A0 = (uint)((p.ReadU8((uint)(c.S6 + 16))));
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8((uint)(c.S6 + 7), (byte)c.V0);
                c.V0 = (uint)((p.ReadU8((uint)(c.S6 + 5))));
                c.V1 = (uint)(c.V1 + c.A0);
                c.V1 = (uint)(c.V1 + 1);
                c.A0 = (uint)((p.ReadU8((uint)(c.S6 + 17))));
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8((uint)(c.S6 + 10), (byte)c.V1);
                c.V1 = (uint)((p.ReadU8((uint)(c.S6 + 6))));
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 + 1);
                c.A0 = (uint)((p.ReadU8((uint)(c.S6 + 10))));
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8((uint)(c.S6 + 11), (byte)c.V0);
                c.V0 = (uint)((p.ReadU8((uint)(c.S6 + 7))));
                c.V1 = (uint)(c.V1 + c.A0);
                c.V1 = (uint)(c.V1 + 1);
                c.A0 = (uint)((p.ReadU8((uint)(c.S6 + 11))));
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8((uint)(c.S6 + 8), (byte)c.V1);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 + 1);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8((uint)(c.S6 + 9), (byte)c.V0);
                // This loop copies the 52-byte source primitive to the scratch base as three
                // 16-byte blocks until A2 reaches T5 + 48, then one final word. T2 thus starts as
                // a full copy, and its positions and byte pairs are overwritten for each sub-quad.
                L_801DEA9C:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = p.ReadU32((c.A2));
                c.V1 = p.ReadU32((uint)(c.A2 + 4));
                c.A0 = p.ReadU32((uint)(c.A2 + 8));
                c.A1 = p.ReadU32((uint)(c.A2 + 12));
                p.WriteU32((c.A3), c.V0);
                p.WriteU32((uint)(c.A3 + 4), c.V1);
                p.WriteU32((uint)(c.A3 + 8), c.A0);
                p.WriteU32((uint)(c.A3 + 12), c.A1);
                c.A2 += 16;
                if ((c.A2 == c.T0))
                {
                    goto L_801DEAE8;
                }
                c.A3 += 16;
                goto L_801DEA9C;
                L_801DEAE8:
                c.A3 += 16;
                c.V0 = p.ReadU32((c.A2));
                p.WriteU32((c.A3), c.V0);
                // S4 walks a table of four quads of signed 16-bit slot indices, 8 bytes per
                // sub-quad. SP+48 counts the sub-quads from 0 to 3, and SP+56 keeps T2 + 48 as the
                // end mark for the later copy into the list.
                c.S4 = 2149056512;
                c.S4 += 6420;
                p.WriteU32((c.SP + 48), 0);
                c.T6 = (uint)(c.T2 + 48);
                p.WriteU32((c.SP + 56), c.T6);
                L_801DEB20:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S0 = (uint)((short)(p.ReadU16((c.S4))));
                c.S4 += 2;
                c.S1 = (uint)((short)(p.ReadU16((c.S4))));
                c.S4 += 2;
                c.S2 = (uint)((short)(p.ReadU16((c.S4))));
                c.S4 += 2;
                c.S3 = (uint)((short)(p.ReadU16((c.S4))));
                c.S4 += 2;
                // The stack argument slots for RotTransPers4 take four pointers into the scratch
                // primitive at +8, +20, +32 and +44, followed by pointers to the locals at SP+40
                // and SP+44. T0–T4 are temporaries, so they are parked in the frame around the
                // call.
                c.V0 = (uint)(c.T2 + 8);
                p.WriteU32((c.SP + 16), c.V0);
                c.V0 = (uint)(c.T2 + 20);
                p.WriteU32((c.SP + 20), c.V0);
                c.V0 = (uint)(c.T2 + 32);
                p.WriteU32((c.SP + 24), c.V0);
                c.V0 = (uint)(c.T2 + 44);
                p.WriteU32((c.SP + 28), c.V0);
                c.V0 = (uint)(c.SP + 40);
                p.WriteU32((c.SP + 32), c.V0);
                c.V0 = (uint)(c.SP + 44);
                p.WriteU32((c.SP + 36), c.V0);
                p.WriteU32((c.SP + 72), c.T2);
                p.WriteU32((c.SP + 76), c.T3);
                p.WriteU32((c.SP + 80), c.T4);
                // Each slot index k becomes the vertex address S5 + 8k in A0–A3. The same indices
                // later give the byte pair at S6 + 2k.
                c.V0 = (uint)(c.S0 << 3);
                c.T1 = (uint)(c.S5 + c.V0);
                c.A0 = (uint)(c.T1);
                c.V0 = (uint)(c.S1 << 3);
                c.T0 = (uint)(c.S5 + c.V0);
                c.A1 = (uint)(c.T0);
                c.V0 = (uint)(c.S2 << 3);
                c.FP = (uint)(c.S5 + c.V0);
                c.A2 = (uint)(c.FP);
                c.V0 = (uint)(c.S3 << 3);
                c.S7 = (uint)(c.S5 + c.V0);
                c.A3 = (uint)(c.S7);
                p.WriteU32((c.SP + 64), c.T0);
                p.WriteU32((c.SP + 68), c.T1);
                c.RA = 2149316440;
                SoTN_main.RotTransPers4(c, m);
                c.S0 = (uint)(c.S0 << 1);
                c.S0 = (uint)(c.S0 + c.S6);
                c.S1 = (uint)(c.S1 << 1);
                c.S1 = (uint)(c.S1 + c.S6);
                c.S2 = (uint)(c.S2 << 1);
                c.S2 = (uint)(c.S2 + c.S6);
                c.S3 = (uint)(c.S3 << 1);
                c.T2 = p.ReadU32((c.SP + 72));
                c.S3 = (uint)(c.S3 + c.S6);
                // The sub-quad's four byte pairs go into the scratch primitive at +12, +24, +36
                // and +48, the same offsets they were read from in the source.
                c.V1 = (uint)((sbyte)(p.ReadU8((c.S0))));
                c.A0 = (uint)((sbyte)(p.ReadU8((uint)(c.S0 + 1))));
                p.WriteU8((uint)(c.T2 + 12), (byte)c.V1);
                p.WriteU8((uint)(c.T2 + 13), (byte)c.A0);
                c.V1 = (uint)((sbyte)(p.ReadU8((c.S1))));
                c.A0 = (uint)((sbyte)(p.ReadU8((uint)(c.S1 + 1))));
                p.WriteU8((uint)(c.T2 + 24), (byte)c.V1);
                p.WriteU8((uint)(c.T2 + 25), (byte)c.A0);
                c.V1 = (uint)((sbyte)(p.ReadU8((c.S2))));
                c.A0 = (uint)((sbyte)(p.ReadU8((uint)(c.S2 + 1))));
                p.WriteU8((uint)(c.T2 + 36), (byte)c.V1);
                p.WriteU8((uint)(c.T2 + 37), (byte)c.A0);
                c.V1 = (uint)((sbyte)(p.ReadU8((c.S3))));
                c.A0 = (uint)((sbyte)(p.ReadU8((uint)(c.S3 + 1))));
                p.WriteU8((uint)(c.T2 + 48), (byte)c.V1);
                p.WriteU8((uint)(c.T2 + 49), (byte)c.A0);
                // V1 keeps the RotTransPers4 result. A depth word of exactly 1 marks a leaf; any
                // other value recurses with the depth minus 1, so leaves are reached only when the
                // count arrives at exactly 1.
                c.V1 = c.V0;
                c.V0 = 1;
                c.T0 = p.ReadU32((c.SP + 64));
                c.T1 = p.ReadU32((c.SP + 68));
                c.T3 = p.ReadU32((c.SP + 76));
                c.T6 = p.ReadU32((c.SP + 148));
                c.T4 = p.ReadU32((c.SP + 80));
                if ((c.T6 != c.V0))
                {
                    c.A0 = c.T1;
                    goto L_801DED3C;
                }
                c.A0 = c.T1;
                // At a leaf, a result of zero or less skips this sub-quad without using a list
                // node.
                if ((unchecked((int)(c.V1)) <= 0))
                {
                    c.A3 = c.T3;
                    goto L_801DEFA8;
                }
                c.A3 = c.T3;
                // The node's first word is saved, the 52-byte scratch primitive is copied over the
                // node, and the saved word is written back. This way the node keeps its link while
                // taking the new contents. T3 then follows that link, and a zero link returns 0 at
                // once, skipping the remaining sub-quads.
                c.T0 = p.ReadU32((c.T3));
                c.A2 = c.T2;
                L_801DECB4:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = p.ReadU32((c.A2));
                c.V1 = p.ReadU32((uint)(c.A2 + 4));
                c.A0 = p.ReadU32((uint)(c.A2 + 8));
                c.A1 = p.ReadU32((uint)(c.A2 + 12));
                p.WriteU32((c.A3), c.V0);
                p.WriteU32((uint)(c.A3 + 4), c.V1);
                p.WriteU32((uint)(c.A3 + 8), c.A0);
                p.WriteU32((uint)(c.A3 + 12), c.A1);
                c.A2 += 16;
                c.T6 = p.ReadU32((c.SP + 56));
                if ((c.A2 == c.T6))
                {
                    goto L_801DECFC;
                }
                c.A3 += 16;
                goto L_801DECB4;
                L_801DECFC:
                c.A3 += 16;
                c.V0 = p.ReadU32((c.A2));
                p.WriteU32((c.A3), c.V0);
                p.WriteU32((c.T3), c.T0);
                c.T3 = c.T0;
                if ((c.T3 != 0))
                {
                    goto L_801DEFA8;
                }
                // The return value is 0 here, reached when the list pointer was zero on entry or
                // the last linked node has just been filled.
                L_801DED34:
                c.V0 = 0;
                goto L_801DEFB4;
                // The recursive call passes the sub-quad's vertex addresses in A0–A3, taking A0
                // from T1 and A1 from T0 as saved around the projection. It also passes the
                // scratch primitive as the new source, depth - 1, the current list pointer, and T2
                // + 144 as deeper scratch, so the child does not overwrite this level's grid.
                L_801DED3C:
                c.A1 = c.T0;
                c.A2 = c.FP;
                c.T6 = p.ReadU32((c.SP + 148));
                c.A3 = c.S7;
                p.WriteU32((c.SP + 16), c.T2);
                p.WriteU32((c.SP + 24), c.T3);
                p.WriteU32((c.SP + 28), c.T4);
                p.WriteU32((c.SP + 72), c.T2);
                p.WriteU32((c.SP + 80), c.T4);
                c.V0 = (uint)(c.T6 - 1);
                p.WriteU32((c.SP + 20), c.V0);
                c.RA = 2149316728;
                RNO2_UnkRecursivePrimFunc1(c, m);
                // The child's return value becomes this level's list pointer, so list nodes are
                // consumed in depth-first order across all levels.
                c.T3 = c.V0;
                c.T4 = p.ReadU32((c.SP + 80));
                c.T2 = p.ReadU32((c.SP + 72));
                // After four sub-quads, V0 returns T3 as the last leaf copy or child call left it.
                L_801DEFA8:
                c.T6 = p.ReadU32((c.SP + 48));
                c.T6 += 1;
                c.V0 = (uint)((unchecked((int)(c.T6)) < 4 ? 1u : 0u));
                if ((c.V0 != 0))
                {
                    p.WriteU32((c.SP + 48), c.T6);
                    goto L_801DEB20;
                }
                p.WriteU32((c.SP + 48), c.T6);
                c.V0 = c.T3;
                // The epilogue restores RA, FP and S0–S7 and pops the 128-byte frame on both the
                // normal return and the zero return.
                L_801DEFB4:
                c.RA = p.ReadU32((c.SP + 124));
                c.FP = p.ReadU32((c.SP + 120));
                c.S7 = p.ReadU32((c.SP + 116));
                c.S6 = p.ReadU32((c.SP + 112));
                c.S5 = p.ReadU32((c.SP + 108));
                c.S4 = p.ReadU32((c.SP + 104));
                c.S3 = p.ReadU32((c.SP + 100));
                c.S2 = p.ReadU32((c.SP + 96));
                c.S1 = p.ReadU32((c.SP + 92));
                c.S0 = p.ReadU32((c.SP + 88));
                c.SP += 128;
            }
        }
    }
}
