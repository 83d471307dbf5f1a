/*
 * Recursively splits a 52-byte four-corner source record into four quadrant records and writes the
 * finished ones into a linked chain of output records. A0 holds the source record, A1 a level
 * count, A2 the first output record and A3 a scratch area. The corner colour words, position words
 * and byte pairs are each spread into a 3x3 grid, with edge midpoints and a centre made from
 * rounded averages. A table of index quadruples then picks four grid cells per quadrant. V0
 * returns the next unused output record, or 0 once the chain runs out.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled {
	public static partial class SoTN_te1 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE1_UnkRecursivePrimFunc2(CpuContext c, IMemory m) {
			PSMemory psm = (PSMemory)m;
			// Reserves a 64-byte frame and saves RA, FP and S0–S7. The exit path restores them all
			// before popping the frame.
			c.SP = c.SP - 64;
			psm.WriteU32(c.SP + 44, c.S5);
			// S5 keeps the source record, T4 the level and T3 the current output record. S7 then
			// takes the scratch base.
			c.S5 = c.A0; c.T4 = c.A1; c.T3 = c.A2;
			psm.WriteU32(c.SP + 52, c.S7);
			c.S7 = c.A3;
			psm.WriteU32(c.SP + 60, c.RA);
			psm.WriteU32(c.SP + 56, c.FP);
			psm.WriteU32(c.SP + 48, c.S6);
			psm.WriteU32(c.SP + 40, c.S4);
			psm.WriteU32(c.SP + 36, c.S3);
			psm.WriteU32(c.SP + 32, c.S2);
			psm.WriteU32(c.SP + 28, c.S1);
			// A null output record leaves nowhere to write, so the function returns 0 at once. S0
			// is saved on both paths because the shared exit path restores it.
			if (c.T3 == 0) {
				psm.WriteU32(c.SP + 24, c.S0);
				goto L_ReturnZero;
			}
			psm.WriteU32(c.SP + 24, c.S0);
			// Scratch layout from S4: 52 bytes for the quadrant being built, then a 3x3 colour
			// grid at +52 (S2), a 3x3 position grid at +88 (S3) and a 3x3 byte-pair grid at +124
			// (S1). The area from +144 (S7) is handed to the recursive call.
			c.S4 = c.S7; c.S7 = c.S7 + 52; c.S2 = c.S7;
			// Each left/right read pair and write pair moves one possibly unaligned 32-bit word,
			// addressed by its first byte (+4 here) and its last (+7). The corner colour words at
			// source offsets 4, 16, 28 and 40 land in grid cells 0, 2, 6 and 8, at grid offsets 0,
			// 8, 24 and 32.
			c.V0 = psm.ReadWordLeft(c.V0, c.S5 + 7);
			c.V0 = psm.ReadWordRight(c.V0, c.S5 + 4);
			psm.WriteWordLeft(c.S2 + 3, c.V0);
			psm.WriteWordRight(c.S2 + 0, c.V0);
			c.V0 = psm.ReadWordLeft(c.V0, c.S5 + 19);
			c.V0 = psm.ReadWordRight(c.V0, c.S5 + 16);
			psm.WriteWordLeft(c.S2 + 11, c.V0);
			psm.WriteWordRight(c.S2 + 8, c.V0);
			c.V0 = psm.ReadWordLeft(c.V0, c.S5 + 31);
			c.V0 = psm.ReadWordRight(c.V0, c.S5 + 28);
			psm.WriteWordLeft(c.S2 + 27, c.V0);
			psm.WriteWordRight(c.S2 + 24, c.V0);
			c.V0 = psm.ReadWordLeft(c.V0, c.S5 + 43);
			c.V0 = psm.ReadWordRight(c.V0, c.S5 + 40);
			psm.WriteWordLeft(c.S2 + 35, c.V0);
			psm.WriteWordRight(c.S2 + 32, c.V0);
			c.S7 = c.S7 + 36; c.S3 = c.S7;
			c.S7 = c.S7 + 36; c.S1 = c.S7;
			c.S7 = c.S7 + 20;
			c.A3 = c.S4; c.A2 = c.S5; c.T0 = c.S5 + 48;
			// Fills the edge midpoints one byte at a time for the first three bytes of each cell,
			// as (a + b + 1) >> 1, which rounds halves up: bytes 10 and 13 give 24 >> 1 = 12. Cell
			// 1 comes from cells 0 and 2, cell 7 from 6 and 8, cell 3 from 0 and 6, and cell 5
			// from 2 and 8. The fourth byte of these cells is never written.
			c.V0 = psm.ReadU8(c.S2 + 0);
			c.V1 = psm.ReadU8(c.S2 + 8);
			c.A0 = psm.ReadU8(c.S2 + 9);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.V1 = psm.ReadU8(c.S2 + 1);
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S2 + 4, (byte)c.V0);
			c.V0 = psm.ReadU8(c.S2 + 2);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = psm.ReadU8(c.S2 + 10);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU8(c.S2 + 5, (byte)c.V1);
			c.V1 = psm.ReadU8(c.S2 + 24);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = psm.ReadU8(c.S2 + 32);
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S2 + 6, (byte)c.V0);
			c.V0 = psm.ReadU8(c.S2 + 25);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = psm.ReadU8(c.S2 + 33);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU8(c.S2 + 28, (byte)c.V1);
			c.V1 = psm.ReadU8(c.S2 + 26);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = psm.ReadU8(c.S2 + 34);
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S2 + 29, (byte)c.V0);
			c.V0 = psm.ReadU8(c.S2 + 0);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = psm.ReadU8(c.S2 + 24);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU8(c.S2 + 30, (byte)c.V1);
			c.V1 = psm.ReadU8(c.S2 + 1);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = psm.ReadU8(c.S2 + 25);
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S2 + 12, (byte)c.V0);
			c.V0 = psm.ReadU8(c.S2 + 2);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = psm.ReadU8(c.S2 + 26);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU8(c.S2 + 13, (byte)c.V1);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S2 + 14, (byte)c.V0);
			c.V0 = psm.ReadU8(c.S2 + 8);
			c.V1 = psm.ReadU8(c.S2 + 32);
			c.A0 = psm.ReadU8(c.S2 + 33);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.V1 = psm.ReadU8(c.S2 + 9);
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S2 + 20, (byte)c.V0);
			c.V0 = psm.ReadU8(c.S2 + 10);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = psm.ReadU8(c.S2 + 34);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU8(c.S2 + 21, (byte)c.V1);
			// The centre, cell 4, averages the left and right midpoints (cells 3 and 5), so those
			// cells must already have been written.
			c.V1 = psm.ReadU8(c.S2 + 12);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = psm.ReadU8(c.S2 + 20);
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S2 + 22, (byte)c.V0);
			c.V0 = psm.ReadU8(c.S2 + 21);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = psm.ReadU8(c.S2 + 13);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU8(c.S2 + 16, (byte)c.V1);
			c.V1 = psm.ReadU8(c.S2 + 22);
			c.A0 = c.A0 + c.V0;
			c.A0 = c.A0 + 1;
			c.V0 = psm.ReadU8(c.S2 + 14);
			c.A0 = (uint)((int)c.A0 >> 1);
			psm.WriteU8(c.S2 + 17, (byte)c.A0);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S2 + 18, (byte)c.V0);
			// Corner byte pairs at source offsets 12/13, 24/25, 36/37 and 48/49 go to cells 0, 2,
			// 6 and 8 of the 2-byte grid at S1. The sign extension has no effect because only the
			// low byte is stored.
			c.V0 = (uint)(sbyte)psm.ReadU8(c.S5 + 12);
			c.V1 = (uint)(sbyte)psm.ReadU8(c.S5 + 13);
			psm.WriteU8(c.S1 + 0, (byte)c.V0);
			psm.WriteU8(c.S1 + 1, (byte)c.V1);
			c.V0 = (uint)(sbyte)psm.ReadU8(c.S5 + 24);
			c.V1 = (uint)(sbyte)psm.ReadU8(c.S5 + 25);
			psm.WriteU8(c.S1 + 4, (byte)c.V0);
			psm.WriteU8(c.S1 + 5, (byte)c.V1);
			c.V0 = (uint)(sbyte)psm.ReadU8(c.S5 + 36);
			c.V1 = (uint)(sbyte)psm.ReadU8(c.S5 + 37);
			psm.WriteU8(c.S1 + 12, (byte)c.V0);
			psm.WriteU8(c.S1 + 13, (byte)c.V1);
			c.V0 = (uint)(sbyte)psm.ReadU8(c.S5 + 48);
			c.V1 = (uint)(sbyte)psm.ReadU8(c.S5 + 49);
			psm.WriteU8(c.S1 + 16, (byte)c.V0);
			psm.WriteU8(c.S1 + 17, (byte)c.V1);
			// Applies the same rounded averaging to each byte of the pairs: cells 1 and 7 along
			// the top and bottom, cells 3 and 5 along the sides, then centre cell 4 from cells 3
			// and 5.
			c.V0 = psm.ReadU8(c.S1 + 0);
			c.V1 = psm.ReadU8(c.S1 + 4);
			c.A0 = psm.ReadU8(c.S1 + 5);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.V1 = psm.ReadU8(c.S1 + 1);
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S1 + 2, (byte)c.V0);
			c.V0 = psm.ReadU8(c.S1 + 12);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = psm.ReadU8(c.S1 + 16);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU8(c.S1 + 3, (byte)c.V1);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S1 + 14, (byte)c.V0);
			c.V0 = psm.ReadU8(c.S1 + 13);
			c.V1 = psm.ReadU8(c.S1 + 17);
			c.A0 = psm.ReadU8(c.S1 + 12);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.V1 = psm.ReadU8(c.S1 + 0);
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S1 + 15, (byte)c.V0);
			c.V0 = psm.ReadU8(c.S1 + 1);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = psm.ReadU8(c.S1 + 13);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU8(c.S1 + 6, (byte)c.V1);
			c.V1 = psm.ReadU8(c.S1 + 4);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = psm.ReadU8(c.S1 + 16);
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S1 + 7, (byte)c.V0);
			c.V0 = psm.ReadU8(c.S1 + 5);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = psm.ReadU8(c.S1 + 17);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU8(c.S1 + 10, (byte)c.V1);
			c.V1 = psm.ReadU8(c.S1 + 6);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = psm.ReadU8(c.S1 + 10);
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S1 + 11, (byte)c.V0);
			c.V0 = psm.ReadU8(c.S1 + 7);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = psm.ReadU8(c.S1 + 11);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU8(c.S1 + 8, (byte)c.V1);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU8(c.S1 + 9, (byte)c.V0);
			// Corner position words at source offsets 8, 20, 32 and 44 go to cells 0, 2, 6 and 8
			// of the position grid at S3.
			c.V0 = psm.ReadWordLeft(c.V0, c.S5 + 11);
			c.V0 = psm.ReadWordRight(c.V0, c.S5 + 8);
			psm.WriteWordLeft(c.S3 + 3, c.V0);
			psm.WriteWordRight(c.S3 + 0, c.V0);
			c.V0 = psm.ReadWordLeft(c.V0, c.S5 + 23);
			c.V0 = psm.ReadWordRight(c.V0, c.S5 + 20);
			psm.WriteWordLeft(c.S3 + 11, c.V0);
			psm.WriteWordRight(c.S3 + 8, c.V0);
			c.V0 = psm.ReadWordLeft(c.V0, c.S5 + 35);
			c.V0 = psm.ReadWordRight(c.V0, c.S5 + 32);
			psm.WriteWordLeft(c.S3 + 27, c.V0);
			psm.WriteWordRight(c.S3 + 24, c.V0);
			c.V0 = psm.ReadWordLeft(c.V0, c.S5 + 47);
			c.V0 = psm.ReadWordRight(c.V0, c.S5 + 44);
			psm.WriteWordLeft(c.S3 + 35, c.V0);
			psm.WriteWordRight(c.S3 + 32, c.V0);
			// Each position word holds two signed 16-bit halves, averaged separately with an
			// arithmetic shift, so negative halves round toward positive infinity: -3 and 0 give
			// -2 >> 1 = -1. The cells follow the same pattern as the other grids, and the centre
			// halves at +16/+18 come from cells 3 and 5.
			c.V1 = (uint)(short)psm.ReadU16(c.S3 + 0);
			c.V0 = (uint)(short)psm.ReadU16(c.S3 + 8);
			c.A0 = (uint)(short)psm.ReadU16(c.S3 + 10);
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 + 1;
			c.V0 = (uint)(short)psm.ReadU16(c.S3 + 2);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU16(c.S3 + 4, (ushort)c.V1);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU16(c.S3 + 6, (ushort)c.V0);
			c.V0 = (uint)(short)psm.ReadU16(c.S3 + 24);
			c.V1 = (uint)(short)psm.ReadU16(c.S3 + 32);
			c.A0 = (uint)(short)psm.ReadU16(c.S3 + 34);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.V1 = (uint)(short)psm.ReadU16(c.S3 + 26);
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU16(c.S3 + 28, (ushort)c.V0);
			c.V0 = (uint)(short)psm.ReadU16(c.S3 + 0);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = (uint)(short)psm.ReadU16(c.S3 + 24);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU16(c.S3 + 30, (ushort)c.V1);
			c.V1 = (uint)(short)psm.ReadU16(c.S3 + 2);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = (uint)(short)psm.ReadU16(c.S3 + 26);
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU16(c.S3 + 12, (ushort)c.V0);
			c.V0 = (uint)(short)psm.ReadU16(c.S3 + 8);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = (uint)(short)psm.ReadU16(c.S3 + 32);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU16(c.S3 + 14, (ushort)c.V1);
			c.V1 = (uint)(short)psm.ReadU16(c.S3 + 10);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1;
			c.A0 = (uint)(short)psm.ReadU16(c.S3 + 34);
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU16(c.S3 + 20, (ushort)c.V0);
			c.V0 = (uint)(short)psm.ReadU16(c.S3 + 20);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1;
			c.A0 = (uint)(short)psm.ReadU16(c.S3 + 12);
			c.V1 = (uint)((int)c.V1 >> 1);
			psm.WriteU16(c.S3 + 22, (ushort)c.V1);
			c.V1 = (uint)(short)psm.ReadU16(c.S3 + 22);
			c.A0 = c.A0 + c.V0;
			c.A0 = c.A0 + 1;
			c.V0 = (uint)(short)psm.ReadU16(c.S3 + 14);
			c.A0 = (uint)((int)c.A0 >> 1);
			psm.WriteU16(c.S3 + 16, (ushort)c.A0);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			psm.WriteU16(c.S3 + 18, (ushort)c.V0);
		// Copies the whole 52-byte source record into the quadrant at S4. This way, fields the
		// quadrant loop never rewrites, such as the first word and the bytes after each byte pair,
		// come from the source. Three 16-byte passes stop when A2 reaches S5 + 48, and the tail
		// copies the thirteenth word.
		L_801570F0:
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = psm.ReadU32(c.A2 + 0);
			c.V1 = psm.ReadU32(c.A2 + 4);
			c.A0 = psm.ReadU32(c.A2 + 8);
			c.A1 = psm.ReadU32(c.A2 + 12);
			psm.WriteU32(c.A3 + 0, c.V0);
			psm.WriteU32(c.A3 + 4, c.V1);
			psm.WriteU32(c.A3 + 8, c.A0);
			psm.WriteU32(c.A3 + 12, c.A1);
			c.A2 = c.A2 + 16;
			if (c.A2 == c.T0) {
				goto L_803C327C;
			}
			c.A3 = c.A3 + 16;
			goto L_801570F0;
		L_803C327C:
			c.A3 = c.A3 + 16;
			c.V0 = psm.ReadU32(c.A2 + 0);
			psm.WriteU32(c.A3 + 0, c.V0);
			// S0 walks a table of signed 16-bit grid indices, four per quadrant. S6 counts
			// quadrants, and FP marks where the 16-byte passes of the quadrant copy stop.
			c.S0 = 0x80180000;
			c.S0 = c.S0 + 6460;
			c.S6 = 0;
			c.FP = c.S4 + 48;
		L_80157210:
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			// The four indices name the grid cells that become the quadrant's corners. Each index
			// is scaled by 2 into the byte-pair grid and by 4 into the position and colour grids.
			// The fourth step of S0 happens on both branches below, leaving S0 at the next
			// quadrant's entry.
			c.A0 = (uint)(short)psm.ReadU16(c.S0);
			c.S0 = c.S0 + 2;
			c.A1 = (uint)(short)psm.ReadU16(c.S0);
			c.S0 = c.S0 + 2;
			c.A2 = (uint)(short)psm.ReadU16(c.S0);
			c.S0 = c.S0 + 2;
			c.V1 = (uint)(short)psm.ReadU16(c.S0);
			c.V0 = (uint)(int)c.A0 << 1;
			c.V0 = c.V0 + c.S1;
			c.A3 = (uint)(sbyte)psm.ReadU8(c.V0 + 0);
			c.T0 = (uint)(sbyte)psm.ReadU8(c.V0 + 1);
			psm.WriteU8(c.S4 + 12, (byte)c.A3);
			psm.WriteU8(c.S4 + 13, (byte)c.T0);
			c.V0 = (uint)(int)c.A1 << 1;
			c.V0 = c.V0 + c.S1;
			c.A3 = (uint)(sbyte)psm.ReadU8(c.V0 + 0);
			c.T0 = (uint)(sbyte)psm.ReadU8(c.V0 + 1);
			psm.WriteU8(c.S4 + 24, (byte)c.A3);
			psm.WriteU8(c.S4 + 25, (byte)c.T0);
			c.V0 = (uint)(int)c.A2 << 1;
			c.V0 = c.V0 + c.S1;
			c.A3 = (uint)(sbyte)psm.ReadU8(c.V0 + 0);
			c.T0 = (uint)(sbyte)psm.ReadU8(c.V0 + 1);
			psm.WriteU8(c.S4 + 36, (byte)c.A3);
			psm.WriteU8(c.S4 + 37, (byte)c.T0);
			c.V0 = (uint)(int)c.V1 << 1;
			c.V0 = c.V0 + c.S1;
			c.A3 = (uint)(sbyte)psm.ReadU8(c.V0 + 0);
			c.T0 = (uint)(sbyte)psm.ReadU8(c.V0 + 1);
			psm.WriteU8(c.S4 + 48, (byte)c.A3);
			psm.WriteU8(c.S4 + 49, (byte)c.T0);
			// The indices stay shifted by 2 and are reused with S2 below, so each colour comes
			// from the same cell as its position.
			c.A0 = (uint)(int)c.A0 << 2;
			c.V0 = c.A0 + c.S3;
			c.A3 = psm.ReadWordLeft(c.A3, c.V0 + 3);
			c.A3 = psm.ReadWordRight(c.A3, c.V0 + 0);
			psm.WriteWordLeft(c.S4 + 11, c.A3);
			psm.WriteWordRight(c.S4 + 8, c.A3);
			c.A1 = (uint)(int)c.A1 << 2;
			c.V0 = c.A1 + c.S3;
			c.A3 = psm.ReadWordLeft(c.A3, c.V0 + 3);
			c.A3 = psm.ReadWordRight(c.A3, c.V0 + 0);
			psm.WriteWordLeft(c.S4 + 23, c.A3);
			psm.WriteWordRight(c.S4 + 20, c.A3);
			c.A2 = (uint)(int)c.A2 << 2;
			c.V0 = c.A2 + c.S3;
			c.A3 = psm.ReadWordLeft(c.A3, c.V0 + 3);
			c.A3 = psm.ReadWordRight(c.A3, c.V0 + 0);
			psm.WriteWordLeft(c.S4 + 35, c.A3);
			psm.WriteWordRight(c.S4 + 32, c.A3);
			c.V1 = (uint)(int)c.V1 << 2;
			c.V0 = c.V1 + c.S3;
			c.A3 = psm.ReadWordLeft(c.A3, c.V0 + 3);
			c.A3 = psm.ReadWordRight(c.A3, c.V0 + 0);
			psm.WriteWordLeft(c.S4 + 47, c.A3);
			psm.WriteWordRight(c.S4 + 44, c.A3);
			c.A0 = c.A0 + c.S2;
			c.V0 = psm.ReadWordLeft(c.V0, c.A0 + 3);
			c.V0 = psm.ReadWordRight(c.V0, c.A0 + 0);
			psm.WriteWordLeft(c.S4 + 7, c.V0);
			psm.WriteWordRight(c.S4 + 4, c.V0);
			c.A1 = c.A1 + c.S2;
			c.V0 = psm.ReadWordLeft(c.V0, c.A1 + 3);
			c.V0 = psm.ReadWordRight(c.V0, c.A1 + 0);
			psm.WriteWordLeft(c.S4 + 19, c.V0);
			psm.WriteWordRight(c.S4 + 16, c.V0);
			c.A2 = c.A2 + c.S2;
			c.V0 = psm.ReadWordLeft(c.V0, c.A2 + 3);
			c.V0 = psm.ReadWordRight(c.V0, c.A2 + 0);
			psm.WriteWordLeft(c.S4 + 31, c.V0);
			psm.WriteWordRight(c.S4 + 28, c.V0);
			c.V1 = c.V1 + c.S2;
			c.V0 = psm.ReadWordLeft(c.V0, c.V1 + 3);
			c.V0 = psm.ReadWordRight(c.V0, c.V1 + 0);
			psm.WriteWordLeft(c.S4 + 43, c.V0);
			psm.WriteWordRight(c.S4 + 40, c.V0);
			// The colour copies overwrite byte 7 with the fourth byte of the chosen cell, which
			// midpoint cells never set, so the source record's byte 7 is put back.
			c.V0 = psm.ReadU8(c.S5 + 7);
			psm.WriteU8(c.S4 + 7, (byte)c.V0);
			c.V0 = 1;
			// Level 1 writes the quadrant into the output chain; any other level recurses on it.
			if (c.T4 != c.V0) {
				c.S0 = c.S0 + 2;
				goto L_801573C8;
			}
			c.S0 = c.S0 + 2;
			// The output record's first word links to the next record. It is kept in T0 while the
			// 52-byte copy overwrites it, written back afterwards, and T3 then follows the link.
			c.T0 = psm.ReadU32(c.T3 + 0);
			c.A3 = c.T3;
			c.A2 = c.S4;
		L_801572F0:
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = psm.ReadU32(c.A2 + 0);
			c.V1 = psm.ReadU32(c.A2 + 4);
			c.A0 = psm.ReadU32(c.A2 + 8);
			c.A1 = psm.ReadU32(c.A2 + 12);
			psm.WriteU32(c.A3 + 0, c.V0);
			psm.WriteU32(c.A3 + 4, c.V1);
			psm.WriteU32(c.A3 + 8, c.A0);
			psm.WriteU32(c.A3 + 12, c.A1);
			c.A2 = c.A2 + 16;
			if (c.A2 == c.FP) {
				goto L_8015756C;
			}
			c.A3 = c.A3 + 16;
			goto L_801572F0;
		L_8015756C:
			c.A3 = c.A3 + 16;
			c.V0 = psm.ReadU32(c.A2 + 0);
			psm.WriteU32(c.A3 + 0, c.V0);
			psm.WriteU32(c.T3 + 0, c.T0);
			c.T3 = c.T0;
			// A zero link ends the chain. The function returns 0 at once, even if fewer than four
			// quadrants were written, and a nested caller passes that 0 on.
			if (c.T3 != 0) {
				c.S6 = c.S6 + 1;
				goto L_80157458;
			}
			c.S6 = c.S6 + 1;
		L_ReturnZero:
			c.V0 = 0;
			goto L_8015749C;
		L_801573C8:
			c.A0 = c.S4;
			c.A1 = c.T4 - 1;
			c.A2 = c.T3;
			c.A3 = c.S7;
			psm.WriteU32(c.SP + 16, c.T4);
			c.RA = 0x801C9200;
			TE1_UnkRecursivePrimFunc2(c, m);
			c.T3 = c.V0;
			c.T4 = psm.ReadU32(c.SP + 16);
			c.S6 = c.S6 + 1;
		L_80157458:
			c.V0 = (uint)((int)c.S6 < (int)4 ? 1 : 0);
			if (c.V0 != 0) {
				c.V0 = c.T3;
				goto L_80157210;
			}
			c.V0 = c.T3;
		L_8015749C:
			c.RA = psm.ReadU32(c.SP + 60);
			c.FP = psm.ReadU32(c.SP + 56);
			c.S7 = psm.ReadU32(c.SP + 52);
			c.S6 = psm.ReadU32(c.SP + 48);
			c.S5 = psm.ReadU32(c.SP + 44);
			c.S4 = psm.ReadU32(c.SP + 40);
			c.S3 = psm.ReadU32(c.SP + 36);
			c.S2 = psm.ReadU32(c.SP + 32);
			c.S1 = psm.ReadU32(c.SP + 28);
			c.S0 = psm.ReadU32(c.SP + 24);
			c.SP = c.SP + 64;
			return;
		}
	}
}
