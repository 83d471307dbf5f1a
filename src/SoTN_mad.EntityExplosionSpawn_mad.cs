/*
 * Entity helpers that share one CPU context and memory: each takes its arguments in the A
 * registers, works on the entity whose pointer is read from the word at 0x80070000-15764 or passed
 * in A0, and reports back in V0 or by writing entity fields. Routines that call out keep RA and
 * the S registers in a stack frame cut from SP and restore them before returning, so SP must come
 * back balanced. Indirect calls go through Dispatcher.Call with a target read from memory, after
 * RA is set to the return address. The two scans walk a list of 16-bit offsets and stop at a
 * flagged hit; GetPlayerCollisionWith_mad tests overlap with the block at 0x80070000+11912 and
 * pushes it out along one axis.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

using static ZalriVel.Runtime.Interrupts;

namespace Recompiled;
public static partial class SoTN_mad
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityExplosionSpawn_mad(CpuContext c, IMemory m) {
		PSMemory ps = (PSMemory)m;
		// A 24-byte frame: S0 goes at +16 and RA at +20. RA is stored in both branches, before any
		// call can overwrite it.
		c.SP -= 24;
		ps.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		c.A0 = c.A1 & 0xffff;
		// Only a nonzero low half of A1 triggers the indirect call, and that value is passed in
		// A0; zero skips the call.
		if (c.A0 == 0) {
			ps.WriteU32(c.SP + 20, c.RA);
		}
		else {
			ps.WriteU32(c.SP + 20, c.RA);
			c.V0 = 0x80040000;
			c.V0 = ps.ReadU32(c.V0 - 14632);
			c.RA = 0x80192C38;
			Dispatcher.Call(c, m, c.V0);
		}
		// S0 still holds the caller's A0. Its low 16 bits decide the outcome: 0xff destroys the
		// current entity, and any other value restarts it. For example, A0=3 gives 3 != 0xff, so
		// field 0x30 becomes 3.
		c.V1 = c.S0 & 0xffff;
		c.V0 = 0xff;
		if (c.V1 != c.V0) {
			c.V0 = 2;
			c.V1 = 0x80070000;
			// V1 and A0 both receive the same current-entity pointer. Byte 0x19 is cleared, 0x26
			// is set to 2 and 0x28 to 0x80190000+16920, and fields 0x56, 0x2c and 0x2e are zeroed.
			c.V1 = ps.ReadU32(c.V1 - 15764);
			ps.WriteU8(c.V1 + 0x19, 0);
			c.A0 = 0x80070000;
			c.A0 = ps.ReadU32(c.A0 - 15764);
			ps.WriteU16(c.V1 + 0x26, (ushort)c.V0);
			c.V0 = 0x80190000;
			c.V0 = c.V0 + 16920;
			ps.WriteU32(c.V1 + 0x28, c.V0);
			ps.WriteU16(c.V1 + 0x30, (ushort)c.S0);
			ps.WriteU16(c.V1 + 0x56, 0);
			ps.WriteU16(c.A0 + 0x2c, 0);
			ps.WriteU16(c.A0 + 0x2e, 0);
		}
		else {
			// DestroyEntity_mad gets the current-entity pointer in A0; the 2 in V0 is not passed
			// on.
			c.V0 = 2;
			c.A0 = 0x80070000;
			c.A0 = ps.ReadU32(c.A0 - 15764);
			c.RA = 0x80192C58;
			DestroyEntity_mad(c, m);
		}
		c.RA = ps.ReadU32(c.SP + 20);
		c.S0 = ps.ReadU32(c.SP + 16);
		c.SP += 24;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void InitializeEntity_mad(CpuContext c, IMemory m) {
		PSMemory ps = (PSMemory)m;
		c.A1 = 0x80070000;
		c.A1 = ps.ReadU32(c.A1 - 15764);
		c.V0 = ps.ReadU16(c.A0);
		c.A0 += 2;
		ps.WriteU16(c.A1 + 0x54, (ushort)c.V0);
		c.V0 = ps.ReadU16(c.A0);
		c.A0 += 2;
		ps.WriteU16(c.A1 + 0x56, (ushort)c.V0);
		c.V0 = ps.ReadU16(c.A0);
		c.A0 += 2;
		ps.WriteU16(c.A1 + 0x5a, (ushort)c.V0);
		c.V0 = ps.ReadU16(c.A0);
		ps.WriteU16(c.A1 + 0x16, (ushort)c.V0);
		c.V1 = ps.ReadU16(c.A0 + 2);
		// The index is multiplied by 5 and then by 8, giving 40-byte records: index 3 gives an
		// offset of 120 from the table base read at 0x80040000-14588. Halfwords at +4, +6, +8 and
		// +12, bytes at +34 and +35, and the word at +36 are copied into the entity.
		c.V0 = c.V1 << 2;
		c.V0 = c.V0 + c.V1;
		ps.WriteU16(c.A1 + 0x3a, (ushort)c.V1);
		c.V1 = 0x80040000;
		c.V1 = ps.ReadU32(c.V1 - 14588);
		c.V0 = c.V0 << 3;
		c.V0 = c.V0 + c.V1;
		c.V1 = ps.ReadU16(c.V0 + 4);
		ps.WriteU16(c.A1 + 0x3e, (ushort)c.V1);
		c.V1 = ps.ReadU16(c.V0 + 6);
		ps.WriteU16(c.A1 + 0x40, (ushort)c.V1);
		c.V1 = ps.ReadU16(c.V0 + 8);
		ps.WriteU16(c.A1 + 0x42, (ushort)c.V1);
		c.V1 = ps.ReadU16(c.V0 + 12);
		ps.WriteU16(c.A1 + 0x3c, (ushort)c.V1);
		c.V1 = ps.ReadU8(c.V0 + 34);
		ps.WriteU8(c.A1 + 0x46, (byte)c.V1);
		c.A0 = 0x80070000;
		c.A0 = ps.ReadU32(c.A0 - 15764);
		c.V1 = ps.ReadU8(c.V0 + 35);
		ps.WriteU8(c.A0 + 0x47, (byte)c.V1);
		c.A0 = 0x80070000;
		c.A0 = ps.ReadU32(c.A0 - 15764);
		c.V0 = ps.ReadU32(c.V0 + 36);
		ps.WriteU32(c.A0 + 0x34, c.V0);
		// Field 0x2c is incremented and fields 0x10, 0x12 and 0x2e are cleared. Field 0x24 is
		// filled only when it was zero, with the halfword at 0x80090000+28344 minus 12.
		c.V0 = ps.ReadU16(c.A0 + 0x2c);
		c.V1 = ps.ReadU16(c.A0 + 0x24);
		ps.WriteU16(c.A0 + 0x10, 0);
		ps.WriteU16(c.A0 + 0x12, 0);
		ps.WriteU16(c.A0 + 0x2e, 0);
		c.V0 = c.V0 + 1;
		if (c.V1 != 0) {
			ps.WriteU16(c.A0 + 0x2c, (ushort)c.V0);
			return;
		}
		ps.WriteU16(c.A0 + 0x2c, (ushort)c.V0);
		c.V0 = 0x80090000;
		c.V0 = ps.ReadU16(c.V0 + 28344);
		c.V0 = c.V0 - 12;
		ps.WriteU16(c.A0 + 0x24, (ushort)c.V0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityDummy_mad(CpuContext c, IMemory m) {
		PSMemory ps = (PSMemory)m;
		c.V0 = ps.ReadU16(c.A0 + 0x2c);
		if (c.V0 == 0) {
			c.V0 = ps.ReadU16(c.A0 + 0x2c);
			c.V0 = c.V0 + 1;
			ps.WriteU16(c.A0 + 0x2c, (ushort)c.V0);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UnkCollisionFunc_mad(CpuContext c, IMemory m) {
		PSMemory ps = (PSMemory)m;
		c.V0 = c.A1;
		c.A1 = 0x80070000;
		c.A1 = ps.ReadU32(c.A1 - 15764);
		c.SP -= 88;
		ps.WriteU32(c.SP + 80, c.RA);
		ps.WriteU32(c.SP + 76, c.S5);
		ps.WriteU32(c.SP + 72, c.S4);
		ps.WriteU32(c.SP + 68, c.S3);
		ps.WriteU32(c.SP + 64, c.S2);
		ps.WriteU32(c.SP + 60, c.S1);
		ps.WriteU32(c.SP + 56, c.S0);
		c.S4 = ps.ReadU32(c.A1 + 8);
		if (c.S4 == 0)
		{
			c.S0 = c.A0;
		}
		else
		{
			c.S0 = c.A0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.S1 = ps.ReadU16(c.A1 + 2);
			c.S3 = ps.ReadU16(c.A1 + 6);
			// A count of zero or less returns V0=0 without probing.
			if ((int)c.V0 <= 0)
			{
				c.S2 = 0;
				c.V0 = 0;
			}
			else
			{
				c.S2 = 0;
				c.S5 = c.V0;
				do
				{
					Poll(c, m);
					// A negative word adds the X offset and a positive one subtracts it; the Y
					// offset is always added. Each sum is carried into the next step.
					if ((int)c.S4 < 0)
					{
						c.V0 = ps.ReadU16(c.S0);
						c.S0 = c.S0 + 2;
						c.V0 = c.S1 + c.V0;
					}
					else
					{
						c.V0 = ps.ReadU16(c.S0);
						c.S0 = c.S0 + 2;
						c.V0 = c.S1 - c.V0;
					}
					c.S1 = c.V0;
					c.A0 = c.S1 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					// The probe function read from 0x80040000-14664 receives x in A0 and y in A1,
					// both sign-extended, with A2 pointing at the result buffer at SP+16 and A3
					// set to 0.
					c.A2 = c.SP + 16;
					c.A3 = 0;
					c.A1 = ps.ReadU16(c.S0);
					c.V0 = 0x80040000;
					c.V0 = ps.ReadU32(c.V0 - 14664);
					c.A1 = c.S3 + c.A1;
					c.S3 = c.A1;
					c.A1 = c.A1 << 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 2149133952;
					Dispatcher.Call(c, m, c.V0);
					c.V1 = ps.ReadU32(c.SP + 16);
					c.V0 = c.V1 & 2;
					if (c.V0 == 0)
					{
						c.S0 = c.S0 + 2;
					}
					else
					{
						c.S0 = c.S0 + 2;
						c.V0 = c.V1 & 32768;
						// A hit needs bit 2 set in the returned flags, and either bit 0x8000 clear
						// or a step other than the first. On the first step a 0x8000 result is
						// skipped and scanning goes on. A hit returns V0=2, while a scan that
						// finishes without one leaves V0=0.
						if (c.V0 == 0 || (c.S2 << 16) != 0)
						{
							c.V0 = 2;
							break;
						}
					}
					// The step counter is compared as a signed 16-bit value. For example, A1=3
					// runs at most three probes and consumes 12 bytes of the list.
					c.V0 = c.S2 + 1;
					c.S2 = c.V0;
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
				}
				while (c.V0 != 0);
			}
		}
		c.RA = ps.ReadU32(c.SP + 80);
		c.S5 = ps.ReadU32(c.SP + 76);
		c.S4 = ps.ReadU32(c.SP + 72);
		c.S3 = ps.ReadU32(c.SP + 68);
		c.S2 = ps.ReadU32(c.SP + 64);
		c.S1 = ps.ReadU32(c.SP + 60);
		c.S0 = ps.ReadU32(c.SP + 56);
		c.SP += 88;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CheckFieldCollision_mad(CpuContext c, IMemory m) {
		PSMemory ps = (PSMemory)m;
		c.V0 = c.A1;
		c.A1 = 0x80070000;
		c.A1 = ps.ReadU32(c.A1 - 15764);
		c.SP -= 88;
		ps.WriteU32(c.SP + 80, c.RA);
		ps.WriteU32(c.SP + 76, c.S5);
		ps.WriteU32(c.SP + 72, c.S4);
		ps.WriteU32(c.SP + 68, c.S3);
		ps.WriteU32(c.SP + 64, c.S2);
		ps.WriteU32(c.SP + 60, c.S1);
		ps.WriteU32(c.SP + 56, c.S0);
		c.S3 = ps.ReadU32(c.A1 + 8);
		if (c.S3 == 0)
		{
			c.S0 = c.A0;
		}
		else
		{
			c.S0 = c.A0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.S1 = ps.ReadU16(c.A1 + 2);
			c.S4 = ps.ReadU16(c.A1 + 6);
			if ((int)c.V0 <= 0)
			{
				c.S2 = 0;
			}
			else
			{
				c.S2 = 0;
				c.S5 = c.V0;
				do
				{
					Poll(c, m);
					if ((int)c.S3 < 0)
					{
						c.V0 = ps.ReadU16(c.S0);
						c.S0 = c.S0 + 2;
						c.V0 = c.S1 + c.V0;
					}
					else
					{
						c.V0 = ps.ReadU16(c.S0);
						c.S0 = c.S0 + 2;
						c.V0 = c.S1 - c.V0;
					}
					c.S1 = c.V0;
					c.A0 = c.S1 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.A2 = c.SP + 16;
					c.A3 = 0;
					c.A1 = ps.ReadU16(c.S0);
					c.V0 = 0x80040000;
					c.V0 = ps.ReadU32(c.V0 - 14664);
					c.A1 = c.S4 + c.A1;
					c.S4 = c.A1;
					c.A1 = c.A1 << 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 2149134248;
					Dispatcher.Call(c, m, c.V0);
					c.V1 = ps.ReadU32(c.SP + 16);
					c.V0 = c.V1 & 2;
					if (c.V0 == 0)
					{
						c.S0 = c.S0 + 2;
					}
					else
					{
						c.S0 = c.S0 + 2;
						c.V0 = c.V1 & 32768;
						if (c.V0 == 0 || (c.S2 << 16) != 0)
						{
							// On a hit, a halfword from the probe's buffer is added to entity
							// field +2. It comes from SP+44 when the direction word is negative
							// and from SP+36 otherwise.
							if ((int)c.S3 < 0)
							{
								c.V0 = 0x80070000;
								c.V0 = ps.ReadU32(c.V0 - 15764);
								c.A0 = ps.ReadU16(c.SP + 44);
							}
							else
							{
								c.V0 = 0x80070000;
								c.V0 = ps.ReadU32(c.V0 - 15764);
								c.A0 = ps.ReadU16(c.SP + 36);
							}
							c.V1 = ps.ReadU16(c.V0 + 2);
							c.V1 = c.V1 + c.A0;
							ps.WriteU16(c.V0 + 2, (ushort)c.V1);
							break;
						}
					}
					c.V0 = c.S2 + 1;
					c.S2 = c.V0;
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
				}
				while (c.V0 != 0);
			}
		}
		c.RA = ps.ReadU32(c.SP + 80);
		c.S5 = ps.ReadU32(c.SP + 76);
		c.S4 = ps.ReadU32(c.SP + 72);
		c.S3 = ps.ReadU32(c.SP + 68);
		c.S2 = ps.ReadU32(c.SP + 64);
		c.S1 = ps.ReadU32(c.SP + 60);
		c.S0 = ps.ReadU32(c.SP + 56);
		c.SP += 88;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void GetPlayerCollisionWith_mad(CpuContext c, IMemory m) {
		PSMemory ps = (PSMemory)m;
		c.SP -= 88;
		ps.WriteU32(c.SP + 76, c.S5);
		c.S5 = c.A1;
		ps.WriteU32(c.SP + 68, c.S3);
		c.S3 = c.A2;
		ps.WriteU32(c.SP + 64, c.S2);
		ps.WriteU32(c.SP + 72, c.S4);
		c.S4 = 0x80070000;
		c.S4 = c.S4 + 11912;
		ps.WriteU32(c.SP + 84, c.RA);
		ps.WriteU32(c.SP + 80, c.S6);
		ps.WriteU32(c.SP + 60, c.S1);
		ps.WriteU32(c.SP + 56, c.S0);
		ResolveCollision();
		c.RA = ps.ReadU32(c.SP + 84);
		c.S6 = ps.ReadU32(c.SP + 80);
		c.S5 = ps.ReadU32(c.SP + 76);
		c.S4 = ps.ReadU32(c.SP + 72);
		c.S3 = ps.ReadU32(c.SP + 68);
		c.S2 = ps.ReadU32(c.SP + 64);
		c.S1 = ps.ReadU32(c.SP + 60);
		c.S0 = ps.ReadU32(c.SP + 56);
		c.SP += 88;

		void ResolveCollision() {
			c.S0 = ps.ReadU16(c.A0 + 2);
			c.T0 = ps.ReadU16(c.A0 + 6);
			c.S6 = 0x80070000;
			c.S6 = ps.ReadU32(c.S6 + 10720);
			// Both range checks rely on 16-bit wraparound: x passes only when it lies in -32..288,
			// and y only when it lies in -384..384.
			c.V0 = c.S0 + 32;
			c.V0 = c.V0 & 0xffff;
			c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
			c.S2 = c.A3;
			if (c.V0 == 0) {
				c.V0 = 0;
				return;
			}
			c.V0 = c.T0 + 384;
			c.V0 = c.V0 & 0xffff;
			c.V0 = (uint)(c.V0 < 769 ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = 0;
				return;
			}
			c.V0 = 0x80070000;
			c.V0 = ps.ReadU16(c.V0 + 11918);
			// dx and dy are the block's coordinates (at 11914 and 11918, that is S4+2 and S4+6)
			// minus the box position. The +16 offset is added to dx when flag +20 is set and
			// subtracted from it otherwise.
			c.V0 = c.V0 - c.T0;
			c.T0 = c.V0;
			c.V0 = 0x80070000;
			c.V0 = ps.ReadU16(c.V0 + 11914);
			c.V1 = ps.ReadU16(c.A0 + 20);
			c.A1 = c.V0 - c.S0;
			c.V0 = ps.ReadU16(c.A0 + 16);
			if (c.V1 != 0) {
				c.S0 = c.V0 + c.A1;
			}
			else {
				c.S0 = c.A1 - c.V0;
			}
			c.V0 = ps.ReadU16(c.A0 + 18);
			c.S1 = c.T0 - c.V0;
			c.V0 = 0x80040000;
			c.V0 = ps.ReadU32(c.V0 - 14492);
			c.A0 = c.SP + 16;
			c.RA = 2149134624;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.S0 << 16;
			// T2 bit 0 records dx>0 and bit 1 records dy>0, for use in choosing the push
			// direction.
			c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
			c.T2 = c.A0;
			c.V0 = ps.ReadU16(c.SP + 36);
			c.V1 = ps.ReadU16(c.SP + 40);
			c.A1 = c.S5 + c.V0;
			c.V0 = c.S1 << 16;
			c.A2 = c.S3 + c.V1;
			if ((int)c.V0 > 0) {
				c.T2 = c.A0 | 2;
			}
			c.T1 = c.S0 + c.A1;
			c.S0 = c.T1;
			c.A3 = c.S1 + c.A2;
			c.T0 = c.A3;
			c.S5 = c.A1 << 1;
			c.V0 = c.S0 & 0xffff;
			c.A0 = c.S5 & 0xffff;
			// With the dx and dy shifted by the half-extents e, an unsigned test against 2e
			// catches both sides at once. For e=8, dx=-3 gives 5<=16 and overlaps, while dx=-10
			// wraps to 0xfffe and is rejected.
			c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
			c.S3 = c.A2 << 1;
			if (c.V0 != 0) {
				c.V0 = 0;
				return;
			}
			c.V1 = c.T0 & 0xffff;
			c.V0 = c.S3 & 0xffff;
			c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
			if (c.V0 != 0) {
				c.V0 = 0;
				return;
			}
			c.V0 = c.T1 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			// Vertical pushes are tried only when the X overlap is not exactly at an edge, that
			// is, when it is neither 0 nor 2e.
			if (c.V0 != 0 && c.V0 != c.A0) {
				c.V0 = c.S2 & 4;
				c.V1 = c.T2 & 0xffff;
				// This branch needs option bit 4, T2 not equal to 2, a non-negative word at
				// block+12, and an overlap below 8. It subtracts the overlap from block+6 and from
				// the halfword at 0x80090000+28478, and ORs 65 into the word at 0x80070000+10708.
				// V0 becomes 4 when the low two bits of S6 are zero, and 0 otherwise.
				if (c.V0 != 0 && c.V1 != 2) {
					c.V0 = ps.ReadU32(c.S4 + 12);
					if ((int)c.V0 >= 0) {
						c.V0 = c.A3 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
						if (c.V0 != 0) {
							c.V0 = c.S6 & 3;
							c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
							c.V0 = c.V0 << 2;
							c.A1 = 0x80090000;
							c.A1 = c.A1 + 28478;
							c.V1 = ps.ReadU16(c.S4 + 6);
							c.A2 = 0x80070000;
							c.A2 = c.A2 + 10708;
							c.V1 = c.V1 - c.A3;
							ps.WriteU16(c.S4 + 6, (ushort)c.V1);
							c.V1 = ps.ReadU16(c.A1);
							c.A0 = ps.ReadU32(c.A2);
							c.V1 = c.V1 - c.A3;
							c.A0 = c.A0 | 65;
							StoreCollision();
							return;
						}
					}
				}
				c.V0 = c.S2 & 2;
				if (c.V0 != 0 && (c.T2 & 2) != 0) {
					c.V0 = ps.ReadU32(c.S4 + 12);
					// The depth here is measured from the far edge (2e minus T0), and T0 takes
					// that value before the <16 test. A push that is then refused leaves the
					// horizontal check below using this depth.
					c.A3 = c.S3 - c.T0;
					if ((int)c.V0 <= 0 || (c.S2 & 16) != 0) {
						c.V0 = c.A3 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
						c.T0 = c.A3;
						if (c.V0 != 0) {
							c.V0 = c.S6 & 3;
							c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
							c.V0 = c.V0 << 1;
							c.A1 = 0x80090000;
							c.A1 = c.A1 + 28478;
							c.V1 = ps.ReadU16(c.S4 + 6);
							c.A2 = 0x80070000;
							c.A2 = c.A2 + 10708;
							c.V1 = c.A3 + c.V1;
							ps.WriteU16(c.S4 + 6, (ushort)c.V1);
							c.V1 = ps.ReadU16(c.A1);
							c.A0 = ps.ReadU32(c.A2);
							c.V1 = c.A3 + c.V1;
							c.A0 = c.A0 | 66;
							StoreCollision();
							return;
						}
					}
				}
			}
			c.V0 = c.T0 << 16;
			c.V1 = (uint)((int)c.V0 >> 16);
			c.V0 = c.S3 & 0xffff;
			// A horizontal push needs option bit 1 and a Y overlap that is neither 0 nor 2e.
			if (c.V1 == 0 || c.V1 == c.V0 || (c.S2 & 1) == 0) {
				c.V0 = 0;
				return;
			}
			c.V0 = c.T2 & 1;
			// When dx>0 the push is 2e minus the shifted dx and is added to X; otherwise the
			// shifted dx itself is subtracted. With option bit 8, any push of 3 or more is capped
			// at 2.
			c.A1 = c.S5 - c.S0;
			if (c.V0 != 0) {
				c.S0 = c.A1;
				c.V0 = c.S2 & 8;
				if (c.V0 != 0 && (int)(c.A1 << 16) >> 16 >= 3) {
					c.S0 = 2;
				}
				c.V0 = 1;
				c.A1 = 0x80090000;
				c.A1 = c.A1 + 28474;
				c.V1 = ps.ReadU16(c.S4 + 2);
				c.A2 = 0x80070000;
				c.A2 = c.A2 + 10708;
				c.V1 = c.S0 + c.V1;
				ps.WriteU16(c.S4 + 2, (ushort)c.V1);
				c.V1 = ps.ReadU16(c.A1);
				c.A0 = ps.ReadU32(c.A2);
				c.V1 = c.S0 + c.V1;
				c.A0 = c.A0 | 72;
				StoreCollision();
				return;
			}
			c.V0 = c.S2 & 8;
			if (c.V0 != 0 && (int)(c.S0 << 16) >> 16 >= 3) {
				c.S0 = 2;
			}
			c.V0 = 1;
			c.A1 = 0x80090000;
			c.A1 = c.A1 + 28474;
			c.V1 = ps.ReadU16(c.S4 + 2);
			c.A2 = 0x80070000;
			c.A2 = c.A2 + 10708;
			c.V1 = c.V1 - c.S0;
			ps.WriteU16(c.S4 + 2, (ushort)c.V1);
			c.V1 = ps.ReadU16(c.A1);
			c.A0 = ps.ReadU32(c.A2);
			c.V1 = c.V1 - c.S0;
			c.A0 = c.A0 | 68;
			StoreCollision();
		}

		// Writes the adjusted shadow coordinate (V1 at A1) and the flag word with its new bits (A0
		// at A2).
		void StoreCollision() {
			ps.WriteU16(c.A1, (ushort)c.V1);
			ps.WriteU32(c.A2, c.A0);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ReplaceBreakableWithItemDrop_mad(CpuContext c, IMemory m) {
		PSMemory ps = (PSMemory)m;
		c.SP -= 24;
		ps.WriteU32(c.SP + 16, c.S0);
		ps.WriteU32(c.SP + 20, c.RA);
		c.S0 = c.A0;
		c.RA = 2149135272;
		// S0 keeps the entity pointer across both calls.
		PreventEntityFromRespawning_mad(c, m);
		c.V0 = 0x80090000;
		c.V0 = ps.ReadU8(c.V0 + 29722);
		c.V0 = c.V0 & 2;
		// When bit 2 of the byte at 0x80090000+29722 is clear, the entity is simply destroyed.
		if (c.V0 == 0) {
			c.A0 = c.S0;
			c.RA = 2149135304;
			DestroyEntity_mad(c, m);
		}
		else {
			c.V0 = ps.ReadU16(c.S0 + 0x30);
			// The id is the low 12 bits of field 0x30. Ids of 128 and above lose 128 and take
			// state 10 with handler 0x80190000+17388. For example, 0x1085 gives 133, so field 0x30
			// ends up as 5. Smaller ids keep their value, take state 3, and have fields 0x50 and
			// 0x52 cleared.
			c.A0 = c.V0 & 0xfff;
			c.V0 = c.A0;
			c.V1 = c.V0;
			c.V0 = (uint)(c.V1 < 128 ? 1 : 0);
			if (c.V0 == 0) {
				ps.WriteU16(c.S0 + 0x30, (ushort)c.V1);
				c.V1 = c.A0 - 128;
				c.V0 = 10;
				ps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
				c.V0 = 0x80190000;
				c.V0 = c.V0 + 17388;
				ps.WriteU32(c.S0 + 0x28, c.V0);
			}
			else {
				ps.WriteU16(c.S0 + 0x30, (ushort)c.V1);
				c.V0 = 3;
				ps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
				c.V0 = 0x80190000;
				c.V0 = c.V0 + 14816;
				ps.WriteU32(c.S0 + 0x28, c.V0);
				ps.WriteU16(c.S0 + 0x52, 0);
				ps.WriteU16(c.S0 + 0x50, 0);
			}
			c.V0 = 16;
			// This store sets the final value of field 0x30, replacing the one written in either
			// branch.
			ps.WriteU16(c.S0 + 0x30, (ushort)c.V1);
			ps.WriteU8(c.S0 + 0x6d, (byte)c.V0);
			ps.WriteU16(c.S0 + 0x2c, 0);
		}
		c.RA = ps.ReadU32(c.SP + 20);
		c.S0 = ps.ReadU32(c.SP + 16);
		c.SP += 24;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void PrizeDropFall_mad(CpuContext c, IMemory m) {
		PSMemory ps = (PSMemory)m;
		c.A0 = 0x80070000;
		c.A0 = ps.ReadU32(c.A0 - 15764);
		c.V0 = ps.ReadU32(c.A0 + 0xc);
		// While word +0xc is non-negative, the signed step at +0x88 is added to +0x84 and the sum
		// is copied to +0x8. The step is reversed only when the sum lands exactly on 0x10000 or
		// 0xFFFF0000: for example, 0xFFF0+16 reaches 0x10000, so the step becomes -16.
		if ((int)c.V0 >= 0) {
			c.V0 = (uint)(short)ps.ReadU16(c.A0 + 0x88);
			c.V1 = ps.ReadU32(c.A0 + 0x84);
			c.V1 = c.V0 + c.V1;
			c.V0 = 0x10000;
			ps.WriteU32(c.A0 + 0x84, c.V1);
			ps.WriteU32(c.A0 + 0x8, c.V1);
			if (c.V1 != c.V0) {
				c.V0 = 0xFFFF0000;
			}
			if (c.V1 == c.V0) {
				c.V0 = ps.ReadU16(c.A0 + 0x88);
				c.V0 = 0 - c.V0;
				ps.WriteU16(c.A0 + 0x88, (ushort)c.V0);
			}
			c.A0 = 0x80070000;
			c.A0 = ps.ReadU32(c.A0 - 15764);
		}
		c.V1 = ps.ReadU32(c.A0 + 0xc);
		// Word +0xc grows by 8192 only while it is below 16384; at or above that value, the sum is
		// computed but not stored.
		c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
		if (c.V0 == 0) {
			c.V0 = c.V1 + 8192;
		}
		else {
			c.V0 = c.V1 + 8192;
			ps.WriteU32(c.A0 + 0xc, c.V0);
		}
	}
}
