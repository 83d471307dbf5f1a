/*
 * Moves one entity along an oscillating path and then runs a small state machine stored in its
 * halfword at +44. The entity pointer arrives in A0 and is kept in S0. Two base coordinates are
 * built from globals into +152 and +156, and an anchor point is chosen from either a global pair
 * or a stored pair. A phase at +132 turns that anchor into a target point, and the target is kept
 * in scratch words near 0x80180000 that later steps reread. Helper calls turn the target into a
 * heading at +134 and a distance. The distance picks a speed; velocity is written to +8/+12 and
 * added to the position at +0/+4. States 0 to 4 then dispatch through a jump table before two tail
 * calls.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

#pragma warning disable CS0162, CS0626, CS1591

namespace Recompiled
{
    public static partial class SoTN_tt_005
    {
        /// <summary>
        /// Saves S0 and RA in a 40-byte frame, because the calls below overwrite RA and S0 must
        /// keep the entity pointer across them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void TT_005_UpdateServantOfferHint(CpuContext c, IMemory m) { PSMemory M = (PSMemory)m; c.SP = c.SP - 40;
	M.WriteU32(c.SP + 32u, c.S0);
	c.S0 = c.A0;
	c.V0 = 0x80070000u;
	c.V0 = M.ReadU32((c.V0 + 12464u));
	c.V1 = 0x80070000u;
	c.V1 = (uint)(short)M.ReadU16((c.V1 + 12430u));
	c.A0 = 0x80180000u;
	c.A0 = M.ReadU32((c.A0 - 27860u));
	M.WriteU32(c.SP + 36u, c.RA);
	// Each base coordinate is a global word shifted left by 8 plus a signed halfword: a word of 3
	// and a halfword of -16 give 768 - 16 = 752.
	c.V0 = c.V0 << 8;
	c.V0 += c.V1;
	M.WriteU32((c.S0 + 152u), c.V0);
	c.V0 = 0x80070000u;
	c.V0 = M.ReadU32((c.V0 + 12468u));
	c.V1 = 0x80070000u;
	c.V1 = (uint)(short)M.ReadU16((c.V1 + 12434u));
	c.V0 = c.V0 << 8;
	c.V0 += c.V1;
	// When the word at 0x80180000-27860 is nonzero, +36 also gets the halfword at 0x80070000+13308
	// minus 2, and that value is copied into 0x80180000-27924.
	if (c.A0 == 0u) {
	goto L_801DB454;
	}
	M.WriteU32((c.S0 + 156u), c.V0);
	c.V0 = 0x80070000u;
	c.V0 = M.ReadU16((c.V0 + 13308u));
	c.V0 -= 2;
	M.WriteU16((c.S0 + 36u), (ushort)c.V0);
	c.V0 = M.ReadU16((c.S0 + 36u));
	c.At = 0x80180000u;
	M.WriteU32((c.At - 27924u), c.V0);
	goto L_801DB470;
	L_801DB454:
	M.WriteU32((c.S0 + 156u), c.V0);
	L_801DB470:
	c.V1 = M.ReadU16((c.S0 + 48u));
	// The row index at +48 is scaled by 12 (times 3, then shifted left by 2) to pick a 12-byte
	// record from the table at 0x80170000+11452. An index of 2 reads offset 24. If the record's
	// first word is 0xFFFFFFFF, or the state at +44 is zero, the global anchor branch is used.
	c.V0 = c.V1 << 1;
	c.V0 += c.V1;
	c.V0 = c.V0 << 0x2;
	c.At = 0x80170000u;
	c.At += c.V0;
	c.V1 = M.ReadU32((c.At + 11452u));
	c.V0 = 0xffffffff;
	if (c.V1 != c.V0) {
	c.V0 = M.ReadU16((c.S0 + 44u));
	if (c.V0 != 0u) {
	goto L_801DB500;
	}
	}
	c.V1 = 0x80070000u;
	c.V1 = M.ReadU16((c.V1 + 13292u));
	// The horizontal offset is -24, and it becomes +24 only when the halfword at 0x80070000+13292
	// is zero. It is stored as a halfword and reread with its sign.
	c.V0 = 0xffffffe8;
	c.At = 0x80180000u;
	M.WriteU16((c.At - 27828u), (ushort)c.V0);
	if (c.V1 != 0u) {
	c.V0 = 0x18;
	} else {
	c.V0 = 0x18;
	c.At = 0x80180000u;
	M.WriteU16((c.At - 27828u), (ushort)c.V0);
	}
	c.V0 = 0x80070000u;
	c.V0 = (uint)(short)M.ReadU16((c.V0 + 13274u));
	c.A0 = 0x80180000u;
	c.A0 = (uint)(short)M.ReadU16((c.A0 - 27828u));
	c.V1 = 0x80070000u;
	c.V1 = (uint)(short)M.ReadU16((c.V1 + 13278u));
	c.V0 += c.A0;
	c.V1 -= 0x20;
	goto L_801DB52C;
	L_801DB500:
	c.V0 = 0x80180000u;
	c.V0 = M.ReadU32((c.V0 - 27936u));
	c.A0 = M.ReadU32((c.S0 + 152u));
	c.V1 = 0x80180000u;
	c.V1 = M.ReadU32((c.V1 - 27932u));
	c.A1 = M.ReadU32((c.S0 + 156u));
	c.V0 -= c.A0;
	c.V1 -= c.A1;
	L_801DB52C:
	c.At = 0x80180000u;
	M.WriteU32((c.At - 27848u), c.V0);
	c.At = 0x80180000u;
	M.WriteU32((c.At - 27844u), c.V1);
	// A0 becomes the signed phase divided by 2, truncated toward zero: adding the sign bit before
	// the shift turns -3 into -1. The stored phase advances by 16 and wraps at 4096, so 4090
	// becomes 10.
	c.A0 = M.ReadU16((c.S0 + 132u));
	c.V0 = M.ReadU16((c.S0 + 132u));
	c.A0 = c.A0 << 16;
	c.V1 = (uint)((int)c.A0 >> 16);
	c.A0 = c.A0 >> 31;
	c.A0 = c.V1 + c.A0;
	c.V0 += 0x10;
	c.At = 0x80180000u;
	M.WriteU32((c.At - 27840u), c.V1);
	c.V1 = (uint)(short)M.ReadU16((c.S0 + 136u));
	c.V0 &= 0xfff;
	M.WriteU16((c.S0 + 132u), (ushort)c.V0);
	c.At = 0x80180000u;
	M.WriteU32((c.At - 27832u), c.V1);
	c.A0 = (uint)((int)c.A0 >> 1);
	// rcos receives half the phase. Its result times the radius from +136, shifted right by 12 to
	// undo the 4096-based fixed point, plus the anchor X gives the target X at -27856.
	c.RA = 0x801774f4u;
	SoTN_main.rcos(c, m);
	c.V1 = 0x80180000u;
	c.V1 = M.ReadU32((c.V1 - 27832u));
	{
		long result = (long)(int)c.V0 * (int)c.V1;
		c.LO = (uint)result;
		c.HI = (uint)(result >> 32);
	}
	c.A0 = 0x80180000u;
	c.A0 = M.ReadU32((c.A0 - 27840u));
	c.V1 = 0x80180000u;
	c.V1 = M.ReadU32((c.V1 - 27848u));
	c.V0 = c.LO;
	c.V0 = (uint)((int)c.V0 >> 12);
	c.V0 += c.V1;
	c.At = 0x80180000u;
	M.WriteU32((c.At - 27856u), c.V0);
	// rsin receives the full, unadvanced phase and is scaled by half the radius. The vertical
	// swing therefore has half the amplitude and twice the frequency of the horizontal swing.
	// Subtracting it from the anchor Y gives the target Y at -27852.
	c.RA = 0x80177530u;
	SoTN_main.rsin(c, m);
	c.V1 = 0x80180000u;
	c.V1 = M.ReadU32((c.V1 - 27832u));
	c.A0 = c.V1 >> 31;
	c.V1 += c.A0;
	c.V1 = (uint)((int)c.V1 >> 1);
	{
		long result = (long)(int)c.V0 * (int)c.V1;
		c.LO = (uint)result;
		c.HI = (uint)(result >> 32);
	}
	c.A1 = 0x80180000u;
	c.A1 = (uint)(short)M.ReadU16((c.A1 - 27856u));
	c.V1 = 0x80180000u;
	c.V1 = M.ReadU32((c.V1 - 27844u));
	c.V0 = c.LO;
	c.V0 = (uint)((int)c.V0 >> 12);
	c.V1 -= c.V0;
	c.At = 0x80180000u;
	M.WriteU32((c.At - 27852u), c.V1);
	c.A2 = 0x80180000u;
	c.A2 = (uint)(short)M.ReadU16((c.A2 - 27852u));
	// The low 16 bits of func_80178934 are sign-extended and passed to func_80178978 together with
	// +134 and +138. Its result becomes the new heading at +134 and is also kept at -27836.
	c.A0 = c.S0;
	c.RA = 0x80177580u;
	func_80178934(c, m);
	c.V0 = c.V0 << 16;
	c.V0 = (uint)((int)c.V0 >> 16);
	c.At = 0x80180000u;
	M.WriteU32((c.At - 27840u), c.V0);
	c.A0 = 0x80180000u;
	c.A0 = (uint)(short)M.ReadU16((c.A0 - 27840u));
	c.A1 = (uint)(short)M.ReadU16((c.S0 + 134u));
	c.A2 = (uint)(short)M.ReadU16((c.S0 + 138u));
	c.RA = 0x801775a8u;
	func_80178978(c, m);
	c.V0 = c.V0 << 16;
	c.A1 = 0x80180000u;
	c.A1 = M.ReadU32((c.A1 - 27856u));
	c.A2 = 0x80180000u;
	c.A2 = M.ReadU32((c.A2 - 27852u));
	c.V0 = (uint)((int)c.V0 >> 16);
	c.At = 0x80180000u;
	M.WriteU32((c.At - 27836u), c.V0);
	c.V0 = 0x80180000u;
	c.V0 = M.ReadU16((c.V0 - 27836u));
	c.A0 = c.S0;
	M.WriteU16((c.S0 + 134u), (ushort)c.V0);
	c.RA = 0x801775dcu;
	// The distance from func_801789EC selects a speed. Below 60 uses shift 3 and writes 0x40 to
	// +138, below 100 uses shift 4 and 0x60, and anything else uses shift 5 and 0x80. The +138
	// value is passed to func_80178978 on the next call.
	func_801789EC(c, m);
	c.V1 = c.V0;
	c.V0 = (uint)((int)c.V1 < 0x3c ? 1 : 0);
	c.At = 0x80180000u;
	M.WriteU32((c.At - 27832u), c.V1);
	if (c.V0 == 0) {
	goto L_801DB03C;
	}
	c.A0 = 0x80180000u;
	c.A0 = M.ReadU32((c.A0 - 27836u));
	c.RA = 0x80177604u;
	SoTN_main.rsin(c, m);
	c.V0 = c.V0 << 3;
	c.A0 = 0x80180000u;
	c.A0 = M.ReadU32((c.A0 - 27836u));
	// With rsin returning 2048 and shift 3, +12 receives -16384, while +8 receives the shifted
	// rcos value.
	c.V0 = 0u - c.V0;
	M.WriteU32((c.S0 + 12u), c.V0);
	c.RA = 0x8017761cu;
	SoTN_main.rcos(c, m);
	c.V0 = c.V0 << 3;
	M.WriteU32((c.S0 + 8u), c.V0);
	c.V0 = 0x40;
	goto L_801DB14C;
	L_801DB03C:
	c.V0 = (uint)((int)c.V1 < 0x64 ? 1 : 0);
	if (c.V0 == 0) {
	goto L_801DB0E8;
	}
	c.A0 = 0x80180000u;
	c.A0 = M.ReadU32((c.A0 - 27836u));
	c.RA = 0x80177648u;
	SoTN_main.rsin(c, m);
	c.V0 = c.V0 << 4;
	c.A0 = 0x80180000u;
	c.A0 = M.ReadU32((c.A0 - 27836u));
	c.V0 = 0u - c.V0;
	M.WriteU32((c.S0 + 12u), c.V0);
	c.RA = 0x80177660u;
	SoTN_main.rcos(c, m);
	c.V0 = c.V0 << 4;
	M.WriteU32((c.S0 + 8u), c.V0);
	c.V0 = 0x60;
	goto L_801DB14C;
	L_801DB0E8:
	c.A0 = 0x80180000u;
	c.A0 = M.ReadU32((c.A0 - 27836u));
	c.RA = 0x80177680u;
	SoTN_main.rsin(c, m);
	c.V0 = c.V0 << 5;
	c.A0 = 0x80180000u;
	c.A0 = M.ReadU32((c.A0 - 27836u));
	c.V0 = 0u - c.V0;
	M.WriteU32((c.S0 + 12u), c.V0);
	c.RA = 0x80177698u;
	SoTN_main.rcos(c, m);
	c.V0 = c.V0 << 5;
	M.WriteU32((c.S0 + 8u), c.V0);
	c.V0 = 0x80;
	L_801DB14C:
	M.WriteU16((c.S0 + 138u), (ushort)c.V0);
	c.V0 = M.ReadU32(c.S0);
	c.V1 = M.ReadU32((c.S0 + 8u));
	c.V0 += c.V1;
	M.WriteU32(c.S0, c.V0);
	c.V0 = M.ReadU32((c.S0 + 4u));
	c.V1 = M.ReadU32((c.S0 + 12u));
	c.A0 = M.ReadU16((c.S0 + 44u));
	c.V0 += c.V1;
	M.WriteU32((c.S0 + 4u), c.V0);
	// States of 5 or more go straight to the common tail. Lower states read a code address from
	// 0x80170000+14604 at offset state*4.
	c.V0 = (uint)(c.A0 < 0x5u ? 1 : 0);
	if (c.V0 == 0) {
	c.V0 = c.A0 << 2;
	goto L_801DB444;
	}
	c.V0 = c.A0 << 2;
	c.At = 0x80170000u;
	c.At += c.V0;
	c.V0 = M.ReadU32((c.At + 14604u));
	if (c.V0 <= 0x80177764u) {
	if (c.V0 == 0x801776f4u) goto L_801DB1A4;
	if (c.V0 == 0x80177764u) goto L_801DB204;
	goto __switch_fallthrough_tt005_42;
	} else {
	if (c.V0 == 0x801777b4u) goto L_801DB244;
	if (c.V0 == 0x801777f8u) goto L_801DB298;
	if (c.V0 == 0x80177910u) goto L_801DB414;
	goto __switch_fallthrough_tt005_42;
	}
	// An address that matches none of the five handlers goes to Dispatcher.Call, and the method
	// returns at once without making the tail calls below.
	__switch_fallthrough_tt005_42: Dispatcher.Call(c, m, c.V0); return;
	L_801DB1A4:
	c.A0 = c.S0;
	c.RA = 0x801776fcu;
	TT_005_ExecuteAbilityInitialize_tt_002(c, m);
	c.V0 = M.ReadU16((c.S0 + 48u));
	c.A0 = M.ReadU16((c.S0 + 48u));
	c.V1 = c.V0 << 1;
	c.V1 += c.V0;
	c.V1 = c.V1 << 2;
	c.V0 = c.A0 << 1;
	c.V0 += c.A0;
	c.V0 = c.V0 << 2;
	c.At = 0x80170000u;
	c.At += c.V1;
	c.V1 = M.ReadU32((c.At + 11452u));
	c.At = 0x80170000u;
	c.At += c.V0;
	c.A0 = M.ReadU32((c.At + 11456u));
	c.V0 = 0xffffffff;
	M.WriteU16((c.S0 + 150u), (ushort)c.V0);
	c.V0 = M.ReadU32((c.S0 + 152u));
	c.A1 = M.ReadU32((c.S0 + 156u));
	c.V1 += c.V0;
	c.A0 += c.A1;
	c.At = 0x80180000u;
	M.WriteU32((c.At - 27936u), c.V1);
	c.At = 0x80180000u;
	M.WriteU32((c.At - 27932u), c.A0);
	goto L_801DB444;
	L_801DB204:
	c.A0 = c.S0;
	c.RA = 0x8017776cu;
	TT_005_SelectAnimationFrame(c, m);
	c.A1 = 0x80180000u;
	c.A1 = M.ReadU32((c.A1 - 27856u));
	c.A2 = 0x80180000u;
	c.A2 = M.ReadU32((c.A2 - 27852u));
	c.A0 = c.S0;
	c.RA = 0x80177784u;
	func_801789EC(c, m);
	c.At = 0x80180000u;
	M.WriteU32((c.At - 27832u), c.V0);
	c.V0 = (uint)((int)c.V0 < 0x20 ? 1 : 0);
	if (c.V0 == 0) {
	goto L_801DB444;
	}
	c.V0 = M.ReadU16((c.S0 + 44u));
	c.V1 = 0x80070000u;
	c.V1 = M.ReadU16((c.V1 + 13292u));
	c.V0 += 0x1;
	M.WriteU16((c.S0 + 20u), (ushort)c.V1);
	M.WriteU16((c.S0 + 44u), (ushort)c.V0);
	goto L_801DB444;
	L_801DB244:
	c.V1 = M.ReadU16((c.S0 + 48u));
	c.V0 = c.V1 << 1;
	c.V0 += c.V1;
	c.V0 = c.V0 << 2;
	c.At = 0x80170000u;
	c.At += c.V0;
	c.V1 = M.ReadU32((c.At + 11460u));
	c.V0 = M.ReadU16((c.S0 + 44u));
	M.WriteU32((c.S0 + 164u), c.V1);
	c.V1 = M.ReadU16(c.V1);
	c.V0 += 0x1;
	c.At = 0x80040000u;
	M.WriteU32((c.At - 14152u), 0u);
	M.WriteU16((c.S0 + 44u), (ushort)c.V0);
	M.WriteU16((c.S0 + 168u), (ushort)c.V1);
	goto L_801DB444;
	L_801DB298:
	c.V0 = 0x80070000u;
	c.V0 = (uint)(short)M.ReadU16((c.V0 + 13274u));
	c.V1 = (uint)(short)M.ReadU16((c.S0 + 2u));
	c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
	if (c.V0 != 0) {
	c.V0 = 0x1;
	} else {
	c.V0 = 0x1;
	M.WriteU16((c.S0 + 20u), (ushort)c.V0);
	goto L_801DB2D0;
	}
	M.WriteU16((c.S0 + 20u), (ushort)0);
	L_801DB2D0:
	c.V0 = (uint)(short)M.ReadU16((c.S0 + 168u));
	if ((int)c.V0 >= 0) {
	c.A0 = c.V0;
	goto L_801DB338;
	}
	c.A0 = c.V0;
	c.V0 = 0x80170000u;
	c.V0 = M.ReadU32((c.V0 + 13928u));
	c.V0 = (uint)((int)c.V0 < 0x5 ? 1 : 0);
	if (c.V0 != 0) {
	goto L_801DB444;
	}
	c.V0 = M.ReadU32((c.S0 + 164u));
	c.A1 = (uint)(short)M.ReadU16((c.V0 + 2u));
	c.A0 = c.S0;
	c.RA = 0x8017785cu;
	func_801739A0(c, m);
	c.V0 = M.ReadU16((c.S0 + 44u));
	c.V0 += 0x1;
	M.WriteU16((c.S0 + 44u), (ushort)c.V0);
	goto L_801DB444;
	L_801DB338:
	c.V1 = 0x80170000u;
	c.V1 = M.ReadU32((c.V1 + 13928u));
	c.V0 = 0x4;
	if (c.V1 == c.V0) {
	c.V0 = (uint)((int)c.V1 < 0x63 ? 1 : 0);
	} else {
	c.V0 = (uint)((int)c.V1 < 0x63 ? 1 : 0);
	if (c.V0 != 0) {
	goto L_801DB384;
	}
	}
	c.V0 = c.A0 - 1;
	M.WriteU16((c.S0 + 168u), (ushort)c.V0);
	L_801DB384:
	c.V0 = (uint)(short)M.ReadU16((c.S0 + 168u));
	if ((int)c.V0 >= 0) {
	goto L_801DB444;
	}
	// When the countdown expires, the entry's second halfword goes to func_801739A0. A nonzero
	// third halfword reaches func_80173B20 only if func_801788B4(0, 0xde) returns zero.
	c.V0 = M.ReadU32((c.S0 + 164u));
	c.A1 = (uint)(short)M.ReadU16((c.V0 + 2u));
	c.A0 = c.S0;
	c.RA = 0x801778b8u;
	func_801739A0(c, m);
	c.V0 = M.ReadU32((c.S0 + 164u));
	c.V0 = (uint)(short)M.ReadU16((c.V0 + 4u));
	if (c.V0 == 0u) {
	c.A0 = 0x0;
	goto L_801DB408;
	}
	c.A0 = 0x0;
	c.A1 = 0xde;
	c.RA = 0x801778d8u;
	func_801788B4(c, m);
	if (c.V0 != 0u) {
	c.A0 = c.S0;
	goto L_801DB408;
	}
	c.A0 = c.S0;
	c.V0 = M.ReadU32((c.S0 + 164u));
	c.A2 = (uint)(short)M.ReadU16((c.V0 + 4u));
	c.A1 = 0xde;
	c.RA = 0x801778f4u;
	func_80173B20(c, m);
	L_801DB408:
	c.V0 = M.ReadU32((c.S0 + 164u));
	c.V1 = c.V0 + 0x6;
	M.WriteU32((c.S0 + 164u), c.V1);
	c.V0 = M.ReadU16((c.V0 + 6u));
	M.WriteU16((c.S0 + 168u), (ushort)c.V0);
	goto L_801DB444;
	L_801DB414:
	c.A0 = c.S0;
	c.A1 = 0xe;
	c.RA = 0x8017791cu;
	func_801739A0(c, m);
	c.V0 = 0x1;
	c.At = 0x80040000u;
	M.WriteU32((c.At - 14152u), c.V0);
	c.V0 = 0xd1;
	M.WriteU16((c.S0 + 38u), (ushort)c.V0);
	M.WriteU16((c.S0 + 44u), (ushort)0);
	L_801DB444:
	c.A0 = c.S0;
	c.RA = 0x8017793cu;
	func_801739D4(c, m);
	c.A0 = c.S0;
	c.A2 = 0x80170000u;
	c.A2 = c.A2 + 11060u;
	c.A1 = 0;
	c.RA = 0x80177950u;
	func_80178668(c, m);
	c.RA = M.ReadU32(c.SP + 36);
	c.S0 = M.ReadU32(c.SP + 32);
	c.SP = c.SP + 40;
	return;
}
    }
}
