/*
 * Spawns room entities from two layout lists as the view moves: one list is walked by x, the other
 * by y. Each list keeps a cursor pointer and a direction flag byte in fixed memory.
 * InitRoomEntities picks the lists, seeks both cursors and spawns across the first horizontal
 * window. UpdateRoomPosition reads signed horizontal and vertical movement words and calls the
 * walker for that direction. A walker re-seeks when its axis's direction flag says the cursor was
 * last placed for the opposite direction, then passes each entry crossing the leading edge to a
 * cross-axis check unless a table bit suppresses it. Entries are 10 bytes: x at 0, y at 2, a flags
 * halfword at 4, a slot index byte at 6 and a suppression selector in the high byte of the
 * halfword at 6.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using System;
using System.Runtime.CompilerServices;
using Core = ZalriVel.Runtime.Context;

using F32 = System.Single;
using F64 = System.Double;

using PSQueue = System.Collections.Concurrent.ConcurrentQueue<System.Action>;
using PSData = ZalriVel.Runtime.Memory.IMemory;
using CpuContext = ZalriVel.Runtime.Context.CpuContext;
namespace Recompiled {
	public static unsafe partial class SoTN_cen {

		/// <summary>
		/// Takes an entry pointer in A0. It spawns only if the entry's signed x lies between X-64
		/// (clamped at 0) and X+320 and its flags allow it. X is the halfword at base+12430, which
		/// is offset 10 of the block InitRoomEntities reads through S1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntityWhenInHorizontalRange_cen_Impl(CpuContext c, PSData m) {

			PSMemory r = (PSMemory)m;
			c.SP = c.SP - 24;
			c.V1 = 2147942400;
			c.V1 = r.ReadU16(c.V1 + 12430);
			c.A1 = c.A0;
			r.WriteU32(c.SP + 16, c.RA);
			// The shift tests the left edge as a signed 16-bit value. X=40 gives -24, which is
			// clamped to 0, while X=500 gives 436.
			c.V0 = c.V1 - 64;
			c.A0 = c.V0;
			c.V0 = c.V0 << 16;
			if ((int)c.V0 >= 0) {
				c.A2 = c.V1 + 320;
			} else {
				c.A2 = c.V1 + 320;
				c.A0 = 0;
			}
			c.V1 = (uint)(short)(r.ReadU16(c.A1));
			c.V0 = c.A0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
			if (c.V0 != 0) {
				c.V0 = c.A2 << 16;
			} else {
				c.V0 = c.A2 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
				if (c.V0 == 0) {
					c.V0 = r.ReadU16(c.A1 + 4);
					c.V1 = c.V0 & 57344;
					c.V0 = 32768;
					if (c.V1 == c.V0) {
						c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
					} else {
						c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
						if (c.V0 == 0) {
							if (c.V1 != 0) {
								goto L2;
							}
						} else {
							c.V0 = 40960;
							if (c.V1 != c.V0) {
								goto L2;
							}
							goto L0;;
						}
						// Slot address = base+25304 + index*188. The shift-add steps build 3v,
						// 48v, 47v, then 188v, so index 3 lands 564 bytes in.
						c.V1 = r.ReadU8(c.A1 + 6);
						c.V0 = c.V1 << 1;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 4;
						c.V0 = c.V0 - c.V1;
						c.V0 = c.V0 << 2;
						c.V1 = 2147942400;
						c.V1 = c.V1 + 25304;
						c.A0 = c.V0 + c.V1;
						c.V0 = r.ReadU16(c.A0 + 38);
						if (c.V0 != 0) {
							goto L2;
						}
						goto L1;;
						L0: ;
						// This is the same slot address for the 40960 case, reached without
						// reading the +38 halfword.
						c.V0 = r.ReadU8(c.A1 + 6);
						c.A0 = c.V0 << 1;
						c.A0 = c.A0 + c.V0;
						c.A0 = c.A0 << 4;
						c.A0 = c.A0 - c.V0;
						c.A0 = c.A0 << 2;
						c.V0 = 2147942400;
						c.V0 = c.V0 + 25304;
						c.A0 = c.A0 + c.V0;
						L1: ;
						// A0 holds the slot address and A1 still holds the entry pointer when
						// CreateEntityFromLayout_cen is called.
						c.RA = 2149133600;
						CreateEntityFromLayout_cen(c, m);
					}
				}
			}
			L2: ;
			c.RA = r.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}



		/// <summary>
		/// Advances the horizontal cursor (the word at -14492) in 10-byte steps until an entry's x
		/// is at least the signed A0. Because x is read zero-extended, 65535 compares as larger
		/// than any 16-bit position and always stops the walk.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FindFirstEntityToTheRight_cen(CpuContext c, PSData m) {

			PSMemory r = (PSMemory)m;
			c.A1 = 65534;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			while (true) {
				Interrupts.Poll(c, m);
				c.V1 = 2149187584;
				c.V1 = r.ReadU32(c.V1 - 14492);
				c.V0 = r.ReadU16(c.V1);
				// An entry whose x is 65534 is stepped over whatever the comparison gives.
				if (c.V0 == c.A1) {
					c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
				} else {
					c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
					if (c.V0 == 0) {
						break;
					}
				}
				c.V0 = c.V1 + 10;
				c.At = 2149187584;
				r.WriteU32(c.At - 14492, c.V0);
			}
		}

		/// <summary>
		/// Steps the horizontal cursor back 10 bytes while x exceeds A0 or equals 65535. It stops
		/// at the first x at or below A0, or at 65534, which would otherwise compare greater and
		/// keep walking.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FindFirstEntityToTheLeft_cen(CpuContext c, PSData m) {

			PSMemory r = (PSMemory)m;
			c.A3 = 65535;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A2 = 65534;
			while (true) {
				Interrupts.Poll(c, m);
				c.A1 = 2149187584;
				c.A1 = r.ReadU32(c.A1 - 14492);
				c.V1 = r.ReadU16(c.A1);
				if (c.V1 == c.A3) {
					c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
				} else {
					c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
					if (c.V0 == 0 || c.V1 == c.A2) {
						break;
					}
				}
				c.V0 = c.A1 - 10;
				c.At = 2149187584;
				r.WriteU32(c.At - 14492, c.V0);
			}
		}

		/// <summary>
		/// A0 is the new right edge. The flag byte at -14484 is set to 1 only by the leftward
		/// walker, so a nonzero value forces a re-seek before walking right, and the flag is then
		/// cleared.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntitiesToTheRight_cen(CpuContext c, PSData m) {

			PSMemory r = (PSMemory)m;
			c.V0 = 2149187584;
			c.V0 = r.ReadU8(c.V0 - 14484);
			c.SP = c.SP - 32;
			r.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			r.WriteU32(c.SP + 24, c.RA);
			if (c.V0 == 0) {
				r.WriteU32(c.SP + 20, c.S1);
			} else {
				r.WriteU32(c.SP + 20, c.S1);
				c.A0 = 2148073472;
				c.A0 = r.ReadU16(c.A0 + 30984);
				// The seek starts at the edge minus the low halfword of the movement word at
				// +30984. For an edge of 420 and a movement of 4, it seeks to 416, and the loop
				// then spawns entries with x up to 420.
				c.A0 = c.S0 - c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149133840;
				FindFirstEntityToTheRight_cen(c, m);
				c.At = 2149187584;
				r.WriteU8(c.At - 14484, 0);
			}
			c.V0 = c.S0 << 16;
			c.S0 = (uint)((int)c.V0 >> 16);
			c.S1 = 2148073472;
			c.S1 = c.S1 + 29736;
			while (true) {
				Interrupts.Poll(c, m);
				c.A1 = 2149187584;
				c.A1 = r.ReadU32(c.A1 - 14492);
				c.V1 = r.ReadU16(c.A1);
				c.V0 = 65535;
				// The loop stops at 65535 or at the first entry past the edge, leaving the cursor
				// on that entry for the next call.
				if (c.V1 == c.V0) {
					c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? 1 : 0);
					break;
				}
				c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? 1 : 0);
				if (c.V0 != 0) {
					break;
				}
				// The high byte at +6 picks a bit in the word table at +29736. Adding 255 and
				// masking makes the bit number byte-1, so byte 0 becomes 255 and bypasses the
				// table. Byte 40 gives 39, which is word 1, bit 7. A set bit skips the spawn, but
				// the cursor still advances.
				c.V0 = r.ReadU16(c.A1 + 6);
				c.V0 = c.V0 >> 8;
				c.A0 = c.V0 + 255;
				c.V1 = c.A0 & 255;
				c.V0 = 255;
				if (c.V1 == c.V0) {
					c.V1 = c.V1 >> 5;
				} else {
					c.V1 = c.V1 >> 5;
					c.V1 = c.V1 << 2;
					c.V1 = c.V1 + c.S1;
					c.A0 = c.A0 & 31;
					c.V0 = 1;
					c.V1 = r.ReadU32(c.V1);
					c.V0 = c.V0 << ((int)c.A0 & 31);
					c.V0 = c.V0 & c.V1;
					if (c.V0 != 0) {
						goto L0;
					}
				}
				c.A0 = c.A1;
				c.RA = 2149133976;
				// The entry is handed on in A0 for the vertical-range check.
				CreateEntityWhenInVerticalRange_cen(c, m);
				L0: ;
				c.V0 = 2149187584;
				c.V0 = r.ReadU32(c.V0 - 14492);
				c.V0 = c.V0 + 10;
				c.At = 2149187584;
				r.WriteU32(c.At - 14492, c.V0);
			}
			c.RA = r.ReadU32(c.SP + 24);
			c.S1 = r.ReadU32(c.SP + 20);
			c.S0 = r.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}

		/// <summary>
		/// Mirrors the rightward walk. The edge is clamped to 0 when it is negative as 16-bit. A
		/// zero flag forces a re-seek through FindFirstEntityToTheLeft_cen from the edge minus the
		/// movement halfword, and the flag is then set to 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntitiesToTheLeft_cen(CpuContext c, PSData m) {

			PSMemory r = (PSMemory)m;
			c.SP = c.SP - 32;
			r.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			c.A0 = c.A0 << 16;
			r.WriteU32(c.SP + 24, c.RA);
			if ((int)c.A0 >= 0) {
				r.WriteU32(c.SP + 20, c.S1);
			} else {
				r.WriteU32(c.SP + 20, c.S1);
				c.S0 = 0;
			}
			c.V0 = 2149187584;
			c.V0 = r.ReadU8(c.V0 - 14484);
			if (c.V0 != 0) {
				c.V0 = c.S0 << 16;
			} else {
				c.V0 = c.S0 << 16;
				c.A0 = 2148073472;
				c.A0 = r.ReadU16(c.A0 + 30984);
				c.A0 = c.S0 - c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149134112;
				FindFirstEntityToTheLeft_cen(c, m);
				c.V0 = 1;
				c.At = 2149187584;
				r.WriteU8(c.At - 14484, (byte)c.V0);
				c.V0 = c.S0 << 16;
			}
			c.S0 = (uint)((int)c.V0 >> 16);
			c.S1 = 2148073472;
			c.S1 = c.S1 + 29736;
			while (true) {
				Interrupts.Poll(c, m);
				c.A1 = 2149187584;
				c.A1 = r.ReadU32(c.A1 - 14492);
				c.V1 = r.ReadU16(c.A1);
				c.V0 = 65534;
				// Walking backward stops at 65534 or at the first entry whose x is left of the
				// edge, and the cursor steps down 10 bytes per entry.
				if (c.V1 == c.V0) {
					c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? 1 : 0);
					break;
				}
				c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? 1 : 0);
				if (c.V0 != 0) {
					break;
				}
				c.V0 = r.ReadU16(c.A1 + 6);
				c.V0 = c.V0 >> 8;
				c.A0 = c.V0 + 255;
				c.V1 = c.A0 & 255;
				c.V0 = 255;
				if (c.V1 == c.V0) {
					c.V1 = c.V1 >> 5;
				} else {
					c.V1 = c.V1 >> 5;
					c.V1 = c.V1 << 2;
					c.V1 = c.V1 + c.S1;
					c.A0 = c.A0 & 31;
					c.V0 = 1;
					c.V1 = r.ReadU32(c.V1);
					c.V0 = c.V0 << ((int)c.A0 & 31);
					c.V0 = c.V0 & c.V1;
					if (c.V0 != 0) {
						goto L0;
					}
				}
				c.A0 = c.A1;
				c.RA = 2149134252;
				CreateEntityWhenInVerticalRange_cen(c, m);
				L0: ;
				c.V0 = 2149187584;
				c.V0 = r.ReadU32(c.V0 - 14492);
				c.V0 = c.V0 - 10;
				c.At = 2149187584;
				r.WriteU32(c.At - 14492, c.V0);
			}
			c.RA = r.ReadU32(c.SP + 24);
			c.S1 = r.ReadU32(c.SP + 20);
			c.S0 = r.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}


		/// <summary>
		/// Same seek as FindFirstEntityToTheRight_cen, but it uses y at +2 and the vertical cursor
		/// at -14488.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FindFirstEntityAbove_cen(CpuContext c, PSData m) {

			PSMemory r = (PSMemory)m;
			c.A1 = 65534;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			while (true) {
				Interrupts.Poll(c, m);
				c.V1 = 2149187584;
				c.V1 = r.ReadU32(c.V1 - 14488);
				c.V0 = r.ReadU16(c.V1 + 2);
				if (c.V0 == c.A1) {
					c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
				} else {
					c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
					if (c.V0 == 0) {
						break;
					}
				}
				c.V0 = c.V1 + 10;
				c.At = 2149187584;
				r.WriteU32(c.At - 14488, c.V0);
			}
		}

		/// <summary>
		/// Same backward seek as the leftward version, applied to y and the vertical cursor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FindFirstEntityBelow_cen(CpuContext c, PSData m) {

			PSMemory r = (PSMemory)m;
			c.A3 = 65535;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A2 = 65534;
			while (true) {
				Interrupts.Poll(c, m);
				c.A1 = 2149187584;
				c.A1 = r.ReadU32(c.A1 - 14488);
				c.V1 = r.ReadU16(c.A1 + 2);
				if (c.V1 == c.A3) {
					c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
				} else {
					c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
					if (c.V0 == 0 || c.V1 == c.A2) {
						break;
					}
				}
				c.V0 = c.A1 - 10;
				c.At = 2149187584;
				r.WriteU32(c.At - 14488, c.V0);
			}
		}

		/// <summary>
		/// Vertical counterpart of the rightward walker. It uses flag byte -14480 and movement word
		/// +30988, and each candidate goes to CreateEntityWhenInHorizontalRange_cen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntitiesAbove_cen(CpuContext c, PSData m) {

			PSMemory r = (PSMemory)m;
			c.V0 = 2149187584;
			c.V0 = r.ReadU8(c.V0 - 14480);
			c.SP = c.SP - 32;
			r.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			r.WriteU32(c.SP + 24, c.RA);
			if (c.V0 == 0) {
				r.WriteU32(c.SP + 20, c.S1);
			} else {
				r.WriteU32(c.SP + 20, c.S1);
				c.A0 = 2148073472;
				c.A0 = r.ReadU16(c.A0 + 30988);
				c.A0 = c.S0 - c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149134532;
				FindFirstEntityAbove_cen(c, m);
				c.At = 2149187584;
				r.WriteU8(c.At - 14480, 0);
			}
			c.V0 = c.S0 << 16;
			c.S0 = (uint)((int)c.V0 >> 16);
			c.S1 = 2148073472;
			c.S1 = c.S1 + 29736;
			while (true) {
				Interrupts.Poll(c, m);
				c.A1 = 2149187584;
				c.A1 = r.ReadU32(c.A1 - 14488);
				c.V1 = r.ReadU16(c.A1 + 2);
				c.V0 = 65535;
				if (c.V1 == c.V0) {
					c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? 1 : 0);
					break;
				}
				c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? 1 : 0);
				if (c.V0 != 0) {
					break;
				}
				c.V0 = r.ReadU16(c.A1 + 6);
				c.V0 = c.V0 >> 8;
				c.A0 = c.V0 + 255;
				c.V1 = c.A0 & 255;
				c.V0 = 255;
				if (c.V1 == c.V0) {
					c.V1 = c.V1 >> 5;
				} else {
					c.V1 = c.V1 >> 5;
					c.V1 = c.V1 << 2;
					c.V1 = c.V1 + c.S1;
					c.A0 = c.A0 & 31;
					c.V0 = 1;
					c.V1 = r.ReadU32(c.V1);
					c.V0 = c.V0 << ((int)c.A0 & 31);
					c.V0 = c.V0 & c.V1;
					if (c.V0 != 0) {
						goto L0;
					}
				}
				c.A0 = c.A1;
				c.RA = 2149134668;
				CreateEntityWhenInHorizontalRange_cen(c, m);
				L0: ;
				c.V0 = 2149187584;
				c.V0 = r.ReadU32(c.V0 - 14488);
				c.V0 = c.V0 + 10;
				c.At = 2149187584;
				r.WriteU32(c.At - 14488, c.V0);
			}
			c.RA = r.ReadU32(c.SP + 24);
			c.S1 = r.ReadU32(c.SP + 20);
			c.S0 = r.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}

		/// <summary>
		/// Vertical counterpart of the leftward walker. It clamps a negative edge to 0, sets flag
		/// -14480 to 1 after a re-seek and walks down to 65534.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntitiesBelow_cen(CpuContext c, PSData m) {

			PSMemory r = (PSMemory)m;
			c.SP = c.SP - 32;
			r.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			c.A0 = c.A0 << 16;
			r.WriteU32(c.SP + 24, c.RA);
			if ((int)c.A0 >= 0) {
				r.WriteU32(c.SP + 20, c.S1);
			} else {
				r.WriteU32(c.SP + 20, c.S1);
				c.S0 = 0;
			}
			c.V0 = 2149187584;
			c.V0 = r.ReadU8(c.V0 - 14480);
			if (c.V0 != 0) {
				c.V0 = c.S0 << 16;
			} else {
				c.V0 = c.S0 << 16;
				c.A0 = 2148073472;
				c.A0 = r.ReadU16(c.A0 + 30988);
				c.A0 = c.S0 - c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149134804;
				FindFirstEntityBelow_cen(c, m);
				c.V0 = 1;
				c.At = 2149187584;
				r.WriteU8(c.At - 14480, (byte)c.V0);
				c.V0 = c.S0 << 16;
			}
			c.S0 = (uint)((int)c.V0 >> 16);
			c.S1 = 2148073472;
			c.S1 = c.S1 + 29736;
			while (true) {
				Interrupts.Poll(c, m);
				c.A1 = 2149187584;
				c.A1 = r.ReadU32(c.A1 - 14488);
				c.V1 = r.ReadU16(c.A1 + 2);
				c.V0 = 65534;
				if (c.V1 == c.V0) {
					c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? 1 : 0);
					break;
				}
				c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? 1 : 0);
				if (c.V0 != 0) {
					break;
				}
				c.V0 = r.ReadU16(c.A1 + 6);
				c.V0 = c.V0 >> 8;
				c.A0 = c.V0 + 255;
				c.V1 = c.A0 & 255;
				c.V0 = 255;
				if (c.V1 == c.V0) {
					c.V1 = c.V1 >> 5;
				} else {
					c.V1 = c.V1 >> 5;
					c.V1 = c.V1 << 2;
					c.V1 = c.V1 + c.S1;
					c.A0 = c.A0 & 31;
					c.V0 = 1;
					c.V1 = r.ReadU32(c.V1);
					c.V0 = c.V0 << ((int)c.A0 & 31);
					c.V0 = c.V0 & c.V1;
					if (c.V0 != 0) {
						goto L0;
					}
				}
				c.A0 = c.A1;
				c.RA = 2149134944;
				CreateEntityWhenInHorizontalRange_cen(c, m);
				L0: ;
				c.V0 = 2149187584;
				c.V0 = r.ReadU32(c.V0 - 14488);
				c.V0 = c.V0 - 10;
				c.At = 2149187584;
				r.WriteU32(c.At - 14488, c.V0);
			}
			c.RA = r.ReadU32(c.SP + 24);
			c.S1 = r.ReadU32(c.SP + 20);
			c.S0 = r.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}

		/// <summary>
		/// Layout setup runs first, so WidescreenPatch.PostInitRoomEntities sees the cursors and
		/// flags it leaves behind.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitRoomEntities_cen(CpuContext c, PSData m) {
			InitRoomEntities_cen_Impl(c, m);
			WidescreenPatch.PostInitRoomEntities(c, m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitRoomEntities_cen_Impl(CpuContext c, PSData m) {

			PSMemory r = (PSMemory)m;
			c.SP = c.SP - 32;
			// The room index is scaled by 4 to read the horizontal list pointer (table+492) and
			// the vertical list pointer (table+704).
			c.A0 = c.A0 << 2;
			r.WriteU32(c.SP + 24, c.RA);
			r.WriteU32(c.SP + 20, c.S1);
			r.WriteU32(c.SP + 16, c.S0);
			c.At = 2149056512;
			c.At = c.At + c.A0;
			c.A1 = r.ReadU32(c.At + 492);
			c.At = 2149056512;
			c.At = c.At + c.A0;
			c.V0 = r.ReadU32(c.At + 704);
			c.S1 = 2147942400;
			c.S1 = c.S1 + 12420;
			c.At = 2149187584;
			r.WriteU32(c.At - 14492, c.A1);
			c.At = 2149187584;
			r.WriteU32(c.At - 14488, c.V0);
			c.V1 = r.ReadU16(c.A1);
			c.V0 = 65534;
			// If the first halfword is 65534, both lists are used as loaded. Otherwise the code
			// makes a weighted choice among alternatives.
			if (c.V1 == c.V0) {
				c.V0 = c.A1 + 2;
			} else {
				c.V0 = c.A1 + 2;
				c.At = 2149187584;
				r.WriteU32(c.At - 14492, c.V0);
				c.RA = 2149135100;
				Random_cen(c, m);
				// After the first halfword come 6-byte choices: weight, pointer low, pointer high.
				// Weights are subtracted from a random byte until the 16-bit result goes negative.
				// With 100 and weights 80 then 50, 20 remains, then -30, so choice 1 is taken.
				c.A0 = c.V0 & 255;
				c.A1 = 0;
				while (true) {
					Interrupts.Poll(c, m);
					c.V1 = 2149187584;
					c.V1 = r.ReadU32(c.V1 - 14492);
					c.V0 = c.V1 + 2;
					c.At = 2149187584;
					r.WriteU32(c.At - 14492, c.V0);
					c.V0 = r.ReadU16(c.V1);
					c.V0 = c.A0 - c.V0;
					c.A0 = c.V0;
					c.V0 = c.V0 << 16;
					if ((int)c.V0 < 0) {
						c.V0 = c.V1 + 6;
						break;
					}
					c.V0 = c.V1 + 6;
					c.At = 2149187584;
					r.WriteU32(c.At - 14492, c.V0);
					c.A1 = c.A1 + 1;
				}
				// The horizontal cursor becomes the chosen entry's pointer, rebuilt from its two
				// halfwords.
				c.V0 = r.ReadU16(c.V1 + 4);
				c.V1 = r.ReadU16(c.V1 + 2);
				c.V0 = c.V0 << 16;
				c.V0 = c.V0 + c.V1;
				c.At = 2149187584;
				r.WriteU32(c.At - 14492, c.V0);
				// count<<16>>14 gives count*4. The vertical cursor is the 4-byte pointer at that
				// offset, after a 4-byte header.
				c.V0 = c.A1 << 16;
				c.V0 = (uint)((int)c.V0 >> 14);
				c.V1 = 2149187584;
				c.V1 = r.ReadU32(c.V1 - 14488);
				c.V0 = c.V0 + 4;
				c.V0 = c.V0 + c.V1;
				c.V1 = r.ReadU16(c.V0 + 2);
				c.At = 2149187584;
				r.WriteU32(c.At - 14488, c.V0);
				c.V0 = r.ReadU16(c.V0);
				c.V1 = c.V1 << 16;
				c.V1 = c.V1 + c.V0;
				c.At = 2149187584;
				r.WriteU32(c.At - 14488, c.V1);
			}
			// X is offset 10 of the block, and the window runs from X-64 (clamped at 0) to X+320.
			c.A0 = r.ReadU16(c.S1 + 10);
			c.V0 = c.A0 - 64;
			c.A1 = c.V0;
			c.V0 = c.V0 << 16;
			if ((int)c.V0 >= 0) {
				c.S0 = c.A0 + 320;
			} else {
				c.S0 = c.A0 + 320;
				c.A1 = 0;
			}
			c.A0 = c.A1 << 16;
			// Clearing both flags marks the cursors as placed for forward walks, so the rightward
			// walker here does not re-seek.
			c.At = 2149187584;
			r.WriteU8(c.At - 14484, 0);
			c.At = 2149187584;
			r.WriteU8(c.At - 14480, 0);
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 2149135316;
			FindFirstEntityToTheRight_cen(c, m);
			c.A0 = c.S0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 2149135328;
			CreateEntitiesToTheRight_cen(c, m);
			// The vertical cursor is only seeked to Y+288. No vertical spawning happens during
			// init.
			c.A0 = r.ReadU16(c.S1 + 14);
			c.A0 = c.A0 + 288;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 2149135352;
			FindFirstEntityAbove_cen(c, m);
			c.RA = r.ReadU32(c.SP + 24);
			c.S1 = r.ReadU32(c.SP + 20);
			c.S0 = r.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateRoomPosition_cen(CpuContext c, PSData m) {
			// When PreHook.Run returns false, the original body is skipped entirely.
			if (!Core.PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) {
				return;
			}
			UpdateRoomPosition_cen_Impl(c, m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateRoomPosition_cen_Impl(CpuContext c, PSData m) {

			PSMemory r = (PSMemory)m;
			// The horizontal movement word is tested as signed. Zero does nothing, positive walks
			// right from X+320, and negative walks left from X-64, which the left walker clamps.
			c.V0 = 2148073472;
			c.V0 = r.ReadU32(c.V0 + 30984);
			c.SP = c.SP - 24;
			r.WriteU32(c.SP + 16, c.S0);
			c.S0 = 2147942400;
			c.S0 = c.S0 + 12420;
			if (c.V0 == 0) {
				r.WriteU32(c.SP + 20, c.RA);
			} else {
				r.WriteU32(c.SP + 20, c.RA);
				c.A0 = 2147942400;
				c.A0 = r.ReadU16(c.A0 + 12430);
				if ((int)c.V0 > 0) {
					c.A0 = c.A0 + 320;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.RA = 2149135440;
					CreateEntitiesToTheRight_cen(c, m);
				} else {
					c.A0 = c.A0 - 64;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.RA = 2149135464;
					CreateEntitiesToTheLeft_cen(c, m);
				}
			}
			c.V0 = 2148073472;
			// The vertical word works the same way. Positive calls the Above walker from Y+288,
			// and negative calls the Below walker from Y-64, where Y is offset 14 of the block.
			c.V0 = r.ReadU32(c.V0 + 30988);
			if (c.V0 != 0) {
				c.A0 = r.ReadU16(c.S0 + 14);
				if ((int)c.V0 > 0) {
					c.A0 = c.A0 + 288;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.RA = 2149135512;
					CreateEntitiesAbove_cen(c, m);
				} else {
					c.A0 = c.A0 - 64;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.RA = 2149135536;
					CreateEntitiesBelow_cen(c, m);
				}
			}
			c.RA = r.ReadU32(c.SP + 20);
			c.S0 = r.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}
	}
}
