/*
 * Helpers for a menu-like screen that keep its state in fixed words near 0x80130000. func_80102D08
 * walks a 0x7FFF-terminated halfword table one entry per call, and func_80102D70 uses a state
 * halfword to pick a jump-table target, two of which run that walker and copy its output
 * elsewhere. MemCardSetPort_dra resets a step counter that MemCardInitAndFormat_dra then advances
 * across repeated calls. The remaining methods fill chains of 52-byte drawing records linked
 * through their first word, giving them sizes, colours and coordinates.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_dra {
		/// <summary>
		/// Reads the halfword at table base (word at +31152) plus index (signed halfword at +31150)
		/// times two, stores it at +31156 and bumps the index. If the entry after it is 32767, the
		/// state halfword at +31148 and the output at +31156 are both cleared. For table [5, 9,
		/// 32767] and index 0, the output is 5 and the index becomes 1. The next call outputs 9,
		/// sees 32767 and leaves the output 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_80102D08(CpuContext c, IMemory m) {
			var a = (PSMemory)m;
			c.A1 = 0x80130000u;
			c.A1 = c.A1 + 31156u;
			c.V1 = 0x80130000u;
			c.V1 = (uint)(short)a.ReadU16(c.V1 + 31150u);
			c.A0 = 0x80130000u;
			c.A0 = a.ReadU32(c.A0 + 31152u);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.A0;
			c.V0 = a.ReadU16(c.V0);
			c.V1 = c.V1 + 1u;
			c.At = 0x80130000u;
			a.WriteU16(c.At + 31150u, (ushort)c.V1);
			// Shifting left by 16 and arithmetically right by 15 sign-extends the new 16-bit index
			// and doubles it into a byte offset.
			c.V1 = c.V1 << 16;
			c.V1 = (uint)((int)c.V1 >> 15);
			c.V1 = c.V1 + c.A0;
			a.WriteU16(c.A1 + 0u, (ushort)c.V0);
			c.V1 = (uint)(short)a.ReadU16(c.V1 + 0u);
			c.V0 = 32767u;
			if (c.V1 != c.V0) {
				c.SP = c.SP - 8u;
			} else {
				c.SP = c.SP - 8u;
				// Clearing the state halfword sends func_80102D70 to state 0 on its next call.
				// Writing through A1 replaces the value just stored.
				c.At = 0x80130000u;
				a.WriteU16(c.At + 31148u, (ushort)0);
				a.WriteU16(c.A1 + 0u, (ushort)0);
			}
			c.SP = c.SP + 8u;
		}
		
		/// <summary>
		/// Dispatches on the state halfword at +31148 through a seven-entry table of code
		/// addresses. Three addresses are handled inline; any other entry goes to Dispatcher.Call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_80102D70(CpuContext c, IMemory m) {
			var a = (PSMemory)m;
			c.V1 = 0x80130000u;
			c.V1 = a.ReadU16(c.V1 + 31148u);
			c.SP = c.SP - 24u;
			// Unsigned compare, so states 7 and up, and any negative values, skip the table and
			// just return.
			c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
			if (c.V0 == 0u) {
				a.WriteU32(c.SP + 16u, c.RA);
			} else {
				a.WriteU32(c.SP + 16u, c.RA);
				c.V0 = c.V1 << 2;
				c.At = 0x800E0000u;
				c.At = c.At + c.V0;
				c.V0 = c.At;
				// Table entries are 4 bytes at 0x800E0000 - 13228. For state 2, that is the word 8
				// bytes past the table start.
				c.V0 = a.ReadU32(c.V0 - 13228u);
				var jr_temp_v0 = c.V0;
				// Both inline targets advance the table walker and publish its sign-extended
				// output. The first writes it to 0x80070000 - 15460 and the second to the next
				// word.
				if (jr_temp_v0 == 0x80102DA4u) {
					c.RA = 0x80102DACu;
					func_80102D08(c, m);
					c.V0 = 0x80130000u;
					c.V0 = (uint)(short)a.ReadU16(c.V0 + 31156u);
					c.At = 0x80070000u;
					a.WriteU32(c.At - 15460u, c.V0);
				} else if (jr_temp_v0 == 0x80102DC4u) {
					c.RA = 0x80102DCCu;
					func_80102D08(c, m);
					c.V0 = 0x80130000u;
					c.V0 = (uint)(short)a.ReadU16(c.V0 + 31156u);
					c.At = 0x80070000u;
					a.WriteU32(c.At - 15456u, c.V0);
				} else if (jr_temp_v0 != 0x80102DDCu) {
					Dispatcher.Call(c, m, c.V0);
					return;
				}
			}
			c.RA = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
		}
		
		/// <summary>
		/// Restarts the step counter at +32356 and records A0 as the port word at +32360, which
		/// MemCardInitAndFormat_dra reads.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void MemCardSetPort_dra(CpuContext c, IMemory m) {
			var a = (PSMemory)m;
			c.At = 0x80130000u;
			a.WriteU32(c.At + 32356u, 0u);
			c.At = 0x80130000u;
			a.WriteU32(c.At + 32360u, c.A0);
		}
		
		/// <summary>
		/// Meant to be called repeatedly. It returns 0 while work is pending, 1 once formatting
		/// succeeds and -1 after too many failures. The port word is passed in A0 to both card
		/// calls, and A1 is 0 for the format call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void MemCardInitAndFormat_dra(CpuContext c, IMemory m) {
			var a = (PSMemory)m;
			c.SP = c.SP - 24u;
			a.WriteU32(c.SP + 16u, c.S0);
			c.S0 = 0x80130000u;
			c.S0 = a.ReadU32(c.S0 + 32356u);
			c.A0 = 0x80130000u;
			c.A0 = a.ReadU32(c.A0 + 32360u);
			if (c.S0 == 0u) {
				a.WriteU32(c.SP + 20u, c.RA);
			} else {
				a.WriteU32(c.SP + 20u, c.RA);
				c.V0 = 1u;
				if (c.S0 == c.V0) {
					c.V0 = 0u;
					goto L_80103124;
				}
				c.V0 = 0u;
				goto L_80103198;
			}
			// Step 0: init the card, set the retry count at +32336 to 4 and move to step 1.
			c.RA = 0x80102E40u;
			MemcardInit_dra(c, m);
			c.V0 = 0x80130000u;
			c.V0 = a.ReadU32(c.V0 + 32356u);
			c.V1 = 4u;
			c.At = 0x80130000u;
			a.WriteU32(c.At + 32336u, c.V1);
			c.V0 = c.V0 + 1u;
			c.At = 0x80130000u;
			a.WriteU32(c.At + 32356u, c.V0);
			c.V0 = 0u;
			goto L_80103198;
			// Step 1 treats a result equal to S0, which is 1 here, as success.
			L_80103124:
			c.A1 = 0u;
			c.RA = 0x80102E70u;
			MemcardFormat_dra(c, m);
			if (c.V0 == c.S0) {
				c.V1 = 0xFFFFFFFFu;
			} else {
				c.V1 = 0xFFFFFFFFu;
				c.V0 = 0x80130000u;
				c.V0 = a.ReadU32(c.V0 + 32336u);
				c.V0 = c.V0 - 1u;
				c.At = 0x80130000u;
				a.WriteU32(c.At + 32336u, c.V0);
				// The retry count goes 4→3→2→1→0→-1, so the fifth failed format returns -1.
				// Earlier failures return 0 so the caller tries again.
				if (c.V0 != c.V1) {
					c.V0 = 0u;
					goto L_80103198;
				}
				c.V0 = 0u;
				c.V0 = 0xFFFFFFFFu;
				goto L_80103198;
			}
			c.V0 = 1u;
			L_80103198:
			c.RA = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
		}
		
		/// <summary>
		/// Allocates three record chains: 3 records of kind 4, 3 of kind 3 and 12 of kind 2. Their
		/// indices are saved at +32344, +32348 and +32352. Each chain is then filled; the loop
		/// counts match the second argument of each AllocPrimitives call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_80102EB8(CpuContext c, IMemory m) {
			var a = (PSMemory)m;
			c.SP = c.SP - 64u;
			c.A0 = 4u;
			c.A1 = 3u;
			a.WriteU32(c.SP + 56u, c.RA);
			a.WriteU32(c.SP + 52u, c.S5);
			a.WriteU32(c.SP + 48u, c.S4);
			a.WriteU32(c.SP + 44u, c.S3);
			a.WriteU32(c.SP + 40u, c.S2);
			a.WriteU32(c.SP + 36u, c.S1);
			a.WriteU32(c.SP + 32u, c.S0);
			c.RA = 0x80102EE4u;
			AllocPrimitives(c, m);
			// Turns the returned index into an address: ((v*3*4)+v)*4 = v*52, added to the record
			// array at 0x80086FEC. Index 2 gives an offset of 104.
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.S0 = 0x80080000u;
			c.S0 = c.S0 + 28652u;
			c.S2 = c.V1 + c.S0;
			c.A0 = 3u;
			c.At = 0x80130000u;
			a.WriteU32(c.At + 32344u, c.V0);
			c.A1 = 3u;
			c.RA = 0x80102F18u;
			AllocPrimitives(c, m);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.S1 = c.V1 + c.S0;
			c.A0 = 2u;
			c.At = 0x80130000u;
			a.WriteU32(c.At + 32348u, c.V0);
			c.A1 = 12u;
			c.RA = 0x80102F44u;
			AllocPrimitives(c, m);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.S3 = c.V1 + c.S0;
			c.S0 = 0u;
			c.S5 = 0x80090000u;
			c.S5 = c.S5 + 29704u;
			c.S4 = 8u;
			c.At = 0x80130000u;
			a.WriteU32(c.At + 32352u, c.V0);
			// Each pass sets up one textured rectangle (S2) and one plain rectangle (S1) with the
			// same size arguments and different x values, 98 and 80.
			L_80103018:
			c.A0 = c.S2;
			Interrupts.Poll(c, m);
			c.A1 = 98u;
			c.A2 = 79u;
			c.A3 = 96u;
			a.WriteU32(c.SP + 16u, 0u);
			a.WriteU32(c.SP + 20u, 0u);
			a.WriteU32(c.SP + 24u, 0u);
			c.RA = 0x80102F94u;
			SetTexturedPrimRect_dra(c, m);
			c.A0 = c.S2;
			c.RA = 0x80102F9Cu;
			func_801072DC(c, m);
			c.A0 = c.S1;
			c.A1 = 80u;
			c.A2 = 79u;
			c.V0 = 16u;
			a.WriteU16(c.S2 + 26u, (ushort)c.V0);
			c.V0 = 417u;
			a.WriteU16(c.S2 + 14u, (ushort)c.V0);
			// The halfword at 0x80097408 is a base value. The two record kinds store it plus 32
			// and plus 31 at offset +38.
			c.V0 = a.ReadU16(c.S5);
			c.A3 = 96u;
			a.WriteU16(c.S2 + 50u, (ushort)c.S4);
			a.WriteU8(c.S2 + 19u, (byte)0);
			c.V0 = c.V0 + 32u;
			a.WriteU16(c.S2 + 38u, (ushort)c.V0);
			a.WriteU32(c.SP + 16u, 0u);
			c.RA = 0x80102FD8u;
			SetPrimRect_dra(c, m);
			c.A0 = c.S1;
			c.RA = 0x80102FE0u;
			func_801072DC(c, m);
			c.A0 = c.S1;
			c.A1 = 96u;
			c.A2 = 0u;
			c.RA = 0x80102FF0u;
			DRA_SetPrimVertexGrey(c, m);
			c.A0 = c.S1;
			c.A1 = 96u;
			c.A2 = 1u;
			c.RA = 0x80103000u;
			DRA_SetPrimVertexGrey(c, m);
			c.V0 = 31u;
			// Clears two of the three colour bytes at each of the four vertex colour slots, after
			// the grey calls.
			a.WriteU8(c.S1 + 40u, (byte)0);
			a.WriteU8(c.S1 + 28u, (byte)0);
			a.WriteU8(c.S1 + 16u, (byte)0);
			a.WriteU8(c.S1 + 4u, (byte)0);
			a.WriteU8(c.S1 + 41u, (byte)0);
			a.WriteU8(c.S1 + 29u, (byte)0);
			a.WriteU8(c.S1 + 17u, (byte)0);
			a.WriteU8(c.S1 + 5u, (byte)0);
			a.WriteU16(c.S1 + 26u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S5);
			c.S0 = c.S0 + 1u;
			a.WriteU16(c.S1 + 50u, (ushort)c.S4);
			c.V0 = c.V0 + 31u;
			a.WriteU16(c.S1 + 38u, (ushort)c.V0);
			c.V0 = (uint)((int)c.S0 < 3 ? 1 : 0);
			// The first word of each record links to the next one in its chain.
			c.S2 = a.ReadU32(c.S2 + 0u);
			c.S1 = a.ReadU32(c.S1 + 0u);
			if (c.V0 != 0u) { goto L_80103018; }
			c.A0 = c.S2;
			c.S0 = 0u;
			c.S1 = 8u;
			// Makes the 12 kind-2 records grey 255 with the same +50 value and the base+32 field
			// at +38.
			L_801030B0:
			c.A0 = c.S3;
			Interrupts.Poll(c, m);
			c.A1 = 255u;
			c.RA = 0x80103064u;
			DRA_SetPrimGrey(c, m);
			c.V0 = 0x80090000u;
			c.V0 = a.ReadU16(c.V0 + 29704u);
			c.S0 = c.S0 + 1u;
			a.WriteU16(c.S3 + 50u, (ushort)c.S1);
			c.V0 = c.V0 + 32u;
			a.WriteU16(c.S3 + 38u, (ushort)c.V0);
			c.V0 = (uint)((int)c.S0 < 12 ? 1 : 0);
			c.S3 = a.ReadU32(c.S3 + 0u);
			if (c.V0 != 0u) { goto L_801030B0; }
			c.A0 = c.S3;
			c.RA = a.ReadU32(c.SP + 56u);
			c.S5 = a.ReadU32(c.SP + 52u);
			c.S4 = a.ReadU32(c.SP + 48u);
			c.S3 = a.ReadU32(c.SP + 44u);
			c.S2 = a.ReadU32(c.SP + 40u);
			c.S1 = a.ReadU32(c.SP + 36u);
			c.S0 = a.ReadU32(c.SP + 32u);
			c.SP = c.SP + 64u;
		}
		
		/// <summary>
		/// Colours record A1 by whether A2 equals A0. A match gets a pulsing gradient and 1028 at
		/// +50. Otherwise it gets fixed bytes and 1045 at +50.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801030B4(CpuContext c, IMemory m) {
			var a = (PSMemory)m;
			if (c.A2 != c.A0) {
				c.V0 = 96u;
			} else {
				c.V0 = 96u;
				// Builds a triangle wave in 96..127 from the low six bits of the word at
				// 0x80040000 - 13928. With bit 5 set, the low five bits are added to 96. With it
				// clear, they are subtracted from 127. A counter of 37 gives 101, written as 85
				// (top slots) and 117 (lower slots). A counter of 5 gives 122, written as 106 and
				// 138.
				c.V1 = 0x80040000u;
				c.V1 = a.ReadU32(c.V1 - 13928u);
				c.V0 = c.V1 & 32u;
				if (c.V0 == 0u) {
					c.V0 = c.V1 & 31u;
				} else {
					c.V0 = c.V1 & 31u;
					c.V1 = c.V0 + 96u;
					goto L_801030EC;
				}
				c.V1 = c.V1 & 31u;
				c.V0 = 127u;
				c.V1 = c.V0 - c.V1;
				L_801030EC:
				c.V0 = c.V1 - 16u;
				c.V1 = c.V1 + 16u;
				a.WriteU8(c.A1 + 16u, (byte)c.V0);
				a.WriteU8(c.A1 + 4u, (byte)c.V0);
				c.V0 = 1028u;
				a.WriteU8(c.A1 + 40u, (byte)c.V1);
				a.WriteU8(c.A1 + 28u, (byte)c.V1);
				a.WriteU8(c.A1 + 42u, (byte)0);
				a.WriteU8(c.A1 + 30u, (byte)0);
				a.WriteU8(c.A1 + 18u, (byte)0);
				a.WriteU8(c.A1 + 6u, (byte)0);
				goto L_80103144;
			}
			// The non-matching case writes 96 and 128 to the third byte of the vertex slots and
			// zeroes the first byte.
			a.WriteU8(c.A1 + 18u, (byte)c.V0);
			a.WriteU8(c.A1 + 6u, (byte)c.V0);
			c.V0 = 128u;
			a.WriteU8(c.A1 + 42u, (byte)c.V0);
			a.WriteU8(c.A1 + 30u, (byte)c.V0);
			c.V0 = 1045u;
			a.WriteU8(c.A1 + 40u, (byte)0);
			a.WriteU8(c.A1 + 28u, (byte)0);
			a.WriteU8(c.A1 + 16u, (byte)0);
			a.WriteU8(c.A1 + 4u, (byte)0);
			L_80103144:
			a.WriteU16(c.A1 + 50u, (ushort)c.V0);
		}
		
		/// <summary>
		/// Fills four linked records from the source record A1 using its fields +8, +10, +20 and
		/// +34. The first and third coordinates are moved out by one where they use +8 or +10. Each
		/// record gets a start point at +8/+10, an end point at +20/+22 and 0 at +50. Together the
		/// four records trace four edges around that area.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_80103148(CpuContext c, IMemory m) {
			var a = (PSMemory)m;
			c.V0 = a.ReadU16(c.A1 + 8u);
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.A0 + 8u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 10u);
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.A0 + 10u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 20u);
			a.WriteU16(c.A0 + 20u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 10u);
			a.WriteU16(c.A0 + 50u, (ushort)0);
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.A0 + 22u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 8u);
			// Moves to the next record through its link word; A1 stays fixed.
			c.A0 = a.ReadU32(c.A0 + 0u);
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.A0 + 8u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 10u);
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.A0 + 10u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 8u);
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.A0 + 20u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 34u);
			a.WriteU16(c.A0 + 50u, (ushort)0);
			a.WriteU16(c.A0 + 22u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 8u);
			c.A0 = a.ReadU32(c.A0 + 0u);
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.A0 + 8u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 34u);
			a.WriteU16(c.A0 + 10u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 20u);
			a.WriteU16(c.A0 + 20u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 34u);
			a.WriteU16(c.A0 + 50u, (ushort)0);
			a.WriteU16(c.A0 + 22u, (ushort)c.V0);
			c.A0 = a.ReadU32(c.A0 + 0u);
			c.V0 = a.ReadU16(c.A1 + 20u);
			a.WriteU16(c.A0 + 8u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 10u);
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.A0 + 10u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 20u);
			a.WriteU16(c.A0 + 20u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.A1 + 34u);
			a.WriteU16(c.A0 + 50u, (ushort)0);
			a.WriteU16(c.A0 + 22u, (ushort)c.V0);
			// Leaves the link word of the fourth record in V0.
			c.V0 = a.ReadU32(c.A0 + 0u);
		}
	}
}
