/*
 * Update routines for three entities, plus one helper, all working on an emulated CPU context and
 * memory. Each entity routine takes its entity pointer in A0, branches on the halfword step at
 * offset 44, and restores its saved registers before returning. The door and the small weight each
 * claim a run of 52-byte list nodes through a function pointer read from a global table. They keep
 * the list head at offset 124 and set bit 0x800000 at offset 52, then fill every node's fields.
 * The switch sets a global flag byte that the small weight polls, and both of them increment one
 * shared global halfword counter. The door and the small weight also write halfwords into the
 * tilemap whose base is held in a global word, and the small weight finishes by calling
 * UpdateWeightChains_np3.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_np3
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityCavernDoor_np3(CpuContext c, IMemory m)
	{
		PSMemory psm = (PSMemory)m;
		// The 40-byte frame holds S0, S1, S2 and RA; S2 keeps the entity pointer across every call
		// below, since A0 is reused as an argument register.
		c.SP -= 40;
		psm.WriteU32(c.SP + 32, c.S2);
		c.S2 = c.A0;
		psm.WriteU32(c.SP + 36, c.RA);
		psm.WriteU32(c.SP + 28, c.S1);
		psm.WriteU32(c.SP + 24, c.S0);
		// Step dispatch: 1 waits on the global flag byte (code after the init block), 0
		// initialises, 2 runs the opening sequence at L1, and any other step (3, or 128 from the
		// flagged init) only runs the node pass at L3.
		c.V1 = psm.ReadU16(c.S2 + 44);
		c.V0 = 1;
		if (c.V1 == c.V0)
		{
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		}
		else
		{
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (c.V0 != 0)
			{
				if (c.V1 != 0)
				{
					goto L3;
				}
			}
			else
			{
				c.V0 = 2;
				if (c.V1 != c.V0)
				{
					goto L3;
				}
				goto L1;
			}
			c.A0 = 2149056512;
			c.A0 = (uint)(c.A0 + 2728);
			c.RA = 2149269852;
			InitializeEntity_np3(c, m);
			c.V0 = 10;
			psm.WriteU16(c.S2 + 86, (ushort)(c.V0));
			c.V0 = 159;
			psm.WriteU16(c.S2 + 36, (ushort)(c.V0));
			// S1 points at a table of tile halfwords; if the flag byte is already set, the next
			// three entries (6 bytes on) are used, the step jumps to 128 and no nodes are
			// requested.
			c.V0 = 2147745792;
			c.V0 = psm.ReadU8(c.V0 - 16868);
			c.S1 = 2149056512;
			c.S1 = (uint)(c.S1 + 4344);
			if (c.V0 == 0)
			{
				c.V0 = 128;
			}
			else
			{
				c.V0 = 128;
				c.S1 = (uint)(c.S1 + 6);
				psm.WriteU16(c.S2 + 44, (ushort)(c.V0));
				psm.WriteU16(c.S2 + 86, (ushort)(0));
				goto L0;
			}
			c.A0 = 1;
			c.V0 = 2147745792;
			// Calls through the pointer in that global slot with 1 and 64; the low 16 bits of the
			// result are sign-extended, and -1 destroys the entity and jumps to L4, skipping the
			// node pass.
			c.V0 = psm.ReadU32(c.V0 - 14408);
			c.A1 = 64;
			c.RA = 2149269932;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = (uint)(c.V0 << 16);
			c.A0 = (uint)((int)c.V0 >> 16);
			c.V0 = uint.MaxValue;
			if (c.A0 != c.V0)
			{
				c.V0 = (uint)(c.A0 << 1);
			}
			else
			{
				c.V0 = (uint)(c.A0 << 1);
				c.A0 = c.S2;
				c.RA = 2149269960;
				DestroyEntity_np3(c, m);
				goto L4;
			}
			// Scales the returned index by 52 in steps: 2i, 3i, 12i, 13i, 52i; index 3 gives 156
			// bytes past the node base.
			c.V0 = (uint)(c.V0 + c.A0);
			c.V0 = (uint)(c.V0 << 2);
			c.V0 = (uint)(c.V0 + c.A0);
			c.V0 = (uint)(c.V0 << 2);
			c.V1 = 2148007936;
			c.V1 = (uint)(c.V1 + 28652);
			c.S0 = (uint)(c.V0 + c.V1);
			c.V0 = psm.ReadU32(c.S2 + 52);
			c.V1 = 8388608;
			// Stores the index at +100 and the node address at +124; the 0x800000 flag bit set
			// next is what lets L3 walk this list.
			psm.WriteU32(c.S2 + 100, c.A0);
			psm.WriteU32(c.S2 + 124, c.S0);
			c.V0 = c.V0 | c.V1;
			if (c.S0 == 0)
			{
				psm.WriteU32(c.S2 + 52, (uint)(c.V0));
			}
			else
			{
				psm.WriteU32(c.S2 + 52, (uint)(c.V0));
				c.V1 = 1;
				c.A3 = 64;
				c.A2 = 128;
				c.A1 = 96;
				c.A0 = 8;
				// Nodes are linked through the word at offset 0 and the walk ends on zero; each
				// node's +38 takes the entity's +36 plus 24.
				do
				{
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					psm.WriteU8(c.S0 + 13, (byte)(c.V1));
					psm.WriteU8(c.S0 + 12, (byte)(c.V1));
					psm.WriteU8(c.S0 + 4, (byte)(c.A3));
					psm.WriteU8(c.S0 + 6, (byte)(c.A2));
					psm.WriteU8(c.S0 + 5, (byte)(c.A1));
					c.V0 = psm.ReadU16(c.S2 + 36);
					psm.WriteU16(c.S0 + 50, (ushort)(c.A0));
					psm.WriteU8(c.S0 + 43, (byte)(0));
					c.V0 = (uint)(c.V0 + 24);
					psm.WriteU16(c.S0 + 38, (ushort)(c.V0));
					c.S0 = psm.ReadU32(c.S0);
				}
				while (c.S0 != 0);
			}
			L0:;
			// Writes three table halfwords into the tilemap at indices 118, 134 and 150 (a stride
			// of 16 halfwords), with A1 counting to 3.
			c.A2 = 118;
			c.A1 = 0;
			while (true)
			{
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.A0 = psm.ReadU16(c.S1);
				c.S1 = (uint)(c.S1 + 2);
				c.V0 = (uint)(c.A2 << 1);
				c.V1 = 2147942400;
				c.V1 = psm.ReadU32(c.V1 + 12420);
				c.A1 = (uint)(c.A1 + 1);
				c.V0 = (uint)(c.V0 + c.V1);
				psm.WriteU16(c.V0, (ushort)(c.A0));
				c.V0 = (uint)((int)c.A1 < 3 ? 1 : 0);
				if (c.V0 == 0)
				{
					break;
				}
				c.A2 = (uint)(c.A2 + 16);
			}
			c.A2 = (uint)(c.A2 + 16);
			goto L3;
		}
		// Step 1 advances to step 2 only once the global flag byte is non-zero.
		c.V0 = 2147745792;
		c.V0 = psm.ReadU8(c.V0 - 16868);
		if (c.V0 == 0)
		{
			goto L3;
		}
		c.V0 = psm.ReadU16(c.S2 + 44);
		c.V0 = (uint)(c.V0 + 1);
		psm.WriteU16(c.S2 + 44, (ushort)(c.V0));
		goto L3;
		// Step 2 adds 24576 to the word at +4 and bumps the counter at +128; an odd count adds 1
		// to the halfword at +2 and an even count subtracts 1.
		L1:;
		c.V0 = psm.ReadU32(c.S2 + 4);
		c.V1 = psm.ReadU32(c.S2 + 128);
		c.V0 = (uint)(c.V0 + 24576);
		c.V1 = (uint)(c.V1 + 1);
		psm.WriteU32(c.S2 + 128, (uint)(c.V1));
		c.V1 = c.V1 & 1;
		if (c.V1 == 0)
		{
			psm.WriteU32(c.S2 + 4, (uint)(c.V0));
		}
		else
		{
			psm.WriteU32(c.S2 + 4, (uint)(c.V0));
			c.V0 = psm.ReadU16(c.S2 + 2);
			c.V0 = (uint)(c.V0 + 1);
			goto L2;
		}
		c.V0 = psm.ReadU16(c.S2 + 2);
		c.V0 = (uint)(c.V0 - 1);
		L2:;
		psm.WriteU16(c.S2 + 2, (ushort)(c.V0));
		// S0 = (y - 136) / 16 rounded toward zero: a negative difference uses y - 121, which adds
		// 15 before the arithmetic shift. For example, y = 170 gives 34 >> 4 = 2, and y = 130
		// gives 9 >> 4 = 0.
		c.V1 = (uint)(short)psm.ReadU16(c.S2 + 6);
		c.S0 = (uint)(c.V1 - 136);
		if ((int)c.S0 >= 0)
		{
			c.V0 = c.S0;
		}
		else
		{
			c.V0 = c.S0;
			c.V0 = (uint)(c.V1 - 121);
		}
		c.S0 = (uint)((int)c.V0 >> 4);
		// A result of 4 or more is clamped to 3 and moves the entity to step 3, so at most three
		// tiles are ever written.
		c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
		if (c.V0 != 0)
		{
			c.V0 = 3;
		}
		else
		{
			c.V0 = 3;
			c.S0 = 3;
			psm.WriteU16(c.S2 + 44, (ushort)(c.V0));
		}
		// Every 16th count the pointer in global slot -14372 is called with 1545.
		c.V0 = psm.ReadU32(c.S2 + 128);
		c.V0 = c.V0 & 15;
		if (c.V0 != 0)
		{
			c.A2 = 118;
		}
		else
		{
			c.A2 = 118;
			c.V0 = 2147745792;
			c.V0 = psm.ReadU32(c.V0 - 14372);
			c.A0 = 1545;
			c.RA = 2149270348;
			Dispatcher.Call(c, m, c.V0);
			c.A2 = 118;
		}
		// Writes S0 entries from the second set of three (4350 = 4344 + 6) at the same indices
		// used by init; an S0 of zero or less writes none.
		c.S1 = 2149056512;
		c.S1 = (uint)(c.S1 + 4350);
		if ((int)c.S0 <= 0)
		{
			c.A1 = 0;
		}
		else
		{
			c.A1 = 0;
			while (true)
			{
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.A0 = psm.ReadU16(c.S1);
				c.S1 = (uint)(c.S1 + 2);
				c.V0 = (uint)(c.A2 << 1);
				c.V1 = 2147942400;
				c.V1 = psm.ReadU32(c.V1 + 12420);
				c.A1 = (uint)(c.A1 + 1);
				c.V0 = (uint)(c.V0 + c.V1);
				psm.WriteU16(c.V0, (ushort)(c.A0));
				c.V0 = (uint)((int)c.A1 < (int)c.S0 ? 1 : 0);
				if (c.V0 == 0)
				{
					break;
				}
				c.A2 = (uint)(c.A2 + 16);
			}
			c.A2 = (uint)(c.A2 + 16);
		}
		// On even values of the global word, the node returned by FindFirstUnkPrim_np3 for this
		// list, if non-zero, gets +43 = 1, so the L3 pass will run DoorCascadePhysics_np3 on it.
		c.V0 = 2147745792;
		c.V0 = psm.ReadU32(c.V0 - 13928);
		c.V0 = c.V0 & 1;
		if (c.V0 == 0)
		{
			c.A0 = psm.ReadU32(c.S2 + 124);
			c.RA = 2149270448;
			FindFirstUnkPrim_np3(c, m);
			c.S0 = c.V0;
			if (c.S0 == 0)
			{
				c.V0 = 1;
			}
			else
			{
				c.V0 = 1;
				psm.WriteU8(c.S0 + 43, (byte)(c.V0));
			}
			c.V0 = 2147745792;
			c.V0 = psm.ReadU32(c.V0 - 13928);
			c.V0 = c.V0 & 15;
			// When the global word's low four bits are zero, AllocEntity_np3 is asked for a slot
			// in a range 6016 bytes long. On success, CreateEntityFromEntity_np3 builds it from
			// this entity with 6 as its first argument.
			if (c.V0 == 0)
			{
				c.A0 = 2148007936;
				c.A0 = (uint)(c.A0 - 10152);
				c.A1 = (uint)(c.A0 + 6016);
				c.RA = 2149270504;
				AllocEntity_np3(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0)
				{
					c.A0 = 6;
				}
				else
				{
					c.A0 = 6;
					c.A1 = c.S2;
					c.A2 = c.S0;
					c.RA = 2149270528;
					CreateEntityFromEntity_np3(c, m);
					c.V0 = 156;
					psm.WriteU16(c.S0 + 6, (ushort)(c.V0));
					c.RA = 2149270540;
					// The child's x at +2 is shifted by -8 plus the low four bits of this call's
					// result, an offset from -8 to +7; its +36 is the parent's +36 plus 2.
					Dispatcher.Call(c, m, 2149290172);
					c.V1 = psm.ReadU16(c.S0 + 2);
					c.V0 = c.V0 & 15;
					c.V1 = (uint)(c.V1 - 8);
					c.V1 = (uint)(c.V1 + c.V0);
					psm.WriteU16(c.S0 + 2, (ushort)(c.V1));
					c.A0 = psm.ReadU16(c.S2 + 36);
					c.V0 = psm.ReadU8(c.S0 + 25);
					c.V1 = 16;
					psm.WriteU16(c.S0 + 48, (ushort)(c.V1));
					c.V0 = c.V0 | 3;
					psm.WriteU8(c.S0 + 25, (byte)(c.V0));
					c.V0 = 192;
					c.A0 = (uint)(c.A0 + 2);
					psm.WriteU16(c.S0 + 28, (ushort)(c.V0));
					psm.WriteU16(c.S0 + 26, (ushort)(c.V0));
					psm.WriteU16(c.S0 + 36, (ushort)(c.A0));
				}
			}
		}
		// Runs only when the 0x800000 bit marks +124 as set. Each node whose +43 is non-zero is
		// passed to DoorCascadePhysics_np3.
		L3:;
		c.V0 = psm.ReadU32(c.S2 + 52);
		c.V1 = 8388608;
		c.V0 = c.V0 & c.V1;
		if (c.V0 != 0)
		{
			c.S0 = psm.ReadU32(c.S2 + 124);
			if (c.S0 != 0)
			{
				do
				{
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.V0 = psm.ReadU8(c.S0 + 43);
					if (c.V0 != 0)
					{
						c.A0 = c.S0;
						c.RA = 2149270664;
						DoorCascadePhysics_np3(c, m);
					}
					c.S0 = psm.ReadU32(c.S0);
				}
				while (c.S0 != 0);
			}
		}
		// L4 is also the early exit after DestroyEntity_np3, so it restores registers without
		// touching the entity.
		L4:;
		c.RA = psm.ReadU32(c.SP + 36);
		c.S2 = psm.ReadU32(c.SP + 32);
		c.S1 = psm.ReadU32(c.SP + 28);
		c.S0 = psm.ReadU32(c.SP + 24);
		c.SP = (uint)(c.SP + 40);
		return;
	}

	/// <summary>
	/// Lays out a node chain for the entity whose pointer is held in the global word at 2147942400
	/// - 15432, starting at its y minus 64 when A0 is non-zero, or minus 16 when it is zero.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UpdateWeightChains_np3(CpuContext c, IMemory m)
	{
		PSMemory psm = (PSMemory)m;
		c.V0 = 2147942400;
		c.V0 = psm.ReadU32(c.V0 - 15432);
		c.A1 = (uint)(short)psm.ReadU16(c.V0 + 6);
		c.A3 = (uint)(short)psm.ReadU16(c.V0 + 2);
		if (c.A0 != 0)
		{
			c.A1 = (uint)(c.A1 - 64);
		}
		else
		{
			c.A1 = (uint)(c.A1 - 16);
		}
		// Each filled node spans 32 units: +34/+46 take the current y, +10/+22 take y - 32, +8/+32
		// take x - 8, +20/+44 take x + 8, and +50 becomes 2.
		c.V1 = psm.ReadU32(c.V0 + 124);
		// Filling stops after the node whose lower bound is zero or less. For example, y = 96 with
		// A0 = 0 starts at 80 and fills spans 80..48, 48..16 and 16..-16, three nodes in all.
		if ((int)c.A1 <= 0)
		{
			c.V0 = c.A1;
		}
		else
		{
			c.V0 = c.A1;
			c.A2 = (uint)(c.A3 - 8);
			c.A0 = (uint)(c.A3 + 8);
			c.A3 = 2;
			c.A1 = (uint)(c.A1 - 32);
			while (true)
			{
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				psm.WriteU16(c.V1 + 46, (ushort)(c.V0));
				psm.WriteU16(c.V1 + 34, (ushort)(c.V0));
				c.V0 = c.A1;
				psm.WriteU16(c.V1 + 32, (ushort)(c.A2));
				psm.WriteU16(c.V1 + 8, (ushort)(c.A2));
				psm.WriteU16(c.V1 + 44, (ushort)(c.A0));
				psm.WriteU16(c.V1 + 20, (ushort)(c.A0));
				psm.WriteU16(c.V1 + 22, (ushort)(c.V0));
				psm.WriteU16(c.V1 + 10, (ushort)(c.V0));
				psm.WriteU16(c.V1 + 50, (ushort)(c.A3));
				c.V1 = psm.ReadU32(c.V1);
				if ((int)c.A1 <= 0)
				{
					break;
				}
				c.A1 = (uint)(c.A1 - 32);
			}
			c.A1 = (uint)(c.A1 - 32);
			c.A1 = (uint)(c.A1 + 32);
		}
		// Any nodes left after the filled ones get +50 = 8.
		if (c.V1 != 0)
		{
			c.V0 = 8;
			do
			{
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				psm.WriteU16(c.V1 + 50, (ushort)(c.V0));
				c.V1 = psm.ReadU32(c.V1);
			}
			while (c.V1 != 0);
		}
		return;
	}

	/// <summary>
	/// Before dispatching on the step, calls the fixed routine with the entity, 8, 4 and 4; that
	/// result, kept in A0, gates step 1.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityWeightsSwitch_np3(CpuContext c, IMemory m)
	{
		PSMemory psm = (PSMemory)m;
		c.SP -= 32;
		psm.WriteU32(c.SP + 24, c.S0);
		c.S0 = c.A0;
		c.A1 = 8;
		c.A2 = 4;
		psm.WriteU32(c.SP + 28, c.RA);
		c.A3 = 4;
		c.RA = 2149270904;
		Dispatcher.Call(c, m, 2149307784);
		c.V1 = psm.ReadU16(c.S0 + 44);
		if (c.V1 == 0)
		{
			c.A0 = c.V0;
		}
		else
		{
			c.A0 = c.V0;
			c.V0 = 1;
			if (c.V1 != c.V0)
			{
				goto L1;
			}
			goto L0;
		}
		// Step 0 initialises. If the global flag byte is already set, the entity goes straight to
		// step 2 with y raised by 4.
		c.A0 = 2149056512;
		c.A0 = (uint)(c.A0 + 2728);
		c.RA = 2149270956;
		InitializeEntity_np3(c, m);
		c.V0 = 9;
		psm.WriteU16(c.S0 + 86, (ushort)(c.V0));
		c.V0 = 94;
		psm.WriteU16(c.S0 + 36, (ushort)(c.V0));
		c.V0 = 2147745792;
		c.V0 = psm.ReadU8(c.V0 - 16867);
		if (c.V0 == 0)
		{
			c.V1 = 2;
			goto L1;
		}
		c.V1 = 2;
		c.V0 = psm.ReadU16(c.S0 + 6);
		psm.WriteU16(c.S0 + 44, (ushort)(c.V1));
		c.V0 = (uint)(c.V0 + 4);
		psm.WriteU16(c.S0 + 6, (ushort)(c.V0));
		goto L1;
		// Step 1 acts only on a non-zero result: it increments the shared counter at 13278 and
		// adds 49152 to the word at +4.
		L0:;
		if (c.A0 == 0)
		{
			c.V1 = 49152;
		}
		else
		{
			c.V1 = 49152;
			c.V0 = 2147942400;
			c.V0 = psm.ReadU16(c.V0 + 13278);
			c.V0 = (uint)(c.V0 + 1);
			c.At = 2147942400;
			psm.WriteU16(c.At + 13278, (ushort)(c.V0));
			c.V0 = psm.ReadU32(c.S0 + 4);
			c.V0 = (uint)(c.V0 + c.V1);
			psm.WriteU32(c.S0 + 4, (uint)(c.V0));
			c.V0 = 2147942400;
			c.V0 = (uint)(short)psm.ReadU16(c.V0 + 12434);
			c.V1 = (uint)(short)psm.ReadU16(c.S0 + 6);
			c.A0 = c.V0;
			c.V0 = (uint)(c.V0 + c.V1);
			// Once y plus the global halfword reaches 161, y is pinned so the sum is 160. The
			// pointer in slot -14372 is called with 1654, the flag byte is set to 1 and the step
			// advances. For example, a halfword of 32 with y = 130 gives 162, so y becomes 128.
			c.V0 = (uint)((int)c.V0 < 161 ? 1 : 0);
			if (c.V0 != 0)
			{
				c.V0 = 160;
			}
			else
			{
				c.V0 = 160;
				c.V0 = (uint)(c.V0 - c.A0);
				psm.WriteU16(c.S0 + 6, (ushort)(c.V0));
				c.V0 = 2147745792;
				c.V0 = psm.ReadU32(c.V0 - 14372);
				c.A0 = 1654;
				c.RA = 2149271120;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = 1;
				c.At = 2147745792;
				psm.WriteU8(c.At - 16867, (byte)(c.V0));
				c.V0 = psm.ReadU16(c.S0 + 44);
				c.V0 = (uint)(c.V0 + 1);
				psm.WriteU16(c.S0 + 44, (ushort)(c.V0));
			}
		}
		L1:;
		c.RA = psm.ReadU32(c.SP + 28);
		c.S0 = psm.ReadU32(c.SP + 24);
		c.SP = (uint)(c.SP + 32);
		return;
	}

	/// <summary>
	/// Drives the small weight through steps 0 to 3, then repositions the weight chain on every
	/// path except destruction.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityPathBlockSmallWeight_np3(CpuContext c, IMemory m)
	{
		PSMemory psm = (PSMemory)m;
		c.SP -= 32;
		psm.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		psm.WriteU32(c.SP + 24, c.RA);
		psm.WriteU32(c.SP + 20, c.S1);
		// Step 1 polls the switch's flag byte, 2 is L0, 3 is L1 (with A1 = 377), and step 4 or
		// higher only reaches L4.
		c.V1 = psm.ReadU16(c.S0 + 44);
		c.V0 = 1;
		if (c.V1 == c.V0)
		{
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		}
		else
		{
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (c.V0 != 0)
			{
				if (c.V1 != 0)
				{
					goto L4;
				}
			}
			else
			{
				c.V0 = 2;
				if (c.V1 == c.V0)
				{
					c.V0 = 3;
					goto L0;
				}
				c.V0 = 3;
				if (c.V1 == c.V0)
				{
					c.A1 = 377;
					goto L1;
				}
				c.A1 = 377;
				goto L4;
			}
			c.A0 = 2149056512;
			c.A0 = (uint)(c.A0 + 2728);
			c.RA = 2149271272;
			InitializeEntity_np3(c, m);
			c.A0 = 4;
			c.V0 = 8;
			psm.WriteU16(c.S0 + 86, (ushort)(c.V0));
			c.V0 = 94;
			psm.WriteU16(c.S0 + 36, (ushort)(c.V0));
			c.V0 = 2147745792;
			c.V0 = psm.ReadU32(c.V0 - 14408);
			c.A1 = 8;
			c.RA = 2149271312;
			Dispatcher.Call(c, m, c.V0);
			// A -1 result destroys the entity and jumps to L5, which also skips
			// UpdateWeightChains_np3.
			c.V0 = (uint)(c.V0 << 16);
			c.A1 = (uint)((int)c.V0 >> 16);
			c.V0 = uint.MaxValue;
			if (c.A1 != c.V0)
			{
				c.V0 = (uint)(c.A1 << 1);
			}
			else
			{
				c.V0 = (uint)(c.A1 << 1);
				c.A0 = c.S0;
				c.RA = 2149271340;
				DestroyEntity_np3(c, m);
				goto L5;
			}
			c.V0 = (uint)(c.V0 + c.A1);
			c.V0 = (uint)(c.V0 << 2);
			c.V0 = (uint)(c.V0 + c.A1);
			c.V0 = (uint)(c.V0 << 2);
			c.V1 = 2148007936;
			c.V1 = (uint)(c.V1 + 28652);
			c.A0 = (uint)(c.V0 + c.V1);
			c.V0 = psm.ReadU32(c.S0 + 52);
			c.V1 = 8388608;
			psm.WriteU32(c.S0 + 100, c.A1);
			psm.WriteU32(c.S0 + 124, c.A0);
			c.V0 = c.V0 | c.V1;
			if (c.A0 == 0)
			{
				psm.WriteU32(c.S0 + 52, (uint)(c.V0));
			}
			else
			{
				psm.WriteU32(c.S0 + 52, (uint)(c.V0));
				c.T2 = 15;
				c.T1 = 34;
				c.A3 = 224;
				c.A2 = 240;
				c.A1 = 84;
				c.V1 = 116;
				c.T0 = 8;
				// Each node gets fixed halfword and byte fields, and +38 takes the entity's +36
				// plus 1.
				do
				{
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					psm.WriteU16(c.A0 + 26, (ushort)(c.T2));
					psm.WriteU16(c.A0 + 14, (ushort)(c.T1));
					psm.WriteU8(c.A0 + 36, (byte)(c.A3));
					psm.WriteU8(c.A0 + 12, (byte)(c.A3));
					psm.WriteU8(c.A0 + 48, (byte)(c.A2));
					psm.WriteU8(c.A0 + 24, (byte)(c.A2));
					psm.WriteU8(c.A0 + 25, (byte)(c.A1));
					psm.WriteU8(c.A0 + 13, (byte)(c.A1));
					psm.WriteU8(c.A0 + 49, (byte)(c.V1));
					psm.WriteU8(c.A0 + 37, (byte)(c.V1));
					c.V0 = psm.ReadU16(c.S0 + 36);
					psm.WriteU16(c.A0 + 50, (ushort)(c.T0));
					c.V0 = (uint)(c.V0 + 1);
					psm.WriteU16(c.A0 + 38, (ushort)(c.V0));
					c.A0 = psm.ReadU32(c.A0);
				}
				while (c.A0 != 0);
			}
			// x becomes 416 minus the global halfword at 12430, and y becomes 64 minus the one at
			// 12434. If the flag byte is already set, y gets 111 more (175 minus that halfword)
			// and the step jumps to 3.
			c.V1 = 2147942400;
			c.V1 = psm.ReadU16(c.V1 + 12430);
			c.V0 = 416;
			c.V0 = (uint)(c.V0 - c.V1);
			psm.WriteU16(c.S0 + 2, (ushort)(c.V0));
			c.V1 = 2147942400;
			c.V1 = psm.ReadU16(c.V1 + 12434);
			c.V0 = 64;
			c.V1 = (uint)(c.V0 - c.V1);
			psm.WriteU16(c.S0 + 6, (ushort)(c.V1));
			c.V0 = 2147745792;
			c.V0 = psm.ReadU8(c.V0 - 16867);
			if (c.V0 == 0)
			{
				c.V0 = (uint)(c.V1 + 111);
				goto L4;
			}
			c.V0 = (uint)(c.V1 + 111);
			psm.WriteU16(c.S0 + 6, (ushort)(c.V0));
			c.V0 = 3;
			goto L3;
		}
		c.V0 = 2147745792;
		c.V0 = psm.ReadU8(c.V0 - 16867);
		if (c.V0 != 0)
		{
			goto L2;
		}
		goto L4;
		// Step 2 adds 32768 to +4. Once y plus the global halfword reaches 175, it plays
		// positional sound 1597, pins y so the sum is 175, and moves to step 3.
		L0:;
		c.V1 = 32768;
		c.V0 = psm.ReadU32(c.S0 + 4);
		c.S1 = 2147942400;
		c.S1 = (uint)(c.S1 + 12434);
		c.V0 = (uint)(c.V0 + c.V1);
		psm.WriteU32(c.S0 + 4, (uint)(c.V0));
		c.V0 = (uint)(short)psm.ReadU16(c.S0 + 6);
		c.V1 = (uint)(short)psm.ReadU16(c.S1);
		c.V0 = (uint)(c.V0 + c.V1);
		c.V0 = (uint)((int)c.V0 < 175 ? 1 : 0);
		if (c.V0 != 0)
		{
			goto L4;
		}
		c.A0 = 1597;
		c.RA = 2149271664;
		PlaySfxPositional_np3(c, m);
		c.V1 = 175;
		c.V0 = psm.ReadU16(c.S0 + 44);
		c.A0 = psm.ReadU16(c.S1);
		c.V0 = (uint)(c.V0 + 1);
		c.V1 = (uint)(c.V1 - c.A0);
		psm.WriteU16(c.S0 + 6, (ushort)(c.V1));
		goto L3;
		// Step 3 writes 1274 into a 2x2 block of tilemap halfwords at indices 377 and 378, then
		// 345 and 346 (32 lower), and then advances to step 4.
		L1:;
		c.A0 = 0;
		c.A2 = 1274;
		while (true)
		{
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V1 = (uint)(c.A1 << 1);
			c.V0 = 2147942400;
			c.V0 = psm.ReadU32(c.V0 + 12420);
			c.A1 = (uint)(c.A1 - 32);
			c.V0 = (uint)(c.V1 + c.V0);
			psm.WriteU16(c.V0, (ushort)(c.A2));
			c.V0 = 2147942400;
			c.V0 = psm.ReadU32(c.V0 + 12420);
			c.A0 = (uint)(c.A0 + 1);
			c.V1 = (uint)(c.V1 + c.V0);
			c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
			if (c.V0 == 0)
			{
				break;
			}
			psm.WriteU16(c.V1 + 2, (ushort)(c.A2));
		}
		psm.WriteU16(c.V1 + 2, (ushort)(c.A2));
		L2:;
		c.V0 = psm.ReadU16(c.S0 + 44);
		c.V0 = (uint)(c.V0 + 1);
		L3:;
		psm.WriteU16(c.S0 + 44, (ushort)(c.V0));
		// Only steps 0 to 2 call the fixed routine with 16, 16 and 5; bit 4 of its result
		// increments the counter shared with the switch.
		L4:;
		c.V0 = psm.ReadU16(c.S0 + 44);
		c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
		if (c.V0 == 0)
		{
			c.A0 = c.S0;
		}
		else
		{
			c.A0 = c.S0;
			c.A1 = 16;
			c.A2 = 16;
			c.A3 = 5;
			c.RA = 2149271804;
			Dispatcher.Call(c, m, 2149307784);
			c.V0 = c.V0 & 4;
			if (c.V0 != 0)
			{
				c.V0 = 2147942400;
				c.V0 = psm.ReadU16(c.V0 + 13278);
				c.V0 = (uint)(c.V0 + 1);
				c.At = 2147942400;
				psm.WriteU16(c.At + 13278, (ushort)(c.V0));
			}
		}
		// A0 = 0 selects the 16-unit start in UpdateWeightChains_np3.
		c.A0 = 0;
		c.RA = 2149271848;
		UpdateWeightChains_np3(c, m);
		L5:;
		c.RA = psm.ReadU32(c.SP + 24);
		c.S1 = psm.ReadU32(c.SP + 20);
		c.S0 = psm.ReadU32(c.SP + 16);
		c.SP = (uint)(c.SP + 32);
		return;
	}
}
