/*
 * Two routines run on a CPU register context and emulated memory, taking arguments in A0–A3 and on
 * the stack and returning results in V0. EntityBigRedFireball_no1 updates one entity record per
 * call. On first use it sets fields and derives a velocity from an angle and a speed byte via rsin
 * and rcos; then it may damp that velocity, moves and animates the entity, and destroys it when
 * AnimateEntity_no1 returns zero. UnkRecursivePrimFunc1_no1 splits a quad into a 3x3 grid of
 * midpoints and projects four sub-quads with RotTransPers4. It either recurses on each one or, at
 * depth 1, copies a 52-byte record into the next node of a linked chain, returning the node
 * reached.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        /// <summary>
        /// Expects A0 to point at the entity record. S1 keeps that pointer across every call below,
        /// so S1, S0 and RA are saved in the 32-byte frame and restored at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBigRedFireball_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            // The setup block runs only while the halfword at +44 is zero, so the velocity is
            // computed there and later calls only damp it.
            c.V0 = mem.ReadU16(c.S1 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2384;
                c.RA = 0x801c91a0;
                InitializeEntity_no1(c, m);
                // Byte +24 is read after InitializeEntity_no1 returns, so the OR with 48 keeps
                // whatever bits that call left and adds bits 4 and 5. Byte +25 gets bits 2 and 3
                // the same way.
                c.V1 = mem.ReadU8(c.S1 + 24);
                c.V0 = 0x00000002;
                mem.WriteU16(c.S1 + 0x0000054, (ushort)c.V0);
                c.V0 = 0x000081b6;
                mem.WriteU16(c.S1 + 0x0000016, (ushort)c.V0);
                c.V0 = 0x00000070;
                mem.WriteU8(c.S1 + 108, (byte)c.V0);
                c.V0 = 0x000000c0;
                mem.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 25);
                c.V1 = c.V1 | 48;
                mem.WriteU8(c.S1 + 24, (byte)c.V1);
                c.V1 = mem.ReadU8(c.S1 + 132);
                c.V0 = c.V0 | 12;
                mem.WriteU8(c.S1 + 25, (byte)c.V0);
                // Byte +132 picks the angle adjustment. Value 1 may step the speed byte and the
                // angle down, value 2 turns the angle by speed times 192, and any other value
                // leaves both unchanged. The A0 loads on each path set the high half of the
                // constant completed at L1.
                c.V0 = 0x00000001;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x00000002;
                } else
                {
                    c.V0 = 0x00000002;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 0x2AAA0000;
                        goto L0;
                    }
                    c.A0 = 0x2AAA0000;
                    goto L1;
                }
                // This runs only when byte +133 is at least 4. It drops by 3 (adding 253 wraps
                // modulo 256) and the angle halfword at +128 drops by 2048, so speed 5 becomes 2.
                c.V0 = mem.ReadU8(c.S1 + 133);
                c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 0x2AAA0000;
                    goto L1;
                }
                c.A0 = 0x2AAA0000;
                c.V0 = mem.ReadU8(c.S1 + 133);
                c.V1 = mem.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 253;
                c.V1 = c.V1 - 2048;
                mem.WriteU8(c.S1 + 133, (byte)c.V0);
                mem.WriteU16(c.S1 + 128, (ushort)c.V1);
                goto L1;
                // Angle += speed*192, computed as ((speed<<1)+speed)<<6. Speed 2 adds 384. The sum
                // is stored as 16 bits and masked at L1.
                L0:
                c.V0 = mem.ReadU8(c.S1 + 133);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU16(c.S1 + 128);
                c.V1 = c.V1 << 6;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                // V1 = speed*320, computed as ((speed<<2)+speed)<<6. A signed multiply by
                // 0x2AAAAAAB (A0 after the OR) leaves the high word in HI. Shifting HI right by 2
                // and subtracting V1's sign bit, which is 0 here because V1 is never negative,
                // makes S0 = V1/24 rounded toward zero. Speed 3: V1=960, HI=160, S0=40.
                L1:
                c.V0 = mem.ReadU8(c.S1 + 133);
                c.A0 = c.A0 | 43691;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                long dividend = (int)c.V1 * (long)(int) c.A0;
                c.LO = (uint)dividend;
                c.HI = (uint)(dividend >> 32);
                c.V0 = mem.ReadU16(c.S1 + 128);
                // The angle is wrapped to 0..4095 and written to both +128 and +30. A0 then takes
                // it, sign-extended, as the argument to rsin.
                c.V0 = c.V0 & 4095;
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.A0 = (uint)(short) mem.ReadU16(c.S1 + 128);
                c.V1 = (uint)((int) c.V1 >> 31);
                mem.WriteU16(c.S1 + 30, (ushort)c.V0);
                c.S0 = c.HI;
                c.S0 = (uint)((int) c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 0x801c928c;
                // rsin returns in V0. Its product with S0, taken from LO, becomes the word at +8.
                // The code relies on S0 still holding the scaled speed after both trig calls.
                SoTN_main.rsin(c, m);
                long dividend2 = (int)c.S0 * (long)(int) c.V0;
                c.LO = (uint)dividend2;
                c.HI = (uint)(dividend2 >> 32);
                c.A0 = (uint)(short) mem.ReadU16(c.S1 + 128);
                c.V0 = c.LO;
                mem.WriteU32(c.S1 + 8, c.V0);
                c.RA = 0x801c92a0;
                // The word at +12 is the negated low word of S0 times the rcos result for the same
                // angle.
                SoTN_main.rcos(c, m);
                long dividend3 = (int)c.S0 * (long)(int) c.V0;
                c.LO = (uint)dividend3;
                c.HI = (uint)(dividend3 >> 32);
                c.V0 = c.LO;
                c.V0 = 0 - c.V0;
                mem.WriteU32(c.S1 + 12, c.V0);
            }
            // Once the halfword at +80 reaches 13 or more, the words +8 and +12 are both scaled to
            // 3/4 on each call. Adding 3 to a negative value before the arithmetic shift makes the
            // divide by 4 round toward zero. For -10: -7>>2 = -2, then -6. For +10: 2, then 6.
            c.V0 = mem.ReadU16(c.S1 + 80);
            c.V0 = (uint)(c.V0 < 13 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = mem.ReadU32(c.S1 + 8);
                if ((int) c.V1 < 0)
                {
                    c.V1 = c.V1 + 3;
                }
                c.V1 = (uint)((int) c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = mem.ReadU32(c.S1 + 12);
                c.V0 = c.V0 + c.V1;
                // Both branches store the new +8 word. Only the negative branch also biases A0
                // before the +12 division.
                if ((int) c.A0 >= 0)
                {
                    mem.WriteU32(c.S1 + 8, c.V0);
                } else
                {
                    mem.WriteU32(c.S1 + 8, c.V0);
                    c.A0 = c.A0 + 3;
                }
                c.V1 = (uint)((int) c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S1 + 12, c.V0);
            }
            // MoveEntity_no1 and AnimateEntity_no1 run on every call, whether or not setup ran.
            // AnimateEntity_no1 gets the address 0x80180000+8864 in A0 and the entity in A1, and
            // its V0 result decides destruction.
            c.RA = 0x801c930c;
            MoveEntity_no1(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 8864;
            c.A1 = c.S1;
            c.RA = 0x801c931c;
            AnimateEntity_no1(c, m);
            // A zero V0 from AnimateEntity_no1 hands the same entity to DestroyEntity_no1. The
            // frame is unwound either way.
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 0x801c932c;
                DestroyEntity_no1(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Takes corner vector pointers in A0–A3 and four stack arguments: a 52-byte source record,
        /// a depth count, the current chain node and a scratch buffer. Each level builds a 52-byte
        /// output record at scratch+0, a vector grid at +52 and a byte grid at +124. It passes
        /// scratch+144 to the next level, so the buffer needs 144 bytes per depth level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc1_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 128;
            c.T0 = c.A0;
            // Stack arguments sit past this 128-byte frame, so the caller's SP+16..SP+28 appear
            // here as SP+144..SP+156.
            c.T3 = mem.ReadU32(c.SP + 152);
            c.T4 = mem.ReadU32(c.SP + 156);
            c.T5 = mem.ReadU32(c.SP + 144);
            c.T1 = c.A1;
            mem.WriteU32(c.SP + 124, c.RA);
            mem.WriteU32(c.SP + 120, c.FP);
            mem.WriteU32(c.SP + 116, c.S7);
            mem.WriteU32(c.SP + 112, c.S6);
            mem.WriteU32(c.SP + 108, c.S5);
            mem.WriteU32(c.SP + 104, c.S4);
            mem.WriteU32(c.SP + 100, c.S3);
            mem.WriteU32(c.SP + 96, c.S2);
            mem.WriteU32(c.SP + 92, c.S1);
            // A null chain node makes the function return 0 at once. S0 is saved on both paths
            // because the epilogue restores it unconditionally.
            if (c.T3 == 0)
            {
                mem.WriteU32(c.SP + 88, c.S0);
                goto L1;
            }
            mem.WriteU32(c.SP + 88, c.S0);
            c.T2 = c.T4;
            c.T4 = c.T4 + 52;
            c.S5 = c.T4;
            c.T4 = c.T4 + 72;
            // Corners go into a 3x3 grid of 8-byte vectors at S5, with cell i at S5+8*i: A0 to
            // cell 0, A1 to cell 2, A2 to cell 6 and A3 to cell 8. The ReadWordLeft/Right pairs
            // allow unaligned source vectors.
            c.V0 = mem.ReadWordLeft(c.V0, c.T0 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.T0);
            c.V1 = mem.ReadWordLeft(c.V1, c.T0 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.T0 + 4);
            mem.WriteWordLeft(c.S5 + 3, (uint)c.V0);
            mem.WriteWordRight(c.S5, (uint)c.V0);
            mem.WriteWordLeft(c.S5 + 7, (uint)c.V1);
            mem.WriteWordRight(c.S5 + 4, (uint)c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, c.T1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.T1);
            c.V1 = mem.ReadWordLeft(c.V1, c.T1 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.T1 + 4);
            mem.WriteWordLeft(c.S5 + 19, (uint)c.V0);
            mem.WriteWordRight(c.S5 + 16, (uint)c.V0);
            mem.WriteWordLeft(c.S5 + 23, (uint)c.V1);
            mem.WriteWordRight(c.S5 + 20, (uint)c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A2);
            c.V1 = mem.ReadWordLeft(c.V1, c.A2 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A2 + 4);
            mem.WriteWordLeft(c.S5 + 51, (uint)c.V0);
            mem.WriteWordRight(c.S5 + 48, (uint)c.V0);
            mem.WriteWordLeft(c.S5 + 55, (uint)c.V1);
            mem.WriteWordRight(c.S5 + 52, (uint)c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, c.A3 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A3);
            c.V1 = mem.ReadWordLeft(c.V1, c.A3 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A3 + 4);
            mem.WriteWordLeft(c.S5 + 67, (uint)c.V0);
            mem.WriteWordRight(c.S5 + 64, (uint)c.V0);
            mem.WriteWordLeft(c.S5 + 71, (uint)c.V1);
            mem.WriteWordRight(c.S5 + 68, (uint)c.V1);
            c.S6 = c.T4;
            c.T4 = c.T4 + 20;
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = c.A2 + 48;
            // Each edge midpoint and the centre get the rounded average (a+b+1)>>1 of three signed
            // halfwords at offsets 0, 2 and 4. Cell 1 comes from cells 0 and 2, cell 7 from 6 and
            // 8, cell 3 from 0 and 6, and cell 5 from 2 and 8. Cell 4 comes from 3 and 5, so it
            // must be computed after them. Halves round up: 3 and 4 give 4, -3 and -4 give -3. The
            // fourth halfword of each cell is not written.
            c.V0 = (uint)(short) mem.ReadU16(c.S5);
            c.V1 = (uint)(short) mem.ReadU16(c.S5 + 16);
            c.A0 = (uint)(short) mem.ReadU16(c.S5 + 18);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short) mem.ReadU16(c.S5 + 2);
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU16(c.S5 + 8, (ushort)c.V0);
            c.V0 = (uint)(short) mem.ReadU16(c.S5 + 4);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short) mem.ReadU16(c.S5 + 20);
            c.V1 = (uint)((int) c.V1 >> 1);
            mem.WriteU16(c.S5 + 10, (ushort)c.V1);
            c.V1 = (uint)(short) mem.ReadU16(c.S5 + 48);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short) mem.ReadU16(c.S5 + 64);
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU16(c.S5 + 12, (ushort)c.V0);
            c.V0 = (uint)(short) mem.ReadU16(c.S5 + 50);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short) mem.ReadU16(c.S5 + 66);
            c.V1 = (uint)((int) c.V1 >> 1);
            mem.WriteU16(c.S5 + 56, (ushort)c.V1);
            c.V1 = (uint)(short) mem.ReadU16(c.S5 + 52);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short) mem.ReadU16(c.S5 + 68);
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU16(c.S5 + 58, (ushort)c.V0);
            c.V0 = (uint)(short) mem.ReadU16(c.S5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short) mem.ReadU16(c.S5 + 48);
            c.V1 = (uint)((int) c.V1 >> 1);
            mem.WriteU16(c.S5 + 60, (ushort)c.V1);
            c.V1 = (uint)(short) mem.ReadU16(c.S5 + 2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short) mem.ReadU16(c.S5 + 50);
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU16(c.S5 + 24, (ushort)c.V0);
            c.V0 = (uint)(short) mem.ReadU16(c.S5 + 4);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short) mem.ReadU16(c.S5 + 52);
            c.V1 = (uint)((int) c.V1 >> 1);
            mem.WriteU16(c.S5 + 26, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU16(c.S5 + 28, (ushort)c.V0);
            c.V0 = (uint)(short) mem.ReadU16(c.S5 + 16);
            c.V1 = (uint)(short) mem.ReadU16(c.S5 + 64);
            c.A0 = (uint)(short) mem.ReadU16(c.S5 + 66);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short) mem.ReadU16(c.S5 + 18);
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU16(c.S5 + 40, (ushort)c.V0);
            c.V0 = (uint)(short) mem.ReadU16(c.S5 + 20);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short) mem.ReadU16(c.S5 + 68);
            c.V1 = (uint)((int) c.V1 >> 1);
            mem.WriteU16(c.S5 + 42, (ushort)c.V1);
            c.V1 = (uint)(short) mem.ReadU16(c.S5 + 24);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short) mem.ReadU16(c.S5 + 40);
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU16(c.S5 + 44, (ushort)c.V0);
            c.V0 = (uint)(short) mem.ReadU16(c.S5 + 42);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short) mem.ReadU16(c.S5 + 26);
            c.V1 = (uint)((int) c.V1 >> 1);
            mem.WriteU16(c.S5 + 32, (ushort)c.V1);
            c.V1 = (uint)(short) mem.ReadU16(c.S5 + 44);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(short) mem.ReadU16(c.S5 + 28);
            c.A0 = (uint)((int) c.A0 >> 1);
            mem.WriteU16(c.S5 + 34, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU16(c.S5 + 36, (ushort)c.V0);
            // The source record's byte pairs at +12, +24, +36 and +48 fill corner cells 0, 2, 6
            // and 8 of a 3x3 grid of 2-byte pairs at S6, with cell i at S6+2*i.
            c.V0 = mem.ReadU8(c.T5 + 12);
            c.V0 = (uint)(sbyte) c.V0;
            c.V1 = mem.ReadU8(c.T5 + 13);
            c.V1 = (uint)(sbyte) c.V1;
            mem.WriteU8(c.S6, (byte)c.V0);
            mem.WriteU8(c.S6 + 1, (byte)c.V1);
            c.V0 = mem.ReadU8(c.T5 + 24);
            c.V0 = (uint)(sbyte) c.V0;
            c.V1 = mem.ReadU8(c.T5 + 25);
            c.V1 = (uint)(sbyte) c.V1;
            mem.WriteU8(c.S6 + 4, (byte)c.V0);
            mem.WriteU8(c.S6 + 5, (byte)c.V1);
            c.V0 = mem.ReadU8(c.T5 + 36);
            c.V0 = (uint)(sbyte) c.V0;
            c.V1 = mem.ReadU8(c.T5 + 37);
            c.V1 = (uint)(sbyte) c.V1;
            mem.WriteU8(c.S6 + 12, (byte)c.V0);
            mem.WriteU8(c.S6 + 13, (byte)c.V1);
            c.V0 = mem.ReadU8(c.T5 + 48);
            c.V0 = (uint)(sbyte) c.V0;
            c.V1 = mem.ReadU8(c.T5 + 49);
            c.V1 = (uint)(sbyte) c.V1;
            mem.WriteU8(c.S6 + 16, (byte)c.V0);
            mem.WriteU8(c.S6 + 17, (byte)c.V1);
            // The same midpoint pattern runs on the byte grid, but the bytes are reread unsigned,
            // so the averages are unsigned: 200 and 101 give 151. Cell 4 (S6+8/9) uses cells 3 and
            // 5 and is computed last.
            c.V0 = mem.ReadU8(c.S6);
            c.V1 = mem.ReadU8(c.S6 + 4);
            c.A0 = mem.ReadU8(c.S6 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = mem.ReadU8(c.S6 + 1);
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU8(c.S6 + 2, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S6 + 16);
            c.V1 = (uint)((int) c.V1 >> 1);
            mem.WriteU8(c.S6 + 3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU8(c.S6 + 14, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 13);
            c.V1 = mem.ReadU8(c.S6 + 17);
            c.A0 = mem.ReadU8(c.S6 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = mem.ReadU8(c.S6);
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU8(c.S6 + 15, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S6 + 13);
            c.V1 = (uint)((int) c.V1 >> 1);
            mem.WriteU8(c.S6 + 6, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S6 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S6 + 16);
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU8(c.S6 + 7, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S6 + 17);
            c.V1 = (uint)((int) c.V1 >> 1);
            mem.WriteU8(c.S6 + 10, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S6 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S6 + 10);
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU8(c.S6 + 11, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S6 + 11);
            c.V1 = (uint)((int) c.V1 >> 1);
            mem.WriteU8(c.S6 + 8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int) c.V0 >> 1);
            mem.WriteU8(c.S6 + 9, (byte)c.V0);
            // Copies the first 52 bytes of the source record into scratch: three 16-byte passes
            // until A2 reaches source+48, then one last word. Each sub-quad overwrites parts of
            // this copy before it is passed on or emitted.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 4);
                c.A0 = mem.ReadU32(c.A2 + 8);
                c.A1 = mem.ReadU32(c.A2 + 12);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 4, c.V1);
                mem.WriteU32(c.A3 + 8, c.A0);
                mem.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                if (c.A2 == c.T0) break;
                c.A3 = c.A3 + 16;
            }
            c.A3 = c.A3 + 16;
            c.V0 = mem.ReadU32(c.A2);
            mem.WriteU32(c.A3, c.V0);
            // S4 walks an index table at 0x80180000+9232, reading four halfwords per sub-quad.
            // SP+48 counts sub-quads 0..3, and SP+56 keeps the end address for the depth-1 copy
            // loop.
            c.S4 = 0x80180000;
            c.S4 = c.S4 + 9232;
            mem.WriteU32(c.SP + 48, 0x00000000);
            c.T6 = c.T2 + 48;
            mem.WriteU32(c.SP + 56, c.T6);
            L0:
            Interrupts.Poll(c, m);
            // Each pass reads four signed grid indices. The vector addresses are S5+index*8 and
            // the byte pair addresses are S6+index*2.
            c.S0 = (uint)(short) mem.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            c.S1 = (uint)(short) mem.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            c.S2 = (uint)(short) mem.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            c.S3 = (uint)(short) mem.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            // RotTransPers4 gets the four vector addresses in A0–A3 and six stack arguments:
            // record offsets +8, +20, +32, +44 and two locals at SP+40 and SP+44. T0–T4 are
            // spilled to the frame around the call and reloaded afterward.
            c.V0 = c.T2 + 8;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.T2 + 20;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = c.T2 + 32;
            mem.WriteU32(c.SP + 24, c.V0);
            c.V0 = c.T2 + 44;
            mem.WriteU32(c.SP + 28, c.V0);
            c.V0 = c.SP + 40;
            mem.WriteU32(c.SP + 32, c.V0);
            c.V0 = c.SP + 44;
            mem.WriteU32(c.SP + 36, c.V0);
            mem.WriteU32(c.SP + 72, c.T2);
            mem.WriteU32(c.SP + 76, c.T3);
            mem.WriteU32(c.SP + 80, c.T4);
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
            mem.WriteU32(c.SP + 64, c.T0);
            mem.WriteU32(c.SP + 68, c.T1);
            c.RA = 0x801c97a8;
            SoTN_main.RotTransPers4(c, m);
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + c.S6;
            c.S1 = c.S1 << 1;
            c.S1 = c.S1 + c.S6;
            c.S2 = c.S2 << 1;
            c.S2 = c.S2 + c.S6;
            c.S3 = c.S3 << 1;
            c.T2 = mem.ReadU32(c.SP + 72);
            c.S3 = c.S3 + c.S6;
            // Byte pairs of the four chosen cells go into the record at +12/13, +24/25, +36/37 and
            // +48/49, the same offsets the corner pairs were read from.
            c.V1 = mem.ReadU8(c.S0);
            c.V1 = (uint)(sbyte) c.V1;
            c.A0 = mem.ReadU8(c.S0 + 1);
            c.A0 = (uint)(sbyte) c.A0;
            mem.WriteU8(c.T2 + 12, (byte)c.V1);
            mem.WriteU8(c.T2 + 13, (byte)c.A0);
            c.V1 = mem.ReadU8(c.S1);
            c.V1 = (uint)(sbyte) c.V1;
            c.A0 = mem.ReadU8(c.S1 + 1);
            c.A0 = (uint)(sbyte) c.A0;
            mem.WriteU8(c.T2 + 24, (byte)c.V1);
            mem.WriteU8(c.T2 + 25, (byte)c.A0);
            c.V1 = mem.ReadU8(c.S2);
            c.V1 = (uint)(sbyte) c.V1;
            c.A0 = mem.ReadU8(c.S2 + 1);
            c.A0 = (uint)(sbyte) c.A0;
            mem.WriteU8(c.T2 + 36, (byte)c.V1);
            mem.WriteU8(c.T2 + 37, (byte)c.A0);
            c.V1 = mem.ReadU8(c.S3);
            c.V1 = (uint)(sbyte) c.V1;
            c.A0 = mem.ReadU8(c.S3 + 1);
            c.A0 = (uint)(sbyte) c.A0;
            mem.WriteU8(c.T2 + 48, (byte)c.V1);
            mem.WriteU8(c.T2 + 49, (byte)c.A0);
            // V1 keeps RotTransPers4's V0 result. The depth argument at SP+148 picks the path: any
            // value other than 1 recurses at L2, and 1 emits the record.
            c.V1 = c.V0;
            c.V0 = 0x00000001;
            c.T0 = mem.ReadU32(c.SP + 64);
            c.T1 = mem.ReadU32(c.SP + 68);
            c.T3 = mem.ReadU32(c.SP + 76);
            c.T6 = mem.ReadU32(c.SP + 148);
            c.T4 = mem.ReadU32(c.SP + 80);
            if (c.T6 != c.V0)
            {
                c.A0 = c.T1;
                goto L2;
            }
            c.A0 = c.T1;
            // At depth 1, a result of zero or less skips emitting, so the chain node stays free
            // for the next sub-quad.
            if ((int) c.V1 <= 0)
            {
                c.A3 = c.T3;
                goto L3;
            }
            c.A3 = c.T3;
            // The node's first word holds the next node's address. It is read before the 52-byte
            // copy overwrites it and written back afterward, so the link survives and T3 advances
            // to the next node.
            c.T0 = mem.ReadU32(c.T3);
            c.A2 = c.T2;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 4);
                c.A0 = mem.ReadU32(c.A2 + 8);
                c.A1 = mem.ReadU32(c.A2 + 12);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 4, c.V1);
                mem.WriteU32(c.A3 + 8, c.A0);
                mem.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                c.T6 = mem.ReadU32(c.SP + 56);
                if (c.A2 == c.T6) break;
                c.A3 = c.A3 + 16;
            }
            c.A3 = c.A3 + 16;
            c.V0 = mem.ReadU32(c.A2);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.T3, c.T0);
            c.T3 = c.T0;
            // Advancing to a null node ends the whole call with 0 through L1, even if sub-quads
            // remain.
            if (c.T3 != 0)
            {
                goto L3;
            }
            L1:
            c.V0 = 0x00000000;
            goto L4;
            // The recursive call gets the sub-quad's corner vectors in A0–A3 (cells from S0, S1,
            // S2, S3 via T1, T0, FP, S7). Its stack arguments are this level's record as the
            // source, depth minus one, the current node, and scratch+144 for its own grids. The
            // returned node replaces T3; once that is 0, every later recursive call at this level
            // returns 0 at once.
            L2:
            c.A1 = c.T0;
            c.A2 = c.FP;
            c.T6 = mem.ReadU32(c.SP + 148);
            c.A3 = c.S7;
            mem.WriteU32(c.SP + 16, c.T2);
            mem.WriteU32(c.SP + 24, c.T3);
            mem.WriteU32(c.SP + 28, c.T4);
            mem.WriteU32(c.SP + 72, c.T2);
            mem.WriteU32(c.SP + 80, c.T4);
            c.V0 = c.T6 - 1;
            mem.WriteU32(c.SP + 20, c.V0);
            c.RA = 0x801c98c8;
            UnkRecursivePrimFunc1_no1(c, m);
            c.T3 = c.V0;
            c.T4 = mem.ReadU32(c.SP + 80);
            c.T2 = mem.ReadU32(c.SP + 72);
            // After four sub-quads the function returns the current chain node in V0, which the
            // caller adopts as its own position.
            L3:
            c.T6 = mem.ReadU32(c.SP + 48);
            c.T6 = c.T6 + 1;
            c.V0 = (uint)((int) c.T6 < 0x00000004 ? 1 : 0);
            if (c.V0 != 0)
            {
                mem.WriteU32(c.SP + 48, c.T6);
                goto L0;
            }
            mem.WriteU32(c.SP + 48, c.T6);
            c.V0 = c.T3;
            L4:
            c.RA = mem.ReadU32(c.SP + 124);
            c.FP = mem.ReadU32(c.SP + 120);
            c.S7 = mem.ReadU32(c.SP + 116);
            c.S6 = mem.ReadU32(c.SP + 112);
            c.S5 = mem.ReadU32(c.SP + 108);
            c.S4 = mem.ReadU32(c.SP + 104);
            c.S3 = mem.ReadU32(c.SP + 100);
            c.S2 = mem.ReadU32(c.SP + 96);
            c.S1 = mem.ReadU32(c.SP + 92);
            c.S0 = mem.ReadU32(c.SP + 88);
            c.SP = c.SP + 128;
        }
    }
}
