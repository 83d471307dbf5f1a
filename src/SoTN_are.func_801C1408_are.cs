/*
 * Builds subdivided copies of a four-corner record and blends rows of 16-bit entries.
 * func_801C1408_are fills three 3x3 grids by rounded averaging of corner data from the record at
 * S5: three-byte values at S2, byte pairs at S1 and signed halfword pairs at S3. It then walks a
 * fixed table of four indices per sub-record and assembles each sub-record in S4. Each one is
 * either passed to UnkRecursivePrimFunc2_are with depth T4 - 1 or written into the next node of a
 * linked list at T3. ClutLerp_are mixes two 16-entry rows by a 12-bit fixed-point weight for each
 * of A3 steps, uploads each mix with LoadImage and stores the GetClut result in a halfword table.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_are
{
	/// <summary>
	/// Expects registers already set: S1, S2 and S3 point at the grid areas, S5 at the source
	/// record, S4 at a 52-byte build area, A2/A3/T0 at the first block copy, T3 at the current
	/// output node and T4 at the remaining depth. The 64-byte stack frame at SP holds the saved
	/// registers. Returns in V0 the next list node, or 0 once the list runs out.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801C1408_are(CpuContext ctx, IMemory mem)
	{
		var memory = (PSMemory)mem;
		// S2 entries sit 4 bytes apart as a 3x3 grid (0,4,8 / 12,16,20 / 24,28,32). Corners 0, 8,
		// 24 and 32 are averaged into the middle row. V0 and A0 arrive already holding the first
		// pair for byte 12, and byte 30 takes V1 as passed in.
		memory.WriteU8(ctx.S2 + 30u, (byte)ctx.V1);
		ctx.V1 = memory.ReadU8(ctx.S2 + 1);
		ctx.V0 += ctx.A0;
		// Each midpoint is (a + b + 1) >> 1, so halves round up: 10 and 13 give 12.
		ctx.V0++;
		ctx.A0 = memory.ReadU8(ctx.S2 + 25);
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU8(ctx.S2 + 12u, (byte)ctx.V0);
		ctx.V0 = memory.ReadU8(ctx.S2 + 2);
		ctx.V1 += ctx.A0;
		ctx.V1++;
		ctx.A0 = memory.ReadU8(ctx.S2 + 26);
		ctx.V1 = (uint)((int)ctx.V1 >> 1);
		memory.WriteU8(ctx.S2 + 13u, (byte)ctx.V1);
		ctx.V0 += ctx.A0;
		ctx.V0++;
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU8(ctx.S2 + 14u, (byte)ctx.V0);
		// Entry 5 (bytes 20..22) averages the right-hand corners at 8 and 32.
		ctx.V0 = memory.ReadU8(ctx.S2 + 8);
		ctx.V1 = memory.ReadU8(ctx.S2 + 32);
		ctx.A0 = memory.ReadU8(ctx.S2 + 33);
		ctx.V0 += ctx.V1;
		ctx.V0++;
		ctx.V1 = memory.ReadU8(ctx.S2 + 9);
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU8(ctx.S2 + 20u, (byte)ctx.V0);
		ctx.V0 = memory.ReadU8(ctx.S2 + 10);
		ctx.V1 += ctx.A0;
		ctx.V1++;
		ctx.A0 = memory.ReadU8(ctx.S2 + 34);
		ctx.V1 = (uint)((int)ctx.V1 >> 1);
		memory.WriteU8(ctx.S2 + 21u, (byte)ctx.V1);
		// The centre entry at 16..18 averages the two middle-row entries just stored, so it must
		// follow the writes to 12..14 and 20..22.
		ctx.V1 = memory.ReadU8(ctx.S2 + 12);
		ctx.V0 += ctx.A0;
		ctx.V0++;
		ctx.A0 = memory.ReadU8(ctx.S2 + 20);
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU8(ctx.S2 + 22u, (byte)ctx.V0);
		ctx.V0 = memory.ReadU8(ctx.S2 + 21);
		ctx.V1 += ctx.A0;
		ctx.V1++;
		ctx.A0 = memory.ReadU8(ctx.S2 + 13);
		ctx.V1 = (uint)((int)ctx.V1 >> 1);
		memory.WriteU8(ctx.S2 + 16u, (byte)ctx.V1);
		ctx.V1 = memory.ReadU8(ctx.S2 + 22);
		ctx.A0 += ctx.V0;
		ctx.A0++;
		ctx.V0 = memory.ReadU8(ctx.S2 + 14);
		ctx.A0 = (uint)((int)ctx.A0 >> 1);
		memory.WriteU8(ctx.S2 + 17u, (byte)ctx.A0);
		ctx.V0 += ctx.V1;
		ctx.V0++;
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU8(ctx.S2 + 18u, (byte)ctx.V0);
		// Byte pairs at S5 offsets 12, 24, 36 and 48 become the corners of a second 3x3 grid at S1
		// with 2-byte entries (corners at 0, 4, 12, 16). They are truncated back to bytes, and the
		// averaging below reads them unsigned.
		ctx.V0 = (uint)(sbyte)memory.ReadU8(ctx.S5 + 12);
		ctx.V1 = (uint)(sbyte)memory.ReadU8(ctx.S5 + 13);
		memory.WriteU8(ctx.S1, (byte)ctx.V0);
		memory.WriteU8(ctx.S1 + 1u, (byte)ctx.V1);
		ctx.V0 = (uint)(sbyte)memory.ReadU8(ctx.S5 + 24);
		ctx.V1 = (uint)(sbyte)memory.ReadU8(ctx.S5 + 25);
		memory.WriteU8(ctx.S1 + 4u, (byte)ctx.V0);
		memory.WriteU8(ctx.S1 + 5u, (byte)ctx.V1);
		ctx.V0 = (uint)(sbyte)memory.ReadU8(ctx.S5 + 36);
		ctx.V1 = (uint)(sbyte)memory.ReadU8(ctx.S5 + 37);
		memory.WriteU8(ctx.S1 + 12u, (byte)ctx.V0);
		memory.WriteU8(ctx.S1 + 13u, (byte)ctx.V1);
		ctx.V0 = (uint)(sbyte)memory.ReadU8(ctx.S5 + 48);
		ctx.V1 = (uint)(sbyte)memory.ReadU8(ctx.S5 + 49);
		memory.WriteU8(ctx.S1 + 16u, (byte)ctx.V0);
		memory.WriteU8(ctx.S1 + 17u, (byte)ctx.V1);
		// Edge midpoints come first: entry 1 (2..3) from corners 0 and 4, entry 7 (14..15) from 12
		// and 16, entry 3 (6..7) from 0 and 12, and entry 5 (10..11) from 4 and 16.
		ctx.V0 = memory.ReadU8(ctx.S1);
		ctx.V1 = memory.ReadU8(ctx.S1 + 4);
		ctx.A0 = memory.ReadU8(ctx.S1 + 5);
		ctx.V0 += ctx.V1;
		ctx.V0++;
		ctx.V1 = memory.ReadU8(ctx.S1 + 1);
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU8(ctx.S1 + 2u, (byte)ctx.V0);
		ctx.V0 = memory.ReadU8(ctx.S1 + 12);
		ctx.V1 += ctx.A0;
		ctx.V1++;
		ctx.A0 = memory.ReadU8(ctx.S1 + 16);
		ctx.V1 = (uint)((int)ctx.V1 >> 1);
		memory.WriteU8(ctx.S1 + 3u, (byte)ctx.V1);
		ctx.V0 += ctx.A0;
		ctx.V0++;
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU8(ctx.S1 + 14u, (byte)ctx.V0);
		ctx.V0 = memory.ReadU8(ctx.S1 + 13);
		ctx.V1 = memory.ReadU8(ctx.S1 + 17);
		ctx.A0 = memory.ReadU8(ctx.S1 + 12);
		ctx.V0 += ctx.V1;
		ctx.V0++;
		ctx.V1 = memory.ReadU8(ctx.S1);
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU8(ctx.S1 + 15u, (byte)ctx.V0);
		ctx.V0 = memory.ReadU8(ctx.S1 + 1);
		ctx.V1 += ctx.A0;
		ctx.V1++;
		ctx.A0 = memory.ReadU8(ctx.S1 + 13);
		ctx.V1 = (uint)((int)ctx.V1 >> 1);
		memory.WriteU8(ctx.S1 + 6u, (byte)ctx.V1);
		ctx.V1 = memory.ReadU8(ctx.S1 + 4);
		ctx.V0 += ctx.A0;
		ctx.V0++;
		ctx.A0 = memory.ReadU8(ctx.S1 + 16);
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU8(ctx.S1 + 7u, (byte)ctx.V0);
		ctx.V0 = memory.ReadU8(ctx.S1 + 5);
		ctx.V1 += ctx.A0;
		ctx.V1++;
		ctx.A0 = memory.ReadU8(ctx.S1 + 17);
		ctx.V1 = (uint)((int)ctx.V1 >> 1);
		memory.WriteU8(ctx.S1 + 10u, (byte)ctx.V1);
		// The centre entry 4 (8..9) averages entries 3 and 5, so it depends on the stores to 6, 7,
		// 10 and 11 above.
		ctx.V1 = memory.ReadU8(ctx.S1 + 6);
		ctx.V0 += ctx.A0;
		ctx.V0++;
		ctx.A0 = memory.ReadU8(ctx.S1 + 10);
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU8(ctx.S1 + 11u, (byte)ctx.V0);
		ctx.V0 = memory.ReadU8(ctx.S1 + 7);
		ctx.V1 += ctx.A0;
		ctx.V1++;
		ctx.A0 = memory.ReadU8(ctx.S1 + 11);
		ctx.V1 = (uint)((int)ctx.V1 >> 1);
		memory.WriteU8(ctx.S1 + 8u, (byte)ctx.V1);
		ctx.V0 += ctx.A0;
		ctx.V0++;
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU8(ctx.S1 + 9u, (byte)ctx.V0);
		// Words at S5 offsets 8, 20, 32 and 44 are moved with the left/right word pair, which
		// accepts any alignment. They become the corners of a third grid at S3 with 4-byte entries
		// of two halfwords (corners at 0, 8, 24, 32).
		ctx.V0 = memory.ReadWordLeft(ctx.V0, ctx.S5 + 11);
		ctx.V0 = memory.ReadWordRight(ctx.V0, ctx.S5 + 8);
		memory.WriteWordLeft(ctx.S3 + 3u, ctx.V0);
		memory.WriteWordRight(ctx.S3 + 0u , ctx.V0);
		ctx.V0 = memory.ReadWordLeft(ctx.V0, ctx.S5 + 23);
		ctx.V0 = memory.ReadWordRight(ctx.V0, ctx.S5 + 20);
		memory.WriteWordLeft(ctx.S3 + 11u, ctx.V0);
		memory.WriteWordRight(ctx.S3 + 8u, ctx.V0);
		ctx.V0 = memory.ReadWordLeft(ctx.V0, ctx.S5 + 35);
		ctx.V0 = memory.ReadWordRight(ctx.V0, ctx.S5 + 32);
		memory.WriteWordLeft(ctx.S3 + 27u, ctx.V0);
		memory.WriteWordRight(ctx.S3 + 24u, ctx.V0);
		ctx.V0 = memory.ReadWordLeft(ctx.V0, ctx.S5 + 47);
		ctx.V0 = memory.ReadWordRight(ctx.V0, ctx.S5 + 44);
		memory.WriteWordLeft(ctx.S3 + 35u, ctx.V0);
		memory.WriteWordRight(ctx.S3 + 32u, ctx.V0);
		// Halfwords are sign-extended and halved with an arithmetic shift: -3 and 4 give (-3 + 4 +
		// 1) >> 1 = 1. Entry 1 (4..7) averages corners 0 and 8.
		ctx.V1 = (uint)(short)memory.ReadU16(ctx.S3);
		ctx.V0 = (uint)(short)memory.ReadU16(ctx.S3 + 8);
		ctx.A0 = (uint)(short)memory.ReadU16(ctx.S3 + 10);
		ctx.V1 += ctx.V0;
		ctx.V1++;
		ctx.V0 = (uint)(short)memory.ReadU16(ctx.S3 + 2);
		ctx.V1 = (uint)((int)ctx.V1 >> 1);
		memory.WriteU16(ctx.S3 + 4u, (ushort)ctx.V1);
		ctx.V0 += ctx.A0;
		ctx.V0++;
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU16(ctx.S3 + 6u, (ushort)ctx.V0);
		ctx.V0 = (uint)(short)memory.ReadU16(ctx.S3 + 24);
		ctx.V1 = (uint)(short)memory.ReadU16(ctx.S3 + 32);
		ctx.A0 = (uint)(short)memory.ReadU16(ctx.S3 + 34);
		ctx.V0 += ctx.V1;
		ctx.V0++;
		ctx.V1 = (uint)(short)memory.ReadU16(ctx.S3 + 26);
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU16(ctx.S3 + 28u, (ushort)ctx.V0);
		ctx.V0 = (uint)(short)memory.ReadU16(ctx.S3 + 0u);
		ctx.V1 += ctx.A0;
		ctx.V1++;
		ctx.A0 = (uint)(short)memory.ReadU16(ctx.S3 + 24);
		ctx.V1 = (uint)((int)ctx.V1 >> 1);
		memory.WriteU16(ctx.S3 + 30u, (ushort)ctx.V1);
		ctx.V1 = (uint)(short)memory.ReadU16(ctx.S3 + 2);
		ctx.V0 += ctx.A0;
		ctx.V0++;
		ctx.A0 = (uint)(short)memory.ReadU16(ctx.S3 + 26);
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU16(ctx.S3 + 12u, (ushort)ctx.V0);
		ctx.V0 = (uint)(short)memory.ReadU16(ctx.S3 + 8);
		ctx.V1 += ctx.A0;
		ctx.V1++;
		ctx.A0 = (uint)(short)memory.ReadU16(ctx.S3 + 32);
		ctx.V1 = (uint)((int)ctx.V1 >> 1);
		memory.WriteU16(ctx.S3 + 14u, (ushort)ctx.V1);
		ctx.V1 = (uint)(short)memory.ReadU16(ctx.S3 + 10);
		ctx.V0 += ctx.A0;
		ctx.V0++;
		ctx.A0 = (uint)(short)memory.ReadU16(ctx.S3 + 34);
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU16(ctx.S3 + 20u, (ushort)ctx.V0);
		// The centre entry 16..19 averages entries 3 (12..15) and 5 (20..23), which must already
		// be stored.
		ctx.V0 = (uint)(short)memory.ReadU16(ctx.S3 + 20);
		ctx.V1 += ctx.A0;
		ctx.V1++;
		ctx.A0 = (uint)(short)memory.ReadU16(ctx.S3 + 12);
		ctx.V1 = (uint)((int)ctx.V1 >> 1);
		memory.WriteU16(ctx.S3 + 22u, (ushort)ctx.V1);
		ctx.V1 = (uint)(short)memory.ReadU16(ctx.S3 + 22);
		ctx.A0 += ctx.V0;
		ctx.A0++;
		ctx.V0 = (uint)(short)memory.ReadU16(ctx.S3 + 14);
		ctx.A0 = (uint)((int)ctx.A0 >> 1);
		memory.WriteU16(ctx.S3 + 16u, (ushort)ctx.A0);
		ctx.V0 += ctx.V1;
		ctx.V0++;
		ctx.V0 = (uint)((int)ctx.V0 >> 1);
		memory.WriteU16(ctx.S3 + 18u, (ushort)ctx.V0);
		// Copies 16 bytes per pass from A2 to A3 until A2 equals T0, then one more word. T0 minus
		// A2 must be a positive multiple of 16 for the loop to stop; with a gap of 48, 52 bytes
		// are copied.
		do {
			Interrupts.Poll(ctx, mem);
			ctx.V0 = memory.ReadU32(ctx.A2);
			ctx.V1 = memory.ReadU32(ctx.A2 + 4);
			ctx.A0 = memory.ReadU32(ctx.A2 + 8);
			ctx.A1 = memory.ReadU32(ctx.A2 + 12);
			memory.WriteU32(ctx.A3, ctx.V0);
			memory.WriteU32(ctx.A3 + 4u, ctx.V1);
			memory.WriteU32(ctx.A3 + 8u, ctx.A0);
			memory.WriteU32(ctx.A3 + 12u, ctx.A1);
			ctx.A2 += 16u;
			if (ctx.A2 == ctx.T0) {
				break;
			}
			ctx.A3 += 16u;
		} while (true);
		ctx.A3 += 16u;
		ctx.V0 = memory.ReadU32(ctx.A2);
		memory.WriteU32(ctx.A3, ctx.V0);
		// S0 walks a fixed table of signed halfword indices, four per sub-record and 8 bytes per
		// pass. S6 counts sub-records, and FP marks 48 bytes past S4 for the final copy.
		ctx.S0 = 2149056512u;
		ctx.S0 += 6660u;
		ctx.S6 = 0u;
		ctx.FP = ctx.S4 + 48u;
		do {
			Interrupts.Poll(ctx, mem);
			// Each index i selects the entries at S1 + 2i, S3 + 4i and S2 + 4i, so one table row
			// names the four grid points of one sub-record.
			ctx.A0 = (uint)(short)memory.ReadU16(ctx.S0);
			ctx.S0 += 2u;
			ctx.A1 = (uint)(short)memory.ReadU16(ctx.S0);
			ctx.S0 += 2u;
			ctx.A2 = (uint)(short)memory.ReadU16(ctx.S0);
			ctx.S0 += 2u;
			ctx.V1 = (uint)(short)memory.ReadU16(ctx.S0);
			ctx.V0 = ctx.A0 << 1;
			ctx.V0 += ctx.S1;
			// Byte pairs land at S4 offsets 12, 24, 36 and 48, the same offsets they were read
			// from in S5.
			ctx.A3 = (uint)(sbyte)memory.ReadU8(ctx.V0);
			ctx.T0 = (uint)(sbyte)memory.ReadU8(ctx.V0 + 1);
			memory.WriteU8(ctx.S4 + 12u, (byte)ctx.A3);
			memory.WriteU8(ctx.S4 + 13u, (byte)ctx.T0);
			ctx.V0 = ctx.A1 << 1;
			ctx.V0 += ctx.S1;
			ctx.A3 = (uint)(sbyte)memory.ReadU8(ctx.V0);
			ctx.T0 = (uint)(sbyte)memory.ReadU8(ctx.V0 + 1);
			memory.WriteU8(ctx.S4 + 24u, (byte)ctx.A3);
			memory.WriteU8(ctx.S4 + 25u, (byte)ctx.T0);
			ctx.V0 = ctx.A2 << 1;
			ctx.V0 += ctx.S1;
			ctx.A3 = (uint)(sbyte)memory.ReadU8(ctx.V0);
			ctx.T0 = (uint)(sbyte)memory.ReadU8(ctx.V0 + 1);
			memory.WriteU8(ctx.S4 + 36u, (byte)ctx.A3);
			memory.WriteU8(ctx.S4 + 37u, (byte)ctx.T0);
			ctx.V0 = ctx.V1 << 1;
			ctx.V0 += ctx.S1;
			ctx.A3 = (uint)(sbyte)memory.ReadU8(ctx.V0);
			ctx.T0 = (uint)(sbyte)memory.ReadU8(ctx.V0 + 1);
			memory.WriteU8(ctx.S4 + 48u, (byte)ctx.A3);
			memory.WriteU8(ctx.S4 + 49u, (byte)ctx.T0);
			// The scaled indices are kept: after the S3 lookups they get S2 added and address the
			// S2 grid.
			ctx.A0 <<= 2;
			ctx.V0 = ctx.A0 + ctx.S3;
			ctx.A3 = memory.ReadWordLeft(ctx.A3, ctx.V0 + 3);
			ctx.A3 = memory.ReadWordRight(ctx.A3, ctx.V0);
			memory.WriteWordLeft(ctx.S4 + 11u, ctx.A3);
			memory.WriteWordRight(ctx.S4 + 8u, ctx.A3);
			ctx.A1 <<= 2;
			ctx.V0 = ctx.A1 + ctx.S3;
			ctx.A3 = memory.ReadWordLeft(ctx.A3, ctx.V0 + 3);
			ctx.A3 = memory.ReadWordRight(ctx.A3, ctx.V0);
			memory.WriteWordLeft(ctx.S4 + 23u, ctx.A3);
			memory.WriteWordRight(ctx.S4 + 20u, ctx.A3);
			ctx.A2 <<= 2;
			ctx.V0 = ctx.A2 + ctx.S3;
			ctx.A3 = memory.ReadWordLeft(ctx.A3, ctx.V0 + 3);
			ctx.A3 = memory.ReadWordRight(ctx.A3, ctx.V0);
			memory.WriteWordLeft(ctx.S4 + 35u, ctx.A3);
			memory.WriteWordRight(ctx.S4 + 32u, ctx.A3);
			ctx.V1 <<= 2;
			ctx.V0 = ctx.V1 + ctx.S3;
			ctx.A3 = memory.ReadWordLeft(ctx.A3, ctx.V0 + 3);
			ctx.A3 = memory.ReadWordRight(ctx.A3, ctx.V0);
			memory.WriteWordLeft(ctx.S4 + 47u, ctx.A3);
			memory.WriteWordRight(ctx.S4 + 44u, ctx.A3);
			// S2 words go to S4 offsets 4, 16, 28 and 40. Byte 7 is then overwritten from S5 byte
			// 7, so that word carries the record's own top byte rather than the grid's.
			ctx.A0 += ctx.S2;
			ctx.V0 = memory.ReadWordLeft(ctx.V0, ctx.A0 + 3);
			ctx.V0 = memory.ReadWordRight(ctx.V0, ctx.A0);
			memory.WriteWordLeft(ctx.S4 + 7u, ctx.V0);
			memory.WriteWordRight(ctx.S4 + 4u, ctx.V0);
			ctx.A1 += ctx.S2;
			ctx.V0 = memory.ReadWordLeft(ctx.V0, ctx.A1 + 3);
			ctx.V0 = memory.ReadWordRight(ctx.V0, ctx.A1);
			memory.WriteWordLeft(ctx.S4 + 19u, ctx.V0);
			memory.WriteWordRight(ctx.S4 + 16u, ctx.V0);
			ctx.A2 += ctx.S2;
			ctx.V0 = memory.ReadWordLeft(ctx.V0, ctx.A2 + 3);
			ctx.V0 = memory.ReadWordRight(ctx.V0, ctx.A2);
			memory.WriteWordLeft(ctx.S4 + 31u, ctx.V0);
			memory.WriteWordRight(ctx.S4 + 28u, ctx.V0);
			ctx.V1 += ctx.S2;
			ctx.V0 = memory.ReadWordLeft(ctx.V0, ctx.V1 + 3);
			ctx.V0 = memory.ReadWordRight(ctx.V0, ctx.V1);
			memory.WriteWordLeft(ctx.S4 + 43u, ctx.V0);
			memory.WriteWordRight(ctx.S4 + 40u, ctx.V0);
			ctx.V0 = memory.ReadU8(ctx.S5 + 7);
			memory.WriteU8(ctx.S4 + 7u, (byte)ctx.V0);
			ctx.V0 = 1u;
			// With more than one level left, the built sub-record goes to
			// UnkRecursivePrimFunc2_are with depth T4 - 1. T4 is parked at SP+16 across the call,
			// and the returned V0 becomes the next output node.
			if (ctx.T4 != ctx.V0) {
				ctx.S0 += 2u;
				ctx.A0 = ctx.S4;
				ctx.A1 = ctx.T4 - 1u;
				ctx.A2 = ctx.T3;
				ctx.A3 = ctx.S7;
				memory.WriteU32(ctx.SP + 16u, ctx.T4);
				ctx.RA = 0x801C196C;
				UnkRecursivePrimFunc2_are(ctx, mem);
				ctx.T3 = ctx.V0;
				ctx.T4 = memory.ReadU32(ctx.SP + 16u);
				ctx.S6++;
			} else {
				ctx.S0 += 2u;
				// At the last level, 52 built bytes overwrite the node at T3. Its first word is
				// saved in T0 and written back, so the node keeps its link, and T3 then follows
				// that link.
				ctx.T0 = memory.ReadU32(ctx.T3);
				ctx.A3 = ctx.T3;
				ctx.A2 = ctx.S4;
				do {
					Interrupts.Poll(ctx, mem);
					ctx.V0 = memory.ReadU32(ctx.A2);
					ctx.V1 = memory.ReadU32(ctx.A2 + 4);
					ctx.A0 = memory.ReadU32(ctx.A2 + 8);
					ctx.A1 = memory.ReadU32(ctx.A2 + 12);
					memory.WriteU32(ctx.A3, ctx.V0);
					memory.WriteU32(ctx.A3 + 4u, ctx.V1);
					memory.WriteU32(ctx.A3 + 8u, ctx.A0);
					memory.WriteU32(ctx.A3 + 12u, ctx.A1);
					ctx.A2 += 16u;
					if (ctx.A2 == ctx.FP) {
						break;
					}
					ctx.A3 += 16u;
				} while (true);
				ctx.A3 += 16u;
				ctx.V0 = memory.ReadU32(ctx.A2);
				memory.WriteU32(ctx.A3, ctx.V0);
				memory.WriteU32(ctx.T3, ctx.T0);
				ctx.T3 = ctx.T0;
				// A zero link ends the walk with V0 = 0, even when fewer than four sub-records
				// were written.
				if (ctx.T3 == 0u) {
					ctx.S6++;
					ctx.V0 = 0u;
					break;
				}
				ctx.S6++;
			}
			// Exactly four sub-records are built per call unless the list ends first; S6 is
			// compared signed against 4.
			ctx.V0 = (uint)((int)ctx.S6 < 4 ? 1 : 0);
			if (ctx.V0 == 0u) {
				break;
			}
			ctx.V0 = ctx.T3;
		} while (true);
		// Returns the next node in V0, then restores the saved registers from the frame and
		// releases its 64 bytes.
		ctx.V0 = ctx.T3;
		ctx.RA = memory.ReadU32(ctx.SP + 60u);
		ctx.FP = memory.ReadU32(ctx.SP + 56u);
		ctx.S7 = memory.ReadU32(ctx.SP + 52u);
		ctx.S6 = memory.ReadU32(ctx.SP + 48u);
		ctx.S5 = memory.ReadU32(ctx.SP + 44u);
		ctx.S4 = memory.ReadU32(ctx.SP + 40u);
		ctx.S3 = memory.ReadU32(ctx.SP + 36u);
		ctx.S2 = memory.ReadU32(ctx.SP + 32u);
		ctx.S1 = memory.ReadU32(ctx.SP + 28u);
		ctx.S0 = memory.ReadU32(ctx.SP + 24u);
		ctx.SP += 64u;
		return;
	}

	/// <summary>
	/// Mixes the 16-entry row at index A1 toward the row at index A2 over A3 steps. A0 points at
	/// halfwords x and y, and row s is uploaded at x, y + s. The fifth argument, read at SP+112
	/// (the caller's SP+16 past this 96-byte frame), is the first slot in the result table.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ClutLerp_are(CpuContext ctx, IMemory mem)
	{
        var memory = (PSMemory)mem;
		ctx.SP -= 96u;
		memory.WriteU32(ctx.SP + 84, ctx.S5);
		ctx.S5 = memory.ReadU16(ctx.SP + 112);
		memory.WriteU32(ctx.SP + 72, ctx.S2);
		ctx.S2 = ctx.A0;
		memory.WriteU32(ctx.SP + 64, ctx.S0);
		ctx.S0 = 0u;
		memory.WriteU32(ctx.SP + 92, ctx.RA);
		memory.WriteU32(ctx.SP + 88, ctx.S6);
		memory.WriteU32(ctx.SP + 80, ctx.S4);
		memory.WriteU32(ctx.SP + 76, ctx.S3);
		memory.WriteU32(ctx.SP + 68, ctx.S1);
		// SP+48..55 holds halfwords x, y, width 16 and height 1 for LoadImage; y is filled in for
		// each step.
		ctx.V1 = memory.ReadU16(ctx.S2);
		ctx.V0 = 16u;
		memory.WriteU16(ctx.SP + 52u, (ushort)ctx.V0);
		ctx.V0 = 1u;
		ctx.S1 = ctx.A3;
		// Indices are cut to 16 bits and scaled by 32 bytes, one row of sixteen halfwords each,
		// from a shared base. S4 is the start row and S3 the end row.
		ctx.A1 &= 65535u;
		ctx.A1 <<= 5;
		memory.WriteU16(ctx.SP + 54u, (ushort)ctx.V0);
		ctx.V0 = 2147942400u;
		ctx.V0 -= 13364u;
		ctx.S4 = ctx.A1 + ctx.V0;
		ctx.A2 &= 65535u;
		ctx.A2 <<= 5;
		ctx.S3 = ctx.A2 + ctx.V0;
		// With a step count of zero or less, nothing is blended or uploaded.
		if ((int)ctx.S1 <= 0) {
			memory.WriteU16(ctx.SP + 48u, (ushort)ctx.V1);
		} else {
			memory.WriteU16(ctx.SP + 48u, (ushort)ctx.V1);
			// S6 is 1.0 in 12-bit fixed point. Step s uses weight t = (s << 12) / S1, so S1 = 4
			// gives t = 0, 1024, 2048 and 3072, and the end row is never reached in full.
			ctx.S6 = 4096u;
			ctx.V0 = ctx.S0 << 12;
			do {
				Interrupts.Poll(ctx, mem);
				// The signed division sets LO and HI, and Bios.Break runs on a zero divisor or on
				// the most negative value divided by -1. S1 is positive here, so neither case
				// arises.
				if (ctx.S1 != 0u) {
					if (ctx.V0 == 2147483648u && ctx.S1 == 4294967295u) {
						ctx.LO = 2147483648u;
						ctx.HI = 0u;
					} else {
						ctx.LO = (uint)((int)ctx.V0 / (int)ctx.S1);
						ctx.HI = (uint)((int)ctx.V0 % (int)ctx.S1);
					}
				}
				if (ctx.S1 == 0u) {
					Bios.Break(ctx, mem);
				}
				ctx.At = 4294967295u;
				if (ctx.S1 != ctx.At) {
					ctx.At = 2147483648u;
				} else {
					ctx.At = 2147483648u;
					if (ctx.V0 == ctx.At) {
						Bios.Break(ctx, mem);
					}
				}
				ctx.T5 = ctx.LO;
				ctx.T4 = 0u;
				ctx.T3 = ctx.S3;
				ctx.T2 = ctx.S4;
				// T5 weights the end row and T6 = 4096 - t weights the start row.
				ctx.T6 = ctx.S6 - ctx.T5;
				do {
					Interrupts.Poll(ctx, mem);
					// Each entry splits into 5-bit fields at bits 0, 5 and 10, and every field
					// becomes (start * T6 + end * T5) >> 12. For example, start 31, end 0 and t =
					// 1024 give (31 * 3072) >> 12 = 23.
					ctx.A1 = memory.ReadU16(ctx.T2);
					ctx.V0 = ctx.A1 & 31u;
					long prod2 = (long)(int)ctx.V0 * (int)ctx.T6;
					ctx.LO = (uint)prod2;
					ctx.HI = (uint)(prod2 >> 32);
					ctx.T0 = memory.ReadU16(ctx.T3);
					ctx.A3 = ctx.LO;
					ctx.V0 = ctx.T0 & 31u;
					long prod1 = (long)(int)ctx.V0 * (int)ctx.T5;
					ctx.LO = (uint)prod1; 
					ctx.HI = (uint)(prod1 >> 32);
					ctx.A0 = memory.ReadU16(ctx.T2);
					ctx.T1 = ctx.LO;
					ctx.V0 = ctx.A0 >> 5;
					ctx.V0 &= 31u;
					long prod4 = (long)(int)ctx.V0 * (int)ctx.T6;
					ctx.LO = (uint)prod4;
					ctx.HI = (uint)(prod4 >> 32);
					ctx.V1 = memory.ReadU16(ctx.T3);
					ctx.A2 = ctx.LO;
					ctx.V0 = ctx.V1 >> 5;
					ctx.V0 &= 31u;
					long prod3 = (long)(int)ctx.V0 * (int)ctx.T5;
					ctx.LO = (uint)prod3;
					ctx.HI = (uint)(prod3 >> 32);
					ctx.V0 = ctx.LO;
					ctx.A0 = ctx.A0 >> 10;
					ctx.A0 &= 31u;
					long prod6 = (long)(int)ctx.A0 * (int)ctx.T6;
					ctx.LO = (uint)prod6;
					ctx.HI = (uint)(prod6 >> 32);
					ctx.T3 = ctx.T3 + 2u;
					ctx.T2 = ctx.T2 + 2u;
					// Bit 15 of the result is set when it is set in either source entry.
					ctx.A1 &= 32768u;
					ctx.T0 &= 32768u;
					ctx.A1 |= ctx.T0;
					ctx.A0 = ctx.LO;
					ctx.V1 = ctx.V1 >> 10;
					ctx.V1 &= 31u;
					long prod5 = (long)(int)ctx.V1 * (int)ctx.T5;
					ctx.LO = (uint)prod5;
					ctx.HI = (uint)(prod5 >> 32);
					ctx.T0 = ctx.SP + 16u;
					ctx.A3 = ctx.A3 + ctx.T1;
					ctx.A3 = ctx.A3 >> 12;
					ctx.A1 |= ctx.A3;
					ctx.A2 = ctx.A2 + ctx.V0;
					ctx.A2 = ctx.A2 >> 12;
					ctx.A2 = ctx.A2 << 5;
					ctx.A1 |= ctx.A2;
					// V1 is the current entry's slot in the 16-halfword buffer at SP+16, taken
					// before T4 advances. The break skips the store for the sixteenth entry, and
					// the store after the loop writes it.
					ctx.V1 = ctx.T4 << 1;
					ctx.T4 = ctx.T4 + 1u;
					ctx.V1 = ctx.V1 + ctx.T0;
					ctx.V0 = ctx.LO;
					ctx.A0 = ctx.A0 + ctx.V0;
					ctx.A0 = ctx.A0 >> 12;
					ctx.A0 = ctx.A0 << 10;
					ctx.A1 |= ctx.A0;
					ctx.V0 = (uint)((int)ctx.T4 < 16 ? 1 : 0);
					if (ctx.V0 == 0u) {
						break;
					}
					memory.WriteU16(ctx.V1, (ushort)ctx.A1);
				} while (true);
				memory.WriteU16(ctx.V1, (ushort)ctx.A1);
				// Uploads the blended row to x, y + s, asks GetClut for that spot, and stores the
				// result at slot S5 + s of a halfword table at a fixed address.
				ctx.A0 = ctx.SP + 48u;
				ctx.V0 = memory.ReadU16(ctx.S2 + 2u);
				ctx.A1 = ctx.T0;
				ctx.V0 = ctx.V0 + ctx.S0;
				memory.WriteU16(ctx.SP + 50u, (ushort)ctx.V0);
				ctx.RA = 0x801C1B50;
				SoTN_main.LoadImage(ctx, mem);
				ctx.A0 = (uint)(short)memory.ReadU16(ctx.SP + 48u);
				ctx.A1 = (uint)(short)memory.ReadU16(ctx.SP + 50u);
				ctx.RA = 0x801C1B60;
				SoTN_main.GetClut(ctx, mem);
				ctx.V1 = ctx.S5 + ctx.S0;
				ctx.S0 = ctx.S0 + 1u;
				ctx.V1 = ctx.V1 << 1;
				ctx.At = 2147745792u;
				ctx.At = ctx.At + ctx.V1;
				memory.WriteU16(ctx.At - 16124u, (ushort)ctx.V0);
				// Steps continue while s < S1, compared signed.
				ctx.V0 = (uint)((int)ctx.S0 < (int)ctx.S1 ? 1 : 0);
				if (ctx.V0 == 0u) {
					break;
				}
				ctx.V0 = ctx.S0 << 12;
			} while (true);
			ctx.V0 = ctx.S0 << 12;
		}
		// Restores RA and the saved registers from the frame and releases the 96 bytes.
		ctx.RA = memory.ReadU32(ctx.SP + 92u);
		ctx.S6 = memory.ReadU32(ctx.SP + 88u);
		ctx.S5 = memory.ReadU32(ctx.SP + 84u);
		ctx.S4 = memory.ReadU32(ctx.SP + 80u);
		ctx.S3 = memory.ReadU32(ctx.SP + 76u);
		ctx.S2 = memory.ReadU32(ctx.SP + 72u);
		ctx.S1 = memory.ReadU32(ctx.SP + 68u);
		ctx.S0 = memory.ReadU32(ctx.SP + 64u);
		ctx.SP += 96u;
		return;
	}
}
