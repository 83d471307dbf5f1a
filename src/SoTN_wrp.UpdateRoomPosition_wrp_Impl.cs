/*
 * These routines work on a CpuContext register set and PSMemory. Arguments arrive in A0–A2 and
 * results leave in V0. S0–S2 and RA are saved in a stack frame carved from SP and restored before
 * returning. One routine checks two signed words and calls a side-specific entity creator with an
 * offset coordinate, two fill an entity slot after clearing it, and one tests whether an entity
 * lies within a box around a fixed position.
 */
namespace Recompiled {
public static partial class SoTN_wrp {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void UpdateRoomPosition_wrp_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
		ZalriVel.Runtime.Memory.PSMemory rdr = (ZalriVel.Runtime.Memory.PSMemory)m;
		c.V0 = 0x8009_0000;
		// Zero skips horizontal creation; otherwise the sign picks the right or left creator.
		c.V0 = rdr.ReadU32(c.V0+0x0000_7908);
		c.SP = c.SP-0x18;
		rdr.WriteU32(c.SP + 16,c.S0);
		c.S0 = 0x8007_0000;
		c.S0 = c.S0+0x0000_3084;
		if (c.V0 == 0) {
			rdr.WriteU32(c.SP + 20,c.RA);
		} else {
			rdr.WriteU32(c.SP + 20,c.RA);
			c.A0 = 0x8007_0000;
			// 0x8007308E is S0+10, so this halfword and the one at S0+14 come from the same
			// record.
			c.A0 = rdr.ReadU16(c.A0+0x0000_308E);
			if ((int)c.V0 > 0) {
				c.A0 = c.A0+0x0000_0140;
				// Shifting left then arithmetic right sign-extends the low halfword: 0x30-0x40
				// gives 0xFFF0, which becomes -16.
				c.A0 = c.A0 << 16;
				c.A0 = (uint) ((int)c.A0 >> 16);
				c.RA = 0x8018_A7EC;
				CreateEntitiesToTheRight_wrp(c,m);
			} else {
				c.A0 = c.A0-0x40;
				c.A0 = c.A0 << 16;
				c.A0 = (uint) ((int)c.A0 >> 16);
				c.RA = 0x8018_A804;
				CreateEntitiesToTheLeft_wrp(c,m);
			}
		}
		c.V0 = 0x8009_0000;
		c.V0 = rdr.ReadU32(c.V0+0x0000_790C);
		if (c.V0 != 0) {
			// S0 is callee-saved, so it still holds 0x80073084 after the horizontal call, and
			// S0+14 reads 0x80073092.
			c.A0 = rdr.ReadU16(c.S0 + 14);
			if ((int)c.V0 > 0) {
				c.A0 = c.A0+0x0000_0120;
				c.A0 = c.A0 << 16;
				c.A0 = (uint) ((int)c.A0 >> 16);
				c.RA = 0x8018_A834;
				CreateEntitiesAbove_wrp(c,m);
			} else {
				c.A0 = c.A0-0x40;
				c.A0 = c.A0 << 16;
				c.A0 = (uint) ((int)c.A0 >> 16);
				c.RA = 0x8018_A84C;
				CreateEntitiesBelow_wrp(c,m);
			}
		}
		// The caller's RA and S0 come back from the frame saved on entry.
		c.RA = rdr.ReadU32(c.SP + 20);
		c.S0 = rdr.ReadU32(c.SP + 16);
		c.SP = c.SP+0x18;
		return;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void CreateEntityFromCurrentEntity_wrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
		ZalriVel.Runtime.Memory.PSMemory rdr = (ZalriVel.Runtime.Memory.PSMemory)m;
		c.SP = c.SP-0x20;
		rdr.WriteU32(c.SP + 20,c.S1);
		c.S1 = c.A1;
		rdr.WriteU32(c.SP + 16,c.S0);
		// The ID in A0 and the slot in A1 are kept in S0/S1 because DestroyEntity_wrp may
		// overwrite argument registers.
		c.S0 = c.A0;
		rdr.WriteU32(c.SP + 24,c.RA);
		c.A0 = c.S1;
		c.RA = 0x8018_A880;
		DestroyEntity_wrp(c,m);
		rdr.WriteU16(c.S1+0x26,(ushort)c.S0);
		c.S0 = c.S0 & 65535;
		// The ID is masked to 16 bits and scaled by 4 to index the pointer table at 0x801803E0; ID
		// 3 reads 0x801803EC.
		c.S0 = c.S0 << 2;
		c.At = 0x8018_0000;
		c.At = c.At + c.S0;
		c.V0 = rdr.ReadU32(c.At + 992);
		c.V1 = 0x8007_0000;
		// Adding 0xFFFFC3B8 wraps, so the source pointer is read from 0x8006C3B8.
		c.V1 = rdr.ReadU32(c.V1+0xFFFFC3B8);
		rdr.WriteU32(c.S1+0x28,c.V0);
		c.V0 = rdr.ReadU16(c.V1+0x0002);
		rdr.WriteU16(c.S1+0x0002,(ushort)c.V0);
		c.V0 = rdr.ReadU16(c.V1+0x0006);
		rdr.WriteU16(c.S1+0x0006,(ushort)c.V0);
		c.RA = rdr.ReadU32(c.SP + 24);
		c.S1 = rdr.ReadU32(c.SP + 20);
		c.S0 = rdr.ReadU32(c.SP + 16);
		c.SP = c.SP+0x20;
		return;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void CreateEntityFromEntity_wrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
		ZalriVel.Runtime.Memory.PSMemory rdr = (ZalriVel.Runtime.Memory.PSMemory)m;
		c.SP = c.SP-0x20;
		rdr.WriteU32(c.SP + 24,c.S2);
		c.S2 = c.A1;
		rdr.WriteU32(c.SP + 20,c.S1);
		c.S1 = c.A2;
		rdr.WriteU32(c.SP + 16,c.S0);
		c.S0 = c.A0;
		rdr.WriteU32(c.SP + 28,c.RA);
		c.A0 = c.S1;
		c.RA = 0x8018_A8FC;
		DestroyEntity_wrp(c,m);
		rdr.WriteU16(c.S1+0x26,(ushort)c.S0);
		c.S0 = c.S0 & 65535;
		c.S0 = c.S0 << 2;
		c.At = 0x8018_0000;
		c.At = c.At + c.S0;
		c.V0 = rdr.ReadU32(c.At + 992);
		rdr.WriteU32(c.S1+0x28,c.V0);
		// The halfwords at offsets 2 and 6 are copied from the entity passed in A1.
		c.V0 = rdr.ReadU16(c.S2+0x0002);
		rdr.WriteU16(c.S1+0x0002,(ushort)c.V0);
		c.V0 = rdr.ReadU16(c.S2+0x0006);
		rdr.WriteU16(c.S1+0x0006,(ushort)c.V0);
		c.RA = rdr.ReadU32(c.SP + 28);
		c.S2 = rdr.ReadU32(c.SP + 24);
		c.S1 = rdr.ReadU32(c.SP + 20);
		c.S0 = rdr.ReadU32(c.SP + 16);
		c.SP = c.SP+0x20;
		return;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void EntityIsNearPlayer_wrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
		ZalriVel.Runtime.Memory.PSMemory rdr = (ZalriVel.Runtime.Memory.PSMemory)m;
		c.V0 = 0x8007_0000;
		c.V0 = rdr.ReadU16(c.V0+0x0000_33DA);
		c.V1 = rdr.ReadU16(c.A0 + 2);
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 16;
		// The difference is sign-extended to 16 bits before the absolute value: 0x0100-0x0108
		// gives 8.
		c.V0 = (uint) ((int)c.V0 >> 16);
		if ((int)c.V0 < 0) {
			c.V0 = 0u - c.V0;
		}
		c.V0 = c.V0 << 16;
		c.V0 = (uint) ((int)c.V0 >> 16);
		// A result below 0x11 allows up to 16 units on this axis. A larger gap returns 0 without
		// checking the second axis.
		c.V0 = (uint) (((int)c.V0 < 0x11) ? 1 : 0);
		if (c.V0 == 0) {
			c.V0 = 0;
			return;
		}
		c.V0 = 0;
		c.V0 = 0x8007_0000;
		c.V0 = rdr.ReadU16(c.V0+0x0000_33DE);
		c.V1 = rdr.ReadU16(c.A0 + 6);
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 16;
		c.V0 = (uint) ((int)c.V0 >> 16);
		if ((int)c.V0 < 0) {
			c.V0 = 0u - c.V0;
		}
		c.V0 = c.V0 << 16;
		c.V0 = (uint) ((int)c.V0 >> 16);
		// The second axis allows up to 32 units. Only when both tests pass does V0 end as 1.
		c.V0 = (uint) (((int)c.V0 < 0x21) ? 1 : 0);
	}

}
}
