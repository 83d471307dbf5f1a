/*
 * Two routines that work on a CPU register context and emulated memory, each saving its callee
 * registers in a stack frame and restoring them on every path. BottomCornerText_mar copies a byte
 * string into a stack buffer and measures its width. It then asks the function whose address is
 * stored at 0x80040000-14408 for an index, finds that index's 52-byte entry in the table at
 * 0x80080000+28652, and walks the entry's chain of linked entries, filling in positions and
 * character cells. EntityClockRoomController_mar runs once per call for an entity and keeps a
 * repeat countdown. It mirrors global words into two halfwords, and in step 0 gets an index from
 * the same function, sets up that table entry and places children in fixed 188-byte slots. In step
 * 1 it refreshes the values derived for the children and can seed the countdown.
 */
#nullable disable

using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
	public static partial class SoTN_mar
	{
		/// <summary>
		/// Builds linked entries for the byte string at A0. A nonzero low byte of A1 aligns the
		/// text from the left at x 7; a zero low byte aligns it so it ends at x 212.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BottomCornerText_mar(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			// Reserves a 96-byte frame. The 64-byte text buffer is at SP+16..SP+79, and S0, S1 and
			// RA are saved at 80, 84 and 88 and restored from the same slots.
			c.SP = c.SP - 96;
			mem.WriteU32(c.SP + 84, c.S1);
			c.S1 = c.A1;
			c.A1 = c.SP + 16;
			mem.WriteU32(c.SP + 80, c.S0);
			c.S0 = 0;
			c.T5 = 0;
			// The loop writes before it decrements and stops once V0 goes negative, so it zeroes
			// 64 bytes (V0 from 63 down to 0). Unused buffer bytes therefore read as zero later.
			c.V0 = 63;
			mem.WriteU32(c.SP + 88, c.RA);
			while (true) {
				Interrupts.Poll(c, m);
				mem.WriteU8(c.A1, 0);
				c.V0 = c.V0 - 1;
				if ((int)c.V0 < 0) {
					break;
				}
				c.A1 = c.A1 + 1;
			}
			c.A1 = c.A1 + 1;
			c.A1 = c.SP + 16;
			// Byte 255 is an escape: the byte after it is copied literally, and 255 followed by 0
			// ends the string. A plain 0 does not end the copy. T5 counts nonzero bytes, and S0
			// adds 8 per nonzero byte and 4 per zero. Example: 41 00 42 FF 00 gives buffer 41 00
			// 42, T5 = 2, S0 = 20.
			c.V0 = 255;
			while (true) {
				Interrupts.Poll(c, m);
				c.V1 = mem.ReadU8(c.A0);
				if (c.V1 != c.V0) {
					c.A0 = c.A0 + 1;
				} else {
					c.A0 = c.A0 + 1;
					c.V1 = mem.ReadU8(c.A0);
					if (c.V1 == 0) {
						c.A0 = c.A0 + 1;
						break;
					}
					c.A0 = c.A0 + 1;
				}
				mem.WriteU8(c.A1, (byte)c.V1);
				if (c.V1 != 0) {
					c.A1 = c.A1 + 1;
					c.T5 = c.T5 + 1;
					c.S0 = c.S0 + 8;
				} else {
					c.A1 = c.A1 + 1;
					c.S0 = c.S0 + 4;
				}
			}
			// The function is called with A0 = 6 and A1 = (nonzero byte count & 0xFFFF) + 4.
			c.A1 = c.T5 & 65535;
			c.A0 = 6;
			c.V0 = (uint)((long)2147745792 & 0xFFFFFFFFL);
			c.V0 = mem.ReadU32(c.V0 - 14408);
			c.A1 = c.A1 + 4;
			c.RA = 2149154132;
			Dispatcher.Call(c, m, c.V0);
			// Keeps the low 16 bits sign-extended, so a 0xFFFF result compares equal to -1.
			c.V0 = c.V0 << 16;
			c.V1 = (uint)(((int)c.V0) >> 16);
			c.V0 = unchecked((uint)-1);
			c.At = (uint)((long)2148073472 & 0xFFFFFFFFL);
			// The index is stored globally before the test, so the global also holds -1 when none
			// was obtained; on -1 the routine goes straight to the epilogue.
			mem.WriteU32(c.At + 29716, c.V1);
			if (c.V1 == c.V0) {
				c.V0 = c.V1 << 1;
			} else {
				// The shifts and adds multiply the index by 52, ((2i + i)·4 + i)·4. Example: index
				// 2 selects 0x80080000 + 28652 + 104.
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V1 = (uint)((long)2148007936 & 0xFFFFFFFFL);
				c.V1 = c.V1 + 28652;
				c.T4 = c.V0 + c.V1;
				c.V0 = 3;
				mem.WriteU8(c.T4 + 7, (byte)c.V0);
				c.V0 = c.S1 & 255;
				mem.WriteU8(c.T4 + 40, 0);
				mem.WriteU8(c.T4 + 28, 0);
				mem.WriteU8(c.T4 + 16, 0);
				mem.WriteU8(c.T4 + 4, 0);
				mem.WriteU8(c.T4 + 41, 0);
				mem.WriteU8(c.T4 + 29, 0);
				mem.WriteU8(c.T4 + 17, 0);
				mem.WriteU8(c.T4 + 5, 0);
				mem.WriteU8(c.T4 + 42, 0);
				mem.WriteU8(c.T4 + 30, 0);
				mem.WriteU8(c.T4 + 18, 0);
				// After the byte lanes are cleared, a nonzero flag writes 175 to bytes +18 and +6,
				// and a zero flag writes 95 to bytes +17 and +5.
				if (c.V0 != 0) {
					mem.WriteU8(c.T4 + 6, 0);
					c.V0 = 175;
					mem.WriteU8(c.T4 + 18, (byte)c.V0);
					mem.WriteU8(c.T4 + 6, (byte)c.V0);
				} else {
					mem.WriteU8(c.T4 + 6, 0);
					c.V0 = 95;
					mem.WriteU8(c.T4 + 17, (byte)c.V0);
					mem.WriteU8(c.T4 + 5, (byte)c.V0);
				}
				// In left mode T5 = 7 and S0 grows by 4; in right mode T5 = 212 - S0. Example:
				// width 20 gives T5 = 192, and V1 = T5 + S0 = 212.
				c.V0 = c.S1 & 255;
				if (c.V0 != 0) {
					c.T5 = 7;
					c.S0 = c.S0 + 4;
				} else {
					c.T5 = 7;
					c.V0 = 212;
					c.T5 = c.V0 - c.S0;
				}
				// V1 is the text's right edge. The header gets edge + 32 at +20/+44, T2 = left +
				// 10 and T3 = edge + 24.
				c.V1 = c.T5 + c.S0;
				c.V0 = c.V1 + 32;
				c.T2 = c.T5 + 10;
				c.T3 = c.V1 + 24;
				mem.WriteU16(c.T4 + 44, (ushort)c.V0);
				mem.WriteU16(c.T4 + 20, (ushort)c.V0);
				c.V0 = 208;
				mem.WriteU16(c.T4 + 22, (ushort)c.V0);
				mem.WriteU16(c.T4 + 10, (ushort)c.V0);
				c.V0 = 223;
				mem.WriteU16(c.T4 + 46, (ushort)c.V0);
				mem.WriteU16(c.T4 + 34, (ushort)c.V0);
				c.V0 = 494;
				mem.WriteU16(c.T4 + 38, (ushort)c.V0);
				c.V0 = 17;
				c.A1 = 31;
				c.A0 = 407;
				mem.WriteU16(c.T4 + 50, (ushort)c.V0);
				c.V0 = c.T5 - 6;
				c.T1 = 203;
				c.T0 = 16;
				c.A2 = 24;
				c.A3 = 495;
				// The header gets the unshifted left edge before T5 moves to left + 16 for the
				// first character.
				mem.WriteU16(c.T4 + 32, (ushort)c.T5);
				mem.WriteU16(c.T4 + 8, (ushort)c.T5);
				c.T5 = c.T5 + 16;
				// Offset 0 of each entry holds the next entry's address. Three fixed entries are
				// filled before the characters: x = left - 6, x = edge + 22, and one spanning left
				// + 10 to edge + 24.
				c.T4 = mem.ReadU32(c.T4);
				c.V1 = c.V1 + 22;
				mem.WriteU16(c.T4 + 8, (ushort)c.V0);
				c.V0 = 128;
				mem.WriteU16(c.T4 + 26, (ushort)c.A1);
				mem.WriteU16(c.T4 + 14, (ushort)c.A0);
				mem.WriteU16(c.T4 + 10, (ushort)c.T1);
				mem.WriteU8(c.T4 + 12, (byte)c.V0);
				mem.WriteU8(c.T4 + 13, (byte)0);
				mem.WriteU8(c.T4 + 24, (byte)c.T0);
				mem.WriteU8(c.T4 + 25, (byte)c.A2);
				mem.WriteU16(c.T4 + 38, (ushort)c.A3);
				mem.WriteU16(c.T4 + 50, (ushort)0);
				c.T4 = mem.ReadU32(c.T4);
				c.V0 = 168;
				mem.WriteU16(c.T4 + 26, (ushort)c.A1);
				mem.WriteU16(c.T4 + 14, (ushort)c.A0);
				mem.WriteU16(c.T4 + 8, (ushort)c.V1);
				mem.WriteU16(c.T4 + 10, (ushort)c.T1);
				mem.WriteU8(c.T4 + 12, (byte)c.V0);
				mem.WriteU8(c.T4 + 13, (byte)0);
				mem.WriteU8(c.T4 + 24, (byte)c.T0);
				mem.WriteU8(c.T4 + 25, (byte)c.A2);
				mem.WriteU16(c.T4 + 38, (ushort)c.A3);
				mem.WriteU16(c.T4 + 50, (ushort)0);
				c.T4 = mem.ReadU32(c.T4);
				c.V0 = 4;
				mem.WriteU8(c.T4 + 7, (byte)c.V0);
				c.V0 = 205;
				mem.WriteU16(c.T4 + 22, (ushort)c.V0);
				mem.WriteU16(c.T4 + 10, (ushort)c.V0);
				c.V0 = 225;
				mem.WriteU16(c.T4 + 46, (ushort)c.V0);
				mem.WriteU16(c.T4 + 34, (ushort)c.V0);
				c.V0 = 152;
				mem.WriteU8(c.T4 + 36, (byte)c.V0);
				mem.WriteU8(c.T4 + 12, (byte)c.V0);
				c.V0 = 156;
				mem.WriteU8(c.T4 + 48, (byte)c.V0);
				mem.WriteU8(c.T4 + 24, (byte)c.V0);
				c.V0 = 2;
				mem.WriteU8(c.T4 + 25, (byte)c.V0);
				mem.WriteU8(c.T4 + 13, (byte)c.V0);
				c.V0 = 22;
				mem.WriteU16(c.T4 + 26, (ushort)c.A1);
				mem.WriteU16(c.T4 + 14, (ushort)c.A0);
				mem.WriteU16(c.T4 + 32, (ushort)c.T2);
				mem.WriteU16(c.T4 + 8, (ushort)c.T2);
				mem.WriteU16(c.T4 + 44, (ushort)c.T3);
				mem.WriteU16(c.T4 + 20, (ushort)c.T3);
				mem.WriteU8(c.T4 + 49, (byte)c.V0);
				mem.WriteU8(c.T4 + 37, (byte)c.V0);
				mem.WriteU16(c.T4 + 38, (ushort)c.A3);
				mem.WriteU16(c.T4 + 50, (ushort)0);
				c.T4 = mem.ReadU32(c.T4);
				if (c.T4 == 0) {
					c.A1 = c.SP + 16;
				} else {
					c.A1 = c.SP + 16;
					c.T1 = 30;
					c.T0 = 406;
					c.A0 = 8;
					c.A3 = 496;
					c.A2 = 212;
					// Walks the buffer while chain entries remain. A zero byte uses no entry and
					// moves x by 4; a nonzero byte fills the next entry and moves x by 8. The loop
					// stops only when the next pointer is 0.
					do {
						Interrupts.Poll(c, m);
						c.V1 = mem.ReadU8(c.A1);
						if (c.V1 == 0) {
							c.A1 = c.A1 + 1;
							c.T5 = c.T5 + 4;
						} else {
							c.A1 = c.A1 + 1;
							mem.WriteU16(c.T4 + 8, (ushort)c.T5);
							// The byte picks an 8x8 cell: low nibble × 8 goes to +12 and (c &
							// 0xF0) >> 1, equal to high nibble × 8, goes to +13. Example: 0x4A
							// gives 80 and 32.
							c.V0 = c.V1 & 15;
							c.V0 = c.V0 << 3;
							mem.WriteU8(c.T4 + 12, (byte)c.V0);
							c.V0 = c.V1 & 240;
							c.V0 = c.V0 >> 1;
							mem.WriteU16(c.T4 + 26, (ushort)c.T1);
							mem.WriteU16(c.T4 + 14, (ushort)c.T0);
							mem.WriteU8(c.T4 + 13, (byte)c.V0);
							mem.WriteU8(c.T4 + 25, (byte)c.A0);
							mem.WriteU8(c.T4 + 24, (byte)c.A0);
							mem.WriteU16(c.T4 + 38, (ushort)c.A3);
							mem.WriteU16(c.T4 + 50, (ushort)0);
							mem.WriteU16(c.T4 + 10, (ushort)c.A2);
							c.T4 = mem.ReadU32(c.T4);
							c.T5 = c.T5 + 8;
						}
					} while (c.T4 != 0);
				}
				// Reached only when an index was obtained; writes 304 to the word beside the
				// stored index.
				c.V0 = 304;
				c.At = (uint)((long)2148073472 & 0xFFFFFFFFL);
				mem.WriteU32(c.At + 29712, c.V0);
			}
			// Restores the registers and the frame on both paths, including the -1 path.
			c.RA = mem.ReadU32(c.SP + 88);
			c.S1 = mem.ReadU32(c.SP + 84);
			c.S0 = mem.ReadU32(c.SP + 80);
			c.SP = c.SP + 96;
			return;
		}

		/// <summary>
		/// Handles the entity at A0, which is kept in S2. S3 points to a global block whose words
		/// at +716, +720, +724 and +728 steer it, and the entity's halfword at +44 selects step 0
		/// or step 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityClockRoomController_mar(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 40;
			mem.WriteU32(c.SP + 24, c.S2);
			c.S2 = c.A0;
			mem.WriteU32(c.SP + 32, c.RA);
			mem.WriteU32(c.SP + 28, c.S3);
			mem.WriteU32(c.SP + 20, c.S1);
			mem.WriteU32(c.SP + 16, c.S0);
			// Countdown: +132 holds the calls still due through 0x80040000-14372 with A0 = 1958,
			// and +134 holds the delay. Example: +132 = 2 and +134 = 0 fires and leaves 1 and 64.
			// The next 64 invocations bring +134 to 0, and the 65th fires and leaves +132 = 0.
			c.V0 = mem.ReadU16(c.S2 + 132);
			c.S3 = (uint)((long)2148073472 & 0xFFFFFFFFL);
			c.S3 = c.S3 + 31076;
			if (c.V0 != 0) {
				c.V0 = mem.ReadU16(c.S2 + 134);
				if (c.V0 == 0) {
					c.V0 = (uint)((long)2147745792 & 0xFFFFFFFFL);
					c.V0 = mem.ReadU32(c.V0 - 14372);
					c.A0 = 1958;
					c.RA = 2149154880;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = mem.ReadU16(c.S2 + 132);
					c.V0 = c.V0 - 1;
					mem.WriteU16(c.S2 + 132, (ushort)c.V0);
					c.V0 = c.V0 & 65535;
					if (c.V0 == 0) {
						c.V0 = 64;
					} else {
						c.V0 = 64;
						mem.WriteU16(c.S2 + 134, (ushort)c.V0);
					}
				} else {
					c.V0 = mem.ReadU16(c.S2 + 134);
					c.V0 = c.V0 - 1;
					mem.WriteU16(c.S2 + 134, (ushort)c.V0);
				}
			}
			// The halfword at 0x801A0000-20696 becomes 1 only when the word at 0x80090000+29692 is
			// nonzero and +138 is zero. It is cleared when that word is zero and the signed
			// halfword at 0x80070000+13278 is at least 129.
			c.V0 = (uint)((long)2148073472 & 0xFFFFFFFFL);
			c.V0 = mem.ReadU32(c.V0 + 29692);
			if (c.V0 == 0) {
				c.V0 = (uint)((long)2147942400 & 0xFFFFFFFFL);
				c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
				c.V0 = (uint)(((int)c.V0) < 129 ? 1 : 0);
				if (c.V0 == 0) {
					c.At = (uint)((long)2149187584 & 0xFFFFFFFFL);
					mem.WriteU16(c.At - 20696, (ushort)0);
				}
			} else {
				c.V0 = mem.ReadU16(c.S2 + 138);
				if (c.V0 != 0) {
					c.V0 = 1;
				} else {
					c.V0 = 1;
					c.At = (uint)((long)2149187584 & 0xFFFFFFFFL);
					mem.WriteU16(c.At - 20696, (ushort)c.V0);
				}
			}
			c.V0 = (uint)((long)2148073472 & 0xFFFFFFFFL);
			// Stores the word's low half in +138 so the next call can spot a change from zero. It
			// must follow the test above, which needs the previous value.
			c.V0 = mem.ReadU16(c.V0 + 29692);
			c.V1 = mem.ReadU16(c.S2 + 44);
			// True in step 0; otherwise true only when S3+724 and S3+728 are both zero.
			bool updateParity;
			if (c.V1 == 0) {
				mem.WriteU16(c.S2 + 138, (ushort)c.V0);
				updateParity = true;
			} else {
				mem.WriteU16(c.S2 + 138, (ushort)c.V0);
				c.V0 = mem.ReadU32(c.S3 + 728);
				updateParity = c.V0 == 0;
				if (updateParity) {
					c.V0 = mem.ReadU32(c.S3 + 724);
					updateParity = c.V0 == 0;
				}
			}
			// The halfword at 0x801A0000-20694 becomes 1 when S3+720 is even and 0 when it is odd.
			if (updateParity) {
				c.V0 = mem.ReadU32(c.S3 + 720);
				c.V0 = c.V0 & 1;
				if (c.V0 != 0) {
					c.V0 = 1;
					c.At = (uint)((long)2149187584 & 0xFFFFFFFFL);
					mem.WriteU16(c.At - 20694, (ushort)0);
				} else {
					c.V0 = 1;
					c.At = (uint)((long)2149187584 & 0xFFFFFFFFL);
					mem.WriteU16(c.At - 20694, (ushort)c.V0);
				}
			}
			c.V1 = mem.ReadU16(c.S2 + 44);
			if (c.V1 == 0) {
				c.V0 = 1;
				// Multiplying by 0x88888889 and taking HI >> 5 divides by 60 without sign, so q·60
				// equals A0 only for multiples of 60. Example: 120 makes the A0 = 1961 call, while
				// 125 gives 120 and does not.
				c.V0 = (uint)((long)2290614272 & 0xFFFFFFFFL);
				c.A0 = (uint)((long)2147745792 & 0xFFFFFFFFL);
				c.A0 = mem.ReadU32(c.A0 - 13928);
				c.V0 = c.V0 | 34953;
				var t1 = ((ulong)c.A0) * ((ulong)c.V0);
				c.LO = (uint)t1;
				c.HI = (uint)(t1 >> 32);
				c.V1 = c.HI;
				c.V1 = c.V1 >> 5;
				c.V0 = c.V1 << 4;
				c.V0 = c.V0 - c.V1;
				c.V0 = c.V0 << 2;
				if (c.A0 != c.V0) {
					c.A0 = 3;
				} else {
					c.A0 = 3;
					c.V0 = (uint)((long)2147745792 & 0xFFFFFFFFL);
					c.V0 = mem.ReadU32(c.V0 - 14372);
					c.A0 = 1961;
					c.RA = 2149155244;
					Dispatcher.Call(c, m, c.V0);
					c.A0 = 3;
				}
				// Same function as in BottomCornerText_mar, here with A0 = 3 and A1 = 1. On -1 the
				// setup is skipped, and since this routine never writes +44, a later call still
				// sees step 0.
				c.V0 = (uint)((long)2147745792 & 0xFFFFFFFFL);
				c.V0 = mem.ReadU32(c.V0 - 14408);
				c.A1 = 1;
				c.RA = 2149155268;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A1 = (uint)(((int)c.V0) >> 16);
				c.V0 = unchecked((uint)-1);
				if (c.A1 == c.V0) {
					c.S1 = c.S2 + 940;
				} else {
					c.S1 = c.S2 + 940;
					c.A0 = 0x80180000u;
					c.A0 = c.A0 + 996;
					c.S0 = 0;
					c.V0 = mem.ReadU32(c.S2 + 52);
					c.V1 = 0x00800000;
					// Keeps the index in +100 and sets bit 0x00800000 in the word at +52.
					mem.WriteU32(c.S2 + 100, c.A1);
					c.V0 = c.V0 | c.V1;
					mem.WriteU32(c.S2 + 52, c.V0);
					c.V0 = c.A1 << 1;
					c.V0 = c.V0 + c.A1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.A1;
					c.V0 = c.V0 << 2;
					c.V1 = (uint)((long)2148007936 & 0xFFFFFFFFL);
					c.V1 = c.V1 + 28652;
					c.V0 = c.V0 + c.V1;
					// Clears bytes +4..+6, then copies that word, with byte +7 unchanged, to +16,
					// +28 and +40.
					mem.WriteU8(c.V0 + 6, 0);
					mem.WriteU8(c.V0 + 5, 0);
					mem.WriteU8(c.V0 + 4, 0);
					c.A1 = mem.ReadU32(c.V0 + 4);
					c.A2 = mem.ReadU32(c.V0 + 4);
					c.A3 = mem.ReadU32(c.V0 + 4);
					c.V1 = 256;
					mem.WriteU16(c.V0 + 44, (ushort)c.V1);
					mem.WriteU16(c.V0 + 20, (ushort)c.V1);
					mem.WriteU16(c.V0 + 46, (ushort)c.V1);
					mem.WriteU16(c.V0 + 34, (ushort)c.V1);
					c.V1 = 496;
					mem.WriteU16(c.V0 + 38, (ushort)c.V1);
					c.V1 = 8;
					mem.WriteU16(c.V0 + 32, 0);
					mem.WriteU16(c.V0 + 8, 0);
					mem.WriteU16(c.V0 + 22, 0);
					mem.WriteU16(c.V0 + 10, 0);
					mem.WriteU16(c.V0 + 50, (ushort)c.V1);
					mem.WriteU32(c.V0 + 16, c.A1);
					mem.WriteU32(c.V0 + 28, c.A2);
					mem.WriteU32(c.V0 + 40, c.A3);
					c.RA = 2149155444;
					// A0 still holds 0x80180000 + 996, since nothing in between writes A0.
					InitializeEntity_mar(c, m);
					c.V0 = (uint)((long)2147745792 & 0xFFFFFFFFL);
					c.V0 = mem.ReadU32(c.V0 - 14372);
					c.A0 = 10;
					c.RA = 2149155464;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = 1;
					c.At = (uint)((long)2148073472 & 0xFFFFFFFFL);
					mem.WriteU32(c.At + 31016, c.V0);
					// Only the low half, 0x8001, is stored. The child at +1692 later gets 0x8001,
					// 23 and 64 at its matching offsets +84, +86 and +36.
					c.V0 = (uint)((long)4294934529 & 0xFFFFFFFFL);
					c.At = (uint)((long)2149187584 & 0xFFFFFFFFL);
					mem.WriteU16(c.At - 20696, (ushort)0);
					mem.WriteU16(c.S2 + 84, (ushort)c.V0);
					c.V0 = 23;
					mem.WriteU16(c.S2 + 86, (ushort)c.V0);
					c.V0 = 64;
					c.At = (uint)((long)2148073472 & 0xFFFFFFFFL);
					mem.WriteU32(c.At + 30992, 0);
					mem.WriteU16(c.S2 + 36, (ushort)c.V0);
					// Each loop calls CreateEntityFromCurrentEntity_mar twice with a fixed A0 on
					// consecutive 188-byte slots and writes 0 and 1 to +48 of those slots. Here A0
					// = 23 uses S2+940 and S2+1128.
					while (true) {
						Interrupts.Poll(c, m);
						c.A0 = 23;
						c.A1 = c.S1;
						c.RA = 2149155528;
						CreateEntityFromCurrentEntity_mar(c, m);
						mem.WriteU16(c.S1 + 48, (ushort)c.S0);
						c.S0 = c.S0 + 1;
						c.V0 = c.S0 & 65535;
						c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
						if (c.V0 == 0) {
							break;
						}
						c.S1 = c.S1 + 188;
					}
					c.S1 = c.S1 + 188;
					c.S1 = c.S2 + 1316;
					// Offset +124 of the two A0 = 23 slots gets S3+720 × 60 and S3+716 × 300 +
					// S3+720 × 5. Example: 716 = 3 and 720 = 20 give 1200 and 1000.
					c.V1 = mem.ReadU32(c.S3 + 720);
					c.S0 = 0;
					c.V0 = c.V1 << 4;
					c.V0 = c.V0 - c.V1;
					c.V0 = c.V0 << 2;
					mem.WriteU32(c.S2 + 1064, c.V0);
					c.V1 = mem.ReadU32(c.S3 + 716);
					c.A0 = mem.ReadU32(c.S3 + 720);
					c.V0 = c.V1 << 2;
					c.V0 = c.V0 + c.V1;
					c.V1 = c.V0 << 4;
					c.V1 = c.V1 - c.V0;
					c.V1 = c.V1 << 2;
					c.V0 = c.A0 << 2;
					c.V0 = c.V0 + c.A0;
					c.V1 = c.V1 + c.V0;
					mem.WriteU32(c.S2 + 1252, c.V1);
					while (true) {
						Interrupts.Poll(c, m);
						c.A0 = 24;
						c.A1 = c.S1;
						c.RA = 2149155636;
						CreateEntityFromCurrentEntity_mar(c, m);
						mem.WriteU16(c.S1 + 48, (ushort)c.S0);
						c.S0 = c.S0 + 1;
						c.V0 = c.S0 & 65535;
						c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
						if (c.V0 == 0) {
							break;
						}
						c.S1 = c.S1 + 188;
					}
					c.S1 = c.S1 + 188;
					// Subtracting and then testing unsigned < 20 checks a range. +1444 is 1 only
					// for S3+720 in 10..29, and +1632 only for 30..49; smaller values wrap around
					// and fail.
					c.V0 = mem.ReadU32(c.S3 + 720);
					c.V0 = c.V0 - 10;
					c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
					if (c.V0 == 0) {
						c.V0 = 1;
						mem.WriteU16(c.S2 + 1444, (ushort)0);
					} else {
						c.V0 = 1;
						mem.WriteU16(c.S2 + 1444, (ushort)c.V0);
					}
					c.V0 = mem.ReadU32(c.S3 + 720);
					c.V0 = c.V0 - 30;
					c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
					if (c.V0 == 0) {
						c.V0 = 1;
						mem.WriteU16(c.S2 + 1632, (ushort)0);
					} else {
						c.V0 = 1;
						mem.WriteU16(c.S2 + 1632, (ushort)c.V0);
					}
					// A single child at S2+1692 gets A0 = 29. Its fields are set after the call,
					// and its halfword at +6 is raised by 4.
					c.A0 = 29;
					c.A1 = c.S2 + 1692;
					c.RA = 2149155744;
					CreateEntityFromCurrentEntity_mar(c, m);
					c.S1 = c.S2 + 188;
					c.S0 = 0;
					c.V0 = (uint)((long)4294934529 & 0xFFFFFFFFL);
					mem.WriteU16(c.S2 + 1776, (ushort)c.V0);
					c.V0 = 23;
					mem.WriteU16(c.S2 + 1778, (ushort)c.V0);
					c.V0 = 64;
					mem.WriteU16(c.S2 + 1728, (ushort)c.V0);
					c.V0 = 32843;
					mem.WriteU16(c.S2 + 1714, (ushort)c.V0);
					c.V0 = 8;
					mem.WriteU8(c.S2 + 1717, (byte)c.V0);
					c.V0 = 16;
					mem.WriteU8(c.S2 + 1716, (byte)c.V0);
					c.V0 = mem.ReadU16(c.S2 + 1698);
					c.V1 = 2348810240;
					mem.WriteU32(c.S2 + 1744, c.V1);
					c.V0 = c.V0 + 4;
					mem.WriteU16(c.S2 + 1698, (ushort)c.V0);
					// The remaining pairs are A0 = 25 at S2+188/+376, A0 = 26 at S2+2256/+2444,
					// and A0 = 27 at S2+2632/+2820.
					while (true) {
						Interrupts.Poll(c, m);
						c.A0 = 25;
						c.A1 = c.S1;
						c.RA = 2149155832;
						CreateEntityFromCurrentEntity_mar(c, m);
						mem.WriteU16(c.S1 + 48, (ushort)c.S0);
						c.S0 = c.S0 + 1;
						c.V0 = c.S0 & 65535;
						c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
						if (c.V0 == 0) {
							break;
						}
						c.S1 = c.S1 + 188;
					}
					c.S1 = c.S1 + 188;
					c.S1 = c.S2 + 2256;
					c.S0 = 0;
					while (true) {
						Interrupts.Poll(c, m);
						c.A0 = 26;
						c.A1 = c.S1;
						c.RA = 2149155876;
						CreateEntityFromCurrentEntity_mar(c, m);
						mem.WriteU16(c.S1 + 48, (ushort)c.S0);
						c.S0 = c.S0 + 1;
						c.V0 = c.S0 & 65535;
						c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
						if (c.V0 == 0) {
							break;
						}
						c.S1 = c.S1 + 188;
					}
					c.S1 = c.S1 + 188;
					c.S1 = c.S2 + 2632;
					c.S0 = 0;
					while (true) {
						Interrupts.Poll(c, m);
						c.A0 = 27;
						c.A1 = c.S1;
						c.RA = 2149155920;
						CreateEntityFromCurrentEntity_mar(c, m);
						mem.WriteU16(c.S1 + 48, (ushort)c.S0);
						c.S0 = c.S0 + 1;
						c.V0 = c.S0 & 65535;
						c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
						if (c.V0 == 0) {
							break;
						}
						c.S1 = c.S1 + 188;
					}
					c.S1 = c.S1 + 188;
				}
			} else {
				// In step 1 the A0 = 1961 call is made whenever S3+728 is zero, with no
				// multiple-of-60 test, and the two derived values are recomputed.
				c.V0 = 1;
				if (c.V1 == c.V0) {
					c.V0 = mem.ReadU32(c.S3 + 728);
					if (c.V0 == 0) {
						c.V0 = (uint)((long)2147745792 & 0xFFFFFFFFL);
						c.V0 = mem.ReadU32(c.V0 - 14372);
						c.A0 = 1961;
						c.RA = 2149155988;
						Dispatcher.Call(c, m, c.V0);
					}
					c.V1 = mem.ReadU32(c.S3 + 720);
					c.V0 = c.V1 << 4;
					c.V0 = c.V0 - c.V1;
					c.V0 = c.V0 << 2;
					mem.WriteU32(c.S2 + 1064, c.V0);
					c.V1 = mem.ReadU32(c.S3 + 716);
					c.A0 = mem.ReadU32(c.S3 + 720);
					c.V0 = c.V1 << 2;
					c.V0 = c.V0 + c.V1;
					c.V1 = c.V0 << 4;
					c.V1 = c.V1 - c.V0;
					c.V1 = c.V1 << 2;
					c.V0 = c.A0 << 2;
					c.V0 = c.V0 + c.A0;
					c.V1 = c.V1 + c.V0;
					mem.WriteU32(c.S2 + 1252, c.V1);
					// The countdown at +132 is seeded only when S3+724, S3+728 and S3+720 are all
					// zero.
					c.V0 = mem.ReadU32(c.S3 + 724);
					if (c.V0 == 0) {
						c.V0 = mem.ReadU32(c.S3 + 728);
						if (c.V0 == 0) {
							c.V0 = mem.ReadU32(c.S3 + 720);
							if (c.V0 != 0) {
								// The signed multiply by 0x2AAAAAAB, HI >> 1 and the sign
								// correction divide by 12 with truncation, so +132 = (S3+716 + 11)
								// mod 12 + 1. Example: 0 gives 12 and 3 gives 3. A stored zero is
								// replaced by 12.
								c.V0 = (uint)((long)715784192 & 0xFFFFFFFFL);
							} else {
								c.V0 = (uint)((long)715784192 & 0xFFFFFFFFL);
								c.A0 = mem.ReadU32(c.S3 + 716);
								c.V0 = c.V0 | 43691;
								c.A0 = c.A0 + 11;
								var t2 = ((long)((int)c.A0)) * ((long)((int)c.V0));
								c.LO = (uint)t2;
								c.HI = (uint)(t2 >> 32);
								c.V0 = (uint)(((int)c.A0) >> 31);
								c.V1 = c.HI;
								c.V1 = (uint)(((int)c.V1) >> 1);
								c.V1 = c.V1 - c.V0;
								c.V0 = c.V1 << 1;
								c.V0 = c.V0 + c.V1;
								c.V0 = c.V0 << 2;
								c.A0 = c.A0 - c.V0;
								c.A0 = c.A0 + 1;
								mem.WriteU16(c.S2 + 132, (ushort)c.A0);
								c.V0 = mem.ReadU16(c.S2 + 132);
								if (c.V0 != 0) {
									c.V0 = 12;
								} else {
									c.V0 = 12;
									mem.WriteU16(c.S2 + 132, (ushort)c.V0);
								}
							}
						}
					}
				}
			}
			// Restores S0-S3 and RA and releases the 40-byte frame on every path.
			c.RA = mem.ReadU32(c.SP + 32);
			c.S3 = mem.ReadU32(c.SP + 28);
			c.S2 = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 40;
			return;
		}
	}
}
