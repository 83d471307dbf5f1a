/*
 * Three per-update entity routines work on the record whose address arrives in A0, with registers
 * held in CpuContext and all data in PSMemory. The first two branch on the halfword at +0x2C. At 0
 * they get a slot index through a pointer stored in memory, initialize the entity and keep the
 * index at +0x64. At 1 they run the per-update step, and any other value returns at once. The slot
 * index selects a 0x34-byte element of a table at 0x80086FEC, which the update step fills or
 * advances. The third routine picks a 20-byte descriptor by the halfword at +0x30 and animates
 * from it on every call.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo3 {
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntitySoulStealOrb_rbo3(CpuContext c, IMemory m) {
		var mem = (PSMemory)m;
		// The prologue saves S0, S1 and RA in a 0x20-byte frame, and every path, including
		// destroy, ends at epilogue, which restores them.
		c.SP -= 0x20;
		mem.WriteU32(c.SP + 0x14, c.S1);
		c.S1 = c.A0;
		mem.WriteU32(c.SP + 0x18, c.RA);
		mem.WriteU32(c.SP + 0x10, c.S0);
		c.V1 = mem.ReadU16(c.S1 + 0x2C);
		// State 0 runs the setup below, and state 1 jumps to update with V1 = 0x10, the tick count
		// compared there. Any other state leaves without work.
		if (c.V1 == 0) {
			c.V0 = 1;
		}
		else {
			c.V0 = 1;
			if (c.V1 == c.V0) {
				c.V1 = 0x10;
				goto update;
			}
			c.V1 = 0x10;
			goto epilogue;
		}
		c.A0 = 4;
		c.V0 = 0x80040000;
		c.V0 = mem.ReadU32(c.V0 - 14408);
		c.A1 = 1;
		c.RA = 0x8019D600;
		// Calls through the pointer stored at 0x80040000 - 14408 with A0 = 4 and A1 = 1. The low
		// 16 bits of the result are sign-extended, and -1 destroys the entity instead of setting
		// it up.
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 0x10;
		c.S0 = (uint)((int)(c.V0) >> 0x10);
		c.V0 = uint.MaxValue;
		if (c.S0 == c.V0) {
			goto destroy;
		}
		c.A0 = 0x80180000;
		c.A0 = c.A0 + 0x420;
		c.RA = 0x8019D624;
		InitializeEntity_rbo3(c, m);
		c.A0 = c.S1;
		c.A1 = 0x80070000;
		c.A1 = c.A1 + 0x33D8;
		// The shifts and adds compute 52 * S0 (3x, 12x, 13x, 52x), so index 2 gives 104. With
		// +0x701E this writes 8 to the +0x32 halfword of element S0 of the table at 0x80086FEC,
		// which the update step later clears.
		c.V0 = c.S0 << 1;
		c.V0 = c.V0 + c.S0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.S0;
		c.V0 = c.V0 << 2;
		c.V1 = 8;
		c.At = 0x80080000;
		c.At = c.At + c.V0;
		mem.WriteU16(c.At + 0x701E, (ushort)(c.V1));
		c.V0 = mem.ReadU32(c.S1 + 0x34);
		c.V1 = 0x800000;
		// The slot index is kept at +0x64 so every later update finds the same element.
		mem.WriteU32(c.S1 + 0x64, c.S0);
		mem.WriteU16(c.S1 + 0x54, 0);
		c.V0 = c.V0 | c.V1;
		mem.WriteU32(c.S1 + 0x34, c.V0);
		c.RA = 0x8019D670;
		// A0 still holds this entity and A1 = 0x800733D8 is the other one. The returned angle is
		// kept in S0 for the offset below.
		GetAngleBetweenEntities_rbo3(c, m);
		c.S0 = c.V0;
		c.V1 = (uint)(short)(mem.ReadU16(c.S1 + 0x6));
		c.A0 = 0x80070000;
		c.A0 = (uint)(short)(mem.ReadU16(c.A0 + 0x33DA));
		// A2 is set when this entity's signed +0x6 is below 0x71, and V1 when its signed +0x2 is
		// below the +0x2 halfword of the entity at 0x800733D8. A1 becomes A2 when V1 is set and
		// its inverse otherwise, so it is 1 exactly when both tests agree.
		c.A2 = (uint)((int)(c.V1) < 0x71 ? 1 : 0);
		c.V1 = (uint)(short)(mem.ReadU16(c.S1 + 0x2));
		c.V1 = (uint)((int)(c.V1) < (int)(c.A0) ? 1 : 0);
		if (c.V1 == 0) {
			c.A1 = c.A2 ^ 1;
		}
		else {
			c.A1 = c.A2 ^ 1;
			c.A1 = c.A2;
		}
		c.V0 = c.A1 & 0xFFFF;
		// A random 0 to 7 is doubled to index the halfword table at 0x80181160, so a roll of 3
		// reads 0x80181166. That entry is subtracted from the angle when A1 is 1 and added when it
		// is 0.
		if (c.V0 != 0) {
			c.RA = 0x8019D6B0;
			Random_rbo3(c, m);
			c.V0 = c.V0 & 7;
			c.V0 = c.V0 << 1;
			c.At = 0x80180000;
			c.At = c.At + c.V0;
			c.V0 = mem.ReadU16(c.At + 0x1160);
			c.V0 = c.S0 - c.V0;
		}
		else {
			c.RA = 0x8019D6D4;
			Random_rbo3(c, m);
			c.V0 = c.V0 & 7;
			c.V0 = c.V0 << 1;
			c.At = 0x80180000;
			c.At = c.At + c.V0;
			c.V0 = mem.ReadU16(c.At + 0x1160);
			c.V0 = c.V0 + c.S0;
		}
		// The offset angle goes to +0x7C. +0x80 starts at 0x400, while +0x7E and +0x3C start at 0;
		// the update step grows the first two and raises +0x3C.
		mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V0));
		c.V0 = 0x400;
		mem.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
		mem.WriteU16(c.S1 + 0x7E, 0);
		mem.WriteU16(c.S1 + 0x3C, 0);
		goto epilogue;
		update:
		c.V0 = mem.ReadU16(c.S1 + 0x82);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
		c.V0 = c.V0 << 0x10;
		c.V0 = (uint)((int)(c.V0) >> 0x10);
		if (c.V0 != c.V1) {
			c.V0 = 1;
		}
		else {
			c.V0 = 1;
			mem.WriteU16(c.S1 + 0x3C, (ushort)(c.V0));
		}
		// A nonzero byte at +0x48 removes the entity. Before that, if the halfword at 0x80072F76
		// is 0, it is set to 1 and 8 is written to 0x80072F78, so the pair is only written while
		// 0x80072F76 is 0.
		c.V0 = mem.ReadU8(c.S1 + 0x48);
		if (c.V0 == 0) {
			goto move;
		}
		c.V1 = 0x80070000;
		c.V1 = c.V1 + 0x2F76;
		c.V0 = mem.ReadU16(c.V1);
		if (c.V0 != 0) {
			c.V0 = 1;
		}
		else {
			c.V0 = 1;
			mem.WriteU16(c.V1, (ushort)(c.V0));
			c.V0 = 8;
			c.At = 0x80070000;
			mem.WriteU16(c.At + 0x2F78, (ushort)(c.V0));
		}
		destroy:
		c.A0 = c.S1;
		c.RA = 0x8019D76C;
		DestroyEntity_rbo3(c, m);
		goto epilogue;
		move:
		c.V0 = (uint)(short)(mem.ReadU16(c.S1 + 0x1A));
		c.V0 = (uint)((int)(c.V0) < 0x100 ? 1 : 0);
		if (c.V0 != 0) {
			c.V0 = mem.ReadU16(c.S1 + 0x1C);
			c.V0 = c.V0 + 0x10;
			mem.WriteU16(c.S1 + 0x1C, (ushort)(c.V0));
			mem.WriteU16(c.S1 + 0x1A, (ushort)(c.V0));
		}
		// +0x7E climbs by 2 per update up to 0x200, and +0x80 climbs by 4 up to 0x800. From their
		// start values of 0 and 0x400, both stop after 256 updates.
		c.V0 = mem.ReadU16(c.S1 + 0x7E);
		c.V0 = (uint)(c.V0 < 0x200 ? 1 : 0);
		if (c.V0 != 0) {
			c.V0 = mem.ReadU16(c.S1 + 0x7E);
			c.V0 = c.V0 + 2;
			mem.WriteU16(c.S1 + 0x7E, (ushort)(c.V0));
		}
		c.V0 = mem.ReadU16(c.S1 + 0x80);
		c.V0 = (uint)(c.V0 < 0x800 ? 1 : 0);
		if (c.V0 != 0) {
			c.V0 = mem.ReadU16(c.S1 + 0x80);
			c.V0 = c.V0 + 4;
			mem.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
		}
		c.A1 = 0x80070000;
		c.A1 = c.A1 + 0x33D8;
		c.A0 = c.S1;
		c.RA = 0x8019D7F4;
		// The angle to the entity at 0x800733D8 is passed with +0x7E and the current +0x7C to
		// GetNormalizedAngle. Its result becomes the new +0x7C and, together with +0x80, the
		// arguments of UnkEntityFunc0 before MoveEntity.
		GetAngleBetweenEntities_rbo3(c, m);
		c.A0 = mem.ReadU16(c.S1 + 0x7E);
		c.A1 = mem.ReadU16(c.S1 + 0x7C);
		c.A2 = c.V0 & 0xFFFF;
		c.RA = 0x8019D804;
		GetNormalizedAngle_rbo3(c, m);
		c.A1 = mem.ReadU16(c.S1 + 0x80);
		c.A0 = c.V0 & 0xFFFF;
		mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V0));
		c.RA = 0x8019D814;
		UnkEntityFunc0_rbo3(c, m);
		c.A0 = c.S1;
		c.RA = 0x8019D81C;
		MoveEntity_rbo3(c, m);
		// S0 is recomputed as 0x80086FEC + 52 * the slot index from +0x64, the base of this
		// entity's element.
		c.A0 = 0x80180000;
		c.A0 = c.A0 + 0x11D0;
		c.V1 = mem.ReadU32(c.S1 + 0x64);
		c.A1 = c.S1;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 0x6FEC;
		c.S0 = c.V0 + c.V1;
		c.RA = 0x8019D850;
		AnimateEntity_rbo3(c, m);
		c.V0 = 0x18;
		mem.WriteU16(c.S0 + 0x1A, (ushort)(c.V0));
		c.V0 = 0x194;
		mem.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
		// The halfword n at +0x56 selects a 16-byte row of the table at 0x80181170 at offset ((n *
		// 8 - 8) & 0xFFFF) * 2, so n = 1 is the first row and n = 3 starts at 0x80181190.
		c.V0 = mem.ReadU16(c.S1 + 0x56);
		c.V1 = 0x80180000;
		c.V1 = c.V1 + 0x1170;
		c.V0 = c.V0 << 3;
		c.V0 = c.V0 - 8;
		c.V0 = c.V0 & 0xFFFF;
		c.V0 = c.V0 << 1;
		c.V0 = c.V0 + c.V1;
		// The first two row halfwords are added to the entity's +0x2 and +0x6, and the next two
		// are added to those sums. Each sum is written to two slots of the element. The four bytes
		// that follow are read from row offsets 8, 10, 12 and 14 and also each go to two slots.
		c.V1 = mem.ReadU16(c.S1 + 0x2);
		c.A0 = mem.ReadU16(c.V0);
		c.V0 = c.V0 + 2;
		c.V1 = c.V1 + c.A0;
		mem.WriteU16(c.S0 + 0x20, (ushort)(c.V1));
		mem.WriteU16(c.S0 + 0x8, (ushort)(c.V1));
		c.V1 = mem.ReadU16(c.S1 + 0x6);
		c.A0 = mem.ReadU16(c.V0);
		c.V0 = c.V0 + 2;
		c.V1 = c.V1 + c.A0;
		mem.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
		mem.WriteU16(c.S0 + 0xA, (ushort)(c.V1));
		c.V1 = mem.ReadU16(c.S0 + 0x8);
		c.A0 = mem.ReadU16(c.V0);
		c.V0 = c.V0 + 2;
		c.V1 = c.V1 + c.A0;
		mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V1));
		mem.WriteU16(c.S0 + 0x14, (ushort)(c.V1));
		c.V1 = mem.ReadU16(c.S0 + 0xA);
		c.A0 = mem.ReadU16(c.V0);
		c.V0 = c.V0 + 2;
		c.V1 = c.V1 + c.A0;
		mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V1));
		mem.WriteU16(c.S0 + 0x22, (ushort)(c.V1));
		c.V1 = mem.ReadU8(c.V0);
		c.V0 = c.V0 + 2;
		mem.WriteU8(c.S0 + 0x24, (byte)(c.V1));
		mem.WriteU8(c.S0 + 0xC, (byte)(c.V1));
		c.V1 = mem.ReadU8(c.V0);
		c.V0 = c.V0 + 2;
		mem.WriteU8(c.S0 + 0x19, (byte)(c.V1));
		mem.WriteU8(c.S0 + 0xD, (byte)(c.V1));
		c.V1 = mem.ReadU8(c.V0);
		mem.WriteU8(c.S0 + 0x30, (byte)(c.V1));
		mem.WriteU8(c.S0 + 0x18, (byte)(c.V1));
		c.V0 = mem.ReadU8(c.V0 + 0x2);
		mem.WriteU8(c.S0 + 0x31, (byte)(c.V0));
		mem.WriteU8(c.S0 + 0x25, (byte)(c.V0));
		// The entity's +0x24 is copied to element +0x26, and element +0x32, set to 8 during setup,
		// is cleared.
		c.V0 = mem.ReadU16(c.S1 + 0x24);
		mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
		mem.WriteU16(c.S0 + 0x32, 0);
		epilogue:
		c.RA = mem.ReadU32(c.SP + 0x18);
		c.S1 = mem.ReadU32(c.SP + 0x14);
		c.S0 = mem.ReadU32(c.SP + 0x10);
		c.SP = c.SP + 0x20;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityEnemyBlood_rbo3(CpuContext c, IMemory m) {
		var mem = (PSMemory)m;
		// This frame also saves S2 through S4, which hold the loop count, the angle base and the
		// +0x30 flag across the calls in the setup loop.
		c.SP -= 0x28;
		mem.WriteU32(c.SP + 0x14, c.S1);
		c.S1 = c.A0;
		mem.WriteU32(c.SP + 0x24, c.RA);
		mem.WriteU32(c.SP + 0x20, c.S4);
		mem.WriteU32(c.SP + 0x1C, c.S3);
		mem.WriteU32(c.SP + 0x18, c.S2);
		mem.WriteU32(c.SP + 0x10, c.S0);
		c.V1 = mem.ReadU16(c.S1 + 0x2C);
		if (c.V1 == 0) {
			c.V0 = 1;
		}
		else {
			c.V0 = 1;
			if (c.V1 != c.V0) {
				goto epilogue;
			}
			goto update;
		}
		c.A0 = 0x11;
		c.V0 = 0x80040000;
		// Indirect call through 0x80040000 - 14368 with A0 = 0x11 and A1 = 0xC. A sign-extended -1
		// destroys the entity; otherwise the loop below fills 12 consecutive elements starting at
		// that index.
		c.V0 = mem.ReadU32(c.V0 - 14368);
		c.A1 = 0xC;
		c.RA = 0x8019D9A0;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 0x10;
		c.S2 = (uint)((int)(c.V0) >> 0x10);
		c.V0 = uint.MaxValue;
		if (c.S2 == c.V0) {
			goto destroy;
		}
		c.A0 = 0x80180000;
		c.A0 = c.A0 + 0x420;
		c.S3 = 0x300;
		c.RA = 0x8019D9C4;
		InitializeEntity_rbo3(c, m);
		// S0 points at +0x32 of the first element, since 0x8008701E is 0x80086FEC + 0x32. The loop
		// reaches each element's fields at negative offsets from it and advances by 0x34.
		c.A0 = 0x80080000;
		c.A0 = c.A0 + 0x701E;
		c.V0 = c.S2 << 1;
		c.V0 = c.V0 + c.S2;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.S2;
		mem.WriteU32(c.S1 + 0x64, c.S2);
		c.S2 = 0xC;
		c.V0 = c.V0 << 2;
		c.S0 = c.V0 + c.A0;
		c.S4 = mem.ReadU16(c.S1 + 0x30);
		c.V0 = 1;
		mem.WriteU16(c.S1 + 0x3C, (ushort)(c.V0));
		c.V0 = 0x30;
		// +0x7C counts the updates left: each update decrements it, and the entity is destroyed on
		// the 48th.
		mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V0));
		c.V0 = 8;
		mem.WriteU8(c.S1 + 0x47, (byte)(c.V0));
		c.V0 = 0xC0;
		mem.WriteU16(c.S1 + 0x24, (ushort)(c.V0));
		c.V0 = mem.ReadU32(c.S1 + 0x34);
		c.V1 = 0x800000;
		mem.WriteU16(c.S1 + 0x54, 0);
		mem.WriteU8(c.S1 + 0x46, 0);
		c.V0 = c.V0 | c.V1;
		mem.WriteU32(c.S1 + 0x34, c.V0);
		while (true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.RA = 0x8019DA30;
			Random_rbo3(c, m);
			// Element +0x8 and +0xA (S0 - 0x2A, S0 - 0x28) become the entity's +0x2 and +0x6 plus
			// a random offset from -5 to +2.
			c.V0 = c.V0 & 7;
			c.V1 = mem.ReadU16(c.S1 + 0x2);
			c.V0 = c.V0 - 5;
			c.V1 = c.V1 + c.V0;
			mem.WriteU16(c.S0 - 0x2A, (ushort)(c.V1));
			c.RA = 0x8019DA48;
			Random_rbo3(c, m);
			c.V1 = 4;
			c.V0 = c.V0 & 7;
			c.A0 = mem.ReadU16(c.S1 + 0x6);
			c.V0 = c.V0 - 5;
			mem.WriteU32(c.S0 - 0x22, 0);
			mem.WriteU32(c.S0 - 0x1E, 0);
			mem.WriteU8(c.S0 - 0x26, (byte)(c.V1));
			mem.WriteU8(c.S0 - 0x25, (byte)(c.V1));
			c.A0 = c.A0 + c.V0;
			// The first argument to UnkEntityFunc0 is 0xB40 - S3 when S4 is 0, and 0xCC0 + S3
			// otherwise. Because S3 starts at 0x300 and drops by 0x40 per element, it runs from
			// 0x840 up to 0xB00, or from 0xFC0 down to 0xD00. The second argument is a random
			// 0x180 to 0x270 in steps of 0x10.
			if (c.S4 == 0) {
				mem.WriteU16(c.S0 - 0x28, (ushort)(c.A0));
			}
			else {
				mem.WriteU16(c.S0 - 0x28, (ushort)(c.A0));
				c.RA = 0x8019DA7C;
				Random_rbo3(c, m);
				c.A0 = c.S3 + 0xCC0;
				goto set_speed;
			}
			c.RA = 0x8019DA8C;
			Random_rbo3(c, m);
			c.A0 = 0xB40;
			c.A0 = c.A0 - c.S3;
			set_speed:
			c.V0 = c.V0 & 0xF;
			c.V0 = c.V0 << 4;
			c.A1 = c.V0 + 0x180;
			c.RA = 0x8019DAA4;
			UnkEntityFunc0_rbo3(c, m);
			// After UnkEntityFunc0, the entity's words at +0x8 and +0xC are copied to element
			// +0x18 and +0x1C (S0 - 0x1A, S0 - 0x16).
			c.V0 = mem.ReadU32(c.S1 + 0x8);
			mem.WriteU32(c.S0 - 0x1A, c.V0);
			c.V0 = mem.ReadU32(c.S1 + 0xC);
			c.A0 = mem.ReadU32(c.S0 - 0x1A);
			// Element +0x28 gets the negated first word divided by 64. Adding 0x3F before the
			// arithmetic shift rounds negatives toward zero, so -100 gives -1 and +0x28 becomes 1.
			if ((int)(c.A0) >= 0) {
				mem.WriteU32(c.S0 - 0x16, c.V0);
			}
			else {
				mem.WriteU32(c.S0 - 0x16, c.V0);
				c.A0 = c.A0 + 0x3F;
			}
			// Keeping the high word of the product with 0x2AAAAAAB, shifting by 3 and subtracting
			// the sign divides the second word by 48 toward zero. Element +0x2C is 0xC00 minus
			// that quotient, so 480 gives 0xC00 - 10.
			c.V0 = 0x2AAA0000;
			c.V1 = mem.ReadU32(c.S0 - 0x16);
			c.V0 = c.V0 | 0xAAAB;
			var b = (long)((int)(c.V1)) * (long)((int)(c.V0));
			c.HI = (uint)(b >> 32); c.LO = (uint)(b);
			c.S3 = c.S3 - 0x40;
			c.S2 = c.S2 - 1;
			c.V0 = (uint)((int)(c.A0) >> 6);
			c.V0 = 0 - c.V0;
			c.V1 = (uint)((int)(c.V1) >> 0x1F);
			mem.WriteU32(c.S0 - 0xA, c.V0);
			c.V0 = c.HI;
			c.V0 = (uint)((int)(c.V0) >> 3);
			c.V0 = c.V0 - c.V1;
			c.V0 = 0 - c.V0;
			c.V0 = c.V0 + 0xC00;
			mem.WriteU32(c.S0 - 0x6, c.V0);
			c.RA = 0x8019DB0C;
			// Element +0x20 and +0x22 both get a random 7 to 14; the update loop counts +0x20 down
			// and reloads it from +0x22.
			Random_rbo3(c, m);
			c.V0 = c.V0 & 7;
			c.V0 = c.V0 + 7;
			mem.WriteU16(c.S0 - 0x10, (ushort)(c.V0));
			mem.WriteU16(c.S0 - 0x12, (ushort)(c.V0));
			c.V0 = 0x80;
			mem.WriteU8(c.S0 - 0x2E, (byte)(c.V0));
			c.V0 = 0x10;
			mem.WriteU8(c.S0 - 0x2C, (byte)(c.V0));
			mem.WriteU8(c.S0 - 0x2D, 0);
			c.V1 = mem.ReadU16(c.S1 + 0x24);
			c.V0 = 2;
			mem.WriteU16(c.S0 + 0x0, (ushort)(c.V0));
			// S2 counts the 12 elements, and the last iteration breaks before S0 advances.
			if (c.S2 == 0) {
				mem.WriteU16(c.S0 - 0xC, (ushort)(c.V1));
				break;
			}
			mem.WriteU16(c.S0 - 0xC, (ushort)(c.V1));
			c.S0 = c.S0 + 0x34;
		}
		// When S4 is set, the entity's +0x8 starts at 0x14000 with -0x200 stored in +0x80;
		// otherwise it starts at -0x14000 with 0x200. In both cases +0xC is zeroed.
		if (c.S4 == 0) {
			c.V0 = 0x10000;
		}
		else {
			c.V0 = 0x10000;
			c.V0 = c.V0 | 0x4000;
			mem.WriteU32(c.S1 + 0x8, c.V0);
			c.V0 = 0xFFFFFE00;
			goto store_velocity;
		}
		c.V0 = 0xFFFE0000;
		c.V0 = c.V0 | 0xC000;
		mem.WriteU32(c.S1 + 0x8, c.V0);
		c.V0 = 0x200;
		store_velocity:
		mem.WriteU32(c.S1 + 0x80, c.V0);
		mem.WriteU32(c.S1 + 0xC, 0);
		goto epilogue;
		update:
		c.V0 = mem.ReadU16(c.S1 + 0x7C);
		c.V0 = c.V0 - 1;
		mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V0));
		c.V0 = c.V0 & 0xFFFF;
		if (c.V0 != 0) {
			goto alive;
		}
		destroy:
		c.A0 = c.S1;
		c.RA = 0x8019DBA4;
		DestroyEntity_rbo3(c, m);
		goto epilogue;
		alive:
		c.V0 = mem.ReadU16(c.S1 + 0x3C);
		if (c.V0 == 0) {
			c.V1 = 0x2000000;
		}
		else {
			c.V1 = 0x2000000;
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU32(c.V0 + 0x2F2C);
			c.V0 = c.V0 & c.V1;
			if (c.V0 == 0) {
				c.A0 = c.S1;
			}
			else {
				c.A0 = c.S1;
				c.V0 = mem.ReadU32(c.S1 + 0x8);
				c.V1 = mem.ReadU32(c.S1 + 0x80);
				c.S0 = mem.ReadU16(c.S1 + 0x2);
				c.V0 = c.V0 + c.V1;
				mem.WriteU32(c.S1 + 0x8, c.V0);
				c.RA = 0x8019DBEC;
				MoveEntity_rbo3(c, m);
				c.V0 = mem.ReadU16(c.S1 + 0x2);
				// S0 becomes the absolute 16-bit change in +0x2 across MoveEntity, with the sign
				// taken from bit 15 of the difference.
				c.V1 = c.S0 - c.V0;
				c.V0 = c.V1 << 0x10;
				if ((int)(c.V0) >= 0) {
					c.S0 = c.V1;
				}
				else {
					c.S0 = c.V1;
					c.S0 = 0 - c.V1;
				}
				// While +0x7C is 17 or more, the change is added to +0x7E, and bytes +0x46 and
				// +0x47 become +0x7E / 2 and +0x7E / 4 + 8; 0x40 gives 0x20 and 0x18. Otherwise
				// +0x3C is cleared.
				c.V0 = mem.ReadU16(c.S1 + 0x7C);
				c.V0 = (uint)(c.V0 < 0x11 ? 1 : 0);
				if (c.V0 == 0) {
					c.V0 = mem.ReadU16(c.S1 + 0x7E);
					c.V0 = c.S0 + c.V0;
					mem.WriteU16(c.S1 + 0x7E, (ushort)(c.V0));
					c.V0 = mem.ReadU16(c.S1 + 0x7E);
					c.V1 = mem.ReadU16(c.S1 + 0x7E);
					c.V0 = c.V0 >> 1;
					c.V1 = c.V1 >> 2;
					c.V1 = c.V1 + 8;
					mem.WriteU8(c.S1 + 0x46, (byte)(c.V0));
					mem.WriteU8(c.S1 + 0x47, (byte)(c.V1));
				}
				else {
					mem.WriteU16(c.S1 + 0x3C, 0);
				}
				// With byte +0x48 zero the rest is skipped, and +0x3C keeps its value for the next
				// update. Otherwise, if the halfword at 0x80072F76 is 0, it is set to 1,
				// 0x80072F78 gets 8, and the routine at 0x80040000 - 14236 is called with A0 =
				// 0x3C and A1 = 4. A nonzero result doubles 0x80072F78 to 16.
				c.V0 = mem.ReadU8(c.S1 + 0x48);
				if (c.V0 == 0) {
					goto update_drops;
				}
				c.V1 = 0x80070000;
				c.V1 = c.V1 + 0x2F76;
				c.V0 = mem.ReadU16(c.V1);
				if (c.V0 != 0) {
					c.A0 = 0x3C;
				}
				else {
					c.A0 = 0x3C;
					c.V0 = 1;
					mem.WriteU16(c.V1, (ushort)(c.V0));
					c.V1 = 0x80040000;
					c.V1 = mem.ReadU32(c.V1 - 14236);
					c.V0 = 8;
					c.At = 0x80070000;
					mem.WriteU16(c.At + 0x2F78, (ushort)(c.V0));
					c.A1 = 4;
					c.RA = 0x8019DC9C;
					Dispatcher.Call(c, m, c.V1);
					if (c.V0 != 0) {
						c.V0 = 0x80070000;
						c.V0 = mem.ReadU16(c.V0 + 0x2F78);
						c.V0 = c.V0 << 1;
						c.At = 0x80070000;
						mem.WriteU16(c.At + 0x2F78, (ushort)(c.V0));
					}
				}
				// On this path the word at 0x80072F30 is incremented and +0x3C is cleared.
				c.V1 = 0x80070000;
				c.V1 = c.V1 + 0x2F30;
				c.V0 = mem.ReadU32(c.V1);
				c.V0 = c.V0 + 1;
				mem.WriteU32(c.V1, c.V0);
			}
			mem.WriteU16(c.S1 + 0x3C, 0);
		}
		update_drops:
		c.A0 = 0x80080000;
		c.A0 = c.A0 + 0x700C;
		c.V1 = mem.ReadU32(c.S1 + 0x64);
		c.S2 = 0xC;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.A2 = c.V0 + c.A0;
		while (true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			// Per element, +0x8 and +0xA are copied into +0x12 and +0x16. +0x28 and +0x2C are
			// added to +0x18 and +0x1C, and those sums are then added to +0x10 and +0x14.
			c.V0 = mem.ReadU16(c.A2 - 0x18);
			c.V1 = mem.ReadU16(c.A2 - 0x16);
			c.A0 = mem.ReadU32(c.A2 + 0x8);
			c.A1 = mem.ReadU32(c.A2 + 0xC);
			mem.WriteU16(c.A2 - 0xE, (ushort)(c.V0));
			c.V0 = mem.ReadU32(c.A2 - 0x8);
			mem.WriteU16(c.A2 - 0xA, (ushort)(c.V1));
			c.V1 = mem.ReadU32(c.A2 - 0x4);
			c.V0 = c.V0 + c.A0;
			mem.WriteU32(c.A2 - 0x8, c.V0);
			c.V0 = mem.ReadU32(c.A2 - 0x10);
			c.A0 = mem.ReadU32(c.A2 - 0x8);
			c.V1 = c.V1 + c.A1;
			mem.WriteU32(c.A2 - 0x4, c.V1);
			c.V1 = mem.ReadU32(c.A2 - 0xC);
			c.A1 = mem.ReadU32(c.A2 - 0x4);
			c.V0 = c.V0 + c.A0;
			mem.WriteU32(c.A2 - 0x10, c.V0);
			c.A0 = mem.ReadU16(c.A2 - 0xE);
			c.V0 = mem.ReadU16(c.A2 + 0x0);
			c.V1 = c.V1 + c.A1;
			mem.WriteU32(c.A2 - 0xC, c.V1);
			c.V1 = mem.ReadU16(c.A2 - 0xA);
			// When the +0x20 countdown reaches 0 and byte +0xC is nonzero, +0xC (adding 0xFF and
			// storing a byte subtracts 1) and +0xD each drop by 1, and +0x20 is reloaded from
			// +0x22. When the new +0xC is even, +0x8 and +0xA also grow by 1, so from 4 this
			// happens on the second expiry.
			c.V0 = c.V0 - 1;
			mem.WriteU16(c.A2 + 0x0, (ushort)(c.V0));
			c.V0 = c.V0 << 0x10;
			mem.WriteU16(c.A2 - 0x18, (ushort)(c.A0));
			if (c.V0 != 0) {
				mem.WriteU16(c.A2 - 0x16, (ushort)(c.V1));
			}
			else {
				mem.WriteU16(c.A2 - 0x16, (ushort)(c.V1));
				c.V0 = mem.ReadU8(c.A2 - 0x14);
				if (c.V0 != 0) {
					c.V0 = mem.ReadU8(c.A2 - 0x13);
					c.V1 = mem.ReadU8(c.A2 - 0x14);
					c.V0 = c.V0 - 1;
					c.V1 = c.V1 + 0xFF;
					mem.WriteU8(c.A2 - 0x14, (byte)(c.V1));
					c.V1 = c.V1 & 1;
					if (c.V1 != 0) {
						mem.WriteU8(c.A2 - 0x13, (byte)(c.V0));
					}
					else {
						mem.WriteU8(c.A2 - 0x13, (byte)(c.V0));
						c.V0 = mem.ReadU16(c.A2 - 0x18);
						c.V1 = mem.ReadU16(c.A2 - 0x16);
						c.V0 = c.V0 + 1;
						c.V1 = c.V1 + 1;
						mem.WriteU16(c.A2 - 0x18, (ushort)(c.V0));
						mem.WriteU16(c.A2 - 0x16, (ushort)(c.V1));
					}
					c.V0 = mem.ReadU16(c.A2 + 0x2);
					mem.WriteU16(c.A2 + 0x0, (ushort)(c.V0));
				}
			}
			c.S2 = c.S2 - 1;
			if (c.S2 == 0) {
				break;
			}
			c.A2 = c.A2 + 0x34;
		}
		c.A2 = c.A2 + 0x34;
		epilogue:
		c.RA = mem.ReadU32(c.SP + 0x24);
		c.S4 = mem.ReadU32(c.SP + 0x20);
		c.S3 = mem.ReadU32(c.SP + 0x1C);
		c.S2 = mem.ReadU32(c.SP + 0x18);
		c.S1 = mem.ReadU32(c.SP + 0x14);
		c.S0 = mem.ReadU32(c.SP + 0x10);
		c.SP = c.SP + 0x28;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityRoomForeground_rbo3(CpuContext c, IMemory m) {
		var mem = (PSMemory)m;
		c.SP -= 0x20;
		mem.WriteU32(c.SP + 0x10, c.S0);
		c.S0 = c.A0;
		mem.WriteU32(c.SP + 0x18, c.RA);
		mem.WriteU32(c.SP + 0x14, c.S1);
		// S1 = 0x801811F4 + 20 * (+0x30) selects a 20-byte descriptor, so +0x30 = 3 gives
		// 0x80181230; it is recomputed on every call.
		c.V1 = mem.ReadU16(c.S0 + 0x30);
		c.A0 = mem.ReadU16(c.S0 + 0x2C);
		c.V0 = c.V1 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80180000;
		c.V1 = c.V1 + 0x11F4;
		// Only while +0x2C is 0, InitializeEntity runs with 0x80180468. Descriptor halfwords 0, 2,
		// 4 and 6 go to +0x54, +0x24, +0x5A and +0x16, and bytes 8 and 10 go to +0x19 and +0x18.
		// The word at +0xC replaces +0x34 only when nonzero.
		if (c.A0 != 0) {
			c.S1 = c.V0 + c.V1;
		}
		else {
			c.S1 = c.V0 + c.V1;
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x468;
			c.RA = 0x8019DE40;
			InitializeEntity_rbo3(c, m);
			c.V0 = mem.ReadU16(c.S1 + 0x0);
			mem.WriteU16(c.S0 + 0x54, (ushort)(c.V0));
			c.V0 = mem.ReadU16(c.S1 + 0x2);
			mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
			c.V0 = mem.ReadU16(c.S1 + 0x4);
			mem.WriteU16(c.S0 + 0x5A, (ushort)(c.V0));
			c.V0 = mem.ReadU16(c.S1 + 0x6);
			mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
			c.V0 = mem.ReadU8(c.S1 + 0x8);
			mem.WriteU8(c.S0 + 0x19, (byte)(c.V0));
			c.V0 = mem.ReadU8(c.S1 + 0xA);
			mem.WriteU8(c.S0 + 0x18, (byte)(c.V0));
			c.V0 = mem.ReadU32(c.S1 + 0xC);
			if (c.V0 != 0) {
				mem.WriteU32(c.S0 + 0x34, c.V0);
			}
			c.V0 = mem.ReadU16(c.S0 + 0x30);
			// When +0x30 is 5 or more, +0x1E is set to 0x800 and bit 4 is ORed into +0x19, after
			// the descriptor byte was stored there.
			c.V0 = (uint)(c.V0 < 0x5 ? 1 : 0);
			if (c.V0 != 0) {
				c.V1 = 0x800;
			}
			else {
				c.V1 = 0x800;
				c.V0 = mem.ReadU8(c.S0 + 0x19);
				mem.WriteU16(c.S0 + 0x1E, (ushort)(c.V1));
				c.V0 = c.V0 | 4;
				mem.WriteU8(c.S0 + 0x19, (byte)(c.V0));
			}
		}
		// Every call, setup included, animates with the word at descriptor +0x10 in A0 and the
		// entity in A1.
		c.A0 = mem.ReadU32(c.S1 + 0x10);
		c.A1 = c.S0;
		c.RA = 0x8019DECC;
		AnimateEntity_rbo3(c, m);
		c.RA = mem.ReadU32(c.SP + 0x18);
		c.S1 = mem.ReadU32(c.SP + 0x14);
		c.S0 = mem.ReadU32(c.SP + 0x10);
		c.SP = c.SP + 0x20;
	}
}
