/*
 * Splits a textured quad into four smaller quads, recursively, and writes each finished one into a
 * chain of primitive records. The four corner vectors arrive in A0 to A3. The stack arguments are
 * a 52-byte template record (UV bytes at offsets 12, 24, 36 and 48), a depth count, the chain head
 * and a scratch buffer. Each call builds a 3x3 grid of vertices and UVs in scratch from edge and
 * centre midpoints, then projects four sub-quads, picked by a fixed index table, with
 * RotTransPers4. Above depth 1 it calls itself for each sub-quad; at depth 1 it copies the record
 * into the chain. It returns the chain position after its last write, or 0 if the chain is empty
 * or runs out.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te5 {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void TE5_UnkRecursivePrimFunc1(CpuContext c, IMemory m) {
		var mp = (PSMemory)m;
		c.SP = c.SP - 0x80;
		c.T0 = c.A0;
		// Once the 0x80-byte frame is reserved, the caller's stack arguments sit at SP+0x90
		// (template, kept in T5), SP+0x94 (depth, reread later), SP+0x98 (chain head, T3) and
		// SP+0x9C (scratch, T4).
		c.T3 = mp.ReadU32(c.SP + 0x98);
		c.T4 = mp.ReadU32(c.SP + 0x9C);
		c.T5 = mp.ReadU32(c.SP + 0x90);
		c.T1 = c.A1;
		mp.WriteU32(c.SP + 0x7C, c.RA);
		mp.WriteU32(c.SP + 0x78, c.FP);
		mp.WriteU32(c.SP + 0x74, c.S7);
		mp.WriteU32(c.SP + 0x70, c.S6);
		mp.WriteU32(c.SP + 0x6C, c.S5);
		mp.WriteU32(c.SP + 0x68, c.S4);
		mp.WriteU32(c.SP + 0x64, c.S3);
		mp.WriteU32(c.SP + 0x60, c.S2);
		mp.WriteU32(c.SP + 0x5C, c.S1);
		// An empty chain head returns 0 at once, so after a deeper call returns 0, later recursive
		// calls given that value write nothing.
		if (c.T3 == 0) {
			mp.WriteU32(c.SP + 0x58, c.S0);
			c.V0 = 0;
		} else {
			mp.WriteU32(c.SP + 0x58, c.S0);
			// Scratch layout from T4: 0x34 bytes of working record (T2), a 3x3 grid of 8-byte
			// vertices at +0x34 (S5), nine UV byte pairs at +0x7C (S6), and from +0x90 the space
			// handed to the next level.
			c.T2 = c.T4;
			c.T4 = c.T4 + 0x34;
			c.S5 = c.T4;
			c.T4 = c.T4 + 0x48;
			// Each corner is copied as 8 bytes with left/right word pairs, which work at any
			// alignment. A0, A1, A2 and A3 fill cells 0, 2, 6 and 8 of the row-major grid, whose
			// rows are 24 bytes apart.
			c.V0 = mp.ReadWordLeft(c.V0, c.T0 + 3);
			c.V0 = mp.ReadWordRight(c.V0, c.T0);
			c.V1 = mp.ReadWordLeft(c.V1, c.T0 + 7);
			c.V1 = mp.ReadWordRight(c.V1, c.T0 + 4);
			mp.WriteWordLeft(c.S5 + 3, c.V0);
			mp.WriteWordRight(c.S5, c.V0);
			mp.WriteWordLeft(c.S5 + 7, c.V1);
			mp.WriteWordRight(c.S5 + 4, c.V1);
			c.V0 = mp.ReadWordLeft(c.V0, c.T1 + 3);
			c.V0 = mp.ReadWordRight(c.V0, c.T1);
			c.V1 = mp.ReadWordLeft(c.V1, c.T1 + 7);
			c.V1 = mp.ReadWordRight(c.V1, c.T1 + 4);
			mp.WriteWordLeft(c.S5 + 19, c.V0);
			mp.WriteWordRight(c.S5 + 16, c.V0);
			mp.WriteWordLeft(c.S5 + 23, c.V1);
			mp.WriteWordRight(c.S5 + 20, c.V1);
			c.V0 = mp.ReadWordLeft(c.V0, c.A2 + 3);
			c.V0 = mp.ReadWordRight(c.V0, c.A2);
			c.V1 = mp.ReadWordLeft(c.V1, c.A2 + 7);
			c.V1 = mp.ReadWordRight(c.V1, c.A2 + 4);
			mp.WriteWordLeft(c.S5 + 51, c.V0);
			mp.WriteWordRight(c.S5 + 48, c.V0);
			mp.WriteWordLeft(c.S5 + 55, c.V1);
			mp.WriteWordRight(c.S5 + 52, c.V1);
			c.V0 = mp.ReadWordLeft(c.V0, c.A3 + 3);
			c.V0 = mp.ReadWordRight(c.V0, c.A3);
			c.V1 = mp.ReadWordLeft(c.V1, c.A3 + 7);
			c.V1 = mp.ReadWordRight(c.V1, c.A3 + 4);
			mp.WriteWordLeft(c.S5 + 67, c.V0);
			mp.WriteWordRight(c.S5 + 64, c.V0);
			mp.WriteWordLeft(c.S5 + 71, c.V1);
			mp.WriteWordRight(c.S5 + 68, c.V1);
			c.S6 = c.T4;
			// T4 ends up 0x90 past the scratch start, so each recursion level uses another 0x90
			// bytes.
			c.T4 = c.T4 + 0x14;
			// The 0x34-byte template is copied into the working record in three 16-byte blocks,
			// until the source reaches template+0x30, and then one final word.
			c.A3 = c.T2;
			c.A2 = c.T5;
			c.T0 = c.A2 + 0x30;
			// Midpoints are (a + b + 1) >> 1 on sign-extended halfwords, so halves round up: 10
			// and 13 give 12, and 3 and -4 give 0. Only x, y and z are averaged. Cell 1 comes from
			// cells 0 and 2, cell 7 from 6 and 8, and cell 3 from 0 and 6.
			c.V0 = (uint)(short)mp.ReadU16(c.S5);
			c.V1 = (uint)(short)mp.ReadU16(c.S5 + 16);
			c.A0 = (uint)(short)mp.ReadU16(c.S5 + 18);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.V1 = (uint)(short)mp.ReadU16(c.S5 + 2);
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU16(c.S5 + 8, (ushort)c.V0);
			c.V0 = (uint)(short)mp.ReadU16(c.S5 + 4);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = (uint)(short)mp.ReadU16(c.S5 + 20);
			c.V1 = (uint)((int)c.V1 >> 1);
			mp.WriteU16(c.S5 + 10, (ushort)c.V1);
			c.V1 = (uint)(short)mp.ReadU16(c.S5 + 48);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = (uint)(short)mp.ReadU16(c.S5 + 64);
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU16(c.S5 + 12, (ushort)c.V0);
			c.V0 = (uint)(short)mp.ReadU16(c.S5 + 50);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = (uint)(short)mp.ReadU16(c.S5 + 66);
			c.V1 = (uint)((int)c.V1 >> 1);
			mp.WriteU16(c.S5 + 56, (ushort)c.V1);
			c.V1 = (uint)(short)mp.ReadU16(c.S5 + 52);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = (uint)(short)mp.ReadU16(c.S5 + 68);
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU16(c.S5 + 58, (ushort)c.V0);
			c.V0 = (uint)(short)mp.ReadU16(c.S5);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = (uint)(short)mp.ReadU16(c.S5 + 48);
			c.V1 = (uint)((int)c.V1 >> 1);
			mp.WriteU16(c.S5 + 60, (ushort)c.V1);
			c.V1 = (uint)(short)mp.ReadU16(c.S5 + 2);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = (uint)(short)mp.ReadU16(c.S5 + 50);
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU16(c.S5 + 24, (ushort)c.V0);
			c.V0 = (uint)(short)mp.ReadU16(c.S5 + 4);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = (uint)(short)mp.ReadU16(c.S5 + 52);
			c.V1 = (uint)((int)c.V1 >> 1);
			mp.WriteU16(c.S5 + 26, (ushort)c.V1);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU16(c.S5 + 28, (ushort)c.V0);
			// Cell 5 comes from cells 2 and 8.
			c.V0 = (uint)(short)mp.ReadU16(c.S5 + 16);
			c.V1 = (uint)(short)mp.ReadU16(c.S5 + 64);
			c.A0 = (uint)(short)mp.ReadU16(c.S5 + 66);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.V1 = (uint)(short)mp.ReadU16(c.S5 + 18);
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU16(c.S5 + 40, (ushort)c.V0);
			c.V0 = (uint)(short)mp.ReadU16(c.S5 + 20);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = (uint)(short)mp.ReadU16(c.S5 + 68);
			c.V1 = (uint)((int)c.V1 >> 1);
			mp.WriteU16(c.S5 + 42, (ushort)c.V1);
			// The centre, cell 4, is averaged from cells 3 and 5 after they are stored, so these
			// steps must follow them.
			c.V1 = (uint)(short)mp.ReadU16(c.S5 + 24);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = (uint)(short)mp.ReadU16(c.S5 + 40);
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU16(c.S5 + 44, (ushort)c.V0);
			c.V0 = (uint)(short)mp.ReadU16(c.S5 + 42);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = (uint)(short)mp.ReadU16(c.S5 + 26);
			c.V1 = (uint)((int)c.V1 >> 1);
			mp.WriteU16(c.S5 + 32, (ushort)c.V1);
			c.V1 = (uint)(short)mp.ReadU16(c.S5 + 44);
			c.A0 = c.A0 + c.V0;
			c.A0 = c.A0 + 1;
			c.V0 = (uint)(short)mp.ReadU16(c.S5 + 28);
			c.A0 = (uint)((int)c.A0 >> 1);
			mp.WriteU16(c.S5 + 34, (ushort)c.A0);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU16(c.S5 + 36, (ushort)c.V0);
			// Corner UVs come from the template's byte pairs and fill UV cells 0, 2, 6 and 8 of
			// the 2-byte-per-cell grid at S6.
			c.V0 = (uint)(sbyte)mp.ReadU8(c.T5 + 12);
			c.V1 = (uint)(sbyte)mp.ReadU8(c.T5 + 13);
			mp.WriteU8(c.S6, (byte)c.V0);
			mp.WriteU8(c.S6 + 1, (byte)c.V1);
			c.V0 = (uint)(sbyte)mp.ReadU8(c.T5 + 24);
			c.V1 = (uint)(sbyte)mp.ReadU8(c.T5 + 25);
			mp.WriteU8(c.S6 + 4, (byte)c.V0);
			mp.WriteU8(c.S6 + 5, (byte)c.V1);
			c.V0 = (uint)(sbyte)mp.ReadU8(c.T5 + 36);
			c.V1 = (uint)(sbyte)mp.ReadU8(c.T5 + 37);
			mp.WriteU8(c.S6 + 12, (byte)c.V0);
			mp.WriteU8(c.S6 + 13, (byte)c.V1);
			c.V0 = (uint)(sbyte)mp.ReadU8(c.T5 + 48);
			c.V1 = (uint)(sbyte)mp.ReadU8(c.T5 + 49);
			mp.WriteU8(c.S6 + 16, (byte)c.V0);
			mp.WriteU8(c.S6 + 17, (byte)c.V1);
			// UV midpoints use unsigned bytes with the same rounding, e.g. 10 and 31 give 21.
			// Cells 1, 7, 3 and 5 come from corners, and cell 4 from cells 3 and 5 after they are
			// stored.
			c.V0 = mp.ReadU8(c.S6);
			c.V1 = mp.ReadU8(c.S6 + 4);
			c.A0 = mp.ReadU8(c.S6 + 5);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.V1 = mp.ReadU8(c.S6 + 1);
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU8(c.S6 + 2, (byte)c.V0);
			c.V0 = mp.ReadU8(c.S6 + 12);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = mp.ReadU8(c.S6 + 16);
			c.V1 = (uint)((int)c.V1 >> 1);
			mp.WriteU8(c.S6 + 3, (byte)c.V1);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU8(c.S6 + 14, (byte)c.V0);
			c.V0 = mp.ReadU8(c.S6 + 13);
			c.V1 = mp.ReadU8(c.S6 + 17);
			c.A0 = mp.ReadU8(c.S6 + 12);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.V1 = mp.ReadU8(c.S6);
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU8(c.S6 + 15, (byte)c.V0);
			c.V0 = mp.ReadU8(c.S6 + 1);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = mp.ReadU8(c.S6 + 13);
			c.V1 = (uint)((int)c.V1 >> 1);
			mp.WriteU8(c.S6 + 6, (byte)c.V1);
			c.V1 = mp.ReadU8(c.S6 + 4);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = mp.ReadU8(c.S6 + 16);
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU8(c.S6 + 7, (byte)c.V0);
			c.V0 = mp.ReadU8(c.S6 + 5);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = mp.ReadU8(c.S6 + 17);
			c.V1 = (uint)((int)c.V1 >> 1);
			mp.WriteU8(c.S6 + 10, (byte)c.V1);
			c.V1 = mp.ReadU8(c.S6 + 6);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = mp.ReadU8(c.S6 + 10);
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU8(c.S6 + 11, (byte)c.V0);
			c.V0 = mp.ReadU8(c.S6 + 7);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = mp.ReadU8(c.S6 + 11);
			c.V1 = (uint)((int)c.V1 >> 1);
			mp.WriteU8(c.S6 + 8, (byte)c.V1);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			mp.WriteU8(c.S6 + 9, (byte)c.V0);
			while (true) {
				Interrupts.Poll(c, m);
				c.V0 = mp.ReadU32(c.A2);
				c.V1 = mp.ReadU32(c.A2 + 4);
				c.A0 = mp.ReadU32(c.A2 + 8);
				c.A1 = mp.ReadU32(c.A2 + 12);
				mp.WriteU32(c.A3, c.V0);
				mp.WriteU32(c.A3 + 4, c.V1);
				mp.WriteU32(c.A3 + 8, c.A0);
				mp.WriteU32(c.A3 + 12, c.A1);
				c.A2 = c.A2 + 0x10;
				if (c.A2 == c.T0) break;
				c.A3 = c.A3 + 0x10;
			}
			c.A3 = c.A3 + 0x10;
			c.V0 = mp.ReadU32(c.A2);
			mp.WriteU32(c.A3, c.V0);
			// S4 walks a fixed table of four signed halfword grid indices per sub-quad. SP+0x30
			// counts sub-quads, and SP+0x38 holds the copy end for the working record.
			c.S4 = 0x80180000;
			c.S4 = c.S4 + 0x1598;
			mp.WriteU32(c.SP + 0x30, 0);
			c.T6 = c.T2 + 0x30;
			mp.WriteU32(c.SP + 0x38, c.T6);
			while (true) {
				Interrupts.Poll(c, m);
				c.S0 = (uint)(short)mp.ReadU16(c.S4);
				c.S4 = c.S4 + 2;
				c.S1 = (uint)(short)mp.ReadU16(c.S4);
				c.S4 = c.S4 + 2;
				c.S2 = (uint)(short)mp.ReadU16(c.S4);
				c.S4 = c.S4 + 2;
				c.S3 = (uint)(short)mp.ReadU16(c.S4);
				c.S4 = c.S4 + 2;
				// Stack arguments for RotTransPers4: four screen-coordinate slots in the working
				// record, then two locals at SP+0x28 and SP+0x2C for its last two outputs.
				c.V0 = c.T2 + 0x08;
				mp.WriteU32(c.SP + 0x10, c.V0);
				c.V0 = c.T2 + 0x14;
				mp.WriteU32(c.SP + 0x14, c.V0);
				c.V0 = c.T2 + 0x20;
				mp.WriteU32(c.SP + 0x18, c.V0);
				c.V0 = c.T2 + 0x2C;
				mp.WriteU32(c.SP + 0x1C, c.V0);
				c.V0 = c.SP + 0x28;
				mp.WriteU32(c.SP + 0x20, c.V0);
				c.V0 = c.SP + 0x2C;
				mp.WriteU32(c.SP + 0x24, c.V0);
				// T0 to T4 are spilled here because the call may change them.
				mp.WriteU32(c.SP + 0x48, c.T2);
				mp.WriteU32(c.SP + 0x4C, c.T3);
				mp.WriteU32(c.SP + 0x50, c.T4);
				// An index times 8 selects a vertex cell; for example, index 4 gives S5+32, the
				// centre.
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
				mp.WriteU32(c.SP + 0x40, c.T0);
				mp.WriteU32(c.SP + 0x44, c.T1);
				c.RA = 0x801C69DC;
				SoTN_main.RotTransPers4(c, m);
				// The same index times 2 selects a UV pair. These UVs go into the working record,
				// and a recursive call reads its corner UVs from that record because it becomes
				// the call's template.
				c.S0 = c.S0 << 1;
				c.S0 = c.S0 + c.S6;
				c.S1 = c.S1 << 1;
				c.S1 = c.S1 + c.S6;
				c.S2 = c.S2 << 1;
				c.S2 = c.S2 + c.S6;
				c.S3 = c.S3 << 1;
				c.T2 = mp.ReadU32(c.SP + 0x48);
				c.S3 = c.S3 + c.S6;
				c.V1 = (uint)(sbyte)mp.ReadU8(c.S0);
				c.A0 = (uint)(sbyte)mp.ReadU8(c.S0 + 1);
				mp.WriteU8(c.T2 + 12, (byte)c.V1);
				mp.WriteU8(c.T2 + 13, (byte)c.A0);
				c.V1 = (uint)(sbyte)mp.ReadU8(c.S1);
				c.A0 = (uint)(sbyte)mp.ReadU8(c.S1 + 1);
				mp.WriteU8(c.T2 + 24, (byte)c.V1);
				mp.WriteU8(c.T2 + 25, (byte)c.A0);
				c.V1 = (uint)(sbyte)mp.ReadU8(c.S2);
				c.A0 = (uint)(sbyte)mp.ReadU8(c.S2 + 1);
				mp.WriteU8(c.T2 + 36, (byte)c.V1);
				mp.WriteU8(c.T2 + 37, (byte)c.A0);
				c.V1 = (uint)(sbyte)mp.ReadU8(c.S3);
				c.A0 = (uint)(sbyte)mp.ReadU8(c.S3 + 1);
				mp.WriteU8(c.T2 + 48, (byte)c.V1);
				mp.WriteU8(c.T2 + 49, (byte)c.A0);
				// V1 keeps the RotTransPers4 result for the depth-1 test.
				c.V1 = c.V0;
				c.V0 = 1;
				c.T0 = mp.ReadU32(c.SP + 0x40);
				c.T1 = mp.ReadU32(c.SP + 0x44);
				c.T3 = mp.ReadU32(c.SP + 0x4C);
				c.T6 = mp.ReadU32(c.SP + 0x94);
				c.T4 = mp.ReadU32(c.SP + 0x50);
				// Any depth other than 1 subdivides again with depth minus 1, the working record
				// as template, the current chain head and the scratch at T4. The returned chain
				// position replaces T3.
				if (c.T6 != c.V0) {
					c.A0 = c.T1;
					c.A1 = c.T0;
					c.A2 = c.FP;
					c.T6 = mp.ReadU32(c.SP + 0x94);
					c.A3 = c.S7;
					mp.WriteU32(c.SP + 0x10, c.T2);
					mp.WriteU32(c.SP + 0x18, c.T3);
					mp.WriteU32(c.SP + 0x1C, c.T4);
					mp.WriteU32(c.SP + 0x48, c.T2);
					mp.WriteU32(c.SP + 0x50, c.T4);
					c.V0 = c.T6 - 1;
					mp.WriteU32(c.SP + 0x14, c.V0);
					c.RA = 0x801C6AFC;
					TE5_UnkRecursivePrimFunc1(c, m);
					c.T3 = c.V0;
					c.T4 = mp.ReadU32(c.SP + 0x50);
					c.T2 = mp.ReadU32(c.SP + 0x48);
				} else {
					c.A0 = c.T1;
					c.A3 = c.T3;
					// At depth 1 a sub-quad is written only when the RotTransPers4 result is
					// positive; otherwise it is dropped and T3 is unchanged.
					if ((int)c.V1 > 0) {
						// The first word of the chain record links to the next record. It is saved
						// before the 0x34-byte copy overwrites it and restored afterwards, and
						// then T3 steps to the next record.
						c.T0 = mp.ReadU32(c.T3);
						c.A2 = c.T2;
						while (true) {
							Interrupts.Poll(c, m);
							c.V0 = mp.ReadU32(c.A2);
							c.V1 = mp.ReadU32(c.A2 + 4);
							c.A0 = mp.ReadU32(c.A2 + 8);
							c.A1 = mp.ReadU32(c.A2 + 12);
							mp.WriteU32(c.A3, c.V0);
							mp.WriteU32(c.A3 + 4, c.V1);
							mp.WriteU32(c.A3 + 8, c.A0);
							mp.WriteU32(c.A3 + 12, c.A1);
							c.A2 = c.A2 + 0x10;
							c.T6 = mp.ReadU32(c.SP + 0x38);
							if (c.A2 == c.T6) break;
							c.A3 = c.A3 + 0x10;
						}
						c.A3 = c.A3 + 0x10;
						c.V0 = mp.ReadU32(c.A2);
						mp.WriteU32(c.A3, c.V0);
						mp.WriteU32(c.T3, c.T0);
						c.T3 = c.T0;
						// A zero link means the chain is used up, so the call returns 0 and skips
						// any remaining sub-quads.
						if (c.T3 == 0) {
							c.V0 = 0;
							break;
						}
					}
				}
				// After the fourth sub-quad the current chain head is returned, so the caller
				// keeps filling from where this call stopped.
				c.T6 = mp.ReadU32(c.SP + 0x30);
				c.T6 = c.T6 + 1;
				c.V0 = ((int)c.T6 < (int)4 ? 1u : 0u);
				mp.WriteU32(c.SP + 0x30, c.T6);
				if (c.V0 == 0) {
					c.V0 = c.T3;
					break;
				}
			}
		}
		c.RA = mp.ReadU32(c.SP + 0x7C);
		c.FP = mp.ReadU32(c.SP + 0x78);
		c.S7 = mp.ReadU32(c.SP + 0x74);
		c.S6 = mp.ReadU32(c.SP + 0x70);
		c.S5 = mp.ReadU32(c.SP + 0x6C);
		c.S4 = mp.ReadU32(c.SP + 0x68);
		c.S3 = mp.ReadU32(c.SP + 0x64);
		c.S2 = mp.ReadU32(c.SP + 0x60);
		c.S1 = mp.ReadU32(c.SP + 0x5C);
		c.S0 = mp.ReadU32(c.SP + 0x58);
		c.SP = c.SP + 0x80;
	}
}
