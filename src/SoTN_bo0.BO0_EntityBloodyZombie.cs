/*
 * Per-frame update routines for two entity kinds, each taking the entity's base address in A0,
 * keeping it in S1, and reading and writing its fields at fixed byte offsets through PSMemory. The
 * first runs a step machine keyed by the halfword at +44, dispatching through a table of code
 * addresses held in emulated memory, and calls helpers for animation, collision, random rolls and
 * child spawning; it ends most frames by writing sizes at +16, +18, +70 and +71. The second has
 * two steps. Setup takes an index from a function pointer stored at 0x8003C7B8, links the entity
 * to a record at 0x80086FEC + 52*index whose nodes chain through the word at offset 0, and seeds
 * every node. Later frames move the entity and its first node until the entity passes a stored
 * edge, then hand the index back and destroy the entity.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;
public static partial class SoTN_bo0
{
	/// <summary>
	/// Works on emulated registers and memory: S1 is the entity for the whole call, and S0 holds
	/// helper results such as spawned child pointers.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO0_EntityBloodyZombie(CpuContext c, IMemory m)
	{
		// Reserves 32 bytes of emulated stack and saves S1, RA and S0, which L_Return restores; S1
		// takes the entity so it survives the nested calls.
		PSMemory _psm = (PSMemory)m; c.SP -= 32; _psm.WriteU32(c.SP + 20, c.S1); c.S1 = c.A0; _psm.WriteU32(c.SP + 24, c.RA); _psm.WriteU32(c.SP + 16, c.S0);
		// When the halfword at +68 is nonzero and the step at +44 is odd, it makes two
		// func_801C55AC calls and passes 6 to func_801C0134 before the step runs.
		c.V0 = _psm.ReadU16(c.S1 + 68);
		if (c.V0 != 0)
		{
			c.V0 = _psm.ReadU16(c.S1 + 44);
			c.V0 = c.V0 & 1;
			if (c.V0 != 0)
			{
				c.A0 = 1862; c.RA = 0x801C89DC; func_801C55AC(c, m);
				c.A0 = 1864; c.RA = 0x801C89E4; func_801C55AC(c, m);
				c.A0 = 6; c.RA = 0x801C89EC; func_801C0134(c, m);
			}
		}
		// Bit 0x100 of the word at +52 applies only while the step is below 8. It makes a 1863
		// call, clears bit 0x20000000 of +52 (the mask 0xDFFFFFFF is built in two halves), zeroes
		// +60 and passes 8 to func_801C0134.
		c.V0 = _psm.ReadU32(c.S1 + 52);
		c.V0 = c.V0 & 0x100;
		if (c.V0 != 0)
		{
			c.V0 = _psm.ReadU16(c.S1 + 44);
			c.V0 = c.V0 < 8 ? 1U : 0U;
			if (c.V0 != 0)
			{
				c.A0 = 1863; c.RA = 0x801C8A1C; func_801C55AC(c, m);
				c.V1 = 0xDFFF0000;
				c.V1 = c.V1 | 0xFFFF;
				c.V0 = _psm.ReadU32(c.S1 + 52);
				c.A0 = 8;
				_psm.WriteU16(c.S1 + 60, 0);
				c.V0 = c.V0 & c.V1;
				_psm.WriteU32(c.S1 + 52, c.V0);
				c.RA = 0x801C8A3C; func_801C0134(c, m);
			}
		}
		// Steps 0 to 9 read their entry from the word table at 0x801B0000 - 0x6760 + step*4. Steps
		// 10 and above go straight to the shared tail, and an entry matching no label is run
		// through Dispatcher.Call.
		c.V1 = _psm.ReadU16(c.S1 + 44);
		c.V0 = c.V1 < 10 ? 1U : 0U;
		if (c.V0 == 0)
		{
			c.V0 = c.V1 << 2;
		}
		else
		{
			c.V0 = c.V1 << 2;
			c.At = 0x801B0000;
			c.At += c.V0;
			c.V0 = _psm.ReadU32(c.At - 0x6760);
			switch (c.V0)
			{
			case 0x801C8A68: goto L_0x801C8A68;
			case 0x801C8A98: goto L_0x801C8A98;
			case 0x801C8ABC: goto L_0x801C8ABC;
			case 0x801C8BFC: goto L_0x801C8BFC;
			case 0x801C8CEC: goto L_0x801C8CEC;
			case 0x801C8D3C: goto L_0x801C8D3C;
			case 0x801C8DC8: goto L_0x801C8DC8;
			case 0x801C9078: goto L_0x801C9078;
			case 0x801C90EC: goto L_0x801C90EC;
			default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
			}
		// Initialises from the descriptor at 0x801806C0, seeds +16 = 1 and +18 = 4, and passes 2
		// to func_801C0134.
		L_0x801C8A68:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x6C0;
			c.RA = 0x801C8A78; BO0_InitializeEntity(c, m);
			c.A0 = 2;
			c.V0 = 1;
			_psm.WriteU16(c.S1 + 16, (ushort)c.V0);
			c.V0 = 4;
			_psm.WriteU16(c.S1 + 18, (ushort)c.V0);
			c.RA = 0x801C8A90; func_801C0134(c, m);
			goto L_0x801C90EC;
		// If bit 0 of the 0x801BF904 result is set, it goes to L_ResetStep; otherwise it waits.
		L_0x801C8A98:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x2110;
			c.RA = 0x801C8AA8; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BF904);
			c.V0 = c.V0 & 1;
			if (c.V0 != 0)
			{
				goto L_ResetStep;
			}
			goto L_0x801C90EC;
		// Only the first frame of this step, while +46 is zero, loads 0x80 into the counter at
		// +128; bumping +46 keeps the reload from repeating.
		L_0x801C8ABC:
			c.V0 = _psm.ReadU16(c.S1 + 46);
			if (c.V0 != 0)
			{
				c.V1 = 0x80;
			}
			else
			{
				c.V1 = 0x80;
				c.V0 = _psm.ReadU16(c.S1 + 46);
				_psm.WriteU16(c.S1 + 128, (ushort)c.V1);
				c.V0 = c.V0 + 1;
				_psm.WriteU16(c.S1 + 46, (ushort)c.V0);
			}
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x2128;
			c.A1 = c.S1;
			c.RA = 0x801C8AEC; BO0_AnimateEntity(c, m);
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x2120;
			c.RA = 0x801C8AFC; BO0_UnkCollisionFunc2(c, m);
			// The speed at +8 is +0x6000 when the facing halfword at +20 is nonzero, else
			// 0xFFFFA000 (-0x6000).
			c.V0 = _psm.ReadU16(c.S1 + 20);
			if (c.V0 != 0)
			{
				c.V0 = 0x6000;
			}
			else
			{
				c.V0 = 0x6000;
				c.V0 = 0xFFFFA000;
			}
			_psm.WriteU32(c.S1 + 8, c.V0);
			// The counter is tested on its low halfword only (shift by 16). Starting at 0x80, the
			// 128th decrement reaches zero, which reloads 0x80 and flips +20, so the entity turns
			// every 128 frames.
			c.V0 = _psm.ReadU16(c.S1 + 128);
			c.V0 = c.V0 - 1;
			_psm.WriteU16(c.S1 + 128, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0)
			{
				c.V1 = 0x80;
			}
			else
			{
				c.V1 = 0x80;
				c.V0 = _psm.ReadU16(c.S1 + 20);
				_psm.WriteU16(c.S1 + 128, (ushort)c.V1);
				c.V0 = c.V0 ^ 1;
				_psm.WriteU16(c.S1 + 20, (ushort)c.V0);
			}
			// A spawn is tried only when the low six bits of Random_bo0 are zero. A nonzero
			// pointer from 0x801BFD64 (range A0 = 0x8007D858, A1 = A0 + 0x1780) is set up by
			// 0x801BE7C8 with type 0x45. Its +2 moves 0x10 toward the facing side and its +6 rises
			// by 0xC.
			c.RA = 0x801C8B48; Random_bo0(c, m);
			c.V0 = c.V0 & 0x3F;
			if (c.V0 == 0)
			{
				c.A0 = 0x80080000;
				c.A0 = c.A0 - 0x27A8;
				c.A1 = c.A0 + 0x1780;
				c.RA = 0x801C8B64; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BFD64);
				c.S0 = c.V0;
				if (c.S0 == 0)
				{
					c.A0 = 0x45;
				}
				else
				{
					c.A0 = 0x45;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801C8B7C; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BE7C8);
					c.V0 = _psm.ReadU16(c.S1 + 20);
					if (c.V0 != 0)
					{
						c.V0 = _psm.ReadU16(c.S0 + 2);
						c.V0 = c.V0 + 0x10;
					}
					else
					{
						c.V0 = _psm.ReadU16(c.S0 + 2);
						c.V0 = c.V0 - 0x10;
					}
					_psm.WriteU16(c.S0 + 2, (ushort)c.V0);
					c.V0 = _psm.ReadU16(c.S0 + 6);
					c.V0 = c.V0 + 0xC;
					_psm.WriteU16(c.S0 + 6, (ushort)c.V0);
				}
			}
			// Bit 0 of 0x801BF864 must equal the halfword at 0x800733EC. If it does and the signed
			// 0x801BF7F4 result is below 0x80, +20 becomes the inverted bit and 3 goes to
			// func_801C0134.
			c.RA = 0x801C8BC0; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BF864);
			c.V1 = 0x80070000;
			c.V1 = _psm.ReadU16(c.V1 + 0x33EC);
			c.S0 = c.V0 & 1;
			if (c.V1 != c.S0)
			{
				goto L_0x801C90EC;
			}
			c.RA = 0x801C8BDC; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BF7F4);
			c.V0 = (int)c.V0 < 0x80 ? 1U : 0U;
			if (c.V0 == 0)
			{
				c.V0 = c.S0 ^ 1;
				goto L_0x801C90EC;
			}
			c.V0 = c.S0 ^ 1;
			_psm.WriteU16(c.S1 + 20, (ushort)c.V0);
			c.A0 = 3;
			c.RA = 0x801C8BF4; func_801C0134(c, m);
			goto L_0x801C90EC;
		// When the animation at 0x801821B8 returns 0, +20 is reset to the inverted bit 0 of
		// 0x801BF864.
		L_0x801C8BFC:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x21B8;
			c.A1 = c.S1;
			c.RA = 0x801C8C0C; BO0_AnimateEntity(c, m);
			if (c.V0 == 0)
			{
				c.RA = 0x801C8C1C; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BF864);
				c.V0 = c.V0 & 1;
				c.V0 = c.V0 ^ 1;
				_psm.WriteU16(c.S1 + 20, (ushort)c.V0);
			}
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x2120;
			c.RA = 0x801C8C38; BO0_UnkCollisionFunc2(c, m);
			// Speed doubles to ±0xC000 (0xFFFF4000 is -0xC000), and spawned children are pushed
			// 0x12 sideways instead of 0x10.
			c.V0 = _psm.ReadU16(c.S1 + 20);
			if (c.V0 != 0)
			{
				c.V0 = 0xC000;
			}
			else
			{
				c.V0 = 0xC000;
				c.V0 = 0xFFFF0000;
				c.V0 = c.V0 | 0x4000;
			}
			_psm.WriteU32(c.S1 + 8, c.V0);
			c.RA = 0x801C8C58; Random_bo0(c, m);
			c.V0 = c.V0 & 0x3F;
			if (c.V0 == 0)
			{
				c.A0 = 0x80080000;
				c.A0 = c.A0 - 0x27A8;
				c.A1 = c.A0 + 0x1780;
				c.RA = 0x801C8C74; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BFD64);
				c.S0 = c.V0;
				if (c.S0 == 0)
				{
					c.A0 = 0x45;
				}
				else
				{
					c.A0 = 0x45;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801C8C8C; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BE7C8);
					c.V0 = _psm.ReadU16(c.S1 + 20);
					if (c.V0 != 0)
					{
						c.V0 = _psm.ReadU16(c.S0 + 2);
						c.V0 = c.V0 + 0x12;
					}
					else
					{
						c.V0 = _psm.ReadU16(c.S0 + 2);
						c.V0 = c.V0 - 0x12;
					}
					_psm.WriteU16(c.S0 + 2, (ushort)c.V0);
					c.V0 = _psm.ReadU16(c.S0 + 6);
					c.V0 = c.V0 + 0xC;
					_psm.WriteU16(c.S0 + 6, (ushort)c.V0);
				}
			}
			// A 0x801BF7F4 result below 0x28 moves on with 4; otherwise the step repeats next
			// frame.
			c.RA = 0x801C8CD0; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BF7F4);
			c.V0 = (int)c.V0 < 0x28 ? 1U : 0U;
			if (c.V0 == 0)
			{
				goto L_0x801C90EC;
			}
			c.A0 = 4;
			c.RA = 0x801C8CE4; func_801C0134(c, m);
			goto L_0x801C90EC;
		// The animation result is kept in S0. Its bit 0x80, together with +80 equal to 10,
		// triggers a 0x60B call, and a zero result falls into L_ResetStep.
		L_0x801C8CEC:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x2138;
			c.A1 = c.S1;
			c.RA = 0x801C8CFC; BO0_AnimateEntity(c, m);
			c.S0 = c.V0;
			c.V0 = c.S0 & 0x80;
			if (c.V0 == 0)
			{
				c.V0 = 10;
			}
			else
			{
				c.V0 = 10;
				c.V1 = _psm.ReadU16(c.S1 + 80);
				if (c.V1 == c.V0)
				{
					c.A0 = 0x60B;
					c.RA = 0x801C8D24; func_801C55AC(c, m);
				}
			}
			if (c.S0 != 0)
			{
				goto L_0x801C90EC;
			}
		// Shared by this step and the 0x801BF904 step: it passes 1 to func_801C0134.
		L_ResetStep:
			c.A0 = 1;
			c.RA = 0x801C8D34; func_801C0134(c, m);
			goto L_0x801C90EC;
		// On the first frame a type 0x46 child is attempted, and its +20 takes bit 0 of
		// 0x801BF864. +46 is bumped even when 0x801BFD64 returns 0, so only one attempt is made.
		L_0x801C8D3C:
			c.V0 = _psm.ReadU16(c.S1 + 46);
			if (c.V0 == 0)
			{
				c.A0 = 0x80080000;
				c.A0 = c.A0 - 0x27A8;
				c.A1 = c.A0 + 0x1780;
				c.RA = 0x801C8D5C; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BFD64);
				c.S0 = c.V0;
				if (c.S0 == 0)
				{
					c.A0 = 0x46;
				}
				else
				{
					c.A0 = 0x46;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801C8D74; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BE7C8);
					c.RA = 0x801C8D7C; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BF864);
					c.V0 = c.V0 & 1;
					_psm.WriteU16(c.S0 + 20, (ushort)c.V0);
				}
				c.V0 = _psm.ReadU16(c.S1 + 46);
				c.V0 = c.V0 + 1;
				_psm.WriteU16(c.S1 + 46, (ushort)c.V0);
			}
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x215C;
			c.A1 = c.S1;
			c.RA = 0x801C8DA4; BO0_AnimateEntity(c, m);
			// While the animation at 0x8018215C runs, nothing else happens. When it returns 0, the
			// step passes 1 and bumps +46 again.
			if (c.V0 != 0)
			{
				goto L_0x801C90EC;
			}
			c.A0 = 1;
			c.RA = 0x801C8DB4; func_801C0134(c, m);
			c.V0 = _psm.ReadU16(c.S1 + 46);
			c.V0 = c.V0 + 1;
			_psm.WriteU16(c.S1 + 46, (ushort)c.V0);
			goto L_0x801C90EC;
		// On the first frame the pointer at 0x8003C7B8 is called with A0 = 4 and A1 = 0x14. A
		// sign-extended result of -1 destroys the entity and jumps to L_Return, which skips the
		// shared tail.
		L_0x801C8DC8:
			c.V0 = _psm.ReadU16(c.S1 + 46);
			if (c.V0 != 0)
			{
				c.A0 = 4;
			}
			else
			{
				c.A0 = 4;
				c.V0 = 0x80040000;
				c.V0 = _psm.ReadU32(c.V0 - 0x3848);
				c.A1 = 0x14;
				c.RA = 0x801C8DEC; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A1 = (uint)((int)c.V0 >> 16);
				c.V0 = 0xFFFFFFFF;
				if (c.A1 != c.V0)
				{
					c.V0 = c.A1 << 1;
				}
				else
				{
					c.V0 = c.A1 << 1;
					c.A0 = c.S1;
					c.RA = 0x801C8E08; DestroyEntity_bo0(c, m);
					goto L_Return;
				}
				// Shifts and adds give 52*index: for index 3, 6, then 9, 36, 39 and 156, so S0 =
				// 0x80086FEC + 156.
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 << 2;
				c.V1 = 0x80080000;
				c.V1 = c.V1 + 0x6FEC;
				c.S0 = c.V0 + c.V1;
				c.A0 = _psm.ReadU16(c.S1 + 46);
				// Stores the index at +100 and the record at +124, and sets bit 0x800000 of +52,
				// which enables the node walks below.
				c.V0 = _psm.ReadU32(c.S1 + 52);
				c.V1 = 0x800000;
				_psm.WriteU32(c.S1 + 100, c.A1);
				_psm.WriteU32(c.S1 + 124, c.S0);
				c.A0 = c.A0 + 1;
				c.V0 = c.V0 | c.V1;
				_psm.WriteU32(c.S1 + 52, c.V0);
				_psm.WriteU16(c.S1 + 46, (ushort)c.A0);
			}
			// While +80 is below 13, each frame whose word at 0x8003C998 has its low three bits
			// clear makes a 0x749 call and tries a type 0x46 child. The child takes byte +0x84 at
			// its +20, moves 4 against the facing side and drops 4. Toggling +0x84 alternates that
			// value.
			c.V0 = _psm.ReadU16(c.S1 + 80);
			c.V0 = c.V0 < 13 ? 1U : 0U;
			if (c.V0 != 0)
			{
				c.V0 = 0x80040000;
				c.V0 = _psm.ReadU32(c.V0 - 0x3668);
				c.V0 = c.V0 & 7;
				if (c.V0 == 0)
				{
					c.A0 = 0x749;
					c.RA = 0x801C8E84; func_801C55AC(c, m);
					c.A0 = 0x80080000;
					c.A0 = c.A0 - 0x27A8;
					c.A1 = c.A0 + 0x1780;
					c.RA = 0x801C8E94; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BFD64);
					c.S0 = c.V0;
					if (c.S0 == 0)
					{
						c.A0 = 0x46;
					}
					else
					{
						c.A0 = 0x46;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 0x801C8EAC; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BE7C8);
						c.V0 = _psm.ReadU8(c.S1 + 0x84);
						_psm.WriteU16(c.S0 + 20, (ushort)c.V0);
						c.V0 = _psm.ReadU16(c.S1 + 20);
						if (c.V0 != 0)
						{
							c.V0 = _psm.ReadU16(c.S0 + 2);
							c.V0 = c.V0 - 4;
						}
						else
						{
							c.V0 = _psm.ReadU16(c.S0 + 2);
							c.V0 = c.V0 + 4;
						}
						_psm.WriteU16(c.S0 + 2, (ushort)c.V0);
						c.V0 = _psm.ReadU16(c.S0 + 6);
						c.V0 = c.V0 + 4;
						_psm.WriteU16(c.S0 + 6, (ushort)c.V0);
					}
					c.V0 = _psm.ReadU8(c.S1 + 0x84);
					c.V0 = c.V0 ^ 1;
					_psm.WriteU8(c.S1 + 0x84, (byte)c.V0);
				}
				// Zeroing +128 here lets the other branch see zero on its first frame.
				_psm.WriteU16(c.S1 + 128, 0);
			}
			else
			{
				// From +80 = 13 on, the 0x749 call happens only while +128 is still zero, then
				// +128 counts up. On frames where the global's low two bits are clear,
				// BO0_FindFirstUnkPrim2 searches the record with 2. A hit goes through
				// BO0_UnkPolyFunc2, and byte +0x84 is written at offset 40 of the node its first
				// word points to.
				c.V0 = (uint)(short)_psm.ReadU16(c.S1 + 128);
				if (c.V0 == 0)
				{
					c.A0 = 0x749;
					c.RA = 0x801C8F24; func_801C55AC(c, m);
				}
				c.V0 = _psm.ReadU16(c.S1 + 128);
				c.V1 = 0x80040000;
				c.V1 = _psm.ReadU32(c.V1 - 0x3668);
				c.V0 = c.V0 + 1;
				c.V1 = c.V1 & 3;
				if (c.V1 != 0)
				{
					_psm.WriteU16(c.S1 + 128, (ushort)c.V0);
				}
				else
				{
					_psm.WriteU16(c.S1 + 128, (ushort)c.V0);
					c.A0 = _psm.ReadU32(c.S1 + 124);
					c.A1 = 2;
					c.RA = 0x801C8F4C; BO0_FindFirstUnkPrim2(c, m);
					c.S0 = c.V0;
					if (c.S0 != 0)
					{
						c.A0 = c.S0;
						c.RA = 0x801C8F60; BO0_UnkPolyFunc2(c, m);
						c.V1 = _psm.ReadU32(c.S0);
						c.V0 = _psm.ReadU8(c.S1 + 0x84);
						_psm.WriteU8(c.V1 + 40, (byte)c.V0);
					}
					c.V0 = _psm.ReadU8(c.S1 + 0x84);
					c.V0 = c.V0 ^ 1;
					_psm.WriteU8(c.S1 + 0x84, (byte)c.V0);
				}
			}
			// Walks the node chain until a zero link. Each node whose byte 43 has bit 8 set goes
			// to func_801C87E0, and interrupts are polled on every pass.
			c.V0 = _psm.ReadU32(c.S1 + 52);
			c.V1 = 0x800000;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0)
			{
				c.S0 = _psm.ReadU32(c.S1 + 124);
				if (c.S0 != 0)
				{
					do {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.V0 = _psm.ReadU8(c.S0 + 43);
						c.V0 = c.V0 & 8;
						if (c.V0 != 0)
						{
							c.A0 = c.S0;
							c.RA = 0x801C8FC0; func_801C87E0(c, m);
						}
						c.S0 = _psm.ReadU32(c.S0);
					} while (c.S0 != 0);
				}
			}
			// When the animation at 0x80182170 ends, a type 2 child is tried with +48 = 2, +6
			// raised by 0x10 and +2 moved 8 against the facing side. Then +128 = 0x40, +86 = 0, a
			// 0x693 call is made, and +44 is advanced directly.
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x2170;
			c.A1 = c.S1;
			c.RA = 0x801C8FE0; BO0_AnimateEntity(c, m);
			if (c.V0 != 0)
			{
				goto L_0x801C90EC;
			}
			c.A0 = 0x80080000;
			c.A0 = c.A0 - 0x27A8;
			c.A1 = c.A0 + 0x1780;
			c.RA = 0x801C8FF8; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BFD64);
			c.S0 = c.V0;
			if (c.S0 == 0)
			{
				c.A0 = 2;
			}
			else
			{
				c.A0 = 2;
				c.A1 = c.S1;
				c.A2 = c.S0;
				c.RA = 0x801C9010; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BE7C8);
				c.V0 = _psm.ReadU16(c.S0 + 6);
				c.V1 = 2;
				_psm.WriteU16(c.S0 + 48, (ushort)c.V1);
				c.V0 = c.V0 + 0x10;
				_psm.WriteU16(c.S0 + 6, (ushort)c.V0);
				c.V0 = _psm.ReadU16(c.S1 + 20);
				if (c.V0 != 0)
				{
					c.V0 = _psm.ReadU16(c.S0 + 2);
					c.V0 = c.V0 - 8;
				}
				else
				{
					c.V0 = _psm.ReadU16(c.S0 + 2);
					c.V0 = c.V0 + 8;
				}
				_psm.WriteU16(c.S0 + 2, (ushort)c.V0);
			}
			c.A0 = 0x693;
			c.V0 = 0x40;
			_psm.WriteU16(c.S1 + 128, (ushort)c.V0);
			_psm.WriteU16(c.S1 + 86, 0);
			c.RA = 0x801C9064; func_801C55AC(c, m);
			c.V0 = _psm.ReadU16(c.S1 + 44);
			c.V0 = c.V0 + 1;
			_psm.WriteU16(c.S1 + 44, (ushort)c.V0);
			goto L_0x801C90EC;
		// Keeps walking the nodes and counts +128 down from 0x40, destroying the entity on the
		// 64th frame. Control still reaches the shared tail.
		L_0x801C9078:
			c.V0 = _psm.ReadU32(c.S1 + 52);
			c.V1 = 0x800000;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0)
			{
				c.S0 = _psm.ReadU32(c.S1 + 124);
				if (c.S0 != 0)
				{
					do {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.V0 = _psm.ReadU8(c.S0 + 43);
						c.V0 = c.V0 & 8;
						if (c.V0 != 0)
						{
							c.A0 = c.S0;
							c.RA = 0x801C90B8; func_801C87E0(c, m);
						}
						c.S0 = _psm.ReadU32(c.S0);
					} while (c.S0 != 0);
				}
			}
			c.V0 = _psm.ReadU16(c.S1 + 128);
			c.V0 = c.V0 - 1;
			_psm.WriteU16(c.S1 + 128, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 == 0)
			{
				c.A0 = c.S1;
				c.RA = 0x801C90EC; DestroyEntity_bo0(c, m);
			}
		}
	// Unsigned +86 - 11 < 2 holds only for 11 and 12, because 10 - 11 wraps to 0xFFFFFFFF. Those
	// values write 0x12, 0xC, -12 (0xFFF4) and the preloaded 0x12; other values write 4, 0x16, 1
	// and 4.
	L_0x801C90EC:
		c.V0 = _psm.ReadU16(c.S1 + 86);
		c.V0 = c.V0 - 0xB;
		c.V0 = c.V0 < 2 ? 1U : 0U;
		if (c.V0 == 0)
		{
			c.V0 = 0x12;
		}
		else
		{
			c.V0 = 0x12;
			_psm.WriteU8(c.S1 + 70, (byte)c.V0);
			c.V0 = 0xC;
			_psm.WriteU8(c.S1 + 71, (byte)c.V0);
			c.V0 = 0xFFFFFFF4;
			_psm.WriteU16(c.S1 + 16, (ushort)c.V0);
			goto L_StoreHitboxHeight;
		}
		c.V0 = 4;
		_psm.WriteU8(c.S1 + 70, (byte)c.V0);
		c.V0 = 0x16;
		_psm.WriteU8(c.S1 + 71, (byte)c.V0);
		c.V0 = 1;
		_psm.WriteU16(c.S1 + 16, (ushort)c.V0);
		c.V0 = 4;
	L_StoreHitboxHeight:
		_psm.WriteU16(c.S1 + 18, (ushort)c.V0);
	// Restores the saved registers and frees the 32-byte frame.
	L_Return:
		c.RA = _psm.ReadU32(c.SP + 24);
		c.S1 = _psm.ReadU32(c.SP + 20);
		c.S0 = _psm.ReadU32(c.SP + 16);
		c.SP = c.SP + 32;
	}
	/// <summary>
	/// Two-step entity: step 0 sets up and seeds the node record, step 1 moves the entity and first
	/// node each frame, and any other step does nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO0_EntityBloodDrips(CpuContext c, IMemory m)
	{
		// Reserves 40 bytes of stack and saves S1, RA and S0; S1 keeps the entity.
		PSMemory _psm = (PSMemory)m; c.SP -= 40; _psm.WriteU32(c.SP + 28, c.S1); c.S1 = c.A0; _psm.WriteU32(c.SP + 32, c.RA); _psm.WriteU32(c.SP + 24, c.S0);
		c.V1 = _psm.ReadU16(c.S1 + 44);
		if (c.V1 == 0)
		{
			c.V0 = 1;
		}
		else
		{
			c.V0 = 1;
			if (c.V1 != c.V0)
			{
				goto L_Return;
			}
			goto L_Update;
		}
		// Initialises from 0x8018060C, then calls the pointer at 0x8003C7B8 with A0 = 2 and A1 =
		// 1. A sign-extended -1 goes to L_Destroy.
		c.A0 = 0x80180000;
		c.A0 = c.A0 + 0x60C;
		c.RA = 0x801C9198; BO0_InitializeEntity(c, m);
		c.A0 = 2;
		c.V0 = 0x80040000;
		c.V0 = _psm.ReadU32(c.V0 - 0x3848);
		c.A1 = 1;
		c.RA = 0x801C91B0; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.A0 = (uint)((int)c.V0 >> 16);
		c.V0 = 0xFFFFFFFF;
		if (c.A0 == c.V0)
		{
			c.V0 = c.A0 << 1;
			goto L_Destroy;
		}
		// Same 52*index record math as the zombie: index 1 gives 0x80086FEC + 52.
		c.V0 = c.A0 << 1;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 0x6FEC;
		c.S0 = c.V0 + c.V1;
		// Stores the index at +100, zeroes +60, stores the record at +124 and sets bit 0x800000. A
		// zero record address returns here without seeding.
		c.V0 = _psm.ReadU32(c.S1 + 52);
		c.V1 = 0x800000;
		_psm.WriteU32(c.S1 + 100, c.A0);
		_psm.WriteU16(c.S1 + 60, 0);
		_psm.WriteU32(c.S1 + 124, c.S0);
		c.V0 = c.V0 | c.V1;
		if (c.S0 == 0)
		{
			_psm.WriteU32(c.S1 + 52, c.V0);
			goto L_Return;
		}
		_psm.WriteU32(c.S1 + 52, c.V0);
		// Constants are loaded once for the loop. Every node gets +8/+20 from entity +2 and
		// +10/+22 from entity +6, bytes 255, 0, 0x30 at +4..+6 and 0x20, 0, 0x10 at +16..+18, +50
		// ORed with 0x37, and +38 set to entity +36 plus one.
		c.A3 = 255;
		c.A2 = 0x20;
		c.A1 = 0x30;
		c.A0 = 0x10;
		do {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = _psm.ReadU16(c.S1 + 2);
			_psm.WriteU16(c.S0 + 20, (ushort)c.V0);
			_psm.WriteU16(c.S0 + 8, (ushort)c.V0);
			c.V0 = _psm.ReadU16(c.S1 + 6);
			_psm.WriteU8(c.S0 + 4, (byte)c.A3);
			_psm.WriteU8(c.S0 + 16, (byte)c.A2);
			_psm.WriteU8(c.S0 + 5, 0);
			_psm.WriteU8(c.S0 + 17, 0);
			_psm.WriteU8(c.S0 + 6, (byte)c.A1);
			_psm.WriteU8(c.S0 + 18, (byte)c.A0);
			_psm.WriteU16(c.S0 + 22, (ushort)c.V0);
			_psm.WriteU16(c.S0 + 10, (ushort)c.V0);
			c.V0 = _psm.ReadU16(c.S0 + 50);
			c.V1 = _psm.ReadU16(c.S1 + 36);
			c.V0 = c.V0 | 0x37;
			c.V1 = c.V1 + 1;
			_psm.WriteU16(c.S0 + 50, (ushort)c.V0);
			_psm.WriteU16(c.S0 + 38, (ushort)c.V1);
			c.S0 = _psm.ReadU32(c.S0);
		} while (c.S0 != 0);
		goto L_Return;
	L_Update:
		c.S0 = _psm.ReadU32(c.S1 + 124);
		c.A0 = 0x80180000;
		c.A0 = c.A0 + 0x2200;
		c.A1 = 0;
		// A nonzero result from 0x801C3308 (0x80182200, 0) lowers the node's +22 edge by 2 and
		// latches +46 at 1.
		c.RA = 0x801C9288; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C3308);
		if (c.V0 != 0)
		{
			c.V0 = _psm.ReadU16(c.S0 + 22);
			c.V0 = c.V0 + 2;
			_psm.WriteU16(c.S0 + 22, (ushort)c.V0);
			c.V0 = _psm.ReadU16(c.S1 + 46);
			if (c.V0 != 0)
			{
				c.V0 = 1;
			}
			else
			{
				c.V0 = 1;
				_psm.WriteU16(c.S1 + 46, (ushort)c.V0);
			}
		}
		else
		{
			// Otherwise +12 grows by 0x1800 per frame and is added to +4, whose word covers the
			// halfword +6; three frames add 0x4800 to +12. The +22 edge is then pulled to 8 behind
			// +10 when the gap reaches 9, so +10 = 100 and +22 = 80 give 92.
			c.V0 = _psm.ReadU32(c.S1 + 12);
			c.V1 = _psm.ReadU32(c.S1 + 4);
			c.V0 = c.V0 + 0x1800;
			c.V1 = c.V1 + c.V0;
			_psm.WriteU32(c.S1 + 12, c.V0);
			_psm.WriteU32(c.S1 + 4, c.V1);
			c.V0 = (uint)(short)_psm.ReadU16(c.S0 + 10);
			c.V1 = (uint)(short)_psm.ReadU16(c.S0 + 22);
			c.A0 = c.V0;
			c.V0 = c.V0 - c.V1;
			c.V0 = (int)c.V0 < 9 ? 1U : 0U;
			if (c.V0 != 0)
			{
				c.V0 = c.A0 - 8;
			}
			else
			{
				c.V0 = c.A0 - 8;
				_psm.WriteU16(c.S0 + 22, (ushort)c.V0);
			}
		}
		// Copies the entity position into the node, comparing against the +22 edge read first.
		// Once signed entity +6 is below it, the pointer at 0x8003C7B4 receives the index from
		// +100 and the entity is destroyed; otherwise the frame ends.
		c.V0 = _psm.ReadU16(c.S1 + 2);
		c.V1 = (uint)(short)_psm.ReadU16(c.S0 + 22);
		_psm.WriteU16(c.S0 + 8, (ushort)c.V0);
		c.V0 = _psm.ReadU16(c.S1 + 2);
		_psm.WriteU16(c.S0 + 20, (ushort)c.V0);
		c.V0 = _psm.ReadU16(c.S1 + 6);
		_psm.WriteU16(c.S0 + 10, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
		if (c.V0 == 0)
		{
			goto L_Return;
		}
		c.A0 = _psm.ReadU32(c.S1 + 100);
		c.V0 = 0x80040000;
		c.V0 = _psm.ReadU32(c.V0 - 0x384C);
		c.RA = 0x801C9340; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
	// Also reached from setup when no index was obtained.
	L_Destroy:
		c.A0 = c.S1;
		c.RA = 0x801C9348; DestroyEntity_bo0(c, m);
	// Restores the saved registers and frees the 40-byte frame.
	L_Return:
		c.RA = _psm.ReadU32(c.SP + 32);
		c.S1 = _psm.ReadU32(c.SP + 28);
		c.S0 = _psm.ReadU32(c.SP + 24);
		c.SP = c.SP + 40;
	}
}
