/*
 * Updates one entity per call. The entity's memory block address arrives in A0, and every value
 * passes through the shared CPU context and emulated memory. The main method first calls a
 * function pointer read from a global. It then moves a target point around a base position using
 * rcos and rsin, steers toward that point with a speed tiered by distance, and adds the velocity
 * to the 32-bit position words. Next it dispatches on the step halfword at +44 to step handlers
 * that share scratch globals written earlier in the same call, such as the target point, the
 * distance, and a script pointer and countdown. The two smaller methods each forward a call, one
 * to a fixed address and one through a table indexed by a halfword of the block in A0.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
	public static partial class SoTN_tt_006
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TT_006_UpdateServantAdditionalInit_tt_003(CpuContext c, IMemory m)
		{
			// Method uses 'a' as an alias of memory for all memory access. 
			PSMemory a = ((PSMemory)m);
			// Reserves a 40-byte frame; RA, S0, S1 and S2 are saved in it and restored at L_17,
			// and S2 keeps the entity address for the rest of the method.
			c.SP = c.SP - 40u;
			a.WriteU32((c.SP + 32u), c.S2);
			c.S2 = c.A0;
			c.A1 = 0u;
			c.A2 = 0u;
			// Calls through a function pointer held in a global word, with A0 still the entity, A1
			// and A2 zeroed and A3 pointing at a global block.
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32((c.V0 - 14220u));
			c.A3 = 2149056512u;
			c.A3 = c.A3 - 31640u;
			a.WriteU32((c.SP + 36u), c.RA);
			a.WriteU32((c.SP + 28u), c.S1);
			a.WriteU32((c.SP + 24u), c.S0);
			c.RA = 0x80175B28u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.V0 = 2149056512u;
			c.V0 = a.ReadU32((c.V0 - 31576u));
			// When this global word is nonzero, the halfword at entity+36 is set to a global
			// halfword minus 2.
			if (c.V0 != 0u)
			{
				c.V0 = 2147942400u;
				c.V0 = a.ReadU16((c.V0 + 13308u));
				c.V0 = c.V0 - 2u;
				a.WriteU16((c.S2 + 36u), ((ushort)(c.V0)));
			}
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16((c.V1 + 13292u));
			// The offset stored here is -24 (4294967272 truncated to a ushort); when the flag
			// halfword at global +13292 is zero it is rewritten as +24, so the target sits 24
			// units to one side or the other of the base.
			c.V0 = 4294967272u;
			c.At = 2149056512u;
			a.WriteU16((c.At - 31700u), ((ushort)(c.V0)));
			if (c.V1 != 0u)
			{
				c.V0 = 24u;
			}
			else
			{
				c.V0 = 24u;
				c.At = 2149056512u;
				a.WriteU16((c.At - 31700u), ((ushort)(c.V0)));
			}
			// The halfword at +132 is a 12-bit angle: its sign-extended value is halved toward
			// zero by adding the sign bit before the arithmetic shift (-5 gives -2, not -3), and
			// the stored angle then advances by 16 and wraps with & 4095, taking 256 calls for a
			// full turn.
			c.A1 = a.ReadU16((c.S2 + 132u));
			c.V1 = 2149056512u;
			c.V1 = a.ReadU16((c.V1 - 31700u));
			c.V0 = c.A1 << 16;
			c.A0 = (uint)(((int)(c.V0)) >> 16);
			c.V0 = c.V0 >> 31;
			c.A0 = c.A0 + c.V0;
			c.V0 = 2147942400u;
			c.V0 = a.ReadU16((c.V0 + 13274u));
			c.At = 2149056512u;
			a.WriteU16((c.At - 31712u), ((ushort)(c.A1)));
			// Base X is the halfword at global +13274 plus the ±24 offset, base Y is the halfword
			// at +13278 minus 32, and the radius is the halfword at +136.
			c.V0 = c.V0 + c.V1;
			c.At = 2149056512u;
			a.WriteU16((c.At - 31720u), ((ushort)(c.V0)));
			c.V0 = 2147942400u;
			c.V0 = a.ReadU16((c.V0 + 13278u));
			c.V1 = a.ReadU16((c.S2 + 132u));
			c.V0 = c.V0 - 32u;
			c.V1 = c.V1 + 16u;
			c.At = 2149056512u;
			a.WriteU16((c.At - 31716u), ((ushort)(c.V0)));
			c.V0 = a.ReadU16((c.S2 + 136u));
			c.V1 = c.V1 & 4095u;
			a.WriteU16((c.S2 + 132u), ((ushort)(c.V1)));
			c.At = 2149056512u;
			a.WriteU16((c.At - 31704u), ((ushort)(c.V0)));
			c.A0 = (uint)(((int)(c.A0)) >> 1);
			c.RA = 0x80175BE4u;
			SoTN_main.rcos(c, m);
			c.V1 = 2149056512u;
			// rcos of the halved angle is multiplied by the radius and shifted right 12, treating
			// the 4096-based cosine as a fraction: radius 20 with a cosine of 2048 adds 10 to base
			// X.
			c.V1 = ((uint)(short)(a.ReadU16((c.V1 - 31704u))));
			long b;
			b = ((long)((int)(c.V0)) * (long)((int)(c.V1)));
			c.LO = (uint)(b);
			c.HI = (uint)(b >> 32);
			c.A0 = 2149056512u;
			// A0 is reloaded with the unhalved angle saved at -31712, so rsin below gets twice the
			// angle rcos got; over one turn Y swings through two cycles while X swings through
			// one, and Y uses half the radius and is subtracted from base Y.
			c.A0 = ((uint)(short)(a.ReadU16((c.A0 - 31712u))));
			c.V1 = 2149056512u;
			c.V1 = ((uint)(short)(a.ReadU16((c.V1 - 31720u))));
			c.V0 = c.LO;
			c.V0 = ((uint)(((int)(c.V0)) >> 12));
			c.V1 = c.V1 + c.V0;
			c.At = 2149056512u;
			a.WriteU32((c.At - 31728u), c.V1);
			c.RA = 0x80175C20u;
			SoTN_main.rsin(c, m);
			c.V1 = 2149056512u;
			c.V1 = a.ReadU16((c.V1 - 31704u));
			c.V1 = c.V1 << 16;
			c.A0 = (uint)(((int)(c.V1)) >> 16);
			c.V1 = c.V1 >> 31;
			c.A0 = c.A0 + c.V1;
			c.A0 = (uint)(((int)(c.A0)) >> 1);
			long e;
			e = ((long)((int)(c.V0)) * (long)((int)(c.A0)));
			c.LO = (uint)(e);
			c.HI = (uint)(e >> 32);
			c.S1 = 2149056512u;
			c.S1 = c.S1 - 31728u;
			c.S0 = 2149056512u;
			c.S0 = c.S0 - 31724u;
			c.A1 = ((uint)(short)(a.ReadU16(c.S1)));
			c.V1 = 2149056512u;
			c.V1 = ((uint)(short)(a.ReadU16((c.V1 - 31716u))));
			c.V0 = c.LO;
			c.V0 = ((uint)(((int)(c.V0)) >> 12));
			c.V1 = c.V1 - c.V0;
			c.At = 2149056512u;
			a.WriteU32((c.At - 31724u), c.V1);
			c.A2 = ((uint)(short)(a.ReadU16(c.S0)));
			c.A0 = c.S2;
			c.RA = 0x80175C80u;
			// func_801777F0 gets the entity and the sign-extended target X and Y; its result is
			// kept at -31712 and passed with the halfwords at +134 and +138 to func_80177834,
			// whose result replaces +134 and is saved at -31708 as the heading used for velocity.
			func_801777F0(c, m);
			c.A0 = c.V0 << 16;
			c.A1 = ((uint)(short)(a.ReadU16((c.S2 + 134u))));
			c.A2 = ((uint)(short)(a.ReadU16((c.S2 + 138u))));
			c.At = 2149056512u;
			a.WriteU16((c.At - 31712u), ((ushort)(c.V0)));
			c.A0 = (uint)(((int)(c.A0)) >> 16);
			c.RA = 0x80175C9Cu;
			func_80177834(c, m);
			a.WriteU16((c.S2 + 134u), ((ushort)(c.V0)));
			// dx and dy are the target minus the halfwords at +2 and +6, truncated to 16 bits and
			// sign-extended before squaring; they are also stored at -31720 and -31716,
			// overwriting the base values used above.
			c.A2 = a.ReadU16(c.S1);
			c.V1 = a.ReadU16((c.S2 + 2u));
			c.A2 = c.A2 - c.V1;
			c.V1 = c.A2 << 16;
			c.V1 = ((uint)(((int)(c.V1)) >> 16));
			long f;
			f = ((long)((int)(c.V1)) * (long)((int)(c.V1)));
			c.LO = (uint)(f);
			c.HI = (uint)(f >> 32);
			c.A1 = a.ReadU16(c.S0);
			c.V1 = a.ReadU16((c.S2 + 6u));
			c.A1 = c.A1 - c.V1;
			c.A0 = c.LO;
			c.V1 = c.A1 << 16;
			c.V1 = ((uint)(((int)(c.V1)) >> 16));
			long g;
			g = ((long)((int)(c.V1)) * (long)((int)(c.V1)));
			c.LO = (uint)(g);
			c.HI = (uint)(g >> 32);
			c.At = 2149056512u;
			a.WriteU16((c.At - 31708u), ((ushort)(c.V0)));
			c.At = 2149056512u;
			a.WriteU16((c.At - 31720u), ((ushort)(c.A2)));
			c.At = 2149056512u;
			a.WriteU16((c.At - 31716u), ((ushort)(c.A1)));
			c.V0 = c.LO;
			c.A0 = c.A0 + c.V0;
			// The sum of squares is shifted up 12 before SquareRoot12 and the result shifted down
			// 12; the distance stored at -31704 drives the speed tiers below and the value chosen
			// at L_2.
			c.A0 = c.A0 << 12;
			c.RA = 0x80175D04u;
			SoTN_main.SquareRoot12(c, m);
			c.V0 = ((uint)(((int)(c.V0)) >> 12));
			c.At = 2149056512u;
			a.WriteU16((c.At - 31704u), ((ushort)(c.V0)));
			c.V0 = c.V0 << 16;
			c.V1 = (uint)(((int)(c.V0)) >> 16);
			// Speed tiers by distance: under 60 the rcos and rsin of the heading are shifted left
			// 3 and +138 becomes 64, under 100 shifted 4 with 96, otherwise shifted 5 with 128; X
			// velocity at +8 takes the cosine and Y velocity at +12 the negated sine.
			c.V0 = (((int)(c.V1) < 60) ? 1u : 0u);
			if (c.V0 != 0u)
			{
				c.A0 = 2149056512u;
				c.A0 = ((uint)(short)(a.ReadU16((c.A0 - 31708u))));
				c.RA = 0x80175D34u;
				SoTN_main.rsin(c, m);
				c.V0 = c.V0 << 3;
				c.A0 = 2149056512u;
				c.A0 = ((uint)(short)(a.ReadU16((c.A0 - 31708u))));
				c.V0 = 0u - c.V0;
				a.WriteU32((c.S2 + 12u), c.V0);
				c.RA = 0x80175D4Cu;
				SoTN_main.rcos(c, m);
				c.V0 = c.V0 << 3;
				a.WriteU32((c.S2 + 8u), c.V0);
				c.V0 = 64u;
			}
			else
			{
				c.V0 = (((int)(c.V1) < 100) ? 1u : 0u);
				if (c.V0 != 0u)
				{
					c.A0 = 2149056512u;
					c.A0 = ((uint)(short)(a.ReadU16((c.A0 - 31708u))));
					c.RA = 0x80175D78u;
					SoTN_main.rsin(c, m);
					c.V0 = c.V0 << 4;
					c.A0 = 2149056512u;
					c.A0 = ((uint)(short)(a.ReadU16((c.A0 - 31708u))));
					c.V0 = 0u - c.V0;
					a.WriteU32((c.S2 + 12u), c.V0);
					c.RA = 0x80175D90u;
					SoTN_main.rcos(c, m);
					c.V0 = c.V0 << 4;
					a.WriteU32((c.S2 + 8u), c.V0);
					c.V0 = 96u;
				}
				else
				{
					c.A0 = 2149056512u;
					c.A0 = ((uint)(short)(a.ReadU16((c.A0 - 31708u))));
					c.RA = 0x80175DB0u;
					SoTN_main.rsin(c, m);
					c.V0 = c.V0 << 5;
					c.A0 = 2149056512u;
					c.A0 = ((uint)(short)(a.ReadU16((c.A0 - 31708u))));
					c.V0 = 0u - c.V0;
					a.WriteU32((c.S2 + 12u), c.V0);
					c.RA = 0x80175DC8u;
					SoTN_main.rcos(c, m);
					c.V0 = c.V0 << 5;
					a.WriteU32((c.S2 + 8u), c.V0);
					c.V0 = 128u;
				}
			}
			// Adds the velocities at +8 and +12 to the 32-bit words at +0 and +4; the halfwords at
			// +2 and +6 read elsewhere lie inside these words.
			a.WriteU16((c.S2 + 138u), ((ushort)(c.V0)));
			c.V0 = a.ReadU32(c.S2);
			c.V1 = a.ReadU32((c.S2 + 8u));
			c.V0 = c.V0 + c.V1;
			a.WriteU32(c.S2, c.V0);
			c.V0 = a.ReadU32((c.S2 + 4u));
			c.V1 = a.ReadU32((c.S2 + 12u));
			c.A0 = a.ReadU16((c.S2 + 44u));
			c.V0 = c.V0 + c.V1;
			a.WriteU32((c.S2 + 4u), c.V0);
			// Steps 0 to 5 jump through a table of code addresses at a global base plus 10240, and
			// a step of 6 or more goes straight to L_15. An address that matches none of the
			// handlers here is called through the dispatcher, and the method returns right after
			// it.
			c.V0 = ((c.A0 < 6u) ? 1u : 0u);
			if (c.V0 == 0u)
			{
				c.V0 = c.A0 << 2;
			}
			else
			{
				c.V0 = c.A0 << 2;
				c.At = 2148990976u;
				c.At = c.At + c.V0;
				c.V0 = a.ReadU32((c.At + 10240u));
				uint h = c.V0;
				if (h <= 2149015656u)
				{
					if (h == 2149015076u) goto L_0;
					if (h == 2149015092u) goto L_1;
					if (h == 2149015656u) goto L_7;
				}
				else
				{
					if (h == 2149015888u) goto L_9;
					if (h == 2149016204u) goto L_12;
					if (h == 2149016244u) goto L_14;
				}
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				return;
			L_0:
				c.A0 = c.S2;
				c.RA = 0x80175E2Cu;
				TT_006_ExecuteAbilityInitialize_tt_003(c, m);
				c.A0 = c.S2;
				goto L_16;
			L_1:
				c.A2 = 2147942400u;
				c.A2 = c.A2 + 13292u;
				c.A0 = a.ReadU16(c.A2);
				c.A1 = a.ReadU16((c.S2 + 20u));
				if (c.A0 != c.A1)
				{
					c.A0 = ((uint)(short)(a.ReadU16((c.S2 + 2u))));
					c.V1 = 2149056512u;
					c.V1 = a.ReadU32((c.V1 - 31728u));
					c.V0 = c.V1 - c.A0;
					if ((int)(c.V0) < 0)
					{
						c.V0 = 0u - c.V0;
					}
					if ((int)(c.V0) <= 0)
					{
						c.V0 = a.ReadU16(c.A2);
						a.WriteU16((c.S2 + 20u), ((ushort)(c.V0)));
					}
					else
					{
						if (c.A1 != 0u)
						{
							c.V0 = (((int)(c.A0) < (int)(c.V1)) ? 1u : 0u);
						}
						else
						{
							c.V0 = (((int)(c.A0) < (int)(c.V1)) ? 1u : 0u);
							c.V0 = (((int)(c.V1) < (int)(c.A0)) ? 1u : 0u);
							if (c.V0 == 0u)
							{
								goto L_2;
							}
							c.V0 = a.ReadU16(c.A2);
							a.WriteU16((c.S2 + 20u), ((ushort)(c.V0)));
							goto L_2;
						}
						if (c.V0 != 0u)
						{
							c.V0 = a.ReadU16(c.A2);
							a.WriteU16((c.S2 + 20u), ((ushort)(c.V0)));
						}
					}
				}
				else if (c.A0 == 0u)
				{
					c.V0 = ((uint)(short)(a.ReadU16((c.S2 + 2u))));
					c.V1 = 2149056512u;
					c.V1 = a.ReadU32((c.V1 - 31728u));
					c.V0 = c.V0 - c.V1;
					c.V0 = (((int)(c.V0) < 41) ? 1u : 0u);
					if (c.V0 != 0u)
					{
						c.V0 = 1u;
					}
					else
					{
						c.V0 = 1u;
						a.WriteU16((c.S2 + 20u), ((ushort)(c.V0)));
					}
				}
				else
				{
					c.V1 = ((uint)(short)(a.ReadU16((c.S2 + 2u))));
					c.V0 = 2149056512u;
					c.V0 = a.ReadU32((c.V0 - 31728u));
					c.V0 = c.V0 - c.V1;
					c.V0 = (((int)(c.V0) < 41) ? 1u : 0u);
					if (c.V0 != 0u)
					{
						c.V0 = ((c.A0 < 1u) ? 1u : 0u);
					}
					else
					{
						c.V0 = ((c.A0 < 1u) ? 1u : 0u);
						a.WriteU16((c.S2 + 20u), ((ushort)(c.V0)));
					}
				}
			L_2:
				c.V1 = a.ReadU32((c.S2 + 12u));
				c.V0 = 65536u;
				c.V0 = (((int)(c.V0) < (int)(c.V1)) ? 1u : 0u);
				if (c.V0 == 0u)
				{
					c.A0 = c.S2;
				}
				else
				{
					c.A0 = c.S2;
					c.A1 = 10u;
					goto L_3;
				}
				c.V1 = 2149056512u;
				c.V1 = ((uint)(short)(a.ReadU16((c.V1 - 31704u))));
				c.V0 = (((int)(c.V1) < 60) ? 1u : 0u);
				if (c.V0 != 0u)
				{
					c.A1 = 0u;
				}
				else
				{
					c.A1 = 0u;
					c.V0 = (((int)(c.V1) < 101) ? 1u : 0u);
					if (c.V0 != 0u)
					{
						c.A0 = c.S2;
						goto L_4;
					}
					c.A0 = c.S2;
					c.A1 = 11u;
				}
			L_3:
				c.RA = 0x80175F58u;
				func_8017283C(c, m);
			L_4:
				c.A0 = 1u;
				c.RA = 0x80175F60u;
				func_80177F60(c, m);
				if (c.V0 != 0u)
				{
					c.A0 = c.S2;
				}
				else
				{
					c.A0 = c.S2;
					c.RA = 0x80175F70u;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149023864u);
					if (c.V0 != 0u)
					{
						c.A0 = c.S2;
					}
					else
					{
						c.A0 = c.S2;
						c.V1 = 2149056512u;
						c.V1 = a.ReadU32((c.V1 - 31580u));
						c.V0 = 1u;
						if (c.V1 != c.V0)
						{
							c.V0 = 2147745792u;
							c.V0 = a.ReadU32((c.V0 - 14588u));
							if (c.V0 == 0u)
							{
								c.V0 = 2148073472u;
								c.V0 = a.ReadU32((c.V0 + 29692u));
								if (c.V0 == 0u)
								{
									goto L_5;
								}
							}
						}
					}
				}
				c.A1 = 0u;
				c.RA = 0x80175FBCu;
				func_8017283C(c, m);
				c.V0 = 209u;
				a.WriteU16((c.S2 + 38u), ((ushort)(c.V0)));
				a.WriteU16((c.S2 + 44u), ((ushort)0));
				goto L_17;
			L_5:
				c.V0 = ((uint)(short)(a.ReadU16((c.S2 + 2u))));
				c.V1 = 2149056512u;
				c.V1 = a.ReadU32((c.V1 - 31728u));
				c.V1 = c.V1 - c.V0;
				long i;
				i = ((long)((int)(c.V1)) * (long)((int)(c.V1)));
				c.LO = (uint)(i);
				c.HI = (uint)(i >> 32);
				c.A1 = ((uint)(short)(a.ReadU16((c.S2 + 6u))));
				c.V0 = 2149056512u;
				c.V0 = a.ReadU32((c.V0 - 31724u));
				c.A0 = c.LO;
				c.V0 = c.V0 - c.A1;
				long k;
				k = ((long)((int)(c.V0)) * (long)((int)(c.V0)));
				c.LO = (uint)(k);
				c.HI = (uint)(k >> 32);
				c.At = 2149056512u;
				a.WriteU32((c.At - 31696u), c.V1);
				c.At = 2149056512u;
				a.WriteU32((c.At - 31692u), c.V0);
				c.V0 = c.LO;
				c.A0 = c.A0 + c.V0;
				c.A0 = c.A0 << 12;
				c.RA = 0x80176020u;
				SoTN_main.SquareRoot12(c, m);
				c.V0 = ((uint)(((int)(c.V0)) >> 12));
				c.At = 2149056512u;
				a.WriteU32((c.At - 31688u), c.V0);
				c.V0 = (((int)(c.V0) < 32) ? 1u : 0u);
				if (c.V0 == 0u)
				{
					goto L_15;
				}
				c.V1 = a.ReadU16((c.S2 + 44u));
				c.V0 = 2147942400u;
				c.V0 = a.ReadU16((c.V0 + 13292u));
				c.V1 = c.V1 + 1u;
				c.V0 = ((c.V0 < 1u) ? 1u : 0u);
				a.WriteU16((c.S2 + 20u), ((ushort)(c.V0)));
				a.WriteU16((c.S2 + 44u), ((ushort)(c.V1)));
				goto L_15;
			L_6:
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.V0 = c.A3 + c.A1;
				c.V0 = a.ReadU32((c.V0 + 4u));
				goto L_8;
			L_7:
				c.RA = 0x80176070u;
				// rand() is reduced to a signed remainder mod 256 (300 gives 44); the negative
				// branch adds 255 before shifting so negatives round toward zero as C's % does.
				SoTN_main.rand(c, m);
				c.V1 = c.V0;
				if ((int)(c.V1) >= 0)
				{
					c.V0 = (uint)(((int)(c.V0)) >> 8);
				}
				else
				{
					c.V0 = (uint)(((int)(c.V0)) >> 8);
					c.V0 = c.V1 + 255u;
					c.V0 = (uint)(((int)(c.V0)) >> 8);
				}
				c.V0 = c.V0 << 8;
				c.A1 = c.V1 - c.V0;
				c.V1 = 2149056512u;
				// The global word at -31632 selects one of two tables of 8-byte entries, a
				// threshold then a pointer. The scan takes the first entry whose threshold is not
				// below the roll and stops only at such an entry.
				c.V1 = a.ReadU32((c.V1 - 31632u));
				c.V0 = 1u;
				if (c.V1 != c.V0)
				{
					c.A2 = c.A1;
				}
				else
				{
					c.A2 = c.A1;
					c.A0 = 0u;
					c.V0 = c.A1 << 16;
					c.A2 = (uint)(((int)(c.V0)) >> 16);
					c.V1 = 2148990976u;
					c.V1 = c.V1 + 7636u;
					c.A3 = c.V1;
					while (true)
					{
						// Polls interrupts on each pass of the scan, which has no fixed bound.
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.V0 = a.ReadU32(c.V1);
						c.V0 = (((int)(c.V0) < (int)(c.A2)) ? 1u : 0u);
						if (c.V0 == 0u)
						{
							c.A1 = c.A0 << 3;
							goto L_6;
						}
						c.A1 = c.A0 << 3;
						c.V1 = c.V1 + 8u;
						c.A0 = c.A0 + 1u;
					}
				}
				c.A0 = 0u;
				c.V0 = c.A2 << 16;
				c.A2 = (uint)(((int)(c.V0)) >> 16);
				c.V1 = 2148990976u;
				c.V1 = c.V1 + 7692u;
				while (true)
				{
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.V0 = a.ReadU32(c.V1);
					c.V0 = (((int)(c.V0) < (int)(c.A2)) ? 1u : 0u);
					if (c.V0 == 0u)
					{
						c.A1 = c.A0 << 3;
						break;
					}
					c.A1 = c.A0 << 3;
					c.V1 = c.V1 + 8u;
					c.A0 = c.A0 + 1u;
				}
				c.At = 2148990976u;
				c.At = c.At + c.A1;
				c.V0 = a.ReadU32((c.At + 7696u));
			L_8:
				c.At = 2149056512u;
				a.WriteU32((c.At - 31684u), c.V0);
				c.V0 = 2149056512u;
				c.V0 = a.ReadU32((c.V0 - 31684u));
				c.V1 = a.ReadU16((c.S2 + 44u));
				c.V0 = a.ReadU16(c.V0);
				c.V1 = c.V1 + 1u;
				c.At = 2147745792u;
				a.WriteU32((c.At - 14152u), 0u);
				a.WriteU16((c.S2 + 44u), ((ushort)(c.V1)));
				c.At = 2149056512u;
				a.WriteU16((c.At - 31680u), ((ushort)(c.V0)));
				c.A0 = c.S2;
				goto L_16;
			L_9:
				c.V0 = 2147942400u;
				c.V0 = ((uint)(short)(a.ReadU16((c.V0 + 13274u))));
				c.V1 = ((uint)(short)(a.ReadU16((c.S2 + 2u))));
				c.V0 = (((int)(c.V0) < (int)(c.V1)) ? 1u : 0u);
				if (c.V0 != 0u)
				{
					c.V0 = 1u;
				}
				else
				{
					c.V0 = 1u;
					a.WriteU16((c.S2 + 20u), ((ushort)0));
					goto L_10;
				}
				a.WriteU16((c.S2 + 20u), ((ushort)(c.V0)));
			L_10:
				c.V0 = 2149056512u;
				c.V0 = ((uint)(short)(a.ReadU16((c.V0 - 31680u))));
				if ((int)(c.V0) >= 0)
				{
					c.A0 = c.V0;
				}
				else
				{
					c.A0 = c.V0;
					c.V0 = 2148990976u;
					c.V0 = a.ReadU32((c.V0 + 10132u));
					c.V0 = (((int)(c.V0) < 5) ? 1u : 0u);
					if (c.V0 != 0u)
					{
						goto L_15;
					}
					c.V0 = 2149056512u;
					c.V0 = a.ReadU32((c.V0 - 31684u));
					c.A1 = ((uint)(short)(a.ReadU16((c.V0 + 2u))));
					c.A0 = c.S2;
					c.RA = 0x801761BCu;
					func_8017283C(c, m);
					goto L_13;
				}
				// The countdown drops by one only while the global at +10132 is 4 or at least 99;
				// for values such as 3 or 50 it holds.
				c.V1 = 2148990976u;
				c.V1 = a.ReadU32((c.V1 + 10132u));
				c.V0 = 4u;
				if (c.V1 == c.V0)
				{
					c.V0 = (((int)(c.V1) < 99) ? 1u : 0u);
				}
				else
				{
					c.V0 = (((int)(c.V1) < 99) ? 1u : 0u);
					if (c.V0 != 0u)
					{
						goto L_11;
					}
				}
				c.V0 = c.A0 - 1u;
				c.At = 2149056512u;
				a.WriteU16((c.At - 31680u), ((ushort)(c.V0)));
			L_11:
				c.V0 = 2149056512u;
				c.V0 = ((uint)(short)(a.ReadU16((c.V0 - 31680u))));
				if ((int)(c.V0) >= 0)
				{
					c.A0 = c.S2;
					goto L_16;
				}
				c.A0 = c.S2;
				c.V0 = 2149056512u;
				c.V0 = a.ReadU32((c.V0 - 31684u));
				c.A1 = ((uint)(short)(a.ReadU16((c.V0 + 2u))));
				c.A0 = c.S2;
				c.RA = 0x80176218u;
				func_8017283C(c, m);
				c.V0 = 2149056512u;
				c.V0 = a.ReadU32((c.V0 - 31684u));
				c.V0 = ((uint)(short)(a.ReadU16((c.V0 + 4u))));
				if (c.V0 != 0u)
				{
					c.A0 = 0u;
					c.A1 = 217u;
					c.RA = 0x80176240u;
					func_80177770(c, m);
					if (c.V0 == 0u)
					{
						c.V0 = 2149056512u;
						c.V0 = a.ReadU32((c.V0 - 31684u));
						c.A0 = c.S2;
						c.A2 = ((uint)(short)(a.ReadU16((c.V0 + 4u))));
						c.A1 = 217u;
						c.RA = 0x80176260u;
						func_80177EA4(c, m);
					}
				}
				c.V0 = 2149056512u;
				c.V0 = a.ReadU32((c.V0 - 31684u));
				c.V1 = c.V0 + 6u;
				c.At = 2149056512u;
				a.WriteU32((c.At - 31684u), c.V1);
				c.V0 = a.ReadU16((c.V0 + 6u));
				c.At = 2149056512u;
				a.WriteU16((c.At - 31680u), ((ushort)(c.V0)));
				c.A0 = c.S2;
				goto L_16;
			L_12:
				c.V1 = 2148990976u;
				c.V1 = a.ReadU32((c.V1 + 10132u));
				c.V0 = 99u;
				if (c.V1 != c.V0)
				{
					goto L_15;
				}
			L_13:
				c.V0 = a.ReadU16((c.S2 + 44u));
				c.V0 = c.V0 + 1u;
				a.WriteU16((c.S2 + 44u), ((ushort)(c.V0)));
				goto L_15;
			L_14:
				c.A0 = c.S2;
				c.A1 = 0u;
				c.RA = 0x801762C0u;
				func_8017283C(c, m);
				c.V0 = 1u;
				c.At = 2147745792u;
				a.WriteU32((c.At - 14152u), c.V0);
				c.V0 = 209u;
				a.WriteU16((c.S2 + 38u), ((ushort)(c.V0)));
				a.WriteU16((c.S2 + 44u), ((ushort)0));
			}
		L_15:
			c.A0 = c.S2;
		L_16:
			c.A1 = 0u;
			c.RA = 0x801762E4u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149022416u);
			c.A1 = 2148990976u;
			c.A1 = c.A1 + 7500u;
			c.A2 = 2148990976u;
			c.A2 = c.A2 + 7540u;
			c.A0 = c.S2;
			c.RA = 0x801762FCu;
			func_80177524(c, m);
		L_17:
			c.RA = a.ReadU32((c.SP + 36u));
			c.S2 = a.ReadU32((c.SP + 32u));
			c.S1 = a.ReadU32((c.SP + 28u));
			c.S0 = a.ReadU32((c.SP + 24u));
			c.SP = c.SP + 40u;
			return;
		}
		
		/// <summary>
		/// Forwards to the routine at a fixed address through the dispatcher, keeping RA in a
		/// 24-byte frame; the argument registers pass through unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_80176318(CpuContext c, IMemory m)
		{
			// Method uses 'a' as an alias of memory for all memory access. 
			PSMemory a = ((PSMemory)m);
			c.SP = c.SP - 24u;
			a.WriteU32((c.SP + 16u), c.RA);
			c.RA = 0x80176328u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149021944u);
			c.RA = a.ReadU32((c.SP + 16u));
			c.SP = c.SP + 24u;
			return;
		}
		
		/// <summary>
		/// Scales the halfword at A0+48 by 4 to index a table of code addresses at a global base
		/// plus 6764, then calls the selected address with A0 and the other argument registers
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TT_006_UpdateEventAttack(CpuContext c, IMemory m)
		{
			// Method uses 'a' as an alias of memory for all memory access. 
			PSMemory a = ((PSMemory)m);
			c.SP = c.SP - 24u;
			a.WriteU32((c.SP + 16u), c.RA);
			c.V0 = a.ReadU16((c.A0 + 48u));
			c.V0 = c.V0 << 2;
			c.At = 2148990976u;
			c.At = c.At + c.V0;
			c.V0 = a.ReadU32((c.At + 6764u));
			c.RA = 0x80176364u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.RA = a.ReadU32((c.SP + 16u));
			c.SP = c.SP + 24u;
			return;
		}
	}
}
