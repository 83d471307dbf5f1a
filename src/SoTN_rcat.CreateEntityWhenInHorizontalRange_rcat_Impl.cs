/*
 * Spawns entities from two sorted position lists as a view window scrolls. The word at 2149318656
 * + 12788 is a cursor into a list ordered by the first halfword of each entry, and the word at +
 * 12792 is a cursor into a list ordered by the halfword at + 2. Entries are 10 bytes apart.
 * InitRoomEntities picks both lists and positions the cursors. On each update, UpdateRoomPosition
 * walks one or both cursors toward the side the view moved and creates the entries that come into
 * range. The bytes at + 12796 and + 12800 record which way each cursor last walked, so a change of
 * direction first moves the cursor back to the other edge.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled
{
	public static partial class SoTN_rcat
	{
		/// <summary>
		/// Creates the entity for one vertical-list entry (pointer in A0) only if its first
		/// halfword lies in a window around the halfword at 2147942400 + 12430.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntityWhenInHorizontalRange_rcat_Impl(CpuContext c, IMemory m)
		{
			c.SP = c.SP - 24u;
			c.V1 = 2147942400u;
			c.V1 = ((PSMemory)(m)).ReadU16(c.V1 + 12430u);
			c.A1 = c.A0;
			((PSMemory)(m)).WriteU32(c.SP + 16u, c.RA);
			// The low bound is that halfword minus 64, set to 0 when the 16-bit result is
			// negative. The high bound is the halfword plus 320. For 100 the window is 36..420,
			// and for 30 it is 0..350.
			c.V0 = c.V1 - 64u;
			c.A0 = c.V0;
			c.V0 = c.V0 << 16;
			if ((int)c.V0 >= 0)
			{
				c.A2 = c.V1 + 320u;
			}
			else
			{
				c.A2 = c.V1 + 320u;
				c.A0 = 0u;
			}
			// The entry's first halfword is sign-extended and compared as a signed value against
			// both bounds; a value outside the window skips to the epilogue.
			c.V1 = (uint)(short)((PSMemory)(m)).ReadU16(c.A1);
			c.V0 = c.A0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
			if (c.V0 != 0)
			{
				c.V0 = c.A2 << 16;
			}
			else
			{
				c.V0 = c.A2 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
				if (c.V0 == 0)
				{
					c.V0 = ((PSMemory)(m)).ReadU16(c.A1 + 4u);
					// Only the top three bits of the halfword at entry + 4 choose the behaviour;
					// 32768 and the nonzero values below it create nothing.
					c.V1 = c.V0 & 57344;
					c.V0 = 32768u;
					if (c.V1 == c.V0)
					{
						c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
					}
					else
					{
						c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
						if (c.V0 == 0)
						{
							// A mode value of 0 falls through to the slot check below.
							if (c.V1 != 0) goto l2;
						}
						else
						{
							// Values above 32768 create only for exactly 40960, and that path
							// skips the free-slot check.
							c.V0 = 40960u;
							if (c.V1 != c.V0) goto l2;
							goto l0;
						}
						c.V1 = ((PSMemory)(m)).ReadU8(c.A1 + 6u);
						// The byte at entry + 6 is multiplied by 188 through shifts (3b, 48b, 47b,
						// 188b). Byte 2 gives the slot 2147942400 + 25304 + 376.
						c.V0 = c.V1 << 1;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 4;
						c.V0 = c.V0 - c.V1;
						c.V0 = c.V0 << 2;
						c.V1 = 2147942400u;
						c.V1 = c.V1 + 25304u;
						c.A0 = c.V0 + c.V1;
						c.V0 = ((PSMemory)(m)).ReadU16(c.A0 + 38u);
						// In mode 0, an entity is created only when the halfword at slot + 38 is
						// zero.
						if (c.V0 != 0) goto l2;
						goto l1;
						l0:
						c.V0 = ((PSMemory)(m)).ReadU8(c.A1 + 6u);
						c.A0 = c.V0 << 1;
						c.A0 = c.A0 + c.V0;
						c.A0 = c.A0 << 4;
						c.A0 = c.A0 - c.V0;
						c.A0 = c.A0 << 2;
						c.V0 = 2147942400u;
						c.V0 = c.V0 + 25304u;
						c.A0 = c.A0 + c.V0;
						l1:
						c.RA = 2149277220u;
						// CreateEntityFromLayout_rcat receives the slot address in A0 and the
						// entry in A1.
						CreateEntityFromLayout_rcat(c, m);
					}
				}
			}
			l2:
			c.RA = ((PSMemory)(m)).ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
		}
		
		/// <summary>
		/// Moves the horizontal cursor forward to the first entry whose first halfword is at least
		/// the sign-extended A0. Entries of 65534 are always stepped over.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FindFirstEntityToTheRight_rcat(CpuContext c, IMemory m)
		{
			c.A1 = 65534u;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			while (true)
			{
				Interrupts.Poll(c, m);
				c.V1 = 2149318656u;
				c.V1 = ((PSMemory)(m)).ReadU32(c.V1 + 12788u);
				c.V0 = ((PSMemory)(m)).ReadU16(c.V1);
				if (c.V0 == c.A1)
				{
					c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
				}
				else
				{
					c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
					// Values are zero-extended, so a 65535 entry stops the scan for any 16-bit
					// argument.
					if (c.V0 == 0) break;
				}
				c.V0 = c.V1 + 10u;
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU32(c.At + 12788u, c.V0);
			}
		}
		
		/// <summary>
		/// Moves the horizontal cursor back until an entry is at or below A0, or is 65534. Entries
		/// of 65535 are stepped over.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FindFirstEntityToTheLeft_rcat(CpuContext c, IMemory m)
		{
			c.A3 = 65535u;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A2 = 65534u;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.A1 = 2149318656u;
				c.A1 = ((PSMemory)(m)).ReadU32(c.A1 + 12788u);
				c.V1 = ((PSMemory)(m)).ReadU16(c.A1);
				if (c.V1 == c.A3)
				{
					c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
				}
				else
				{
					c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
					if (c.V0 == 0 || c.V1 == c.A2) break;
				}
				c.V0 = c.A1 - 10u;
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU32(c.At + 12788u, c.V0);
			}
		}
		
		/// <summary>
		/// Creates horizontal-list entries from the cursor forward up to the coordinate in A0,
		/// leaving the cursor on the first entry past it. S0 and S1 are saved on the stack and
		/// restored for the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntitiesToTheRight_rcat(CpuContext c, IMemory m)
		{
			c.V0 = 2149318656u;
			// A nonzero byte here means the last walk went left, so the cursor is first resynced
			// forward.
			c.V0 = ((PSMemory)(m)).ReadU8(c.V0 + 12796u);
			c.SP = c.SP - 32u;
			((PSMemory)(m)).WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			((PSMemory)(m)).WriteU32(c.SP + 24u, c.RA);
			if (c.V0 == 0)
			{
				((PSMemory)(m)).WriteU32(c.SP + 20u, c.S1);
			}
			else
			{
				((PSMemory)(m)).WriteU32(c.SP + 20u, c.S1);
				c.A0 = 2148073472u;
				c.A0 = ((PSMemory)(m)).ReadU16(c.A0 + 30984u);
				// The resync starts from A0 minus the low halfword of the word UpdateRoomPosition
				// tests at 2148073472 + 30984.
				c.A0 = c.S0 - c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149277460u;
				FindFirstEntityToTheRight_rcat(c, m);
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU8(c.At + 12796u, (byte)0);
			}
			c.V0 = c.S0 << 16;
			c.S0 = (uint)((int)c.V0 >> 16);
			c.S1 = 2148073472u;
			c.S1 = c.S1 + 29736u;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.A1 = 2149318656u;
				c.A1 = ((PSMemory)(m)).ReadU32(c.A1 + 12788u);
				c.V1 = ((PSMemory)(m)).ReadU16(c.A1);
				c.V0 = 65535u;
				// The 65535 end marker or an entry beyond S0 ends the walk without advancing the
				// cursor past it.
				if (c.V1 == c.V0)
				{
					c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
					break;
				}
				c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
				if (c.V0 != 0) break;
				c.V0 = ((PSMemory)(m)).ReadU16(c.A1 + 6u);
				c.V0 = c.V0 >> 8;
				// The high byte b of entry + 6 becomes b + 255. Its low byte (b − 1) selects a bit
				// in the word array at S1. For b = 40, the index is 39, so the code tests word 1,
				// bit 7.
				c.A0 = c.V0 + 255u;
				c.V1 = c.A0 & 255u;
				c.V0 = 255u;
				// b = 0 yields 255, which means no flag bit applies, so the entity is always
				// offered for creation.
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
					c.V0 = 1u;
					c.V1 = ((PSMemory)(m)).ReadU32(c.V1);
					c.V0 = c.V0 << ((int)c.A0 & 31);
					c.V0 = c.V0 & c.V1;
					// A set bit means this entry is not created again.
					if (c.V0 != 0) goto l0;
				}
				c.A0 = c.A1;
				c.RA = 2149277596u;
				CreateEntityWhenInVerticalRange_rcat(c, m);
				l0:
				c.V0 = 2149318656u;
				// The cursor is reread from memory after the possible call rather than reused from
				// A1.
				c.V0 = ((PSMemory)(m)).ReadU32(c.V0 + 12788u);
				c.V0 = c.V0 + 10u;
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU32(c.At + 12788u, c.V0);
			}
			c.RA = ((PSMemory)(m)).ReadU32(c.SP + 24u);
			c.S1 = ((PSMemory)(m)).ReadU32(c.SP + 20u);
			c.S0 = ((PSMemory)(m)).ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
		
		/// <summary>
		/// The mirror of CreateEntitiesToTheRight. It clamps a negative A0 to 0, walks the cursor
		/// down by 10, stops at 65534 or at the first entry below S0, and sets the direction byte
		/// to 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntitiesToTheLeft_rcat(CpuContext c, IMemory m)
		{
			c.SP = c.SP - 32u;
			((PSMemory)(m)).WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			c.A0 = c.A0 << 16;
			((PSMemory)(m)).WriteU32(c.SP + 24u, c.RA);
			if ((int)c.A0 >= 0)
			{
				((PSMemory)(m)).WriteU32(c.SP + 20u, c.S1);
			}
			else
			{
				((PSMemory)(m)).WriteU32(c.SP + 20u, c.S1);
				c.S0 = 0u;
			}
			c.V0 = 2149318656u;
			c.V0 = ((PSMemory)(m)).ReadU8(c.V0 + 12796u);
			// A zero byte means the last walk went right, or none has happened since init, so
			// FindFirstEntityToTheLeft realigns the cursor first.
			if (c.V0 != 0)
			{
				c.V0 = c.S0 << 16;
			}
			else
			{
				c.V0 = c.S0 << 16;
				c.A0 = 2148073472u;
				c.A0 = ((PSMemory)(m)).ReadU16(c.A0 + 30984u);
				c.A0 = c.S0 - c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149277732u;
				FindFirstEntityToTheLeft_rcat(c, m);
				c.V0 = 1u;
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU8(c.At + 12796u, (byte)c.V0);
				c.V0 = c.S0 << 16;
			}
			c.S0 = (uint)((int)c.V0 >> 16);
			c.S1 = 2148073472u;
			c.S1 = c.S1 + 29736u;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.A1 = 2149318656u;
				c.A1 = ((PSMemory)(m)).ReadU32(c.A1 + 12788u);
				c.V1 = ((PSMemory)(m)).ReadU16(c.A1);
				c.V0 = 65534u;
				if (c.V1 == c.V0)
				{
					c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
					break;
				}
				c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
				if (c.V0 != 0) break;
				c.V0 = ((PSMemory)(m)).ReadU16(c.A1 + 6u);
				c.V0 = c.V0 >> 8;
				c.A0 = c.V0 + 255u;
				c.V1 = c.A0 & 255u;
				c.V0 = 255u;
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
					c.V0 = 1u;
					c.V1 = ((PSMemory)(m)).ReadU32(c.V1);
					c.V0 = c.V0 << ((int)c.A0 & 31);
					c.V0 = c.V0 & c.V1;
					if (c.V0 != 0) goto l0;
				}
				c.A0 = c.A1;
				c.RA = 2149277872u;
				CreateEntityWhenInVerticalRange_rcat(c, m);
				l0:
				c.V0 = 2149318656u;
				c.V0 = ((PSMemory)(m)).ReadU32(c.V0 + 12788u);
				c.V0 = c.V0 - 10u;
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU32(c.At + 12788u, c.V0);
			}
			c.RA = ((PSMemory)(m)).ReadU32(c.SP + 24u);
			c.S1 = ((PSMemory)(m)).ReadU32(c.SP + 20u);
			c.S0 = ((PSMemory)(m)).ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
		
		/// <summary>
		/// Works like FindFirstEntityToTheRight on the vertical cursor, comparing the halfword at
		/// entry + 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FindFirstEntityAbove_rcat(CpuContext c, IMemory m)
		{
			c.A1 = 65534u;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			while (true)
			{
				Interrupts.Poll(c, m);
				c.V1 = 2149318656u;
				c.V1 = ((PSMemory)(m)).ReadU32(c.V1 + 12792u);
				c.V0 = ((PSMemory)(m)).ReadU16(c.V1 + 2u);
				if (c.V0 == c.A1)
				{
					c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
				}
				else
				{
					c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
					if (c.V0 == 0) break;
				}
				c.V0 = c.V1 + 10u;
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU32(c.At + 12792u, c.V0);
			}
		}
		
		/// <summary>
		/// Works like FindFirstEntityToTheLeft on the vertical cursor, comparing the halfword at
		/// entry + 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FindFirstEntityBelow_rcat(CpuContext c, IMemory m)
		{
			c.A3 = 65535u;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A2 = 65534u;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.A1 = 2149318656u;
				c.A1 = ((PSMemory)(m)).ReadU32(c.A1 + 12792u);
				c.V1 = ((PSMemory)(m)).ReadU16(c.A1 + 2u);
				if (c.V1 == c.A3)
				{
					c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
				}
				else
				{
					c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
					if (c.V0 == 0 || c.V1 == c.A2) break;
				}
				c.V0 = c.A1 - 10u;
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU32(c.At + 12792u, c.V0);
			}
		}
		
		/// <summary>
		/// Works like CreateEntitiesToTheRight on the vertical cursor and direction byte + 12800,
		/// with the resync offset read at 2148073472 + 30988. Each candidate then goes through
		/// CreateEntityWhenInHorizontalRange.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntitiesAbove_rcat(CpuContext c, IMemory m)
		{
			c.V0 = 2149318656u;
			c.V0 = ((PSMemory)(m)).ReadU8(c.V0 + 12800u);
			c.SP = c.SP - 32u;
			((PSMemory)(m)).WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			((PSMemory)(m)).WriteU32(c.SP + 24u, c.RA);
			if (c.V0 == 0)
			{
				((PSMemory)(m)).WriteU32(c.SP + 20u, c.S1);
			}
			else
			{
				((PSMemory)(m)).WriteU32(c.SP + 20u, c.S1);
				c.A0 = 2148073472u;
				c.A0 = ((PSMemory)(m)).ReadU16(c.A0 + 30988u);
				c.A0 = c.S0 - c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149278152u;
				FindFirstEntityAbove_rcat(c, m);
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU8(c.At + 12800u, (byte)0);
			}
			c.V0 = c.S0 << 16;
			c.S0 = (uint)((int)c.V0 >> 16);
			c.S1 = 2148073472u;
			c.S1 = c.S1 + 29736u;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.A1 = 2149318656u;
				c.A1 = ((PSMemory)(m)).ReadU32(c.A1 + 12792u);
				c.V1 = ((PSMemory)(m)).ReadU16(c.A1 + 2u);
				c.V0 = 65535u;
				if (c.V1 == c.V0)
				{
					c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
					break;
				}
				c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
				if (c.V0 != 0) break;
				c.V0 = ((PSMemory)(m)).ReadU16(c.A1 + 6u);
				c.V0 = c.V0 >> 8;
				c.A0 = c.V0 + 255u;
				c.V1 = c.A0 & 255u;
				c.V0 = 255u;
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
					c.V0 = 1u;
					c.V1 = ((PSMemory)(m)).ReadU32(c.V1);
					c.V0 = c.V0 << ((int)c.A0 & 31);
					c.V0 = c.V0 & c.V1;
					if (c.V0 != 0) goto l0;
				}
				c.A0 = c.A1;
				c.RA = 2149278288u;
				CreateEntityWhenInHorizontalRange_rcat(c, m);
				l0:
				c.V0 = 2149318656u;
				c.V0 = ((PSMemory)(m)).ReadU32(c.V0 + 12792u);
				c.V0 = c.V0 + 10u;
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU32(c.At + 12792u, c.V0);
			}
			c.RA = ((PSMemory)(m)).ReadU32(c.SP + 24u);
			c.S1 = ((PSMemory)(m)).ReadU32(c.SP + 20u);
			c.S0 = ((PSMemory)(m)).ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
		
		/// <summary>
		/// Works like CreateEntitiesToTheLeft for the vertical cursor: it clamps A0 to 0, stops at
		/// 65534, and sets the byte at + 12800 to 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntitiesBelow_rcat(CpuContext c, IMemory m)
		{
			c.SP = c.SP - 32u;
			((PSMemory)(m)).WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			c.A0 = c.A0 << 16;
			((PSMemory)(m)).WriteU32(c.SP + 24u, c.RA);
			if ((int)c.A0 >= 0)
			{
				((PSMemory)(m)).WriteU32(c.SP + 20u, c.S1);
			}
			else
			{
				((PSMemory)(m)).WriteU32(c.SP + 20u, c.S1);
				c.S0 = 0u;
			}
			c.V0 = 2149318656u;
			c.V0 = ((PSMemory)(m)).ReadU8(c.V0 + 12800u);
			if (c.V0 != 0)
			{
				c.V0 = c.S0 << 16;
			}
			else
			{
				c.V0 = c.S0 << 16;
				c.A0 = 2148073472u;
				c.A0 = ((PSMemory)(m)).ReadU16(c.A0 + 30988u);
				c.A0 = c.S0 - c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149278424u;
				FindFirstEntityBelow_rcat(c, m);
				c.V0 = 1u;
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU8(c.At + 12800u, (byte)c.V0);
				c.V0 = c.S0 << 16;
			}
			c.S0 = (uint)((int)c.V0 >> 16);
			c.S1 = 2148073472u;
			c.S1 = c.S1 + 29736u;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.A1 = 2149318656u;
				c.A1 = ((PSMemory)(m)).ReadU32(c.A1 + 12792u);
				c.V1 = ((PSMemory)(m)).ReadU16(c.A1 + 2u);
				c.V0 = 65534u;
				if (c.V1 == c.V0)
				{
					c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
					break;
				}
				c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
				if (c.V0 != 0) break;
				c.V0 = ((PSMemory)(m)).ReadU16(c.A1 + 6u);
				c.V0 = c.V0 >> 8;
				c.A0 = c.V0 + 255u;
				c.V1 = c.A0 & 255u;
				c.V0 = 255u;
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
					c.V0 = 1u;
					c.V1 = ((PSMemory)(m)).ReadU32(c.V1);
					c.V0 = c.V0 << ((int)c.A0 & 31);
					c.V0 = c.V0 & c.V1;
					if (c.V0 != 0) goto l0;
				}
				c.A0 = c.A1;
				c.RA = 2149278564u;
				CreateEntityWhenInHorizontalRange_rcat(c, m);
				l0:
				c.V0 = 2149318656u;
				c.V0 = ((PSMemory)(m)).ReadU32(c.V0 + 12792u);
				c.V0 = c.V0 - 10u;
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU32(c.At + 12792u, c.V0);
			}
			c.RA = ((PSMemory)(m)).ReadU32(c.SP + 24u);
			c.S1 = ((PSMemory)(m)).ReadU32(c.SP + 20u);
			c.S0 = ((PSMemory)(m)).ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
		
		/// <summary>
		/// After the base setup, WidescreenPatch.PostInitRoomEntities runs with the same context.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitRoomEntities_rcat(CpuContext c, IMemory m)
		{
			InitRoomEntities_rcat_Impl(c, m);
			WidescreenPatch.PostInitRoomEntities(c, m);
		}
		
		/// <summary>
		/// A0 is a layout index. It is scaled by 4 and used to read one pointer from each of two
		/// tables at 2149056512 + 3372 and + 3584.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitRoomEntities_rcat_Impl(CpuContext c, IMemory m)
		{
			c.SP = c.SP - 32u;
			c.A0 = c.A0 << 2;
			((PSMemory)(m)).WriteU32(c.SP + 24u, c.RA);
			((PSMemory)(m)).WriteU32(c.SP + 20u, c.S1);
			((PSMemory)(m)).WriteU32(c.SP + 16u, c.S0);
			c.At = 2149056512u;
			c.At = c.At + c.A0;
			c.A1 = ((PSMemory)(m)).ReadU32(c.At + 3372u);
			c.At = 2149056512u;
			c.At = c.At + c.A0;
			c.V0 = ((PSMemory)(m)).ReadU32(c.At + 3584u);
			c.S1 = 2147942400u;
			c.S1 = c.S1 + 12420u;
			c.At = 2149318656u;
			((PSMemory)(m)).WriteU32(c.At + 12788u, c.A1);
			c.At = 2149318656u;
			((PSMemory)(m)).WriteU32(c.At + 12792u, c.V0);
			c.V1 = ((PSMemory)(m)).ReadU16(c.A1);
			c.V0 = 65534u;
			// If the horizontal list begins with 65534, both pointers are used as read. Otherwise
			// a weighted random choice replaces them.
			if (c.V1 == c.V0)
			{
				c.V0 = c.A1 + 2u;
			}
			else
			{
				c.V0 = c.A1 + 2u;
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU32(c.At + 12788u, c.V0);
				c.RA = 2149278720u;
				// The low byte of the random result is the draw; each 6-byte option holds a weight
				// followed by a pointer split into two halfwords.
				Random_rcat(c, m);
				c.A0 = c.V0 & 255u;
				c.A1 = 0u;
				while (true)
				{
					Interrupts.Poll(c, m);
					c.V1 = 2149318656u;
					c.V1 = ((PSMemory)(m)).ReadU32(c.V1 + 12788u);
					c.V0 = c.V1 + 2u;
					c.At = 2149318656u;
					((PSMemory)(m)).WriteU32(c.At + 12788u, c.V0);
					c.V0 = ((PSMemory)(m)).ReadU16(c.V1);
					c.V0 = c.A0 - c.V0;
					c.A0 = c.V0;
					c.V0 = c.V0 << 16;
					// The draw falls as each weight is subtracted. With draw 200 and weights 100
					// and 150, the result is −50 at the second option, so i = 1.
					if ((int)c.V0 < 0)
					{
						c.V0 = c.V1 + 6u;
						break;
					}
					c.V0 = c.V1 + 6u;
					c.At = 2149318656u;
					((PSMemory)(m)).WriteU32(c.At + 12788u, c.V0);
					c.A1 = c.A1 + 1u;
				}
				c.V0 = ((PSMemory)(m)).ReadU16(c.V1 + 4u);
				c.V1 = ((PSMemory)(m)).ReadU16(c.V1 + 2u);
				c.V0 = c.V0 << 16;
				// The horizontal cursor becomes (halfword at + 4 << 16) + halfword at + 2 of the
				// chosen option.
				c.V0 = c.V0 + c.V1;
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU32(c.At + 12788u, c.V0);
				c.V0 = c.A1 << 16;
				// i is sign-extended and multiplied by 4. The vertical pointer is rebuilt the same
				// way from vertical base + 4 + 4i, which for i = 1 is base + 8.
				c.V0 = (uint)((int)c.V0 >> 14);
				c.V1 = 2149318656u;
				c.V1 = ((PSMemory)(m)).ReadU32(c.V1 + 12792u);
				c.V0 = c.V0 + 4u;
				c.V0 = c.V0 + c.V1;
				c.V1 = ((PSMemory)(m)).ReadU16(c.V0 + 2u);
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU32(c.At + 12792u, c.V0);
				c.V0 = ((PSMemory)(m)).ReadU16(c.V0);
				c.V1 = c.V1 << 16;
				c.V1 = c.V1 + c.V0;
				c.At = 2149318656u;
				((PSMemory)(m)).WriteU32(c.At + 12792u, c.V1);
			}
			// The same window as the horizontal-range check is built from the halfword at S1 + 10:
			// low = value − 64 (clamped to 0), high = value + 320.
			c.A0 = ((PSMemory)(m)).ReadU16(c.S1 + 10u);
			c.V0 = c.A0 - 64u;
			c.A1 = c.V0;
			c.V0 = c.V0 << 16;
			if ((int)c.V0 >= 0)
			{
				c.S0 = c.A0 + 320u;
			}
			else
			{
				c.S0 = c.A0 + 320u;
				c.A1 = 0u;
			}
			c.A0 = c.A1 << 16;
			c.At = 2149318656u;
			((PSMemory)(m)).WriteU8(c.At + 12796u, (byte)0);
			c.At = 2149318656u;
			((PSMemory)(m)).WriteU8(c.At + 12800u, (byte)0);
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 2149278936u;
			// The horizontal cursor is placed at the low edge, then everything up to the high edge
			// is created.
			FindFirstEntityToTheRight_rcat(c, m);
			c.A0 = c.S0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 2149278948u;
			CreateEntitiesToTheRight_rcat(c, m);
			c.A0 = ((PSMemory)(m)).ReadU16(c.S1 + 14u);
			c.A0 = c.A0 + 288u;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 2149278972u;
			// The vertical cursor is only positioned, at the halfword at S1 + 14 plus 288; nothing
			// is created vertically here.
			FindFirstEntityAbove_rcat(c, m);
			c.RA = ((PSMemory)(m)).ReadU32(c.SP + 24u);
			c.S1 = ((PSMemory)(m)).ReadU32(c.SP + 20u);
			c.S0 = ((PSMemory)(m)).ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
		
		/// <summary>
		/// When PreHook.Run returns false, the original body is skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateRoomPosition_rcat(CpuContext c, IMemory m)
		{
			if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
			UpdateRoomPosition_rcat_Impl(c, m);
		}
		
		/// <summary>
		/// Reads two signed words as horizontal and vertical movement. Zero does nothing, positive
		/// creates toward the upper edge and negative toward the lower edge.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateRoomPosition_rcat_Impl(CpuContext c, IMemory m)
		{
			c.V0 = 2148073472u;
			c.V0 = ((PSMemory)(m)).ReadU32(c.V0 + 30984u);
			c.SP = c.SP - 24u;
			((PSMemory)(m)).WriteU32(c.SP + 16u, c.S0);
			c.S0 = 2147942400u;
			c.S0 = c.S0 + 12420u;
			if (c.V0 == 0)
			{
				((PSMemory)(m)).WriteU32(c.SP + 20u, c.RA);
			}
			else
			{
				((PSMemory)(m)).WriteU32(c.SP + 20u, c.RA);
				c.A0 = 2147942400u;
				c.A0 = ((PSMemory)(m)).ReadU16(c.A0 + 12430u);
				// Positive horizontal movement scans right up to the reference + 320; negative
				// movement scans left down to the reference − 64.
				if ((int)c.V0 > 0)
				{
					c.A0 = c.A0 + 320u;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.RA = 2149279060u;
					CreateEntitiesToTheRight_rcat(c, m);
				}
				else
				{
					c.A0 = c.A0 - 64u;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.RA = 2149279084u;
					CreateEntitiesToTheLeft_rcat(c, m);
				}
			}
			c.V0 = 2148073472u;
			c.V0 = ((PSMemory)(m)).ReadU32(c.V0 + 30988u);
			if (c.V0 != 0)
			{
				c.A0 = ((PSMemory)(m)).ReadU16(c.S0 + 14u);
				// The vertical reference is the halfword at S0 + 14. Positive movement uses + 288
				// with CreateEntitiesAbove, and negative movement uses − 64 with
				// CreateEntitiesBelow.
				if ((int)c.V0 > 0)
				{
					c.A0 = c.A0 + 288u;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.RA = 2149279132u;
					CreateEntitiesAbove_rcat(c, m);
				}
				else
				{
					c.A0 = c.A0 - 64u;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.RA = 2149279156u;
					CreateEntitiesBelow_rcat(c, m);
				}
			}
			c.RA = ((PSMemory)(m)).ReadU32(c.SP + 20u);
			c.S0 = ((PSMemory)(m)).ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
		}
	}
}
