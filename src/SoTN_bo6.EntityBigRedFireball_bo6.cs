/*
 * Two routines share the CPU-register context and a stack frame in memory. Each saves the S
 * registers and RA it uses and restores them on exit. The fireball update sets up the entity on
 * its first call: it turns a mode byte and a speed byte into a heading, then into X/Y velocity
 * through rsin and rcos. On every call it damps that velocity once a counter field reaches 13,
 * runs a dispatched routine, and advances the animation, destroying the entity when animation
 * returns 0. The second routine splits a quad into a 3x3 grid of vertices and byte pairs, projects
 * each of the four sub-quads with RotTransPers4, and either recurses or copies the finished
 * 52-byte record into a linked list of output records.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// The entity pointer arrives in A0 and stays in S1 for the whole update. S0, S1 and RA are
        /// spilled to a 32-byte frame because the calls below overwrite them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBigRedFireball_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.SP -= 32u;
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 24u, c.RA);
            ps.WriteU32(c.SP + 16u, c.S0);
            // A zero halfword at +44 selects the setup path. That path writes the velocity words
            // at +8 and +12 that the rest of the update reads.
            c.V0 = ps.ReadU16(c.S1 + 44u);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 += 940;
                c.RA = 0x801b1fa8;
                InitializeEntity_bo6(c, m);
                // Byte +24 is read after InitializeEntity, so the OR with 0x30 below keeps
                // whatever bits that call left set.
                c.V1 = ps.ReadU8(c.S1 + 24u);
                c.V0 = 2u;
                ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
                c.V0 = 33206u;
                ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 0x70u;
                ps.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.V0 = 0xc0u;
                ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = ps.ReadU8(c.S1 + 25u);
                c.V1 = c.V1 | 0x30u;
                ps.WriteU8(c.S1 + 24u, (byte)c.V1);
                // Byte +132 picks how the heading at +128 is adjusted. Only values 1 and 2 change
                // anything; any other value leaves the heading and speed as they are.
                c.V1 = ps.ReadU8(c.S1 + 132u);
                c.V0 = c.V0 | 0xcu;
                ps.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 2u;
                    // Mode 1: a speed byte at +133 below 4 leaves both fields alone. Otherwise the
                    // speed drops by 3 (adding 253 wraps in the byte, so 5 becomes 2) and the
                    // heading turns by 2048, half of the 0..0xFFF range kept by the mask below.
                    c.V0 = ps.ReadU8(c.S1 + 133u);
                    c.V0 = c.V0 < 4u ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        // Every branch loads the upper half of the 0x2AAAAAAB multiplier into A0.
                        // The low half is ORed in after the branches join, so a new branch must
                        // also set A0.
                        c.A0 = 0x2aaa0000;
                    }
                    else
                    {
                        c.A0 = 0x2aaa0000;
                        c.V0 = ps.ReadU8(c.S1 + 133u);
                        c.V1 = ps.ReadU16(c.S1 + 128u);
                        c.V0 = (uint)((int)c.V0 + 253);
                        c.V1 -= 2048u;
                        ps.WriteU8(c.S1 + 133u, (byte)c.V0);
                        ps.WriteU16(c.S1 + 128u, (ushort)c.V1);
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        // Mode 2: the heading advances by speed*192 (speed*3, then <<6). For
                        // example, speed 2 adds 384.
                        c.A0 = 0x2aaa0000;
                        c.V0 = ps.ReadU8(c.S1 + 133u);
                        c.V1 = (uint)((int)(c.V0 << 1) + (int)c.V0);
                        c.V0 = ps.ReadU16(c.S1 + 128u);
                        c.V1 = c.V1 << 6;
                        c.V0 = (uint)((int)c.V0 + (int)c.V1);
                        ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    }
                    else
                    {
                        c.A0 = 0x2aaa0000;
                    }
                }
                // The magnitude is speed*320 (speed*5, then <<6). The signed multiply by
                // 0x2AAAAAAB, taking HI>>2, divides it by 24, and subtracting the sign word (0 or
                // -1) rounds negatives toward zero. Speed 3 gives 960, and 960/24 = 40 lands in
                // S0.
                c.V0 = ps.ReadU8(c.S1 + 133u);
                c.A0 |= 0xaaab;
                c.V1 = (uint)((int)(c.V0 << 2) + (int)c.V0);
                c.V1 = c.V1 << 6;
                long speedProduct = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)speedProduct;
                c.HI = (uint)(speedProduct >> 32);
                c.V0 = ps.ReadU16(c.S1 + 128u);
                // The heading is wrapped to 0..4095, written back to +128 and mirrored into
                // halfword +30. For example, 4400 becomes 304.
                c.V0 &= 0xfffu;
                ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
                // The sign-extended heading is rsin's argument. S0 (magnitude) and S1 (entity)
                // carry their values across the call.
                c.A0 = (uint)(short)ps.ReadU16(c.S1 + 128u);
                c.V1 = (uint)((int)c.V1 >> 31);
                ps.WriteU16(c.S1 + 30u, (ushort)c.V0);
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 0x801b2094;
                SoTN_main.rsin(c, m);
                // The X velocity at +8 is the low 32 bits of magnitude * rsin(heading).
                long sinProduct = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)sinProduct;
                c.HI = (uint)(sinProduct >> 32);
                c.A0 = (uint)(short)ps.ReadU16(c.S1 + 128u);
                c.V0 = c.LO;
                ps.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 0x801b20a8;
                SoTN_main.rcos(c, m);
                // The Y velocity at +12 is the negated product magnitude * rcos(heading), so a
                // positive cosine yields a negative stored Y velocity.
                long cosProduct = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)cosProduct;
                c.HI = (uint)(cosProduct >> 32);
                c.V0 = c.LO;
                c.V0 = 0 - c.V0;
                ps.WriteU32(c.S1 + 12u, c.V0);
            }
            // Once halfword +80 is 13 or more, both velocity words are scaled by 3/4 on every
            // update; below 13 they pass through untouched.
            c.V0 = ps.ReadU16(c.S1 + 80u);
            c.V0 = c.V0 < 13u ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V1 = ps.ReadU32(c.S1 + 8u);
                // Adding 3 before the arithmetic shift makes /4 truncate toward zero. For example,
                // -10 gives -7>>2 = -2, then *3 = -6; without the bias it would give -3. A value
                // of 100 gives 25, then 75.
                if ((int)c.V1 < 0)
                {
                    c.V1 += 3u;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = ps.ReadU32(c.S1 + 12u);
                c.V0 += c.V1;
                // Both branches store the new X. Only the Y word gets the +3 bias, and only when
                // it is negative, before its own /4 and *3.
                if ((int)c.A0 >= 0)
                {
                    ps.WriteU32(c.S1 + 8u, c.V0);
                }
                else
                {
                    ps.WriteU32(c.S1 + 8u, c.V0);
                    c.A0 += 3u;
                }
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                ps.WriteU32(c.S1 + 12u, c.V0);
            }
            c.RA = 0x801b2114;
            // The routine at this fixed address is reached through Dispatcher.Call with the
            // current registers. It runs after the velocity updates and before animation.
            Dispatcher.Call(c, m, 0x801ad320);
            c.A0 = 0x80180000;
            c.A0 += 3908;
            c.A1 = c.S1;
            c.RA = 0x801b2124;
            // AnimateEntity receives a fixed address in A0 and the entity in A1. A zero result in
            // V0 leads to DestroyEntity on this same entity.
            AnimateEntity_bo6(c, m);
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 0x801b2134;
                DestroyEntity_bo6(c, m);
            }
            // Reloads RA, S1 and S0 from the slots the prologue used and releases the 32-byte
            // frame.
            c.RA = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }

        /// <summary>
        /// Takes four vertex pointers in A0..A3. It also reads the caller's outgoing slots at
        /// SP+144..156 after pushing its own 128-byte frame: a 52-byte source record, a level
        /// count, the current output record and a scratch buffer. It returns in V0 the next unused
        /// output record, or 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc1_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.SP -= 128u;
            c.T0 = c.A0;
            c.T3 = ps.ReadU32(c.SP + 152u);
            c.T4 = ps.ReadU32(c.SP + 156u);
            c.T5 = ps.ReadU32(c.SP + 144u);
            c.T1 = c.A1;
            ps.WriteU32(c.SP + 124u, c.RA);
            ps.WriteU32(c.SP + 120u, c.FP);
            ps.WriteU32(c.SP + 116u, c.S7);
            ps.WriteU32(c.SP + 112u, c.S6);
            ps.WriteU32(c.SP + 108u, c.S5);
            ps.WriteU32(c.SP + 104u, c.S4);
            ps.WriteU32(c.SP + 100u, c.S3);
            ps.WriteU32(c.SP + 96u, c.S2);
            ps.WriteU32(c.SP + 92u, c.S1);
            // An empty output list (T3 == 0) returns 0 without reading the vertices or writing the
            // scratch buffer.
            if (c.T3 == 0)
            {
                ps.WriteU32(c.SP + 88u, c.S0);
                c.V0 = 0u;
            }
            else
            {
                ps.WriteU32(c.SP + 88u, c.S0);
                // Scratch layout from T4: a record copy at +0 (T2), a 3x3 grid of 8-byte vertices
                // at +52 (S5) and a 3x3 grid of byte pairs at +124 (S6). The address +144 is
                // handed to the next level as its scratch, so nested calls never overwrite this
                // level's grids.
                c.T2 = c.T4;
                c.T4 += 52u;
                c.S5 = c.T4;
                c.T4 += 72u;
                // Each left/right read pair assembles a 32-bit word without needing alignment. The
                // four input vertices are copied, 8 bytes each, to grid slots 0, 2, 6 and 8
                // (offsets 0, 16, 48, 64).
                c.V0 = ps.ReadWordLeft(c.V0, c.T0 + 0x3u);
                c.V0 = ps.ReadWordRight(c.V0, c.T0 + 0x0u);
                c.V1 = ps.ReadWordLeft(c.V1, c.T0 + 0x7u);
                c.V1 = ps.ReadWordRight(c.V1, c.T0 + 0x4u);
                ps.WriteWordLeft(c.S5 + 0x3u, c.V0);
                ps.WriteWordRight(c.S5 + 0x0u, c.V0);
                ps.WriteWordLeft(c.S5 + 0x7u, c.V1);
                ps.WriteWordRight(c.S5 + 0x4u, c.V1);
                c.V0 = ps.ReadWordLeft(c.V0, c.T1 + 0x3u);
                c.V0 = ps.ReadWordRight(c.V0, c.T1 + 0x0u);
                c.V1 = ps.ReadWordLeft(c.V1, c.T1 + 0x7u);
                c.V1 = ps.ReadWordRight(c.V1, c.T1 + 0x4u);
                ps.WriteWordLeft(c.S5 + 0x13u, c.V0);
                ps.WriteWordRight(c.S5 + 0x10u, c.V0);
                ps.WriteWordLeft(c.S5 + 0x17u, c.V1);
                ps.WriteWordRight(c.S5 + 0x14u, c.V1);
                c.V0 = ps.ReadWordLeft(c.V0, c.A2 + 0x3u);
                c.V0 = ps.ReadWordRight(c.V0, c.A2 + 0x0u);
                c.V1 = ps.ReadWordLeft(c.V1, c.A2 + 0x7u);
                c.V1 = ps.ReadWordRight(c.V1, c.A2 + 0x4u);
                ps.WriteWordLeft(c.S5 + 0x33u, c.V0);
                ps.WriteWordRight(c.S5 + 0x30u, c.V0);
                ps.WriteWordLeft(c.S5 + 0x37u, c.V1);
                ps.WriteWordRight(c.S5 + 0x34u, c.V1);
                c.V0 = ps.ReadWordLeft(c.V0, c.A3 + 0x3u);
                c.V0 = ps.ReadWordRight(c.V0, c.A3 + 0x0u);
                c.V1 = ps.ReadWordLeft(c.V1, c.A3 + 0x7u);
                c.V1 = ps.ReadWordRight(c.V1, c.A3 + 0x4u);
                ps.WriteWordLeft(c.S5 + 0x43u, c.V0);
                ps.WriteWordRight(c.S5 + 0x40u, c.V0);
                ps.WriteWordLeft(c.S5 + 0x47u, c.V1);
                ps.WriteWordRight(c.S5 + 0x44u, c.V1);
                c.S6 = c.T4;
                c.T4 += 20u;
                c.A3 = c.T2;
                c.A2 = c.T5;
                c.T0 = c.A2 + 48u;
                // Each edge midpoint is computed per component as (a+b+1)>>1, which rounds halves
                // upward: 3 and 4 give 4, while -3 and -4 give -3. Slot 1 (+8) comes from slots 0
                // and 2, slot 7 (+56) from 6 and 8, slot 3 (+24) from 0 and 6, and slot 5 (+40)
                // from 2 and 8.
                c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0);
                c.V1 = (uint)(short)ps.ReadU16(c.S5 + 16);
                c.A0 = (uint)(short)ps.ReadU16(c.S5 + 18);
                c.V0 += c.V1;
                c.V0 += 1u;
                c.V1 = (uint)(short)ps.ReadU16(c.S5 + 2);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU16(c.S5 + 8u, (ushort)c.V0);
                c.V0 = (uint)(short)ps.ReadU16(c.S5 + 4);
                c.V1 += c.A0;
                c.V1 += 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S5 + 20);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU16(c.S5 + 10u, (ushort)c.V1);
                c.V1 = (uint)(short)ps.ReadU16(c.S5 + 48);
                c.V0 += c.A0;
                c.V0 += 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S5 + 64);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU16(c.S5 + 12u, (ushort)c.V0);
                c.V0 = (uint)(short)ps.ReadU16(c.S5 + 50);
                c.V1 += c.A0;
                c.V1 += 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S5 + 66);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU16(c.S5 + 56u, (ushort)c.V1);
                c.V1 = (uint)(short)ps.ReadU16(c.S5 + 52);
                c.V0 += c.A0;
                c.V0 += 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S5 + 68);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU16(c.S5 + 58u, (ushort)c.V0);
                c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0);
                c.V1 += c.A0;
                c.V1 += 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S5 + 48);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU16(c.S5 + 60u, (ushort)c.V1);
                c.V1 = (uint)(short)ps.ReadU16(c.S5 + 2);
                c.V0 += c.A0;
                c.V0 += 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S5 + 50);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU16(c.S5 + 24u, (ushort)c.V0);
                c.V0 = (uint)(short)ps.ReadU16(c.S5 + 4);
                c.V1 += c.A0;
                c.V1 += 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S5 + 52);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU16(c.S5 + 26u, (ushort)c.V1);
                c.V0 += c.A0;
                c.V0 += 1u;
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU16(c.S5 + 28u, (ushort)c.V0);
                c.V0 = (uint)(short)ps.ReadU16(c.S5 + 16);
                c.V1 = (uint)(short)ps.ReadU16(c.S5 + 64);
                c.A0 = (uint)(short)ps.ReadU16(c.S5 + 66);
                c.V0 += c.V1;
                c.V0 += 1u;
                c.V1 = (uint)(short)ps.ReadU16(c.S5 + 18);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU16(c.S5 + 40u, (ushort)c.V0);
                c.V0 = (uint)(short)ps.ReadU16(c.S5 + 20);
                c.V1 += c.A0;
                c.V1 += 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S5 + 68);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU16(c.S5 + 42u, (ushort)c.V1);
                // Centre slot 4 (+32) averages slots 3 and 5, so those midpoints must be written
                // first.
                c.V1 = (uint)(short)ps.ReadU16(c.S5 + 24);
                c.V0 += c.A0;
                c.V0 += 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S5 + 40);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU16(c.S5 + 44u, (ushort)c.V0);
                c.V0 = (uint)(short)ps.ReadU16(c.S5 + 42);
                c.V1 += c.A0;
                c.V1 += 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S5 + 26);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU16(c.S5 + 32u, (ushort)c.V1);
                c.V1 = (uint)(short)ps.ReadU16(c.S5 + 44);
                c.A0 += c.V0;
                c.A0 += 1u;
                c.V0 = (uint)(short)ps.ReadU16(c.S5 + 28);
                c.A0 = (uint)((int)c.A0 >> 1);
                ps.WriteU16(c.S5 + 34u, (ushort)c.A0);
                c.V0 += c.V1;
                c.V0 += 1u;
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU16(c.S5 + 36u, (ushort)c.V0);
                // The byte pairs at record offsets 12, 24, 36 and 48 become the corners of the
                // pair grid at S6 slots 0, 2, 6 and 8, two bytes per slot.
                c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 12u);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 13u);
                ps.WriteU8(c.S6 + 0u, (byte)c.V0);
                ps.WriteU8(c.S6 + 1u, (byte)c.V1);
                c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 24u);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 25u);
                ps.WriteU8(c.S6 + 4u, (byte)c.V0);
                ps.WriteU8(c.S6 + 5u, (byte)c.V1);
                c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 36u);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 37u);
                ps.WriteU8(c.S6 + 12u, (byte)c.V0);
                ps.WriteU8(c.S6 + 13u, (byte)c.V1);
                c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 48u);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 49u);
                ps.WriteU8(c.S6 + 16u, (byte)c.V0);
                ps.WriteU8(c.S6 + 17u, (byte)c.V1);
                // The same rounded average fills the pair grid, read as unsigned bytes: slots 1,
                // 7, 3 and 5 come from the corners, then slot 4 from slots 3 and 5. For example,
                // 10 and 13 give 12.
                c.V0 = ps.ReadU8(c.S6 + 0u);
                c.V1 = ps.ReadU8(c.S6 + 4u);
                c.A0 = ps.ReadU8(c.S6 + 5u);
                c.V0 += c.V1;
                c.V0 += 1u;
                c.V1 = ps.ReadU8(c.S6 + 1u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S6 + 2u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S6 + 12u);
                c.V1 += c.A0;
                c.V1 += 1u;
                c.A0 = ps.ReadU8(c.S6 + 16u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S6 + 3u, (byte)c.V1);
                c.V0 += c.A0;
                c.V0 += 1u;
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S6 + 14u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S6 + 13u);
                c.V1 = ps.ReadU8(c.S6 + 17u);
                c.A0 = ps.ReadU8(c.S6 + 12u);
                c.V0 += c.V1;
                c.V0 += 1u;
                c.V1 = ps.ReadU8(c.S6 + 0u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S6 + 15u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S6 + 1u);
                c.V1 += c.A0;
                c.V1 += 1u;
                c.A0 = ps.ReadU8(c.S6 + 13u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S6 + 6u, (byte)c.V1);
                c.V1 = ps.ReadU8(c.S6 + 4u);
                c.V0 += c.A0;
                c.V0 += 1u;
                c.A0 = ps.ReadU8(c.S6 + 16u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S6 + 7u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S6 + 5u);
                c.V1 += c.A0;
                c.V1 += 1u;
                c.A0 = ps.ReadU8(c.S6 + 17u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S6 + 10u, (byte)c.V1);
                c.V1 = ps.ReadU8(c.S6 + 6u);
                c.V0 += c.A0;
                c.V0 += 1u;
                c.A0 = ps.ReadU8(c.S6 + 10u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S6 + 11u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S6 + 7u);
                c.V1 += c.A0;
                c.V1 += 1u;
                c.A0 = ps.ReadU8(c.S6 + 11u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S6 + 8u, (byte)c.V1);
                c.V0 += c.A0;
                c.V0 += 1u;
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S6 + 9u, (byte)c.V0);
                // Copies the whole 52-byte source record into T2: 16-byte blocks until A2 reaches
                // source+48, then the final word.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU32(c.A2 + 0u);
                    c.V1 = ps.ReadU32(c.A2 + 4u);
                    c.A0 = ps.ReadU32(c.A2 + 8u);
                    c.A1 = ps.ReadU32(c.A2 + 12u);
                    ps.WriteU32(c.A3 + 0u, c.V0);
                    ps.WriteU32(c.A3 + 4u, c.V1);
                    ps.WriteU32(c.A3 + 8u, c.A0);
                    ps.WriteU32(c.A3 + 12u, c.A1);
                    c.A2 += 16u;
                    if (c.A2 == c.T0)
                        break;
                    c.A3 += 16u;
                }
                c.A3 += 16u;
                c.V0 = ps.ReadU32(c.A2 + 0u);
                ps.WriteU32(c.A3 + 0u, c.V0);
                // S4 walks a table of signed halfword slot numbers, four per sub-quad. SP+48
                // counts sub-quads from 0, and SP+56 marks where the 16-byte block part of a
                // record copy ends.
                c.S4 = 0x80180000;
                c.S4 += 4276;
                ps.WriteU32(c.SP + 48u, 0u);
                c.T6 = c.T2 + 48u;
                ps.WriteU32(c.SP + 56u, c.T6);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S0 = (uint)(short)ps.ReadU16(c.S4 + 0);
                    c.S4 += 2u;
                    c.S1 = (uint)(short)ps.ReadU16(c.S4 + 0);
                    c.S4 += 2u;
                    c.S2 = (uint)(short)ps.ReadU16(c.S4 + 0);
                    c.S4 += 2u;
                    c.S3 = (uint)(short)ps.ReadU16(c.S4 + 0);
                    c.S4 += 2u;
                    // Sets up the outgoing arguments for RotTransPers4: four addresses inside the
                    // record copy at +8, +20, +32 and +44, then two frame slots at SP+40 and
                    // SP+44.
                    c.V0 = c.T2 + 8u;
                    ps.WriteU32(c.SP + 16u, c.V0);
                    c.V0 = c.T2 + 20u;
                    ps.WriteU32(c.SP + 20u, c.V0);
                    c.V0 = c.T2 + 32u;
                    ps.WriteU32(c.SP + 24u, c.V0);
                    c.V0 = c.T2 + 44u;
                    ps.WriteU32(c.SP + 28u, c.V0);
                    c.V0 = c.SP + 40u;
                    ps.WriteU32(c.SP + 32u, c.V0);
                    c.V0 = c.SP + 44u;
                    ps.WriteU32(c.SP + 36u, c.V0);
                    // T2, T3, T4, T0 and T1 are spilled to the frame and reloaded after the call,
                    // so the call may change those registers freely.
                    ps.WriteU32(c.SP + 72u, c.T2);
                    ps.WriteU32(c.SP + 76u, c.T3);
                    ps.WriteU32(c.SP + 80u, c.T4);
                    // A slot number *8 gives the vertex address in the S5 grid. The four addresses
                    // go in A0..A3 and are also kept in T1, T0, FP and S7 for the recursive call.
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
                    ps.WriteU32(c.SP + 64u, c.T0);
                    ps.WriteU32(c.SP + 68u, c.T1);
                    c.RA = 0x801b25b0;
                    SoTN_main.RotTransPers4(c, m);
                    // A slot number *2 indexes the pair grid. The four chosen pairs overwrite the
                    // corner bytes at +12, +24, +36 and +48 of the record copy, replacing the
                    // values taken from the source.
                    c.S0 <<= 1;
                    c.S0 = c.S0 + c.S6;
                    c.S1 <<= 1;
                    c.S1 = c.S1 + c.S6;
                    c.S2 <<= 1;
                    c.S2 = c.S2 + c.S6;
                    c.S3 <<= 1;
                    c.T2 = ps.ReadU32(c.SP + 72u);
                    c.S3 = c.S3 + c.S6;
                    c.V1 = (uint)(sbyte)ps.ReadU8(c.S0 + 0u);
                    c.A0 = (uint)(sbyte)ps.ReadU8(c.S0 + 1u);
                    ps.WriteU8(c.T2 + 12u, (byte)c.V1);
                    ps.WriteU8(c.T2 + 13u, (byte)c.A0);
                    c.V1 = (uint)(sbyte)ps.ReadU8(c.S1 + 0u);
                    c.A0 = (uint)(sbyte)ps.ReadU8(c.S1 + 1u);
                    ps.WriteU8(c.T2 + 24u, (byte)c.V1);
                    ps.WriteU8(c.T2 + 25u, (byte)c.A0);
                    c.V1 = (uint)(sbyte)ps.ReadU8(c.S2 + 0u);
                    c.A0 = (uint)(sbyte)ps.ReadU8(c.S2 + 1u);
                    ps.WriteU8(c.T2 + 36u, (byte)c.V1);
                    ps.WriteU8(c.T2 + 37u, (byte)c.A0);
                    c.V1 = (uint)(sbyte)ps.ReadU8(c.S3 + 0u);
                    c.A0 = (uint)(sbyte)ps.ReadU8(c.S3 + 1u);
                    ps.WriteU8(c.T2 + 48u, (byte)c.V1);
                    ps.WriteU8(c.T2 + 49u, (byte)c.A0);
                    // RotTransPers4's V0 result is kept in V1. At the last level, only a positive
                    // value lets the record be emitted.
                    c.V1 = c.V0;
                    c.V0 = 1u;
                    c.T0 = ps.ReadU32(c.SP + 64u);
                    c.T1 = ps.ReadU32(c.SP + 68u);
                    c.T3 = ps.ReadU32(c.SP + 76u);
                    c.T6 = ps.ReadU32(c.SP + 148u);
                    c.T4 = ps.ReadU32(c.SP + 80u);
                    // The stack argument at SP+148 is the level count. Any value other than 1
                    // recurses on this sub-quad with count-1, the record copy as its source, the
                    // current output record and the scratch past this level's grids; the loop then
                    // continues with the record that call returns.
                    if (c.T6 != c.V0)
                    {
                        c.A0 = c.T1;
                        c.A1 = c.T0;
                        c.A2 = c.FP;
                        c.T6 = ps.ReadU32(c.SP + 148u);
                        c.A3 = c.S7;
                        ps.WriteU32(c.SP + 16u, c.T2);
                        ps.WriteU32(c.SP + 24u, c.T3);
                        ps.WriteU32(c.SP + 28u, c.T4);
                        ps.WriteU32(c.SP + 72u, c.T2);
                        ps.WriteU32(c.SP + 80u, c.T4);
                        c.V0 = c.T6 - 1u;
                        ps.WriteU32(c.SP + 20u, c.V0);
                        c.RA = 0x801b26d0;
                        UnkRecursivePrimFunc1_bo6(c, m);
                        c.T3 = c.V0;
                        c.T4 = ps.ReadU32(c.SP + 80u);
                        c.T2 = ps.ReadU32(c.SP + 72u);
                    }
                    else
                    {
                        c.A0 = c.T1;
                        if ((int)c.V1 <= 0)
                        {
                            c.A3 = c.T3;
                        }
                        else
                        {
                            c.A3 = c.T3;
                            // To emit, the first word of the output record is saved, all 52 bytes
                            // are overwritten from the copy, and that word is restored. It
                            // therefore survives as the link, and T3 moves on to the record it
                            // points to.
                            c.T0 = ps.ReadU32(c.T3 + 0u);
                            c.A2 = c.T2;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = ps.ReadU32(c.A2 + 0u);
                                c.V1 = ps.ReadU32(c.A2 + 4u);
                                c.A0 = ps.ReadU32(c.A2 + 8u);
                                c.A1 = ps.ReadU32(c.A2 + 12u);
                                ps.WriteU32(c.A3 + 0u, c.V0);
                                ps.WriteU32(c.A3 + 4u, c.V1);
                                ps.WriteU32(c.A3 + 8u, c.A0);
                                ps.WriteU32(c.A3 + 12u, c.A1);
                                c.A2 += 16u;
                                c.T6 = ps.ReadU32(c.SP + 56u);
                                if (c.A2 == c.T6)
                                    break;
                                c.A3 += 16u;
                            }
                            c.A3 += 16u;
                            c.V0 = ps.ReadU32(c.A2 + 0u);
                            ps.WriteU32(c.A3 + 0u, c.V0);
                            ps.WriteU32(c.T3 + 0u, c.T0);
                            c.T3 = c.T0;
                            // A zero link means the list is used up. The routine returns 0 at once
                            // and leaves the remaining sub-quads unprocessed.
                            if (c.T3 == 0)
                            {
                                c.V0 = 0u;
                                break;
                            }
                        }
                    }
                    // After four sub-quads the current output record is returned. With a level
                    // count of 2, at most 16 records are emitted, one per leaf sub-quad.
                    c.T6 = ps.ReadU32(c.SP + 48u);
                    c.T6 += 1u;
                    c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        ps.WriteU32(c.SP + 48u, c.T6);
                        continue;
                    }
                    ps.WriteU32(c.SP + 48u, c.T6);
                    c.V0 = c.T3;
                    break;
                }
            }
            // Restores RA, FP and S0..S7 from the frame and pops 128 bytes, so each recursion
            // level hands back the caller's grid pointers in S5 and S6 intact.
            c.RA = ps.ReadU32(c.SP + 124u);
            c.FP = ps.ReadU32(c.SP + 120u);
            c.S7 = ps.ReadU32(c.SP + 116u);
            c.S6 = ps.ReadU32(c.SP + 112u);
            c.S5 = ps.ReadU32(c.SP + 108u);
            c.S4 = ps.ReadU32(c.SP + 104u);
            c.S3 = ps.ReadU32(c.SP + 100u);
            c.S2 = ps.ReadU32(c.SP + 96u);
            c.S1 = ps.ReadU32(c.SP + 92u);
            c.S0 = ps.ReadU32(c.SP + 88u);
            c.SP += 128u;
        }
    }
}
