/*
 * These routines run on a CPU register context and PSMemory. Each saves its callee-saved registers
 * and RA in a stack frame below SP, takes arguments in A0–A3 and returns its result in V0. Many of
 * them read or write fields of the object whose pointer is stored at global 0x80070000-0x3c48,
 * called the current object below. The angle helpers build x/y deltas from the halfwords at +2 and
 * +6 and hand them to SoTN_main.ratan2, and the velocity helpers write products to +0x8 and +0xC
 * of the current object. RA is set to a fixed value before each call, and the two loops call
 * Interrupts.Poll on every pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_rbo1 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO1_AllocEntity(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			// The 24-byte frame keeps the caller's S0 and RA, because S0 is used as the slot
			// cursor and must be restored before returning.
			c.SP -= 24;
			mem.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			// This is an unsigned start < end test; if A0 >= A1 the loop never runs and V0 ends as
			// 0.
			c.V0 = c.S0 < c.A1 ? 1u : 0u;
			mem.WriteU32(c.SP + 20, c.RA);

			bool found = false;
			if (c.V0 != 0) {
				do {
					Interrupts.Poll(c, m);

					// A zero halfword at +0x26 marks a slot as free; the first such slot stops the
					// scan.
					c.V0 = mem.ReadU16(c.S0 + 0x26);

					if (c.V0 == 0) {
						c.A0 = c.S0;
						c.RA = 0x80198dfc;
						// The free slot goes to DestroyEntity_rbo1 in A0, and its address is then
						// returned in V0.
						DestroyEntity_rbo1(c, m);

						c.V0 = c.S0;
						found = true;
						break;
					}

					// Slots are 0xbc bytes apart. For example, A0=0x1000 and A1=0x1178 check
					// 0x1000 and 0x10BC; then 0x1178 is not below A1, so V0 returns 0.
					c.S0 = c.S0 + 0xbc;
					c.V0 = c.S0 < c.A1 ? 1u : 0u;
				} while (c.V0 != 0);
			}
			if (!found) c.V0 = 0;

			c.RA = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]public static void func_80198E2C(CpuContext c, IMemory m){var mem=(PSMemory)m;
// The low byte of A0 is doubled to index signed halfwords at 0x80180df4. A0=0x103 reads the entry
// at 0x80180dfa. The entry is multiplied by the sign-extended low 16 bits of A1.
c.A0 = c.A0 & 0xff;
c.A0 = c.A0 << 1;
c.At = 0x80180000;
c.At = c.At + c.A0;
c.V0 = (uint)(short)mem.ReadU16(c.At + 0xdf4);
c.A1 = c.A1 << 16;
c.A1 = (uint)((int)c.A1 >> 16);
// The 64-bit signed product is split into LO/HI, and only the low 32 bits are returned.
var r=(long)(int)c.V0 * (long)(int)c.A1;c.LO=(uint)r;c.HI=(uint)(r>>32);
c.V0 = c.LO;
}

		[MethodImpl(MethodImplOptions.NoInlining)]public static void func_80198E58(CpuContext c, IMemory m){var mem=(PSMemory)m;
// This is the same table lookup as func_80198E2C, but it returns the sign-extended entry with no
// multiply.
c.A0 = c.A0 & 0xff;
c.A0 = c.A0 << 1;
c.At = 0x80180000;
c.At = c.At + c.A0;
c.V0 = (uint)(short)mem.ReadU16(c.At + 0xdf4);
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO1_SetEntityVelocityFromAngle(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			// S0 keeps the angle and S1 the sign-extended magnitude, because both are needed again
			// after the first call.
			c.SP = c.SP - 32;mem.WriteU32(c.SP + 16, c.S0);c.S0 = c.A0;c.A0 = c.S0 & 0xff;
mem.WriteU32(c.SP + 20, c.S1);
c.S1 = c.A1 << 16;
c.S1 = (uint)((int)c.S1 >> 16);
mem.WriteU32(c.SP + 24, c.RA);c.A1 = c.S1;c.RA = 0x80198e9c;func_80198E2C(c, m);
// The second lookup uses angle-0x40 wrapped to a byte. Angle 0x40 reads index 0x40 for +0x8 and
// index 0 for +0xC.
c.S0 = c.S0 - 0x40;
c.A0 = c.S0 & 0xff;
c.V1 = 0x80070000;
c.V1 = mem.ReadU32(c.V1 - 0x3c48);
c.A1 = c.S1;
mem.WriteU32(c.V1 + 0x8, c.V0);
c.RA = 0x80198eb8;func_80198E2C(c, m);
c.V1 = 0x80070000;
c.V1 = mem.ReadU32(c.V1 - 0x3c48);
mem.WriteU32(c.V1 + 0xc, c.V0);
c.RA = mem.ReadU32(c.SP + 24);
 c.S1 = mem.ReadU32(c.SP + 20);
 c.S0 = mem.ReadU32(c.SP + 16);
c.SP = c.SP + 32;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO1_Ratan2Shifted(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			c.SP = c.SP - 24;
			mem.WriteU32(c.SP + 16, c.RA);
			c.A1 = c.A1 << 16;
			c.V0 = c.A0 << 16;
			// Both inputs are shifted before either is overwritten, so the swap is safe. ratan2
			// gets the original A1 as its first argument and the original A0 as its second.
			c.A0 = (uint)((int)c.A1 >> 16);
			c.A1 = (uint)((int)c.V0 >> 16);
			c.RA = 0x80198efc;
			SoTN_main.ratan2(c, m);
			// The result is scaled and offset into a byte. A ratan2 result of 0x400 becomes 0x40,
			// then 0x80.
			c.V0 = (uint)((int)c.V0 >> 4);
			c.V0 = c.V0 + 0x40;
			c.V0 = c.V0 & 0xff;
			c.RA = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO1_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			c.SP = c.SP - 24;
			mem.WriteU32(c.SP + 16, c.RA);
			c.V0 = mem.ReadU16(c.A1 + 2);
			c.A2 = mem.ReadU16(c.A0 + 2);
			c.A1 = mem.ReadU16(c.A1 + 6);
			c.V1 = mem.ReadU16(c.A0 + 6);
			// Both deltas are second object minus first (A1 minus A0) and are truncated to signed
			// 16 bits before the swap inside RBO1_Ratan2Shifted.
			c.V0 = c.V0 - c.A2;
			c.A1 = c.A1 - c.V1;
			c.V0 = c.V0 << 16;
			c.A1 = c.A1 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.A1 = (uint)((int)c.A1 >> 16);
			c.RA = 0x80198f4c;
			RBO1_Ratan2Shifted(c, m);
			c.V0 = c.V0 & 0xff;
			c.RA = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO1_GetAnglePointToEntityShifted(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU32(c.V0 - 0x3c48);
			c.SP = c.SP - 24;
			mem.WriteU32(c.SP + 16, c.RA);
			c.V1 = mem.ReadU16(c.V0 + 2);
			c.V0 = mem.ReadU16(c.V0 + 6);
			// The point in A0/A1 minus the current object's +2/+6 gives the delta, truncated to
			// signed 16 bits.
			c.A0 = c.A0 - c.V1;
			c.A1 = c.A1 - c.V0;
			c.A0 = c.A0 << 16;
			c.A1 = c.A1 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A1 = (uint)((int)c.A1 >> 16);
			c.RA = 0x80198f94;
			RBO1_Ratan2Shifted(c, m);
			c.V0 = c.V0 & 0xff;
			c.RA = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO1_AdjustValueWithinThreshold(CpuContext c, IMemory m) {
			c.A3 = c.A1;
			c.T0 = c.A2;
			// Only bit 7 of target minus current sets the direction, so values wrap on a 256
			// circle. A1=0xF0 and A2=0x10 give a low byte of 0x20, which is positive, so the value
			// moves upward through 0.
			c.A2 = c.A2 - c.A1;
			c.V0 = c.A2 << 24;
			if ((int)c.V0 >= 0) {
				c.A1 = c.A2;
				c.V0 = c.A1;
			} else {
				// Negating the difference leaves its magnitude in the low byte; a low byte of 0xE0
				// becomes 0x20.
				c.A1 = c.A2;c.V0 = 0 - c.A2;
			}
			c.V1 = c.V0 & 0xff;
			c.V0 = c.A0 & 0xff;
			// A step smaller than the distance moves current by the step. For example, A0=4,
			// A1=0x10 and A2=0x20 return 0x14. Otherwise the target's low byte is returned.
			c.V0 = c.V0 < c.V1 ? 1u : 0u;
			if (c.V0 == 0) {
				c.V0 = c.A1 << 24;
			} else {
				c.V0 = c.A1 << 24;
				if ((int)c.V0 >= 0) {
					c.V0 = c.A3 + c.A0;
				} else {
					c.V0 = c.A3 + c.A0;
					c.V0 = c.A3 - c.A0;
				}
				c.V0 = c.V0 & 0xff;
				return;
			}
			c.V0 = c.T0 & 0xff;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO1_UnkEntityFunc0(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A1;
            mem.WriteU32(c.SP + 20, c.S1);
			// S1 holds the angle and S0 the magnitude across the rcos and rsin calls.
			c.S1 = c.A0 & 0xffff;
            mem.WriteU32(c.SP + 24, c.RA);
			c.A0 = c.S1;
			c.RA = 0x80199020;
			SoTN_main.rcos(c, m);
			c.S0 = c.S0 << 16;c.S0 = (uint)((int)c.S0 >> 16);
var r=(long)(int)c.V0 * (long)(int)c.S0;c.LO=(uint)r;c.HI=(uint)(r>>32);
c.V1 = 0x80070000;
c.V1 = mem.ReadU32(c.V1 - 0x3c48);
c.V0 = c.LO;
			if ((int)c.V0 >= 0) {
				c.A0 = c.S1;
			} else {
				// Adding 15 before an arithmetic shift by 4 makes negative products round toward
				// zero: -20 gives -1, where a plain shift would give -2.
				c.A0 = c.S1;c.V0 = c.V0 + 0xf;
			}
			c.V0 = (uint)((int)c.V0 >> 4);
            mem.WriteU32(c.V1 + 0x8, c.V0);
			c.RA = 0x80199050;
			SoTN_main.rsin(c, m);
var r2=(long)(int)c.V0 * (long)(int)c.S0;c.LO=(uint)r2;c.HI=(uint)(r2>>32);
			c.V1 = 0x80070000;
			c.V1 = mem.ReadU32(c.V1 - 0x3c48);
			c.V0 = c.LO;
			if ((int)c.V0 < 0) {
				c.V0 = c.V0 + 0xf;
			}
			c.V0 = (uint)((int)c.V0 >> 4);
			mem.WriteU32(c.V1 + 0xc, c.V0);
            c.RA = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO1_Ratan2(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			c.SP = c.SP - 24;
			mem.WriteU32(c.SP + 16, c.RA);
			c.A1 = c.A1 << 16;
			c.V0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A1 >> 16);
			c.A1 = (uint)((int)c.V0 >> 16);
			c.RA = 0x801990a8;
			SoTN_main.ratan2(c, m);
			// Unlike RBO1_Ratan2Shifted, this returns the full low 16 bits of the ratan2 result.
			c.V0 = c.V0 & 0xffff;
			c.RA = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO1_GetAngleBetweenEntities(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			c.SP = c.SP - 24;
			mem.WriteU32(c.SP + 16, c.RA);
			// All four coordinates are sign-extended first and subtracted in 32 bits with no
			// 16-bit truncation. ratan2 gets the y delta in A0 and the x delta in A1.
			c.A2 = (uint)(int)(short)mem.ReadU16(c.A1 + 2);
			c.V1 = (uint)(int)(short)mem.ReadU16(c.A1 + 6);
			c.V0 = (uint)(int)(short)mem.ReadU16(c.A0 + 6);
			c.A1 = (uint)(int)(short)mem.ReadU16(c.A0 + 2);
			c.A0 = c.V1 - c.V0;
			c.A1 = c.A2 - c.A1;
			c.RA = 0x801990e0;
			SoTN_main.ratan2(c, m);
			c.V0 = c.V0 & 0xffff;
			c.RA = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO1_GetAnglePointToEntity(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU32(c.V0 - 0x3c48);
			c.SP = c.SP - 24;
			mem.WriteU32(c.SP + 16, c.RA);
			c.V1 = mem.ReadU16(c.V0 + 2);
			c.A2 = mem.ReadU16(c.V0 + 6);
			// The point minus the current object's position is truncated to 16 bits, then passed
			// as y in A0 and x in A1.
			c.V0 = c.A0 - c.V1;
			c.A0 = c.A1 - c.A2;
			c.A0 = c.A0 << 16;
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A1 = (uint)((int)c.V0 >> 16);
			c.RA = 0x80199128;
			SoTN_main.ratan2(c, m);
			c.V0 = c.V0 & 0xffff;
			c.RA = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO1_GetNormalizedAngle(CpuContext c, IMemory m) {
			c.A3 = c.A1;
			c.T0 = c.A2;
			c.A2 = c.A2 - c.A1;
			// This is like RBO1_AdjustValueWithinThreshold, but on 12-bit angles, where bit 0x800
			// picks the direction. With A1=0x100 and A2=0, the difference 0xFFFFFF00 has that bit
			// set, and the magnitude is (0x800-diff)&0x7ff = 0x100. A step of 0x20 then returns
			// 0xE0.
			c.V0 = c.A2 & 0x800;
			if (c.V0 == 0) {
				c.A1 = c.A2;
				c.V0 = c.A1;
			} else {
				c.A1 = c.A2;
				c.V0 = 0x800;
				c.V0 = c.V0 - c.A2;
				c.V0 = c.V0 & 0x7ff;
			}
			c.V1 = c.V0 & 0xffff;
			c.V0 = c.A0 & 0xffff;
			c.V0 = c.V0 < c.V1 ? 1u : 0u;
			if (c.V0 == 0) {
				c.V0 = c.A1 & 0x800;
			} else {
				c.V0 = c.A1 & 0x800;
				if (c.V0 == 0) {
					c.V0 = c.A3 + c.A0;
				} else {
					c.V0 = c.A3 + c.A0;
					c.V0 = c.A3 - c.A0;
				}
				c.V0 = c.V0 & 0xffff;
				return;
			}
			c.V0 = c.T0 & 0xffff;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]public static void func_8019919C(CpuContext c, IMemory m){var mem=(PSMemory)m;
c.V0 = 0x80070000;
c.V0 = mem.ReadU32(c.V0 - 0x3c48);
c.A0 = c.A0 & 0xff;
// Sets +0x2c to the low byte of A0 and zeroes +0x2e, +0x50 and +0x52.
mem.WriteU16(c.V0 + 0x2c, (ushort)c.A0);
mem.WriteU16(c.V0 + 0x2e, (ushort)0x0);
mem.WriteU16(c.V0 + 0x50, (ushort)0x0);
mem.WriteU16(c.V0 + 0x52, (ushort)0x0);
}

		[MethodImpl(MethodImplOptions.NoInlining)]public static void func_801991BC(CpuContext c, IMemory m){var mem=(PSMemory)m;
c.V0 = 0x80070000;
c.V0 = mem.ReadU32(c.V0 - 0x3c48);
c.A0 = c.A0 & 0xff;
// Like func_8019919C, but it leaves +0x2c unchanged.
mem.WriteU16(c.V0 + 0x2e, (ushort)c.A0);
mem.WriteU16(c.V0 + 0x50, (ushort)0x0);
mem.WriteU16(c.V0 + 0x52, (ushort)0x0);
}

		[MethodImpl(MethodImplOptions.NoInlining)]public static void RBO1_EntityExplosionSpawn(CpuContext c, IMemory m){var mem=(PSMemory)m;
c.SP = c.SP - 24;
mem.WriteU32(c.SP + 16, c.S0);
c.S0 = c.A0;
c.A0 = c.A1 & 0xffff;
// The positional sound call is made only when the low 16 bits of A1 are nonzero; that value goes
// in A0.
if (c.A0 == 0x0) {
mem.WriteU32(c.SP + 20, c.RA);
} else {
mem.WriteU32(c.SP + 20, c.RA);
c.RA = 0x801991f8;
RBO1_PlaySfxPositional(c, m);
}
c.V1 = c.S0 & 0xffff;
c.V0 = 0xff;
// A low halfword of 0xff in the first argument destroys the current object instead of setting it
// up.
if (c.V1 == c.V0) {
c.V0 = 0x2;
c.A0 = 0x80070000;
c.A0 = mem.ReadU32(c.A0 - 0x3c48);
c.RA = 0x80199218;
DestroyEntity_rbo1(c, m);
} else {
c.V0 = 0x2;
c.V1 = 0x80070000;
c.V1 = mem.ReadU32(c.V1 - 0x3c48);
mem.WriteU8(c.V1 + 0x19, (byte)0x0);
c.A0 = 0x80070000;
c.A0 = mem.ReadU32(c.A0 - 0x3c48);
mem.WriteU16(c.V1 + 0x26, (ushort)c.V0);
c.V0 = 0x801a0000;
c.V0 = c.V0 - 0x5810;
// Stores the address 0x801a0000-0x5810 = 0x8019A7F0 at +0x28. The first argument's low halfword
// goes to +0x30.
mem.WriteU32(c.V1 + 0x28, c.V0);
mem.WriteU16(c.V1 + 0x30, (ushort)c.S0);
mem.WriteU16(c.V1 + 0x56, (ushort)0x0);
mem.WriteU16(c.A0 + 0x2c, (ushort)0x0);
mem.WriteU16(c.A0 + 0x2e, (ushort)0x0);
}
c.RA = mem.ReadU32(c.SP + 20);
 c.S0 = mem.ReadU32(c.SP + 16);
c.SP = c.SP + 24;
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO1_InitializeEntity(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			c.A1 = 0x80070000;
			c.A1 = mem.ReadU32(c.A1 - 0x3c48);
			// A0 walks a record of halfwords: the first three go to +0x54, +0x56 and +0x5a, and
			// the fourth to +0x16.
			c.V0 = mem.ReadU16(c.A0);
			c.A0 = c.A0 + 0x2;
			mem.WriteU16(c.A1 + 0x54, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.A0);
			c.A0 = c.A0 + 0x2;
			mem.WriteU16(c.A1 + 0x56, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.A0);
			c.A0 = c.A0 + 0x2;
			mem.WriteU16(c.A1 + 0x5a, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.A0);
			mem.WriteU16(c.A1 + 0x16, (ushort)c.V0);
			c.V1 = mem.ReadU16(c.A0 + 0x2);
			// The fifth halfword is an index into 40-byte entries, found as index*5*8 from the
			// base pointer at 0x80040000-0x37f8. Index 3 gives a byte offset of 120.
			c.V0 = c.V1 << 2;
			c.V0 = c.V0 + c.V1;
			mem.WriteU16(c.A1 + 0x3a, (ushort)c.V1);
			c.V1 = 0x80040000;
			c.V1 = mem.ReadU32(c.V1 - 0x37f8);
			c.V0 = c.V0 << 3;
			c.V0 = c.V0 + c.V1;
			c.V1 = mem.ReadU16(c.V0 + 0x4);
			mem.WriteU16(c.A1 + 0x3e, (ushort)c.V1);
			c.V1 = mem.ReadU16(c.V0 + 0x6);
			mem.WriteU16(c.A1 + 0x40, (ushort)c.V1);
			c.V1 = mem.ReadU16(c.V0 + 0x8);
			mem.WriteU16(c.A1 + 0x42, (ushort)c.V1);
			c.V1 = mem.ReadU16(c.V0 + 0xc);
			mem.WriteU16(c.A1 + 0x3c, (ushort)c.V1);
			c.V1 = mem.ReadU8(c.V0 + 0x22);
			mem.WriteU8(c.A1 + 0x46, (byte)c.V1);
			c.A0 = 0x80070000;
			c.A0 = mem.ReadU32(c.A0 - 0x3c48);
			c.V1 = mem.ReadU8(c.V0 + 0x23);
			mem.WriteU8(c.A0 + 0x47, (byte)c.V1);
			c.A0 = 0x80070000;
			c.A0 = mem.ReadU32(c.A0 - 0x3c48);
			c.V0 = mem.ReadU32(c.V0 + 0x24);
			mem.WriteU32(c.A0 + 0x34, c.V0);
			// +0x24 is read before the zeroing stores; only when it was zero is it set to the
			// halfword at 0x80097408 minus 0xc. The +0x2c counter is incremented on both paths.
			c.V0 = mem.ReadU16(c.A0 + 0x2c);
			c.V1 = mem.ReadU16(c.A0 + 0x24);
			mem.WriteU16(c.A0 + 0x10, (ushort)0x0);
			mem.WriteU16(c.A0 + 0x12, (ushort)0x0);
			mem.WriteU16(c.A0 + 0x2e, (ushort)0x0);
			c.V0 = c.V0 + 0x1;
			if (c.V1 != 0x0) {
				mem.WriteU16(c.A0 + 0x2c, (ushort)c.V0);
				return;
			}
			mem.WriteU16(c.A0 + 0x2c, (ushort)c.V0);
			c.V0 = 0x80090000;
			c.V0 = mem.ReadU16(c.V0 + 0x7408);
			c.V0 = c.V0 - 0xc;
			mem.WriteU16(c.A0 + 0x24, (ushort)c.V0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]public static void func_80199368(CpuContext c, IMemory m){var mem=(PSMemory)m;
c.V0 = mem.ReadU16(c.A0 + 0x2c);
// Bumps +0x2c of the object in A0 from 0 to 1 and leaves any nonzero value as it is.
if (c.V0 == 0x0) {
c.V0 = mem.ReadU16(c.A0 + 0x2c);
c.V0 = c.V0 + 0x1;
mem.WriteU16(c.A0 + 0x2c, (ushort)c.V0);
}
}

		[MethodImpl(MethodImplOptions.NoInlining)]public static void RBO1_UnkCollisionFunc(CpuContext c, IMemory m){var mem=(PSMemory)m;
c.V0 = c.A1;
c.A1 = 0x80070000;
c.A1 = mem.ReadU32(c.A1 - 0x3c48);
c.SP = c.SP - 88;
mem.WriteU32(c.SP + 80, c.RA);
mem.WriteU32(c.SP + 76, c.S5);
mem.WriteU32(c.SP + 72, c.S4);
mem.WriteU32(c.SP + 68, c.S3);
mem.WriteU32(c.SP + 64, c.S2);
mem.WriteU32(c.SP + 60, c.S1);
mem.WriteU32(c.SP + 56, c.S0);
// A zero word at +8 of the current object skips the probe loop and returns 0. Otherwise its sign
// chooses whether x steps add or subtract.
c.S4 = mem.ReadU32(c.A1 + 8);
if (c.S4 == 0x0) {
c.S0 = c.A0;
} else {
c.S0 = c.A0;
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.S1 = mem.ReadU16(c.A1 + 2);
c.S3 = mem.ReadU16(c.A1 + 6);
bool hit = false;
if ((int)c.V0 <= 0) {
c.S2 = 0x0;
} else {
c.S2 = 0x0;
c.S5 = c.V0;
// Each pass reads a pair of halfword steps from A0, 4 bytes per pair. The steps accumulate, so
// each probe is relative to the previous one, and a count of zero or less returns 0.
do {
Interrupts.Poll(c, m);
if ((int)c.S4 < 0) {
c.V0 = mem.ReadU16(c.S0);
c.S0 = c.S0 + 0x2;
c.V0 = c.S1 + c.V0;
} else {
c.V0 = mem.ReadU16(c.S0);
c.S0 = c.S0 + 0x2;
c.V0 = c.S1 - c.V0;
}
c.S1 = c.V0;
c.A0 = c.S1 << 16;
c.A0 = (uint)((int)c.A0 >> 16);
c.A2 = c.SP + 0x10;
c.A3 = 0x0;
c.A1 = mem.ReadU16(c.S0);
c.V0 = 0x80040000;
c.V0 = mem.ReadU32(c.V0 - 0x3844);
c.A1 = c.S3 + c.A1;
c.S3 = c.A1;
c.A1 = c.A1 << 16;
c.A1 = (uint)((int)c.A1 >> 16);
c.RA = 0x80199440;
// Calls the function pointer stored at 0x80040000-0x3844 with the sign-extended x and y. The
// result comes back in a scratch word at SP+0x10.
Dispatcher.Call(c, m, c.V0);
c.V1 = mem.ReadU32(c.SP + 0x10);
c.V0 = c.V1 & 0x2;
if (c.V0 == 0x0) {
c.S0 = c.S0 + 0x2;
c.V0 = c.S2 + 0x1;
} else {
c.S0 = c.S0 + 0x2;
c.V0 = c.V1 & 0x8000;
bool flagSet = c.V0 != 0x0;
c.V0 = c.S2 << 16;
// Bit 0x2 returns 2. When bit 0x8000 is also set, this happens only from the second pair on, so
// such a hit on the first pair is skipped.
if (!flagSet || c.V0 != 0x0) {
c.V0 = 0x2;
hit = true;
break;
}
c.V0 = c.S2 + 0x1;
}
c.S2 = c.V0;
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (int)c.V0 < (int)c.S5 ? 1u : 0u;
} while (c.V0 != 0x0);
}
if (!hit) c.V0 = 0x0;
}
c.RA = mem.ReadU32(c.SP + 80);
 c.S5 = mem.ReadU32(c.SP + 76);
 c.S4 = mem.ReadU32(c.SP + 72);
 c.S3 = mem.ReadU32(c.SP + 68);
 c.S2 = mem.ReadU32(c.SP + 64);
 c.S1 = mem.ReadU32(c.SP + 60);
 c.S0 = mem.ReadU32(c.SP + 56);
c.SP = c.SP + 88;
}

	}
}
