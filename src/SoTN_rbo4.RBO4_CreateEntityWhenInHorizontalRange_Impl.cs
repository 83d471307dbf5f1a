/*
 * Spawns objects from two sorted layout lists as a view window moves: one ordered by x with its
 * cursor word at 0x801A0000+20332, one ordered by y with its cursor at 0x801A0000+20336, each
 * entry 10 bytes with x at offset 0 and y at offset 2. RBO4_InitRoomEntities_Impl picks the room's
 * lists, with a weighted random variant when present, seeks the x cursor to the left edge, creates
 * entries up to the right edge, and only seeks the y cursor. RBO4_UpdateRoomPosition_Impl then
 * walks the x or y cursor forward or back depending on the sign of the words at 0x80090000+30984
 * and +30988. Each walk skips entries whose bit is set in the word table at 0x80090000+29736 and
 * hands the rest to a range check on the other axis. The bytes at 0x801A0000+20340 and +20344
 * record each list's last walk direction, so a reversal re-seeks the cursor first.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
public static partial class SoTN_rbo4 {
/// <summary>
/// Creates the object of the layout entry in A0 if it is within the horizontal camera range
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO4_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	// Reserves a 24-byte frame to keep RA, which the dispatcher call below overwrites.
	c.SP = c.SP - 24u;
	c.V1 = 0x80070000u;
	// Window base is the halfword at 0x80070000+12430, the same value RBO4_InitRoomEntities_Impl
	// and RBO4_UpdateRoomPosition_Impl use for the x bounds.
	c.V1 = p.ReadU16(c.V1 + 12430u);
	c.A1 = c.A0;
	p.WriteU32(c.SP + 16u, c.RA);
	c.V0 = c.V1 - 64u;
	c.A0 = c.V0;
	c.V0 = c.V0 << 16;
	c.A2 = c.V1 + 320u;
	// Left bound is base-64, clamped to 0 when the 16-bit result is negative; e.g. base 40 gives
	// 0, base 200 gives 136 with right bound A2 = 520.
	if ((int)c.V0 < 0) c.A0 = 0u;
	// Entry x is sign-extended, so the signed comparisons below see it as -32768..32767.
	c.V1 = (uint)(short)p.ReadU16(c.A1);
	c.V0 = c.A0 << 16;
	c.V0 = (uint)((int)c.V0 >> 16);
	// Both bounds are inclusive: an entry exactly at the left or right bound is accepted.
	c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
	bool leftOfRange = c.V0 != 0u;
	c.V0 = c.A2 << 16;
	if (!leftOfRange) {
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = p.ReadU16(c.A1 + 4u);
			// Only the top three bits of the halfword at offset 4 pick the rule: 0 creates only if
			// the slot's halfword at +38 is zero, 0xA000 creates unconditionally, and every other
			// value (0x2000 to 0x8000, 0xC000, 0xE000) creates nothing.
			c.V1 = c.V0 & 0xE000u;
			c.V0 = 0x8000u;
			c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
			if (c.V1 != 0x8000u) {
				bool create = false;
				if (c.V0 == 0u) {
					if (c.V1 == 0u) {
						c.V1 = p.ReadU8(c.A1 + 6u);
						c.V0 = c.V1 << 1;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 4;
						c.V0 = c.V0 - c.V1;
						// Slot address is 0x80070000+25304 + index*188, built as ((3i<<4)-i)<<2
						// from the byte at entry offset 6; e.g. index 2 gives offset 376.
						c.V0 = c.V0 << 2;
						c.V1 = 0x80070000u;
						c.V1 = c.V1 + 25304u;
						c.A0 = c.V0 + c.V1;
						c.V0 = p.ReadU16(c.A0 + 38u);
						create = c.V0 == 0u;
					}
				} else {
					c.V0 = 0xA000u;
					if (c.V1 == c.V0) {
						c.V0 = p.ReadU8(c.A1 + 6u);
						c.A0 = c.V0 << 1;
						c.A0 = c.A0 + c.V0;
						c.A0 = c.A0 << 4;
						c.A0 = c.A0 - c.V0;
						c.A0 = c.A0 << 2;
						c.V0 = 0x80070000u;
						c.V0 = c.V0 + 25304u;
						c.A0 = c.A0 + c.V0;
						create = true;
					}
				}
				if (create) {
					c.RA = 0x8019ACE0u;
					// A0 holds the slot address and A1 still the entry pointer when the routine at
					// 0x8019A9FC is called.
					Dispatcher.Call(c, m, 0x8019A9FCu);
				}
			}
		}
	}
	c.RA = p.ReadU32(c.SP + 16u);
	c.SP = c.SP + 24u;
}
/// <summary>
/// Moves the horizontal layout cursor forward past the start marker
/// and every entry to the left of the x position in A0
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO4_FindFirstEntityToTheRight(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.A1 = 0xFFFEu;
	c.A0 = c.A0 << 16;
	// Sign-extends the 16-bit target, so 0xFFC0 becomes -64.
	c.A0 = (uint)((int)c.A0 >> 16);
	while (true) {
		Interrupts.Poll(c, m);
		c.V1 = 0x801A0000u;
		c.V1 = p.ReadU32(c.V1 + 20332u);
		// x is read zero-extended, so the 0xFFFE and 0xFFFF markers compare as 65534 and 65535,
		// above any target; 0xFFFE must be skipped explicitly, while 0xFFFF always stops the walk.
		c.V0 = p.ReadU16(c.V1);
		bool isMarker = c.V0 == c.A1;
		c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
		if (!isMarker && c.V0 == 0u) break;
		c.V0 = c.V1 + 10u;
		c.At = 0x801A0000u;
		// The cursor is advanced in memory, so it is left on the first entry with x at or above
		// the target for later walks.
		p.WriteU32(c.At + 20332u, c.V0);
	}
}
/// <summary>
/// A copy o FindFirstEntityToTheRight except checking the travel direction
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO4_FindFirstEntityToTheLeft(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.A3 = 0xFFFFu;
	c.A0 = c.A0 << 16;
	c.A0 = (uint)((int)c.A0 >> 16);
	c.A2 = 0xFFFEu;
	while (true) {
		Interrupts.Poll(c, m);
		c.A1 = 0x801A0000u;
		c.A1 = p.ReadU32(c.A1 + 20332u);
		c.V1 = p.ReadU16(c.A1);
		c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
		// Stops on the 0xFFFE marker or the first entry with x at or below the target, stepping
		// back over 0xFFFF and entries further right; with target 100 and entries 50, 120, 0xFFFF
		// behind the cursor, it steps back twice and stops on 50.
		if (c.V1 != c.A3 && (c.V0 == 0u || c.V1 == c.A2)) break;
		c.V0 = c.A1 - 10u;
		c.At = 0x801A0000u;
		p.WriteU32(c.At + 20332u, c.V0);
	}
}
/// <summary>
/// Creates more objects to the right until it passes the x position in A0
/// or reaches the FFFF end marker
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO4_CreateEntitiesToTheRight(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.V0 = 0x801A0000u;
	c.V0 = p.ReadU8(c.V0 + 20340u);
	c.SP = c.SP - 32u;
	p.WriteU32(c.SP + 16u, c.S0);
	c.S0 = c.A0;
	p.WriteU32(c.SP + 24u, c.RA);
	p.WriteU32(c.SP + 20u, c.S1);
	// A nonzero direction byte means the cursor was last moved by the leftward walk; it is
	// re-seeked forward to the limit minus the halfword at 0x80090000+30984, and the byte is
	// cleared so this happens once per reversal.
	if (c.V0 != 0u) {
		c.A0 = 0x80090000u;
		c.A0 = p.ReadU16(c.A0 + 30984u);
		c.A0 = c.S0 - c.A0;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.RA = 0x8019ADD0u;
		RBO4_FindFirstEntityToTheRight(c, m);
		c.At = 0x801A0000u;
		p.WriteU8(c.At + 20340u, (byte)0);
	}
	c.V0 = c.S0 << 16;
	// S0 keeps the sign-extended limit across the calls made in the loop.
	c.S0 = (uint)((int)c.V0 >> 16);
	c.S1 = 0x80090000u;
	// S1 is the base of a bit table of 32-bit words, shared by all four walks.
	c.S1 = c.S1 + 29736u;
	while (true) {
		Interrupts.Poll(c, m);
		c.A1 = 0x801A0000u;
		c.A1 = p.ReadU32(c.A1 + 20332u);
		c.V1 = p.ReadU16(c.A1);
		c.V0 = 0xFFFFu;
		bool atEnd = c.V1 == c.V0;
		c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
		// Stops at the 0xFFFF end marker or the first entry whose x exceeds the limit, so an entry
		// exactly at the limit is still processed.
		if (atEnd || c.V0 != 0u) break;
		c.V0 = p.ReadU16(c.A1 + 6u);
		c.V0 = c.V0 >> 8;
		// The high byte h of the halfword at offset 6 selects a bit: h 0 always spawns, otherwise
		// bit (h-1)&31 of word (h-1)>>5 is tested; e.g. h 35 tests bit 2 of the word at S1+4.
		c.A0 = c.V0 + 255u;
		c.V1 = c.A0 & 255u;
		c.V0 = 255u;
		bool alwaysSpawn = c.V1 == c.V0;
		c.V1 = c.V1 >> 5;
		bool spawn = true;
		if (!alwaysSpawn) {
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.S1;
			c.A0 = c.A0 & 31u;
			c.V0 = 1u;
			c.V1 = p.ReadU32(c.V1);
			c.V0 = c.V0 << ((int)c.A0 & 31);
			c.V0 = c.V0 & c.V1;
			// A set bit suppresses the entry, but the cursor still advances past it.
			spawn = c.V0 == 0u;
		}
		if (spawn) {
			c.A0 = c.A1;
			c.RA = 0x8019AE58u;
			// Entries passing the bit test go to RBO4_CreateEntityWhenInVerticalRange with the
			// entry pointer in A0.
			RBO4_CreateEntityWhenInVerticalRange(c, m);
		}
		c.V0 = 0x801A0000u;
		// The cursor is reloaded from memory before stepping 10 bytes to the next entry.
		c.V0 = p.ReadU32(c.V0 + 20332u);
		c.V0 = c.V0 + 10u;
		c.At = 0x801A0000u;
		p.WriteU32(c.At + 20332u, c.V0);
	}
	c.RA = p.ReadU32(c.SP + 24u);
	c.S1 = p.ReadU32(c.SP + 20u);
	c.S0 = p.ReadU32(c.SP + 16u);
	c.SP = c.SP + 32u;
}
/// <summary>
/// Moderately copied and modified from CreateEntitiesToTheRight
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO4_CreateEntitiesToTheLeft(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.SP = c.SP - 32u;
	p.WriteU32(c.SP + 16u, c.S0);
	c.S0 = c.A0;
	c.A0 = c.A0 << 16;
	p.WriteU32(c.SP + 24u, c.RA);
	p.WriteU32(c.SP + 20u, c.S1);
	// A limit whose low 16 bits are negative is clamped to 0, matching the clamp on the left bound
	// elsewhere.
	if ((int)c.A0 < 0) c.S0 = 0u;
	c.V0 = 0x801A0000u;
	c.V0 = p.ReadU8(c.V0 + 20340u);
	// A zero direction byte means the cursor was last moved rightward, so it is re-seeked
	// backwards with the halfword at 0x80090000+30984 subtracted, and the byte is set to 1.
	if (c.V0 == 0u) {
		c.V0 = c.S0 << 16;
		c.A0 = 0x80090000u;
		c.A0 = p.ReadU16(c.A0 + 30984u);
		c.A0 = c.S0 - c.A0;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.RA = 0x8019AEE0u;
		RBO4_FindFirstEntityToTheLeft(c, m);
		c.V0 = 1u;
		c.At = 0x801A0000u;
		p.WriteU8(c.At + 20340u, (byte)c.V0);
	}
	c.V0 = c.S0 << 16;
	c.S0 = (uint)((int)c.V0 >> 16);
	c.S1 = 0x80090000u;
	c.S1 = c.S1 + 29736u;
	while (true) {
		Interrupts.Poll(c, m);
		c.A1 = 0x801A0000u;
		c.A1 = p.ReadU32(c.A1 + 20332u);
		c.V1 = p.ReadU16(c.A1);
		c.V0 = 0xFFFEu;
		bool atEnd = c.V1 == c.V0;
		c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
		// Stops at the 0xFFFE start marker or the first entry with x below the limit; an entry at
		// the limit is processed.
		if (atEnd || c.V0 != 0u) break;
		c.V0 = p.ReadU16(c.A1 + 6u);
		c.V0 = c.V0 >> 8;
		c.A0 = c.V0 + 255u;
		c.V1 = c.A0 & 255u;
		c.V0 = 255u;
		bool alwaysSpawn = c.V1 == c.V0;
		c.V1 = c.V1 >> 5;
		bool spawn = true;
		if (!alwaysSpawn) {
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.S1;
			c.A0 = c.A0 & 31u;
			c.V0 = 1u;
			c.V1 = p.ReadU32(c.V1);
			c.V0 = c.V0 << ((int)c.A0 & 31);
			c.V0 = c.V0 & c.V1;
			spawn = c.V0 == 0u;
		}
		if (spawn) {
			c.A0 = c.A1;
			c.RA = 0x8019AF6Cu;
			RBO4_CreateEntityWhenInVerticalRange(c, m);
		}
		c.V0 = 0x801A0000u;
		c.V0 = p.ReadU32(c.V0 + 20332u);
		// Steps 10 bytes back toward the start of the list.
		c.V0 = c.V0 - 10u;
		c.At = 0x801A0000u;
		p.WriteU32(c.At + 20332u, c.V0);
	}
	c.RA = p.ReadU32(c.SP + 24u);
	c.S1 = p.ReadU32(c.SP + 20u);
	c.S0 = p.ReadU32(c.SP + 16u);
	c.SP = c.SP + 32u;
}
/// <summary>
/// Same as FindFirstEntityToTheRight but for the vertical list,
/// comparing the y position
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO4_FindFirstEntityAbove(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.A1 = 0xFFFEu;
	c.A0 = c.A0 << 16;
	c.A0 = (uint)((int)c.A0 >> 16);
	while (true) {
		Interrupts.Poll(c, m);
		c.V1 = 0x801A0000u;
		c.V1 = p.ReadU32(c.V1 + 20336u);
		// Reads y at offset 2; marker handling and the stop rule match
		// RBO4_FindFirstEntityToTheRight.
		c.V0 = p.ReadU16(c.V1 + 2u);
		bool isMarker = c.V0 == c.A1;
		c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
		if (!isMarker && c.V0 == 0u) break;
		c.V0 = c.V1 + 10u;
		c.At = 0x801A0000u;
		p.WriteU32(c.At + 20336u, c.V0);
	}
}
/// <summary>
/// Same as FindFirstEntityToTheLeft but for the vertical list,
/// comparing the y position
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO4_FindFirstEntityBelow(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.A3 = 0xFFFFu;
	c.A0 = c.A0 << 16;
	c.A0 = (uint)((int)c.A0 >> 16);
	c.A2 = 0xFFFEu;
	while (true) {
		Interrupts.Poll(c, m);
		c.A1 = 0x801A0000u;
		c.A1 = p.ReadU32(c.A1 + 20336u);
		c.V1 = p.ReadU16(c.A1 + 2u);
		c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
		// Stops on 0xFFFE or the first entry with y at or below the target, stepping back over
		// 0xFFFF.
		if (c.V1 != c.A3 && (c.V0 == 0u || c.V1 == c.A2)) break;
		c.V0 = c.A1 - 10u;
		c.At = 0x801A0000u;
		p.WriteU32(c.At + 20336u, c.V0);
	}
}
/// <summary>
/// Spawns more entities from the vertical list until it passes the
/// y position in A0 or reaches an id of FFFF
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO4_CreateEntitiesAbove(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.V0 = 0x801A0000u;
	c.V0 = p.ReadU8(c.V0 + 20344u);
	c.SP = c.SP - 32u;
	p.WriteU32(c.SP + 16u, c.S0);
	c.S0 = c.A0;
	p.WriteU32(c.SP + 24u, c.RA);
	p.WriteU32(c.SP + 20u, c.S1);
	// Same scheme as RBO4_CreateEntitiesToTheRight applied to the y list: direction byte at
	// 0x801A0000+20344, correction halfword at 0x80090000+30988 and y at entry offset 2.
	if (c.V0 != 0u) {
		c.A0 = 0x80090000u;
		c.A0 = p.ReadU16(c.A0 + 30988u);
		c.A0 = c.S0 - c.A0;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.RA = 0x8019B084u;
		RBO4_FindFirstEntityAbove(c, m);
		c.At = 0x801A0000u;
		p.WriteU8(c.At + 20344u, (byte)0);
	}
	c.V0 = c.S0 << 16;
	c.S0 = (uint)((int)c.V0 >> 16);
	c.S1 = 0x80090000u;
	c.S1 = c.S1 + 29736u;
	while (true) {
		Interrupts.Poll(c, m);
		c.A1 = 0x801A0000u;
		c.A1 = p.ReadU32(c.A1 + 20336u);
		c.V1 = p.ReadU16(c.A1 + 2u);
		c.V0 = 0xFFFFu;
		bool atEnd = c.V1 == c.V0;
		c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
		if (atEnd || c.V0 != 0u) break;
		c.V0 = p.ReadU16(c.A1 + 6u);
		c.V0 = c.V0 >> 8;
		c.A0 = c.V0 + 255u;
		c.V1 = c.A0 & 255u;
		c.V0 = 255u;
		bool alwaysSpawn = c.V1 == c.V0;
		c.V1 = c.V1 >> 5;
		bool spawn = true;
		if (!alwaysSpawn) {
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.S1;
			c.A0 = c.A0 & 31u;
			c.V0 = 1u;
			c.V1 = p.ReadU32(c.V1);
			c.V0 = c.V0 << ((int)c.A0 & 31);
			c.V0 = c.V0 & c.V1;
			spawn = c.V0 == 0u;
		}
		if (spawn) {
			c.A0 = c.A1;
			c.RA = 0x8019B10Cu;
			// Entries from the y list are checked against the x window by
			// RBO4_CreateEntityWhenInHorizontalRange.
			RBO4_CreateEntityWhenInHorizontalRange(c, m);
		}
		c.V0 = 0x801A0000u;
		c.V0 = p.ReadU32(c.V0 + 20336u);
		c.V0 = c.V0 + 10u;
		c.At = 0x801A0000u;
		p.WriteU32(c.At + 20336u, c.V0);
	}
	c.RA = p.ReadU32(c.SP + 24u);
	c.S1 = p.ReadU32(c.SP + 20u);
	c.S0 = p.ReadU32(c.SP + 16u);
	c.SP = c.SP + 32u;
}
/// <summary>
/// Same as CreateEntitiesAbove but goes down
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO4_CreateEntitiesBelow(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.SP = c.SP - 32u;
	p.WriteU32(c.SP + 16u, c.S0);
	c.S0 = c.A0;
	c.A0 = c.A0 << 16;
	p.WriteU32(c.SP + 24u, c.RA);
	p.WriteU32(c.SP + 20u, c.S1);
	// The clamp and re-seek mirror RBO4_CreateEntitiesToTheLeft, using the y cursor and the byte
	// at 20344.
	if ((int)c.A0 < 0) c.S0 = 0u;
	c.V0 = 0x801A0000u;
	c.V0 = p.ReadU8(c.V0 + 20344u);
	if (c.V0 == 0u) {
		c.V0 = c.S0 << 16;
		c.A0 = 0x80090000u;
		c.A0 = p.ReadU16(c.A0 + 30988u);
		c.A0 = c.S0 - c.A0;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.RA = 0x8019B194u;
		RBO4_FindFirstEntityBelow(c, m);
		c.V0 = 1u;
		c.At = 0x801A0000u;
		p.WriteU8(c.At + 20344u, (byte)c.V0);
	}
	c.V0 = c.S0 << 16;
	c.S0 = (uint)((int)c.V0 >> 16);
	c.S1 = 0x80090000u;
	c.S1 = c.S1 + 29736u;
	while (true) {
		Interrupts.Poll(c, m);
		c.A1 = 0x801A0000u;
		c.A1 = p.ReadU32(c.A1 + 20336u);
		c.V1 = p.ReadU16(c.A1 + 2u);
		c.V0 = 0xFFFEu;
		bool atEnd = c.V1 == c.V0;
		c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
		// Stops at 0xFFFE or the first entry whose y is below the limit.
		if (atEnd || c.V0 != 0u) break;
		c.V0 = p.ReadU16(c.A1 + 6u);
		c.V0 = c.V0 >> 8;
		c.A0 = c.V0 + 255u;
		c.V1 = c.A0 & 255u;
		c.V0 = 255u;
		bool alwaysSpawn = c.V1 == c.V0;
		c.V1 = c.V1 >> 5;
		bool spawn = true;
		if (!alwaysSpawn) {
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.S1;
			c.A0 = c.A0 & 31u;
			c.V0 = 1u;
			c.V1 = p.ReadU32(c.V1);
			c.V0 = c.V0 << ((int)c.A0 & 31);
			c.V0 = c.V0 & c.V1;
			spawn = c.V0 == 0u;
		}
		if (spawn) {
			c.A0 = c.A1;
			c.RA = 0x8019B220u;
			RBO4_CreateEntityWhenInHorizontalRange(c, m);
		}
		c.V0 = 0x801A0000u;
		c.V0 = p.ReadU32(c.V0 + 20336u);
		c.V0 = c.V0 - 10u;
		c.At = 0x801A0000u;
		p.WriteU32(c.At + 20336u, c.V0);
	}
	c.RA = p.ReadU32(c.SP + 24u);
	c.S1 = p.ReadU32(c.SP + 20u);
	c.S0 = p.ReadU32(c.SP + 16u);
	c.SP = c.SP + 32u;
}
/// <summary>
/// Spawns the entities for the room in the game, then applies
/// the widescreen patch
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO4_InitRoomEntities(CpuContext c, IMemory m) {
	RBO4_InitRoomEntities_Impl(c, m);
	// The widescreen step runs after the base routine has set both cursors and spawned the first x
	// range.
	WidescreenPatch.PostInitRoomEntities(c, m);
}
/// <summary>
/// A version of RBO4_InitRoomEntities that doesn't apply the widescreen patch after
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO4_InitRoomEntities_Impl(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.SP = c.SP - 32u;
	// A0 becomes a word offset that picks the x-list pointer from the table at 0x80180000+584 and
	// the y-list pointer from 0x80180000+796.
	c.A0 = c.A0 << 2;
	p.WriteU32(c.SP + 24u, c.RA);
	p.WriteU32(c.SP + 20u, c.S1);
	p.WriteU32(c.SP + 16u, c.S0);
	c.At = 0x80180000u;
	c.At = c.At + c.A0;
	c.A1 = p.ReadU32(c.At + 584u);
	c.At = 0x80180000u;
	c.At = c.At + c.A0;
	c.V0 = p.ReadU32(c.At + 796u);
	c.S1 = 0x80070000u;
	c.S1 = c.S1 + 12420u;
	c.At = 0x801A0000u;
	p.WriteU32(c.At + 20332u, c.A1);
	c.At = 0x801A0000u;
	p.WriteU32(c.At + 20336u, c.V0);
	c.V1 = p.ReadU16(c.A1);
	c.V0 = 0xFFFEu;
	// A first halfword other than 0xFFFE starts a variant table of 6-byte records: a weight
	// halfword, then a 32-bit list pointer split into low and high halfwords.
	bool hasVariants = c.V1 != c.V0;
	c.V0 = c.A1 + 2u;
	if (hasVariants) {
		c.At = 0x801A0000u;
		p.WriteU32(c.At + 20332u, c.V0);
		c.RA = 0x8019B2BCu;
		Random_rbo4(c, m);
		// The low byte of the Random_rbo4 result is reduced by each weight until the 16-bit
		// remainder goes negative, with A1 counting records passed; roll 100 with weights 60 and
		// 50 gives 40, then -10, so record 1 is picked.
		c.A0 = c.V0 & 255u;
		c.A1 = 0u;
		while (true) {
			Interrupts.Poll(c, m);
			c.V1 = 0x801A0000u;
			c.V1 = p.ReadU32(c.V1 + 20332u);
			c.V0 = c.V1 + 2u;
			c.At = 0x801A0000u;
			p.WriteU32(c.At + 20332u, c.V0);
			c.V0 = p.ReadU16(c.V1);
			c.V0 = c.A0 - c.V0;
			c.A0 = c.V0;
			c.V0 = c.V0 << 16;
			bool picked = (int)c.V0 < 0;
			c.V0 = c.V1 + 6u;
			if (picked) break;
			c.At = 0x801A0000u;
			p.WriteU32(c.At + 20332u, c.V0);
			c.A1 = c.A1 + 1u;
		}
		c.V0 = p.ReadU16(c.V1 + 4u);
		c.V1 = p.ReadU16(c.V1 + 2u);
		c.V0 = c.V0 << 16;
		c.V0 = c.V0 + c.V1;
		c.At = 0x801A0000u;
		// The picked record's halfwords at +2 (low) and +4 (high) replace the x cursor with that
		// variant's list.
		p.WriteU32(c.At + 20332u, c.V0);
		c.V0 = c.A1 << 16;
		// The y list holds a 4-byte header, then one split pointer per variant at offset 4 + A1*4;
		// record 1 reads from offset 8.
		c.V0 = (uint)((int)c.V0 >> 14);
		c.V1 = 0x801A0000u;
		c.V1 = p.ReadU32(c.V1 + 20336u);
		c.V0 = c.V0 + 4u;
		c.V0 = c.V0 + c.V1;
		c.V1 = p.ReadU16(c.V0 + 2u);
		c.At = 0x801A0000u;
		p.WriteU32(c.At + 20336u, c.V0);
		c.V0 = p.ReadU16(c.V0);
		c.V1 = c.V1 << 16;
		c.V1 = c.V1 + c.V0;
		c.At = 0x801A0000u;
		p.WriteU32(c.At + 20336u, c.V1);
	}
	// S1+10 is the same window base as 0x80070000+12430; left = base-64 clamped to 0, right =
	// base+320.
	c.A0 = p.ReadU16(c.S1 + 10u);
	c.V0 = c.A0 - 64u;
	c.A1 = c.V0;
	c.V0 = c.V0 << 16;
	c.S0 = c.A0 + 320u;
	if ((int)c.V0 < 0) c.A1 = 0u;
	c.A0 = c.A1 << 16;
	c.At = 0x801A0000u;
	// Both direction bytes are cleared so RBO4_CreateEntitiesToTheRight keeps the cursor just
	// positioned instead of re-seeking.
	p.WriteU8(c.At + 20340u, (byte)0);
	c.At = 0x801A0000u;
	p.WriteU8(c.At + 20344u, (byte)0);
	c.A0 = (uint)((int)c.A0 >> 16);
	c.RA = 0x8019B394u;
	RBO4_FindFirstEntityToTheRight(c, m);
	c.A0 = c.S0 << 16;
	c.A0 = (uint)((int)c.A0 >> 16);
	c.RA = 0x8019B3A0u;
	// Creates x-list entries from the left bound up to and including the right bound.
	RBO4_CreateEntitiesToTheRight(c, m);
	c.A0 = p.ReadU16(c.S1 + 14u);
	c.A0 = c.A0 + 288u;
	c.A0 = c.A0 << 16;
	c.A0 = (uint)((int)c.A0 >> 16);
	c.RA = 0x8019B3B8u;
	// The y cursor is only positioned at the first entry with y at or above the halfword at S1+14
	// plus 288; nothing is spawned from the y list here.
	RBO4_FindFirstEntityAbove(c, m);
	c.RA = p.ReadU32(c.SP + 24u);
	c.S1 = p.ReadU32(c.SP + 20u);
	c.S0 = p.ReadU32(c.SP + 16u);
	c.SP = c.SP + 32u;
}
/// <summary>
/// Lets the widescreen patch handle the room position update first
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO4_UpdateRoomPosition(CpuContext c, IMemory m) {
	// The _Impl body runs only when PreHook.Run returns true for
	// WidescreenPatch.UpdateRoomPositionWide.
	if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
	RBO4_UpdateRoomPosition_Impl(c, m);
}
/// <summary>
/// Spawns the entities that come into range as the camera scrolls
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO4_UpdateRoomPosition_Impl(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.V0 = 0x80090000u;
	// The sign of the word at 0x80090000+30984 picks the x walk: zero does nothing, positive walks
	// right to base+320, negative walks left to base-64.
	c.V0 = p.ReadU32(c.V0 + 30984u);
	c.SP = c.SP - 24u;
	p.WriteU32(c.SP + 16u, c.S0);
	c.S0 = 0x80070000u;
	c.S0 = c.S0 + 12420u;
	p.WriteU32(c.SP + 20u, c.RA);
	if (c.V0 != 0u) {
		c.A0 = 0x80070000u;
		c.A0 = p.ReadU16(c.A0 + 12430u);
		if ((int)c.V0 > 0) {
			c.A0 = c.A0 + 320u;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 0x8019B410u;
			RBO4_CreateEntitiesToTheRight(c, m);
		} else {
			c.A0 = c.A0 - 64u;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 0x8019B428u;
			RBO4_CreateEntitiesToTheLeft(c, m);
		}
	}
	c.V0 = 0x80090000u;
	c.V0 = p.ReadU32(c.V0 + 30988u);
	// The word at +30988 does the same for the y list, using the halfword at S0+14: positive
	// extends to y+288, negative to y-64.
	if (c.V0 != 0u) {
		c.A0 = p.ReadU16(c.S0 + 14u);
		if ((int)c.V0 > 0) {
			c.A0 = c.A0 + 288u;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 0x8019B458u;
			RBO4_CreateEntitiesAbove(c, m);
		} else {
			c.A0 = c.A0 - 64u;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 0x8019B470u;
			RBO4_CreateEntitiesBelow(c, m);
		}
	}
	c.RA = p.ReadU32(c.SP + 20u);
	c.S0 = p.ReadU32(c.SP + 16u);
	c.SP = c.SP + 24u;
}
}
}
