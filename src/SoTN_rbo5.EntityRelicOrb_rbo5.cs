/*
 * Runs one entity through numbered stages: the halfword at entity offset 44 is the step, and a
 * jump table of code addresses picks the stage. Most stages build or animate a singly linked chain
 * of graphics primitives, whose head sits at a fixed base plus 52 times the index stored at entity
 * offset 100. The orb stages claim a slot and primitives, bob a value up and down, draw two
 * strings into a buffer with BlitChar_rbo5 and LoadTPage, grow a frame over eight calls, then show
 * it for a timed span before DestroyEntity_rbo5. While the step is below 2, BlinkItem_rbo5 is
 * called and short-lived sparkle quads are spawned among the chain's later primitives. A second
 * group of labels, reading entity fields through S0, sizes a box from a width/height header,
 * renders its text, opens it and later destroys it; timers at offsets 124 to 134 carry progress
 * between calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
/// <summary>
/// Takes the entity's address in A0; control moves between labels with goto, so every stage lives
/// in this one body.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityRelicOrb_rbo5(CpuContext c, IMemory m)
{
	PSMemory mem = ((PSMemory)m);
	// Reserves an 80-byte frame; RA and S0 through S5 are saved at SP+48 to SP+72 so Epilogue can
	// restore them.
	c.SP = (c.SP - 80);
	mem.WriteU32((c.SP + 52), c.S1);
	// S1 keeps the entity address for the orb stages, UpdateOrb and the sparkle code.
	c.S1 = c.A0;
	mem.WriteU32((c.SP + 72), c.RA);
	mem.WriteU32((c.SP + 68), c.S5);
	mem.WriteU32((c.SP + 64), c.S4);
	mem.WriteU32((c.SP + 60), c.S3);
	mem.WriteU32((c.SP + 56), c.S2);
	mem.WriteU32((c.SP + 48), c.S0);
	// Offset 48 holds the item index in its low 15 bits; offset 44 is the current step.
	c.V0 = mem.ReadU16((c.S1 + 48));
	c.V1 = mem.ReadU16((c.S1 + 44));
	if(c.V1 == 0)
	{
		// S4 is the item index; it indexes a per-item flag byte table and a table of 16-byte
		// records below.
		c.S4 = (c.V0 & 32767);
	}
	else
	{
		c.S4 = (c.V0 & 32767);
		// For steps 1 to 4, a nonzero byte at offset 72 rewrites the step to 5 and reloads it, so
		// dispatch goes straight to step 5; steps of 5 and up skip this check.
		c.V0 = c.V1 < 5 ? 1u : 0u;
		if(c.V0 == 0)
		{
			c.V0 = c.V1 < 10 ? 1u : 0u;
			goto StepRangeCheck;
		}
		c.V0 = c.V1 < 10 ? 1u : 0u;
		c.V0 = mem.ReadU8((c.S1 + 72));
		if(c.V0 == 0)
		{
			c.V0 = 5;
		}
		else
		{
			c.V0 = 5;
			mem.WriteU16((c.S1 + 44), (ushort)(c.V0));
			c.V1 = mem.ReadU16((c.S1 + 44));
		}
	}
	// Only steps 0 to 9 are looked up in the jump table.
	c.V0 = c.V1 < 10 ? 1u : 0u;
StepRangeCheck:
	if(c.V0 == 0)
	{
		// A step of 10 or more does no stage work and goes straight to UpdateOrb.
		c.V0 = (c.V1 << 2);
		goto UpdateOrb;
	}
	// Each table entry is a 32-bit code address at step*4 past the table start; for step 3 the
	// word at byte offset 12 is read and compared against the known label addresses.
	c.V0 = (c.V1 << 2);
	c.At = 2149253120;
	c.At = (c.At + c.V0);
	c.V0 = mem.ReadU32((c.At + 11548));
	switch(c.V0)
	{
		case 2149300824: goto StepInit;
		case 2149301288: goto StepFloat;
		case 2149301384: goto StepPickedUp;
		case 2149301832: goto StepRenderName;
		case 2149302032: goto StepOpenBox;
		case 2149302208: goto StepExpandBox;
		case 2149302584: goto StepShowName;
		case 2149302936: goto UpdateOrb;
		case 2149303816: goto BoxInit;
		case 2149304044: goto BoxPrims;
		case 2149304520: goto BoxRenderText;
		case 2149304736: goto BoxOpen;
		case 2149304996: goto BoxWait;
	}
	// A table word that matches none of the labels is invoked as code through Dispatcher.Call, and
	// the method returns right after it.
	Dispatcher.Call(c, m, c.V0);
	return;
// Bit 0 of this item's flag byte makes the entity destroy itself at once, before any slot or
// primitive is taken.
StepInit:
	c.V0 = (c.S4 & 65535);
	c.At = 2148073472;
	c.At = (c.At + c.V0);
	c.V0 = mem.ReadU8((c.At + 31076));
	c.V0 = (c.V0 & 1);
	if(c.V0 != 0)
	{
		goto Destroy;
	}
	// InitializeEntity_rbo5 gets a fixed data pointer in A0; S0 starts the slot search at index 0.
	c.A0 = 2149056512;
	c.A0 = (c.A0 + 964);
	c.S0 = 0;
	c.RA = 2149300872;
	InitializeEntity_rbo5(c, m);
	// S5 points at an array of halfword slot entries; a zero entry is free, and SlotFound marks a
	// claimed one with 16.
	c.S5 = 2149384192;
	c.S5 = (c.S5 + 17352);
	c.V0 = (c.S0 << 16);
	while(true)
	{
		Interrupts.Poll(c, m);
		// The shift pair sign-extends the 16-bit slot index and doubles it, giving the halfword
		// offset into the slot array.
		c.V0 = (uint)((int)(c.V0) >> 15);
		c.V0 = (c.V0 + c.S5);
		c.V0 = mem.ReadU16(c.V0);
		if(c.V0 == 0)
		{
			c.V0 = (c.S0 + 1);
			goto SlotSearchDone;
		}
		c.V0 = (c.S0 + 1);
		c.S0 = c.V0;
		c.V0 = (c.V0 << 16);
		c.V0 = (uint)((int)(c.V0) >> 16);
		// The search gives up after index 30; when no entry is free, S0 ends at 31.
		c.V0 = (int)(c.V0) < 31 ? 1u : 0u;
		if(c.V0 == 0)
		{
			break;
		}
		c.V0 = (c.S0 << 16);
	}
	c.V0 = (c.S0 << 16);
SlotSearchDone:
	c.V0 = (c.S0 << 16);
	// S3 is the sign-extended slot index, and 31 means no free slot was found.
	c.S3 = (uint)((int)(c.V0) >> 16);
	c.V0 = (int)(c.S3) < 31 ? 1u : 0u;
	if(c.V0 == 0)
	{
		c.A0 = 4;
	}
	else
	{
		// A function pointer read from a fixed table is called with 4 and 7; its 16-bit result is
		// the first primitive index, and -1 means none was returned.
		c.A0 = 4;
		c.V0 = 2147745792;
		c.V0 = mem.ReadU32((c.V0 - 14408));
		c.A1 = 7;
		c.RA = 2149300972;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = (c.V0 << 16);
		c.S2 = (uint)((int)(c.V0) >> 16);
		c.V0 = 4294967295;
		if(c.S2 != c.V0)
		{
			c.V1 = 8388608;
			goto SlotFound;
		}
		c.V1 = 8388608;
	}
	// With no free slot or no primitives the step is reset to 0, so the next call runs StepInit
	// again.
	mem.WriteU16((c.S1 + 44), (ushort)(0));
	goto Epilogue;
// Stores the primitive index at offset 100 and the slot at 140, sets bit 0x800000 in the flags
// word at 52, and marks the slot as taken with 16.
SlotFound:
	c.V0 = mem.ReadU32((c.S1 + 52));
	mem.WriteU32((c.S1 + 100), c.S2);
	mem.WriteU16((c.S1 + 140), (ushort)(c.S0));
	c.V0 = (c.V0 | c.V1);
	mem.WriteU32((c.S1 + 52), c.V0);
	c.V0 = (c.S3 << 1);
	c.V0 = (c.V0 + c.S5);
	c.V1 = 16;
	mem.WriteU16(c.V0, (ushort)(c.V1));
	// A0 and A1 come from halfwords 8 and 10 of this item's 16-byte record; they and the slot
	// index in A2 go to another function read from a fixed pointer table.
	c.V1 = 2147745792;
	c.V1 = mem.ReadU32((c.V1 - 14256));
	c.V0 = (c.S4 << 4);
	c.V0 = (c.V0 + c.V1);
	c.A0 = mem.ReadU16((c.V0 + 8));
	c.A1 = mem.ReadU16((c.V0 + 10));
	c.V0 = 2147745792;
	c.V0 = mem.ReadU32((c.V0 - 14292));
	c.A2 = c.S3;
	c.RA = 2149301080;
	Dispatcher.Call(c, m, c.V0);
	// The shift-and-add chain multiplies the primitive index by 52, as ((3i)*4 + i)*4; for index 5
	// that is 260, the byte offset of its primitive in the array.
	c.V0 = (c.S2 << 1);
	c.V0 = (c.V0 + c.S2);
	c.V0 = (c.V0 << 2);
	c.V0 = (c.V0 + c.S2);
	c.V0 = (c.V0 << 2);
	c.V1 = 2148007936;
	c.V1 = (c.V1 + 28652);
	c.A2 = (c.V0 + c.V1);
	if(c.A2 == 0)
	{
		c.A3 = 0;
	}
	else
	{
		c.A3 = 0;
		// Texture values come from the slot: for slot 10, slot&7 gives 32, so T0=33 and A1=47;
		// slot&24 gives 16, so A0=145 and V1=159; and T1=474.
		c.T3 = 8;
		c.T2 = 26;
		c.T1 = (c.S0 + 464);
		c.V1 = c.S0;
		c.V0 = (c.V1 & 7);
		c.V0 = (c.V0 << 4);
		c.T0 = (c.V0 | 1);
		c.A1 = (c.V0 | 15);
		c.V1 = (c.V1 & 24);
		c.V1 = (c.V1 << 1);
		c.A0 = (c.V1 | 129);
		c.V1 = (c.V1 | 143);
		while(true)
		{
			Interrupts.Poll(c, m);
			// Only the first primitive in the chain gets these texture bytes and mode 6 at offset
			// 50; every later one gets mode 8, the value the sparkle code treats as free.
			if(c.A3 == 0)
			{
				c.V0 = 6;
			}
			else
			{
				c.V0 = 6;
				mem.WriteU16((c.A2 + 50), (ushort)(c.T3));
				goto InitPrimNext;
			}
			mem.WriteU16((c.A2 + 26), (ushort)(c.T2));
			mem.WriteU16((c.A2 + 14), (ushort)(c.T1));
			mem.WriteU8((c.A2 + 36), (byte)(c.T0));
			mem.WriteU8((c.A2 + 12), (byte)(c.T0));
			mem.WriteU8((c.A2 + 48), (byte)(c.A1));
			mem.WriteU8((c.A2 + 24), (byte)(c.A1));
			mem.WriteU8((c.A2 + 25), (byte)(c.A0));
			mem.WriteU8((c.A2 + 13), (byte)(c.A0));
			mem.WriteU8((c.A2 + 49), (byte)(c.V1));
			mem.WriteU8((c.A2 + 37), (byte)(c.V1));
			mem.WriteU16((c.A2 + 50), (ushort)(c.V0));
		// Every primitive gets 126 at offset 38, then the walk follows the next pointer at offset
		// 0 until it is null.
		InitPrimNext:
			c.V0 = 126;
			mem.WriteU16((c.A2 + 38), (ushort)(c.V0));
			c.A2 = mem.ReadU32(c.A2);
			if(c.A2 == 0)
			{
				break;
			}
			c.A3 = (c.A3 + 1);
		}
		c.A3 = (c.A3 + 1);
	}
	// Truncated to 16 bits this writes 0x8000 to offset 4; offset 12 gets 16384, the half-period
	// counter at 144 starts at 64, and the speed at 148 starts at -512.
	c.V0 = 4294934528;
	mem.WriteU16((c.S1 + 4), (ushort)(c.V0));
	c.V0 = 16384;
	mem.WriteU32((c.S1 + 12), c.V0);
	c.V0 = 64;
	mem.WriteU16((c.S1 + 144), (ushort)(c.V0));
	c.V0 = 4294966784;
	mem.WriteU32((c.S1 + 148), c.V0);
	goto UpdateOrb;
// Adds the speed at 148 to the 32-bit value at 12 on each call; when the counter at 144 hits 0 it
// is reset to 64 and the speed is negated, so over 64 calls the value drops by 32768 and over the
// next 64 it rises back.
StepFloat:
	c.V0 = mem.ReadU32((c.S1 + 12));
	c.V1 = mem.ReadU16((c.S1 + 144));
	c.A0 = mem.ReadU32((c.S1 + 148));
	c.V1 = (c.V1 - 1);
	c.V0 = (c.V0 + c.A0);
	mem.WriteU16((c.S1 + 144), (ushort)(c.V1));
	c.V1 = (c.V1 & 65535);
	if(c.V1 != 0)
	{
		mem.WriteU32((c.S1 + 12), c.V0);
	}
	else
	{
		mem.WriteU32((c.S1 + 12), c.V0);
		c.V0 = mem.ReadU32((c.S1 + 148));
		c.V1 = 64;
		mem.WriteU16((c.S1 + 144), (ushort)(c.V1));
		c.V0 = (0u - c.V0);
		mem.WriteU32((c.S1 + 148), c.V0);
	}
	c.RA = 2149301352;
	// Calls a fixed code address, then writes 16 into this entity's slot entry again, using the
	// slot index saved at offset 140.
	Dispatcher.Call(c, m, 2149290172);
	c.V0 = (uint)(short)(mem.ReadU16((c.S1 + 140)));
	c.V1 = 16;
	c.V0 = (c.V0 << 1);
	c.At = 2149384192;
	c.At = (c.At + c.V0);
	mem.WriteU16((c.At + 17352), (ushort)(c.V1));
	goto UpdateOrb;
// A pointer read from a fixed table is called with the item index and 8192.
StepPickedUp:
	c.S0 = (c.S4 & 65535);
	c.A0 = c.S0;
	c.V0 = 2147745792;
	c.V0 = mem.ReadU32((c.V0 - 14264));
	c.A1 = 8192;
	c.RA = 2149301412;
	Dispatcher.Call(c, m, c.V0);
	// Both paths reach ClearMessageArea with A0 pointing at the stack rectangle at SP+32 and A1
	// zero.
	c.V0 = c.S0 < 22 ? 1u : 0u;
	if(c.V0 != 0)
	{
		c.A0 = (c.SP + 32);
	}
	else
	{
		c.A0 = (c.SP + 32);
		c.V0 = c.S0 < 20 ? 1u : 0u;
		if(c.V0 == 0)
		{
			c.A1 = 0;
			goto ClearMessageArea;
		}
		c.A1 = 0;
		c.At = 2148073472;
		c.At = (c.At + c.S0);
		c.V0 = mem.ReadU8((c.At + 31076));
		c.V0 = (c.V0 ^ 2);
		c.At = 2148073472;
		c.At = (c.At + c.S0);
		mem.WriteU8((c.At + 31076), (byte)(c.V0));
	}
	c.A1 = 0;
// Sets bit 0x10000 in the flags word, then passes ClearImage a rectangle at x 0, y 256, 64 wide
// and 16 tall, with zero color arguments.
ClearMessageArea:
	c.A2 = 0;
	c.A3 = 0;
	c.V0 = mem.ReadU32((c.S1 + 52));
	c.V1 = 65536;
	c.V0 = (c.V0 | c.V1);
	mem.WriteU32((c.S1 + 52), c.V0);
	c.V0 = 256;
	mem.WriteU16((c.SP + 34), (ushort)(c.V0));
	c.V0 = 64;
	mem.WriteU16((c.SP + 36), (ushort)(c.V0));
	c.V0 = 16;
	mem.WriteU16((c.SP + 32), (ushort)(0));
	mem.WriteU16((c.SP + 38), (ushort)(c.V0));
	c.RA = 2149301528;
	SoTN_main.ClearImage(c, m);
	// Walks the first three primitives, starting at the head itself; T0 is a shared 16, and A0 and
	// A1 hold the 128 and 167 point used by the later two.
	c.A3 = 0;
	c.T0 = 16;
	c.A0 = 128;
	c.V1 = mem.ReadU32((c.S1 + 100));
	c.A1 = 167;
	c.V0 = (c.V1 << 1);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.V1 = 2148007936;
	c.V1 = (c.V1 + 28652);
	c.A2 = (c.V0 + c.V1);
	do
	{
		Interrupts.Poll(c, m);
		// The first primitive becomes a mode-8 sprite at 16,160 with a 240 by 16 source area; the
		// other two become mode-17 quads collapsed onto the point 128,167 with zeroed color bytes.
		if(c.A3 != 0)
		{
			c.V0 = 3;
		}
		else
		{
			c.V0 = 3;
			c.V0 = 6;
			mem.WriteU8((c.A2 + 7), (byte)(c.V0));
			c.V0 = 160;
			mem.WriteU16((c.A2 + 10), (ushort)(c.V0));
			c.V0 = 240;
			mem.WriteU8((c.A2 + 24), (byte)(c.V0));
			c.V0 = 417;
			mem.WriteU16((c.A2 + 14), (ushort)(c.V0));
			c.V0 = 510;
			mem.WriteU16((c.A2 + 38), (ushort)(c.V0));
			c.V0 = 8;
			mem.WriteU16((c.A2 + 26), (ushort)(c.T0));
			mem.WriteU16((c.A2 + 8), (ushort)(c.T0));
			mem.WriteU8((c.A2 + 12), (byte)(0));
			mem.WriteU8((c.A2 + 13), (byte)(0));
			mem.WriteU8((c.A2 + 25), (byte)(c.T0));
			goto PrimSetDrawMode;
		}
		mem.WriteU8((c.A2 + 7), (byte)(c.V0));
		c.V0 = 1;
		mem.WriteU16((c.A2 + 44), (ushort)(c.A0));
		mem.WriteU16((c.A2 + 32), (ushort)(c.A0));
		mem.WriteU16((c.A2 + 20), (ushort)(c.A0));
		mem.WriteU16((c.A2 + 8), (ushort)(c.A0));
		mem.WriteU16((c.A2 + 46), (ushort)(c.A1));
		mem.WriteU16((c.A2 + 34), (ushort)(c.A1));
		mem.WriteU16((c.A2 + 22), (ushort)(c.A1));
		mem.WriteU16((c.A2 + 10), (ushort)(c.A1));
		mem.WriteU8((c.A2 + 40), (byte)(0));
		mem.WriteU8((c.A2 + 28), (byte)(0));
		mem.WriteU8((c.A2 + 16), (byte)(0));
		mem.WriteU8((c.A2 + 4), (byte)(0));
		mem.WriteU8((c.A2 + 41), (byte)(0));
		mem.WriteU8((c.A2 + 29), (byte)(0));
		mem.WriteU8((c.A2 + 17), (byte)(0));
		mem.WriteU8((c.A2 + 5), (byte)(0));
		mem.WriteU8((c.A2 + 42), (byte)(0));
		mem.WriteU8((c.A2 + 30), (byte)(0));
		mem.WriteU8((c.A2 + 18), (byte)(0));
		// The second primitive gets 128 in the bytes at 6, 18, 30 and 42, and the third gets 128
		// in the bytes at 5, 17, 29 and 41.
		if(c.A3 != c.V0)
		{
			mem.WriteU8((c.A2 + 6), (byte)(0));
		}
		else
		{
			mem.WriteU8((c.A2 + 6), (byte)(0));
			mem.WriteU8((c.A2 + 42), (byte)(c.A0));
			mem.WriteU8((c.A2 + 30), (byte)(c.A0));
			mem.WriteU8((c.A2 + 18), (byte)(c.A0));
			mem.WriteU8((c.A2 + 6), (byte)(c.A0));
			goto PrimColorDone;
		}
		mem.WriteU8((c.A2 + 41), (byte)(c.A0));
		mem.WriteU8((c.A2 + 29), (byte)(c.A0));
		mem.WriteU8((c.A2 + 17), (byte)(c.A0));
		mem.WriteU8((c.A2 + 5), (byte)(c.A0));
	PrimColorDone:
		c.V0 = 509;
		mem.WriteU16((c.A2 + 38), (ushort)(c.V0));
		c.V0 = 17;
	PrimSetDrawMode:
		mem.WriteU16((c.A2 + 50), (ushort)(c.V0));
		c.A2 = mem.ReadU32(c.A2);
		c.A3 = (c.A3 + 1);
		c.V0 = (int)(c.A3) < 3 ? 1u : 0u;
	}
	while(c.V0 != 0);
	// Advances the step by one through StoreStep.
	c.V0 = mem.ReadU16((c.S1 + 44));
	c.V0 = (c.V0 + 1);
	goto StoreStep;
// Zeroes 3072 bytes of the buffer at S3, because A3 counts from 3071 down past 0.
StepRenderName:
	c.S0 = 0;
	c.S3 = 2148007936;
	c.S3 = (c.S3 - 4124);
	c.V0 = c.S3;
	c.A0 = 2149056512;
	c.A0 = mem.ReadU32((c.A0 + 4144));
	c.A3 = 3071;
	mem.WriteU16((c.SP + 40), (ushort)(0));
	while(true)
	{
		Interrupts.Poll(c, m);
		mem.WriteU8(c.V0, (byte)(0));
		c.A3 = (c.A3 - 1);
		if((int)(c.A3) < 0)
		{
			break;
		}
		c.V0 = (c.V0 + 1);
	}
	c.V0 = (c.V0 + 1);
	// SP+40 is the pen position that BlitChar_rbo5 updates, and it starts at 0.
	mem.WriteU16((c.SP + 40), (ushort)(0));
	c.S2 = (c.S4 << 4);
	// Each character is drawn by BlitChar_rbo5 into the buffer with 192 in A3, and the returned V0
	// is the next string pointer. The first zero byte switches A0 to the string pointed to by word
	// 0 of this item's 16-byte record, and the second zero byte ends the loop, so the two strings
	// are drawn one after the other.
	while(true)
	{
		Interrupts.Poll(c, m);
		c.V0 = mem.ReadU8(c.A0);
		if(c.V0 != 0)
		{
			c.A1 = (c.SP + 40);
		}
		else
		{
			c.A1 = (c.SP + 40);
			if(c.S0 != 0)
			{
				c.S0 = 1;
				break;
			}
			c.S0 = 1;
			c.V0 = 2147745792;
			c.V0 = mem.ReadU32((c.V0 - 14256));
			c.V0 = (c.S2 + c.V0);
			c.A0 = mem.ReadU32(c.V0);
			continue;
		}
		c.A2 = c.S3;
		c.A3 = 192;
		c.RA = 2149301952;
		BlitChar_rbo5(c, m);
		c.A0 = c.V0;
	}
	// Uploads the buffer with LoadTPage, passing 256, 384 and 16 in the stack argument slots and
	// zeros in A1 to A3.
	c.A0 = c.S3;
	c.A1 = 0;
	c.A2 = 0;
	c.A3 = 0;
	c.V0 = 256;
	mem.WriteU32((c.SP + 16), c.V0);
	c.V0 = 384;
	mem.WriteU32((c.SP + 20), c.V0);
	c.V0 = 16;
	mem.WriteU32((c.SP + 24), c.V0);
	c.RA = 2149302004;
	SoTN_main.LoadTPage(c, m);
	// Resets the timer at 124, saves the final pen position at 126 for StepShowName, and moves to
	// the next step.
	c.V0 = mem.ReadU16((c.S1 + 44));
	mem.WriteU16((c.S1 + 124), (ushort)(0));
	c.V1 = mem.ReadU16((c.SP + 40));
	c.V0 = (c.V0 + 1);
	mem.WriteU16((c.S1 + 126), (ushort)(c.V1));
	mem.WriteU16((c.S1 + 44), (ushort)(c.V0));
	goto UpdateOrb;
// Starts from the head's next pointer, so it works on the second and third primitives; each call
// moves their halfwords at 22 and 46 apart (by 4 and 2, then by 2 and 4) and the pair at 32/44 or
// 8/20 apart by 3 each way.
StepOpenBox:
	c.V1 = mem.ReadU32((c.S1 + 100));
	c.A3 = 0;
	c.V0 = (c.V1 << 1);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.At = 2148007936;
	c.At = (c.At + c.V0);
	c.A2 = mem.ReadU32((c.At + 28652));
	do
	{
		Interrupts.Poll(c, m);
		if(c.A3 == 0)
		{
			c.A0 = mem.ReadU16((c.A2 + 22));
			c.A1 = mem.ReadU16((c.A2 + 46));
			c.V0 = mem.ReadU16((c.A2 + 32));
			c.V1 = mem.ReadU16((c.A2 + 44));
			c.A0 = (c.A0 - 4);
			c.A1 = (c.A1 + 2);
			c.V0 = (c.V0 - 3);
			c.V1 = (c.V1 + 3);
			mem.WriteU16((c.A2 + 32), (ushort)(c.V0));
			mem.WriteU16((c.A2 + 44), (ushort)(c.V1));
		}
		else
		{
			c.A0 = mem.ReadU16((c.A2 + 22));
			c.A1 = mem.ReadU16((c.A2 + 46));
			c.V0 = mem.ReadU16((c.A2 + 8));
			c.V1 = mem.ReadU16((c.A2 + 20));
			c.A0 = (c.A0 - 2);
			c.A1 = (c.A1 + 4);
			c.V0 = (c.V0 - 3);
			c.V1 = (c.V1 + 3);
			mem.WriteU16((c.A2 + 8), (ushort)(c.V0));
			mem.WriteU16((c.A2 + 20), (ushort)(c.V1));
		}
		mem.WriteU16((c.A2 + 22), (ushort)(c.A0));
		mem.WriteU16((c.A2 + 10), (ushort)(c.A0));
		mem.WriteU16((c.A2 + 46), (ushort)(c.A1));
		mem.WriteU16((c.A2 + 34), (ushort)(c.A1));
		c.A2 = mem.ReadU32(c.A2);
		c.A3 = (c.A3 + 1);
		c.V0 = (int)(c.A3) < 2 ? 1u : 0u;
	}
	while(c.V0 != 0);
	// Shares AdvanceTimer with StepExpandBox, so this stage lasts eight calls.
	goto AdvanceTimer;
// With the timer t at 124: V1 = 12*(t+1), T1 = 128-V1, T0 = 128+V1, and A0 starts as 120*t.
StepExpandBox:
	c.A3 = 0;
	c.A2 = 2454257664;
	c.A1 = mem.ReadU16((c.S1 + 124));
	c.A2 = (c.A2 | 9363);
	c.V0 = (c.A1 + 1);
	c.V1 = (c.V0 << 1);
	c.V1 = (c.V1 + c.V0);
	c.V1 = (c.V1 << 2);
	c.A0 = (c.A1 << 4);
	c.A0 = (c.A0 - c.A1);
	c.A0 = (c.A0 << 3);
	// Multiplying by 0x92492493, adding A0 to the high word, shifting right by 2 and subtracting
	// the sign bit divides A0 by 7; for t=3 this gives A0 = 360/7 = 51, V1 = 48, T1 = 80 and T0 =
	// 176.
	c.LO = (uint)(((long)((int)c.A0) * (long)((int)c.A2)));
	c.HI = (uint)((((long)((int)c.A0) * (long)((int)c.A2)) >> 32));
	c.V0 = 128;
	c.T1 = (c.V0 - c.V1);
	c.T0 = (c.V1 + 128);
	c.V1 = mem.ReadU32((c.S1 + 100));
	// A1 becomes 2*t, the byte offset into four fixed halfword tables whose entries, plus 167, set
	// the halfwords at 10/22 and 34/46.
	c.A1 = (c.A1 << 1);
	c.V0 = (c.V1 << 1);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.At = 2148007936;
	c.At = (c.At + c.V0);
	c.A2 = mem.ReadU32((c.At + 28652));
	c.V0 = c.HI;
	c.V0 = (c.V0 + c.A0);
	c.V0 = (uint)((int)(c.V0) >> 2);
	c.A0 = (uint)((int)(c.A0) >> 31);
	c.A0 = (c.V0 - c.A0);
	do
	{
		Interrupts.Poll(c, m);
		// The second primitive gets A0+104 and 152-A0 (155 and 101 for t=3) at 32 and 44, with T1
		// and T0 at 20 and 8, and loses 16 from bytes 42 and 30; the third and fourth take the
		// mirrored layout and lose 16 from bytes 17 and 5.
		if(c.A3 != 0)
		{
			c.V0 = (c.A0 + 104);
		}
		else
		{
			c.V0 = (c.A0 + 104);
			mem.WriteU16((c.A2 + 32), (ushort)(c.V0));
			c.V0 = 152;
			c.V0 = (c.V0 - c.A0);
			mem.WriteU16((c.A2 + 20), (ushort)(c.T1));
			mem.WriteU16((c.A2 + 8), (ushort)(c.T0));
			mem.WriteU16((c.A2 + 44), (ushort)(c.V0));
			c.At = 2149056512;
			c.At = (c.At + c.A1);
			c.V0 = mem.ReadU16((c.At + 4164));
			c.V0 = (c.V0 + 167);
			mem.WriteU16((c.A2 + 22), (ushort)(c.V0));
			mem.WriteU16((c.A2 + 10), (ushort)(c.V0));
			c.V0 = mem.ReadU8((c.A2 + 42));
			c.At = 2149056512;
			c.At = (c.At + c.A1);
			c.V1 = mem.ReadU16((c.At + 4148));
			c.V0 = (c.V0 - 16);
			c.V1 = (c.V1 + 167);
			mem.WriteU8((c.A2 + 42), (byte)(c.V0));
			mem.WriteU8((c.A2 + 30), (byte)(c.V0));
			goto ExpandPrimNext;
		}
		mem.WriteU16((c.A2 + 8), (ushort)(c.V0));
		c.V0 = 152;
		c.V0 = (c.V0 - c.A0);
		mem.WriteU16((c.A2 + 20), (ushort)(c.V0));
		mem.WriteU16((c.A2 + 44), (ushort)(c.T1));
		mem.WriteU16((c.A2 + 32), (ushort)(c.T0));
		c.At = 2149056512;
		c.At = (c.At + c.A1);
		c.V0 = mem.ReadU16((c.At + 4180));
		c.V0 = (c.V0 + 167);
		mem.WriteU16((c.A2 + 22), (ushort)(c.V0));
		mem.WriteU16((c.A2 + 10), (ushort)(c.V0));
		c.V0 = mem.ReadU8((c.A2 + 17));
		c.At = 2149056512;
		c.At = (c.At + c.A1);
		c.V1 = mem.ReadU16((c.At + 4196));
		c.V0 = (c.V0 - 16);
		c.V1 = (c.V1 + 167);
		mem.WriteU8((c.A2 + 17), (byte)(c.V0));
		mem.WriteU8((c.A2 + 5), (byte)(c.V0));
	ExpandPrimNext:
		mem.WriteU16((c.A2 + 46), (ushort)(c.V1));
		mem.WriteU16((c.A2 + 34), (ushort)(c.V1));
		c.A2 = mem.ReadU32(c.A2);
		c.A3 = (c.A3 + 1);
		c.V0 = (int)(c.A3) < 3 ? 1u : 0u;
	}
	while(c.V0 != 0);
// Counts calls in offset 124; on the eighth call it resets the timer to 0 and advances the step.
AdvanceTimer:
	c.V0 = mem.ReadU16((c.S1 + 124));
	c.V1 = 8;
	c.V0 = (c.V0 + 1);
	mem.WriteU16((c.S1 + 124), (ushort)(c.V0));
	c.V0 = (c.V0 & 65535);
	if(c.V0 != c.V1)
	{
		goto UpdateOrb;
	}
	c.V0 = mem.ReadU16((c.S1 + 44));
	mem.WriteU16((c.S1 + 124), (ushort)(0));
	c.V0 = (c.V0 + 1);
StoreStep:
	mem.WriteU16((c.S1 + 44), (ushort)(c.V0));
	goto UpdateOrb;
// Sets the head primitive's mode to 0 and its halfword at 8 to 128 minus the saved pen position,
// then counts the timer at 124; the entity is destroyed on the call where the count reaches 97.
StepShowName:
	c.V1 = mem.ReadU32((c.S1 + 100));
	c.V0 = (c.V1 << 1);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.V1 = 2148007936;
	c.V1 = (c.V1 + 28652);
	c.A2 = (c.V0 + c.V1);
	c.V1 = mem.ReadU16((c.S1 + 126));
	c.V0 = 128;
	mem.WriteU16((c.A2 + 50), (ushort)(0));
	c.V0 = (c.V0 - c.V1);
	mem.WriteU16((c.A2 + 8), (ushort)(c.V0));
	c.V0 = mem.ReadU16((c.S1 + 124));
	c.V0 = (c.V0 + 1);
	mem.WriteU16((c.S1 + 124), (ushort)(c.V0));
	c.V0 = mem.ReadU16((c.S1 + 124));
	c.V0 = c.V0 < 97 ? 1u : 0u;
	if(c.V0 != 0)
	{
		goto UpdateOrb;
	}
// StepInit also comes here when bit 0 of the item's flag byte is set.
Destroy:
	c.A0 = c.S1;
	c.RA = 2149302688;
	DestroyEntity_rbo5(c, m);
	goto Epilogue;
// Reached from the search in UpdateOrb with A2 at a primitive whose mode was 8; turns it into a
// 12-unit-wide mode-55 quad with color bytes of 128 and its age byte at 19 set to 0.
SparkleInit:
	Interrupts.Poll(c, m);
	c.V0 = 26;
	mem.WriteU16((c.A2 + 26), (ushort)(c.V0));
	c.V0 = 433;
	mem.WriteU16((c.A2 + 14), (ushort)(c.V0));
	c.V0 = 16;
	mem.WriteU8((c.A2 + 48), (byte)(c.V0));
	mem.WriteU8((c.A2 + 24), (byte)(c.V0));
	c.V0 = 80;
	mem.WriteU8((c.A2 + 25), (byte)(c.V0));
	mem.WriteU8((c.A2 + 13), (byte)(c.V0));
	c.V0 = 96;
	mem.WriteU8((c.A2 + 36), (byte)(0));
	mem.WriteU8((c.A2 + 12), (byte)(0));
	mem.WriteU8((c.A2 + 49), (byte)(c.V0));
	mem.WriteU8((c.A2 + 37), (byte)(c.V0));
	// Offset 130 is a sparkle counter, and its low three bits pick one of eight halfword offsets
	// from two fixed tables, added to the entity halfwords at 2 and 6, so successive sparkles
	// cycle through eight positions.
	c.V1 = mem.ReadU16((c.S1 + 130));
	c.S0 = mem.ReadU16((c.S1 + 2));
	c.V1 = (c.V1 & 7);
	c.V1 = (c.V1 << 1);
	c.At = 2149056512;
	c.At = (c.At + c.V1);
	c.V0 = mem.ReadU16((c.At + 4212));
	c.V0 = (c.S0 + c.V0);
	c.A0 = (c.V0 - 6);
	c.V0 = (c.V0 + 6);
	mem.WriteU16((c.A2 + 32), (ushort)(c.A0));
	mem.WriteU16((c.A2 + 8), (ushort)(c.A0));
	mem.WriteU16((c.A2 + 44), (ushort)(c.V0));
	mem.WriteU16((c.A2 + 20), (ushort)(c.V0));
	c.S0 = mem.ReadU16((c.S1 + 6));
	c.At = 2149056512;
	c.At = (c.At + c.V1);
	c.V1 = mem.ReadU16((c.At + 4228));
	c.V0 = 128;
	mem.WriteU8((c.A2 + 40), (byte)(c.V0));
	mem.WriteU8((c.A2 + 28), (byte)(c.V0));
	mem.WriteU8((c.A2 + 16), (byte)(c.V0));
	mem.WriteU8((c.A2 + 4), (byte)(c.V0));
	mem.WriteU8((c.A2 + 41), (byte)(c.V0));
	mem.WriteU8((c.A2 + 29), (byte)(c.V0));
	mem.WriteU8((c.A2 + 17), (byte)(c.V0));
	mem.WriteU8((c.A2 + 5), (byte)(c.V0));
	mem.WriteU8((c.A2 + 42), (byte)(c.V0));
	mem.WriteU8((c.A2 + 30), (byte)(c.V0));
	c.V1 = (c.S0 + c.V1);
	c.A0 = (c.V1 - 6);
	c.V1 = (c.V1 + 6);
	mem.WriteU16((c.A2 + 22), (ushort)(c.A0));
	mem.WriteU16((c.A2 + 10), (ushort)(c.A0));
	mem.WriteU16((c.A2 + 46), (ushort)(c.V1));
	mem.WriteU16((c.A2 + 34), (ushort)(c.V1));
	mem.WriteU8((c.A2 + 18), (byte)(c.V0));
	mem.WriteU8((c.A2 + 6), (byte)(c.V0));
	c.V0 = 127;
	mem.WriteU16((c.A2 + 38), (ushort)(c.V0));
	c.V0 = 55;
	mem.WriteU8((c.A2 + 19), (byte)(0));
	mem.WriteU16((c.A2 + 50), (ushort)(c.V0));
	goto SparkleNext;
// Only steps 0 and 1 call BlinkItem_rbo5 and spawn sparkles; later steps only age the sparkles
// that already exist.
UpdateOrb:
	c.V0 = mem.ReadU16((c.S1 + 44));
	c.V0 = c.V0 < 2 ? 1u : 0u;
	if(c.V0 == 0)
	{
		goto UpdateSparkles;
	}
	c.A1 = 2147745792;
	c.A1 = mem.ReadU16((c.A1 - 13928));
	c.A0 = c.S1;
	c.RA = 2149302972;
	BlinkItem_rbo5(c, m);
	// Follows three next pointers from the head, so A2 lands on the fourth primitive, the first
	// one used for sparkles.
	c.V0 = mem.ReadU32((c.S1 + 100));
	c.A3 = 2;
	c.V1 = (c.V0 << 1);
	c.V1 = (c.V1 + c.V0);
	c.V1 = (c.V1 << 2);
	c.V1 = (c.V1 + c.V0);
	c.V1 = (c.V1 << 2);
	c.V0 = 2148007936;
	c.V0 = (c.V0 + 28652);
	c.A2 = (c.V1 + c.V0);
	do
	{
		Interrupts.Poll(c, m);
		c.A2 = mem.ReadU32(c.A2);
		c.A3 = (c.A3 - 1);
	}
	while((int)(c.A3) >= 0);
	// While the countdown at 128 is nonzero it is decremented instead of spawning a sparkle.
	c.V0 = mem.ReadU16((c.S1 + 128));
	if(c.V0 != 0)
	{
		c.A3 = 0;
		goto SparkleCountdown;
	}
	// Checks up to four primitives for mode 8, and the first free one gets a sparkle. Whether or
	// not one is found, SparkleNext resets the countdown to 4 and bumps the counter at 130, so a
	// spawn is tried every fifth call.
	c.A3 = 0;
	c.V1 = 8;
	do
	{
		Interrupts.Poll(c, m);
		c.V0 = mem.ReadU16((c.A2 + 50));
		if(c.V0 == c.V1)
		{
			c.A3 = (c.A3 + 1);
			goto SparkleInit;
		}
		c.A3 = (c.A3 + 1);
		c.A2 = mem.ReadU32(c.A2);
		c.V0 = (int)(c.A3) < 4 ? 1u : 0u;
	}
	while(c.V0 != 0);
SparkleNext:
	c.V0 = mem.ReadU16((c.S1 + 130));
	c.V1 = 4;
	mem.WriteU16((c.S1 + 128), (ushort)(c.V1));
	c.V0 = (c.V0 + 1);
	mem.WriteU16((c.S1 + 130), (ushort)(c.V0));
	goto UpdateSparkles;
SparkleCountdown:
	c.V0 = mem.ReadU16((c.S1 + 128));
	c.V0 = (c.V0 - 1);
	mem.WriteU16((c.S1 + 128), (ushort)(c.V0));
// Skips to the fourth primitive again, then visits each primitive until a null next pointer; those
// in mode 8 are free and are left alone.
UpdateSparkles:
	c.V0 = mem.ReadU32((c.S1 + 100));
	c.A3 = 2;
	c.V1 = (c.V0 << 1);
	c.V1 = (c.V1 + c.V0);
	c.V1 = (c.V1 << 2);
	c.V1 = (c.V1 + c.V0);
	c.V1 = (c.V1 << 2);
	c.V0 = 2148007936;
	c.V0 = (c.V0 + 28652);
	c.A2 = (c.V1 + c.V0);
	do
	{
		Interrupts.Poll(c, m);
		c.A2 = mem.ReadU32(c.A2);
		c.A3 = (c.A3 - 1);
	}
	while((int)(c.A3) >= 0);
	if(c.A2 == 0)
	{
		c.A3 = 8;
	}
	else
	{
		c.A3 = 8;
		do
		{
			Interrupts.Poll(c, m);
			c.V0 = mem.ReadU16((c.A2 + 50));
			if(c.V0 != c.A3)
			{
				c.V0 = mem.ReadU8((c.A2 + 19));
				c.V0 = (c.V0 & 3);
				if(c.V0 != 0)
				{
					c.V1 = mem.ReadU16((c.A2 + 22));
					c.A0 = mem.ReadU16((c.A2 + 46));
					c.V0 = (c.V1 - 1);
					mem.WriteU16((c.A2 + 22), (ushort)(c.V0));
					c.V0 = (c.A0 - 1);
					mem.WriteU16((c.A2 + 10), (ushort)(c.V1));
					mem.WriteU16((c.A2 + 46), (ushort)(c.V0));
					mem.WriteU16((c.A2 + 34), (ushort)(c.A0));
				}
				else
				{
					c.V0 = mem.ReadU16((c.A2 + 46));
					c.V1 = mem.ReadU16((c.A2 + 32));
					c.A0 = mem.ReadU16((c.A2 + 44));
					c.V0 = (c.V0 - 2);
					mem.WriteU16((c.A2 + 46), (ushort)(c.V0));
					mem.WriteU16((c.A2 + 34), (ushort)(c.V0));
					c.V0 = (c.V1 + 1);
					mem.WriteU16((c.A2 + 32), (ushort)(c.V0));
					c.V0 = (c.A0 - 1);
					mem.WriteU16((c.A2 + 8), (ushort)(c.V1));
					mem.WriteU16((c.A2 + 44), (ushort)(c.V0));
					mem.WriteU16((c.A2 + 20), (ushort)(c.A0));
				}
				// Each active sparkle loses 6 in all twelve color bytes and its age grows by one;
				// starting from 128 it reaches 26 at age 17, when its mode is set back to 8 and
				// the primitive is free again.
				c.V1 = mem.ReadU8((c.A2 + 40));
				c.A0 = mem.ReadU8((c.A2 + 41));
				c.V0 = mem.ReadU8((c.A2 + 19));
				c.V1 = (c.V1 - 6);
				c.V0 = (c.V0 + 1);
				mem.WriteU8((c.A2 + 19), (byte)(c.V0));
				c.V0 = mem.ReadU8((c.A2 + 42));
				c.A1 = mem.ReadU8((c.A2 + 19));
				c.A0 = (c.A0 - 6);
				mem.WriteU8((c.A2 + 40), (byte)(c.V1));
				mem.WriteU8((c.A2 + 28), (byte)(c.V1));
				mem.WriteU8((c.A2 + 16), (byte)(c.V1));
				mem.WriteU8((c.A2 + 4), (byte)(c.V1));
				mem.WriteU8((c.A2 + 41), (byte)(c.A0));
				mem.WriteU8((c.A2 + 29), (byte)(c.A0));
				mem.WriteU8((c.A2 + 17), (byte)(c.A0));
				mem.WriteU8((c.A2 + 5), (byte)(c.A0));
				c.V0 = (c.V0 - 6);
				c.A1 = c.A1 < 17 ? 1u : 0u;
				mem.WriteU8((c.A2 + 42), (byte)(c.V0));
				mem.WriteU8((c.A2 + 30), (byte)(c.V0));
				mem.WriteU8((c.A2 + 18), (byte)(c.V0));
				if(c.A1 != 0)
				{
					mem.WriteU8((c.A2 + 6), (byte)(c.V0));
				}
				else
				{
					mem.WriteU8((c.A2 + 6), (byte)(c.V0));
					mem.WriteU16((c.A2 + 50), (ushort)(c.A3));
				}
			}
			c.A2 = mem.ReadU32(c.A2);
		}
		while(c.A2 != 0);
	}
// Restores the saved registers and releases the 80-byte frame.
Epilogue:
	c.RA = mem.ReadU32((c.SP + 72));
	c.S5 = mem.ReadU32((c.SP + 68));
	c.S4 = mem.ReadU32((c.SP + 64));
	c.S3 = mem.ReadU32((c.SP + 60));
	c.S2 = mem.ReadU32((c.SP + 56));
	c.S1 = mem.ReadU32((c.SP + 52));
	c.S0 = mem.ReadU32((c.SP + 48));
	c.SP = (c.SP + 80);
	return;
// Sets bit 0x10000 and flips bit 0x8000000 in the flags word at 52; a zero wait count at 48
// defaults to 96.
BoxInit:
	c.A0 = 2149056512;
	c.A0 = (c.A0 + 964);
	c.RA = 2149303832;
	InitializeEntity_rbo5(c, m);
	c.V1 = 65536;
	c.V0 = mem.ReadU32((c.S0 + 52));
	c.A0 = mem.ReadU16((c.S0 + 48));
	c.V0 = (c.V0 | c.V1);
	c.V1 = 134217728;
	c.V0 = (c.V0 ^ c.V1);
	if(c.A0 != 0)
	{
		mem.WriteU32((c.S0 + 52), c.V0);
	}
	else
	{
		mem.WriteU32((c.S0 + 52), c.V0);
		c.V0 = 96;
		mem.WriteU16((c.S0 + 48), (ushort)(c.V0));
	}
	// Requests primitives through the same table pointer as StepInit, this time with 4 and 3; a
	// result of -1 resets the step to 0 and returns.
	c.A0 = 4;
	c.V0 = 2147745792;
	c.V0 = mem.ReadU32((c.V0 - 14408));
	c.A1 = 3;
	c.RA = 2149303896;
	Dispatcher.Call(c, m, c.V0);
	c.V0 = (c.V0 << 16);
	c.A0 = (uint)((int)(c.V0) >> 16);
	c.V0 = 4294967295;
	if(c.A0 != c.V0)
	{
		c.V0 = (c.A0 << 1);
	}
	else
	{
		c.V0 = (c.A0 << 1);
		mem.WriteU16((c.S0 + 44), (ushort)(0));
		goto BoxReturn;
	}
	// Multiplies the index by 52 as in SlotFound, stores it at 100, sets bit 0x800000 and puts
	// every primitive of the chain in mode 8.
	c.V0 = (c.V0 + c.A0);
	c.V0 = (c.V0 << 2);
	c.V0 = (c.V0 + c.A0);
	c.V0 = (c.V0 << 2);
	c.V1 = 2148007936;
	c.V1 = (c.V1 + 28652);
	c.A1 = (c.V0 + c.V1);
	c.V0 = mem.ReadU32((c.S0 + 52));
	c.V1 = 8388608;
	mem.WriteU32((c.S0 + 100), c.A0);
	c.V0 = (c.V0 | c.V1);
	if(c.A1 == 0)
	{
		mem.WriteU32((c.S0 + 52), c.V0);
	}
	else
	{
		mem.WriteU32((c.S0 + 52), c.V0);
		c.V0 = 8;
		do
		{
			Interrupts.Poll(c, m);
			mem.WriteU16((c.A1 + 50), (ushort)(c.V0));
			c.A1 = mem.ReadU32(c.A1);
		}
		while(c.A1 != 0);
	}
	// Offset 124 points at the box text: its first byte is the width (stored at 128) and its
	// second the height (stored at 130), and the pointer then moves past both.
	c.A0 = mem.ReadU32((c.S0 + 124));
	c.V0 = mem.ReadU8(c.A0);
	mem.WriteU16((c.S0 + 128), (ushort)(c.V0));
	c.V0 = mem.ReadU32((c.S0 + 124));
	c.V1 = mem.ReadU8((c.A0 + 1));
	c.V0 = (c.V0 + 2);
	mem.WriteU32((c.S0 + 124), c.V0);
	mem.WriteU16((c.S0 + 130), (ushort)(c.V1));
	goto BoxReturn;
// Clears an area at x 0, y 384 that is 64 wide and as tall as the box height.
BoxPrims:
	c.A0 = (c.SP + 32);
	c.A1 = 0;
	c.A2 = 0;
	c.V0 = 384;
	mem.WriteU16((c.SP + 34), (ushort)(c.V0));
	c.V0 = 64;
	mem.WriteU16((c.SP + 32), (ushort)(0));
	mem.WriteU16((c.SP + 36), (ushort)(c.V0));
	c.V0 = mem.ReadU16((c.S0 + 130));
	c.A3 = 0;
	mem.WriteU16((c.SP + 38), (ushort)(c.V0));
	c.RA = 2149304092;
	SoTN_main.ClearImage(c, m);
	c.V1 = mem.ReadU32((c.S0 + 100));
	c.V0 = (c.V1 << 1);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.V1 = 2148007936;
	c.V1 = (c.V1 + 28652);
	c.A1 = (c.V0 + c.V1);
	if(c.A1 == 0)
	{
		c.A2 = 0;
	}
	else
	{
		c.A2 = 0;
		c.A0 = 128;
		while(true)
		{
			Interrupts.Poll(c, m);
			// The first primitive is a mode-8 sprite centred on the entity halfwords at 2 and 6
			// and sized by the width and height bytes. Later ones are mode-17 quads reaching
			// width/2+4 either side, flattened onto height/2+4 above (second) or below (the rest);
			// for width 64 at 100 they span 64 to 136.
			if(c.A2 != 0)
			{
				c.V0 = 3;
			}
			else
			{
				c.V0 = 3;
				c.V0 = 6;
				mem.WriteU8((c.A1 + 7), (byte)(c.V0));
				c.V0 = 16;
				mem.WriteU16((c.A1 + 26), (ushort)(c.V0));
				c.V0 = mem.ReadU16((c.S0 + 128));
				c.V1 = mem.ReadU16((c.S0 + 2));
				c.V0 = (c.V0 >> 1);
				c.V1 = (c.V1 - c.V0);
				mem.WriteU16((c.A1 + 8), (ushort)(c.V1));
				c.V0 = mem.ReadU16((c.S0 + 130));
				c.V1 = mem.ReadU16((c.S0 + 6));
				mem.WriteU8((c.A1 + 12), (byte)(0));
				mem.WriteU8((c.A1 + 13), (byte)(c.A0));
				c.V0 = (c.V0 >> 1);
				c.V1 = (c.V1 - c.V0);
				mem.WriteU16((c.A1 + 10), (ushort)(c.V1));
				c.V0 = mem.ReadU8((c.S0 + 128));
				mem.WriteU8((c.A1 + 24), (byte)(c.V0));
				c.V1 = mem.ReadU8((c.S0 + 130));
				c.V0 = 417;
				mem.WriteU16((c.A1 + 14), (ushort)(c.V0));
				c.V0 = 509;
				mem.WriteU16((c.A1 + 38), (ushort)(c.V0));
				c.V0 = 8;
				mem.WriteU16((c.A1 + 50), (ushort)(c.V0));
				mem.WriteU8((c.A1 + 25), (byte)(c.V1));
				goto BoxPrimNext;
			}
			mem.WriteU8((c.A1 + 7), (byte)(c.V0));
			c.V1 = mem.ReadU16((c.S0 + 128));
			c.V0 = mem.ReadU16((c.S0 + 2));
			c.V1 = (c.V1 >> 1);
			c.V0 = (c.V0 - c.V1);
			c.V0 = (c.V0 - 4);
			mem.WriteU16((c.A1 + 32), (ushort)(c.V0));
			mem.WriteU16((c.A1 + 8), (ushort)(c.V0));
			c.V1 = mem.ReadU16((c.S0 + 128));
			c.V0 = mem.ReadU16((c.S0 + 2));
			mem.WriteU8((c.A1 + 40), (byte)(0));
			mem.WriteU8((c.A1 + 28), (byte)(0));
			mem.WriteU8((c.A1 + 16), (byte)(0));
			mem.WriteU8((c.A1 + 4), (byte)(0));
			mem.WriteU8((c.A1 + 41), (byte)(0));
			mem.WriteU8((c.A1 + 29), (byte)(0));
			mem.WriteU8((c.A1 + 17), (byte)(0));
			mem.WriteU8((c.A1 + 5), (byte)(0));
			mem.WriteU8((c.A1 + 42), (byte)(0));
			mem.WriteU8((c.A1 + 30), (byte)(0));
			mem.WriteU8((c.A1 + 18), (byte)(0));
			mem.WriteU8((c.A1 + 6), (byte)(0));
			c.V1 = (c.V1 >> 1);
			c.V0 = (c.V0 + c.V1);
			c.V0 = (c.V0 + 4);
			mem.WriteU16((c.A1 + 44), (ushort)(c.V0));
			mem.WriteU16((c.A1 + 20), (ushort)(c.V0));
			c.V0 = 1;
			if(c.A2 == c.V0)
			{
				c.V1 = mem.ReadU16((c.S0 + 130));
				c.V0 = mem.ReadU16((c.S0 + 6));
				mem.WriteU8((c.A1 + 42), (byte)(c.A0));
				mem.WriteU8((c.A1 + 30), (byte)(c.A0));
				mem.WriteU8((c.A1 + 18), (byte)(c.A0));
				mem.WriteU8((c.A1 + 6), (byte)(c.A0));
				c.V1 = (c.V1 >> 1);
				c.V0 = (c.V0 - c.V1);
				c.V0 = (c.V0 - 4);
			}
			else
			{
				c.V1 = mem.ReadU16((c.S0 + 130));
				c.V0 = mem.ReadU16((c.S0 + 6));
				mem.WriteU8((c.A1 + 41), (byte)(c.A0));
				mem.WriteU8((c.A1 + 29), (byte)(c.A0));
				mem.WriteU8((c.A1 + 17), (byte)(c.A0));
				mem.WriteU8((c.A1 + 5), (byte)(c.A0));
				c.V1 = (c.V1 >> 1);
				c.V0 = (c.V0 + c.V1);
				c.V0 = (c.V0 + 4);
			}
			mem.WriteU16((c.A1 + 46), (ushort)(c.V0));
			mem.WriteU16((c.A1 + 34), (ushort)(c.V0));
			mem.WriteU16((c.A1 + 22), (ushort)(c.V0));
			mem.WriteU16((c.A1 + 10), (ushort)(c.V0));
			c.V0 = 508;
			mem.WriteU16((c.A1 + 38), (ushort)(c.V0));
			c.V0 = 17;
			mem.WriteU16((c.A1 + 50), (ushort)(c.V0));
		BoxPrimNext:
			c.A1 = mem.ReadU32(c.A1);
			if(c.A1 == 0)
			{
				break;
			}
			c.A2 = (c.A2 + 1);
		}
		c.A2 = (c.A2 + 1);
	}
	// Advances the step through BoxStoreStep.
	c.V0 = mem.ReadU16((c.S0 + 44));
	c.V0 = (c.V0 + 1);
	goto BoxStoreStep;
// Clears (width/2)*height bytes of the buffer, which is 512 bytes for a 64 by 16 box; nothing is
// cleared when the product is 0 or less.
BoxRenderText:
	c.V0 = mem.ReadU16((c.S0 + 128));
	c.V1 = mem.ReadU16((c.S0 + 130));
	c.V0 = (c.V0 >> 1);
	c.LO = (uint)(((long)((int)c.V0) * (long)((int)c.V1)));
	c.HI = (uint)((((long)((int)c.V0) * (long)((int)c.V1)) >> 32));
	c.S2 = 2148007936;
	c.S2 = (c.S2 - 4124);
	c.S1 = c.S2;
	c.A0 = mem.ReadU32((c.S0 + 124));
	c.A2 = 0;
	c.V0 = c.LO;
	if((int)(c.V0) <= 0)
	{
		mem.WriteU16((c.SP + 40), (ushort)(0));
	}
	else
	{
		mem.WriteU16((c.SP + 40), (ushort)(0));
		while(true)
		{
			Interrupts.Poll(c, m);
			mem.WriteU8(c.S1, (byte)(0));
			c.V0 = mem.ReadU16((c.S0 + 128));
			c.V1 = mem.ReadU16((c.S0 + 130));
			c.V0 = (c.V0 >> 1);
			c.LO = (uint)(((long)((int)c.V0) * (long)((int)c.V1)));
			c.HI = (uint)((((long)((int)c.V0) * (long)((int)c.V1)) >> 32));
			c.A2 = (c.A2 + 1);
			c.V0 = c.LO;
			c.V0 = (int)(c.A2) < (int)(c.V0) ? 1u : 0u;
			if(c.V0 == 0)
			{
				break;
			}
			c.S1 = (c.S1 + 1);
		}
		c.S1 = (c.S1 + 1);
		c.S1 = c.S2;
	}
	// Text bytes are drawn with BlitChar_rbo5, using width/2 as A3; a byte of 1 resets the pen and
	// moves the target to buffer + width*8, and a zero byte ends the text.
	c.S3 = 1;
	while(true)
	{
		Interrupts.Poll(c, m);
		c.V0 = mem.ReadU8(c.A0);
		if(c.V0 == 0)
		{
			c.A1 = 0;
			break;
		}
		c.A1 = 0;
		if(c.V0 != c.S3)
		{
			c.A1 = (c.SP + 40);
		}
		else
		{
			c.A1 = (c.SP + 40);
			c.V0 = mem.ReadU16((c.S0 + 128));
			c.A0 = (c.A0 + 1);
			mem.WriteU16((c.SP + 40), (ushort)(0));
			c.V0 = (c.V0 << 3);
			c.S1 = (c.S2 + c.V0);
			continue;
		}
		c.A3 = mem.ReadU16((c.S0 + 128));
		c.A2 = c.S1;
		c.A3 = (c.A3 >> 1);
		c.RA = 2149304680;
		BlitChar_rbo5(c, m);
		c.A0 = c.V0;
	}
	// Uploads the buffer with LoadTPage, passing 384, the width and the height in the stack
	// argument slots.
	c.A0 = c.S2;
	c.V0 = 384;
	mem.WriteU32((c.SP + 16), c.V0);
	c.V0 = mem.ReadU16((c.S0 + 128));
	c.A2 = 0;
	mem.WriteU32((c.SP + 20), c.V0);
	c.V0 = mem.ReadU16((c.S0 + 130));
	c.A3 = 0;
	mem.WriteU32((c.SP + 24), c.V0);
	c.RA = 2149304728;
	SoTN_main.LoadTPage(c, m);
	goto BoxAdvanceStep;
// A counter n at 134 counts calls, and each call uses d = (height+8)*n/8, rounded toward zero; for
// height 16 and n=4, d is 12. The second primitive's halfwords at 46 and 34 become its value at 10
// plus d, later ones get their value at 34 minus d at 22 and 10, and each loses 16 from a pair of
// color bytes.
BoxOpen:
	c.V0 = mem.ReadU16((c.S0 + 134));
	c.V1 = mem.ReadU32((c.S0 + 100));
	c.V0 = (c.V0 + 1);
	mem.WriteU16((c.S0 + 134), (ushort)(c.V0));
	c.V0 = (c.V1 << 1);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.At = 2148007936;
	c.At = (c.At + c.V0);
	c.A1 = mem.ReadU32((c.At + 28652));
	if(c.A1 == 0)
	{
		c.A2 = 0;
	}
	else
	{
		c.A2 = 0;
		while(true)
		{
			Interrupts.Poll(c, m);
			if(c.A2 == 0)
			{
				c.V0 = mem.ReadU16((c.S0 + 130));
				c.V1 = mem.ReadU16((c.S0 + 134));
				c.V0 = (c.V0 + 8);
				c.LO = (uint)(((long)((int)c.V0) * (long)((int)c.V1)));
				c.HI = (uint)((((long)((int)c.V0) * (long)((int)c.V1)) >> 32));
				c.V0 = c.LO;
				if((int)(c.V0) < 0)
				{
					c.V0 = (c.V0 + 7);
				}
				c.V0 = (uint)((int)(c.V0) >> 3);
				c.V1 = mem.ReadU16((c.A1 + 10));
				c.A0 = mem.ReadU8((c.A1 + 18));
				c.V1 = (c.V1 + c.V0);
				c.A0 = (c.A0 - 16);
				mem.WriteU16((c.A1 + 46), (ushort)(c.V1));
				mem.WriteU16((c.A1 + 34), (ushort)(c.V1));
				mem.WriteU8((c.A1 + 18), (byte)(c.A0));
				mem.WriteU8((c.A1 + 6), (byte)(c.A0));
			}
			else
			{
				c.V0 = mem.ReadU16((c.S0 + 130));
				c.V1 = mem.ReadU16((c.S0 + 134));
				c.V0 = (c.V0 + 8);
				c.LO = (uint)(((long)((int)c.V0) * (long)((int)c.V1)));
				c.HI = (uint)((((long)((int)c.V0) * (long)((int)c.V1)) >> 32));
				c.V0 = c.LO;
				if((int)(c.V0) < 0)
				{
					c.V0 = (c.V0 + 7);
				}
				c.V0 = (uint)((int)(c.V0) >> 3);
				c.V1 = mem.ReadU16((c.A1 + 34));
				c.A0 = mem.ReadU8((c.A1 + 41));
				c.V1 = (c.V1 - c.V0);
				c.A0 = (c.A0 - 16);
				mem.WriteU16((c.A1 + 22), (ushort)(c.V1));
				mem.WriteU16((c.A1 + 10), (ushort)(c.V1));
				mem.WriteU8((c.A1 + 41), (byte)(c.A0));
				mem.WriteU8((c.A1 + 29), (byte)(c.A0));
			}
			c.A1 = mem.ReadU32(c.A1);
			if(c.A1 == 0)
			{
				break;
			}
			c.A2 = (c.A2 + 1);
		}
		c.A2 = (c.A2 + 1);
	}
	// The step stays until the counter reaches 8; BoxAdvanceStep then clears the counter and
	// advances.
	c.V1 = mem.ReadU16((c.S0 + 134));
	c.V0 = 8;
	if(c.V1 != c.V0)
	{
		goto BoxReturn;
	}
BoxAdvanceStep:
	c.V0 = mem.ReadU16((c.S0 + 44));
	mem.WriteU16((c.S0 + 134), (ushort)(0));
	c.V0 = (c.V0 + 1);
BoxStoreStep:
	mem.WriteU16((c.S0 + 44), (ushort)(c.V0));
	goto BoxReturn;
// Zeroes the head primitive's mode halfword at offset 50, counts calls at 134, and destroys the
// entity once the count exceeds the wait at 48; with the default of 96 that happens on the 97th
// call.
BoxWait:
	c.V1 = mem.ReadU32((c.S0 + 100));
	c.V0 = (c.V1 << 1);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.V0 = (c.V0 + c.V1);
	c.V0 = (c.V0 << 2);
	c.At = 2148007936;
	c.At = (c.At + c.V0);
	mem.WriteU16((c.At + 28702), (ushort)(0));
	c.V0 = mem.ReadU16((c.S0 + 134));
	c.V0 = (c.V0 + 1);
	mem.WriteU16((c.S0 + 134), (ushort)(c.V0));
	c.V1 = mem.ReadU16((c.S0 + 134));
	c.V0 = mem.ReadU16((c.S0 + 48));
	c.V0 = c.V0 < c.V1 ? 1u : 0u;
	if(c.V0 != 0)
	{
		c.A0 = c.S0;
		c.RA = 2149305084;
		DestroyEntity_rbo5(c, m);
	}
// Restores RA and the saved registers from the frame and releases its 80 bytes.
BoxReturn:
	c.RA = mem.ReadU32((c.SP + 72));
	c.S3 = mem.ReadU32((c.SP + 68));
	c.S2 = mem.ReadU32((c.SP + 64));
	c.S1 = mem.ReadU32((c.SP + 60));
	c.S0 = mem.ReadU32((c.SP + 56));
	c.SP = (c.SP + 80);
}
    }
}
