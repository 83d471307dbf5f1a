/*
 * Entity records in emulated memory are handled through a shared register context, with arguments
 * in A0–A2 and the result in V0. Both create routines clear a destination record with
 * DestroyEntity_rbo5, store a 16-bit id at offset 38, store the table word for that id at offset
 * 40, and copy offsets 2 and 6 from a source record. EntityIsNearPlayer_rbo5 tests a record's
 * offsets 2 and 6 against two fixed halfwords.
 */
using System;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo5
{
	// CreateEntityFromCurrentEntity_rbo5
	[MethodImpl(MethodImplOptions.NoInlining)] public static void CreateEntityFromCurrentEntity_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
	{
		var a = (ZalriVel.Runtime.Memory.PSMemory)m;
		// S0, S1 and RA are saved in a 32-byte frame and restored at the end, so the caller keeps
		// them across DestroyEntity_rbo5.
		c.SP -= 32u;
		a.WriteU32(c.SP + 20u, (uint)c.S1);
		c.S1 = c.A1;
		a.WriteU32(c.SP + 16u, (uint)c.S0);
		c.S0 = c.A0;
		a.WriteU32(c.SP + 24u, (uint)c.RA);
		c.A0 = c.S1;
		c.RA = 0x801B7F88u;
		DestroyEntity_rbo5(c, m);
		a.WriteU16(c.S1 + 38u, (ushort)(c.S0 & 0xffffu));
		c.S0 = c.S0 & 0xffffu;
		// The id is scaled by 4 because the table holds 32-bit words; id 3 reads 0x80180000 + 12 +
		// 828.
		c.S0 = c.S0 << 2;
		c.At = 0x80180000u;
		c.At = c.At + c.S0;
		c.V0 = a.ReadU32(c.At + 828u);
		c.V1 = 0x80070000u;
		// The source record address is loaded from a fixed word, so the copy uses whatever pointer
		// is stored there at call time.
		c.V1 = a.ReadU32(c.V1 - 15432u);
		a.WriteU32(c.S1 + 40u, (uint)c.V0);
		c.V0 = a.ReadU16(c.V1 + 2u);
		a.WriteU16(c.S1 + 2u, (ushort)(c.V0 & 0xffffu));
		c.V0 = a.ReadU16(c.V1 + 6u);
		a.WriteU16(c.S1 + 6u, (ushort)(c.V0 & 0xffffu));
		c.RA = a.ReadU32(c.SP + 24u);
		c.S1 = a.ReadU32(c.SP + 20u);
		c.S0 = a.ReadU32(c.SP + 16u);
		c.SP += 32u;
	}

	// CreateEntityFromEntity_rbo5
	[MethodImpl(MethodImplOptions.NoInlining)] public static void CreateEntityFromEntity_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
	{
		var a = (ZalriVel.Runtime.Memory.PSMemory)m;
		c.SP -= 32u;
		a.WriteU32(c.SP + 24u, (uint)c.S2);
		// A1 is the source and A2 the destination here, unlike the routine above, where A1 is the
		// destination.
		c.S2 = c.A1;
		a.WriteU32(c.SP + 20u, (uint)c.S1);
		c.S1 = c.A2;
		a.WriteU32(c.SP + 16u, (uint)c.S0);
		c.S0 = c.A0;
		a.WriteU32(c.SP + 28u, (uint)c.RA);
		c.A0 = c.S1;
		c.RA = 0x801B8004u;
		DestroyEntity_rbo5(c, m);
		a.WriteU16(c.S1 + 38u, (ushort)(c.S0 & 0xffffu));
		c.S0 = c.S0 & 0xffffu;
		c.S0 = c.S0 << 2;
		c.At = 0x80180000u;
		c.At = c.At + c.S0;
		c.V0 = a.ReadU32(c.At + 828u);
		a.WriteU32(c.S1 + 40u, (uint)c.V0);
		c.V0 = a.ReadU16(c.S2 + 2u);
		a.WriteU16(c.S1 + 2u, (ushort)(c.V0 & 0xffffu));
		c.V0 = a.ReadU16(c.S2 + 6u);
		a.WriteU16(c.S1 + 6u, (ushort)(c.V0 & 0xffffu));
		c.RA = a.ReadU32(c.SP + 28u);
		c.S2 = a.ReadU32(c.SP + 24u);
		c.S1 = a.ReadU32(c.SP + 20u);
		c.S0 = a.ReadU32(c.SP + 16u);
		c.SP += 32u;
	}

	// EntityIsNearPlayer_rbo5
	[MethodImpl(MethodImplOptions.NoInlining)] public static void EntityIsNearPlayer_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
	{
		var a = (ZalriVel.Runtime.Memory.PSMemory)m;
		c.V0 = 0x80070000u;
		c.V0 = a.ReadU16(c.V0 + 13274u);
		c.V1 = a.ReadU16(c.A0 + 2u);
		c.V0 = c.V0 - c.V1;
		// The shift pair sign-extends the 16-bit difference, so the absolute value below measures
		// distance in either direction.
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		if ((int)c.V0 < 0)
		{
			c.V0 = unchecked(0u - c.V0);
		}
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = ((int)c.V0 < 17) ? 1u : 0u;
		if (c.V0 == 0)
		{
			c.V0 = 0u;
			// Returns 0 when offset 2 differs by 17 or more, so offset 6 is checked only after the
			// first test passes.
			return;
		}
		c.V0 = 0u;
		c.V0 = 0x80070000u;
		c.V0 = a.ReadU16(c.V0 + 13278u);
		c.V1 = a.ReadU16(c.A0 + 6u);
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		if ((int)c.V0 < 0)
		{
			c.V0 = unchecked(0u - c.V0);
		}
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		// V0 ends as 1 only within 32; for example, fixed value 100 and field 70 give 30, which
		// passes.
		c.V0 = ((int)c.V0 < 33) ? 1u : 0u;
	}
}
