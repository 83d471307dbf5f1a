/*
 * Splits a four-corner record of 0x34 bytes into four quarter records and writes them into a
 * linked chain of output nodes, going as many levels deep as the depth argument asks. Three 3x3
 * grids are built in the caller's scratch area: one of 4-byte cells whose first three bytes are
 * averaged, one of byte pairs, and one of signed 16-bit pairs. Each grid gets edge midpoints and a
 * center derived from the four corners. A fixed table of cell numbers picks four cells per
 * quadrant, and those cells are packed into a working copy of the source record. At depth 1 each
 * quarter is copied over the next output node, keeping that node's first word as its link; at
 * greater depths the method calls itself on the quarter, with the scratch area moved past the
 * current one. The result is the next unused node, or 0 once the output pointer or the chain
 * reaches 0.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo6
{
	/// <summary>
	/// Takes A0 = source record, A1 = depth, A2 = first output node and A3 = scratch area, and
	/// returns in V0 the node after the last one written, or 0. Each level uses 0x90 bytes of
	/// scratch, so depth d uses d times 0x90 bytes starting at A3.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void RBO6_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
	{
		var mem = (PSMemory)m;
		// The frame is 0x40 bytes: RA, FP and S0–S7 are saved at 0x18..0x3C, and the slot at 0x10
		// holds the depth across recursive calls.
		c.SP -= 0x40;
		mem.WriteU32(c.SP + 0X2C, c.S5);
		c.S5 = c.A0;
		c.T4 = c.A1;
		c.T3 = c.A2;
		mem.WriteU32(c.SP + 0X34, c.S7);
		c.S7 = c.A3;
		mem.WriteU32(c.SP + 0X3C, c.RA);
		mem.WriteU32(c.SP + 0X38, c.FP);
		mem.WriteU32(c.SP + 0X30, c.S6);
		mem.WriteU32(c.SP + 0X28, c.S4);
		mem.WriteU32(c.SP + 0X24, c.S3);
		mem.WriteU32(c.SP + 0X20, c.S2);
		mem.WriteU32(c.SP + 0X1C, c.S1);
		// A null output pointer returns 0 at once; S0 is still saved on both paths because the
		// shared exit restores it.
		if (c.T3 == 0)
		{
			mem.WriteU32(c.SP + 0X18, c.S0);
			goto block_1;
		}
		mem.WriteU32(c.SP + 0X18, c.S0);
		// Scratch layout from A3: +0x00 working copy of the record (0x34 bytes), +0x34 the 4-byte
		// grid S2, +0x58 the 16-bit grid S3, +0x7C the byte-pair grid S1, and +0x90 is handed to
		// the next level.
		c.S4 = c.S7;
		c.S7 = c.S7 + 0x34;
		c.S2 = c.S7;
		// Grid cells are numbered 0..8 row by row. Here cells 0, 2, 6 and 8 of the 4-byte grid
		// (row stride 0xC) get the words at record offsets 4, 0x10, 0x1C and 0x28. Each left/right
		// pair moves one 32-bit word that need not be aligned.
		c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 7);
		c.V0 = mem.ReadWordRight(c.V0, c.S5 + 4);
		mem.WriteWordLeft(c.S2 + 3, c.V0);
		mem.WriteWordRight(c.S2, c.V0);
		c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 0X13);
		c.V0 = mem.ReadWordRight(c.V0, c.S5 + 0X10);
		mem.WriteWordLeft(c.S2 + 0XB, c.V0);
		mem.WriteWordRight(c.S2 + 0X8, c.V0);
		c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 0X1F);
		c.V0 = mem.ReadWordRight(c.V0, c.S5 + 0X1C);
		mem.WriteWordLeft(c.S2 + 0X1B, c.V0);
		mem.WriteWordRight(c.S2 + 0X18, c.V0);
		c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 0X2B);
		c.V0 = mem.ReadWordRight(c.V0, c.S5 + 0X28);
		mem.WriteWordLeft(c.S2 + 0X23, c.V0);
		mem.WriteWordRight(c.S2 + 0X20, c.V0);
		c.S7 = c.S7 + 0x24;
		c.S3 = c.S7;
		c.S7 = c.S7 + 0x24;
		c.S1 = c.S7;
		c.S7 = c.S7 + 0x14;
		c.A3 = c.S4;
		c.A2 = c.S5;
		c.T0 = c.S5 + 0X30;
		// Each midpoint byte is (a + b + 1) >> 1, which rounds halves up: 10 and 13 give 24 >> 1 =
		// 12. Only the first three bytes of a cell are averaged, and the fourth byte of a derived
		// cell is not written here. The top edge (cell 1) and the bottom edge (cell 7) come first.
		c.V0 = mem.ReadU8(c.S2);
		c.V1 = mem.ReadU8(c.S2 + 8);
		c.A0 = mem.ReadU8(c.S2 + 9);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1;
		c.V1 = mem.ReadU8(c.S2 + 1);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S2 + 4, (byte)c.V0);
		c.V0 = mem.ReadU8(c.S2 + 2);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1;
		c.A0 = mem.ReadU8(c.S2 + 0XA);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU8(c.S2 + 5, (byte)c.V1);
		c.V1 = mem.ReadU8(c.S2 + 0X18);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1;
		c.A0 = mem.ReadU8(c.S2 + 0X20);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S2 + 6, (byte)c.V0);
		c.V0 = mem.ReadU8(c.S2 + 0X19);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1;
		c.A0 = mem.ReadU8(c.S2 + 0X21);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU8(c.S2 + 0X1C, (byte)c.V1);
		c.V1 = mem.ReadU8(c.S2 + 0X1A);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1;
		c.A0 = mem.ReadU8(c.S2 + 0X22);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S2 + 0X1D, (byte)c.V0);
		// The left edge (cell 3) comes from cells 0 and 6, then the right edge (cell 5) from cells
		// 2 and 8.
		c.V0 = mem.ReadU8(c.S2);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1;
		c.A0 = mem.ReadU8(c.S2 + 0X18);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU8(c.S2 + 0X1E, (byte)c.V1);
		c.V1 = mem.ReadU8(c.S2 + 1);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1;
		c.A0 = mem.ReadU8(c.S2 + 0X19);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S2 + 0XC, (byte)c.V0);
		c.V0 = mem.ReadU8(c.S2 + 2);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1;
		c.A0 = mem.ReadU8(c.S2 + 0X1A);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU8(c.S2 + 0XD, (byte)c.V1);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1;
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S2 + 0XE, (byte)c.V0);
		c.V0 = mem.ReadU8(c.S2 + 8);
		c.V1 = mem.ReadU8(c.S2 + 0X20);
		c.A0 = mem.ReadU8(c.S2 + 0X21);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1;
		c.V1 = mem.ReadU8(c.S2 + 9);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S2 + 0X14, (byte)c.V0);
		c.V0 = mem.ReadU8(c.S2 + 0XA);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1;
		c.A0 = mem.ReadU8(c.S2 + 0X22);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU8(c.S2 + 0X15, (byte)c.V1);
		// The center (cell 4) averages the left and right midpoints just written, so it must
		// follow them.
		c.V1 = mem.ReadU8(c.S2 + 0XC);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1;
		c.A0 = mem.ReadU8(c.S2 + 0X14);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S2 + 0X16, (byte)c.V0);
		c.V0 = mem.ReadU8(c.S2 + 0X15);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1;
		c.A0 = mem.ReadU8(c.S2 + 0XD);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU8(c.S2 + 0X10, (byte)c.V1);
		c.V1 = mem.ReadU8(c.S2 + 0X16);
		c.A0 = c.A0 + c.V0;
		c.A0 = c.A0 + 1;
		c.V0 = mem.ReadU8(c.S2 + 0XE);
		c.A0 = (uint)((int)c.A0 >> 1);
		mem.WriteU8(c.S2 + 0X11, (byte)c.A0);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1;
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S2 + 0X12, (byte)c.V0);
		// The byte-pair grid has two bytes per cell and a row stride of 6; its corners come from
		// record offsets 0xC, 0x18, 0x24 and 0x30.
		c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 0XC);
		c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 0XD);
		mem.WriteU8(c.S1, (byte)c.V0);
		mem.WriteU8(c.S1 + 1, (byte)c.V1);
		c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 0X18);
		c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 0X19);
		mem.WriteU8(c.S1 + 4, (byte)c.V0);
		mem.WriteU8(c.S1 + 5, (byte)c.V1);
		c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 0X24);
		c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 0X25);
		mem.WriteU8(c.S1 + 0XC, (byte)c.V0);
		mem.WriteU8(c.S1 + 0XD, (byte)c.V1);
		c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 0X30);
		c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 0X31);
		mem.WriteU8(c.S1 + 0X10, (byte)c.V0);
		mem.WriteU8(c.S1 + 0X11, (byte)c.V1);
		// Each byte uses the same rounded average. Edge cells are filled in the order 1, 7, 3, 5,
		// then the center from cells 3 and 5.
		c.V0 = mem.ReadU8(c.S1);
		c.V1 = mem.ReadU8(c.S1 + 4);
		c.A0 = mem.ReadU8(c.S1 + 5);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1;
		c.V1 = mem.ReadU8(c.S1 + 1);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S1 + 2, (byte)c.V0);
		c.V0 = mem.ReadU8(c.S1 + 0XC);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1;
		c.A0 = mem.ReadU8(c.S1 + 0X10);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU8(c.S1 + 3, (byte)c.V1);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1;
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S1 + 0XE, (byte)c.V0);
		c.V0 = mem.ReadU8(c.S1 + 0XD);
		c.V1 = mem.ReadU8(c.S1 + 0X11);
		c.A0 = mem.ReadU8(c.S1 + 0XC);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1;
		c.V1 = mem.ReadU8(c.S1);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S1 + 0XF, (byte)c.V0);
		c.V0 = mem.ReadU8(c.S1 + 1);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1;
		c.A0 = mem.ReadU8(c.S1 + 0XD);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU8(c.S1 + 6, (byte)c.V1);
		c.V1 = mem.ReadU8(c.S1 + 4);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1;
		c.A0 = mem.ReadU8(c.S1 + 0X10);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S1 + 7, (byte)c.V0);
		c.V0 = mem.ReadU8(c.S1 + 5);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1;
		c.A0 = mem.ReadU8(c.S1 + 0X11);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU8(c.S1 + 0XA, (byte)c.V1);
		c.V1 = mem.ReadU8(c.S1 + 6);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1;
		c.A0 = mem.ReadU8(c.S1 + 0XA);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S1 + 0XB, (byte)c.V0);
		c.V0 = mem.ReadU8(c.S1 + 7);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1;
		c.A0 = mem.ReadU8(c.S1 + 0XB);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU8(c.S1 + 8, (byte)c.V1);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1;
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU8(c.S1 + 9, (byte)c.V0);
		// In the signed 16-bit grid each cell holds two int16 values with a row stride of 0xC; its
		// corners come from record offsets 8, 0x14, 0x20 and 0x2C.
		c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 0XB);
		c.V0 = mem.ReadWordRight(c.V0, c.S5 + 8);
		mem.WriteWordLeft(c.S3 + 3, c.V0);
		mem.WriteWordRight(c.S3, c.V0);
		c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 0X17);
		c.V0 = mem.ReadWordRight(c.V0, c.S5 + 0X14);
		mem.WriteWordLeft(c.S3 + 0XB, c.V0);
		mem.WriteWordRight(c.S3 + 8, c.V0);
		c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 0X23);
		c.V0 = mem.ReadWordRight(c.V0, c.S5 + 0X20);
		mem.WriteWordLeft(c.S3 + 0X1B, c.V0);
		mem.WriteWordRight(c.S3 + 0X18, c.V0);
		c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 0X2F);
		c.V0 = mem.ReadWordRight(c.V0, c.S5 + 0X2C);
		mem.WriteWordLeft(c.S3 + 0X23, c.V0);
		mem.WriteWordRight(c.S3 + 0X20, c.V0);
		// Values are sign-extended before (a + b + 1) >> 1 with an arithmetic shift, so halves
		// round toward plus infinity: -5 and -2 give -6 >> 1 = -3, and -3 and 4 give 2 >> 1 = 1.
		c.V1 = (uint)(short)mem.ReadU16(c.S3);
		c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
		c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0XA);
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 + 1;
		c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU16(c.S3 + 4, (ushort)c.V1);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1;
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU16(c.S3 + 6, (ushort)c.V0);
		c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0X18);
		c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0X20);
		c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0X22);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1;
		c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0X1A);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU16(c.S3 + 0X1C, (ushort)c.V0);
		c.V0 = (uint)(short)mem.ReadU16(c.S3);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1;
		c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0X18);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU16(c.S3 + 0X1E, (ushort)c.V1);
		c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1;
		c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0X1A);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU16(c.S3 + 0XC, (ushort)c.V0);
		c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1;
		c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0X20);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU16(c.S3 + 0XE, (ushort)c.V1);
		c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0XA);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1;
		c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0X22);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU16(c.S3 + 0X14, (ushort)c.V0);
		// The center values use the left and right midpoints stored just above, so the order
		// matters.
		c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0X14);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1;
		c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0XC);
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU16(c.S3 + 0X16, (ushort)c.V1);
		c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0X16);
		c.A0 = c.A0 + c.V0;
		c.A0 = c.A0 + 1;
		c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0XE);
		c.A0 = (uint)((int)c.A0 >> 1);
		mem.WriteU16(c.S3 + 0X10, (ushort)c.A0);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1;
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU16(c.S3 + 0X12, (ushort)c.V0);
		// Copies the whole source record into the working copy, polling interrupts on each pass.
		// The 16-byte blocks stop when A2 reaches source + 0x30, and one trailing word makes 0x34
		// bytes. Fields that are not refilled per quadrant keep these source values.
		while (true)
		{
			Interrupts.Poll(c, m);
			c.V0 = mem.ReadU32(c.A2);
			c.V1 = mem.ReadU32(c.A2 + 4);
			c.A0 = mem.ReadU32(c.A2 + 8);
			c.A1 = mem.ReadU32(c.A2 + 0XC);
			mem.WriteU32(c.A3, c.V0);
			mem.WriteU32(c.A3 + 4, c.V1);
			mem.WriteU32(c.A3 + 8, c.A0);
			mem.WriteU32(c.A3 + 0XC, c.A1);
			c.A2 = c.A2 + 16;
			if (c.A2 == c.T0)
			{
				break;
			}
			c.A3 = c.A3 + 16;
		}
		c.A3 = c.A3 + 16;
		c.V0 = mem.ReadU32(c.A2);
		mem.WriteU32(c.A3, c.V0);
		// S0 walks a fixed table of signed 16-bit cell numbers, four per quadrant and 8 bytes per
		// quadrant. S6 counts quadrants 0 to 3, and FP marks where the block part of the 0x34-byte
		// leaf copy ends.
		c.S0 = unchecked((uint)2149056512);
		c.S0 = c.S0 + 0X1330;
		c.S6 = 0;
		c.FP = c.S4 + 0x30;
		do
		{
			Interrupts.Poll(c, m);
			// Each quadrant reads four cell numbers. The fourth read does not advance S0; the +2
			// on either branch below does that.
			c.A0 = (uint)(short)mem.ReadU16(c.S0);
			c.S0 = c.S0 + 2;
			c.A1 = (uint)(short)mem.ReadU16(c.S0);
			c.S0 = c.S0 + 2;
			c.A2 = (uint)(short)mem.ReadU16(c.S0);
			c.S0 = c.S0 + 2;
			c.V1 = (uint)(short)mem.ReadU16(c.S0);
			// Cell n sits at n*2 in the byte-pair grid and at n*4 in the 4-byte and 16-bit grids.
			// The four chosen cells fill the working copy's corner fields in the order the corners
			// were read from the source.
			c.V0 = c.A0 << 1;
			c.V0 = c.V0 + c.S1;
			c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
			c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
			mem.WriteU8(c.S4 + 0XC, (byte)c.A3);
			mem.WriteU8(c.S4 + 0XD, (byte)c.T0);
			c.V0 = c.A1 << 1;
			c.V0 = c.V0 + c.S1;
			c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
			c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
			mem.WriteU8(c.S4 + 0X18, (byte)c.A3);
			mem.WriteU8(c.S4 + 0X19, (byte)c.T0);
			c.V0 = c.A2 << 1;
			c.V0 = c.V0 + c.S1;
			c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
			c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
			mem.WriteU8(c.S4 + 0X24, (byte)c.A3);
			mem.WriteU8(c.S4 + 0X25, (byte)c.T0);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.S1;
			c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
			c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
			mem.WriteU8(c.S4 + 0X30, (byte)c.A3);
			mem.WriteU8(c.S4 + 0X31, (byte)c.T0);
			// A0, A1, A2 and V1 keep the n*4 offset so the 4-byte grid lookups below can reuse it.
			c.A0 = c.A0 << 2;
			c.V0 = c.A0 + c.S3;
			c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
			c.A3 = mem.ReadWordRight(c.A3, c.V0);
			mem.WriteWordLeft(c.S4 + 0XB, c.A3);
			mem.WriteWordRight(c.S4 + 8, c.A3);
			c.A1 = c.A1 << 2;
			c.V0 = c.A1 + c.S3;
			c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
			c.A3 = mem.ReadWordRight(c.A3, c.V0);
			mem.WriteWordLeft(c.S4 + 0X17, c.A3);
			mem.WriteWordRight(c.S4 + 0X14, c.A3);
			c.A2 = c.A2 << 2;
			c.V0 = c.A2 + c.S3;
			c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
			c.A3 = mem.ReadWordRight(c.A3, c.V0);
			mem.WriteWordLeft(c.S4 + 0X23, c.A3);
			mem.WriteWordRight(c.S4 + 0X20, c.A3);
			c.V1 = c.V1 << 2;
			c.V0 = c.V1 + c.S3;
			c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
			c.A3 = mem.ReadWordRight(c.A3, c.V0);
			mem.WriteWordLeft(c.S4 + 0X2F, c.A3);
			mem.WriteWordRight(c.S4 + 0X2C, c.A3);
			c.A0 = c.A0 + c.S2;
			c.V0 = mem.ReadWordLeft(c.V0, c.A0 + 3);
			c.V0 = mem.ReadWordRight(c.V0, c.A0);
			mem.WriteWordLeft(c.S4 + 7, c.V0);
			mem.WriteWordRight(c.S4 + 4, c.V0);
			c.A1 = c.A1 + c.S2;
			c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
			c.V0 = mem.ReadWordRight(c.V0, c.A1);
			mem.WriteWordLeft(c.S4 + 0X13, c.V0);
			mem.WriteWordRight(c.S4 + 0X10, c.V0);
			c.A2 = c.A2 + c.S2;
			c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3);
			c.V0 = mem.ReadWordRight(c.V0, c.A2);
			mem.WriteWordLeft(c.S4 + 0X1F, c.V0);
			mem.WriteWordRight(c.S4 + 0X1C, c.V0);
			c.V1 = c.V1 + c.S2;
			c.V0 = mem.ReadWordLeft(c.V0, c.V1 + 3);
			c.V0 = mem.ReadWordRight(c.V0, c.V1);
			mem.WriteWordLeft(c.S4 + 0X2B, c.V0);
			mem.WriteWordRight(c.S4 + 0X28, c.V0);
			// Byte 7 of the working copy, the fourth byte of its first 4-byte field, is reset from
			// the source record for each quadrant.
			c.V0 = mem.ReadU8(c.S5 + 7);
			mem.WriteU8(c.S4 + 7, (byte)c.V0);
			// Depth 1 writes the quarter to the output chain; any other depth subdivides it again.
			c.V0 = 1;
			if (c.T4 != c.V0)
			{
				c.S0 = c.S0 + 2;
				goto block_13;
			}
			c.S0 = c.S0 + 2;
			// The output node's first word is read as the link to the next node before the
			// 0x34-byte copy overwrites it. It is then written back, so the record's own first
			// word never reaches the output.
			c.T0 = mem.ReadU32(c.T3);
			c.A3 = c.T3;
			c.A2 = c.S4;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU32(c.A2);
				c.V1 = mem.ReadU32(c.A2 + 4);
				c.A0 = mem.ReadU32(c.A2 + 8);
				c.A1 = mem.ReadU32(c.A2 + 0XC);
				mem.WriteU32(c.A3, c.V0);
				mem.WriteU32(c.A3 + 4, c.V1);
				mem.WriteU32(c.A3 + 8, c.A0);
				mem.WriteU32(c.A3 + 0XC, c.A1);
				c.A2 = c.A2 + 16;
				if (c.A2 == c.FP)
				{
					break;
				}
				c.A3 = c.A3 + 16;
			}
			c.A3 = c.A3 + 16;
			c.V0 = mem.ReadU32(c.A2);
			mem.WriteU32(c.A3, c.V0);
			mem.WriteU32(c.T3, c.T0);
			c.T3 = c.T0;
			// A zero link ends the method with 0 at once, even after the fourth quadrant, so
			// callers see 0 once the chain is used up.
			if (c.T3 != 0)
			{
				c.S6 = c.S6 + 1;
				goto block_15;
			}
			c.S6 = c.S6 + 1;
			goto block_1;
			block_13:
			c.A0 = c.S4;
			// Recurses on the quarter with depth minus one, the current output node, and the
			// scratch area past this level's grids. At depth 2 each of the four calls writes four
			// quarters, for 16 nodes in all.
			c.A1 = c.T4 - 1;
			c.A2 = c.T3;
			c.A3 = c.S7;
			// T4 is parked in the frame because the callee overwrites it with its own depth. The S
			// registers come back through the callee's own save and restore, and RA is set to the
			// emulated return address.
			mem.WriteU32(c.SP + 0X10, c.T4);
			c.RA = 0x801AE748;
			RBO6_UnkRecursivePrimFunc2(c, m);
			// The callee returns the next free node, which becomes the output pointer for the next
			// quadrant. If it returned 0, every later call at this level also returns 0 at once.
			c.T3 = c.V0;
			c.T4 = mem.ReadU32(c.SP + 0X10);
			c.S6 = c.S6 + 1;
			// The loop repeats until four quadrants are done.
			block_15:
			c.V0 = ((int)c.S6 < 4) ? 1U : 0;
		} while (c.V0 != 0);
		// After four quadrants V0 is the next unused node, which the caller uses for its following
		// quadrant.
		c.V0 = c.T3;
		goto block_22;
		// This exit is reached on a null output pointer or an exhausted chain.
		block_1:
		c.V0 = 0;
		// Restores every saved register and pops the 0x40-byte frame; V0 carries the result.
		block_22:
		c.RA = mem.ReadU32(c.SP + 0X3C);
		c.FP = mem.ReadU32(c.SP + 0X38);
		c.S7 = mem.ReadU32(c.SP + 0X34);
		c.S6 = mem.ReadU32(c.SP + 0X30);
		c.S5 = mem.ReadU32(c.SP + 0X2C);
		c.S4 = mem.ReadU32(c.SP + 0X28);
		c.S3 = mem.ReadU32(c.SP + 0X24);
		c.S2 = mem.ReadU32(c.SP + 0X20);
		c.S1 = mem.ReadU32(c.SP + 0X1C);
		c.S0 = mem.ReadU32(c.SP + 0X18);
		c.SP += 0x40;
	}
}
