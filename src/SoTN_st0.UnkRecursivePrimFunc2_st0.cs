/*
 * Splits a record holding four vertices of 52 bytes into four smaller records and stores them in a
 * chain of output slots, recursing for deeper levels. The record is split by averaging corner
 * fields into edge and centre midpoints. Arguments arrive as A0 = source record, A1 = depth, A2 =
 * first output slot and A3 = scratch workspace. V0 returns the next unused slot, or 0 once the
 * chain has run out. Each call fills three 3x3 grids from the four corners, then reads four grid
 * indices per sub-record from a fixed table, builds that sub-record in the workspace, and either
 * recurses with depth minus one or copies it into the current slot. A depth of n consumes up to
 * 4^n slots, and each level uses 144 bytes of workspace past A3.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
namespace Recompiled
{
	public static partial class SoTN_st0
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UnkRecursivePrimFunc2_st0(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;

			// Opens a 0x40-byte frame: S0–S7, FP and RA go to offsets 0x18–0x3C, and 0x10 serves
			// as a spill slot for T4 across the recursive call. The epilogue reads them back from
			// the same offsets.
			c.SP -= 0x40u;
			mem.WriteU32(0x2C + c.SP, c.S5);
			// From here S5 holds the source record, T4 the depth, T3 the current output slot and
			// S7 the workspace pointer, and all four stay live through the body.
			c.S5 = c.A0;
			c.T4 = c.A1;
			c.T3 = c.A2;
			mem.WriteU32(0x34 + c.SP, c.S7);
			c.S7 = c.A3;
			mem.WriteU32(0x3C + c.SP, c.RA);
			mem.WriteU32(0x38 + c.SP, c.FP);
			mem.WriteU32(0x30 + c.SP, c.S6);
			mem.WriteU32(0x28 + c.SP, c.S4);
			mem.WriteU32(0x24 + c.SP, c.S3);
			mem.WriteU32(0x20 + c.SP, c.S2);
			mem.WriteU32(0x1C + c.SP, c.S1);
			// With no output slot there is nothing to write, so the call returns 0 without
			// touching the workspace. S0 is saved on both paths so the shared epilogue can restore
			// it.
			if (c.T3 == 0) {
				mem.WriteU32(0x18 + c.SP, c.S0);
				c.V0 = 0u;
			} else {
				mem.WriteU32(0x18 + c.SP, c.S0);
				// The workspace at S4 holds 52 bytes for the assembled sub-record, then three
				// grids. S2 sits at +52 and S3 at +88, each a 3x3 grid of 4-byte entries with rows
				// 12 bytes apart. S1 sits at +124 as a 3x3 grid of 2-byte entries with rows 6
				// bytes apart. S7 ends at +144 and becomes the deeper call's workspace.
				c.S4 = c.S7;
				c.S7 += 52u;
				c.S2 = c.S7;
				// Each Left/Right pair moves one 32-bit word that need not be 4-byte aligned. The
				// source's corners sit 12 bytes apart, and their words at offsets 4, 16, 28 and 40
				// land in grid corners 0, 8, 24 and 32.
				c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 7u);
				c.V0 = mem.ReadWordRight(c.V0, c.S5 + 4u);
				mem.WriteWordLeft(c.S2 + 3u, c.V0);
				mem.WriteWordRight(c.S2, c.V0);
				c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 19u);
				c.V0 = mem.ReadWordRight(c.V0, c.S5 + 16u);
				mem.WriteWordLeft(c.S2 + 11u, c.V0);
				mem.WriteWordRight(c.S2 + 8u, c.V0);
				c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 31u);
				c.V0 = mem.ReadWordRight(c.V0, c.S5 + 28u);
				mem.WriteWordLeft(c.S2 + 27u, c.V0);
				mem.WriteWordRight(c.S2 + 24u, c.V0);
				c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 43u);
				c.V0 = mem.ReadWordRight(c.V0, c.S5 + 40u);
				mem.WriteWordLeft(c.S2 + 35u, c.V0);
				mem.WriteWordRight(c.S2 + 32u, c.V0);
				c.S7 += 36u;
				c.S3 = c.S7;
				c.S7 += 36u;
				c.S1 = c.S7;
				c.S7 += 20u;
				c.A3 = c.S4;
				c.A2 = c.S5;
				c.T0 = c.S5 + 48u;
				// Edge midpoints are filled first, over the first three bytes of each entry, as (a
				// + b + 1) >> 1. For example, 10 and 13 give 12. Two bytes plus one never exceed
				// 511, so the result always fits back in a byte. The fourth byte of a midpoint
				// entry is never written.
				c.V0 = mem.ReadU8(c.S2 + 0u);
				c.V1 = mem.ReadU8(c.S2 + 8u);
				c.A0 = mem.ReadU8(c.S2 + 9u);
				c.V0 = c.V0 + c.V1;
				c.V0 += 1u;
				c.V1 = mem.ReadU8(c.S2 + 1u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S2 + 4u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S2 + 2u);
				c.V1 = c.V1 + c.A0;
				c.V1 += 1u;
				c.A0 = mem.ReadU8(c.S2 + 10u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU8(c.S2 + 5u, (byte)c.V1);
				c.V1 = mem.ReadU8(c.S2 + 24u);
				c.V0 = c.V0 + c.A0;
				c.V0 += 1u;
				c.A0 = mem.ReadU8(c.S2 + 32u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S2 + 6u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S2 + 25u);
				c.V1 = c.V1 + c.A0;
				c.V1 += 1u;
				c.A0 = mem.ReadU8(c.S2 + 33u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU8(c.S2 + 28u, (byte)c.V1);
				c.V1 = mem.ReadU8(c.S2 + 26u);
				c.V0 = c.V0 + c.A0;
				c.V0 += 1u;
				c.A0 = mem.ReadU8(c.S2 + 34u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S2 + 29u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S2 + 0u);
				c.V1 = c.V1 + c.A0;
				c.V1 += 1u;
				c.A0 = mem.ReadU8(c.S2 + 24u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU8(c.S2 + 30u, (byte)c.V1);
				c.V1 = mem.ReadU8(c.S2 + 1u);
				c.V0 = c.V0 + c.A0;
				c.V0 += 1u;
				c.A0 = mem.ReadU8(c.S2 + 25u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S2 + 12u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S2 + 2u);
				c.V1 = c.V1 + c.A0;
				c.V1 += 1u;
				c.A0 = mem.ReadU8(c.S2 + 26u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU8(c.S2 + 13u, (byte)c.V1);
				c.V0 = c.V0 + c.A0;
				c.V0 += 1u;
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S2 + 14u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S2 + 8u);
				c.V1 = mem.ReadU8(c.S2 + 32u);
				c.A0 = mem.ReadU8(c.S2 + 33u);
				c.V0 = c.V0 + c.V1;
				c.V0 += 1u;
				c.V1 = mem.ReadU8(c.S2 + 9u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S2 + 20u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S2 + 10u);
				c.V1 = c.V1 + c.A0;
				c.V1 += 1u;
				c.A0 = mem.ReadU8(c.S2 + 34u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU8(c.S2 + 21u, (byte)c.V1);
				// The centre entry at 16 averages the left and right midpoints at 12 and 20, so it
				// must come after them.
				c.V1 = mem.ReadU8(c.S2 + 12u);
				c.V0 = c.V0 + c.A0;
				c.V0 += 1u;
				c.A0 = mem.ReadU8(c.S2 + 20u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S2 + 22u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S2 + 21u);
				c.V1 = c.V1 + c.A0;
				c.V1 += 1u;
				c.A0 = mem.ReadU8(c.S2 + 13u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU8(c.S2 + 16u, (byte)c.V1);
				c.V1 = mem.ReadU8(c.S2 + 22u);
				c.A0 = c.A0 + c.V0;
				c.A0 += 1u;
				c.V0 = mem.ReadU8(c.S2 + 14u);
				c.A0 = (uint)((int)c.A0 >> 1);
				mem.WriteU8(c.S2 + 17u, (byte)c.A0);
				c.V0 = c.V0 + c.V1;
				c.V0 += 1u;
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S2 + 18u, (byte)c.V0);
				// Corner byte pairs at source offsets 12, 24, 36 and 48 go to S1 entries 0, 4, 12
				// and 16. Midpoints follow with the same rounded average, and the centre at 8 is
				// built last from the midpoints at 6 and 10.
				c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 12u);
				c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 13u);
				mem.WriteU8(c.S1 + 0u, (byte)c.V0);
				mem.WriteU8(c.S1 + 1u, (byte)c.V1);
				c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 24u);
				c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 25u);
				mem.WriteU8(c.S1 + 4u, (byte)c.V0);
				mem.WriteU8(c.S1 + 5u, (byte)c.V1);
				c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 36u);
				c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 37u);
				mem.WriteU8(c.S1 + 12u, (byte)c.V0);
				mem.WriteU8(c.S1 + 13u, (byte)c.V1);
				c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 48u);
				c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 49u);
				mem.WriteU8(c.S1 + 16u, (byte)c.V0);
				mem.WriteU8(c.S1 + 17u, (byte)c.V1);
				c.V0 = mem.ReadU8(c.S1 + 0u);
				c.V1 = mem.ReadU8(c.S1 + 4u);
				c.A0 = mem.ReadU8(c.S1 + 5u);
				c.V0 = c.V0 + c.V1;
				c.V0 += 1u;
				c.V1 = mem.ReadU8(c.S1 + 1u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S1 + 2u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S1 + 12u);
				c.V1 = c.V1 + c.A0;
				c.V1 += 1u;
				c.A0 = mem.ReadU8(c.S1 + 16u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU8(c.S1 + 3u, (byte)c.V1);
				c.V0 = c.V0 + c.A0;
				c.V0 += 1u;
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S1 + 14u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S1 + 13u);
				c.V1 = mem.ReadU8(c.S1 + 17u);
				c.A0 = mem.ReadU8(c.S1 + 12u);
				c.V0 = c.V0 + c.V1;
				c.V0 += 1u;
				c.V1 = mem.ReadU8(c.S1 + 0u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S1 + 15u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S1 + 1u);
				c.V1 = c.V1 + c.A0;
				c.V1 += 1u;
				c.A0 = mem.ReadU8(c.S1 + 13u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU8(c.S1 + 6u, (byte)c.V1);
				c.V1 = mem.ReadU8(c.S1 + 4u);
				c.V0 = c.V0 + c.A0;
				c.V0 += 1u;
				c.A0 = mem.ReadU8(c.S1 + 16u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S1 + 7u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S1 + 5u);
				c.V1 = c.V1 + c.A0;
				c.V1 += 1u;
				c.A0 = mem.ReadU8(c.S1 + 17u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU8(c.S1 + 10u, (byte)c.V1);
				c.V1 = mem.ReadU8(c.S1 + 6u);
				c.V0 = c.V0 + c.A0;
				c.V0 += 1u;
				c.A0 = mem.ReadU8(c.S1 + 10u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S1 + 11u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S1 + 7u);
				c.V1 = c.V1 + c.A0;
				c.V1 += 1u;
				c.A0 = mem.ReadU8(c.S1 + 11u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU8(c.S1 + 8u, (byte)c.V1);
				c.V0 = c.V0 + c.A0;
				c.V0 += 1u;
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU8(c.S1 + 9u, (byte)c.V0);
				// Words at source offsets 8, 20, 32 and 44 fill the corners of S3.
				c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 11u);
				c.V0 = mem.ReadWordRight(c.V0, c.S5 + 8u);
				mem.WriteWordLeft(c.S3 + 3u, c.V0);
				mem.WriteWordRight(c.S3 + 0u, c.V0);
				c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 23u);
				c.V0 = mem.ReadWordRight(c.V0, c.S5 + 20u);
				mem.WriteWordLeft(c.S3 + 11u, c.V0);
				mem.WriteWordRight(c.S3 + 8u, c.V0);
				c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 35u);
				c.V0 = mem.ReadWordRight(c.V0, c.S5 + 32u);
				mem.WriteWordLeft(c.S3 + 27u, c.V0);
				mem.WriteWordRight(c.S3 + 24u, c.V0);
				c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 47u);
				c.V0 = mem.ReadWordRight(c.V0, c.S5 + 44u);
				mem.WriteWordLeft(c.S3 + 35u, c.V0);
				mem.WriteWordRight(c.S3 + 32u, c.V0);
				// S3 entries are averaged as two signed 16-bit halves. Because the arithmetic
				// shift rounds toward positive infinity, -3 and 4 give 1, while -5 and -2 give -3.
				// The centre halves at 16 and 18 come from the midpoints at 12/20 and 14/22, so
				// they are computed last.
				c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0u);
				c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8u);
				c.A0 = (uint)(short)mem.ReadU16(c.S3 + 10u);
				c.V1 = c.V1 + c.V0;
				c.V1 += 1u;
				c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU16(c.S3 + 4u, (ushort)c.V1);
				c.V0 = c.V0 + c.A0;
				c.V0 += 1u;
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU16(c.S3 + 6u, (ushort)c.V0);
				c.V0 = (uint)(short)mem.ReadU16(c.S3 + 24u);
				c.V1 = (uint)(short)mem.ReadU16(c.S3 + 32u);
				c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34u);
				c.V0 = c.V0 + c.V1;
				c.V0 += 1u;
				c.V1 = (uint)(short)mem.ReadU16(c.S3 + 26u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU16(c.S3 + 28u, (ushort)c.V0);
				c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0u);
				c.V1 = c.V1 + c.A0;
				c.V1 += 1u;
				c.A0 = (uint)(short)mem.ReadU16(c.S3 + 24u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU16(c.S3 + 30u, (ushort)c.V1);
				c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2u);
				c.V0 = c.V0 + c.A0;
				c.V0 += 1u;
				c.A0 = (uint)(short)mem.ReadU16(c.S3 + 26u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU16(c.S3 + 12u, (ushort)c.V0);
				c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8u);
				c.V1 = c.V1 + c.A0;
				c.V1 += 1u;
				c.A0 = (uint)(short)mem.ReadU16(c.S3 + 32u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU16(c.S3 + 14u, (ushort)c.V1);
				c.V1 = (uint)(short)mem.ReadU16(c.S3 + 10u);
				c.V0 = c.V0 + c.A0;
				c.V0 += 1u;
				c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
				c.V0 = (uint)(short)mem.ReadU16(c.S3 + 20u);
				c.V1 = c.V1 + c.A0;
				c.V1 += 1u;
				c.A0 = (uint)(short)mem.ReadU16(c.S3 + 12u);
				c.V1 = (uint)((int)c.V1 >> 1);
				mem.WriteU16(c.S3 + 22u, (ushort)c.V1);
				c.V1 = (uint)(short)mem.ReadU16(c.S3 + 22u);
				c.A0 = c.A0 + c.V0;
				c.A0 += 1u;
				c.V0 = (uint)(short)mem.ReadU16(c.S3 + 14u);
				c.A0 = (uint)((int)c.A0 >> 1);
				mem.WriteU16(c.S3 + 16u, (ushort)c.A0);
				c.V0 = c.V0 + c.V1;
				c.V0 += 1u;
				c.V0 = (uint)((int)c.V0 >> 1);
				mem.WriteU16(c.S3 + 18u, (ushort)c.V0);
				// Copies the whole 52-byte source into the workspace as a template, moving 16-byte
				// chunks until A2 reaches source+48 and then one last word. Fields not overwritten
				// per sub-record keep the source's values, such as the word at offset 0 and the
				// two bytes after each copied byte pair.
				while (true) {
					Interrupts.Poll(c, m);
					c.V0 = mem.ReadU32(0x0u + c.A2);
					c.V1 = mem.ReadU32(0x4u + c.A2);
					c.A0 = mem.ReadU32(0x8u + c.A2);
					c.A1 = mem.ReadU32(0xCu + c.A2);
					mem.WriteU32(c.A3 + 0u, c.V0);
					mem.WriteU32(c.A3 + 4u, c.V1);
					mem.WriteU32(c.A3 + 8u, c.A0);
					mem.WriteU32(c.A3 + 12u, c.A1);
					c.A2 += 16u;
					if (c.A2 == c.T0) {
						break;
					}
					c.A3 += 16u;
				}
				c.A3 += 16u;
				c.V0 = mem.ReadU32(0x0u + c.A2);
				mem.WriteU32(c.A3 + 0u, c.V0);
				// S0 walks a fixed table of signed 16-bit grid indices, four per sub-record and 8
				// bytes per pass: three steps of 2 here and one more in either branch. S6 counts
				// finished sub-records, and FP marks the template end for the slot copy.
				c.S0 = 2149056512u;
				c.S0 += 7988u;
				c.S6 = 0u;
				c.FP = c.S4 + 48u;
				while (true) {
					Interrupts.Poll(c, m);
					c.A0 = (uint)(short)mem.ReadU16(0x0u + c.S0);
					c.S0 += 2u;
					c.A1 = (uint)(short)mem.ReadU16(0x0u + c.S0);
					c.S0 += 2u;
					c.A2 = (uint)(short)mem.ReadU16(0x0u + c.S0);
					c.S0 += 2u;
					c.V1 = (uint)(short)mem.ReadU16(0x0u + c.S0);
					// Each index i picks entry i in all three grids: S1 + 2*i for the byte pair,
					// and S3 + 4*i and S2 + 4*i for the words. The four picked entries become the
					// sub-record's four vertices at the offsets the source used. With index 4, for
					// example, all three fields come from the centre entries.
					c.V0 = c.A0 << 1;
					c.V0 = c.V0 + c.S1;
					c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + 0u);
					c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1u);
					mem.WriteU8(c.S4 + 12u, (byte)c.A3);
					mem.WriteU8(c.S4 + 13u, (byte)c.T0);
					c.V0 = c.A1 << 1;
					c.V0 = c.V0 + c.S1;
					c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + 0u);
					c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1u);
					mem.WriteU8(c.S4 + 24u, (byte)c.A3);
					mem.WriteU8(c.S4 + 25u, (byte)c.T0);
					c.V0 = c.A2 << 1;
					c.V0 = c.V0 + c.S1;
					c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + 0u);
					c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1u);
					mem.WriteU8(c.S4 + 36u, (byte)c.A3);
					mem.WriteU8(c.S4 + 37u, (byte)c.T0);
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.S1;
					c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + 0u);
					c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1u);
					mem.WriteU8(c.S4 + 48u, (byte)c.A3);
					mem.WriteU8(c.S4 + 49u, (byte)c.T0);
					// The indices are shifted in place in A0, A1, A2 and V1 so the S2 lookups
					// below can reuse them.
					c.A0 = c.A0 << 2;
					c.V0 = c.A0 + c.S3;
					c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3u);
					c.A3 = mem.ReadWordRight(c.A3, c.V0 + 0u);
					mem.WriteWordLeft(c.S4 + 11u, c.A3);
					mem.WriteWordRight(c.S4 + 8u, c.A3);
					c.A1 = c.A1 << 2;
					c.V0 = c.A1 + c.S3;
					c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3u);
					c.A3 = mem.ReadWordRight(c.A3, c.V0 + 0u);
					mem.WriteWordLeft(c.S4 + 23u, c.A3);
					mem.WriteWordRight(c.S4 + 20u, c.A3);
					c.A2 = c.A2 << 2;
					c.V0 = c.A2 + c.S3;
					c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3u);
					c.A3 = mem.ReadWordRight(c.A3, c.V0 + 0u);
					mem.WriteWordLeft(c.S4 + 35u, c.A3);
					mem.WriteWordRight(c.S4 + 32u, c.A3);
					c.V1 = c.V1 << 2;
					c.V0 = c.V1 + c.S3;
					c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3u);
					c.A3 = mem.ReadWordRight(c.A3, c.V0 + 0u);
					mem.WriteWordLeft(c.S4 + 47u, c.A3);
					mem.WriteWordRight(c.S4 + 44u, c.A3);
					c.A0 = c.A0 + c.S2;
					c.V0 = mem.ReadWordLeft(c.V0, c.A0 + 3u);
					c.V0 = mem.ReadWordRight(c.V0, c.A0 + 0u);
					mem.WriteWordLeft(c.S4 + 7u, c.V0);
					mem.WriteWordRight(c.S4 + 4u, c.V0);
					c.A1 = c.A1 + c.S2;
					c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
					c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0u);
					mem.WriteWordLeft(c.S4 + 19u, c.V0);
					mem.WriteWordRight(c.S4 + 16u, c.V0);
					c.A2 = c.A2 + c.S2;
					c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3u);
					c.V0 = mem.ReadWordRight(c.V0, c.A2 + 0u);
					mem.WriteWordLeft(c.S4 + 31u, c.V0);
					mem.WriteWordRight(c.S4 + 28u, c.V0);
					c.V1 = c.V1 + c.S2;
					c.V0 = mem.ReadWordLeft(c.V0, c.V1 + 3u);
					c.V0 = mem.ReadWordRight(c.V0, c.V1 + 0u);
					mem.WriteWordLeft(c.S4 + 43u, c.V0);
					mem.WriteWordRight(c.S4 + 40u, c.V0);
					// Midpoint entries in S2 carry no computed fourth byte, so the first vertex's
					// byte at offset 7 is restored from the source after the words are placed.
					c.V0 = mem.ReadU8(c.S5 + 7u);
					mem.WriteU8(c.S4 + 7u, (byte)c.V0);
					c.V0 = 1u;
					// Above depth 1 the call recurses on the sub-record just assembled. The deeper
					// call works past S7, so this level's grids stay intact for the remaining
					// sub-records.
					if (c.T4 != c.V0) {
						c.S0 += 2u;
						c.A0 = c.S4;
						c.A1 = c.T4 - 1u;
						c.A2 = c.T3;
						c.A3 = c.S7;
						// The callee reassigns T4, so it is parked in the spill slot and reloaded
						// afterwards. The callee's return value, the next free slot, becomes T3.
						// If that value is 0, later recursive calls here return 0 at once.
						mem.WriteU32(0x10u + c.SP, c.T4);
						c.RA = 2149292908u;
						UnkRecursivePrimFunc2_st0(c, m);
						c.T3 = c.V0;
						c.T4 = mem.ReadU32(0x10u + c.SP);
						c.S6 += 1u;
					} else {
						c.S0 += 2u;
						// At depth 1 the sub-record goes into the current slot. The slot's first
						// word is read beforehand and written back after the 52-byte copy, so it
						// keeps its link to the next slot, which then becomes T3.
						c.T0 = mem.ReadU32(c.T3);
						c.A3 = c.T3;
						c.A2 = c.S4;
						while (true) {
							Interrupts.Poll(c, m);
							c.V0 = mem.ReadU32(0x0u + c.A2);
							c.V1 = mem.ReadU32(0x4u + c.A2);
							c.A0 = mem.ReadU32(0x8u + c.A2);
							c.A1 = mem.ReadU32(0xCu + c.A2);
							mem.WriteU32(c.A3 + 0u, c.V0);
							mem.WriteU32(c.A3 + 4u, c.V1);
							mem.WriteU32(c.A3 + 8u, c.A0);
							mem.WriteU32(c.A3 + 12u, c.A1);
							c.A2 += 16u;
							if (c.A2 == c.FP) {
								break;
							}
							c.A3 += 16u;
						}
						c.A3 += 16u;
						c.V0 = mem.ReadU32(0x0u + c.A2);
						mem.WriteU32(c.A3 + 0u, c.V0);
						mem.WriteU32(c.T3 + 0u, c.T0);
						c.T3 = c.T0;
						// A zero link means the chain is exhausted. The loop stops early and the
						// call returns 0 even if fewer than four sub-records were written.
						if (c.T3 == 0) {
							c.S6 += 1u;
							c.V0 = 0u;
							break;
						}
						c.S6 += 1u;
					}
					// Each call emits four sub-records. After the fourth, the current slot pointer
					// goes back in V0 so the caller can continue from it.
					c.V0 = ((int)c.S6 < 4) ? 1u : 0u;
					if (c.V0 != 0) {
						c.V0 = c.T3;
						continue;
					}
					c.V0 = c.T3;
					break;
				}
			}
			// Restores the saved registers from the offsets the prologue used and releases the
			// frame.
			c.RA = mem.ReadU32(0x3Cu + c.SP);
			c.FP = mem.ReadU32(0x38u + c.SP);
			c.S7 = mem.ReadU32(0x34u + c.SP);
			c.S6 = mem.ReadU32(0x30u + c.SP);
			c.S5 = mem.ReadU32(0x2Cu + c.SP);
			c.S4 = mem.ReadU32(0x28u + c.SP);
			c.S3 = mem.ReadU32(0x24u + c.SP);
			c.S2 = mem.ReadU32(0x20u + c.SP);
			c.S1 = mem.ReadU32(0x1Cu + c.SP);
			c.S0 = mem.ReadU32(0x18u + c.SP);
			c.SP += 0x40u;
		}
	}
}
