/*
 * Cutscene entity routines plus two helpers, all run on an emulated register context (CpuContext)
 * and PSMemory. Arguments arrive in A0–A2 and results leave in V0, and S0–S3 and RA are saved on
 * the emulated stack at SP and restored before leaving. The stage and Maria routines are
 * per-entity step machines keyed on the halfword at entity offset 44. They coordinate through one
 * shared flag word: the stage sets value 1 and waits on 2, Maria waits on 4 and sets 8, and the
 * stage then waits on 8. CutsceneCameraPan_dai moves a word one unit per call toward A0,
 * Random_dai advances a seed, and Update_dai runs behind a hook.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dai
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CutsceneCameraPan_dai(CpuContext c, IMemory m)
	{
		// The cast throws InvalidCastException if m is any IMemory other than PSMemory.
		var g = (PSMemory)m;
		// A1 stays the address of the panned value; the compare reads its halfword and the write
		// stores a full word there.
		c.A1 = 2148073472u;
		c.A1 = unchecked(c.A1 + 29708u);
		c.V0 = g.ReadU16(c.A1);
		// The gap (target A0 minus current) is cut to 16 bits and sign-extended. With current 10:
		// target 15 gives a gap of 5 and the word becomes 11, target 3 gives -7 and it becomes 9,
		// and target 11 gives 1, which snaps it to 11.
		c.V0 = unchecked(c.A0 - c.V0);
		c.V0 = unchecked(c.V0 << 16);
		c.V1 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
		if (c.V0 == 0)
		{
			// The step uses the whole 32-bit word even though only its halfword was compared.
			c.V0 = g.ReadU32(c.A1);
			c.V0 = unchecked(c.V0 + 1u);
		}
		else
		{
			c.V0 = (uint)(((int)c.V1 < -1) ? 1 : 0);
			if (c.V0 != 0)
			{
				c.V0 = g.ReadU32(c.A1);
				c.V0 = unchecked(c.V0 - 1u);
			}
			else
			{
				// Within one unit either way, the value lands exactly on the sign-extended low 16
				// bits of A0.
				c.V0 = unchecked(c.A0 << 16);
				c.V0 = (uint)((int)c.V0 >> 16);
			}
		}
		g.WriteU32(c.A1, c.V0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DAI_EntityCutsceneStage(CpuContext c, IMemory m)
	{
		var g = (PSMemory)m;
		// Reserves 32 bytes of emulated stack and saves S0, S1 and RA; S0 keeps the entity pointer
		// across calls.
		c.SP = unchecked(c.SP - 32u);
		g.WriteU32((uint)(c.SP + 16), c.S0);
		c.S0 = c.A0;
		c.V0 = 2147942400u;
		c.V0 = g.ReadU16(unchecked(c.V0 + 13274u));
		c.A0 = 2147942400u;
		c.A0 = g.ReadU16(unchecked(c.A0 + 12430u));
		g.WriteU32((uint)(c.SP + 20), c.S1);
		c.S1 = 1u;
		g.WriteU32((uint)(c.SP + 24), c.RA);
		c.V1 = g.ReadU16((uint)(c.S0 + 44));
		// Step 1 goes to the check after this block; step 0 initializes; steps 2 and 3 jump to
		// their labels; other steps go straight to the epilogue.
		if (c.V1 == c.S1)
		{
			c.V0 = unchecked(c.V0 + c.A0);
		}
		else
		{
			c.V0 = unchecked(c.V0 + c.A0);
			c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
			if (c.V0 != 0)
			{
				if (c.V1 != 0)
				{
					goto L_800D981C;
				}
			}
			else
			{
				c.V0 = 2u;
				if (c.V1 == c.V0)
				{
					c.V0 = 3u;
					goto L_800D97CC;
				}
				c.V0 = 3u;
				if (c.V1 != c.V0)
				{
					goto L_800D981C;
				}
				goto L_800D979C;
			}
			// Step 0 passes this table address to InitializeEntity_dai, clears one word, sets
			// W+29696 to 1, then picks a value for X+12020 from the low bits of the word at
			// X+12076.
			c.A0 = 2149056512u;
			c.A0 = unchecked(c.A0 + 2396u);
			c.RA = 2149341600u;
			InitializeEntity_dai(c, m);
			c.V1 = 2147942400u;
			c.V1 = g.ReadU32(unchecked(c.V1 + 12076u));
			c.At = 2147745792u;
			g.WriteU32(unchecked(c.At - 14152u), 0);
			c.At = 2148073472u;
			g.WriteU32(unchecked(c.At + 29696u), c.S1);
			// Lowest set bit wins: value 1 gives 8, 2 gives 4, 4 gives 2, none gives 32768. For
			// example, 6 gives 4.
			c.V0 = c.V1 & 1u;
			if (c.V0 != 0)
			{
				c.V0 = 8u;
			}
			else
			{
				c.V0 = 8u;
				c.V0 = c.V1 & 2u;
				if (c.V0 != 0)
				{
					c.V0 = 4u;
				}
				else
				{
					c.V0 = 4u;
					c.V0 = c.V1 & 4u;
					if (c.V0 != 0)
					{
						c.V0 = 2u;
					}
					else
					{
						c.V0 = 32768u;
					}
				}
			}
			c.At = 2147942400u;
			g.WriteU32(unchecked(c.At + 12020u), c.V0);
			// The shared tail at L_800D9894 stores this 1 at X+12028.
			c.V0 = 1u;
			goto L_800D9894;
		}
		// Step 1: the sum is sign-extended and tested against 369.
		c.V0 = unchecked(c.V0 << 16);
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)(((int)c.V0 < 369) ? 1 : 0);
		if (c.V0 != 0)
		{
			c.V0 = 368u;
		}
		else
		{
			c.V0 = 368u;
			// At 369 or more, A0 - 56 below is the same X+12020 word. It gets 32768 when the low
			// three bits are clear, 0 when bit 0 of the word at Z-13928 is clear, and otherwise
			// the same 8/4/2 choice as step 0.
			c.A0 = 2147942400u;
			c.A0 = unchecked(c.A0 + 12076u);
			c.V1 = g.ReadU32(c.A0);
			c.V0 = c.V1 & 7u;
			if (c.V0 == 0)
			{
				c.V0 = 32768u;
			}
			else
			{
				c.V0 = 32768u;
				c.V0 = 2147745792u;
				c.V0 = g.ReadU32(unchecked(c.V0 - 13928u));
				c.V0 = c.V0 & 1u;
				if (c.V0 == 0)
				{
					g.WriteU32(unchecked(c.A0 - 56u), 0);
					goto L_800D99A4;
				}
				g.WriteU32(unchecked(c.A0 - 56u), 0);
				c.V0 = c.V1 & 1u;
				if (c.V0 == 0)
				{
					c.V0 = 8u;
				}
				else
				{
					c.V0 = 8u;
					g.WriteU32(unchecked(c.A0 - 56u), c.V0);
					goto L_800D99A4;
				}
				c.V0 = c.V1 & 2u;
				if (c.V0 == 0)
				{
					c.V0 = 4u;
				}
				else
				{
					c.V0 = 4u;
					g.WriteU32(unchecked(c.A0 - 56u), c.V0);
					goto L_800D99A4;
				}
				c.V0 = c.V1 & 4u;
				if (c.V0 == 0)
				{
					c.V0 = 2u;
					goto L_800D99A4;
				}
				c.V0 = 2u;
				g.WriteU32(unchecked(c.A0 - 56u), c.V0);
				goto L_800D99A4;
			}
			c.At = 2147942400u;
			g.WriteU32(unchecked(c.At + 12020u), c.V0);
			c.V0 = 1u;
			goto L_800D9894;
		}
		c.V0 = unchecked(c.V0 - c.A0);
		c.At = 2147942400u;
		g.WriteU16(unchecked(c.At + 13274u), (ushort)c.V0);
		c.At = 2147942400u;
		g.WriteU32(unchecked(c.At + 12020u), 0);
		c.V1 = g.ReadU16((uint)(c.S0 + 44));
		c.V0 = 2149449728u;
		c.V0 = g.ReadU32(unchecked(c.V0 - 19524u));
		c.V1 = unchecked(c.V1 + 1u);
		c.V0 = c.V0 | 1u;
		c.At = 2149449728u;
		g.WriteU32(unchecked(c.At - 19524u), c.V0);
		g.WriteU16((uint)(c.S0 + 44), (ushort)c.V1);
// Every step-1 path reports 1 at X+12028.
L_800D99A4:
		c.V0 = 1u;
		goto L_800D9894;
// Step 2 calls the routine at the fixed address with A0 = 176 and writes 1 at X+12028. It advances
// the step only once flag 2 is set.
L_800D97CC:
		c.A0 = 176u;
		c.RA = 2149341904u;
		Dispatcher.Call(c, m, 2149341380u);
		c.V0 = 2149449728u;
		c.V0 = g.ReadU32(unchecked(c.V0 - 19524u));
		c.At = 2147942400u;
		g.WriteU32(unchecked(c.At + 12028u), c.S1);
		c.V0 = c.V0 & 2u;
		if (c.V0 == 0)
		{
			goto L_800D981C;
		}
		c.V0 = g.ReadU16((uint)(c.S0 + 44));
		c.V0 = unchecked(c.V0 + 1u);
		g.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
		goto L_800D981C;
// Step 3 calls the same routine with A0 = 128. Only when the word at W+29708 (the word
// CutsceneCameraPan_dai steps) equals 128 and flag 8 is set does it write 1 at Z-14152, clear
// W+29696 if nonzero, and call the routine at 2149356448 with the entity.
L_800D979C:
		c.A0 = 128u;
		c.RA = 2149341960u;
		Dispatcher.Call(c, m, 2149341380u);
		c.V1 = 2148073472u;
		c.V1 = g.ReadU32(unchecked(c.V1 + 29708u));
		c.V0 = 128u;
		if (c.V1 != c.V0)
		{
			c.V0 = 1u;
		}
		else
		{
			c.V0 = 1u;
			c.V0 = 2149449728u;
			c.V0 = g.ReadU32(unchecked(c.V0 - 19524u));
			c.V0 = c.V0 & 8u;
			if (c.V0 == 0)
			{
				c.V0 = 1u;
			}
			else
			{
				c.V0 = 1u;
				c.V0 = 2148073472u;
				c.V0 = g.ReadU32(unchecked(c.V0 + 29696u));
				c.At = 2147745792u;
				g.WriteU32(unchecked(c.At - 14152u), c.S1);
				if (c.V0 != 0)
				{
					c.At = 2148073472u;
					g.WriteU32(unchecked(c.At + 29696u), 0);
				}
				c.A0 = c.S0;
				c.RA = 2149342044u;
				Dispatcher.Call(c, m, 2149356448u);
				c.V0 = 1u;
			}
		}
		c.At = 2147942400u;
		g.WriteU32(unchecked(c.At + 12020u), 0);
// V0 is 1 on every path that reaches this store.
L_800D9894:
		c.At = 2147942400u;
		g.WriteU32(unchecked(c.At + 12028u), c.V0);
// Restores the saved registers and pops the frame; step 2 and unmatched steps come here directly.
L_800D981C:
		c.RA = g.ReadU32((uint)(c.SP + 24));
		c.S1 = g.ReadU32((uint)(c.SP + 20));
		c.S0 = g.ReadU32((uint)(c.SP + 16));
		c.SP = unchecked(c.SP + 32u);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DAI_EntityCutsceneMaria(CpuContext c, IMemory m)
	{
		var g = (PSMemory)m;
		// Reserves 40 bytes and saves S0–S3 and RA.
		c.SP = unchecked(c.SP - 40u);
		g.WriteU32((uint)(c.SP + 16), c.S0);
		c.S0 = c.A0;
		g.WriteU32((uint)(c.SP + 28), c.S3);
		// S3 + 14 is X+12434, the same halfword that is added to the y coordinate below.
		c.S3 = 2147942400u;
		c.S3 = unchecked(c.S3 + 12420u);
		g.WriteU32((uint)(c.SP + 32), c.RA);
		g.WriteU32((uint)(c.SP + 24), c.S2);
		g.WriteU32((uint)(c.SP + 20), c.S1);
		c.V1 = g.ReadU16((uint)(c.S0 + 2));
		c.V0 = 2147942400u;
		c.V0 = g.ReadU16(unchecked(c.V0 + 12430u));
		c.A0 = 2147942400u;
		c.A0 = g.ReadU16(unchecked(c.A0 + 12434u));
		// S2 is x (offset 2) plus X+12430, and S1 is y (offset 6) plus X+12434. Both are taken
		// before any move, so this call's thresholds test pre-move positions.
		c.V1 = unchecked(c.V1 + c.V0);
		c.S2 = c.V1;
		c.V0 = g.ReadU16((uint)(c.S0 + 6));
		c.V1 = g.ReadU16((uint)(c.S0 + 44));
		c.V0 = unchecked(c.V0 + c.A0);
		c.S1 = c.V0;
		// Steps 8 and up do nothing. Lower steps fetch a table word at index step*4, with the base
		// minus 64, and match it against eight known targets; any other value goes to
		// Dispatcher.Call.
		c.V0 = (uint)((c.V1 < 8u) ? 1 : 0);
		if (c.V0 == 0)
		{
			c.V0 = unchecked(c.V1 << 2);
		}
		else
		{
			c.V0 = unchecked(c.V1 << 2);
			c.At = 2149318656u;
			c.At = unchecked(c.At + c.V0);
			c.V0 = g.ReadU32(unchecked(c.At - 64u));
			uint __switch_104 = c.V0;
			if (__switch_104 <= 2149342348u)
			{
				if (__switch_104 <= 2149342256u)
				{
					if (__switch_104 == 2149342204u)
					{
						goto L_800D9A8C;
					}
					if (__switch_104 == 2149342256u)
					{
						goto L_800D9AE4;
					}
				}
				else
				{
					if (__switch_104 == 2149342300u)
					{
						goto L_800D9B38;
					}
					if (__switch_104 == 2149342348u)
					{
						goto L_800D9B60;
					}
				}
			}
			else if (__switch_104 <= 2149342608u)
			{
				if (__switch_104 == 2149342528u)
				{
					goto L_800D9C70;
				}
				if (__switch_104 == 2149342608u)
				{
					goto L_800D9CAC;
				}
			}
			else
			{
				if (__switch_104 == 2149342812u)
				{
					goto L_800D9D5C;
				}
				if (__switch_104 == 2149342912u)
				{
					goto L_800D9D8C;
				}
			}
			Dispatcher.Call(c, m, c.V0);
			return;
// Initializes the entity, then sets halfwords at 84, 86, 90 and 22; only the low 16 bits of
// 4294934543 are stored.
L_800D9A8C:
			c.A0 = 2149056512u;
			c.A0 = unchecked(c.A0 + 2408u);
			c.RA = 2149342220u;
			InitializeEntity_dai(c, m);
			c.V0 = 4294934543u;
			g.WriteU16((uint)(c.S0 + 84), (ushort)c.V0);
			c.V0 = 10u;
			g.WriteU16((uint)(c.S0 + 86), (ushort)c.V0);
			c.V0 = 72u;
			g.WriteU16((uint)(c.S0 + 90), (ushort)c.V0);
			c.V0 = 593u;
			g.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
			goto L_800D9F4C;
// Waits until flag 4 is set in the shared word, then advances the step.
L_800D9AE4:
			c.V0 = 2149449728u;
			c.V0 = g.ReadU32(unchecked(c.V0 - 19524u));
			c.V0 = c.V0 & 4u;
			if (c.V0 == 0)
			{
				goto L_800D9F4C;
			}
			c.V0 = g.ReadU16((uint)(c.S0 + 44));
			c.V0 = unchecked(c.V0 + 1u);
			g.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
			goto L_800D9F4C;
// Plays this animation until AnimateEntity_dai returns 0, then sets step 3 and word +8 to 98304
// (65536 | 32768).
L_800D9B38:
			c.A0 = 2149056512u;
			c.A0 = unchecked(c.A0 + 4132u);
			c.A1 = c.S0;
			c.RA = 2149342316u;
			AnimateEntity_dai(c, m);
			if (c.V0 != 0)
			{
				goto L_800D9F4C;
			}
			c.A0 = 3u;
			c.RA = 2149342332u;
			SetStep_dai(c, m);
			c.V0 = 65536u;
			c.V0 = unchecked(c.V0 | 32768u);
			g.WriteU32((uint)(c.S0 + 8), c.V0);
			goto L_800D9F4C;
// Walk case: when the animation result has bit 128 and halfword +80 is 3 or 7, it calls the
// function pointer stored at Z-14248 with A0 = 1612, A1 = 80 and a computed A2.
L_800D9B60:
			c.A0 = 2149056512u;
			c.A0 = unchecked(c.A0 + 4144u);
			c.A1 = c.S0;
			c.RA = 2149342364u;
			AnimateEntity_dai(c, m);
			c.V0 = c.V0 & 128u;
			if (c.V0 == 0)
			{
				c.V0 = 3u;
			}
			else
			{
				c.V0 = 3u;
				c.V1 = g.ReadU16((uint)(c.S0 + 80));
				if (c.V1 == c.V0)
				{
					c.V0 = 7u;
				}
				else
				{
					c.V0 = 7u;
					if (c.V1 != c.V0)
					{
						goto L_800D9BF0;
					}
				}
				// A2 is (x - 120) / 16 truncated toward zero; negative values shift (x - 105),
				// adding 15 before the arithmetic shift. With x = 0, (-105) >> 4 = -7, matching
				// -7.5 truncated. The result is then clamped to -8..8.
				c.V1 = (uint)(short)g.ReadU16((uint)(c.S0 + 2));
				c.V0 = unchecked(c.V1 - 120u);
				if ((int)c.V0 >= 0)
				{
					c.A2 = (uint)((int)c.V0 >> 4);
				}
				else
				{
					c.A2 = (uint)((int)c.V0 >> 4);
					c.V0 = unchecked(c.V1 - 105u);
					c.A2 = (uint)((int)c.V0 >> 4);
				}
				c.V0 = (uint)(((int)c.A2 < -8) ? 1 : 0);
				if (c.V0 == 0)
				{
					c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
				}
				else
				{
					c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
					c.A2 = 4294967288u;
					c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
				}
				if (c.V0 != 0)
				{
					c.A0 = 1612u;
				}
				else
				{
					c.A0 = 1612u;
					c.A2 = 8u;
				}
				c.V0 = 2147745792u;
				c.V0 = g.ReadU32(unchecked(c.V0 - 14248u));
				c.A1 = 80u;
				c.RA = 2149342480u;
				Dispatcher.Call(c, m, c.V0);
			}
// Once S2 reaches 369, step 4 starts with vertical speed +12 set to -262144 (4294705152 read as
// signed).
L_800D9BF0:
			c.RA = 2149342488u;
			MoveEntity_dai(c, m);
			c.V0 = unchecked(c.S2 << 16);
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)(((int)c.V0 < 369) ? 1 : 0);
			if (c.V0 != 0)
			{
				goto L_800D9F4C;
			}
			c.A0 = 4u;
			c.RA = 2149342516u;
			SetStep_dai(c, m);
			c.V0 = 4294705152u;
			g.WriteU32((uint)(c.S0 + 12), c.V0);
			goto L_800D9F4C;
// Jump case: +12 grows by 12288 per call before moving. From -262144 it is still -4096 after 21
// calls and turns positive on the 22nd.
L_800D9C70:
			c.A0 = 2149056512u;
			c.A0 = unchecked(c.A0 + 4164u);
			c.A1 = c.S0;
			c.RA = 2149342544u;
			AnimateEntity_dai(c, m);
			c.V0 = g.ReadU32((uint)(c.S0 + 12));
			c.V0 = unchecked(c.V0 + 12288u);
			g.WriteU32((uint)(c.S0 + 12), c.V0);
			c.RA = 2149342564u;
			MoveEntity_dai(c, m);
			c.V0 = g.ReadU32((uint)(c.S0 + 12));
			if ((int)c.V0 <= 0)
			{
				c.V0 = unchecked(c.S1 << 16);
				goto L_800D9F4C;
			}
			// Once descending and S1 reaches 152, the shared landing at L_800D9F00 zeroes the
			// speed and sets y so that y plus the offset is 151, then sets step 5.
			c.V0 = unchecked(c.S1 << 16);
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)(((int)c.V0 < 152) ? 1 : 0);
			if (c.V0 != 0)
			{
				c.A0 = 5u;
				goto L_800D9F4C;
			}
			c.A0 = 5u;
			c.V1 = g.ReadU16(unchecked(c.S3 + 14u));
			c.V0 = 151u;
			goto L_800D9F00;
// Same walk as above, but the threshold is 449. It moves to step 6, sets the speed to -262144 and
// sets flag 8, which stage step 3 waits on.
L_800D9CAC:
			c.A0 = 2149056512u;
			c.A0 = unchecked(c.A0 + 4144u);
			c.A1 = c.S0;
			c.RA = 2149342624u;
			AnimateEntity_dai(c, m);
			c.V0 = c.V0 & 128u;
			if (c.V0 == 0)
			{
				c.V0 = 3u;
			}
			else
			{
				c.V0 = 3u;
				c.V1 = g.ReadU16((uint)(c.S0 + 80));
				if (c.V1 == c.V0)
				{
					c.V0 = 7u;
				}
				else
				{
					c.V0 = 7u;
					if (c.V1 != c.V0)
					{
						goto L_800D9D34;
					}
				}
				c.V1 = (uint)(short)g.ReadU16((uint)(c.S0 + 2));
				c.V0 = unchecked(c.V1 - 120u);
				if ((int)c.V0 >= 0)
				{
					c.A2 = (uint)((int)c.V0 >> 4);
				}
				else
				{
					c.A2 = (uint)((int)c.V0 >> 4);
					c.V0 = unchecked(c.V1 - 105u);
					c.A2 = (uint)((int)c.V0 >> 4);
				}
				c.V0 = (uint)(((int)c.A2 < -8) ? 1 : 0);
				if (c.V0 == 0)
				{
					c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
				}
				else
				{
					c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
					c.A2 = 4294967288u;
					c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
				}
				if (c.V0 != 0)
				{
					c.A0 = 1612u;
				}
				else
				{
					c.A0 = 1612u;
					c.A2 = 8u;
				}
				c.V0 = 2147745792u;
				c.V0 = g.ReadU32(unchecked(c.V0 - 14248u));
				c.A1 = 80u;
				c.RA = 2149342740u;
				Dispatcher.Call(c, m, c.V0);
			}
L_800D9D34:
			c.RA = 2149342748u;
			MoveEntity_dai(c, m);
			c.V0 = unchecked(c.S2 << 16);
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)(((int)c.V0 < 449) ? 1 : 0);
			if (c.V0 != 0)
			{
				goto L_800D9F4C;
			}
			c.A0 = 6u;
			c.RA = 2149342776u;
			SetStep_dai(c, m);
			c.V0 = 2149449728u;
			c.V0 = g.ReadU32(unchecked(c.V0 - 19524u));
			c.V1 = 4294705152u;
			g.WriteU32((uint)(c.S0 + 12), c.V1);
			c.V0 = c.V0 | 8u;
			c.At = 2149449728u;
			g.WriteU32(unchecked(c.At - 19524u), c.V0);
			goto L_800D9F4C;
// Same jump as above, landing at 136 with y snapped to a sum of 135, then step 7.
L_800D9D5C:
			c.A0 = 2149056512u;
			c.A0 = unchecked(c.A0 + 4164u);
			c.A1 = c.S0;
			c.RA = 2149342828u;
			AnimateEntity_dai(c, m);
			c.V0 = g.ReadU32((uint)(c.S0 + 12));
			c.V0 = unchecked(c.V0 + 12288u);
			g.WriteU32((uint)(c.S0 + 12), c.V0);
			c.RA = 2149342848u;
			MoveEntity_dai(c, m);
			c.V0 = g.ReadU32((uint)(c.S0 + 12));
			if ((int)c.V0 <= 0)
			{
				c.V0 = unchecked(c.S1 << 16);
				goto L_800D9F4C;
			}
			c.V0 = unchecked(c.S1 << 16);
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)(((int)c.V0 < 136) ? 1 : 0);
			if (c.V0 != 0)
			{
				c.A0 = 7u;
				goto L_800D9F4C;
			}
			c.A0 = 7u;
			c.V1 = g.ReadU16(unchecked(c.S3 + 14u));
			c.V0 = 135u;
// Shared landing: A0 holds the next step, V0 the target sum and V1 the offset subtracted from it.
L_800D9F00:
			g.WriteU32((uint)(c.S0 + 12), 0);
			c.V0 = unchecked(c.V0 - c.V1);
			g.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
			c.RA = 2149342904u;
			SetStep_dai(c, m);
			goto L_800D9F4C;
// Final walk: once S2 reaches 545 it calls the routine at 2149356448 with the entity, the same
// address stage step 3 calls; the step is not changed.
L_800D9D8C:
			c.A0 = 2149056512u;
			c.A0 = unchecked(c.A0 + 4144u);
			c.A1 = c.S0;
			c.RA = 2149342928u;
			AnimateEntity_dai(c, m);
			c.V0 = c.V0 & 128u;
			if (c.V0 == 0)
			{
				c.V0 = 3u;
			}
			else
			{
				c.V0 = 3u;
				c.V1 = g.ReadU16((uint)(c.S0 + 80));
				if (c.V1 == c.V0)
				{
					c.V0 = 7u;
				}
				else
				{
					c.V0 = 7u;
					if (c.V1 != c.V0)
					{
						goto L_800D9E20;
					}
				}
				c.V1 = (uint)(short)g.ReadU16((uint)(c.S0 + 2));
				c.V0 = unchecked(c.V1 - 120u);
				if ((int)c.V0 >= 0)
				{
					c.A2 = (uint)((int)c.V0 >> 4);
				}
				else
				{
					c.A2 = (uint)((int)c.V0 >> 4);
					c.V0 = unchecked(c.V1 - 105u);
					c.A2 = (uint)((int)c.V0 >> 4);
				}
				c.V0 = (uint)(((int)c.A2 < -8) ? 1 : 0);
				if (c.V0 == 0)
				{
					c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
				}
				else
				{
					c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
					c.A2 = 4294967288u;
					c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
				}
				if (c.V0 != 0)
				{
					c.A0 = 1612u;
				}
				else
				{
					c.A0 = 1612u;
					c.A2 = 8u;
				}
				c.V0 = 2147745792u;
				c.V0 = g.ReadU32(unchecked(c.V0 - 14248u));
				c.A1 = 80u;
				c.RA = 2149343044u;
				Dispatcher.Call(c, m, c.V0);
			}
L_800D9E20:
			c.RA = 2149343052u;
			MoveEntity_dai(c, m);
			c.V0 = unchecked(c.S2 << 16);
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)(((int)c.V0 < 545) ? 1 : 0);
			if (c.V0 == 0)
			{
				c.A0 = c.S0;
				c.RA = 2149343080u;
				Dispatcher.Call(c, m, 2149356448u);
			}
		}
// Restores S0–S3 and RA and pops the 40-byte frame.
L_800D9F4C:
		c.RA = g.ReadU32((uint)(c.SP + 32));
		c.S3 = g.ReadU32((uint)(c.SP + 28));
		c.S2 = g.ReadU32((uint)(c.SP + 24));
		c.S1 = g.ReadU32((uint)(c.SP + 20));
		c.S0 = g.ReadU32((uint)(c.SP + 16));
		c.SP = unchecked(c.SP + 40u);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void Random_dai(CpuContext c, IMemory m)
	{
		var g = (PSMemory)m;
		// The new seed is seed * 257 * 65537 + 1 mod 2^32, built from shifts and adds. The top 8
		// bits are returned, so results range 0..255. For example, seed 1 becomes 16843010 and
		// returns 1.
		c.V1 = 2148073472u;
		c.V1 = g.ReadU32(unchecked(c.V1 + 30904u));
		c.V0 = unchecked(c.V1 << 8);
		c.V0 = unchecked(c.V0 + c.V1);
		c.V1 = unchecked(c.V0 << 16);
		c.V0 = unchecked(c.V0 + c.V1);
		c.V0 = unchecked(c.V0 + 1u);
		c.At = 2148073472u;
		g.WriteU32(unchecked(c.At + 30904u), c.V0);
		c.V0 = c.V0 >> 24;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void Update_dai(CpuContext c, IMemory m)
	{
		// PreHook.Run with WidescreenPatch.UpdateWide runs first; if it returns false,
		// Update_dai_Impl is skipped entirely.
		if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
		Update_dai_Impl(c, m);
	}
}
