/*
 * Runs a per-frame entity routine whose behavior is chosen by the halfword at entity offset 44,
 * plus a helper that moves a shared word two units per call toward a target derived from a 16-bit
 * input. EntityCutscene saves S0–S2 and RA, copies fields of the structure at 0x80070000+13272
 * into the entity, may force the state to 15 from two global words, then dispatches through a
 * table of code addresses. Many states write 1 to the word at 0x80070000+12028 each frame and
 * advance through SetStep_st0 once AnimateEntity_st0 returns 0 and a matching bit is set in the
 * flag word at 0x801C0000+9596. Several states feed a summed position into func_801AA218. Another
 * group of branches spawns child entities with AllocEntity_st0 and CreateEntityFromEntity_st0 and
 * leaves through its own exit at L__42.
 */
#pragma warning disable CS8981, IDE1006, RCG2012
namespace Recompiled;

using static ZalriVel.Runtime.Dispatch.Dispatcher;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

public static partial class SoTN_st0 {
    /// <summary>
    /// Runs the stepping logic below, then passes the same context and memory to
    /// WidescreenPatch.MarkCameraPan, so every call in this file gets both.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801AA218(CpuContext c, IMemory m) { func_801AA218_Impl(c, m); WidescreenPatch.MarkCameraPan(c, m); }
    /// <summary>
    /// Computes target = (224 - input) / 2 + 128 and moves the word at 0x8009740C toward it. For
    /// input 100 the target is 62 + 128 = 190.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801AA218_Impl(CpuContext c, IMemory m) {
	PSMemory r = (PSMemory) m;
	// Only the low halfword of A0 counts: it is sign-extended, so 0xFFFF acts as -1.
	c.A0 = c.A0 << 16;
	c.A0 = (uint) ((int) c.A0 >> 16);
	c.V0 = 224; // 0xe0
	c.V0 = c.V0 - c.A0;
	// Adding the sign bit before the arithmetic shift makes the halving round toward zero. Input
	// 225 gives 224 - 225 = -1, which halves to 0, giving a target of 128.
	c.V1 = c.V0 >> 31;
	c.V0 = c.V0 + c.V1;
	c.V0 = (uint) ((int) c.V0 >> 1);
	c.A0 = 2148073472u;
	c.A0 = c.A0 + 29708u;
	// The stored halfword is used only for the comparison; the steps below read, adjust and
	// rewrite the full 32-bit word at the same address.
	c.V1 = r.ReadU16(c.A0 + 0);
	c.A1 = c.V0 + 128; // 0x80
	c.V1 = c.A1 - c.V1;
	c.V1 = c.V1 << 16;
	c.V1 = (uint) ((int) c.V1 >> 16);
	// Difference = target minus stored, as a short. With target 190: stored 180 gives 10, so the
	// word becomes 182. Stored 200 gives -10 and becomes 198. Stored 189 gives 1 and snaps to 190.
	// Only differences from -2 to 2 snap.
	c.V0 = (uint) ((int) c.V1 < 3 ? 1 : 0);
	if (c.V0 != 0) goto L__8;
	c.V0 = r.ReadU32(c.A0 + 0);
	c.V0 = c.V0 + 2;
	goto L__7;
	L__8:
	c.V0 = (uint) ((int) c.V1 < -2 ? 1 : 0);
	if (c.V0 == 0) goto L__9;
	c.V0 = r.ReadU32(c.A0 + 0);
	c.V0 = c.V0 - 2;
	goto L__7;
	L__9:
	c.V0 = c.A1 << 16;
	c.V0 = (uint) ((int) c.V0 >> 16);
	L__7:
	r.WriteU32(c.A0 + 0, c.V0);
}

/// <summary>
/// Takes the entity pointer in A0 and keeps it in S0 for the whole call. S1 holds 0x80070000+13272.
/// A0 is left at 0x80070000+12420 so later branches can read the halfword at A0+10 without
/// reloading it.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void EntityCutscene(CpuContext c, IMemory m) {
	PSMemory r = (PSMemory) m;
	// A 32-byte frame holds S0, S1, S2 and RA at offsets 16, 20, 24 and 28.
	c.SP = c.SP - 32;
	r.WriteU32(c.SP + 16, c.S0);
	c.S0 = c.A0;
	c.V0 = 2147942400u;
	c.V0 = r.ReadU16(c.V0 + 13274);
	c.A0 = 2147942400u;
	c.A0 = c.A0 + 12420;
	r.WriteU32(c.SP + 20, c.S1);
	c.S1 = 2147942400u;
	c.S1 = c.S1 + 13272;
	r.WriteU32(c.SP + 28, c.RA);
	r.WriteU32(c.SP + 24, c.S2);
	// Entity +2 mirrors the halfword at S1+2, since 13274 is 13272 + 2.
	r.WriteU16(c.S0 + 2, (ushort) c.V0);
	c.V0 = 2147942400u;
	c.V0 = r.ReadU16(c.V0 + 13278);
	c.V1 = r.ReadU16(c.S0 + 44);
	// Entity +6 gets the halfword at S1+6 minus 1.
	c.V0 = c.V0 - 1;
	r.WriteU16(c.S0 + 6, (ushort) c.V0);
	c.V0 = 14; // 0xe
	// The state is forced to 15, with +84 and +86 cleared, only when it is not 14, both global
	// words at 9416 and 9600 are nonzero, and the state is at least 5. A state already at 15 is
	// re-forced each frame.
	if (c.V1 == c.V0) goto L__12;
	c.V0 = 2149318656u;
	c.V0 = r.ReadU32(c.V0 + 9416);
	if (c.V0 == 0) goto L__12;
	c.V0 = 2149318656u;
	c.V0 = r.ReadU32(c.V0 + 9600);
	if (c.V0 != 0) goto L__10;
	c.V0 = (uint) (c.V1 < 5 ? 1 : 0);
	goto L__12;
	L__10:
	c.V0 = (uint) (c.V1 < 5 ? 1 : 0);
	if (c.V0 == 0) goto L__11;
	c.V0 = 15; // 0xf
	goto L__12;
	L__11:
	c.V0 = 15; // 0xf
	r.WriteU16(c.S0 + 44, (ushort) c.V0);
	r.WriteU16(c.S0 + 84, (ushort) 0);
	r.WriteU16(c.S0 + 86, (ushort) 0);
	L__12:
	c.V1 = r.ReadU16(c.S0 + 44);
	// States 16 and above skip the dispatch and just return.
	c.V0 = (uint) (c.V1 < 16 ? 1 : 0);
	if (c.V0 != 0) goto L__13;
	c.V0 = c.V1 << 2;
	goto L__35;
	L__13:
	c.V0 = c.V1 << 2;
	// The state times 4 indexes the table at 0x801A0000+31348. Each entry is a code address
	// matched against the labels below.
	c.At = 2149187584u;
	c.At = c.At + c.V0;
	c.V0 = r.ReadU32(c.At + 31348);
	switch (c.V0) {
		case 0x801AA34C: goto L__14;
		case 0x801AA370: goto L__15;
		case 0x801AA458: goto L__17;
		case 0x801AA50C: goto L__20;
		case 0x801AA584: goto L__21;
		case 0x801AA5D0: goto L__22;
		case 0x801AA618: goto L__23;
		case 0x801AA65C: goto L__24;
		case 0x801AA6A0: goto L__25;
		case 0x801AA6E4: goto L__26;
		case 0x801AA728: goto L__27;
		case 0x801AA76C: goto L__28;
		case 0x801AA7B0: goto L__29;
		case 0x801AA7F4: goto L__30;
		case 0x801AA840: goto L__33;
		case 0x801AA880: goto L__34;
		case 0x801AA91C: goto L__36;
		case 0x801AA9C0: goto L__37;
		case 0x801AAA40: goto L__38;
		case 0x801AAA90: goto L__39;
		case 0x801AAB8C: goto L__42;
		default: break;
	}
	// An address with no matching label runs through the dispatcher, and the method returns right
	// after.
	Call(c, m, c.V0);
	return;
	L__14:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 1432;
	c.RA = 0x801AA35C;
	InitializeEntity_st0(c, m);
	c.V0 = 70; // 0x46
	// Sets +90 to 70 and +22 to 288 after InitializeEntity_st0 with the descriptor at
	// 0x80180000+1432.
	r.WriteU16(c.S0 + 90, (ushort) c.V0);
	c.V0 = 288; // 0x120
	r.WriteU16(c.S0 + 22, (ushort) c.V0);
	goto L__35;
	L__15:
	c.V0 = r.ReadU16(c.S0 + 46);
	if (c.V0 == 0) goto L__46;
	// Continues only if S1's state at +44 is below 3 or equal to 25.
	c.V1 = r.ReadU16(c.S1 + 44);
	c.V0 = (uint) (c.V1 < 3 ? 1 : 0);
	if (c.V0 == 0) goto L__43;
	c.V0 = 25; // 0x19
	goto L__44;
	L__43:
	c.V0 = 25; // 0x19
	if (c.V1 != c.V0) goto L__35;
	L__44:
	c.V0 = r.ReadU16(c.S1 + 2);
	// Sum of S1+2 and the halfword at 0x80070000+12430, kept in A0.
	c.V1 = r.ReadU16(c.A0 + 10);
	c.V0 = c.V0 + c.V1;
	c.A0 = c.V0;
	c.V0 = c.A0 & 65535;
	c.V1 = 32768; // 0x8000
	// A sum above 0x8000, which is negative as a short, clamps to 0. Exactly 0x8000 passes through
	// unchanged.
	c.V0 = (uint) (c.V1 < c.V0 ? 1 : 0);
	if (c.V0 == 0) {
		c.V0 = c.A0 & 65535;
	} else {
		c.V0 = c.A0 & 65535;
		c.A0 = 0;
		c.V0 = c.A0 & 65535;
	}
	// Picks the mode word at 12020: a sum of 100 stores 0x2000, and a sum of 200 stores 0x8000,
	// the value still held in V1.
	c.V0 = (uint) (c.V0 < 161 ? 1 : 0);
	if (c.V0 != 0) goto L__45;
	c.V0 = 8192; // 0x2000
	c.At = 2147942400u;
	r.WriteU32(c.At + 12020, c.V1);
	c.A0 = c.A0 << 16;
	goto L__16;
	L__45:
	c.V0 = 8192; // 0x2000
	c.At = 2147942400u;
	r.WriteU32(c.At + 12020, c.V0);
	c.A0 = c.A0 << 16;
	L__16:
	c.V0 = 1;
	c.At = 2147942400u;
	// Sets byte 13584 to 1 and word 12028 to 255, steps the pan toward the sum, then moves to
	// state 2.
	r.WriteU8(c.At + 13584, (byte) c.V0);
	c.V0 = 255; // 0xff
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.V0);
	c.A0 = (uint) ((int) c.A0 >> 16);
	c.RA = 0x801AA414;
	func_801AA218(c, m);
	c.A0 = 2;
	c.RA = 0x801AA41C;
	SetStep_st0(c, m);
	goto L__35;
	L__46:
	c.V0 = (uint) (short) r.ReadU16(c.S1 + 2);
	c.V1 = (uint) (short) r.ReadU16(c.A0 + 10);
	c.V0 = c.V0 + c.V1;
	c.V0 = (uint) ((int) c.V0 < 225 ? 1 : 0);
	if (c.V0 == 0) goto L__35;
	c.V0 = r.ReadU16(c.S0 + 46);
	c.At = 2147745792u;
	r.WriteU32(c.At - 14152, 0);
	c.V0 = c.V0 + 1;
	r.WriteU16(c.S0 + 46, (ushort) c.V0);
	goto L__35;
	L__17:
	c.V0 = r.ReadU16(c.S1 + 2);
	c.V1 = r.ReadU16(c.A0 + 10);
	c.A1 = 32768; // 0x8000
	c.V0 = c.V0 + c.V1;
	c.A0 = c.V0;
	c.V0 = c.A0 & 65535;
	c.V0 = (uint) (c.A1 < c.V0 ? 1 : 0);
	if (c.V0 != 0) {
		c.A0 = 0;
	}
	// Leaves the pan-only path when mode 0x8000 meets a sum below 161, or mode 0x2000 meets a sum
	// of 159 or more. Any other mode value only pans.
	c.V1 = 2147942400u;
	c.V1 = r.ReadU32(c.V1 + 12020);
	if (c.V1 == c.A1) goto L__47;
	c.V0 = 8192; // 0x2000
	goto L__49;
	L__47:
	c.V0 = 8192; // 0x2000
	c.V0 = c.A0 & 65535;
	c.V0 = (uint) (c.V0 < 161 ? 1 : 0);
	if (c.V0 == 0) goto L__48;
	c.V0 = 1;
	goto L__18;
	L__48:
	c.V0 = 1;
	c.V0 = 8192; // 0x2000
	L__49:
	if (c.V1 != c.V0) goto L__50;
	c.V0 = c.A0 & 65535;
	c.V0 = (uint) (c.V0 < 159 ? 1 : 0);
	if (c.V0 == 0) goto L__51;
	c.V0 = 1;
	goto L__19;
	L__50:
	c.V0 = c.A0 & 65535;
	goto L__19;
	L__51:
	c.V0 = 1;
	L__18:
	c.At = 2147942400u;
	// Switch actions: 12028 becomes 1, the mode becomes 0x8000, timer +124 becomes 24, bit 1 is
	// set in the 9596 flags, and the state advances by one.
	r.WriteU32(c.At + 12028, c.V0);
	c.V0 = 32768; // 0x8000
	c.At = 2147942400u;
	r.WriteU32(c.At + 12020, c.V0);
	c.V1 = r.ReadU16(c.S0 + 44);
	c.V0 = 24; // 0x18
	r.WriteU16(c.S0 + 124, (ushort) c.V0);
	c.V0 = 2149318656u;
	c.V0 = r.ReadU32(c.V0 + 9596);
	c.V1 = c.V1 + 1;
	c.V0 = c.V0 | 1;
	c.At = 2149318656u;
	r.WriteU32(c.At + 9596, c.V0);
	r.WriteU16(c.S0 + 44, (ushort) c.V1);
	L__19:
	c.A0 = c.A0 << 16;
	c.A0 = (uint) ((int) c.A0 >> 16);
	c.RA = 0x801AA504;
	func_801AA218(c, m);
	goto L__35;
	L__20:
	c.V0 = r.ReadU16(c.S1 + 2);
	c.V1 = r.ReadU16(c.A0 + 10);
	c.V0 = c.V0 + c.V1;
	c.A0 = c.V0;
	c.V1 = c.A0 & 65535;
	c.V0 = 32768; // 0x8000
	c.V0 = (uint) (c.V0 < c.V1 ? 1 : 0);
	if (c.V0 != 0) {
		c.A0 = 0;
	}
	c.A0 = c.A0 << 16;
	c.A0 = (uint) ((int) c.A0 >> 16);
	c.RA = 0x801AA544;
	func_801AA218(c, m);
	c.V0 = 1;
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.V0);
	c.At = 2147942400u;
	r.WriteU32(c.At + 12020, 0);
	c.V0 = r.ReadU16(c.S0 + 124);
	c.V0 = c.V0 - 1;
	r.WriteU16(c.S0 + 124, (ushort) c.V0);
	c.V0 = c.V0 & 65535;
	if (c.V0 != 0) goto L__35;
	c.A0 = 4;
	c.RA = 0x801AA57C;
	SetStep_st0(c, m);
	goto L__35;
	L__21:
	c.V0 = 1;
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.V0);
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2096;
	c.A1 = c.S0;
	c.RA = 0x801AA5A0;
	// When the animation at 0x80180000+2096 finishes (returns 0), advances the state and stores
	// 256 at 0x80070000+12488.
	AnimateEntity_st0(c, m);
	if (c.V0 != 0) goto L__52;
	c.V0 = r.ReadU16(c.S0 + 44);
	c.V0 = c.V0 + 1;
	r.WriteU16(c.S0 + 44, (ushort) c.V0);
	c.V0 = 256; // 0x100
	c.At = 2147942400u;
	r.WriteU32(c.At + 12488, c.V0);
	L__52:
	c.V0 = r.ReadU16(c.S0 + 86);
	r.WriteU16(c.S1 + 86, (ushort) c.V0);
	goto L__35;
	L__22:
	c.V0 = 1;
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.V0);
	c.V0 = 2149318656u;
	c.V0 = r.ReadU32(c.V0 + 9596);
	c.V1 = r.ReadU16(c.S0 + 86);
	// Waits for flag 0x400. Until then, only +86 is copied to S1.
	c.V0 = c.V0 & 1024;
	if (c.V0 != 0) goto L__53;
	r.WriteU16(c.S1 + 86, (ushort) c.V1);
	goto L__35;
	L__53:
	r.WriteU16(c.S1 + 86, (ushort) c.V1);
	c.A0 = 6;
	// 0xFFFF8005 is truncated to the halfword 0x8005 for +84.
	c.V0 = 4294934533u;
	r.WriteU16(c.S1 + 86, (ushort) 0);
	r.WriteU16(c.S0 + 84, (ushort) c.V0);
	c.V0 = 1;
	r.WriteU16(c.S0 + 86, (ushort) c.V0);
	c.RA = 0x801AA610;
	SetStep_st0(c, m);
	goto L__35;
	L__23:
	c.V0 = 1;
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.V0);
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2108;
	c.A1 = c.S0;
	c.RA = 0x801AA634;
	AnimateEntity_st0(c, m);
	if (c.V0 != 0) goto L__32;
	c.V0 = 2149318656u;
	c.V0 = r.ReadU32(c.V0 + 9596);
	c.V0 = c.V0 & 2048;
	if (c.V0 != 0) goto L__54;
	c.A0 = 7;
	goto L__32;
	L__54:
	c.A0 = 7;
	goto L__31;
	L__24:
	c.V0 = 1;
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.V0);
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2124;
	c.A1 = c.S0;
	c.RA = 0x801AA678;
	AnimateEntity_st0(c, m);
	if (c.V0 != 0) goto L__32;
	c.V0 = 2149318656u;
	c.V0 = r.ReadU32(c.V0 + 9596);
	c.V0 = c.V0 & 4096;
	if (c.V0 != 0) goto L__55;
	c.A0 = 8;
	goto L__32;
	L__55:
	c.A0 = 8;
	goto L__31;
	L__25:
	c.V0 = 1;
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.V0);
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2140;
	c.A1 = c.S0;
	c.RA = 0x801AA6BC;
	AnimateEntity_st0(c, m);
	if (c.V0 != 0) goto L__32;
	c.V0 = 2149318656u;
	c.V0 = r.ReadU32(c.V0 + 9596);
	c.V0 = c.V0 & 8192;
	if (c.V0 != 0) goto L__56;
	c.A0 = 9;
	goto L__32;
	L__56:
	c.A0 = 9;
	goto L__31;
	L__26:
	c.V0 = 1;
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.V0);
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2148;
	c.A1 = c.S0;
	c.RA = 0x801AA700;
	AnimateEntity_st0(c, m);
	if (c.V0 != 0) goto L__32;
	c.V0 = 2149318656u;
	c.V0 = r.ReadU32(c.V0 + 9596);
	c.V0 = c.V0 & 16384;
	if (c.V0 != 0) goto L__57;
	c.A0 = 10;
	goto L__32;
	L__57:
	c.A0 = 10;
	goto L__31;
	L__27:
	c.V0 = 1;
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.V0);
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2156;
	c.A1 = c.S0;
	c.RA = 0x801AA744;
	AnimateEntity_st0(c, m);
	if (c.V0 != 0) goto L__32;
	c.V0 = 2149318656u;
	c.V0 = r.ReadU32(c.V0 + 9596);
	c.V0 = c.V0 & 32768;
	if (c.V0 != 0) goto L__58;
	c.A0 = 11;
	goto L__32;
	L__58:
	c.A0 = 11;
	goto L__31;
	L__28:
	c.V0 = 1;
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.V0);
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2172;
	c.A1 = c.S0;
	c.RA = 0x801AA788;
	AnimateEntity_st0(c, m);
	if (c.V0 == 0) goto L__59;
	c.V1 = 65536; // 0x10000
	goto L__32;
	L__59:
	c.V1 = 65536; // 0x10000
	c.V0 = 2149318656u;
	c.V0 = r.ReadU32(c.V0 + 9596);
	c.V0 = c.V0 & c.V1;
	if (c.V0 != 0) goto L__60;
	c.A0 = 12;
	goto L__32;
	L__60:
	c.A0 = 12;
	goto L__31;
	L__29:
	c.V0 = 1;
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.V0);
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2180;
	c.A1 = c.S0;
	c.RA = 0x801AA7CC;
	AnimateEntity_st0(c, m);
	if (c.V0 == 0) goto L__61;
	c.V1 = 131072; // 0x20000
	goto L__32;
	L__61:
	c.V1 = 131072; // 0x20000
	c.V0 = 2149318656u;
	c.V0 = r.ReadU32(c.V0 + 9596);
	c.V0 = c.V0 & c.V1;
	if (c.V0 != 0) goto L__62;
	c.A0 = 13;
	goto L__32;
	L__62:
	c.A0 = 13;
	goto L__31;
	L__30:
	c.V0 = 1;
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.V0);
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2188;
	c.A1 = c.S0;
	c.RA = 0x801AA810;
	AnimateEntity_st0(c, m);
	if (c.V0 == 0) goto L__63;
	c.V1 = 262144; // 0x40000
	goto L__32;
	L__63:
	c.V1 = 262144; // 0x40000
	c.V0 = 2149318656u;
	c.V0 = r.ReadU32(c.V0 + 9596);
	c.V0 = c.V0 & c.V1;
	if (c.V0 != 0) goto L__64;
	c.A0 = 14;
	goto L__32;
	L__64:
	c.A0 = 14;
	L__31:
	c.RA = 0x801AA838;
	SetStep_st0(c, m);
	L__32:
	r.WriteU16(c.S1 + 86, (ushort) 0);
	goto L__35;
	L__33:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2196;
	c.A1 = c.S0;
	c.V0 = 1;
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.V0);
	r.WriteU16(c.S1 + 86, (ushort) 0);
	c.RA = 0x801AA860;
	// After the animation at 2196 ends, clears +86, sets S1+86 to 7 and goes to state 15.
	AnimateEntity_st0(c, m);
	if (c.V0 == 0) goto L__65;
	c.A0 = 15;
	goto L__35;
	L__65:
	c.A0 = 15;
	c.V0 = 7;
	r.WriteU16(c.S0 + 86, (ushort) 0);
	r.WriteU16(c.S1 + 86, (ushort) c.V0);
	c.RA = 0x801AA878;
	SetStep_st0(c, m);
	goto L__35;
	L__34:
	c.S2 = 1;
	c.V0 = 2149318656u;
	c.V0 = r.ReadU32(c.V0 + 9596);
	c.V1 = 7;
	c.At = 2147942400u;
	r.WriteU32(c.At + 12028, c.S2);
	c.V0 = c.V0 & 4;
	// Waits for flag bit 4. It then sets mode 0x8000, destroys this entity, and sets the word that
	// the wait branch cleared to 1.
	if (c.V0 != 0) goto L__66;
	r.WriteU16(c.S1 + 86, (ushort) c.V1);
	goto L__35;
	L__66:
	r.WriteU16(c.S1 + 86, (ushort) c.V1);
	c.V0 = 32768; // 0x8000
	c.At = 2147942400u;
	r.WriteU32(c.At + 12020, c.V0);
	c.A0 = c.S0;
	c.RA = 0x801AA8B8;
	DestroyEntity_st0(c, m);
	c.At = 2147745792u;
	r.WriteU32(c.At - 14152, c.S2);
	L__35:
	c.RA = r.ReadU32(c.SP + 28);
	c.S2 = r.ReadU32(c.SP + 24);
	c.S1 = r.ReadU32(c.SP + 20);
	c.S0 = r.ReadU32(c.SP + 16);
	c.SP = c.SP + 32;
	return;
	L__36:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 1576;
	c.RA = 0x801AA92C;
	// This group reads its parameter at +48 after InitializeEntity_st0 with the descriptor at
	// 0x80180000+1576.
	InitializeEntity_st0(c, m);
	c.V1 = r.ReadU16(c.S0 + 48);
	c.V0 = 5; // 0x5
	r.WriteU16(c.S0 + 86, (ushort) c.V0);
	c.V0 = 6; // 0x6
	r.WriteU8(c.S0 + 70, (byte) c.V0);
	r.WriteU8(c.S0 + 71, (byte) c.V0);
	c.V0 = 2; // 0x2
	// A nonzero parameter goes straight to state 4 and raises +36 by 2.
	if (c.V1 != 0) goto L__67;
	r.WriteU16(c.S0 + 60, (ushort) c.V0);
	c.V0 = 2149056512u;
	c.V0 = r.ReadU32(c.V0 + 2204);
	if (c.V0 != 0) goto L__68;
	c.V0 = 4; // 0x4
	c.V1 = 2147942400u;
	c.V1 = r.ReadU32(c.V1 + 12420);
	// With the flag at 0x80180000+2204 still zero, writes 815 at offset 904 of the object pointed
	// to from 0x80070000+12420.
	c.V0 = 815; // 0x32f
	r.WriteU16(c.V1 + 904, (ushort) c.V0);
	goto L__42;
	L__67:
	r.WriteU16(c.S0 + 60, (ushort) c.V0);
	c.V0 = r.ReadU16(c.S0 + 36);
	c.V1 = 4; // 0x4
	r.WriteU16(c.S0 + 44, (ushort) c.V1);
	c.V0 = c.V0 + 2;
	r.WriteU16(c.S0 + 36, (ushort) c.V0);
	goto L__42;
	L__68:
	c.V0 = 4; // 0x4
	// With that flag set, clears 904 through the same pointer, bumps +22 and jumps to state 3.
	c.V1 = r.ReadU16(c.S0 + 22);
	r.WriteU16(c.S0 + 86, (ushort) c.V0);
	r.WriteU16(c.S0 + 60, (ushort) 0);
	c.V1 = c.V1 + 1;
	r.WriteU16(c.S0 + 22, (ushort) c.V1);
	c.V0 = 2147942400u;
	c.V0 = r.ReadU32(c.V0 + 12420);
	r.WriteU16(c.V0 + 904, (ushort) 0);
	c.V0 = 3; // 0x3
	r.WriteU16(c.S0 + 44, (ushort) c.V0);
	goto L__42;
	L__37:
	c.V0 = r.ReadU8(c.S0 + 72);
	// Waits until byte +72 is nonzero.
	if (c.V0 == 0) goto L__42;
	c.V0 = 2147942400u;
	c.V0 = r.ReadU32(c.V0 + 12420);
	r.WriteU16(c.V0 + 904, (ushort) 0);
	c.V0 = 4; // 0x4
	r.WriteU16(c.S0 + 86, (ushort) c.V0);
	c.V0 = 2147745792u;
	c.V0 = r.ReadU32(c.V0 - 14372);
	c.A0 = 1604; // 0x644
	c.RA = 0x801AA9FC;
	// Calls the function pointer stored at 0x80040000-14372 with argument 1604.
	Call(c, m, c.V0);
	c.A0 = 2148007936u;
	c.A0 = c.A0 - 10152;
	c.A1 = c.A0 + 6016;
	c.RA = 0x801AAA0C;
	AllocEntity_st0(c, m);
	c.S1 = c.V0;
	// A zero return from AllocEntity_st0 skips the child setup, but the state still advances.
	if (c.S1 != 0) goto L__69;
	c.A0 = 40; // 0x28
	goto L__70;
	L__69:
	c.A0 = 40; // 0x28
	c.A1 = c.S0;
	c.A2 = c.S1;
	c.RA = 0x801AAA24;
	CreateEntityFromEntity_st0(c, m);
	c.V0 = 1;
	r.WriteU16(c.S1 + 48, (ushort) c.V0);
	L__70:
	c.V0 = r.ReadU16(c.S0 + 44);
	c.V0 = c.V0 + 1;
	r.WriteU16(c.S0 + 44, (ushort) c.V0);
	goto L__42;
	L__38:
	c.V0 = r.ReadU8(c.S0 + 72);
	if (c.V0 == 0) goto L__42;
	c.V0 = 2147745792u;
	c.V0 = r.ReadU32(c.V0 - 14372);
	c.A0 = 1600; // 0x640
	c.RA = 0x801AAA64;
	Call(c, m, c.V0);
	c.V1 = r.ReadU16(c.S0 + 44);
	c.V0 = 1; // 0x1
	c.At = 2149056512u;
	// Sets the flag at 0x80180000+2204 that the init branch reads, after the call with 1600.
	r.WriteU32(c.At + 2204, c.V0);
	c.V0 = r.ReadU16(c.S0 + 22);
	r.WriteU16(c.S0 + 60, (ushort) 0);
	c.V1 = c.V1 + 1;
	c.V0 = c.V0 + 1;
	r.WriteU16(c.S0 + 22, (ushort) c.V0);
	r.WriteU16(c.S0 + 44, (ushort) c.V1);
	goto L__42;
	L__39:
	c.V1 = r.ReadU16(c.S0 + 46);
	c.V0 = 1; // 0x1
	if (c.V1 != c.V0) goto L__71;
	c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
	goto L__72;
	L__71:
	c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
	if (c.V0 == 0) goto L__73;
	if (c.V1 != 0) goto L__74;
	c.V0 = 12; // 0xc
	goto L__40;
	L__74:
	c.V0 = 12; // 0xc
	goto L__42;
	L__73:
	c.V0 = 2; // 0x2
	if (c.V1 != c.V0) goto L__42;
	goto L__41;
	L__40:
	c.V1 = r.ReadU16(c.S0 + 46);
	// Sets byte +25 to 12 and byte +108 to 96, zeroes words +8 and +12, and moves to substate 1.
	r.WriteU8(c.S0 + 25, (byte) c.V0);
	c.V0 = 96; // 0x60
	r.WriteU8(c.S0 + 108, (byte) c.V0);
	r.WriteU32(c.S0 + 8, 0);
	r.WriteU32(c.S0 + 12, 0);
	c.V1 = c.V1 + 1;
	r.WriteU16(c.S0 + 46, (ushort) c.V1);
	L__72:
	c.RA = 0x801AAAF4;
	MoveEntity_st0(c, m);
	c.V0 = r.ReadU16(c.S0 + 30);
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2296;
	// Raises +30 by 64 per frame after MoveEntity_st0.
	c.V0 = c.V0 + 64; // 0x40
	r.WriteU16(c.S0 + 30, (ushort) c.V0);
	c.RA = 0x801AAB0C;
	UnkCollisionFunc3_st0(c, m);
	c.V0 = c.V0 & 1;
	// Bit 0 of the result from UnkCollisionFunc3_st0 moves to substate 2.
	if (c.V0 == 0) goto L__75;
	c.V0 = r.ReadU16(c.S0 + 46);
	c.V0 = c.V0 + 1;
	r.WriteU16(c.S0 + 46, (ushort) c.V0);
	goto L__42;
	L__75:
	c.V0 = r.ReadU32(c.S0 + 12);
	// Without that bit, word +12 drops by 8192 per frame: 0, then -8192, then -16384.
	c.V0 = c.V0 - 8192;
	r.WriteU32(c.S0 + 12, c.V0);
	goto L__42;
	L__41:
	c.V0 = 2147745792u;
	c.V0 = r.ReadU32(c.V0 - 14372);
	c.A0 = 1618; // 0x652
	c.RA = 0x801AAB54;
	// Calls the same function pointer with 1618, then tries to spawn a child of type 2 with
	// parameter 17.
	Call(c, m, c.V0);
	c.A0 = 2148007936u;
	c.A0 = c.A0 - 10152;
	c.A1 = c.A0 + 6016;
	c.RA = 0x801AAB64;
	AllocEntity_st0(c, m);
	c.S1 = c.V0;
	if (c.S1 != 0) goto L__76;
	c.A0 = 2; // 0x2
	goto L__77;
	L__76:
	c.A0 = 2; // 0x2
	c.A1 = c.S0;
	c.A2 = c.S1;
	c.RA = 0x801AAB7C;
	CreateEntityFromEntity_st0(c, m);
	c.V0 = 17; // 0x11
	r.WriteU16(c.S1 + 48, (ushort) c.V0);
	L__77:
	c.A0 = c.S0;
	c.RA = 0x801AAB8C;
	// Destroys this entity whether or not a child was allocated.
	DestroyEntity_st0(c, m);
	L__42:
	c.RA = r.ReadU32(c.SP + 24);
	c.S1 = r.ReadU32(c.SP + 20);
	c.S0 = r.ReadU32(c.SP + 16);
	c.SP = c.SP + 32;
}
}
