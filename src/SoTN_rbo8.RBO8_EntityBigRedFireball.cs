/*
 * Two entity-level routines run against emulated CPU registers and memory.
 * RBO8_EntityBigRedFireball works on the entity whose address arrives in A0. On its first call it
 * sets up the entity and derives a 12-bit angle and an X/Y velocity from the entity's bytes. While
 * a counter stays at 13 or more, it shrinks that velocity to three quarters on each call. It then
 * runs two dispatched routines and destroys the entity when the second returns zero.
 * RBO8_UnkRecursivePrimFunc1 splits a four-vertex quad into a 3x3 grid of points and UV pairs and
 * projects each of the four sub-quads through RotTransPers4, recursing while the depth argument is
 * above 1. At depth 1 it copies each visible result into a linked chain of output buffers and
 * returns the next free link, or 0 once the chain runs out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using Recompiled;

namespace Recompiled {
	public static partial class SoTN_rbo8 
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO8_EntityBigRedFireball(CpuContext c, IMemory m)
		{
			PSMemory g = (PSMemory)m;
			// The 0x20-byte frame keeps S0, S1 and RA so they can be restored at the end; S1 holds
			// the entity pointer for the whole routine.
			c.SP -= 0x20;
			g.WriteU32(c.SP + 0x14, c.S1);
			c.S1 = c.A0;
			g.WriteU32(c.SP + 0x18, c.RA);
			g.WriteU32(c.SP + 0x10, c.S0);
			// A zero halfword at +0x2c means the entity has not been set up yet, so the init block
			// runs only then.
			c.V0 = g.ReadU16(c.S1 + 0x2c);
			if (c.V0 == 0)
			{
				// A0 is built from two halves as the pointer argument for RBO8_InitializeEntity.
				c.A0 = 0x80180000;
				c.A0 = c.A0 + 0xa14;
				// Each call loads RA with the address the matching jump would return to, keeping
				// the register as the called routines expect.
				c.RA = 0x801a21ec;
				RBO8_InitializeEntity(c, m);
				// The byte at +0x18 is read before the field writes so its bits can be ORed in
				// afterwards instead of overwritten.
				c.V1 = g.ReadU8(c.S1 + 0x18);
				c.V0 = 0x2;
				g.WriteU16(c.S1 + 0x54, (ushort)c.V0);
				c.V0 = 0x81b6;
				g.WriteU16(c.S1 + 0x16, (ushort)c.V0);
				c.V0 = 0x70;
				g.WriteU8(c.S1 + 0x6c, (byte)c.V0);
				c.V0 = 0xc0;
				g.WriteU16(c.S1 + 0x24, (ushort)c.V0);
				c.V0 = g.ReadU8(c.S1 + 0x19);
				// Flag bits 0x30 are set in +0x18 and 0xc in +0x19; the other bits stay as they
				// were.
				c.V1 = c.V1 | 0x30;
				g.WriteU8(c.S1 + 0x18, (byte)c.V1);
				c.V1 = g.ReadU8(c.S1 + 0x84);
				c.V0 = c.V0 | 0xc;
				g.WriteU8(c.S1 + 0x19, (byte)c.V0);
				// The mode byte at +0x84 picks the angle rule: 1 may reduce speed and turn half a
				// circle, 2 adds an offset, and any other value keeps the angle.
				c.V0 = 0x1;
				if (c.V1 == c.V0) {
					c.V0 = 0x2;
				} else {
					c.V0 = 0x2;
					if (c.V1 == c.V0) {
						c.A0 = 0x2aaa0000;
						goto L_adjust_angle;
					}
					c.A0 = 0x2aaa0000;
					goto L_set_velocity;
				}
				// In mode 1, a speed byte at +0x85 below 4 keeps the angle and speed unchanged.
				c.V0 = g.ReadU8(c.S1 + 0x85);
				c.V0 = (c.V0 < 0x4) ? 1u : 0u;
				if (c.V0 != 0)
				{
					c.A0 = 0x2aaa0000;
					goto L_set_velocity;
				}
				// Adding 0xfd to the byte subtracts 3, so 5 becomes 2. Subtracting 0x800 from the
				// angle turns it half of the 0x1000 range.
				c.A0 = 0x2aaa0000;
				c.V0 = g.ReadU8(c.S1 + 0x85);
				c.V1 = g.ReadU16(c.S1 + 0x80);
				c.V0 = c.V0 + 0xfd;
				c.V1 = c.V1 - 0x800;
				g.WriteU8(c.S1 + 0x85, (byte)c.V0);
				g.WriteU16(c.S1 + 0x80, (ushort)c.V1);
				goto L_set_velocity;
				// Mode 2 adds speed*192 to the angle (speed<<1 plus speed, then <<6). Speed 2 adds
				// 384.
				L_adjust_angle:
				c.V0 = g.ReadU8(c.S1 + 0x85);
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V0 = g.ReadU16(c.S1 + 0x80);
				c.V1 = c.V1 << 6;
				c.V0 = c.V0 + c.V1;
				g.WriteU16(c.S1 + 0x80, (ushort)c.V0);
				// The speed byte is reread here because mode 1 may have just lowered it.
				L_set_velocity:
				c.V0 = g.ReadU8(c.S1 + 0x85);
				c.A0 = c.A0 | 0xaaab;
				c.V1 = c.V0 << 2;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 6;
				// V1 is speed*320. The high word of the product with 0x2AAAAAAB, shifted right 2
				// more and corrected by the sign, divides it by 24 rounding toward zero. Speed 3
				// gives 960, HI 160, and S0 = 40.
				long mult1 = (long)((int)c.V1) * (long)((int)c.A0);
				c.LO = (uint)mult1;
				c.HI = (uint)(mult1 >> 32);
				c.V0 = g.ReadU16(c.S1 + 0x80);
				// Masking keeps the angle in 0..0xfff after the additions and subtractions above;
				// the same value is also stored at +0x1e.
				c.V0 = c.V0 & 0xfff;
				g.WriteU16(c.S1 + 0x80, (ushort)c.V0);
				c.A0 = (uint)(short)g.ReadU16(c.S1 + 0x80);
				// This is the sign word of V1, which is 0 for non-negative input. It is subtracted
				// from the shifted high word so negative quotients round toward zero.
				c.V1 = (uint)((int)c.V1 >> 31);
				g.WriteU16(c.S1 + 0x1e, (ushort)c.V0);
				c.S0 = c.HI;
				c.S0 = (uint)((int)c.S0 >> 2);
				c.S0 = c.S0 - c.V1;
				c.RA = 0x801a22d8;
				// A0 is the sign-extended angle. S0 is kept across the rsin and rcos calls because
				// they return in V0.
				SoTN_main.rsin(c, m);
				long mult2 = (long)((int)c.S0) * (long)((int)c.V0);
				c.LO = (uint)mult2;
				c.HI = (uint)(mult2 >> 32);
				c.A0 = (uint)(short)g.ReadU16(c.S1 + 0x80);
				c.V0 = c.LO;
				// The X velocity at +0x8 is the low word of magnitude*rsin(angle).
				g.WriteU32(c.S1 + 0x8, c.V0);
				c.RA = 0x801a22ec;
				SoTN_main.rcos(c, m);
				long mult3 = (long)((int)c.S0) * (long)((int)c.V0);
				c.LO = (uint)mult3;
				c.HI = (uint)(mult3 >> 32);
				c.V0 = c.LO;
				// The Y velocity at +0xc is the negated magnitude*rcos(angle).
				c.V0 = (0 - c.V0);
				g.WriteU32(c.S1 + 0xc, c.V0);
			}
			// This runs on every call, not only after init. Once the halfword at +0x50 is 13 or
			// more, both velocities are scaled by 3/4 each time.
			c.V0 = g.ReadU16(c.S1 + 0x50);
			c.V0 = (c.V0 < 0xd) ? 1u : 0u;
			if (c.V0 == 0)
			{
				// Adding 3 before the arithmetic shift makes the division by 4 truncate toward
				// zero. For example, -10 becomes -7>>2 = -2, then *3 = -6, while 10 gives 2*3 = 6.
				c.V1 = g.ReadU32(c.S1 + 0x8);
				if ((int)c.V1 < 0)
				{
					c.V1 = c.V1 + 0x3;
				}
				c.V1 = (uint)((int)c.V1 >> 2);
				c.V0 = c.V1 << 1;
				c.A0 = g.ReadU32(c.S1 + 0xc);
				c.V0 = c.V0 + c.V1;
				// Both branches store the scaled X. Only the negative Y path adds 3, which gives
				// the same rounding rule as for X.
				if ((int)c.A0 >= 0)
				{
					g.WriteU32(c.S1 + 0x8, c.V0);
				} else {
					g.WriteU32(c.S1 + 0x8, c.V0);
					c.A0 = c.A0 + 0x3;
				}
				c.V1 = (uint)((int)c.A0 >> 2);
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				g.WriteU32(c.S1 + 0xc, c.V0);
			}
			c.RA = 0x801a2358;
			// This routine is called through the dispatcher by address with the entity still in
			// S1; it takes no argument set up here.
			Dispatcher.Call(c, m, 0x8019d564); // jal 0x8019d564
			// A0 is a pointer built from two halves and A1 is the entity. A zero result in V0
			// leads to DestroyEntity_rbo8.
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x2038;
			c.A1 = c.S1;
			c.RA = 0x801a2368;
			Dispatcher.Call(c, m, 0x8019d2e0); // jal 0x8019d2e0
			if (c.V0 == 0)
			{
				c.A0 = c.S1;
				c.RA = 0x801a2378;
				DestroyEntity_rbo8(c, m);
			}
			// The epilogue restores the saved RA, S1 and S0 and releases the 0x20-byte frame.
			c.RA = g.ReadU32(c.SP + 0x18);
			c.S1 = g.ReadU32(c.SP + 0x14);
			c.S0 = g.ReadU32(c.SP + 0x10);
			c.SP = c.SP + 0x20;
		}
		
		// RotTransPers4 but recursive
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO8_UnkRecursivePrimFunc1(CpuContext c, IMemory m)
		{
			// The 0x80-byte frame saves all S registers, FP and RA. A0 through A3 are the four
			// corner vertex addresses, 8 bytes each.
			PSMemory g = (PSMemory)m;
			c.SP -= 0x80;
			c.T0 = c.A0;
			// The stack arguments sit past the frame. SP+0x90 is the source primitive (T5),
			// SP+0x94 is the depth, SP+0x98 is the output chain pointer (T3) and SP+0x9C is the
			// work buffer (T4).
			c.T3 = g.ReadU32(c.SP + 0x98);
			c.T4 = g.ReadU32(c.SP + 0x9C);
			c.T5 = g.ReadU32(c.SP + 0x90);
			c.T1 = c.A1;
			g.WriteU32(c.SP + 0x7C, c.RA);
			g.WriteU32(c.SP + 0x78, c.FP);
			g.WriteU32(c.SP + 0x74, c.S7);
			g.WriteU32(c.SP + 0x70, c.S6);
			g.WriteU32(c.SP + 0x6C, c.S5);
			g.WriteU32(c.SP + 0x68, c.S4);
			g.WriteU32(c.SP + 0x64, c.S3);
			g.WriteU32(c.SP + 0x60, c.S2);
			g.WriteU32(c.SP + 0x5C, c.S1);
			// A zero output chain returns 0 at once without touching the buffer, so nested calls
			// reached after the chain ran out do nothing.
			if (c.T3 == 0)
			{
				g.WriteU32(c.SP + 0x58, c.S0);
				goto cond2;
			}
			g.WriteU32(c.SP + 0x58, c.S0);
			// The work buffer is laid out as follows: T2 holds a 0x34-byte primitive copy, S5
			// (T2+0x34) a 3x3 grid of 8-byte vertices, and S6 (S5+0x48) a 3x3 grid of 2-byte UV
			// pairs. The next buffer, T4 (S6+0x14), is handed to recursive calls.
			c.T2 = c.T4;
			c.T4 = c.T4 + 0x34;
			c.S5 = c.T4;
			c.T4 = c.T4 + 0x48;
			// Unaligned left/right word pairs copy each corner into grid slots 0, 2, 6 and 8
			// (offsets 0, 0x10, 0x30, 0x40), whatever the alignment of the source.
			c.V0 = g.ReadWordLeft(c.V0, c.T0 + 0x3);
			c.V0 = g.ReadWordRight(c.V0, c.T0);
			c.V1 = g.ReadWordLeft(c.V1, c.T0 + 0x7);
			c.V1 = g.ReadWordRight(c.V1, c.T0 + 0x4);
			g.WriteWordLeft(c.S5 + 0x3, c.V0);
			g.WriteWordRight(c.S5, c.V0);
			g.WriteWordLeft(c.S5 + 0x7, c.V1);
			g.WriteWordRight(c.S5 + 0x4, c.V1);
			c.V0 = g.ReadWordLeft(c.V0, c.T1 + 0x3);
			c.V0 = g.ReadWordRight(c.V0, c.T1);
			c.V1 = g.ReadWordLeft(c.V1, c.T1 + 0x7);
			c.V1 = g.ReadWordRight(c.V1, c.T1 + 0x4);
			g.WriteWordLeft(c.S5 + 0x13, c.V0);
			g.WriteWordRight(c.S5 + 0x10, c.V0);
			g.WriteWordLeft(c.S5 + 0x17, c.V1);
			g.WriteWordRight(c.S5 + 0x14, c.V1);
			c.V0 = g.ReadWordLeft(c.V0, c.A2 + 0x3);
			c.V0 = g.ReadWordRight(c.V0, c.A2);
			c.V1 = g.ReadWordLeft(c.V1, c.A2 + 0x7);
			c.V1 = g.ReadWordRight(c.V1, c.A2 + 0x4);
			g.WriteWordLeft(c.S5 + 0x33, c.V0);
			g.WriteWordRight(c.S5 + 0x30, c.V0);
			g.WriteWordLeft(c.S5 + 0x37, c.V1);
			g.WriteWordRight(c.S5 + 0x34, c.V1);
			c.V0 = g.ReadWordLeft(c.V0, c.A3 + 0x3);
			c.V0 = g.ReadWordRight(c.V0, c.A3);
			c.V1 = g.ReadWordLeft(c.V1, c.A3 + 0x7);
			c.V1 = g.ReadWordRight(c.V1, c.A3 + 0x4);
			g.WriteWordLeft(c.S5 + 0x43, c.V0);
			g.WriteWordRight(c.S5 + 0x40, c.V0);
			g.WriteWordLeft(c.S5 + 0x47, c.V1);
			g.WriteWordRight(c.S5 + 0x44, c.V1);
			c.S6 = c.T4;
			c.T4 = c.T4 + 0x14;
			c.A3 = c.T2;
			c.A2 = c.T5;
			// T0 marks the end (source+0x30) of the 16-byte copy loop below.
			c.T0 = c.A2 + 0x30;
			// Each midpoint component is (a+b+1)>>1, rounding halves up, so 3 and 6 give 5. The
			// order fills edge slots 1, 7, 3 and 5 from the corners and then the centre slot 4
			// from slots 3 and 5.
			c.V0 = (uint)(short)g.ReadU16(c.S5);
			c.V1 = (uint)(short)g.ReadU16(c.S5 + 0x10);
			c.A0 = (uint)(short)g.ReadU16(c.S5 + 0x12);
			c.V0 = c.V0 + c.V1;
			c.V0 = (c.V0 + 0x1);
			c.V1 = (uint)(short)g.ReadU16(c.S5 + 0x2);
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU16(c.S5 + 0x8, (ushort)c.V0);
			c.V0 = (uint)(short)g.ReadU16(c.S5 + 0x4);
			c.V1 = c.V1 + c.A0;
			c.V1 = (c.V1 + 0x1);
			c.A0 = (uint)(short)g.ReadU16(c.S5 + 0x14);
			c.V1 = (uint)((int)c.V1 >> 1);
			g.WriteU16(c.S5 + 0xa, (ushort)c.V1);
			c.V1 = (uint)(short)g.ReadU16(c.S5 + 0x30);
			c.V0 = c.V0 + c.A0;
			c.V0 = (c.V0 + 0x1);
			c.A0 = (uint)(short)g.ReadU16(c.S5 + 0x40);
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU16(c.S5 + 0xc, (ushort)c.V0);
			c.V0 = (uint)(short)g.ReadU16(c.S5 + 0x32);
			c.V1 = c.V1 + c.A0;
			c.V1 = (c.V1 + 0x1);
			c.A0 = (uint)(short)g.ReadU16(c.S5 + 0x42);
			c.V1 = (uint)((int)c.V1 >> 1);
			g.WriteU16(c.S5 + 0x38, (ushort)c.V1);
			c.V1 = (uint)(short)g.ReadU16(c.S5 + 0x34);
			c.V0 = c.V0 + c.A0;
			c.V0 = (c.V0 + 0x1);
			c.A0 = (uint)(short)g.ReadU16(c.S5 + 0x44);
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU16(c.S5 + 0x3a, (ushort)c.V0);
			c.V0 = (uint)(short)g.ReadU16(c.S5);
			c.V1 = c.V1 + c.A0;
			c.V1 = (c.V1 + 0x1);
			c.A0 = (uint)(short)g.ReadU16(c.S5 + 0x30);
			c.V1 = (uint)((int)c.V1 >> 1);
			g.WriteU16(c.S5 + 0x3c, (ushort)c.V1);
			c.V1 = (uint)(short)g.ReadU16(c.S5 + 0x2);
			c.V0 = c.V0 + c.A0;
			c.V0 = (c.V0 + 0x1);
			c.A0 = (uint)(short)g.ReadU16(c.S5 + 0x32);
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU16(c.S5 + 0x18, (ushort)c.V0);
			c.V0 = (uint)(short)g.ReadU16(c.S5 + 0x4);
			c.V1 = c.V1 + c.A0;
			c.V1 = (c.V1 + 0x1);
			c.A0 = (uint)(short)g.ReadU16(c.S5 + 0x34);
			c.V1 = (uint)((int)c.V1 >> 1);
			g.WriteU16(c.S5 + 0x1a, (ushort)c.V1);
			c.V0 = c.V0 + c.A0;
			c.V0 = (c.V0 + 0x1);
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU16(c.S5 + 0x1c, (ushort)c.V0);
			c.V0 = (uint)(short)g.ReadU16(c.S5 + 0x10);
			c.V1 = (uint)(short)g.ReadU16(c.S5 + 0x40);
			c.A0 = (uint)(short)g.ReadU16(c.S5 + 0x42);
			c.V0 = c.V0 + c.V1;
			c.V0 = (c.V0 + 0x1);
			c.V1 = (uint)(short)g.ReadU16(c.S5 + 0x12);
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU16(c.S5 + 0x28, (ushort)c.V0);
			c.V0 = (uint)(short)g.ReadU16(c.S5 + 0x14);
			c.V1 = c.V1 + c.A0;
			c.V1 = (c.V1 + 0x1);
			c.A0 = (uint)(short)g.ReadU16(c.S5 + 0x44);
			c.V1 = (uint)((int)c.V1 >> 1);
			g.WriteU16(c.S5 + 0x2a, (ushort)c.V1);
			c.V1 = (uint)(short)g.ReadU16(c.S5 + 0x18);
			c.V0 = c.V0 + c.A0;
			c.V0 = (c.V0 + 0x1);
			c.A0 = (uint)(short)g.ReadU16(c.S5 + 0x28);
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU16(c.S5 + 0x2c, (ushort)c.V0);
			c.V0 = (uint)(short)g.ReadU16(c.S5 + 0x2a);
			c.V1 = c.V1 + c.A0;
			c.V1 = (c.V1 + 0x1);
			c.A0 = (uint)(short)g.ReadU16(c.S5 + 0x1a);
			c.V1 = (uint)((int)c.V1 >> 1);
			g.WriteU16(c.S5 + 0x20, (ushort)c.V1);
			c.V1 = (uint)(short)g.ReadU16(c.S5 + 0x2c);
			c.A0 = c.A0 + c.V0;
			c.A0 = (c.A0 + 0x1);
			c.V0 = (uint)(short)g.ReadU16(c.S5 + 0x1c);
			c.A0 = (uint)((int)c.A0 >> 1);
			g.WriteU16(c.S5 + 0x22, (ushort)c.A0);
			c.V0 = c.V0 + c.V1;
			c.V0 = (c.V0 + 0x1);
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU16(c.S5 + 0x24, (ushort)c.V0);
			// The corner UV bytes at +0xc/+0xd, +0x18, +0x24 and +0x30 of the source primitive go
			// to UV slots 0, 2, 6 and 8.
			c.V0 = (uint)(sbyte)g.ReadU8(c.T5 + 0xc);
			c.V1 = (uint)(sbyte)g.ReadU8(c.T5 + 0xd);
			g.WriteU8(c.S6, (byte)c.V0);
			g.WriteU8(c.S6 + 0x1, (byte)c.V1);
			c.V0 = (uint)(sbyte)g.ReadU8(c.T5 + 0x18);
			c.V1 = (uint)(sbyte)g.ReadU8(c.T5 + 0x19);
			g.WriteU8(c.S6 + 0x4, (byte)c.V0);
			g.WriteU8(c.S6 + 0x5, (byte)c.V1);
			c.V0 = (uint)(sbyte)g.ReadU8(c.T5 + 0x24);
			c.V1 = (uint)(sbyte)g.ReadU8(c.T5 + 0x25);
			g.WriteU8(c.S6 + 0xc, (byte)c.V0);
			g.WriteU8(c.S6 + 0xd, (byte)c.V1);
			c.V0 = (uint)(sbyte)g.ReadU8(c.T5 + 0x30);
			c.V1 = (uint)(sbyte)g.ReadU8(c.T5 + 0x31);
			g.WriteU8(c.S6 + 0x10, (byte)c.V0);
			g.WriteU8(c.S6 + 0x11, (byte)c.V1);
			// UV midpoints use the same (a+b+1)>>1 rule on bytes: slots 1, 7, 3 and 5 from the
			// corners, then the centre slot 4 from slots 3 and 5.
			c.V0 = g.ReadU8(c.S6);
			c.V1 = g.ReadU8(c.S6 + 0x4);
			c.A0 = g.ReadU8(c.S6 + 0x5);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 0x1;
			c.V1 = g.ReadU8(c.S6 + 0x1);
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU8(c.S6 + 0x2, (byte)c.V0);
			c.V0 = g.ReadU8(c.S6 + 0xc);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 0x1;
			c.A0 = g.ReadU8(c.S6 + 0x10);
			c.V1 = (uint)((int)c.V1 >> 1);
			g.WriteU8(c.S6 + 0x3, (byte)c.V1);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 0x1;
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU8(c.S6 + 0xe, (byte)c.V0);
			c.V0 = g.ReadU8(c.S6 + 0xd);
			c.V1 = g.ReadU8(c.S6 + 0x11);
			c.A0 = g.ReadU8(c.S6 + 0xc);
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 0x1;
			c.V1 = g.ReadU8(c.S6);
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU8(c.S6 + 0xf, (byte)c.V0);
			c.V0 = g.ReadU8(c.S6 + 0x1);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 0x1;
			c.A0 = g.ReadU8(c.S6 + 0xd);
			c.V1 = (uint)((int)c.V1 >> 1);
			g.WriteU8(c.S6 + 0x6, (byte)c.V1);
			c.V1 = g.ReadU8(c.S6 + 0x4);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 0x1;
			c.A0 = g.ReadU8(c.S6 + 0x10);
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU8(c.S6 + 0x7, (byte)c.V0);
			c.V0 = g.ReadU8(c.S6 + 0x5);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 0x1;
			c.A0 = g.ReadU8(c.S6 + 0x11);
			c.V1 = (uint)((int)c.V1 >> 1);
			g.WriteU8(c.S6 + 0xa, (byte)c.V1);
			c.V1 = g.ReadU8(c.S6 + 0x6);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 0x1;
			c.A0 = g.ReadU8(c.S6 + 0xa);
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU8(c.S6 + 0xb, (byte)c.V0);
			c.V0 = g.ReadU8(c.S6 + 0x7);
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 0x1;
			c.A0 = g.ReadU8(c.S6 + 0xb);
			c.V1 = (uint)((int)c.V1 >> 1);
			g.WriteU8(c.S6 + 0x8, (byte)c.V1);
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 0x1;
			c.V0 = (uint)((int)c.V0 >> 1);
			g.WriteU8(c.S6 + 0x9, (byte)c.V0);
			// Three 16-byte passes plus the single word after the loop copy 0x34 bytes of the
			// source primitive into T2 as the template for each sub-quad. Each pass calls
			// Interrupts.Poll first.
			do
			{
				Interrupts.Poll(c, m);
				c.V0 = g.ReadU32(c.A2);
				c.V1 = g.ReadU32(c.A2 + 0x4);
				c.A0 = g.ReadU32(c.A2 + 0x8);
				c.A1 = g.ReadU32(c.A2 + 0xc);
				g.WriteU32(c.A3, c.V0);
				g.WriteU32(c.A3 + 0x4, c.V1);
				g.WriteU32(c.A3 + 0x8, c.A0);
				g.WriteU32(c.A3 + 0xc, c.A1);
				c.A2 = c.A2 + 0x10;
				if (c.A2 == c.T0)
					break;
				c.A3 = c.A3 + 0x10;
			} while (true);
			c.A3 = c.A3 + 0x10;
			c.V0 = g.ReadU32(c.A2);
			g.WriteU32(c.A3, c.V0);
			// S4 walks a table of four signed halfword grid indices per sub-quad. SP+0x30 counts
			// the sub-quads from 0 to 3.
			c.S4 = 0x80180000;
			c.S4 = c.S4 + 0x21a8;
			g.WriteU32(c.SP + 0x30, 0);
			c.T6 = c.T2 + 0x30;
			// SP+0x38 keeps the end address of the template for the copy loop at depth 1, since T6
			// is reused.
			g.WriteU32(c.SP + 0x38, c.T6);
			quad_loop:
			Interrupts.Poll(c, m);
			c.S0 = (uint)(short)g.ReadU16(c.S4);
			c.S4 = c.S4 + 0x2;
			c.S1 = (uint)(short)g.ReadU16(c.S4);
			c.S4 = c.S4 + 0x2;
			c.S2 = (uint)(short)g.ReadU16(c.S4);
			c.S4 = c.S4 + 0x2;
			c.S3 = (uint)(short)g.ReadU16(c.S4);
			c.S4 = c.S4 + 0x2;
			// The stack arguments for RotTransPers4 are the four screen-position fields inside the
			// template (+8, +0x14, +0x20, +0x2c) and two scratch words at SP+0x28 and SP+0x2c.
			c.V0 = c.T2 + 0x8;
			g.WriteU32(c.SP + 0x10, c.V0);
			c.V0 = c.T2 + 0x14;
			g.WriteU32(c.SP + 0x14, c.V0);
			c.V0 = c.T2 + 0x20;
			g.WriteU32(c.SP + 0x18, c.V0);
			c.V0 = c.T2 + 0x2c;
			g.WriteU32(c.SP + 0x1c, c.V0);
			c.V0 = c.SP + 0x28;
			g.WriteU32(c.SP + 0x20, c.V0);
			c.V0 = c.SP + 0x2c;
			g.WriteU32(c.SP + 0x24, c.V0);
			// T2, T3 and T4 are saved on the stack because RotTransPers4 can overwrite temporary
			// registers; they are reloaded after the call.
			g.WriteU32(c.SP + 0x48, c.T2);
			g.WriteU32(c.SP + 0x4c, c.T3);
			g.WriteU32(c.SP + 0x50, c.T4);
			// Index*8 turns a grid index into a vertex address, so index 4 gives S5+0x20. The
			// addresses are kept in T1, T0, FP and S7 so they can be reused as recursion
			// arguments.
			c.V0 = c.S0 << 3;
			c.T1 = c.S5 + c.V0;
			c.A0 = c.T1;
			c.V0 = c.S1 << 3;
			c.T0 = c.S5 + c.V0;
			c.A1 = c.T0;
			c.V0 = c.S2 << 3;
			c.FP = c.S5 + c.V0;
			c.A2 = c.FP;
			c.V0 = c.S3 << 3;
			c.S7 = c.S5 + c.V0;
			c.A3 = c.S7;
			g.WriteU32(c.SP + 0x40, c.T0);
			g.WriteU32(c.SP + 0x44, c.T1);
			c.RA = 0x801a27f4;
			SoTN_main.RotTransPers4(c, m);
			// Index*2 selects the matching UV pair in S6. Each pair is written to the template's
			// UV bytes at +0xc, +0x18, +0x24 and +0x30.
			c.S0 = c.S0 << 1;
			c.S0 = c.S0 + c.S6;
			c.S1 = c.S1 << 1;
			c.S1 = c.S1 + c.S6;
			c.S2 = c.S2 << 1;
			c.S2 = c.S2 + c.S6;
			c.S3 = c.S3 << 1;
			c.T2 = g.ReadU32(c.SP + 0x48);
			c.S3 = c.S3 + c.S6;
			c.V1 = (uint)(sbyte)g.ReadU8(c.S0);
			c.A0 = (uint)(sbyte)g.ReadU8(c.S0 + 0x1);
			g.WriteU8(c.T2 + 0xc, (byte)c.V1);
			g.WriteU8(c.T2 + 0xd, (byte)c.A0);
			c.V1 = (uint)(sbyte)g.ReadU8(c.S1);
			c.A0 = (uint)(sbyte)g.ReadU8(c.S1 + 0x1);
			g.WriteU8(c.T2 + 0x18, (byte)c.V1);
			g.WriteU8(c.T2 + 0x19, (byte)c.A0);
			c.V1 = (uint)(sbyte)g.ReadU8(c.S2);
			c.A0 = (uint)(sbyte)g.ReadU8(c.S2 + 0x1);
			g.WriteU8(c.T2 + 0x24, (byte)c.V1);
			g.WriteU8(c.T2 + 0x25, (byte)c.A0);
			c.V1 = (uint)(sbyte)g.ReadU8(c.S3);
			c.A0 = (uint)(sbyte)g.ReadU8(c.S3 + 0x1);
			g.WriteU8(c.T2 + 0x30, (byte)c.V1);
			g.WriteU8(c.T2 + 0x31, (byte)c.A0);
			// V1 keeps the RotTransPers4 result, which decides below whether the sub-quad is
			// emitted at depth 1.
			c.V1 = c.V0;
			c.V0 = 0x1;
			c.T0 = g.ReadU32(c.SP + 0x40);
			c.T1 = g.ReadU32(c.SP + 0x44);
			c.T3 = g.ReadU32(c.SP + 0x4c);
			c.T6 = g.ReadU32(c.SP + 0x94);
			c.T4 = g.ReadU32(c.SP + 0x50);
			// When the depth is not 1, the sub-quad is subdivided again instead of emitted.
			if (c.T6 != c.V0)
			{
				c.A0 = c.T1;
				goto recurse;
			}
			c.A0 = c.T1;
			// A result of zero or less skips this sub-quad and leaves the chain where it is.
			if ((int)c.V1 <= 0)
			{
				c.A3 = c.T3;
				goto cond3;
			}
			c.A3 = c.T3;
			// T0 is the link word already stored at the head of the current output buffer. It is
			// read before the copy overwrites it, then written back and followed to the next
			// buffer.
			c.T0 = g.ReadU32(c.T3);
			c.A2 = c.T2;
			do
			{
				Interrupts.Poll(c, m);
				c.V0 = g.ReadU32(c.A2);
				c.V1 = g.ReadU32(c.A2 + 0x4);
				c.A0 = g.ReadU32(c.A2 + 0x8);
				c.A1 = g.ReadU32(c.A2 + 0xc);
				g.WriteU32(c.A3, c.V0);
				g.WriteU32(c.A3 + 0x4, c.V1);
				g.WriteU32(c.A3 + 0x8, c.A0);
				g.WriteU32(c.A3 + 0xc, c.A1);
				c.A2 = c.A2 + 0x10;
				c.T6 = g.ReadU32(c.SP + 0x38);
				if (c.A2 == c.T6)
					break;
				c.A3 = c.A3 + 0x10;
			} while (true);
			c.A3 = c.A3 + 0x10;
			c.V0 = g.ReadU32(c.A2);
			g.WriteU32(c.A3, c.V0);
			g.WriteU32(c.T3, c.T0);
			c.T3 = c.T0;
			// A zero link means the chain is used up, so the routine returns 0 even if sub-quads
			// remain.
			if (c.T3 != 0)
				goto cond3;
			cond2:
			c.V0 = 0;
			goto RBO8_UnkRecursivePrimFunc1_epilog;
			// The recursive call takes the sub-quad's four vertex addresses and these stack
			// arguments: the template as source, depth-1, the current chain pointer and the next
			// work buffer.
			recurse:
			c.A1 = c.T0;
			c.A2 = c.FP;
			c.T6 = g.ReadU32(c.SP + 0x94);
			c.A3 = c.S7;
			g.WriteU32(c.SP + 0x10, c.T2);
			g.WriteU32(c.SP + 0x18, c.T3);
			g.WriteU32(c.SP + 0x1c, c.T4);
			g.WriteU32(c.SP + 0x48, c.T2);
			g.WriteU32(c.SP + 0x50, c.T4);
			c.V0 = c.T6 - 0x1;
			g.WriteU32(c.SP + 0x14, c.V0);
			c.RA = 0x801a2914;
			RBO8_UnkRecursivePrimFunc1(c, m);
			// The callee's return value is the new chain position, 0 when exhausted. T2 and T4 are
			// reloaded because the callee can change the registers.
			c.T3 = c.V0;
			c.T4 = g.ReadU32(c.SP + 0x50);
			c.T2 = g.ReadU32(c.SP + 0x48);
			cond3:
			c.T6 = g.ReadU32(c.SP + 0x30);
			c.T6 = c.T6 + 0x1;
			c.V0 = ((int)c.T6 < 0x4) ? 1u : 0u;
			if (c.V0 != 0)
			{
				g.WriteU32(c.SP + 0x30, c.T6);
				goto quad_loop;
			}
			g.WriteU32(c.SP + 0x30, c.T6);
			c.V0 = c.T3;
			RBO8_UnkRecursivePrimFunc1_epilog:
			c.RA = g.ReadU32(c.SP + 0x7c);
			c.FP = g.ReadU32(c.SP + 0x78);
			c.S7 = g.ReadU32(c.SP + 0x74);
			c.S6 = g.ReadU32(c.SP + 0x70);
			c.S5 = g.ReadU32(c.SP + 0x6c);
			c.S4 = g.ReadU32(c.SP + 0x68);
			c.S3 = g.ReadU32(c.SP + 0x64);
			c.S2 = g.ReadU32(c.SP + 0x60);
			c.S1 = g.ReadU32(c.SP + 0x5c);
			c.S0 = g.ReadU32(c.SP + 0x58);
			c.SP = c.SP + 0x80;
		}
	}
}
