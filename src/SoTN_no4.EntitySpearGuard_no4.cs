/*
 * Runs one update of the entity record whose address arrives in A0, using an emulated CPU context
 * and memory. It saves registers and applies two checks that can force a new state. It then
 * dispatches through a jump table in emulated memory, indexed by the halfword at offset 44, to
 * cases that animate, turn toward the player, move by the velocity word at offset 8, play
 * positional sounds and spawn child entities. State is kept in the record through S0 and in the
 * block 188 bytes into it through S2. RA and A0/A1 are loaded before each helper call, and each
 * labelled case leaves through one shared epilogue.
 */
using System;
using System.Runtime.CompilerServices;
using Dispatch = ZalriVel.Runtime.Dispatch.Dispatcher;
using IMem = ZalriVel.Runtime.Memory.IMemory;
using PSMem = ZalriVel.Runtime.Memory.PSMemory;
using Interrupts = ZalriVel.Runtime.Interrupts;

namespace Recompiled {
	public static partial class SoTN_no4 {
	/// <summary>
	/// Entry point for one update; S0 holds the record for the whole call, and the helpers are
	/// passed c and m so they share its registers.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] public static void EntitySpearGuard_no4(ZalriVel.Runtime.Context.CpuContext c, IMem m) {
	var a = (PSMem)m;
	// Reserves a 40-byte frame and saves S0–S3 and RA in it; L_801DC804 and the two helper methods
	// below restore them from these same slots.
	c.SP = c.SP - 40u;
	a.WriteU32(c.SP + 16, c.S0);
	c.S0 = c.A0;
	a.WriteU32(c.SP + 32, c.RA);
	a.WriteU32(c.SP + 28, c.S3);
	a.WriteU32(c.SP + 24, c.S2);
	a.WriteU32(c.SP + 20, c.S1);
	// When the halfword at 44 is nonzero and the word at 144 is zero, the halfwords at 64/66 are
	// copied to 252/254; case L_801DC4C4 sets 144 to 1 to pause this copy and clears it again
	// later.
	c.V0 = a.ReadU16(c.S0 + 44);
	c.S2 = c.S0 + 188;
	if (c.V0 == 0) goto L_801DC014;
	c.V0 = a.ReadU32(c.S0 + 144);
	if (c.V0 != 0) goto L_801DC010;
	c.V0 = a.ReadU16(c.S0 + 64);
	c.V1 = a.ReadU16(c.S0 + 66);
	a.WriteU16(c.S0 + 252, (ushort)(c.V0));
	a.WriteU16(c.S0 + 254, (ushort)(c.V1));
L_801DC010:
	c.V0 = a.ReadU16(c.S0 + 44);
L_801DC014:
	c.V0 = (c.V0 < 12) ? 1u : 0;
	if (c.V0 == 0) goto L_801DC05C;
	c.V0 = a.ReadU32(c.S0 + 52);
	c.V0 = c.V0 & 256;
	if (c.V0 == 0) goto L_801DC05C;
	c.A0 = c.S2;
	// RA is set to the address just after the call before each helper is invoked, so the helpers
	// see the return address they expect.
	c.RA = 0x801DC028;
	DestroyEntity_no4(c, m);
	c.A0 = 12;
	c.RA = 0x801DC030;
	SetStep_no4(c, m);
	c.V0 = 64;
	a.WriteU8(c.S0 + 124, (byte)(c.V0));
	c.V0 = 8;
	a.WriteU8(c.S0 + 25, (byte)(c.V0));
	c.V0 = 127;
	a.WriteU16(c.S0 + 60, (ushort)(0));
	a.WriteU8(c.S0 + 108, (byte)(c.V0));
L_801DC05C:
	c.V1 = a.ReadU16(c.S0 + 44);
	// Only values 0–12 are looked up; anything larger skips straight to the epilogue. The index is
	// scaled by 4, so for example 5 reads the word at 0x801C0CB8 + 20.
	c.V0 = (c.V1 < 13) ? 1u : 0;
	if (c.V0 == 0) { c.V0 = c.V1 << 2; goto L_801DC804; }
	c.V0 = c.V1 << 2;
	c.At = 0x801C0000;
	c.At = c.At + c.V0;
	c.V0 = a.ReadU32(c.At + 0xcb8);
	var jtbl_addr = unchecked((uint)(c.V0));
	switch (jtbl_addr) {
	case 0x801DC078: goto L_801DC078;
	case 0x801DC0C8: goto L_801DC0C8;
	case 0x801DC0F4: goto L_801DC0F4;
	case 0x801DC18C: goto L_801DC18C;
	case 0x801DC240: goto L_801DC240;
	case 0x801DC310: goto L_801DC310;
	case 0x801DC388: goto L_801DC388;
	case 0x801DC448: goto L_801DC448;
	case 0x801DC4C4: goto L_801DC4C4;
	case 0x801DC5C8: goto L_801DC5C8;
	case 0x801DC6C8: goto L_801DC6C8;
	// A table entry that matches no known label is handed to the dispatcher, and the method
	// returns right away without the epilogue.
	default: Dispatch.Call(c, m, c.V0); return;
	}
// Initializes from the data at 0x80180C88, sets countdowns (128 to 176, 124 to 64), adds the low
// two bits of halfword 48 to halfword 22, then spawns a 0x3b child into the S2 block.
L_801DC078:
	c.A0 = 0x80180000;
	c.A0 = c.A0 + 0xc88;
	c.RA = 0x801DC088;
	InitializeEntity_no4(c, m);
	c.A0 = 0x3b;
	c.A1 = c.S2;
	c.V0 = 176;
	a.WriteU8(c.S0 + 128, (byte)(c.V0));
	c.V0 = 64;
	a.WriteU8(c.S0 + 124, (byte)(c.V0));
	c.V0 = 4;
	a.WriteU16(c.S0 + 18, (ushort)(c.V0));
	c.V0 = a.ReadU16(c.S0 + 48);
	c.V1 = a.ReadU16(c.S0 + 22);
	c.V0 = c.V0 & 3;
	c.V1 = c.V1 + c.V0;
	a.WriteU16(c.S0 + 22, (ushort)(c.V1));
	c.RA = 0x801DC0C0;
	CreateEntityFromCurrentEntity_no4(c, m);
	goto L_801DC804;
L_801DC0C8:
	c.A0 = 0x80180000;
	c.A0 = c.A0 + 0x2c78;
	c.RA = 0x801DC0D8;
	UnkCollisionFunc3_no4(c, m);
	// Only bit 0 of the collision result matters; once it is set, SetStep is called with 2.
	c.V0 = c.V0 & 1;
	if (c.V0 == 0) goto L_801DC804;
	c.A0 = 2;
	c.RA = 0x801DC0EC;
	SetStep_no4(c, m);
	goto L_801DC804;
L_801DC0F4:
	c.A0 = c.S0;
	c.A1 = a.ReadU16(c.S0 + 44);
	c.V0 = a.ReadU8(c.S0 + 136);
	c.A1 = c.A1 ^ 2;
	// A1 is 0 when the halfword at 44 is 2 and 1 otherwise, because x ^ 2 is zero only for 2.
	c.A1 = (0 < c.A1) ? 1u : 0;
	a.WriteU16(c.S0 + 20, (ushort)(c.V0));
	c.RA = 0x801DC110;
	func_us_801D3918_no4(c, m);
	c.RA = 0x801DC118;
	GetDistanceToPlayerY_no4(c, m);
	// The comparison is signed, so any Y distance below 32 calls SetStep with 4, plays a sound and
	// stops the velocity; a close X distance below 24 calls SetStep with 7 instead.
	c.V0 = ((int)(c.V0) < 32) ? 1u : 0;
	if (c.V0 == 0) goto L_801DC13C;
	c.A0 = 4;
	c.RA = 0x801DC12C;
	SetStep_no4(c, m);
	c.A0 = 0x773;
	c.RA = 0x801DC134;
	PlaySfxPositional_no4(c, m);
	a.WriteU32(c.S0 + 8, 0);
	goto L_801DC804;
L_801DC13C:
	c.RA = 0x801DC144;
	GetDistanceToPlayerX_no4(c, m);
	c.V0 = ((int)(c.V0) < 24) ? 1u : 0;
	c.A0 = 7;
	if (c.V0 != 0) goto L_801DC378;
	c.V0 = a.ReadU8(c.S0 + 128);
	// Wanders: byte 128 counts down once per update. When it reaches 0 it is reloaded with 176,
	// bit 0 of byte 136 is flipped and the velocity is negated, so it turns every 176 updates.
	c.V0 = c.V0 - 1;
	a.WriteU8(c.S0 + 128, (byte)(c.V0));
	c.V0 = c.V0 & 0xff;
	if (c.V0 != 0) { c.V0 = 176; goto L_801DC804; }
	c.V0 = 176;
	a.WriteU8(c.S0 + 128, (byte)(c.V0));
	c.V0 = a.ReadU8(c.S0 + 136);
	c.V1 = a.ReadU32(c.S0 + 8);
	c.V0 = c.V0 ^ 1;
	c.V1 = (uint)(0 - c.V1);
	a.WriteU8(c.S0 + 136, (byte)(c.V0));
	a.WriteU32(c.S0 + 8, c.V1);
	goto L_801DC804;
L_801DC18C:
	c.RA = 0x801DC194;
	GetDistanceToPlayerX_no4(c, m);
	c.A0 = c.V0;
	c.V1 = a.ReadU16(c.S0 + 44);
	c.V0 = 0x0004;
	// Hysteresis between values 4 and 5: 4 switches to 5 below an X distance of 100, and 5
	// switches back to 4 at 121 or more. Between these limits the value stays as it is, and every
	// switch zeroes the velocity.
	if (c.V1 != c.V0) { c.V0 = 0x0005; goto L_801DC1C0; }
	c.V0 = 0x0005;
	c.V0 = ((int)(c.A0) < 0x64) ? 1u : 0;
	if (c.V0 == 0) { c.V0 = 0x0005; goto L_801DC1C0; }
	c.V0 = 0x0005;
	a.WriteU16(c.S0 + 44, (ushort)(c.V0));
	a.WriteU32(c.S0 + 8, 0);
	c.V1 = a.ReadU16(c.S0 + 44);
	c.V0 = 0x0005;
L_801DC1C0:
	if (c.V1 != c.V0) { c.V0 = ((int)(c.A0) < 0x79) ? 1u : 0; goto L_801DC1DC; }
	c.V0 = ((int)(c.A0) < 0x79) ? 1u : 0;
	if (c.V0 != 0) { c.V0 = 0x0004; goto L_801DC1DC; }
	c.V0 = 0x0004;
	a.WriteU16(c.S0 + 44, (ushort)(c.V0));
	a.WriteU32(c.S0 + 8, 0);
L_801DC1DC:
	c.RA = 0x801DC1E4;
	GetSideToPlayer_no4(c, m);
	c.V0 = c.V0 & 1;
	c.V1 = a.ReadU16(c.S0 + 44);
	// The side bit is inverted and stored as the facing at 20; value 4 copies that facing to byte
	// 136, while 5 stores its opposite.
	c.V0 = c.V0 ^ 1;
	a.WriteU16(c.S0 + 20, (ushort)(c.V0));
	c.V0 = 4;
	if (c.V1 != c.V0) goto L_801DC208;
	c.V0 = a.ReadU8(c.S0 + 20);
	a.WriteU8(c.S0 + 136, (byte)(c.V0));
	goto L_801DC214;
L_801DC208:
	c.V0 = a.ReadU8(c.S0 + 20);
	c.V0 = c.V0 ^ 1;
	a.WriteU8(c.S0 + 136, (byte)(c.V0));
L_801DC214:
	c.A0 = c.S0;
	c.A1 = 2;
	c.RA = 0x801DC228;
	func_us_801D3918_no4(c, m);
	c.RA = 0x801DC230;
	func_us_801D37A4_no4(c, m);
	c.RA = 0x801DC238;
	func_us_801D38E4_no4(c, m);
	goto L_801DC804;
L_801DC240:
	c.A0 = 0x80180000;
	c.A0 = c.A0 + 0x2bbc;
	c.A1 = c.S0;
	c.RA = 0x801DC250;
	AnimateEntity_no4(c, m);
	c.V1 = c.V0;
	// A zero low byte from AnimateEntity calls SetStep with 4. With bit 0x80 set and signed frame
	// 86 equal to 7, the velocity is set to +0x40000 when the facing at 20 is nonzero and -0x40000
	// otherwise.
	c.V0 = c.V1 & 0xff;
	if (c.V0 != 0) { c.V0 = c.V1 & 0x80; goto L_801DC274; }
	c.V0 = c.V1 & 0x80;
	c.A0 = 4;
	c.RA = 0x801DC268;
	SetStep_no4(c, m);
	c.A0 = 0x773;
	c.RA = 0x801DC270;
	PlaySfxPositional_no4(c, m);
	goto L_801DC2A4;
L_801DC274:
	if (c.V0 == 0) { c.V0 = 7; goto L_801DC2A4; }
	c.V0 = 7;
	c.V1 = (uint)((short)(a.ReadU16(c.S0 + 86)));
	if (c.V1 != c.V0) goto L_801DC2A4;
	c.A0 = 0x60b;
	c.RA = 0x801DC298;
	PlaySfxPositional_no4(c, m);
	c.V0 = a.ReadU16(c.S0 + 20);
	if (c.V0 != 0) { c.V0 = 0x40000; goto L_801DC2A0; }
	c.V0 = 0x40000;
	c.V0 = 0xfffc0000;
L_801DC2A0:
	a.WriteU32(c.S0 + 8, c.V0);
L_801DC2A4:
	c.V0 = a.ReadU32(c.S0 + 8);
	if (c.V0 == 0) goto L_801DC690;
	c.V0 = 0x80040000;
	// While moving, two halfwords taken through the pointer at 0x80040000-0x37F8 are copied into
	// S2+64/66.
	c.V0 = a.ReadU32(c.V0 - 0x37f8);
	c.V0 = a.ReadU16(c.V0 + 0xeb6);
	a.WriteU16(c.S2 + 64, (ushort)(c.V0));
	c.V0 = 0x80040000;
	c.V0 = a.ReadU32(c.V0 - 0x37f8);
	c.V0 = a.ReadU16(c.V0 + 0xeb8);
	a.WriteU16(c.S2 + 66, (ushort)(c.V0));
	c.V0 = a.ReadU32(c.S0 + 8);
	// The velocity decays toward zero by 0x4000 per update, so 0x40000 stops after 16 updates; the
	// result is written at L_801DC68C.
	if ((int)(c.V0) > 0) { c.V0 = c.V0 - 0x4000; goto L_801DC68C; }
	c.V0 = c.V0 + 0x4000;
	goto L_801DC68C;
L_801DC310:
	c.RA = 0x801DC318;
	GetSideToPlayer_no4(c, m);
	c.A0 = c.S0;
	c.A1 = 3;
	c.V0 = c.V0 & 1;
	c.V0 = c.V0 ^ 1;
	a.WriteU16(c.S0 + 20, (ushort)(c.V0));
	c.RA = 0x801DC330;
	func_us_801D3918_no4(c, m);
	// Byte 124 counts down. At 0 the code calls SetStep with 8, stores the player side in byte 140
	// and zeroes the velocity.
	c.V0 = a.ReadU8(c.S0 + 124);
	c.V0 = c.V0 - 1;
	a.WriteU8(c.S0 + 124, (byte)(c.V0));
	c.V0 = c.V0 & 0xff;
	if (c.V0 != 0) goto L_801DC364;
	c.A0 = 8;
	c.RA = 0x801DC354;
	SetStep_no4(c, m);
	c.RA = 0x801DC35C;
	GetSideToPlayer_no4(c, m);
	a.WriteU8(c.S0 + 140, (byte)(c.V0));
	a.WriteU32(c.S0 + 8, 0);
L_801DC364:
	c.RA = 0x801DC36C;
	GetDistanceToPlayerX_no4(c, m);
	// At an X distance of 73 or more, control falls into L_801DC378, which calls SetStep with 3
	// and overrides a SetStep with 8 made earlier in the same update.
	c.V0 = ((int)(c.V0) < 0x49) ? 1u : 0;
	c.A0 = 3;
	if (c.V0 != 0) goto L_801DC804;
L_801DC378:
	c.RA = 0x801DC380;
	SetStep_no4(c, m);
	a.WriteU32(c.S0 + 8, 0);
	goto L_801DC804;
L_801DC388:
	c.V0 = a.ReadU8(c.S0 + 140);
	c.A0 = 0x80180000;
	c.A0 = c.A0 + 0x2c24;
	// Bit 1 of the side byte 140 selects which of two animation tables is played.
	c.V0 = c.V0 & 2;
	if (c.V0 == 0) goto L_801DC3A8;
	c.A0 = 0x80180000;
	c.A0 = c.A0 + 0x2c40;
L_801DC3A8:
	c.A1 = c.S0;
	c.RA = 0x801DC3B0;
	AnimateEntity_no4(c, m);
	c.V1 = 0x80040000;
	c.V1 = a.ReadU32(c.V1 - 0x37f8);
	c.V1 = a.ReadU16(c.V1 + 0xeb6);
	a.WriteU16(c.S2 + 64, (ushort)(c.V1));
	c.V1 = 0x80040000;
	c.V1 = a.ReadU32(c.V1 - 0x37f8);
	c.V1 = a.ReadU16(c.V1 + 0xeb8);
	a.WriteU16(c.S2 + 66, (ushort)(c.V1));
	c.V1 = c.V0;
	c.V0 = c.V1 & 0xff;
	if (c.V0 != 0) { c.V0 = c.V1 & 0x80; goto L_801DC40C; }
	c.V0 = c.V1 & 0x80;
	c.A0 = 7;
	c.RA = 0x801DC3F8;
	SetStep_no4(c, m);
	c.RA = 0x801DC400;
	Random_no4(c, m);
	// When the animation ends, byte 124 is reloaded from a 4-entry byte table at 0x80182B1C,
	// indexed by the low two bits of Random.
	c.V0 = c.V0 & 3;
	c.At = 0x80180000;
	c.At = c.At + c.V0;
	c.V0 = a.ReadU8(c.At + 0x2b1c);
	a.WriteU8(c.S0 + 124, (byte)(c.V0));
	goto L_801DC804;
L_801DC40C:
	if (c.V0 == 0) { c.V0 = 0x2d; goto L_801DC804; }
	c.V0 = 0x2d;
	// A sound plays on signed frame 0x2D or 0x26 of this animation.
	c.A0 = (uint)((short)(a.ReadU16(c.S0 + 86)));
	if (c.A0 == c.V0) { c.V0 = 0x26; goto L_801DC434; }
	c.V0 = 0x26;
	if (c.A0 != c.V0) goto L_801DC804;
L_801DC434:
	c.A0 = 0x60b;
	c.RA = 0x801DC440;
	PlaySfxPositional_no4(c, m);
	goto L_801DC804;
L_801DC448:
	c.V0 = 0x80040000;
	c.V0 = a.ReadU32(c.V0 - 0x3668);
	// The sound plays only when the low five bits of the word at 0x80040000-0x3668 are zero.
	c.V0 = c.V0 & 0x1f;
	if (c.V0 != 0) goto L_801DC468;
	c.A0 = 0x60a;
	c.RA = 0x801DC468;
	PlaySfxPositional_no4(c, m);
L_801DC468:
	c.A0 = 0x80180000;
	c.A0 = c.A0 + 0x2bc8;
	c.A1 = c.S0;
	c.V0 = a.ReadU16(c.S2 + 60);
	c.V1 = a.ReadU32(c.S2 + 52);
	c.V0 = c.V0 | 2;
	// Bit 2 of S2+60 and bits 0xC000 of S2+52 are set while the animation runs. They are cleared
	// with masks 0xFFFD and 0xFFFF3FFF once it returns 0, after which SetStep is called with 5.
	c.V1 = c.V1 | 0xc000;
	a.WriteU16(c.S2 + 60, (ushort)(c.V0));
	a.WriteU32(c.S2 + 52, c.V1);
	c.RA = 0x801DC490;
	AnimateEntity_no4(c, m);
	if (c.V0 != 0) { c.V0 = 0xffff0000; goto L_801DC804; }
	c.V0 = 0xffff0000;
	c.V0 = c.V0 | 0x3fff;
	c.A0 = 5;
	c.V1 = a.ReadU16(c.S2 + 60);
	c.A1 = a.ReadU32(c.S2 + 52);
	c.V1 = c.V1 & 0xfffd;
	c.A1 = c.A1 & c.V0;
	a.WriteU16(c.S2 + 60, (ushort)(c.V1));
	a.WriteU32(c.S2 + 52, c.A1);
	c.RA = 0x801DC4BC;
	SetStep_no4(c, m);
	goto L_801DC804;
L_801DC4C4:
	c.A0 = 0x80180000;
	c.A0 = c.A0 + 0x2be8;
	c.A1 = c.S0;
	c.RA = 0x801DC4D4;
	AnimateEntity_no4(c, m);
	c.V1 = c.V0;
	c.V0 = c.V1 & 0xff;
	if (c.V0 != 0) { c.V0 = c.V1 & 0x80; goto L_801DC4F8; }
	c.V0 = c.V1 & 0x80;
	c.A0 = 4;
	c.RA = 0x801DC4EC;
	SetStep_no4(c, m);
	c.A0 = 0x773;
	c.RA = 0x801DC4F4;
	PlaySfxPositional_no4(c, m);
	goto L_801DC588;
L_801DC4F8:
	if (c.V0 == 0) goto L_801DC588;
	c.V0 = a.ReadU8(c.S0 + 80);
	// S1 is byte 80 minus 6: 9 gives 3 and plays a sound, 6 gives 0 and starts a lunge, and 10
	// gives 4 and ends it.
	c.S1 = c.V0 - 6;
	c.S3 = c.S1 & 0xff;
	c.V0 = 0x3;
	if (c.S3 != c.V0) goto L_801DC528;
	c.A0 = 0x770;
	c.RA = 0x801DC528;
	PlaySfxPositional_no4(c, m);
L_801DC528:
	c.V1 = c.S1 & 0xff;
	if (c.S3 != 0) goto L_801DC570;
	c.V0 = a.ReadU16(c.S0 + 20);
	if (c.V0 != 0) { c.V0 = 0x80000; goto L_801DC548; }
	c.V0 = 0x80000;
	// The lunge velocity is ±0x80000 by facing, and 1 is stored at 144, which holds back the copy
	// at the top of the method.
	c.V0 = 0xfff80000;
L_801DC548:
	a.WriteU32(c.S0 + 8, c.V0);
	c.V0 = 0x80040000;
	c.V0 = a.ReadU32(c.V0 - 0x37f8);
	c.V0 = a.ReadU16(c.V0 + 0xede);
	a.WriteU16(c.S2 + 64, (ushort)(c.V0));
	c.V1 = 0x80040000;
	c.V1 = a.ReadU32(c.V1 - 0x37f8);
	c.V0 = a.ReadU16(c.S2 + 60);
	c.V1 = a.ReadU16(c.V1 + 0xee0);
	c.V0 = c.V0 | 2;
	a.WriteU16(c.S2 + 60, (ushort)(c.V0));
	c.V0 = 1;
	a.WriteU16(c.S2 + 66, (ushort)(c.V1));
	a.WriteU32(c.S0 + 144, c.V0);
	c.V1 = c.S1 & 0xff;
L_801DC570:
	c.V0 = 4;
	if (c.V1 != c.V0) { c.V1 = 0x0003; goto L_801DC588; }
	c.V1 = 0x0003;
	// Value 4 clears 144 and bit 2 of S2+60 and writes 3 to S2+64.
	a.WriteU32(c.S0 + 144, 0);
	c.V0 = a.ReadU16(c.S2 + 60);
	a.WriteU16(c.S2 + 64, (ushort)(c.V1));
	c.V0 = c.V0 & 0xfffd;
	a.WriteU16(c.S2 + 60, (ushort)(c.V0));
L_801DC588:
	c.V1 = a.ReadU32(c.S0 + 8);
	if (c.V1 == 0) goto L_801DC690;
	// This decay step is 0x8000, so 0x80000 stops after 16 updates; it is added at L_801DC688.
	c.V0 = 0x8000;
	if ((int)(c.V1) <= 0) goto L_801DC688;
	c.V0 = 0xffff8000;
	goto L_801DC688;
L_801DC5C8:
	c.A0 = 0x80180000;
	c.A0 = c.A0 + 0x2c00;
	c.A1 = c.S0;
	c.RA = 0x801DC5D8;
	AnimateEntity_no4(c, m);
	c.V1 = c.V0;
	c.V0 = c.V1 & 0xff;
	if (c.V0 != 0) { c.V0 = c.V1 & 0x80; goto L_801DC5FC; }
	c.V0 = c.V1 & 0x80;
	c.A0 = 4;
	c.RA = 0x801DC5F0;
	SetStep_no4(c, m);
	c.A0 = 0x773;
	c.RA = 0x801DC5F8;
	PlaySfxPositional_no4(c, m);
	goto L_801DC670;
L_801DC5FC:
	if (c.V0 == 0) goto L_801DC670;
	c.V0 = a.ReadU8(c.S0 + 80);
	// On frame byte 80 equal to 7, the velocity is set to ±0x80000 and the dispatched routine
	// returns an address used as a new 0x4b child. The child gets this record's address at its
	// offset 124 and a copy of its facing.
	c.S1 = c.V0 - 7;
	c.V0 = c.S1 & 0xff;
	if (c.V0 != 0) goto L_801DC670;
	c.V0 = a.ReadU16(c.S0 + 20);
	if (c.V0 != 0) { c.V0 = 0x80000; goto L_801DC624; }
	c.V0 = 0x80000;
	c.V0 = 0xfff80000;
L_801DC624:
	a.WriteU32(c.S0 + 8, c.V0);
	c.A0 = 0x689;
	c.RA = 0x801DC640;
	PlaySfxPositional_no4(c, m);
	c.A0 = 0x80080000;
	c.A0 = c.A0 - 0x56a8;
	c.A1 = c.A0 + 0x1780;
	c.RA = 0x801DC650;
	Dispatch.Call(c, m, 0x801CE278);
	c.S2 = c.V0;
	c.A0 = 0x4b;
	c.A1 = c.S2;
	c.RA = 0x801DC660;
	CreateEntityFromCurrentEntity_no4(c, m);
	c.V0 = a.ReadU16(c.S0 + 20);
	a.WriteU32(c.S2 + 124, c.S0);
	a.WriteU16(c.S2 + 20, (ushort)(c.V0));
L_801DC670:
	c.V1 = a.ReadU32(c.S0 + 8);
	if (c.V1 == 0) goto L_801DC690;
	// This decay step is 0x10000, so 0x80000 stops after 8 updates.
	c.V0 = 0x10000;
	if ((int)(c.V1) <= 0) goto L_801DC688;
	c.V0 = 0xffff0000;
L_801DC688:
	c.V0 = c.V1 + c.V0;
L_801DC68C:
	a.WriteU32(c.S0 + 8, c.V0);
L_801DC690:
	c.A0 = 0x80180000;
	c.A0 = c.A0 + 0x2c70;
	c.RA = 0x801DC6A0;
	UnkCollisionFunc2_no4(c, m);
	// When both bits 0x20 and 0x40 of the collision result are set, the velocity is subtracted
	// from the word at offset 0.
	c.V0 = c.V0 & 0x60;
	c.V1 = 0x60;
	if (c.V0 != c.V1) goto L_801DC804;
	c.V0 = a.ReadU32(c.S0);
	c.V1 = a.ReadU32(c.S0 + 8);
	c.V0 = c.V0 - c.V1;
	a.WriteU32(c.S0, c.V0);
	goto L_801DC804;
L_801DC6C8:
	c.A0 = 0x80180000;
	c.A0 = c.A0 + 0x2c14;
	c.A1 = c.S0;
	c.RA = 0x801DC6D8;
	AnimateEntity_no4(c, m);
	// Byte 108 is lowered by 2 per update and stops at 0; for example 127 becomes 125, then 123,
	// and so on, down to 1 and then 0.
	c.V0 = a.ReadU8(c.S0 + 108);
	if (c.V0 == 0) goto L_801DC710;
	c.V1 = a.ReadU8(c.S0 + 108);
	c.V0 = c.V1 - 1;
	a.WriteU8(c.S0 + 108, (byte)(c.V0));
	c.V0 = a.ReadU8(c.S0 + 108);
	if (c.V0 == 0) { c.V0 = c.V1 - 2; goto L_801DC710; }
	c.V0 = c.V1 - 2;
	a.WriteU8(c.S0 + 108, (byte)(c.V0));
L_801DC710:
	c.V0 = a.ReadU8(c.S0 + 124);
	c.V0 = c.V0 - 1;
	a.WriteU8(c.S0 + 124, (byte)(c.V0));
	c.V0 = c.V0 & 0xff;
	c.S1 = 0;
	if (c.V0 != 0) goto L_801DC730;
	c.A0 = c.S0;
	c.RA = 0x801DC730;
	DestroyEntity_no4(c, m);
L_801DC730:
	c.S3 = 0x80080000;
	c.S3 = c.S3 - 0x27a8;
	c.A0 = c.S1 & 0xff;
// Tries 16 slots. Each slot whose byte at 0x80182B20 equals byte 124 spawns one piece. Slot 14
// plays sound 0x771, other even slots play 0x653 and odd slots play none.
L_801DC73C:
	Interrupts.Poll(c, m);
	c.V1 = a.ReadU8(c.S0 + 124);
	c.At = 0x80180000;
	c.At = c.At + c.A0;
	c.V0 = a.ReadU8(c.At + 0x2b20);
	if (c.V1 != c.V0) { c.V0 = 0xe; goto L_801DC7E0; }
	c.V0 = 0xe;
	if (c.A0 != c.V0) { c.V0 = c.S1 & 0x1; goto L_801DC768; }
	c.V0 = c.S1 & 0x1;
	c.A0 = 0x771;
	goto L_801DC774;
L_801DC768:
	if (c.V0 != 0) { c.A0 = c.S3; goto L_801DC780; }
	c.A0 = c.S3;
	c.A0 = 0x653;
L_801DC774:
	c.RA = 0x801DC77C;
	PlaySfxPositional_no4(c, m);
	c.A0 = c.S3;
L_801DC780:
	c.A1 = c.S3 + 0x1780;
	c.RA = 0x801DC788;
	Dispatch.Call(c, m, 0x801CE278);
	c.S2 = c.V0;
	c.A0 = 2;
	// When the routine at 0x801CE278 returns 0, that slot spawns nothing.
	if (c.S2 == 0) goto L_801DC7E0;
	c.A1 = c.S2;
	c.RA = 0x801DC79C;
	CreateEntityFromCurrentEntity_no4(c, m);
	c.V0 = 2;
	c.A0 = c.S1 & 0xff;
	// The child's halfword 36 is set one below the parent's, and offsets 2 and 6 are moved by the
	// halfword pair at 0x80182B30 + slot*4.
	a.WriteU16(c.S2 + 48, (ushort)(c.V0));
	c.V0 = a.ReadU16(c.S0 + 36);
	c.A0 = c.A0 << 2;
	c.V0 = c.V0 - 1;
	a.WriteU16(c.S2 + 36, (ushort)(c.V0));
	c.V0 = a.ReadU16(c.S2 + 2);
	c.At = 0x80180000;
	c.At = c.At + c.A0;
	c.V1 = a.ReadU16(c.At + 0x2b30);
	c.V0 = c.V0 + c.V1;
	a.WriteU16(c.S2 + 2, (ushort)(c.V0));
	c.V0 = a.ReadU16(c.S2 + 6);
	c.At = 0x80180000;
	c.At = c.At + c.A0;
	c.V1 = a.ReadU16(c.At + 0x2b32);
	c.V0 = c.V0 + c.V1;
	a.WriteU16(c.S2 + 6, (ushort)(c.V0));
L_801DC7E0:
	c.S1 = c.S1 + 1;
	c.V0 = c.S1 & 0xff;
	c.V0 = (c.V0 < 16) ? 1u : 0;
	c.A0 = c.S1 & 0xff;
	if (c.V0 != 0) goto L_801DC73C;
L_801DC804:
	c.RA = a.ReadU32(c.SP + 32);
	c.S3 = a.ReadU32(c.SP + 28);
	c.S2 = a.ReadU32(c.SP + 24);
	c.S1 = a.ReadU32(c.SP + 20);
	c.S0 = a.ReadU32(c.SP + 16);
	c.SP = c.SP + 40;
	return;
	}
	/// <summary>
	/// Replays the tail of L_801DC378 for a caller already inside the frame: SetStep with the A0 in
	/// c, velocity zeroed, then the epilogue.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] public static void func_801DC378(ZalriVel.Runtime.Context.CpuContext c, IMem m) {
	var a = (PSMem)m;
	c.RA = 0x801DC380;
	SetStep_no4(c, m);
	a.WriteU32(c.S0 + 8, 0);
	c.RA = a.ReadU32(c.SP + 32);
	c.S3 = a.ReadU32(c.SP + 28);
	c.S2 = a.ReadU32(c.SP + 24);
	c.S1 = a.ReadU32(c.SP + 20);
	c.S0 = a.ReadU32(c.SP + 16);
	c.SP = c.SP + 40;
	return;
	}
	/// <summary>
	/// Runs the epilogue on its own and expects SP to point at the saved 40-byte frame.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] public static void func_801DC804(ZalriVel.Runtime.Context.CpuContext c, IMem m) {
	var a = (PSMem)m;
	c.RA = a.ReadU32(c.SP + 32);
	c.S3 = a.ReadU32(c.SP + 28);
	c.S2 = a.ReadU32(c.SP + 24);
	c.S1 = a.ReadU32(c.SP + 20);
	c.S0 = a.ReadU32(c.SP + 16);
	c.SP = c.SP + 40;
	return;
	}
	}
}
