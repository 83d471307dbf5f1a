/*
 * Entity helper routines that work directly on a shared CpuContext register file and PSMemory.
 * Arguments arrive in A0–A3 and results return in V0, and any routine that calls another first
 * saves RA and the S registers it uses in a frame taken from SP. Many routines load the
 * current-entity pointer from the word at 0x80070000 - 15432 and read or write its fields at fixed
 * offsets, for example words +8/+12 and halfwords +44/+46. The angle helpers chain together: the
 * GetAngle* routines build sign-extended 16-bit differences of the +2 and +6 halfwords and pass
 * them to Ratan2Shifted_wrp or SoTN_main.ratan2, and SetEntityVelocityFromAngle_wrp calls
 * GetSineScaled_wrp twice. Each loop calls Interrupts.Poll once per pass, and the indirect call
 * goes through Dispatcher.Call with an address read from memory.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled {
	public static partial class SoTN_wrp {
		/// <summary>
		/// Scans 188-byte slots from A0 up to, but not including, A1, using unsigned compares. The
		/// first slot whose halfword at +38 is zero is passed to DestroyEntity_wrp and its address
		/// is returned in V0. The result is 0 when A0 &gt;= A1 or no slot qualifies. Example:
		/// A0=0x1000 and A1=0x1178 check 0x1000 and 0x10BC only, because 0x10BC+188 equals A1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AllocEntity_wrp(CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			// The 24-byte frame holds S0 at +16 and RA at +20, and both are restored on every exit
			// path.
			c.SP = c.SP - 24u;
			ram.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			c.V0 = (c.S0 < c.A1) ? 1u : 0u;
			bool found = false;
			if (c.V0 == 0) {
				ram.WriteU32(c.SP + 20u, c.RA);
			} else {
				ram.WriteU32(c.SP + 20u, c.RA);
				do {
					// Runs once per slot, so interrupts are serviced during a long scan.
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.V0 = ram.ReadU16(c.S0 + 38u);
					if (c.V0 == 0) {
						c.A0 = c.S0;
						c.RA = 0x8018BEA0;
						DestroyEntity_wrp(c, m);
						// V0 is rebuilt from S0 after the call, so the result is the slot address
						// whatever DestroyEntity_wrp leaves in V0.
						c.V0 = c.S0;
						found = true;
						break;
					}
					c.S0 = c.S0 + 188u;
					c.V0 = (c.S0 < c.A1) ? 1u : 0u;
				} while (c.V0 != 0);
			}
			if (!found) {
				// Reached when the range is empty or no slot has a zero halfword at +38.
				c.V0 = 0u;
			}
			c.RA = ram.ReadU32(c.SP + 20u);
			c.S0 = ram.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
			return;
		}
		/// <summary>
		/// Reads a signed halfword from a 256-entry table at 0x80180000+2708, indexed by
		/// A0&amp;255. It multiplies that entry by the sign-extended low half of A1 as a 64-bit
		/// product, then returns the low 32 bits in V0, which also stay in LO; HI gets the upper
		/// bits. Example: A0=0x1FF uses index 255, at byte offset 510.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetSineScaled_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.A0 = c.A0 & 255u;
			c.A0 = c.A0 << 1;
			c.At = 0x80180000;
			c.At = c.At + c.A0;
			c.V0 = (uint)(short)ram.ReadU16(c.At + 2708u);
			// The shift pair sign-extends bits 0–15, so A1=0x0001FFFF becomes -1.
			c.A1 = c.A1 << 16;
			c.A1 = (uint)((int)c.A1 >> 16);
			{ long temphiloresult = (long)(int)c.V0 * (long)(int)c.A1; c.LO = (uint)temphiloresult; c.HI = (uint)(temphiloresult >> 32); };
			c.V0 = c.LO;
			return;
		}
		/// <summary>
		/// Uses the same 256-entry table as GetSineScaled_wrp without scaling. The index wraps, so
		/// A0=256 reads entry 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetSine_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.A0 = c.A0 & 255u;
			c.A0 = c.A0 << 1;
			c.At = 0x80180000;
			c.At = c.At + c.A0;
			c.V0 = (uint)(short)ram.ReadU16(c.At + 2708u);
			return;
		}
		/// <summary>
		/// Stores table(A0&amp;255)*mag into the current entity's word +8 and
		/// table((A0-64)&amp;255)*mag into +12, where mag is the sign-extended low half of A1. The
		/// second index is a quarter of the table earlier. Example: A0=64 uses entries 64 and 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetEntityVelocityFromAngle_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.SP = c.SP - 32u;
			ram.WriteU32(c.SP + 16u, c.S0);
			// S0 and S1 keep the index and magnitude across both calls, which is why they are
			// saved in the 32-byte frame.
			c.S0 = c.A0;
			c.A0 = c.S0 & 255u;
			ram.WriteU32(c.SP + 20u, c.S1);
			c.S1 = c.A1 << 16;
			c.S1 = (uint)((int)c.S1 >> 16);
			ram.WriteU32(c.SP + 24u, c.RA);
			c.A1 = c.S1;
			c.RA = 0x8018BF40;
			GetSineScaled_wrp(c, m);
			c.S0 = c.S0 - 64u;
			c.A0 = c.S0 & 255u;
			c.V1 = 0x80070000;
			// The current-entity pointer is reloaded after each call instead of being kept in a
			// register across it.
			c.V1 = ram.ReadU32(c.V1 - 15432u);
			c.A1 = c.S1;
			ram.WriteU32(c.V1 + 8u, c.V0);
			c.RA = 0x8018BF5C;
			GetSineScaled_wrp(c, m);
			c.V1 = 0x80070000;
			c.V1 = ram.ReadU32(c.V1 - 15432u);
			ram.WriteU32(c.V1 + 12u, c.V0);
			c.RA = ram.ReadU32(c.SP + 24u);
			c.S1 = ram.ReadU32(c.SP + 20u);
			c.S0 = ram.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
			return;
		}
		/// <summary>
		/// Sign-extends both inputs to 16 bits and swaps them, so ratan2 receives A0 = old A1 and
		/// A1 = old A0. The result is shifted right arithmetically by 4, offset by 64 and wrapped
		/// to 0..255. Example: 1024 gives (64+64)&amp;255 = 128, and -1024 gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Ratan2Shifted_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.SP = c.SP - 24u;
			ram.WriteU32(c.SP + 16u, c.RA);
			c.A1 = c.A1 << 16;
			c.V0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A1 >> 16);
			c.A1 = (uint)((int)c.V0 >> 16);
			c.RA = 0x8018BFA0;
			SoTN_main.ratan2(c, m);
			c.V0 = (uint)((int)c.V0 >> 4);
			c.V0 = c.V0 + 64u;
			c.V0 = c.V0 & 255u;
			c.RA = ram.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
			return;
		}
		/// <summary>
		/// Passes the +2 difference (entity A1 minus entity A0) as A0 and the +6 difference as A1.
		/// Both are truncated to signed 16 bits before Ratan2Shifted_wrp swaps them into ratan2's
		/// order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetAngleBetweenEntitiesShifted_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.SP = c.SP - 24u;
			ram.WriteU32(c.SP + 16u, c.RA);
			c.V0 = ram.ReadU16(c.A1 + 2u);
			c.A2 = ram.ReadU16(c.A0 + 2u);
			c.A1 = ram.ReadU16(c.A1 + 6u);
			c.V1 = ram.ReadU16(c.A0 + 6u);
			c.V0 = c.V0 - c.A2;
			c.A1 = c.A1 - c.V1;
			c.V0 = c.V0 << 16;
			c.A1 = c.A1 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.A1 = (uint)((int)c.A1 >> 16);
			c.RA = 0x8018BFF0;
			Ratan2Shifted_wrp(c, m);
			c.V0 = c.V0 & 255u;
			c.RA = ram.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
			return;
		}
		/// <summary>
		/// Measures from the current entity to the point (A0, A1): the entity's +2 and +6 halfwords
		/// are subtracted from the point's coordinates, and each difference is truncated to signed
		/// 16 bits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetAnglePointToEntityShifted_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.V0 = 0x80070000;
			c.V0 = ram.ReadU32(c.V0 - 15432u);
			c.SP = c.SP - 24u;
			ram.WriteU32(c.SP + 16u, c.RA);
			c.V1 = ram.ReadU16(c.V0 + 2u);
			c.V0 = ram.ReadU16(c.V0 + 6u);
			c.A0 = c.A0 - c.V1;
			c.A1 = c.A1 - c.V0;
			c.A0 = c.A0 << 16;
			c.A1 = c.A1 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A1 = (uint)((int)c.A1 >> 16);
			c.RA = 0x8018C038;
			Ratan2Shifted_wrp(c, m);
			c.V0 = c.V0 & 255u;
			c.RA = ram.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
			return;
		}
		/// <summary>
		/// Moves A1 toward A2 by at most A0, wrapping at 256. Bit 7 of A2-A1 gives the direction
		/// and its low byte the distance. If A0&amp;255 is below that distance, the result is
		/// (A1±A0)&amp;255; otherwise it is A2&amp;255. Example: A1=250, A2=4, A0=3 gives a
		/// difference of -246, low byte 10, so the result is (250+3)&amp;255 = 253.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AdjustValueWithinThreshold_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			c.A3 = c.A1;
			c.T0 = c.A2;
			c.A2 = c.A2 - c.A1;
			c.V0 = c.A2 << 24;
			if ((int)c.V0 >= 0) {
				c.A1 = c.A2;
				c.V0 = c.A1;
			} else {
				c.A1 = c.A2;
				// A negative byte difference is negated so V1 holds its magnitude, for example
				// 0xF6 becomes 10.
				c.V0 = 0u - c.A2;
			}
			c.V1 = c.V0 & 255u;
			c.V0 = c.A0 & 255u;
			c.V0 = (c.V0 < c.V1) ? 1u : 0u;
			if (c.V0 != 0) {
				c.V0 = c.A1 << 24;
				if ((int)c.V0 >= 0) {
					c.V0 = c.A3 + c.A0;
				} else {
					c.V0 = c.A3 + c.A0;
					c.V0 = c.A3 - c.A0;
				}
				c.V0 = c.V0 & 255u;
				return;
			}
			c.V0 = c.T0 & 255u;
			return;
		}
		/// <summary>
		/// Writes (rcos value * mag)/16 into the current entity's word +8 and (rsin value * mag)/16
		/// into +12. The angle is A0&amp;65535, and mag is A1 sign-extended from 16 bits. S1 and S0
		/// keep these two values across both calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UnkEntityFunc0_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.SP = c.SP - 32u;
			ram.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A1;
			ram.WriteU32(c.SP + 20u, c.S1);
			c.S1 = c.A0 & 65535u;
			ram.WriteU32(c.SP + 24u, c.RA);
			c.A0 = c.S1;
			c.RA = 0x8018C0C4;
			SoTN_main.rcos(c, m);
			c.S0 = c.S0 << 16;
			c.S0 = (uint)((int)c.S0 >> 16);
			{ long temphiloresult = (long)(int)c.V0 * (long)(int)c.S0; c.LO = (uint)temphiloresult; c.HI = (uint)(temphiloresult >> 32); };
			c.V1 = 0x80070000;
			c.V1 = ram.ReadU32(c.V1 - 15432u);
			c.V0 = c.LO;
			if ((int)c.V0 >= 0) {
				c.A0 = c.S1;
			} else {
				c.A0 = c.S1;
				// Adding 15 before the arithmetic shift makes negative products round toward zero,
				// for example -17 gives -1 rather than -2.
				c.V0 = c.V0 + 15u;
			}
			c.V0 = (uint)((int)c.V0 >> 4);
			ram.WriteU32(c.V1 + 8u, c.V0);
			c.RA = 0x8018C0F4;
			SoTN_main.rsin(c, m);
			{ long temphiloresult = (long)(int)c.V0 * (long)(int)c.S0; c.LO = (uint)temphiloresult; c.HI = (uint)(temphiloresult >> 32); };
			c.V1 = 0x80070000;
			c.V1 = ram.ReadU32(c.V1 - 15432u);
			c.V0 = c.LO;
			if ((int)c.V0 < 0) {
				c.V0 = c.V0 + 15u;
			}
			c.V0 = (uint)((int)c.V0 >> 4);
			ram.WriteU32(c.V1 + 12u, c.V0);
			c.RA = ram.ReadU32(c.SP + 24u);
			c.S1 = ram.ReadU32(c.SP + 20u);
			c.S0 = ram.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
			return;
		}
		/// <summary>
		/// Same swap and sign extension as Ratan2Shifted_wrp, but returns the ratan2 result masked
		/// to 16 bits. A result of -1 therefore becomes 65535.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Ratan2_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.SP = c.SP - 24u;
			ram.WriteU32(c.SP + 16u, c.RA);
			c.A1 = c.A1 << 16;
			c.V0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A1 >> 16);
			c.A1 = (uint)((int)c.V0 >> 16);
			c.RA = 0x8018C14C;
			SoTN_main.ratan2(c, m);
			c.V0 = c.V0 & 65535u;
			c.RA = ram.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
			return;
		}
		/// <summary>
		/// Reads the four fields sign-extended and passes the +6 difference as A0 and the +2
		/// difference as A1 directly to ratan2. The differences are not truncated back to 16 bits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetAngleBetweenEntities_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.SP = c.SP - 24u;
			ram.WriteU32(c.SP + 16u, c.RA);
			c.A2 = (uint)(short)ram.ReadU16(c.A1 + 2u);
			c.V1 = (uint)(short)ram.ReadU16(c.A1 + 6u);
			c.V0 = (uint)(short)ram.ReadU16(c.A0 + 6u);
			c.A1 = (uint)(short)ram.ReadU16(c.A0 + 2u);
			c.A0 = c.V1 - c.V0;
			c.A1 = c.A2 - c.A1;
			c.RA = 0x8018C184;
			SoTN_main.ratan2(c, m);
			c.V0 = c.V0 & 65535u;
			c.RA = ram.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
			return;
		}
		/// <summary>
		/// Point-minus-current-entity differences are truncated to signed 16 bits and passed to
		/// ratan2 with the +6 difference first. The result is masked to 16 bits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetAnglePointToEntity_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.V0 = 0x80070000;
			c.V0 = ram.ReadU32(c.V0 - 15432u);
			c.SP = c.SP - 24u;
			ram.WriteU32(c.SP + 16u, c.RA);
			c.V1 = ram.ReadU16(c.V0 + 2u);
			c.A2 = ram.ReadU16(c.V0 + 6u);
			c.V0 = c.A0 - c.V1;
			c.A0 = c.A1 - c.A2;
			c.A0 = c.A0 << 16;
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A1 = (uint)((int)c.V0 >> 16);
			c.RA = 0x8018C1CC;
			SoTN_main.ratan2(c, m);
			c.V0 = c.V0 & 65535u;
			c.RA = ram.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
			return;
		}
		/// <summary>
		/// Same stepping as AdjustValueWithinThreshold_wrp, on 4096-unit values. Bit 11 of A2-A1
		/// selects the direction, and (2048-diff)&amp;2047 gives the distance on that side.
		/// Example: A1=100, A2=4000 gives diff 3900, distance 196, so a step of 10 yields 90.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetNormalizedAngle_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			c.A3 = c.A1;
			c.T0 = c.A2;
			c.A2 = c.A2 - c.A1;
			c.V0 = c.A2 & 2048u;
			if (c.V0 == 0) {
				c.A1 = c.A2;
				c.V0 = c.A1;
			} else {
				c.A1 = c.A2;
				c.V0 = 2048u - c.A2;
				c.V0 = c.V0 & 2047u;
			}
			c.V1 = c.V0 & 65535u;
			c.V0 = c.A0 & 65535u;
			c.V0 = (c.V0 < c.V1) ? 1u : 0u;
			if (c.V0 != 0) {
				c.V0 = c.A1 & 2048u;
				if (c.V0 == 0) {
					c.V0 = c.A3 + c.A0;
				} else {
					c.V0 = c.A3 + c.A0;
					c.V0 = c.A3 - c.A0;
				}
				c.V0 = c.V0 & 65535u;
				return;
			}
			c.V0 = c.T0 & 65535u;
			return;
		}
		/// <summary>
		/// Sets the current entity's halfword +44 to A0&amp;255 and clears +46, +80 and +82.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetStep_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.V0 = 0x80070000;
			c.V0 = ram.ReadU32(c.V0 - 15432u);
			c.A0 = c.A0 & 255u;
			ram.WriteU16(c.V0 + 44u, (ushort) c.A0);
			ram.WriteU16(c.V0 + 46u, (ushort) 0);
			ram.WriteU16(c.V0 + 80u, (ushort) 0);
			ram.WriteU16(c.V0 + 82u, (ushort) 0);
			return;
		}
		/// <summary>
		/// Like SetStep_wrp, but writes A0&amp;255 to +46 and leaves +44 unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetSubStep_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.V0 = 0x80070000;
			c.V0 = ram.ReadU32(c.V0 - 15432u);
			c.A0 = c.A0 & 255u;
			ram.WriteU16(c.V0 + 46u, (ushort) c.A0);
			ram.WriteU16(c.V0 + 80u, (ushort) 0);
			ram.WriteU16(c.V0 + 82u, (ushort) 0);
			return;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityExplosionSpawn_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.SP = c.SP - 24u;
			ram.WriteU32(c.SP + 16u, c.S0);
			// S0 keeps the original A0 across the sound call.
			c.S0 = c.A0;
			c.A0 = c.A1 & 65535u;
			ram.WriteU32(c.SP + 20u, c.RA);
			if (c.A0 != 0) {
				c.RA = 0x8018C29C;
				PlaySfxPositional_wrp(c, m);
			}
			c.V1 = c.S0 & 65535u;
			c.V0 = 255u;
			if (c.V1 != c.V0) {
				c.V0 = 2u;
				c.V1 = 0x80070000;
				c.V1 = ram.ReadU32(c.V1 - 15432u);
				// Byte +25 and halfword +86 are cleared, +38 becomes 2, and word +40 receives the
				// fixed address 0x80190000-10092.
				ram.WriteU8(c.V1 + 25u, (byte) 0);
				c.A0 = 0x80070000;
				c.A0 = ram.ReadU32(c.A0 - 15432u);
				ram.WriteU16(c.V1 + 38u, (ushort) c.V0);
				c.V0 = 0x80190000 - 10092u;
				ram.WriteU32(c.V1 + 40u, c.V0);
				ram.WriteU16(c.V1 + 48u, (ushort) c.S0);
				ram.WriteU16(c.V1 + 86u, (ushort) 0);
				ram.WriteU16(c.A0 + 44u, (ushort) 0);
				ram.WriteU16(c.A0 + 46u, (ushort) 0);
			} else {
				c.V0 = 2u;
				c.A0 = 0x80070000;
				c.A0 = ram.ReadU32(c.A0 - 15432u);
				c.RA = 0x8018C2BC;
				DestroyEntity_wrp(c, m);
			}
			c.RA = ram.ReadU32(c.SP + 20u);
			c.S0 = ram.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
			return;
		}
		/// <summary>
		/// Copies four consecutive halfwords from the record at A0 into the current entity at +84,
		/// +86, +90 and +22. The fifth halfword n is stored at +58 and used as the index of a
		/// 40-byte record in the table whose base is the word at 0x80040000-14328. Fields of that
		/// record are copied to +62, +64, +66, +60, +70, +71 and +52.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeEntity_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.A1 = 0x80070000;
			c.A1 = ram.ReadU32(c.A1 - 15432u);
			c.V0 = ram.ReadU16(c.A0);
			c.A0 = c.A0 + 2u;
			ram.WriteU16(c.A1 + 84u, (ushort) c.V0);
			c.V0 = ram.ReadU16(c.A0);
			c.A0 = c.A0 + 2u;
			ram.WriteU16(c.A1 + 86u, (ushort) c.V0);
			c.V0 = ram.ReadU16(c.A0);
			c.A0 = c.A0 + 2u;
			ram.WriteU16(c.A1 + 90u, (ushort) c.V0);
			c.V0 = ram.ReadU16(c.A0);
			ram.WriteU16(c.A1 + 22u, (ushort) c.V0);
			c.V1 = ram.ReadU16(c.A0 + 2u);
			// (n*4+n)*8 = n*40. For example, n=3 selects byte offset 120.
			c.V0 = c.V1 << 2;
			c.V0 = c.V0 + c.V1;
			ram.WriteU16(c.A1 + 58u, (ushort) c.V1);
			c.V1 = 0x80040000;
			c.V1 = ram.ReadU32(c.V1 - 14328u);
			c.V0 = c.V0 << 3;
			c.V0 = c.V0 + c.V1;
			c.V1 = ram.ReadU16(c.V0 + 4u);
			ram.WriteU16(c.A1 + 62u, (ushort) c.V1);
			c.V1 = ram.ReadU16(c.V0 + 6u);
			ram.WriteU16(c.A1 + 64u, (ushort) c.V1);
			c.V1 = ram.ReadU16(c.V0 + 8u);
			ram.WriteU16(c.A1 + 66u, (ushort) c.V1);
			c.V1 = ram.ReadU16(c.V0 + 12u);
			ram.WriteU16(c.A1 + 60u, (ushort) c.V1);
			c.V1 = ram.ReadU8(c.V0 + 34u);
			ram.WriteU8(c.A1 + 70u, (byte) c.V1);
			c.A0 = 0x80070000;
			c.A0 = ram.ReadU32(c.A0 - 15432u);
			c.V1 = ram.ReadU8(c.V0 + 35u);
			ram.WriteU8(c.A0 + 71u, (byte) c.V1);
			c.A0 = 0x80070000;
			c.A0 = ram.ReadU32(c.A0 - 15432u);
			c.V0 = ram.ReadU32(c.V0 + 36u);
			ram.WriteU32(c.A0 + 52u, c.V0);
			// Halfwords +16, +18 and +46 are cleared, and +44 is incremented.
			c.V0 = ram.ReadU16(c.A0 + 44u);
			c.V1 = ram.ReadU16(c.A0 + 36u);
			ram.WriteU16(c.A0 + 16u, (ushort) 0);
			ram.WriteU16(c.A0 + 18u, (ushort) 0);
			ram.WriteU16(c.A0 + 46u, (ushort) 0);
			c.V0 = c.V0 + 1u;
			if (c.V1 != 0) {
				ram.WriteU16(c.A0 + 44u, (ushort) c.V0);
				return;
			}
			// When +36 was zero, it is set to the halfword at 0x80090000+29704 minus 12.
			ram.WriteU16(c.A0 + 44u, (ushort) c.V0);
			c.V0 = 0x80090000;
			c.V0 = ram.ReadU16(c.V0 + 29704u);
			c.V0 = c.V0 - 12u;
			ram.WriteU16(c.A0 + 36u, (ushort) c.V0);
			return;
		}
		/// <summary>
		/// Increments halfword +44 of the entity at A0 only when it is zero, so it moves from 0 to
		/// 1 once and then stays.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityDummy_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.V0 = ram.ReadU16(c.A0 + 44u);
			if (c.V0 == 0) {
				c.V0 = ram.ReadU16(c.A0 + 44u);
				c.V0 = c.V0 + 1u;
				ram.WriteU16(c.A0 + 44u, (ushort) c.V0);
			}
			return;
		}
		/// <summary>
		/// Steps from the current entity's +2 and +6 halfwords through up to A1 (signed 16-bit)
		/// halfword pairs at A0, calling the routine stored at 0x80040000-14404 for each point. Its
		/// result word at SP+16 decides a hit, and the function returns 2 on a hit, or 0 otherwise.
		/// A zero word at +8 of the current entity also returns 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UnkCollisionFunc_wrp(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
			PSMemory ram = (PSMemory)m;
			c.V0 = c.A1;
			c.A1 = 0x80070000;
			c.A1 = ram.ReadU32(c.A1 - 15432u);
			// The 88-byte frame saves RA and S0–S5 at +56..+80; SP+16 is scratch space whose
			// address is passed in A2.
			c.SP = c.SP - 88u;
			ram.WriteU32(c.SP + 80u, c.RA);
			ram.WriteU32(c.SP + 76u, c.S5);
			ram.WriteU32(c.SP + 72u, c.S4);
			ram.WriteU32(c.SP + 68u, c.S3);
			ram.WriteU32(c.SP + 64u, c.S2);
			ram.WriteU32(c.SP + 60u, c.S1);
			ram.WriteU32(c.SP + 56u, c.S0);
			c.S4 = ram.ReadU32(c.A1 + 8u);
			if (c.S4 == 0) {
				c.S0 = c.A0;
			} else {
				c.S0 = c.A0;
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.S1 = ram.ReadU16(c.A1 + 2u);
				c.S3 = ram.ReadU16(c.A1 + 6u);
				bool hit = false;
				if ((int)c.V0 <= 0) {
					c.S2 = 0u;
				} else {
					c.S2 = 0u;
					c.S5 = c.V0;
					do {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						// A negative word at +8 adds each first halfword to the running +2
						// coordinate, and a positive one subtracts it. The second halfword is
						// always added to the +6 coordinate.
						if ((int)c.S4 < 0) {
							c.V0 = ram.ReadU16(c.S0);
							c.S0 = c.S0 + 2u;
							c.V0 = c.S1 + c.V0;
						} else {
							c.V0 = ram.ReadU16(c.S0);
							c.S0 = c.S0 + 2u;
							c.V0 = c.S1 - c.V0;
						}
						c.S1 = c.V0;
						c.A0 = c.S1 << 16;
						c.A0 = (uint)((int)c.A0 >> 16);
						c.A2 = c.SP + 16u;
						c.A3 = 0u;
						c.A1 = ram.ReadU16(c.S0);
						c.V0 = 0x80040000;
						c.V0 = ram.ReadU32(c.V0 - 14404u);
						c.A1 = c.S3 + c.A1;
						c.S3 = c.A1;
						c.A1 = c.A1 << 16;
						c.A1 = (uint)((int)c.A1 >> 16);
						c.RA = 0x8018C4E4;
						// Receives the point in A0/A1 as signed 16-bit values, the scratch address
						// in A2 and zero in A3.
						ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
						c.V1 = ram.ReadU32(c.SP + 16u);
						c.V0 = c.V1 & 2u;
						if (c.V0 == 0) {
							c.S0 = c.S0 + 2u;
						} else {
							c.S0 = c.S0 + 2u;
							// Bit 1 of the scratch word marks a candidate. Bit 15 rejects it only
							// on the first pair (index 0), since S2 holds the pair index. Example:
							// results 0x8002 then 0x8002 return 2 on the second pair.
							c.V0 = c.V1 & 32768u;
							if (c.V0 == 0) {
								c.V0 = c.S2 << 16;
								hit = true;
							} else {
								c.V0 = c.S2 << 16;
								if (c.V0 != 0) {
									hit = true;
								}
							}
							if (hit) {
								c.V0 = 2u;
								break;
							}
						}
						// S2 counts pairs and is compared, as a signed 16-bit value, against the
						// count in S5.
						c.V0 = c.S2 + 1u;
						c.S2 = c.V0;
						c.V0 = c.V0 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V0 = ((int)c.V0 < (int)c.S5) ? 1u : 0u;
					} while (c.V0 != 0);
				}
				if (!hit) {
					c.V0 = 0u;
				}
			}
			c.RA = ram.ReadU32(c.SP + 80u);
			c.S5 = ram.ReadU32(c.SP + 76u);
			c.S4 = ram.ReadU32(c.SP + 72u);
			c.S3 = ram.ReadU32(c.SP + 68u);
			c.S2 = ram.ReadU32(c.SP + 64u);
			c.S1 = ram.ReadU32(c.SP + 60u);
			c.S0 = ram.ReadU32(c.SP + 56u);
			c.SP = c.SP + 88u;
			return;
		}
	}
}
