/*
 * When the word at offset 124 of the record at S2 is nonzero, this takes the angle from its
 * halfwords at 2 and 6 to those at 190 and 194. It writes a vector scaled by the halfword at 148
 * to offsets 144 and 146, writes a small pair to 16 and 18, sets bytes 70 and 71, and calls
 * func_us_801D3468. It then always restores saved registers and frees 72 stack bytes.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_cat {

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801D4644(CpuContext c, IMemory m) { var psm = (PSMemory) m;
c.V0 = psm.ReadU32(c.S2 + 124u);
if (c.V0 != 0) {
c.A0 = psm.ReadU16(c.S2 + 194u);
c.V0 = psm.ReadU16(c.S2 + 6u);
c.A1 = psm.ReadU16(c.S2 + 190u);
c.A0 = c.A0 - c.V0;
c.A0 = (uint)(int)(short)c.A0;
c.V0 = psm.ReadU16(c.S2 + 2u);
c.A0 = 0u - c.A0;
c.A1 = c.A1 - c.V0;
c.A1 = (uint)(int)(short)c.A1;
c.RA = 0x801D4684;
SoTN_main.ratan2(c, m);
c.S1 = c.V0;
// Adding 1024, a quarter turn in 4096-unit angles, makes the following cos and sin give the
// perpendicular direction.
c.S0 = c.S1 + 1024;
c.S0 = (uint)(int)(short)c.S0;
c.A0 = c.S0;
c.RA = 0x801D469C;
SoTN_main.rcos(c, m);
c.V1 = (uint)(int)(short)psm.ReadU16(c.S2 + 148u);
unchecked { long product = (long) (int) c.V0 * (int)c.V1; c.LO = (uint) product; c.HI = (uint) (product >> 32); }
c.A0 = c.S0;
c.V0 = c.LO;
c.V0 = (uint)((int) c.V0 >> 12);
psm.WriteU16(c.S2 + 146u, (ushort) c.V0);
c.RA = 0x801D46BC;
SoTN_main.rsin(c, m);
c.V1 = (uint)(int)(short)psm.ReadU16(c.S2 + 148u);
unchecked { long product = (long) (int) c.V0 * (int)c.V1; c.LO = (uint) product; c.HI = (uint) (product >> 32); }
c.S1 = c.S1 + 256;
c.S1 = (uint)(int)(short)c.S1;
c.A0 = c.S1;
c.V0 = c.LO;
c.V0 = (uint)((int) c.V0 >> 12);
psm.WriteU16(c.S2 + 144u, (ushort) c.V0);
c.RA = 0x801D46E8;
SoTN_main.rcos(c, m);
c.A0 = c.S1;
// Times five then shifted right ten scales by 5/1024; cos 4096 gives 20.
c.V1 = (c.V0 << 2) + c.V0;
c.V1 = c.V1 >> 10;
psm.WriteU16(c.S2 + 16u, (ushort) c.V1);
c.RA = 0x801D4700;
SoTN_main.rsin(c, m);
c.A0 = 4;
c.V0 = 0 - c.V0;
c.V1 = (c.V0 << 2) + c.V0;
c.V1 = c.V1 >> 10;
c.V0 = 8;
psm.WriteU16(c.S2 + 18u, (ushort) c.V1);
psm.WriteU8(c.S2 + 70u, (byte) c.V0);
psm.WriteU8(c.S2 + 71u, (byte) c.V0);
c.RA = 0x801D4728;
func_us_801D3468(c, m);
}
c.RA = psm.ReadU32(c.SP + 68u);
c.S2 = psm.ReadU32(c.SP + 64u);
c.S1 = psm.ReadU32(c.SP + 60u);
c.S0 = psm.ReadU32(c.SP + 56u);
c.SP = c.SP + 72u;
}

}
