using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
	public static partial class SoTN_dra
	{

#if false // Left out of the build (see README): needs PerformSoulSteal, which nothing defines
	/// <summary>
	/// Tracks one button sequence with a step index (halfword at -28712 from 2148794368) and a
	/// frame timer (the halfword right after it). V0 is 1 only on the frame the spell fires; every
	/// other path leaves 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CheckSoulStealInput_Impl(CpuContext c, IMemory m)
	{
		PSMemory a = (PSMemory)((object)m);
		c.V0 = 2147942400u;
		c.V0 = a.ReadU32(c.V0 + 12008u);
		c.V1 = 2148728832u;
		c.V1 = a.ReadU32(c.V1 + 32728u);
		c.SP = c.SP - 24u;
		a.WriteU32(c.SP + 16u, c.RA);
		// The flag at 32728 is written by the opening handler from which first input it saw. It
		// swaps the four expected masks so the same handlers accept the mirrored sequence. T1
		// (16384) is the same in both layouts.
		if (c.V1 != 0)
		{
			c.A1 = c.V0 & 61440u;
		}
		else
		{
			c.A1 = c.V0 & 61440u;
			c.A3 = 24576u;
			c.A2 = 8192u;
			c.T0 = 32768u;
			c.V1 = 49152u;
			goto L0;
		}
		c.A3 = 49152u;
		c.A2 = 32768u;
		c.T0 = 8192u;
		c.V1 = 24576u;
	L0:
		c.A0 = 2148794368u;
		// The step is sign-extended, so a negative step fails the unsigned < 8 test and returns 0
		// with nothing changed.
		c.A0 = (uint)(short)a.ReadU16(c.A0 - 28712u);
		c.V0 = ((c.A0 < 8) ? 1u : 0u);
		if (c.V0 == 0)
		{
			c.T1 = 16384u;
		}
		else
		{
			c.T1 = 16384u;
			c.V0 = c.A0 << 2;
			c.At = 2148401152u;
			c.At = c.At + c.V0;
			// An eight-word table picks the handler. A word matching none of the targets below
			// goes to the dispatcher, which returns from here at once.
			c.V0 = a.ReadU32(c.At + 4992u);
			uint num = c.V0;
			if (num <= 2148602880u)
			{
				if (num <= 2148602808u)
				{
					if (num == 2148602660u)
					{
						goto L_0001;
					}
					if (num == 2148602808u)
					{
						goto L_0002;
					}
				}
				else
				{
					if (num == 2148602860u)
					{
						goto L_0004;
					}
					if (num == 2148602880u)
					{
						goto L_0005;
					}
				}
			}
			else if (num <= 2148602916u)
			{
				if (num == 2148602896u)
				{
					goto L_0006;
				}
				if (num == 2148602916u)
				{
					goto L_0007;
				}
			}
			else
			{
				if (num == 2148602932u)
				{
					goto L_0008;
				}
				if (num == 2148602980u)
				{
					goto L_0011;
				}
			}
			Dispatcher.Call(c, m, c.V0);
			return;
		// Opening handler. It needs an exact value in the word at 12012; the halfword at 13292
		// picks which value. It also sets the timer (24 or 20) and the layout flag used by later
		// steps.
		L_0001:
			c.V0 = 2147942400u;
			c.V0 = a.ReadU16(c.V0 + 13292u);
			if (c.V0 != 0)
			{
				c.V0 = 8192u;
			}
			else
			{
				c.V0 = 8192u;
				c.V1 = 2147942400u;
				c.V1 = a.ReadU32(c.V1 + 12012u);
				c.V0 = 32768u;
				if (c.V1 != c.V0)
				{
					c.V0 = 0u;
					goto L_000e;
				}
				c.V0 = 0u;
				c.V1 = 2148794368u;
				c.V1 = a.ReadU16(c.V1 - 28712u);
				c.V0 = 24u;
				c.At = 2148794368u;
				a.WriteU16(c.At - 28710u, (ushort)c.V0);
				c.At = 2148728832u;
				a.WriteU32(c.At + 32728u, 0u);
				c.V1 = c.V1 + 1;
				c.At = 2148794368u;
				a.WriteU16(c.At - 28712u, (ushort)c.V1);
				c.V0 = 0u;
				goto L_000e;
			}
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 + 12012u);
			if (c.V1 != c.V0)
			{
				c.V0 = 0u;
				goto L_000e;
			}
			c.V0 = 0u;
			c.V0 = 20u;
			c.At = 2148794368u;
			a.WriteU16(c.At - 28710u, (ushort)c.V0);
			c.V0 = 2148794368u;
			c.V0 = a.ReadU16(c.V0 - 28712u);
			c.V1 = 1u;
			c.At = 2148728832u;
			a.WriteU32(c.At + 32728u, c.V1);
			c.V0 = c.V0 + 1;
			goto L_000c;
		// Steps test A1, which holds only the top four bits (61440) of the word at 12008. This
		// test and the T0 and T1 tests need exact equality, while the A3 and V1 tests only need
		// those bits set, so extra bits still pass.
		L_0002:
			if (c.A1 == c.A2)
			{
				goto L_0009;
			}
			goto L_0003;
		// A wrong input does not reset the step at once. Each miss uses one timer frame, and the
		// step drops to 0 only when the 16-bit timer reaches zero; the shift by 16 ignores the
		// upper bits. A timer of 24 allows 24 frames.
		L_0003:
			Interrupts.Poll(c, m);
			c.V1 = 2148794368u;
			c.V1 = c.V1 - 28710u;
			c.V0 = a.ReadU16(c.V1);
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.V1, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0)
			{
				c.V0 = 0u;
				goto L_000e;
			}
			c.V0 = 0u;
			goto L_000f;
		L_0004:
			c.V0 = c.A1 & c.A3;
			if (c.V0 != c.A3)
			{
				goto L_0003;
			}
			goto L_0009;
		L_0005:
			if (c.A1 != c.T1)
			{
				goto L_0003;
			}
			goto L_0009;
		L_0006:
			c.V0 = c.A1 & c.V1;
			if (c.V0 != c.V1)
			{
				goto L_0003;
			}
			goto L_0009;
		L_0007:
			if (c.A1 != c.T0)
			{
				goto L_0003;
			}
			goto L_0009;
		L_0008:
			if (c.A1 != c.A2)
			{
				goto L_0003;
			}
			goto L_0009;
		L_0009:
			c.V0 = 2148794368u;
			c.V0 = a.ReadU16(c.V0 - 28712u);
			c.V1 = 24u;
			c.At = 2148794368u;
			a.WriteU16(c.At - 28710u, (ushort)c.V1);
			c.V0 = c.V0 + 1;
			goto L_000c;
		L_000c:
			c.At = 2148794368u;
			a.WriteU16(c.At - 28712u, (ushort)c.V0);
			c.V0 = 0u;
			goto L_000e;
		// Last step. The timer keeps counting down while it waits. The spell fires only if the
		// word at 12012 has bit 32 or 128 set, bit 15 of the halfword at 12134 is clear, the
		// halfword at 13316 is below 2, and CastSpell(5) returns nonzero.
		L_0011:
			c.V1 = 2148794368u;
			c.V1 = c.V1 - 28710u;
			c.V0 = a.ReadU16(c.V1);
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.V1, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0)
			{
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 + 12012u);
				c.V0 = c.V0 & 160u;
				if (c.V0 == 0)
				{
					c.V0 = 0u;
				}
				else
				{
					c.V0 = 0u;
					c.V0 = 2147942400u;
					c.V0 = a.ReadU16(c.V0 + 12134u);
					c.V0 = c.V0 & 32768u;
					if (c.V0 != 0)
					{
						c.V0 = 0u;
					}
					else
					{
						c.V0 = 0u;
						c.V0 = 2147942400u;
						c.V0 = a.ReadU16(c.V0 + 13316u);
						c.V0 = ((c.V0 < 2) ? 1u : 0u);
						if (c.V0 == 0)
						{
							c.V0 = 0u;
						}
						else
						{
							c.V0 = 0u;
							c.A0 = 5u;
							c.RA = 2148603096u;
							CastSpell(c, m);
							if (c.V0 == 0)
							{
								c.V0 = 0u;
							}
							else
							{
								c.V0 = 0u;
								c.RA = 2148603112u;
								// The step is cleared before LearnSpell, and LearnSpell gets the
								// same id 5 that CastSpell got.
								PerformSoulSteal(c, m);
								c.At = 2148794368u;
								a.WriteU16(c.At - 28712u, (ushort)0);
								c.A0 = 5u;
								c.RA = 2148603128u;
								LearnSpell(c, m);
								c.V0 = 1u;
							}
						}
					}
				}
				goto L_000e;
			}
			goto L_000f;
		L_000f:
			c.At = 2148794368u;
			a.WriteU16(c.At - 28712u, (ushort)0);
		}
		c.V0 = 0u;
	L_000e:
		c.RA = a.ReadU32(c.SP + 16u);
		c.SP = c.SP + 24u;
	}
#endif

#if false // Left out of the build (see README): needs PerformSwordBrothers, which nothing defines
	/// <summary>
	/// Same step/timer scheme, with the step at -28700 (S0) and its timer at -28698 (S0 + 2). V0 is
	/// 1 only on the frame the spell is cast.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CheckSwordBrothersInput(CpuContext c, IMemory m)
	{
		PSMemory a = (PSMemory)((object)m);
		c.V0 = 2147942400u;
		c.V0 = a.ReadU32(c.V0 + 12008u);
		c.V1 = 2147942400u;
		c.V1 = a.ReadU16(c.V1 + 13292u);
		c.SP = c.SP - 32u;
		a.WriteU32(c.SP + 28u, c.RA);
		a.WriteU32(c.SP + 24u, c.S0);
		if (c.V1 != 0)
		{
			c.A1 = c.V0 & 61440u;
		}
		else
		{
			c.A1 = c.V0 & 61440u;
			c.A2 = 24576u;
			c.A3 = 8192u;
			c.T0 = 12288u;
			goto L0;
		}
		c.A2 = 49152u;
		c.A3 = 32768u;
		c.T0 = 36864u;
	L0:
		c.V0 = 2147942400u;
		// The sequence is tracked only while the word at -13372 equals 5. Any other value zeroes
		// the step every frame.
		c.V0 = a.ReadU32(c.V0 - 13372u);
		c.T1 = 5u;
		if (c.V0 != c.T1)
		{
			c.At = 2148794368u;
			a.WriteU16(c.At - 28700u, (ushort)0);
		}
		c.S0 = 2148794368u;
		c.S0 = c.S0 - 28700u;
		// Signed step. Steps outside 0-8 and 255 return 0 and change nothing.
		c.A0 = (uint)(short)a.ReadU16(c.S0);
		c.V0 = 4u;
		if (c.A0 == c.V0)
		{
			c.V1 = c.A0;
		}
		else
		{
			c.V1 = c.A0;
			c.V0 = (((int)c.A0 < 5) ? 1u : 0u);
			if (c.V0 == 0)
			{
				c.V0 = 1u;
			}
			else
			{
				c.V0 = 1u;
				if (c.A0 == c.V0)
				{
					c.V0 = (((int)c.A0 < 2) ? 1u : 0u);
					goto L_0002;
				}
				c.V0 = (((int)c.A0 < 2) ? 1u : 0u);
				if (c.V0 != 0)
				{
					if (c.A0 == 0)
					{
						c.V0 = 16384u;
						goto L_0001;
					}
					c.V0 = 16384u;
					c.V0 = 0u;
					goto L_000f;
				}
				c.V0 = 2u;
				if (c.A0 == c.V0)
				{
					c.V0 = 3u;
					goto L_0003;
				}
				c.V0 = 3u;
				if (c.A0 == c.V0)
				{
					c.V0 = 0u;
					goto L_0004;
				}
				c.V0 = 0u;
				goto L_000f;
			}
			c.V0 = 7u;
			if (c.A0 == c.V0)
			{
				c.V0 = (((int)c.A0 < 8) ? 1u : 0u);
				goto L_0007;
			}
			c.V0 = (((int)c.A0 < 8) ? 1u : 0u);
			if (c.V0 != 0)
			{
				if (c.A0 == c.T1)
				{
					c.V0 = 6u;
					goto L_0005;
				}
				c.V0 = 6u;
				if (c.A0 == c.V0)
				{
					c.V0 = c.A1 & 4096u;
					goto L_0006;
				}
				c.V0 = c.A1 & 4096u;
				c.V0 = 0u;
				goto L_000f;
			}
			c.V0 = 8u;
			if (c.A0 == c.V0)
			{
				c.V0 = 255u;
				goto L_000c;
			}
			c.V0 = 255u;
			if (c.A0 == c.V0)
			{
				c.V0 = 0u;
				goto L_000d;
			}
			c.V0 = 0u;
			goto L_000f;
		L_0001:
			if (c.A1 != c.V0)
			{
				c.V0 = 0u;
				goto L_000f;
			}
			c.V0 = 0u;
			c.V1 = c.V1 + 1;
			goto L_0008;
		L_0002:
			if (c.A1 == c.A2)
			{
				c.V1 = c.V1 + 1;
				goto L_0008;
			}
			c.V1 = c.V1 + 1;
			goto L_000a;
		L_0003:
			if (c.A1 == c.A3)
			{
				c.V1 = c.V1 + 1;
				goto L_0008;
			}
			c.V1 = c.V1 + 1;
			goto L_000a;
		L_0004:
			if (c.A1 == c.T0)
			{
				c.V1 = c.V1 + 1;
				goto L_0008;
			}
			c.V1 = c.V1 + 1;
			goto L_000a;
		}
		// Step 4: an exact 4096 sets a 64-frame timer instead of 20.
		c.V0 = 4096u;
		if (c.A1 != c.V0)
		{
			c.V1 = c.V1 + 1;
			goto L_000a;
		}
		c.V1 = c.V1 + 1;
		c.V0 = 64u;
		goto L_0009;
	// Step 5: bit 4096 must stay held until the 64 frames run out. Letting go early resets the
	// step to 0; reaching zero moves on to step 6.
	L_0005:
		c.V0 = 2148794368u;
		c.V0 = a.ReadU16(c.V0 - 28698u);
		c.V0 = c.V0 - 1u;
		c.At = 2148794368u;
		a.WriteU16(c.At - 28698u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 != 0)
		{
			c.V0 = c.A1 & 4096u;
			goto L_000b;
		}
		c.V0 = c.A1 & 4096u;
		c.V0 = c.V1 + 1u;
		a.WriteU16(c.S0, (ushort)c.V0);
		goto L_000e;
	// Step 6 has no timer. It waits for bit 4096 to be released, then moves to step 7 with 20
	// frames.
	L_0006:
		if (c.V0 != 0)
		{
			c.V0 = 0u;
			goto L_000f;
		}
		c.V0 = 0u;
		c.V0 = c.V1 + 1u;
		a.WriteU16(c.S0, (ushort)c.V0);
		c.V0 = 20u;
		c.At = 2148794368u;
		a.WriteU16(c.At - 28698u, (ushort)c.V0);
		c.V0 = 0u;
		goto L_000f;
	L_0007:
		c.V0 = 16384u;
		if (c.A1 != c.V0)
		{
			c.V1 = c.V1 + 1;
			goto L_000a;
		}
		c.V1 = c.V1 + 1;
	L_0008:
		c.V0 = 20u;
	L_0009:
		c.At = 2148794368u;
		a.WriteU16(c.At - 28698u, (ushort)c.V0);
		a.WriteU16(c.S0, (ushort)c.V1);
		goto L_000e;
	L_000a:
		c.V0 = 2148794368u;
		c.V0 = a.ReadU16(c.V0 - 28698u);
		c.V0 = c.V0 - 1u;
		c.At = 2148794368u;
		a.WriteU16(c.At - 28698u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
	L_000b:
		if (c.V0 != 0)
		{
			c.V0 = 0u;
			goto L_000f;
		}
		c.V0 = 0u;
		a.WriteU16(c.S0, (ushort)0);
		goto L_000f;
	// Step 8. If the timer runs out the step resets, but the checks below still run on this frame.
	L_000c:
		c.V0 = a.ReadU16(c.S0 + 2u);
		c.V0 = c.V0 - 1u;
		a.WriteU16(c.S0 + 2u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 == 0)
		{
			a.WriteU16(c.S0, (ushort)0);
		}
		c.V0 = 2147942400u;
		c.V0 = a.ReadU32(c.V0 + 12012u);
		c.V0 = c.V0 & 160u;
		if (c.V0 == 0)
		{
			c.V0 = 0u;
			goto L_000f;
		}
		c.V0 = 0u;
		c.V0 = 2147942400u;
		c.V0 = a.ReadU16(c.V0 + 12134u);
		c.V0 = c.V0 & 32768u;
		if (c.V0 != 0)
		{
			c.V0 = 0u;
			goto L_000f;
		}
		c.V0 = 0u;
		c.V1 = 2147942400u;
		c.V1 = a.ReadU16(c.V1 + 13316u);
		c.V0 = 2u;
		// Unlike the other spell, this needs the halfword at 13316 to equal exactly 2. Otherwise
		// it prints the text at 5024 and returns 0.
		if (c.V1 == c.V0)
		{
			c.A0 = 7u;
			c.RA = 2148603776u;
			CastSpell(c, m);
			if (c.V0 == 0)
			{
				goto L_000e;
			}
			c.RA = 2148603792u;
			PerformSwordBrothers(c, m);
			c.A0 = 7u;
			c.V0 = 255u;
			// Step 255 with a 20-frame timer is a cool-down. L_000d prints the text at 5036 each
			// frame until the timer reaches zero, then resets the step.
			a.WriteU16(c.S0, (ushort)c.V0);
			c.V0 = 20u;
			a.WriteU16(c.S0 + 2u, (ushort)c.V0);
			c.RA = 2148603816u;
			LearnSpell(c, m);
			c.V1 = 1u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 12176u, (ushort)c.V1);
			c.V0 = 1u;
			goto L_000f;
		}
		c.A0 = 2148401152u;
		c.A0 = c.A0 + 5024u;
		c.RA = 2148603852u;
		SoTN_main.FntPrint(c, m);
		c.V0 = 0u;
		goto L_000f;
	L_000d:
		c.A0 = 2148401152u;
		c.A0 = c.A0 + 5036u;
		c.RA = 2148603876u;
		SoTN_main.FntPrint(c, m);
		c.V0 = 2148794368u;
		c.V0 = a.ReadU16(c.V0 - 28698u);
		c.V0 = c.V0 - 1u;
		c.At = 2148794368u;
		a.WriteU16(c.At - 28698u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 != 0)
		{
			c.V0 = 0u;
			goto L_000f;
		}
		c.V0 = 0u;
		c.V0 = 1u;
		a.WriteU16(c.S0, (ushort)0);
		c.At = 2147942400u;
		a.WriteU16(c.At + 12176u, (ushort)c.V0);
	L_000e:
		c.V0 = 0u;
	L_000f:
		c.RA = a.ReadU32(c.SP + 28u);
		c.S0 = a.ReadU32(c.SP + 24u);
		c.SP = c.SP + 32u;
	}
#endif

#if false // Left out of the build (see README): needs CheckHellfireInput, itself left out
	/// <summary>
	/// Runs up to 16 checks from the table at 5056. The first check that returns nonzero stops the
	/// loop, so later checks are skipped that frame, and its value is returned.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CheckSpecialMoveInputs(CpuContext c, IMemory m)
	{
		PSMemory a = (PSMemory)((object)m);
		c.SP = c.SP - 32u;
		a.WriteU32(c.SP + 16u, c.S0);
		c.S0 = 0u;
		a.WriteU32(c.SP + 20u, c.S1);
		c.S1 = 2148401152u;
		c.S1 = c.S1 + 5056u;
		a.WriteU32(c.SP + 24u, c.RA);
		while (true)
		{
			Interrupts.Poll(c, m);
			c.V0 = ((c.S0 < 16) ? 1u : 0u);
			if (c.V0 == 0)
			{
				c.V0 = 0u;
			}
			else
			{
				c.V0 = 0u;
				c.V0 = a.ReadU32(c.S1);
				uint num = c.V0;
				if (num <= 2148604072u)
				{
					if (num <= 2148604024u)
					{
						if (num == 2148604008u)
						{
							goto L_0000;
						}
						if (num == 2148604024u)
						{
							goto L_0001;
						}
					}
					else
					{
						if (num == 2148604040u)
						{
							goto L_0002;
						}
						if (num == 2148604056u)
						{
							goto L_0003;
						}
						if (num == 2148604072u)
						{
							goto L_0004;
						}
					}
				}
				else if (num <= 2148604104u)
				{
					if (num == 2148604088u)
					{
						goto L_0005;
					}
					if (num == 2148604104u)
					{
						goto L_0006;
					}
				}
				else
				{
					if (num == 2148604120u)
					{
						goto L_0007;
					}
					if (num == 2148604136u)
					{
						goto L_0008;
					}
					if (num == 2148604152u)
					{
						goto L_0009;
					}
				}
				Dispatcher.Call(c, m, c.V0);
				return;
			L_0000:
				c.RA = 2148604016u;
				CheckGravityBootsInput(c, m);
				goto L_0010;
			L_0001:
				c.RA = 2148604032u;
				CheckQuarterCircleForwardInput(c, m);
				goto L_0010;
			L_0002:
				c.RA = 2148604048u;
				CheckBackForwardInput(c, m);
				goto L_0010;
			L_0003:
				c.RA = 2148604064u;
				CheckHellfireInput(c, m);
				goto L_0010;
			L_0004:
				c.RA = 2148604080u;
				CheckTetraSpiritInput(c, m);
				goto L_0010;
			L_0005:
				c.RA = 2148604096u;
				CheckSoulStealInput(c, m);
				goto L_0010;
			L_0006:
				c.RA = 2148604112u;
				CheckSwordBrothersInput(c, m);
				goto L_0010;
			L_0007:
				c.RA = 2148604128u;
				CheckSummonSpiritInput(c, m);
				goto L_0010;
			L_0008:
				c.RA = 2148604144u;
				CheckDarkMetamorphosisInput(c, m);
				goto L_0010;
			// This entry does nothing and counts as no match.
			L_0009:
				c.V0 = 0u;
				goto L_0010;
			}
			goto L_0010;
		L_0010:
			if (c.V0 != 0)
			{
				c.S0 = c.S0 + 1;
				goto L_0011;
			}
			c.S0 = c.S0 + 1;
			c.V0 = (((int)c.S0 < 16) ? 1u : 0u);
			if (c.V0 == 0)
			{
				break;
			}
			c.S1 = c.S1 + 4u;
		}
		c.S1 = c.S1 + 4u;
	L_0011:
		c.RA = a.ReadU32(c.SP + 24u);
		c.S1 = a.ReadU32(c.SP + 20u);
		c.S0 = a.ReadU32(c.SP + 16u);
		c.SP = c.SP + 32u;
	}
#endif

	/// <summary>
	/// Clears only the flag that DRA_RicDebugEnter sets. The three saved values stay in their
	/// slots.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_80111928(CpuContext c, IMemory m)
	{
		PSMemory a = (PSMemory)((object)m);
		c.At = 2148794368u;
		a.WriteU16(c.At - 26902u, (ushort)0);
	}

	/// <summary>
	/// Saves three fields into the slots at -26908, -26906 and -26904, then sets the flag at -26902
	/// to 1. The byte at 13297 is stored widened to 16 bits; exit writes back only the low byte, so
	/// the round trip keeps its value.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DRA_RicDebugEnter(CpuContext c, IMemory m)
	{
		PSMemory a = (PSMemory)((object)m);
		c.V1 = 2147942400u;
		c.V1 = a.ReadU16(c.V1 + 13358u);
		c.A0 = 2147942400u;
		c.A0 = a.ReadU8(c.A0 + 13297u);
		c.A1 = 2147942400u;
		c.A1 = a.ReadU16(c.A1 + 13294u);
		c.V0 = 1u;
		c.At = 2148794368u;
		a.WriteU16(c.At - 26902u, (ushort)c.V0);
		c.At = 2148794368u;
		a.WriteU16(c.At - 26908u, (ushort)c.V1);
		c.At = 2148794368u;
		a.WriteU16(c.At - 26906u, (ushort)c.A0);
		c.At = 2148794368u;
		a.WriteU16(c.At - 26904u, (ushort)c.A1);
	}

	/// <summary>
	/// Restores whatever the three slots hold without checking the flag. It also clears the
	/// halfword at 13340.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DRA_RicDebugExit(CpuContext c, IMemory m)
	{
		PSMemory a = (PSMemory)((object)m);
		c.V0 = 2148794368u;
		c.V0 = a.ReadU16(c.V0 - 26908u);
		c.V1 = 2148794368u;
		c.V1 = a.ReadU8(c.V1 - 26906u);
		c.A0 = 2148794368u;
		c.A0 = a.ReadU16(c.A0 - 26904u);
		c.At = 2148794368u;
		a.WriteU16(c.At - 26902u, (ushort)0);
		c.At = 2147942400u;
		a.WriteU16(c.At + 13340u, (ushort)0);
		c.At = 2147942400u;
		a.WriteU16(c.At + 13358u, (ushort)c.V0);
		c.At = 2147942400u;
		a.WriteU8(c.At + 13297u, (byte)c.V1);
		c.At = 2147942400u;
		a.WriteU16(c.At + 13294u, (ushort)c.A0);
	}
}
