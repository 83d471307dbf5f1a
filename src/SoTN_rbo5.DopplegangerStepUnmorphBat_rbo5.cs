using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static unsafe partial class SoTN_rbo5
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DopplegangerStepUnmorphBat_rbo5(CpuContext c, IMemory m)
	{
		var a = (PSMemory)m;
		c.SP -= 88;
		c.A0 = 0x2000;
		a.WriteU32(c.SP + 72, c.S0);
		c.S0 = 0x800762F1;
		c.V0 = 4;
		a.WriteU32(c.SP + 80, c.RA);
		a.WriteU32(c.SP + 76, c.S1);
		a.WriteU8(c.S0, (byte)c.V0);
		c.RA = 0x801C8318;
		DecelerateX_rbo5(c, m);
		c.S1 = 0x801D4340;
		c.V0 = a.ReadU32(c.S1) & 3;
		// Either flag bit 0 or bit 1 zeroes the Y speed before it eases.
		if (c.V0 != 0)
			a.WriteU32(0x800762E4, 0);
		c.A0 = 0x2000;
		c.RA = 0x801C8344;
		DecelerateY_rbo5(c, m);
		c.A0 = 0;
		c.RA = 0x801C834C;
		func_8011690C_rbo5(c, m);
		c.V1 = a.ReadU16(0x80076306);
		c.A2 = 0;
		if (c.V1 == 0)
		{
			// 0x800762F1 - 19 = 0x800762DE. This is the same halfword that the mist unmorph loop
			// decrements on its first pass.
			c.T1 = c.S0 - 19;
			c.T0 = 0x801812F8;
			c.A1 = 0;
			c.A3 = 0x80181300;
			// Four passes (A1 = 0, 4, 8, 12) each ease one signed halfword up by 1 toward its
			// limit in the table at 0x80181300 and one down by 1 toward its limit at 0x801812F8.
			// A2 counts each check already at or past its limit, so it reaches 8 only when all
			// eight values have arrived.
			do
			{
				Interrupts.Poll(c, m);
				c.A0 = (uint)(short)a.ReadU16(0x8018132A + c.A1);
				c.V1 = (uint)(short)a.ReadU16(c.A3);
				c.V0 = c.A0 + 1;
				if ((int)c.A0 < (int)c.V1)
					a.WriteU16(0x8018132A + c.A1, (ushort)c.V0);
				else
					c.A2++;
				c.V1 = (uint)(short)a.ReadU16(0x8018131A + c.A1);
				c.A0 = c.V1;
				c.V0 = (int)(short)a.ReadU16(c.T0) < (int)c.V1 ? 1u : 0u;
				if (c.V0 != 0)
				{
					c.V0 = c.A0 - 1;
					a.WriteU16(0x8018131A + c.A1, (ushort)c.V0);
				}
				else
					c.A2++;
				c.T0 += 2;
				// The decrement happens only on the first pass, so it is applied at most once per
				// frame.
				if (c.A1 == 0)
				{
					c.V0 = a.ReadU32(0x801D4340) & 0x8000;
					if (c.V0 != 0)
					{
						c.V0 = a.ReadU16(c.T1) - 1u;
						a.WriteU16(c.T1, (ushort)c.V0);
					}
				}
				c.A1 += 4;
				c.V0 = (int)c.A1 < 16 ? 1u : 0u;
				c.A3 += 2;
			} while (c.V0 != 0);

			// The 16-bit store keeps only 0x8001 of this value.
			c.V0 = 0xFFFF8001;
			if (c.A2 == 8)
			{
				a.WriteU16(0x8007632C, (ushort)c.V0);
				c.V0 = 1;
				a.WriteU16(0x801D43A6, (ushort)c.V0);
				a.WriteU16(0x80076306, (ushort)c.V0);
				c.V0 = 95;
				a.WriteU8(0x800762F1, 0);
				a.WriteU16(0x800762F6, 0);
				a.WriteU16(0x80183B9A, (ushort)c.V0);
			}
		}
		else
		{
			c.V0 = 3;
			if (c.V1 == 1)
			{
				c.V1 = a.ReadU16(0x801D43A6);
				// The finish runs only once the marker at 0x801D43A6, set to 1 above, reads 3.
				if (c.V1 == c.V0)
				{
					c.RA = 0x801C84A8;
					func_us_801C4EE4(c, m);
					c.V0 = a.ReadU32(c.S1) & 0x8000;
					if (c.V0 == 0)
						a.WriteU32(0x800762E4, 0xFFFF0000);
					c.V0 = 0x8200;
					a.WriteU16(0x800762EE, (ushort)c.V0);
					c.RA = 0x801C84DC;
					func_80111CC0_rbo5(c, m);
				}
			}
		}
		c.RA = a.ReadU32(c.SP + 80);
		c.S1 = a.ReadU32(c.SP + 76);
		c.S0 = a.ReadU32(c.SP + 72);
		c.SP += 88;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_us_801C84F4(CpuContext c, IMemory m)
	{
		var a = (PSMemory)m;
		c.V0 = a.ReadU16(0x80076306);
		c.SP -= 24;
		a.WriteU32(c.SP + 16, c.RA);
		if (c.V0 != 0)
			c.V0 = a.ReadU32(0x801D430C) & 2;
		if (c.V0 != 0)
		{
			c.RA = 0x801C8530;
			CheckMoveDirection_rbo5(c, m);
			c.A0 = 15;
			c.RA = 0x801C8538;
			SetDopplegangerStep_rbo5(c, m);
			// Set after both calls because they may overwrite V0. The caller treats nonzero as
			// taking over this frame. Zero means either the step is 0 or bit 2 of 0x801D430C is
			// clear.
			c.V0 = 1;
		}
		c.RA = a.ReadU32(c.SP + 16);
		c.SP += 24;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ControlMistForm_rbo5(CpuContext c, IMemory m)
	{
		var a = (PSMemory)m;
		c.SP -= 32;
		a.WriteU32(c.SP + 24, c.RA);
		a.WriteU32(c.SP + 20, c.S1);
		a.WriteU32(c.SP + 16, c.S0);
		c.RA = 0x801C8560;
		func_us_801C84F4(c, m);
		if (c.V0 == 0)
		{
			c.S0 = 0x80076306;
			c.V0 = a.ReadU32(0x801D4308);
			c.A0 = a.ReadU16(c.S0);
			c.V1 = c.V0 & 0xF000;
			switch (c.A0)
			{
				case 0:
					c.RA = 0x801C85A4;
					CheckMoveDirection_rbo5(c, m);
					c.S1 = 0x8003C7D4;
					c.V0 = a.ReadU32(c.S1);
					a.WriteU16(0x801D4388, 0);
					a.WriteU16(0x801D4386, 0);
					a.WriteU16(0x801D4384, 0);
					c.A0 = 0x8003;
					c.RA = 0x801C85D0;
					Dispatcher.Call(c, m, c.V0);
					c.RA = 0x801C85D8;
					func_8010FAF4_rbo5(c, m);
					c.A1 = 0x49;
					c.A0 = a.ReadU32(0x8006C3B8);
					c.A2 = 0;
					c.RA = 0x801C85EC;
					CreateEntFactoryFromEntity_rbo5(c, m);
					// These checks snap the value rather than capping it. Any positive speed
					// becomes exactly 0x10000 and any negative one 0x10000 below zero, so entry
					// speed is uniform.
					if ((int)a.ReadU32(0x800762E0) > 0)
						a.WriteU32(0x800762E0, 0x10000);
					if ((int)a.ReadU32(0x800762E0) < 0)
						a.WriteU32(0x800762E0, 0xFFFF0000);
					if ((int)a.ReadU32(0x800762E4) > 0)
						a.WriteU32(0x800762E4, 0x10000);
					if ((int)a.ReadU32(0x800762E4) < 0)
						a.WriteU32(0x800762E4, 0xFFFF0000);
					c.A0 = 0xCA;
					c.RA = 0x801C8664;
					SetDopplegangerAnim_rbo5(c, m);
					c.V0 = a.ReadU16(0x8007632E);
					c.V1 = a.ReadU32(0x8003C7E4);
					a.WriteU16(0x80183B9A, (ushort)c.V0);
					c.A0 = 5;
					c.RA = 0x801C8684;
					Dispatcher.Call(c, m, c.V1);
					// S1 still holds the pointer slot 0x8003C7D4 across the calls, so the same
					// routine is called again, this time with 0x8801.
					c.V0 = a.ReadU32(c.S1);
					c.A0 = 0x8801;
					c.RA = 0x801C8694;
					Dispatcher.Call(c, m, c.V0);
					// This advances the step to 1, so the entry work runs once.
					c.V0 = a.ReadU16(c.S0) + 1u;
					a.WriteU16(c.S0, (ushort)c.V0);
					break;

				case 1:
					c.V0 = 0x4000;
					// Only the high nibble of 0x801D4308 is used. Single bits cap the axis at
					// 0x10000 and ease it by 0x300. Diagonal pairs cap both axes at 0xA000 and
					// ease them by 0x200. Any other combination, such as none or opposite bits,
					// falls to the default and eases both axes.
					switch (c.V1)
					{
						case 0x1000:
							c.V0 = a.ReadU32(0x800762E4);
							c.V1 = 0xFFFF0000;
							// If already faster than the cap, speed eases down. Otherwise it is
							// set straight to the cap.
							if ((int)c.V0 < (int)c.V1)
							{
								c.A0 = 0x300;
								c.RA = 0x801C8760;
								DecelerateY_rbo5(c, m);
							}
							else
								a.WriteU32(0x800762E4, c.V1);
							c.A0 = 0x300;
							c.RA = 0x801C8778;
							DecelerateX_rbo5(c, m);
							break;

						case 0x4000:
							c.V0 = a.ReadU32(0x800762E4);
							c.V1 = 0x10000;
							if ((int)c.V1 < (int)c.V0)
							{
								c.A0 = 0x300;
								c.RA = 0x801C8760;
								DecelerateY_rbo5(c, m);
							}
							else
								a.WriteU32(0x800762E4, c.V1);
							c.A0 = 0x300;
							c.RA = 0x801C8778;
							DecelerateX_rbo5(c, m);
							break;

						case 0x2000:
							c.V0 = a.ReadU32(0x800762E0);
							c.V1 = 0x10000;
							// 0x800762EC is 0 for the cases that include bit 0x2000 and 1 for
							// those that include 0x8000.
							a.WriteU16(0x800762EC, 0);
							if ((int)c.V1 < (int)c.V0)
							{
								c.A0 = 0x300;
								c.RA = 0x801C87D4;
								DecelerateX_rbo5(c, m);
							}
							else
								a.WriteU32(0x800762E0, c.V1);
							c.A0 = 0x300;
							c.RA = 0x801C87EC;
							DecelerateY_rbo5(c, m);
							break;

						case 0x8000:
							c.V0 = 1;
							a.WriteU16(0x800762EC, (ushort)c.V0);
							c.V0 = a.ReadU32(0x800762E0);
							c.V1 = 0xFFFF0000;
							if ((int)c.V0 < (int)c.V1)
							{
								c.A0 = 0x300;
								c.RA = 0x801C87D4;
								DecelerateX_rbo5(c, m);
							}
							else
								a.WriteU32(0x800762E0, c.V1);
							c.A0 = 0x300;
							c.RA = 0x801C87EC;
							DecelerateY_rbo5(c, m);
							break;

						case 0x3000:
							c.V1 = 0xA000;
							c.V0 = a.ReadU32(0x800762E0);
							a.WriteU16(0x800762EC, 0);
							if ((int)c.V1 < (int)c.V0)
							{
								Interrupts.Poll(c, m);
								c.A0 = 0x200;
								c.RA = 0x801C8818;
								DecelerateX_rbo5(c, m);
							}
							else
								a.WriteU32(0x800762E0, c.V1);
							c.V1 = 0xFFFF0000;
							Interrupts.Poll(c, m);
							c.A0 = 0x800762E4;
							c.V0 = a.ReadU32(c.A0);
							// 0xFFFF0000 | 0x6000 = 0xFFFF6000, which is -0xA000, matching the
							// diagonal cap.
							c.V1 |= 0x6000;
							if ((int)c.V0 < (int)c.V1)
							{
								c.A0 = 0x200;
								c.RA = 0x801C8940;
								DecelerateY_rbo5(c, m);
							}
							else
								a.WriteU32(c.A0, c.V1);
							break;

						case 0x9000:
							c.A0 = 0xFFFF6000;
							c.V0 = a.ReadU32(0x800762E0);
							c.V1 = 1;
							a.WriteU16(0x800762EC, (ushort)c.V1);
							if ((int)c.V0 < (int)c.A0)
							{
								Interrupts.Poll(c, m);
								c.A0 = 0x200;
								c.RA = 0x801C8818;
								DecelerateX_rbo5(c, m);
							}
							else
								a.WriteU32(0x800762E0, c.A0);
							c.V1 = 0xFFFF0000;
							Interrupts.Poll(c, m);
							c.A0 = 0x800762E4;
							c.V0 = a.ReadU32(c.A0);
							c.V1 |= 0x6000;
							if ((int)c.V0 < (int)c.V1)
							{
								c.A0 = 0x200;
								c.RA = 0x801C8940;
								DecelerateY_rbo5(c, m);
							}
							else
								a.WriteU32(c.A0, c.V1);
							break;

						case 0x6000:
							c.V1 = 0xA000;
							c.V0 = a.ReadU32(0x800762E0);
							a.WriteU16(0x800762EC, 0);
							if ((int)c.V1 < (int)c.V0)
							{
								c.A0 = 0x200;
								c.RA = 0x801C88AC;
								DecelerateX_rbo5(c, m);
							}
							else
								a.WriteU32(0x800762E0, c.V1);
							c.A0 = 0x800762E4;
							c.V0 = a.ReadU32(c.A0);
							c.V1 = 0xA000;
							if ((int)c.V1 < (int)c.V0)
							{
								c.A0 = 0x200;
								c.RA = 0x801C8940;
								DecelerateY_rbo5(c, m);
							}
							else
								a.WriteU32(c.A0, c.V1);
							break;

						case 0xC000:
							c.A0 = 0xFFFF6000;
							c.V0 = a.ReadU32(0x800762E0);
							c.V1 = 1;
							a.WriteU16(0x800762EC, (ushort)c.V1);
							if ((int)c.V0 < (int)c.A0)
							{
								c.A0 = 0x200;
								c.RA = 0x801C890C;
								DecelerateX_rbo5(c, m);
							}
							else
								a.WriteU32(0x800762E0, c.A0);
							c.A0 = 0x800762E4;
							c.V0 = a.ReadU32(c.A0);
							c.V1 = 0xA000;
							if ((int)c.V1 < (int)c.V0)
							{
								c.A0 = 0x200;
								c.RA = 0x801C8940;
								DecelerateY_rbo5(c, m);
							}
							else
								a.WriteU32(c.A0, c.V1);
							break;

						default:
							c.A0 = 0x300;
							c.RA = 0x801C87D4;
							DecelerateX_rbo5(c, m);
							c.A0 = 0x300;
							c.RA = 0x801C87EC;
							DecelerateY_rbo5(c, m);
							break;
					}
					break;

				default:
					c.V0 = 0x4000;
					c.A0 = 0x801B2FDC;
					c.RA = 0x801C8960;
					// Any step above 1 only prints the text at 0x801B2FDC. It does not move the
					// form.
					SoTN_main.FntPrint(c, m);
					break;
			}

			// This counter moves one step toward zero each frame. 0x800762DE moves the opposite
			// way by the same step. A counter of 3 shifts the halfword by +3 over three frames.
			c.A0 = a.ReadU32(0x801D3FEC);
			if (c.A0 != 0)
			{
				c.V0 = 0x800762DE;
				c.V1 = a.ReadU16(c.V0);
				if ((int)c.A0 > 0)
				{
					c.A0 -= 1;
					c.V1 += 1;
				}
				else
				{
					c.A0 += 1;
					c.V1 -= 1;
				}
				a.WriteU32(0x801D3FEC, c.A0);
				a.WriteU16(c.V0, (ushort)c.V1);
			}
		}
		c.RA = a.ReadU32(c.SP + 24);
		c.S1 = a.ReadU32(c.SP + 20);
		c.S0 = a.ReadU32(c.SP + 16);
		c.SP += 32;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DopplegangerStepUnmorphMist_rbo5(CpuContext c, IMemory m)
	{
		var a = (PSMemory)m;
		c.V0 = a.ReadU32(0x801D4340) & 1;
		c.SP -= 80;
		a.WriteU32(c.SP + 72, c.RA);
		// Flag bit 0 clears only a positive Y speed, and bit 1 clears only a negative one.
		if (c.V0 != 0)
		{
			c.V1 = 0x800762E4;
			c.V0 = a.ReadU32(c.V1);
			if ((int)c.V0 > 0)
				a.WriteU32(c.V1, 0);
		}
		c.V0 = a.ReadU32(0x801D4340) & 2;
		if (c.V0 != 0)
		{
			c.V1 = 0x800762E4;
			c.V0 = a.ReadU32(c.V1);
			if ((int)c.V0 < 0)
				a.WriteU32(c.V1, 0);
		}
		c.A0 = 0x200;
		c.RA = 0x801C8A44;
		DecelerateX_rbo5(c, m);
		c.A0 = 0x200;
		c.RA = 0x801C8A4C;
		DecelerateY_rbo5(c, m);

		c.A2 = 0;
		c.T1 = 0x800762DE;
		c.T0 = 0x801812F8;
		c.A1 = 0;
		c.A3 = 0x80181300;
		// This is the same easing loop as the bat unmorph. A2 == 8 below means every value has
		// settled.
		do
		{
			Interrupts.Poll(c, m);
			c.A0 = (uint)(short)a.ReadU16(0x8018132A + c.A1);
			c.V1 = (uint)(short)a.ReadU16(c.A3);
			c.V0 = c.A0 + 1;
			if ((int)c.A0 < (int)c.V1)
				a.WriteU16(0x8018132A + c.A1, (ushort)c.V0);
			else
				c.A2++;
			c.V1 = (uint)(short)a.ReadU16(0x8018131A + c.A1);
			c.A0 = c.V1;
			c.V0 = (int)(short)a.ReadU16(c.T0) < (int)c.V1 ? 1u : 0u;
			if (c.V0 != 0)
			{
				c.V0 = c.A0 - 1;
				a.WriteU16(0x8018131A + c.A1, (ushort)c.V0);
			}
			else
				c.A2++;
			c.T0 += 2;
			if (c.A1 == 0)
			{
				c.V0 = a.ReadU32(0x801D4340) & 0x8000;
				if (c.V0 != 0)
				{
					c.V0 = a.ReadU16(c.T1) - 1u;
					a.WriteU16(c.T1, (ushort)c.V0);
				}
			}
			c.A1 += 4;
			c.V0 = (int)c.A1 < 16 ? 1u : 0u;
			c.A3 += 2;
		} while (c.V0 != 0);

		c.V0 = 0xFFFF8001;
		if (c.A2 == 8)
		{
			a.WriteU16(0x8007632C, (ushort)c.V0);
			c.A0 = 0xCB;
			c.RA = 0x801C8B3C;
			SetDopplegangerAnim_rbo5(c, m);
			// A nonzero step replaces animation 0xCB with 0xCC in the same frame.
			c.V0 = a.ReadU16(0x80076306);
			if (c.V0 != 0)
			{
				c.A0 = 0xCC;
				c.RA = 0x801C8B58;
				SetDopplegangerAnim_rbo5(c, m);
			}
			c.V1 = a.ReadU16(0x80076EC4);
			c.V0 = 3;
			// Below 3, the value is raised to 3 and the frame ends. At 3 or 4 nothing happens. The
			// form only finishes once the value is exactly 5.
			if (c.V1 < 3)
			{
				a.WriteU16(0x80076EC4, (ushort)c.V0);
			}
			else
			{
				c.V0 = 0x8200;
				if (c.V1 == 5)
				{
					a.WriteU16(0x800762EE, (ushort)c.V0);
					c.RA = 0x801C8B9C;
					func_8010FAF4_rbo5(c, m);
					c.A1 = 0x5B002C;
					c.A0 = a.ReadU32(0x8006C3B8);
					c.A2 = 0;
					c.RA = 0x801C8BB4;
					CreateEntFactoryFromEntity_rbo5(c, m);
					c.RA = 0x801C8BBC;
					func_us_801C4EE4(c, m);
					c.V0 = a.ReadU32(0x801D4340) & 0x8000;
					if (c.V0 == 0)
						a.WriteU32(0x800762E4, 0xFFFF0000);
					c.V0 = 0xFFFF0000;
					c.RA = 0x801C8BE4;
					func_80111CC0_rbo5(c, m);
				}
			}
		}
		c.RA = a.ReadU32(c.SP + 72);
		c.SP += 80;
	}

#if false // Left out of the build (see README): needs func_8010E570_rbo5, which nothing defines
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DopplegangerStepSwordWarp_rbo5(CpuContext c, IMemory m)
	{
		var a = (PSMemory)m;
		c.SP -= 24;
		a.WriteU32(c.SP + 16, c.S0);
		c.S0 = 0x80076306;
		a.WriteU32(c.SP + 20, c.RA);
		c.V0 = a.ReadU16(c.S0);
		if (c.V0 == 0)
		{
			c.V0 = a.ReadU16(0x80076EBE);
			c.A1 = 0x150000;
			// This waits until 0x80076EBE is zero before spawning. The timer starts at 16 and the
			// step moves to 1.
			if (c.V0 == 0)
			{
				c.A1 |= 0x3D;
				c.V0 = 16;
				c.A0 = a.ReadU32(0x8006C3B8);
				a.WriteU32(0x801D331C, c.V0);
				c.A2 = 0;
				c.RA = 0x801C8C4C;
				CreateEntFactoryFromEntity_rbo5(c, m);
				c.V0 = a.ReadU16(c.S0) + 1u;
				a.WriteU16(c.S0, (ushort)c.V0);
			}
		}
		else
		{
			c.V0 = a.ReadU32(0x801D331C) - 1;
			a.WriteU32(0x801D331C, c.V0);
			// The finish fires only on the frame the timer goes from 1 to 0, which is the 16th
			// frame after the spawn.
			if (c.V0 != 0)
			{
				c.V0 = 0x8200;
			}
			else
			{
				c.V0 = 0x8200;
				a.WriteU16(0x800762EE, (ushort)c.V0);
				c.A0 = 0;
				c.RA = 0x801C8C90;
				func_8010E570_rbo5(c, m);
			}
		}
		c.RA = a.ReadU32(c.SP + 20);
		c.S0 = a.ReadU32(c.SP + 16);
		c.SP += 24;
	}
#endif
}
