/*
 * Brings entities in from two layout lists by moving two cursors kept in global memory. One cursor
 * walks a list ordered by the halfword at offset 0 and the other a list ordered by the halfword at
 * offset 2, both in 10-byte steps, and each scan treats its list as ascending. The Find methods
 * only move a cursor. The Create methods walk a cursor past a boundary, filter each record through
 * a bit table, then hand it to a range check that may call the entity-creation routine. Two flag
 * bytes record which direction each cursor was last positioned for, so reversing direction reseeks
 * first. func_801C1A50 picks the lists, clears both flags and primes the cursors.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
	public static partial class SoTN_te1 {
		/// <summary>
		/// Checks the layout record passed in A0 against a horizontal window built from a global
		/// halfword. The window is [value-64, value+320] with the low end clamped to 0, so value
		/// 100 gives 36..420 and value 30 gives 0..350. Records outside the window, or whose flag
		/// bits fail the test below, are left alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE1_CreateEntityWhenInHorizontalRange_mad_Impl(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.SP -= 24;
			c.V1 = 2147942400;
			c.V1 = mem.ReadU16(c.V1 + 11070);
			c.A1 = c.A0;
			// RA is saved in the frame because the nested creation call overwrites it, and it is
			// read back just before the frame is popped.
			mem.WriteU32((c.SP + 16), c.RA);
			c.V0 = c.V1 - 64;
			c.A0 = c.V0;
			// Shifting left 16 and testing the sign checks bit 15 of the low bound, so a result
			// that is negative as a 16-bit value is clamped to 0.
			c.V0 = c.V0 << 16;
			if ((int) c.V0 >= 0) {
				c.A2 = c.V1 + 320;
			} else {
				c.A2 = c.V1 + 320;
				c.A0 = 0;
			}
			// The record's first halfword is sign-extended before being compared with both bounds,
			// which are sign-extended the same way.
			c.V1 = (uint) (short) (mem.ReadU16(c.A1));
			c.V0 = c.A0 << 16;
			c.V0 = (uint) ((int) c.V0 >> 16);
			c.V0 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
			if (c.V0 != 0) {
				c.V0 = c.A2 << 16;
			} else {
				c.V0 = c.A2 << 16;
				c.V0 = (uint) ((int) c.V0 >> 16);
				c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
				if (c.V0 == 0) {
					c.V0 = mem.ReadU16(c.A1 + 4);
					// Only the top three bits of the halfword at offset 4 matter. 0x8000 does
					// nothing. 0 creates only when the table entry's halfword at +38 is zero.
					// 0xA000 creates unconditionally, and every other value does nothing.
					c.V1 = c.V0 & 57344;
					c.V0 = 32768;
					if (c.V1 == c.V0) {
						c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
					} else {
						c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
						if (c.V0 == 0) {
							if (c.V1 == 0) {
								c.V1 = mem.ReadU8(c.A1 + 6);
								// The byte at offset 6 is multiplied by 188 through shifts: v*3,
								// then *48, *47 and *188. A byte of 2 gives 376, so A0 ends up 376
								// bytes into the table at the fixed base plus 23944.
								c.V0 = c.V1 << 1;
								c.V0 = c.V0 + c.V1;
								c.V0 = c.V0 << 4;
								c.V0 = c.V0 - c.V1;
								c.V0 = c.V0 << 2;
								c.V1 = 2147942400;
								c.V1 = c.V1 + 23944;
								c.A0 = c.V0 + c.V1;
								c.V0 = mem.ReadU16(c.A0 + 38);
								if (c.V0 == 0) {
									c.RA = 0x801C14EC;
									// The creation routine receives the table entry in A0 and the
									// layout record in A1.
									TE1_CreateEntityFromLayout(c, m);
								}
							}
						} else {
							c.V0 = 40960;
							if (c.V1 == c.V0) {
								c.V0 = mem.ReadU8(c.A1 + 6);
								c.A0 = c.V0 << 1;
								c.A0 = c.A0 + c.V0;
								c.A0 = c.A0 << 4;
								c.A0 = c.A0 - c.V0;
								c.A0 = c.A0 << 2;
								c.V0 = 2147942400;
								c.V0 = c.V0 + 23944;
								c.A0 = c.A0 + c.V0;
								c.RA = 0x801C14EC;
								TE1_CreateEntityFromLayout(c, m);
							}
						}
					}
				}
			}
			c.RA = mem.ReadU32(c.SP + 16);
			c.SP += 24;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801C1408_te1(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.A2 = c.V1 + 320;
			c.A0 = 0;
			c.V1 = (uint) (short) (mem.ReadU16(c.A1));
			c.V0 = c.A0 << 16;
			c.V0 = (uint) ((int) c.V0 >> 16);
			c.V0 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
			if (c.V0 != 0) {
				c.V0 = c.A2 << 16;
			} else {
				c.V0 = c.A2 << 16;
				c.V0 = (uint) ((int) c.V0 >> 16);
				c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
				if (c.V0 == 0) {
					c.V0 = mem.ReadU16(c.A1 + 4);
					c.V1 = c.V0 & 57344;
					c.V0 = 32768;
					if (c.V1 == c.V0) {
						c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
					} else {
						c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
						if (c.V0 == 0) {
							if (c.V1 == 0) {
								c.V1 = mem.ReadU8(c.A1 + 6);
								c.V0 = c.V1 << 1;
								c.V0 = c.V0 + c.V1;
								c.V0 = c.V0 << 4;
								c.V0 = c.V0 - c.V1;
								c.V0 = c.V0 << 2;
								c.V1 = 2147942400;
								c.V1 = c.V1 + 23944;
								c.A0 = c.V0 + c.V1;
								c.V0 = mem.ReadU16(c.A0 + 38);
								if (c.V0 == 0) {
									c.RA = 0x801C14EC;
									TE1_CreateEntityFromLayout(c, m);
								}
							}
						} else {
							c.V0 = 40960;
							if (c.V1 == c.V0) {
								c.V0 = mem.ReadU8(c.A1 + 6);
								c.A0 = c.V0 << 1;
								c.A0 = c.A0 + c.V0;
								c.A0 = c.A0 << 4;
								c.A0 = c.A0 - c.V0;
								c.A0 = c.A0 << 2;
								c.V0 = 2147942400;
								c.V0 = c.V0 + 23944;
								c.A0 = c.A0 + c.V0;
								c.RA = 0x801C14EC;
								TE1_CreateEntityFromLayout(c, m);
							}
						}
					}
				}
			}
			c.RA = mem.ReadU32(c.SP + 16);
			c.SP += 24;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE1_FindFirstEntityToTheRight(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.A1 = 65534;
			c.A0 = c.A0 << 16;
			c.A0 = (uint) ((int) c.A0 >> 16);
			while (true) {
				Interrupts.Poll(c, m);
				c.V1 = 2149449728;
				// The cursor is read from and written back to memory on every step, so the other
				// methods see where the scan left it.
				c.V1 = mem.ReadU32(c.V1 - 12700);
				c.V0 = mem.ReadU16(c.V1);
				if (c.V0 == c.A1) {
					c.V0 = (uint) ((int) c.V0 < (int) c.A0 ? 1 : 0);
				} else {
					c.V0 = (uint) ((int) c.V0 < (int) c.A0 ? 1 : 0);
					if (c.V0 == 0) break;
				}
				c.V0 = c.V1 + 10;
				c.At = 2149449728;
				mem.WriteU32(c.At - 12700, (uint) c.V0);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE1_FindFirstEntityToTheLeft(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.A3 = 65535;
			c.A0 = c.A0 << 16;
			c.A0 = (uint) ((int) c.A0 >> 16);
			c.A2 = 65534;
			while (true) {
				Interrupts.Poll(c, m);
				c.A1 = 2149449728;
				c.A1 = mem.ReadU32(c.A1 - 12700);
				c.V1 = mem.ReadU16(c.A1);
				if (c.V1 == c.A3) {
					c.V0 = (uint) ((int) c.A0 < (int) c.V1 ? 1 : 0);
				} else {
					c.V0 = (uint) ((int) c.A0 < (int) c.V1 ? 1 : 0);
					if (c.V0 == 0 || c.V1 == c.A2) break;
				}
				c.V0 = c.A1 - 10;
				c.At = 2149449728;
				mem.WriteU32(c.At - 12700, (uint) c.V0);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE1_CreateEntitiesToTheRight(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.V0 = 2149449728;
			c.V0 = mem.ReadU8(c.V0 - 12692);
			c.SP -= 32;
			mem.WriteU32((c.SP + 16), c.S0);
			c.S0 = c.A0;
			mem.WriteU32((c.SP + 24), c.RA);
			if (c.V0 == 0) {
				mem.WriteU32((c.SP + 20), c.S1);
			} else {
				mem.WriteU32((c.SP + 20), c.S1);
				c.A0 = 2148073472;
				c.A0 = mem.ReadU16(c.A0 + 29620);
				c.A0 = c.S0 - c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint) ((int) c.A0 >> 16);
				c.RA = 0x801C15DC;
				TE1_FindFirstEntityToTheRight(c, m);
				c.At = 2149449728;
				mem.WriteU8(c.At - 12692, (byte) 0);
			}
			c.V0 = c.S0 << 16;
			c.S0 = (uint) ((int) c.V0 >> 16);
			c.S1 = 2148073472;
			c.S1 = c.S1 + 28376;
			while (true) {
				Interrupts.Poll(c, m);
				c.A1 = 2149449728;
				c.A1 = mem.ReadU32(c.A1 - 12700);
				c.V1 = mem.ReadU16(c.A1);
				c.V0 = 65535;
				if (c.V1 == c.V0) {
					c.V0 = (uint) ((int) c.S0 < (int) c.V1 ? 1 : 0);
					break;
				}
				c.V0 = (uint) ((int) c.S0 < (int) c.V1 ? 1 : 0);
				if (c.V0 != 0) break;
				// The high byte of the halfword at offset 6 picks a bit in a table of 32-bit words
				// at the fixed base plus 28376, using index byte-1: the word is (byte-1)>>5 and
				// the bit is (byte-1)&31. Byte 37 tests bit 4 of word 1. Byte 0 yields 255 and
				// skips the test entirely.
				c.V0 = mem.ReadU16(c.A1 + 6);
				c.V0 = c.V0 >> 8;
				// Adding 255 and masking with 255 subtracts 1 modulo 256. The later mask with 31
				// still gives the right bit, because 256 is a multiple of 32.
				c.A0 = c.V0 + 255;
				c.V1 = c.A0 & 255;
				c.V0 = 255;
				if (c.V1 == c.V0) {
					c.V1 = c.V1 >> 5;
					c.A0 = c.A1;
					c.RA = 0x801C1664;
					TE1_CreateEntityWhenInVerticalRange(c, m);
				} else {
					c.V1 = c.V1 >> 5;
					c.V1 = c.V1 << 2;
					c.V1 = c.V1 + c.S1;
					c.A0 = c.A0 & 31;
					c.V0 = 1;
					c.V1 = mem.ReadU32(c.V1);
					c.V0 = c.V0 << ((int) c.A0 & 31);
					c.V0 = c.V0 & c.V1;
					// Only records whose bit is clear are passed on for creation.
					if (c.V0 == 0) {
						c.A0 = c.A1;
						c.RA = 0x801C1664;
						TE1_CreateEntityWhenInVerticalRange(c, m);
					}
				}
				c.V0 = 2149449728;
				// The advance starts from the stored cursor rather than from A1.
				c.V0 = mem.ReadU32(c.V0 - 12700);
				c.V0 = c.V0 + 10;
				c.At = 2149449728;
				mem.WriteU32(c.At - 12700, (uint) c.V0);
			}
			c.RA = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP += 32;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE1_CreateEntitiesToTheLeft(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.SP -= 24;
			mem.WriteU32((c.SP + 16), c.S0);
			c.S0 = c.A0;
			c.A0 = c.A0 << 16;
			if ((int) c.A0 >= 0) {
				mem.WriteU32((c.SP + 20), c.RA);
			} else {
				mem.WriteU32((c.SP + 20), c.RA);
				c.S0 = 0;
			}
			c.V0 = 2149449728;
			c.V0 = mem.ReadU8(c.V0 - 12692);
			// Flag 0 means a rightward pass placed the cursor, so the method reseeks backward and
			// then sets the flag to 1.
			if (c.V0 == 0) {
				c.A0 = 2148073472;
				c.A0 = mem.ReadU16(c.A0 + 29620);
				c.A0 = c.S0 - c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint) ((int) c.A0 >> 16);
				c.RA = 0x801C16E8;
				TE1_FindFirstEntityToTheLeft(c, m);
				c.V0 = 1;
				c.At = 2149449728;
				mem.WriteU8(c.At - 12692, (byte) c.V0);
			}
			c.A1 = 2149449728;
			c.A1 = mem.ReadU32(c.A1 - 12700);
			c.V1 = mem.ReadU16(c.A1);
			c.V0 = 65534;
			if (c.V1 == c.V0) {
				c.V0 = c.S0 << 16;
			} else {
				c.V0 = c.S0 << 16;
				c.V0 = (uint) ((int) c.V0 >> 16);
				c.V0 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
				if (c.V0 == 0) {
					c.V0 = mem.ReadU16(c.A1 + 6);
					c.V0 = c.V0 >> 8;
					c.A0 = c.V0 + 255;
					c.V1 = c.A0 & 255;
					c.V0 = 255;
					if (c.V1 == c.V0) {
						c.V1 = c.V1 >> 5;
						c.A0 = c.A1;
						c.RA = 0x801C1770;
						TE1_CreateEntityWhenInVerticalRange(c, m);
					} else {
						c.V1 = c.V1 >> 5;
						c.V1 = c.V1 << 2;
						c.A0 = c.A0 & 31;
						c.V0 = 1;
						c.At = 2148073472;
						c.At = c.At + c.V1;
						c.V1 = mem.ReadU32(c.At + 28376);
						c.V0 = c.V0 << ((int) c.A0 & 31);
						c.V0 = c.V0 & c.V1;
						if (c.V0 == 0) {
							c.A0 = c.A1;
							c.RA = 0x801C1770;
							TE1_CreateEntityWhenInVerticalRange(c, m);
						}
					}
					c.V0 = 2149449728;
					c.V0 = mem.ReadU32(c.V0 - 12700);
					c.V0 = c.V0 - 10;
					c.At = 2149449728;
					mem.WriteU32(c.At - 12700, (uint) c.V0);
				}
			}
			c.RA = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP += 24;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE1_FindFirstEntityAbove(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.A1 = 65534;
			c.A0 = c.A0 << 16;
			c.A0 = (uint) ((int) c.A0 >> 16);
			while (true) {
				Interrupts.Poll(c, m);
				c.V1 = 2149449728;
				c.V1 = mem.ReadU32(c.V1 - 12696);
				c.V0 = mem.ReadU16(c.V1 + 2);
				if (c.V0 == c.A1) {
					c.V0 = (uint) ((int) c.V0 < (int) c.A0 ? 1 : 0);
				} else {
					c.V0 = (uint) ((int) c.V0 < (int) c.A0 ? 1 : 0);
					if (c.V0 == 0) break;
				}
				c.V0 = c.V1 + 10;
				c.At = 2149449728;
				mem.WriteU32(c.At - 12696, (uint) c.V0);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801C17E8_te1(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.A3 = 65535;
			c.A0 = c.A0 << 16;
			c.A0 = (uint) ((int) c.A0 >> 16);
			c.A2 = 65534;
			while (true) {
				Interrupts.Poll(c, m);
				c.A1 = 2149449728;
				c.A1 = mem.ReadU32(c.A1 - 12696);
				c.V1 = mem.ReadU16(c.A1 + 2);
				if (c.V1 == c.A3) {
					c.V0 = (uint) ((int) c.A0 < (int) c.V1 ? 1 : 0);
				} else {
					c.V0 = (uint) ((int) c.A0 < (int) c.V1 ? 1 : 0);
					if (c.V0 == 0 || c.V1 == c.A2) break;
				}
				c.V0 = c.A1 - 10;
				c.At = 2149449728;
				mem.WriteU32(c.At - 12696, (uint) c.V0);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE1_CreateEntitiesAbove(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.V0 = 2149449728;
			c.V0 = mem.ReadU8(c.V0 - 12688);
			c.SP -= 32;
			mem.WriteU32((c.SP + 16), c.S0);
			c.S0 = c.A0;
			mem.WriteU32((c.SP + 24), c.RA);
			if (c.V0 == 0) {
				mem.WriteU32((c.SP + 20), c.S1);
			} else {
				mem.WriteU32((c.SP + 20), c.S1);
				c.A0 = 2148073472;
				c.A0 = mem.ReadU16(c.A0 + 29624);
				c.A0 = c.S0 - c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint) ((int) c.A0 >> 16);
				c.RA = 0x801C187C;
				TE1_FindFirstEntityAbove(c, m);
				c.At = 2149449728;
				mem.WriteU8(c.At - 12688, (byte) 0);
			}
			c.V0 = c.S0 << 16;
			c.S0 = (uint) ((int) c.V0 >> 16);
			c.S1 = 2148073472;
			c.S1 = c.S1 + 28376;
			while (true) {
				Interrupts.Poll(c, m);
				c.A1 = 2149449728;
				c.A1 = mem.ReadU32(c.A1 - 12696);
				c.V1 = mem.ReadU16(c.A1 + 2);
				c.V0 = 65535;
				if (c.V1 == c.V0) {
					c.V0 = (uint) ((int) c.S0 < (int) c.V1 ? 1 : 0);
					break;
				}
				c.V0 = (uint) ((int) c.S0 < (int) c.V1 ? 1 : 0);
				if (c.V0 != 0) break;
				c.V0 = mem.ReadU16(c.A1 + 6);
				c.V0 = c.V0 >> 8;
				c.A0 = c.V0 + 255;
				c.V1 = c.A0 & 255;
				c.V0 = 255;
				if (c.V1 == c.V0) {
					c.V1 = c.V1 >> 5;
					c.A0 = c.A1;
					c.RA = 0x801C1904;
					TE1_CreateEntityWhenInHorizontalRange_mad_Impl(c, m);
				} else {
					c.V1 = c.V1 >> 5;
					c.V1 = c.V1 << 2;
					c.V1 = c.V1 + c.S1;
					c.A0 = c.A0 & 31;
					c.V0 = 1;
					c.V1 = mem.ReadU32(c.V1);
					c.V0 = c.V0 << ((int) c.A0 & 31);
					c.V0 = c.V0 & c.V1;
					if (c.V0 == 0) {
						c.A0 = c.A1;
						c.RA = 0x801C1904;
						TE1_CreateEntityWhenInHorizontalRange_mad_Impl(c, m);
					}
				}
				c.V0 = 2149449728;
				c.V0 = mem.ReadU32(c.V0 - 12696);
				c.V0 = c.V0 + 10;
				c.At = 2149449728;
				mem.WriteU32(c.At - 12696, (uint) c.V0);
			}
			c.RA = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP += 32;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE1_CreateEntitiesBelow(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.SP -= 32;
			mem.WriteU32((c.SP + 16), c.S0);
			c.S0 = c.A0;
			c.A0 = c.A0 << 16;
			mem.WriteU32((c.SP + 24), c.RA);
			if ((int) c.A0 >= 0) {
				mem.WriteU32((c.SP + 20), c.S1);
			} else {
				mem.WriteU32((c.SP + 20), c.S1);
				c.S0 = 0;
			}
			c.V0 = 2149449728;
			c.V0 = mem.ReadU8(c.V0 - 12688);
			if (c.V0 != 0) {
				c.V0 = c.S0 << 16;
			} else {
				c.V0 = c.S0 << 16;
				c.A0 = 2148073472;
				c.A0 = mem.ReadU16(c.A0 + 29624);
				c.A0 = c.S0 - c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint) ((int) c.A0 >> 16);
				c.RA = 0x801C198C;
				// The reseek is made through the dispatcher by address rather than a direct call,
				// and the flag is set to 1 after it returns.
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C17E8);
				c.V0 = 1;
				c.At = 2149449728;
				mem.WriteU8(c.At - 12688, (byte) c.V0);
				c.V0 = c.S0 << 16;
			}
			c.S0 = (uint) ((int) c.V0 >> 16);
			c.S1 = 2148073472;
			c.S1 = c.S1 + 28376;
			while (true) {
				Interrupts.Poll(c, m);
				c.A1 = 2149449728;
				c.A1 = mem.ReadU32(c.A1 - 12696);
				c.V1 = mem.ReadU16(c.A1 + 2);
				c.V0 = 65534;
				if (c.V1 == c.V0) {
					c.V0 = (uint) ((int) c.V1 < (int) c.S0 ? 1 : 0);
					break;
				}
				c.V0 = (uint) ((int) c.V1 < (int) c.S0 ? 1 : 0);
				if (c.V0 != 0) break;
				c.V0 = mem.ReadU16(c.A1 + 6);
				c.V0 = c.V0 >> 8;
				c.A0 = c.V0 + 255;
				c.V1 = c.A0 & 255;
				c.V0 = 255;
				if (c.V1 == c.V0) {
					c.V1 = c.V1 >> 5;
					c.A0 = c.A1;
					c.RA = 0x801C1A18;
					TE1_CreateEntityWhenInHorizontalRange_mad_Impl(c, m);
				} else {
					c.V1 = c.V1 >> 5;
					c.V1 = c.V1 << 2;
					c.V1 = c.V1 + c.S1;
					c.A0 = c.A0 & 31;
					c.V0 = 1;
					c.V1 = mem.ReadU32(c.V1);
					c.V0 = c.V0 << ((int) c.A0 & 31);
					c.V0 = c.V0 & c.V1;
					if (c.V0 == 0) {
						c.A0 = c.A1;
						c.RA = 0x801C1A18;
						TE1_CreateEntityWhenInHorizontalRange_mad_Impl(c, m);
					}
				}
				c.V0 = 2149449728;
				c.V0 = mem.ReadU32(c.V0 - 12696);
				c.V0 = c.V0 - 10;
				c.At = 2149449728;
				mem.WriteU32(c.At - 12696, (uint) c.V0);
			}
			c.RA = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP += 32;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801C1A50(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.SP -= 32;
			c.A0 = c.A0 << 2;
			mem.WriteU32((c.SP + 24), c.RA);
			mem.WriteU32((c.SP + 20), c.S1);
			mem.WriteU32((c.SP + 16), c.S0);
			c.At = 2149056512;
			c.At = c.At + c.A0;
			c.A1 = mem.ReadU32(c.At + 1584);
			c.At = 2149056512;
			c.At = c.At + c.A0;
			c.V0 = mem.ReadU32(c.At + 1796);
			c.S1 = 2147942400;
			c.S1 = c.S1 + 11060;
			c.At = 2149449728;
			mem.WriteU32(c.At - 12700, (uint) c.A1);
			c.At = 2149449728;
			mem.WriteU32(c.At - 12696, (uint) c.V0);
			c.V1 = mem.ReadU16(c.A1);
			c.V0 = 65534;
			// When the horizontal list starts with 65534, both cursors keep the table pointers
			// exactly as loaded.
			if (c.V1 == c.V0) {
				c.V0 = c.A1 + 2;
			} else {
				c.V0 = c.A1 + 2;
				c.At = 2149449728;
				mem.WriteU32(c.At - 12700, (uint) c.V0);
				c.RA = 0x801C1AB4;
				// Weighted choice: the low byte of the random value (0..255) has each 6-byte
				// option's leading weight subtracted from it until the result goes negative, and
				// A1 counts the options passed. With a roll of 70 and weights 50 then 30, 70-50=20
				// makes the count 1, and 20-30=-10 stops on the second option.
				Random_te1(c, m);
				c.A0 = c.V0 & 255;
				c.A1 = 0;
				while (true) {
					Interrupts.Poll(c, m);
					c.V1 = 2149449728;
					c.V1 = mem.ReadU32(c.V1 - 12700);
					c.V0 = c.V1 + 2;
					c.At = 2149449728;
					mem.WriteU32(c.At - 12700, (uint) c.V0);
					c.V0 = mem.ReadU16(c.V1);
					c.V0 = c.A0 - c.V0;
					c.A0 = c.V0;
					c.V0 = c.V0 << 16;
					if ((int) c.V0 < 0) {
						c.V0 = c.V1 + 6;
						break;
					}
					c.V0 = c.V1 + 6;
					c.At = 2149449728;
					mem.WriteU32(c.At - 12700, (uint) c.V0);
					c.A1 = c.A1 + 1;
				}
				c.V0 = mem.ReadU16(c.V1 + 4);
				c.V1 = mem.ReadU16(c.V1 + 2);
				// The chosen option's halfwords at +2 and +4 form the low and high halves of a
				// 32-bit pointer, which replaces the horizontal cursor.
				c.V0 = c.V0 << 16;
				c.V0 = c.V0 + c.V1;
				c.At = 2149449728;
				mem.WriteU32(c.At - 12700, (uint) c.V0);
				c.V0 = c.A1 << 16;
				// The count times 4 (shift left 16 then arithmetic right 14), plus 4 for a header,
				// indexes the vertical list; a count of 1 reads offset 8. The halfwords at +0 and
				// +2 there form the new vertical cursor, overwriting the intermediate store.
				c.V0 = (uint) ((int) c.V0 >> 14);
				c.V1 = 2149449728;
				c.V1 = mem.ReadU32(c.V1 - 12696);
				c.V0 = c.V0 + 4;
				c.V0 = c.V0 + c.V1;
				c.V1 = mem.ReadU16(c.V0 + 2);
				c.At = 2149449728;
				mem.WriteU32(c.At - 12696, (uint) c.V0);
				c.V0 = mem.ReadU16(c.V0);
				c.V1 = c.V1 << 16;
				c.V1 = c.V1 + c.V0;
				c.At = 2149449728;
				mem.WriteU32(c.At - 12696, (uint) c.V1);
			}
			// S1+10 is the same global halfword the range check reads. The window is value-64,
			// clamped to 0, up to value+320.
			c.A0 = mem.ReadU16(c.S1 + 10);
			c.V0 = c.A0 - 64;
			c.A1 = c.V0;
			c.V0 = c.V0 << 16;
			if ((int) c.V0 >= 0) {
				c.S0 = c.A0 + 320;
			} else {
				c.S0 = c.A0 + 320;
				c.A1 = 0;
			}
			c.A0 = c.A1 << 16;
			c.At = 2149449728;
			// Both flags are cleared so the rightward pass that follows uses the cursor just
			// positioned instead of reseeking.
			mem.WriteU8(c.At - 12692, (byte) 0);
			c.At = 2149449728;
			mem.WriteU8(c.At - 12688, (byte) 0);
			c.A0 = (uint) ((int) c.A0 >> 16);
			c.RA = 0x801C1B8C;
			TE1_FindFirstEntityToTheRight(c, m);
			c.A0 = c.S0 << 16;
			c.A0 = (uint) ((int) c.A0 >> 16);
			c.RA = 0x801C1B98;
			TE1_CreateEntitiesToTheRight(c, m);
			// The vertical cursor is only positioned here, at the halfword at S1+14 plus 288, and
			// no entities are created from it.
			c.A0 = mem.ReadU16(c.S1 + 14);
			c.A0 = c.A0 + 288;
			c.A0 = c.A0 << 16;
			c.A0 = (uint) ((int) c.A0 >> 16);
			c.RA = 0x801C1BB0;
			TE1_FindFirstEntityAbove(c, m);
			c.RA = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP += 32;
		}
	}
}
