/*
 * Runs one collision pass for a point set around the position words at 0x80070000+25304 and
 * +25308. It moves the flag word at 0x801D0000+17216 into the next word and clears it. When A0 is
 * nonzero, it refreshes offset tables near 0x80181300. It adds the signed words at +25312 and
 * +25316 to the position words unless last pass's flags block that sign. It then calls a function
 * pointer for 4, 4 and 14 points, passing pointers to 36-byte records from 0x801D0000+16368, with
 * RBO5_CheckFloor and three fixed-address calls between the groups. Afterwards, flag bits read
 * back from the flag word zero parts of the position words and may set bit 5.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_rbo5 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO5_CheckStageCollision(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			// Forty-byte frame holding RA and S0 to S4, all restored at the end, so the loops
			// below can keep their counters in S registers across Dispatcher.Call.
			c.SP -= 40;
			mem.WriteU32(c.SP + 32, c.S4);
			c.S4 = 0x801D0000;
			c.S4 += 17216;
			mem.WriteU32(c.SP + 36, c.RA);
			mem.WriteU32(c.SP + 28, c.S3);
			mem.WriteU32(c.SP + 24, c.S2);
			mem.WriteU32(c.SP + 20, c.S1);
			mem.WriteU32(c.SP + 16, c.S0);
			// Moving the flag word to S4+4 and clearing it means the T4 checks below see last
			// pass's flags, while later reads of S4 see only bits set after this point.
			c.V0 = mem.ReadU32(c.S4);
			mem.WriteU32(c.S4, 0);
			mem.WriteU32(c.S4 + 4, c.V0);
			c.T2 = 0x801D0000;
			// T2 is the word at S4+12; its low two bits pick the source table in both copy loops.
			c.T2 = mem.ReadU32(c.T2 + 17228);
			c.T4 = c.S4 + 4;
			// With A0 zero the offset tables keep their last contents.
			if (c.A0 != 0) {
				c.T1 = c.T2 & 0x3;
				c.V1 = 0x80180000;
				c.V1 = unchecked(c.V1 + 4890);
				c.T0 = 0x80180000;
				c.T0 = unchecked(c.T0 + 4856);
				c.A0 = 0x80180000;
				c.A0 = unchecked(c.A0 + 4906);
				c.A3 = 0x80180000;
				c.A3 = unchecked(c.A3 + 4864);
				c.A2 = 0x80180000;
				c.A2 = unchecked(c.A2 + 4824);
				c.A1 = 0x80180000;
				c.A1 = unchecked(c.A1 + 4832);
				// T3 stops the loop after four pairs: V1 starts at +4890 and steps by 4, reaching
				// +4906 after four writes. Each pass writes the second halfword of an entry at
				// +4906 and at +4890, which the first and second point loops read.
				c.T3 = unchecked(c.V1 + 16);
				while (true) {
					Interrupts.Poll(c, m);
					if (c.T1 != 0) {
						c.V0 = mem.ReadU16(c.A1);
						mem.WriteU16(c.A0, unchecked((ushort)c.V0));
						c.V0 = mem.ReadU16(c.A2);
						mem.WriteU16(c.V1, unchecked((ushort)c.V0));
					} else {
						c.V0 = mem.ReadU16(c.A3);
						mem.WriteU16(c.A0, unchecked((ushort)c.V0));
						c.V0 = mem.ReadU16(c.T0);
						mem.WriteU16(c.V1, unchecked((ushort)c.V0));
					}
					c.V1 = unchecked(c.V1 + 4);
					c.T0 = unchecked(c.T0 + 2);
					c.A0 = unchecked(c.A0 + 4);
					c.A3 = unchecked(c.A3 + 2);
					c.A2 = unchecked(c.A2 + 2);
					c.V0 = (unchecked((int)c.V1 < (int)c.T3)) ? 1u : 0u;
					if (c.V0 == 0) break;
					c.A1 = unchecked(c.A1 + 2);
				}
				c.A1 = unchecked(c.A1 + 2);
				c.A3 = c.T2 & 0x3;
				c.V1 = 0x80180000;
				c.V1 = unchecked(c.V1 + 4950);
				c.A2 = 0x80180000;
				c.A2 = unchecked(c.A2 + 4872);
				// A1 is an offset: 0x80180000+28+4894 is +4922, the second halfword of the first
				// entry read by the 14-point loop. Seven passes (V1 from +4950 up to +4978) write
				// each source value twice, to entry i at +4922 and entry i+7 at +4950, so all 14
				// entries are filled.
				c.A1 = 28;
				c.A0 = 0x80180000;
				c.A0 = unchecked(c.A0 + 4840);
				c.T0 = unchecked(c.V1 + 28);
				while (true) {
					Interrupts.Poll(c, m);
					if (c.A3 != 0) {
						c.V0 = mem.ReadU16(c.A0);
						c.At = 0x80180000;
						c.At = unchecked(c.At + c.A1);
						mem.WriteU16(unchecked(c.At + 4894), unchecked((ushort)c.V0));
						c.V0 = mem.ReadU16(c.A0);
						mem.WriteU16(c.V1, unchecked((ushort)c.V0));
					} else {
						c.V0 = mem.ReadU16(c.A2);
						c.At = 0x80180000;
						c.At = unchecked(c.At + c.A1);
						mem.WriteU16(unchecked(c.At + 4894), unchecked((ushort)c.V0));
						c.V0 = mem.ReadU16(c.A2);
						mem.WriteU16(c.V1, unchecked((ushort)c.V0));
					}
					c.V1 = unchecked(c.V1 + 4);
					c.A2 = unchecked(c.A2 + 2);
					c.A1 = unchecked(c.A1 + 4);
					c.V0 = (unchecked((int)c.V1 < (int)c.T0)) ? 1u : 0u;
					if (c.V0 == 0) break;
					c.A0 = unchecked(c.A0 + 2);
				}
				c.A0 = unchecked(c.A0 + 2);
			}
			c.V0 = mem.ReadU32(c.T4);
			c.A0 = 0x80070000;
			// A negative word here is added to +25304 only when bit 3 (8) of last pass's flags is
			// clear. A1 keeps bits 12 to 15 of those flags for the scale tests here and in the
			// positive case.
			c.A0 = mem.ReadU32(c.A0 + 25312);
			if (unchecked((int)c.A0 >= 0)) {
				c.A1 = c.V0 & 0xf000;
			} else {
				c.A1 = c.V0 & 0xf000;
				c.V0 = c.V0 & 8;
				if (c.V0 != 0) {
					c.V0 = 49152;
				} else {
					c.V0 = 49152;
					// Bits 12 to 15 equal to 0xC000 scale by 10/16, 0xD000 by 13/16, and other
					// values add the word unscaled. Adding 15 before the arithmetic shift rounds
					// negatives toward zero: -3 gives -30, then -15 >> 4 = -1.
					if (c.A1 != c.V0) {
						c.V0 = 53248;
					} else {
						// A0*4+A0, doubled, is A0*10.
						c.V0 = c.A0 << 2;
						c.V0 = unchecked(c.V0 + c.A0);
						c.V0 = c.V0 << 1;
						if (unchecked((int)c.V0 >= 0)) {
							c.A0 = unchecked((uint)((int)c.V0 >> 4));
						} else {
							c.V0 = unchecked(c.V0 + 15);
							c.A0 = unchecked((uint)((int)c.V0 >> 4));
						}
						c.V0 = 53248;
					}
					if (c.A1 != c.V0) {
						c.V0 = c.A0 << 1;
					} else {
						// (A0*2+A0)*4+A0 is A0*13; -16 gives -208, then -13.
						c.V0 = c.A0 << 1;
						c.V0 = unchecked(c.V0 + c.A0);
						c.V0 = c.V0 << 2;
						c.V0 = unchecked(c.V0 + c.A0);
						if (unchecked((int)c.V0 >= 0)) {
							c.A0 = unchecked((uint)((int)c.V0 >> 4));
						} else {
							c.V0 = unchecked(c.V0 + 15);
							c.A0 = unchecked((uint)((int)c.V0 >> 4));
						}
					}
					c.V1 = 0x80070000;
					c.V1 = unchecked(c.V1 + 25304);
					c.V0 = mem.ReadU32(c.V1);
					c.V0 = unchecked(c.A0 + c.V0);
					mem.WriteU32(c.V1, c.V0);
				}
			}
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU32(c.V0 + 25312);
			// Mirrors the negative case, with bit 2 (4) of last pass's flags as the block and
			// 0x8000 or 0x9000 as the 10/16 and 13/16 cases. A0 is still unscaled because the
			// negative branch was skipped. Example: 32 under 0x8000 gives 320 >> 4 = 20.
			if (unchecked((int)c.V0 > 0)) {
				c.V0 = mem.ReadU32(c.T4);
				c.V0 = c.V0 & 4;
				if (c.V0 != 0) {
					c.V0 = 32768;
				} else {
					c.V0 = 32768;
					if (c.A1 != c.V0) {
						c.V0 = 36864;
					} else {
						c.V0 = c.A0 << 2;
						c.V0 = unchecked(c.V0 + c.A0);
						c.V0 = c.V0 << 1;
						if (unchecked((int)c.V0 >= 0)) {
							c.A0 = unchecked((uint)((int)c.V0 >> 4));
						} else {
							c.V0 = unchecked(c.V0 + 15);
							c.A0 = unchecked((uint)((int)c.V0 >> 4));
						}
						c.V0 = 36864;
					}
					if (c.A1 != c.V0) {
						c.V0 = c.A0 << 1;
					} else {
						c.V0 = c.A0 << 1;
						c.V0 = unchecked(c.V0 + c.A0);
						c.V0 = c.V0 << 2;
						c.V0 = unchecked(c.V0 + c.A0);
						if (unchecked((int)c.V0 >= 0)) {
							c.A0 = unchecked((uint)((int)c.V0 >> 4));
						} else {
							c.V0 = unchecked(c.V0 + 15);
							c.A0 = unchecked((uint)((int)c.V0 >> 4));
						}
					}
					c.V1 = 0x80070000;
					c.V1 = unchecked(c.V1 + 25304);
					c.V0 = mem.ReadU32(c.V1);
					c.V0 = unchecked(c.A0 + c.V0);
					mem.WriteU32(c.V1, c.V0);
				}
			}
			c.V1 = 0x80070000;
			c.V1 = mem.ReadU32(c.V1 + 25316);
			// The word at +25316 is added unscaled to +25308. When negative, it is skipped if last
			// bit 1 (2) is set; when positive, if last bit 0 (1) is set. V1 is reread from the
			// unchanged word, so the positive test cannot also fire.
			if (unchecked((int)c.V1 < 0)) {
				c.V0 = mem.ReadU32(c.T4);
				c.V0 = c.V0 & 2;
				if (c.V0 == 0) {
					c.V0 = 0x80070000;
					c.V0 = mem.ReadU32(c.V0 + 25308);
					c.V0 = unchecked(c.V0 + c.V1);
					c.At = 0x80070000;
					mem.WriteU32(c.At + 25308, c.V0);
					c.V1 = 0x80070000;
					c.V1 = mem.ReadU32(c.V1 + 25316);
				}
			}
			c.S1 = 0;
			if (unchecked((int)c.V1 > 0)) {
				c.V0 = mem.ReadU32(c.T4);
				c.V0 = c.V0 & 1;
				if (c.V0 == 0) {
					c.V0 = 0x80070000;
					c.V0 = mem.ReadU32(c.V0 + 25308);
					c.V0 = unchecked(c.V0 + c.V1);
					c.At = 0x80070000;
					mem.WriteU32(c.At + 25308, c.V0);
				}
			}
			c.S3 = 0x80070000;
			c.S3 = unchecked(c.S3 + 25306);
			c.S2 = 0;
			c.S0 = 0;
			// Each call gets A0 and A1 as the halfwords at +25306 and +25310 (the upper halves of
			// +25304 and +25308 on this little-endian target) plus an entry's two halfwords from
			// +4904, cut to 16 bits and sign-extended. For example, 240 plus 0xFFF8 gives 232. A2
			// is the next 36-byte record from +16368, and A3 is zero.
			do {
				Interrupts.Poll(c, m);
				c.A2 = 0x801D0000;
				c.A2 = unchecked(c.A2 + 16368);
				c.A2 = unchecked(c.S2 + c.A2);
				c.A3 = 0;
				c.S2 = unchecked(c.S2 + 36);
				c.At = 0x80180000;
				c.At = unchecked(c.At + c.S0);
				c.V0 = mem.ReadU16(unchecked(c.At + 4904));
				c.At = 0x80180000;
				c.At = unchecked(c.At + c.S0);
				c.V1 = mem.ReadU16(unchecked(c.At + 4906));
				c.S0 = unchecked(c.S0 + 4);
				c.S1 = unchecked(c.S1 + 1);
				c.A0 = mem.ReadU16(c.S3);
				c.A1 = mem.ReadU16(c.S3 + 4);
				c.A0 = unchecked(c.A0 + c.V0);
				c.A0 = c.A0 << 16;
				c.A0 = unchecked((uint)((int)c.A0 >> 16));
				c.A1 = unchecked(c.A1 + c.V1);
				c.A1 = c.A1 << 16;
				c.V0 = 0x80040000;
				c.V0 = mem.ReadU32(c.V0 - 14404);
				c.A1 = unchecked((uint)((int)c.A1 >> 16));
				c.RA = 0x801C0F54;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = (unchecked((int)c.S1 < (int)4)) ? 1u : 0u;
			} while (c.V0 != 0);
			c.S1 = 0;
			c.RA = 0x801C0F68;
			SoTN_rbo5.RBO5_CheckFloor(c, m);
			c.S3 = 0x80070000;
			c.S3 = unchecked(c.S3 + 25306);
			c.S2 = 0;
			c.S0 = 0;
			// The second group of four uses entries from +4888 and records from +16512, right
			// after the first group's four records.
			do {
				Interrupts.Poll(c, m);
				c.A2 = 0x801D0000;
				c.A2 = unchecked(c.A2 + 16512);
				c.A2 = unchecked(c.S2 + c.A2);
				c.A3 = 0;
				c.S2 = unchecked(c.S2 + 36);
				c.At = 0x80180000;
				c.At = unchecked(c.At + c.S0);
				c.V0 = mem.ReadU16(unchecked(c.At + 4888));
				c.At = 0x80180000;
				c.At = unchecked(c.At + c.S0);
				c.V1 = mem.ReadU16(unchecked(c.At + 4890));
				c.S0 = unchecked(c.S0 + 4);
				c.S1 = unchecked(c.S1 + 1);
				c.A0 = mem.ReadU16(c.S3);
				c.A1 = mem.ReadU16(c.S3 + 4);
				c.A0 = unchecked(c.A0 + c.V0);
				c.A0 = c.A0 << 16;
				c.A0 = unchecked((uint)((int)c.A0 >> 16));
				c.A1 = unchecked(c.A1 + c.V1);
				c.A1 = c.A1 << 16;
				c.V0 = 0x80040000;
				c.V0 = mem.ReadU32(c.V0 - 14404);
				c.A1 = unchecked((uint)((int)c.A1 >> 16));
				c.RA = 0x801C0FDC;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = (unchecked((int)c.S1 < (int)4)) ? 1u : 0u;
			} while (c.V0 != 0);
			c.RA = 0x801C0FF0;
			Dispatcher.Call(c, m, 0x801C34EC);
			// Bit 0 with a non-negative word at +25316, or bit 1 with a non-positive one, zeroes
			// only the low halfword at +25308; the upper half used as the point base stays.
			c.V0 = mem.ReadU32(c.S4);
			c.V0 = c.V0 & 1;
			if (c.V0 != 0) {
				c.V0 = 0x80070000;
				c.V0 = mem.ReadU32(c.V0 + 25316);
				if (unchecked((int)c.V0 >= 0)) {
					c.At = 0x80070000;
					mem.WriteU16(c.At + 25308, unchecked((ushort)0));
				}
			}
			c.V0 = mem.ReadU32(c.S4);
			c.V0 = c.V0 & 2;
			c.S1 = 0;
			if (c.V0 != 0) {
				c.V0 = 0x80070000;
				c.V0 = mem.ReadU32(c.V0 + 25316);
				if (unchecked((int)c.V0 <= 0)) {
					c.At = 0x80070000;
					mem.WriteU16(c.At + 25308, unchecked((ushort)0));
				}
			}
			c.S3 = 0x80070000;
			c.S3 = unchecked(c.S3 + 25306);
			c.S2 = 0;
			c.S0 = 0;
			// Fourteen points from entries at +4920 into records from +16656; their second
			// halfwords come from the second copy loop.
			do {
				Interrupts.Poll(c, m);
				c.A2 = 0x801D0000;
				c.A2 = unchecked(c.A2 + 16656);
				c.A2 = unchecked(c.S2 + c.A2);
				c.A3 = 0;
				c.S2 = unchecked(c.S2 + 36);
				c.At = 0x80180000;
				c.At = unchecked(c.At + c.S0);
				c.V0 = mem.ReadU16(unchecked(c.At + 4920));
				c.At = 0x80180000;
				c.At = unchecked(c.At + c.S0);
				c.V1 = mem.ReadU16(unchecked(c.At + 4922));
				c.S0 = unchecked(c.S0 + 4);
				c.S1 = unchecked(c.S1 + 1);
				c.A0 = mem.ReadU16(c.S3);
				c.A1 = mem.ReadU16(c.S3 + 4);
				c.A0 = unchecked(c.A0 + c.V0);
				c.A0 = c.A0 << 16;
				c.A0 = unchecked((uint)((int)c.A0 >> 16));
				c.A1 = unchecked(c.A1 + c.V1);
				c.A1 = c.A1 << 16;
				c.V0 = 0x80040000;
				c.V0 = mem.ReadU32(c.V0 - 14404);
				c.A1 = unchecked((uint)((int)c.A1 >> 16));
				c.RA = 0x801C10C4;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = (unchecked((int)c.S1 < (int)14)) ? 1u : 0u;
			} while (c.V0 != 0);
			c.RA = 0x801C10D8;
			Dispatcher.Call(c, m, 0x801C3AC8);
			c.RA = 0x801C10E0;
			Dispatcher.Call(c, m, 0x801C3D10);
			// Bits 2 and 3 do the same for the low halfword at +25304, paired with a positive and
			// a negative word at +25312.
			c.V0 = mem.ReadU32(c.S4);
			c.V0 = c.V0 & 4;
			if (c.V0 != 0) {
				c.V0 = 0x80070000;
				c.V0 = mem.ReadU32(c.V0 + 25312);
				if (unchecked((int)c.V0 > 0)) {
					c.At = 0x80070000;
					mem.WriteU16(c.At + 25304, unchecked((ushort)0));
				}
			}
			c.V0 = mem.ReadU32(c.S4);
			c.V0 = c.V0 & 8;
			if (c.V0 != 0) {
				c.V0 = 0x80070000;
				c.V0 = mem.ReadU32(c.V0 + 25312);
				if (unchecked((int)c.V0 < 0)) {
					c.At = 0x80070000;
					mem.WriteU16(c.At + 25304, unchecked((ushort)0));
				}
			}
			// Bit 5 (32) is set when bit 15 is set, and again below unless the first words of
			// records 1, 2 and 3 of the first group (+16404, +16440, +16476) all have bit 0 set.
			c.V1 = mem.ReadU32(c.S4);
			c.V0 = c.V1 & 32768;
			bool wallFlag = c.V0 != 0;
			c.V0 = c.V1 | 32;
			if (wallFlag) {
				mem.WriteU32(c.S4, c.V0);
			}
			bool allSensorsHit = false;
			c.V0 = 0x801D0000;
			c.V0 = mem.ReadU32(c.V0 + 16404);
			c.V0 = c.V0 & 1;
			if (c.V0 != 0) {
				c.V0 = 0x801D0000;
				c.V0 = mem.ReadU32(c.V0 + 16440);
				c.V0 = c.V0 & 1;
				if (c.V0 != 0) {
					c.V0 = 0x801D0000;
					c.V0 = mem.ReadU32(c.V0 + 16476);
					c.V0 = c.V0 & 1;
					allSensorsHit = c.V0 != 0;
				}
			}
			if (!allSensorsHit) {
				c.V0 = mem.ReadU32(c.S4);
				c.V0 = c.V0 | 32;
				mem.WriteU32(c.S4, c.V0);
			}
			// Restores the registers saved at entry and drops the frame.
			c.RA = mem.ReadU32(c.SP + 36);
			c.S4 = mem.ReadU32(c.SP + 32);
			c.S3 = mem.ReadU32(c.SP + 28);
			c.S2 = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP += 40;
		}
	}
}
