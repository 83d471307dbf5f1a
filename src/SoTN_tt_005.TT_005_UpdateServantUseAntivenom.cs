/*
 * Runs two per-frame step machines for a servant entity whose address comes in A0 and is kept in
 * S0 throughout. Each method first derives a target point into globals off the 2149056512 base,
 * then branches on the halfword step at entity +44 through a seven-word address table read from
 * memory. The early steps steer the entity toward that point, the middle steps check and decrement
 * a stock byte and fire calls through function pointers, and a timer at +140 ends the run by
 * writing 209 to +38 and clearing the step. Apart from that exit and an unlisted table target,
 * paths end in TT_005_CheckForValidAbility and func_80178668.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_tt_005
{
    /// <summary>
    /// Keeps S0 and RA in a 24-byte stack frame that L_Return restores, so every path that finishes
    /// must pass through L_Return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public static void TT_005_UpdateServantUseAntivenom(CpuContext c, IMemory m)
	{
		PSMemory b = (PSMemory)m;
		c.SP = c.SP - 24u;
		b.WriteU32(c.SP + 16u, c.S0);
		// The offset global at -27828 defaults to -24 (4294967272 as a 32-bit value) and becomes
		// +24 only when the halfword at 13292 is zero.
		c.V1 = 2147942400u;
		c.V1 = b.ReadU16(c.V1 + 13292u);
		c.V0 = 4294967272u;
		b.WriteU32(c.SP + 20u, c.RA);
		c.At = 2149056512u;
		b.WriteU16(c.At - 27828u, (ushort)(c.V0));
		if (c.V1 != 0u)
		{
			c.S0 = c.A0;
		}
		else
		{
			c.S0 = c.A0;
			c.V0 = 24u;
			c.At = 2149056512u;
			b.WriteU16(c.At - 27828u, (ushort)(c.V0));
		}
		c.V0 = 2147942400u;
		// Target X = signed halfword at 13274 plus the signed offset, e.g. 100 + (-24) = 76,
		// stored as a word at -27856.
		c.V0 = (uint)(short)b.ReadU16(c.V0 + 13274u);
		c.V1 = 2149056512u;
		c.V1 = (uint)(short)b.ReadU16(c.V1 - 27828u);
		c.V0 = c.V0 + c.V1;
		c.At = 2149056512u;
		b.WriteU32(c.At - 27856u, c.V0);
		c.V0 = 2147942400u;
		// Target Y is the signed halfword at 13278 minus 24, stored at -27852; the move step reads
		// both targets back as halfwords.
		c.V0 = (uint)(short)b.ReadU16(c.V0 + 13278u);
		c.V1 = b.ReadU16(c.S0 + 44u);
		c.V0 = c.V0 - 24u;
		c.At = 2149056512u;
		b.WriteU32(c.At - 27852u, c.V0);
		// Steps 7 and above skip the table and only run the common tail at L_Update.
		c.V0 = (c.V1 < 7u) ? 1u : 0u;
		if (c.V0 == 0u)
		{
			c.V0 = c.V1 << 2;
			goto L_Update;
		}
		c.V0 = c.V1 << 2;
		// Table entry = step * 4 from 2148990976 + 14428. The loaded address is matched against
		// the label addresses; any other address goes to Dispatcher.Call and the method returns
		// straight after it.
		c.At = 2148990976u;
		c.At = c.At + c.V0;
		c.V0 = b.ReadU32(c.At + 14428u);
		switch (c.V0)
		{
		case 0x80175B14:
			goto L_0x80175B14;
		case 0x80175B30:
			goto L_0x80175B30;
		case 0x80175C0C:
			goto L_0x80175C0C;
		case 0x80175C8C:
			goto L_0x80175C8C;
		case 0x80175D20:
			goto L_0x80175D20;
		case 0x80175D50:
			goto L_0x80175D50;
		default:
			Dispatcher.Call(c, m, c.V0);
			return;
		}
	// Step 0 runs the init helper and func_801739A0 with 14 but leaves the step unchanged, so the
	// table decides what follows.
	L_0x80175B14:
		c.A0 = c.S0;
		c.RA = 0x80175B1C;
		TT_005_ExecuteAbilityInitialize_tt_002(c, m);
		c.A0 = c.S0;
		c.A1 = 14u;
		c.RA = 0x80175B28;
		func_801739A0(c, m);
		goto L_Update;
	L_0x80175B30:
		c.A1 = 2149056512u;
		c.A1 = (uint)(short)b.ReadU16(c.A1 - 27856u);
		c.A2 = 2149056512u;
		c.A2 = (uint)(short)b.ReadU16(c.A2 - 27852u);
		c.A0 = c.S0;
		c.RA = 0x80175B48;
		func_80178934(c, m);
		// The shift pair keeps only the low 16 bits, sign-extended: 0x0001FFFF becomes -1.
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.At = 2149056512u;
		b.WriteU32(c.At - 27840u, c.V0);
		c.A0 = 2149056512u;
		c.A0 = (uint)(short)b.ReadU16(c.A0 - 27840u);
		c.A1 = (uint)(short)b.ReadU16(c.S0 + 134u);
		// func_80178978 gets the signed result from func_80178934, the current angle at +134 and
		// the constant 384; its sign-extended result is written back to +134 and used as the new
		// angle.
		c.A2 = 384u;
		c.RA = 0x80175B6C;
		func_80178978(c, m);
		c.A0 = c.V0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.At = 2149056512u;
		b.WriteU32(c.At - 27836u, c.A0);
		c.V0 = 2149056512u;
		c.V0 = b.ReadU16(c.V0 - 27836u);
		b.WriteU16(c.S0 + 134u, (ushort)(c.V0));
		c.RA = 0x80175B8C;
		SoTN_main.rsin(c, m);
		// The word at +12 gets -(rsin(angle) << 5), and rcos below uses the same angle, reloaded
		// from -27836, for +8.
		c.V0 = c.V0 << 5;
		c.A0 = 2149056512u;
		c.A0 = b.ReadU32(c.A0 - 27836u);
		c.V0 = 0u - c.V0;
		b.WriteU32(c.S0 + 12u, c.V0);
		c.RA = 0x80175BA4;
		SoTN_main.rcos(c, m);
		c.A0 = c.S0;
		c.V0 = c.V0 << 5;
		b.WriteU32(c.S0 + 8u, c.V0);
		c.RA = 0x80175BB4;
		TT_005_SelectAnimationFrame(c, m);
		c.A0 = c.S0;
		c.A1 = 2149056512u;
		c.A1 = b.ReadU32(c.A1 - 27856u);
		c.A2 = 2149056512u;
		c.A2 = b.ReadU32(c.A2 - 27852u);
		// Adds the words at +8 and +12 to the words at +0 and +4, after the new values are
		// written.
		c.V0 = b.ReadU32(c.S0);
		c.A3 = b.ReadU32(c.S0 + 8u);
		c.V1 = b.ReadU32(c.S0 + 4u);
		c.T0 = b.ReadU32(c.S0 + 12u);
		c.V0 = c.V0 + c.A3;
		c.V1 = c.V1 + c.T0;
		b.WriteU32(c.S0, c.V0);
		b.WriteU32(c.S0 + 4u, c.V1);
		c.RA = 0x80175BEC;
		func_801789EC(c, m);
		c.At = 2149056512u;
		b.WriteU32(c.At - 27832u, c.V0);
		// The result of func_801789EC is kept at -27832; a signed value below 2 advances the step
		// by one.
		c.V0 = ((int)c.V0 < 2) ? 1u : 0u;
		if (c.V0 == 0u)
		{
			goto L_Update;
		}
		c.V0 = b.ReadU16(c.S0 + 44u);
		c.V0 = c.V0 + 1u;
		goto L_StoreStep;
	L_0x80175C0C:
		c.V0 = 2148073472u;
		c.V0 = b.ReadU8(c.V0 + 31258u);
		if (c.V0 != 0u)
		{
			c.A0 = 1u;
		}
		else
		{
			c.A0 = 1u;
			c.A0 = c.S0;
			c.A1 = 20u;
			c.RA = 0x80175C2C;
			func_801739A0(c, m);
			c.V0 = 5u;
			goto L_StoreStep;
		}
		// func_801788B4 is called with A0 = 1 from the branch above and A1 = 39.
		c.A1 = 39u;
		c.RA = 0x80175C3C;
		func_801788B4(c, m);
		if (c.V0 != 0u)
		{
			// A nonzero result takes L_SetStep, which writes 209 to +38, clears the step and
			// returns without the update tail.
			c.V0 = 209u;
			goto L_SetStep;
		}
		c.V0 = 209u;
		c.A0 = c.S0;
		c.A1 = 18u;
		c.RA = 0x80175C50;
		func_801739A0(c, m);
		c.V1 = 2149056512u;
		c.V1 = b.ReadU32(c.V1 - 27928u);
		c.V0 = 6u;
		// Only when the word at -27928 equals 6 does the pointer at -14372 run, with the word at
		// +11244 as its argument.
		if (c.V1 == c.V0)
		{
			c.A0 = 2148990976u;
			c.A0 = b.ReadU32(c.A0 + 11244u);
			c.V0 = 2147745792u;
			c.V0 = b.ReadU32(c.V0 - 14372u);
			c.RA = 0x80175C80;
			Dispatcher.Call(c, m, c.V0);
		}
		c.V0 = b.ReadU16(c.S0 + 44u);
		c.V0 = c.V0 + 1u;
		goto L_StoreStep;
	L_0x80175C8C:
		c.V0 = 2147942400u;
		c.V0 = b.ReadU16(c.V0 + 13292u);
		c.V1 = b.ReadU16(c.S0 + 80u);
		c.V0 = (c.V0 < 1u) ? 1u : 0u;
		b.WriteU16(c.S0 + 20u, (ushort)(c.V0));
		c.V0 = 11u;
		if (c.V1 != c.V0)
		{
			c.V0 = 3u;
			goto L_Update;
		}
		c.V0 = 3u;
		c.V1 = 2149056512u;
		c.V1 = b.ReadU32(c.V1 - 27928u);
		if (c.V1 != c.V0)
		{
			c.A0 = c.S0;
		}
		else
		{
			c.A0 = c.S0;
			c.A0 = 2148990976u;
			c.A0 = b.ReadU32(c.A0 + 11244u);
			c.V0 = 2147745792u;
			c.V0 = b.ReadU32(c.V0 - 14372u);
			c.RA = 0x80175CDC;
			Dispatcher.Call(c, m, c.V0);
			c.A0 = c.S0;
		}
		c.A1 = 55u;
		c.A2 = 0u;
		c.V1 = 2148073472u;
		c.V1 = c.V1 + 31258u;
		// Decrements the same stock byte that step 2 found nonzero. The pointer at -14348 is then
		// called with the entity, 55 and 0.
		c.V0 = b.ReadU8(c.V1);
		c.A3 = 2147745792u;
		c.A3 = b.ReadU32(c.A3 - 14348u);
		c.V0 = c.V0 - 1u;
		b.WriteU8(c.V1, (byte)(c.V0));
		c.RA = 0x80175D08;
		Dispatcher.Call(c, m, c.A3);
		c.A0 = c.S0;
		c.A1 = 223u;
		c.A2 = 3u;
		c.RA = 0x80175D18;
		// After func_80173B20(entity, 223, 3), L_NextStep clears the timer at +140 and advances
		// the step.
		func_80173B20(c, m);
		goto L_NextStep;
	L_0x80175D20:
		c.V0 = b.ReadU16(c.S0 + 140u);
		c.V0 = c.V0 + 1u;
		b.WriteU16(c.S0 + 140u, (ushort)(c.V0));
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = ((int)c.V0 < 61) ? 1u : 0u;
		if (c.V0 != 0u)
		{
			c.V0 = 209u;
			goto L_Update;
		}
		c.V0 = 209u;
	L_SetStep:
		b.WriteU16(c.S0 + 38u, (ushort)(c.V0));
		b.WriteU16(c.S0 + 44u, (ushort)(0u));
		goto L_Return;
	L_0x80175D50:
		c.V0 = 2147942400u;
		c.V0 = b.ReadU16(c.V0 + 13292u);
		c.V1 = b.ReadU16(c.S0 + 80u);
		b.WriteU16(c.S0 + 20u, (ushort)(c.V0));
		c.V0 = 32u;
		if (c.V1 != c.V0)
		{
			goto L_Update;
		}
		c.A0 = 2148990976u;
		c.A0 = b.ReadU32(c.A0 + 11256u);
		c.V0 = 2147745792u;
		c.V0 = b.ReadU32(c.V0 - 14372u);
		c.RA = 0x80175D88;
		Dispatcher.Call(c, m, c.V0);
	L_NextStep:
		c.V0 = b.ReadU16(c.S0 + 44u);
		b.WriteU16(c.S0 + 140u, (ushort)(0u));
		c.V0 = c.V0 + 1u;
	L_StoreStep:
		b.WriteU16(c.S0 + 44u, (ushort)(c.V0));
	L_Update:
		c.A0 = c.S0;
		c.RA = 0x80175DA0;
		TT_005_CheckForValidAbility(c, m);
		c.A0 = c.S0;
		c.A2 = 2148990976u;
		c.A2 = c.A2 + 11060u;
		c.A1 = 0u;
		c.RA = 0x80175DB4;
		func_80178668(c, m);
	L_Return:
		c.RA = b.ReadU32(c.SP + 20u);
		c.S0 = b.ReadU32(c.SP + 16u);
		c.SP = c.SP + 24u;
	}

	/// <summary>
	/// Same flow with a 40-byte frame and a table at +14460. Steps 2 and 3 read an 8-byte record
	/// chosen by the halfword at +48: a signed stock index at +9366, a value for the high half of
	/// A1 at +9368, and the last func_80173B20 argument at +9370.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TT_005_UpdateServantUseElementalResist(CpuContext c, IMemory m)
	{
		PSMemory b = (PSMemory)m;
		c.SP = c.SP - 40u;
		b.WriteU32(c.SP + 32u, c.S0);
		c.V1 = 2147942400u;
		c.V1 = b.ReadU16(c.V1 + 13292u);
		c.V0 = 4294967272u;
		b.WriteU32(c.SP + 36u, c.RA);
		c.At = 2149056512u;
		b.WriteU16(c.At - 27828u, (ushort)(c.V0));
		if (c.V1 != 0u)
		{
			c.S0 = c.A0;
		}
		else
		{
			c.S0 = c.A0;
			c.V0 = 24u;
			c.At = 2149056512u;
			b.WriteU16(c.At - 27828u, (ushort)(c.V0));
		}
		c.V0 = 2147942400u;
		c.V0 = (uint)(short)b.ReadU16(c.V0 + 13274u);
		c.V1 = 2149056512u;
		c.V1 = (uint)(short)b.ReadU16(c.V1 - 27828u);
		c.V0 = c.V0 + c.V1;
		c.At = 2149056512u;
		b.WriteU32(c.At - 27856u, c.V0);
		c.V0 = 2147942400u;
		c.V0 = (uint)(short)b.ReadU16(c.V0 + 13278u);
		c.V1 = b.ReadU16(c.S0 + 44u);
		c.V0 = c.V0 - 24u;
		c.At = 2149056512u;
		b.WriteU32(c.At - 27852u, c.V0);
		c.V0 = (c.V1 < 7u) ? 1u : 0u;
		if (c.V0 == 0u)
		{
			c.V0 = c.V1 << 2;
			goto L_Update;
		}
		c.V0 = c.V1 << 2;
		c.At = 2148990976u;
		c.At = c.At + c.V0;
		c.V0 = b.ReadU32(c.At + 14460u);
		switch (c.V0)
		{
		case 0x80175E58:
			goto L_0x80175E58;
		case 0x80175E74:
			goto L_0x80175E74;
		case 0x80175F50:
			goto L_0x80175F50;
		case 0x80175FC4:
			goto L_0x80175FC4;
		case 0x801760DC:
			goto L_0x801760DC;
		case 0x8017610C:
			goto L_0x8017610C;
		default:
			Dispatcher.Call(c, m, c.V0);
			return;
		}
	L_0x80175E58:
		c.A0 = c.S0;
		c.RA = 0x80175E60;
		TT_005_ExecuteAbilityInitialize_tt_002(c, m);
		c.A0 = c.S0;
		c.A1 = 14u;
		c.RA = 0x80175E6C;
		func_801739A0(c, m);
		goto L_Update;
	L_0x80175E74:
		c.A1 = 2149056512u;
		c.A1 = (uint)(short)b.ReadU16(c.A1 - 27856u);
		c.A2 = 2149056512u;
		c.A2 = (uint)(short)b.ReadU16(c.A2 - 27852u);
		c.A0 = c.S0;
		c.RA = 0x80175E8C;
		func_80178934(c, m);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.At = 2149056512u;
		b.WriteU32(c.At - 27840u, c.V0);
		c.A0 = 2149056512u;
		c.A0 = (uint)(short)b.ReadU16(c.A0 - 27840u);
		c.A1 = (uint)(short)b.ReadU16(c.S0 + 134u);
		c.A2 = 384u;
		c.RA = 0x80175EB0;
		func_80178978(c, m);
		c.A0 = c.V0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.At = 2149056512u;
		b.WriteU32(c.At - 27836u, c.A0);
		c.V0 = 2149056512u;
		c.V0 = b.ReadU16(c.V0 - 27836u);
		b.WriteU16(c.S0 + 134u, (ushort)(c.V0));
		c.RA = 0x80175ED0;
		SoTN_main.rsin(c, m);
		c.V0 = c.V0 << 5;
		c.A0 = 2149056512u;
		c.A0 = b.ReadU32(c.A0 - 27836u);
		c.V0 = 0u - c.V0;
		b.WriteU32(c.S0 + 12u, c.V0);
		c.RA = 0x80175EE8;
		SoTN_main.rcos(c, m);
		c.A0 = c.S0;
		c.V0 = c.V0 << 5;
		b.WriteU32(c.S0 + 8u, c.V0);
		c.RA = 0x80175EF8;
		TT_005_SelectAnimationFrame(c, m);
		c.A0 = c.S0;
		c.A1 = 2149056512u;
		c.A1 = b.ReadU32(c.A1 - 27856u);
		c.A2 = 2149056512u;
		c.A2 = b.ReadU32(c.A2 - 27852u);
		c.V0 = b.ReadU32(c.S0);
		c.A3 = b.ReadU32(c.S0 + 8u);
		c.V1 = b.ReadU32(c.S0 + 4u);
		c.T0 = b.ReadU32(c.S0 + 12u);
		c.V0 = c.V0 + c.A3;
		c.V1 = c.V1 + c.T0;
		b.WriteU32(c.S0, c.V0);
		b.WriteU32(c.S0 + 4u, c.V1);
		c.RA = 0x80175F30;
		func_801789EC(c, m);
		c.At = 2149056512u;
		b.WriteU32(c.At - 27832u, c.V0);
		c.V0 = ((int)c.V0 < 2) ? 1u : 0u;
		if (c.V0 == 0u)
		{
			goto L_Update;
		}
		c.V0 = b.ReadU16(c.S0 + 44u);
		c.V0 = c.V0 + 1u;
		goto L_StoreStep;
	L_0x80175F50:
		c.V0 = b.ReadU16(c.S0 + 48u);
		c.V1 = 2147942400u;
		c.V1 = b.ReadU16(c.V1 + 13292u);
		c.V0 = c.V0 << 3;
		b.WriteU16(c.S0 + 20u, (ushort)(c.V1));
		c.At = 2148990976u;
		c.At = c.At + c.V0;
		c.V0 = (uint)(short)b.ReadU16(c.At + 9366u);
		c.At = 2148073472u;
		c.At = c.At + c.V0;
		c.V0 = b.ReadU8(c.At + 31114u);
		if (c.V0 != 0u)
		{
			c.A0 = 1u;
		}
		else
		{
			c.A0 = 1u;
			c.A0 = c.S0;
			// An empty stock passes 16 rather than 20 to func_801739A0 before jumping to step 5.
			// Unlike the other method, step 2 here has no check of -27928.
			c.A1 = 16u;
			c.RA = 0x80175F94;
			func_801739A0(c, m);
			c.V0 = 5u;
			goto L_StoreStep;
		}
		c.A1 = 39u;
		c.RA = 0x80175FA4;
		func_801788B4(c, m);
		if (c.V0 != 0u)
		{
			c.V0 = 209u;
			goto L_SetStep;
		}
		c.V0 = 209u;
		c.A0 = c.S0;
		c.A1 = 18u;
		c.RA = 0x80175FB8;
		func_801739A0(c, m);
		c.V0 = b.ReadU16(c.S0 + 44u);
		c.V0 = c.V0 + 1u;
		goto L_StoreStep;
	L_0x80175FC4:
		c.V0 = 2147942400u;
		c.V0 = b.ReadU16(c.V0 + 13292u);
		c.V1 = b.ReadU16(c.S0 + 80u);
		c.V0 = (c.V0 < 1u) ? 1u : 0u;
		b.WriteU16(c.S0 + 20u, (ushort)(c.V0));
		c.V0 = 11u;
		if (c.V1 != c.V0)
		{
			goto L_Update;
		}
		c.RA = 0x80175FEC;
		// Takes rand modulo 256 with truncation: a negative result is biased by 255 before the
		// shift. For example, 1000 >> 8 = 3 and 1000 - 768 = 232.
		SoTN_main.rand(c, m);
		c.V1 = c.V0;
		if ((int)c.V1 >= 0)
		{
			c.A0 = 0u;
		}
		else
		{
			c.A0 = 0u;
			c.V0 = c.V1 + 255u;
		}
		c.A1 = (uint)((int)c.V0 >> 8);
		c.V0 = c.A1 << 8;
		c.A1 = c.V1 - c.V0;
		c.V1 = 2148990976u;
		c.V1 = c.V1 + 11264u;
		// Walks 8-byte entries from +11264 until one holds a signed word not below the remainder.
		// The walk has no count bound, so the table must hold such an entry. With entries 100 and
		// 200 and a remainder of 150, it stops at index 1.
		while (true)
		{
			Interrupts.Poll(c, m);
			c.V0 = b.ReadU32(c.V1);
			c.V0 = ((int)c.V0 < (int)c.A1) ? 1u : 0u;
			if (c.V0 == 0u)
			{
				break;
			}
			c.A2 = c.A0 << 3;
			c.V1 = c.V1 + 8u;
			c.A0 = c.A0 + 1u;
		}
		// The matched index picks the word at +11268 + index * 8, passed to the pointer at -14372.
		c.A2 = c.A0 << 3;
		c.At = 2148990976u;
		c.At = c.At + c.A2;
		c.A0 = b.ReadU32(c.At + 11268u);
		c.V0 = 2147745792u;
		c.V0 = b.ReadU32(c.V0 - 14372u);
		c.RA = 0x80176050;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = b.ReadU16(c.S0 + 48u);
		c.V0 = c.V0 << 3;
		c.At = 2148990976u;
		c.At = c.At + c.V0;
		c.V1 = (uint)(short)b.ReadU16(c.At + 9366u);
		c.At = 2148073472u;
		c.At = c.At + c.V1;
		c.V0 = b.ReadU8(c.At + 31114u);
		c.A0 = c.S0;
		// Decrements the record's stock byte, recomputing the address from +48 because the calls
		// above may change registers.
		c.V0 = c.V0 - 1u;
		c.At = 2148073472u;
		c.At = c.At + c.V1;
		b.WriteU8(c.At + 31114u, (byte)(c.V0));
		c.V0 = b.ReadU16(c.S0 + 48u);
		c.A2 = 0u;
		c.V0 = c.V0 << 3;
		c.At = 2148990976u;
		c.At = c.At + c.V0;
		c.A1 = (uint)(short)b.ReadU16(c.At + 9368u);
		c.V0 = 2147745792u;
		c.V0 = b.ReadU32(c.V0 - 14348u);
		// A1 packs the record value above 55: a value of 3 gives 0x00030037.
		c.A1 = c.A1 << 16;
		c.A1 = c.A1 | 55u;
		c.RA = 0x801760B4;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = b.ReadU16(c.S0 + 48u);
		c.A0 = c.S0;
		c.V0 = c.V0 << 3;
		c.At = 2148990976u;
		c.At = c.At + c.V0;
		c.A2 = (uint)(short)b.ReadU16(c.At + 9370u);
		c.A1 = 223u;
		c.RA = 0x801760D4;
		func_80173B20(c, m);
		goto L_NextStep;
	L_0x801760DC:
		c.V0 = b.ReadU16(c.S0 + 140u);
		c.V0 = c.V0 + 1u;
		b.WriteU16(c.S0 + 140u, (ushort)(c.V0));
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = ((int)c.V0 < 61) ? 1u : 0u;
		if (c.V0 != 0u)
		{
			c.V0 = 209u;
			goto L_Update;
		}
		c.V0 = 209u;
	L_SetStep:
		b.WriteU16(c.S0 + 38u, (ushort)(c.V0));
		b.WriteU16(c.S0 + 44u, (ushort)(0u));
		goto L_Return;
	L_0x8017610C:
		c.V0 = 2147942400u;
		c.V0 = b.ReadU16(c.V0 + 13292u);
		c.V1 = b.ReadU16(c.S0 + 80u);
		b.WriteU16(c.S0 + 20u, (ushort)(c.V0));
		c.V0 = 32u;
		if (c.V1 != c.V0)
		{
			goto L_Update;
		}
		c.A0 = 2148990976u;
		c.A0 = b.ReadU32(c.A0 + 11256u);
		c.V0 = 2147745792u;
		c.V0 = b.ReadU32(c.V0 - 14372u);
		c.RA = 0x80176144;
		Dispatcher.Call(c, m, c.V0);
	L_NextStep:
		c.V0 = b.ReadU16(c.S0 + 44u);
		b.WriteU16(c.S0 + 140u, (ushort)(0u));
		c.V0 = c.V0 + 1u;
	L_StoreStep:
		b.WriteU16(c.S0 + 44u, (ushort)(c.V0));
	L_Update:
		c.A0 = c.S0;
		c.RA = 0x8017615C;
		TT_005_CheckForValidAbility(c, m);
		c.A0 = c.S0;
		c.A2 = 2148990976u;
		c.A2 = c.A2 + 11060u;
		c.A1 = 0u;
		c.RA = 0x80176170;
		func_80178668(c, m);
	L_Return:
		c.RA = b.ReadU32(c.SP + 36u);
		c.S0 = b.ReadU32(c.SP + 32u);
		c.SP = c.SP + 40u;
	}

}
