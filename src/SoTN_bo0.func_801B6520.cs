/*
 * Two routines that work on a CpuContext register set and PSMemory. func_801B6520 splits each of
 * its four 32-bit arguments into two signed 16-bit halves. It passes each pair, along with a field
 * address in a base record reached through a pointer stored at a fixed address, to func_801B163C,
 * and it returns 1 in V0 only when the four results add up to exactly 4. func_801B65C0 starts from
 * a packed 16-bit pair and walks two joined steps with rcos and rsin in fixed-point arithmetic,
 * using angles read through A1 and lengths taken from flag-chosen bytes of the same base record.
 * It writes four halfword pairs and fixed byte pairs into a record and into the record linked from
 * its first word, then stores the end point into a block of the base record. Both methods spill RA
 * and the S registers they use to a frame cut from SP, pass values between steps through fixed
 * frame offsets, and restore everything before returning.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_bo0 {
		/// <summary>
		/// Gives each func_801B163C call a field address in A0 and a signed half pair in A1/A2,
		/// then returns 1 in V0 when the signed 32-bit sum of the four V0 results equals 4 after
		/// wrap-around, and 0 for any other sum.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static unsafe void func_801B6520(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			// Reserves a 40-byte frame. Offsets 40 to 54 above the new SP are the caller's
			// argument slots, so A0 to A3 are spilled there and each can then be reread as two
			// halfwords.
			c.SP -= 40u;
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 44), c.A1);
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 48), c.A2);
			// The halfwords at SP+48 and SP+50 are the two halves of the spilled A2, and the short
			// cast sign-extends them: a halfword of 65535 reaches the callee as -1.
			c.A1 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 48))));
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 24), c.S0);
			// The word stored at this fixed address serves as the base pointer. Its fields at +136
			// and +140 are used with the halves of the incoming A2 and A3.
			c.S0 = 2147942400;
			c.S0 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.S0) - 15432));
			c.A2 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 50))));
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 32), c.RA);
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 28), c.S1);
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 40), c.A0);
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 52), c.A3);
			c.A0 = uint.CreateTruncating(int.CreateTruncating(c.S0) + 136);
			c.RA = 2149279064;
			func_801B163C(c, p);
			// A0 must be formed from the base in S0 before S0 is overwritten with the first result
			// just below.
			c.A0 = uint.CreateTruncating(int.CreateTruncating(c.S0) + 140);
			c.A1 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 52))));
			c.A2 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 54))));
			c.S0 = c.V0;
			c.RA = 2149279084;
			func_801B163C(c, p);
			// S0 now accumulates the running sum of the call results.
			c.S0 = uint.CreateTruncating(int.CreateTruncating(c.S0) + int.CreateTruncating(c.V0));
			c.A1 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 40))));
			// The base pointer is loaded again into S1 because S0 now holds the sum. Fields +128
			// and +132 are paired with the halves of the incoming A0 and A1.
			c.S1 = 2147942400;
			c.S1 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.S1) - 15432));
			c.A2 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 42))));
			c.A0 = uint.CreateTruncating(int.CreateTruncating(c.S1) + 128);
			c.RA = 2149279112;
			func_801B163C(c, p);
			c.S0 = uint.CreateTruncating(int.CreateTruncating(c.S0) + int.CreateTruncating(c.V0));
			c.A1 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 44))));
			c.A2 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 46))));
			c.A0 = uint.CreateTruncating(int.CreateTruncating(c.S1) + 132);
			c.RA = 2149279132;
			func_801B163C(c, p);
			c.S0 = uint.CreateTruncating(int.CreateTruncating(c.S0) + int.CreateTruncating(c.V0));
			// The XOR is zero only when the sum is 4, and the unsigned test S0 < 1 turns that zero
			// into 1. For example, a sum of 4 gives 0 and V0 = 1, while a sum of 3 gives 7 and V0
			// = 0.
			c.S0 = uint.CreateTruncating(int.CreateTruncating(c.S0) ^ 4);
			c.V0 = c.S0 < 1 ? 1U : 0U;
			// Reloads RA, S1 and S0 and releases the frame, so the caller gets these registers and
			// SP back unchanged.
			c.RA = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 32));
			c.S1 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 28));
			c.S0 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 24));
			c.SP += 40;
		}
		/// <summary>
		/// A0 packs a start pair, low half and high half. A1 points to halfword angles: offset 0 is
		/// read first, then offset 4 after an advance. A2 points to the first record, whose word at
		/// offset 0 links to the second record. The low byte of A3 is a flag.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static unsafe void func_801B65C0(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			// Reserves 136 bytes. SP+136 is then the caller's slot for A0, so spilling A0 there
			// lets it be reread as two halfwords.
			c.SP -= 136u;
			// The flag byte lives in the frame at SP+16. It is tested raw first and is later
			// replaced by six times its value, truncated to a byte.
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.SP) + 16), (byte)c.A3);
			c.V0 = p.ReadU8(uint.CreateTruncating(int.CreateTruncating(c.SP) + 16));
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 108), c.S3);
			c.S3 = c.A1;
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 100), c.S1);
			c.S1 = c.A2;
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 132), c.RA);
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 128), c.FP);
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 124), c.S7);
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 120), c.S6);
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 116), c.S5);
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 112), c.S4);
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 104), c.S2);
			p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 96), c.S0);
			// A zero flag picks 536 for the halfword later written to offset 14 of both records,
			// and picks byte +146 of the base record as the length source. A nonzero flag picks
			// 523 and byte +147.
			if (c.V0 == 0) {
				p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 136), c.A0);
				c.V0 = 2147942400;
				c.V0 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.V0) - 15432));
				c.T0 = 536;
				p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 88), (ushort)c.T0);
				c.FP = uint.CreateTruncating(int.CreateTruncating(c.V0) + 146);
			} else {
				p.WriteU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 136), c.A0);
				c.V0 = 2147942400;
				c.V0 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.V0) - 15432));
				c.T0 = 523;
				p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 88), (ushort)c.T0);
				c.FP = uint.CreateTruncating(int.CreateTruncating(c.V0) + 147);
			}
			c.V1 = p.ReadU8(uint.CreateTruncating(int.CreateTruncating(c.SP) + 16));
			// S2 and S7 take the low and high halves of A0. ReadU16 does not sign-extend them, so
			// negative halves arrive as values up to 65535. They remain correct because every
			// result is stored back as 16 bits.
			c.S2 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 136));
			// Computes six times the flag as (v*2 + v)*2 and keeps only the low byte. For example,
			// 1 gives 6, 50 gives 300 truncated to 44, and 128 gives 768 truncated to 0.
			c.V0 = c.V1 << 1;
			c.V0 = uint.CreateTruncating(int.CreateTruncating(c.V0) + int.CreateTruncating(c.V1));
			c.V0 = c.V0 << 1;
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.SP) + 16), (byte)c.V0);
			c.V0 = 2147942400;
			c.V0 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.V0) - 15432));
			c.S7 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 138));
			c.V0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.V0) + 20));
			c.S0 = p.ReadU16(c.S3);
			// When the halfword at offset 20 of the base record is nonzero, the first angle is
			// mirrored as 2048 minus the angle.
			if (c.V0 == 0) {
				c.V0 = 2048;
			} else {
				c.V0 = 2048;
				c.S0 = uint.CreateTruncating(int.CreateTruncating(c.V0) - int.CreateTruncating(c.S0));
			}
			// Shifting left and then arithmetically right by 16 sign-extends the low 16 bits, so
			// 61440 becomes -4096 and 2048 - 3000 stays -952.
			c.S0 = c.S0 << 16;
			c.S0 = uint.CreateTruncating(int.CreateTruncating(c.S0) >> 16);
			c.A0 = c.S0;
			c.RA = 2149279352;
			Recompiled.SoTN_main.rcos(c, p);
			// The offset is -(rcos*8) >> 12. Negating before the arithmetic shift rounds toward
			// negative infinity, so a cosine of 100 gives -800 >> 12 = -1, whereas the positive
			// form below gives 800 >> 12 = 0. The four points around the start pair are therefore
			// not exactly symmetric. A cosine of 4096 gives -8.
			c.V0 = c.V0 << 3;
			c.V0 = 0U - c.V0;
			c.V0 = uint.CreateTruncating(int.CreateTruncating(c.V0) >> 12);
			// SP+40 is the low half minus the cosine offset. It goes to offset 20 of the first
			// record.
			c.V0 = uint.CreateTruncating(int.CreateTruncating(c.S2) + int.CreateTruncating(c.V0));
			c.A0 = c.S0;
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 40), (ushort)c.V0);
			c.RA = 2149279380;
			Recompiled.SoTN_main.rcos(c, p);
			// SP+48 is the low half plus the cosine offset. It goes to offset 44 of the first
			// record.
			c.V0 = c.V0 << 3;
			c.V0 = uint.CreateTruncating(int.CreateTruncating(c.V0) >> 12);
			c.V0 = uint.CreateTruncating(int.CreateTruncating(c.S2) + int.CreateTruncating(c.V0));
			c.A0 = c.S0;
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 48), (ushort)c.V0);
			c.RA = 2149279404;
			Recompiled.SoTN_main.rsin(c, p);
			c.V0 = c.V0 << 3;
			c.V0 = uint.CreateTruncating(int.CreateTruncating(c.V0) >> 12);
			// SP+72 is the high half plus the sine offset. It goes to offset 22 of the first
			// record.
			c.V0 = uint.CreateTruncating(int.CreateTruncating(c.S7) + int.CreateTruncating(c.V0));
			c.A0 = c.S0;
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 72), (ushort)c.V0);
			c.RA = 2149279428;
			Recompiled.SoTN_main.rsin(c, p);
			c.V0 = c.V0 << 3;
			// S5 is the high half minus the sine offset, negated before the shift. It goes to
			// offset 46 of the first record.
			c.V0 = 0U - c.V0;
			c.V0 = uint.CreateTruncating(int.CreateTruncating(c.V0) >> 12);
			// The step length is (byte + 256) / 8 from the flag-chosen field. Adding 7 to a
			// negative sum would make the shift round toward zero. For example, byte 40 gives 296
			// >> 3 = 37, and byte 0 gives 32.
			c.A0 = p.ReadU8(c.FP);
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.A0) + 256);
			if ((int)c.V1 >= 0) {
				c.S5 = uint.CreateTruncating(int.CreateTruncating(c.S7) + int.CreateTruncating(c.V0));
			} else {
				c.S5 = uint.CreateTruncating(int.CreateTruncating(c.S7) + int.CreateTruncating(c.V0));
				c.V1 = uint.CreateTruncating(int.CreateTruncating(c.A0) + 263);
			}
			c.V0 = 2147942400;
			c.V0 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.V0) - 15432));
			c.S0 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 3);
			c.V0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.V0) + 20));
			// Steps the low half by the length times rcos(angle - 1024). The product goes through
			// a 64-bit LO/HI multiply, and only LO is kept before the >> 12. When offset 20 is
			// nonzero the term is subtracted, otherwise it is added. For example, a length of 37
			// and a cosine of 4096 give 151552 >> 12 = 37.
			if (c.V0 != 0) {
				c.S4 = c.S0;
				c.A0 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(c.S3)));
				c.A0 = uint.CreateTruncating(int.CreateTruncating(c.A0) - 1024);
				c.RA = 2149279536;
				Recompiled.SoTN_main.rcos(c, p);
				{
					long _lhs = (long)int.CreateTruncating(c.S0) * int.CreateTruncating(c.V0);
					c.LO = (uint)_lhs;
					c.HI = (uint)(_lhs >> 32);
				}
				c.V0 = c.LO;
				c.V0 = uint.CreateTruncating(int.CreateTruncating(c.V0) >> 12);
				c.S2 = uint.CreateTruncating(int.CreateTruncating(c.S2) - int.CreateTruncating(c.V0));
			} else {
				c.S4 = c.S0;
				c.A0 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(c.S3)));
				c.A0 = uint.CreateTruncating(int.CreateTruncating(c.A0) - 1024);
				c.RA = 2149279504;
				Recompiled.SoTN_main.rcos(c, p);
				{
					long _lhs = (long)int.CreateTruncating(c.S0) * int.CreateTruncating(c.V0);
					c.LO = (uint)_lhs;
					c.HI = (uint)(_lhs >> 32);
				}
				c.V0 = c.LO;
				c.V0 = uint.CreateTruncating(int.CreateTruncating(c.V0) >> 12);
				c.S2 = uint.CreateTruncating(int.CreateTruncating(c.S2) + int.CreateTruncating(c.V0));
			}
			c.A0 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(c.S3)));
			c.A0 = uint.CreateTruncating(int.CreateTruncating(c.A0) - 1024);
			c.RA = 2149279564;
			// The high half moves by the negated, sign-extended length times rsin(angle - 1024),
			// then >> 12. The resulting end point (S2, S7) becomes the start of the second step.
			Recompiled.SoTN_main.rsin(c, p);
			c.V1 = c.S4 << 16;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 16);
			c.V1 = 0U - c.V1;
			{
				long _lhs = (long)int.CreateTruncating(c.V1) * int.CreateTruncating(c.V0);
				c.LO = (uint)_lhs;
				c.HI = (uint)(_lhs >> 32);
			}
			// S6 keeps the step end's low half as the center for the four ±6 points below.
			c.S6 = c.S2;
			// The first angle is read once more before S3 advances by 4. Every later read through
			// S3 therefore takes the second angle.
			c.S0 = p.ReadU16(c.S3);
			c.S3 += 4;
			c.V1 = 2147942400;
			c.V1 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.V1) - 15432));
			c.V0 = c.LO;
			c.V0 = uint.CreateTruncating(int.CreateTruncating(c.V0) >> 12);
			c.S4 = uint.CreateTruncating(int.CreateTruncating(c.S7) + int.CreateTruncating(c.V0));
			c.V0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.V1) + 20));
			// Mirrors the first angle again, this time for the points around the step end.
			if (c.V0 == 0) {
				c.S7 = c.S4;
			} else {
				c.S7 = c.S4;
				c.V0 = 2048;
				c.S0 = uint.CreateTruncating(int.CreateTruncating(c.V0) - int.CreateTruncating(c.S0));
			}
			c.S0 = c.S0 << 16;
			c.S0 = uint.CreateTruncating(int.CreateTruncating(c.S0) >> 16);
			c.A0 = c.S0;
			c.RA = 2149279652;
			Recompiled.SoTN_main.rcos(c, p);
			// The ±6 offsets compute 6*x as (x*2 + x)*2. For example, a cosine of 4096 gives
			// 24576, and negating before the shift gives -6. SP+32 is the center minus this offset
			// and goes to offset 8 of the first record.
			c.V1 = c.V0 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
			c.V1 = c.V1 << 1;
			c.V1 = 0U - c.V1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.S6) + int.CreateTruncating(c.V1));
			c.A0 = c.S0;
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 32), (ushort)c.V1);
			c.RA = 2149279688;
			Recompiled.SoTN_main.rsin(c, p);
			c.V1 = c.V0 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
			c.V1 = c.V1 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
			// SP+64 is the end's high half plus the sine offset. It goes to offset 10 of the first
			// record.
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.S4) + int.CreateTruncating(c.V1));
			c.A0 = c.S0;
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 64), (ushort)c.V1);
			c.RA = 2149279720;
			Recompiled.SoTN_main.rcos(c, p);
			c.V1 = c.V0 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
			c.V1 = c.V1 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
			// S6 now becomes the center plus the cosine offset. From here on, the step end's low
			// half survives only in S2.
			c.S6 = uint.CreateTruncating(int.CreateTruncating(c.S6) + int.CreateTruncating(c.V1));
			c.A0 = c.S0;
			c.RA = 2149279748;
			Recompiled.SoTN_main.rsin(c, p);
			c.V1 = c.V0 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
			c.V1 = c.V1 << 1;
			c.V1 = 0U - c.V1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
			// S4 becomes the center minus the sine offset and is written to offset 34. Its copy at
			// SP+80 is later overwritten for the second record.
			c.S4 = uint.CreateTruncating(int.CreateTruncating(c.S4) + int.CreateTruncating(c.V1));
			// In the first record, offset 26 gets 20, the byte pairs at 12/13, 24/25, 36/37 and
			// 48/49 get fixed values, offset 14 gets the flag-chosen 536 or 523, and offset 50
			// gets 2.
			c.V0 = 20;
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 80), (ushort)c.S4);
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 26), (ushort)c.V0);
			c.T0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 88));
			c.V0 = 200;
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 12), (byte)c.V0);
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 24), (byte)c.V0);
			c.V0 = 212;
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 36), (byte)c.V0);
			c.V0 = 218;
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 48), (byte)c.V0);
			c.V0 = 30;
			c.V1 = 4;
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 13), (byte)c.V0);
			c.V0 = 32;
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 25), (byte)c.V1);
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 37), (byte)c.V0);
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 49), (byte)c.V1);
			c.V1 = 2149384192;
			c.V1 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.V1) - 6804));
			c.A0 = 2147942400;
			c.A0 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.A0) - 15432));
			// The first record's halfword pairs are (8,10) = (SP+32, SP+64), (20,22) = (SP+40,
			// SP+72), (32,34) = (S6, S4) and (44,46) = (SP+48, S5). This mixes the ±8 points
			// around the start with the ±6 points around the step end.
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 14), (ushort)c.T0);
			c.T0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 32));
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 8), (ushort)c.T0);
			c.T0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 40));
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 20), (ushort)c.T0);
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 32), (ushort)c.S6);
			c.T0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 48));
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 44), (ushort)c.T0);
			c.T0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 64));
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 10), (ushort)c.T0);
			c.T0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 72));
			c.V0 = 2;
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 22), (ushort)c.T0);
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 34), (ushort)c.S4);
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 46), (ushort)c.S5);
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 50), (ushort)c.V0);
			// Offset 38 is the scaled flag byte plus the halfword read from a fixed address minus
			// 3. For example, a halfword of 10 and a flag of 1 give 6 + 10 - 3 = 13.
			c.V0 = p.ReadU8(uint.CreateTruncating(int.CreateTruncating(c.SP) + 16));
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) - 3);
			c.V0 = uint.CreateTruncating(int.CreateTruncating(c.V0) + int.CreateTruncating(c.V1));
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 38), (ushort)c.V0);
			// A0 still holds the base pointer, so V0 is its offset-20 halfword. S1 then follows
			// the word at offset 0 of the first record to the second record, which receives every
			// write that follows.
			c.V0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.A0) + 20));
			c.S1 = p.ReadU32(c.S1);
			// The second step starts from S2 and takes a fixed ±6 move along the second angle +
			// 1024. As in the earlier length step, a zero at offset 20 adds and a nonzero value
			// subtracts.
			if (c.V0 == 0) {
				c.A0 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(c.S3)));
				c.A0 = uint.CreateTruncating(int.CreateTruncating(c.A0) + 1024);
				c.RA = 2149279984;
				Recompiled.SoTN_main.rcos(c, p);
				c.V1 = c.V0 << 1;
				c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
				c.V1 = c.V1 << 1;
				c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
				c.S2 = uint.CreateTruncating(int.CreateTruncating(c.S2) + int.CreateTruncating(c.V1));
			} else {
				c.A0 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(c.S3)));
				c.A0 = uint.CreateTruncating(int.CreateTruncating(c.A0) + 1024);
				c.RA = 2149280020;
				Recompiled.SoTN_main.rcos(c, p);
				c.V1 = c.V0 << 1;
				c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
				c.V1 = c.V1 << 1;
				c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
				c.S2 = uint.CreateTruncating(int.CreateTruncating(c.S2) - int.CreateTruncating(c.V1));
			}
			c.A0 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(c.S3)));
			// S6 keeps this intermediate low half as the center for the next four ±6 points.
			c.S6 = c.S2;
			c.A0 = uint.CreateTruncating(int.CreateTruncating(c.A0) + 1024);
			c.RA = 2149280056;
			Recompiled.SoTN_main.rsin(c, p);
			c.V1 = c.V0 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
			c.V1 = c.V1 << 1;
			c.V1 = 0U - c.V1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
			// The high half moves by the negated sine offset for the second angle + 1024. S7
			// follows it.
			c.S4 = uint.CreateTruncating(int.CreateTruncating(c.S7) + int.CreateTruncating(c.V1));
			c.V0 = 2147942400;
			c.V0 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.V0) - 15432));
			c.V0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.V0) + 20));
			c.S0 = p.ReadU16(c.S3);
			// The second angle is mirrored as 2048 minus the angle when offset 20 is nonzero.
			if (c.V0 == 0) {
				c.S7 = c.S4;
			} else {
				c.S7 = c.S4;
				c.V0 = 2048;
				c.S0 = uint.CreateTruncating(int.CreateTruncating(c.V0) - int.CreateTruncating(c.S0));
			}
			c.S0 = c.S0 << 16;
			c.S0 = uint.CreateTruncating(int.CreateTruncating(c.S0) >> 16);
			c.A0 = c.S0;
			c.RA = 2149280132;
			Recompiled.SoTN_main.rcos(c, p);
			c.V1 = c.V0 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
			c.V1 = c.V1 << 1;
			c.V1 = 0U - c.V1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
			// SP+32 and SP+64 are rewritten here. The first record has already taken their earlier
			// values, and these new ones go to offsets 20 and 22 of the second record.
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.S6) + int.CreateTruncating(c.V1));
			c.A0 = c.S0;
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 32), (ushort)c.V1);
			c.RA = 2149280168;
			Recompiled.SoTN_main.rsin(c, p);
			c.V1 = c.V0 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
			c.V1 = c.V1 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.S4) + int.CreateTruncating(c.V1));
			c.A0 = c.S0;
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 64), (ushort)c.V1);
			c.RA = 2149280200;
			Recompiled.SoTN_main.rcos(c, p);
			c.V1 = c.V0 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
			c.V1 = c.V1 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
			c.S6 = uint.CreateTruncating(int.CreateTruncating(c.S6) + int.CreateTruncating(c.V1));
			c.A0 = c.S0;
			c.RA = 2149280228;
			Recompiled.SoTN_main.rsin(c, p);
			c.V1 = c.V0 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
			c.V1 = c.V1 << 1;
			c.V1 = 0U - c.V1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
			c.A0 = p.ReadU8(c.FP);
			c.S4 = uint.CreateTruncating(int.CreateTruncating(c.S4) + int.CreateTruncating(c.V1));
			// The second length is (byte + 256) * 24 / 256 from the same flag-chosen field, with
			// +255 giving round-toward-zero for a negative product. For example, byte 40 gives
			// 7104 >> 8 = 27, and byte 0 gives 24. SP+80 now holds S4 for offset 46 of the second
			// record.
			c.A0 = uint.CreateTruncating(int.CreateTruncating(c.A0) + 256);
			c.V0 = c.A0 << 1;
			c.V0 = uint.CreateTruncating(int.CreateTruncating(c.V0) + int.CreateTruncating(c.A0));
			c.V1 = c.V0 << 3;
			if ((int)c.V1 >= 0) {
				p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 80), (ushort)c.S4);
			} else {
				p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 80), (ushort)c.S4);
				c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + 255);
			}
			c.V0 = 2147942400;
			c.V0 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.V0) - 15432));
			c.S0 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 8);
			c.V0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.V0) + 20));
			// Length step along the second angle - 1024. It subtracts from S2 when offset 20 is
			// nonzero and adds otherwise, and S2 then holds the final low half.
			if (c.V0 != 0) {
				c.S4 = c.S0;
				c.A0 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(c.S3)));
				c.A0 = uint.CreateTruncating(int.CreateTruncating(c.A0) - 1024);
				c.RA = 2149280356;
				Recompiled.SoTN_main.rcos(c, p);
				{
					long _lhs = (long)int.CreateTruncating(c.S0) * int.CreateTruncating(c.V0);
					c.LO = (uint)_lhs;
					c.HI = (uint)(_lhs >> 32);
				}
				c.V0 = c.LO;
				c.V0 = uint.CreateTruncating(int.CreateTruncating(c.V0) >> 12);
				c.S2 = uint.CreateTruncating(int.CreateTruncating(c.S2) - int.CreateTruncating(c.V0));
			} else {
				c.S4 = c.S0;
				c.A0 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(c.S3)));
				c.A0 = uint.CreateTruncating(int.CreateTruncating(c.A0) - 1024);
				c.RA = 2149280324;
				Recompiled.SoTN_main.rcos(c, p);
				{
					long _lhs = (long)int.CreateTruncating(c.S0) * int.CreateTruncating(c.V0);
					c.LO = (uint)_lhs;
					c.HI = (uint)(_lhs >> 32);
				}
				c.V0 = c.LO;
				c.V0 = uint.CreateTruncating(int.CreateTruncating(c.V0) >> 12);
				c.S2 = uint.CreateTruncating(int.CreateTruncating(c.S2) + int.CreateTruncating(c.V0));
			}
			c.A0 = uint.CreateTruncating(short.CreateTruncating(p.ReadU16(c.S3)));
			c.A0 = uint.CreateTruncating(int.CreateTruncating(c.A0) - 1024);
			c.RA = 2149280384;
			Recompiled.SoTN_main.rsin(c, p);
			c.V1 = c.S4 << 16;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 16);
			c.V1 = 0U - c.V1;
			{
				long _lhs = (long)int.CreateTruncating(c.V1) * int.CreateTruncating(c.V0);
				c.LO = (uint)_lhs;
				c.HI = (uint)(_lhs >> 32);
			}
			c.S0 = p.ReadU16(c.S3);
			c.V1 = 2147942400;
			c.V1 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.V1) - 15432));
			c.V0 = c.LO;
			c.V0 = uint.CreateTruncating(int.CreateTruncating(c.V0) >> 12);
			// S4, and then S7, take the final high half.
			c.S4 = uint.CreateTruncating(int.CreateTruncating(c.S7) + int.CreateTruncating(c.V0));
			c.V0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.V1) + 20));
			if (c.V0 == 0) {
				c.S7 = c.S4;
			} else {
				c.S7 = c.S4;
				c.V0 = 2048;
				c.S0 = uint.CreateTruncating(int.CreateTruncating(c.V0) - int.CreateTruncating(c.S0));
			}
			// S5 keeps the final low half as the center for the last four ±6 points: SP+24, SP+56,
			// S5 and A1.
			c.S5 = c.S2;
			c.S0 = c.S0 << 16;
			c.S0 = uint.CreateTruncating(int.CreateTruncating(c.S0) >> 16);
			c.A0 = c.S0;
			c.RA = 2149280468;
			Recompiled.SoTN_main.rcos(c, p);
			c.V1 = c.V0 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
			c.V1 = c.V1 << 1;
			c.V1 = 0U - c.V1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.S5) + int.CreateTruncating(c.V1));
			c.A0 = c.S0;
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 24), (ushort)c.V1);
			c.RA = 2149280504;
			Recompiled.SoTN_main.rsin(c, p);
			c.V1 = c.V0 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
			c.V1 = c.V1 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.S4) + int.CreateTruncating(c.V1));
			c.A0 = c.S0;
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 56), (ushort)c.V1);
			c.RA = 2149280536;
			Recompiled.SoTN_main.rcos(c, p);
			c.V1 = c.V0 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
			c.V1 = c.V1 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
			c.S5 = uint.CreateTruncating(int.CreateTruncating(c.S5) + int.CreateTruncating(c.V1));
			c.A0 = c.S0;
			c.RA = 2149280564;
			Recompiled.SoTN_main.rsin(c, p);
			c.V1 = c.V0 << 1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.V0));
			c.V1 = c.V1 << 1;
			c.V1 = 0U - c.V1;
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) >> 12);
			// This branch tests the byte as rescaled earlier, not the raw flag. A raw flag of 128
			// scales to 0, so it takes the zero path here although it took the nonzero path at the
			// start.
			c.V0 = p.ReadU8(uint.CreateTruncating(int.CreateTruncating(c.SP) + 16));
			if (c.V0 == 0) {
				c.A1 = uint.CreateTruncating(int.CreateTruncating(c.S4) + int.CreateTruncating(c.V1));
				c.V0 = 2147942400;
				c.V0 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.V0) - 15432));
				// Zero picks the block at base+188 and byte +144, nonzero picks base+376 and byte
				// +145. The block receives the final pair at +2/+6 and that byte at +86.
				c.A0 = uint.CreateTruncating(int.CreateTruncating(c.V0) + 188);
				c.FP = uint.CreateTruncating(int.CreateTruncating(c.V0) + 144);
			} else {
				c.A1 = uint.CreateTruncating(int.CreateTruncating(c.S4) + int.CreateTruncating(c.V1));
				c.V0 = 2147942400;
				c.V0 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.V0) - 15432));
				c.A0 = uint.CreateTruncating(int.CreateTruncating(c.V0) + 376);
				c.FP = uint.CreateTruncating(int.CreateTruncating(c.V0) + 145);
			}
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.A0) + 2), (ushort)c.S2);
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.A0) + 6), (ushort)c.S7);
			c.V0 = p.ReadU8(c.FP);
			c.V1 = 2147942400;
			c.V1 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.V1) - 15432));
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.A0) + 86), (ushort)c.V0);
			// Byte +148 of the base record chooses offset 30 of the block. Zero stores 0.
			// Otherwise it stores -(second angle + 768) as 16 bits, so an angle of 256 gives
			// -1024.
			c.V0 = p.ReadU8(uint.CreateTruncating(int.CreateTruncating(c.V1) + 148));
			c.S0 = p.ReadU16(c.S3);
			if (c.V0 == 0) {
				c.V0 = uint.CreateTruncating(int.CreateTruncating(c.S0) + 768);
				p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.A0) + 30), (ushort)0);
			} else {
				c.V0 = uint.CreateTruncating(int.CreateTruncating(c.S0) + 768);
				c.V0 = 0U - c.V0;
				p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.A0) + 30), (ushort)c.V0);
			}
			c.V0 = p.ReadU32(c.S1);
			c.V1 = 20;
			// The second record gets the same 20, flag halfword and 2 as the first record, but its
			// own fixed byte pairs.
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 26), (ushort)c.V1);
			c.T0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 88));
			c.V1 = 136;
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 14), (ushort)c.T0);
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 12), (byte)c.V1);
			c.V1 = 156;
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 24), (byte)c.V1);
			c.V1 = 140;
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 36), (byte)c.V1);
			c.V1 = 162;
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 48), (byte)c.V1);
			c.V1 = 116;
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 13), (byte)c.V1);
			c.V1 = 109;
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 25), (byte)c.V1);
			c.V1 = 128;
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 37), (byte)c.V1);
			c.V1 = 119;
			p.WriteU8(uint.CreateTruncating(int.CreateTruncating(c.S1) + 49), (byte)c.V1);
			// The second record's halfword pairs are (8,10) = (SP+24, SP+56), (20,22) = (SP+32,
			// SP+64), (32,34) = (S5, A1) and (44,46) = (S6, SP+80).
			c.T0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 24));
			c.A0 = 2149384192;
			c.A0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.A0) - 6804));
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 8), (ushort)c.T0);
			c.T0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 32));
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 20), (ushort)c.T0);
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 32), (ushort)c.S5);
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 44), (ushort)c.S6);
			c.T0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 56));
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 10), (ushort)c.T0);
			c.T0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 64));
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 22), (ushort)c.T0);
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 34), (ushort)c.A1);
			c.T0 = p.ReadU16(uint.CreateTruncating(int.CreateTruncating(c.SP) + 80));
			c.V1 = 2;
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 46), (ushort)c.T0);
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 50), (ushort)c.V1);
			c.V1 = p.ReadU8(uint.CreateTruncating(int.CreateTruncating(c.SP) + 16));
			c.A0 = uint.CreateTruncating(int.CreateTruncating(c.A0) - 3);
			c.V1 = uint.CreateTruncating(int.CreateTruncating(c.V1) + int.CreateTruncating(c.A0));
			// Offset 38 follows the first record's rule: the scaled flag byte plus the
			// fixed-address halfword minus 3.
			p.WriteU16(uint.CreateTruncating(int.CreateTruncating(c.S1) + 38), (ushort)c.V1);
			// Restores RA, FP and S0 to S7 from the frame and releases the 136 bytes, so these
			// registers return to the caller unchanged.
			c.RA = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 132));
			c.FP = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 128));
			c.S7 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 124));
			c.S6 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 120));
			c.S5 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 116));
			c.S4 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 112));
			c.S3 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 108));
			c.S2 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 104));
			c.S1 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 100));
			c.S0 = p.ReadU32(uint.CreateTruncating(int.CreateTruncating(c.SP) + 96));
			c.SP += 136;
		}
	}
}
