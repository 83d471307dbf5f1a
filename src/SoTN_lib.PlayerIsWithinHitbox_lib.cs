/*
 * Returns 1 in V0 only if both distances, taken as signed 16-bit and made absolute, are at most
 * the entity's extents. The X distance is from the halfword at 0x800733DA to entity offset 2,
 * checked against byte 0x46. The Y distance is from 0x800733DE to offset 6, checked against byte
 * 0x47. Otherwise it returns 0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_lib {

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void PlayerIsWithinHitbox_lib(CpuContext c, IMemory m) {
		var ram = (PSMemory)m;
		c.V0 = 0x8007_0000;
		c.V0 = ram.ReadU16(c.V0 + 0x33DA);
		c.V1 = ram.ReadU16(c.A0 + 2);
		c.V0 -= c.V1;
		c.V0 <<= 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		if ((int)c.V0 < 0) {
			c.V0 = 0 - c.V0;
		}
		c.V0 <<= 16;
		c.V1 = ram.ReadU8(c.A0 + 0x46);
		c.V0 = (uint)((int)c.V0 >> 16);
		// Equality counts as inside: a distance of 20 against an extent of 0x14 passes.
		c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0;
		if (c.V1 != 0) {
			c.V0 = 0;
			return;
		}
		c.V0 = 0;
		c.V1 = 0x8007_0000;
		c.V1 = ram.ReadU16(c.V1 + 0x33DE);
		c.V0 = ram.ReadU16(c.A0 + 6);
		c.V1 -= c.V0;
		c.V1 <<= 16;
		c.V1 = (uint)((int)c.V1 >> 16);
		if ((int)c.V1 < 0) {
			c.V1 = 0 - c.V1;
		}
		c.V1 <<= 16;
		c.V0 = ram.ReadU8(c.A0 + 0x47);
		c.V1 = (uint)((int)c.V1 >> 16);
		c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
		c.V0 ^= 1;
		return;
	}
}
