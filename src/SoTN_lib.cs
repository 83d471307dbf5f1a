/*
 * Each entity reads a 20-byte record at the table at 0x80180A28 plus params*20, computed as
 * (params*5)*4; params 3 uses 0x80180A64. On the step-0 frame, record halfwords at +0 to +6 and
 * bytes at +8 and +10 are copied into entity fields. Every frame, the word at +16 is passed to
 * AnimateEntity_lib.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_lib {

	// LibEntity.LIB_EntityBackgroundBlock
	// Initializes basic background entity data, then animates.
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void LIB_EntityBackgroundBlock(CpuContext c, IMemory m) {
		var ram = (PSMemory)m;
		c.SP -= 32;
		ram.WriteU32(c.SP + 20, c.S1);
		c.S1 = c.A0;
		ram.WriteU32(c.SP + 24, c.RA);
		ram.WriteU32(c.SP + 16, c.S0);
		c.V1 = ram.ReadU16(c.S1 + 48);
		c.A0 = ram.ReadU16(c.S1 + 44);
		c.V0 = c.V1 << 2;
		c.V0 += c.V1;
		c.V0 <<= 2;
		c.V1 = 0x8018_0000;
		c.V1 += 0x0A28;
		if (c.A0 != 0) {
			c.S0 = c.V0 + c.V1;
		}
		else {
			c.S0 = c.V0 + c.V1;
			c.A0 = 0x8018_0000;
			c.A0 += 0x0854;
			c.RA = 0x801A_DF18;
			InitializeEntity_lib(c, m);
			c.V0 = ram.ReadU16(c.S0);
			ram.WriteU16(c.S1 + 84, (ushort)(c.V0));
			c.V0 = ram.ReadU16(c.S0 + 2);
			ram.WriteU16(c.S1 + 36, (ushort)(c.V0));
			c.V0 = ram.ReadU16(c.S0 + 4);
			ram.WriteU16(c.S1 + 90, (ushort)(c.V0));
			c.V0 = ram.ReadU16(c.S0 + 6);
			ram.WriteU16(c.S1 + 22, (ushort)(c.V0));
			c.V0 = ram.ReadU8(c.S0 + 8);
			ram.WriteU8(c.S1 + 25, (byte)(c.V0));
			c.V0 = ram.ReadU8(c.S0 + 10);
			ram.WriteU8(c.S1 + 24, (byte)(c.V0));
			// Offset 52 is written only when the record word at +12 is nonzero; a zero leaves
			// offset 52 as it is.
			c.V0 = ram.ReadU32(c.S0 + 12);
			if (c.V0 != 0) {
				ram.WriteU32(c.S1 + 52, c.V0);
			}
		}
		c.A0 = ram.ReadU32(c.S0 + 16);
		c.A1 = c.S1;
		c.RA = 0x801A_DF80;
		AnimateEntity_lib(c, m);
		c.RA = ram.ReadU32(c.SP + 24);
		c.S1 = ram.ReadU32(c.SP + 20);
		c.S0 = ram.ReadU32(c.SP + 16);
		c.SP += 32;
		return;
	}
}
