/*
 * Spawns room entities from layout lists as a reference position moves, using two cursors over
 * 10-byte entries: the horizontal cursor orders by the halfword at +0 (x) and the vertical cursor
 * by the halfword at +2 (y). RNZ1_InitRoomEntities selects both lists for a layout index,
 * positions the cursors and spawns the initial horizontal window. RNZ1_UpdateRoomPosition then
 * reads signed per-axis deltas and calls the CreateEntities scan for the direction of movement.
 * Each scan skips entries whose slot bit is set in a word table, and passes the rest to a range
 * check on the other axis before RNZ1_CreateEntityFromLayout. A per-axis byte flag records which
 * direction last positioned the cursor, so a reversal re-seeks it first.
 */
using System;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        /// <summary>
        /// Takes a layout entry pointer in A0 and spawns it only when its signed x lies in [ref -
        /// 64, ref + 320]. Ref is the halfword at 2147942400 + 12430, and a negative lower bound is
        /// clamped to 0, so ref 40 gives [0, 360]. The top three bits of the halfword at +4 then
        /// decide: 0 spawns only if the 188-byte record for the entry's byte at +6 has a zero
        /// halfword at +38; 0xA000 spawns unconditionally; every other value spawns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory a = (PSMemory)m;
		c.SP = c.SP - 24;
		c.V1 = 2147942400;
		c.V1 = a.ReadU16(c.V1 + 12430);
		c.A1 = c.A0;
		a.WriteU32(c.SP + 16, c.RA);
		// The lower bound is tested as a 16-bit signed value, so ref below 64 clamps it to 0
		// rather than letting it wrap.
		c.V0 = c.V1 - 64;
		c.A0 = c.V0;
		c.V0 = c.V0 << 16;
		c.A2 = c.V1 + 320;
		if ((int)c.V0 < 0)
		{
			c.A0 = c.Zero;
		}
		// The entry's x is sign-extended so that it compares correctly with both signed bounds.
		c.V1 = (uint)(short)a.ReadU16(c.A1);
		c.V0 = c.A0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
		// An x left of the lower bound falls through and spawns nothing.
		if (c.V0 != 0)
		{
			c.V0 = c.A2 << 16;
		}
		else
		{
			c.V0 = c.A2 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			// An x right of the upper bound also spawns nothing. Only entries inside the window
			// continue to the flag check.
			c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
			if (c.V0 == 0)
			{
				c.V0 = a.ReadU16(c.A1 + 4);
				// Keeps only bits 13 to 15 of the halfword at +4, giving one of 0, 0x2000 ...
				// 0xE000.
				c.V1 = c.V0 & 57344;
				c.V0 = 32768;
				// The value 0x8000 takes this branch and spawns nothing.
				if (c.V1 == c.V0)
				{
					c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
				}
				else
				{
					c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
					if (c.V0 == 0)
					{
						// Of the values below 0x8000, only 0 reaches the record check; 0x2000,
						// 0x4000 and 0x6000 spawn nothing.
						if (c.V1 == 0)
						{
							c.V1 = a.ReadU8(c.A1 + 6);
							// Computes idx * 188 by shifts: ((idx * 3) << 4 - idx) << 2. For
							// example, idx 3 gives 564, so the record sits at 2147942400 + 25304 +
							// 564.
							c.V0 = c.V1 << 1;
							c.V0 = c.V0 + c.V1;
							c.V0 = c.V0 << 4;
							c.V0 = c.V0 - c.V1;
							c.V0 = c.V0 << 2;
							c.V1 = 2147942400;
							c.V1 = c.V1 + 25304;
							c.A0 = c.V0 + c.V1;
							c.V0 = a.ReadU16(c.A0 + 38);
							// A nonzero halfword at +38 of the record blocks the spawn. A1 still
							// holds the entry pointer for the callee.
							if (c.V0 == 0)
							{
								c.RA = 2149248372;
								RNZ1_CreateEntityFromLayout(c, m);
							}
						}
					}
					else
					{
						c.V0 = 40960;
						// Of the values above 0x8000, only 0xA000 spawns, and it skips the record
						// check.
						if (c.V1 == c.V0)
						{
							c.V0 = a.ReadU8(c.A1 + 6);
							c.A0 = c.V0 << 1;
							c.A0 = c.A0 + c.V0;
							c.A0 = c.A0 << 4;
							c.A0 = c.A0 - c.V0;
							c.A0 = c.A0 << 2;
							c.V0 = 2147942400;
							c.V0 = c.V0 + 25304;
							c.A0 = c.A0 + c.V0;
							c.RA = 2149248372;
							RNZ1_CreateEntityFromLayout(c, m);
						}
					}
				}
			}
		}
		c.RA = a.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
        }

        /// <summary>
        /// Advances the horizontal cursor (the word at 2149318656 - 4440) in 10-byte steps until
        /// its entry's x, read unsigned, is at least the sign-extended target in A0. A 0xFFFE start
        /// marker is always stepped over. A 0xFFFF end marker stops the walk, because 65535 exceeds
        /// every sign-extended 16-bit target.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_FindFirstEntityToTheRight(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory a = (PSMemory)m;
		c.A1 = 65534;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		while (true)
		{
                ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V1 = 2149318656;
			c.V1 = a.ReadU32(c.V1 - 4440);
			c.V0 = a.ReadU16(c.V1);
			// The 0xFFFE marker is stepped over whatever the target is.
			if (c.V0 == c.A1)
			{
				c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
				if (c.V0 == 0)
				{
					break;
				}
			}
			c.V0 = c.V1 + 10;
			c.At = 2149318656;
			a.WriteU32(c.At - 4440, c.V0);
		}
        }

        /// <summary>
        /// Moves the horizontal cursor back in 10-byte steps until its entry's x is at most the
        /// target, or until it reaches the 0xFFFE start marker. A 0xFFFF end marker is always
        /// stepped back over. The cursor ends on the last entry at or left of the target, not the
        /// first one past it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_FindFirstEntityToTheLeft(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory a = (PSMemory)m;
		c.A3 = 65535;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.A2 = 65534;
		while (true)
		{
                ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A1 = 2149318656;
			c.A1 = a.ReadU32(c.A1 - 4440);
			c.V1 = a.ReadU16(c.A1);
			if (c.V1 == c.A3)
			{
				c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
				if (c.V0 == 0 || c.V1 == c.A2)
				{
					break;
				}
			}
			c.V0 = c.A1 - 10;
			c.At = 2149318656;
			a.WriteU32(c.At - 4440, c.V0);
		}
        }

        /// <summary>
        /// Spawns, moving forward, each entry from the horizontal cursor whose x is at most the
        /// edge in A0. The cursor is left on the first entry past the edge or on the 0xFFFF marker.
        /// Each entry without its slot bit set is passed to RNZ1_CreateEntityWhenInVerticalRange.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_CreateEntitiesToTheRight(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory a = (PSMemory)m;
		c.V0 = 2149318656;
		c.V0 = a.ReadU8(c.V0 - 4432);
		c.SP = c.SP - 32;
		a.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		a.WriteU32(c.SP + 24, c.RA);
		// A nonzero flag byte at 2149318656 - 4432 means the leftward scan last placed the cursor.
		if (c.V0 == 0)
		{
			a.WriteU32(c.SP + 20, c.S1);
		}
		else
		{
			a.WriteU32(c.SP + 20, c.S1);
			// Re-seeks forward from the edge minus the low halfword of the horizontal delta at
			// 2148073472 + 30984, then clears the flag so later rightward calls skip this step.
			c.A0 = 2148073472;
			c.A0 = a.ReadU16(c.A0 + 30984);
			c.A0 = c.S0 - c.A0;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 2149248612;
			RNZ1_FindFirstEntityToTheRight(c, m);
			c.At = 2149318656;
			a.WriteU8(c.At - 4432, 0);
		}
		c.V0 = c.S0 << 16;
		c.S0 = (uint)((int)c.V0 >> 16);
		// S1 is the base of the table of 32-bit slot bitmasks that both scan directions share.
		c.S1 = 2148073472;
		c.S1 = c.S1 + 29736;
		while (true)
		{
                ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A1 = 2149318656;
			c.A1 = a.ReadU32(c.A1 - 4440);
			c.V1 = a.ReadU16(c.A1);
			c.V0 = 65535;
			// The scan stops at the end marker or at the first entry beyond the edge, leaving the
			// cursor there for the next call.
			if (c.V1 == c.V0)
			{
				c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
				break;
			}
			c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
			if (c.V0 != 0)
			{
				break;
			}
			// Takes the high byte b of the halfword at +6 and forms (b + 255) & 255, which equals
			// b - 1. A b of 0 gives 255 and is always spawned without a bit test.
			c.V0 = a.ReadU16(c.A1 + 6);
			c.V0 = c.V0 >> 8;
			c.A0 = c.V0 + 255;
			c.V1 = c.A0 & 255;
			c.V0 = 255;
			bool loaded = false;
			if (c.V1 == c.V0)
			{
				c.V1 = c.V1 >> 5;
			}
			else
			{
				// Tests bit (b - 1) & 31 of word (b - 1) >> 5. For example, b = 40 checks bit 7 of
				// the word at S1 + 4.
				c.V1 = c.V1 >> 5;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.S1;
				c.A0 = c.A0 & 31;
				c.V0 = 1;
				c.V1 = a.ReadU32(c.V1);
				c.V0 = c.V0 << (int)(c.A0 & 31);
				c.V0 = c.V0 & c.V1;
				loaded = c.V0 != 0;
			}
			if (!loaded)
			{
				c.A0 = c.A1;
				c.RA = 2149248748;
				RNZ1_CreateEntityWhenInVerticalRange(c, m);
			}
			// Re-reads the cursor from memory instead of reusing A1, whose value is not kept
			// across the call.
			c.V0 = 2149318656;
			c.V0 = a.ReadU32(c.V0 - 4440);
			c.V0 = c.V0 + 10;
			c.At = 2149318656;
			a.WriteU32(c.At - 4440, c.V0);
		}
		c.RA = a.ReadU32(c.SP + 24);
		c.S1 = a.ReadU32(c.SP + 20);
		c.S0 = a.ReadU32(c.SP + 16);
		c.SP = c.SP + 32;
        }

        /// <summary>
        /// Mirrors RNZ1_CreateEntitiesToTheRight in reverse. It clamps a negative edge to 0 and
        /// walks the cursor backward while x is at least the edge. It stops at the 0xFFFE start
        /// marker or the first entry left of the edge.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_CreateEntitiesToTheLeft(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory a = (PSMemory)m;
		c.SP = c.SP - 32;
		a.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		c.A0 = c.A0 << 16;
		a.WriteU32(c.SP + 24, c.RA);
		// The edge is tested as a 16-bit signed value; a negative edge becomes 0.
		if ((int)c.A0 >= 0)
		{
			a.WriteU32(c.SP + 20, c.S1);
		}
		else
		{
			a.WriteU32(c.SP + 20, c.S1);
			c.S0 = c.Zero;
		}
		c.V0 = 2149318656;
		c.V0 = a.ReadU8(c.V0 - 4432);
		// A zero flag means the rightward scan or the init last placed the cursor. In that case it
		// re-seeks backward from the edge minus the delta, then sets the flag to 1.
		if (c.V0 != 0)
		{
			c.V0 = c.S0 << 16;
		}
		else
		{
			c.V0 = c.S0 << 16;
			c.A0 = 2148073472;
			c.A0 = a.ReadU16(c.A0 + 30984);
			c.A0 = c.S0 - c.A0;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 2149248884;
			RNZ1_FindFirstEntityToTheLeft(c, m);
			c.V0 = 1;
			c.At = 2149318656;
			a.WriteU8(c.At - 4432, (byte)c.V0);
			c.V0 = c.S0 << 16;
		}
		c.S0 = (uint)((int)c.V0 >> 16);
		c.S1 = 2148073472;
		c.S1 = c.S1 + 29736;
		while (true)
		{
                ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A1 = 2149318656;
			c.A1 = a.ReadU32(c.A1 - 4440);
			c.V1 = a.ReadU16(c.A1);
			c.V0 = 65534;
			// The start marker ends the backward walk, so the cursor never steps before the list
			// start.
			if (c.V1 == c.V0)
			{
				c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
				break;
			}
			c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
			if (c.V0 != 0)
			{
				break;
			}
			c.V0 = a.ReadU16(c.A1 + 6);
			c.V0 = c.V0 >> 8;
			c.A0 = c.V0 + 255;
			c.V1 = c.A0 & 255;
			c.V0 = 255;
			bool loaded = false;
			if (c.V1 == c.V0)
			{
				c.V1 = c.V1 >> 5;
			}
			else
			{
				c.V1 = c.V1 >> 5;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.S1;
				c.A0 = c.A0 & 31;
				c.V0 = 1;
				c.V1 = a.ReadU32(c.V1);
				c.V0 = c.V0 << (int)(c.A0 & 31);
				c.V0 = c.V0 & c.V1;
				loaded = c.V0 != 0;
			}
			if (!loaded)
			{
				c.A0 = c.A1;
				c.RA = 2149249024;
				RNZ1_CreateEntityWhenInVerticalRange(c, m);
			}
			c.V0 = 2149318656;
			c.V0 = a.ReadU32(c.V0 - 4440);
			c.V0 = c.V0 - 10;
			c.At = 2149318656;
			a.WriteU32(c.At - 4440, c.V0);
		}
		c.RA = a.ReadU32(c.SP + 24);
		c.S1 = a.ReadU32(c.SP + 20);
		c.S0 = a.ReadU32(c.SP + 16);
		c.SP = c.SP + 32;
        }

        /// <summary>
        /// Same as RNZ1_FindFirstEntityToTheRight, but it advances the vertical cursor at
        /// 2149318656 - 4436 and compares the halfword at +2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_FindFirstEntityAbove(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory a = (PSMemory)m;
		c.A1 = 65534;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		while (true)
		{
                ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V1 = 2149318656;
			c.V1 = a.ReadU32(c.V1 - 4436);
			c.V0 = a.ReadU16(c.V1 + 2);
			if (c.V0 == c.A1)
			{
				c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
				if (c.V0 == 0)
				{
					break;
				}
			}
			c.V0 = c.V1 + 10;
			c.At = 2149318656;
			a.WriteU32(c.At - 4436, c.V0);
		}
        }

        /// <summary>
        /// Same as RNZ1_FindFirstEntityToTheLeft, but it works on the vertical cursor and the
        /// halfword at +2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_FindFirstEntityBelow(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory a = (PSMemory)m;
		c.A3 = 65535;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.A2 = 65534;
		while (true)
		{
                ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A1 = 2149318656;
			c.A1 = a.ReadU32(c.A1 - 4436);
			c.V1 = a.ReadU16(c.A1 + 2);
			if (c.V1 == c.A3)
			{
				c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
				if (c.V0 == 0 || c.V1 == c.A2)
				{
					break;
				}
			}
			c.V0 = c.A1 - 10;
			c.At = 2149318656;
			a.WriteU32(c.At - 4436, c.V0);
		}
        }

        /// <summary>
        /// Vertical counterpart of RNZ1_CreateEntitiesToTheRight. It uses the flag byte at
        /// 2149318656 - 4428 and the delta at 2148073472 + 30988. Each entry goes to
        /// RNZ1_CreateEntityWhenInHorizontalRange, so a vertical scan spawns only entries whose x
        /// lies in the horizontal window.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_CreateEntitiesAbove(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory a = (PSMemory)m;
		c.V0 = 2149318656;
		c.V0 = a.ReadU8(c.V0 - 4428);
		c.SP = c.SP - 32;
		a.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		a.WriteU32(c.SP + 24, c.RA);
		if (c.V0 == 0)
		{
			a.WriteU32(c.SP + 20, c.S1);
		}
		else
		{
			a.WriteU32(c.SP + 20, c.S1);
			c.A0 = 2148073472;
			c.A0 = a.ReadU16(c.A0 + 30988);
			c.A0 = c.S0 - c.A0;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 2149249304;
			RNZ1_FindFirstEntityAbove(c, m);
			c.At = 2149318656;
			a.WriteU8(c.At - 4428, 0);
		}
		c.V0 = c.S0 << 16;
		c.S0 = (uint)((int)c.V0 >> 16);
		c.S1 = 2148073472;
		c.S1 = c.S1 + 29736;
		while (true)
		{
                ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A1 = 2149318656;
			c.A1 = a.ReadU32(c.A1 - 4436);
			c.V1 = a.ReadU16(c.A1 + 2);
			c.V0 = 65535;
			if (c.V1 == c.V0)
			{
				c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
				break;
			}
			c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
			if (c.V0 != 0)
			{
				break;
			}
			c.V0 = a.ReadU16(c.A1 + 6);
			c.V0 = c.V0 >> 8;
			c.A0 = c.V0 + 255;
			c.V1 = c.A0 & 255;
			c.V0 = 255;
			bool loaded = false;
			if (c.V1 == c.V0)
			{
				c.V1 = c.V1 >> 5;
			}
			else
			{
				c.V1 = c.V1 >> 5;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.S1;
				c.A0 = c.A0 & 31;
				c.V0 = 1;
				c.V1 = a.ReadU32(c.V1);
				c.V0 = c.V0 << (int)(c.A0 & 31);
				c.V0 = c.V0 & c.V1;
				loaded = c.V0 != 0;
			}
			if (!loaded)
			{
				c.A0 = c.A1;
				c.RA = 2149249440;
				RNZ1_CreateEntityWhenInHorizontalRange(c, m);
			}
			c.V0 = 2149318656;
			c.V0 = a.ReadU32(c.V0 - 4436);
			c.V0 = c.V0 + 10;
			c.At = 2149318656;
			a.WriteU32(c.At - 4436, c.V0);
		}
		c.RA = a.ReadU32(c.SP + 24);
		c.S1 = a.ReadU32(c.SP + 20);
		c.S0 = a.ReadU32(c.SP + 16);
		c.SP = c.SP + 32;
        }

        /// <summary>
        /// Vertical counterpart of RNZ1_CreateEntitiesToTheLeft. It clamps a negative edge to 0,
        /// re-seeks when the flag at 2149318656 - 4428 is zero, and walks the vertical cursor
        /// backward until the 0xFFFE marker or the first y below the edge.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_CreateEntitiesBelow(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory a = (PSMemory)m;
		c.SP = c.SP - 32;
		a.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		c.A0 = c.A0 << 16;
		a.WriteU32(c.SP + 24, c.RA);
		if ((int)c.A0 >= 0)
		{
			a.WriteU32(c.SP + 20, c.S1);
		}
		else
		{
			a.WriteU32(c.SP + 20, c.S1);
			c.S0 = c.Zero;
		}
		c.V0 = 2149318656;
		c.V0 = a.ReadU8(c.V0 - 4428);
		if (c.V0 != 0)
		{
			c.V0 = c.S0 << 16;
		}
		else
		{
			c.V0 = c.S0 << 16;
			c.A0 = 2148073472;
			c.A0 = a.ReadU16(c.A0 + 30988);
			c.A0 = c.S0 - c.A0;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 2149249576;
			RNZ1_FindFirstEntityBelow(c, m);
			c.V0 = 1;
			c.At = 2149318656;
			a.WriteU8(c.At - 4428, (byte)c.V0);
			c.V0 = c.S0 << 16;
		}
		c.S0 = (uint)((int)c.V0 >> 16);
		c.S1 = 2148073472;
		c.S1 = c.S1 + 29736;
		while (true)
		{
                ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A1 = 2149318656;
			c.A1 = a.ReadU32(c.A1 - 4436);
			c.V1 = a.ReadU16(c.A1 + 2);
			c.V0 = 65534;
			if (c.V1 == c.V0)
			{
				c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
				break;
			}
			c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
			if (c.V0 != 0)
			{
				break;
			}
			c.V0 = a.ReadU16(c.A1 + 6);
			c.V0 = c.V0 >> 8;
			c.A0 = c.V0 + 255;
			c.V1 = c.A0 & 255;
			c.V0 = 255;
			bool loaded = false;
			if (c.V1 == c.V0)
			{
				c.V1 = c.V1 >> 5;
			}
			else
			{
				c.V1 = c.V1 >> 5;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.S1;
				c.A0 = c.A0 & 31;
				c.V0 = 1;
				c.V1 = a.ReadU32(c.V1);
				c.V0 = c.V0 << (int)(c.A0 & 31);
				c.V0 = c.V0 & c.V1;
				loaded = c.V0 != 0;
			}
			if (!loaded)
			{
				c.A0 = c.A1;
				c.RA = 2149249716;
				RNZ1_CreateEntityWhenInHorizontalRange(c, m);
			}
			c.V0 = 2149318656;
			c.V0 = a.ReadU32(c.V0 - 4436);
			c.V0 = c.V0 - 10;
			c.At = 2149318656;
			a.WriteU32(c.At - 4436, c.V0);
		}
		c.RA = a.ReadU32(c.SP + 24);
		c.S1 = a.ReadU32(c.SP + 20);
		c.S0 = a.ReadU32(c.SP + 16);
		c.SP = c.SP + 32;
        }

        /// <summary>
        /// Runs the layout setup first, then WidescreenPatch.PostInitRoomEntities with the same
        /// context and memory, so that step sees the cursors already positioned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_InitRoomEntities(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            RNZ1_InitRoomEntities_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Takes a layout index in A0 and loads a horizontal and a vertical list pointer from two
        /// word tables at 2149056512 + 2112 and + 2324, indexed by A0 * 4. Both pointers are stored
        /// as the cursors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_InitRoomEntities_Impl(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory a = (PSMemory)m;
		c.SP = c.SP - 32;
		c.A0 = c.A0 << 2;
		a.WriteU32(c.SP + 24, c.RA);
		a.WriteU32(c.SP + 20, c.S1);
		a.WriteU32(c.SP + 16, c.S0);
		c.At = 2149056512;
		c.At = c.At + c.A0;
		c.A1 = a.ReadU32(c.At + 2112);
		c.At = 2149056512;
		c.At = c.At + c.A0;
		c.V0 = a.ReadU32(c.At + 2324);
		c.S1 = 2147942400;
		c.S1 = c.S1 + 12420;
		c.At = 2149318656;
		a.WriteU32(c.At - 4440, c.A1);
		c.At = 2149318656;
		a.WriteU32(c.At - 4436, c.V0);
		c.V1 = a.ReadU16(c.A1);
		c.V0 = 65534;
		// When the horizontal list begins with 0xFFFE, no random pick is made and both cursors
		// stay at the list starts.
		if (c.V1 == c.V0)
		{
			c.V0 = c.A1 + 2;
		}
		else
		{
			c.V0 = c.A1 + 2;
			c.At = 2149318656;
			a.WriteU32(c.At - 4440, c.V0);
			c.RA = 2149249872;
			// The low byte of Random_rnz1's result is a roll from 0 to 255, consumed by a weighted
			// pick over 6-byte options that start at list + 2.
			Random_rnz1(c, m);
			c.A0 = c.V0 & 255;
			c.A1 = c.Zero;
			while (true)
			{
                ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.V1 = 2149318656;
				c.V1 = a.ReadU32(c.V1 - 4440);
				c.V0 = c.V1 + 2;
				c.At = 2149318656;
				a.WriteU32(c.At - 4440, c.V0);
				c.V0 = a.ReadU16(c.V1);
				c.V0 = c.A0 - c.V0;
				c.A0 = c.V0;
				c.V0 = c.V0 << 16;
				// Subtracts each option's weight until the 16-bit roll goes negative; A1 counts
				// the options passed. For example, roll 130 with weights 100 then 50 leaves 30,
				// then -20, so the second option wins and A1 is 1.
				if ((int)c.V0 < 0)
				{
					c.V0 = c.V1 + 6;
					break;
				}
				c.V0 = c.V1 + 6;
				c.At = 2149318656;
				a.WriteU32(c.At - 4440, c.V0);
				c.A1 = c.A1 + 1;
			}
			// The chosen option stores a 32-bit pointer as two halfwords (low at +2, high at +4),
			// which become the new horizontal cursor.
			c.V0 = a.ReadU16(c.V1 + 4);
			c.V1 = a.ReadU16(c.V1 + 2);
			c.V0 = c.V0 << 16;
			c.V0 = c.V0 + c.V1;
			c.At = 2149318656;
			a.WriteU32(c.At - 4440, c.V0);
			// The matching vertical pointer is read as two halfwords at verticalList + 4 + A1 * 4;
			// for A1 = 1 that is offset 8. The store at the next write replaces the temporary one.
			c.V0 = c.A1 << 16;
			c.V0 = (uint)((int)c.V0 >> 14);
			c.V1 = 2149318656;
			c.V1 = a.ReadU32(c.V1 - 4436);
			c.V0 = c.V0 + 4;
			c.V0 = c.V0 + c.V1;
			c.V1 = a.ReadU16(c.V0 + 2);
			c.At = 2149318656;
			a.WriteU32(c.At - 4436, c.V0);
			c.V0 = a.ReadU16(c.V0);
			c.V1 = c.V1 << 16;
			c.V1 = c.V1 + c.V0;
			c.At = 2149318656;
			a.WriteU32(c.At - 4436, c.V1);
		}
		// Same reference x as 2147942400 + 12430 (S1 + 10), windowed to [ref - 64, ref + 320] with
		// a negative lower bound clamped to 0.
		c.A0 = a.ReadU16(c.S1 + 10);
		c.V0 = c.A0 - 64;
		c.A1 = c.V0;
		c.V0 = c.V0 << 16;
		c.S0 = c.A0 + 320;
		if ((int)c.V0 < 0)
		{
			c.A1 = c.Zero;
		}
		c.A0 = c.A1 << 16;
		// Clearing both flags means the first rightward or upward scan does not re-seek, and a
		// later reversal is detected.
		c.At = 2149318656;
		a.WriteU8(c.At - 4432, 0);
		c.At = 2149318656;
		a.WriteU8(c.At - 4428, 0);
		c.A0 = (uint)((int)c.A0 >> 16);
		c.RA = 2149250088;
		// The cursor is moved past entries left of the window before spawning up to the right
		// edge.
		RNZ1_FindFirstEntityToTheRight(c, m);
		c.A0 = c.S0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.RA = 2149250100;
		RNZ1_CreateEntitiesToTheRight(c, m);
		// Only positions the vertical cursor at y reference + 288 (S1 + 14). No vertical spawning
		// happens here.
		c.A0 = a.ReadU16(c.S1 + 14);
		c.A0 = c.A0 + 288;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.RA = 2149250124;
		RNZ1_FindFirstEntityAbove(c, m);
		c.RA = a.ReadU32(c.SP + 24);
		c.S1 = a.ReadU32(c.SP + 20);
		c.S0 = a.ReadU32(c.SP + 16);
		c.SP = c.SP + 32;
        }

        /// <summary>
        /// When PreHook.Run returns false for WidescreenPatch.UpdateRoomPositionWide, the default
        /// update below is skipped entirely.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_UpdateRoomPosition(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) { return; }
            RNZ1_UpdateRoomPosition_Impl(c, m);
        }

        /// <summary>
        /// Reads the signed horizontal and vertical deltas at 2148073472 + 30984 and + 30988. For
        /// each nonzero delta it extends spawning on that axis in the direction of its sign; a zero
        /// delta does no scan.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_UpdateRoomPosition_Impl(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory a = (PSMemory)m;
		c.V0 = 2148073472;
		c.V0 = a.ReadU32(c.V0 + 30984);
		c.SP = c.SP - 24;
		a.WriteU32(c.SP + 16, c.S0);
		c.S0 = 2147942400;
		c.S0 = c.S0 + 12420;
		a.WriteU32(c.SP + 20, c.RA);
		if (c.V0 != 0)
		{
			c.A0 = 2147942400;
			c.A0 = c.A0 + 12430;
			c.A0 = a.ReadU16(c.A0);
			// A positive delta scans right up to ref + 320. A zero or negative one, already
			// excluded as zero, scans left down to ref - 64, which the left scan clamps at 0.
			if ((int)c.V0 > 0)
			{
				c.A0 = c.A0 + 320;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149250212;
				RNZ1_CreateEntitiesToTheRight(c, m);
			}
			else
			{
				c.A0 = c.A0 - 64;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149250236;
				RNZ1_CreateEntitiesToTheLeft(c, m);
			}
		}
		c.V0 = 2148073472;
		c.V0 = a.ReadU32(c.V0 + 30988);
		if (c.V0 != 0)
		{
			c.A0 = a.ReadU16(c.S0 + 14);
			// A positive vertical delta scans forward to y + 288; a negative one scans backward to
			// y - 64.
			if ((int)c.V0 > 0)
			{
				c.A0 = c.A0 + 288;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149250284;
				RNZ1_CreateEntitiesAbove(c, m);
			}
			else
			{
				c.A0 = c.A0 - 64;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149250308;
				RNZ1_CreateEntitiesBelow(c, m);
			}
		}
		c.RA = a.ReadU32(c.SP + 20);
		c.S0 = a.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
        }

    }
}
