/*
 * Splits a quad into four smaller quads, repeating down to a given depth, and writes the results
 * into a chain of output primitives. The four corner vectors (A0–A3) and the UV bytes of a source
 * primitive template are expanded into 3x3 grids of rounded midpoints in a scratch buffer. A
 * halfword table then picks four grid cells per sub-quad, and SoTN_main.RotTransPers4 projects
 * those cells into a copy of the template. Above the last level the function calls itself with
 * depth minus one and the next scratch area. At the last level each quad with a positive
 * projection result is copied into the current output slot, and the chain advances. The return
 * value is the next free slot, or 0 once the chain runs out or the slot passed in is 0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
namespace Recompiled;
public static partial class SoTN_mad
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc1_mad(CpuContext c, IMemory m)
    {
        PSMemory _ps = (PSMemory)m;
		// The frame is 0x80 bytes, so the caller's stack arguments sit at SP+0x90 (template), 0x94
		// (depth), 0x98 (output slot) and 0x9C (scratch buffer).
		c.SP -= 0x80;
		c.T0 = c.A0;
		c.T3 = _ps.ReadU32(c.SP + 0x98);
		c.T4 = _ps.ReadU32(c.SP + 0x9C);
		c.T5 = _ps.ReadU32(c.SP + 0x90);
		c.T1 = c.A1;
		// RA, FP and S0–S7 are spilled here because the body keeps values in them across calls;
		// both paths restore them in the shared epilogue.
		_ps.WriteU32(c.SP + 0x7C, c.RA);
		_ps.WriteU32(c.SP + 0x78, c.FP);
		_ps.WriteU32(c.SP + 0x74, c.S7);
		_ps.WriteU32(c.SP + 0x70, c.S6);
		_ps.WriteU32(c.SP + 0x6C, c.S5);
		_ps.WriteU32(c.SP + 0x68, c.S4);
		_ps.WriteU32(c.SP + 0x64, c.S3);
		_ps.WriteU32(c.SP + 0x60, c.S2);
		_ps.WriteU32(c.SP + 0x5C, c.S1);
		// A zero output slot returns 0 at once without reading the template or writing any
		// primitive, so a 0 returned by a deeper call keeps passing up harmlessly.
		if (c.T3 == 0)
		{
		    _ps.WriteU32(c.SP + 0x58, c.S0);
		    c.V0 = 0;
		}
		else
		{
		_ps.WriteU32(c.SP + 0x58, c.S0);
		// Scratch layout per level, 0x90 bytes from T4: 0x00 holds a 0x34-byte copy of the
		// template, 0x34 (S5) a 3x3 grid of 8-byte vectors, and 0x7C (S6) a 3x3 grid of 2-byte UV
		// pairs; T4 then moves to 0x90 for the next level down.
		c.T2 = c.T4;
		c.T4 += 0x34;
		c.S5 = c.T4;
		c.T4 += 0x48;
		// Each corner vector is copied as two unaligned word pairs, so A0–A3 need no alignment;
		// they land in grid cells 0, 2, 6 and 8 (offsets 0, 0x10, 0x30 and 0x40).
		c.V0 = _ps.ReadWordLeft(c.V0, c.T0 + 0x3);
		c.V0 = _ps.ReadWordRight(c.V0, c.T0);
		c.V1 = _ps.ReadWordLeft(c.V1, c.T0 + 0x7);
		c.V1 = _ps.ReadWordRight(c.V1, c.T0 + 0x4);
		_ps.WriteWordLeft(c.S5 + 0x3, c.V0);
		_ps.WriteWordRight(c.S5, c.V0);
		_ps.WriteWordLeft(c.S5 + 0x7, c.V1);
		_ps.WriteWordRight(c.S5 + 0x4, c.V1);
		c.V0 = _ps.ReadWordLeft(c.V0, c.T1 + 0x3);
		c.V0 = _ps.ReadWordRight(c.V0, c.T1);
		c.V1 = _ps.ReadWordLeft(c.V1, c.T1 + 0x7);
		c.V1 = _ps.ReadWordRight(c.V1, c.T1 + 0x4);
		_ps.WriteWordLeft(c.S5 + 0x13, c.V0);
		_ps.WriteWordRight(c.S5 + 0x10, c.V0);
		_ps.WriteWordLeft(c.S5 + 0x17, c.V1);
		_ps.WriteWordRight(c.S5 + 0x14, c.V1);
		c.V0 = _ps.ReadWordLeft(c.V0, c.A2 + 0x3);
		c.V0 = _ps.ReadWordRight(c.V0, c.A2);
		c.V1 = _ps.ReadWordLeft(c.V1, c.A2 + 0x7);
		c.V1 = _ps.ReadWordRight(c.V1, c.A2 + 0x4);
		_ps.WriteWordLeft(c.S5 + 0x33, c.V0);
		_ps.WriteWordRight(c.S5 + 0x30, c.V0);
		_ps.WriteWordLeft(c.S5 + 0x37, c.V1);
		_ps.WriteWordRight(c.S5 + 0x34, c.V1);
		c.V0 = _ps.ReadWordLeft(c.V0, c.A3 + 0x3);
		c.V0 = _ps.ReadWordRight(c.V0, c.A3);
		c.V1 = _ps.ReadWordLeft(c.V1, c.A3 + 0x7);
		c.V1 = _ps.ReadWordRight(c.V1, c.A3 + 0x4);
		_ps.WriteWordLeft(c.S5 + 0x43, c.V0);
		_ps.WriteWordRight(c.S5 + 0x40, c.V0);
		_ps.WriteWordLeft(c.S5 + 0x47, c.V1);
		_ps.WriteWordRight(c.S5 + 0x44, c.V1);
		c.S6 = c.T4;
		c.T4 += 0x14;
		// A3, A2 and T0 are set up for the template copy further down, which reads from T5 up to
		// T5+0x30.
		c.A3 = c.T2;
		c.A2 = c.T5;
		c.T0 = c.A2 + 0x30;
		// Edge midpoints: each of the three halfword components is (a+b+1)>>1 on sign-extended
		// values. For example, 10 and 15 give 13, and -3 and 0 give -1 by arithmetic shift. Cells
		// 1, 7 and 3 come from corner pairs; the fourth halfword of each cell is never written.
		c.V0 = (uint)(short)_ps.ReadU16(c.S5);
		c.V1 = (uint)(short)_ps.ReadU16(c.S5 + 0x10);
		c.A0 = (uint)(short)_ps.ReadU16(c.S5 + 0x12);
		c.V0 += c.V1;
		c.V0 += 0x1;
		c.V1 = (uint)(short)_ps.ReadU16(c.S5 + 0x2);
		c.V0 = (uint)((int)c.V0 >> 1);
		_ps.WriteU8(c.S5 + 0x9, (byte)((c.V0 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0x8, (byte)((c.V0 >> 0) & 0xFF));
		c.V0 = (uint)(short)_ps.ReadU16(c.S5 + 0x4);
		c.V1 += c.A0;
		c.V1 += 0x1;
		c.A0 = (uint)(short)_ps.ReadU16(c.S5 + 0x14);
		c.V1 = (uint)((int)c.V1 >> 1);
		_ps.WriteU8(c.S5 + 0xB, (byte)((c.V1 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0xA, (byte)((c.V1 >> 0) & 0xFF));
		c.V1 = (uint)(short)_ps.ReadU16(c.S5 + 0x30);
		c.V0 += c.A0;
		c.V0 += 0x1;
		c.A0 = (uint)(short)_ps.ReadU16(c.S5 + 0x40);
		c.V0 = (uint)((int)c.V0 >> 1);
		_ps.WriteU8(c.S5 + 0xD, (byte)((c.V0 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0xC, (byte)((c.V0 >> 0) & 0xFF));
		c.V0 = (uint)(short)_ps.ReadU16(c.S5 + 0x32);
		c.V1 += c.A0;
		c.V1 += 0x1;
		c.A0 = (uint)(short)_ps.ReadU16(c.S5 + 0x42);
		c.V1 = (uint)((int)c.V1 >> 1);
		_ps.WriteU8(c.S5 + 0x39, (byte)((c.V1 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0x38, (byte)((c.V1 >> 0) & 0xFF));
		c.V1 = (uint)(short)_ps.ReadU16(c.S5 + 0x34);
		c.V0 += c.A0;
		c.V0 += 0x1;
		c.A0 = (uint)(short)_ps.ReadU16(c.S5 + 0x44);
		c.V0 = (uint)((int)c.V0 >> 1);
		_ps.WriteU8(c.S5 + 0x3B, (byte)((c.V0 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0x3A, (byte)((c.V0 >> 0) & 0xFF));
		c.V0 = (uint)(short)_ps.ReadU16(c.S5);
		c.V1 += c.A0;
		c.V1 += 0x1;
		c.A0 = (uint)(short)_ps.ReadU16(c.S5 + 0x30);
		c.V1 = (uint)((int)c.V1 >> 1);
		_ps.WriteU8(c.S5 + 0x3D, (byte)((c.V1 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0x3C, (byte)((c.V1 >> 0) & 0xFF));
		c.V1 = (uint)(short)_ps.ReadU16(c.S5 + 0x2);
		c.V0 += c.A0;
		c.V0 += 0x1;
		c.A0 = (uint)(short)_ps.ReadU16(c.S5 + 0x32);
		c.V0 = (uint)((int)c.V0 >> 1);
		_ps.WriteU8(c.S5 + 0x19, (byte)((c.V0 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0x18, (byte)((c.V0 >> 0) & 0xFF));
		c.V0 = (uint)(short)_ps.ReadU16(c.S5 + 0x4);
		c.V1 += c.A0;
		c.V1 += 0x1;
		c.A0 = (uint)(short)_ps.ReadU16(c.S5 + 0x34);
		c.V1 = (uint)((int)c.V1 >> 1);
		_ps.WriteU8(c.S5 + 0x1B, (byte)((c.V1 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0x1A, (byte)((c.V1 >> 0) & 0xFF));
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 0x1;
		c.V0 = (uint)((int)c.V0 >> 1);
		_ps.WriteU8(c.S5 + 0x1D, (byte)((c.V0 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0x1C, (byte)((c.V0 >> 0) & 0xFF));
		// Cell 5 (0x28) averages cells 2 and 8; cell 4 (0x20) is built last because it needs cells
		// 3 and 5 already stored.
		c.V0 = (uint)(short)_ps.ReadU16(c.S5 + 0x10);
		c.V1 = (uint)(short)_ps.ReadU16(c.S5 + 0x40);
		c.A0 = (uint)(short)_ps.ReadU16(c.S5 + 0x42);
		c.V0 += c.V1;
		c.V0 += 0x1;
		c.V1 = (uint)(short)_ps.ReadU16(c.S5 + 0x12);
		c.V0 = (uint)((int)c.V0 >> 1);
		_ps.WriteU8(c.S5 + 0x29, (byte)((c.V0 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0x28, (byte)((c.V0 >> 0) & 0xFF));
		c.V0 = (uint)(short)_ps.ReadU16(c.S5 + 0x14);
		c.V1 += c.A0;
		c.V1 += 0x1;
		c.A0 = (uint)(short)_ps.ReadU16(c.S5 + 0x44);
		c.V1 = (uint)((int)c.V1 >> 1);
		_ps.WriteU8(c.S5 + 0x2B, (byte)((c.V1 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0x2A, (byte)((c.V1 >> 0) & 0xFF));
		c.V1 = (uint)(short)_ps.ReadU16(c.S5 + 0x18);
		c.V0 += c.A0;
		c.V0 += 0x1;
		c.A0 = (uint)(short)_ps.ReadU16(c.S5 + 0x28);
		c.V0 = (uint)((int)c.V0 >> 1);
		_ps.WriteU8(c.S5 + 0x2D, (byte)((c.V0 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0x2C, (byte)((c.V0 >> 0) & 0xFF));
		c.V0 = (uint)(short)_ps.ReadU16(c.S5 + 0x2A);
		c.V1 += c.A0;
		c.V1 += 0x1;
		c.A0 = (uint)(short)_ps.ReadU16(c.S5 + 0x1A);
		c.V1 = (uint)((int)c.V1 >> 1);
		_ps.WriteU8(c.S5 + 0x21, (byte)((c.V1 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0x20, (byte)((c.V1 >> 0) & 0xFF));
		c.V1 = (uint)(short)_ps.ReadU16(c.S5 + 0x2C);
		c.A0 += c.V0;
		c.A0 += 0x1;
		c.V0 = (uint)(short)_ps.ReadU16(c.S5 + 0x1C);
		c.A0 = (uint)((int)c.A0 >> 1);
		_ps.WriteU8(c.S5 + 0x23, (byte)((c.A0 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0x22, (byte)((c.A0 >> 0) & 0xFF));
		c.V0 += c.V1;
		c.V0 += 0x1;
		c.V0 = (uint)((int)c.V0 >> 1);
		_ps.WriteU8(c.S5 + 0x25, (byte)((c.V0 >> 8) & 0xFF));
		_ps.WriteU8(c.S5 + 0x24, (byte)((c.V0 >> 0) & 0xFF));
		// The corner UVs come from template offsets 0xC, 0x18, 0x24 and 0x30 and fill UV cells 0,
		// 2, 6 and 8.
		c.V0 = (uint)(sbyte)_ps.ReadU8(c.T5 + 0xC);
		c.V1 = (uint)(sbyte)_ps.ReadU8(c.T5 + 0xD);
		_ps.WriteU8(c.S6, (byte)((c.V0 >> 0) & 0xFF));
		_ps.WriteU8(c.S6 + 0x1, (byte)((c.V1 >> 0) & 0xFF));
		c.V0 = (uint)(sbyte)_ps.ReadU8(c.T5 + 0x18);
		c.V1 = (uint)(sbyte)_ps.ReadU8(c.T5 + 0x19);
		_ps.WriteU8(c.S6 + 0x4, (byte)((c.V0 >> 0) & 0xFF));
		_ps.WriteU8(c.S6 + 0x5, (byte)((c.V1 >> 0) & 0xFF));
		c.V0 = (uint)(sbyte)_ps.ReadU8(c.T5 + 0x24);
		c.V1 = (uint)(sbyte)_ps.ReadU8(c.T5 + 0x25);
		_ps.WriteU8(c.S6 + 0xC, (byte)((c.V0 >> 0) & 0xFF));
		_ps.WriteU8(c.S6 + 0xD, (byte)((c.V1 >> 0) & 0xFF));
		c.V0 = (uint)(sbyte)_ps.ReadU8(c.T5 + 0x30);
		c.V1 = (uint)(sbyte)_ps.ReadU8(c.T5 + 0x31);
		_ps.WriteU8(c.S6 + 0x10, (byte)((c.V0 >> 0) & 0xFF));
		_ps.WriteU8(c.S6 + 0x11, (byte)((c.V1 >> 0) & 0xFF));
		// UV midpoints use the same rounding on unsigned bytes, so 0x10 and 0x21 give 0x19. Cells
		// 1, 7, 3 and 5 come from the corners, and cell 4 comes from cells 3 and 5.
		c.V0 = _ps.ReadU8(c.S6);
		c.V1 = _ps.ReadU8(c.S6 + 0x4);
		c.A0 = _ps.ReadU8(c.S6 + 0x5);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 0x1;
		c.V1 = _ps.ReadU8(c.S6 + 0x1);
		c.V0 = (uint)(int)((int)c.V0 >> 1);
		_ps.WriteU8(c.S6 + 0x2, (byte)((c.V0 >> 0) & 0xFF));
		c.V0 = _ps.ReadU8(c.S6 + 0xC);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 0x1;
		c.A0 = _ps.ReadU8(c.S6 + 0x10);
		c.V1 = (uint)(int)((int)c.V1 >> 1);
		_ps.WriteU8(c.S6 + 0x3, (byte)((c.V1 >> 0) & 0xFF));
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 0x1;
		c.V0 = (uint)((int)c.V0 >> 1);
		_ps.WriteU8(c.S6 + 0xE, (byte)((c.V0 >> 0) & 0xFF));
		c.V0 = _ps.ReadU8(c.S6 + 0xD);
		c.V1 = _ps.ReadU8(c.S6 + 0x11);
		c.A0 = _ps.ReadU8(c.S6 + 0xC);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 0x1;
		c.V1 = _ps.ReadU8(c.S6);
		c.V0 = (uint)((int)c.V0 >> 1);
		_ps.WriteU8(c.S6 + 0xF, (byte)((c.V0 >> 0) & 0xFF));
		c.V0 = _ps.ReadU8(c.S6 + 0x1);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 0x1;
		c.A0 = _ps.ReadU8(c.S6 + 0xD);
		c.V1 = (uint)((int)c.V1 >> 1);
		_ps.WriteU8(c.S6 + 0x6, (byte)((c.V1 >> 0) & 0xFF));
		c.V1 = _ps.ReadU8(c.S6 + 0x4);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 0x1;
		c.A0 = _ps.ReadU8(c.S6 + 0x10);
		c.V0 = (uint)((int)c.V0 >> 1);
		_ps.WriteU8(c.S6 + 0x7, (byte)((c.V0 >> 0) & 0xFF));
		c.V0 = _ps.ReadU8(c.S6 + 0x5);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 0x1;
		c.A0 = _ps.ReadU8(c.S6 + 0x11);
		c.V1 = (uint)((int)c.V1 >> 1);
		_ps.WriteU8(c.S6 + 0xA, (byte)((c.V1 >> 0) & 0xFF));
		c.V1 = _ps.ReadU8(c.S6 + 0x6);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 0x1;
		c.A0 = _ps.ReadU8(c.S6 + 0xA);
		c.V0 = (uint)((int)c.V0 >> 1);
		_ps.WriteU8(c.S6 + 0xB, (byte)((c.V0 >> 0) & 0xFF));
		c.V0 = _ps.ReadU8(c.S6 + 0x7);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 0x1;
		c.A0 = _ps.ReadU8(c.S6 + 0xB);
		c.V1 = (uint)((int)c.V1 >> 1);
		_ps.WriteU8(c.S6 + 0x8, (byte)((c.V1 >> 0) & 0xFF));
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 0x1;
		c.V0 = (uint)((int)c.V0 >> 1);
		_ps.WriteU8(c.S6 + 0x9, (byte)((c.V0 >> 0) & 0xFF));
		// The 0x34-byte template is copied to the start of scratch in three 16-byte blocks until
		// A2 reaches T5+0x30, and the last word is copied after the loop.
		while (true)
		{
		    Interrupts.Poll(c, m);
		    c.V0 = _ps.ReadU32(c.A2);
		    c.V1 = _ps.ReadU32(c.A2 + 0x4);
		    c.A0 = _ps.ReadU32(c.A2 + 0x8);
		    c.A1 = _ps.ReadU32(c.A2 + 0xC);
		    _ps.WriteU32(c.A3, c.V0);
		    _ps.WriteU32(c.A3 + 0x4, c.V1);
		    _ps.WriteU32(c.A3 + 0x8, c.A0);
		    _ps.WriteU32(c.A3 + 0xC, c.A1);
		    c.A2 += 0x10;
		    if (c.A2 == c.T0)
		    {
		        break;
		    }
		    c.A3 += 0x10;
		}
		c.A3 += 0x10;
		c.V0 = _ps.ReadU32(c.A2);
		_ps.WriteU32(c.A3, c.V0);
		// This table holds four halfword cell indices per sub-quad, read in sequence. SP+0x30
		// counts the four sub-quads. SP+0x38 holds the end of the block copy used at the last
		// level.
		c.S4 = 0x80180000;
		c.S4 += 0x1020;
		_ps.WriteU32(c.SP + 0x30, 0);
		c.T6 = c.T2 + 0x30;
		_ps.WriteU32(c.SP + 0x38, c.T6);
		while (true)
		{
		Interrupts.Poll(c, m);
		// An index i addresses the vertex cell at S5+i*8 and the UV cell at S6+i*2.
		c.S0 = (uint)(short)_ps.ReadU16(c.S4);
		c.S4 += 0x2;
		c.S1 = (uint)(short)_ps.ReadU16(c.S4);
		c.S4 += 0x2;
		c.S2 = (uint)(short)_ps.ReadU16(c.S4);
		c.S4 += 0x2;
		c.S3 = (uint)(short)_ps.ReadU16(c.S4);
		c.S4 += 0x2;
		// These are the stack arguments for RotTransPers4: four pointers into the scratch
		// primitive at 0x8, 0x14, 0x20 and 0x2C, plus two word slots in this frame at SP+0x28 and
		// SP+0x2C.
		c.V0 = c.T2 + 0x8;
		_ps.WriteU32(c.SP + 0x10, c.V0);
		c.V0 = c.T2 + 0x14;
		_ps.WriteU32(c.SP + 0x14, c.V0);
		c.V0 = c.T2 + 0x20;
		_ps.WriteU32(c.SP + 0x18, c.V0);
		c.V0 = c.T2 + 0x2C;
		_ps.WriteU32(c.SP + 0x1C, c.V0);
		c.V0 = c.SP + 0x28;
		_ps.WriteU32(c.SP + 0x20, c.V0);
		c.V0 = c.SP + 0x2C;
		_ps.WriteU32(c.SP + 0x24, c.V0);
		// T0–T4 do not survive the call, so they are parked in the frame and reloaded afterwards.
		// FP and S7 keep the third and fourth vertex pointers for the recursive call.
		_ps.WriteU32(c.SP + 0x48, c.T2);
		_ps.WriteU32(c.SP + 0x4C, c.T3);
		_ps.WriteU32(c.SP + 0x50, c.T4);
		c.V0 = c.S0 << 0x3;
		c.T1 = c.S5 + c.V0;
		c.A0 = c.T1;
		c.V0 = c.S1 << 0x3;
		c.T0 = c.S5 + c.V0;
		c.A1 = c.T0;
		c.V0 = c.S2 << 0x3;
		c.FP = c.S5 + c.V0;
		c.A2 = c.FP;
		c.V0 = c.S3 << 0x3;
		c.S7 = c.S5 + c.V0;
		c.A3 = c.S7;
		_ps.WriteU32(c.SP + 0x40, c.T0);
		_ps.WriteU32(c.SP + 0x44, c.T1);
		c.RA = 0x80197028;
		SoTN_main.RotTransPers4(c, m);
		// After projection, the four chosen UV pairs are written into the scratch primitive at the
		// same offsets the corner UVs were read from.
		c.S0 = c.S0 << 0x1;
		c.S0 = c.S0 + c.S6;
		c.S1 = c.S1 << 0x1;
		c.S1 = c.S1 + c.S6;
		c.S2 = c.S2 << 0x1;
		c.S2 = c.S2 + c.S6;
		c.S3 = c.S3 << 0x1;
		c.T2 = _ps.ReadU32(c.SP + 0x48);
		c.S3 = c.S3 + c.S6;
		c.V1 = (uint)(sbyte)_ps.ReadU8(c.S0);
		c.A0 = (uint)(sbyte)_ps.ReadU8(c.S0 + 0x1);
		_ps.WriteU8(c.T2 + 0xC, (byte)((c.V1 >> 0) & 0xFF));
		_ps.WriteU8(c.T2 + 0xD, (byte)((c.A0 >> 0) & 0xFF));
		c.V1 = (uint)(sbyte)_ps.ReadU8(c.S1);
		c.A0 = (uint)(sbyte)_ps.ReadU8(c.S1 + 0x1);
		_ps.WriteU8(c.T2 + 0x18, (byte)((c.V1 >> 0) & 0xFF));
		_ps.WriteU8(c.T2 + 0x19, (byte)((c.A0 >> 0) & 0xFF));
		c.V1 = (uint)(sbyte)_ps.ReadU8(c.S2);
		c.A0 = (uint)(sbyte)_ps.ReadU8(c.S2 + 0x1);
		_ps.WriteU8(c.T2 + 0x24, (byte)((c.V1 >> 0) & 0xFF));
		_ps.WriteU8(c.T2 + 0x25, (byte)((c.A0 >> 0) & 0xFF));
		c.V1 = (uint)(sbyte)_ps.ReadU8(c.S3);
		c.A0 = (uint)(sbyte)_ps.ReadU8(c.S3 + 0x1);
		_ps.WriteU8(c.T2 + 0x30, (byte)((c.V1 >> 0) & 0xFF));
		_ps.WriteU8(c.T2 + 0x31, (byte)((c.A0 >> 0) & 0xFF));
		// V1 keeps RotTransPers4's result, which only the last level tests.
		c.V1 = c.V0;
		c.V0 = 0x1;
		c.T0 = _ps.ReadU32(c.SP + 0x40);
		c.T1 = _ps.ReadU32(c.SP + 0x44);
		c.T3 = _ps.ReadU32(c.SP + 0x4C);
		c.T6 = _ps.ReadU32(c.SP + 0x94);
		c.T4 = _ps.ReadU32(c.SP + 0x50);
		// Depth 1 is the last level, and any other value subdivides again. The child gets the same
		// four vertex pointers, the just-filled scratch primitive as its template, depth-1, the
		// current slot and the scratch area past this level's 0x90 bytes, at SP+0x10..0x1C, which
		// become its SP+0x90..0x9C.
		if (c.T6 != c.V0)
		{
		    c.A0 = c.T1;
		    c.A1 = c.T0;
		    c.A2 = c.FP;
		    c.T6 = _ps.ReadU32(c.SP + 0x94);
		    c.A3 = c.S7;
		    _ps.WriteU32(c.SP + 0x10, c.T2);
		    _ps.WriteU32(c.SP + 0x18, c.T3);
		    _ps.WriteU32(c.SP + 0x1C, c.T4);
		    _ps.WriteU32(c.SP + 0x48, c.T2);
		    _ps.WriteU32(c.SP + 0x50, c.T4);
		    c.V0 = c.T6 - 0x1;
		    _ps.WriteU32(c.SP + 0x14, c.V0);
		    c.RA = 0x80197148;
		    // The child's result, the next free slot, becomes this level's output slot; the
		    // projection result is not tested on this path.
		    SoTN_mad.UnkRecursivePrimFunc1_mad(c, m);
		    c.T3 = c.V0;
		    c.T4 = _ps.ReadU32(c.SP + 0x50);
		    c.T2 = _ps.ReadU32(c.SP + 0x48);
		}
		else
		{
		    c.A0 = c.T1;
		    // A result of zero or less emits nothing, and the same slot is kept for the next
		    // sub-quad.
		    if ((int)c.V1 <= 0)
		    {
		        c.A3 = c.T3;
		    }
		    else
		    {
		        // The slot's first word is saved before the 0x34-byte copy from scratch overwrites
		        // it, then written back. That word is also taken as the next slot, so the slots
		        // form a chain through their first words.
		        c.T0 = _ps.ReadU32(c.T3);
		        c.A3 = c.T3;
		        c.A2 = c.T2;
		        while (true)
		        {
		            Interrupts.Poll(c, m);
		            c.V0 = _ps.ReadU32(c.A2);
		            c.V1 = _ps.ReadU32(c.A2 + 0x4);
		            c.A0 = _ps.ReadU32(c.A2 + 0x8);
		            c.A1 = _ps.ReadU32(c.A2 + 0xC);
		            _ps.WriteU32(c.A3, c.V0);
		            _ps.WriteU32(c.A3 + 0x4, c.V1);
		            _ps.WriteU32(c.A3 + 0x8, c.A0);
		            _ps.WriteU32(c.A3 + 0xC, c.A1);
		            c.A2 += 0x10;
		            c.T6 = _ps.ReadU32(c.SP + 0x38);
		            if (c.A2 == c.T6)
		            {
		                break;
		            }
		            c.A3 += 0x10;
		        }
		        c.A3 += 0x10;
		        c.V0 = _ps.ReadU32(c.A2);
		        _ps.WriteU32(c.A3, c.V0);
		        _ps.WriteU32(c.T3, c.T0);
		        c.T3 = c.T0;
		        // A zero link means no slot is left, so the function returns 0 at once and skips
		        // the remaining sub-quads.
		        if (c.T3 == 0)
		        {
		            c.V0 = 0;
		            break;
		        }
		    }
		}
		// Each call handles four sub-quads, so depth d yields up to 4^d primitives, for example 16
		// for depth 2. After the fourth sub-quad, the current slot is returned.
		c.T6 = _ps.ReadU32(c.SP + 0x30);
		c.T6 += 0x1;
		c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
		if (c.V0 != 0)
		{
		    _ps.WriteU32(c.SP + 0x30, c.T6);
		    continue;
		}
		_ps.WriteU32(c.SP + 0x30, c.T6);
		c.V0 = c.T3;
		break;
		}
		}
		// This epilogue is shared by the early-zero path and the normal path.
		c.RA = _ps.ReadU32(c.SP + 0x7C);
		c.FP = _ps.ReadU32(c.SP + 0x78);
		c.S7 = _ps.ReadU32(c.SP + 0x74);
		c.S6 = _ps.ReadU32(c.SP + 0x70);
		c.S5 = _ps.ReadU32(c.SP + 0x6C);
		c.S4 = _ps.ReadU32(c.SP + 0x68);
		c.S3 = _ps.ReadU32(c.SP + 0x64);
		c.S2 = _ps.ReadU32(c.SP + 0x60);
		c.S1 = _ps.ReadU32(c.SP + 0x5C);
		c.S0 = _ps.ReadU32(c.SP + 0x58);
		c.SP += 0x80;
    }
}
