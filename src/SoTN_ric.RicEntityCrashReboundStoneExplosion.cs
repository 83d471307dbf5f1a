/*
 * Updates, once per call, an entity passed in A0 that owns a chain of 16 linked 52-byte records,
 * using the halfword at +0x2C as a step counter read through a jump table. Step 0 gets a record
 * index from an indirect call and sets up the chain, two 8-bit levels and their rates. Step 1
 * grows a radius at +0x84 until it passes 0x120, then calls RicSetSubweaponParams. Step 2 counts
 * frames and turns both rates negative, and step 3 destroys the entity. Every step except 3 then
 * runs a shared pass that moves and clamps both levels, copies them into each record and, while
 * the step is below 2, places the records on an arc with rcos/rsin.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

using static Recompiled.SoTN_main;
using static Recompiled.SoTN_ric;
using static Recompiled.SoTN_tt_001;
using static Recompiled.SoTN_tt_002;
using static Recompiled.SoTN_tt_003;
using static Recompiled.SoTN_tt_005;

namespace Recompiled {
public static partial class SoTN_ric {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntityCrashReboundStoneExplosion(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
	// Saves RA and S0–S4 in a 0x28-byte frame, which L_exit restores.
	c.SP -= 0x28;
	memory.WriteU32(c.SP + 0x18, c.S2);
	// S2 holds the entity for the whole call.
	c.S2 = c.A0;
	memory.WriteU32(c.SP + 0x24, c.RA);
	memory.WriteU32(c.SP + 0x20, c.S4);
	memory.WriteU32(c.SP + 0x1C, c.S3);
	memory.WriteU32(c.SP + 0x14, c.S1);
	memory.WriteU32(c.SP + 0x10, c.S0);
	c.V1 = memory.ReadU16(c.S2 + 0x2C);
	// The compare is unsigned, so step 5 or more skips the table and goes straight to the shared
	// pass.
	c.V0 = (uint) ((c.V1 < 0x5) ? 1 : 0);
	if (c.V0 == 0) {
		c.V0 = (uint)((int)c.V1 << 2);
		goto L_8016E140;
	}
	c.V0 = (uint)((int)c.V1 << 2);
	c.At = (uint)(0x80150000);
	c.At = c.At + c.V0;
	// Five handler addresses start at 0x80156B50, indexed by step*4.
	c.V0 = memory.ReadU32(c.At + 0x6B50);
	switch (c.V0) {
	case 0x8016DFC0: goto L_8016DFC0;
	case 0x8016E094: goto L_8016E094;
	case 0x8016E0E4: goto L_8016E0E4;
	case 0x8016E130: goto L_8016E130;
	case 0x8016E140: goto L_8016E140;
	}
	// A table entry that matches no label here is called directly.
	Dispatcher.Call(c, m, c.V0);
	return;
L_8016DFC0:
	c.A0 = 0x3;
	// Calls the function pointer stored at 0x8003C7B8 with A0=3 and A1=0x10. Its result,
	// sign-extended from 16 bits, becomes the record index at +0x64, and -1 sends the entity to
	// destruction.
	c.V0 = (uint)(0x80040000);
	c.V0 = memory.ReadU32(c.V0 - 0x3848);
	c.A1 = 0x10;
	c.RA = (uint)(0x8016DFD8);
	Dispatcher.Call(c, m, c.V0);
	c.V0 = (uint)((int)c.V0 << 16);
	c.V0 = (uint)((int)c.V0 >> 16);
	c.V1 = 0xFFFFFFFF;
	if (c.V0 == c.V1) {
		memory.WriteU32(c.S2 + 0x64, c.V0);
		goto L_8016E130;
	}
	memory.WriteU32(c.S2 + 0x64, c.V0);
	c.S3 = 0;
	c.A2 = 0xC2;
	c.A1 = 0x435;
	c.A0 = 0x80;
	c.V1 = memory.ReadU32(c.S2 + 0x64);
	c.V0 = 0x4800000;
	memory.WriteU32(c.S2 + 0x34, c.V0);
	// Computes index*52 as ((i*3)*4+i)*4; for example, index 2 gives 104, so S1 = 0x80086FEC+104.
	c.V0 = (uint)((int)c.V1 << 1);
	c.V0 = c.V0 + c.V1;
	c.V0 = (uint)((int)c.V0 << 2);
	c.V0 = c.V0 + c.V1;
	c.V0 = (uint)((int)c.V0 << 2);
	c.V1 = (uint)(0x80080000);
	c.V1 = c.V1 + 0x6FEC;
	c.S1 = c.V0 + c.V1;
	// S3 starts at 1, and the loop repeats while it was below 16 before the pass, so it runs for
	// S3=1..16, one pass per record, following the next pointer at offset 0.
	c.S3 += 1;
L_initSegments:
	Interrupts.Poll(c, m);
	c.V0 = (uint) (((int)c.S3 < 0x10) ? 1 : 0);
	memory.WriteU16(c.S1 + 0x26, (ushort)(c.A2));
	memory.WriteU16(c.S1 + 0x32, (ushort)(c.A1));
	memory.WriteU16(c.S1 + 0x14, (ushort)(c.A0));
	memory.WriteU16(c.S1 + 0x8, (ushort)(c.A0));
	memory.WriteU16(c.S1 + 0x16, (ushort)0);
	memory.WriteU16(c.S1 + 0xA, (ushort)0);
	c.S1 = memory.ReadU32(c.S1);
	if (c.V0 != 0) {
		c.S3 += 1;
		goto L_initSegments;
	}
	c.S3 += 1;
	// Level A (+0x7C) starts at 0x40 with rate +0x10 (+0x80). Level B (+0x7E) starts at 0 with
	// rate 8 (+0x82), and the radius (+0x84) starts at 0.
	c.V0 = 0x40;
	memory.WriteU16(c.S2 + 0x7C, (ushort)(c.V0));
	c.V0 = 0x10;
	memory.WriteU16(c.S2 + 0x80, (ushort)(c.V0));
	c.V0 = 0x8;
	memory.WriteU16(c.S2 + 0x7E, (ushort)0);
	memory.WriteU16(c.S2 + 0x84, (ushort)0);
	memory.WriteU16(c.S2 + 0x82, (ushort)(c.V0));
	// Second indirect call, with A0=0x636; its result is not used.
	c.V0 = 0x80040000;
	c.V0 = memory.ReadU32(c.V0 - 0x3824);
	c.A0 = 0x636;
	c.RA = (uint)(0x8016E088);
	Dispatcher.Call(c, m, c.V0);
	c.V0 = memory.ReadU16(c.S2 + 0x2C);
	c.V0 = c.V0 + 0x1;
	goto L_8016E128;
L_8016E094:
	c.V0 = memory.ReadU16(c.S2 + 0x84);
	c.V0 = c.V0 + 0x20;
	memory.WriteU16(c.S2 + 0x84, (ushort)(c.V0));
	c.V0 = (uint)((int)c.V0 << 16);
	c.V0 = (uint)((int)c.V0 >> 16);
	c.V0 = (uint) (((int)c.V0 < 0x121) ? 1 : 0);
	if (c.V0 != 0) {
		c.A0 = c.S2;
		goto L_8016E140;
	}
	c.A0 = c.S2;
	// Stores 0x1D at +0xB0 before RicSetSubweaponParams, which gets the entity in A0.
	c.V0 = 0x1D;
	memory.WriteU16(c.S2 + 0xB0, (ushort)(c.V0));
	c.RA = (uint)(0x8016E0C4);
	RicSetSubweaponParams(c, m);
	c.V0 = (uint)(0x800000);
	memory.WriteU32(c.S2 + 0x0, c.V0);
	memory.WriteU32(c.S2 + 0x4, c.V0);
	c.V0 = memory.ReadU16(c.S2 + 0x2C);
	c.V1 = 0x80;
	memory.WriteU8(c.S2 + 0x46, (byte)(c.V1));
	memory.WriteU8(c.S2 + 0x47, (byte)(c.V1));
	goto L_8016E124;
L_8016E0E4:
	c.V0 = memory.ReadU16(c.S2 + 0x86);
	c.V0 = c.V0 + 0x1;
	memory.WriteU16(c.S2 + 0x86, (ushort)(c.V0));
	c.V0 = (uint)((int)c.V0 << 16);
	c.V1 = (uint)((int)c.V0 >> 16);
	c.V0 = 0x5;
	if (c.V1 == c.V0) {
		c.V0 = (uint) (((int)c.V1 < 0xF) ? 1 : 0);
		c.V0 = 0xFFFFFFE8;
		memory.WriteU16(c.S2 + 0x80, (ushort)(c.V0));
		goto L_8016E140;
	}
	c.V0 = (uint) (((int)c.V1 < 0xF) ? 1 : 0);
	if (c.V0 != 0) {
		c.V1 = 0xFFFFFFE8;
		goto L_8016E140;
	}
	c.V1 = 0xFFFFFFE8;
	c.V0 = memory.ReadU16(c.S2 + 0x2C);
	memory.WriteU16(c.S2 + 0x82, (ushort)(c.V1));
L_8016E124:
	c.V0 = c.V0 + 0x1;
L_8016E128:
	memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
	goto L_8016E140;
L_8016E130:
	c.A0 = c.S2;
	c.RA = (uint)(0x8016E138);
	DestroyEntity_ric(c, m);
	goto L_exit;
L_8016E140:
	c.V0 = memory.ReadU16(c.S2 + 0x7C);
	c.V1 = memory.ReadU16(c.S2 + 0x80);
	c.V0 = c.V0 + c.V1;
	memory.WriteU16(c.S2 + 0x7C, (ushort)(c.V0));
	c.V0 = (uint)((int)c.V0 << 16);
	c.V1 = (uint)((int)c.V0 >> 16);
	c.V0 = (uint) (((int)c.V1 < 0x100) ? 1 : 0);
	if (c.V0 == 0) {
		c.V0 = 0xFF;
		memory.WriteU16(c.S2 + 0x7C, (ushort)(c.V0));
		memory.WriteU16(c.S2 + 0x80, (ushort)0);
		goto L_secondChannel;
	}
	c.V0 = 0xFF;
	if ((int)c.V1 < 0) {
		memory.WriteU16(c.S2 + 0x80, (ushort)0);
		memory.WriteU16(c.S2 + 0x7C, (ushort)0);
	}
L_secondChannel:
	c.V0 = memory.ReadU16(c.S2 + 0x7E);
	c.V1 = memory.ReadU16(c.S2 + 0x82);
	c.V0 = c.V0 + c.V1;
	memory.WriteU16(c.S2 + 0x7E, (ushort)(c.V0));
	c.V0 = (uint)((int)c.V0 << 16);
	c.V1 = (uint)((int)c.V0 >> 16);
	c.V0 = (uint) (((int)c.V1 < 0x100) ? 1 : 0);
	if (c.V0 == 0) {
		c.V0 = 0xFF;
		memory.WriteU16(c.S2 + 0x7E, (ushort)(c.V0));
		memory.WriteU16(c.S2 + 0x82, (ushort)0);
		goto L_resetIndex;
	}
	c.V0 = 0xFF;
	if ((int)c.V1 >= 0) {
		c.S3 = 0;
		goto L_segments;
	}
	c.S3 = 0;
	c.V0 = memory.ReadU16(c.S2 + 0x2C);
	memory.WriteU16(c.S2 + 0x82, (ushort)0);
	memory.WriteU16(c.S2 + 0x7E, (ushort)0);
	c.V0 = c.V0 + 0x1;
	memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
L_resetIndex:
	c.S3 = 0;
L_segments:
	c.V0 = memory.ReadU32(c.S2 + 0x64);
	c.S4 = 0x80;
	c.V1 = (uint)((int)c.V0 << 1);
	c.V1 = c.V1 + c.V0;
	c.V1 = (uint)((int)c.V1 << 2);
	c.V1 = c.V1 + c.V0;
	c.V1 = (uint)((int)c.V1 << 2);
	c.V0 = (uint)(0x80080000);
	c.V0 = c.V0 + 0x6FEC;
	c.S1 = c.V1 + c.V0;
L_segmentLoop:
	Interrupts.Poll(c, m);
	// The low byte of level A goes to six byte fields (0x4–0x6, 0x10–0x12), and level B to six
	// others (0x1C–0x1E, 0x28–0x2A).
	c.V0 = memory.ReadU8(c.S2 + 0x7C);
	memory.WriteU8(c.S1 + 0x12, (byte)(c.V0));
	memory.WriteU8(c.S1 + 0x6, (byte)(c.V0));
	c.V0 = memory.ReadU8(c.S2 + 0x7E);
	memory.WriteU8(c.S1 + 0x2A, (byte)(c.V0));
	memory.WriteU8(c.S1 + 0x1E, (byte)(c.V0));
	c.V0 = memory.ReadU8(c.S2 + 0x7C);
	memory.WriteU8(c.S1 + 0x11, (byte)(c.V0));
	memory.WriteU8(c.S1 + 0x5, (byte)(c.V0));
	memory.WriteU8(c.S1 + 0x10, (byte)(c.V0));
	memory.WriteU8(c.S1 + 0x4, (byte)(c.V0));
	c.V0 = memory.ReadU8(c.S2 + 0x7E);
	memory.WriteU8(c.S1 + 0x29, (byte)(c.V0));
	memory.WriteU8(c.S1 + 0x1D, (byte)(c.V0));
	memory.WriteU8(c.S1 + 0x28, (byte)(c.V0));
	memory.WriteU8(c.S1 + 0x1C, (byte)(c.V0));
	// Only steps 0 and 1 move the records.
	c.V0 = memory.ReadU16(c.S2 + 0x2C);
	c.V0 = (uint) ((c.V0 < 0x2) ? 1 : 0);
	if (c.V0 == 0) {
		c.S0 = (uint)((int)c.S3 << 7);
		goto L_nextSegment;
	}
	// S0 = segment*128 and S4 = S0+128, so the 16 segments span angles 0 to 2048.
	c.S0 = (uint)((int)c.S3 << 7);
	c.A0 = c.S0;
	c.RA = (uint)(0x8016E26C);
	// Each value is the rcos/rsin result times the signed radius, shifted right 12 (4096 stands
	// for 1.0). The cosine terms at +0x20 and +0x2C also get 0x80 added. For example, with radius
	// 256 and S4=512, rcos gives 2896, so 2896*256>>12 = 181, and +0x2C becomes 309.
	SoTN_main.rcos(c, m);
	c.V1 = memory.ReadU16(c.S2 + 0x84);
	c.V1 = (uint)((int)(short)c.V1);
	c.LO = (uint)((long)(int)c.V0 * (int)c.V1);
	c.HI = (uint)(((long)(int)c.V0 * (int)c.V1) >> 32);
	c.A0 = c.S4;
	c.V0 = c.LO;
	c.V0 = (uint)((int)c.V0 >> 12);
	c.V0 = c.V0 + 0x80;
	memory.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
	c.RA = (uint)(0x8016E290);
	SoTN_main.rcos(c, m);
	c.V1 = memory.ReadU16(c.S2 + 0x84);
	c.V1 = (uint)((int)(short)c.V1);
	c.LO = (uint)((long)(int)c.V0 * (int)c.V1);
	c.HI = (uint)(((long)(int)c.V0 * (int)c.V1) >> 32);
	c.A0 = c.S0;
	c.V0 = c.LO;
	c.V0 = (uint)((int)c.V0 >> 12);
	c.V0 = c.V0 + 0x80;
	memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
	c.RA = (uint)(0x8016E2B4);
	SoTN_main.rsin(c, m);
	c.V1 = memory.ReadU16(c.S2 + 0x84);
	c.V1 = (uint)((int)(short)c.V1);
	c.LO = (uint)((long)(int)c.V0 * (int)c.V1);
	c.HI = (uint)(((long)(int)c.V0 * (int)c.V1) >> 32);
	c.A0 = c.S4;
	c.V0 = c.LO;
	c.V0 = (uint)((int)c.V0 >> 12);
	memory.WriteU16(c.S1 + 0x22, (ushort)(c.V0));
	c.RA = (uint)(0x8016E2D4);
	SoTN_main.rsin(c, m);
	c.V1 = memory.ReadU16(c.S2 + 0x84);
	c.V1 = (uint)((int)(short)c.V1);
	c.LO = (uint)((long)(int)c.V0 * (int)c.V1);
	c.HI = (uint)(((long)(int)c.V0 * (int)c.V1) >> 32);
	c.V0 = c.LO;
	c.V0 = (uint)((int)c.V0 >> 12);
	memory.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
L_nextSegment:
	c.S1 = memory.ReadU32(c.S1);
	c.S3 += 1;
	c.V0 = (uint) (((int)c.S3 < 0x10) ? 1 : 0);
	if (c.V0 != 0) {
		c.S4 += 0x80;
		goto L_segmentLoop;
	}
	c.S4 += 0x80;
L_exit:
	c.RA = memory.ReadU32(c.SP + 0x24);
	c.S4 = memory.ReadU32(c.SP + 0x20);
	c.S3 = memory.ReadU32(c.SP + 0x1C);
	c.S2 = memory.ReadU32(c.SP + 0x18);
	c.S1 = memory.ReadU32(c.SP + 0x14);
	c.S0 = memory.ReadU32(c.SP + 0x10);
	c.SP += 0x28;
	return;
}
}

}
