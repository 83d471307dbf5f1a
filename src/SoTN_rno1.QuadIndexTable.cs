/*
 * Splits a four-corner record into four smaller ones by building 3x3 grids of corner values and
 * their midpoints. Each piece is then either subdivided again or, at the last level, copied over
 * the next node of a linked list. RNO1_UnkRecursivePrimFunc2 takes the source record in A0, a
 * depth in A1, the first list node in A2 and a scratch area in A3. It returns in V0 the next
 * unused node, or 0 once the list runs out. The helpers do the unaligned copies and the rounded
 * averages.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_rno1 {
		/// <summary>
		/// Read as rows of four signed 16-bit grid indices, 8 bytes per row; each call reads four
		/// rows, one per sub-quad.
		/// </summary>
		const uint QuadIndexTable = 0x801817E0u;
		/// <summary>
		/// Loaded into RA before the self-call, so the callee saves and restores this value at
		/// SP+60.
		/// </summary>
		const uint RecursiveReturnAddress = 0x801B2284u;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RNO1_UnkRecursivePrimFunc2(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			// Callee-saved registers and RA sit at 24..60; SP+16 keeps T4 across the recursive
			// call, because the callee overwrites T4 with its own A1.
			c.SP = c.SP - 64u;
			mem.WriteU32(c.SP + 44u, c.S5);
			c.S5 = c.A0;
			c.T4 = c.A1;
			c.T3 = c.A2;
			mem.WriteU32(c.SP + 52u, c.S7);
			c.S7 = c.A3;
			mem.WriteU32(c.SP + 60u, c.RA);
			mem.WriteU32(c.SP + 56u, c.FP);
			mem.WriteU32(c.SP + 48u, c.S6);
			mem.WriteU32(c.SP + 40u, c.S4);
			mem.WriteU32(c.SP + 36u, c.S3);
			mem.WriteU32(c.SP + 32u, c.S2);
			mem.WriteU32(c.SP + 28u, c.S1);
			mem.WriteU32(c.SP + 24u, c.S0);

			// With no list node there is nowhere to write, so 0 is returned at once.
			if (c.T3 == 0u) {
				c.V0 = 0u;
			} else {
				// Scratch layout from A3: +0 is the record copy (52 bytes), +52 the colour grid
				// (nine 4-byte entries), +88 the position grid (nine 4-byte entries) and +124 the
				// texture grid (nine 2-byte entries, 20 reserved). The next level gets +144.
				c.S4 = c.S7;
				c.S7 = c.S7 + 52u;
				c.S2 = c.S7;

				// Corner colours and their midpoints.
				CopyUnalignedWord(c, mem, c.S5 + 4u, c.S2);
				CopyUnalignedWord(c, mem, c.S5 + 16u, c.S2 + 8u);
				CopyUnalignedWord(c, mem, c.S5 + 28u, c.S2 + 24u);
				CopyUnalignedWord(c, mem, c.S5 + 40u, c.S2 + 32u);

				c.S7 = c.S7 + 36u;
				c.S3 = c.S7;
				c.S7 = c.S7 + 36u;
				c.S1 = c.S7;
				c.S7 = c.S7 + 20u;

				// Entry k sits at 4*k, with corners at 0, 2, 6 and 8. Edges average two corners,
				// and the centre (4) averages edges 3 and 5; only the first three bytes are
				// averaged.
				AverageU8(mem, c.S2 + 4u, c.S2, c.S2 + 8u);
				AverageU8(mem, c.S2 + 5u, c.S2 + 1u, c.S2 + 9u);
				AverageU8(mem, c.S2 + 6u, c.S2 + 2u, c.S2 + 10u);
				AverageU8(mem, c.S2 + 28u, c.S2 + 24u, c.S2 + 32u);
				AverageU8(mem, c.S2 + 29u, c.S2 + 25u, c.S2 + 33u);
				AverageU8(mem, c.S2 + 30u, c.S2 + 26u, c.S2 + 34u);
				AverageU8(mem, c.S2 + 12u, c.S2, c.S2 + 24u);
				AverageU8(mem, c.S2 + 13u, c.S2 + 1u, c.S2 + 25u);
				AverageU8(mem, c.S2 + 14u, c.S2 + 2u, c.S2 + 26u);
				AverageU8(mem, c.S2 + 20u, c.S2 + 8u, c.S2 + 32u);
				AverageU8(mem, c.S2 + 21u, c.S2 + 9u, c.S2 + 33u);
				AverageU8(mem, c.S2 + 22u, c.S2 + 10u, c.S2 + 34u);
				AverageU8(mem, c.S2 + 16u, c.S2 + 12u, c.S2 + 20u);
				AverageU8(mem, c.S2 + 17u, c.S2 + 13u, c.S2 + 21u);
				AverageU8(mem, c.S2 + 18u, c.S2 + 14u, c.S2 + 22u);

				// Corner texture coordinates and their midpoints.
				CopyBytePair(mem, c.S5 + 12u, c.S1);
				CopyBytePair(mem, c.S5 + 24u, c.S1 + 4u);
				CopyBytePair(mem, c.S5 + 36u, c.S1 + 12u);
				CopyBytePair(mem, c.S5 + 48u, c.S1 + 16u);

				// Same 3x3 scheme with 2-byte entries, so entry k is at 2*k.
				AverageU8(mem, c.S1 + 2u, c.S1, c.S1 + 4u);
				AverageU8(mem, c.S1 + 3u, c.S1 + 1u, c.S1 + 5u);
				AverageU8(mem, c.S1 + 14u, c.S1 + 12u, c.S1 + 16u);
				AverageU8(mem, c.S1 + 15u, c.S1 + 13u, c.S1 + 17u);
				AverageU8(mem, c.S1 + 6u, c.S1, c.S1 + 12u);
				AverageU8(mem, c.S1 + 7u, c.S1 + 1u, c.S1 + 13u);
				AverageU8(mem, c.S1 + 10u, c.S1 + 4u, c.S1 + 16u);
				AverageU8(mem, c.S1 + 11u, c.S1 + 5u, c.S1 + 17u);
				AverageU8(mem, c.S1 + 8u, c.S1 + 6u, c.S1 + 10u);
				AverageU8(mem, c.S1 + 9u, c.S1 + 7u, c.S1 + 11u);

				// Corner positions and their midpoints.
				CopyUnalignedWord(c, mem, c.S5 + 8u, c.S3);
				CopyUnalignedWord(c, mem, c.S5 + 20u, c.S3 + 8u);
				CopyUnalignedWord(c, mem, c.S5 + 32u, c.S3 + 24u);
				CopyUnalignedWord(c, mem, c.S5 + 44u, c.S3 + 32u);

				// Each entry holds two signed 16-bit halves, averaged separately.
				AverageS16(mem, c.S3 + 4u, c.S3, c.S3 + 8u);
				AverageS16(mem, c.S3 + 6u, c.S3 + 2u, c.S3 + 10u);
				AverageS16(mem, c.S3 + 28u, c.S3 + 24u, c.S3 + 32u);
				AverageS16(mem, c.S3 + 30u, c.S3 + 26u, c.S3 + 34u);
				AverageS16(mem, c.S3 + 12u, c.S3, c.S3 + 24u);
				AverageS16(mem, c.S3 + 14u, c.S3 + 2u, c.S3 + 26u);
				AverageS16(mem, c.S3 + 20u, c.S3 + 8u, c.S3 + 32u);
				AverageS16(mem, c.S3 + 22u, c.S3 + 10u, c.S3 + 34u);
				AverageS16(mem, c.S3 + 16u, c.S3 + 12u, c.S3 + 20u);
				AverageS16(mem, c.S3 + 18u, c.S3 + 14u, c.S3 + 22u);

				// Serves as the template for every sub-quad: each pass overwrites only the corner
				// fields and byte 7.
				CopyPrim(c, m, mem, c.S5, c.S4);

				c.S0 = QuadIndexTable;
				c.S6 = 0u;
				c.FP = c.S4 + 48u;
				while (true) {
					Interrupts.Poll(c, m);
					// Sign-extended, then scaled by 2 for the texture grid and by 4 for the colour
					// and position grids.
					uint i0 = (uint)(short)mem.ReadU16(c.S0);
					uint i1 = (uint)(short)mem.ReadU16(c.S0 + 2u);
					uint i2 = (uint)(short)mem.ReadU16(c.S0 + 4u);
					uint i3 = (uint)(short)mem.ReadU16(c.S0 + 6u);
					c.S0 = c.S0 + 8u;

					CopyBytePair(mem, c.S1 + (i0 << 1), c.S4 + 12u);
					CopyBytePair(mem, c.S1 + (i1 << 1), c.S4 + 24u);
					CopyBytePair(mem, c.S1 + (i2 << 1), c.S4 + 36u);
					CopyBytePair(mem, c.S1 + (i3 << 1), c.S4 + 48u);

					CopyUnalignedWord(c, mem, c.S3 + (i0 << 2), c.S4 + 8u);
					CopyUnalignedWord(c, mem, c.S3 + (i1 << 2), c.S4 + 20u);
					CopyUnalignedWord(c, mem, c.S3 + (i2 << 2), c.S4 + 32u);
					CopyUnalignedWord(c, mem, c.S3 + (i3 << 2), c.S4 + 44u);

					CopyUnalignedWord(c, mem, c.S2 + (i0 << 2), c.S4 + 4u);
					CopyUnalignedWord(c, mem, c.S2 + (i1 << 2), c.S4 + 16u);
					CopyUnalignedWord(c, mem, c.S2 + (i2 << 2), c.S4 + 28u);
					CopyUnalignedWord(c, mem, c.S2 + (i3 << 2), c.S4 + 40u);

					// The colour copy to +4 also overwrote byte 7 with the grid entry's fourth
					// byte, so it is restored from the source.
					mem.WriteU8(c.S4 + 7u, mem.ReadU8(c.S5 + 7u));

					// Above depth 1 the piece is split again, and the recursion's returned node
					// becomes the next target. Depth d fills up to 4^d nodes, e.g. 16 for depth 2.
					if (c.T4 != 1u) {
						c.A0 = c.S4;
						c.A1 = c.T4 - 1u;
						c.A2 = c.T3;
						c.A3 = c.S7;
						mem.WriteU32(c.SP + 16u, c.T4);
						c.RA = RecursiveReturnAddress;
						RNO1_UnkRecursivePrimFunc2(c, m);
						c.T3 = c.V0;
						c.T4 = mem.ReadU32(c.SP + 16u);
					} else {
						// The node's first word is saved before the 52-byte copy and written back,
						// so the node still links onward.
						uint next = mem.ReadU32(c.T3);
						CopyPrim(c, m, mem, c.S4, c.T3);
						mem.WriteU32(c.T3, next);
						c.T3 = next;
						// A zero link stops this loop early. Any later call given node 0 returns
						// at once.
						if (c.T3 == 0u) {
							c.S6 = c.S6 + 1u;
							c.V0 = 0u;
							break;
						}
					}

					c.S6 = c.S6 + 1u;
					c.V0 = c.T3;
					// Four passes, one per sub-quad; V0 carries the next free node back.
					if ((int)c.S6 >= 4) {
						break;
					}
				}
			}

			c.RA = mem.ReadU32(c.SP + 60u);
			c.FP = mem.ReadU32(c.SP + 56u);
			c.S7 = mem.ReadU32(c.SP + 52u);
			c.S6 = mem.ReadU32(c.SP + 48u);
			c.S5 = mem.ReadU32(c.SP + 44u);
			c.S4 = mem.ReadU32(c.SP + 40u);
			c.S3 = mem.ReadU32(c.SP + 36u);
			c.S2 = mem.ReadU32(c.SP + 32u);
			c.S1 = mem.ReadU32(c.SP + 28u);
			c.S0 = mem.ReadU32(c.SP + 24u);
			c.SP = c.SP + 64u;
		}

		static void CopyUnalignedWord(CpuContext c, PSMemory mem, uint src, uint dst) {
			// Partial left and right accesses move four bytes at any alignment, using V0 as the
			// carrier, so its old value is lost.
			c.V0 = mem.ReadWordLeft(c.V0, src + 3u);
			c.V0 = mem.ReadWordRight(c.V0, src);
			mem.WriteWordLeft(dst + 3u, c.V0);
			mem.WriteWordRight(dst, c.V0);
		}

		static void CopyBytePair(PSMemory mem, uint src, uint dst) {
			byte first = mem.ReadU8(src);
			byte second = mem.ReadU8(src + 1u);
			mem.WriteU8(dst, first);
			mem.WriteU8(dst + 1u, second);
		}

		static void AverageU8(PSMemory mem, uint dst, uint srcA, uint srcB) {
			// Rounds half up: 10 and 13 give 24 >> 1 = 12.
			int sum = mem.ReadU8(srcA) + mem.ReadU8(srcB) + 1;
			mem.WriteU8(dst, (byte)(sum >> 1));
		}

		static void AverageS16(PSMemory mem, uint dst, uint srcA, uint srcB) {
			// Signed sum with an arithmetic shift: 100 and -3 give 98 >> 1 = 49, and -3 and 0 give
			// -2 >> 1 = -1.
			int sum = (short)mem.ReadU16(srcA) + (short)mem.ReadU16(srcB) + 1;
			mem.WriteU16(dst, (ushort)(sum >> 1));
		}

		static void CopyPrim(CpuContext c, IMemory m, PSMemory mem, uint src, uint dst) {
			// Copies 52 bytes: three 16-byte blocks, then the word at 48.
			for (uint offset = 0u; offset < 48u; offset += 16u) {
				Interrupts.Poll(c, m);
				uint w0 = mem.ReadU32(src + offset);
				uint w1 = mem.ReadU32(src + offset + 4u);
				uint w2 = mem.ReadU32(src + offset + 8u);
				uint w3 = mem.ReadU32(src + offset + 12u);
				mem.WriteU32(dst + offset, w0);
				mem.WriteU32(dst + offset + 4u, w1);
				mem.WriteU32(dst + offset + 8u, w2);
				mem.WriteU32(dst + offset + 12u, w3);
			}
			mem.WriteU32(dst + 48u, mem.ReadU32(src + 48u));
		}
	}
}
