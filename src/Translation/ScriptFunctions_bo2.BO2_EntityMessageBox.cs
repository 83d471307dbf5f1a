/*
 * Runs one call of a five-step state machine for a message-box entity; the entity pointer arrives
 * in A0, and the step number at its offset 44 picks a handler from a jump table in script memory.
 * The steps set up the entity and get a slot index, lay out a linked list of nodes around the
 * entity's position, render the string into a scratch buffer and pass it to LoadTPage, grow the
 * box over eight calls, then count calls against a limit and call another routine. Width and
 * height come from the first two bytes of the string whose pointer is at offset 124. The slot
 * index at offset 100 and the counter at offset 134 carry state from one call to the next. All
 * registers live in the shared CpuContext, and the body saves S0–S3 and RA in an 80-byte stack
 * frame that the epilogue restores.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_bo2
{
	/// <summary>
	/// If ScriptMemory reports "bo2" as not enabled, returns true without touching the CPU state;
	/// otherwise runs the body and returns false.
	/// </summary>
	public static bool BO2_EntityMessageBox(CpuContext c, IMemory m)
	{
		if (!ScriptMemory.Enabled("bo2", m, false))
			return true;
		BO2_EntityMessageBox_Body(c, m);
		return false;
	}
	private static void BO2_EntityMessageBox_Body(CpuContext c, IMemory m)
	{
		ScriptMemory sm = new ScriptMemory(m, "bo2", 2149279808u, true);
		// Opens an 80-byte frame and saves S0–S3 and RA at SP+56..72 for the epilogue; S0 then
		// holds the entity pointer for the rest of the body.
		c.SP = c.SP - 80u;
		sm.WriteU32(c.SP + 56u, c.S0);
		c.S0 = c.A0;
		sm.WriteU32(c.SP + 72u, c.RA);
		sm.WriteU32(c.SP + 68u, c.S3);
		sm.WriteU32(c.SP + 64u, c.S2);
		sm.WriteU32(c.SP + 60u, c.S1);
		c.V1 = sm.ReadU16(c.S0 + 44u);
		// Only steps 0 to 4 index the jump table; a step of 5 or more does nothing but restore
		// registers.
		c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
		if (c.V0 == 0u)
		{
			c.V0 = c.V1 << 2;
		}
		else
		{
			c.V0 = c.V1 << 2;
			c.At = 2149187584u;
			c.At = c.At + c.V0;
			// Table entries are four bytes apart, so step 2 reads the word at 2149187584+8496+8.
			c.V0 = sm.ReadU32(c.At + 8496u);
			switch (c.V0)
			{
				case 2149245832u: goto step_init;
				case 2149246060u: goto step_prims;
				case 2149246536u: goto step_text;
				case 2149246752u: goto step_expand;
				case 2149247012u: goto step_wait;
			}
			// A table entry that matches none of the five handlers is run through Dispatcher.Call.
			Dispatcher.Call(c, m, c.V0);
			return;
		step_init:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1220u;
			c.RA = 2149245848u;
			// Step 0: BO2_InitializeEntity is called with A0 pointing at 2149056512+1220.
			SoTN_bo2.BO2_InitializeEntity(c, m);
			c.V1 = 65536u;
			c.V0 = sm.ReadU32(c.S0 + 52u);
			c.A0 = sm.ReadU16(c.S0 + 48u);
			// Sets bit 0x10000 and toggles bit 0x8000000 in the flag word at offset 52; a zero
			// limit at offset 48 is replaced by 96.
			c.V0 = c.V0 | c.V1;
			c.V1 = 134217728u;
			c.V0 = c.V0 ^ c.V1;
			if (c.A0 != 0u)
			{
				sm.WriteU32(c.S0 + 52u, c.V0);
			}
			else
			{
				sm.WriteU32(c.S0 + 52u, c.V0);
				c.V0 = 96u;
				sm.WriteU16(c.S0 + 48u, (ushort)c.V0);
			}
			c.A0 = 4u;
			c.V0 = 2147745792u;
			c.V0 = sm.ReadU32(c.V0 - 14408u);
			c.A1 = 3u;
			c.RA = 2149245912u;
			// Calls the routine whose address is stored at 2147745792-14408, with A0=4 and A1=3;
			// the low 16 bits of its V0, sign-extended, are the slot index, and -1 resets the step
			// to 0 and leaves.
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.V0 = unchecked((uint)(-1));
			if (c.A0 != c.V0)
			{
				c.V0 = c.A0 << 1;
			}
			else
			{
				c.V0 = c.A0 << 1;
				sm.WriteU16(c.S0 + 44u, 0);
				goto epilogue;
			}
			// The shifts and adds multiply the index by 52: 3a, then 12a, then 13a, then 52a. Slot
			// 2 therefore lands 104 bytes past 2148007936+28652.
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u;
			c.V1 = c.V1 + 28652u;
			c.A1 = c.V0 + c.V1;
			c.V0 = sm.ReadU32(c.S0 + 52u);
			c.V1 = 8388608u;
			// Keeps the slot index at offset 100 for the later steps and sets bit 0x800000 in the
			// flags.
			sm.WriteU32(c.S0 + 100u, c.A0);
			c.V0 = c.V0 | c.V1;
			if (c.A1 == 0u)
			{
				sm.WriteU32(c.S0 + 52u, c.V0);
			}
			else
			{
				sm.WriteU32(c.S0 + 52u, c.V0);
				c.V0 = 8u;
				// Follows the chain linked through each node's word at offset 0, writing 8 to
				// offset 50 of every node until the link is zero.
				do
				{
					Interrupts.Poll(c, m);
					sm.WriteU16(c.A1 + 50u, (ushort)c.V0);
					c.A1 = sm.ReadU32(c.A1 + 0u);
				}
				while (c.A1 != 0u);
			}
			// Bytes 0 and 1 of the string become width (offset 128) and height (offset 130), and
			// the pointer moves past them so step 2 starts at the text.
			c.A0 = sm.ReadU32(c.S0 + 124u);
			c.V0 = sm.ReadU8(c.A0 + 0u);
			sm.WriteU16(c.S0 + 128u, (ushort)c.V0);
			c.V0 = sm.ReadU32(c.S0 + 124u);
			c.V1 = sm.ReadU8(c.A0 + 1u);
			c.V0 = c.V0 + 2u;
			sm.WriteU32(c.S0 + 124u, c.V0);
			sm.WriteU16(c.S0 + 130u, (ushort)c.V1);
			goto epilogue;
		step_prims:
			c.A0 = c.SP + 32u;
			c.A1 = 0u;
			c.A2 = 0u;
			c.V0 = 384u;
			sm.WriteU16(c.SP + 34u, (ushort)c.V0);
			c.V0 = 64u;
			sm.WriteU16(c.SP + 32u, 0);
			sm.WriteU16(c.SP + 36u, (ushort)c.V0);
			c.V0 = sm.ReadU16(c.S0 + 130u);
			c.A3 = 0u;
			sm.WriteU16(c.SP + 38u, (ushort)c.V0);
			c.RA = 2149246108u;
			DialogueGlyphs.Clear(c, sm);
			c.V1 = sm.ReadU32(c.S0 + 100u);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u;
			c.V1 = c.V1 + 28652u;
			// Same 52-byte slot addressing as step 0, using the stored index.
			c.A1 = c.V0 + c.V1;
			if (c.A1 == 0u)
			{
				c.A2 = 0u;
			}
			else
			{
				c.A2 = 0u;
				c.A0 = 128u;
				do
				{
					Interrupts.Poll(c, m);
					// The first node gets type byte 6 and its corner at entity x (offset 2) minus
					// half the width and entity y (offset 6) minus half the height; x 128 and
					// width 64 give 96.
					if (c.A2 == 0u)
					{
						c.V0 = 6u;
						sm.WriteU8(c.A1 + 7u, (byte)c.V0);
						c.V0 = 16u;
						sm.WriteU16(c.A1 + 26u, (ushort)c.V0);
						c.V0 = sm.ReadU16(c.S0 + 128u);
						c.V1 = sm.ReadU16(c.S0 + 2u);
						c.V0 = c.V0 >> 1;
						c.V1 = c.V1 - c.V0;
						sm.WriteU16(c.A1 + 8u, (ushort)c.V1);
						c.V0 = sm.ReadU16(c.S0 + 130u);
						c.V1 = sm.ReadU16(c.S0 + 6u);
						sm.WriteU8(c.A1 + 12u, 0);
						sm.WriteU8(c.A1 + 13u, (byte)c.A0);
						c.V0 = c.V0 >> 1;
						c.V1 = c.V1 - c.V0;
						sm.WriteU16(c.A1 + 10u, (ushort)c.V1);
						c.V0 = sm.ReadU8(c.S0 + 128u);
						sm.WriteU8(c.A1 + 24u, (byte)c.V0);
						c.V1 = sm.ReadU8(c.S0 + 130u);
						c.V0 = 417u;
						sm.WriteU16(c.A1 + 14u, (ushort)c.V0);
						c.V0 = 509u;
						sm.WriteU16(c.A1 + 38u, (ushort)c.V0);
						c.V0 = 8u;
						sm.WriteU16(c.A1 + 50u, (ushort)c.V0);
						sm.WriteU8(c.A1 + 25u, (byte)c.V1);
					}
					else
					{
						// Each later node gets type byte 3 and spans from x - width/2 - 4 to x +
						// width/2 + 4; x 128 and width 64 give 92 to 164.
						c.V0 = 3u;
						sm.WriteU8(c.A1 + 7u, (byte)c.V0);
						c.V1 = sm.ReadU16(c.S0 + 128u);
						c.V0 = sm.ReadU16(c.S0 + 2u);
						c.V1 = c.V1 >> 1;
						c.V0 = c.V0 - c.V1;
						c.V0 = c.V0 - 4u;
						sm.WriteU16(c.A1 + 32u, (ushort)c.V0);
						sm.WriteU16(c.A1 + 8u, (ushort)c.V0);
						c.V1 = sm.ReadU16(c.S0 + 128u);
						c.V0 = sm.ReadU16(c.S0 + 2u);
						sm.WriteU8(c.A1 + 40u, 0);
						sm.WriteU8(c.A1 + 28u, 0);
						sm.WriteU8(c.A1 + 16u, 0);
						sm.WriteU8(c.A1 + 4u, 0);
						sm.WriteU8(c.A1 + 41u, 0);
						sm.WriteU8(c.A1 + 29u, 0);
						sm.WriteU8(c.A1 + 17u, 0);
						sm.WriteU8(c.A1 + 5u, 0);
						sm.WriteU8(c.A1 + 42u, 0);
						sm.WriteU8(c.A1 + 30u, 0);
						sm.WriteU8(c.A1 + 18u, 0);
						sm.WriteU8(c.A1 + 6u, 0);
						c.V1 = c.V1 >> 1;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 + 4u;
						sm.WriteU16(c.A1 + 44u, (ushort)c.V0);
						sm.WriteU16(c.A1 + 20u, (ushort)c.V0);
						c.V0 = 1u;
						// The second node sits at y - height/2 - 4 with 128 in bytes 6/18/30/42;
						// every node after it sits at y + height/2 + 4 with 128 in bytes
						// 5/17/29/41. All four y fields get that one value.
						if (c.A2 == c.V0)
						{
							c.V1 = sm.ReadU16(c.S0 + 130u);
							c.V0 = sm.ReadU16(c.S0 + 6u);
							sm.WriteU8(c.A1 + 42u, (byte)c.A0);
							sm.WriteU8(c.A1 + 30u, (byte)c.A0);
							sm.WriteU8(c.A1 + 18u, (byte)c.A0);
							sm.WriteU8(c.A1 + 6u, (byte)c.A0);
							c.V1 = c.V1 >> 1;
							c.V0 = c.V0 - c.V1;
							c.V0 = c.V0 - 4u;
						}
						else
						{
							c.V1 = sm.ReadU16(c.S0 + 130u);
							c.V0 = sm.ReadU16(c.S0 + 6u);
							sm.WriteU8(c.A1 + 41u, (byte)c.A0);
							sm.WriteU8(c.A1 + 29u, (byte)c.A0);
							sm.WriteU8(c.A1 + 17u, (byte)c.A0);
							sm.WriteU8(c.A1 + 5u, (byte)c.A0);
							c.V1 = c.V1 >> 1;
							c.V0 = c.V0 + c.V1;
							c.V0 = c.V0 + 4u;
						}
						sm.WriteU16(c.A1 + 46u, (ushort)c.V0);
						sm.WriteU16(c.A1 + 34u, (ushort)c.V0);
						sm.WriteU16(c.A1 + 22u, (ushort)c.V0);
						sm.WriteU16(c.A1 + 10u, (ushort)c.V0);
						c.V0 = 508u;
						sm.WriteU16(c.A1 + 38u, (ushort)c.V0);
						c.V0 = 17u;
						sm.WriteU16(c.A1 + 50u, (ushort)c.V0);
					}
					c.A1 = sm.ReadU32(c.A1 + 0u);
					if (c.A1 == 0u)
					{
						break;
					}
					c.A2 = c.A2 + 1u;
				}
				while (true);
				c.A2 = c.A2 + 1u;
			}
			// The layout pass ends by moving to step 2.
			c.V0 = sm.ReadU16(c.S0 + 44u);
			c.V0 = c.V0 + 1u;
			goto store_step;
		step_text:
			c.V0 = sm.ReadU16(c.S0 + 128u);
			c.V1 = sm.ReadU16(c.S0 + 130u);
			c.V0 = c.V0 >> 1;
			var area = (ulong)((long)((int)c.V0) * (long)((int)c.V1));
			c.LO = (uint)(area >> 0);
			c.HI = (uint)(area >> 0 + 32);
			c.S2 = 2148007936u;
			c.S2 = c.S2 - 4124u;
			c.S1 = c.S2;
			c.A0 = sm.ReadU32(c.S0 + 124u);
			c.A2 = 0u;
			c.V0 = c.LO;
			if ((int)c.V0 <= 0)
			{
				sm.WriteU16(c.SP + 40u, 0);
			}
			else
			{
				sm.WriteU16(c.SP + 40u, 0);
				do
				{
					Interrupts.Poll(c, m);
					sm.WriteU8(c.S1 + 0u, 0);
					c.V0 = sm.ReadU16(c.S0 + 128u);
					c.V1 = sm.ReadU16(c.S0 + 130u);
					c.V0 = c.V0 >> 1;
					var product = (ulong)((long)((int)c.V0) * (long)((int)c.V1));
					c.LO = (uint)(product >> 0);
					c.HI = (uint)(product >> 0 + 32);
					c.A2 = c.A2 + 1u;
					c.V0 = c.LO;
					var count = c.A2;
					var total = c.V0;
					c.V0 = (uint)((int)count < (int)total ? 1 : 0);
					if (c.V0 == 0u)
					{
						break;
					}
					c.S1 = c.S1 + 1u;
				}
				while (true);
				c.S1 = c.S1 + 1u;
				c.S1 = c.S2;
			}
			// Walks the text until a zero byte. Byte 1 resets the column word at SP+40 and sets S1
			// to S2 + width*8, counted from the buffer start. Any other byte goes to BO2_BlitChar
			// with A1 = column word, A2 = S1 and A3 = width/2, and its V0 becomes the next text
			// pointer.
			c.S3 = 1u;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.V0 = sm.ReadU8(c.A0 + 0u);
				if (c.V0 == 0u)
				{
					c.A1 = 0u;
					break;
				}
				c.A1 = 0u;
				if (c.V0 != c.S3)
				{
					c.A1 = c.SP + 40u;
				}
				else
				{
					c.A1 = c.SP + 40u;
					c.V0 = sm.ReadU16(c.S0 + 128u);
					c.A0 = c.A0 + 1u;
					sm.WriteU16(c.SP + 40u, 0);
					c.V0 = c.V0 << 3;
					c.S1 = c.S2 + c.V0;
					continue;
				}
				c.A3 = sm.ReadU16(c.S0 + 128u);
				c.A2 = c.S1;
				c.A3 = c.A3 >> 1;
				c.RA = 2149246696u;
				SoTN_bo2.BO2_BlitChar(c, m);
				c.A0 = c.V0;
			}
			// Passes the buffer in A0, and 384, width and height at SP+16..24, to LoadTPage, then
			// falls into advance_step.
			c.A0 = c.S2;
			c.V0 = 384u;
			sm.WriteU32(c.SP + 16u, c.V0);
			c.V0 = sm.ReadU16(c.S0 + 128u);
			c.A2 = 0u;
			sm.WriteU32(c.SP + 20u, c.V0);
			c.V0 = sm.ReadU16(c.S0 + 130u);
			c.A3 = 0u;
			sm.WriteU32(c.SP + 24u, c.V0);
			c.RA = 2149246744u;
			SoTN_main.LoadTPage(c, m);
			goto advance_step;
		step_expand:
			c.V0 = sm.ReadU16(c.S0 + 134u);
			c.V1 = sm.ReadU32(c.S0 + 100u);
			c.V0 = c.V0 + 1u;
			sm.WriteU16(c.S0 + 134u, (ushort)c.V0);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.At = 2148007936u;
			c.At = c.At + c.V0;
			// Unlike steps 0 and 1, the first node pointer here is read from the slot word rather
			// than taken as the slot address.
			c.A1 = sm.ReadU32(c.At + 28652u);
			if (c.A1 == 0u)
			{
				c.A2 = 0u;
			}
			else
			{
				c.A2 = 0u;
				do
				{
					Interrupts.Poll(c, m);
					if (c.A2 == 0u)
					{
						c.V0 = sm.ReadU16(c.S0 + 130u);
						c.V1 = sm.ReadU16(c.S0 + 134u);
						c.V0 = c.V0 + 8u;
						var product = (ulong)((long)((int)c.V0) * (long)((int)c.V1));
						c.LO = (uint)(product >> 0);
						c.HI = (uint)(product >> 0 + 32);
						// offset = (height+8)*counter/8, where adding 7 makes the shift round
						// negatives toward zero; height 16 at counter 3 gives 24*3/8 = 9.
						c.V0 = c.LO;
						if ((int)c.V0 < 0)
						{
							c.V0 = c.V0 + 7u;
						}
						c.V0 = (uint)((int)c.V0 >> 3);
						c.V1 = sm.ReadU16(c.A1 + 10u);
						c.A0 = sm.ReadU8(c.A1 + 18u);
						var top = c.V1;
						var offset = c.V0;
						// The first node's fields 34 and 46 become its field 10 plus the offset,
						// and byte 18 drops by 16 and is copied to byte 6.
						c.V1 = top + offset;
						c.A0 = c.A0 - 16u;
						sm.WriteU16(c.A1 + 46u, (ushort)c.V1);
						sm.WriteU16(c.A1 + 34u, (ushort)c.V1);
						sm.WriteU8(c.A1 + 18u, (byte)c.A0);
						sm.WriteU8(c.A1 + 6u, (byte)c.A0);
					}
					else
					{
						c.V0 = sm.ReadU16(c.S0 + 130u);
						c.V1 = sm.ReadU16(c.S0 + 134u);
						c.V0 = c.V0 + 8u;
						var product = (ulong)((long)((int)c.V0) * (long)((int)c.V1));
						c.LO = (uint)(product >> 0);
						c.HI = (uint)(product >> 0 + 32);
						c.V0 = c.LO;
						if ((int)c.V0 < 0)
						{
							c.V0 = c.V0 + 7u;
						}
						c.V0 = (uint)((int)c.V0 >> 3);
						c.V1 = sm.ReadU16(c.A1 + 34u);
						c.A0 = sm.ReadU8(c.A1 + 41u);
						var bottom = c.V1;
						var offset = c.V0;
						// Every later node's fields 10 and 22 become its field 34 minus the
						// offset, and byte 41 drops by 16 and is copied to byte 29.
						c.V1 = bottom - offset;
						c.A0 = c.A0 - 16u;
						sm.WriteU16(c.A1 + 22u, (ushort)c.V1);
						sm.WriteU16(c.A1 + 10u, (ushort)c.V1);
						sm.WriteU8(c.A1 + 41u, (byte)c.A0);
						sm.WriteU8(c.A1 + 29u, (byte)c.A0);
					}
					c.A1 = sm.ReadU32(c.A1 + 0u);
					if (c.A1 == 0u)
					{
						break;
					}
					c.A2 = c.A2 + 1u;
				}
				while (true);
				c.A2 = c.A2 + 1u;
			}
			c.V1 = sm.ReadU16(c.S0 + 134u);
			c.V0 = 8u;
			// Stays in step 3 until the counter equals exactly 8.
			if (c.V1 != c.V0)
			{
				goto epilogue;
			}
		advance_step:
			c.V0 = sm.ReadU16(c.S0 + 44u);
			sm.WriteU16(c.S0 + 134u, 0);
			c.V0 = c.V0 + 1u;
		store_step:
			sm.WriteU16(c.S0 + 44u, (ushort)c.V0);
			goto epilogue;
		step_wait:
			c.V1 = sm.ReadU32(c.S0 + 100u);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.At = 2148007936u;
			c.At = c.At + c.V0;
			sm.WriteU16(c.At + 28702u, 0);
			c.V0 = sm.ReadU16(c.S0 + 134u);
			c.V0 = c.V0 + 1u;
			sm.WriteU16(c.S0 + 134u, (ushort)c.V0);
			c.V1 = sm.ReadU16(c.S0 + 134u);
			c.V0 = sm.ReadU16(c.S0 + 48u);
			var time = c.V0;
			var len = c.V1;
			// Once the counter is above the limit at offset 48, calls the routine at 2149231240
			// with the entity in A0; with the default of 96, the first such call comes at 97. The
			// step is not changed here.
			c.V0 = (uint)(time < len ? 1 : 0);
			if (c.V0 != 0u)
			{
				c.A0 = c.S0;
				c.RA = 2149247100u;
				Dispatcher.Call(c, m, 2149231240u);
			}
		}
	epilogue:
		c.RA = sm.ReadU32(c.SP + 72u);
		c.S3 = sm.ReadU32(c.SP + 68u);
		c.S2 = sm.ReadU32(c.SP + 64u);
		c.S1 = sm.ReadU32(c.SP + 60u);
		c.S0 = sm.ReadU32(c.SP + 56u);
		c.SP = c.SP + 80u;
	}
}
