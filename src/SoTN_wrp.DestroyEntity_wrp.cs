/*
 * Implements routines that work directly on a CpuContext register set and a PSMemory image:
 * arguments arrive in A0–A3, results leave in V0, and any S register or RA a routine changes is
 * saved in a stack frame carved from SP and restored before it returns. Most routines share one
 * object pointer read from 0x80070000 - 0x3c48, reading or updating its words at +0, +4, +8, +0xc
 * and +0x34 and its halfwords at +2 and +6. Some compare that object with fields of the first
 * 0xbc-byte record at 0x800733d8, which DestroyEntitiesFromIndex_wrp clears in runs by calling
 * DestroyEntity_wrp per record. The two animation routines step a byte-pair table kept in a
 * record, and the collision routines call routines whose addresses are read from memory through
 * Dispatcher.Call, with UnkCollisionFunc3_wrp running MoveEntity_wrp and then FallEntity_wrp
 * first.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_wrp {
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DestroyEntity_wrp(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;

		// Reserves a 0x18-byte frame; S0 and RA are kept at +0x10 and +0x14 because S0 holds the
		// record pointer and the Dispatcher call below changes RA.
		c.SP -= 0x18;
		mem.WriteU32(c.SP + 0x10, c.S0);
		c.S0 = c.A0;
		mem.WriteU32(c.SP + 0x14, c.RA);
		// Bit 0x800000 of the word at +0x34 decides whether the routine whose address is stored at
		// 0x80040000 - 0x384c is called with the word at +0x64; this must come before the clear,
		// which wipes +0x64.
		c.V0 = mem.ReadU32((uint)(c.S0 + 0x34));
		c.V1 = 0x800000;
		c.V0 &= c.V1;
		if (c.V0 != 0) {
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32((uint)(c.V0 - 0x384c));
			c.A0 = mem.ReadU32((uint)(c.S0 + 0x64));
			c.RA = 0x8018b638;
			Dispatcher.Call(c, m, c.V0);
		}
		// Zeroes 0x2f = 47 words (188 = 0xbc bytes) from the record start; V1 counts 1..47 and the
		// loop exits right after the 47th write, so the extra step after it leaves A0 at start +
		// 0xbc.
		c.A0 = c.S0;
		c.A1 = 0x2f;
		c.V1 = 0x0;
		while (true) {
			Interrupts.Poll(c, m);
			mem.WriteU32(c.A0, 0);
			c.V1 += 0x1;
			c.V0 = ((int)c.V1 < (int)c.A1) ? 1U : 0U;
			if (c.V0 == 0) break;
			c.A0 += 0x4;
		}
		c.A0 += 0x4;
		c.RA = mem.ReadU32((uint)(c.SP + 0x14));
		c.S0 = mem.ReadU32((uint)(c.SP + 0x10));
		c.SP += 0x18;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DestroyEntitiesFromIndex_wrp(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;

		c.SP -= 0x20;
		// Sign-extends the low 16 bits of the index, then the shifts compute ((3*A0 << 4) - A0) <<
		// 2 = 188*A0, the byte offset of record A0; e.g. index 2 gives 0x178.
		c.A0 <<= 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.V0 = c.A0 << 1;
		c.V0 += c.A0;
		c.V0 <<= 4;
		c.V0 -= c.A0;
		c.V0 <<= 2;
		// Records start at 0x800733d8 and the run stops before 0x8007ef1c; the span is 0xbb44 =
		// 47940 bytes, so index 0 clears all 255 records.
		c.V1 = 0x80070000;
		c.V1 += 0x33d8;
		mem.WriteU32(c.SP + 0x10, c.S0);
		c.S0 = c.V0 + c.V1;
		c.V1 = 0x80080000;
		c.V1 -= 0x10e4;
		// The comparison is unsigned, so the do-while only runs when the start lies below the end;
		// S1 is saved on both paths because the shared epilogue restores it.
		c.V0 = (c.S0 < c.V1) ? 1U : 0U;
		mem.WriteU32(c.SP + 0x18, c.RA);
		if (c.V0 == 0) {
			mem.WriteU32(c.SP + 0x14, c.S1);
		} else {
			mem.WriteU32(c.SP + 0x14, c.S1);
			c.S1 = c.V1;
			do {
				Interrupts.Poll(c, m);
				c.A0 = c.S0;
				c.RA = 0x8018b6c0;
				DestroyEntity_wrp(c, m);
				c.S0 += 0xbc;
				c.V0 = (c.S0 < c.S1) ? 1U : 0U;
			} while (c.V0 != 0);
		}
		c.RA = mem.ReadU32((uint)(c.SP + 0x18));
		c.S1 = mem.ReadU32((uint)(c.SP + 0x14));
		c.S0 = mem.ReadU32((uint)(c.SP + 0x10));
		c.SP += 0x20;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void PreventEntityFromRespawning_wrp(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;

		// The halfword at +0x32 is a 1-based bit number; zero means no bit, and the routine
		// returns with A0 = 0xffffffff and memory unchanged.
		c.A0 = mem.ReadU16((uint)(c.A0 + 0x32));
		if (c.A0 == 0) {
			c.A0 -= 0x1;
			return;
		}
		// For n = value - 1, word n >> 5 of the bit array at 0x80097428 gets bit n & 31 OR-ed in,
		// keeping other bits; e.g. value 40 gives n = 39, word 1 at 0x8009742c, bit 7.
		c.A0 -= 0x1;
		c.V1 = c.A0 >> 5;
		c.V1 &= 0xffff;
		c.V0 = 0x80090000;
		c.V0 += 0x7428;
		c.V1 <<= 2;
		c.V1 += c.V0;
		c.A0 &= 0x1f;
		c.V0 = 1;
		c.A1 = mem.ReadU32((uint)(c.V1));
		c.V0 <<= (int)c.A0 & 0x1f;
		c.V0 |= c.A1;
		mem.WriteU32((uint)(c.V1), c.V0);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void AnimateEntity_wrp(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;

		// A0 points to byte pairs (count, value) and A1 to a record with the pair index at +0x50,
		// the remaining count at +0x52 and the value at +0x56; A3 becomes 0x80 only when a pair is
		// loaded, so V0 returns 0x81 on a new pair, 1 while counting down, and 0 on restart or a
		// 0xff byte.
		c.A3 = 0;
		c.V0 = mem.ReadU16((uint)(c.A1 + 0x50));
		c.V1 = (uint)(short)mem.ReadU16((uint)(c.A1 + 0x52));
		c.V0 <<= 1;
		c.V0 &= 0xffff;
		c.A2 = c.A0 + c.V0;
		if (c.V1 == 0) {
			c.V1 = mem.ReadU8((uint)(c.A2));
			c.V0 = 0xff;
			// A zero first byte restarts: index and count are cleared, pair 0 is loaded, index
			// becomes 1, and V0 returns 0 without the decrement.
			if (c.V1 == 0) {
				c.A2 = c.A0;
				mem.WriteU16((uint)(c.A1 + 0x50), 0);
				mem.WriteU16((uint)(c.A1 + 0x52), 0);
				c.V1 = mem.ReadU8((uint)(c.A2));
				c.V0 = 0x0;
				mem.WriteU16((uint)(c.A1 + 0x52), (ushort)c.V1);
				c.V1 = mem.ReadU16((uint)(c.A1 + 0x50));
				c.A0 = mem.ReadU8((uint)(c.A2 + 0x1));
				c.V1 += 0x1;
				mem.WriteU16((uint)(c.A1 + 0x50), (ushort)c.V1);
				mem.WriteU16((uint)(c.A1 + 0x56), (ushort)c.A0);
				return;
			}
			c.A3 = 0x80;
			// A 0xff first byte writes nothing and returns 0.
			if (c.V1 == c.V0) {
				c.V0 = 0x0;
				return;
			}
			// Loads the indexed pair and advances the index, leaving A2 past the pair so the tail
			// rereads its second byte at A2 - 1.
			c.V0 = mem.ReadU8((uint)(c.A2));
			c.A2 += 0x1;
			mem.WriteU16((uint)(c.A1 + 0x52), (ushort)c.V0);
			c.V1 = mem.ReadU8((uint)(c.A2));
			c.V0 = mem.ReadU16((uint)(c.A1 + 0x50));
			c.A2 += 0x1;
			c.V0 += 0x1;
			mem.WriteU16((uint)(c.A1 + 0x50), (ushort)c.V0);
			mem.WriteU16((uint)(c.A1 + 0x56), (ushort)c.V1);
		}
		// Shared tail; e.g. table {4, 7} with index 0 and count 0 loads count 4 and value 7, sets
		// index 1, then decrements the count to 3 and returns 0x81.
		c.V1 = mem.ReadU16((uint)(c.A1 + 0x52));
		c.V0 = (uint)(c.A3 | 0x1);
		c.V1 -= 0x1;
		mem.WriteU16((uint)(c.A1 + 0x52), (ushort)c.V1);
		c.V1 = mem.ReadU8((uint)(c.A2 - 0x1));
		c.V0 &= 0xff;
		mem.WriteU16((uint)(c.A1 + 0x56), (ushort)c.V1);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UnkAnimFunc_wrp(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;

		// Same walk as AnimateEntity_wrp, but S0, S1 and S2 hold the record, table cursor and A2
		// across the Random_wrp call, so they and RA are saved in a 0x20-byte frame.
		c.SP -= 0x20;
		mem.WriteU32(c.SP + 0x10, c.S0);
		c.S0 = c.A1;
		mem.WriteU32(c.SP + 0x1c, c.RA);
		mem.WriteU32(c.SP + 0x18, c.S2);
		mem.WriteU32(c.SP + 0x14, c.S1);
		c.V0 = mem.ReadU16((uint)(c.S0 + 0x50));
		c.A1 = 0x0;
		c.V0 <<= 1;
		c.V0 &= 0xffff;
		c.S1 = c.A0 + c.V0;
		c.V0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 0x52));
		// countDown stands for the shared tail: true for a nonzero count or after a pair is
		// loaded, false on restart or a 0xff byte.
		bool countDown = c.V0 != 0;
		c.S2 = c.A2;
		if (!countDown) {
			c.V1 = mem.ReadU8((uint)(c.S1));
			c.V0 = 0xff;
			if (c.V1 == 0) {
				c.S1 = c.A0;
				mem.WriteU16((uint)(c.S0 + 0x50), 0);
				mem.WriteU16((uint)(c.S0 + 0x52), 0);
				c.RA = 0x8018b888;
				// On restart a per-record offset is drawn: the low byte of A2 times the V0 left by
				// Random_wrp, shifted right 8 with sign, is stored as a byte at +0xbb; e.g. 0x40
				// and 0x80 give 0x2000 >> 8 = 0x20.
				Random_wrp(c, m);
				c.V1 = (uint)(c.S2 & 0xff);
				long mulRes = (long)(int)c.V1 * (long)(int)c.V0;
				c.LO = (uint)mulRes;
				c.HI = (uint)(mulRes >> 32);
				c.V0 = c.LO;
				c.V0 = (uint)((int)c.V0 >> 8);
				mem.WriteU8((uint)(c.S0 + 0xbb), (byte)c.V0);
				c.V1 = mem.ReadU8((uint)(c.S1));
				c.A0 = mem.ReadU8((uint)(c.S0 + 0xbb));
				c.V0 = 0x0;
				c.V1 += c.A0;
				mem.WriteU16((uint)(c.S0 + 0x52), (ushort)c.V1);
				c.V1 = mem.ReadU16((uint)(c.S0 + 0x50));
				c.A0 = mem.ReadU8((uint)(c.S1 + 0x1));
				c.V1 += 0x1;
				mem.WriteU16((uint)(c.S0 + 0x50), (ushort)c.V1);
				mem.WriteU16((uint)(c.S0 + 0x56), (ushort)c.A0);
			} else {
				c.A1 = 0x80;
				if (c.V1 == c.V0) {
					c.V0 = 0x0;
				} else {
					c.V0 = mem.ReadU8((uint)(c.S1));
					c.S1 += 0x1;
					// Each new pair's count also adds the byte at +0xbb, so the offset from the
					// last restart applies to every pair until the next one.
					c.V1 = mem.ReadU8((uint)(c.S0 + 0xbb));
					c.V0 += c.V1;
					mem.WriteU16((uint)(c.S0 + 0x52), (ushort)c.V0);
					c.V1 = mem.ReadU8((uint)(c.S1));
					c.V0 = mem.ReadU16((uint)(c.S0 + 0x50));
					c.S1 += 0x1;
					c.V0 += 0x1;
					mem.WriteU16((uint)(c.S0 + 0x50), (ushort)c.V0);
					mem.WriteU16((uint)(c.S0 + 0x56), (ushort)c.V1);
					countDown = true;
				}
			}
		}
		if (countDown) {
			c.V1 = mem.ReadU16((uint)(c.S0 + 0x52));
			c.V0 = (uint)(c.A1 | 0x1);
			c.V1 -= 0x1;
			mem.WriteU16((uint)(c.S0 + 0x52), (ushort)c.V1);
			c.V1 = mem.ReadU8((uint)(c.S1 - 0x1));
			c.V0 &= 0xff;
			mem.WriteU16((uint)(c.S0 + 0x56), (ushort)c.V1);
		}
		c.RA = mem.ReadU32((uint)(c.SP + 0x1c));
		c.S2 = mem.ReadU32((uint)(c.SP + 0x18));
		c.S1 = mem.ReadU32((uint)(c.SP + 0x14));
		c.S0 = mem.ReadU32((uint)(c.SP + 0x10));
		c.SP += 0x20;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void GetDistanceToPlayerX_wrp(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;

		// Subtracts the halfword at 0x800733da, +2 of the first 0xbc-byte record, from +2 of the
		// object whose pointer is stored at 0x80070000 - 0x3c48.
		c.V0 = 0x80070000;
		c.V0 = mem.ReadU32((uint)(c.V0 - 0x3c48));
		c.V1 = mem.ReadU16((uint)(c.V0 + 0x2));
		c.V0 = 0x80070000;
		c.V0 = mem.ReadU16((uint)(c.V0 + 0x33da));
		c.V1 -= c.V0;
		// Only the low 16 bits decide the sign; e.g. 10 - 30 gives 0xffffffec, which is negated to
		// 20 and sign-extended into V0.
		c.V0 = (uint)(c.V1 << 16);
		c.A0 = c.V1;
		if ((int)c.V0 < 0) {
			c.A0 = 0U - c.V1;
		}
		c.V0 = c.A0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void GetDistanceToPlayerY_wrp(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;

		c.V0 = 0x80070000;
		c.V0 = mem.ReadU32((uint)(c.V0 - 0x3c48));
		// Both halfwords are sign-extended before a 32-bit subtraction, so unlike the X version
		// the absolute difference of +6 and 0x800733de does not wrap at 16 bits and can reach
		// 65535.
		c.V1 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x6));
		c.V0 = 0x80070000;
		c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x33de));
		c.V0 = c.V1 - c.V0;
		if ((int)c.V0 < 0) {
			c.V0 = 0U - c.V0;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void GetSideToPlayer_wrp(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;

		c.A0 = 0x80070000;
		c.A0 = mem.ReadU32((uint)(c.A0 - 0x3c48));
		c.V0 = 0x80070000;
		c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x33da));
		c.V1 = (uint)(short)mem.ReadU16((uint)(c.A0 + 0x2));
		// Bit 0 is set when the first record's +2 halfword is less than the object's, bit 1 when
		// its +6 halfword is less, both signed, so V0 is 0 to 3.
		c.A1 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
		c.V1 = (uint)(short)mem.ReadU16((uint)(c.A0 + 0x6));
		c.V0 = 0x80070000;
		c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x33de));
		c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
		c.A0 = c.A1;
		if (c.V0 != 0) {
			c.A0 = c.A1 | 0x2;
		}
		c.V0 = c.A0;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void MoveEntity_wrp(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;

		c.V0 = 0x80070000;
		c.V0 = mem.ReadU32((uint)(c.V0 - 0x3c48));
		// Adds the word at +8 into +0 and the word at +0xc into +4, with 32-bit wraparound.
		c.V1 = mem.ReadU32((uint)(c.V0 + 0x0));
		c.A1 = mem.ReadU32((uint)(c.V0 + 0x8));
		c.A0 = mem.ReadU32((uint)(c.V0 + 0x4));
		c.A2 = mem.ReadU32((uint)(c.V0 + 0xc));
		c.V1 += c.A1;
		c.A0 += c.A2;
		mem.WriteU32((uint)(c.V0 + 0x0), c.V1);
		mem.WriteU32((uint)(c.V0 + 0x4), c.A0);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void FallEntity_wrp(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;

		c.A0 = 0x80070000;
		c.A0 = mem.ReadU32((uint)(c.A0 - 0x3c48));
		c.V0 = 0x50000;
		c.V1 = mem.ReadU32((uint)(c.A0 + 0xc));
		c.V0 |= 0xffff;
		// The signed word at +0xc grows by 0x4000 only while it is at most 0x5ffff; e.g. 0x5c000
		// becomes 0x60000 and then stays. V0 holds +0xc + 0x4000 even when nothing is written.
		c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
		if (c.V0 != 0) {
			c.V0 = c.V1 + 0x4000;
			return;
		}
		c.V0 = c.V1 + 0x4000;
		mem.WriteU32((uint)(c.A0 + 0xc), c.V0);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UnkCollisionFunc3_wrp(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;

		// Saves RA and S0–S7 in a 0x88-byte frame; SP + 0x10 and SP + 0x38 hold the result buffers
		// that the called routine fills.
		c.SP -= 0x88;
		mem.WriteU32((uint)(c.SP + 0x68), c.S2);
		c.S2 = c.A0;
		mem.WriteU32((uint)(c.SP + 0x80), c.RA);
		mem.WriteU32((uint)(c.SP + 0x7c), c.S7);
		mem.WriteU32((uint)(c.SP + 0x78), c.S6);
		mem.WriteU32((uint)(c.SP + 0x74), c.S5);
		mem.WriteU32((uint)(c.SP + 0x70), c.S4);
		mem.WriteU32((uint)(c.SP + 0x6c), c.S3);
		mem.WriteU32((uint)(c.SP + 0x64), c.S1);
		mem.WriteU32((uint)(c.SP + 0x60), c.S0);
		c.RA = 0x8018ba40;
		MoveEntity_wrp(c, m);
		c.RA = 0x8018ba48;
		FallEntity_wrp(c, m);
		c.A1 = 0x80070000;
		c.A1 = mem.ReadU32((uint)(c.A1 - 0x3c48));
		c.V0 = mem.ReadU32((uint)(c.A1 + 0xc));
		bool stopped = false;
		// A negative +0xc word skips every pass and goes straight to setting bit 0x10000000 of
		// +0x34.
		if ((int)c.V0 >= 0) {
			c.S3 = 0x0;
			// S7 holds the address from which the routine's address is read on each call; S6 is
			// the mask 0xefffffff that clears bit 0x10000000.
			c.S7 = 0x80040000;
			c.S7 -= 0x3844;
			c.S6 = 0xefff0000;
			c.S6 |= 0xffff;
			// S4 and S5 start at +2 and +6 and each pass adds the next halfword pair from the A0
			// table cumulatively, so four passes consume 16 bytes.
			c.S4 = mem.ReadU16((uint)(c.A1 + 0x2));
			c.S5 = mem.ReadU16((uint)(c.A1 + 0x6));
			do {
				Interrupts.Poll(c, m);
				c.V1 = mem.ReadU16((uint)(c.S2));
				c.S2 += 0x2;
				c.A2 = c.SP + 0x10;
				c.A3 = 0x0;
				c.V0 = mem.ReadU16((uint)(c.S2));
				c.V1 = (uint)(c.S4 + c.V1);
				c.S4 = c.V1;
				c.V0 = (uint)(c.S5 + c.V0);
				c.S5 = c.V0;
				c.V1 <<= 16;
				c.S1 = (uint)((int)c.V1 >> 16);
				c.A0 = c.S1;
				c.V0 <<= 16;
				c.S0 = (uint)((int)c.V0 >> 16);
				c.V0 = mem.ReadU32((uint)(c.S7));
				c.A1 = c.S0;
				c.RA = 0x8018bac8;
				// Called with the sign-extended (S1, S0) and the buffer at SP + 0x10; its first
				// word's bits drive the branches, and the halfword at SP + 0x28 supplies the +6
				// adjustment.
				Dispatcher.Call(c, m, c.V0);
				c.A0 = mem.ReadU32((uint)(c.SP + 0x10));
				c.V0 = c.A0 & 0x8000;
				c.S2 += 0x2;
				bool checkFloor = false;
				if (c.V0 != 0) {
					// Bit 0x8000 is acted on only at pass 1; at other passes such a result reaches
					// the bit 0x5 checks instead.
					c.V0 = c.S3 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V1 = 0x1;
					checkFloor = c.V0 == c.V1;
				}
				if (checkFloor) {
					c.V0 = c.A0 & 0x1;
					if (c.V0 != 0) {
						// With bit 0 also set, a call at y - 8 into SP + 0x38 decides: a clear bit
						// 0 zeroes +8 and +0xc, sets +6 to +6 + 4 + the adjustment, clears bit
						// 0x10000000 and returns 1.
						c.A0 = c.S1;
						c.A1 = c.S0 - 0x8;
						c.A2 = c.SP + 0x38;
						c.V0 = mem.ReadU32((uint)(c.S7));
						c.A3 = 0x0;
						c.RA = 0x8018bb18;
						Dispatcher.Call(c, m, c.V0);
						c.V0 = mem.ReadU32((uint)(c.SP + 0x38));
						c.V0 = c.V0 & 0x1;
						if (c.V0 == 0) {
							c.A1 = 0x80070000;
							c.A1 = mem.ReadU32((uint)(c.A1 - 0x3c48));
							c.A2 = mem.ReadU16((uint)(c.SP + 0x28));
							c.A0 = mem.ReadU16((uint)(c.A1 + 0x6));
							c.V1 = mem.ReadU32((uint)(c.A1 + 0x34));
							c.V0 = 0x1;
							mem.WriteU32((uint)(c.A1 + 0x8), 0);
							mem.WriteU32((uint)(c.A1 + 0xc), 0);
							c.A0 += 0x4;
							c.A0 += c.A2;
							c.V1 &= c.S6;
							mem.WriteU16((uint)(c.A1 + 0x6), (ushort)c.A0);
							mem.WriteU32((uint)(c.A1 + 0x34), c.V1);
							stopped = true;
							break;
						}
					}
				} else {
					c.V0 = c.A0 & 0x5;
					if (c.V0 != 0) {
						c.V0 = c.S3 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V1 = 0x1;
						// At pass 1 a result without 0x8000 is ignored; elsewhere bit 4 clears bit
						// 0x10000000 and stops with V0 = 4, leaving +6, +8 and +0xc alone.
						if (c.V0 != c.V1) {
							c.V0 = c.A0 & 0x4;
							if (c.V0 != 0) {
								c.V0 = 0x4;
								c.A0 = 0x80070000;
								c.A0 = mem.ReadU32((uint)(c.A0 - 0x3c48));
								c.V1 = mem.ReadU32((uint)(c.A0 + 0x34));
								c.V1 &= c.S6;
								mem.WriteU32((uint)(c.A0 + 0x34), c.V1);
								stopped = true;
								break;
							}
							// With bit 0 set, the same y - 8 call decides, but the adjustment is
							// added to +6 without the extra 4.
							c.A0 = c.S4 << 16;
							c.A0 = (uint)((int)c.A0 >> 16);
							c.A1 = c.S5 << 16;
							c.A1 = (uint)((int)c.A1 >> 16);
							c.A1 = c.A1 - 0x8;
							c.A2 = c.SP + 0x38;
							c.V0 = 0x80040000;
							c.V0 = mem.ReadU32((uint)(c.V0 - 0x3844));
							c.A3 = 0x0;
							c.RA = 0x8018bbdc;
							Dispatcher.Call(c, m, c.V0);
							c.V0 = mem.ReadU32((uint)(c.SP + 0x38));
							c.V0 = c.V0 & 0x1;
							if (c.V0 == 0) {
								c.A1 = 0x80070000;
								c.A1 = mem.ReadU32((uint)(c.A1 - 0x3c48));
								c.A2 = mem.ReadU16((uint)(c.SP + 0x28));
								c.V1 = mem.ReadU16((uint)(c.A1 + 0x6));
								c.A0 = mem.ReadU32((uint)(c.A1 + 0x34));
								c.V0 = 0x1;
								mem.WriteU32((uint)(c.A1 + 0x8), 0);
								mem.WriteU32((uint)(c.A1 + 0xc), 0);
								c.V1 += c.A2;
								c.A0 &= c.S6;
								mem.WriteU16((uint)(c.A1 + 0x6), (ushort)c.V1);
								mem.WriteU32((uint)(c.A1 + 0x34), c.A0);
								stopped = true;
								break;
							}
						}
					}
				}
				// S3 is compared as a signed 16-bit value, so four passes run unless one stops
				// early.
				c.V0 = c.S3 + 0x1;
				c.S3 = c.V0;
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < 0x4) ? 1U : 0U;
			} while (c.V0 != 0);
		}
		// Reached when no pass stopped: bit 0x10000000 of +0x34 is set and V0 returns 0.
		if (!stopped) {
			c.V1 = 0x80070000;
			c.V1 = mem.ReadU32((uint)(c.V1 - 0x3c48));
			c.V0 = 0x0;
			c.A0 = mem.ReadU32((uint)(c.V1 + 0x34));
			c.A1 = 0x10000000;
			c.A0 |= c.A1;
			mem.WriteU32((uint)(c.V1 + 0x34), c.A0);
		}
		c.RA = mem.ReadU32((uint)(c.SP + 0x80));
		c.S7 = mem.ReadU32((uint)(c.SP + 0x7c));
		c.S6 = mem.ReadU32((uint)(c.SP + 0x78));
		c.S5 = mem.ReadU32((uint)(c.SP + 0x74));
		c.S4 = mem.ReadU32((uint)(c.SP + 0x70));
		c.S3 = mem.ReadU32((uint)(c.SP + 0x6c));
		c.S2 = mem.ReadU32((uint)(c.SP + 0x68));
		c.S1 = mem.ReadU32((uint)(c.SP + 0x64));
		c.S0 = mem.ReadU32((uint)(c.SP + 0x60));
		c.SP += 0x88;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UnkCollisionFunc2_wrp(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;

		// Uses a 0x48-byte frame with the buffer at SP + 0x10; S0 walks the halfword table in A0,
		// S1 holds the x and S2 the first y.
		c.SP -= 0x48;
		mem.WriteU32((uint)(c.SP + 0x38), c.S0);
		c.S0 = c.A0;
		c.A2 = c.SP + 0x10;
		c.V1 = 0x80070000;
		c.V1 = mem.ReadU32((uint)(c.V1 - 0x3c48));
		c.A3 = 0x0;
		mem.WriteU32((uint)(c.SP + 0x44), c.RA);
		mem.WriteU32((uint)(c.SP + 0x40), c.S2);
		mem.WriteU32((uint)(c.SP + 0x3c), c.S1);
		// Adds +8 into +0 and raises +6 by 3 before the first call, so the coordinates come from
		// the updated object.
		c.V0 = mem.ReadU32((uint)(c.V1 + 0x0));
		c.A0 = mem.ReadU32((uint)(c.V1 + 0x8));
		c.T0 = mem.ReadU16((uint)(c.V1 + 0x6));
		c.V0 = c.V0 + c.A0;
		c.T0 = (uint)(c.T0 + 0x3);
		mem.WriteU32((uint)(c.V1 + 0x0), c.V0);
		mem.WriteU16((uint)(c.V1 + 0x6), (ushort)c.T0);
		c.V1 = mem.ReadU16((uint)(c.V1 + 0x2));
		c.V0 = mem.ReadU16((uint)(c.S0));
		c.S0 += 0x2;
		// First point is +2 plus table[0] and the new +6 plus table[1]; e.g. +6 = 100 and table[1]
		// = 20 give y = 123.
		c.S1 = c.V1 + c.V0;
		c.A0 = c.S1 << 16;
		c.V0 = mem.ReadU16((uint)(c.S0));
		c.A0 = (uint)((int)c.A0 >> 16);
		c.T0 = c.T0 + c.V0;
		c.A1 = c.T0 << 16;
		c.A1 = (uint)((int)c.A1 >> 16);
		c.V0 = 0x80040000;
		c.V0 = mem.ReadU32((uint)(c.V0 - 0x3844));
		c.S2 = c.T0;
		c.RA = 0x8018bd08;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mem.ReadU32((uint)(c.SP + 0x10));
		c.V0 = c.V0 & 0x1;
		c.S0 += 0x2;
		// A clear bit 0 returns 0, keeping the +0 and +6 changes.
		if (c.V0 == 0) {
			c.V0 = 0x0;
		} else {
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU32((uint)(c.V0 - 0x3c48));
			// Otherwise +6 takes the adjustment at SP + 0x28, and a zero +8 ends with V0 = 1
			// without further calls.
			c.A0 = mem.ReadU16((uint)(c.SP + 0x28));
			c.V1 = mem.ReadU16((uint)(c.V0 + 0x6));
			c.A1 = mem.ReadU32((uint)(c.V0 + 0x8));
			c.V1 += c.A0;
			mem.WriteU16((uint)(c.V0 + 0x6), (ushort)c.V1);
			if (c.A1 == 0) {
				c.V0 = 0x1;
			} else {
				c.V0 = mem.ReadU16((uint)(c.S0));
				c.S0 += 0x2;
				// The sign of +8 decides whether table[2] is subtracted from or added to x; the
				// next call uses y = first y + table[3] - 7.
				if ((int)c.A1 < 0) {
					c.V0 = c.S1 - c.V0;
				} else {
					c.V0 = c.V0 + c.S1;
				}
				c.V0 = c.V0 << 16;
				c.S1 = (uint)((int)c.V0 >> 16);
				c.A0 = c.S1;
				c.A2 = c.SP + 0x10;
				c.V0 = mem.ReadU16((uint)(c.S0));
				c.A3 = 0x0;
				c.S0 = c.S2 + c.V0;
				c.A1 = c.S0 - 0x7;
				c.S2 = 0x80040000;
				c.S2 -= 0x3844;
				c.A1 = c.A1 << 16;
				c.V0 = mem.ReadU32((uint)(c.S2));
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 0x8018bda4;
				Dispatcher.Call(c, m, c.V0);
				c.V1 = mem.ReadU32((uint)(c.SP + 0x10));
				c.V0 = c.V1 & 0x1;
				// A set bit 0 with (flags & 0x8002) equal to 2 pushes back and returns 0xff; any
				// other set bit 0 returns 0x61.
				c.V1 = c.V1 & 0x8002;
				bool pushBack = false;
				if (c.V0 != 0) {
					c.V0 = 0x2;
					if (c.V1 != c.V0) {
						c.V0 = 0x61;
					} else {
						c.V1 = 0x80070000;
						c.V1 = mem.ReadU32((uint)(c.V1 - 0x3c48));
						c.A0 = mem.ReadU32((uint)(c.V1 + 0x0));
						c.A1 = mem.ReadU32((uint)(c.V1 + 0x8));
						c.V0 = 0xff;
						pushBack = true;
					}
				} else {
					// With bit 0 clear, a further call at first y + table[3] + 8 follows: set bit
					// 0 returns 1, or 0x61 with 0x8000; clear bit 0 pushes back and returns 0x80.
					c.A0 = c.S1;
					c.A1 = c.S0 + 0x8;
					c.A1 = c.A1 << 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.A2 = c.SP + 0x10;
					c.V0 = mem.ReadU32((uint)(c.S2));
					c.A3 = 0x0;
					c.RA = 0x8018be04;
					Dispatcher.Call(c, m, c.V0);
					c.V1 = mem.ReadU32((uint)(c.SP + 0x10));
					c.V0 = c.V1 & 0x1;
					c.V1 = c.V1 & 0x8000;
					if (c.V0 != 0) {
						if (c.V1 == 0) {
							c.V0 = 0x1;
						} else {
							c.V0 = 0x61;
						}
					} else {
						c.V1 = 0x80070000;
						c.V1 = mem.ReadU32((uint)(c.V1 - 0x3c48));
						c.A0 = mem.ReadU32((uint)(c.V1 + 0x0));
						c.A1 = mem.ReadU32((uint)(c.V1 + 0x8));
						c.V0 = 0x80;
						pushBack = true;
					}
				}
				// Pushing back subtracts the +8 word from +0, undoing the step added at entry,
				// then +8 stays zero; A0 and A1 were read before +8 is zeroed.
				if (pushBack) {
					mem.WriteU32((uint)(c.V1 + 0x8), 0);
					c.A0 = c.A0 - c.A1;
					mem.WriteU32((uint)(c.V1 + 0x0), c.A0);
				}
			}
		}
		c.RA = mem.ReadU32((uint)(c.SP + 0x44));
		c.S2 = mem.ReadU32((uint)(c.SP + 0x40));
		c.S1 = mem.ReadU32((uint)(c.SP + 0x3c));
		c.S0 = mem.ReadU32((uint)(c.SP + 0x38));
		c.SP += 0x48;
	}
}
