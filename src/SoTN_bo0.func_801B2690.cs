/*
 * Builds four linked output records from the object at A0, filling each with four (x, y) halfword
 * pairs and fixed byte and halfword fields. The first record starts at A1, and each later one is
 * found through the first word of the one before it. Angles are read from the object at +12 and
 * +16. They are then either negated or shifted by 2048, depending on the halfword at +20 of the
 * structure P pointed to by the word at 2147942400 - 15432. Each angle goes through rcos or rsin,
 * and the result is scaled and shifted right 12 to give offsets of fixed sizes. Two later points
 * are held below 464 once the SP+32 value is added; SquareRoot0 and ratan2 then recompute their
 * placement. The order matters because later steps reuse earlier points, stored in the S
 * registers, FP and the stack slots SP+24 to SP+104.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled {
	public static partial class SoTN_bo0 {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801B2690(CpuContext c, IMemory m) {
			var memory = (PSMemory)m;
			long product;
			// This word is read before the frame is built; it only decides the value stored at
			// SP+32 below.
			c.V0 = 2149384192u;
			c.V0 = memory.ReadU32(c.V0 - 6736);
			// The 152-byte frame holds the saved S0-S7, FP and RA at SP+112 to SP+148, which are
			// all restored at the end. The lower slots carry intermediate coordinates across the
			// rcos, rsin, SquareRoot0 and ratan2 calls.
			c.SP = c.SP - 152;
			memory.WriteU32(c.SP + 140, c.S7);
			// S7 keeps the object pointer and S2 the record pointer. S2 is advanced three times
			// through the records' link words, so the chain must hold at least four records.
			c.S7 = c.A0;
			memory.WriteU32(c.SP + 120, c.S2);
			c.S2 = c.A1;
			memory.WriteU32(c.SP + 148, c.RA);
			memory.WriteU32(c.SP + 144, c.FP);
			memory.WriteU32(c.SP + 136, c.S6);
			memory.WriteU32(c.SP + 132, c.S5);
			memory.WriteU32(c.SP + 128, c.S4);
			memory.WriteU32(c.SP + 124, c.S3);
			memory.WriteU32(c.SP + 116, c.S1);
			memory.WriteU32(c.SP + 112, c.S0);
			// SP+32 becomes 224 when the flag word is nonzero, and otherwise a copy of the
			// halfword at 2147942400 + 12434. It is later added to y values before they are
			// compared against the 462 and 464 limits.
			if (c.V0 != 0u) {
				memory.WriteU8(c.SP + 16, (byte)(c.A2));
				c.T2 = 224u;
				memory.WriteU16(c.SP + 32, (ushort)(c.T2));
			} else {
				memory.WriteU8(c.SP + 16, (byte)(c.A2));
				c.T3 = 2147942400u;
				c.T3 = memory.ReadU16(c.T3 + 12434);
				memory.WriteU16(c.SP + 32, (ushort)(c.T3));
			}
			// The low byte of A2 picks the +14 value for every record: 536 when it is zero, 523
			// otherwise. In the else branch, 536 is written first and then overwritten.
			c.A0 = memory.ReadU8(c.SP + 16);
			c.T3 = 536u;
			if (c.A0 == 0u) {
				memory.WriteU16(c.SP + 24, (ushort)(c.T3));
			} else {
				memory.WriteU16(c.SP + 24, (ushort)(c.T3));
				c.T2 = 523u;
				memory.WriteU16(c.SP + 24, (ushort)(c.T2));
			}
			// P is read again before each use of its +20 halfword, rather than being kept in a
			// register across the calls.
			c.V0 = 2147942400u;
			c.V0 = memory.ReadU32(c.V0 - 15432);
			// The byte at SP+16 becomes twice A2's low byte, truncated to 8 bits. For example, 3
			// gives 6 and 200 gives 144. It is added to the halfword at 2149384192 - 6804 to fill
			// each record's +38 field.
			c.A0 = c.A0 << 1;
			memory.WriteU8(c.SP + 16, (byte)(c.A0));
			// The object's halfwords at +30 and +34 are parked at SP+88 and SP+96 as sign-extended
			// words, because later code reads them back with ReadU32.
			c.T3 = (uint)(short)memory.ReadU16(c.S7 + 30);
			c.S1 = memory.ReadU16(c.S7 + 12);
			c.S6 = (uint)(short)memory.ReadU16(c.S7 + 42);
			c.FP = (uint)(short)memory.ReadU16(c.S7 + 46);
			c.V1 = (uint)(short)memory.ReadU16(c.V0 + 6);
			c.S3 = (uint)(short)memory.ReadU16(c.V0 + 2);
			memory.WriteU32(c.SP + 88, c.T3);
			c.V0 = memory.ReadU16(c.V0 + 20);
			c.T2 = (uint)(short)memory.ReadU16(c.S7 + 34);
			c.S5 = c.V1 + 4u;
			// When P's +20 halfword is zero, the +12 angle gets 2048 added; otherwise it is
			// negated. The +16 angle below is treated the same way, so the two stay consistent.
			if (c.V0 == 0u) {
				memory.WriteU32(c.SP + 96, c.T2);
				c.S1 = c.S1 + 2048u;
			} else {
				memory.WriteU32(c.SP + 96, c.T2);
				c.S1 = 0u - c.S1;
			}
			c.V0 = 2147942400u;
			c.V0 = memory.ReadU32(c.V0 - 15432);
			c.V0 = memory.ReadU16(c.V0 + 20);
			c.S4 = memory.ReadU16(c.S7 + 16);
			if (c.V0 != 0u) {
				c.S4 = 0u - c.S4;
			} else {
				c.S4 = c.S4 + 2048u;
			}
			// The midpoint of the two adjusted angles is computed. Adding the sign bit before the
			// arithmetic shift makes the halving truncate toward zero. For example, S1 = 100 and
			// S4 = -101 give a difference of -201, which becomes -200 and then -100, for a result
			// of 0. It is kept at SP+104.
			c.V0 = c.S4 << 16;
			c.V0 = (uint)(((int)c.V0) >> 16);
			c.S0 = c.S1 << 16;
			c.S0 = (uint)(((int)c.S0) >> 16);
			c.V0 = c.V0 - c.S0;
			c.V1 = c.V0 >> 31;
			c.V0 = c.V0 + c.V1;
			c.V0 = (uint)(((int)c.V0) >> 1);
			c.V0 = c.S1 + c.V0;
			c.A0 = c.S0;
			memory.WriteU16(c.SP + 104, (ushort)(c.V0));
			c.RA = 2149263272u;
			// The cosine of the first angle is multiplied by 12 (x*2 + x, then <<2) and shifted
			// right 12. If rcos returns 4096, the offset is 12.
			SoTN_main.rcos(c, m);
			c.A0 = c.S0;
			c.S0 = c.V0 << 1;
			c.S0 = c.S0 + c.V0;
			c.S0 = c.S0 << 2;
			c.S0 = (uint)(((int)c.S0) >> 12);
			c.RA = 2149263296u;
			SoTN_main.rsin(c, m);
			// The two points are mirror images about (P+2, P+6 + 4). One is stored at SP+56/SP+72
			// and the other at SP+64/SP+80.
			c.T3 = c.S0 + c.S3;
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = 0u - c.V1;
			c.V1 = (uint)(((int)c.V1) >> 12);
			c.T2 = c.V1 + c.S5;
			c.S0 = 0u - c.S0;
			c.S0 = c.S0 + c.S3;
			c.S5 = c.S5 - c.V1;
			memory.WriteU16(c.SP + 80, (ushort)(c.S5));
			c.S5 = c.S6;
			c.V0 = 2147942400u;
			c.V0 = memory.ReadU32(c.V0 - 15432);
			memory.WriteU16(c.SP + 56, (ushort)(c.T3));
			memory.WriteU16(c.SP + 72, (ushort)(c.T2));
			memory.WriteU16(c.SP + 64, (ushort)(c.S0));
			memory.WriteU16(c.SP + 48, (ushort)(c.S5));
			c.V0 = memory.ReadU16(c.V0 + 20);
			// S3 gets the angle difference plus 2048. In the mirrored case it is built from the
			// raw +12 and +16 fields, so its sign is the opposite of what the negated S1 and S4
			// would give.
			if (c.V0 != 0u) {
				c.S6 = c.FP;
				c.V1 = memory.ReadU16(c.S7 + 16);
				c.V0 = memory.ReadU16(c.S7 + 12);
				c.V1 = c.V1 - 2048u;
				c.V0 = c.V0 - c.V1;
			} else {
				c.S6 = c.FP;
				c.V0 = c.S4 - 2048u;
				c.V0 = c.S1 - c.V0;
			}
			c.S3 = c.V0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)(((int)c.V0) >> 16);
			// Only an upper clamp is applied: any value whose 16-bit signed form exceeds 1024
			// becomes 1024. Smaller or negative values pass unchanged.
			c.V0 = (uint)((int)c.V0 < 1025 ? 1 : 0);
			if (c.V0 == 0u) {
				c.S3 = 1024u;
			}
			// The length here is (cos * 24 >> 12) + 12. It ranges from 12 when the cosine term is
			// 0 up to 36 when rcos returns 4096.
			c.A0 = c.S3 << 16;
			c.A0 = (uint)(((int)c.A0) >> 16);
			c.RA = 2149263452u;
			SoTN_main.rcos(c, m);
			c.S0 = c.V0 << 1;
			c.S0 = c.S0 + c.V0;
			c.S0 = c.S0 << 3;
			c.S0 = (uint)(((int)c.S0) >> 12);
			// From the object's (+42, +46) point, one end is placed 12 units along the midpoint
			// angle. The far end (S5, S6) is placed the S0 length the other way.
			c.T3 = memory.ReadU16(c.SP + 104);
			c.S0 = c.S0 + 12u;
			c.S1 = c.T3 << 16;
			c.S1 = (uint)(((int)c.S1) >> 16);
			c.A0 = c.S1;
			c.RA = 2149263492u;
			SoTN_main.rcos(c, m);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = (uint)(((int)c.V1) >> 12);
			c.T2 = memory.ReadU16(c.SP + 48);
			c.A0 = c.S1;
			c.T2 = c.T2 + c.V1;
			memory.WriteU16(c.SP + 48, (ushort)(c.T2));
			c.RA = 2149263528u;
			SoTN_main.rsin(c, m);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = 0u - c.V1;
			c.V1 = (uint)(((int)c.V1) >> 12);
			c.FP = c.FP + c.V1;
			c.A0 = c.S1;
			c.RA = 2149263560u;
			SoTN_main.rcos(c, m);
			c.S0 = c.S0 << 16;
			c.S0 = (uint)(((int)c.S0) >> 16);
			// Only the low 32 bits of the 64-bit product are used before the arithmetic shift
			// right by 12.
			product = (long)(int)c.S0 * (long)(int)c.V0;
			c.LO = (uint)product;
			c.HI = (uint)(product >> 32);
			c.A0 = c.S1;
			c.V0 = c.LO;
			c.V0 = (uint)(((int)c.V0) >> 12);
			c.S5 = c.S5 - c.V0;
			c.RA = 2149263592u;
			SoTN_main.rsin(c, m);
			product = (long)(int)c.S0 * (long)(int)c.V0;
			c.LO = (uint)product;
			c.HI = (uint)(product >> 32);
			// Around the object's (+30, +34) point, two ends are placed 6 units on either side
			// along the second adjusted angle. They are stored at SP+40/S3 and S4/S1.
			c.S0 = c.S4 << 16;
			c.S0 = (uint)(((int)c.S0) >> 16);
			c.A0 = c.S0;
			c.V0 = c.LO;
			c.V0 = 0u - c.V0;
			c.V0 = (uint)(((int)c.V0) >> 12);
			c.S6 = c.S6 - c.V0;
			c.RA = 2149263628u;
			SoTN_main.rcos(c, m);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 1;
			c.V1 = (uint)(((int)c.V1) >> 12);
			c.T3 = memory.ReadU32(c.SP + 88);
			c.A0 = c.S0;
			c.V1 = c.T3 + c.V1;
			memory.WriteU16(c.SP + 40, (ushort)(c.V1));
			c.RA = 2149263664u;
			SoTN_main.rsin(c, m);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 1;
			c.V1 = 0u - c.V1;
			c.V1 = (uint)(((int)c.V1) >> 12);
			c.T2 = memory.ReadU32(c.SP + 96);
			c.A0 = c.S0;
			c.S3 = c.T2 + c.V1;
			c.RA = 2149263700u;
			SoTN_main.rcos(c, m);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 1;
			c.V1 = 0u - c.V1;
			c.V1 = (uint)(((int)c.V1) >> 12);
			c.T3 = memory.ReadU32(c.SP + 88);
			c.A0 = c.S0;
			c.S4 = c.T3 + c.V1;
			c.RA = 2149263736u;
			SoTN_main.rsin(c, m);
			// The first record gets +26 = 20 and +50 = 2, constant byte pairs after each vertex,
			// and the SP+24 value at +14. Its vertices are (SP+48, FP), (SP+56, SP+72), (S5, S6)
			// and (SP+64, SP+80), in that order.
			c.A3 = 20u;
			c.V1 = 76u;
			memory.WriteU16(c.S2 + 26, (ushort)(c.A3));
			c.T2 = memory.ReadU16(c.SP + 24);
			c.A0 = 108u;
			memory.WriteU8(c.S2 + 12, (byte)(c.V1));
			c.V1 = 92u;
			memory.WriteU8(c.S2 + 36, (byte)(c.V1));
			c.V1 = 114u;
			memory.WriteU8(c.S2 + 13, (byte)(c.V1));
			c.V1 = 100u;
			c.A1 = 128u;
			memory.WriteU8(c.S2 + 24, (byte)(c.A0));
			memory.WriteU8(c.S2 + 48, (byte)(c.A0));
			memory.WriteU8(c.S2 + 25, (byte)(c.V1));
			memory.WriteU8(c.S2 + 37, (byte)(c.A1));
			memory.WriteU8(c.S2 + 49, (byte)(c.A1));
			memory.WriteU16(c.S2 + 14, (ushort)(c.T2));
			c.T3 = memory.ReadU16(c.SP + 48);
			memory.WriteU16(c.S2 + 8, (ushort)(c.T3));
			c.T2 = memory.ReadU16(c.SP + 56);
			memory.WriteU16(c.S2 + 20, (ushort)(c.T2));
			memory.WriteU16(c.S2 + 32, (ushort)(c.S5));
			c.T3 = memory.ReadU16(c.SP + 64);
			memory.WriteU16(c.S2 + 44, (ushort)(c.T3));
			memory.WriteU16(c.S2 + 10, (ushort)(c.FP));
			c.T2 = memory.ReadU16(c.SP + 72);
			memory.WriteU16(c.S2 + 22, (ushort)(c.T2));
			memory.WriteU16(c.S2 + 34, (ushort)(c.S6));
			c.T3 = memory.ReadU16(c.SP + 80);
			c.T0 = 2149384192u;
			c.T0 = c.T0 - 6804;
			memory.WriteU16(c.S2 + 46, (ushort)(c.T3));
			// T0 stays pointed at the shared halfword, which is re-read for each record's +38
			// field.
			c.V1 = memory.ReadU16(c.T0);
			c.A2 = 2u;
			memory.WriteU16(c.S2 + 50, (ushort)(c.A2));
			c.A0 = memory.ReadU8(c.SP + 16);
			c.V1 = c.A0 + c.V1;
			memory.WriteU16(c.S2 + 38, (ushort)(c.V1));
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 1;
			c.V1 = (uint)(((int)c.V1) >> 12);
			c.T2 = memory.ReadU32(c.SP + 96);
			// The first word of the record links to the next one. This second record shares
			// (SP+48, FP) and (S5, S6) with the first, so the shapes meet at those points.
			c.S2 = memory.ReadU32(c.S2);
			c.S1 = c.T2 + c.V1;
			memory.WriteU16(c.S2 + 26, (ushort)(c.A3));
			c.T3 = memory.ReadU16(c.SP + 24);
			c.V0 = 116u;
			memory.WriteU8(c.S2 + 12, (byte)(c.V0));
			c.V0 = 104u;
			memory.WriteU8(c.S2 + 24, (byte)(c.V0));
			c.V0 = 118u;
			memory.WriteU8(c.S2 + 48, (byte)(c.V0));
			c.V0 = 78u;
			memory.WriteU8(c.S2 + 13, (byte)(c.V0));
			c.V0 = 48u;
			memory.WriteU8(c.S2 + 25, (byte)(c.V0));
			c.V0 = 70u;
			memory.WriteU8(c.S2 + 37, (byte)(c.V0));
			c.V0 = 32u;
			memory.WriteU8(c.S2 + 36, (byte)(c.A1));
			memory.WriteU8(c.S2 + 49, (byte)(c.V0));
			memory.WriteU16(c.S2 + 14, (ushort)(c.T3));
			c.T2 = memory.ReadU16(c.SP + 40);
			memory.WriteU16(c.S2 + 8, (ushort)(c.T2));
			c.T3 = memory.ReadU16(c.SP + 48);
			memory.WriteU16(c.S2 + 20, (ushort)(c.T3));
			memory.WriteU16(c.S2 + 32, (ushort)(c.S4));
			memory.WriteU16(c.S2 + 44, (ushort)(c.S5));
			memory.WriteU16(c.S2 + 10, (ushort)(c.S3));
			memory.WriteU16(c.S2 + 22, (ushort)(c.FP));
			memory.WriteU16(c.S2 + 34, (ushort)(c.S1));
			memory.WriteU16(c.S2 + 46, (ushort)(c.S6));
			// A0 still holds the SP+16 byte, so +38 gets the same sum as in the first record.
			c.V0 = memory.ReadU16(c.T0);
			c.A0 = c.A0 + c.V0;
			c.V0 = 2147942400u;
			c.V0 = memory.ReadU32(c.V0 - 15432);
			memory.WriteU16(c.S2 + 50, (ushort)(c.A2));
			memory.WriteU16(c.S2 + 38, (ushort)(c.A0));
			// The chain is advanced to the third record before it is filled. S7 is overwritten
			// below, so the object can no longer be reached after its +34 field is read.
			c.S2 = memory.ReadU32(c.S2);
			c.V0 = memory.ReadU16(c.V0 + 20);
			c.S3 = memory.ReadU16(c.S7 + 16);
			// This angle is mirrored as 2048 - angle, instead of being negated as it was earlier.
			if (c.V0 == 0u) {
				c.V0 = 2048u;
			} else {
				c.V0 = 2048u;
				c.S3 = c.V0 - c.S3;
			}
			c.V0 = c.S3 << 16;
			c.T2 = memory.ReadU16(c.S7 + 30);
			c.S1 = (uint)(((int)c.V0) >> 16);
			memory.WriteU16(c.SP + 64, (ushort)(c.T2));
			c.S7 = memory.ReadU16(c.S7 + 34);
			c.A0 = c.S1;
			memory.WriteU16(c.SP + 80, (ushort)(c.S7));
			c.RA = 2149264144u;
			// The base point (SP+64, SP+80) is the object's (+30, +34) point moved 8 units along
			// the angle and then 4 units along the angle plus or minus 1024.
			SoTN_main.rcos(c, m);
			c.A0 = c.S1;
			c.V0 = c.V0 << 3;
			c.T3 = memory.ReadU16(c.SP + 64);
			c.V0 = (uint)(((int)c.V0) >> 12);
			c.S5 = c.T3 + c.V0;
			c.RA = 2149264168u;
			SoTN_main.rsin(c, m);
			// 4294966272 is -1024 as a signed value. The flag picks -1024 when P+20 is zero and
			// +1024 otherwise.
			c.A0 = 4294966272u;
			c.V0 = c.V0 << 3;
			c.V0 = 0u - c.V0;
			c.V1 = 2147942400u;
			c.V1 = memory.ReadU32(c.V1 - 15432);
			c.V0 = (uint)(((int)c.V0) >> 12);
			c.V1 = memory.ReadU16(c.V1 + 20);
			if (c.V1 == 0u) {
				c.S4 = c.S7 + c.V0;
			} else {
				c.S4 = c.S7 + c.V0;
				c.A0 = 1024u;
			}
			c.S0 = c.A0 << 16;
			c.S0 = (uint)(((int)c.S0) >> 16);
			c.S0 = c.S1 + c.S0;
			c.A0 = c.S0;
			c.RA = 2149264232u;
			SoTN_main.rcos(c, m);
			c.V0 = c.V0 << 2;
			c.V0 = (uint)(((int)c.V0) >> 12);
			c.S1 = c.S5 + c.V0;
			c.A0 = c.S0;
			memory.WriteU16(c.SP + 64, (ushort)(c.S1));
			c.RA = 2149264256u;
			SoTN_main.rsin(c, m);
			c.V0 = c.V0 << 2;
			c.V0 = 0u - c.V0;
			c.V0 = (uint)(((int)c.V0) >> 12);
			c.T2 = memory.ReadU16(c.SP + 32);
			c.V0 = c.S4 + c.V0;
			memory.WriteU16(c.SP + 80, (ushort)(c.V0));
			// If the base y plus SP+32 reaches 462, y is set to 464 - SP+32. The angle S3 is then
			// forced to 0, or to 2048 when P+20 is nonzero.
			c.V0 = c.V0 + c.T2;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)(((int)c.V0) >> 16);
			c.V0 = (uint)((int)c.V0 < 462 ? 1 : 0);
			if (c.V0 != 0u) {
				c.V0 = c.S3 << 16;
			} else {
				c.V0 = c.S3 << 16;
				c.V0 = 2147942400u;
				c.V0 = memory.ReadU32(c.V0 - 15432);
				c.V1 = 464u;
				c.V0 = memory.ReadU16(c.V0 + 20);
				c.V1 = c.V1 - c.T2;
				memory.WriteU16(c.SP + 80, (ushort)(c.V1));
				c.V0 = (uint)(0u < c.V0 ? 1 : 0);
				c.S3 = c.V0 << 11;
				c.V0 = c.S3 << 16;
			}
			c.S4 = (uint)(((int)c.V0) >> 16);
			// A trial end 16 units away at angle S4 - 2048 is kept only while its y plus SP+32
			// stays below 464.
			c.S0 = c.S4 - 2048u;
			c.A0 = c.S0;
			c.RA = 2149264356u;
			SoTN_main.rsin(c, m);
			c.V0 = c.V0 << 4;
			c.V0 = (uint)(((int)c.V0) >> 12);
			c.T3 = memory.ReadU16(c.SP + 80);
			c.T2 = memory.ReadU16(c.SP + 32);
			c.V0 = c.T3 - c.V0;
			c.S6 = c.V0;
			c.V0 = c.V0 + c.T2;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)(((int)c.V0) >> 16);
			c.V0 = (uint)((int)c.V0 < 464 ? 1 : 0);
			if (c.V0 != 0u) {
				c.V0 = c.T3 + c.T2;
				c.A0 = c.S0;
				c.RA = 2149264672u;
				SoTN_main.rcos(c, m);
				c.V0 = c.V0 << 4;
				c.V0 = (uint)(((int)c.V0) >> 12);
				c.V1 = 2147942400u;
				c.V1 = memory.ReadU32(c.V1 - 15432);
				c.S5 = c.S1 + c.V0;
				c.V0 = memory.ReadU16(c.V1 + 20);
				if (c.V0 == 0u) {
					// In this branch the ±1024 choice is the opposite of the earlier one: +1024
					// when P+20 is zero.
					c.A0 = 1024u;
				} else {
					c.A0 = 1024u;
					c.A0 = 4294966272u;
				}
				c.S0 = c.A0 << 16;
				c.S0 = (uint)(((int)c.S0) >> 16);
				c.S0 = c.S4 + c.S0;
				c.A0 = c.S0;
				c.RA = 2149264732u;
				SoTN_main.rcos(c, m);
				c.V0 = c.V0 << 4;
				c.V0 = (uint)(((int)c.V0) >> 12);
				c.S1 = c.S1 + c.V0;
				c.A0 = c.S0;
				memory.WriteU16(c.SP + 56, (ushort)(c.S1));
				c.RA = 2149264756u;
				SoTN_main.rsin(c, m);
				c.V0 = c.V0 << 4;
				c.T3 = memory.ReadU16(c.SP + 80);
				c.V0 = (uint)(((int)c.V0) >> 12);
				c.V0 = c.T3 - c.V0;
			} else {
				// d is how far the trial end passes 464. The end is pinned at y = 464 - SP+32, and
				// its x is moved by SquareRoot0 of 256 - d*d. For example, d = 6 gives 220.
				c.V0 = c.T3 + c.T2;
				c.V1 = 2147942400u;
				c.V1 = memory.ReadU32(c.V1 - 15432);
				c.A0 = c.V0 - 464u;
				c.V0 = memory.ReadU16(c.V1 + 20);
				if (c.V0 != 0u) {
					c.S6 = c.A0;
					c.V0 = c.A0 << 16;
					c.V0 = (uint)(((int)c.V0) >> 16);
					product = (long)(int)c.V0 * (long)(int)c.V0;
					c.LO = (uint)product;
					c.HI = (uint)(product >> 32);
					c.V0 = 256u;
					c.A0 = c.LO;
					c.A0 = c.V0 - c.A0;
					c.RA = 2149264496u;
					SoTN_main.SquareRoot0(c, m);
					c.S5 = c.S1 + c.V0;
				} else {
					c.S6 = c.A0;
					c.V0 = c.A0 << 16;
					c.V0 = (uint)(((int)c.V0) >> 16);
					product = (long)(int)c.V0 * (long)(int)c.V0;
					c.LO = (uint)product;
					c.HI = (uint)(product >> 32);
					c.V0 = 256u;
					c.A0 = c.LO;
					c.A0 = c.V0 - c.A0;
					c.RA = 2149264460u;
					SoTN_main.SquareRoot0(c, m);
					c.S5 = c.S1 - c.V0;
				}
				// ratan2 gets -d and the x gap between the base point and the new end. Its result
				// becomes the segment angle S3 used for the next step.
				c.A0 = c.S6 << 16;
				c.A0 = (uint)(((int)c.A0) >> 16);
				c.A0 = 0u - c.A0;
				c.A1 = c.S5 << 16;
				c.T3 = memory.ReadU16(c.SP + 64);
				c.A1 = (uint)(((int)c.A1) >> 16);
				c.V0 = c.T3 << 16;
				c.V0 = (uint)(((int)c.V0) >> 16);
				c.A1 = c.V0 - c.A1;
				c.RA = 2149264540u;
				SoTN_main.ratan2(c, m);
				c.S0 = c.V0;
				c.S3 = c.S0;
				c.V0 = 464u;
				c.T2 = memory.ReadU16(c.SP + 32);
				c.V1 = 2147942400u;
				c.V1 = memory.ReadU32(c.V1 - 15432);
				c.S6 = c.V0 - c.T2;
				c.V0 = memory.ReadU16(c.V1 + 20);
				if (c.V0 == 0u) {
					c.A0 = 1024u;
				} else {
					c.A0 = 1024u;
					c.A0 = 4294966272u;
				}
				c.S0 = c.S0 << 16;
				c.S0 = (uint)(((int)c.S0) >> 16);
				c.V0 = c.A0 << 16;
				c.V0 = (uint)(((int)c.V0) >> 16);
				c.S0 = c.S0 + c.V0;
				c.A0 = c.S0;
				c.RA = 2149264616u;
				SoTN_main.rcos(c, m);
				c.V0 = c.V0 << 4;
				c.V0 = (uint)(((int)c.V0) >> 12);
				c.T3 = memory.ReadU16(c.SP + 64);
				c.A0 = c.S0;
				c.V0 = c.T3 + c.V0;
				memory.WriteU16(c.SP + 56, (ushort)(c.V0));
				c.RA = 2149264644u;
				SoTN_main.rsin(c, m);
				c.V0 = c.V0 << 4;
				c.T2 = memory.ReadU16(c.SP + 80);
				c.V0 = (uint)(((int)c.V0) >> 12);
				c.V0 = c.T2 - c.V0;
			}
			// SP+56/SP+72 receives the point 16 units from the end along the side angle, on
			// whichever path was taken.
			memory.WriteU16(c.SP + 72, (ushort)(c.V0));
			c.V0 = 2147942400u;
			c.V0 = memory.ReadU32(c.V0 - 15432);
			c.V0 = memory.ReadU16(c.V0 + 20);
			// Half the segment angle is taken, truncated toward zero, with 1024 added when P+20 is
			// zero. The point 16 units along it goes to (SP+48, FP).
			if (c.V0 != 0u) {
				c.V0 = c.S3 << 16;
				c.S0 = (uint)(((int)c.V0) >> 16);
				c.V0 = c.V0 >> 31;
				c.S0 = c.S0 + c.V0;
				c.S0 = (uint)(((int)c.S0) >> 1);
			} else {
				c.V0 = c.S3 << 16;
				c.S0 = (uint)(((int)c.V0) >> 16);
				c.V0 = c.V0 >> 31;
				c.S0 = c.S0 + c.V0;
				c.S0 = (uint)(((int)c.S0) >> 1);
				c.S0 = c.S0 + 1024u;
			}
			c.A0 = c.S0;
			c.RA = 2149264852u;
			SoTN_main.rcos(c, m);
			c.V0 = c.V0 << 4;
			c.V0 = (uint)(((int)c.V0) >> 12);
			c.V0 = c.S5 + c.V0;
			memory.WriteU16(c.SP + 48, (ushort)(c.V0));
			c.A0 = c.S0;
			c.RA = 2149264876u;
			SoTN_main.rsin(c, m);
			c.V0 = c.V0 << 4;
			c.V0 = 0u - c.V0;
			c.V0 = (uint)(((int)c.V0) >> 12);
			c.FP = c.S6 + c.V0;
			// The next segment is 24 units at S3 + 2048. It has the same 464 limit as above, and
			// the pinning uses 576 - d*d. For example, d = 4 gives 560.
			c.V0 = c.S3 << 16;
			c.V0 = (uint)(((int)c.V0) >> 16);
			c.S0 = c.V0 + 2048u;
			c.A0 = c.S0;
			c.RA = 2149264912u;
			SoTN_main.rsin(c, m);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 3;
			c.V1 = (uint)(((int)c.V1) >> 12);
			c.V1 = c.S6 - c.V1;
			c.T2 = memory.ReadU16(c.SP + 32);
			c.S1 = c.V1;
			c.V1 = c.V1 + c.T2;
			c.V1 = c.V1 << 16;
			c.V1 = (uint)(((int)c.V1) >> 16);
			c.V1 = (uint)((int)c.V1 < 464 ? 1 : 0);
			if (c.V1 != 0u) {
				c.V0 = c.S6 + c.T2;
				c.A0 = c.S0;
				c.RA = 2149265124u;
				SoTN_main.rcos(c, m);
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 3;
				c.V1 = (uint)(((int)c.V1) >> 12);
				c.S4 = c.S5 + c.V1;
			} else {
				c.V0 = c.S6 + c.T2;
				c.V1 = 2147942400u;
				c.V1 = memory.ReadU32(c.V1 - 15432);
				c.A0 = c.V0 - 464u;
				c.V0 = memory.ReadU16(c.V1 + 20);
				if (c.V0 != 0u) {
					c.S1 = c.A0;
					c.V0 = c.A0 << 16;
					c.V0 = (uint)(((int)c.V0) >> 16);
					product = (long)(int)c.V0 * (long)(int)c.V0;
					c.LO = (uint)product;
					c.HI = (uint)(product >> 32);
					c.V0 = 576u;
					c.A0 = c.LO;
					c.A0 = c.V0 - c.A0;
					c.RA = 2149265056u;
					SoTN_main.SquareRoot0(c, m);
					c.S4 = c.S5 + c.V0;
				} else {
					c.S1 = c.A0;
					c.V0 = c.A0 << 16;
					c.V0 = (uint)(((int)c.V0) >> 16);
					product = (long)(int)c.V0 * (long)(int)c.V0;
					c.LO = (uint)product;
					c.HI = (uint)(product >> 32);
					c.V0 = 576u;
					c.A0 = c.LO;
					c.A0 = c.V0 - c.A0;
					c.RA = 2149265020u;
					SoTN_main.SquareRoot0(c, m);
					c.S4 = c.S5 - c.V0;
				}
				c.A0 = c.S1 << 16;
				c.A0 = (uint)(((int)c.A0) >> 16);
				c.A0 = 0u - c.A0;
				c.V0 = c.S5 << 16;
				c.V0 = (uint)(((int)c.V0) >> 16);
				c.A1 = c.S4 << 16;
				c.A1 = (uint)(((int)c.A1) >> 16);
				c.A1 = c.V0 - c.A1;
				c.RA = 2149265096u;
				SoTN_main.ratan2(c, m);
				// ratan2 replaces S3, and S1 is pinned to 464 - SP+32 so that its y plus SP+32
				// equals 464.
				c.S3 = c.V0;
				c.T3 = memory.ReadU16(c.SP + 32);
				c.V0 = 464u;
				c.S1 = c.V0 - c.T3;
			}
			c.V0 = 2147942400u;
			c.V0 = memory.ReadU32(c.V0 - 15432);
			c.V0 = memory.ReadU16(c.V0 + 20);
			// The last offset is 16 units from (S4, S1) at S3 ± 1024. It produces the (SP+40, S3)
			// corner for the third record.
			if (c.V0 == 0u) {
				c.A0 = 1024u;
			} else {
				c.A0 = 1024u;
				c.A0 = 4294966272u;
			}
			c.S0 = c.S3 << 16;
			c.S0 = (uint)(((int)c.S0) >> 16);
			c.V0 = c.A0 << 16;
			c.V0 = (uint)(((int)c.V0) >> 16);
			c.S0 = c.S0 + c.V0;
			c.A0 = c.S0;
			c.RA = 2149265204u;
			SoTN_main.rcos(c, m);
			c.V0 = c.V0 << 4;
			c.V0 = (uint)(((int)c.V0) >> 12);
			c.V0 = c.S4 + c.V0;
			c.A0 = c.S0;
			memory.WriteU16(c.SP + 40, (ushort)(c.V0));
			c.RA = 2149265228u;
			SoTN_main.rsin(c, m);
			c.V0 = c.V0 << 4;
			c.V0 = 0u - c.V0;
			c.V0 = (uint)(((int)c.V0) >> 12);
			c.S3 = c.S1 + c.V0;
			// The third record uses the constant bytes 216/240 and 80/94, and its +38 value is one
			// more than in the first two records.
			c.T1 = 20u;
			c.V0 = 216u;
			c.A2 = 240u;
			c.A1 = 80u;
			memory.WriteU16(c.S2 + 26, (ushort)(c.T1));
			c.T2 = memory.ReadU16(c.SP + 24);
			c.V1 = 94u;
			memory.WriteU8(c.S2 + 12, (byte)(c.V0));
			memory.WriteU8(c.S2 + 24, (byte)(c.A2));
			memory.WriteU8(c.S2 + 36, (byte)(c.V0));
			memory.WriteU8(c.S2 + 48, (byte)(c.A2));
			memory.WriteU8(c.S2 + 13, (byte)(c.A1));
			memory.WriteU8(c.S2 + 25, (byte)(c.A1));
			memory.WriteU8(c.S2 + 37, (byte)(c.V1));
			memory.WriteU8(c.S2 + 49, (byte)(c.V1));
			memory.WriteU16(c.S2 + 14, (ushort)(c.T2));
			c.T3 = memory.ReadU16(c.SP + 40);
			memory.WriteU16(c.S2 + 8, (ushort)(c.T3));
			c.T2 = memory.ReadU16(c.SP + 48);
			c.T0 = 2149384192u;
			c.T0 = c.T0 - 6804;
			memory.WriteU16(c.S2 + 32, (ushort)(c.S4));
			memory.WriteU16(c.S2 + 44, (ushort)(c.S5));
			memory.WriteU16(c.S2 + 10, (ushort)(c.S3));
			memory.WriteU16(c.S2 + 22, (ushort)(c.FP));
			memory.WriteU16(c.S2 + 34, (ushort)(c.S1));
			memory.WriteU16(c.S2 + 46, (ushort)(c.S6));
			memory.WriteU16(c.S2 + 20, (ushort)(c.T2));
			c.V0 = memory.ReadU16(c.T0);
			c.A3 = 2u;
			memory.WriteU16(c.S2 + 50, (ushort)(c.A3));
			c.A0 = memory.ReadU8(c.SP + 16);
			c.V0 = c.V0 + 1u;
			c.V0 = c.A0 + c.V0;
			memory.WriteU16(c.S2 + 38, (ushort)(c.V0));
			// The fourth record reuses the same fields and repeats the earlier points (SP+48, FP),
			// (SP+56, SP+72), (S5, S6) and (SP+64, SP+80). Its +38 value is also incremented by
			// one.
			c.S2 = memory.ReadU32(c.S2);
			memory.WriteU16(c.S2 + 26, (ushort)(c.T1));
			c.T3 = memory.ReadU16(c.SP + 24);
			c.V0 = 255u;
			memory.WriteU16(c.S2 + 14, (ushort)(c.T3));
			memory.WriteU8(c.S2 + 12, (byte)(c.A2));
			memory.WriteU8(c.S2 + 24, (byte)(c.V0));
			memory.WriteU8(c.S2 + 36, (byte)(c.A2));
			memory.WriteU8(c.S2 + 48, (byte)(c.V0));
			memory.WriteU8(c.S2 + 13, (byte)(c.A1));
			memory.WriteU8(c.S2 + 25, (byte)(c.A1));
			memory.WriteU8(c.S2 + 37, (byte)(c.V1));
			memory.WriteU8(c.S2 + 49, (byte)(c.V1));
			memory.WriteU16(c.S2 + 8, (ushort)(c.T2));
			c.T2 = memory.ReadU16(c.SP + 56);
			memory.WriteU16(c.S2 + 20, (ushort)(c.T2));
			memory.WriteU16(c.S2 + 32, (ushort)(c.S5));
			c.T3 = memory.ReadU16(c.SP + 64);
			c.V0 = memory.ReadU32(c.S2);
			memory.WriteU16(c.S2 + 44, (ushort)(c.T3));
			memory.WriteU16(c.S2 + 10, (ushort)(c.FP));
			c.T2 = memory.ReadU16(c.SP + 72);
			memory.WriteU16(c.S2 + 22, (ushort)(c.T2));
			memory.WriteU16(c.S2 + 34, (ushort)(c.S6));
			c.T3 = memory.ReadU16(c.SP + 80);
			memory.WriteU16(c.S2 + 46, (ushort)(c.T3));
			c.V1 = memory.ReadU16(c.T0);
			memory.WriteU16(c.S2 + 50, (ushort)(c.A3));
			c.V1 = c.V1 + 1u;
			c.A0 = c.A0 + c.V1;
			memory.WriteU16(c.S2 + 38, (ushort)(c.A0));
			// The saved registers are restored and the 152-byte frame is released. The records
			// written through the A1 chain are this function's only lasting output.
			c.RA = memory.ReadU32(c.SP + 148);
			c.FP = memory.ReadU32(c.SP + 144);
			c.S7 = memory.ReadU32(c.SP + 140);
			c.S6 = memory.ReadU32(c.SP + 136);
			c.S5 = memory.ReadU32(c.SP + 132);
			c.S4 = memory.ReadU32(c.SP + 128);
			c.S3 = memory.ReadU32(c.SP + 124);
			c.S2 = memory.ReadU32(c.SP + 120);
			c.S1 = memory.ReadU32(c.SP + 116);
			c.S0 = memory.ReadU32(c.SP + 112);
			c.SP = c.SP + 152;
		}
	}
}
