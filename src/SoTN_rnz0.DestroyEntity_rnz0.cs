/*
 * These methods operate on a CpuContext register file and a PSMemory. Arguments arrive in A0–A3
 * and results return in V0. Routines that make calls save S registers and RA in a frame below SP
 * and restore them before returning. Most routines work on 188-byte records. Several read the
 * current record's address from one fixed word and compare it against the first record of the
 * array that DestroyEntitiesFromIndex walks. The collision routines pass probe points to a routine
 * reached through a fixed function-pointer slot, and they read the flags it writes into a stack
 * buffer.
 */
using System.Runtime.CompilerServices;
using Dispatcher = ZalriVel.Runtime.Dispatch.Dispatcher;
using Interrupts = ZalriVel.Runtime.Interrupts;
using CpuContext = ZalriVel.Runtime.Context.CpuContext;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;
using IMemory = ZalriVel.Runtime.Memory.IMemory;

#pragma warning disable CS8625
namespace Recompiled
{
	public static partial class SoTN_rnz0 {
		/// <summary>
		/// Takes a record address in A0 and zeroes all 47 of its words (188 bytes). Before that, if
		/// bit 0x800000 of the word at +52 is set, it calls the routine whose address is stored at
		/// a fixed slot, passing the word at +100 in A0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DestroyEntity_rnz0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			// S0 keeps the record address across the indirect call, which is free to change A0.
			c.SP = c.SP - 24;
			mem.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 20, c.RA);
			c.V0 = mem.ReadU32(c.S0 + 52);
			c.V1 = 8388608;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0) {
				c.V0 = 2147745792;
				c.V0 = mem.ReadU32(c.V0 - 14412);
				c.A0 = mem.ReadU32(c.S0 + 100);
				c.RA = 2149253204;
				Dispatcher.Call(c, m, c.V0);
			}
			// The loop writes before it tests, so it clears words 0 through 46. For example, after
			// the write with V1 = 47, the test 47 < 47 fails and the loop ends.
			c.A0 = c.S0;
			c.A1 = 47;
			c.V1 = 0;
			while (true) {
				Interrupts.Poll(c, m);
				mem.WriteU32(c.A0, 0);
				c.V1 = c.V1 + 1;
				c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
				if (c.V0 == 0) {
					break;
				}
				c.A0 = c.A0 + 4;
			}
			// A0 finishes 188 bytes past the record start. Nothing in this method reads it
			// afterwards.
			c.A0 = c.A0 + 4;
			c.RA = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}
		/// <summary>
		/// Takes a 16-bit index in A0 and, for each 188-byte record from that index to a fixed end
		/// address, dispatches a call to one fixed address with the record address in A0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DestroyEntitiesFromIndex_rnz0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 32;
			// The shift pair sign-extends the low halfword, so only the lower 16 bits of A0 count
			// as the index.
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			// Computes index × 188 as ((3i << 4) − i) << 2. For example, i = 2 gives ((6 << 4) −
			// 2) × 4 = 376.
			c.V0 = c.A0 << 1;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 4;
			c.V0 = c.V0 - c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 2147942400;
			c.V1 = c.V1 + 13272;
			mem.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.V0 + c.V1;
			c.V1 = 2148007936;
			c.V1 = c.V1 - 4324;
			// This is an unsigned comparison. If the start address is not below the end, no call
			// is made.
			c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);
			mem.WriteU32(c.SP + 24, c.RA);
			if (c.V0 == 0) {
				mem.WriteU32(c.SP + 20, c.S1);
			} else {
				mem.WriteU32(c.SP + 20, c.S1);
				c.S1 = c.V1;
				do {
					Interrupts.Poll(c, m);
					c.A0 = c.S0;
					c.RA = 2149253340;
					Dispatcher.Call(c, m, 2149253148);
					// Each record is 188 bytes, the same size DestroyEntity clears.
					c.S0 = c.S0 + 188;
					c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);
				} while (c.V0 != 0);
			}
			c.RA = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}
		/// <summary>
		/// Reads the halfword at +50 of the record in A0. If it is nonzero, the routine sets bit
		/// (n−1) in a bit array of 32-bit words at a fixed address.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void PreventEntityFromRespawning_rnz0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.A0 = mem.ReadU16(c.A0 + 50);
			// A value of zero leaves the array untouched.
			if (c.A0 == 0) {
				c.A0 = c.A0 - 1;
				return;
			}
			c.A0 = c.A0 - 1;
			// The word offset is (n−1)/32 × 4 and the bit is (n−1) mod 32. For example, n = 37
			// gives 36, which is word 1 (offset 4), bit 4.
			c.V1 = c.A0 >> 5;
			c.V1 = c.V1 & 65535;
			c.V0 = 2148073472;
			c.V0 = c.V0 + 29736;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.A0 = c.A0 & 31;
			c.V0 = 1;
			c.A1 = mem.ReadU32(c.V1);
			c.V0 = c.V0 << ((int)c.A0 & 31);
			c.V0 = c.V0 | c.A1;
			mem.WriteU32(c.V1, c.V0);
		}
		/// <summary>
		/// Steps a frame table for the record in A1. The table in A0 is a sequence of byte pairs: a
		/// duration followed by a frame value. The halfword at +80 is the pair index, +82 is the
		/// countdown, and +86 receives the frame value. The routine returns 1 while a frame is
		/// held, 129 when it moves to a new pair, and 0 when it restarts or reaches a 255 marker.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AnimateEntity_rnz0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.A3 = 0;
			c.V0 = mem.ReadU16(c.A1 + 80);
			c.V1 = (uint)(short)mem.ReadU16(c.A1 + 82);
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 & 65535;
			// While the countdown is nonzero, the code only decrements it and rewrites +86 from
			// the byte before A2. That byte is the frame value of the current pair, because the
			// index already points past it.
			if (c.V1 != 0) {
				c.A2 = c.A0 + c.V0;
			} else {
				c.A2 = c.A0 + c.V0;
				c.V1 = mem.ReadU8(c.A2);
				// A duration byte of 0 restarts the table from pair 0.
				if (c.V1 == 0) {
					c.V0 = 255;
				} else {
					c.V0 = 255;
					// A duration byte of 255 returns 0 and leaves every field unchanged, so the
					// animation stops on its last pair.
					if (c.V1 != c.V0) {
						c.A3 = 128;
					} else {
						c.A3 = 128;
						c.V0 = 0;
						return;
					}
					// Loads the new pair and advances the index, then falls into the tick. For
					// example, with table {3,10,…}, index 0 and countdown 0, the countdown becomes
					// 3, then 2 after the tick, +86 becomes 10, and the result is 129.
					c.V0 = mem.ReadU8(c.A2);
					c.A2 = c.A2 + 1;
					mem.WriteU16(c.A1 + 82, (ushort)c.V0);
					c.V1 = mem.ReadU8(c.A2);
					c.V0 = mem.ReadU16(c.A1 + 80);
					c.A2 = c.A2 + 1;
					c.V0 = c.V0 + 1;
					mem.WriteU16(c.A1 + 80, (ushort)c.V0);
					mem.WriteU16(c.A1 + 86, (ushort)c.V1);
					goto tickFrame;
				}
				// On restart, pair 0 is loaded without a tick, so its countdown is not decremented
				// on this call.
				c.A2 = c.A0;
				mem.WriteU16(c.A1 + 80, 0);
				mem.WriteU16(c.A1 + 82, 0);
				c.V1 = mem.ReadU8(c.A2);
				c.V0 = 0;
				mem.WriteU16(c.A1 + 82, (ushort)c.V1);
				c.V1 = mem.ReadU16(c.A1 + 80);
				c.A0 = mem.ReadU8(c.A2 + 1);
				c.V1 = c.V1 + 1;
				mem.WriteU16(c.A1 + 80, (ushort)c.V1);
				mem.WriteU16(c.A1 + 86, (ushort)c.A0);
				return;
			}
// V0 becomes A3|1. A3 is 0 on the holding path and 128 after an advance.
tickFrame:
			c.V1 = mem.ReadU16(c.A1 + 82);
			c.V0 = c.A3 | 1;
			c.V1 = c.V1 - 1;
			mem.WriteU16(c.A1 + 82, (ushort)c.V1);
			c.V1 = mem.ReadU8(c.A2 - 1);
			c.V0 = c.V0 & 255;
			mem.WriteU16(c.A1 + 86, (ushort)c.V1);
		}
		/// <summary>
		/// Behaves like AnimateEntity, with two differences. Every loaded duration adds the byte at
		/// +187. On restart, +187 is re-rolled from Random_rnz0 scaled by the low byte of A2. S1
		/// walks the table, S0 holds the record, and S2 keeps A2 across the Random_rnz0 call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UnkAnimFunc_rnz0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 32;
			mem.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A1;
			mem.WriteU32(c.SP + 28, c.RA);
			mem.WriteU32(c.SP + 24, c.S2);
			mem.WriteU32(c.SP + 20, c.S1);
			c.V0 = mem.ReadU16(c.S0 + 80);
			c.A1 = 0;
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 & 65535;
			c.S1 = c.A0 + c.V0;
			c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
			if (c.V0 != 0) {
				c.S2 = c.A2;
			} else {
				c.S2 = c.A2;
				c.V1 = mem.ReadU8(c.S1);
				if (c.V1 == 0) {
					c.V0 = 255;
				} else {
					c.V0 = 255;
					if (c.V1 != c.V0) {
						c.A1 = 128;
					} else {
						c.A1 = 128;
						c.V0 = 0;
						goto epilogue;
					}
					c.V0 = mem.ReadU8(c.S1);
					c.S1 = c.S1 + 1;
					c.V1 = mem.ReadU8(c.S0 + 187);
					c.V0 = c.V0 + c.V1;
					mem.WriteU16(c.S0 + 82, (ushort)c.V0);
					c.V1 = mem.ReadU8(c.S1);
					c.V0 = mem.ReadU16(c.S0 + 80);
					c.S1 = c.S1 + 1;
					c.V0 = c.V0 + 1;
					mem.WriteU16(c.S0 + 80, (ushort)c.V0);
					mem.WriteU16(c.S0 + 86, (ushort)c.V1);
					goto tickFrame;
				}
				c.S1 = c.A0;
				mem.WriteU16(c.S0 + 80, 0);
				mem.WriteU16(c.S0 + 82, 0);
				c.RA = 2149253796;
				Random_rnz0(c, m);
				c.V1 = c.S2 & 255;
				// Stores (A2 & 255) × random >> 8 as a byte. For example, A2 = 64 and a random
				// value of 200 give 12800 >> 8 = 50. Only the low 8 bits are kept.
				long product = (long)(int)c.V1 * (int)c.V0;
				c.LO = (uint)product;
				c.HI = (uint)(product >> 32);
				c.V0 = c.LO;
				c.V0 = (uint)((int)c.V0 >> 8);
				mem.WriteU8(c.S0 + 187, (byte)c.V0);
				c.V1 = mem.ReadU8(c.S1);
				c.A0 = mem.ReadU8(c.S0 + 187);
				c.V0 = 0;
				c.V1 = c.V1 + c.A0;
				mem.WriteU16(c.S0 + 82, (ushort)c.V1);
				c.V1 = mem.ReadU16(c.S0 + 80);
				c.A0 = mem.ReadU8(c.S1 + 1);
				c.V1 = c.V1 + 1;
				mem.WriteU16(c.S0 + 80, (ushort)c.V1);
				mem.WriteU16(c.S0 + 86, (ushort)c.A0);
				goto epilogue;
			}
tickFrame:
			c.V1 = mem.ReadU16(c.S0 + 82);
			c.V0 = c.A1 | 1;
			c.V1 = c.V1 - 1;
			mem.WriteU16(c.S0 + 82, (ushort)c.V1);
			c.V1 = mem.ReadU8(c.S1 - 1);
			c.V0 = c.V0 & 255;
			mem.WriteU16(c.S0 + 86, (ushort)c.V1);
epilogue:
			c.RA = mem.ReadU32(c.SP + 28);
			c.S2 = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}
		/// <summary>
		/// Returns in V0 the absolute 16-bit difference between the halfword at +2 of the current
		/// record and the halfword at +2 of the first array record (base + 13272 + 2 = 13274).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetDistanceToPlayerX_rnz0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			c.V1 = mem.ReadU16(c.V0 + 2);
			c.V0 = 2147942400;
			c.V0 = mem.ReadU16(c.V0 + 13274);
			c.V1 = c.V1 - c.V0;
			// The sign is taken from bit 15 of the difference, not bit 31. For example, 100 − 300
			// yields the low halfword −200, which is negated to 200.
			c.V0 = c.V1 << 16;
			if ((int)c.V0 >= 0) {
				c.A0 = c.V1;
			} else {
				c.A0 = c.V1;
				c.A0 = 0u - c.V1;
			}
			c.V0 = c.A0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
		}
		/// <summary>
		/// Works like the X version but uses the signed halfwords at +6 (13272 + 6 = 13278) and a
		/// full 32-bit difference. Because nothing is truncated, the result can reach 65535.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetDistanceToPlayerY_rnz0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			c.V1 = (uint)(short)mem.ReadU16(c.V0 + 6);
			c.V0 = 2147942400;
			c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
			c.V0 = c.V1 - c.V0;
			if ((int)c.V0 < 0) {
				c.V0 = 0u - c.V0;
			}
		}
		/// <summary>
		/// Returns a 2-bit mask in V0. Bit 0 is set when the first record's +2 value is less than
		/// the current record's, and bit 1 when its +6 value is less. For example, a current record
		/// that is greater on both axes gives 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetSideToPlayer_rnz0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.V0 = 2147942400;
			c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
			c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2);
			c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
			c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6);
			c.V0 = 2147942400;
			c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
			c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
			if (c.V0 == 0) {
				c.A0 = c.A1;
			} else {
				c.A0 = c.A1;
				c.A0 = c.A1 | 2;
			}
			c.V0 = c.A0;
		}
		/// <summary>
		/// Adds the word at +8 to the word at +0, and the word at +12 to the word at +4, on the
		/// current record. The halfwords at +2 and +6 that the other routines read lie inside these
		/// two words.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void MoveEntity_rnz0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			c.V1 = mem.ReadU32(c.V0);
			c.A1 = mem.ReadU32(c.V0 + 8);
			c.A0 = mem.ReadU32(c.V0 + 4);
			c.A2 = mem.ReadU32(c.V0 + 12);
			c.V1 = c.V1 + c.A1;
			c.A0 = c.A0 + c.A2;
			mem.WriteU32(c.V0, c.V1);
			mem.WriteU32(c.V0 + 4, c.A0);
		}
		/// <summary>
		/// Adds 0x4000 to the word at +12 unless it already exceeds 0x5FFFF (327680 | 65535). For
		/// example, 0x5C000 becomes 0x60000, and the next call leaves it unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FallEntity_rnz0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.V0 = 327680;
			c.V1 = mem.ReadU32(c.A0 + 12);
			c.V0 = c.V0 | 65535;
			c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
			if (c.V0 != 0) {
				c.V0 = c.V1 + 16384;
				return;
			}
			c.V0 = c.V1 + 16384;
			mem.WriteU32(c.A0 + 12, c.V0);
		}
		/// <summary>
		/// Moves the current record and applies FallEntity. If the word at +12 is then
		/// non-negative, it probes up to four points, each built by adding the next pair of
		/// halfword offsets from A0. A landing clears both velocity words, adjusts +6, clears bit
		/// 0x10000000 of +52, and returns 1. The flag-4 case clears that bit and returns 4.
		/// Otherwise the routine sets the bit and returns 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UnkCollisionFunc3_rnz0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 136;
			mem.WriteU32(c.SP + 104, c.S2);
			c.S2 = c.A0;
			mem.WriteU32(c.SP + 128, c.RA);
			mem.WriteU32(c.SP + 124, c.S7);
			mem.WriteU32(c.SP + 120, c.S6);
			mem.WriteU32(c.SP + 116, c.S5);
			mem.WriteU32(c.SP + 112, c.S4);
			mem.WriteU32(c.SP + 108, c.S3);
			mem.WriteU32(c.SP + 100, c.S1);
			mem.WriteU32(c.SP + 96, c.S0);
			c.RA = 2149254236;
			MoveEntity_rnz0(c, m);
			c.RA = 2149254244;
			FallEntity_rnz0(c, m);
			c.A1 = 2147942400;
			c.A1 = mem.ReadU32(c.A1 - 15432);
			c.V0 = mem.ReadU32(c.A1 + 12);
			if ((int)c.V0 >= 0) {
				c.S3 = 0;
				c.S7 = 2147745792;
				c.S7 = c.S7 - 14404;
				// S6 is 0xEFFFFFFF, the mask that clears bit 0x10000000 in +52.
				c.S6 = 4026466304;
				c.S6 = c.S6 | 65535;
				c.S4 = mem.ReadU16(c.A1 + 2);
				c.S5 = mem.ReadU16(c.A1 + 6);
				do {
					Interrupts.Poll(c, m);
					c.V1 = mem.ReadU16(c.S2);
					c.S2 = c.S2 + 2;
					c.A2 = c.SP + 16;
					c.A3 = 0;
					c.V0 = mem.ReadU16(c.S2);
					// S4 and S5 accumulate the offsets, so each probe point is relative to the
					// previous one rather than to the record.
					c.V1 = c.S4 + c.V1;
					c.S4 = c.V1;
					c.V0 = c.S5 + c.V0;
					c.S5 = c.V0;
					c.V1 = c.V1 << 16;
					c.S1 = (uint)((int)c.V1 >> 16);
					c.A0 = c.S1;
					c.V0 = c.V0 << 16;
					c.S0 = (uint)((int)c.V0 >> 16);
					// The probe routine receives x, y, a result buffer at SP+16, and 0. Its first
					// result word carries the flag bits tested below.
					c.V0 = mem.ReadU32(c.S7);
					c.A1 = c.S0;
					c.RA = 2149254372;
					Dispatcher.Call(c, m, c.V0);
					c.A0 = mem.ReadU32(c.SP + 16);
					c.V0 = c.A0 & 32768;
					if (c.V0 == 0) {
						c.S2 = c.S2 + 2;
					} else {
						c.S2 = c.S2 + 2;
						c.V0 = c.S3 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V1 = 1;
						// When bit 0x8000 is set, only the probe with index 1 is handled here; the
						// others go to the bit 0/2 test.
						if (c.V0 != c.V1) {
							c.V0 = c.A0 & 5;
							goto checkBits0And2;
						}
						c.V0 = c.A0 & 5;
						c.V0 = c.A0 & 1;
						if (c.V0 == 0) {
							c.V0 = c.S3 + 1;
							goto nextProbe;
						}
						c.V0 = c.S3 + 1;
						c.A0 = c.S1;
						// The second probe is 8 units above. If its bit 0 is clear, the record
						// lands, with +6 raised by 4 plus the halfword 24 bytes into the first
						// probe's buffer.
						c.A1 = c.S0 - 8;
						c.A2 = c.SP + 56;
						c.V0 = mem.ReadU32(c.S7);
						c.A3 = 0;
						c.RA = 2149254452;
						Dispatcher.Call(c, m, c.V0);
						c.V0 = mem.ReadU32(c.SP + 56);
						c.V0 = c.V0 & 1;
						if (c.V0 != 0) {
							c.V0 = c.S3 + 1;
							goto nextProbe;
						}
						c.V0 = c.S3 + 1;
						c.A1 = 2147942400;
						c.A1 = mem.ReadU32(c.A1 - 15432);
						c.A2 = mem.ReadU16(c.SP + 40);
						c.A0 = mem.ReadU16(c.A1 + 6);
						c.V1 = mem.ReadU32(c.A1 + 52);
						c.V0 = 1;
						mem.WriteU32(c.A1 + 8, 0);
						mem.WriteU32(c.A1 + 12, 0);
						c.A0 = c.A0 + 4;
						c.A0 = c.A0 + c.A2;
						c.V1 = c.V1 & c.S6;
						mem.WriteU16(c.A1 + 6, (ushort)c.A0);
						mem.WriteU32(c.A1 + 52, c.V1);
						goto epilogue;
					}
					c.V0 = c.A0 & 5;
checkBits0And2:
					if (c.V0 == 0) {
						c.V0 = c.S3 + 1;
					} else {
						c.V0 = c.S3 + 1;
						c.V0 = c.S3 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V1 = 1;
						// The probe with index 1 never lands through the bit 0/2 path.
						if (c.V0 == c.V1) {
							c.V0 = c.S3 + 1;
						} else {
							c.V0 = c.S3 + 1;
							c.V0 = c.A0 & 4;
							// Flag 4 returns 4 without touching position or velocity.
							if (c.V0 == 0) {
								c.V0 = 4;
							} else {
								c.V0 = 4;
								c.A0 = 2147942400;
								c.A0 = mem.ReadU32(c.A0 - 15432);
								c.V1 = mem.ReadU32(c.A0 + 52);
								c.V1 = c.V1 & c.S6;
								mem.WriteU32(c.A0 + 52, c.V1);
								goto epilogue;
							}
							c.A0 = c.S4 << 16;
							c.A0 = (uint)((int)c.A0 >> 16);
							c.A1 = c.S5 << 16;
							c.A1 = (uint)((int)c.A1 >> 16);
							c.A1 = c.A1 - 8;
							c.A2 = c.SP + 56;
							c.V0 = 2147745792;
							c.V0 = mem.ReadU32(c.V0 - 14404);
							c.A3 = 0;
							c.RA = 2149254648;
							Dispatcher.Call(c, m, c.V0);
							c.V0 = mem.ReadU32(c.SP + 56);
							c.V0 = c.V0 & 1;
							if (c.V0 != 0) {
								c.V0 = c.S3 + 1;
							} else {
								c.V0 = c.S3 + 1;
								c.A1 = 2147942400;
								c.A1 = mem.ReadU32(c.A1 - 15432);
								c.A2 = mem.ReadU16(c.SP + 40);
								c.V1 = mem.ReadU16(c.A1 + 6);
								c.A0 = mem.ReadU32(c.A1 + 52);
								c.V0 = 1;
								mem.WriteU32(c.A1 + 8, 0);
								mem.WriteU32(c.A1 + 12, 0);
								c.V1 = c.V1 + c.A2;
								c.A0 = c.A0 & c.S6;
								mem.WriteU16(c.A1 + 6, (ushort)c.V1);
								mem.WriteU32(c.A1 + 52, c.A0);
								goto epilogue;
							}
						}
					}
nextProbe:
					c.S3 = c.V0;
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
				} while (c.V0 != 0);
			}
			// This point is reached with no landing, either because the record was moving upward
			// or because all four probes were exhausted.
			c.V1 = 2147942400;
			c.V1 = mem.ReadU32(c.V1 - 15432);
			c.V0 = 0;
			c.A0 = mem.ReadU32(c.V1 + 52);
			c.A1 = 268435456;
			c.A0 = c.A0 | c.A1;
			mem.WriteU32(c.V1 + 52, c.A0);
epilogue:
			c.RA = mem.ReadU32(c.SP + 128);
			c.S7 = mem.ReadU32(c.SP + 124);
			c.S6 = mem.ReadU32(c.SP + 120);
			c.S5 = mem.ReadU32(c.SP + 116);
			c.S4 = mem.ReadU32(c.SP + 112);
			c.S3 = mem.ReadU32(c.SP + 108);
			c.S2 = mem.ReadU32(c.SP + 104);
			c.S1 = mem.ReadU32(c.SP + 100);
			c.S0 = mem.ReadU32(c.SP + 96);
			c.SP = c.SP + 136;
		}
		/// <summary>
		/// Advances the current record's x word by its x velocity, adds 3 to +6, and probes at the
		/// first offset pair from A0. If bit 0 of the result is clear, it returns 0. Otherwise it
		/// adds the buffer halfword at SP+40 to +6 and, when x velocity is nonzero, probes ahead in
		/// the direction of travel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UnkCollisionFunc2_rnz0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 72;
			mem.WriteU32(c.SP + 56, c.S0);
			c.S0 = c.A0;
			c.A2 = c.SP + 16;
			c.V1 = 2147942400;
			c.V1 = mem.ReadU32(c.V1 - 15432);
			c.A3 = 0;
			mem.WriteU32(c.SP + 68, c.RA);
			mem.WriteU32(c.SP + 64, c.S2);
			mem.WriteU32(c.SP + 60, c.S1);
			c.V0 = mem.ReadU32(c.V1);
			c.A0 = mem.ReadU32(c.V1 + 8);
			c.T0 = mem.ReadU16(c.V1 + 6);
			c.V0 = c.V0 + c.A0;
			c.T0 = c.T0 + 3;
			mem.WriteU32(c.V1, c.V0);
			mem.WriteU16(c.V1 + 6, (ushort)c.T0);
			c.V1 = mem.ReadU16(c.V1 + 2);
			c.V0 = mem.ReadU16(c.S0);
			c.S0 = c.S0 + 2;
			// S1 keeps the probe x and S2 the probe y, which is the new +6 plus the second offset.
			c.S1 = c.V1 + c.V0;
			c.A0 = c.S1 << 16;
			c.V0 = mem.ReadU16(c.S0);
			c.A0 = (uint)((int)c.A0 >> 16);
			c.T0 = c.T0 + c.V0;
			c.A1 = c.T0 << 16;
			c.A1 = (uint)((int)c.A1 >> 16);
			c.V0 = 2147745792;
			c.V0 = mem.ReadU32(c.V0 - 14404);
			c.S2 = c.T0;
			c.RA = 2149254948;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU32(c.SP + 16);
			c.V0 = c.V0 & 1;
			if (c.V0 != 0) {
				c.S0 = c.S0 + 2;
			} else {
				c.S0 = c.S0 + 2;
				c.V0 = 0;
				goto epilogue;
			}
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			c.A0 = mem.ReadU16(c.SP + 40);
			c.V1 = mem.ReadU16(c.V0 + 6);
			c.A1 = mem.ReadU32(c.V0 + 8);
			c.V1 = c.V1 + c.A0;
			// With zero x velocity, the routine returns 1 after the y adjustment.
			if (c.A1 == 0) {
				mem.WriteU16(c.V0 + 6, (ushort)c.V1);
			} else {
				mem.WriteU16(c.V0 + 6, (ushort)c.V1);
				// The third offset is subtracted for negative velocity and added otherwise, so the
				// side probe faces the direction of travel.
				if ((int)c.A1 < 0) {
					c.V0 = mem.ReadU16(c.S0);
					c.S0 = c.S0 + 2;
					c.V0 = c.S1 - c.V0;
				} else {
					c.V0 = mem.ReadU16(c.S0);
					c.S0 = c.S0 + 2;
					c.V0 = c.V0 + c.S1;
				}
				c.V0 = c.V0 << 16;
				c.S1 = (uint)((int)c.V0 >> 16);
				c.A0 = c.S1;
				c.A2 = c.SP + 16;
				c.V0 = mem.ReadU16(c.S0);
				c.A3 = 0;
				c.S0 = c.S2 + c.V0;
				// This probe sits 7 units above the y built from the fourth offset. S2 now holds
				// the address of the function-pointer slot instead of the y value.
				c.A1 = c.S0 - 7;
				c.S2 = 2147745792;
				c.S2 = c.S2 - 14404;
				c.A1 = c.A1 << 16;
				c.V0 = mem.ReadU32(c.S2);
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 2149255104;
				Dispatcher.Call(c, m, c.V0);
				c.V1 = mem.ReadU32(c.SP + 16);
				c.V0 = c.V1 & 1;
				if (c.V0 == 0) {
					c.V1 = c.V1 & 32770;
				} else {
					c.V1 = c.V1 & 32770;
					c.V0 = 2;
					// When bit 0 is set, masking with 0x8002 leaves 2 only if bit 1 is set and bit
					// 15 is clear. That case undoes the x step and returns 255; any other value
					// returns 97.
					if (c.V1 != c.V0) {
						c.V0 = 97;
						goto epilogue;
					}
					c.V0 = 97;
					c.V1 = 2147942400;
					c.V1 = mem.ReadU32(c.V1 - 15432);
					c.A0 = mem.ReadU32(c.V1);
					c.A1 = mem.ReadU32(c.V1 + 8);
					c.V0 = 255;
					goto revertXStep;
				}
				c.A0 = c.S1;
				// A second probe 8 units below decides the rest. If its bit 0 is set, the routine
				// returns 1, or 97 when bit 0x8000 is also set.
				c.A1 = c.S0 + 8;
				c.A1 = c.A1 << 16;
				c.A1 = (uint)((int)c.A1 >> 16);
				c.A2 = c.SP + 16;
				c.V0 = mem.ReadU32(c.S2);
				c.A3 = 0;
				c.RA = 2149255200;
				Dispatcher.Call(c, m, c.V0);
				c.V1 = mem.ReadU32(c.SP + 16);
				c.V0 = c.V1 & 1;
				if (c.V0 == 0) {
					c.V1 = c.V1 & 32768;
				} else {
					c.V1 = c.V1 & 32768;
					if (c.V1 == 0) {
						c.V0 = 1;
						goto epilogue;
					}
					c.V0 = 1;
					c.V0 = 97;
					goto epilogue;
				}
				c.V1 = 2147942400;
				c.V1 = mem.ReadU32(c.V1 - 15432);
				c.A0 = mem.ReadU32(c.V1);
				c.A1 = mem.ReadU32(c.V1 + 8);
				// If neither side probe sets bit 0, the routine undoes the x step and returns 128.
				c.V0 = 128;
revertXStep:
				mem.WriteU32(c.V1 + 8, 0);
				c.A0 = c.A0 - c.A1;
				mem.WriteU32(c.V1, c.A0);
				goto epilogue;
			}
			c.V0 = 1;
epilogue:
			c.RA = mem.ReadU32(c.SP + 68);
			c.S2 = mem.ReadU32(c.SP + 64);
			c.S1 = mem.ReadU32(c.SP + 60);
			c.S0 = mem.ReadU32(c.SP + 56);
			c.SP = c.SP + 72;
		}
	}
}
#pragma warning restore CS8625
