/*
 * Routines that act on a CpuContext register set and a PSMemory view. They save registers to an
 * emulated stack, read and write fixed addresses, and make indirect calls through Dispatcher.Call
 * with RA set to a return address. The public wrappers run PreHook.Run first and skip the _Impl
 * body when it returns false.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
public static partial class SoTN_lib {

[MethodImpl(MethodImplOptions.NoInlining)]
public static void CutsceneSkip_lib_Impl(CpuContext c, IMemory m) {
	PSMemory a = (PSMemory)(object)m;
	// S0, S1, S2 and RA are saved in a 32-byte frame and restored at the end. S1 is stored on both
	// branches because the epilogue reloads it either way.
	c.SP = c.SP - 32u;
	a.WriteU32(c.SP + 16u, c.S0);
	c.S0 = c.A0;
	c.V1 = 2148073472u;
	c.V1 = a.ReadU16(c.V1 + 29844u);
	c.V0 = 8u;
	c.V0 = c.V0 << 8;
	a.WriteU32(c.SP + 28u, c.RA);
	a.WriteU32(c.SP + 24u, c.S2);
	// Work happens only when the halfword equals 8 << 8 = 2048.
	if (c.V1 != c.V0) {
		a.WriteU32(c.SP + 20u, c.S1);
	} else {
		a.WriteU32(c.SP + 20u, c.S1);
		c.S1 = 2147745792u;
		c.S1 = c.S1 - 14412u;
		c.A0 = a.ReadU32(c.S0 + 100u);
		c.V1 = a.ReadU32(c.S1);
		c.V0 = 1u;
		c.At = 2149384192u;
		a.WriteU32(c.At + 20948u, c.V0);
		// S2 = 0xFFFFFFFF is a sentinel: each of the two words below triggers a call only when it
		// differs from it.
		c.S2 = 4294967295u;
		c.RA = 2149293504u;
		Dispatcher.Call(c, m, c.V1);
		c.V0 = a.ReadU32(c.S0 + 52u);
		c.V1 = 8388608u;
		// XOR toggles bit 0x800000 of the word at S0+52, so a second run would clear it again.
		c.V0 = c.V0 ^ c.V1;
		a.WriteU32(c.S0 + 52u, c.V0);
		c.A0 = 2149384192u;
		c.A0 = a.ReadU32(c.A0 + 21004u);
		if (c.A0 != c.S2) {
			c.V0 = a.ReadU32(c.S1);
			c.RA = 2149293556u;
			Dispatcher.Call(c, m, c.V0);
		}
		c.A0 = 2149384192u;
		c.A0 = a.ReadU32(c.A0 + 21000u);
		if (c.A0 != c.S2) {
			c.V0 = a.ReadU32(c.S1);
			c.RA = 2149293592u;
			Dispatcher.Call(c, m, c.V0);
		}
		c.V0 = 2147745792u;
		c.V0 = a.ReadU32(c.V0 - 14372u);
		// The last call gets A0 = 10. The flags at S0+44 and S0+46 are then set to 1 and 0.
		c.A0 = 10u;
		c.RA = 2149293612u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = 1u;
		a.WriteU16(c.S0 + 44u, (ushort)c.V0);
		a.WriteU16(c.S0 + 46u, (ushort)0);
	}
	c.RA = a.ReadU32(c.SP + 28u);
	c.S2 = a.ReadU32(c.SP + 24u);
	c.S1 = a.ReadU32(c.SP + 20u);
	c.S0 = a.ReadU32(c.SP + 16u);
	c.SP = c.SP + 32u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void ScaleCutsceneAvatar_lib(CpuContext c, IMemory m) {
	if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_lib.ScaleCutsceneAvatar_lib, c, m)) return;
	ScaleCutsceneAvatar_lib_Impl(c, m);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void ScaleCutsceneAvatar_lib_Impl(CpuContext c, IMemory m) {
	PSMemory a = (PSMemory)(object)m;
	c.V0 = 2149384192u;
	// The halfword is sign-extended before adding 1.
	c.V0 = (uint)(short)a.ReadU16(c.V0 + 20966u);
	c.A3 = c.V0 + 1u;
	c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
	// This reduces A3 below 5 by repeated subtraction. For example, 6 gives A3 = 7, then 2. The
	// later -5 and +5 cancel out.
	if (c.V0 == 0u) {
		c.A3 = c.A3 - 5u;
		while (true) {
			Interrupts.Poll(c, m);
			c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
			if (c.V0 != 0u) {
				break;
			}
			c.A3 = c.A3 - 5u;
		}
		c.A3 = c.A3 - 5u;
		c.A3 = c.A3 + 5u;
	}
	c.V0 = 2147942400u;
	c.V0 = a.ReadU32(c.V0 - 15432u);
	c.V0 = a.ReadU16(c.V0 + 46u);
	// The selected table entry is adjusted only while the halfword at +46 is zero.
	if (c.V0 != 0u) {
		c.V1 = 0u;
	} else {
		c.V1 = 0u;
		c.V0 = c.A3 << 2;
		c.At = 2149384192u;
		c.At = c.At + c.V0;
		c.A1 = a.ReadU32(c.At + 20976u);
		c.V0 = a.ReadU8(c.A1 + 25u);
		// The byte at +25 loses A0 and the byte at +13 gains A0, both wrapping at 8 bits. When +25
		// reaches zero, +46 is incremented and +50 is set to 8.
		c.V0 = c.V0 - c.A0;
		a.WriteU8(c.A1 + 25u, (byte)c.V0);
		c.V0 = a.ReadU8(c.A1 + 13u);
		c.V1 = a.ReadU8(c.A1 + 25u);
		c.V0 = c.A0 + c.V0;
		if (c.V1 != 0u) {
			a.WriteU8(c.A1 + 13u, (byte)c.V0);
		} else {
			a.WriteU8(c.A1 + 13u, (byte)c.V0);
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 - 15432u);
			c.V1 = a.ReadU16(c.V0 + 46u);
			c.V1 = c.V1 + 1u;
			a.WriteU16(c.V0 + 46u, (ushort)c.V1);
			c.V0 = 8u;
			a.WriteU16(c.A1 + 50u, (ushort)c.V0);
		}
		c.V1 = 0u;
	}
	// Only the low byte of A0 is used in the loop, unlike the full A0 used above.
	c.A0 = c.A0 & 255u;
	c.A2 = 2149384192u;
	c.A2 = c.A2 + 20976u;
	while (true) {
		Interrupts.Poll(c, m);
		// The loop walks all 5 table pointers and subtracts A0 from halfword +10 of every entry
		// except index A3.
		if (c.V1 != c.A3) {
			c.A1 = a.ReadU32(c.A2);
			c.V0 = a.ReadU16(c.A1 + 10u);
			c.V0 = c.V0 - c.A0;
			a.WriteU16(c.A1 + 10u, (ushort)c.V0);
		}
		c.V1 = c.V1 + 1u;
		c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
		if (c.V0 == 0u) {
			break;
		}
		c.A2 = c.A2 + 4u;
	}
	c.A2 = c.A2 + 4u;
	c.V1 = 2149384192u;
	c.V1 = c.V1 + 20968u;
	c.V0 = a.ReadU16(c.V1);
	c.V0 = c.V0 + 1u;
	// This counter increments once per call.
	a.WriteU16(c.V1, (ushort)c.V0);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void LIB_EntityCutscene(CpuContext c, IMemory m) {
	if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_lib.LIB_EntityCutscene, c, m)) return;
	LIB_EntityCutscene_Impl(c, m);
}
}
