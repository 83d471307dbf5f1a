/*
 * Queries a collision check at the record's position, facing by the value at +20, and returns 1
 * unless the low byte of the result equals 2. While the signed halfword at +82 is zero, it also
 * moves +2 by a table entry indexed by +80, adding when +20 is nonzero and subtracting otherwise.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_lib {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801BDA34(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
	c.V0 = 2147942400u;
	c.V0 = a.ReadU32(c.V0 -15432);
	c.SP = c.SP + 4294967272u;
	a.WriteU32(c.SP + 16, c.RA);
	c.A1 = a.ReadU16(c.V0 + 20);
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 7228u;
	c.RA = 2149309016u;
	Recompiled.SoTN_lib.CheckColliderOffsets_lib(c, m);
	c.V0 = c.V0 & 255;
	// XOR with 2 and an unsigned compare against zero yield 0 only for a result byte of exactly 2.
	c.V0 = c.V0 ^ 2u;
	c.A0 = 2147942400u;
	c.A0 = a.ReadU32(c.A0 -15432);
	c.V0 = (0u < c.V0) ? 1u : 0u;
	c.V1 = (uint)(short)a.ReadU16(c.A0 + 82);
	c.A1 = c.V0;
	if (c.V1 == 0) {
		c.V0 = a.ReadU16(c.A0 + 20);
		if (c.V0 != 0) {
			c.V0 = a.ReadU16(c.A0 + 80);
			c.V1 = a.ReadU16(c.A0 + 2);
			// The index at +80 is doubled for halfword entries, so with +80 = 3 the offset read is
			// 6900 + 6 from the table base.
			c.V0 = c.V0 << 1;
			c.At = 2149056512u;
			c.At = c.At + c.V0;
			c.V0 = a.ReadU16(c.At + 6900);
			c.V1 = c.V1 + c.V0;
		} else {
			c.V0 = a.ReadU16(c.A0 + 80);
			c.V1 = a.ReadU16(c.A0 + 2);
			c.V0 = c.V0 << 1;
			c.At = 2149056512u;
			c.At = c.At + c.V0;
			c.V0 = a.ReadU16(c.At + 6900);
			c.V1 = c.V1 - c.V0;
		}
		a.WriteU16(c.A0 + 2, (ushort)c.V1);
	}
	c.V0 = c.A1;
	c.RA = a.ReadU32(c.SP + 16);
	c.SP = c.SP + 24u;
	}
}
