/*
 * Two routines working on a CpuContext register set and a PSMemory address space, each keeping a
 * stack frame in that memory and restoring saved registers before returning.
 * RBO2_EntityBigRedFireball takes an entity record in A0; when its halfword at +0x2C is zero it
 * initializes the record and derives two signed words at +0x8 and +0xC from an angle at +0x80
 * through rsin and rcos. On every call it may then scale those words and calls two dispatched
 * routines and RBO2_AnimateEntity. RBO2_UnkRecursivePrimFunc1 takes four 8-byte vertex records
 * plus stack arguments and builds a 3x3 grid of midpoint vertices and byte pairs. For each of four
 * index quads from a table it projects the quad with RotTransPers4 into a 0x34-byte working block,
 * then either recurses with a lower depth or copies the block into a chain of destination blocks.
 * It returns the next unused chain block, or 0 once the chain runs out.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
namespace Recompiled;
using static Recompiled.SoTN_main;
public static partial class SoTN_rbo2
{
    /// <summary>
    /// Saves S0, S1 and RA in a 0x20-byte frame and keeps the entity pointer in S1 for the whole
    /// call, because A0 is reused for call arguments. The initialization block runs only when the
    /// halfword at +0x2C is zero; everything after it runs on every call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_EntityBigRedFireball(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP -= (uint)0x20;
        a.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x18, c.RA);
        a.WriteU32(c.SP + 0x10, c.S0);
        c.V0 = a.ReadU16(c.S1 + 0x2C);
        if (c.V0 == 0)
        {
            // Builds the argument address 0x80180440 in two steps; the entity pointer stays in S1
            // across the call.
            c.A0 = 0x80180000;
            c.A0 += (uint)0x440;
            c.RA = 0x801A9ED4;
            RBO2_InitializeEntity(c, m);
            // The byte at +0x18 is read before the writes below and ORed with 0x30 afterwards, so
            // its other bits are kept; +0x19 likewise gains 0x0C.
            c.V1 = a.ReadU8(c.S1 + 0x18);
            c.V0 = 2;
            a.WriteU16(c.S1 + 0x54, (ushort)c.V0);
            c.V0 = 0x81B6;
            a.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            c.V0 = 0x70;
            a.WriteU8(c.S1 + 0x6C, (byte)c.V0);
            c.V0 = 0xC0;
            a.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S1 + 0x19);
            c.V1 |= 0x30;
            a.WriteU8(c.S1 + 0x18, (byte)c.V1);
            c.V1 = a.ReadU8(c.S1 + 0x84);
            c.V0 |= 0xC;
            a.WriteU8(c.S1 + 0x19, (byte)c.V0);
            // Byte +0x84 picks how the angle at +0x80 is adjusted: 1 leads to the check on +0x85,
            // 2 adds +0x85 times 192, and any other value leaves the angle unchanged. A0's upper
            // half 0x2AAA is loaded on every path for the later multiply.
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.A0 = 0x2AAA0000;
                    goto l_8056A784;
                }
                c.A0 = 0x2AAA0000;
                goto l_8056A794;
            }
            c.V0 = a.ReadU8(c.S1 + 0x85);
            // Signed compare: when +0x85 is below 4 nothing changes. Otherwise +0x85 is increased
            // by 0xFD, which the byte store wraps to a decrease of 3 (5 becomes 2), and the angle
            // drops by 0x800.
            c.V0 = (uint)(((int)c.V0 < (int)4) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 0x2AAA0000;
                goto l_8056A794;
            }
            c.A0 = 0x2AAA0000;
            c.V0 = a.ReadU8(c.S1 + 0x85);
            c.V1 = a.ReadU16(c.S1 + 0x80);
            c.V0 += (uint)0xFD;
            c.V1 -= (uint)0x800;
            a.WriteU8(c.S1 + 0x85, (byte)c.V0);
            a.WriteU16(c.S1 + 0x80, (ushort)c.V1);
            goto l_8056A794;
            l_8056A784:
            c.V0 = a.ReadU8(c.S1 + 0x85);
            // (v << 1) + v, then << 6, is v * 192; for example +0x85 = 2 adds 384 to the angle.
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V0 = a.ReadU16(c.S1 + 0x80);
            c.V1 <<= 6;
            c.V0 += c.V1;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            l_8056A794:
            c.V0 = a.ReadU8(c.S1 + 0x85);
            // V1 becomes +0x85 * 320 and is multiplied by 0x2AAAAAAB; taking HI, shifting right by
            // 2 and subtracting V1's sign bit divides by 24 rounding toward zero, so S0 = +0x85 *
            // 320 / 24, e.g. 3 gives 960 and then 40.
            c.A0 |= 0xAAAB;
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 <<= 6;
            {long r = (long)(int)c.V1 * (long)(int)(c.A0);
            c.LO = (uint)r; c.HI = (uint)(r >> 32);}
            c.V0 = a.ReadU16(c.S1 + 0x80);
            // The angle is masked to 12 bits (0..0xFFF), written back and copied to +0x1E; A0 gets
            // it sign-extended as the argument for rsin.
            c.V0 &= 0xFFF;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x80);
            c.V1 = (uint)((int)c.V1 >> 31);
            a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 -= c.V1;
            c.RA = 0x801A9FC0;
            // rsin and rcos each take the angle in A0 and return in V0; the code relies on S0
            // surviving both calls. The low word of S0 times each result is stored, the cosine
            // product negated, so a cosine result of 4096 with S0 = 40 stores -163840 at +0xC.
            rsin(c, m);
            {long r = (long)(int)c.S0 * (long)(int)(c.V0);
            c.LO = (uint)r; c.HI = (uint)(r >> 32);}
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x80);
            c.V0 = c.LO;
            a.WriteU32(c.S1 + 0x8, c.V0);
            c.RA = 0x801A9FD4;
            rcos(c, m);
            {long r = (long)(int)c.S0 * (long)(int)(c.V0);
            c.LO = (uint)r; c.HI = (uint)(r >> 32);}
            c.V0 = c.LO;
            c.V0 = (uint)(0 - c.V0);
            a.WriteU32(c.S1 + 0xC, c.V0);
        }
        // From +0x50 of 13 upward (signed compare), the words at +0x8 and +0xC are scaled to three
        // quarters on each call. Adding 3 to negatives before the arithmetic shift makes the
        // division round toward zero: -10 gives -7 >> 2 = -2, then -6; 10 gives 2, then 6.
        c.V0 = a.ReadU16(c.S1 + 0x50);
        c.V0 = (uint)(((int)c.V0 < (int)13) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V1 = a.ReadU32(c.S1 + 0x8);
            if ((int)c.V1 < 0)
            {
                c.V1 = c.V1 + 3;
            }
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = a.ReadU32(c.S1 + 0xC);
            c.V0 += c.V1;
            // The store to +0x8 happens on both branches; only the rounding adjustment of A0
            // depends on its sign.
            if ((int)c.A0 >= 0)
            {
                a.WriteU32(c.S1 + 0x8, c.V0);
            }
            else
            {
                a.WriteU32(c.S1 + 0x8, c.V0);
                c.A0 = c.A0 + 3;
            }
            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            a.WriteU32(c.S1 + 0xC, c.V0);
        }
        // These calls run on every call, after any initialization and scaling; RBO2_AnimateEntity
        // gets the address 0x8018148C in A0 and the entity in A1.
        c.RA = 0x801AA040;
        Dispatcher.Call(c, m, 0x801A524Cu);
        c.A0 = 0x80180000;
        c.A0 += (uint)0x148C;
        c.A1 = c.S1;
        c.RA = 0x801AA050;
        RBO2_AnimateEntity(c, m);
        // A zero V0 from RBO2_AnimateEntity leads to one more dispatched call with the entity in
        // A0.
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
            c.RA = 0x801AA060;
            Dispatcher.Call(c, m, 0x801A4E98u);
        }
        // Restores the saved registers and releases the 0x20-byte frame.
        c.RA = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP += (uint)0x20;
        return;
    }

    /// <summary>
    /// A0..A3 point to four 8-byte vertex records. The stack slots read at +0x90, +0x94, +0x98 and
    /// +0x9C after the 0x80-byte frame is taken are the caller's +0x10..+0x1C: a source block, a
    /// depth, the head of a destination chain and a work buffer. The result in V0 is the chain
    /// entry left after writing, or 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_UnkRecursivePrimFunc1(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP -= (uint)0x80;
        c.T0 = c.A0;
        // When the chain head is zero the function saves S0 and returns 0 without any further
        // work.
        c.T3 = a.ReadU32(c.SP + 0x98);
        c.T4 = a.ReadU32(c.SP + 0x9C);
        c.T5 = a.ReadU32(c.SP + 0x90);
        c.T1 = c.A1;
        a.WriteU32(c.SP + 0x7C, c.RA);
        a.WriteU32(c.SP + 0x78, c.FP);
        a.WriteU32(c.SP + 0x74, c.S7);
        a.WriteU32(c.SP + 0x70, c.S6);
        a.WriteU32(c.SP + 0x6C, c.S5);
        a.WriteU32(c.SP + 0x68, c.S4);
        a.WriteU32(c.SP + 0x64, c.S3);
        a.WriteU32(c.SP + 0x60, c.S2);
        a.WriteU32(c.SP + 0x5C, c.S1);
        if (c.T3 == 0)
        {
            a.WriteU32(c.SP + 0x58, c.S0);
            goto l_8057AD6C_1;
        }
        a.WriteU32(c.SP + 0x58, c.S0);
        // Work buffer layout from the original T4, kept in T2: T2 holds a 0x34-byte working copy
        // of the source block, S5 = T2+0x34 holds nine 8-byte vertices, S6 = T2+0x7C holds nine
        // byte pairs, and T4 = T2+0x90 is handed to the recursive call, so each depth level uses
        // the next 0x90 bytes.
        c.T2 = c.T4;
        c.T4 += (uint)0x34;
        c.S5 = c.T4;
        c.T4 += (uint)0x48;
        // The four vertices are copied with unaligned word reads and writes into grid slots 0, 2,
        // 6 and 8 (offsets 0x0, 0x10, 0x30, 0x40), the corners of a 3x3 grid stored row by row.
        c.V0 = a.ReadWordLeft(c.V0, c.T0 + 0x3);
        c.V0 = a.ReadWordRight(c.V0, c.T0);
        c.V1 = a.ReadWordLeft(c.V1, c.T0 + 0x7);
        c.V1 = a.ReadWordRight(c.V1, c.T0 + 0x4);
        a.WriteWordLeft(c.S5 + 0x3, c.V0);
        a.WriteWordRight(c.S5, c.V0);
        a.WriteWordLeft(c.S5 + 0x7, c.V1);
        a.WriteWordRight(c.S5 + 0x4, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.T1 + 0x3);
        c.V0 = a.ReadWordRight(c.V0, c.T1);
        c.V1 = a.ReadWordLeft(c.V1, c.T1 + 0x7);
        c.V1 = a.ReadWordRight(c.V1, c.T1 + 0x4);
        a.WriteWordLeft(c.S5 + 0x13, c.V0);
        a.WriteWordRight(c.S5 + 0x10, c.V0);
        a.WriteWordLeft(c.S5 + 0x17, c.V1);
        a.WriteWordRight(c.S5 + 0x14, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.A2 + 0x3);
        c.V0 = a.ReadWordRight(c.V0, c.A2);
        c.V1 = a.ReadWordLeft(c.V1, c.A2 + 0x7);
        c.V1 = a.ReadWordRight(c.V1, c.A2 + 0x4);
        a.WriteWordLeft(c.S5 + 0x33, c.V0);
        a.WriteWordRight(c.S5 + 0x30, c.V0);
        a.WriteWordLeft(c.S5 + 0x37, c.V1);
        a.WriteWordRight(c.S5 + 0x34, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.A3 + 0x3);
        c.V0 = a.ReadWordRight(c.V0, c.A3);
        c.V1 = a.ReadWordLeft(c.V1, c.A3 + 0x7);
        c.V1 = a.ReadWordRight(c.V1, c.A3 + 0x4);
        a.WriteWordLeft(c.S5 + 0x43, c.V0);
        a.WriteWordRight(c.S5 + 0x40, c.V0);
        a.WriteWordLeft(c.S5 + 0x47, c.V1);
        a.WriteWordRight(c.S5 + 0x44, c.V1);
        c.S6 = c.T4;
        c.T4 += (uint)0x14;
        c.A3 = c.T2;
        c.A2 = c.T5;
        c.T0 = c.A2 + 0x30;
        // Each missing slot gets the component-wise rounded-up midpoint (a + b + 1) >> 1 of three
        // signed halfwords, so 10 and 15 give 13: slot 1 from 0 and 2, slot 7 from 6 and 8, slot 3
        // from 0 and 6, slot 5 from 2 and 8, and the centre slot 4 from 3 and 5.
        c.V0 = (uint)(short)a.ReadU16(c.S5);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x10);
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x12);
        c.V0 += c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x2);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 0x8, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x4);
        c.V1 += c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x14);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 0xA, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x30);
        c.V0 += c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x40);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 0xC, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x32);
        c.V1 += c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x42);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 0x38, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x34);
        c.V0 += c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x44);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 0x3A, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5);
        c.V1 += c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x30);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 0x3C, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x2);
        c.V0 += c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x32);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 0x18, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x4);
        c.V1 += c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x34);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 0x1A, (ushort)c.V1);
        c.V0 += c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 0x1C, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x10);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x40);
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x42);
        c.V0 += c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x12);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 0x28, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x14);
        c.V1 += c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x44);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 0x2A, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x18);
        c.V0 += c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x28);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 0x2C, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x2A);
        c.V1 += c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x1A);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 0x20, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x2C);
        c.A0 += c.V0;
        c.A0 = c.A0 + 1;
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x1C);
        c.A0 = (uint)((int)c.A0 >> 1);
        a.WriteU16(c.S5 + 0x22, (ushort)c.A0);
        c.V0 += c.V1;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 0x24, (ushort)c.V0);
        // Byte pairs at source offsets 0xC, 0x18, 0x24 and 0x30 fill pair slots 0, 2, 6 and 8; the
        // same midpoint rule then fills slots 1, 7, 3, 5 and 4, here on unsigned bytes, so 200 and
        // 255 give 228.
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 0xC);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 0xD);
        a.WriteU8(c.S6, (byte)c.V0);
        a.WriteU8(c.S6 + 0x1, (byte)c.V1);
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 0x18);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 0x19);
        a.WriteU8(c.S6 + 0x4, (byte)c.V0);
        a.WriteU8(c.S6 + 0x5, (byte)c.V1);
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 0x24);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 0x25);
        a.WriteU8(c.S6 + 0xC, (byte)c.V0);
        a.WriteU8(c.S6 + 0xD, (byte)c.V1);
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 0x30);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 0x31);
        a.WriteU8(c.S6 + 0x10, (byte)c.V0);
        a.WriteU8(c.S6 + 0x11, (byte)c.V1);
        c.V0 = a.ReadU8(c.S6);
        c.V1 = a.ReadU8(c.S6 + 0x4);
        c.A0 = a.ReadU8(c.S6 + 0x5);
        c.V0 += c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = a.ReadU8(c.S6 + 0x1);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 0x2, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 0xC);
        c.V1 += c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = a.ReadU8(c.S6 + 0x10);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 0x3, (byte)c.V1);
        c.V0 += c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 0xE, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 0xD);
        c.V1 = a.ReadU8(c.S6 + 0x11);
        c.A0 = a.ReadU8(c.S6 + 0xC);
        c.V0 += c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = a.ReadU8(c.S6);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 0xF, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 0x1);
        c.V1 += c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = a.ReadU8(c.S6 + 0xD);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 0x6, (byte)c.V1);
        c.V1 = a.ReadU8(c.S6 + 0x4);
        c.V0 += c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = a.ReadU8(c.S6 + 0x10);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 0x7, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 0x5);
        c.V1 += c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = a.ReadU8(c.S6 + 0x11);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 0xA, (byte)c.V1);
        c.V1 = a.ReadU8(c.S6 + 0x6);
        c.V0 += c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = a.ReadU8(c.S6 + 0xA);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 0xB, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 0x7);
        c.V1 += c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = a.ReadU8(c.S6 + 0xB);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 0x8, (byte)c.V1);
        c.V0 += c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 0x9, (byte)c.V0);
        // Copies 0x30 bytes from the source block to T2 in 16-byte steps, then one more word,
        // giving the 0x34-byte working copy; the stop test compares the read pointer with
        // source+0x30 before the write pointer advances.
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 0x4);
            c.A0 = a.ReadU32(c.A2 + 0x8);
            c.A1 = a.ReadU32(c.A2 + 0xC);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 0x4, c.V1);
            a.WriteU32(c.A3 + 0x8, c.A0);
            a.WriteU32(c.A3 + 0xC, c.A1);
            c.A2 += (uint)0x10;
            if (c.A2 == c.T0) break;
            c.A3 += (uint)0x10;
        } while (true);
        c.A3 += (uint)0x10;
        c.V0 = a.ReadU32(c.A2);
        a.WriteU32(c.A3, c.V0);
        // S4 walks a table of halfword index quads at 0x801815FC, 8 bytes per pass, for four
        // passes counted in frame slot +0x30; because the counter lives in this frame, each
        // recursive call keeps its own.
        c.S4 = 0x80180000;
        c.S4 += (uint)0x15FC;
        a.WriteU32(c.SP + 0x30, 0);
        // Frame slot +0x38 holds the end address T2+0x30 for the loop that copies the working
        // block into the chain.
        c.T6 = c.T2 + (uint)0x30;
        a.WriteU32(c.SP + 0x38, c.T6);
        l_8057ACB8:
        Interrupts.Poll(c, m);
        c.S0 = (uint)(short)a.ReadU16(c.S4);
        c.S4 += (uint)0x2;
        c.S1 = (uint)(short)a.ReadU16(c.S4);
        c.S4 += (uint)0x2;
        c.S2 = (uint)(short)a.ReadU16(c.S4);
        c.S4 += (uint)0x2;
        c.S3 = (uint)(short)a.ReadU16(c.S4);
        c.S4 += (uint)0x2;
        // Stack arguments for RotTransPers4: four output addresses inside the working copy (+0x8,
        // +0x14, +0x20, +0x2C) and two frame slots at +0x28 and +0x2C. T2, T3 and T4 are spilled
        // so they can be reloaded after the call.
        c.V0 = c.T2 + (uint)0x8;
        a.WriteU32(c.SP + 0x10, c.V0);
        c.V0 = c.T2 + 0x14;
        a.WriteU32(c.SP + 0x14, c.V0);
        c.V0 = c.T2 + (uint)0x20;
        a.WriteU32(c.SP + 0x18, c.V0);
        c.V0 = c.T2 + 0x2C;
        a.WriteU32(c.SP + 0x1C, c.V0);
        c.V0 = c.SP + (uint)0x28;
        a.WriteU32(c.SP + 0x20, c.V0);
        c.V0 = c.SP + (uint)0x2C;
        a.WriteU32(c.SP + 0x24, c.V0);
        a.WriteU32(c.SP + 0x48, c.T2);
        a.WriteU32(c.SP + 0x4C, c.T3);
        a.WriteU32(c.SP + 0x50, c.T4);
        // Each index times 8 selects a vertex in the grid at S5; the four addresses go in A0..A3
        // and are also kept in T1, T0, FP and S7 for the recursive call.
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
        a.WriteU32(c.SP + 0x40, c.T0);
        a.WriteU32(c.SP + 0x44, c.T1);
        c.RA = 0x801AA4DC;
        RotTransPers4(c, m);
        // The same indices times 2 select byte pairs at S6, written into the working copy at +0xC,
        // +0x18, +0x24 and +0x30, the offsets they were read from in the source block.
        c.S0 = c.S0 << 1;
        c.S0 = c.S0 + c.S6;
        c.S1 = c.S1 << 1;
        c.S1 = c.S1 + c.S6;
        c.S2 = c.S2 << 1;
        c.S2 = c.S2 + c.S6;
        c.S3 = c.S3 << 1;
        c.T2 = a.ReadU32(c.SP + 0x48);
        c.S3 = c.S3 + c.S6;
        c.V1 = (uint)(sbyte)a.ReadU8(c.S0);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S0 + 0x1);
        a.WriteU8(c.T2 + 0xC, (byte)c.V1);
        a.WriteU8(c.T2 + 0xD, (byte)c.A0);
        c.V1 = (uint)(sbyte)a.ReadU8(c.S1);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S1 + 0x1);
        a.WriteU8(c.T2 + 0x18, (byte)c.V1);
        a.WriteU8(c.T2 + 0x19, (byte)c.A0);
        c.V1 = (uint)(sbyte)a.ReadU8(c.S2);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S2 + 0x1);
        a.WriteU8(c.T2 + 0x24, (byte)c.V1);
        a.WriteU8(c.T2 + 0x25, (byte)c.A0);
        c.V1 = (uint)(sbyte)a.ReadU8(c.S3);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S3 + 0x1);
        a.WriteU8(c.T2 + 0x30, (byte)c.V1);
        a.WriteU8(c.T2 + 0x31, (byte)c.A0);
        // V1 keeps RotTransPers4's return value; at depth 1, a value of zero or below skips output
        // for this quad.
        c.V1 = c.V0;
        c.V0 = 1;
        c.T0 = a.ReadU32(c.SP + 0x40);
        c.T1 = a.ReadU32(c.SP + 0x44);
        c.T3 = a.ReadU32(c.SP + 0x4C);
        c.T6 = a.ReadU32(c.SP + 0x94);
        c.T4 = a.ReadU32(c.SP + 0x50);
        // A depth other than 1 recurses on the sub-quad; depth 1 emits the working copy.
        if (c.T6 != c.V0)
        {
            c.A0 = c.T1;
            goto l_8057B024;
        }
        c.A0 = c.T1;
        if ((int)c.V1 <= 0)
        {
            c.A3 = c.T3;
            goto l_8057AD78;
        }
        c.A3 = c.T3;
        // The first word of the destination block is saved, the 0x34-byte working copy is written
        // over the block, and that word is put back and taken as the next destination. A zero next
        // word ends the whole call with result 0, even if quads remain.
        c.T0 = a.ReadU32(c.T3);
        c.A2 = c.T2;
        l_8057AD44:
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU32(c.A2);
        c.V1 = a.ReadU32(c.A2 + 0x4);
        c.A0 = a.ReadU32(c.A2 + 0x8);
        c.A1 = a.ReadU32(c.A2 + 0xC);
        a.WriteU32(c.A3, c.V0);
        a.WriteU32(c.A3 + 0x4, c.V1);
        a.WriteU32(c.A3 + 0x8, c.A0);
        a.WriteU32(c.A3 + 0xC, c.A1);
        c.A2 += (uint)0x10;
        c.T6 = a.ReadU32(c.SP + 0x38);
        if (c.A2 == c.T6) goto l_8057AD6C;
        c.A3 += (uint)0x10;
        goto l_8057AD44;
        l_8057AD6C:
        c.A3 += (uint)0x10;
        c.V0 = a.ReadU32(c.A2);
        a.WriteU32(c.A3, c.V0);
        a.WriteU32(c.T3, c.T0);
        c.T3 = c.T0;
        if (c.T3 != 0) goto l_8057AD78;
        l_8057AD6C_1:
        c.V0 = 0;
        goto l_8057B020;
        l_8057B024:
        c.A1 = c.T0;
        c.A2 = c.FP;
        c.T6 = a.ReadU32(c.SP + 0x94);
        c.A3 = c.S7;
        a.WriteU32(c.SP + 0x10, c.T2);
        a.WriteU32(c.SP + 0x18, c.T3);
        a.WriteU32(c.SP + 0x1C, c.T4);
        a.WriteU32(c.SP + 0x48, c.T2);
        a.WriteU32(c.SP + 0x50, c.T4);
        c.V0 = c.T6 - (uint)0x1;
        a.WriteU32(c.SP + 0x14, c.V0);
        c.RA = 0x801AA5FC;
        RBO2_UnkRecursivePrimFunc1(c, m);
        c.T3 = c.V0;
        c.T4 = a.ReadU32(c.SP + 0x50);
        c.T2 = a.ReadU32(c.SP + 0x48);
        l_8057AD78:
        c.T6 = a.ReadU32(c.SP + 0x30);
        c.T6 = c.T6 + 0x1;
        c.V0 = (uint)(((int)c.T6 < (int)0x4) ? 1 : 0);
        if (c.V0 != 0)
        {
            a.WriteU32(c.SP + 0x30, c.T6);
            goto l_8057ACB8;
        }
        a.WriteU32(c.SP + 0x30, c.T6);
        c.V0 = c.T3;
        l_8057B020:
        c.RA = a.ReadU32(c.SP + 0x7C);
        c.FP = a.ReadU32(c.SP + 0x78);
        c.S7 = a.ReadU32(c.SP + 0x74);
        c.S6 = a.ReadU32(c.SP + 0x70);
        c.S5 = a.ReadU32(c.SP + 0x6C);
        c.S4 = a.ReadU32(c.SP + 0x68);
        c.S3 = a.ReadU32(c.SP + 0x64);
        c.S2 = a.ReadU32(c.SP + 0x60);
        c.S1 = a.ReadU32(c.SP + 0x5C);
        c.S0 = a.ReadU32(c.SP + 0x58);
        c.SP += (uint)0x80;
        return;
    }

}
