/*
 * Four per-frame entity update routines run on an emulated CPU context and memory. Each takes the
 * entity's base address in A0, saves the registers it uses in a stack frame, and restores them
 * before its normal return. The first three test bit 2 of a word at a fixed address and, if it is
 * set, force bit 256 in the entity's word at offset 52. With bit 256 set they allocate children
 * through BO3_AllocEntity, set them up through Dispatcher.Call, and then destroy the entity.
 * Otherwise, and in the fourth routine, the 16-bit counter at offset 44 selects which step runs,
 * and some steps fall straight into the next one within the same call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
  public static partial class SoTN_bo3
    {
/// <summary>
/// Runs one update for the entity in A0: either five spawn attempts followed by self-destruction,
/// or one step chosen from a seven-entry address table indexed by the counter at offset 44.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A4680(CpuContext c, IMemory m) {PSMemory a = (PSMemory)m;
c.V0 = 2149056512u;
c.V0 = a.ReadU32(c.V0 + 3400u);
// The 40-byte frame keeps S0 through S4 at offsets 16 to 32 and RA at 36, and these are read back
// at L_801A4964.
c.SP = c.SP - 40u;
a.WriteU32(c.SP + 20u, c.S1);
c.S1 = c.A0;
a.WriteU32(c.SP + 36u, c.RA);
a.WriteU32(c.SP + 32u, c.S4);
a.WriteU32(c.SP + 28u, c.S3);
a.WriteU32(c.SP + 24u, c.S2);
// When bit 2 of the fixed word is set, bit 256 is ORed into offset 52, so the check below takes
// the spawn path in this same call.
c.V0 = c.V0 & 2u;
if (c.V0 == 0u) {
	// S0 is saved on both paths; only the flag update differs between them.
	a.WriteU32(c.SP + 16u, c.S0);
} else {
	a.WriteU32(c.SP + 16u, c.S0);
	c.V0 = a.ReadU32(c.S1 + 52u);
	c.V0 = c.V0 | 256u;
	a.WriteU32(c.S1 + 52u, c.V0);
}
c.V0 = a.ReadU32(c.S1 + 52u);
c.V0 = c.V0 & 256u;
if (c.V0 == 0u) {
	c.S2 = 0u;
} else {
	c.S2 = 0u;
	// S3 stays fixed through the loop and is passed as A0, with S3 + 6016 as A1, on each
	// BO3_AllocEntity call.
	c.S3 = 2148007936u;
	c.S3 = c.S3 - 10152u;
	c.S4 = 1u;
	c.A0 = c.S3;
	// Spawn five child entities
	while (true) {
		ZalriVel.Runtime.Interrupts.Poll(c, m);
		c.A1 = c.S3 + 6016u;
		c.RA = 2149205740u;
		BO3_AllocEntity(c, m);
		c.S0 = c.V0;
		// S2 counts attempts, not successes, so an allocation that returns zero still uses up one
		// of the five tries.
		if (c.S0 == 0u) {
			c.S2 = c.S2 + 1u;
		} else {
			c.S2 = c.S2 + 1u;
			// Dispatcher.Call receives 57 in A0, the parent in A1 and the new child in A2.
			c.A0 = 57u;
			c.A1 = c.S1;
			c.A2 = c.S0;
			c.RA = 2149205768u;
			Dispatcher.Call(c, m, 2149223920u);
			// The child copies the parent's halfword at offset 36 and gets 1, held in S4, at
			// offset 48.
			c.V0 = a.ReadU16(c.S1 + 36u);
			a.WriteU16(c.S0 + 48u, (ushort)c.S4);
			a.WriteU16(c.S0 + 36u, (ushort)c.V0);
		}
		// This is a signed compare, so the loop stops once S2 reaches 5.
		c.V0 = (uint)((int)c.S2 < 5 ? 1 : 0);
		if (c.V0 == 0u) {
			break;
		}
		c.A0 = c.S3;
	}
	c.A0 = c.S3;
	// The first A0 write is overwritten at once; the entity then passes itself to
	// DestroyEntity_bo3 and skips every step.
	c.A0 = c.S1;
	c.RA = 2149205800u;
	DestroyEntity_bo3(c, m);
	goto L_801A4964;
}
c.V1 = a.ReadU16(c.S1 + 44u);
// The compare is unsigned, so any counter of 7 or more skips the table and goes straight to the
// register restore.
c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
if (c.V0 == 0u) {
	c.V0 = c.V1 << 2;
} else {
	c.V0 = c.V1 << 2;
	// Each table entry is a four-byte code address, read at counter × 4 past a fixed base; the
	// switch maps it to a label, and any other value goes to Dispatcher.Call.
	c.At = 2149187584u;
	c.At = c.At + c.V0;
	c.V0 = a.ReadU32(c.At - 13664u);
	switch (c.V0) {
		case 2149205852u: goto L_801A475C;
		case 2149205880u: goto L_801A4778;
		case 2149205964u: goto L_801A47CC;
		case 2149206060u: goto L_801A482C;
		case 2149206160u: goto L_801A4890;
		case 2149206200u: goto L_801A48B8;
		case 2149206348u: goto L_801A494C;
		default:
			Dispatcher.Call(c, m, c.V0);
			return;
	}
// Step 0 sets offset 36 to 140 and offset 60 to 0, then falls into step 1 in the same call.
L_801A475C:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 1488u;
	c.RA = 2149205868u;
	BO3_InitializeEntity(c, m);
	c.V0 = 140u;
	a.WriteU16(c.S1 + 36u, (ushort)c.V0);
	a.WriteU16(c.S1 + 60u, (ushort)0);
L_801A4778:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 3852u;
	c.A1 = c.S1;
	c.RA = 2149205896u;
	BO3_AnimateEntity(c, m);
	// The extra setup below runs only when BO3_AnimateEntity returns zero in V0.
	if (c.V0 != 0u) {
		c.A0 = 2u;
	} else {
		c.A0 = 2u;
		// 4294705152 is -262144 when read as a signed word; step 2 decays this value.
		c.V0 = 4294705152u;
		a.WriteU32(c.S1 + 12u, c.V0);
		c.V0 = 80u;
		// Offset 128 is the countdown that step 2 reads.
		a.WriteU16(c.S1 + 128u, (ushort)c.V0);
		c.V0 = 2u;
		a.WriteU16(c.S1 + 60u, (ushort)c.V0);
		c.RA = 2149205932u;
		func_801AA75C(c, m);
	}
	// The positional sound 1646 plays only while the word at offset 80 equals 3, whichever branch
	// ran above.
	c.V1 = a.ReadU32(c.S1 + 80u);
	c.V0 = 3u;
	if (c.V1 != c.V0) {
		goto L_801A4964;
	}
	c.A0 = 1646u;
	c.RA = 2149205956u;
	BO3_PlaySfxPositional(c, m);
	goto L_801A4964;
L_801A47CC:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 3864u;
	c.A1 = c.S1;
	c.RA = 2149205980u;
	BO3_AnimateEntity(c, m);
	c.RA = 2149205988u;
	func_801A9ED0(c, m);
	c.V0 = a.ReadU32(c.S1 + 12u);
	c.V1 = a.ReadU16(c.S1 + 128u);
	// The arithmetic shift shrinks offset 12 by a sixteenth each call, for example -262144 becomes
	// -245760.
	c.A0 = (uint)((int)c.V0 >> 4);
	c.V0 = c.V0 - c.A0;
	c.V1 = c.V1 - 1u;
	a.WriteU16(c.S1 + 128u, (ushort)c.V1);
	// Only the low 16 bits of the decremented countdown are tested; at zero it is reset to 128.
	c.V1 = c.V1 << 16;
	if (c.V1 != 0u) {
		a.WriteU32(c.S1 + 12u, c.V0);
		goto L_801A4964;
	}
	a.WriteU32(c.S1 + 12u, c.V0);
	c.V0 = 128u;
	a.WriteU16(c.S1 + 128u, (ushort)c.V0);
	c.RA = 2149206036u;
	// A random value times 16 becomes the starting angle at offset 30, and the counter moves to
	// step 3.
	Random_bo3(c, m);
	c.V1 = a.ReadU16(c.S1 + 44u);
	c.V0 = c.V0 << 4;
	a.WriteU16(c.S1 + 30u, (ushort)c.V0);
	c.V1 = c.V1 + 1u;
	a.WriteU16(c.S1 + 44u, (ushort)c.V1);
	goto L_801A4964;
L_801A482C:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 3864u;
	c.A1 = c.S1;
	c.RA = 2149206076u;
	BO3_AnimateEntity(c, m);
	c.RA = 2149206084u;
	func_801A9ED0(c, m);
	c.V0 = a.ReadU16(c.S1 + 30u);
	// The angle grows by 32 per call and is sign-extended to 16 bits for rsin, so 128 calls add
	// 4096 in total.
	c.V0 = c.V0 + 32u;
	c.A0 = c.V0 << 16;
	c.A0 = (uint)((int)c.A0 >> 16);
	a.WriteU16(c.S1 + 30u, (ushort)c.V0);
	c.RA = 2149206112u;
	SoTN_main.rsin(c, m);
	c.V1 = a.ReadU16(c.S1 + 128u);
	// Offset 12 becomes rsin × 8; when the countdown reaches zero, func_801AA75C gets 4.
	c.V0 = c.V0 << 3;
	a.WriteU32(c.S1 + 12u, c.V0);
	c.V1 = c.V1 - 1u;
	a.WriteU16(c.S1 + 128u, (ushort)c.V1);
	c.V1 = c.V1 << 16;
	if (c.V1 != 0u) {
		goto L_801A4964;
	}
	c.A0 = 4u;
	c.RA = 2149206152u;
	func_801AA75C(c, m);
	goto L_801A4964;
L_801A4890:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 3888u;
	c.A1 = c.S1;
	c.RA = 2149206176u;
	BO3_AnimateEntity(c, m);
	// func_801AA75C gets 5 only on a call where BO3_AnimateEntity returns zero.
	if (c.V0 != 0u) {
		goto L_801A4964;
	}
	c.A0 = 5u;
	c.RA = 2149206192u;
	func_801AA75C(c, m);
	goto L_801A4964;
L_801A48B8:
	c.V1 = 2147942400u;
	c.V1 = (uint)(short)a.ReadU16(c.V1 + 13274u);
	c.V0 = 2147942400u;
	c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278u);
	c.A0 = (uint)(short)a.ReadU16(c.S1 + 6u);
	c.A1 = (uint)(short)a.ReadU16(c.S1 + 2u);
	// A0 is the second fixed halfword minus offset 6, and A1 is the first fixed halfword minus
	// offset 2; both are sign-extended before ratan2.
	c.A0 = c.V0 - c.A0;
	c.A1 = c.V1 - c.A1;
	c.RA = 2149206236u;
	SoTN_main.ratan2(c, m);
	c.S0 = c.V0 << 16;
	c.S0 = (uint)((int)c.S0 >> 16);
	c.A0 = c.S0;
	c.RA = 2149206252u;
	SoTN_main.rcos(c, m);
	c.A0 = c.S0;
	// The steps x × 8 − x, then × 16, give x × 112. So cos and sin of the angle, scaled by 112,
	// fill offsets 8 and 12.
	c.V1 = c.V0 << 3;
	c.V1 = c.V1 - c.V0;
	c.V1 = c.V1 << 4;
	a.WriteU32(c.S1 + 8u, c.V1);
	c.RA = 2149206276u;
	SoTN_main.rsin(c, m);
	c.V1 = c.V0 << 3;
	c.V1 = c.V1 - c.V0;
	c.V0 = a.ReadU32(c.S1 + 8u);
	c.V1 = c.V1 << 4;
	// Offset 8 is read back after the store: a positive value sets offset 20 to 0, while zero or a
	// negative value sets it to 1.
	if ((int)c.V0 <= 0) {
		a.WriteU32(c.S1 + 12u, c.V1);
	} else {
		a.WriteU32(c.S1 + 12u, c.V1);
		a.WriteU16(c.S1 + 20u, (ushort)0);
		goto L_SetAnimState;
	}
	c.V0 = 1u;
	a.WriteU16(c.S1 + 20u, (ushort)c.V0);
L_SetAnimState:
	c.A0 = 1573u;
	c.V0 = 3u;
	a.WriteU16(c.S1 + 60u, (ushort)c.V0);
	c.RA = 2149206332u;
	BO3_PlaySfxPositional(c, m);
	c.V0 = a.ReadU16(c.S1 + 44u);
	c.V0 = c.V0 + 1u;
	a.WriteU16(c.S1 + 44u, (ushort)c.V0);
// Step 6 runs on every later call until something else changes the counter.
L_801A494C:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 3904u;
	c.A1 = c.S1;
	c.RA = 2149206364u;
	BO3_AnimateEntity(c, m);
	c.RA = 2149206372u;
	func_801A9ED0(c, m);
}
// Restores the saved registers and pops the 40-byte frame.
L_801A4964:
c.RA = a.ReadU32(c.SP + 36u);
c.S4 = a.ReadU32(c.SP + 32u);
c.S3 = a.ReadU32(c.SP + 28u);
c.S2 = a.ReadU32(c.SP + 24u);
c.S1 = a.ReadU32(c.SP + 20u);
c.S0 = a.ReadU32(c.SP + 16u);
c.SP = c.SP + 40u;
}

/// <summary>
/// Works like func_801A4680, but makes sixteen spawn attempts, plays sound 1763 before
/// self-destruction, and has four steps chosen by compares instead of a table.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A4988(CpuContext c, IMemory m) {PSMemory a = (PSMemory)m;
c.V0 = 2149056512u;
c.V0 = a.ReadU32(c.V0 + 3400u);
c.SP = c.SP - 40u;
a.WriteU32(c.SP + 20u, c.S1);
c.S1 = c.A0;
a.WriteU32(c.SP + 32u, c.RA);
a.WriteU32(c.SP + 28u, c.S3);
a.WriteU32(c.SP + 24u, c.S2);
c.V0 = c.V0 & 2u;
if (c.V0 == 0u) {
	a.WriteU32(c.SP + 16u, c.S0);
} else {
	a.WriteU32(c.SP + 16u, c.S0);
	c.V0 = a.ReadU32(c.S1 + 52u);
	c.V0 = c.V0 | 256u;
	a.WriteU32(c.S1 + 52u, c.V0);
}
c.V0 = a.ReadU32(c.S1 + 52u);
c.V0 = c.V0 & 256u;
if (c.V0 == 0u) {
	c.S2 = 0u;
} else {
	c.S2 = 0u;
	c.S3 = 2148007936u;
	c.S3 = c.S3 - 10152u;
	c.A0 = c.S3;
	// Spawn sixteen child entities
	while (true) {
		ZalriVel.Runtime.Interrupts.Poll(c, m);
		c.A1 = c.S3 + 6016u;
		c.RA = 2149206508u;
		BO3_AllocEntity(c, m);
		c.S0 = c.V0;
		// As before, S2 counts attempts, so failed allocations still end the loop after sixteen
		// tries.
		if (c.S0 == 0u) {
			c.S2 = c.S2 + 1u;
		} else {
			c.S2 = c.S2 + 1u;
			c.A0 = 57u;
			c.A1 = c.S1;
			c.A2 = c.S0;
			c.RA = 2149206536u;
			Dispatcher.Call(c, m, 2149223920u);
			c.V0 = a.ReadU16(c.S1 + 36u);
			// Here the child gets only the parent's halfword at offset 36; offset 48 is left as
			// Dispatcher.Call set it.
			a.WriteU16(c.S0 + 36u, (ushort)c.V0);
		}
		c.V0 = (uint)((int)c.S2 < 16 ? 1 : 0);
		if (c.V0 == 0u) {
			break;
		}
		c.A0 = c.S3;
	}
	c.A0 = c.S3;
	c.A0 = 1763u;
	c.RA = 2149206568u;
	BO3_PlaySfxPositional(c, m);
	c.A0 = c.S1;
	c.RA = 2149206576u;
	DestroyEntity_bo3(c, m);
	goto L_Return;
}
// The counter is an unsigned halfword, so the "< 2 and not 0" test only lets 0 reach setup. 1 goes
// to the animate block, 2 and 3 jump to their labels, and anything else returns.
c.V1 = a.ReadU16(c.S1 + 44u);
c.V0 = 1u;
if (c.V1 == c.V0) {
	c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
} else {
	c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
	if (c.V0 != 0u) {
		if (c.V1 != 0u) {
			goto L_Return;
		}
	} else {
		c.V0 = 2u;
		if (c.V1 == c.V0) {
			c.V0 = 3u;
			goto L_State2;
		}
		c.V0 = 3u;
		if (c.V1 != c.V0) {
			goto L_Return;
		}
		goto L_State3;
	}
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 1500u;
	c.RA = 2149206668u;
	BO3_InitializeEntity(c, m);
	c.V0 = 48u;
	// Setup writes byte 48 at offset 24 and clears offset 62, then continues into the step 1 code
	// below.
	a.WriteU8(c.S1 + 24u, (byte)c.V0);
	a.WriteU16(c.S1 + 62u, (ushort)0);
}
c.A0 = 2149056512u;
c.A0 = c.A0 + 3828u;
c.A1 = c.S1;
c.RA = 2149206696u;
BO3_AnimateEntity(c, m);
if (c.V0 != 0u) {
	goto L_Return;
}
c.A0 = 2u;
c.RA = 2149206712u;
func_801AA75C(c, m);
goto L_Return;
// Step 2 aims at the same pair of fixed halfwords as step 5 of func_801A4680.
L_State2:
c.V1 = 2147942400u;
c.V1 = (uint)(short)a.ReadU16(c.V1 + 13274u);
c.V0 = 2147942400u;
c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278u);
c.A0 = (uint)(short)a.ReadU16(c.S1 + 6u);
c.A1 = (uint)(short)a.ReadU16(c.S1 + 2u);
c.A0 = c.V0 - c.A0;
c.A1 = c.V1 - c.A1;
c.RA = 2149206756u;
SoTN_main.ratan2(c, m);
c.S2 = c.V0;
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
// The angle is clamped to the range -384 through 512, for example 1000 becomes 512 and -1000
// becomes -384.
c.V0 = (uint)((int)c.V0 < 513 ? 1 : 0);
if (c.V0 != 0u) {
	c.V0 = c.S2 << 16;
} else {
	c.V0 = c.S2 << 16;
	c.S2 = 512u;
	c.V0 = c.S2 << 16;
}
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)((int)c.V0 < -384 ? 1 : 0);
if (c.V0 == 0u) {
	c.S0 = c.S2 << 16;
} else {
	c.S0 = c.S2 << 16;
	c.S2 = 4294966912u;
	c.S0 = c.S2 << 16;
}
c.S0 = (uint)((int)c.S0 >> 16);
c.A0 = c.S0;
c.RA = 2149206824u;
SoTN_main.rcos(c, m);
c.A0 = c.S0;
// x × 4 + x, then × 16, gives x × 80 as the speed scale for both offsets.
c.V1 = c.V0 << 2;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 4;
a.WriteU32(c.S1 + 8u, c.V1);
c.RA = 2149206848u;
SoTN_main.rsin(c, m);
c.A0 = 1621u;
c.V1 = c.V0 << 2;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 4;
a.WriteU32(c.S1 + 12u, c.V1);
// The clamped angle is kept at offset 140 as the heading that step 3 starts from.
a.WriteU16(c.S1 + 140u, (ushort)c.S2);
c.RA = 2149206876u;
BO3_PlaySfxPositional(c, m);
c.V0 = a.ReadU16(c.S1 + 44u);
c.V0 = c.V0 + 1u;
a.WriteU16(c.S1 + 44u, (ushort)c.V0);
// Step 3 recomputes the heading on every call and rewrites both velocity words.
L_State3:
c.A0 = 2149056512u;
c.A0 = c.A0 + 3812u;
c.A1 = c.S1;
c.RA = 2149206908u;
BO3_AnimateEntity(c, m);
c.RA = 2149206916u;
func_801A9ED0(c, m);
c.A1 = 2147942400u;
c.A1 = c.A1 + 13272u;
c.A0 = c.S1;
c.RA = 2149206932u;
BO3_GetAngleBetweenEntities(c, m);
// BO3_GetNormalizedAngle receives 8, the previous heading and the new angle between the entity and
// the fixed address; its result becomes the new heading.
c.A0 = 8u;
c.V0 = c.V0 << 16;
c.A1 = (uint)(short)a.ReadU16(c.S1 + 140u);
c.A2 = (uint)((int)c.V0 >> 16);
c.RA = 2149206952u;
BO3_GetNormalizedAngle(c, m);
c.S0 = c.V0;
c.S2 = c.S0;
c.S0 = c.S0 << 16;
c.S0 = (uint)((int)c.S0 >> 16);
c.A0 = c.S0;
c.RA = 2149206976u;
SoTN_main.rcos(c, m);
c.A0 = c.S0;
c.V1 = c.V0 << 2;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 4;
a.WriteU32(c.S1 + 8u, c.V1);
c.RA = 2149207000u;
SoTN_main.rsin(c, m);
c.V1 = c.V0 << 2;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 4;
a.WriteU32(c.S1 + 12u, c.V1);
a.WriteU16(c.S1 + 140u, (ushort)c.S2);
L_Return:
c.RA = a.ReadU32(c.SP + 32u);
c.S3 = a.ReadU32(c.SP + 28u);
c.S2 = a.ReadU32(c.SP + 24u);
c.S1 = a.ReadU32(c.SP + 20u);
c.S0 = a.ReadU32(c.SP + 16u);
c.SP = c.SP + 40u;
}

/// <summary>
/// Handles one entity that spins and moves vertically, may spawn a one-time child once a computed
/// height reaches 217, and destroys itself after a spawn.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A4C0C(CpuContext c, IMemory m) {PSMemory a = (PSMemory)m;
c.V0 = 2149056512u;
c.V0 = a.ReadU32(c.V0 + 3400u);
c.SP = c.SP - 72u;
a.WriteU32(c.SP + 60u, c.S1);
c.S1 = c.A0;
a.WriteU32(c.SP + 68u, c.RA);
a.WriteU32(c.SP + 64u, c.S2);
c.V0 = c.V0 & 2u;
if (c.V0 == 0u) {
	a.WriteU32(c.SP + 56u, c.S0);
} else {
	a.WriteU32(c.SP + 56u, c.S0);
	c.V0 = a.ReadU32(c.S1 + 52u);
	c.V0 = c.V0 | 256u;
	a.WriteU32(c.S1 + 52u, c.V0);
}
c.V0 = a.ReadU32(c.S1 + 52u);
c.V0 = c.V0 & 256u;
if (c.V0 == 0u) {
	goto L_Update;
}
// A single allocation happens here. On success, L_SpawnChild sets up the child with A0 = 2 and
// writes 17 at its offset 48; the entity is destroyed in both cases.
c.A0 = 2148007936u;
c.A0 = c.A0 - 10152u;
c.A1 = c.A0 + 6016u;
c.RA = 2149207144u;
BO3_AllocEntity(c, m);
c.S0 = c.V0;
if (c.S0 == 0u) {
	c.A0 = 2u;
	goto L_Destroy;
}
c.A0 = 2u;
L_SpawnChild:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.A1 = c.S1;
c.A2 = c.S0;
c.RA = 2149207168u;
Dispatcher.Call(c, m, 2149223920u);
c.V0 = 17u;
a.WriteU16(c.S0 + 48u, (ushort)c.V0);
goto L_Destroy;
L_Update:
c.V1 = a.ReadU16(c.S1 + 44u);
if (c.V1 == 0u) {
	c.V0 = 1u;
} else {
	c.V0 = 1u;
	if (c.V1 != c.V0) {
		goto L_Return;
	}
	goto L_Move;
}
c.A0 = 2149056512u;
c.A0 = c.A0 + 1512u;
c.RA = 2149207228u;
BO3_InitializeEntity(c, m);
c.V0 = 4u;
a.WriteU8(c.S1 + 25u, (byte)c.V0);
c.RA = 2149207240u;
Random_bo3(c, m);
// Offset 48 gets a value from 0 to 3, and offset 86 gets that value plus 111, so 111 to 114.
c.V0 = c.V0 & 3u;
a.WriteU16(c.S1 + 48u, (ushort)c.V0);
c.V0 = c.V0 + 111u;
a.WriteU16(c.S1 + 86u, (ushort)c.V0);
c.RA = 2149207260u;
SoTN_main.rand(c, m);
c.A0 = 1604u;
// The mask keeps offset 30 in the range 0 to 4095.
c.V0 = c.V0 & 4095u;
a.WriteU16(c.S1 + 30u, (ushort)c.V0);
c.RA = 2149207276u;
BO3_PlaySfxPositional(c, m);
L_Move:
c.V0 = a.ReadU16(c.S1 + 30u);
c.A0 = (uint)(short)a.ReadU16(c.S1 + 6u);
c.V0 = c.V0 + 128u;
a.WriteU16(c.S1 + 30u, (ushort)c.V0);
// While signed offset 6 is below 128, func_801A9ED0 runs and offset 12 rises by 8192. The height
// and collision checks are skipped.
c.V0 = (uint)((int)c.A0 < 128 ? 1 : 0);
if (c.V0 != 0u) {
	c.RA = 2149207312u;
	func_801A9ED0(c, m);
	c.V0 = a.ReadU32(c.S1 + 12u);
	c.V0 = c.V0 + 8192u;
	goto L_StoreVelocity;
}
c.V0 = a.ReadU16(c.S1 + 48u);
c.S2 = 2147942400u;
c.S2 = c.S2 + 12434u;
c.V0 = c.V0 << 1;
c.At = 2149056512u;
c.At = c.At + c.V0;
// The sum is offset 6, plus a signed table entry picked by offset 48, plus the halfword at the
// fixed address in S2.
c.V0 = (uint)(short)a.ReadU16(c.At + 3976u);
c.V1 = (uint)(short)a.ReadU16(c.S2);
c.V0 = c.A0 + c.V0;
c.V0 = c.V0 + c.V1;
c.V0 = (uint)((int)c.V0 < 217 ? 1 : 0);
if (c.V0 == 0u) {
	// Byte 164 works as a latch, so the child with A0 = 23 is spawned at most once for each
	// entity.
	c.V0 = a.ReadU8(c.S1 + 164u);
	if (c.V0 != 0u) {
		c.V0 = 1u;
	} else {
		c.V0 = 1u;
		a.WriteU8(c.S1 + 164u, (byte)c.V0);
		c.A0 = 2148007936u;
		c.A0 = c.A0 - 10152u;
		c.A1 = c.A0 + 6016u;
		c.RA = 2149207412u;
		BO3_AllocEntity(c, m);
		c.S0 = c.V0;
		if (c.S0 == 0u) {
			c.A0 = 23u;
		} else {
			c.A0 = 23u;
			c.A1 = c.S1;
			c.A2 = c.S0;
			c.RA = 2149207436u;
			Dispatcher.Call(c, m, 2149223920u);
			a.WriteU16(c.S0 + 48u, (ushort)0);
			c.V1 = a.ReadU16(c.S2);
			// The child's offset 6 is set to 216 minus the halfword at S2.
			c.V0 = 216u;
			c.V0 = c.V0 - c.V1;
			a.WriteU16(c.S0 + 6u, (ushort)c.V0);
		}
	}
}
c.A0 = 2149056512u;
c.A0 = c.A0 + 3984u;
c.RA = 2149207472u;
BO3_UnkCollisionFunc3(c, m);
// Only bit 0 of the collision result matters; when it is clear, offset 12 drops by 8192 instead.
c.V0 = c.V0 & 1u;
if (c.V0 == 0u) {
	goto L_MoveUp;
}
c.A0 = 2148007936u;
c.A0 = c.A0 - 10152u;
c.A1 = c.A0 + 6016u;
c.RA = 2149207500u;
BO3_AllocEntity(c, m);
c.S0 = c.V0;
if (c.S0 != 0u) {
	c.A0 = 2u;
	goto L_SpawnChild;
}
c.A0 = 2u;
// If the second allocation fails, FntPrint is called with a fixed address, and the entity is then
// destroyed.
c.A0 = 2149187584u;
c.A0 = c.A0 - 13636u;
c.RA = 2149207528u;
SoTN_main.FntPrint(c, m);
L_Destroy:
c.A0 = c.S1;
c.RA = 2149207536u;
DestroyEntity_bo3(c, m);
goto L_Return;
L_MoveUp:
c.V0 = a.ReadU32(c.S1 + 12u);
c.V0 = c.V0 - 8192u;
L_StoreVelocity:
a.WriteU32(c.S1 + 12u, c.V0);
L_Return:
c.RA = a.ReadU32(c.SP + 68u);
c.S2 = a.ReadU32(c.SP + 64u);
c.S1 = a.ReadU32(c.SP + 60u);
c.S0 = a.ReadU32(c.SP + 56u);
c.SP = c.SP + 72u;
}

/// <summary>
/// Sets up a randomly sized, randomly aimed entity on its first call, then applies a capped
/// increase to offset 12 on each later call.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A4E24(CpuContext c, IMemory m) {PSMemory a = (PSMemory)m;
c.SP = c.SP - 32u;
a.WriteU32(c.SP + 24u, c.S2);
c.S2 = c.A0;
a.WriteU32(c.SP + 28u, c.RA);
a.WriteU32(c.SP + 20u, c.S1);
a.WriteU32(c.SP + 16u, c.S0);
c.V1 = a.ReadU16(c.S2 + 44u);
// Counter 0 runs setup and then falls into the update, counter 1 goes straight to the update, and
// any other value returns.
if (c.V1 == 0u) {
	c.V0 = 1u;
} else {
	c.V0 = 1u;
	if (c.V1 != c.V0) {
		goto L_Return;
	}
	goto L_Update;
}
c.A0 = 2149056512u;
c.A0 = c.A0 + 1524u;
c.RA = 2149207660u;
BO3_InitializeEntity(c, m);
c.V1 = a.ReadU16(c.S2 + 48u);
c.V0 = 3u;
if (c.V1 != 0u) {
	a.WriteU8(c.S2 + 25u, (byte)c.V0);
} else {
	a.WriteU8(c.S2 + 25u, (byte)c.V0);
	c.RA = 2149207684u;
	Random_bo3(c, m);
	// A zero offset 48 gives a size from 64 to 191; otherwise the size is from 32 to 95. The same
	// size goes to offsets 26 and 28.
	c.V0 = c.V0 & 127u;
	c.V0 = c.V0 + 64u;
	goto L_SetSize;
}
c.RA = 2149207704u;
Random_bo3(c, m);
c.V0 = c.V0 & 63u;
c.V0 = c.V0 + 32u;
L_SetSize:
a.WriteU16(c.S2 + 28u, (ushort)c.V0);
a.WriteU16(c.S2 + 26u, (ushort)c.V0);
c.V0 = 16u;
a.WriteU8(c.S2 + 24u, (byte)c.V0);
c.RA = 2149207732u;
Random_bo3(c, m);
c.V0 = c.V0 & 1u;
a.WriteU16(c.S2 + 20u, (ushort)c.V0);
c.RA = 2149207744u;
Random_bo3(c, m);
// S1 is a speed from 16 to 47.
c.S1 = c.V0 & 31u;
c.S1 = c.S1 + 16u;
c.RA = 2149207756u;
Random_bo3(c, m);
// The angle is the random value × 6 + 2304, truncated to a signed 16-bit value; for example 100
// gives 2904.
c.S0 = c.V0 << 1;
c.S0 = c.S0 + c.V0;
c.S0 = c.S0 << 1;
c.S0 = c.S0 + 2304u;
c.S0 = c.S0 << 16;
c.S0 = (uint)((int)c.S0 >> 16);
c.A0 = c.S0;
c.RA = 2149207788u;
SoTN_main.rcos(c, m);
// Only the low 32 bits of each product, held in LO, are used.
long mul1 = (long)(int)c.S1 * (long)(int)c.V0;
c.LO = (uint)mul1; c.HI = (uint)(mul1 >> 32);
c.A0 = c.S0;
c.V0 = c.LO;
// Offset 8 is speed × cos, halved with an arithmetic shift; offset 12 is speed × sin and is not
// halved here.
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU32(c.S2 + 8u, c.V0);
c.RA = 2149207812u;
SoTN_main.rsin(c, m);
long mul2 = (long)(int)c.S1 * (long)(int)c.V0;
c.LO = (uint)mul2; c.HI = (uint)(mul2 >> 32);
c.V1 = a.ReadU16(c.S2 + 48u);
c.V0 = c.LO;
if (c.V1 == 0u) {
	a.WriteU32(c.S2 + 12u, c.V0);
} else {
	// A nonzero offset 48 halves both velocity words again.
	a.WriteU32(c.S2 + 12u, c.V0);
	c.V0 = a.ReadU32(c.S2 + 8u);
	c.V1 = a.ReadU32(c.S2 + 12u);
	c.V0 = (uint)((int)c.V0 >> 1);
	c.V1 = (uint)((int)c.V1 >> 1);
	a.WriteU32(c.S2 + 8u, c.V0);
	a.WriteU32(c.S2 + 12u, c.V1);
}
// The words at offsets 0 and 4 are advanced by four times the velocity at offsets 8 and 12.
c.V0 = a.ReadU32(c.S2 + 8u);
c.V1 = a.ReadU32(c.S2);
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
a.WriteU32(c.S2, c.V0);
c.V0 = a.ReadU32(c.S2 + 12u);
c.V1 = a.ReadU32(c.S2 + 4u);
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
a.WriteU32(c.S2 + 4u, c.V0);
c.RA = 2149207900u;
Random_bo3(c, m);
c.V0 = c.V0 & 31u;
c.V0 = c.V0 + 16u;
// Offset 128 gets a value from 16 to 47 and is not read in this routine.
a.WriteU16(c.S2 + 128u, (ushort)c.V0);
L_Update:
c.A0 = 2149056512u;
c.A0 = c.A0 + 3876u;
c.A1 = c.S2;
c.RA = 2149207928u;
BO3_AnimateEntity(c, m);
c.RA = 2149207936u;
func_801A9ED0(c, m);
c.V0 = 131072u;
c.V1 = a.ReadU32(c.S2 + 12u);
c.V0 = c.V0 | 65535u;
// 131072 | 65535 is 196607. Offset 12 grows by 5120 only while it is at or below that, so it never
// rises past 201727.
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if (c.V0 != 0u) {
	c.V0 = c.V1 + 5120u;
} else {
	c.V0 = c.V1 + 5120u;
	a.WriteU32(c.S2 + 12u, c.V0);
}
L_Return:
c.RA = a.ReadU32(c.SP + 28u);
c.S2 = a.ReadU32(c.SP + 24u);
c.S1 = a.ReadU32(c.SP + 20u);
c.S0 = a.ReadU32(c.SP + 16u);
c.SP = c.SP + 32u;
}
}
}
