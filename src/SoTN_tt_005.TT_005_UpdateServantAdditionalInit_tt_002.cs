/*
 * Runs one update tick for an entity whose record address arrives in A0 and is kept in S0. It
 * first computes a target point from global halfwords and a wrapping angle, turns the result into
 * a velocity and moves the entity. It then reads a step number from the record halfword at +44 and
 * uses a table of code addresses to jump to that step's logic, which counts timers, picks
 * animations through func_801739A0, rolls random table entries or changes the step. Steps finish
 * in one of two shared tails that call func_80178C14, TT_005_CheckForValidAbility and
 * func_80178668 before S0 and RA are restored. Fixed global words carry the target, the scale and
 * func_801789EC's result from one stage to the next.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_005
{
	/// <summary>
	/// Expects the record address in A0; it is copied to S0 and used as the base for every record
	/// field read or written below.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TT_005_UpdateServantAdditionalInit_tt_002(CpuContext c, IMemory m)
	{
		// The cast throws InvalidCastException when m is any other IMemory, so this method works
		// only with PSMemory.
		var mem = (PSMemory)m;
		// Reserves 32 bytes of stack and saves S0 there; RA is saved at SP+28 a few steps later,
		// and the first epilogue restores both from these slots.
		c.SP -= 32; mem.WriteU32(c.SP + 24, c.S0);
		c.S0 = c.A0;
		c.A1 = 0;
		c.V0 = 2147745792;
		c.V0 = mem.ReadU32(c.V0 - 14220);
		c.A3 = 2149056512;
		c.A3 = c.A3 - 27920;
		mem.WriteU32(c.SP + 28, c.RA);
		c.A2 = 0;
		c.RA = 2149016892;
		// Calls the routine whose address is stored in the global word, passing the record in A0,
		// zero in A1 and A2, and a global address in A3.
		Dispatcher.Call(c, m, c.V0);
		c.V0 = 2149056512;
		c.V0 = mem.ReadU32(c.V0 - 27860);
		// When the global flag word is zero this block is skipped, so the halfword at +36 and its
		// global copy keep their previous values.
		if (c.V0 == 0) goto L_80178314;

		c.V0 = 2147942400;
		c.V0 = mem.ReadU16(c.V0 + 13308);
		c.V0 = c.V0 - 2;
		// Stores the global halfword minus 2 at +36, then copies the zero-extended halfword into a
		// global word.
		mem.WriteU16(c.S0 + 36, (ushort)c.V0);
		c.V0 = mem.ReadU16(c.S0 + 36);
		c.At = 2149056512;
		mem.WriteU32(c.At - 27924, c.V0);
		L_80178314:
		c.V1 = 2147942400;
		c.V1 = mem.ReadU16(c.V1 + 13292);
		// The horizontal offset defaults to -24, written as halfword 0xFFE8, and becomes +24 only
		// when the global halfword at +13292 is zero; it is read back sign-extended.
		c.V0 = 4294967272;
		c.At = 2149056512;
		mem.WriteU16(c.At - 27828, (ushort)c.V0);
		c.V0 = 24;
		if (c.V1 != 0) goto L_8017833C;
		c.At = 2149056512;
		mem.WriteU16(c.At - 27828, (ushort)c.V0);
		L_8017833C:
		c.A0 = mem.ReadU16(c.S0 + 132);

		c.V0 = 2147942400;
		c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
		c.V1 = 2149056512;
		c.V1 = (uint)(short)mem.ReadU16(c.V1 - 27828);

		// The shift pair sign-extends the angle into A1, and adding the sign bit before the later
		// shift right by one halves it toward zero: -5 gives (-5+1)>>1 = -2, while 5 gives 2.
		c.A0 = c.A0 << 16;
		c.A1 = (uint)((int)c.A0 >> 16);
		c.A0 = c.A0 >> 31;
		c.A0 = c.A1 + c.A0;
		// Target X is the global halfword plus the ±24 offset; target Y, computed next, is another
		// global halfword minus 32. Both are kept in global words for the later steps.
		c.V0 = c.V0 + c.V1;
		c.At = 2149056512;
		mem.WriteU32(c.At - 27848, c.V0);
		c.V0 = 2147942400;
		c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
		c.V1 = mem.ReadU16(c.S0 + 132);
		c.At = 2149056512;
		mem.WriteU32(c.At - 27840, c.A1);
		c.V0 = c.V0 - 32;
		// Advances the angle by 16 and wraps it into 0..4095: 4090 + 16 = 4106, which masks to 10.
		c.V1 = c.V1 + 16;
		c.At = 2149056512;
		mem.WriteU32(c.At - 27844, c.V0);
		// The sign-extended halfword at +136 is stored globally and used as the scale for both
		// trig products below.
		c.V0 = (uint)(short)mem.ReadU16(c.S0 + 136);

		c.V1 = c.V1 & 4095;
		mem.WriteU16(c.S0 + 132, (ushort)c.V1);
		c.At = 2149056512;
		mem.WriteU32(c.At - 27832, c.V0);
		c.A0 = (uint)((int)c.A0 >> 1);
		c.RA = 2149017092;
		SoTN_main.rcos(c, m);
		c.V1 = 2149056512;
		c.V1 = mem.ReadU32(c.V1 - 27832);

		// rcos's result times that scale forms a 64-bit product split into LO and HI. Only LO is
		// used, shifted right by 12 and added to target X. For example, rcos 2048 with scale 40
		// gives 81920 >> 12 = 20.
		long cosProduct = (long)(int)c.V0 * (long)(int)c.V1;
		c.LO = (uint)cosProduct;
		c.HI = (uint)(cosProduct >> 32);
		c.A0 = 2149056512;
		c.A0 = mem.ReadU32(c.A0 - 27840);
		c.V1 = 2149056512;
		c.V1 = mem.ReadU32(c.V1 - 27848);
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 12);
		c.V0 = c.V0 + c.V1;
		c.At = 2149056512;
		mem.WriteU32(c.At - 27856, c.V0);
		c.RA = 2149017152;
		SoTN_main.rsin(c, m);
		c.V1 = 2149056512;
		c.V1 = mem.ReadU32(c.V1 - 27832);
		// The scale is halved toward zero before the sine product, so the vertical swing is half
		// the horizontal one, and it is subtracted from target Y rather than added.
		c.A0 = c.V1 >> 31;
		c.V1 = c.V1 + c.A0;
		c.V1 = (uint)((int)c.V1 >> 1);
		long sinProduct = (long)(int)c.V0 * (long)(int)c.V1;
		c.LO = (uint)sinProduct;
		c.HI = (uint)(sinProduct >> 32);
		c.A1 = 2149056512;
		c.A1 = (uint)(short)mem.ReadU16(c.A1 - 27856);
		c.V1 = 2149056512;
		c.V1 = mem.ReadU32(c.V1 - 27844);
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 12);
		c.V1 = c.V1 - c.V0;
		c.At = 2149056512;
		mem.WriteU32(c.At - 27852, c.V1);
		c.A2 = 2149056512;
		c.A2 = (uint)(short)mem.ReadU16(c.A2 - 27852);
		c.A0 = c.S0;
		c.RA = 2149017232;
		// Both offset coordinates are passed sign-extended. The result is sign-extended from 16
		// bits, kept in a global word, and then passed to func_80178978 together with the record
		// halfwords at +134 and +138.
		func_80178934(c, m);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.At = 2149056512;
		mem.WriteU32(c.At - 27840, c.V0);
		c.A0 = 2149056512;
		c.A0 = (uint)(short)mem.ReadU16(c.A0 - 27840);
		c.A1 = (uint)(short)mem.ReadU16(c.S0 + 134);
		c.A2 = (uint)(short)mem.ReadU16(c.S0 + 138);
		c.RA = 2149017272;
		func_80178978(c, m);
		c.V0 = c.V0 << 16;
		c.A1 = 2149056512;
		c.A1 = mem.ReadU32(c.A1 - 27856);
		c.A2 = 2149056512;
		c.A2 = mem.ReadU32(c.A2 - 27852);
		c.V0 = (uint)((int)c.V0 >> 16);
		c.At = 2149056512;
		mem.WriteU32(c.At - 27836, c.V0);
		c.V0 = 2149056512;
		c.V0 = mem.ReadU16(c.V0 - 27836);
		c.A0 = c.S0;
		// func_80178978's result becomes the new halfword at +134 and also stays in a global word,
		// which the velocity code below passes to rsin and rcos.
		mem.WriteU16(c.S0 + 134, (ushort)c.V0);
		c.RA = 2149017324;
		// func_801789EC's result for the offset point is kept in a global word and selects one of
		// three velocity scales. Below 60, rsin and rcos are shifted by 3 and +138 gets 64. Below
		// 100, they are shifted by 4 and +138 gets 96. Otherwise they are shifted by 5 and +138
		// gets 128.
		func_801789EC(c, m);
		c.V1 = c.V0;
		c.V0 = (uint)((int)c.V1 < 60 ? 1 : 0);
		c.At = 2149056512;
		mem.WriteU32(c.At - 27832, c.V1);
		if (c.V0 == 0) goto L_80178414;

		c.A0 = 2149056512;
		c.A0 = mem.ReadU32(c.A0 - 27836);
		c.RA = 2149017364;
		SoTN_main.rsin(c, m);
		c.V0 = c.V0 << 3;
		c.A0 = 2149056512;
		c.A0 = mem.ReadU32(c.A0 - 27836);
		// The vertical velocity at +12 gets the negated, scaled rsin and +8 gets the scaled rcos;
		// the other two branches repeat this pattern.
		c.V0 = 0u - c.V0;
		mem.WriteU32(c.S0 + 12, c.V0);
		c.RA = 2149017388;
		SoTN_main.rcos(c, m);
		c.V0 = c.V0 << 3;
		mem.WriteU32(c.S0 + 8, c.V0);
		c.V0 = 64;
		goto L_80178450;

		L_80178414:
		c.V0 = (uint)((int)c.V1 < 100 ? 1 : 0);
		if (c.V0 == 0) goto L_80178434;

		c.A0 = 2149056512;
		c.A0 = mem.ReadU32(c.A0 - 27836);
		c.RA = 2149017432;
		SoTN_main.rsin(c, m);
		c.V0 = c.V0 << 4;
		c.A0 = 2149056512;
		c.A0 = mem.ReadU32(c.A0 - 27836);
		c.V0 = 0u - c.V0;
		mem.WriteU32(c.S0 + 12, c.V0);
		c.RA = 2149017456;
		SoTN_main.rcos(c, m);
		c.V0 = c.V0 << 4;
		mem.WriteU32(c.S0 + 8, c.V0);
		c.V0 = 96;
		goto L_80178450;

		L_80178434:
		c.A0 = 2149056512;
		c.A0 = mem.ReadU32(c.A0 - 27836);
		c.RA = 2149017488;
		SoTN_main.rsin(c, m);
		c.V0 = c.V0 << 5;
		c.A0 = 2149056512;
		c.A0 = mem.ReadU32(c.A0 - 27836);
		c.V0 = 0u - c.V0;
		mem.WriteU32(c.S0 + 12, c.V0);
		c.RA = 2149017512;
		SoTN_main.rcos(c, m);
		c.V0 = c.V0 << 5;
		mem.WriteU32(c.S0 + 8, c.V0);
		c.V0 = 128;
		L_80178450:
		mem.WriteU16(c.S0 + 138, (ushort)c.V0);
		c.V0 = mem.ReadU32(c.S0);
		c.V1 = mem.ReadU32(c.S0 + 8);

		// Moves the entity by adding the velocity words at +8 and +12 to the position words at +0
		// and +4; this runs every tick before the step logic.
		c.V0 = c.V0 + c.V1;
		mem.WriteU32(c.S0, c.V0);
		c.V0 = mem.ReadU32(c.S0 + 4);
		c.V1 = mem.ReadU32(c.S0 + 12);
		c.A0 = mem.ReadU16(c.S0 + 44);
		c.V0 = c.V0 + c.V1;
		mem.WriteU32(c.S0 + 4, c.V0);
		// Steps 0 to 5 in the halfword at +44 index a table of code addresses, four bytes per
		// entry; any larger value goes straight to the first shared tail.
		c.V0 = (uint)(c.A0 < 6u ? 1 : 0);
		if (c.V0 != 0) goto L_80178488;

		c.V0 = c.A0 << 2;
		goto L_80178798;

		L_80178488:
		c.V0 = c.A0 << 2;
		c.At = 2148990976;
		c.At = c.At + c.V0;
		c.V0 = mem.ReadU32(c.At + 14532);

		// The loaded address is matched against the known step entry points; any other value is
		// passed to Dispatcher.Call and the method returns from there.
		uint jrTarget0 = c.V0;
		switch (jrTarget0)
		{
		case 0x80176804u: goto L_80176804;
		case 0x80176818u: goto L_80176818;
		case 0x801768ECu: goto L_801768EC;
		case 0x801769C8u: goto L_801769C8;
		case 0x80176AD8u: goto L_80176AD8;
		case 0x80176B00u: goto L_80176B00;
		case 0x80176E10u: goto L_80176E10;
		case 0x80176E2Cu: goto L_80176E2C;
		case 0x80177034u: goto L_80177034;
		case 0x8017708Cu: goto L_8017708C;
		case 0x801770C8u: goto L_801770C8;
		case 0x80177104u: goto L_80177104;
		case 0x80177144u: goto L_80177144;
		case 0x8017717Cu: goto L_8017717C;
		case 0x801771D4u: goto L_801771D4;
		case 0x80177208u: goto L_80177208;
		case 0x801772F0u: goto L_801772F0;
		}

		Dispatcher.Call(c, m, c.V0);
		return;
		L_80176804:
		c.A0 = c.S0;
		c.RA = 2149017612;
		TT_005_ExecuteAbilityInitialize_tt_002(c, m);
		c.V0 = uint.MaxValue;
		mem.WriteU16(c.S0 + 150, (ushort)c.V0);
		goto L_80178798;

		L_80176818:
		c.A0 = c.S0;
		c.RA = 2149017632;
		TT_005_SelectAnimationFrame(c, m);
		c.A0 = 1;
		c.RA = 2149017640;
		func_801790A4(c, m);
		c.A0 = c.S0;
		if (c.V0 != 0) goto L_SetIdle;
		c.RA = 2149017656;
		func_801791BC(c, m);
		c.A0 = c.S0;
		if (c.V0 != 0) goto L_SetIdle;
		c.V1 = 2149056512;
		c.V1 = mem.ReadU32(c.V1 - 27864);
		c.V0 = 1;
		if (c.V1 == c.V0) goto L_SetIdle;
		c.V0 = 2147745792;
		c.V0 = mem.ReadU32(c.V0 - 14588);

		if (c.V0 != 0) goto L_SetIdle;

		c.V0 = 2148073472;
		c.V0 = mem.ReadU32(c.V0 + 29692);

		if (c.V0 == 0) goto L_80178560;

		L_SetIdle:
		c.A1 = 14;
		c.RA = 2149017732;
		func_801739A0(c, m);
		c.V0 = 209;
		mem.WriteU16(c.S0 + 38, (ushort)c.V0);
		mem.WriteU16(c.S0 + 44, 0);
		goto L_801787C8;

		L_80178560:
		c.A1 = 2149056512;
		c.A1 = mem.ReadU32(c.A1 - 27856);
		c.A2 = 2149056512;
		c.A2 = mem.ReadU32(c.A2 - 27852);
		c.A0 = c.S0;
		c.RA = 2149017772;
		// When func_801789EC's value for the offset point falls below 32, the facing halfword at
		// +20 is copied from the global and the step advances; otherwise the step repeats next
		// tick.
		func_801789EC(c, m);
		c.At = 2149056512;
		mem.WriteU32(c.At - 27832, c.V0);
		c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
		if (c.V0 == 0) goto L_80178798;

		c.V0 = mem.ReadU16(c.S0 + 44);
		c.V1 = 2147942400;
		c.V1 = mem.ReadU16(c.V1 + 13292);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S0 + 20, (ushort)c.V1);
		mem.WriteU16(c.S0 + 44, (ushort)c.V0);
		goto L_80178798;

		L_801768EC:
		c.RA = 2149017844;
		SoTN_main.rand(c, m);
		c.V1 = c.V0;
		if ((int)c.V1 < 0) c.V0 = c.V1 + 255;
		c.V0 = (uint)((int)c.V0 >> 8);
		c.V0 = c.V0 << 8;
		c.A1 = c.V1 - c.V0;
		c.V1 = 2149056512;
		c.V1 = mem.ReadU32(c.V1 - 27912);
		c.V0 = 1;
		c.A2 = c.A1;
		// A global word equal to 1 selects the table at +11324 and any other value the table at
		// +11368; both hold 8-byte entries of a threshold word followed by a pointer word.
		if (c.V1 == c.V0)
		{
			c.A0 = 0;
			c.V0 = c.A1 << 16;
			c.A2 = (uint)((int)c.V0 >> 16);
			c.V1 = 2148990976;
			c.V1 = c.V1 + 11324;
			c.A3 = c.V1;
			// Finds the first entry whose threshold is not below the roll. The loop has no other
			// exit, so each table must end with an entry at least as large as any roll. Interrupts
			// are polled on every pass.
			while (true)
			{
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU32(c.V1);
				c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);
				c.A1 = c.A0 << 3;
				if (c.V0 == 0) break;
				c.V1 = c.V1 + 8;
				c.A0 = c.A0 + 1;
			}
			Interrupts.Poll(c, m);
			// A1 holds the matched index times 8, so the entry's second word is read at base + A1
			// + 4 and stored as the script pointer at +164.
			c.V0 = c.A3 + c.A1;
			c.V0 = mem.ReadU32(c.V0 + 4);
			mem.WriteU32(c.S0 + 164, c.V0);
		}
		else
		{
			c.A0 = 0;
			c.V0 = c.A2 << 16;
			c.A2 = (uint)((int)c.V0 >> 16);
			c.V1 = 2148990976;
			c.V1 = c.V1 + 11368;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU32(c.V1);
				c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);
				c.A1 = c.A0 << 3;
				if (c.V0 == 0) break;
				c.V1 = c.V1 + 8;
				c.A0 = c.A0 + 1;
			}
			c.At = 2148990976;
			c.At = c.At + c.A1;
			c.V0 = mem.ReadU32(c.At + 11372);
			mem.WriteU32(c.S0 + 164, c.V0);
		}
		// The first halfword at that pointer becomes the countdown at +168; the global word at
		// -14152 is cleared and the step advances.
		c.V0 = mem.ReadU32(c.S0 + 164);
		c.V1 = mem.ReadU16(c.S0 + 44);
		c.V0 = mem.ReadU16(c.V0);
		c.V1 = c.V1 + 1;
		c.At = 2147745792;
		mem.WriteU32(c.At - 14152, 0);
		mem.WriteU16(c.S0 + 44, (ushort)c.V1);
		mem.WriteU16(c.S0 + 168, (ushort)c.V0);
		goto L_80178798;

		L_801769C8:
		c.V0 = 2147942400;
		c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
		c.V1 = (uint)(short)mem.ReadU16(c.S0 + 2);

		c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
		if (c.V0 != 0) goto L_801785D0;
		c.V0 = 1;
		mem.WriteU16(c.S0 + 20, (ushort)c.V0);
		goto L_801785DC;
		L_801785D0:
		c.V0 = 1;
		mem.WriteU16(c.S0 + 20, 0);
		L_801785DC:
		c.V0 = (uint)(short)mem.ReadU16(c.S0 + 168);
		c.A0 = c.V0;

		if ((int)c.V0 >= 0) goto L_80178630;
		c.V0 = 2148990976;
		c.V0 = mem.ReadU32(c.V0 + 13928);

		c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
		if (c.V0 != 0) goto L_80178798;

		c.V0 = mem.ReadU32(c.S0 + 164);

		c.A1 = (uint)(short)mem.ReadU16(c.V0 + 2);
		c.A0 = c.S0;
		c.RA = 2149018156;
		func_801739A0(c, m);
		goto L_801786E0;

		L_80178630:
		c.V1 = 2148990976;
		c.V1 = mem.ReadU32(c.V1 + 13928);
		c.V0 = 4;
		if (c.V1 == c.V0) goto L_80178650;
		c.V0 = (uint)((int)c.V1 < 99 ? 1 : 0);
		if (c.V0 != 0) goto L_8017866C;
		goto L_80178660;

		L_80178650:
		c.V0 = (uint)((int)c.V1 < 99 ? 1 : 0);
		L_80178660:
		c.V0 = c.A0 - 1;
		mem.WriteU16(c.S0 + 168, (ushort)c.V0);

		L_8017866C:
		c.V0 = (uint)(short)mem.ReadU16(c.S0 + 168);
		c.A0 = c.S0;

		if ((int)c.V0 >= 0) goto L_8017879C;
		c.V0 = mem.ReadU32(c.S0 + 164);

		c.A1 = (uint)(short)mem.ReadU16(c.V0 + 2);
		c.A0 = c.S0;
		c.RA = 2149018236;
		func_801739A0(c, m);
		c.V0 = mem.ReadU32(c.S0 + 164);

		c.V0 = (uint)(short)mem.ReadU16(c.V0 + 4);

		// When the entry's halfword at +4 is nonzero and func_801788B4(0, 222) returns zero,
		// func_80173B20 is called with the record, 222 and that halfword.
		if (c.V0 == 0) goto L_8017872C;

		c.A0 = 0;
		c.A1 = 222u;
		c.RA = 2149018272;
		func_801788B4(c, m);
		if (c.V0 != 0) goto L_8017872C;
		c.V0 = mem.ReadU32(c.S0 + 164);
		c.A0 = c.S0;
		c.A2 = (uint)(short)mem.ReadU16(c.V0 + 4);
		c.A1 = 222u;
		c.RA = 2149018300;
		func_80173B20(c, m);
		L_8017872C:
		c.V0 = mem.ReadU32(c.S0 + 164);

		c.V1 = c.V0 + 6;
		mem.WriteU32(c.S0 + 164, c.V1);
		c.V0 = mem.ReadU16(c.V0 + 6);

		mem.WriteU16(c.S0 + 168, (ushort)c.V0);
		goto L_80178798;

		L_80176AD8:
		c.V1 = 2148990976;
		c.V1 = mem.ReadU32(c.V1 + 13928);
		c.V0 = 99;
		if (c.V1 != c.V0) goto L_80178798;

		L_801786E0:
		c.V0 = mem.ReadU16(c.S0 + 44);

		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S0 + 44, (ushort)c.V0);
		goto L_80178798;

		L_80176B00:
		c.A0 = c.S0;
		c.A1 = 14u;
		c.RA = 2149018380;
		func_801739A0(c, m);
		c.V0 = 1;
		c.At = 2147745792;
		mem.WriteU32(c.At - 14152, c.V0);
		c.V0 = 209;
		mem.WriteU16(c.S0 + 38, (ushort)c.V0);
		mem.WriteU16(c.S0 + 44, 0);

		L_80178798:
		c.A0 = c.S0;
		L_8017879C:
		c.A1 = 0u;
		c.RA = 2149018416;
		func_80178C14(c, m);
		c.A0 = c.S0;
		c.RA = 2149018424;
		TT_005_CheckForValidAbility(c, m);
		c.A0 = c.S0;
		c.A2 = 2148990976;
		c.A2 = c.A2 + 11060;
		c.A1 = 0u;
		c.RA = 2149018444;
		func_80178668(c, m);
		c.A1 = 2148990976;
		c.A1 = mem.ReadU32(c.A1 + 13928);
		c.A0 = 2148990976;
		c.A0 = c.A0 + 14520;
		c.RA = 2149018468;
		SoTN_main.FntPrint(c, m);
		L_801787C8:
		c.RA = mem.ReadU32(c.SP + 28);
		c.S0 = mem.ReadU32(c.SP + 24);
		c.SP = c.SP + 32;
		return;

		L_80176E10:
		c.A0 = c.S0;
		c.RA = 2149019160;
		TT_005_ExecuteAbilityInitialize_tt_002(c, m);
		c.A0 = c.S0;
		c.A1 = 14u;
		c.RA = 2149019172;
		func_801739A0(c, m);
		c.A0 = c.S0;
		goto L_80179698;

		L_80176E2C:
		c.A1 = 2149056512;
		c.A1 = (uint)(short)mem.ReadU16(c.A1 - 27856);
		c.A2 = 2149056512;
		c.A2 = (uint)(short)mem.ReadU16(c.A2 - 27852);
		c.A0 = c.S0;
		c.RA = 2149019204;
		func_80178934(c, m);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.At = 2149056512;
		mem.WriteU32(c.At - 27840, c.V0);
		c.A0 = 2149056512;
		c.A0 = (uint)(short)mem.ReadU16(c.A0 - 27840);
		c.A1 = (uint)(short)mem.ReadU16(c.S0 + 134);
		c.A2 = 384u;
		c.RA = 2149019240;
		func_80178978(c, m);
		c.A0 = c.V0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.At = 2149056512;
		mem.WriteU32(c.At - 27836, c.A0);
		c.V0 = 2149056512;
		c.V0 = mem.ReadU16(c.V0 - 27836);

		mem.WriteU16(c.S0 + 134, (ushort)c.V0);
		c.RA = 2149019272;
		SoTN_main.rsin(c, m);
		c.V0 = c.V0 << 3;
		c.A0 = 2149056512;
		c.A0 = mem.ReadU32(c.A0 - 27836);

		c.V0 = 0u - c.V0;
		mem.WriteU32(c.S0 + 12, c.V0);
		c.RA = 2149019296;
		SoTN_main.rcos(c, m);
		c.A0 = c.S0;
		c.V0 = c.V0 << 3;
		mem.WriteU32(c.S0 + 8, c.V0);
		// After TT_005_SelectAnimationFrame, the velocity just set is added to the position again,
		// on top of the move made before the step dispatch.
		c.RA = 2149019312;
		TT_005_SelectAnimationFrame(c, m);
		c.A0 = c.S0;
		c.A1 = 2149056512;
		c.A1 = mem.ReadU32(c.A1 - 27856);
		c.A2 = 2149056512;
		c.A2 = mem.ReadU32(c.A2 - 27852);
		c.V0 = mem.ReadU32(c.S0);
		c.A3 = mem.ReadU32(c.S0 + 8);
		c.V1 = mem.ReadU32(c.S0 + 4);
		c.T0 = mem.ReadU32(c.S0 + 12);
		c.V0 = c.V0 + c.A3;
		c.V1 = c.V1 + c.T0;
		mem.WriteU32(c.S0, c.V0);
		mem.WriteU32(c.S0 + 4, c.V1);
		c.RA = 2149019368;
		// A value below 2 counts as arrival. Facing then copies the global halfword when the
		// halfword at +13318 is zero, and takes its inverse otherwise (0 becomes 1, any nonzero
		// value becomes 0).
		func_801789EC(c, m);
		c.At = 2149056512;
		mem.WriteU32(c.At - 27832, c.V0);
		c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
		c.A0 = c.S0;
		if (c.V0 == 0) goto L_80179698;
		c.V0 = 2147942400;
		c.V0 = mem.ReadU16(c.V0 + 13318);

		if (c.V0 != 0) goto L_FacingAway;
		c.V0 = 2147942400;
		c.V0 = mem.ReadU16(c.V0 + 13292);

		mem.WriteU16(c.S0 + 20, (ushort)c.V0);
		goto L_FacingSet;
		L_FacingAway:
		c.V0 = 2147942400;
		c.V0 = mem.ReadU16(c.V0 + 13292);
		c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
		mem.WriteU16(c.S0 + 20, (ushort)c.V0);
		L_FacingSet:
		c.A1 = 24;
		c.RA = 2149019452;
		func_801739A0(c, m);
		// Builds the mask 0xF7FFFFFF, so the flags at +52 gain bit 18 (262144) and lose bit 27,
		// the reverse of what the step at L_80177208 does.
		c.A0 = 4160684032u;
		c.A0 = c.A0 | 65535u;
		c.V0 = mem.ReadU32(c.S0 + 52);
		c.V1 = 262144u;
		mem.WriteU16(c.S0 + 140, 0);
		c.V0 = c.V0 | c.V1;
		c.V0 = c.V0 & c.A0;
		mem.WriteU32(c.S0 + 52, c.V0);
		// Any of these sends the step straight to 5: global bits 0x60 set, the word at -27864
		// equal to 1, the global word at -27920 below 5 or below 50, the word at -27928 not equal
		// to 6, or the halfword at +13318 not equal to 4.
		c.V0 = 2147745792;
		c.V0 = mem.ReadU32(c.V0 - 14584);

		c.V0 = c.V0 & 96;
		if (c.V0 != 0) goto L_80179668;
		c.V0 = 5;
		c.V1 = 2149056512;
		c.V1 = mem.ReadU32(c.V1 - 27864);
		c.V0 = 1;
		if (c.V1 == c.V0) goto L_80179668;
		c.V0 = 5;
		c.A0 = 2149056512;
		c.A0 = mem.ReadU32(c.A0 - 27920);

		c.V0 = (uint)((int)c.A0 < 5 ? 1 : 0);
		if (c.V0 != 0) goto L_80179668;
		c.V0 = 5;
		c.V1 = 2149056512;
		c.V1 = mem.ReadU32(c.V1 - 27928);
		c.V0 = 6;
		if (c.V1 != c.V0) goto L_80179668;
		c.V0 = 5;
		c.V0 = (uint)((int)c.A0 < 50 ? 1 : 0);
		if (c.V0 != 0) goto L_80179668;
		c.V0 = 5;
		c.V1 = 2147942400;
		c.V1 = mem.ReadU16(c.V1 + 13318);
		c.V0 = 4;
		if (c.V1 != c.V0) goto L_80179668;
		c.V0 = 5;
		// Once every check passes, a value of 90 or more always takes the timed branch; below 90
		// it is taken only when rand & 7 is 0, one roll in eight.
		c.V0 = (uint)((int)c.A0 < 90 ? 1 : 0);
		if (c.V0 == 0) goto L_801795D8;
		c.RA = 2149019624;
		SoTN_main.rand(c, m);
		c.V0 = c.V0 & 7;
		if (c.V0 == 0)
		{
			c.V0 = 5;
			goto L_801795D8;
		}
		L_80179668:
		c.V0 = 5;
		mem.WriteU16(c.S0 + 44, (ushort)c.V0);
		goto L_80179694;

		L_801795D8:
		mem.WriteU16(c.S0 + 180, 0);
		c.V1 = 2147942400;
		c.V1 = mem.ReadU16(c.V1 + 13318);
		c.V0 = 4;
		if (c.V1 != c.V0) goto L_DefaultIdleTimer;
		c.V0 = 2148990976;
		c.V0 = mem.ReadU16(c.V0 + 11574);
		mem.WriteU16(c.S0 + 140, (ushort)c.V0);
		goto L_80179574;
		L_DefaultIdleTimer:
		c.V0 = 2148990976;
		c.V0 = mem.ReadU16(c.V0 + 11572);
		mem.WriteU16(c.S0 + 140, (ushort)c.V0);
		goto L_80179574;

		L_80177034:
		c.V0 = mem.ReadU16(c.S0 + 140);

		c.V0 = c.V0 - 1;
		mem.WriteU16(c.S0 + 140, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.A0 = c.S0;
		if ((int)c.V0 >= 0) goto L_80179698;
		mem.WriteU16(c.S0 + 140, 0);
		c.V0 = 2147745792;
		// On expiry the timer is cleared and the routine at the global word is called with 0. A
		// zero result keeps this step, so it expires and retries on the very next tick.
		c.V0 = mem.ReadU32(c.V0 - 14200);
		c.A0 = 0u;
		c.RA = 2149019752;
		Dispatcher.Call(c, m, c.V0);
		if (c.V0 == 0) goto L_80179694;
		c.A0 = c.S0;
		c.A1 = 25;
		c.RA = 2149019772;
		// A nonzero result applies animation 25, sets +180 to 1 and advances the step.
		func_801739A0(c, m);
		c.V0 = mem.ReadU16(c.S0 + 44);
		c.V1 = 1;
		mem.WriteU16(c.S0 + 180, (ushort)c.V1);
		goto L_8017962C;

		L_8017708C:
		c.V0 = mem.ReadU16(c.S0 + 140);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S0 + 140, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 1057 ? 1 : 0);
		if (c.V0 != 0) goto L_80179694;
		c.A0 = c.S0;
		c.A1 = 26;
		c.RA = 2149019836;
		func_801739A0(c, m);
		c.V0 = mem.ReadU16(c.S0 + 44);
		mem.WriteU16(c.S0 + 140, 0);
		goto L_8017962C;

		L_801770C8:
		c.V0 = mem.ReadU16(c.S0 + 140);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S0 + 140, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 5601 ? 1 : 0);
		if (c.V0 != 0) goto L_80179694;
		c.A0 = c.S0;
		c.A1 = 25;
		c.RA = 2149019896;
		func_801739A0(c, m);
		c.V0 = mem.ReadU16(c.S0 + 44);
		mem.WriteU16(c.S0 + 140, 0);
		goto L_8017962C;

		L_80177104:
		c.V0 = mem.ReadU16(c.S0 + 140);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S0 + 140, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 1281 ? 1 : 0);
		if (c.V0 != 0) goto L_80179694;
		c.A0 = c.S0;
		c.A1 = 24;
		c.RA = 2149019956;
		func_801739A0(c, m);
		c.V0 = mem.ReadU16(c.S0 + 44);
		mem.WriteU16(c.S0 + 140, 0);
		mem.WriteU16(c.S0 + 180, 0);
		goto L_8017962C;

		L_80177144:
		c.RA = 2149019980;
		SoTN_main.rand(c, m);
		c.V1 = c.V0;
		if ((int)c.V1 < 0) c.V0 = c.V1 + 2047;
		c.V0 = (uint)((int)c.V0 >> 11);
		c.V0 = c.V0 << 11;
		c.V0 = c.V1 - c.V0;
		c.V1 = mem.ReadU16(c.S0 + 44);
		c.V0 = c.V0 + 1024;
		mem.WriteU16(c.S0 + 140, (ushort)c.V0);
		c.V1 = c.V1 + 1;
		mem.WriteU16(c.S0 + 44, (ushort)c.V1);

		L_8017717C:
		c.V0 = mem.ReadU16(c.S0 + 140);
		c.V0 = c.V0 - 1;
		mem.WriteU16(c.S0 + 140, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.A0 = c.S0;
		if ((int)c.V0 >= 0) goto L_80179698;
		c.RA = 2149020064;
		SoTN_main.rand(c, m);
		c.V1 = c.V0;
		c.A0 = c.S0;
		if ((int)c.V1 < 0) c.V0 = c.V1 + 127;
		c.A1 = 25;
		c.V0 = (uint)((int)c.V0 >> 7);
		c.V0 = c.V0 << 7;
		c.V0 = c.V1 - c.V0;
		c.V0 = c.V0 + 128;
		mem.WriteU16(c.S0 + 140, (ushort)c.V0);
		c.RA = 2149020108;
		func_801739A0(c, m);
		goto L_80179574;

		L_801771D4:
		c.V0 = mem.ReadU16(c.S0 + 140);

		c.V0 = c.V0 - 1;
		mem.WriteU16(c.S0 + 140, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if ((int)c.V0 >= 0) goto L_80179694;
		c.A0 = c.S0;
		c.A1 = 24;
		c.RA = 2149020156;
		func_801739A0(c, m);
		c.V0 = 6;
		mem.WriteU16(c.S0 + 44, (ushort)c.V0);
		goto L_80179694;

		L_80177208:
		c.V0 = (uint)(short)mem.ReadU16(c.S0 + 180);
		if (c.V0 != 0)
		{
			c.V0 = 2147745792;
			c.V0 = mem.ReadU32(c.V0 - 14200);
			c.A0 = 1;
			c.RA = 2149020204;
			Dispatcher.Call(c, m, c.V0);
		}
		// Clears bit 18 and sets bit 27 of the flags at +52, then applies animation 27.
		c.V1 = 4294639616u;
		c.V1 = c.V1 | 65535u;
		c.A0 = c.S0;
		c.V0 = mem.ReadU32(c.S0 + 52);
		c.A1 = 27u;
		c.V0 = c.V0 & c.V1;
		c.V1 = 134217728u;
		c.V0 = c.V0 | c.V1;
		mem.WriteU32(c.S0 + 52, c.V0);
		c.RA = 2149020244;
		func_801739A0(c, m);
		c.V0 = mem.ReadU16(c.S0 + 20);

		// Horizontal velocity is +16384 when the facing at +20 is 0 and -16384 otherwise; vertical
		// velocity starts at 65536.
		c.V1 = 16384u;
		if (c.V0 == 0) goto L_8017964C;
		c.V1 = 4294950912u;
		L_8017964C:
		c.V0 = 65536u;
		mem.WriteU32(c.S0 + 8, c.V1);
		mem.WriteU32(c.S0 + 12, c.V0);
		c.RA = 2149020280;
		// Rolls rand modulo 256 and scans the 8-byte table at +11280 the same way as the earlier
		// step; the matched entry's second word is passed in A0 to the routine at global -14372.
		SoTN_main.rand(c, m);
		c.V1 = c.V0;
		c.A0 = 0;
		if ((int)c.V1 >= 0) goto L_8017967C;
		c.V0 = c.V1 + 255;
		L_8017967C:
		c.A1 = (uint)((int)c.V0 >> 8);
		c.V0 = c.A1 << 8;
		c.A1 = c.V1 - c.V0;
		c.V1 = 2148990976;
		c.V1 = c.V1 + 11280;
		while (true)
		{
			Interrupts.Poll(c, m);
			c.V0 = mem.ReadU32(c.V1);
			c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
			c.A2 = c.A0 << 3;
			if (c.V0 == 0) break;
			c.V1 = c.V1 + 8;
			c.A0 = c.A0 + 1;
		}

		c.At = 2148990976;
		c.At = c.At + c.A2;
		c.A0 = mem.ReadU32(c.At + 11284);
		c.V0 = 2147745792;
		c.V0 = mem.ReadU32(c.V0 - 14372);
		c.RA = 2149020380;
		Dispatcher.Call(c, m, c.V0);
		L_80179574:
		c.V0 = mem.ReadU16(c.S0 + 44);
		L_8017962C:
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S0 + 44, (ushort)c.V0);
		goto L_80179694;

		L_801772F0:
		c.V0 = mem.ReadU32(c.S0);
		c.V1 = mem.ReadU32(c.S0 + 8);
		c.A0 = mem.ReadU32(c.S0 + 12);

		c.V0 = c.V0 + c.V1;
		mem.WriteU32(c.S0, c.V0);
		c.V1 = mem.ReadU32(c.S0 + 12);
		c.V0 = mem.ReadU32(c.S0 + 4);

		c.V1 = c.V1 - 2048;
		mem.WriteU32(c.S0 + 12, c.V1);
		c.V1 = 2149056512;
		c.V1 = mem.ReadU32(c.V1 - 27940);
		c.V0 = c.V0 + c.A0;
		mem.WriteU32(c.S0 + 4, c.V0);
		c.V0 = uint.MaxValue;
		c.A0 = c.S0;
		// The global word at -27940 holds func_80178668's result from the previous second tail.
		// When it equals 0xFFFFFFFF, the record gets +38 = 209 and step 0, and the tail is
		// skipped.
		if (c.V1 != c.V0) goto L_80179698;
		c.V0 = 209;
		mem.WriteU16(c.S0 + 38, (ushort)c.V0);
		mem.WriteU16(c.S0 + 44, 0);
		goto L_80179724;

		L_80179694:
		c.A0 = c.S0;
		L_80179698:
		c.A1 = 0u;
		c.RA = 2149020492;
		func_80178C14(c, m);
		c.A0 = c.S0;
		c.RA = 2149020500;
		TT_005_CheckForValidAbility(c, m);
		c.A0 = c.S0;
		c.RA = 2149020508;
		func_801739D4(c, m);
		c.A0 = c.S0;
		c.A2 = 2148990976;
		c.A2 = c.A2 + 11060;
		c.A1 = 0u;
		c.RA = 2149020528;
		func_80178668(c, m);
		c.At = 2149056512;
		mem.WriteU32(c.At - 27940, c.V0);
		L_80179724:
		c.RA = mem.ReadU32(c.SP + 20);
		c.S0 = mem.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
	}
}
