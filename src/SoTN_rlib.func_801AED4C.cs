/*
 * Per-frame update routines for entity records in emulated memory, plus one helper that moves a
 * 16-bit value toward a target. The routines run on emulated registers (CpuContext) and memory
 * (PSMemory). The four entity routines take the record address in A0 and branch on a state
 * halfword at +0x2C. State 0 calls RLIB_InitializeEntity with a descriptor address and then raises
 * the state, so that setup happens only once. Callee-saved registers and RA are stored in an
 * emulated stack frame on entry and reloaded on every exit path. Records are made and removed
 * through RLIB_AllocEntity, the dispatcher call at 0x801A524C and DestroyEntity_rlib.
 */
using System;
using System.Collections.Concurrent;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_rlib {
	/// <summary>
	/// Updates a record that follows the record 0xBC bytes below it (reached as S1 - 0xBC). States
	/// 0 and 1 turn it by an angle; state 2 spawns children; state 3 waits for that earlier record
	/// to change or to set a flag.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_801AED4C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { PSMemory a = (PSMemory) m;
		c.SP = c.SP - 0x28; a.WriteU32(c.SP + 0x14, c.S1); c.S1 = c.A0;
		a.WriteU32(c.SP + 0x20, c.RA); a.WriteU32(c.SP + 0x1C, c.S3); a.WriteU32(c.SP + 0x18, c.S2);
		// Every frame, before the state check, the words at +0 and +4 and the halfword at +0x14
		// are copied from the earlier record, so this record always shares its position fields.
		a.WriteU32(c.SP + 0x10, c.S0); c.V1 = a.ReadU32(c.S1 - 0xBC);
		c.V0 = a.ReadU16(c.S1 - 0xA8); c.A0 = a.ReadU32(c.S1 - 0xB8); a.WriteU32(c.S1, c.V1);
		c.V1 = a.ReadU16(c.S1 + 0x2C); a.WriteU16(c.S1 + 0x14, (ushort) (c.V0));
		// The state is an unsigned halfword, so the signed test below only catches 0. Values above
		// 3 fall through to a plain return.
		c.V0 = 0x1; a.WriteU32(c.S1 + 0x4, c.A0); if (c.V1 == c.V0) goto label7;
		c.V0 = (uint) ((int) c.V1 < 0x2 ? 1 : 0); if (c.V0 != 0u) goto label18;
		c.V0 = 0x2; if (c.V1 == c.V0) { c.V0 = 0x3; goto label1; } c.V0 = 0x3; if (c.V1 == c.V0) { c.V0 = 0x1F; goto label10; }
		c.V0 = 0x1F; goto label3;
		label18:
		if (c.V1 != 0x0) goto label3;
		// State 0 writes byte 4 at +0x19 and drops straight into the state 1 code in the same
		// frame without storing a new state; the state is only raised at label2.
		c.A0 = 0x80180000; c.A0 = c.A0 + 0x670; c.RA = 2149248468; RLIB_InitializeEntity(c, m);
		c.V0 = 0x4; a.WriteU8(c.S1 + 0x19, (byte) (c.V0));
		label7:
		c.V1 = a.ReadU8(c.S1 - 0x38); c.V0 = 0x1;
		// When the earlier record's byte +0x84 is 1, the turn is skipped and +0x3C and +0x56 are
		// cleared.
		if (c.V1 != c.V0) { c.S2 = c.S1 - 0xBC; }
		else { c.S2 = c.S1 - 0xBC; a.WriteU16(c.S1 + 0x3C, (ushort) (0x0)); a.WriteU16(c.S1 + 0x56, (ushort) (0x0)); goto label2; }
		c.V1 = a.ReadU16(c.S1 - 0x3A); c.V0 = 0x5; a.WriteU16(c.S1 + 0x56, (ushort) (c.V0));
		a.WriteU16(c.S1 + 0x1E, (ushort) (c.V1)); c.S0 = a.ReadU16(c.S1 + 0x1E);
		// The angle is the earlier record's +0x82 plus 0x200, kept as a signed 16-bit value by the
		// shift pair.
		c.V0 = 0x1; a.WriteU16(c.S1 + 0x3C, (ushort) (c.V0)); c.S0 = c.S0 + 0x200;
		c.S0 = c.S0 << 16; c.S0 = (uint) ((int) c.S0 >> 16); c.A0 = c.S0; c.RA = 2149248552; SoTN_main.rcos(c, m);
		// Each trig result is scaled by 7/1024: 7*v is built as (v<<3)-v and then shifted right by
		// 10. For example, 4096 gives 28672>>10 = 28. The shift is logical, but the stored low 16
		// bits equal the signed result.
		c.A0 = c.S0; c.V1 = c.V0 << 0x3; c.V1 = c.V1 - c.V0; c.V1 = c.V1 >> 0xA;
		a.WriteU16(c.S1 + 0x10, (ushort) (c.V1)); c.RA = 2149248576; SoTN_main.rsin(c, m);
		c.V1 = c.V0 << 0x3; c.V1 = c.V1 - c.V0; c.V0 = (uint) (short) a.ReadU16(c.S1 + 0x1E);
		c.V1 = c.V1 >> 0xA; c.V0 = (uint) ((int) c.V0 < 0xF00 ? 1 : 0);
		a.WriteU16(c.S1 + 0x12, (ushort) (c.V1));
		// The sound 0x6C7 plays only once the signed angle at +0x1E reaches 0xF00 or more.
		if (c.V0 == 0u) { c.A0 = 0x6C7; c.RA = 2149248612; RLIB_PlaySfxPositional(c, m); }
		label2:
		c.V0 = a.ReadU8(c.S2 + 0x85); if (c.V0 == 0u) { c.V0 = a.ReadU32(c.S2 + 0x34);
		// The state advances and +0x3C is cleared when the earlier record's byte +0x85 is nonzero
		// or, if it is zero, when bit 0x100 of its word +0x34 is set. Otherwise nothing changes.
		c.V0 = c.V0 & 0x100; if (c.V0 == 0u) goto label3; } c.V0 = a.ReadU16(c.S1 + 0x2C);
		a.WriteU16(c.S1 + 0x3C, (ushort) (0x0)); c.V0 = c.V0 + 0x1; a.WriteU16(c.S1 + 0x2C, (ushort) (c.V0));
		goto label3;
		// State 2 spawns children through RLIB_AllocEntity over the range S3 to S3+0x1780, and
		// hands each one to the dispatcher with code 0x23, this record in A1 and the child in A2.
		label1:
		c.S3 = 0x80080000; c.S3 = c.S3 - 0x27A8; c.A0 = c.S3; c.A1 = c.S3 + 0x1780;
		c.RA = 2149248688; RLIB_AllocEntity(c, m); c.S2 = c.V0; c.S0 = 0x0;
		if (c.S2 == 0) goto label5; c.S0 = 0x0; c.A0 = 0x23; c.A1 = c.S1;
		c.A2 = c.S2; c.RA = 2149248716; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A524C);
		c.V0 = a.ReadU16(c.S1 + 0x14); a.WriteU16(c.S2 + 0x14, (ushort) (c.V0));
		c.V0 = a.ReadU16(c.S1 + 0x1E); a.WriteU16(c.S2 + 0x1E, (ushort) (c.V0));
		// Only the first child receives +0x14 and +0x1E, and its +0x30 is set to 5. The looped
		// children get +0x30 = 0. Every child receives +0x24.
		c.V1 = a.ReadU16(c.S1 + 0x24); c.V0 = 0x5; a.WriteU16(c.S2 + 0x30, (ushort) (c.V0));
		a.WriteU16(c.S2 + 0x24, (ushort) (c.V1));
		label5:
		c.A0 = c.S3;
		// The counter rises even when an allocation fails, so there are always nine attempts: one
		// before the loop and eight in it (S0 runs 1..8).
		label6:
		ZalriVel.Runtime.Interrupts.Poll(c, m); c.A1 = c.S3 + 0x1780; c.RA = 2149248768;
		RLIB_AllocEntity(c, m); c.S2 = c.V0; c.S0 = c.S0 + 0x1; if (c.S2 == 0) goto label11;
		c.A0 = 0x23; c.A1 = c.S1; c.A2 = c.S2; c.RA = 2149248796; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A524C);
		a.WriteU16(c.S2 + 0x30, (ushort) (0x0)); c.V0 = a.ReadU16(c.S1 + 0x24);
		a.WriteU16(c.S2 + 0x24, (ushort) (c.V0)); label11:
		c.V0 = (uint) ((int) c.S0 < 0x8 ? 1 : 0); if (c.V0 == 0u) goto label12;
		c.A0 = c.S3; goto label6; label12:
		c.A0 = c.S3; c.A0 = 0x645; c.RA = 2149248832; RLIB_PlaySfxPositional(c, m);
		c.A0 = a.ReadU16(c.S1 - 0x80); c.A1 = a.ReadU16(c.S1 - 0x7A); c.V0 = 0xF;
		a.WriteU8(c.S1 + 0x46, (byte) (c.V0)); c.V0 = 0xB; a.WriteU8(c.S1 + 0x47, (byte) (c.V0));
		c.V0 = 0x17; a.WriteU16(c.S1 + 0x10, (ushort) (c.V0));
		c.V0 = 0xFFFFFFFB; a.WriteU16(c.S1 + 0x12, (ushort) (c.V0));
		c.V0 = a.ReadU16(c.S1 + 0x2C); c.V1 = a.ReadU16(c.S1 - 0x7C);
		// +0x5C keeps the earlier record's address, and the state then rises to 3.
		c.S2 = c.S1 - 0xBC; a.WriteU32(c.S1 + 0x5C, c.S2); a.WriteU16(c.S1 + 0x56, (ushort) (0x0));
		c.V0 = c.V0 + 0x1; a.WriteU16(c.S1 + 0x3C, (ushort) (c.A0));
		a.WriteU16(c.S1 + 0x42, (ushort) (c.A1)); a.WriteU16(c.S1 + 0x40, (ushort) (c.V1));
		a.WriteU16(c.S1 + 0x2C, (ushort) (c.V0)); goto label3;
		// State 3: the record is destroyed once the earlier record's +0x26 is no longer 0x1F, or
		// its word +0x34 has bit 0x100 set.
		label10:
		c.V1 = a.ReadU16(c.S1 - 0x96); if (c.V1 != c.V0) goto label13;
		c.V0 = a.ReadU32(c.S1 - 0x88); c.V0 = c.V0 & 0x100;
		if (c.V0 == 0u) goto label3;
		label13:
		c.A0 = c.S1; c.RA = 2149248960;
		DestroyEntity_rlib(c, m); label3:
		c.RA = a.ReadU32(c.SP + 0x20); c.S3 = a.ReadU32(c.SP + 0x1C);
		c.S2 = a.ReadU32(c.SP + 0x18); c.S1 = a.ReadU32(c.SP + 0x14);
		c.S0 = a.ReadU32(c.SP + 0x10); c.SP = c.SP + 0x28;
	}

	/// <summary>
	/// Handles a two-state record. State 0 initialises it, sets byte +0x18 to 0x10, plays sound
	/// 0x673 and falls into state 1. State 1 follows and animates it until the animation ends.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_801AEFE0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { PSMemory a = (PSMemory) m;
		c.SP = c.SP - 0x18; a.WriteU32(c.SP + 0x10, c.S0); c.S0 = c.A0;
		a.WriteU32(c.SP + 0x14, c.RA); c.V1 = a.ReadU16(c.S0 + 0x2C); if (c.V1 == 0u) { c.V0 = 0x1; }
		else { c.V0 = 0x1; if (c.V1 != c.V0) goto label1; goto label0; }
		c.A0 = 0x80180000; c.A0 = c.A0 + 0x688; c.RA = 2149249056; RLIB_InitializeEntity(c, m);
		c.V0 = 0x10; a.WriteU8(c.S0 + 0x18, (byte) (c.V0)); c.A0 = 0x673; c.RA = 2149249072;
		RLIB_PlaySfxPositional(c, m); label0:
		c.V0 = a.ReadU32(c.S0 + 0x9C); c.V1 = a.ReadU32(c.V0); c.A0 = 0x80180000;
		// +0x9C holds the address of another record. Its first two words are copied to +0 and +4
		// every frame.
		c.A0 = c.A0 + 0x1888; a.WriteU32(c.S0, c.V1); c.V0 = a.ReadU32(c.V0 + 0x4);
		c.A1 = c.S0; a.WriteU32(c.S0 + 0x4, c.V0); c.RA = 2149249112; RLIB_AnimateEntity(c, m);
		// RLIB_AnimateEntity returning 0 ends the animation, and the record is destroyed. Any
		// other result keeps it alive.
		if (c.V0 == 0u) { c.A0 = c.S0; c.RA = 2149249128; DestroyEntity_rlib(c, m); } label1:
		c.RA = a.ReadU32(c.SP + 0x14); c.S0 = a.ReadU32(c.SP + 0x10); c.SP = c.SP + 0x18;
	}

	/// <summary>
	/// Handles a two-state moving record. State 0 sets +0x8 from the direction flag, and each frame
	/// after that calls func_801A632C and animates, until bit 0x100 of +0x34 is set.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_801AF07C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { PSMemory a = (PSMemory) m;
		c.SP = c.SP - 0x18; a.WriteU32(c.SP + 0x10, c.S0); c.S0 = c.A0;
		a.WriteU32(c.SP + 0x14, c.RA); c.V1 = a.ReadU16(c.S0 + 0x2C); if (c.V1 == 0u) { c.V0 = 0x1; }
		else { c.V0 = 0x1; if (c.V1 != c.V0) goto label1; goto label0; }
		c.A0 = 0x80180000; c.A0 = c.A0 + 0x67C; c.RA = 2149249212; RLIB_InitializeEntity(c, m);
		// +0x8 is 0x60000 when +0x14 is nonzero and 0xFFFA0000 (its negation) when it is zero.
		c.V0 = a.ReadU16(c.S0 + 0x14); if (c.V0 != 0u) { c.V0 = 0x60000; }
		else { c.V0 = 0x60000; c.V0 = 0xFFFA0000; } a.WriteU32(c.S0 + 0x8, c.V0); label0:
		c.RA = 2149249244; func_801A632C(c, m); c.A0 = 0x80180000; c.A0 = c.A0 + 0x189C;
		c.A1 = c.S0; c.RA = 2149249260; RLIB_AnimateEntity(c, m); c.V0 = a.ReadU32(c.S0 + 0x34);
		c.V0 = c.V0 & 0x100; if (c.V0 == 0u) goto label1; c.A0 = c.S0;
		c.RA = 2149249288; DestroyEntity_rlib(c, m); label1:
		c.RA = a.ReadU32(c.SP + 0x14); c.S0 = a.ReadU32(c.SP + 0x10); c.SP = c.SP + 0x18;
	}

	/// <summary>
	/// Handles a four-state record. The value at +0x30 chooses between a random launch (0), a slow
	/// path (below 0x3B) and a path driven by a table (0x3B or more).
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_801AF11C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { PSMemory a = (PSMemory) m;
		c.SP = c.SP - 0x20; a.WriteU32(c.SP + 0x14, c.S1); c.S1 = c.A0;
		a.WriteU32(c.SP + 0x1C, c.RA); a.WriteU32(c.SP + 0x18, c.S2); a.WriteU32(c.SP + 0x10, c.S0);
		c.V1 = a.ReadU16(c.S1 + 0x2C); c.A0 = 0x1; if (c.V1 == c.A0) { c.V0 = (uint) ((int) c.V1 < 0x2 ? 1 : 0); goto label3; }
		c.V0 = (uint) ((int) c.V1 < 0x2 ? 1 : 0); if (c.V0 != 0u) goto label10; c.V0 = 0x2;
		if (c.V1 == c.V0) { c.V0 = 0x3; goto label0; } c.V0 = 0x3; if (c.V1 == c.V0) goto label1; goto label2;
		label10:
		if (c.V1 != 0x0) goto label2; c.A0 = 0x80180000; c.A0 = c.A0 + 0x688;
		c.RA = 2149249416; RLIB_InitializeEntity(c, m); c.V0 = a.ReadU16(c.S1 + 0x30);
		if (c.V0 != 0u) { c.V0 = 0x1; } else { c.V0 = 0x1; a.WriteU16(c.S1 + 0x2C, (ushort) (c.V0));
		// Random_rlib is called twice: the first result gives a magnitude of 16..47, and the
		// second gives an angle of 0x900 + 6*r, kept as signed 16-bit.
		c.RA = 2149249440; Random_rlib(c, m); c.V0 = c.V0 & 0x1F; c.S2 = c.V0 + 0x10;
		c.RA = 2149249452; Random_rlib(c, m); c.S0 = c.V0 << 1; c.S0 = c.S0 + c.V0;
		c.S0 = c.S0 << 1; c.S0 = c.S0 + 0x900; c.S0 = c.S0 << 16; c.S0 = (uint) ((int) c.S0 >> 16);
		c.A0 = c.S0; c.RA = 2149249484; SoTN_main.rcos(c, m);
		{ long mulRes = (long) (int) c.S2 * (long) (int) c.V0;
		// Only LO, the low 32 bits of the 64-bit product, is stored as +0x8 or +0xC.
		c.LO = (uint) mulRes; c.HI = (uint) (mulRes >> 32); }
		c.A0 = c.S0; c.V0 = c.LO; a.WriteU32(c.S1 + 0x8, c.V0);
		c.RA = 2149249504; SoTN_main.rsin(c, m);
		{ long mulRes = (long) (int) c.S2 * (long) (int) c.V0;
		c.LO = (uint) mulRes; c.HI = (uint) (mulRes >> 32); }
		c.V0 = c.LO; a.WriteU32(c.S1 + 0xC, c.V0); goto label2; } 
		c.V0 = a.ReadU16(c.S1 + 0x30); c.V1 = a.ReadU16(c.S1 + 0x30);
		a.WriteU16(c.S1 + 0x56, (ushort) (c.V0)); c.V0 = (uint) (c.V1 < 0x3B ? 1 : 0);
		// For +0x30 of 0x3B or more, it selects a 12-byte entry at 0x801818D0. For example, +0x30
		// = 0x3D gives index 2 and offset 24.
		if (c.V0 != 0u) { c.V0 = 0x4; } else { c.V0 = 0x4; c.S2 = c.V1 - 0x3B;
		c.V0 = c.S2 << 1; c.V0 = c.V0 + c.S2; c.V0 = c.V0 << 2; c.V1 = 0x80180000;
		c.V1 = c.V1 + 0x18D0; c.V1 = c.V0 + c.V1; c.A0 = a.ReadU32(c.V1 + 0x4);
		// The entry's word +4 goes to +0x8, and it is negated when +0x14 is nonzero. Word +8 goes
		// to +0xC, halfword +0 goes to the timer at +0x80, and byte +2 goes to +0x86.
		c.V0 = a.ReadU16(c.S1 + 0x14); if (c.V0 == 0u) { a.WriteU32(c.S1 + 0x8, c.A0); }
		else { a.WriteU32(c.S1 + 0x8, c.A0); c.V0 = 0x0 - c.A0; a.WriteU32(c.S1 + 0x8, c.V0); }
		c.V0 = a.ReadU32(c.V1 + 0x8); a.WriteU32(c.S1 + 0xC, c.V0); c.V0 = a.ReadU16(c.V1);
		a.WriteU16(c.S1 + 0x80, (ushort) (c.V0)); c.V1 = a.ReadU8(c.V1 + 0x2);
		c.V0 = 0x3; a.WriteU16(c.S1 + 0x2C, (ushort) (c.V0)); a.WriteU8(c.S1 + 0x86, (byte) (c.V1));
		goto label2; } a.WriteU8(c.S1 + 0x19, (byte) (c.V0)); c.V0 = 0x2;
		a.WriteU16(c.S1 + 0x2C, (ushort) (c.V0)); goto label2; label3:
		c.A0 = 0x80180000; c.A0 = c.A0 + 0x18A8; c.A1 = c.S1;
		// State 1 animates, calls func_801A632C and adds 0x1800 to +0xC every frame.
		c.RA = 2149249676; RLIB_AnimateEntity(c, m); c.RA = 2149249684;
		func_801A632C(c, m); c.V0 = a.ReadU32(c.S1 + 0xC); c.V0 = c.V0 + 0x1800;
		a.WriteU32(c.S1 + 0xC, c.V0); goto label2; label0:
		c.RA = 2149249712; func_801A632C(c, m); c.V0 = a.ReadU32(c.S1 + 0xC);
		// State 2 adds 0x1800 to +0xC and 0x80 to +0x1E every frame.
		c.V1 = a.ReadU16(c.S1 + 0x1E); c.V0 = c.V0 + 0x1800; c.V1 = c.V1 + 0x80;
		a.WriteU32(c.S1 + 0xC, c.V0); a.WriteU16(c.S1 + 0x1E, (ushort) (c.V1)); goto label2;
		// State 3 has a sub-step at +0x2E. Sub-step 0 counts down +0x80, then reloads it with 0x20
		// and moves to sub-step 1. Sub-step 1 moves the record until +0x80 runs out again.
		label1:
		c.V0 = a.ReadU16(c.S1 + 0x2E); if (c.V0 != 0u) { if (c.V0 != c.A0) goto label2; }
		else { c.V0 = a.ReadU16(c.S1 + 0x80); c.V0 = c.V0 - 0x1; a.WriteU16(c.S1 + 0x80, (ushort) (c.V0));
		// Only the low 16 bits are tested, so a timer that starts at 0 wraps to 0xFFFF instead of
		// finishing at once.
		c.V0 = c.V0 << 16; if (c.V0 != 0u) { c.V1 = 0x20; goto label2; } c.V1 = 0x20;
		c.V0 = a.ReadU16(c.S1 + 0x2E); a.WriteU16(c.S1 + 0x80, (ushort) (c.V1)); c.V0 = c.V0 + 0x1;
		a.WriteU16(c.S1 + 0x2E, (ushort) (c.V0)); goto label2; } c.RA = 2149249828;
		func_801A632C(c, m); c.V0 = a.ReadU8(c.S1 + 0x86);
		// While byte +0x86 is nonzero, +0xC also gains 0x2000 each frame.
		if (c.V0 != 0u) { c.V0 = a.ReadU32(c.S1 + 0xC); c.V0 = c.V0 + 0x2000;
		a.WriteU32(c.S1 + 0xC, c.V0); } c.V0 = a.ReadU16(c.S1 + 0x80);
		c.V0 = c.V0 - 0x1; a.WriteU16(c.S1 + 0x80, (ushort) (c.V0)); c.V0 = c.V0 << 16;
		if (c.V0 == 0u) { c.A0 = 0x655; c.RA = 2149249896;
		RLIB_PlaySfxPositional(c, m); c.A0 = 0x80080000; c.A0 = c.A0 - 0x27A8; c.A1 = c.A0 + 0x1780;
		c.RA = 2149249912; RLIB_AllocEntity(c, m); c.S0 = c.V0;
		// If allocation succeeds, the child is dispatched with code 2, gets +0x30 = 1 and has its
		// +0x6 raised by 0x10. This record is destroyed either way.
		if (c.S0 == 0) { c.A0 = 0x2; } else { c.A0 = 0x2; c.A1 = c.S1; c.A2 = c.S0;
		c.RA = 2149249936; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A524C);
		c.V0 = a.ReadU16(c.S0 + 0x6); c.V1 = 0x1; a.WriteU16(c.S0 + 0x30, (ushort) (c.V1));
		c.V0 = c.V0 + 0x10; a.WriteU16(c.S0 + 0x6, (ushort) (c.V0)); } c.A0 = c.S1;
		c.RA = 2149249964; DestroyEntity_rlib(c, m); } label2:
		c.RA = a.ReadU32(c.SP + 0x1C); c.S2 = a.ReadU32(c.SP + 0x18);
		c.S1 = a.ReadU32(c.SP + 0x14); c.S0 = a.ReadU32(c.SP + 0x10); c.SP = c.SP + 0x20;
	}

	/// <summary>
	/// Moves the signed halfword at A0 one step of A2 toward A1. It returns 1 in V0 after snapping
	/// to the target once it is closer than the step, and 0 otherwise.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_801AF3C8(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { PSMemory a = (PSMemory) m;
		c.SP = c.SP - 0x10; c.A3 = (uint) (short) a.ReadU16(c.A0); c.T1 = c.A1; c.A1 = c.A1 << 16;
		c.A1 = (uint) ((int) c.A1 >> 16); c.V0 = c.A2 << 16; c.V0 = (uint) ((int) c.V0 >> 16);
		// The distance is |current - target|. A step of zero or less never meets the snap test.
		c.V1 = c.A3 - c.A1; if ((int) c.V1 < 0) { c.V1 = 0x0 - c.V1; }
		c.V1 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0); if (c.V1 == 0u) { c.T0 = c.A3; }
		else { c.T0 = c.A3; a.WriteU16(c.A0, (ushort) (c.T1)); c.V0 = 0x1; goto label3; }
		// A target below the value lowers it by the step. Since the distance is at least the step
		// here, the result cannot pass the target. For example, 10 with target 3 and step 4
		// becomes 6.
		c.V0 = (uint) ((int) c.A1 < (int) c.A3 ? 1 : 0); if (c.V0 == 0u) { c.V0 = c.T0 - c.A2; }
		else { c.V0 = c.T0 - c.A2; a.WriteU16(c.A0, (ushort) (c.V0)); }
		// The value is read again: if it is still below the target, it is raised by the step
		// instead.
		c.V0 = (uint) (short) a.ReadU16(c.A0); c.V1 = c.V0; c.V0 = (uint) ((int) c.V0 < (int) c.A1 ? 1 : 0);
		if (c.V0 == 0u) { c.V0 = c.A2 + c.V1; }
		else { c.V0 = c.A2 + c.V1; a.WriteU16(c.A0, (ushort) (c.V0)); }
		c.V0 = 0x0; label3:
		c.SP = c.SP + 0x10;
	}
}
