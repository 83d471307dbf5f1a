/*
 * Per-frame update routines for entities held in emulated memory: each takes the entity's address
 * in A0 and keeps MIPS register and stack use on the CpuContext. func_801CB59C runs a step machine
 * on the halfword at +0x2C. It registers an anchor slot and swings the entity on an ellipse around
 * that anchor. It pulses the halfwords at +0x1A/+0x1C, and, once bit 0x100 at +0x34 is seen, moves
 * to step 4, where it accelerates along +0x4, spawns entities and is destroyed past Y 256.
 * func_801CBBC4 displaces an entity at a random angle, then moves it by its velocity, and flickers
 * byte +0x18 while the entity addressed at +0x8C is in step 4. Both end each frame through the
 * function pointer at 0x8003C6C0 with A0 and A1 zero.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;


namespace Recompiled
{
	public static unsafe partial class SoTN_te4 {
		/// <summary>
		/// The entity pointer moves from A0 into S2 so it survives the calls below, since S
		/// registers are callee-saved; S0–S2 and RA are spilled to the 0x30-byte frame and restored
		/// at loc_801CBBA8.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801CB59C(CpuContext c, IMemory m)
		{
			var ps = (PSMemory)m;
			c.SP -= 0x30;
			ps.WriteU32(c.SP + 0x28, c.S2);
			c.S2 = c.A0;
			ps.WriteU32(c.SP + 0x2C, c.RA);
			ps.WriteU32(c.SP + 0x24, c.S1);
			ps.WriteU32(c.SP + 0x20, c.S0);
			// The entity reacts only when either low bit of byte +0x48 is set: steps below 4
			// either enter step 4 (bit 0x100 at +0x34) or are interrupted into step 3, and steps 4
			// and up run on unchanged.
			c.V0 = ps.ReadU8(c.S2 + 0x48);
			c.V0 &= 3;
			if (c.V0 == 0x0u) goto loc_801CB618;
			c.V1 = ps.ReadU16(c.S2 + 0x2C);
			c.V0 = (uint)(c.V1 < 4 ? 1 : 0);
			if (c.V0 == 0x0u)
			{
				c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
				goto loc_801CB620;
			}
			c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
			// Entering step 4 plays sound 0x7B2, starts the base value +0x96 at 0x100, clears
			// +0x3C and phase +0x90, and sets bit 0x10 in byte +0x18.
			c.V0 = ps.ReadU32(c.S2 + 0x34);
			c.V0 &= 0x100;
			if (c.V0 != 0x0u)
			{
				c.V0 = 3;
				c.A0 = 0x7B2;
				c.RA = 0x801CB5F8;
				TE4_PlaySfxPositional(c, m);
				c.V0 = 0x100;
				ps.WriteU16(c.S2 + 0x96, (ushort)(c.V0));
				c.V0 = ps.ReadU8(c.S2 + 0x18);
				c.V1 = 4;
				ps.WriteU16(c.S2 + 0x3C, (ushort)(0)); ps.WriteU16(c.S2 + 0x90, (ushort)(0));
				ps.WriteU16(c.S2 + 0x2C, (ushort)(c.V1));
				c.V0 |= 0x10;
				ps.WriteU8(c.S2 + 0x18, (byte)(c.V0));
				goto loc_801CB618;
			}
			// Otherwise the current step is saved at +0x2E and step 3 starts with phase +0x90 at
			// zero; this is skipped while already in step 3, so the saved step is not overwritten
			// with 3.
			c.V0 = 0x3;
			if (c.V1 != c.V0)
			{
				c.V1 = ps.ReadU16(c.S2 + 0x2C);
				ps.WriteU16(c.S2 + 0x90, (ushort)(0));
				ps.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
				ps.WriteU16(c.S2 + 0x2E, (ushort)(c.V1));
			}
			
		loc_801CB618:
			c.V1 = ps.ReadU16(c.S2 + 0x2C);
			c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
		
		// Steps 5 and above skip every handler and go straight to the shared tail.
		loc_801CB620:
			if (c.V0 == 0x0u)
			{
				c.V0 = c.V1 << 2;
				goto loc_801CBAB0;
			}
			// Each step selects a word from the table at 0x801BDCE8 (offset step*4); a target
			// outside the five handlers is invoked through the dispatcher.
			c.V0 = c.V1 << 2;
			c.At = 0x801C0000;
			c.At += c.V0;
			c.V0 = ps.ReadU32(c.At - 0x2318);
			switch(c.V0)
			{
				case 0x801CB664: goto loc_801CB664;
				case 0x801CB778: goto loc_801CB778;
				case 0x801CB80C: goto loc_801CB80C;
				case 0x801CB8E4: goto loc_801CB8E4;
				case 0x801CB964: goto loc_801CB964;
				default: Dispatcher.Call(c, m, c.V0); return;
			}
			
		// Setup runs the shared initializer, picks the pointer at +0x4C by whether +0x30 is zero,
		// then requests a slot through the pointer at 0x8003C6B4 with A0=A1=1.
		loc_801CB664:
			c.A0 = 0x80180000;
			c.A0 += 0x980;
			c.RA = 0x801CB674;
			TE4_InitializeEntity(c, m);
			c.V0 = ps.ReadU16(c.S2 + 0x30);
			if (c.V0 == 0x0u)
			{
				c.V0 = 0x80180000;
				c.V0 += 0x1B18;
				ps.WriteU32(c.S2 + 0x4C, (c.V0));
			}
			else
			{
				c.V0 = 0x80180000;
				c.V0 += 0x1B60;
				ps.WriteU32(c.S2 + 0x4C, (c.V0));
			}
			c.A0 = 1;
			c.V0 = 0x80040000;
			c.V0 = ps.ReadU32(c.V0 - 0x394C);
			c.A1 = 1;
			c.RA = 0x801CB6B8;
			Dispatcher.Call(c, m, c.V0);
			// The result is taken as a signed 16-bit index; -1 means no slot, and the entity
			// destroys itself at once.
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V1 = 0xFFFFFFFF;
			if (c.V0 == c.V1)
			{
				ps.WriteU32(c.S2 + 0x64, (c.V0));
				goto loc_801CBA9C;
			}
			ps.WriteU32(c.S2 + 0x64, (c.V0));
			c.V1 = ps.ReadU32(c.S2 + 0x64);
			c.A0 = ps.ReadU16(c.S2 + 0x2);
			c.V0 = 3;
			ps.WriteU8(c.S2 + 0x19, (byte)(c.V0));
			c.V0 = 0x100;
			ps.WriteU16(c.S2 + 0x1C, (ushort)(c.V0));
			ps.WriteU16(c.S2 + 0x1A, (ushort)(c.V0));
			// The slot address is 0x80086A9C + index*52, built as ((3i*4)+i)*4; index 2 gives
			// 0x80086B04. The entity's X and Y are copied into the slot at +8 and +0xA and later
			// serve as the orbit centre.
			c.V0 = c.V1 << 1;
			c.V0 += c.V1;
			c.V0 <<= 2;
			c.V0 += c.V1;
			c.V0 <<= 2;
			c.V1 = 0x80080000;
			c.V1 += 0x6A9C;
			c.A1 = c.V0 + c.V1;
			c.V0 = ps.ReadU32(c.S2 + 0x34);
			c.V1 = 0x800000;
			c.V0 |= c.V1;
			ps.WriteU32(c.S2 + 0x34, (c.V0));
			ps.WriteU16(c.A1 + 0x8, (ushort)(c.A0));
			c.V0 = ps.ReadU16(c.S2 + 0x6);
			c.V1 = 0xA;
			ps.WriteU16(c.A1 + 0x32, (ushort)(c.V1));
			ps.WriteU16(c.A1 + 0xA, (ushort)(c.V0));
			c.V0 = ps.ReadU16(c.S2 + 0x30);
			// Non-zero +0x30 chooses radii 0x4000/0x1800, speed -10 and a limit of 10 (the 0xA
			// still in V1); zero chooses 0x3800/0x2000 with speed and limit 8.
			if (c.V0 != 0x0u)
			{
				c.V0 = 0x4000;
				ps.WriteU32(c.S2 + 0x84, (c.V0));
				c.V0 = 0x1800;
				ps.WriteU32(c.S2 + 0x88, (c.V0));
				c.V0 = 0xFFFFFFF6;
				ps.WriteU16(c.S2 + 0x92, (ushort)(c.V0));
				ps.WriteU16(c.S2 + 0x94, (ushort)(c.V1));
				goto loc_801CBAB0;
			}
			c.V0 = 0x4000;
			c.V0 = 0x3800;
			ps.WriteU32(c.S2 + 0x84, (c.V0));
			c.V0 = 0x2000;
			ps.WriteU32(c.S2 + 0x88, (c.V0));
			c.V0 = 8;
			ps.WriteU16(c.S2 + 0x92, (ushort)(c.V0));
			ps.WriteU16(c.S2 + 0x94, (ushort)(c.V0));
			goto loc_801CBAB0;
			
		// Angle +0x7C advances by the signed speed +0x92 and the bob angle +0x7E by 0x40 each
		// frame. When bit 0x80 of the halfword at 0x80096F44 is set, the step advances by one,
		// phase +0x80 is cleared and the speed doubles.
		loc_801CB778:
			c.V0 = ps.ReadU16(c.S2 + 0x7C);
			c.A0 = ps.ReadU16(c.S2 + 0x92);
			c.V1 = ps.ReadU16(c.S2 + 0x7E);
			c.V0 += c.A0;
			c.V1 += 0x40;
			ps.WriteU16(c.S2 + 0x7C, (ushort)(c.V0));
			ps.WriteU16(c.S2 + 0x7E, (ushort)(c.V1));
			c.V0 = 0x80090000;
			c.V0 = ps.ReadU16(c.V0 + 0x6F44);
			c.V0 &= 0x80;
			if (c.V0 != 0x0u)
			{
				c.V0 = ps.ReadU16(c.S2 + 0x2C);
				c.V1 = (uint)(short)ps.ReadU16(c.S2 + 0x92);
				ps.WriteU16(c.S2 + 0x80, (ushort)(0));
				c.V0 += 1;
				c.V1 <<= 1;
				ps.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
				ps.WriteU16(c.S2 + 0x92, (ushort)(c.V1));
			}
			// While the speed's magnitude exceeds the limit +0x94, it moves one toward zero per
			// frame: with speed -20 and limit 10, 20 > 10 so it becomes -19, and it settles at
			// -10.
			c.A1 = (uint)(short)ps.ReadU16(c.S2 + 0x92);
			c.V1 = (uint)(short)ps.ReadU16(c.S2 + 0x94);
			c.V0 = c.A1;
			if ((int)c.A1 < 0)
				c.V0 = 0 - c.V0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
			c.A0 = c.A1;
			if (c.V1 == 0x0u) goto loc_801CBAB0;
			if ((int)c.A1 > 0)
				c.V0 = c.A0 - 1;
			else
				c.V0 = c.A0 + 1;
			ps.WriteU16(c.S2 + 0x92, (ushort)(c.V0));
			goto loc_801CBAB0;
			
		// Same angle and bob advance as above, plus a radius sweep driven by phase +0x80, read as
		// its value before this frame's increment.
		loc_801CB80C:
			c.V0 = ps.ReadU16(c.S2 + 0x7C);
			c.V1 = ps.ReadU16(c.S2 + 0x92);
			c.S0 = (uint)(short)ps.ReadU16(c.S2 + 0x80);
			c.V0 += c.V1;
			ps.WriteU16(c.S2 + 0x7C, (ushort)(c.V0));
			c.V0 = ps.ReadU16(c.S2 + 0x7E);
			c.V1 = ps.ReadU16(c.S2 + 0x80);
			c.V0 += 0x40;
			ps.WriteU16(c.S2 + 0x7E, (ushort)(c.V0));
			// Below 4096 the phase grows by 0x20 and both radii grow by rsin(phase)>>4; from 4096
			// on it grows by 0x40 and both radii shrink by rsin(phase)>>5. From 0, the first half
			// takes 128 frames and the second 64, landing exactly on 0x2000.
			c.V0 = (uint)((int)c.S0 < 4096 ? 1 : 0);
			c.A0 = c.S0;
			if (c.V0 != 0x0u)
			{
				c.V0 = c.V1 + 0x20;
				ps.WriteU16(c.S2 + 0x80, (ushort)(c.V0));
				c.RA = 0x801CB848;
				SoTN_main.rsin(c, m);
				c.A0 = c.S0;
				c.V1 = ps.ReadU32(c.S2 + 0x84);
				c.V0 = (uint)((int)c.V0 >> 4);
				c.V0 += c.V1;
				ps.WriteU32(c.S2 + 0x84, (c.V0));
				c.RA = 0x801CB860;
				SoTN_main.rsin(c, m);
				c.V1 = ps.ReadU32(c.S2 + 0x88);
				c.V0 = (uint)((int)c.V0 >> 4);
				c.V0 += c.V1;
				ps.WriteU32(c.S2 + 0x88, (c.V0));
				goto loc_801CB8A8;
			}
			c.V0 = c.V1 + 0x40;
			ps.WriteU16(c.S2 + 0x80, (ushort)(c.V0));
			c.RA = 0x801CB880;
			SoTN_main.rsin(c, m);
			c.A0 = c.S0;
			c.V1 = ps.ReadU32(c.S2 + 0x84);
			c.V0 = (uint)((int)c.V0 >> 5);
			c.V1 -= c.V0;
			ps.WriteU32(c.S2 + 0x84, (c.V1));
			c.RA = 0x801CB898;
			SoTN_main.rsin(c, m);
			c.V1 = ps.ReadU32(c.S2 + 0x88);
			c.V0 = (uint)((int)c.V0 >> 5);
			c.V1 -= c.V0;
			ps.WriteU32(c.S2 + 0x88, (c.V1));
			
		// Reaching phase 0x2000 steps back by one and halves the speed, adding the sign bit before
		// the shift so it rounds toward zero: -19 becomes -9, 19 becomes 9.
		loc_801CB8A8:
			c.V1 = (uint)(short)ps.ReadU16(c.S2 + 0x80);
			c.V0 = 0x2000;
			c.A0 = 0;
			if (c.V1 != c.V0) goto loc_801CBAB4;
			c.V0 = ps.ReadU16(c.S2 + 0x2C);
			c.V1 = ps.ReadU16(c.S2 + 0x92);
			c.V0 -= 1;
			c.V1 <<= 16;
			ps.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
			c.V0 = (uint)((int)c.V1 >> 16);
			c.V1 >>= 31;
			c.V0 += c.V1;
			c.V0 = (uint)((int)c.V0 >> 1);
			ps.WriteU16(c.S2 + 0x92, (ushort)(c.V0));
			goto loc_801CBAB4;
			
		// With p = +0x90 masked to 0x7FF, +0x1C = 0x100 + rsin(p)>>4 and +0x1A = 0x100 -
		// rsin(p)>>6; at rsin(p)=4096 they reach 0x200 and 0xC0.
		loc_801CB8E4:
			c.S0 = ps.ReadU16(c.S2 + 0x90);
			c.S0 &= 0x7FF;
			c.A0 = c.S0;
			c.RA = 0x801CB8F8;
			SoTN_main.rsin(c, m);
			c.A0 = c.S0;
			c.V0 = (uint)((int)c.V0 >> 4);
			c.V0 += 0x100;
			ps.WriteU16(c.S2 + 0x1C, (ushort)(c.V0));
			c.RA = 0x801CB90C;
			SoTN_main.rsin(c, m);
			c.V0 = (uint)((int)c.V0 >> 6);
			c.A0 = 0x100;
			c.A0 -= c.V0;
			c.V1 = ps.ReadU16(c.S2 + 0x90);
			c.V0 = 0x1000;
			ps.WriteU16(c.S2 + 0x1A, (ushort)(c.A0));
			// The phase advances 0x80 per frame, so it hits 0x1000 after 32 frames: both halfwords
			// return to 0x100, the step saved at +0x2E is restored, and the speed is negated and
			// doubled, e.g. 8 becomes -16.
			c.V1 += 0x80;
			ps.WriteU16(c.S2 + 0x90, (ushort)(c.V1));
			c.V1 <<= 16;
			c.V1 = (uint)((int)c.V1 >> 16);
			c.A0 = 0;
			if (c.V1 != c.V0) goto loc_801CBAB4;
			c.V0 = ps.ReadU16(c.S2 + 0x2E);
			c.V1 = (uint)(short)ps.ReadU16(c.S2 + 0x92);
			c.A0 = 0x100;
			ps.WriteU16(c.S2 + 0x1C, (ushort)(c.A0));
			ps.WriteU16(c.S2 + 0x1A, (ushort)(c.A0));
			c.V1 = 0 - c.V1;
			c.V1 <<= 1;
			ps.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
			ps.WriteU16(c.S2 + 0x92, (ushort)(c.V1));
			goto loc_801CBAB0;
			
		// Step 4 applies the same pulse around the base value +0x96, which drops by one per frame
		// and is held at 0x60 once it goes lower.
		loc_801CB964:
			c.S0 = ps.ReadU16(c.S2 + 0x90);
			c.S0 &= 0x7FF;
			c.A0 = c.S0;
			c.RA = 0x801CB978;
			SoTN_main.rsin(c, m);
			c.A0 = c.S0;
			c.V1 = ps.ReadU16(c.S2 + 0x96);
			c.V0 = (uint)((int)c.V0 >> 4);
			c.V1 += c.V0;
			ps.WriteU16(c.S2 + 0x1C, (ushort)(c.V1));
			c.RA = 0x801CB990;
			SoTN_main.rsin(c, m);
			c.V0 = (uint)((int)c.V0 >> 6);
			c.V1 = ps.ReadU16(c.S2 + 0x96);
			c.A0 = ps.ReadU32(c.S2 + 0xC);
			c.V1 -= c.V0;
			ps.WriteU16(c.S2 + 0x1A, (ushort)(c.V1));
			// Velocity +0xC is added to the 32-bit word at +0x4, which overlaps the halfword +0x6
			// tested below, and then grows by 0x400, so the motion accelerates.
			c.V1 = ps.ReadU32(c.S2 + 0x4);
			c.V0 = ps.ReadU16(c.S2 + 0x90);
			c.V1 += c.A0;
			ps.WriteU32(c.S2 + 0x4, (c.V1));
			c.V1 = ps.ReadU32(c.S2 + 0xC);
			c.V0 += 0x80;
			ps.WriteU16(c.S2 + 0x90, (ushort)(c.V0));
			c.V0 = ps.ReadU16(c.S2 + 0x96);
			c.V1 += 0x400;
			c.V0 -= 1;
			ps.WriteU16(c.S2 + 0x96, (ushort)(c.V0));
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
			ps.WriteU32(c.S2 + 0xC, (c.V1));
			if (c.V0 != 0x0u)
			{
				c.V0 = 0x60;
				ps.WriteU16(c.S2 + 0x96, (ushort)(c.V0));
			}
			// On frames where counter +0x82 is even, a new entity is requested through the pointer
			// at 0x8003C6C8 with A0=0xE0 and A1=0x100; a zero result spawns nothing.
			c.V0 = ps.ReadU16(c.S2 + 0x82);
			c.V0 &= 1;
			c.A0 = 0xE0;
			if (c.V0 == 0x0u)
			{
				c.V0 = 0x80040000;
				c.V0 = ps.ReadU32(c.V0 - 0x3938);
				c.A1 = 0x100;
				c.RA = 0x801CBA14;
				Dispatcher.Call(c, m, c.V0);
				c.S0 = c.V0;
				if (c.S0 != 0x0u)
				{
					// The returned entity goes through TE4_DestroyEntity before its fields are
					// filled. It then gets +0x26=2, +0x28 from the word at 0x8018075C, +0x24 two
					// above this entity's, and a position offset by (rand&0x1F)-0x10, i.e.
					// -16..15, on each axis.
					c.A0 = c.S0;
					c.RA = 0x801CBA28;
					TE4_DestroyEntity(c, m);
					c.V0 = 0x2;
					ps.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
					c.V0 = 0x80180000;
					c.V0 = ps.ReadU32(c.V0 + 0x75C);
					ps.WriteU16(c.S0 + 0x30, (ushort)(0));
					ps.WriteU32(c.S0 + 0x28, (c.V0));
					c.V0 = ps.ReadU16(c.S2 + 0x24);
					c.V0 += 0x2;
					ps.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
					c.RA = 0x801CBA54;
					SoTN_main.rand(c, m);
					c.V1 = ps.ReadU16(c.S2 + 0x2);
					c.V0 &= 0x1F;
					c.V1 += c.V0;
					c.V1 -= 0x10;
					ps.WriteU16(c.S0 + 0x2, (ushort)(c.V1));
					c.RA = 0x801CBA6C;
					SoTN_main.rand(c, m);
					c.A0 = 0x10;
					c.V1 = ps.ReadU16(c.S2 + 0x6);
					c.V0 &= 0x1F;
					ps.WriteU8(c.S0 + 0x18, (byte)(c.A0));
					c.V1 += c.V0;
					c.V1 -= 0x10;
					ps.WriteU16(c.S0 + 0x6, (ushort)(c.V1));
				}
			}
			// Once the signed Y at +0x6 is 257 or more, the entity destroys itself instead of
			// running the tail.
			c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x6);
			c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
			c.A0 = 0;
			if (c.V0 != 0x0u) goto loc_801CBAB4;
			
		// Shared by the failed slot request and the end of step 4; the tail is skipped.
		loc_801CBA9C:
			c.A0 = c.S2;
			c.RA = 0x801CBAA4;
			TE4_DestroyEntity(c, m);
			goto loc_801CBBA8;
			
		loc_801CBAB0:
			c.A0 = 0;
			
		// Every surviving frame calls the pointer at 0x8003C6C0 with A0 and A1 zero, then bumps
		// counter +0x82. Every 8th value also calls 0x801CB15C with A0 = 1 when +0x30 is non-zero,
		// else 0.
		loc_801CBAB4:
			c.V0 = 0x80040000;
			c.V0 = ps.ReadU32(c.V0 - 0x3940);
			c.A1 = 0;
			c.RA = 0x801CBAC4;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = ps.ReadU16(c.S2 + 0x82);
			c.V0 += 1;
			ps.WriteU16(c.S2 + 0x82, (ushort)(c.V0));
			c.V0 &= 0x7;
			if (c.V0 == 0x0u)
			{
				c.V0 = ps.ReadU16(c.S2 + 0x30);
				c.A0 = 1;
				if (c.V0 == 0x0u)
					c.A0 = 0;
				c.RA = 0x801CBAFC;
				Dispatcher.Call(c, m, 0x801CB15C);
			}
			// Step 4 keeps the position from its own motion; every other step places the entity on
			// the ellipse around the anchor slot.
			c.V1 = ps.ReadU16(c.S2 + 0x2C);
			c.V0 = 4;
			if (c.V1 == c.V0) goto loc_801CBBA8;
			// The X offset is ((rcos(+0x7C) * +0x84) >> 8) * 16, keeping the upper 16 bits. Angle
			// 0 with radius 0x3800 gives 4096*0x3800>>8 = 0x38000, then *16 = 0x380000, so 56.
			c.S0 = (uint)(short)ps.ReadU16(c.S2 + 0x7C);
			c.A0 = c.S0;
			c.RA = 0x801CBB18;
			SoTN_main.rcos(c, m);
			c.V1 = ps.ReadU32(c.S2 + 0x84);
			long product = (long)(int)c.V0 * (int)c.V1;
			c.LO = (uint)product; c.HI = (uint)(product >> 32);
			c.A0 = c.S0;
			c.S1 = c.LO;
			c.S1 = (uint)((int)c.S1 >> 8);
			c.S1 *= 16;
			c.RA = 0x801CBB38;
			SoTN_main.rsin(c, m);
			c.V1 = ps.ReadU32(c.S2 + 0x88);
			product = (long)(int)c.V0 * (int)c.V1;
			c.LO = (uint)product; c.HI = (uint)(product >> 32);
			// The Y offset uses rsin and radius +0x88, negated, minus a bob of rsin(+0x7E)<<5,
			// which shifts the result by at most 2 after the final >>16.
			c.A0 = (uint)(short)ps.ReadU16(c.S2 + 0x7E);
			c.S0 = c.LO;
			c.S0 = (uint)((int)c.S0 >> 8);
			c.S0 = 0 - c.S0;
			c.S0 *= 16;
			c.RA = 0x801CBB5C;
			SoTN_main.rsin(c, m);
			c.V0 <<= 5;
			// The slot address is rebuilt from the index at +0x64, and each stored anchor
			// coordinate plus its offset becomes X at +0x2 and Y at +0x6.
			c.V1 = ps.ReadU32(c.S2 + 0x64);
			c.S0 -= c.V0;
			c.V0 = c.V1 << 1;
			c.V0 += c.V1;
			c.V0 <<= 2;
			c.V0 += c.V1;
			c.V0 <<= 2;
			c.V1 = 0x80080000;
			c.V1 += 0x6A9C;
			c.A1 = c.V0 + c.V1;
			c.V0 = ps.ReadU16(c.A1 + 0x8);
			c.S1 = (uint)((int)c.S1 >> 16);
			c.V0 += c.S1;
			ps.WriteU16(c.S2 + 0x2, (ushort)(c.V0));
			c.V0 = ps.ReadU16(c.A1 + 0xA);
			c.S0 = (uint)((int)c.S0 >> 16);
			c.V0 += c.S0;
			ps.WriteU16(c.S2 + 0x6, (ushort)(c.V0));
			
		// Restores the spilled registers and frame; the destroy paths end here too.
		loc_801CBBA8:
			c.RA = ps.ReadU32(c.SP + 0x2C);
			c.S2 = ps.ReadU32(c.SP + 0x28);
			c.S1 = ps.ReadU32(c.SP + 0x24);
			c.S0 = ps.ReadU32(c.SP + 0x20);
			c.SP += 0x30;
		}
		/// <summary>
		/// The entity pointer moves to S1 and the address at +0x8C to S2, both surviving calls.
		/// Step 0 sets up, step 1 moves, and any other step runs only the tail.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801CBBC4(CpuContext c, IMemory m)
		{
			var ps = (PSMemory)m;
			c.SP -= 0x20;
			ps.WriteU32(c.SP + 0x14, c.S1);
			c.S1 = c.A0;
			ps.WriteU32(c.SP + 0x1C, c.RA);
			ps.WriteU32(c.SP + 0x18, c.S2);
			ps.WriteU32(c.SP + 0x10, c.S0);
			c.V1 = ps.ReadU16(c.S1 + 0x2C);
			c.S2 = ps.ReadU32(c.S1 + 0x8C);
			c.V0 = 0x1;
			if (c.V1 != 0x0u)
			{
				c.A0 = 0;
				if (c.V1 == c.V0) goto loc_801CBC9C;
				goto loc_801CBCCC;
			}
			// Setup runs the shared initializer, picks +0x4C by whether +0x30 is below 128, clears
			// +0x3C and sets velocity +0xC to 0xFFFF0000.
			c.A0 = 0x80180000;
			c.A0 += 0x980;
			c.RA = 0x801CBC0C;
			TE4_InitializeEntity(c, m);
			c.V0 = ps.ReadU16(c.S1 + 0x30);
			c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
			if (c.V0 != 0x0u)
			{
				c.V0 = 0x80180000;
				c.V0 += 0x1B2C;
				ps.WriteU32(c.S1 + 0x4C, (c.V0));
			}
			else
			{
				c.V0 = 0x80180000;
				c.V0 += 0x1B74;
				ps.WriteU32(c.S1 + 0x4C, (c.V0));
			}
			c.V0 = 0xFFFF0000;
			ps.WriteU16(c.S1 + 0x3C, (ushort)(0));
			ps.WriteU32(c.S1 + 0xC, (c.V0));
			c.RA = 0x801CBC4C;
			// A random angle a = rand & 0x7FF displaces the entity: word +0x0 gains rcos(a)*192
			// (built as (v*16 + v*32)*4) and word +0x4 loses rsin(a)*192. An rcos of 4096 gives
			// 786432, i.e. 0xC0000.
			SoTN_main.rand(c, m);
			c.S0 = c.V0 & 0x7FF;
			c.A0 = c.S0;
			c.RA = 0x801CBC58;
			SoTN_main.rcos(c, m);
			c.A0 = c.S0;
			c.V1 = c.V0 << 4;
			c.V0 <<= 5;
			c.V0 += c.V1;
			c.V1 = ps.ReadU32(c.S1);
			c.V0 <<= 2;
			c.V0 += c.V1;
			ps.WriteU32(c.S1, (c.V0));
			c.RA = 0x801CBC7C;
			SoTN_main.rsin(c, m);
			c.V1 = c.V0 << 4;
			c.V0 <<= 5;
			c.V0 += c.V1;
			c.V1 = ps.ReadU32(c.S1 + 0x4);
			c.V0 <<= 2;
			c.V1 -= c.V0;
			ps.WriteU32(c.S1 + 0x4, (c.V1));
			goto loc_801CBCC8;
			
		// Step 1 adds velocity +0xC to the word at +0x4 and destroys the entity once the signed
		// halfword at +0x52 turns negative.
		loc_801CBC9C:
			c.V0 = ps.ReadU32(c.S1 + 0x4);
			c.V1 = ps.ReadU32(c.S1 + 0xC);
			c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x52);
			c.V0 += c.V1;
			ps.WriteU32(c.S1 + 0x4, (c.V0));
			if ((int)c.A0 < 0)
			{
				c.A0 = c.S1;
				c.RA = 0x801CBCBC;
				TE4_DestroyEntity(c, m);
				goto loc_801CBD0C;
			}
			
		loc_801CBCC8:
			c.A0 = 0;
			
		// The tail calls the same pointer at 0x8003C6C0. While the entity at +0x8C is in step 4,
		// counter +0x82 counts down and byte +0x18 alternates: 0x10 on odd values, 0x30 on even
		// ones.
		loc_801CBCCC:
			c.V0 = 0x80040000;
			c.V0 = ps.ReadU32(c.V0 - 0x3940);
			c.A1 = 0;
			c.RA = 0x801CBCDC;
			Dispatcher.Call(c, m, c.V0);
			c.V1 = ps.ReadU16(c.S2 + 0x2C);
			c.V0 = 0x4;
			if (c.V1 != c.V0) goto loc_801CBD0C;
			c.V0 = ps.ReadU16(c.S1 + 0x82);
			c.V0 -= 1;
			ps.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
			c.V0 &= 0x1;
			if (c.V0 != 0x0u)
			{
				c.V0 = 0x10;
			}
			else
			{
				c.V0 = 0x10;
				c.V0 = 0x30;
			}
			ps.WriteU8(c.S1 + 0x18, (byte)(c.V0));
			
		// Restores registers and frame for every path.
		loc_801CBD0C:
			c.RA = ps.ReadU32(c.SP + 0x1C);
			c.S2 = ps.ReadU32(c.SP + 0x18);
			c.S1 = ps.ReadU32(c.SP + 0x14);
			c.S0 = ps.ReadU32(c.SP + 0x10);
			c.SP += 0x20;
		}
	}
}
