/*
 * Splits one 0x34-byte four-corner record into four smaller records by resampling it on a 3x3
 * grid, averaging corner colours, signed 16-bit positions and byte texture coordinates into edge
 * and centre points. Each sub-record is built in a scratch area, using four grid indices read from
 * a fixed table. When the depth argument is 1, it is copied into the next destination block of a
 * chain. Otherwise it is handed to a dispatched call with the depth reduced by one. The result is
 * the next unused destination pointer, or 0 once the chain runs out.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Marshal = System.Runtime.InteropServices.Marshal;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Memory.PSMemory;
namespace Recompiled;

public static partial class SoTN_rlib
{
/// <summary>
/// Arguments: A0 is the source record, A1 the depth, A2 the first destination block and A3 a
/// scratch area. At each depth level the scratch area needs 0xA8 bytes: a 0x34-byte working record
/// followed by three grids of 0x24, 0x24 and 0x14 bytes.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
	// A 0x40-byte frame holds RA, FP and S0–S7 at 0x18–0x3C, and keeps 0x10 free for saving the
	// depth across the nested call. Every exit path restores these slots.
	c.SP -= 0x40;
	mem.WriteU32(c.SP + 0x2C, c.S5);
	c.S5 = c.A0;
	c.T4 = c.A1;
	c.T3 = c.A2;
	mem.WriteU32(c.SP + 0x34, c.S7);
	c.S7 = c.A3;
	mem.WriteU32(c.SP + 0x3C, c.RA);
	mem.WriteU32(c.SP + 0x38, c.FP);
	mem.WriteU32(c.SP + 0x30, c.S6);
	mem.WriteU32(c.SP + 0x28, c.S4);
	mem.WriteU32(c.SP + 0x24, c.S3);
	mem.WriteU32(c.SP + 0x20, c.S2);
	mem.WriteU32(c.SP + 0x1C, c.S1);
	// With no destination block, nothing is written and 0 is returned at once, after the saved
	// registers are restored.
	if (c.T3 == 0)
	{
		c.V0 = 0;
		c.RA = mem.ReadU32(c.SP + 0x3C);
		c.FP = mem.ReadU32(c.SP + 0x38);
		mem.WriteU32(c.SP + 0x18, c.S0);
		c.S7 = mem.ReadU32(c.SP + 0x34);
		c.S6 = mem.ReadU32(c.SP + 0x30);
		c.S5 = mem.ReadU32(c.SP + 0x2C);
		c.S4 = mem.ReadU32(c.SP + 0x28);
		c.S3 = mem.ReadU32(c.SP + 0x24);
		c.S2 = mem.ReadU32(c.SP + 0x20);
		c.S1 = mem.ReadU32(c.SP + 0x1C);
		c.S0 = mem.ReadU32(c.SP + 0x18);
		c.SP = (uint)(int)(c.SP + 0x40);
		return;
	}
	mem.WriteU32(c.SP + 0x18, c.S0);
	// S4 keeps the scratch base for the working record. S7 steps past each grid so that S2, S3 and
	// S1 end up 0x34, 0x58 and 0x7C bytes in, and S7 finishes at 0x90, the scratch area passed to
	// the next level.
	c.S4 = c.S7;
	c.S7 = (uint)(int)(c.S7 + 0x34);
	c.S2 = c.S7;
	// Each left/right pair is an unaligned 32-bit copy. Here the four corner colour words (source
	// +4, +0x10, +0x1C, +0x28) become grid slots 0, 2, 6 and 8 of a 3x3 grid with 4-byte cells.
	c.V0 = mem.ReadWordLeft(c.V0, (uint)(int)(c.S5 + 0x7));
	c.V0 = mem.ReadWordRight(c.V0, (uint)(int)(c.S5 + 0x4));
	mem.WriteWordLeft((uint)(int)(c.S2 + 0x3), c.V0);
	mem.WriteWordRight(c.S2, c.V0);
	c.V0 = mem.ReadWordLeft(c.V0, (uint)(int)(c.S5 + 0x13));
	c.V0 = mem.ReadWordRight(c.V0, (uint)(int)(c.S5 + 0x10));
	mem.WriteWordLeft((uint)(int)(c.S2 + 0xB), c.V0);
	mem.WriteWordRight((uint)(int)(c.S2 + 0x8), c.V0);
	c.V0 = mem.ReadWordLeft(c.V0, (uint)(int)(c.S5 + 0x1F));
	c.V0 = mem.ReadWordRight(c.V0, (uint)(int)(c.S5 + 0x1C));
	mem.WriteWordLeft((uint)(int)(c.S2 + 0x1B), c.V0);
	mem.WriteWordRight((uint)(int)(c.S2 + 0x18), c.V0);
	c.V0 = mem.ReadWordLeft(c.V0, (uint)(int)(c.S5 + 0x2B));
	c.V0 = mem.ReadWordRight(c.V0, (uint)(int)(c.S5 + 0x28));
	mem.WriteWordLeft((uint)(int)(c.S2 + 0x23), c.V0);
	mem.WriteWordRight((uint)(int)(c.S2 + 0x20), c.V0);
	c.S7 = (uint)(int)(c.S7 + 0x24);
	c.S3 = c.S7;
	c.S7 = (uint)(int)(c.S7 + 0x24);
	c.S1 = c.S7;
	c.S7 = (uint)(int)(c.S7 + 0x14);
	c.A3 = c.S4;
	c.A2 = c.S5;
	c.T0 = (uint)(int)(c.S5 + 0x30);
	// Bytes 0–2 of each cell are averaged with rounding up: (a+b+1)>>1, so 10 and 13 give 24>>1 =
	// 12. The top edge midpoint (slot 1) comes from slots 0 and 2, and the bottom midpoint (slot
	// 7) from slots 6 and 8.
	c.V0 = mem.ReadU8(c.S2);
	c.V1 = mem.ReadU8(c.S2 + 0x8);
	c.A0 = mem.ReadU8(c.S2 + 0x9);
	c.V0 = (uint)((int)c.V0 + (int)c.V1);
	c.V0 = (uint)((int)c.V0 + 1);
	c.V1 = mem.ReadU8(c.S2 + 0x1);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S2 + 0x4, (byte)c.V0);
	c.V0 = mem.ReadU8(c.S2 + 0x2);
	c.V1 = (uint)((int)c.V1 + (int)c.A0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.A0 = mem.ReadU8(c.S2 + 0xA);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU8(c.S2 + 0x5, (byte)c.V1);
	c.V1 = mem.ReadU8(c.S2 + 0x18);
	c.V0 = (uint)((int)c.V0 + (int)c.A0);
	c.V0 = (uint)((int)c.V0 + 1);
	c.A0 = mem.ReadU8(c.S2 + 0x20);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S2 + 0x6, (byte)c.V0);
	c.V0 = mem.ReadU8(c.S2 + 0x19);
	c.V1 = (uint)((int)c.V1 + (int)c.A0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.A0 = mem.ReadU8(c.S2 + 0x21);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU8(c.S2 + 0x1C, (byte)c.V1);
	c.V1 = mem.ReadU8(c.S2 + 0x1A);
	c.V0 = (uint)((int)c.V0 + (int)c.A0);
	c.V0 = (uint)((int)c.V0 + 1);
	c.A0 = mem.ReadU8(c.S2 + 0x22);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S2 + 0x1D, (byte)c.V0);
	// The left (slot 3) and right (slot 5) midpoints are averaged vertically, from slots 0/6 and
	// 2/8.
	c.V0 = mem.ReadU8(c.S2);
	c.V1 = (uint)((int)c.V1 + (int)c.A0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.A0 = mem.ReadU8(c.S2 + 0x18);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU8(c.S2 + 0x1E, (byte)c.V1);
	c.V1 = mem.ReadU8(c.S2 + 0x1);
	c.V0 = (uint)((int)c.V0 + (int)c.A0);
	c.V0 = (uint)((int)c.V0 + 1);
	c.A0 = mem.ReadU8(c.S2 + 0x19);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S2 + 0xC, (byte)c.V0);
	c.V0 = mem.ReadU8(c.S2 + 0x2);
	c.V1 = (uint)((int)c.V1 + (int)c.A0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.A0 = mem.ReadU8(c.S2 + 0x1A);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU8(c.S2 + 0xD, (byte)c.V1);
	c.V0 = (uint)((int)c.V0 + (int)c.A0);
	c.V0 = (uint)((int)c.V0 + 1);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S2 + 0xE, (byte)c.V0);
	c.V0 = mem.ReadU8(c.S2 + 0x8);
	c.V1 = mem.ReadU8(c.S2 + 0x20);
	c.A0 = mem.ReadU8(c.S2 + 0x21);
	c.V0 = (uint)((int)c.V0 + (int)c.V1);
	c.V0 = (uint)((int)c.V0 + 1);
	c.V1 = mem.ReadU8(c.S2 + 0x9);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S2 + 0x14, (byte)c.V0);
	c.V0 = mem.ReadU8(c.S2 + 0xA);
	c.V1 = (uint)((int)c.V1 + (int)c.A0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.A0 = mem.ReadU8(c.S2 + 0x22);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU8(c.S2 + 0x15, (byte)c.V1);
	// The centre (slot 4) averages slots 3 and 5, so it must come after them. Slot 5 at 0x14–0x16
	// is written only a few lines earlier and then read back.
	c.V1 = mem.ReadU8(c.S2 + 0xC);
	c.V0 = (uint)((int)c.V0 + (int)c.A0);
	c.V0 = (uint)((int)c.V0 + 1);
	c.A0 = mem.ReadU8(c.S2 + 0x14);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S2 + 0x16, (byte)c.V0);
	c.V0 = mem.ReadU8(c.S2 + 0x15);
	c.V1 = (uint)((int)c.V1 + (int)c.A0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.A0 = mem.ReadU8(c.S2 + 0xD);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU8(c.S2 + 0x10, (byte)c.V1);
	c.V1 = mem.ReadU8(c.S2 + 0x16);
	c.A0 = (uint)((int)c.A0 + (int)c.V0);
	c.A0 = (uint)((int)c.A0 + 1);
	c.V0 = mem.ReadU8(c.S2 + 0xE);
	c.A0 = (uint)((int)(int)c.A0 >> 1);
	mem.WriteU8(c.S2 + 0x11, (byte)c.A0);
	c.V0 = (uint)((int)c.V0 + (int)c.V1);
	c.V0 = (uint)((int)c.V0 + 1);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S2 + 0x12, (byte)c.V0);
	// The two texture coordinate bytes of each corner (source +0xC, +0x18, +0x24, +0x30) fill
	// slots 0, 2, 6 and 8 of a 3x3 grid with 2-byte cells. Sign extension does not matter here
	// because only the low byte is stored.
	c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 0xC);
	c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 0xD);
	mem.WriteU8(c.S1, (byte)c.V0);
	mem.WriteU8(c.S1 + 0x1, (byte)c.V1);
	c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 0x18);
	c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 0x19);
	mem.WriteU8(c.S1 + 0x4, (byte)c.V0);
	mem.WriteU8(c.S1 + 0x5, (byte)c.V1);
	c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 0x24);
	c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 0x25);
	mem.WriteU8(c.S1 + 0xC, (byte)c.V0);
	mem.WriteU8(c.S1 + 0xD, (byte)c.V1);
	c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 0x30);
	c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 0x31);
	mem.WriteU8(c.S1 + 0x10, (byte)c.V0);
	mem.WriteU8(c.S1 + 0x11, (byte)c.V1);
	// The same rounded byte averages as the colour grid: top and bottom midpoints first, then left
	// and right, and finally the centre from slots 3 and 5.
	c.V0 = mem.ReadU8(c.S1);
	c.V1 = mem.ReadU8(c.S1 + 0x4);
	c.A0 = mem.ReadU8(c.S1 + 0x5);
	c.V0 = (uint)((int)c.V0 + (int)c.V1);
	c.V0 = (uint)((int)c.V0 + 1);
	c.V1 = mem.ReadU8(c.S1 + 0x1);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S1 + 0x2, (byte)c.V0);
	c.V0 = mem.ReadU8(c.S1 + 0xC);
	c.V1 = (uint)((int)c.V1 + (int)c.A0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.A0 = mem.ReadU8(c.S1 + 0x10);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU8(c.S1 + 0x3, (byte)c.V1);
	c.V0 = (uint)((int)c.V0 + (int)c.A0);
	c.V0 = (uint)((int)c.V0 + 1);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S1 + 0xE, (byte)c.V0);
	c.V0 = mem.ReadU8(c.S1 + 0xD);
	c.V1 = mem.ReadU8(c.S1 + 0x11);
	c.A0 = mem.ReadU8(c.S1 + 0xC);
	c.V0 = (uint)((int)c.V0 + (int)c.V1);
	c.V0 = (uint)((int)c.V0 + 1);
	c.V1 = mem.ReadU8(c.S1);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S1 + 0xF, (byte)c.V0);
	c.V0 = mem.ReadU8(c.S1 + 0x1);
	c.V1 = (uint)((int)c.V1 + (int)c.A0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.A0 = mem.ReadU8(c.S1 + 0xD);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU8(c.S1 + 0x6, (byte)c.V1);
	c.V1 = mem.ReadU8(c.S1 + 0x4);
	c.V0 = (uint)((int)c.V0 + (int)c.A0);
	c.V0 = (uint)((int)c.V0 + 1);
	c.A0 = mem.ReadU8(c.S1 + 0x10);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S1 + 0x7, (byte)c.V0);
	c.V0 = mem.ReadU8(c.S1 + 0x5);
	c.V1 = (uint)((int)c.V1 + (int)c.A0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.A0 = mem.ReadU8(c.S1 + 0x11);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU8(c.S1 + 0xA, (byte)c.V1);
	c.V1 = mem.ReadU8(c.S1 + 0x6);
	c.V0 = (uint)((int)c.V0 + (int)c.A0);
	c.V0 = (uint)((int)c.V0 + 1);
	c.A0 = mem.ReadU8(c.S1 + 0xA);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S1 + 0xB, (byte)c.V0);
	c.V0 = mem.ReadU8(c.S1 + 0x7);
	c.V1 = (uint)((int)c.V1 + (int)c.A0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.A0 = mem.ReadU8(c.S1 + 0xB);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU8(c.S1 + 0x8, (byte)c.V1);
	c.V0 = (uint)((int)c.V0 + (int)c.A0);
	c.V0 = (uint)((int)c.V0 + 1);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU8(c.S1 + 0x9, (byte)c.V0);
	// The four corner position words (source +8, +0x14, +0x20, +0x2C) fill a third 4-byte 3x3
	// grid.
	c.V0 = mem.ReadWordLeft(c.V0, (uint)(int)(c.S5 + 0xB));
	c.V0 = mem.ReadWordRight(c.V0, (uint)(int)(c.S5 + 0x8));
	mem.WriteWordLeft((uint)(int)(c.S3 + 0x3), c.V0);
	mem.WriteWordRight(c.S3, c.V0);
	c.V0 = mem.ReadWordLeft(c.V0, (uint)(int)(c.S5 + 0x17));
	c.V0 = mem.ReadWordRight(c.V0, (uint)(int)(c.S5 + 0x14));
	mem.WriteWordLeft((uint)(int)(c.S3 + 0xB), c.V0);
	mem.WriteWordRight((uint)(int)(c.S3 + 0x8), c.V0);
	c.V0 = mem.ReadWordLeft(c.V0, (uint)(int)(c.S5 + 0x23));
	c.V0 = mem.ReadWordRight(c.V0, (uint)(int)(c.S5 + 0x20));
	mem.WriteWordLeft((uint)(int)(c.S3 + 0x1B), c.V0);
	mem.WriteWordRight((uint)(int)(c.S3 + 0x18), c.V0);
	c.V0 = mem.ReadWordLeft(c.V0, (uint)(int)(c.S5 + 0x2F));
	c.V0 = mem.ReadWordRight(c.V0, (uint)(int)(c.S5 + 0x2C));
	mem.WriteWordLeft((uint)(int)(c.S3 + 0x23), c.V0);
	mem.WriteWordRight((uint)(int)(c.S3 + 0x20), c.V0);
	// Positions are two signed 16-bit halves, read with sign extension and arithmetically shifted.
	// So -5 and 2 give (-3+1)>>1 = -1, and the rounding still goes toward the larger value.
	c.V1 = (uint)(short)mem.ReadU16(c.S3);
	c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x8);
	c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0xA);
	c.V1 = (uint)((int)c.V1 + (int)c.V0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x2);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU16(c.S3 + 4, (ushort)c.V1);
	c.V0 = (uint)((int)c.V0 + (int)c.A0);
	c.V0 = (uint)((int)c.V0 + 1);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU16(c.S3 + 0x6, (ushort)c.V0);
	c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x18);
	c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0x20);
	c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x22);
	c.V0 = (uint)((int)c.V0 + (int)c.V1);
	c.V0 = (uint)((int)c.V0 + 1);
	c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0x1A);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU16(c.S3 + 0x1C, (ushort)c.V0);
	c.V0 = (uint)(short)mem.ReadU16(c.S3);
	c.V1 = (uint)((int)c.V1 + (int)c.A0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x18);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU16(c.S3 + 0x1E, (ushort)c.V1);
	c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0x2);
	c.V0 = (uint)((int)c.V0 + (int)c.A0);
	c.V0 = (uint)((int)c.V0 + 1);
	c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x1A);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU16(c.S3 + 0xC, (ushort)c.V0);
	c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x8);
	c.V1 = (uint)((int)c.V1 + (int)c.A0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x20);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU16(c.S3 + 0xE, (ushort)c.V1);
	c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0xA);
	c.V0 = (uint)((int)c.V0 + (int)c.A0);
	c.V0 = (uint)((int)c.V0 + 1);
	c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x22);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	// Slot 5 is stored and then read straight back, because the centre slot depends on it.
	mem.WriteU16(c.S3 + 0x14, (ushort)c.V0);
	c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x14);
	c.V1 = (uint)((int)c.V1 + (int)c.A0);
	c.V1 = (uint)((int)c.V1 + 1);
	c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0xC);
	c.V1 = (uint)((int)(int)c.V1 >> 1);
	mem.WriteU16(c.S3 + 0x16, (ushort)c.V1);
	c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0x16);
	c.A0 = (uint)((int)c.A0 + (int)c.V0);
	c.A0 = (uint)((int)c.A0 + 1);
	c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0xE);
	c.A0 = (uint)((int)(int)c.A0 >> 1);
	mem.WriteU16(c.S3 + 0x10, (ushort)c.A0);
	c.V0 = (uint)((int)c.V0 + (int)c.V1);
	c.V0 = (uint)((int)c.V0 + 1);
	c.V0 = (uint)((int)(int)c.V0 >> 1);
	mem.WriteU16(c.S3 + 0x12, (ushort)c.V0);
// Copies 0x30 bytes of the source into the working record, 16 per pass, stopping when A2 reaches
// source+0x30. The final word copied after the loop brings the total to 0x34 bytes. This provides
// the header fields that the per-vertex writes below leave untouched.
loop_163:
	Interrupts.Poll(c, m);
	c.V0 = mem.ReadU32(c.A2);
	c.V1 = mem.ReadU32(c.A2 + 0x4);
	c.A0 = mem.ReadU32(c.A2 + 0x8);
	c.A1 = mem.ReadU32(c.A2 + 0xC);
	mem.WriteU32(c.A3, c.V0);
	mem.WriteU32(c.A3 + 0x4, c.V1);
	mem.WriteU32(c.A3 + 0x8, c.A0);
	mem.WriteU32(c.A3 + 0xC, c.A1);
	c.A2 = (uint)(int)(c.A2 + 0x10);
	if (c.A2 != c.T0)
	{
		c.A3 = (uint)(int)(c.A3 + 0x10);
		goto loop_163;
	}
	c.A3 = (uint)(int)(c.A3 + 0x10);
	c.V0 = mem.ReadU32(c.A2);
	mem.WriteU32(c.A3, c.V0);
	// S0 walks a fixed table of four 16-bit grid indices per sub-record (8 bytes each), and S6
	// counts the sub-records from 0 to 3. FP marks where the copy loop below stops in the working
	// record.
	c.S0 = 0x80180000;
	c.S0 = (uint)(int)(c.S0 + 0x1620);
	c.S6 = 0;
	c.FP = (uint)(int)(c.S4 + 0x30);
loop_405:
	Interrupts.Poll(c, m);
	c.A0 = (uint)(short)mem.ReadU16(c.S0);
	c.S0 = (uint)(int)(c.S0 + 0x2);
	c.A1 = (uint)(short)mem.ReadU16(c.S0);
	c.S0 = (uint)(int)(c.S0 + 0x2);
	c.A2 = (uint)(short)mem.ReadU16(c.S0);
	c.S0 = (uint)(int)(c.S0 + 0x2);
	c.V1 = (uint)(short)mem.ReadU16(c.S0);
	// Each grid index is doubled to address the 2-byte texture grid. The coordinates go to the
	// working record's vertex fields at +0xC, +0x18, +0x24 and +0x30, with a stride of 0xC.
	c.V0 = (uint)((int)c.A0 << 1);
	c.V0 = (uint)((int)c.V0 + (int)c.S1);
	c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
	c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 0x1);
	mem.WriteU8(c.S4 + 0xC, (byte)c.A3);
	mem.WriteU8(c.S4 + 0xD, (byte)c.T0);
	c.V0 = (uint)((int)c.A1 << 1);
	c.V0 = (uint)((int)c.V0 + (int)c.S1);
	c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
	c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 0x1);
	mem.WriteU8(c.S4 + 0x18, (byte)c.A3);
	mem.WriteU8(c.S4 + 0x19, (byte)c.T0);
	c.V0 = (uint)((int)c.A2 << 1);
	c.V0 = (uint)((int)c.V0 + (int)c.S1);
	c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
	c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 0x1);
	mem.WriteU8(c.S4 + 0x24, (byte)c.A3);
	mem.WriteU8(c.S4 + 0x25, (byte)c.T0);
	c.V0 = (uint)((int)c.V1 << 1);
	c.V0 = (uint)((int)c.V0 + (int)c.S1);
	c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
	c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 0x1);
	mem.WriteU8(c.S4 + 0x30, (byte)c.A3);
	mem.WriteU8(c.S4 + 0x31, (byte)c.T0);
	// The indices are now multiplied by four and stay scaled. This serves both the position grid
	// here (vertex +8, +0x14, +0x20, +0x2C) and the colour grid below.
	c.A0 = (uint)((int)c.A0 << 2);
	c.V0 = (uint)((int)c.A0 + (int)c.S3);
	c.A3 = mem.ReadWordLeft(c.A3, (uint)(int)(c.V0 + 0x3));
	c.A3 = mem.ReadWordRight(c.A3, c.V0);
	mem.WriteWordLeft((uint)(int)(c.S4 + 0xB), c.A3);
	mem.WriteWordRight((uint)(int)(c.S4 + 0x8), c.A3);
	c.A1 = (uint)((int)c.A1 << 2);
	c.V0 = (uint)((int)c.A1 + (int)c.S3);
	c.A3 = mem.ReadWordLeft(c.A3, (uint)(int)(c.V0 + 0x3));
	c.A3 = mem.ReadWordRight(c.A3, c.V0);
	mem.WriteWordLeft((uint)(int)(c.S4 + 0x17), c.A3);
	mem.WriteWordRight((uint)(int)(c.S4 + 0x14), c.A3);
	c.A2 = (uint)((int)c.A2 << 2);
	c.V0 = (uint)((int)c.A2 + (int)c.S3);
	c.A3 = mem.ReadWordLeft(c.A3, (uint)(int)(c.V0 + 0x3));
	c.A3 = mem.ReadWordRight(c.A3, c.V0);
	mem.WriteWordLeft((uint)(int)(c.S4 + 0x23), c.A3);
	mem.WriteWordRight((uint)(int)(c.S4 + 0x20), c.A3);
	c.V1 = (uint)((int)c.V1 << 2);
	c.V0 = (uint)((int)c.V1 + (int)c.S3);
	c.A3 = mem.ReadWordLeft(c.A3, (uint)(int)(c.V0 + 0x3));
	c.A3 = mem.ReadWordRight(c.A3, c.V0);
	mem.WriteWordLeft((uint)(int)(c.S4 + 0x2F), c.A3);
	mem.WriteWordRight((uint)(int)(c.S4 + 0x2C), c.A3);
	// Colour words go to +4, +0x10, +0x1C and +0x28. The first one also overwrites byte 7 of the
	// record.
	c.A0 = (uint)((int)c.A0 + (int)c.S2);
	c.V0 = mem.ReadWordLeft(c.V0, (uint)(int)(c.A0 + 0x3));
	c.V0 = mem.ReadWordRight(c.V0, c.A0);
	mem.WriteWordLeft((uint)(int)(c.S4 + 0x7), c.V0);
	mem.WriteWordRight((uint)(int)(c.S4 + 0x4), c.V0);
	c.A1 = (uint)((int)c.A1 + (int)c.S2);
	c.V0 = mem.ReadWordLeft(c.V0, (uint)(int)(c.A1 + 0x3));
	c.V0 = mem.ReadWordRight(c.V0, c.A1);
	mem.WriteWordLeft((uint)(int)(c.S4 + 0x13), c.V0);
	mem.WriteWordRight((uint)(int)(c.S4 + 0x10), c.V0);
	c.A2 = (uint)((int)c.A2 + (int)c.S2);
	c.V0 = mem.ReadWordLeft(c.V0, (uint)(int)(c.A2 + 0x3));
	c.V0 = mem.ReadWordRight(c.V0, c.A2);
	mem.WriteWordLeft((uint)(int)(c.S4 + 0x1F), c.V0);
	mem.WriteWordRight((uint)(int)(c.S4 + 0x1C), c.V0);
	c.V1 = (uint)((int)c.V1 + (int)c.S2);
	c.V0 = mem.ReadWordLeft(c.V0, (uint)(int)(c.V1 + 0x3));
	c.V0 = mem.ReadWordRight(c.V0, c.V1);
	mem.WriteWordLeft((uint)(int)(c.S4 + 0x2B), c.V0);
	mem.WriteWordRight((uint)(int)(c.S4 + 0x28), c.V0);
	// Byte 7 is put back from the source, so the record's byte at +7 survives the colour write
	// above it.
	c.V0 = mem.ReadU8(c.S5 + 0x7);
	mem.WriteU8(c.S4 + 0x7, (byte)c.V0);
	c.V0 = 0x1;
	// Any depth other than 1 subdivides further. Both paths advance the table pointer by its last
	// 2 bytes, so the next pass starts at the next entry.
	if (c.T4 != c.V0)
	{
		c.S0 = (uint)(int)(c.S0 + 0x2);
		goto loop_1021;
	}
	c.S0 = (uint)(int)(c.S0 + 0x2);
	// The first word of the destination block is the link to the next block. It is read before the
	// copy overwrites it.
	c.T0 = mem.ReadU32(c.T3);
	c.A3 = c.T3;
	c.A2 = c.S4;
loop_1012:
	Interrupts.Poll(c, m);
	c.V0 = mem.ReadU32(c.A2);
	c.V1 = mem.ReadU32(c.A2 + 0x4);
	c.A0 = mem.ReadU32(c.A2 + 0x8);
	c.A1 = mem.ReadU32(c.A2 + 0xC);
	mem.WriteU32(c.A3, c.V0);
	mem.WriteU32(c.A3 + 0x4, c.V1);
	mem.WriteU32(c.A3 + 0x8, c.A0);
	mem.WriteU32(c.A3 + 0xC, c.A1);
	c.A2 = (uint)(int)(c.A2 + 0x10);
	// Copies the 0x34-byte working record into the destination block, 16 bytes per pass and one
	// final word, the same way as the copy from the source.
	if (c.A2 != c.FP)
	{
		c.A3 = (uint)(int)(c.A3 + 0x10);
		goto loop_1012;
	}
	c.A3 = (uint)(int)(c.A3 + 0x10);
	c.V0 = mem.ReadU32(c.A2);
	mem.WriteU32(c.A3, c.V0);
	// The link word is restored into the copied block, and the next block becomes the target. A
	// link of 0 means the chain is used up.
	mem.WriteU32(c.T3, c.T0);
	c.T3 = c.T0;
	if (c.T3 != 0)
	{ goto cont_1024; }
	// The chain ran out, so the remaining sub-records are dropped and 0 is returned.
	c.S6 = (uint)(int)(c.S6 + 0x1);
	c.V0 = 0;
	goto loop_1000;
loop_1021:
	c.A0 = c.S4;
	// The nested call gets the working record as its source, depth minus one, the current
	// destination and the scratch area just past this level's grids. Its result replaces the
	// destination pointer.
	c.A1 = (uint)((int)c.T4 - 0x1);
	c.A2 = c.T3;
	c.A3 = c.S7;
	// T4 is not among the registers saved in the frame, so it is kept in the free stack slot
	// across the call and reloaded afterwards.
	mem.WriteU32(c.SP + 0x10, c.T4);
	c.RA = 0x801ABDF8;
	Dispatcher.Call(c, m, 2149234500);
	c.T3 = c.V0;
	c.T4 = mem.ReadU32(c.SP + 0x10);
cont_1024:
	c.S6 = (uint)(int)(c.S6 + 0x1);
	// The loop runs four times, once per table entry. Between passes V0 mirrors the current
	// destination pointer.
	c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
	if (c.V0 != 0)
	{
		c.V0 = c.T3;
		goto loop_405;
	}
	c.V0 = c.T3;
// Shared exit: V0 holds the next free destination pointer, or 0 when the chain ran out. The
// caller's registers and stack pointer are restored.
loop_1000:
	c.RA = mem.ReadU32(c.SP + 0x3C);
	c.FP = mem.ReadU32(c.SP + 0x38);
	c.S7 = mem.ReadU32(c.SP + 0x34);
	c.S6 = mem.ReadU32(c.SP + 0x30);
	c.S5 = mem.ReadU32(c.SP + 0x2C);
	c.S4 = mem.ReadU32(c.SP + 0x28);
	c.S3 = mem.ReadU32(c.SP + 0x24);
	c.S2 = mem.ReadU32(c.SP + 0x20);
	c.S1 = mem.ReadU32(c.SP + 0x1C);
	c.S0 = mem.ReadU32(c.SP + 0x18);
	c.SP = (uint)(int)(c.SP + 0x40);
	return;
}
}
