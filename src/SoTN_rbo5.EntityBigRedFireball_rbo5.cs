/*
 * Updates one game entity per call and recursively subdivides a four-vertex quad.
 * EntityBigRedFireball_rbo5 works on the entity record at A0. When the halfword at +0x2C is zero,
 * it sets up the record and derives a velocity from an angle and a speed byte. It then may scale
 * that velocity by 3/4, runs a routine reached by address and an animation step, and destroys the
 * entity when animation returns zero. UnkRecursivePrimFunc1_rbo5 builds 3x3 grids of vertices and
 * byte pairs for a quad and handles four sub-quads through RotTransPers4. Each sub-quad either
 * recurses or is copied into a linked chain of output nodes. Both routines follow MIPS conventions
 * on CpuContext: arguments in A0–A3 and the stack, results in V0, and callee-saved registers
 * spilled to a frame, with RA set before every call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
        /// <summary>
        /// Keeps the entity record address in S1 for the whole call. S1, S0 and RA are spilled to a
        /// 0x20-byte frame and reloaded at the end, so the caller's values survive the calls made
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBigRedFireball_rbo5(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            
            c.SP = c.SP - 0x20u;
            memory.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 0x18u, c.RA);
            memory.WriteU32(c.SP + 0x10u, c.S0);
            // A zero halfword at +0x2C selects the setup branch. Any nonzero value skips straight
            // to the steps that run on every call.
            c.V0 = memory.ReadU16(c.S1 + 0x2Cu);
            if (c.V0 == 0)
            {
                // A0 = 0x801803D0 is the data address handed to InitializeEntity_rbo5. RA is
                // loaded with the return address the call would have produced.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x3D0u;
                c.RA = 0x801BDD44u;
                InitializeEntity_rbo5(c, m);
                // Byte +0x18 is read after initialization and written back ORed with 0x30 (and
                // +0x19 with 0xC), so any bits it already held are kept.
                c.V1 = memory.ReadU8(c.S1 + 0x18u);
                c.V0 = 0x2u;
                memory.WriteU16(c.S1 + 0x54u, (ushort)c.V0);
                c.V0 = 0x81B6u;
                memory.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
                c.V0 = 0x70u;
                memory.WriteU8(c.S1 + 0x6Cu, (byte)c.V0);
                c.V0 = 0xC0u;
                memory.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.S1 + 0x19u);
                c.V1 = c.V1 | 0x30u;
                memory.WriteU8(c.S1 + 0x18u, (byte)c.V1);
                // Byte +0x84 selects how the angle at +0x80 is adjusted. A value of 1 takes the
                // branch that may reduce speed and turn, 2 adds a speed-based offset, and any
                // other value leaves the angle unchanged.
                c.V1 = memory.ReadU8(c.S1 + 0x84u);
                c.V0 = c.V0 | 0xCu;
                memory.WriteU8(c.S1 + 0x19u, (byte)c.V0);
                c.V0 = 0x1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x2u;
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 0x2AAA0000u;
                        goto l_0x80056B1C;
                    }
                    c.A0 = 0x2AAA0000u;
                    goto l_0x80056BAC;
                }

                // With +0x84 equal to 1, a speed byte at +0x85 below 4 leaves angle and speed
                // alone. Otherwise the speed drops by 3 and the angle moves by 0x800, which is
                // half of the 0x1000 range kept by the mask below.
                c.V0 = memory.ReadU8(c.S1 + 0x85u);
                c.V0 = (c.V0 < 0x4u ? 1u : 0u);
                if (c.V0 != 0)
                {
                    c.A0 = 0x2AAA0000u;
                    goto l_0x80056BAC;
                }

                c.A0 = 0x2AAA0000u;
                c.V0 = memory.ReadU8(c.S1 + 0x85u);
                c.V1 = memory.ReadU16(c.S1 + 0x80u);
                // Adding 0xFD and storing a byte subtracts 3 modulo 256. Because this path needs a
                // value of at least 4, the result stays at 1 or above; for example, 7 becomes 4.
                c.V0 = c.V0 + 0xFDu;
                c.V1 = c.V1 - 0x800u;
                memory.WriteU8(c.S1 + 0x85u, (byte)c.V0);
                memory.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
                goto l_0x80056BAC;

                // With +0x84 equal to 2, the angle grows by 192 times the speed byte, computed as
                // ((b<<1)+b)<<6. For b = 2 that adds 384 (0x180).
                l_0x80056B1C:
                c.V0 = memory.ReadU8(c.S1 + 0x85u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = memory.ReadU16(c.S1 + 0x80u);
                c.V1 = c.V1 << 6;
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S1 + 0x80u, (ushort)c.V0);

                // V1 = 320 * b, where b is the speed byte. The multiply by 0x2AAAAAAB, taking HI,
                // an arithmetic shift right by 2 and subtracting the sign bit together form a
                // signed divide by 24 truncated toward zero. For example, b = 3 gives 960 / 24 =
                // 40 in S0.
                l_0x80056BAC:
                c.V0 = memory.ReadU8(c.S1 + 0x85u);
                c.A0 = c.A0 | 0xAAABu;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                { long _m = (long)(int)c.V1 * (int)c.A0; c.LO = (uint)_m; c.HI = (uint)(_m >> 32); }
                c.V0 = memory.ReadU16(c.S1 + 0x80u);
                // The angle is wrapped to 0..0xFFF, written back to +0x80 and mirrored into +0x1E.
                // It is then sign-extended into A0 as the argument for rsin.
                c.V0 = c.V0 & 0xFFFu;
                memory.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
                c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x80u);
                c.V1 = (uint)((int)c.V1 >> 31);
                memory.WriteU16(c.S1 + 0x1Eu, (ushort)c.V0);
                // The quotient is taken from HI before rsin is called. It lives in S0 so it is
                // still available for both trig products.
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 0x801BDE30u;
                SoTN_main.rsin(c, m);
                { long _m = (long)(int)c.S0 * (int)c.V0; c.LO = (uint)_m; c.HI = (uint)(_m >> 32); }
                c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x80u);
                c.V0 = c.LO;
                memory.WriteU32(c.S1 + 0x8u, c.V0);
                c.RA = 0x801BDE44u;
                SoTN_main.rcos(c, m);
                { long _m = (long)(int)c.S0 * (int)c.V0; c.LO = (uint)_m; c.HI = (uint)(_m >> 32); }
                c.V0 = c.LO;
                c.V0 = 0u - c.V0;
                memory.WriteU32(c.S1 + 0xCu, c.V0);
            }

            // Once the halfword at +0x50 is 13 (0xD) or more, both 32-bit values at +0x8 and +0xC
            // are scaled to 3/4 on every call. Adding 3 to a negative value before the shift makes
            // the divide by 4 truncate toward zero. For example, -10 becomes (-7)>>2 = -2, times 3
            // is -6, which mirrors 10 becoming 6.
            c.V0 = memory.ReadU16(c.S1 + 0x50u);
            c.V0 = (c.V0 < 0xDu ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.V1 = memory.ReadU32(c.S1 + 0x8u);
                if ((int)c.V1 < 0)
                {
                    c.V1 = c.V1 + 0x3u;
                }

                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = memory.ReadU32(c.S1 + 0xCu);
                c.V0 = c.V0 + c.V1;
                // Both paths store the same scaled value to +0x8; only the +3 bias for a negative
                // +0xC differs between them.
                if ((int)c.A0 >= 0)
                {
                    memory.WriteU32(c.S1 + 0x8u, c.V0);
                }
                else
                {
                    memory.WriteU32(c.S1 + 0x8u, c.V0);
                    c.A0 = c.A0 + 0x3u;
                }

                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                memory.WriteU32(c.S1 + 0xCu, c.V0);
            }

            // Runs on every call after setup and scaling: first a routine reached only through the
            // dispatcher by address, then AnimateEntity_rbo5 with data address 0x80180F98 in A0
            // and the entity in A1.
            c.RA = 0x801BDEB0u;
            Dispatcher.Call(c, m, 0x801B90BCu);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xF98u;
            c.A1 = c.S1;
            c.RA = 0x801BDEC0u;
            AnimateEntity_rbo5(c, m);
            // A zero result in V0 from AnimateEntity_rbo5 passes the entity to DestroyEntity_rbo5.
            // Nothing else in the record is written afterward.
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 0x801BDED0u;
                DestroyEntity_rbo5(c, m);
            }

            c.RA = memory.ReadU32(c.SP + 0x18u);
            c.S1 = memory.ReadU32(c.SP + 0x14u);
            c.S0 = memory.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x20u;
        }
        /// <summary>
        /// Arguments: A0–A3 point to four 8-byte vertex entries, each with halfwords at +0, +2 and
        /// +4. The caller's stack words, read at SP+0x90..0x9C after the 0x80 frame, give a
        /// 0x34-byte source record, a level count, the head of an output node chain and a scratch
        /// buffer. Returns the next unused output node in V0, or 0 when the chain is empty or runs
        /// out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc1_rbo5(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 0x80u;
            c.T0 = c.A0;
            // T3 takes the output chain head, T4 the scratch buffer and T5 the source record, all
            // read from the caller's argument area above this frame.
            c.T3 = memory.ReadU32(c.SP + 0x98u);
            c.T4 = memory.ReadU32(c.SP + 0x9Cu);
            c.T5 = memory.ReadU32(c.SP + 0x90u);
            c.T1 = c.A1;
            memory.WriteU32(c.SP + 0x7Cu, c.RA);
            memory.WriteU32(c.SP + 0x78u, c.FP);
            memory.WriteU32(c.SP + 0x74u, c.S7);
            memory.WriteU32(c.SP + 0x70u, c.S6);
            memory.WriteU32(c.SP + 0x6Cu, c.S5);
            memory.WriteU32(c.SP + 0x68u, c.S4);
            memory.WriteU32(c.SP + 0x64u, c.S3);
            memory.WriteU32(c.SP + 0x60u, c.S2);
            memory.WriteU32(c.SP + 0x5Cu, c.S1);
            // An empty chain makes the routine return 0 before touching the buffer. Child calls
            // also stop this way after a sibling has used up the chain.
            if (c.T3 == 0)
            {
                memory.WriteU32(c.SP + 0x58u, c.S0);
                goto l_0x800544AC;
            }

            // Scratch layout for each level: T2 at buffer+0 gets a 0x34-byte copy of the record,
            // S5 at +0x34 holds a 3x3 grid of 8-byte vertices (0x48 bytes), and S6 at +0x7C holds
            // a 3x3 grid of byte pairs. T4 at +0x90 is passed to the next level, so every level of
            // depth needs 0x90 bytes.
            memory.WriteU32(c.SP + 0x58u, c.S0);
            c.T2 = c.T4;
            c.T4 = c.T4 + 0x34u;
            c.S5 = c.T4;
            c.T4 = c.T4 + 0x48u;
            // The four input vertices are copied with unaligned word accesses into the grid
            // corners. Index 0 goes to S5+0x00, 2 to +0x10, 6 to +0x30 and 8 to +0x40, each at
            // index times 8.
            c.V0 = memory.ReadWordLeft(c.V0, c.T0 + 3u);
            c.V0 = memory.ReadWordRight(c.V0, c.T0);
            c.V1 = memory.ReadWordLeft(c.V1, c.T0 + 7u);
            c.V1 = memory.ReadWordRight(c.V1, c.T0 + 4u);
            memory.WriteWordLeft(c.S5 + 3u, c.V0);
            memory.WriteWordRight(c.S5, c.V0);
            memory.WriteWordLeft(c.S5 + 7u, c.V1);
            memory.WriteWordRight(c.S5 + 4u, c.V1);
            c.V0 = memory.ReadWordLeft(c.V0, c.T1 + 3u);
            c.V0 = memory.ReadWordRight(c.V0, c.T1);
            c.V1 = memory.ReadWordLeft(c.V1, c.T1 + 7u);
            c.V1 = memory.ReadWordRight(c.V1, c.T1 + 4u);
            memory.WriteWordLeft(c.S5 + 0x13u, c.V0);
            memory.WriteWordRight(c.S5 + 0x10u, c.V0);
            memory.WriteWordLeft(c.S5 + 0x17u, c.V1);
            memory.WriteWordRight(c.S5 + 0x14u, c.V1);
            c.V0 = memory.ReadWordLeft(c.V0, c.A2 + 3u);
            c.V0 = memory.ReadWordRight(c.V0, c.A2);
            c.V1 = memory.ReadWordLeft(c.V1, c.A2 + 7u);
            c.V1 = memory.ReadWordRight(c.V1, c.A2 + 4u);
            memory.WriteWordLeft(c.S5 + 0x33u, c.V0);
            memory.WriteWordRight(c.S5 + 0x30u, c.V0);
            memory.WriteWordLeft(c.S5 + 0x37u, c.V1);
            memory.WriteWordRight(c.S5 + 0x34u, c.V1);
            c.V0 = memory.ReadWordLeft(c.V0, c.A3 + 3u);
            c.V0 = memory.ReadWordRight(c.V0, c.A3);
            c.V1 = memory.ReadWordLeft(c.V1, c.A3 + 7u);
            c.V1 = memory.ReadWordRight(c.V1, c.A3 + 4u);
            memory.WriteWordLeft(c.S5 + 0x43u, c.V0);
            memory.WriteWordRight(c.S5 + 0x40u, c.V0);
            memory.WriteWordLeft(c.S5 + 0x47u, c.V1);
            memory.WriteWordRight(c.S5 + 0x44u, c.V1);
            // A3, A2 and T0 are prepared here as destination, source and end address for the
            // record copy loop below.
            c.S6 = c.T4;
            c.T4 = c.T4 + 0x14u;
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = c.A2 + 0x30u;
            // Edge midpoints are computed per component as (a + b + 1) >> 1 on sign-extended
            // halfwords, so halves round upward. Entry 1 comes from 0 and 2, 7 from 6 and 8, 3
            // from 0 and 6, and 5 from 2 and 8. For example, 3 and 6 give 5, while -3 and -6 give
            // -8 >> 1 = -4.
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x0u);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x10u);
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x12u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1u;
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x2u);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x8u, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x4u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x14u);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 0xAu, (ushort)c.V1);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x30u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x40u);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0xCu, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x32u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x42u);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 0x38u, (ushort)c.V1);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x34u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x44u);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x3Au, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x0u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x30u);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 0x3Cu, (ushort)c.V1);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x2u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x32u);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x18u, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x4u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x34u);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 0x1Au, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x1Cu, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x10u);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x40u);
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x42u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1u;
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x12u);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x28u, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x14u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x44u);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 0x2Au, (ushort)c.V1);
            // The center entry 4 at S5+0x20 averages entries 3 and 5, so it relies on those
            // midpoints having been stored just above.
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x18u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x28u);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x2Cu, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x2Au);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 0x1Au);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S5 + 0x20u, (ushort)c.V1);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x2Cu);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 0x1u;
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 0x1Cu);
            c.A0 = (uint)((int)c.A0 >> 1);
            memory.WriteU16(c.S5 + 0x22u, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S5 + 0x24u, (ushort)c.V0);
            // The byte pairs at record offsets 0xC, 0x18, 0x24 and 0x30 become the corners of the
            // second grid, two bytes per index. Index 0 goes to S6+0, 2 to +4, 6 to +0xC and 8 to
            // +0x10.
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 0xCu);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 0xDu);
            memory.WriteU8(c.S6 + 0x0u, (byte)c.V0);
            memory.WriteU8(c.S6 + 0x1u, (byte)c.V1);
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x18u);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x19u);
            memory.WriteU8(c.S6 + 0x4u, (byte)c.V0);
            memory.WriteU8(c.S6 + 0x5u, (byte)c.V1);
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x24u);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x25u);
            memory.WriteU8(c.S6 + 0xCu, (byte)c.V0);
            memory.WriteU8(c.S6 + 0xDu, (byte)c.V1);
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x30u);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 0x31u);
            memory.WriteU8(c.S6 + 0x10u, (byte)c.V0);
            memory.WriteU8(c.S6 + 0x11u, (byte)c.V1);
            // The same rounded average fills the remaining byte pairs, read unsigned this time:
            // indexes 1, 7, 3 and 5 first, then the center 4 from 3 and 5. For example, bytes 10
            // and 15 give 26 >> 1 = 13.
            c.V0 = memory.ReadU8(c.S6 + 0x0u);
            c.V1 = memory.ReadU8(c.S6 + 0x4u);
            c.A0 = memory.ReadU8(c.S6 + 0x5u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1u;
            c.V1 = memory.ReadU8(c.S6 + 0x1u);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 0x2u, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 0xCu);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = memory.ReadU8(c.S6 + 0x10u);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S6 + 0x3u, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 0xEu, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 0xDu);
            c.V1 = memory.ReadU8(c.S6 + 0x11u);
            c.A0 = memory.ReadU8(c.S6 + 0xCu);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1u;
            c.V1 = memory.ReadU8(c.S6 + 0x0u);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 0xFu, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 0x1u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = memory.ReadU8(c.S6 + 0xDu);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S6 + 0x6u, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S6 + 0x4u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.A0 = memory.ReadU8(c.S6 + 0x10u);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 0x7u, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 0x5u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = memory.ReadU8(c.S6 + 0x11u);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S6 + 0xAu, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S6 + 0x6u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.A0 = memory.ReadU8(c.S6 + 0xAu);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 0xBu, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S6 + 0x7u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = memory.ReadU8(c.S6 + 0xBu);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S6 + 0x8u, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S6 + 0x9u, (byte)c.V0);

            // Copies record offsets 0x00–0x2F into T2 sixteen bytes per pass, then the final word
            // at 0x30, for 0x34 bytes in total. Interrupts.Poll runs on every pass.
            l_0x800544FC:
            Interrupts.Poll(c, m);
            c.V0 = memory.ReadU32(c.A2 + 0x0u);
            c.V1 = memory.ReadU32(c.A2 + 0x4u);
            c.A0 = memory.ReadU32(c.A2 + 0x8u);
            c.A1 = memory.ReadU32(c.A2 + 0xCu);
            memory.WriteU32(c.A3 + 0x0u, c.V0);
            memory.WriteU32(c.A3 + 0x4u, c.V1);
            memory.WriteU32(c.A3 + 0x8u, c.A0);
            memory.WriteU32(c.A3 + 0xCu, c.A1);
            c.A2 = c.A2 + 0x10u;
            if (c.A2 != c.T0)
            {
                c.A3 = c.A3 + 0x10u;
                goto l_0x800544FC;
            }

            c.A3 = c.A3 + 0x10u;
            c.V0 = memory.ReadU32(c.A2 + 0x0u);
            memory.WriteU32(c.A3 + 0x0u, c.V0);
            // S4 walks a table at 0x80181108 holding four groups of four halfword grid indexes.
            // SP+0x30 counts the groups, and SP+0x38 keeps the end address used by the leaf copy
            // loop.
            c.S4 = 0x80180000u;
            c.S4 = c.S4 + 0x1108u;
            memory.WriteU32(c.SP + 0x30u, 0);
            c.T6 = c.T2 + 0x30u;
            memory.WriteU32(c.SP + 0x38u, c.T6);

            l_0x80054530:
            Interrupts.Poll(c, m);
            // Each pass reads one group, which names the four grid entries of one sub-quad, and
            // advances S4 by 8 bytes.
            c.S0 = (uint)(short)memory.ReadU16(c.S4 + 0x0u);
            c.S4 = c.S4 + 2;
            c.S1 = (uint)(short)memory.ReadU16(c.S4 + 0x0u);
            c.S4 = c.S4 + 2;
            c.S2 = (uint)(short)memory.ReadU16(c.S4 + 0x0u);
            c.S4 = c.S4 + 2;
            c.S3 = (uint)(short)memory.ReadU16(c.S4 + 0x0u);
            c.S4 = c.S4 + 2;
            // Stack words SP+0x10..0x24 are the fifth and later arguments of RotTransPers4. They
            // hold the addresses of the record copy's words at 0x8, 0x14, 0x20 and 0x2C, then two
            // local slots at SP+0x28 and SP+0x2C.
            c.V0 = c.T2 + 0x8u;
            memory.WriteU32(c.SP + 0x10u, c.V0);
            c.V0 = c.T2 + 0x14u;
            memory.WriteU32(c.SP + 0x14u, c.V0);
            c.V0 = c.T2 + 0x20u;
            memory.WriteU32(c.SP + 0x18u, c.V0);
            c.V0 = c.T2 + 0x2Cu;
            memory.WriteU32(c.SP + 0x1Cu, c.V0);
            c.V0 = c.SP + 0x28u;
            memory.WriteU32(c.SP + 0x20u, c.V0);
            c.V0 = c.SP + 0x2Cu;
            memory.WriteU32(c.SP + 0x24u, c.V0);
            // T2, T3, T4 and the corner addresses in T0/T1 are caller-saved temporaries. They are
            // parked in the frame across the call and reloaded after it.
            memory.WriteU32(c.SP + 0x48u, c.T2);
            memory.WriteU32(c.SP + 0x4Cu, c.T3);
            memory.WriteU32(c.SP + 0x50u, c.T4);
            // Multiplying a grid index by 8 gives a vertex address in S5. FP and S7 keep the third
            // and fourth addresses for a possible recursive call.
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
            memory.WriteU32(c.SP + 0x40u, c.T0);
            memory.WriteU32(c.SP + 0x44u, c.T1);
            c.RA = 0x801BE34Cu;
            SoTN_main.RotTransPers4(c, m);
            // Multiplying a grid index by 2 addresses its byte pair in S6. The four pairs
            // overwrite the record copy's bytes at 0xC, 0x18, 0x24 and 0x30 with this sub-quad's
            // own corners.
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + c.S6;
            c.S1 = c.S1 << 1;
            c.S1 = c.S1 + c.S6;
            c.S2 = c.S2 << 1;
            c.S2 = c.S2 + c.S6;
            c.S3 = c.S3 << 1;
            c.T2 = memory.ReadU32(c.SP + 0x48u);
            c.S3 = c.S3 + c.S6;
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S0 + 0x0u);
            c.A0 = (uint)(sbyte)memory.ReadU8(c.S0 + 0x1u);
            memory.WriteU8(c.T2 + 0xCu, (byte)c.V1);
            memory.WriteU8(c.T2 + 0xDu, (byte)c.A0);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S1 + 0x0u);
            c.A0 = (uint)(sbyte)memory.ReadU8(c.S1 + 0x1u);
            memory.WriteU8(c.T2 + 0x18u, (byte)c.V1);
            memory.WriteU8(c.T2 + 0x19u, (byte)c.A0);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S2 + 0x0u);
            c.A0 = (uint)(sbyte)memory.ReadU8(c.S2 + 0x1u);
            memory.WriteU8(c.T2 + 0x24u, (byte)c.V1);
            memory.WriteU8(c.T2 + 0x25u, (byte)c.A0);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S3 + 0x0u);
            c.A0 = (uint)(sbyte)memory.ReadU8(c.S3 + 0x1u);
            memory.WriteU8(c.T2 + 0x30u, (byte)c.V1);
            memory.WriteU8(c.T2 + 0x31u, (byte)c.A0);
            // V1 keeps the value RotTransPers4 returned in V0. The level count from the caller's
            // sixth argument then chooses between the leaf and the recursive case.
            c.V1 = c.V0;
            c.V0 = 0x1u;
            c.T0 = memory.ReadU32(c.SP + 0x40u);
            c.T1 = memory.ReadU32(c.SP + 0x44u);
            c.T3 = memory.ReadU32(c.SP + 0x4Cu);
            c.T6 = memory.ReadU32(c.SP + 0x94u);
            c.T4 = memory.ReadU32(c.SP + 0x50u);
            // Any level count other than 1 recurses. At 1, a returned value of zero or below skips
            // this sub-quad without using an output node.
            if (c.T6 != c.V0)
            {
                c.A0 = c.T1;
                goto l_0x80054ABC;
            }

            c.A0 = c.T1;
            if ((int)c.V1 <= 0)
            {
                c.A3 = c.T3;
                goto l_0x80054964;
            }

            // Leaf case: the node's first word is saved in T0 before the 0x34-byte copy overwrites
            // it, then written back. That word links to the next node, which becomes the new chain
            // head.
            c.A3 = c.T3;
            c.T0 = memory.ReadU32(c.T3 + 0x0u);
            c.A2 = c.T2;

            l_0x80054930:
            Interrupts.Poll(c, m);
            c.V0 = memory.ReadU32(c.A2 + 0x0u);
            c.V1 = memory.ReadU32(c.A2 + 0x4u);
            c.A0 = memory.ReadU32(c.A2 + 0x8u);
            c.A1 = memory.ReadU32(c.A2 + 0xCu);
            memory.WriteU32(c.A3 + 0x0u, c.V0);
            memory.WriteU32(c.A3 + 0x4u, c.V1);
            memory.WriteU32(c.A3 + 0x8u, c.A0);
            memory.WriteU32(c.A3 + 0xCu, c.A1);
            c.A2 = c.A2 + 0x10u;
            c.T6 = memory.ReadU32(c.SP + 0x38u);
            if (c.A2 != c.T6)
            {
                c.A3 = c.A3 + 0x10u;
                goto l_0x80054930;
            }

            c.A3 = c.A3 + 0x10u;
            c.V0 = memory.ReadU32(c.A2 + 0x0u);
            memory.WriteU32(c.A3 + 0x0u, c.V0);
            memory.WriteU32(c.T3 + 0x0u, c.T0);
            c.T3 = c.T0;
            // A zero link means the chain is used up, so the routine returns 0 at once and leaves
            // any remaining groups unprocessed.
            if (c.T3 != 0)
            {
                goto l_0x80054964;
            }

            l_0x800544AC:
            c.V0 = 0u;
            goto l_0x80054AC4;

            // Recursive case: the same four vertex addresses go in A0–A3. The stack arguments are
            // this level's record copy, the level count minus 1, the current chain head and the
            // scratch space past this level's 0x90 bytes. The returned head replaces T3, so nodes
            // consumed deeper are not reused by later groups.
            l_0x80054ABC:
            c.A1 = c.T0;
            c.A2 = c.FP;
            c.T6 = memory.ReadU32(c.SP + 0x94u);
            c.A3 = c.S7;
            memory.WriteU32(c.SP + 0x10u, c.T2);
            memory.WriteU32(c.SP + 0x18u, c.T3);
            memory.WriteU32(c.SP + 0x1Cu, c.T4);
            memory.WriteU32(c.SP + 0x48u, c.T2);
            memory.WriteU32(c.SP + 0x50u, c.T4);
            c.V0 = c.T6 - 1;
            memory.WriteU32(c.SP + 0x14u, c.V0);
            c.RA = 0x801BE46Cu;
            UnkRecursivePrimFunc1_rbo5(c, m);
            c.T3 = c.V0;
            c.T4 = memory.ReadU32(c.SP + 0x50u);
            c.T2 = memory.ReadU32(c.SP + 0x48u);

            // After four groups the current chain head is returned in V0.
            l_0x80054964:
            c.T6 = memory.ReadU32(c.SP + 0x30u);
            c.T6 = c.T6 + 1;
            c.V0 = ((int)c.T6 < 4 ? 1u : 0u);
            if (c.V0 != 0)
            {
                memory.WriteU32(c.SP + 0x30u, c.T6);
                goto l_0x80054530;
            }

            memory.WriteU32(c.SP + 0x30u, c.T6);
            c.V0 = c.T3;
            l_0x80054AC4:
            c.RA = memory.ReadU32(c.SP + 0x7Cu);
            c.FP = memory.ReadU32(c.SP + 0x78u);
            c.S7 = memory.ReadU32(c.SP + 0x74u);
            c.S6 = memory.ReadU32(c.SP + 0x70u);
            c.S5 = memory.ReadU32(c.SP + 0x6Cu);
            c.S4 = memory.ReadU32(c.SP + 0x68u);
            c.S3 = memory.ReadU32(c.SP + 0x64u);
            c.S2 = memory.ReadU32(c.SP + 0x60u);
            c.S1 = memory.ReadU32(c.SP + 0x5Cu);
            c.S0 = memory.ReadU32(c.SP + 0x58u);
            c.SP = c.SP + 0x80u;
        }

    }
}
