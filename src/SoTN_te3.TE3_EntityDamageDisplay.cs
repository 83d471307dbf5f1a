/*
 * Three routines of an entity system work on CPU register state held in CpuContext and on
 * byte-addressed memory, and each saves and restores the registers it uses in a stack frame.
 * TE3_CreateEntityWhenInVerticalRange_Impl checks a layout record's vertical position against a
 * window around a global coordinate. For some flag values it then passes a 188-byte entity slot
 * and the layout to TE3_CreateEntityFromLayout, which runs TE3_DestroyEntity on the slot and
 * copies position and parameters from the layout. TE3_EntityDamageDisplay is a state machine
 * stepped once per call on one entity. It splits a number into decimal digits, obtains a chain of
 * 52-byte records through an indirect call and fills one record per digit. On later calls it moves
 * the records' corners until a countdown ends and the entity is destroyed.
 */
#pragma warning disable CS8981, CS0649, CS8625, CS8600, CS8603, CS0219
#pragma warning disable CA2211, CS8618, CS8619, CA1069, CS8602, CS0162
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled {
	public static partial class SoTN_te3 {
		/// <summary>
		/// The halfword at offset 44 selects the state: 0 builds the digit records, 1 counts down
		/// and animates them, and any other value returns at once. A0 is the entity and stays in S0
		/// throughout; S0–S2 and RA are saved in the 32-byte frame and restored at L13.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE3_EntityDamageDisplay(CpuContext c, IMemory m) {
			PSMemory __ = (PSMemory)m;
			c.SP = c.SP-32;
			__.WriteU32(c.SP+16, c.S0);
			c.S0 = c.A0;
			__.WriteU32(c.SP+28, c.RA);
			__.WriteU32(c.SP+24, c.S2);
			__.WriteU32(c.SP+20, c.S1);
			// When offset 136 is nonzero, the words at offsets 0 and 4 are reloaded from two
			// globals. Adding 4293918720 wraps to subtracting 0x100000, which lowers the halfword
			// at offset 6 (the high half of the word at 4) by 16.
			c.V0 = __.ReadU16(c.S0+136);
			if (c.V0 == 0) {
				c.V1 = 4293918720;
			} else {
				c.V1 = 4293918720;
				c.V0 = 2147942400;
				c.V0 = __.ReadU32(c.V0+11912);
				__.WriteU32(c.S0, c.V0);
				c.V0 = 2147942400;
				c.V0 = __.ReadU32(c.V0+11916);
				c.V0 = c.V0 + c.V1;
				__.WriteU32(c.S0+4, c.V0);
			}
			c.V1 = __.ReadU16(c.S0+44);
			if (c.V1 == 0) {
				c.V0 = 1;
			} else {
				c.V0 = 1;
				if (c.V1 == c.V0) {
					c.V0 = 65535;
					goto L7;
				}
				c.V0 = 65535;
				goto L13;
			}
			// Offset 46 counts calls spent in state 0 and is cleared once records are obtained.
			// When it reaches 9 after nine failed attempts, the entity is destroyed.
			c.V1 = __.ReadU16(c.S0+46);
			c.V0 = 9;
			if (c.V1 == c.V0) {
				goto L8;
			}
			c.S1 = __.ReadU16(c.S0+48);
			// Digits are split only on the first state-0 call; retries jump straight to L2 and
			// reuse the counts already stored at offsets 124 and 126.
			if (c.V1 != 0) {
				c.S2 = c.S0+126;
			} else {
				c.S2 = c.S0+126;
				c.A0 = 2149056512;
				c.A0 = c.A0 + 2228;
				c.RA = 2149298620;
				TE3_InitializeEntity(c, m);
				// A value of exactly 49152 produces no digits; offset 124 then gets only the
				// single increment after this block.
				c.V1 = c.S1 & 65535;
				c.V0 = 49152;
				if (c.V1 == c.V0) {
					__.WriteU16(c.S0+44, (ushort)0);
				} else {
					__.WriteU16(c.S0+44, (ushort)0);
					// Multiplying by 0x10624DD3, keeping the high word and shifting right by 6
					// divides by 1000. For the low 14 bits, for example 1234, the thousands digit
					// is 1 and is stored at offset 128.
					c.V0 = 274857984;
					c.V0 = c.V0 | 19923;
					c.A2 = c.S1 & 16383;
					ulong mul = (ulong)c.A2 * (ulong)c.V0;
					c.LO = (uint)mul;
					c.HI = (uint)(mul >> 32);
					c.V0 = c.HI;
					c.A0 = c.V0 >> 6;
					c.A1 = c.A0 & 65535;
					// Offsets 124 and 126 both count emitted digits. A lower digit is counted when
					// it is nonzero or when 126 is already nonzero, so leading zeros are dropped.
					if (c.A1 == 0) {
						c.V0 = c.A1 << 5;
					} else {
						c.V0 = c.A1 << 5;
						c.V0 = __.ReadU16(c.S0+124);
						c.V1 = __.ReadU16(c.S0+126);
						c.V0 = c.V0 + 1;
						c.V1 = c.V1 + 1;
						__.WriteU16(c.S0+124, (ushort)c.V0);
						__.WriteU16(c.S0+126, (ushort)c.V1);
						c.V0 = c.A1 << 5;
					}
					// ((d*32 - d)*4 + d)*8 equals d*1000, so T0 becomes the remainder below 1000;
					// 1234 leaves 234.
					c.V0 = c.V0 - c.A1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.A1;
					c.V0 = c.V0 << 3;
					c.T0 = c.A2 - c.V0;
					// 0x51EB851F with a shift of 5 divides by 100: 234 gives the hundreds digit 2,
					// stored at offset 129.
					c.V1 = 1374355456;
					c.V1 = c.V1 | 34079;
					c.V0 = c.T0 & 65535;
					ulong div = (ulong)c.V0 * (ulong)c.V1;
					c.LO = (uint)div;
					c.HI = (uint)(div >> 32);
					__.WriteU8(c.S0+128, (byte)c.A0);
					c.V0 = c.HI;
					c.A0 = c.V0 >> 5;
					c.V0 = c.A0 & 65535;
					if (c.V0 == 0) {
						c.V0 = __.ReadU16(c.S0+126);
						if (c.V0 == 0) {
							c.V1 = c.A0 & 65535;
							goto L0;
						}
						c.V1 = c.A0 & 65535;
					}
					c.V0 = __.ReadU16(c.S0+124);
					c.V1 = __.ReadU16(c.S0+126);
					c.V0 = c.V0 + 1;
					c.V1 = c.V1 + 1;
					__.WriteU16(c.S0+124, (ushort)c.V0);
					__.WriteU16(c.S0+126, (ushort)c.V1);
					c.V1 = c.A0 & 65535;
					L0:
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 3;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.T0 = c.T0 - c.V0;
					// 0xCCCCCCCD with a shift of 3 divides by 10: 34 gives the tens digit 3,
					// stored at offset 130.
					c.V1 = 3435921408;
					c.V1 = c.V1 | 52429;
					c.V0 = c.T0 & 65535;
					ulong div2 = (ulong)c.V0 * (ulong)c.V1;
					c.LO = (uint)div2;
					c.HI = (uint)(div2 >> 32);
					__.WriteU8(c.S0+129, (byte)c.A0);
					c.V0 = c.HI;
					c.A0 = c.V0 >> 3;
					c.V0 = c.A0 & 65535;
					if (c.V0 == 0) {
						c.V0 = __.ReadU16(c.S2);
						if (c.V0 == 0) {
							goto L1;
						}
					}
					c.V0 = __.ReadU16(c.S0+124);
					c.V0 = c.V0 + 1;
					__.WriteU16(c.S0+124, (ushort)c.V0);
					c.V0 = __.ReadU16(c.S2);
					c.V0 = c.V0 + 1;
					__.WriteU16(c.S2, (ushort)c.V0);
					// The ones digit is always counted, so a value of 0 still yields one digit.
					// (t*4 + t)*2 is t*10, so the remainder 4 goes to offset 131.
					L1:
					c.V0 = __.ReadU16(c.S0+124);
					c.V1 = c.A0 & 65535;
					__.WriteU8(c.S0+130, (byte)c.A0);
					c.V0 = c.V0 + 1;
					__.WriteU16(c.S0+124, (ushort)c.V0);
					c.V0 = c.V1 << 2;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 1;
					c.T0 = c.T0 - c.V0;
					c.V1 = __.ReadU16(c.S2);
					// Bit 14 adds one more to offset 124 but not to 126, so 1234 with that bit
					// gives counts 5 and 4; the extra record becomes a leading item in the loop
					// below.
					c.V0 = c.S1 & 16384;
					c.V1 = c.V1 + 1;
					__.WriteU16(c.S2, (ushort)c.V1);
					if (c.V0 == 0) {
						__.WriteU8(c.S0+131, (byte)c.T0);
						goto L2;
					}
					__.WriteU8(c.S0+131, (byte)c.T0);
				}
				c.V0 = __.ReadU16(c.S0+124);
				c.V0 = c.V0 + 1;
				__.WriteU16(c.S0+124, (ushort)c.V0);
			}
			L2:
			c.V0 = 2147745792;
			c.V0 = __.ReadU32(c.V0-14668);
			c.A1 = __.ReadU16(c.S0+124);
			c.A0 = 4;
			c.RA = 2149299012;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			if (c.A0 == 0) {
				c.V0 = c.A0 << 1;
			} else {
				// ((i*2 + i)*4 + i)*4 is i*52, so record i starts 52*i bytes past the base;
				// records link through the word at offset 0 until a zero link ends the loop.
				c.V0 = c.A0 << 1;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936;
				c.V1 = c.V1 + 27292;
				c.A3 = c.V0 + c.V1;
				c.T2 = 0;
				c.V0 = __.ReadU32(c.S0+52);
				c.V1 = 8388608;
				// Offset 100 keeps the index so state 1 finds the same chain; bit 0x800000 is also
				// set in the word at offset 52.
				__.WriteU32(c.S0+100, c.A0);
				c.A0 = 4;
				c.V0 = c.V0 | c.V1;
				__.WriteU32(c.S0+52, c.V0);
				c.V1 = __.ReadU16(c.S2);
				c.V0 = __.ReadU16(c.S2);
				// A0 = 4 - digit count is the first of the digit bytes at 128..131 to show, which
				// skips leading zeros. T0 = -2*count is the first x offset, and each digit adds 4,
				// so four digits sit at -8, -4, 0 and 4.
				c.A0 = c.A0 - c.V1;
				c.V0 = c.V0 << 1;
				if (c.A3 == 0) {
					c.T0 = 0u - c.V0;
				} else {
					c.T0 = 0u - c.V0;
					c.T5 = c.S1 & 49152;
					c.T1 = 74;
					c.A2 = 82;
					c.T3 = 5;
					c.T4 = 4294967280;
					c.V1 = c.S1 & 16384;
					c.V0 = c.T2 & 65535;
					// T2 counts records visited. Only on the first pass can a leading record be
					// written: both top bits set gives it one fixed set of values, and bit 14
					// alone gives another. Otherwise L6 reuses the same record for the first
					// digit, because A3 is not advanced.
					while (true) {
						Interrupts.Poll(c, m);
						if (c.V0 != 0) {
							c.V0 = 49152;
						} else {
							c.V0 = 49152;
							if (c.T5 != c.V0) {
								c.T2 = c.T2 + 1;
							} else {
								c.T2 = c.T2 + 1;
								c.V0 = 67;
								__.WriteU8(c.A3+36, (byte)c.V0);
								__.WriteU8(c.A3+12, (byte)c.V0);
								c.V0 = 89;
								__.WriteU8(c.A3+48, (byte)c.V0);
								__.WriteU8(c.A3+24, (byte)c.V0);
								c.V0 = 11;
								__.WriteU8(c.A3+25, (byte)c.T1);
								__.WriteU8(c.A3+13, (byte)c.T1);
								__.WriteU8(c.A3+49, (byte)c.A2);
								__.WriteU8(c.A3+37, (byte)c.A2);
								__.WriteU16(c.A3+28, (ushort)c.V0);
								__.WriteU16(c.A3+30, (ushort)c.T3);
								__.WriteU16(c.A3+16, (ushort)0);
								__.WriteU16(c.A3+18, (ushort)c.T4);
								goto L5;
							}
							if (c.V1 == 0) {
								c.V0 = 32;
								goto L6;
							}
							c.V0 = 32;
							__.WriteU8(c.A3+36, (byte)c.V0);
							__.WriteU8(c.A3+12, (byte)c.V0);
							c.V0 = 66;
							__.WriteU8(c.A3+48, (byte)c.V0);
							__.WriteU8(c.A3+24, (byte)c.V0);
							c.V0 = 17;
							__.WriteU16(c.A3+28, (ushort)c.V0);
							c.V0 = 4294967272;
							__.WriteU8(c.A3+25, (byte)c.T1);
							__.WriteU8(c.A3+13, (byte)c.T1);
							__.WriteU8(c.A3+49, (byte)c.A2);
							__.WriteU8(c.A3+37, (byte)c.A2);
							__.WriteU16(c.A3+30, (ushort)c.T3);
							__.WriteU16(c.A3+16, (ushort)0);
							__.WriteU16(c.A3+18, (ushort)c.V0);
							goto L5;
						}
						// Digit records get the x/y offset at 16/18 and starting extents at 28/30:
						// 3 and 5 when bit 14 is set, else 23 and 0.
						__.WriteU16(c.A3+16, (ushort)c.T0);
						if (c.V1 == 0) {
							__.WriteU16(c.A3+18, (ushort)c.T4);
						} else {
							__.WriteU16(c.A3+18, (ushort)c.T4);
							c.V0 = 3;
							__.WriteU16(c.A3+28, (ushort)c.V0);
							__.WriteU16(c.A3+30, (ushort)c.T3);
							goto L3;
						}
						c.V0 = 23;
						__.WriteU16(c.A3+28, (ushort)c.V0);
						__.WriteU16(c.A3+30, (ushort)0);
						L3:
						c.V0 = c.A0 & 65535;
						c.V0 = c.S0 + c.V0;
						c.V0 = __.ReadU8(c.V0+128);
						if (c.V0 == 0) {
							c.V0 = c.V0 << 3;
						} else {
							c.V0 = c.V0 << 3;
							c.A1 = c.V0 + 24;
							c.V0 = c.V0 + 30;
							__.WriteU8(c.A3+36, (byte)c.A1);
							__.WriteU8(c.A3+12, (byte)c.A1);
							goto L4;
						}
						c.V0 = 104;
						__.WriteU8(c.A3+36, (byte)c.V0);
						__.WriteU8(c.A3+12, (byte)c.V0);
						c.V0 = 110;
						L4:
						__.WriteU8(c.A3+48, (byte)c.V0);
						__.WriteU8(c.A3+24, (byte)c.V0);
						c.T0 = c.T0 + 4;
						c.A0 = c.A0 + 1;
						c.V0 = 64;
						__.WriteU8(c.A3+25, (byte)c.V0);
						__.WriteU8(c.A3+13, (byte)c.V0);
						c.V0 = 73;
						__.WriteU8(c.A3+49, (byte)c.V0);
						__.WriteU8(c.A3+37, (byte)c.V0);
						L5:
						c.V0 = 26;
						__.WriteU16(c.A3+26, (ushort)c.V0);
						c.V0 = 504;
						__.WriteU16(c.A3+38, (ushort)c.V0);
						c.V0 = 8;
						__.WriteU16(c.A3+50, (ushort)c.V0);
						c.A3 = __.ReadU32(c.A3);
						L6:
						if (c.A3 == 0) {
							break;
						}
						c.V0 = c.T2 & 65535;
					}
					c.V0 = c.T2 & 65535;
				}
				// On success the state becomes 1, the attempt counter restarts (and is incremented
				// to 1 below) and the countdown at offset 132 starts at 64.
				c.V0 = __.ReadU16(c.S0+44);
				c.V1 = 64;
				__.WriteU16(c.S0+46, (ushort)0);
				__.WriteU16(c.S0+132, (ushort)c.V1);
				c.V0 = c.V0 + 1;
				__.WriteU16(c.S0+44, (ushort)c.V0);
			}
			c.V0 = __.ReadU16(c.S0+46);
			c.V0 = c.V0 + 1;
			__.WriteU16(c.S0+46, (ushort)c.V0);
			goto L13;
			// State 1: adding 65535 and keeping 16 bits decrements the countdown, and reaching
			// zero destroys the entity.
			L7:
			c.V1 = __.ReadU16(c.S0+132);
			c.A0 = c.V1 + c.V0;
			c.V0 = c.A0;
			__.WriteU16(c.S0+132, (ushort)c.V0);
			c.V0 = c.V0 & 65535;
			if (c.V0 != 0) {
				goto L9;
			}
			L8:
			c.A0 = c.S0;
			c.RA = 2149299552;
			TE3_DestroyEntity(c, m);
			goto L13;
			L9:
			c.V1 = __.ReadU32(c.S0+100);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936;
			c.V1 = c.V1 + 27292;
			c.A3 = c.V0 + c.V1;
			// (offset 48 >> 13) & 6 gives 0, 2, 4 or 6, and the countdown's low bit is ORed in, so
			// the table halfword alternates between two entries on successive calls. For example,
			// 0x4000 with an odd countdown selects entry 3. The result goes to offset 14 of every
			// record.
			c.V1 = __.ReadU16(c.S0+48);
			c.V0 = c.A0 & 1;
			c.V1 = c.V1 >> 13;
			c.V1 = c.V1 & 6;
			c.V0 = c.V1 | c.V0;
			c.V0 = c.V0 << 1;
			c.At = 2149056512;
			c.At = c.At + c.V0;
			c.T0 = __.ReadU16(c.At+4072);
			// Selector 2 or 6 (bit 14 set) takes the symmetric loop next; 0 or 4 takes the loop
			// after it.
			if (c.V1 == 0) {
				c.V0 = 4;
			} else {
				c.V0 = 4;
				if (c.V1 != c.V0) {
					if (c.A3 != 0) {
						c.T1 = 65535;
						do {
							Interrupts.Poll(c, m);
							// Both extents grow by one while the countdown is 60–64, hold at
							// 56–59, and shrink by one below 56, where adding 65535 wraps to -1.
							c.V1 = __.ReadU16(c.S0+132);
							c.V0 = (uint)(c.V1 < 60 ? 1 : 0);
							if (c.V0 != 0) {
								c.V0 = (uint)(c.V1 < 56 ? 1 : 0);
							} else {
								c.V0 = (uint)(c.V1 < 56 ? 1 : 0);
								c.V0 = __.ReadU16(c.A3+28);
								c.V1 = __.ReadU16(c.A3+30);
								c.V0 = c.V0 + 1;
								c.V1 = c.V1 + 1;
								goto L10;
							}
							if (c.V0 != 0) {
								goto L11;
							}
							c.V0 = __.ReadU16(c.A3+28);
							c.V1 = __.ReadU16(c.A3+30);
							c.V0 = c.V0 + c.T1;
							c.V1 = c.V1 + c.T1;
							L10:
							__.WriteU16(c.A3+28, (ushort)c.V0);
							__.WriteU16(c.A3+30, (ushort)c.V1);
							L11:
							c.V1 = __.ReadU16(c.S0+2);
							c.A2 = __.ReadU16(c.S0+6);
							c.V0 = __.ReadU16(c.A3+16);
							c.A1 = __.ReadU16(c.A3+28);
							c.A0 = __.ReadU16(c.A3+28);
							c.V1 = c.V1 + c.V0;
							c.A1 = c.V1 - c.A1;
							c.A0 = c.A0 + c.V1;
							c.V0 = __.ReadU16(c.A3+18);
							c.V1 = __.ReadU16(c.A3+30);
							__.WriteU16(c.A3+14, (ushort)c.T0);
							__.WriteU16(c.A3+32, (ushort)c.A1);
							__.WriteU16(c.A3+8, (ushort)c.A1);
							__.WriteU16(c.A3+44, (ushort)c.A0);
							__.WriteU16(c.A3+20, (ushort)c.A0);
							c.A2 = c.A2 + c.V0;
							c.V0 = __.ReadU16(c.A3+30);
							c.V1 = c.V1 + c.A2;
							__.WriteU16(c.A3+46, (ushort)c.V1);
							__.WriteU16(c.A3+34, (ushort)c.V1);
							c.V0 = c.A2 - c.V0;
							__.WriteU16(c.A3+22, (ushort)c.V0);
							__.WriteU16(c.A3+10, (ushort)c.V0);
							// Offset 50 changes from 2 to 19 once the countdown is below 6.
							c.V0 = __.ReadU16(c.S0+132);
							c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
							if (c.V0 != 0) {
								c.V0 = 19;
							} else {
								c.V0 = 19;
								c.V0 = 2;
							}
							__.WriteU16(c.A3+50, (ushort)c.V0);
							c.A3 = __.ReadU32(c.A3);
						}
						while (c.A3 != 0);
					}
					// After this loop the drift at L12 is skipped while offset 136 is nonzero; the
					// other loop always drifts.
					c.V0 = __.ReadU16(c.S0+136);
					if (c.V0 != 0) {
						goto L13;
					}
					goto L12;
				}
			}
			// Extent 28 shrinks by one per call down to 3 and extent 30 grows up to 10. The edge
			// at 34/46 stays at base y + 5 with x ± 3, while the edge at 10/22 sits extent 30
			// above it with x ± extent 28.
			if (c.A3 != 0) {
				do {
					Interrupts.Poll(c, m);
					c.V0 = __.ReadU16(c.A3+28);
					c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
					if (c.V0 == 0) {
						c.V0 = __.ReadU16(c.A3+28);
						c.V0 = c.V0 - 1;
						__.WriteU16(c.A3+28, (ushort)c.V0);
					}
					c.V0 = __.ReadU16(c.A3+30);
					c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
					if (c.V0 != 0) {
						c.V0 = __.ReadU16(c.A3+30);
						c.V0 = c.V0 + 1;
						__.WriteU16(c.A3+30, (ushort)c.V0);
					}
					c.A1 = __.ReadU16(c.S0+2);
					c.A0 = __.ReadU16(c.S0+6);
					c.V1 = __.ReadU16(c.A3+18);
					c.V0 = __.ReadU16(c.A3+30);
					c.A2 = __.ReadU16(c.A3+30);
					__.WriteU16(c.A3+14, (ushort)c.T0);
					c.A0 = c.A0 + c.V1;
					c.V0 = c.V0 - 5;
					c.A0 = c.A0 - c.V0;
					c.A2 = c.A2 + c.A0;
					c.V0 = __.ReadU16(c.A3+16);
					c.V1 = __.ReadU16(c.A3+28);
					__.WriteU16(c.A3+22, (ushort)c.A0);
					__.WriteU16(c.A3+10, (ushort)c.A0);
					__.WriteU16(c.A3+46, (ushort)c.A2);
					__.WriteU16(c.A3+34, (ushort)c.A2);
					c.A1 = c.A1 + c.V0;
					c.V0 = __.ReadU16(c.A3+28);
					c.V1 = c.A1 + c.V1;
					__.WriteU16(c.A3+20, (ushort)c.V1);
					c.V0 = c.A1 - c.V0;
					__.WriteU16(c.A3+8, (ushort)c.V0);
					c.V0 = c.A1 - 3;
					c.A1 = c.A1 + 3;
					__.WriteU16(c.A3+32, (ushort)c.V0);
					__.WriteU16(c.A3+44, (ushort)c.A1);
					c.V0 = __.ReadU16(c.S0+132);
					c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
					if (c.V0 != 0) {
						c.V0 = 19;
					} else {
						c.V0 = 19;
						c.V0 = 2;
					}
					__.WriteU16(c.A3+50, (ushort)c.V0);
					c.A3 = __.ReadU32(c.A3);
				}
				while (c.A3 != 0);
			}
			L12:
			c.V0 = __.ReadU32(c.S0+4);
			c.V1 = 4294934528;
			c.V0 = c.V0 + c.V1;
			__.WriteU32(c.S0+4, c.V0);
			L13:
			c.RA = __.ReadU32(c.SP+28);
			c.S2 = __.ReadU32(c.SP+24);
			c.S1 = __.ReadU32(c.SP+20);
			c.S0 = __.ReadU32(c.SP+16);
			c.SP = c.SP + 32;
			return;
		}

		/// <summary>
		/// Fills the entity in A0 from the layout record in A1 after TE3_DestroyEntity has run on
		/// it; S0/S1 keep both pointers across that call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE3_CreateEntityFromLayout(CpuContext c, IMemory m) {
			PSMemory __ = (PSMemory)m;
			c.SP = c.SP-32;
			__.WriteU32(c.SP+16, c.S0);
			c.S0 = c.A0;
			__.WriteU32(c.SP+20, c.S1);
			__.WriteU32(c.SP+24, c.RA);
			c.S1 = c.A1;
			c.RA = 2149300196;
			TE3_DestroyEntity(c, m);
			// The low 10 bits of layout halfword 4 become the id at offset 38, which also indexes
			// a 32-bit table copied to offset 40. Bits 10–12 go to offset 104, so 0x1C05 gives 5
			// and 7.
			c.V0 = __.ReadU16(c.S1+4);
			c.V0 = c.V0 & 1023;
			__.WriteU16(c.S0+38, (ushort)c.V0);
			c.V0 = __.ReadU16(c.S0+38);
			c.V0 = c.V0 << 2;
			c.At = 2149056512;
			c.At = c.At + c.V0;
			c.V0 = __.ReadU32(c.At+1812);
			__.WriteU32(c.S0+40, c.V0);
			// Layout coordinates become relative by subtracting two global halfwords; the second
			// is the one the range check below reads.
			c.V0 = __.ReadU16(c.S1);
			c.V1 = 2147942400;
			c.V1 = __.ReadU16(c.V1+11070);
			c.V0 = c.V0 - c.V1;
			__.WriteU16(c.S0+2, (ushort)c.V0);
			c.V0 = __.ReadU16(c.S1+2);
			c.V1 = 2147942400;
			c.V1 = __.ReadU16(c.V1+11074);
			c.V0 = c.V0 - c.V1;
			__.WriteU16(c.S0+6, (ushort)c.V0);
			c.V0 = __.ReadU16(c.S1+8);
			__.WriteU16(c.S0+48, (ushort)c.V0);
			// Only the high byte of layout halfword 6 is kept.
			c.V0 = __.ReadU16(c.S1+6);
			c.V0 = c.V0 >> 8;
			__.WriteU16(c.S0+50, (ushort)c.V0);
			c.V0 = __.ReadU16(c.S1+4);
			c.V0 = c.V0 >> 10;
			c.V0 = c.V0 & 7;
			__.WriteU16(c.S0+104, (ushort)c.V0);
			c.RA = __.ReadU32(c.SP+24);
			c.S1 = __.ReadU32(c.SP+20);
			c.S0 = __.ReadU32(c.SP+16);
			c.SP = c.SP + 32;
			return;
		}

		/// <summary>
		/// The widescreen pre-hook runs first, and the range check and creation happen only when
		/// PreHook.Run returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE3_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m) {
			if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) { return; }
			TE3_CreateEntityWhenInVerticalRange_Impl(c, m);
		}

		/// <summary>
		/// The window is [g - 64, g + 288], where g is a global halfword; the lower bound is
		/// clamped to 0 when it is negative as a 16-bit value. So g = 100 gives 36..388 and g = 30
		/// gives 0..318. A signed y at layout offset 2 outside the window creates nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE3_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m) {
			PSMemory __ = (PSMemory)m;
			c.SP = c.SP-24;
			c.V1 = 2147942400;
			c.V1 = __.ReadU16(c.V1+11074);
			c.A1 = c.A0;
			__.WriteU32(c.SP+16, c.RA);
			c.V0 = c.V1 - 64;
			c.A0 = c.V0;
			c.V0 = c.V0 << 16;
			if ((int)c.V0 >= 0) {
				c.A2 = c.V1 + 288;
			} else {
				c.A2 = c.V1 + 288;
				c.A0 = 0;
			}
			c.V1 = (uint)(short)__.ReadU16(c.A1+2);
			c.V0 = c.A0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
			if (c.V0 != 0) {
				c.V0 = c.A2 << 16;
			} else {
				c.V0 = c.A2 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
				if (c.V0 == 0) {
					// The top three bits of layout halfword 4 choose the rule: 0 creates only into
					// a free slot, 0xA000 creates unconditionally, and every other value creates
					// nothing.
					c.V0 = __.ReadU16(c.A1+4);
					c.V1 = c.V0 & 57344;
					c.V0 = 32768;
					if (c.V1 == c.V0) {
						c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
					} else {
						c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
						if (c.V0 == 0) {
							if (c.V1 != 0) {
								goto L2;
							}
						} else {
							c.V0 = 40960;
							if (c.V1 != c.V0) {
								goto L2;
							}
							goto L0;
						}
						// Layout byte 6 picks a slot; ((i*2 + i)*16 - i)*4 is i*188, so slots are
						// 188 bytes apart. A nonzero halfword at the slot's offset 38, where
						// CreateEntityFromLayout stores the id, blocks creation.
						c.V1 = __.ReadU8(c.A1+6);
						c.V0 = c.V1 << 1;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 4;
						c.V0 = c.V0 - c.V1;
						c.V0 = c.V0 << 2;
						c.V1 = 2147942400;
						c.V1 = c.V1 + 23944;
						c.A0 = c.V0 + c.V1;
						c.V0 = __.ReadU16(c.A0+38);
						if (c.V0 != 0) {
							goto L2;
						}
						goto L1;
						L0:
						c.V0 = __.ReadU8(c.A1+6);
						c.A0 = c.V0 << 1;
						c.A0 = c.A0 + c.V0;
						c.A0 = c.A0 << 4;
						c.A0 = c.A0 - c.V0;
						c.A0 = c.A0 << 2;
						c.V0 = 2147942400;
						c.V0 = c.V0 + 23944;
						c.A0 = c.A0 + c.V0;
						L1:
						c.RA = 2149300628;
						TE3_CreateEntityFromLayout(c, m);
					}
				}
			}
			L2:
			c.RA = __.ReadU32(c.SP+16);
			c.SP = c.SP + 24;
			return;
		}

	}
}
