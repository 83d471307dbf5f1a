/*
 * Runs a floating number display entity and spawns entities from layout records, all through the
 * CpuContext registers and PSMemory. The display routine is a per-frame state machine on the
 * entity: it splits a value into decimal digits, builds a linked list of 52-byte sprite
 * primitives, then animates and lifts them until a timer expires. The spawn routines check a
 * layout record's position against the camera and pick a slot before BO2_CreateEntityFromLayout
 * copies the record's packed fields into that slot. Each routine takes its arguments in A0/A1 and
 * saves and restores the registers it uses in a stack frame.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled 
{
	public static partial class SoTN_bo2 
	{
		/// <summary>
		/// Runs one frame of the number entity whose address arrives in A0 and stays in S0.
		/// Halfword +44 is the state: 0 sets up the digits and primitives, 1 animates them until
		/// the timer at +132 runs out, and any other value does nothing. A nonzero halfword at +136
		/// pins the entity to the player position every frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BO2_EntityDamageDisplay(CpuContext c, IMemory m) 
		{
			var memory = (PSMemory)m;
			// The 32-byte frame holds S0, S1, S2 and RA, all restored at the end so the caller
			// sees them unchanged.
			c.SP = c.SP - 32u;
			memory.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			memory.WriteU32(c.SP + 28u, c.RA);
			memory.WriteU32(c.SP + 24u, c.S2);
			memory.WriteU32(c.SP + 20u, c.S1);

			// Follow the player position while the flag is set
			c.V0 = memory.ReadU16(c.S0 + 136u);
			// Adding 0xFFF00000 to the 32-bit Y at +4 lowers its upper halfword, which is read as
			// +6 elsewhere, by 16.
			c.V1 = 4293918720u;
			if (c.V0 != 0u) {
				c.V0 = memory.ReadU32(2147942400u + 13272u);
				memory.WriteU32(c.S0, c.V0);
				c.V0 = memory.ReadU32(2147942400u + 13276u);
				c.V0 = c.V0 + c.V1;
				memory.WriteU32(c.S0 + 4u, c.V0);
			}

			c.V1 = memory.ReadU16(c.S0 + 44u);
			c.V0 = 1u;
			if (c.V1 == 0u) {
				c.V1 = memory.ReadU16(c.S0 + 46u);
				c.V0 = 9u;
				// In setup, +46 counts frames. A frame with +46 from 0 to 8 tries to allocate, so
				// after nine failed tries the entity goes to the routine at 2149231240 instead.
				if (c.V1 == c.V0) {
					c.A0 = c.S0;
					c.RA = 2149224440u;
					Dispatcher.Call(c, m, 2149231240u);
				} else {
					c.S1 = memory.ReadU16(c.S0 + 48u);
					c.S2 = c.S0 + 126u;
					// Digits are split only on the first setup frame. +124 becomes the primitive
					// count and +126 the digit count, both incremented from their current values.
					if (c.V1 == 0u) {
						c.A0 = 2149056512u + 1304u;
						c.RA = 2149223508u;
						BO2_InitializeEntity(c, m);
						c.V1 = c.S1 & 65535u;
						c.V0 = 49152u;
						memory.WriteU16(c.S0 + 44u, 0);
						// The value 0xC000 has no digits and skips the split. V0 stays nonzero, so
						// the check below adds one primitive for the label alone.
						if (c.V1 != c.V0) {
							// Split the value into its decimal digits
							c.V0 = 274857984u | 19923u;
							c.A2 = c.S1 & 16383u;
							ulong thousands = (ulong)c.A2 * (ulong)c.V0;
							c.LO = (uint)thousands;
							c.HI = (uint)(thousands >> 32);
							c.V0 = c.HI;
							c.A0 = c.V0 >> 6;
							c.A1 = c.A0 & 65535u;
							// A nonzero leading digit counts both as a primitive and as a
							// displayed digit.
							if (c.A1 != 0u) {
								c.V0 = memory.ReadU16(c.S0 + 124u) + 1u;
								c.V1 = memory.ReadU16(c.S0 + 126u) + 1u;
								memory.WriteU16(c.S0 + 124u, (ushort)c.V0);
								memory.WriteU16(c.S0 + 126u, (ushort)c.V1);
							}
							c.V0 = c.A1 * 1000u;
							c.T0 = c.A2 - c.V0;
							c.V1 = 1374355456u | 34079u;
							c.V0 = c.T0 & 65535u;
							ulong hundreds = (ulong)c.V0 * (ulong)c.V1;
							c.LO = (uint)hundreds;
							c.HI = (uint)(hundreds >> 32);
							memory.WriteU8(c.S0 + 128u, (byte)c.A0);
							c.V0 = c.HI;
							c.A0 = c.V0 >> 5;
							c.V0 = c.A0 & 65535u;
							// A zero hundreds digit still counts when an earlier digit was
							// counted, because V0 then falls back to the digit count at +126. For
							// 1034 the zero is shown, while a leading zero is dropped.
							if (c.V0 == 0u) {
								c.V0 = memory.ReadU16(c.S0 + 126u);
							}
							if (c.V0 != 0u) {
								c.V0 = memory.ReadU16(c.S0 + 124u) + 1u;
								c.V1 = memory.ReadU16(c.S0 + 126u) + 1u;
								memory.WriteU16(c.S0 + 124u, (ushort)c.V0);
								memory.WriteU16(c.S0 + 126u, (ushort)c.V1);
							}
							c.V1 = c.A0 & 65535u;
							c.V0 = c.V1 * 100u;
							c.T0 = c.T0 - c.V0;
							// The same multiply-high scheme with a shift of 3 divides by 10. The
							// units digit left in T0 is always counted and is stored at +131.
							c.V1 = 3435921408u | 52429u;
							c.V0 = c.T0 & 65535u;
							ulong tens = (ulong)c.V0 * (ulong)c.V1;
							c.LO = (uint)tens;
							c.HI = (uint)(tens >> 32);
							memory.WriteU8(c.S0 + 129u, (byte)c.A0);
							c.V0 = c.HI;
							c.A0 = c.V0 >> 3;
							c.V0 = c.A0 & 65535u;
							if (c.V0 == 0u) {
								c.V0 = memory.ReadU16(c.S2);
							}
							if (c.V0 != 0u) {
								c.V0 = memory.ReadU16(c.S0 + 124u) + 1u;
								memory.WriteU16(c.S0 + 124u, (ushort)c.V0);
								c.V0 = memory.ReadU16(c.S2) + 1u;
								memory.WriteU16(c.S2, (ushort)c.V0);
							}
							c.V0 = memory.ReadU16(c.S0 + 124u);
							c.V1 = c.A0 & 65535u;
							memory.WriteU8(c.S0 + 130u, (byte)c.A0);
							c.V0 = c.V0 + 1u;
							memory.WriteU16(c.S0 + 124u, (ushort)c.V0);
							c.V0 = c.V1 * 10u;
							c.T0 = c.T0 - c.V0;
							c.V1 = memory.ReadU16(c.S2) + 1u;
							// Bit 0x4000 of the value adds one more primitive for a label in front
							// of the digits.
							c.V0 = c.S1 & 16384u;
							memory.WriteU16(c.S2, (ushort)c.V1);
							memory.WriteU8(c.S0 + 131u, (byte)c.T0);
						}
						if (c.V0 != 0u) {
							c.V0 = memory.ReadU16(c.S0 + 124u) + 1u;
							memory.WriteU16(c.S0 + 124u, (ushort)c.V0);
						}
					}

					// Allocate the sprite primitives for the number
					c.V0 = memory.ReadU32(2147745792u - 14408u);
					c.A1 = memory.ReadU16(c.S0 + 124u);
					c.A0 = 4u;
					c.RA = 2149223900u;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = c.V0 << 16;
					c.A0 = (uint)((int)c.V0 >> 16);
					c.V0 = c.A0 << 1;
					if (c.A0 != 0u) {
						// Primitive address = index * 52 + base. Each record's first word links to
						// the next, and the walk stops at a zero link. The index is kept at +100
						// for the animate state, and bit 0x800000 is set in the word at +52.
						c.V0 = c.A0 * 52u;
						c.V1 = 2148007936u + 28652u;
						c.A3 = c.V0 + c.V1;
						c.T2 = 0u;
						c.V0 = memory.ReadU32(c.S0 + 52u);
						c.V1 = 8388608u;
						memory.WriteU32(c.S0 + 100u, c.A0);
						c.A0 = 4u;
						c.V0 = c.V0 | c.V1;
						memory.WriteU32(c.S0 + 52u, c.V0);
						c.V1 = memory.ReadU16(c.S2);
						c.V0 = memory.ReadU16(c.S2);
						// A0 = 4 - digitCount picks the first displayed digit among the bytes at
						// +128..+131. T0 = -2 * digitCount is the first digit's X offset, which
						// rises by 4 per digit. Example: 3 digits gives A0 = 1 and offsets -6, -2,
						// 2.
						c.A0 = c.A0 - c.V1;
						c.V0 = c.V0 << 1;
						c.T0 = 0u - c.V0;
						if (c.A3 != 0u) {
							c.T5 = c.S1 & 49152u;
							c.T1 = 74u;
							c.A2 = 82u;
							c.T3 = 5u;
							c.T4 = 4294967280u;
							c.V1 = c.S1 & 16384u;
							c.V0 = c.T2 & 65535u;
							while (true) {
								Interrupts.Poll(c, m);
								bool filled = true;
								// T2 counts passes, and only pass 0 can become the label. If
								// neither label case applies, filled stays false and A3 does not
								// advance, so the next pass fills the same primitive as a digit.
								if (c.V0 == 0u) {
									// The first primitive holds the label in front of the digits
									c.T2 = c.T2 + 1u;
									// Both top bits set picks the label with U from 67 to 89 and
									// half-width 11, 16 above. Bit 0x4000 alone picks U from 32 to
									// 66 with half-width 17, 24 above.
									if (c.T5 == 49152u) {
										memory.WriteU8(c.A3 + 36u, 67);
										memory.WriteU8(c.A3 + 12u, 67);
										memory.WriteU8(c.A3 + 48u, 89);
										memory.WriteU8(c.A3 + 24u, 89);
										memory.WriteU8(c.A3 + 25u, (byte)c.T1);
										memory.WriteU8(c.A3 + 13u, (byte)c.T1);
										memory.WriteU8(c.A3 + 49u, (byte)c.A2);
										memory.WriteU8(c.A3 + 37u, (byte)c.A2);
										memory.WriteU16(c.A3 + 28u, 11);
										memory.WriteU16(c.A3 + 30u, (ushort)c.T3);
										memory.WriteU16(c.A3 + 16u, 0);
										memory.WriteU16(c.A3 + 18u, (ushort)c.T4);
									} else if (c.V1 != 0u) {
										memory.WriteU8(c.A3 + 36u, 32);
										memory.WriteU8(c.A3 + 12u, 32);
										memory.WriteU8(c.A3 + 48u, 66);
										memory.WriteU8(c.A3 + 24u, 66);
										memory.WriteU16(c.A3 + 28u, 17);
										memory.WriteU8(c.A3 + 25u, (byte)c.T1);
										memory.WriteU8(c.A3 + 13u, (byte)c.T1);
										memory.WriteU8(c.A3 + 49u, (byte)c.A2);
										memory.WriteU8(c.A3 + 37u, (byte)c.A2);
										memory.WriteU16(c.A3 + 30u, (ushort)c.T3);
										memory.WriteU16(c.A3 + 16u, 0);
										memory.WriteU16(c.A3 + 18u, 65512);
									} else {
										filled = false;
									}
								} else {
									memory.WriteU16(c.A3 + 16u, (ushort)c.T0);
									memory.WriteU16(c.A3 + 18u, (ushort)c.T4);
									// With bit 0x4000 set, digits start at their final half-size
									// of 3 by 5. Otherwise they start flat at 23 by 0, and the
									// animate state narrows them to 3 and grows them to 10.
									if (c.V1 != 0u) {
										memory.WriteU16(c.A3 + 28u, 3);
										memory.WriteU16(c.A3 + 30u, (ushort)c.T3);
									} else {
										memory.WriteU16(c.A3 + 28u, 23);
										memory.WriteU16(c.A3 + 30u, 0);
									}
									// Digit d uses U from d*8+24 to d*8+30, and zero uses 104 to
									// 110. Example: digit 2 spans U 40 to 46.
									c.V0 = memory.ReadU8(c.S0 + (c.A0 & 65535u) + 128u);
									if (c.V0 != 0u) {
										c.V0 = c.V0 << 3;
										c.A1 = c.V0 + 24u;
										c.V0 = c.V0 + 30u;
										memory.WriteU8(c.A3 + 36u, (byte)c.A1);
										memory.WriteU8(c.A3 + 12u, (byte)c.A1);
									} else {
										memory.WriteU8(c.A3 + 36u, 104);
										memory.WriteU8(c.A3 + 12u, 104);
										c.V0 = 110u;
									}
									memory.WriteU8(c.A3 + 48u, (byte)c.V0);
									memory.WriteU8(c.A3 + 24u, (byte)c.V0);
									c.T0 = c.T0 + 4u;
									c.A0 = c.A0 + 1u;
									memory.WriteU8(c.A3 + 25u, 64);
									memory.WriteU8(c.A3 + 13u, 64);
									memory.WriteU8(c.A3 + 49u, 73);
									memory.WriteU8(c.A3 + 37u, 73);
								}
								if (filled) {
									memory.WriteU16(c.A3 + 26u, 26);
									memory.WriteU16(c.A3 + 38u, 504);
									memory.WriteU16(c.A3 + 50u, 8);
									c.A3 = memory.ReadU32(c.A3);
								}
								if (c.A3 == 0u) {
									break;
								}
								c.V0 = c.T2 & 65535u;
							}
							c.V0 = c.T2 & 65535u;
						}
						// Setup succeeded: state +44 becomes 1, +46 is cleared and the display
						// timer +132 starts at 64.
						c.V0 = memory.ReadU16(c.S0 + 44u);
						c.V1 = 64u;
						memory.WriteU16(c.S0 + 46u, 0);
						memory.WriteU16(c.S0 + 132u, (ushort)c.V1);
						c.V0 = c.V0 + 1u;
						memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
					}
					// This also runs on success, so +46 leaves setup at 1.
					c.V0 = memory.ReadU16(c.S0 + 46u) + 1u;
					memory.WriteU16(c.S0 + 46u, (ushort)c.V0);
				}
			} else if (c.V1 == c.V0) {
				// Count down the display timer
				c.V0 = 65535u;
				c.V1 = memory.ReadU16(c.S0 + 132u);
				c.A0 = c.V1 + c.V0;
				c.V0 = c.A0;
				memory.WriteU16(c.S0 + 132u, (ushort)c.V0);
				c.V0 = c.V0 & 65535u;
				if (c.V0 == 0u) {
					c.A0 = c.S0;
					c.RA = 2149224440u;
					Dispatcher.Call(c, m, 2149231240u);
				} else {
					c.V1 = memory.ReadU32(c.S0 + 100u);
					c.V0 = c.V1 * 52u;
					c.V1 = 2148007936u + 28652u;
					c.A3 = c.V0 + c.V1;
					c.V1 = memory.ReadU16(c.S0 + 48u);
					// The colour index combines the value's top two bits (giving 0, 2, 4 or 6)
					// with the low bit of the new timer. The halfword written to +14 of each
					// primitive therefore alternates every frame; for 0x4000 it alternates between
					// entries 2 and 3.
					c.V0 = c.A0 & 1u;
					c.V1 = (c.V1 >> 13) & 6u;
					c.V0 = (c.V1 | c.V0) << 1;
					c.At = 2149056512u + c.V0;
					c.T0 = memory.ReadU16(c.At + 4256u);
					bool rise;
					c.V0 = 4u;
					// V1 is 2 or 6 exactly when bit 0x4000 is set, which selects the pop
					// animation. A value of 0 or 4 selects the squeeze animation below.
					if (c.V1 != 0u && c.V1 != c.V0) {
						if (c.A3 != 0u) {
							c.T1 = 65535u;
							do {
								Interrupts.Poll(c, m);
								c.V1 = memory.ReadU16(c.S0 + 132u);
								// The timer starts at 64 and is decremented first. Frames with
								// timer 63 to 60 grow each half-size by 1, and frames 59 to 56
								// shrink it back to the starting size.
								if (c.V1 >= 60u) {
									c.V0 = memory.ReadU16(c.A3 + 28u) + 1u;
									c.V1 = memory.ReadU16(c.A3 + 30u) + 1u;
									memory.WriteU16(c.A3 + 28u, (ushort)c.V0);
									memory.WriteU16(c.A3 + 30u, (ushort)c.V1);
								} else if (c.V1 >= 56u) {
									c.V0 = memory.ReadU16(c.A3 + 28u) + c.T1;
									c.V1 = memory.ReadU16(c.A3 + 30u) + c.T1;
									memory.WriteU16(c.A3 + 28u, (ushort)c.V0);
									memory.WriteU16(c.A3 + 30u, (ushort)c.V1);
								}
								// The vertices at +8/+10, +20/+22, +32/+34 and +44/+46 sit at the
								// entity position plus the primitive offset (+16, +18), spread by
								// the half-width at +28 and the half-height at +30.
								c.V1 = memory.ReadU16(c.S0 + 2u);
								c.A2 = memory.ReadU16(c.S0 + 6u);
								c.V0 = memory.ReadU16(c.A3 + 16u);
								c.A1 = memory.ReadU16(c.A3 + 28u);
								c.A0 = memory.ReadU16(c.A3 + 28u);
								c.V1 = c.V1 + c.V0;
								c.A1 = c.V1 - c.A1;
								c.A0 = c.A0 + c.V1;
								c.V0 = memory.ReadU16(c.A3 + 18u);
								c.V1 = memory.ReadU16(c.A3 + 30u);
								memory.WriteU16(c.A3 + 14u, (ushort)c.T0);
								memory.WriteU16(c.A3 + 32u, (ushort)c.A1);
								memory.WriteU16(c.A3 + 8u, (ushort)c.A1);
								memory.WriteU16(c.A3 + 44u, (ushort)c.A0);
								memory.WriteU16(c.A3 + 20u, (ushort)c.A0);
								c.A2 = c.A2 + c.V0;
								c.V0 = memory.ReadU16(c.A3 + 30u);
								c.V1 = c.V1 + c.A2;
								memory.WriteU16(c.A3 + 46u, (ushort)c.V1);
								memory.WriteU16(c.A3 + 34u, (ushort)c.V1);
								c.V0 = c.A2 - c.V0;
								memory.WriteU16(c.A3 + 22u, (ushort)c.V0);
								memory.WriteU16(c.A3 + 10u, (ushort)c.V0);
								// +50 becomes 19 in the last five frames (timer below 6) and 2
								// before that.
								c.V0 = memory.ReadU16(c.S0 + 132u) < 6u ? 19u : 2u;
								memory.WriteU16(c.A3 + 50u, (ushort)c.V0);
								c.A3 = memory.ReadU32(c.A3);
							} while (c.A3 != 0u);
						}
						// In the pop animation the number rises only while +136 is clear. The
						// squeeze branch always rises.
						c.V0 = memory.ReadU16(c.S0 + 136u);
						rise = c.V0 == 0u;
					} else {
						if (c.A3 != 0u) {
							do {
								Interrupts.Poll(c, m);
								c.V0 = memory.ReadU16(c.A3 + 28u);
								// Each frame the half-width drops by 1 down to 3 and the
								// half-height grows by 1 up to 10. A 23-by-0 digit therefore takes
								// 20 frames to narrow and 10 to grow.
								if (c.V0 >= 4u) {
									c.V0 = memory.ReadU16(c.A3 + 28u) - 1u;
									memory.WriteU16(c.A3 + 28u, (ushort)c.V0);
								}
								c.V0 = memory.ReadU16(c.A3 + 30u);
								if (c.V0 < 10u) {
									c.V0 = memory.ReadU16(c.A3 + 30u) + 1u;
									memory.WriteU16(c.A3 + 30u, (ushort)c.V0);
								}
								c.A1 = memory.ReadU16(c.S0 + 2u);
								c.A0 = memory.ReadU16(c.S0 + 6u);
								c.V1 = memory.ReadU16(c.A3 + 18u);
								c.V0 = memory.ReadU16(c.A3 + 30u);
								c.A2 = memory.ReadU16(c.A3 + 30u);
								memory.WriteU16(c.A3 + 14u, (ushort)c.T0);
								// The top edge is Y + offset - (halfHeight - 5) and the bottom
								// edge lies halfHeight below it, so half-height 10 spans 5 above
								// to 5 below. The lower pair of vertices sits at X ± 3, while the
								// upper pair spans ± the half-width.
								c.A0 = c.A0 + c.V1;
								c.V0 = c.V0 - 5u;
								c.A0 = c.A0 - c.V0;
								c.A2 = c.A2 + c.A0;
								c.V0 = memory.ReadU16(c.A3 + 16u);
								c.V1 = memory.ReadU16(c.A3 + 28u);
								memory.WriteU16(c.A3 + 22u, (ushort)c.A0);
								memory.WriteU16(c.A3 + 10u, (ushort)c.A0);
								memory.WriteU16(c.A3 + 46u, (ushort)c.A2);
								memory.WriteU16(c.A3 + 34u, (ushort)c.A2);
								c.A1 = c.A1 + c.V0;
								c.V0 = memory.ReadU16(c.A3 + 28u);
								c.V1 = c.A1 + c.V1;
								memory.WriteU16(c.A3 + 20u, (ushort)c.V1);
								c.V0 = c.A1 - c.V0;
								memory.WriteU16(c.A3 + 8u, (ushort)c.V0);
								c.V0 = c.A1 - 3u;
								c.A1 = c.A1 + 3u;
								memory.WriteU16(c.A3 + 32u, (ushort)c.V0);
								memory.WriteU16(c.A3 + 44u, (ushort)c.A1);
								c.V0 = memory.ReadU16(c.S0 + 132u) < 6u ? 19u : 2u;
								memory.WriteU16(c.A3 + 50u, (ushort)c.V0);
								c.A3 = memory.ReadU32(c.A3);
							} while (c.A3 != 0u);
						}
						rise = true;
					}
					if (rise) {
						// Adding 0xFFFF8000 to the 32-bit Y lowers the halfword at +6 by half a
						// unit per frame.
						c.V0 = memory.ReadU32(c.S0 + 4u);
						c.V1 = 4294934528u;
						c.V0 = c.V0 + c.V1;
						memory.WriteU32(c.S0 + 4u, c.V0);
					}
				}
			} else {
				c.V0 = 65535u;
			}

			c.RA = memory.ReadU32(c.SP + 28u);
			c.S2 = memory.ReadU32(c.SP + 24u);
			c.S1 = memory.ReadU32(c.SP + 20u);
			c.S0 = memory.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}

		/// <summary>
		/// Fills the entity at A0 from the layout record at A1 after first passing the entity to
		/// the routine at 2149231240. Record halfword +4 packs an id in bits 0–9, which goes to +38
		/// and selects a table word for +40, and a 3-bit field in bits 10–12, which goes to +104.
		/// The high byte of +6 goes to +50, and +8 is copied to +48.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BO2_CreateEntityFromLayout(CpuContext c, IMemory m) 
		{
			var memory = (PSMemory)m;
			c.SP = c.SP - 32u;
			memory.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			memory.WriteU32(c.SP + 20u, c.S1);
			memory.WriteU32(c.SP + 24u, c.RA);
			c.S1 = c.A1;
			c.RA = 2149225084u;
			Dispatcher.Call(c, m, 2149231240u);

			c.V0 = memory.ReadU16(c.S1 + 4u) & 1023u;
			memory.WriteU16(c.S0 + 38u, (ushort)c.V0);
			c.V0 = (uint)memory.ReadU16(c.S0 + 38u) << 2;
			c.At = 2149056512u + c.V0;
			c.V0 = memory.ReadU32(c.At + 1040u);
			memory.WriteU32(c.S0 + 40u, c.V0);

			// Position relative to the camera
			c.V0 = memory.ReadU16(c.S1);
			// Camera X is at 12430 and camera Y at 12434, the same Y the vertical range check
			// uses.
			c.V1 = memory.ReadU16(2147942400u + 12430u);
			c.V0 = c.V0 - c.V1;
			memory.WriteU16(c.S0 + 2u, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.S1 + 2u);
			c.V1 = memory.ReadU16(2147942400u + 12434u);
			c.V0 = c.V0 - c.V1;
			memory.WriteU16(c.S0 + 6u, (ushort)c.V0);

			c.V0 = memory.ReadU16(c.S1 + 8u);
			memory.WriteU16(c.S0 + 48u, (ushort)c.V0);
			c.V0 = (uint)memory.ReadU16(c.S1 + 6u) >> 8;
			memory.WriteU16(c.S0 + 50u, (ushort)c.V0);
			c.V0 = ((uint)memory.ReadU16(c.S1 + 4u) >> 10) & 7u;
			memory.WriteU16(c.S0 + 104u, (ushort)c.V0);

			c.RA = memory.ReadU32(c.SP + 24u);
			c.S1 = memory.ReadU32(c.SP + 20u);
			c.S0 = memory.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}

		/// <summary>
		/// Runs the widescreen pre-hook first. The _Impl check runs only when PreHook.Run returns
		/// true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BO2_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m) 
		{
			if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
				return;
			}
			BO2_CreateEntityWhenInVerticalRange_Impl(c, m);
		}
	
		/// <summary>
		/// Spawns the layout record at A0 into a slot when its Y lies in the band around camera Y.
		/// Bits 13–15 of record +4 choose the rule: 0 spawns only into an empty slot (+38 zero),
		/// 0xA000 always spawns, and any other value never spawns. The slot is record byte +6 times
		/// 188 past a base; it is passed as A0, with the record as A1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BO2_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m)
		{
			var memory = (PSMemory)m;
			c.SP = c.SP - 24u;
			c.V1 = memory.ReadU16(2147942400u + 12434u);
			c.A1 = c.A0;
			memory.WriteU32(c.SP + 16u, c.RA);

			// Range spans from 64 above to 288 below the camera
			c.V0 = c.V1 - 64u;
			c.A0 = c.V0;
			c.V0 = c.V0 << 16;
			c.A2 = c.V1 + 288u;
			// A top edge that is negative as 16 bits is clamped to 0. Example: camera Y 40 gives a
			// band from 0 to 328, so a record at Y 300 passes and one at 340 is skipped.
			if ((int)c.V0 < 0) {
				c.A0 = 0u;
			}
			// Both bounds are compared as signed 16-bit values, and both ends of the band are
			// inclusive.
			c.V1 = (uint)(short)memory.ReadU16(c.A1 + 2u);
			c.V0 = (uint)((int)(c.A0 << 16) >> 16);
			c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
			if (c.V0 != 0u) {
				c.V0 = c.A2 << 16;
			} else {
				c.V0 = (uint)((int)(c.A2 << 16) >> 16);
				c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
				if (c.V0 == 0u) {
					c.V0 = memory.ReadU16(c.A1 + 4u);
					c.V1 = c.V0 & 57344u;
					c.V0 = (uint)(32768 < (int)c.V1 ? 1 : 0);
					bool create = false;
					if (c.V0 == 0u) {
						if (c.V1 == 0u) {
							// Only spawn when the slot is free
							c.V1 = memory.ReadU8(c.A1 + 6u);
							c.V0 = c.V1 * 188u;
							c.V1 = 2147942400u + 25304u;
							c.A0 = c.V0 + c.V1;
							c.V0 = memory.ReadU16(c.A0 + 38u);
							create = c.V0 == 0u;
						}
					} else {
						c.V0 = 40960u;
						if (c.V1 == c.V0) {
							c.V0 = memory.ReadU8(c.A1 + 6u);
							c.A0 = c.V0 * 188u;
							c.V0 = 2147942400u + 25304u;
							c.A0 = c.A0 + c.V0;
							create = true;
						}
					}
					if (create) {
						c.RA = 2149225516u;
						BO2_CreateEntityFromLayout(c, m);
					}
				}
			}

			c.RA = memory.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
		}

		/// <summary>
		/// Uses the same hook pattern as the vertical check. When the hook returns true, the
		/// horizontal _Impl routine runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BO2_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m) 
		{
			if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) {
				return;
			}
			BO2_CreateEntityWhenInHorizontalRange_Impl(c, m);
		}
	}
}
