/*
 * Brings entities into play from two position-sorted lists of 10-byte records: one is ordered by
 * the halfword at offset 0 and the other by the halfword at offset 2. Each list is walked by a
 * pointer cursor stored at 0x801C0000 - 0x47B0 or 0x801C0000 - 0x47AC. InitRoomEntities_top_Impl
 * picks a room's lists, positions the cursors and spawns the starting window.
 * UpdateRoomPosition_top_Impl then moves the matching cursor forward or back through a
 * CreateEntities routine whenever a horizontal or vertical delta word is nonzero. Bytes at -
 * 0x47A8 and - 0x47A4 record whether each cursor's last scan ran toward the list start, so a
 * change of direction repositions the cursor first; 0xFFFE acts as the start marker and 0xFFFF as
 * the end marker.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled;

public static partial class SoTN_top
{
	/// <summary>
	/// Spawns the record at A0 only if its signed first halfword lies between pos - 64 (clamped to
	/// 0) and pos + 320, where pos is the halfword at 0x8007308E; for pos 30 the window is 0..350.
	/// The top three bits of the halfword at +4 then choose the case: 0 spawns only when the slot's
	/// halfword at +38 is zero, 0xA000 spawns without that check, and every other value does
	/// nothing.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void CreateEntityWhenInHorizontalRange_top_Impl(CpuContext c, IMemory m)
	{
		var pm = (PSMemory) m;
		c.SP -= 24U;
		c.V1 = 0x80070000U;
		c.V1 = pm.ReadU16(c.V1 + 0x308E);
		c.A1 = c.A0;
		pm.WriteU32(c.SP + 16, c.RA);
		c.V0 = c.V1 - 64;
		c.A0 = c.V0;
		c.V0 = c.V0 << 16;
		// Bit 15 of the 16-bit difference decides the clamp, so a negative lower bound becomes 0.
		if ((int) c.V0 >= 0) {
			c.A2 = c.V1 + 320;
		} else {
			c.A2 = c.V1 + 320;
			c.A0 = 0U;
		}
		c.V1 = (uint) (short) pm.ReadU16(c.A1);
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
				c.V0 = pm.ReadU16(c.A1 + 4);
				c.V1 = c.V0 & 0xE000;
				c.V0 = 0x8000;
				if (c.V1 == c.V0) {
					c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
				} else {
					c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
					if (c.V0 == 0) {
						if (c.V1 == 0) {
							// The slot address is 0x800762D8 + 188 * b, where b is the byte at +6,
							// built as ((3b << 4) - b) << 2; for b = 2 that is 0x800762D8 + 376.
							c.V1 = pm.ReadU8(c.A1 + 6);
							c.V0 = c.V1 << 1;
							c.V0 = c.V0 + c.V1;
							c.V0 = c.V0 << 4;
							c.V0 = c.V0 - c.V1;
							c.V0 = c.V0 << 2;
							c.V1 = 0x80070000U;
							c.V1 = c.V1 + 0x62D8;
							c.A0 = c.V0 + c.V1;
							c.V0 = pm.ReadU16(c.A0 + 38);
							if (c.V0 == 0) {
								// A1 still holds the record pointer here, alongside the slot
								// address in A0.
								c.RA = 0x801AF504;
								CreateEntityFromLayout_top(c, m);
							}
						}
					} else {
						// Among the values above 0x8000, only 0xA000 spawns, and it skips the
						// slot's +38 test.
						c.V0 = 0xA000U;
						if (c.V1 == c.V0) {
							c.V0 = pm.ReadU8(c.A1 + 6);
							c.A0 = c.V0 << 1;
							c.A0 = c.A0 + c.V0;
							c.A0 = c.A0 << 4;
							c.A0 = c.A0 - c.V0;
							c.A0 = c.A0 << 2;
							c.V0 = 0x80070000U;
							c.V0 = c.V0 + 0x62D8;
							c.A0 = c.A0 + c.V0;
							c.RA = 0x801AF504;
							CreateEntityFromLayout_top(c, m);
						}
					}
				}
			}
		}
		c.RA = pm.ReadU32(c.SP + 16);
		c.SP += 24;
	}

	/// <summary>
	/// Moves the horizontal cursor forward in 10-byte steps until it reaches a record whose first
	/// halfword, read unsigned, is at least the sign-extended target in A0. An 0xFFFF end marker
	/// reads as 65535, so the walk stops there for any 16-bit target.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void FindFirstEntityToTheRight_top(CpuContext c, IMemory m)
	{
		var pm = (PSMemory) m;
		c.A1 = 0xFFFEU;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int) c.A0 >> 16);
		while (true) {
			Poll(c, m);
			c.V1 = 0x801C0000U;
			c.V1 = pm.ReadU32(c.V1 - 0x47B0);
			c.V0 = pm.ReadU16(c.V1);
			// 0xFFFE is stepped over even though it would compare as large, so a cursor resting on
			// the start marker moves past it.
			if (c.V0 == c.A1) {
				c.V0 = (uint) ((int) c.V0 < (int) c.A0 ? 1 : 0);
			} else {
				c.V0 = (uint) ((int) c.V0 < (int) c.A0 ? 1 : 0);
				if (c.V0 == 0)
					break;
			}
			c.V0 = c.V1 + 10;
			c.At = 0x801C0000U;
			pm.WriteU32(c.At - 0x47B0, c.V0);
		}
	}

	/// <summary>
	/// Backward seek: steps the horizontal cursor back 10 bytes while the first halfword is above
	/// the target, passing over 0xFFFF markers. It stops on the first record at or below the
	/// target, or on the 0xFFFE start marker.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void FindFirstEntityToTheLeft_top(CpuContext c, IMemory m)
	{
		var pm = (PSMemory) m;
		c.A3 = 0xFFFFU;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int) c.A0 >> 16);
		c.A2 = 0xFFFEU;
		while (true) {
			Poll(c, m);
			c.A1 = 0x801C0000U;
			c.A1 = pm.ReadU32(c.A1 - 0x47B0);
			c.V1 = pm.ReadU16(c.A1);
			if (c.V1 == c.A3) {
				c.V0 = (uint) ((int) c.A0 < (int) c.V1 ? 1 : 0);
			} else {
				c.V0 = (uint) ((int) c.A0 < (int) c.V1 ? 1 : 0);
				// The separate 0xFFFE test is needed because 65534 exceeds any target and would
				// otherwise carry the walk past the list start.
				if (c.V0 == 0 || c.V1 == c.A2)
					break;
			}
			c.V0 = c.A1 - 10;
			c.At = 0x801C0000U;
			pm.WriteU32(c.At - 0x47B0, c.V0);
		}
	}

	/// <summary>
	/// If the direction byte at - 0x47A8 is set, first repositions the cursor with
	/// FindFirstEntityToTheRight_top at A0 minus the halfword at 0x80097908, then clears the byte.
	/// After that it walks forward, offering each record whose first halfword is at most the bound
	/// for spawning, and leaves the cursor on the first record past the bound or on 0xFFFF.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void CreateEntitiesToTheRight_top(CpuContext c, IMemory m)
	{
		var pm = (PSMemory) m;
		c.V0 = 0x801C0000U;
		c.V0 = pm.ReadU8(c.V0 - 0x47A8);
		c.SP -= 32U;
		// RA, S0 and S1 are saved because the calls below overwrite RA, while the loop keeps the
		// bound in S0 and the flag-table base in S1 across those calls.
		pm.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		pm.WriteU32(c.SP + 24, c.RA);
		if (c.V0 == 0) {
			pm.WriteU32(c.SP + 20, c.S1);
		} else {
			pm.WriteU32(c.SP + 20, c.S1);
			c.A0 = 0x80090000U;
			c.A0 = pm.ReadU16(c.A0 + 0x7908);
			c.A0 = c.S0 - c.A0;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int) c.A0 >> 16);
			c.RA = 0x801AF5F4;
			FindFirstEntityToTheRight_top(c, m);
			c.At = 0x801C0000U;
			pm.WriteU8(c.At - 0x47A8, (byte)0);
		}
		c.V0 = c.S0 << 16;
		c.S0 = (uint)((int) c.V0 >> 16);
		c.S1 = 0x80090000U;
		c.S1 = c.S1 + 0x7428;
		while (true) {
			Poll(c, m);
			c.A1 = 0x801C0000U;
			c.A1 = pm.ReadU32(c.A1 - 0x47B0);
			c.V1 = pm.ReadU16(c.A1);
			c.V0 = 0xFFFFU;
			if (c.V1 == c.V0) {
				c.V0 = (uint) ((int) c.S0 < (int) c.V1 ? 1 : 0);
				break;
			}
			c.V0 = (uint) ((int) c.S0 < (int) c.V1 ? 1 : 0);
			if (c.V0 != 0)
				break;
			// The flag index is the high byte of the halfword at +6 minus 1, mod 256. An index of
			// 0xFF (high byte 0) always spawns. Otherwise bit (index & 31) of word (index >> 5) in
			// the table at 0x80097428 is tested, and a set bit suppresses the spawn. For high byte
			// 0x23 the index is 0x22, which tests word 1 (offset 4), bit 2.
			c.V0 = pm.ReadU16(c.A1 + 6);
			c.V0 = c.V0 >> 8;
			c.A0 = c.V0 + 0xFF;
			c.V1 = c.A0 & 0xFF;
			c.V0 = 0xFFU;
			if (c.V1 == c.V0) {
				c.V1 = c.V1 >> 5;
				c.A0 = c.A1;
				c.RA = 0x801AF67C;
				CreateEntityWhenInVerticalRange_top(c, m);
			} else {
				c.V1 = c.V1 >> 5;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.S1;
				c.A0 = c.A0 & 0x1F;
				c.V0 = 1;
				c.V1 = pm.ReadU32(c.V1);
				c.V0 = c.V0 << ((int) c.A0 & 31);
				c.V0 = c.V0 & c.V1;
				if (c.V0 == 0) {
					c.A0 = c.A1;
					c.RA = 0x801AF67C;
					CreateEntityWhenInVerticalRange_top(c, m);
				}
			}
			// The step starts from the cursor stored in memory, not from A1, so it applies to
			// whatever value is there after the spawn call.
			c.V0 = 0x801C0000U;
			c.V0 = pm.ReadU32(c.V0 - 0x47B0);
			c.V0 = c.V0 + 10;
			c.At = 0x801C0000U;
			pm.WriteU32(c.At - 0x47B0, c.V0);
		}
		c.RA = pm.ReadU32(c.SP + 24);
		c.S1 = pm.ReadU32(c.SP + 20);
		c.S0 = pm.ReadU32(c.SP + 16);
		c.SP += 32;
	}

	/// <summary>
	/// Clamps a negative bound to 0. If the direction byte is clear, it repositions the cursor
	/// through the routine at 0x801AF560 with the bound minus the halfword at 0x80097908, then sets
	/// the byte to 1. It then walks backward, offering records whose first halfword is at least the
	/// bound, and stops at 0xFFFE or at the first smaller record.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void CreateEntitiesToTheLeft_top(CpuContext c, IMemory m)
	{
		var pm = (PSMemory) m;
		c.SP -= 32U;
		pm.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		c.A0 = c.A0 << 16;
		pm.WriteU32(c.SP + 24, c.RA);
		// Shifting left by 16 exposes bit 15, so a bound of 0xFFEC (-20) is replaced by 0.
		if ((int) c.A0 >= 0) {
			pm.WriteU32(c.SP + 20, c.S1);
		} else {
			pm.WriteU32(c.SP + 20, c.S1);
			c.S0 = 0U;
		}
		c.V0 = 0x801C0000U;
		c.V0 = pm.ReadU8(c.V0 - 0x47A8);
		if (c.V0 != 0) {
			c.V0 = c.S0 << 16;
		} else {
			c.V0 = c.S0 << 16;
			c.A0 = 0x80090000U;
			c.A0 = pm.ReadU16(c.A0 + 0x7908);
			c.A0 = c.S0 - c.A0;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int) c.A0 >> 16);
			c.RA = 0x801AF704;
			Dispatcher.Call(c, m, 0x801AF560U);
			c.V0 = 1;
			c.At = 0x801C0000U;
			pm.WriteU8(c.At - 0x47A8, (byte)c.V0);
			c.V0 = c.S0 << 16;
		}
		c.S0 = (uint)((int) c.V0 >> 16);
		c.S1 = 0x80090000U;
		c.S1 = c.S1 + 0x7428;
		while (true) {
			Poll(c, m);
			c.A1 = 0x801C0000U;
			c.A1 = pm.ReadU32(c.A1 - 0x47B0);
			c.V1 = pm.ReadU16(c.A1);
			c.V0 = 0xFFFEU;
			if (c.V1 == c.V0) {
				c.V0 = (uint) ((int) c.V1 < (int) c.S0 ? 1 : 0);
				break;
			}
			c.V0 = (uint) ((int) c.V1 < (int) c.S0 ? 1 : 0);
			if (c.V0 != 0)
				break;
			c.V0 = pm.ReadU16(c.A1 + 6);
			c.V0 = c.V0 >> 8;
			c.A0 = c.V0 + 0xFF;
			c.V1 = c.A0 & 0xFF;
			c.V0 = 0xFFU;
			if (c.V1 == c.V0) {
				c.V1 = c.V1 >> 5;
				c.A0 = c.A1;
				c.RA = 0x801AF790;
				CreateEntityWhenInVerticalRange_top(c, m);
			} else {
				c.V1 = c.V1 >> 5;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.S1;
				c.A0 = c.A0 & 0x1F;
				c.V0 = 1;
				c.V1 = pm.ReadU32(c.V1);
				c.V0 = c.V0 << ((int) c.A0 & 31);
				c.V0 = c.V0 & c.V1;
				if (c.V0 == 0) {
					c.A0 = c.A1;
					c.RA = 0x801AF790;
					CreateEntityWhenInVerticalRange_top(c, m);
				}
			}
			// The cursor steps back one 10-byte record, mirroring the forward walk.
			c.V0 = 0x801C0000U;
			c.V0 = pm.ReadU32(c.V0 - 0x47B0);
			c.V0 = c.V0 - 10;
			c.At = 0x801C0000U;
			pm.WriteU32(c.At - 0x47B0, c.V0);
		}
		c.RA = pm.ReadU32(c.SP + 24);
		c.S1 = pm.ReadU32(c.SP + 20);
		c.S0 = pm.ReadU32(c.SP + 16);
		c.SP += 32;
	}

	/// <summary>
	/// Same forward seek as FindFirstEntityToTheRight_top, but on the vertical cursor at - 0x47AC
	/// and keyed on the halfword at +2 of each record.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void FindFirstEntityAbove_top(CpuContext c, IMemory m)
	{
		var pm = (PSMemory) m;
		c.A1 = 0xFFFEU;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int) c.A0 >> 16);
		while (true) {
			Poll(c, m);
			c.V1 = 0x801C0000U;
			c.V1 = pm.ReadU32(c.V1 - 0x47AC);
			c.V0 = pm.ReadU16(c.V1 + 2);
			if (c.V0 == c.A1) {
				c.V0 = (uint) ((int) c.V0 < (int) c.A0 ? 1 : 0);
			} else {
				c.V0 = (uint) ((int) c.V0 < (int) c.A0 ? 1 : 0);
				if (c.V0 == 0)
					break;
			}
			c.V0 = c.V1 + 10;
			c.At = 0x801C0000U;
			pm.WriteU32(c.At - 0x47AC, c.V0);
		}
	}

	/// <summary>
	/// Same backward seek as FindFirstEntityToTheLeft_top, on the vertical cursor and the +2
	/// halfword.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void FindFirstEntityBelow_top(CpuContext c, IMemory m)
	{
		var pm = (PSMemory) m;
		c.A3 = 0xFFFFU;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int) c.A0 >> 16);
		c.A2 = 0xFFFEU;
		while (true) {
			Poll(c, m);
			c.A1 = 0x801C0000U;
			c.A1 = pm.ReadU32(c.A1 - 0x47AC);
			c.V1 = pm.ReadU16(c.A1 + 2);
			if (c.V1 == c.A3) {
				c.V0 = (uint) ((int) c.A0 < (int) c.V1 ? 1 : 0);
			} else {
				c.V0 = (uint) ((int) c.A0 < (int) c.V1 ? 1 : 0);
				if (c.V0 == 0 || c.V1 == c.A2)
					break;
			}
			c.V0 = c.A1 - 10;
			c.At = 0x801C0000U;
			pm.WriteU32(c.At - 0x47AC, c.V0);
		}
	}

	/// <summary>
	/// Vertical twin of CreateEntitiesToTheRight_top, using the +2 halfword, the direction byte at
	/// - 0x47A4 and the delta halfword at 0x8009790C. It repositions through the routine at
	/// 0x801AF7C8 and spawns through CreateEntityWhenInHorizontalRange_top, which filters on the
	/// other axis.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void CreateEntitiesAbove_top(CpuContext c, IMemory m)
	{
		var pm = (PSMemory) m;
		c.V0 = 0x801C0000U;
		c.V0 = pm.ReadU8(c.V0 - 0x47A4);
		c.SP -= 32U;
		pm.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		pm.WriteU32(c.SP + 24, c.RA);
		if (c.V0 == 0) {
			pm.WriteU32(c.SP + 20, c.S1);
		} else {
			pm.WriteU32(c.SP + 20, c.S1);
			c.A0 = 0x80090000U;
			c.A0 = pm.ReadU16(c.A0 + 0x790C);
			c.A0 = c.S0 - c.A0;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int) c.A0 >> 16);
			c.RA = 0x801AF8A8;
			Dispatcher.Call(c, m, 0x801AF7C8U);
			c.At = 0x801C0000U;
			pm.WriteU8(c.At - 0x47A4, (byte)0);
		}
		c.V0 = c.S0 << 16;
		c.S0 = (uint)((int) c.V0 >> 16);
		c.S1 = 0x80090000U;
		c.S1 = c.S1 + 0x7428;
		while (true) {
			Poll(c, m);
			c.A1 = 0x801C0000U;
			c.A1 = pm.ReadU32(c.A1 - 0x47AC);
			c.V1 = pm.ReadU16(c.A1 + 2);
			c.V0 = 0xFFFFU;
			if (c.V1 == c.V0) {
				c.V0 = (uint) ((int) c.S0 < (int) c.V1 ? 1 : 0);
				break;
			}
			c.V0 = (uint) ((int) c.S0 < (int) c.V1 ? 1 : 0);
			if (c.V0 != 0)
				break;
			// Same flag-table test as the horizontal walks, indexed by the high byte of the
			// halfword at +6.
			c.V0 = pm.ReadU16(c.A1 + 6);
			c.V0 = c.V0 >> 8;
			c.A0 = c.V0 + 0xFF;
			c.V1 = c.A0 & 0xFF;
			c.V0 = 0xFFU;
			if (c.V1 == c.V0) {
				c.V1 = c.V1 >> 5;
				c.A0 = c.A1;
				c.RA = 0x801AF930;
				CreateEntityWhenInHorizontalRange_top(c, m);
			} else {
				c.V1 = c.V1 >> 5;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.S1;
				c.A0 = c.A0 & 0x1F;
				c.V0 = 1;
				c.V1 = pm.ReadU32(c.V1);
				c.V0 = c.V0 << ((int) c.A0 & 31);
				c.V0 = c.V0 & c.V1;
				if (c.V0 == 0) {
					c.A0 = c.A1;
					c.RA = 0x801AF930;
					CreateEntityWhenInHorizontalRange_top(c, m);
				}
			}
			c.V0 = 0x801C0000U;
			c.V0 = pm.ReadU32(c.V0 - 0x47AC);
			c.V0 = c.V0 + 10;
			c.At = 0x801C0000U;
			pm.WriteU32(c.At - 0x47AC, c.V0);
		}
		c.RA = pm.ReadU32(c.SP + 24);
		c.S1 = pm.ReadU32(c.SP + 20);
		c.S0 = pm.ReadU32(c.SP + 16);
		c.SP += 32;
	}

	/// <summary>
	/// Vertical twin of CreateEntitiesToTheLeft_top. It clamps the bound to 0, repositions with
	/// FindFirstEntityBelow_top and sets the byte at - 0x47A4 when that byte is clear, then walks
	/// back until 0xFFFE or a record whose +2 halfword is below the bound.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void CreateEntitiesBelow_top(CpuContext c, IMemory m)
	{
		var pm = (PSMemory) m;
		c.SP -= 32U;
		pm.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		c.A0 = c.A0 << 16;
		pm.WriteU32(c.SP + 24, c.RA);
		if ((int) c.A0 >= 0) {
			pm.WriteU32(c.SP + 20, c.S1);
		} else {
			pm.WriteU32(c.SP + 20, c.S1);
			c.S0 = 0U;
		}
		c.V0 = 0x801C0000U;
		c.V0 = pm.ReadU8(c.V0 - 0x47A4);
		if (c.V0 != 0) {
			c.V0 = c.S0 << 16;
		} else {
			c.V0 = c.S0 << 16;
			c.A0 = 0x80090000U;
			c.A0 = pm.ReadU16(c.A0 + 0x790C);
			c.A0 = c.S0 - c.A0;
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int) c.A0 >> 16);
			c.RA = 0x801AF9B8;
			FindFirstEntityBelow_top(c, m);
			c.V0 = 1;
			c.At = 0x801C0000U;
			pm.WriteU8(c.At - 0x47A4, (byte)c.V0);
			c.V0 = c.S0 << 16;
		}
		c.S0 = (uint)((int) c.V0 >> 16);
		c.S1 = 0x80090000U;
		c.S1 = c.S1 + 0x7428;
		while (true) {
			Poll(c, m);
			c.A1 = 0x801C0000U;
			c.A1 = pm.ReadU32(c.A1 - 0x47AC);
			c.V1 = pm.ReadU16(c.A1 + 2);
			c.V0 = 0xFFFEU;
			if (c.V1 == c.V0) {
				c.V0 = (uint) ((int) c.V1 < (int) c.S0 ? 1 : 0);
				break;
			}
			c.V0 = (uint) ((int) c.V1 < (int) c.S0 ? 1 : 0);
			if (c.V0 != 0)
				break;
			c.V0 = pm.ReadU16(c.A1 + 6);
			c.V0 = c.V0 >> 8;
			c.A0 = c.V0 + 0xFF;
			c.V1 = c.A0 & 0xFF;
			c.V0 = 0xFFU;
			if (c.V1 == c.V0) {
				c.V1 = c.V1 >> 5;
				c.A0 = c.A1;
				c.RA = 0x801AFA44;
				CreateEntityWhenInHorizontalRange_top(c, m);
			} else {
				c.V1 = c.V1 >> 5;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.S1;
				c.A0 = c.A0 & 0x1F;
				c.V0 = 1;
				c.V1 = pm.ReadU32(c.V1);
				c.V0 = c.V0 << ((int) c.A0 & 31);
				c.V0 = c.V0 & c.V1;
				if (c.V0 == 0) {
					c.A0 = c.A1;
					c.RA = 0x801AFA44;
					CreateEntityWhenInHorizontalRange_top(c, m);
				}
			}
			c.V0 = 0x801C0000U;
			c.V0 = pm.ReadU32(c.V0 - 0x47AC);
			c.V0 = c.V0 - 10;
			c.At = 0x801C0000U;
			pm.WriteU32(c.At - 0x47AC, c.V0);
		}
		c.RA = pm.ReadU32(c.SP + 24);
		c.S1 = pm.ReadU32(c.SP + 20);
		c.S0 = pm.ReadU32(c.SP + 16);
		c.SP += 32;
	}

	/// <summary>
	/// Runs the room setup first, so WidescreenPatch.PostInitRoomEntities runs after the cursors
	/// and initial spawns are in place.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void InitRoomEntities_top(CpuContext c, IMemory m)
	{
		InitRoomEntities_top_Impl(c, m);
		WidescreenPatch.PostInitRoomEntities(c, m);
	}
	/// <summary>
	/// A0 is scaled by 4 to select one pointer from each of the tables at 0x80180740 and
	/// 0x80180814; these become the horizontal and vertical cursors.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void InitRoomEntities_top_Impl(CpuContext c, IMemory m)
	{
		var pm = (PSMemory) m;
		c.SP -= 32U;
		c.A0 = c.A0 << 2;
		pm.WriteU32(c.SP + 24, c.RA);
		pm.WriteU32(c.SP + 20, c.S1);
		pm.WriteU32(c.SP + 16, c.S0);
		c.At = 0x80180000U;
		c.At = c.At + c.A0;
		c.A1 = pm.ReadU32(c.At + 0x740);
		c.At = 0x80180000U;
		c.At = c.At + c.A0;
		c.V0 = pm.ReadU32(c.At + 0x814);
		c.S1 = 0x80070000U;
		c.S1 = c.S1 + 0x3084;
		c.At = 0x801C0000U;
		pm.WriteU32(c.At - 0x47B0, c.A1);
		c.At = 0x801C0000U;
		pm.WriteU32(c.At - 0x47AC, c.V0);
		// A horizontal list that begins with 0xFFFE is used as it stands. Any other value starts a
		// weighted choice list: after a 2-byte header come 6-byte entries, each holding a weight
		// halfword and a 32-bit list pointer split into a low half at +2 and a high half at +4.
		c.V1 = pm.ReadU16(c.A1);
		c.V0 = 0xFFFEU;
		if (c.V1 == c.V0) {
			c.V0 = c.A1 + 2;
		} else {
			c.V0 = c.A1 + 2;
			c.At = 0x801C0000U;
			pm.WriteU32(c.At - 0x47B0, c.V0);
			c.RA = 0x801AFAE0;
			// Weights are subtracted from the low byte of Random_top's result until the 16-bit
			// remainder goes negative, and A1 counts the entries passed. For 100 with weights 60
			// and 50, the remainder is 40 after the first entry, then -10 stops on the second
			// entry with A1 = 1.
			Random_top(c, m);
			c.A0 = c.V0 & 0xFF;
			c.A1 = 0U;
			while (true) {
				Poll(c, m);
				c.V1 = 0x801C0000U;
				c.V1 = pm.ReadU32(c.V1 - 0x47B0);
				c.V0 = c.V1 + 2;
				c.At = 0x801C0000U;
				pm.WriteU32(c.At - 0x47B0, c.V0);
				c.V0 = pm.ReadU16(c.V1);
				c.V0 = c.A0 - c.V0;
				c.A0 = c.V0;
				c.V0 = c.V0 << 16;
				if ((int) c.V0 < 0) {
					c.V0 = c.V1 + 6;
					break;
				}
				c.V0 = c.V1 + 6;
				c.At = 0x801C0000U;
				pm.WriteU32(c.At - 0x47B0, c.V0);
				c.A1 = c.A1 + 1;
			}
			c.V0 = pm.ReadU16(c.V1 + 4);
			c.V1 = pm.ReadU16(c.V1 + 2);
			c.V0 = c.V0 << 16;
			c.V0 = c.V0 + c.V1;
			c.At = 0x801C0000U;
			pm.WriteU32(c.At - 0x47B0, c.V0);
			// The vertical list comes from the same count: the pointer at old vertical cursor + 4
			// + 4 * A1, assembled from two halfwords, so both lists come from one choice.
			c.V0 = c.A1 << 16;
			c.V0 = (uint)((int) c.V0 >> 14);
			c.V1 = 0x801C0000U;
			c.V1 = pm.ReadU32(c.V1 - 0x47AC);
			c.V0 = c.V0 + 4;
			c.V0 = c.V0 + c.V1;
			c.V1 = pm.ReadU16(c.V0 + 2);
			c.At = 0x801C0000U;
			pm.WriteU32(c.At - 0x47AC, c.V0);
			c.V0 = pm.ReadU16(c.V0);
			c.V1 = c.V1 << 16;
			c.V1 = c.V1 + c.V0;
			c.At = 0x801C0000U;
			pm.WriteU32(c.At - 0x47AC, c.V1);
		}
		// The window runs from the halfword at 0x8007308E minus 64, clamped to 0, up to that
		// halfword plus 320, the same bounds CreateEntityWhenInHorizontalRange_top_Impl applies.
		c.A0 = pm.ReadU16(c.S1 + 10);
		c.V0 = c.A0 - 64;
		c.A1 = c.V0;
		c.V0 = c.V0 << 16;
		if ((int) c.V0 >= 0) {
			c.S0 = c.A0 + 320;
		} else {
			c.S0 = c.A0 + 320;
			c.A1 = 0U;
		}
		c.A0 = c.A1 << 16;
		c.At = 0x801C0000U;
		// Clearing both direction bytes lets the first CreateEntitiesToTheRight_top call walk
		// forward without repositioning.
		pm.WriteU8(c.At - 0x47A8, (byte)0);
		c.At = 0x801C0000U;
		pm.WriteU8(c.At - 0x47A4, (byte)0);
		c.A0 = (uint)((int) c.A0 >> 16);
		c.RA = 0x801AFBB8;
		FindFirstEntityToTheRight_top(c, m);
		c.A0 = c.S0 << 16;
		c.A0 = (uint)((int) c.A0 >> 16);
		c.RA = 0x801AFBC4;
		CreateEntitiesToTheRight_top(c, m);
		// The vertical start, the halfword at 0x80073092 plus 288, is passed to the routine at
		// 0x801AF7C8.
		c.A0 = pm.ReadU16(c.S1 + 14);
		c.A0 = c.A0 + 288;
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int) c.A0 >> 16);
		c.RA = 0x801AFBDC;
		Dispatcher.Call(c, m, 0x801AF7C8U);
		c.RA = pm.ReadU32(c.SP + 24);
		c.S1 = pm.ReadU32(c.SP + 20);
		c.S0 = pm.ReadU32(c.SP + 16);
		c.SP += 32;
	}

	/// <summary>
	/// A false result from PreHook.Run skips the standard update entirely.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void UpdateRoomPosition_top(CpuContext c, IMemory m)
	{
		if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m))
			return;
		UpdateRoomPosition_top_Impl(c, m);
	}
	/// <summary>
	/// The word at 0x80097908 is a signed horizontal delta: a positive value spawns rightward up to
	/// the halfword at 0x8007308E plus 320, a negative value spawns leftward down to that halfword
	/// minus 64, and zero does nothing. The word at 0x8009790C does the same vertically from the
	/// halfword at 0x80073092, sending positive values to CreateEntitiesAbove_top at plus 288 and
	/// negative values to CreateEntitiesBelow_top at minus 64.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void UpdateRoomPosition_top_Impl(CpuContext c, IMemory m)
	{
		var pm = (PSMemory) m;
		c.V0 = 0x80090000U;
		c.V0 = pm.ReadU32(c.V0 + 0x7908);
		c.SP -= 24U;
		pm.WriteU32(c.SP + 16, c.S0);
		c.S0 = 0x80070000U;
		c.S0 = c.S0 + 0x3084;
		if (c.V0 == 0)
		{
			pm.WriteU32(c.SP + 20, c.RA);
		}
		else
		{
			pm.WriteU32(c.SP + 20, c.RA);
			c.A0 = 0x80070000U;
			c.A0 = pm.ReadU16(c.A0 + 0x308E);
			if ((int) c.V0 > 0)
			{
				c.A0 = c.A0 + 320;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int) c.A0 >> 16);
				c.RA = 0x801AFC34;
				CreateEntitiesToTheRight_top(c, m);
			}
			else
			{
				c.A0 = c.A0 - 64;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int) c.A0 >> 16);
				c.RA = 0x801AFC4C;
				CreateEntitiesToTheLeft_top(c, m);
			}
		}
		c.V0 = 0x80090000U;
		c.V0 = pm.ReadU32(c.V0 + 0x790C);
		if (c.V0 != 0)
		{
			// Both axes are checked on every call, so a diagonal move runs a horizontal pass and
			// then a vertical pass.
			c.A0 = pm.ReadU16(c.S0 + 14);
			if ((int) c.V0 > 0)
			{
				c.A0 = c.A0 + 288;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int) c.A0 >> 16);
				c.RA = 0x801AFC7C;
				CreateEntitiesAbove_top(c, m);
			}
			else
			{
				c.A0 = c.A0 - 64;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int) c.A0 >> 16);
				c.RA = 0x801AFC94;
				CreateEntitiesBelow_top(c, m);
			}
		}
		c.RA = pm.ReadU32(c.SP + 20);
		c.S0 = pm.ReadU32(c.SP + 16);
		c.SP += 24;
	}
}
