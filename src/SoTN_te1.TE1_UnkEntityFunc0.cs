/*
 * Helpers for a record whose address is read from one fixed memory word. They turn an angle and a
 * speed into two velocity words through rcos and rsin, and get 16-bit angles from ratan2 using
 * coordinate differences. They also step an angle toward a target, set small state halfwords, and
 * fill a record from a parameter list and a 40-byte table row. Two of them walk a chain of
 * relative points through a callback until it reports a flagged hit. Arguments arrive in A0–A3 and
 * results leave in V0; methods that make calls save RA and the S registers they use on the stack
 * and restore them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled;

public static partial class SoTN_te1 {
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TE1_UnkEntityFunc0(CpuContext c, IMemory m) {
		PSMemory psm = (PSMemory)m;
		// A0 is kept as a 16-bit angle in S1 and A1 as the multiplier in S0, because both are
		// needed again after rcos, which may overwrite the argument registers.
		c.SP -= 0X20U;
		psm.WriteU32(c.SP + 16U, c.S0);
		c.S0 = c.A1;
		psm.WriteU32(c.SP + 20U, c.S1);
		c.S1 = c.A0 & 0XFFFFU;
		psm.WriteU32(c.SP + 24U, c.RA);
		c.A0 = c.S1;
		c.RA = 2149336060U;
		SoTN_main.rcos(c, m);
		// Shifting left then arithmetically right by 16 sign-extends the low halfword of A1, so
		// 0xFFFD becomes -3.
		c.S0 <<= 16;
		c.V1 = 2147942400U;
		c.V1 = psm.ReadU32(c.V1 - 15764U);
		c.S0 = (uint)((int)c.S0 >> 16);
		long product = (long)(int)c.V0 * (long)(int)c.S0;
		c.LO = (uint)product;
		c.HI = (uint)(product >> 32);
		c.V0 = c.LO;
		// Adding 15 before the arithmetic shift makes the divide by 16 round toward zero. For
		// example, rcos -100 times speed 3 gives -300, plus 15 is -285, and >>4 gives -18,
		// matching -18.75 truncated.
		if ((int)c.V0 >= 0) {
			c.A0 = c.S1;
		} else {
			c.A0 = c.S1;
			c.V0 = c.V0 + 15U;
		}
		c.V0 = (uint)((int)c.V0 >> 4);
		// The cosine term goes to the word at offset 8 of the shared record, and the sine term
		// goes to offset 12.
		psm.WriteU32(c.V1 + 8U, c.V0);
		c.RA = 2149336108U;
		SoTN_main.rsin(c, m);
		long product_2 = (long)(int)c.V0 * (long)(int)c.S0;
		c.LO = (uint)product_2;
		c.HI = (uint)(product_2 >> 32);
		// The record pointer is read again because V1 is not preserved across the rsin call.
		c.V1 = 2147942400U;
		c.V1 = psm.ReadU32(c.V1 - 15764U);
		c.V0 = c.LO;
		if ((int)c.V0 < 0) {
			c.V0 = c.V0 + 15U;
		}
		c.V0 = (uint)((int)c.V0 >> 4);
		psm.WriteU32(c.V1 + 12U, c.V0);
		c.RA = psm.ReadU32(c.SP + 24U);
		c.S1 = psm.ReadU32(c.SP + 20U);
		c.S0 = psm.ReadU32(c.SP + 16U);
		c.SP += 0X20U;
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801C4468_te1(CpuContext c, IMemory m) {
		PSMemory psm = (PSMemory)m;
		c.SP -= 0X18U;
		psm.WriteU32(c.SP + 16U, c.RA);
		// The two arguments are sign-extended to 16 bits and swapped, so ratan2 receives the
		// original A1 first and the original A0 second.
		c.A1 <<= 16;
		c.V0 = c.A0 << 16;
		c.A0 = (uint)((int)c.A1 >> 16);
		c.A1 = (uint)((int)c.V0 >> 16);
		c.RA = 2149336196U;
		SoTN_main.ratan2(c, m);
		// Only the low 16 bits of the ratan2 result are returned.
		c.V0 = c.V0 & 0XFFFFU;
		c.RA = psm.ReadU32(c.SP + 16U);
		c.SP += 0X18U;
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TE1_GetAngleBetweenEntities(CpuContext c, IMemory m) {
		PSMemory psm = (PSMemory)m;
		c.SP -= 0X18U;
		psm.WriteU32(c.SP + 16U, c.RA);
		// Signed halfwords at offsets 2 and 6 of both records are read. A0 gets the offset-6
		// difference (second minus first) and A1 the offset-2 difference. For example, 10 and 40
		// at offset 6 give A0 = 30.
		c.A2 = (uint)(short)psm.ReadU16(c.A1 + 2U);
		c.V1 = (uint)(short)psm.ReadU16(c.A1 + 6U);
		c.V0 = (uint)(short)psm.ReadU16(c.A0 + 6U);
		c.A1 = (uint)(short)psm.ReadU16(c.A0 + 2U);
		c.A0 = c.V1 - c.V0;
		c.A1 = c.A2 - c.A1;
		c.RA = 2149336252U;
		SoTN_main.ratan2(c, m);
		c.V0 = c.V0 & 0XFFFFU;
		c.RA = psm.ReadU32(c.SP + 16U);
		c.SP += 0X18U;
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TE1_GetAnglePointToEntity(CpuContext c, IMemory m) {
		PSMemory psm = (PSMemory)m;
		c.V0 = 2147942400U;
		c.V0 = psm.ReadU32(c.V0 - 15764U);
		c.SP -= 0X18U;
		psm.WriteU32(c.SP + 16U, c.RA);
		// The offsets are read unsigned, but the shifts below sign-extend the 16-bit differences,
		// so wraparound past 0x8000 yields negative values.
		c.V1 = psm.ReadU16(c.V0 + 2U);
		c.A2 = psm.ReadU16(c.V0 + 6U);
		c.V0 = c.A0 - c.V1;
		c.A0 = c.A1 - c.A2;
		c.A0 <<= 16;
		c.V0 <<= 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.A1 = (uint)((int)c.V0 >> 16);
		c.RA = 2149336324U;
		SoTN_main.ratan2(c, m);
		c.V0 = c.V0 & 0XFFFFU;
		c.RA = psm.ReadU32(c.SP + 16U);
		c.SP += 0X18U;
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TE1_GetNormalizedAngle(CpuContext c, IMemory m) {
		// A1 is the current angle, A2 the target angle and A0 the maximum step. The return value
		// moves the current angle toward the target by the step along the shorter way around a
		// 0x1000 circle.
		c.A3 = c.A1;
		c.T0 = c.A2;
		c.A2 = c.A2 - c.A1;
		// If bit 0x800 of the difference is set, the target is reached faster by going backward,
		// and the distance becomes (0x800 - diff) & 0x7FF. For example, current 0x100 and target
		// 0xF00 give diff 0xE00 and distance 0x200.
		c.V0 = c.A2 & 0X800U;
		if (c.V0 == 0) {
			c.A1 = c.A2;
			c.V0 = c.A1;
		} else {
			c.A1 = c.A2;
			c.V0 = 0X800U;
			c.V0 = c.V0 - c.A2;
			c.V0 &= 0X7FFU;
		}
		c.V1 = c.V0 & 0XFFFFU;
		c.V0 = c.A0 & 0XFFFFU;
		// If the step is less than the distance, the step is added or subtracted: current 0x100,
		// step 0x40, target 0xF00 returns 0xC0. Otherwise the target itself is returned.
		c.V0 = (c.V0 < c.V1) ? 1U : 0U;
		if (c.V0 == 0) {
			c.V0 = c.A1 & 0X800U;
		} else {
			c.V0 = c.A1 & 0X800U;
			if (c.V0 == 0) {
				c.V0 = c.A3 + c.A0;
			} else {
				c.V0 = c.A3 + c.A0;
				c.V0 = c.A3 - c.A0;
			}
			c.V0 &= 0XFFFFU;
			return;
		}
		c.V0 = c.T0 & 0XFFFFU;
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801C4578_te1(CpuContext c, IMemory m) {
		PSMemory psm = (PSMemory)m;
		c.V0 = 2147942400U;
		c.V0 = psm.ReadU32(c.V0 - 15764U);
		// Shifting left and then logically right by 24 keeps only the low byte of A0, which is
		// stored at offset 44. Offsets 46, 80 and 82 are cleared.
		c.A0 <<= 24;
		psm.WriteU16(c.V0 + 46U, 0);
		psm.WriteU16(c.V0 + 80U, 0);
		psm.WriteU16(c.V0 + 82U, 0);
		c.A0 >>= 24;
		psm.WriteU16(c.V0 + 44U, (ushort)(c.A0));
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801C4598(CpuContext c, IMemory m) {
		PSMemory psm = (PSMemory)m;
		c.V0 = 2147942400U;
		c.V0 = psm.ReadU32(c.V0 - 15764U);
		// This routine matches the previous one, except that the low byte goes to offset 46 and
		// offset 44 is left untouched.
		c.A0 <<= 24;
		psm.WriteU16(c.V0 + 80U, 0);
		psm.WriteU16(c.V0 + 82U, 0);
		c.A0 >>= 24;
		psm.WriteU16(c.V0 + 46U, (ushort)(c.A0));
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TE1_EntityExplosionSpawn(CpuContext c, IMemory m) {
		PSMemory psm = (PSMemory)m;
		c.SP -= 0X18U;
		psm.WriteU32(c.SP + 16U, c.S0);
		// The first argument is held in S0 because the optional indirect call below may overwrite
		// A0.
		c.S0 = c.A0;
		c.A0 = c.A1 & 0XFFFFU;
		// A nonzero low halfword of A1 is passed in A0 to the function whose address is stored at
		// a fixed word. A zero value skips the call.
		if (c.A0 == 0) {
			psm.WriteU32(c.SP + 20U, c.RA);
		} else {
			psm.WriteU32(c.SP + 20U, c.RA);
			c.V0 = 2147745792U;
			c.V0 = psm.ReadU32(c.V0 - 14632U);
			c.RA = 2149336544U;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		}
		c.V1 = c.S0 & 0XFFFFU;
		c.V0 = 255U;
		// A low halfword of 255 in the first argument hands the shared record to
		// TE1_DestroyEntity. Any other value resets the record's fields and stores the argument at
		// offset 48.
		if (c.V1 == c.V0) {
			c.V0 = 2U;
			c.A0 = 2147942400U;
			c.A0 = psm.ReadU32(c.A0 - 15764U);
			c.RA = 2149336576U;
			TE1_DestroyEntity(c, m);
		} else {
			c.V0 = 2U;
			c.V1 = 2147942400U;
			c.V1 = psm.ReadU32(c.V1 - 15764U);
			psm.WriteU8(c.V1 + 25U, 0);
			c.A0 = 2147942400U;
			c.A0 = psm.ReadU32(c.A0 - 15764U);
			psm.WriteU16(c.V1 + 38U, (ushort)(c.V0));
			c.V0 = 2149318656U;
			c.V0 = c.V0 + 23488U;
			psm.WriteU32(c.V1 + 40U, c.V0);
			psm.WriteU16(c.V1 + 48U, (ushort)(c.S0));
			psm.WriteU16(c.V1 + 86U, 0);
			psm.WriteU16(c.A0 + 44U, 0);
			psm.WriteU16(c.A0 + 46U, 0);
		}
		c.RA = psm.ReadU32(c.SP + 20U);
		c.S0 = psm.ReadU32(c.SP + 16U);
		c.SP += 0X18U;
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TE1_InitializeEntity(CpuContext c, IMemory m) {
		PSMemory psm = (PSMemory)m;
		c.A1 = 2147942400U;
		c.A1 = psm.ReadU32(c.A1 - 15764U);
		// A0 points to five consecutive halfwords. The first four are copied to offsets 84, 86, 90
		// and 22, and the fifth is stored at offset 58.
		c.V0 = psm.ReadU16(c.A0);
		c.A0 += 2U;
		psm.WriteU16(c.A1 + 84U, (ushort)(c.V0));
		c.V0 = psm.ReadU16(c.A0);
		c.A0 += 2U;
		psm.WriteU16(c.A1 + 86U, (ushort)(c.V0));
		c.V0 = psm.ReadU16(c.A0);
		c.A0 += 2U;
		psm.WriteU16(c.A1 + 90U, (ushort)(c.V0));
		c.V0 = psm.ReadU16(c.A0);
		psm.WriteU16(c.A1 + 22U, (ushort)(c.V0));
		c.V1 = psm.ReadU16(c.A0 + 2U);
		// The fifth halfword indexes a table of 40-byte rows, since (v*4 + v) << 3 = v*40; index 3
		// selects the row at byte 120.
		c.V0 = c.V1 << 2;
		c.V0 = c.V0 + c.V1;
		psm.WriteU16(c.A1 + 58U, (ushort)(c.V1));
		c.V1 = 2147745792U;
		c.V1 = psm.ReadU32(c.V1 - 14588U);
		c.V0 <<= 3;
		c.V0 = c.V0 + c.V1;
		c.V1 = psm.ReadU16(c.V0 + 4U);
		psm.WriteU16(c.A1 + 62U, (ushort)(c.V1));
		c.V1 = psm.ReadU16(c.V0 + 6U);
		psm.WriteU16(c.A1 + 64U, (ushort)(c.V1));
		c.V1 = psm.ReadU16(c.V0 + 8U);
		psm.WriteU16(c.A1 + 66U, (ushort)(c.V1));
		c.V1 = psm.ReadU16(c.V0 + 12U);
		psm.WriteU16(c.A1 + 60U, (ushort)(c.V1));
		c.V1 = psm.ReadU8(c.V0 + 34U);
		psm.WriteU8(c.A1 + 70U, (byte)(c.V1));
		c.A0 = 2147942400U;
		c.A0 = psm.ReadU32(c.A0 - 15764U);
		c.V1 = psm.ReadU8(c.V0 + 35U);
		psm.WriteU8(c.A0 + 71U, (byte)(c.V1));
		c.A0 = 2147942400U;
		c.A0 = psm.ReadU32(c.A0 - 15764U);
		c.V0 = psm.ReadU32(c.V0 + 36U);
		psm.WriteU32(c.A0 + 52U, c.V0);
		// Offset 44 is read before being rewritten as that value plus one, while offsets 16, 18
		// and 46 are cleared.
		c.V0 = psm.ReadU16(c.A0 + 44U);
		c.V1 = psm.ReadU16(c.A0 + 36U);
		psm.WriteU16(c.A0 + 16U, 0);
		psm.WriteU16(c.A0 + 18U, 0);
		psm.WriteU16(c.A0 + 46U, 0);
		c.V0 = c.V0 + 1U;
		// When offset 36 is zero, it is filled from the halfword at a fixed address minus 12. A
		// nonzero value is kept.
		if (c.V1 != 0) {
			psm.WriteU16(c.A0 + 44U, (ushort)(c.V0));
		} else {
			psm.WriteU16(c.A0 + 44U, (ushort)(c.V0));
			c.V0 = 2148073472U;
			c.V0 = psm.ReadU16(c.V0 + 28344U);
			c.V0 = c.V0 - 12U;
			psm.WriteU16(c.A0 + 36U, (ushort)(c.V0));
		}
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801C4750(CpuContext c, IMemory m) {
		PSMemory psm = (PSMemory)m;
		c.V0 = psm.ReadU16(c.A0 + 44U);
		// Offset 44 is raised only from 0 to 1, so calling this again has no further effect.
		if (c.V0 == 0) {
			c.V0 = psm.ReadU16(c.A0 + 44U);
			c.V0 = c.V0 + 1U;
			psm.WriteU16(c.A0 + 44U, (ushort)(c.V0));
		}
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TE1_UnkCollisionFunc(CpuContext c, IMemory m) {
		PSMemory psm = (PSMemory)m;
		c.V0 = c.A1;
		c.A1 = 2147942400U;
		c.A1 = psm.ReadU32(c.A1 - 15764U);
		c.SP -= 0X58U;
		psm.WriteU32(c.SP + 80U, c.RA);
		psm.WriteU32(c.SP + 76U, c.S5);
		psm.WriteU32(c.SP + 72U, c.S4);
		psm.WriteU32(c.SP + 68U, c.S3);
		psm.WriteU32(c.SP + 64U, c.S2);
		psm.WriteU32(c.SP + 60U, c.S1);
		psm.WriteU32(c.SP + 56U, c.S0);
		// A zero word at offset 8 of the record skips the walk entirely, and V0 then still holds
		// the count passed in A1.
		c.S4 = psm.ReadU32(c.A1 + 8U);
		if (c.S4 == 0U) {
			c.S0 = c.A0;
		} else {
			bool hit = false;
			c.S0 = c.A0;
			c.V0 <<= 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.S1 = psm.ReadU16(c.A1 + 2U);
			c.S3 = psm.ReadU16(c.A1 + 6U);
			// A sign-extended count of zero or less returns 0 without calling the callback.
			if ((int)c.V0 <= 0) {
				c.S2 = 0U;
			} else {
				c.S2 = 0U;
				c.S5 = c.V0;
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					// Each step reads an (x, y) pair of halfwords relative to the previous point,
					// starting from offsets 2 and 6 of the record. The sign of the offset-8 word
					// decides whether x is added or subtracted. For example, x 100 with pairs
					// (4,0) and (4,8) visits x 96 and then x 92 when that word is positive.
					if ((int)c.S4 < 0) {
						c.V0 = psm.ReadU16(c.S0);
						c.S0 += 2U;
						c.V0 = c.S1 + c.V0;
					} else {
						c.V0 = psm.ReadU16(c.S0);
						c.S0 += 2U;
						c.V0 = c.S1 - c.V0;
					}
					c.S1 = c.V0;
					c.A0 = c.S1 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					// The callback receives x and y sign-extended, A2 pointing to a buffer at
					// SP+16, and A3 set to zero. It writes a flags word at the start of that
					// buffer.
					c.A2 = c.SP + 16U;
					c.A3 = 0U;
					c.A1 = psm.ReadU16(c.S0);
					c.V0 = 2147745792U;
					c.V0 = psm.ReadU32(c.V0 - 14664U);
					c.A1 = c.S3 + c.A1;
					c.S3 = c.A1;
					c.A1 <<= 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 2149337128U;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
					c.V1 = psm.ReadU32(c.SP + 16U);
					c.V0 = c.V1 & 2U;
					if (c.V0 == 0) {
						c.S0 += 2U;
						c.V0 = c.S2 + 1U;
					} else {
						c.S0 += 2U;
						// Flag 2 counts as a hit unless this is the first point and flag 0x8000 is
						// also set. A hit returns 2, and running out of points returns 0.
						if ((c.V1 & 32768U) == 0 || (c.S2 << 16) != 0) {
							c.V0 = 2U;
							hit = true;
							break;
						}
						c.V0 = c.S2 + 1U;
					}
					c.S2 = c.V0;
					c.V0 <<= 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = ((int)c.V0 < (int)c.S5) ? 1U : 0U;
				} while (c.V0 != 0);
			}
			if (!hit) {
				c.V0 = 0U;
			}
		}
		c.RA = psm.ReadU32(c.SP + 80U);
		c.S5 = psm.ReadU32(c.SP + 76U);
		c.S4 = psm.ReadU32(c.SP + 72U);
		c.S3 = psm.ReadU32(c.SP + 68U);
		c.S2 = psm.ReadU32(c.SP + 64U);
		c.S1 = psm.ReadU32(c.SP + 60U);
		c.S0 = psm.ReadU32(c.SP + 56U);
		c.SP += 0X58U;
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TE1_CheckFieldCollision(CpuContext c, IMemory m) {
		PSMemory psm = (PSMemory)m;
		c.V0 = c.A1;
		c.A1 = 2147942400U;
		c.A1 = psm.ReadU32(c.A1 - 15764U);
		c.SP -= 0X58U;
		psm.WriteU32(c.SP + 80U, c.RA);
		psm.WriteU32(c.SP + 76U, c.S5);
		psm.WriteU32(c.SP + 72U, c.S4);
		psm.WriteU32(c.SP + 68U, c.S3);
		psm.WriteU32(c.SP + 64U, c.S2);
		psm.WriteU32(c.SP + 60U, c.S1);
		psm.WriteU32(c.SP + 56U, c.S0);
		c.S3 = psm.ReadU32(c.A1 + 8U);
		if (c.S3 == 0U) {
			c.S0 = c.A0;
		} else {
			c.S0 = c.A0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.S1 = psm.ReadU16(c.A1 + 2U);
			c.S4 = psm.ReadU16(c.A1 + 6U);
			if ((int)c.V0 <= 0) {
				c.S2 = 0U;
			} else {
				c.S2 = 0U;
				c.S5 = c.V0;
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					if ((int)c.S3 < 0) {
						c.V0 = psm.ReadU16(c.S0);
						c.S0 += 2U;
						c.V0 = c.S1 + c.V0;
					} else {
						c.V0 = psm.ReadU16(c.S0);
						c.S0 += 2U;
						c.V0 = c.S1 - c.V0;
					}
					c.S1 = c.V0;
					c.A0 = c.S1 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.A2 = c.SP + 16U;
					c.A3 = 0U;
					c.A1 = psm.ReadU16(c.S0);
					c.V0 = 2147745792U;
					c.V0 = psm.ReadU32(c.V0 - 14664U);
					c.A1 = c.S4 + c.A1;
					c.S4 = c.A1;
					c.A1 <<= 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 2149337424U;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
					c.V1 = psm.ReadU32(c.SP + 16U);
					c.V0 = c.V1 & 2U;
					if (c.V0 == 0) {
						c.S0 += 2U;
						c.V0 = c.S2 + 1U;
					} else {
						c.S0 += 2U;
						// A hit adjusts offset 2 of the record by a halfword from the callback's
						// buffer: the one 28 bytes in when the offset-8 word is negative, and
						// otherwise the one 20 bytes in. The walk then stops.
						if ((c.V1 & 32768U) == 0 || (c.S2 << 16) != 0) {
							if ((int)c.S3 < 0) {
								// The record pointer is read again because the callback may have
								// changed V0 and A-registers.
								c.V0 = 2147942400U;
								c.V0 = psm.ReadU32(c.V0 - 15764U);
								c.A0 = psm.ReadU16(c.SP + 44U);
							} else {
								c.V0 = 2147942400U;
								c.V0 = psm.ReadU32(c.V0 - 15764U);
								c.A0 = psm.ReadU16(c.SP + 36U);
							}
							c.V1 = psm.ReadU16(c.V0 + 2U);
							c.V1 = c.V1 + c.A0;
							psm.WriteU16(c.V0 + 2U, (ushort)(c.V1));
							break;
						}
						c.V0 = c.S2 + 1U;
					}
					c.S2 = c.V0;
					c.V0 <<= 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = ((int)c.V0 < (int)c.S5) ? 1U : 0U;
				} while (c.V0 != 0);
			}
		}
		c.RA = psm.ReadU32(c.SP + 80U);
		c.S5 = psm.ReadU32(c.SP + 76U);
		c.S4 = psm.ReadU32(c.SP + 72U);
		c.S3 = psm.ReadU32(c.SP + 68U);
		c.S2 = psm.ReadU32(c.SP + 64U);
		c.S1 = psm.ReadU32(c.SP + 60U);
		c.S0 = psm.ReadU32(c.SP + 56U);
		c.SP += 0X58U;
		return;
	}
}
