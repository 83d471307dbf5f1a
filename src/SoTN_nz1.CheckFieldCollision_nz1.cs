/*
 * Entity helpers that scan positions through a function pointer, resolve overlap between a box and
 * the object at 0x800733D8, step a falling drop, and add table amounts to capped counters. Most of
 * them work on the object whose address is held in the word at 0x80070000-0x3C48, reading and
 * writing its fields at +2, +4, +6, +8, +0xC, +0x84 and +0x88. Routines called through
 * Dispatcher.Call come from words at fixed 0x8004xxxx addresses, with RA set to the return address
 * first. Those taking a coordinate pair fill a result buffer at SP+0x10. Each method that moves SP
 * saves RA and the S registers it uses, and restores them before returning, so values needed after
 * a call are kept in S registers.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_nz1
{
	/// <summary>
	/// Walks A1 (taken as a signed 16-bit count) pairs of halfword offsets at A0, moving a probe
	/// point step by step from the entity's +2/+6 halfwords and querying each point. On the first
	/// reported hit, it adds a correction from the result buffer to the entity's +2 field and
	/// stops. It does nothing when the entity's word at +8 is zero.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CheckFieldCollision_nz1(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		// The count arrives in A1 and is copied out before A1 is reused for the entity pointer.
		c.V0 = c.A1;
		c.A1 = 0x80070000;
		c.A1 = mem.ReadU32((ulong)(c.A1 - 0x3C48));
		c.SP = c.SP - 0x58;
		mem.WriteU32((ulong)(c.SP + 0x50), c.RA);
		mem.WriteU32((ulong)(c.SP + 0x4C), c.S5);
		mem.WriteU32((ulong)(c.SP + 0x48), c.S4);
		mem.WriteU32((ulong)(c.SP + 0x44), c.S3);
		mem.WriteU32((ulong)(c.SP + 0x40), c.S2);
		mem.WriteU32((ulong)(c.SP + 0x3C), c.S1);
		mem.WriteU32((ulong)(c.SP + 0x38), c.S0);
		// S3 is the entity's word at +8: zero skips the scan, and its sign chooses the direction
		// every x offset is applied in.
		c.S3 = mem.ReadU32((ulong)(c.A1 + 0x8));
		if (c.S3 == 0)
		{
			c.S0 = c.A0;
		}
		else
		{
			c.S0 = c.A0;
			// Sign-extends the low 16 bits of the count, so 0xFFFF becomes -1 and, like 0, runs no
			// probes.
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.S1 = mem.ReadU16((ulong)(c.A1 + 0x2));
			c.S4 = mem.ReadU16((ulong)(c.A1 + 0x6));
			if ((int)(c.V0) <= 0)
			{
				c.S2 = 0;
			}
			else
			{
				c.S2 = 0;
				c.S5 = c.V0;
				do
				{
					Interrupts.Poll(c, mem);
					// Offsets accumulate rather than being taken from the start: with x = 100,
					// offsets 4 and 4 and S3 >= 0, the probes sit at x = 96 then x = 92.
					if ((int)(c.S3) < 0)
					{
						c.V0 = mem.ReadU16((ulong)(c.S0));
						c.S0 = c.S0 + 0x2;
						c.V0 = c.S1 + c.V0;
					}
					else
					{
						c.V0 = mem.ReadU16((ulong)(c.S0));
						c.S0 = c.S0 + 0x2;
						c.V0 = c.S1 - c.V0;
					}
					c.S1 = c.V0;
					c.A0 = c.S1 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.A2 = c.SP + 0x10;
					c.A3 = 0;
					// The y offset is read before S0 is advanced again at the hit test, so the
					// array is laid out as x, y pairs, 4 bytes per step.
					c.A1 = mem.ReadU16((ulong)(c.S0));
					c.V0 = 0x80040000;
					c.V0 = mem.ReadU32((ulong)(c.V0 - 0x3844));
					c.A1 = c.S4 + c.A1;
					c.S4 = c.A1;
					c.A1 = c.A1 << 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 0x801B0B28;
					// Called with A0 = probe x, A1 = probe y (both sign-extended), A2 = result
					// buffer and A3 = 0. The first word of the buffer is then tested.
					Dispatcher.Call(c, mem, c.V0);
					c.V1 = mem.ReadU32((ulong)(c.SP + 0x10));
					c.V0 = c.V1 & 0x2;
					if (c.V0 == 0)
					{
						c.S0 = c.S0 + 0x2;
					}
					else
					{
						c.S0 = c.S0 + 0x2;
						c.V0 = c.V1 & 0x8000;
						// With bit 0x8000 also set, a hit on the first pair (S2 == 0) is ignored
						// and the scan goes on. On any later pair it ends the scan like a plain
						// bit-2 hit.
						if (c.V0 == 0)
						{
							c.V0 = c.S2 << 16;
						}
						else
						{
							c.V0 = c.S2 << 16;
							if (c.V0 == 0)
							{
								c.V0 = c.S2 + 0x1;
								goto L0;
							}
							c.V0 = c.S2 + 0x1;
						}
						// The correction halfword comes from buffer +0x2C when S3 is negative and
						// from +0x24 otherwise, and is added to the entity's +2 field.
						if ((int)(c.S3) < 0)
						{
							c.V0 = 0x80070000;
							c.V0 = mem.ReadU32((ulong)(c.V0 - 0x3C48));
							c.A0 = mem.ReadU16((ulong)(c.SP + 0x2C));
						}
						else
						{
							c.V0 = 0x80070000;
							c.V0 = mem.ReadU32((ulong)(c.V0 - 0x3C48));
							c.A0 = mem.ReadU16((ulong)(c.SP + 0x24));
						}
						c.V1 = mem.ReadU16((ulong)(c.V0 + 0x2));
						c.V1 = c.V1 + c.A0;
						mem.WriteU16((ulong)(c.V0 + 0x2), (ushort)c.V1);
						break;
					}
					c.V0 = c.S2 + 0x1;
				L0:
					c.S2 = c.V0;
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					// The loop runs while the sign-extended index is below the count in S5.
					c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
				}
				while (c.V0 != 0);
			}
		}
		c.RA = mem.ReadU32((ulong)(c.SP + 0x50));
		c.S5 = mem.ReadU32((ulong)(c.SP + 0x4C));
		c.S4 = mem.ReadU32((ulong)(c.SP + 0x48));
		c.S3 = mem.ReadU32((ulong)(c.SP + 0x44));
		c.S2 = mem.ReadU32((ulong)(c.SP + 0x40));
		c.S1 = mem.ReadU32((ulong)(c.SP + 0x3C));
		c.S0 = mem.ReadU32((ulong)(c.SP + 0x38));
		c.SP = c.SP + 0x58;
	}

	/// <summary>
	/// Tests a box described at A0 (position +2/+6, offsets +0x10/+0x12, side flag +0x14) against
	/// the object at 0x800733D8, with extra sizes in A1/A2 and enabled pushes in the A3 bits 1, 2,
	/// 4, 8 and 0x10. On overlap it may shift that object out and OR bits into the word at
	/// 0x80072F20. V0 ends as 0, 1, 2 or 4.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void GetPlayerCollisionWith_nz1(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		c.SP = c.SP - 0x58;
		mem.WriteU32((ulong)(c.SP + 0x4C), c.S5);
		c.S5 = c.A1;
		mem.WriteU32((ulong)(c.SP + 0x44), c.S3);
		c.S3 = c.A2;
		mem.WriteU32((ulong)(c.SP + 0x40), c.S2);
		mem.WriteU32((ulong)(c.SP + 0x48), c.S4);
		// 0x800733DA and 0x800733DE, read below, are this object's +2 and +6 halfwords, the same
		// ones the pushes write.
		c.S4 = 0x80070000;
		c.S4 = c.S4 + 0x33D8;
		mem.WriteU32((ulong)(c.SP + 0x54), c.RA);
		mem.WriteU32((ulong)(c.SP + 0x50), c.S6);
		mem.WriteU32((ulong)(c.SP + 0x3C), c.S1);
		mem.WriteU32((ulong)(c.SP + 0x38), c.S0);
		c.S0 = mem.ReadU16((ulong)(c.A0 + 0x2));
		c.T0 = mem.ReadU16((ulong)(c.A0 + 0x6));
		c.S6 = 0x80070000;
		c.S6 = mem.ReadU32((ulong)(c.S6 + 0x2F2C));
		// Unsigned test of x + 0x20 accepts only x from -0x20 to 0x120. For example, 0xFFF0 (-16)
		// gives 0x10 and passes, while 0x130 gives 0x150 and returns 0.
		c.V0 = c.S0 + 0x20;
		c.V0 = c.V0 & 0xFFFF;
		c.V0 = (uint)(c.V0 < 0x141 ? 1 : 0);
		if (c.V0 == 0)
		{
			c.S2 = c.A3;
		}
		else
		{
			c.S2 = c.A3;
			// The same trick accepts only y from -0x180 to 0x180.
			c.V0 = c.T0 + 0x180;
			c.V0 = c.V0 & 0xFFFF;
			c.V0 = (uint)(c.V0 < 0x301 ? 1 : 0);
			if (c.V0 == 0)
			{
				c.V0 = 0;
				goto L7;
			}
			c.V0 = 0;
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU16((ulong)(c.V0 + 0x33DE));
			c.V0 = c.V0 - c.T0;
			c.T0 = c.V0;
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU16((ulong)(c.V0 + 0x33DA));
			c.V1 = mem.ReadU16((ulong)(c.A0 + 0x14));
			// A nonzero +0x14 adds the +0x10 offset to the x distance. Zero subtracts it.
			if (c.V1 == 0)
			{
				c.A1 = c.V0 - c.S0;
			}
			else
			{
				c.A1 = c.V0 - c.S0;
				c.V0 = mem.ReadU16((ulong)(c.A0 + 0x10));
				c.S0 = c.V0 + c.A1;
				goto L0;
			}
			c.V0 = mem.ReadU16((ulong)(c.A0 + 0x10));
			c.S0 = c.A1 - c.V0;
		L0:
			c.V0 = mem.ReadU16((ulong)(c.A0 + 0x12));
			c.S1 = c.T0 - c.V0;
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32((ulong)(c.V0 - 0x3798));
			c.A0 = c.SP + 0x10;
			c.RA = 0x801B0CA0;
			// The buffer is filled by this call. Its halfwords at +0x24 and +0x28 are added to the
			// caller's sizes in A1 and A2.
			Dispatcher.Call(c, mem, c.V0);
			c.V0 = c.S0 << 16;
			// T2 bit 1 marks a positive x distance, and bit 2 (set below) a positive y distance.
			c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
			c.T2 = c.A0;
			c.V0 = mem.ReadU16((ulong)(c.SP + 0x24));
			c.V1 = mem.ReadU16((ulong)(c.SP + 0x28));
			c.A1 = c.S5 + c.V0;
			c.V0 = c.S1 << 16;
			if ((int)(c.V0) <= 0)
			{
				c.A2 = c.S3 + c.V1;
			}
			else
			{
				c.A2 = c.S3 + c.V1;
				c.T2 = c.A0 | 0x2;
			}
			c.T1 = c.S0 + c.A1;
			c.S0 = c.T1;
			c.A3 = c.S1 + c.A2;
			c.T0 = c.A3;
			// S0 and T0 are the distances shifted by the half-sizes, and the box overlaps only if
			// each lies in 0..2*size. For example, size 10 and distance -4 give 6 <= 20, so there
			// is overlap. A negative shifted value masks to a large number and fails.
			c.S5 = c.A1 << 1;
			c.V0 = c.S0 & 0xFFFF;
			c.A0 = c.S5 & 0xFFFF;
			c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
			if (c.V0 != 0)
			{
				c.S3 = c.A2 << 1;
			}
			else
			{
				c.S3 = c.A2 << 1;
				c.V1 = c.T0 & 0xFFFF;
				c.V0 = c.S3 & 0xFFFF;
				c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
				if (c.V0 != 0)
				{
					c.V0 = 0;
					goto L7;
				}
				c.V0 = 0;
				c.V0 = c.T1 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				// When shifted x is exactly 0 or exactly full width, the vertical pushes are
				// skipped and only the checks from L2 run.
				if (c.V0 != 0)
				{
					if (c.V0 == c.A0)
					{
						c.V0 = c.S2 & 0x4;
					}
					else
					{
						c.V0 = c.S2 & 0x4;
						// An upward push needs bit 4, T2 other than exactly 2, a non-negative word
						// at the object's +0xC, and a vertical overlap (A3) below 8.
						if (c.V0 == 0)
						{
							c.V1 = c.T2 & 0xFFFF;
						}
						else
						{
							c.V1 = c.T2 & 0xFFFF;
							c.V0 = 0x2;
							if (c.V1 == c.V0)
							{
								c.V0 = c.S2 & 0x2;
								goto L1;
							}
							c.V0 = c.S2 & 0x2;
							c.V0 = mem.ReadU32((ulong)(c.S4 + 0xC));
							if ((int)(c.V0) < 0)
							{
								c.V0 = c.A3 << 16;
							}
							else
							{
								c.V0 = c.A3 << 16;
								c.V0 = (uint)((int)c.V0 >> 16);
								c.V0 = (uint)((int)c.V0 < 0x8 ? 1 : 0);
								if (c.V0 == 0)
								{
									c.V0 = c.S6 & 0x3;
								}
								else
								{
									c.V0 = c.S6 & 0x3;
									// V0 becomes 4 only when the low two bits of the word at
									// 0x80072F20-0x2F2C's source (S6) are zero. Otherwise it is 0,
									// yet the push below still happens.
									c.V0 = (uint)(c.V0 < 0x1 ? 1 : 0);
									c.V0 = c.V0 << 2;
									c.A1 = 0x80090000;
									c.A1 = c.A1 + 0x748E;
									c.V1 = mem.ReadU16((ulong)(c.S4 + 0x6));
									c.A2 = 0x80070000;
									c.A2 = c.A2 + 0x2F20;
									c.V1 = c.V1 - c.A3;
									mem.WriteU16((ulong)(c.S4 + 0x6), (ushort)c.V1);
									c.V1 = mem.ReadU16((ulong)(c.A1));
									c.A0 = mem.ReadU32((ulong)(c.A2));
									c.V1 = c.V1 - c.A3;
									// The word at 0x80072F20 gets 0x41 here, 0x42 for the downward
									// push, 0x48 for a push toward +x and 0x44 toward -x. The
									// halfword at 0x8009748E or 0x8009748A moves by the same
									// amount.
									c.A0 = c.A0 | 0x41;
									goto L5;
								}
							}
						}
						c.V0 = c.S2 & 0x2;
					L1:
						if (c.V0 == 0)
						{
							c.V0 = c.T2 & 0x2;
						}
						else
						{
							c.V0 = c.T2 & 0x2;
							// A downward push needs bit 2 and T2 bit 2. If the object's +0xC word
							// is positive, it also needs bit 0x10. Its depth is the full height
							// minus T0.
							if (c.V0 == 0)
							{
								c.V0 = c.T0 << 16;
								goto L2;
							}
							c.V0 = c.T0 << 16;
							c.V0 = mem.ReadU32((ulong)(c.S4 + 0xC));
							if ((int)(c.V0) <= 0)
							{
								c.A3 = c.S3 - c.T0;
							}
							else
							{
								c.A3 = c.S3 - c.T0;
								c.V0 = c.S2 & 0x10;
								if (c.V0 == 0)
								{
									c.V0 = c.T0 << 16;
									goto L2;
								}
								c.V0 = c.T0 << 16;
							}
							c.V0 = c.A3 << 16;
							c.V0 = (uint)((int)c.V0 >> 16);
							c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
							// A depth of 0x10 or more pushes nothing. T0 takes the depth, so the
							// L2 checks run on it.
							if (c.V0 == 0)
							{
								c.T0 = c.A3;
							}
							else
							{
								c.T0 = c.A3;
								c.V0 = c.S6 & 0x3;
								c.V0 = (uint)(c.V0 < 0x1 ? 1 : 0);
								c.V0 = c.V0 << 1;
								c.A1 = 0x80090000;
								c.A1 = c.A1 + 0x748E;
								c.V1 = mem.ReadU16((ulong)(c.S4 + 0x6));
								c.A2 = 0x80070000;
								c.A2 = c.A2 + 0x2F20;
								c.V1 = c.A3 + c.V1;
								mem.WriteU16((ulong)(c.S4 + 0x6), (ushort)c.V1);
								c.V1 = mem.ReadU16((ulong)(c.A1));
								c.A0 = mem.ReadU32((ulong)(c.A2));
								c.V1 = c.A3 + c.V1;
								c.A0 = c.A0 | 0x42;
								goto L5;
							}
						}
					}
				}
				c.V0 = c.T0 << 16;
			L2:
				c.V1 = (uint)((int)c.V0 >> 16);
				// A shifted y of exactly 0 or exactly full height gives 0, as does a clear bit 1.
				if (c.V1 == 0)
				{
					c.V0 = c.S3 & 0xFFFF;
					goto L6;
				}
				c.V0 = c.S3 & 0xFFFF;
				if (c.V1 == c.V0)
				{
					c.V0 = c.S2 & 0x1;
					goto L6;
				}
				c.V0 = c.S2 & 0x1;
				if (c.V0 == 0)
				{
					c.V0 = c.T2 & 0x1;
					goto L6;
				}
				c.V0 = c.T2 & 0x1;
				// With T2 bit 1 set, the push is +(S5 - S0). Otherwise it is -S0. Bit 8 limits a
				// push of 3 or more to 2: for example, S5 = 20 and S0 = 15 give 5, stored as 2.
				if (c.V0 == 0)
				{
					c.A1 = c.S5 - c.S0;
				}
				else
				{
					c.A1 = c.S5 - c.S0;
					c.V0 = c.S2 & 0x8;
					if (c.V0 == 0)
					{
						c.S0 = c.A1;
					}
					else
					{
						c.S0 = c.A1;
						c.V0 = c.A1 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V0 = (uint)((int)c.V0 < 0x3 ? 1 : 0);
						if (c.V0 != 0)
						{
							c.V0 = 0x1;
							goto L3;
						}
						c.V0 = 0x1;
						c.S0 = 0x2;
					}
					// Horizontal pushes always leave V0 = 1.
					c.V0 = 0x1;
				L3:
					c.A1 = 0x80090000;
					c.A1 = c.A1 + 0x748A;
					c.V1 = mem.ReadU16((ulong)(c.S4 + 0x2));
					c.A2 = 0x80070000;
					c.A2 = c.A2 + 0x2F20;
					c.V1 = c.S0 + c.V1;
					mem.WriteU16((ulong)(c.S4 + 0x2), (ushort)c.V1);
					c.V1 = mem.ReadU16((ulong)(c.A1));
					c.A0 = mem.ReadU32((ulong)(c.A2));
					c.V1 = c.S0 + c.V1;
					c.A0 = c.A0 | 0x48;
					goto L5;
				}
				c.V0 = c.S2 & 0x8;
				if (c.V0 == 0)
				{
					c.V0 = c.S0 << 16;
				}
				else
				{
					c.V0 = c.S0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (uint)((int)c.V0 < 0x3 ? 1 : 0);
					if (c.V0 != 0)
					{
						c.V0 = 0x1;
						goto L4;
					}
					c.V0 = 0x1;
					c.S0 = 0x2;
				}
				c.V0 = 0x1;
			L4:
				c.A1 = 0x80090000;
				c.A1 = c.A1 + 0x748A;
				c.V1 = mem.ReadU16((ulong)(c.S4 + 0x2));
				c.A2 = 0x80070000;
				c.A2 = c.A2 + 0x2F20;
				c.V1 = c.V1 - c.S0;
				mem.WriteU16((ulong)(c.S4 + 0x2), (ushort)c.V1);
				c.V1 = mem.ReadU16((ulong)(c.A1));
				c.A0 = mem.ReadU32((ulong)(c.A2));
				c.V1 = c.V1 - c.S0;
				c.A0 = c.A0 | 0x44;
			// Shared exit for every push: store the adjusted halfword and the ORed flag word.
			L5:
				mem.WriteU16((ulong)(c.A1), (ushort)c.V1);
				mem.WriteU32((ulong)(c.A2), c.A0);
				goto L7;
			}
		}
	L6:
		c.V0 = 0;
	L7:
		c.RA = mem.ReadU32((ulong)(c.SP + 0x54));
		c.S6 = mem.ReadU32((ulong)(c.SP + 0x50));
		c.S5 = mem.ReadU32((ulong)(c.SP + 0x4C));
		c.S4 = mem.ReadU32((ulong)(c.SP + 0x48));
		c.S3 = mem.ReadU32((ulong)(c.SP + 0x44));
		c.S2 = mem.ReadU32((ulong)(c.SP + 0x40));
		c.S1 = mem.ReadU32((ulong)(c.SP + 0x3C));
		c.S0 = mem.ReadU32((ulong)(c.SP + 0x38));
		c.SP = c.SP + 0x58;
	}


	/// <summary>
	/// Calls PreventEntityFromRespawning_nz1 on the entity in A0. If bit 2 of the byte at
	/// 0x8009796E is clear, it destroys the entity. Otherwise it rewrites the entity from the low
	/// 12 bits of its +0x30 halfword.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ReplaceBreakableWithItemDrop_nz1(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		c.SP = c.SP - 0x18;
		mem.WriteU32((ulong)(c.SP + 0x10), c.S0);
		mem.WriteU32((ulong)(c.SP + 0x14), c.RA);
		c.S0 = c.A0;
		c.RA = 0x801B0F28;
		PreventEntityFromRespawning_nz1(c, m);
		c.V0 = 0x80090000;
		c.V0 = mem.ReadU8((ulong)(c.V0 + 0x796E));
		c.V0 = c.V0 & 0x2;
		if (c.V0 == 0)
		{
			c.A0 = c.S0;
			c.RA = 0x801B0F48;
			DestroyEntity_nz1(c, m);
		}
		else
		{
			c.V0 = mem.ReadU16((ulong)(c.S0 + 0x30));
			c.A0 = c.V0 & 0xFFF;
			c.V0 = c.A0;
			c.V1 = c.V0;
			// Values below 0x80 are kept and set +0x26 to 3. Larger ones lose 0x80 and set +0x26
			// to 0xA. For example, 0x1085 masks to 0x85 and stores 5, while 0x0042 stores 0x42.
			c.V0 = (uint)(c.V1 < 0x80 ? 1 : 0);
			if (c.V0 == 0)
			{
				mem.WriteU16((ulong)(c.S0 + 0x30), (ushort)c.V1);
			}
			else
			{
				mem.WriteU16((ulong)(c.S0 + 0x30), (ushort)c.V1);
				c.V0 = 0x3;
				mem.WriteU16((ulong)(c.S0 + 0x26), (ushort)c.V0);
				c.V0 = 0x801B0000;
				c.V0 = c.V0 + 0x153C;
				// Each branch stores its own fixed address value in +0x28. Only the branch below
				// 0x80 clears +0x50 and +0x52.
				mem.WriteU32((ulong)(c.S0 + 0x28), c.V0);
				mem.WriteU16((ulong)(c.S0 + 0x52), (ushort)0);
				mem.WriteU16((ulong)(c.S0 + 0x50), (ushort)0);
				goto L0;
			}
			c.V1 = c.A0 - 0x80;
			c.V0 = 0xA;
			mem.WriteU16((ulong)(c.S0 + 0x26), (ushort)c.V0);
			c.V0 = 0x801B0000;
			c.V0 = c.V0 + 0x1F50;
			mem.WriteU32((ulong)(c.S0 + 0x28), c.V0);
		L0:
			c.V0 = 0x10;
			// Both branches finish here with the final +0x30 value, the byte 0x10 at +0x6D and a
			// cleared +0x2C.
			mem.WriteU16((ulong)(c.S0 + 0x30), (ushort)c.V1);
			mem.WriteU8((ulong)(c.S0 + 0x6D), (byte)c.V0);
			mem.WriteU16((ulong)(c.S0 + 0x2C), (ushort)0);
		}
		c.RA = mem.ReadU32((ulong)(c.SP + 0x14));
		c.S0 = mem.ReadU32((ulong)(c.SP + 0x10));
		c.SP = c.SP + 0x18;
	}


	/// <summary>
	/// Steps the entity's +0x84 word by the signed +0x88 halfword and mirrors it into +8, while its
	/// +0xC word is non-negative. Separately raises +0xC by 0x2000 while it is below 0x4000.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void PrizeDropFall_nz1(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		c.A0 = 0x80070000;
		c.A0 = mem.ReadU32((ulong)(c.A0 - 0x3C48));
		c.V0 = mem.ReadU32((ulong)(c.A0 + 0xC));
		if ((int)(c.V0) >= 0)
		{
			c.V0 = (uint)(short)mem.ReadU16((ulong)(c.A0 + 0x88));
			c.V1 = mem.ReadU32((ulong)(c.A0 + 0x84));
			c.V1 = c.V0 + c.V1;
			c.V0 = 0x10000;
			mem.WriteU32((ulong)(c.A0 + 0x84), c.V1);
			// The step reverses only when the sum equals exactly 0x10000 or -0x10000. For example,
			// a step of 0x800 from 0 reaches 0x10000 after 32 calls, then heads back.
			if (c.V1 == c.V0)
			{
				mem.WriteU32((ulong)(c.A0 + 0x8), c.V1);
			}
			else
			{
				mem.WriteU32((ulong)(c.A0 + 0x8), c.V1);
				c.V0 = 0xFFFF0000;
				if (c.V1 != c.V0)
				{
					goto L0;
				}
			}
			c.V0 = mem.ReadU16((ulong)(c.A0 + 0x88));
			c.V0 = 0 - c.V0;
			mem.WriteU16((ulong)(c.A0 + 0x88), (ushort)c.V0);
		L0:
			c.A0 = 0x80070000;
			c.A0 = mem.ReadU32((ulong)(c.A0 - 0x3C48));
		}
		c.V1 = mem.ReadU32((ulong)(c.A0 + 0xC));
		// For example, from 0 the value becomes 0x2000, then 0x4000, then stays. A starting value
		// of 0x3FFF ends at 0x5FFF.
		c.V0 = (uint)((int)c.V1 < 0x4000 ? 1 : 0);
		if (c.V0 == 0)
		{
			c.V0 = c.V1 + 0x2000;
		}
		else
		{
			c.V0 = c.V1 + 0x2000;
			mem.WriteU32((ulong)(c.A0 + 0xC), c.V0);
		}
	}


	/// <summary>
	/// Queries the points 7 above and 7 below the entity's +2/+6 position through the same pointer
	/// used by CheckFieldCollision_nz1. It then moves the entity or stops it, depending on the
	/// lower result and the A0 argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void PrizeDropFall2_nz1(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		c.V1 = 0x80070000;
		c.V1 = mem.ReadU32((ulong)(c.V1 - 0x3C48));
		c.SP = c.SP - 0x40;
		mem.WriteU32((ulong)(c.SP + 0x3C), c.RA);
		mem.WriteU32((ulong)(c.SP + 0x38), c.S0);
		c.V0 = mem.ReadU32((ulong)(c.V1 + 0x8));
		// The upper query runs only when the +8 word is negative. A result with bit 1 or 4 clears
		// the +0xC word.
		if ((int)(c.V0) >= 0)
		{
			c.S0 = c.A0;
		}
		else
		{
			c.S0 = c.A0;
			c.A2 = c.SP + 0x10;
			c.A3 = 0;
			c.A0 = (uint)(short)mem.ReadU16((ulong)(c.V1 + 0x2));
			c.A1 = (uint)(short)mem.ReadU16((ulong)(c.V1 + 0x6));
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32((ulong)(c.V0 - 0x3844));
			c.A1 = c.A1 - 0x7;
			c.RA = 0x801B1098;
			Dispatcher.Call(c, mem, c.V0);
			c.V0 = mem.ReadU32((ulong)(c.SP + 0x10));
			c.V0 = c.V0 & 0x5;
			if (c.V0 == 0)
			{
				c.A2 = c.SP + 0x10;
				goto L0;
			}
			c.A2 = c.SP + 0x10;
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU32((ulong)(c.V0 - 0x3C48));
			mem.WriteU32((ulong)(c.V0 + 0xC), 0);
		}
		c.A2 = c.SP + 0x10;
	L0:
		c.V0 = 0x80070000;
		c.V0 = mem.ReadU32((ulong)(c.V0 - 0x3C48));
		c.A3 = 0;
		// The lower query overwrites the buffer, and all later tests use its result.
		c.A0 = (uint)(short)mem.ReadU16((ulong)(c.V0 + 0x2));
		c.A1 = (uint)(short)mem.ReadU16((ulong)(c.V0 + 0x6));
		c.V0 = 0x80040000;
		c.V0 = mem.ReadU32((ulong)(c.V0 - 0x3844));
		c.A1 = c.A1 + 0x7;
		c.RA = 0x801B10E8;
		Dispatcher.Call(c, mem, c.V0);
		c.V0 = c.S0 & 0xFFFF;
		// A nonzero low halfword of the argument picks MoveEntity_nz1 plus FallEntity_nz1. Zero
		// picks MoveEntity_nz1 plus PrizeDropFall_nz1, and a hit then changes nothing.
		if (c.V0 != 0)
		{
			c.V0 = mem.ReadU32((ulong)(c.SP + 0x10));
			c.V0 = c.V0 & 0x5;
			if (c.V0 == 0)
			{
				c.RA = 0x801B1110;
				MoveEntity_nz1(c, m);
				c.RA = 0x801B1118;
				FallEntity_nz1(c, m);
			}
			else
			{
				c.A0 = 0x80070000;
				c.A0 = mem.ReadU32((ulong)(c.A0 - 0x3C48));
				mem.WriteU32((ulong)(c.A0 + 0x8), 0);
				mem.WriteU32((ulong)(c.A0 + 0xC), 0);
				c.V0 = mem.ReadU32((ulong)(c.SP + 0x10));
				c.V0 = c.V0 & 0x4;
				// After zeroing +8 and +0xC, bit 4 adds 0x2000 to the +4 word. Bit 1 alone adds
				// buffer halfword +0x28 to +6.
				if (c.V0 != 0)
				{
					c.V0 = mem.ReadU32((ulong)(c.A0 + 0x4));
					c.V0 = c.V0 + 0x2000;
					mem.WriteU32((ulong)(c.A0 + 0x4), c.V0);
				}
				else
				{
					c.V0 = mem.ReadU16((ulong)(c.A0 + 0x6));
					c.V1 = mem.ReadU16((ulong)(c.SP + 0x28));
					c.V0 = c.V0 + c.V1;
					mem.WriteU16((ulong)(c.A0 + 0x6), (ushort)c.V0);
				}
			}
		}
		else
		{
			c.V0 = mem.ReadU32((ulong)(c.SP + 0x10));
			c.V0 = c.V0 & 0x5;
			if (c.V0 == 0)
			{
				c.RA = 0x801B1190;
				MoveEntity_nz1(c, m);
				c.RA = 0x801B1198;
				PrizeDropFall_nz1(c, m);
			}
		}
		c.RA = mem.ReadU32((ulong)(c.SP + 0x3C));
		c.S0 = mem.ReadU32((ulong)(c.SP + 0x38));
		c.SP = c.SP + 0x40;
	}


	/// <summary>
	/// Calls the pointer at 0x80040000-0x3824 with 0x67A, adds a table amount chosen by the A0
	/// index to the word at 0x80097BA8, caps it by the word at 0x80097BAC, and destroys the entity.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CollectHeart_nz1(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		c.SP = c.SP - 0x18;
		mem.WriteU32((ulong)(c.SP + 0x10), c.S0);
		c.S0 = c.A0;
		c.V0 = 0x80040000;
		c.V0 = mem.ReadU32((ulong)(c.V0 - 0x3824));
		mem.WriteU32((ulong)(c.SP + 0x14), c.RA);
		c.A0 = 0x67A;
		c.RA = 0x801B11CC;
		Dispatcher.Call(c, mem, c.V0);
		c.A1 = 0x80090000;
		c.A1 = c.A1 + 0x7BA8;
		c.S0 = c.S0 & 0xFFFF;
		c.At = 0x80180000;
		c.At = c.At + c.S0;
		// The table at 0x80181B48 holds signed bytes indexed by the low 16 bits of the argument,
		// so negative entries subtract.
		c.V0 = (uint)(sbyte)mem.ReadU8((ulong)(c.At + 0x1B48));
		c.V1 = mem.ReadU32((ulong)(c.A1));
		c.A0 = 0x80090000;
		c.A0 = mem.ReadU32((ulong)(c.A0 + 0x7BAC));
		c.V0 = c.V0 + c.V1;
		mem.WriteU32((ulong)(c.A1), c.V0);
		// Signed cap: a counter of 50 with limit 55 and amount 10 reaches 60, then is stored as
		// 55.
		c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
		if (c.V0 != 0)
		{
			mem.WriteU32((ulong)(c.A1), c.A0);
		}
		c.A0 = 0x80070000;
		c.A0 = mem.ReadU32((ulong)(c.A0 - 0x3C48));
		c.RA = 0x801B1218;
		DestroyEntity_nz1(c, m);
		c.RA = mem.ReadU32((ulong)(c.SP + 0x14));
		c.S0 = mem.ReadU32((ulong)(c.SP + 0x10));
		c.SP = c.SP + 0x18;
	}


	/// <summary>
	/// Calls the same pointer with 0x6A9 and adds a word from the table at 0x80181AB8 to the word
	/// at 0x80097BF0, capped at 0xF423F. It then shows text through BottomCornerText_nz1 and
	/// destroys the entity.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CollectGold_nz1(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		c.SP = c.SP - 0x20;
		mem.WriteU32((ulong)(c.SP + 0x10), c.S0);
		c.S0 = c.A0;
		c.V0 = 0x80040000;
		c.V0 = mem.ReadU32((ulong)(c.V0 - 0x3824));
		c.A0 = 0x6A9;
		mem.WriteU32((ulong)(c.SP + 0x18), c.RA);
		mem.WriteU32((ulong)(c.SP + 0x14), c.S1);
		c.RA = 0x801B1250;
		Dispatcher.Call(c, mem, c.V0);
		// Argument 2 selects entry 0 and argument 3 entry 1. Each entry is 4 bytes, and the same
		// offset indexes the text table at 0x80181A90.
		c.S0 = c.S0 - 0x2;
		c.A1 = 0xF0000;
		c.A0 = 0x80090000;
		c.A0 = c.A0 + 0x7BF0;
		c.S0 = c.S0 & 0xFFFF;
		c.S1 = c.S0 << 2;
		c.V0 = mem.ReadU32((ulong)(c.A0));
		c.At = 0x80180000;
		c.At = c.At + c.S1;
		c.V1 = mem.ReadU32((ulong)(c.At + 0x1AB8));
		// Completes the cap constant 0xF423F (999999) started at 0xF0000.
		c.A1 = c.A1 | 0x423F;
		c.V0 = c.V0 + c.V1;
		mem.WriteU32((ulong)(c.A0), c.V0);
		c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
		if (c.V0 != 0)
		{
			mem.WriteU32((ulong)(c.A0), c.A1);
		}
		c.S0 = 0x80090000;
		c.S0 = c.S0 + 0x7410;
		c.V0 = mem.ReadU32((ulong)(c.S0));
		// A nonzero word at 0x80097410 triggers a call through the pointer at 0x80040000-0x384C
		// with the word at 0x80097414, and is then cleared.
		if (c.V0 != 0)
		{
			c.A0 = 0x80090000;
			c.A0 = mem.ReadU32((ulong)(c.A0 + 0x7414));
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32((ulong)(c.V0 - 0x384C));
			c.RA = 0x801B12C8;
			Dispatcher.Call(c, mem, c.V0);
			mem.WriteU32((ulong)(c.S0), 0);
		}
		c.At = 0x80180000;
		c.At = c.At + c.S1;
		c.A0 = mem.ReadU32((ulong)(c.At + 0x1A90));
		c.A1 = 0x1;
		c.RA = 0x801B12E0;
		BottomCornerText_nz1(c, m);
		c.A0 = 0x80070000;
		c.A0 = mem.ReadU32((ulong)(c.A0 - 0x3C48));
		c.RA = 0x801B12F0;
		DestroyEntity_nz1(c, m);
		c.RA = mem.ReadU32((ulong)(c.SP + 0x18));
		c.S1 = mem.ReadU32((ulong)(c.SP + 0x14));
		c.S0 = mem.ReadU32((ulong)(c.SP + 0x10));
		c.SP = c.SP + 0x20;
	}
}
