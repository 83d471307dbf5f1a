/*
 * Two routines that work on emulated CPU registers and memory. The first resets a target entity
 * (A2), stores the low 16 bits of A0 in it with a pointer looked up by that id, and copies the
 * source entity's (A1) two 16-bit fields into it. The second returns 1 in V0 only when an entity's
 * fields at offsets 2 and 6 lie within 16 and 32 of a global pair.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;


namespace Recompiled
{
    public static partial class SoTN_te3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]public static void TE3_CreateEntityFromEntity(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
c.SP -= 32;
mem.WriteU32(c.SP+24,c.S2);
c.S2 = c.A1;
mem.WriteU32(c.SP+20,c.S1);
c.S1 = c.A2;
mem.WriteU32(c.SP+16,c.S0);
c.S0 = c.A0;
mem.WriteU32(c.SP+28,c.RA);
c.A0 = c.S1;
c.RA = 0x801bc2d8;
TE3_DestroyEntity(c, m);
mem.WriteU16(c.S1+38,(ushort)(c.S0));
// Only the low 16 bits of A0 index the table of 4-byte entries at 0x80180714; for example, id 3
// reads 0x80180720.
c.S0 = (uint)((int)(c.S0) & (int)65535);
c.S0 = (uint)(c.S0 << 2);
c.At = 0x80180000;
c.At = (uint)(c.At + c.S0);
c.V0 = mem.ReadU32(c.At+1812);
mem.WriteU32(c.S1+40,c.V0);
c.V0 = mem.ReadU16(c.S2+2);
mem.WriteU16(c.S1+2,(ushort)(c.V0));
c.V0 = mem.ReadU16(c.S2+6);
mem.WriteU16(c.S1+6,(ushort)(c.V0));
c.RA = mem.ReadU32(c.SP+28);
c.S2 = mem.ReadU32(c.SP+24);
c.S1 = mem.ReadU32(c.SP+20);
c.S0 = mem.ReadU32(c.SP+16);
c.SP += 32;
return;
}

[MethodImpl(MethodImplOptions.NoInlining)]public static void TE3_EntityIsNearPlayer(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
c.V0 = 0x80070000;
c.V0 = mem.ReadU16(c.V0+11914);
c.V1 = mem.ReadU16(c.A0+2);
c.V0 = (uint)(c.V0 - c.V1);
c.V0 = (uint)(c.V0 << 16);
// This shift pair sign-extends the 16-bit difference, so wraparound counts as the short distance:
// a global of 5 and an entity value of 65530 give 11, which passes.
c.V0 = (uint)((int)c.V0 >> 16);
if ((int)c.V0 < 0) {
c.V0 = (uint)(0 - c.V0);
}
c.V0 = (uint)(c.V0 << 16);
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)(((int)c.V0 < 17) ? 1 : 0);
// Returns 0 early when the first distance is 17 or more; otherwise the result is whether the
// second distance is under 33.
if (c.V0 == 0) {
c.V0 = 0;
return;
}
c.V0 = 0;
c.V0 = 0x80070000;
c.V0 = mem.ReadU16(c.V0+11918);
c.V1 = mem.ReadU16(c.A0+6);
c.V0 = (uint)(c.V0 - c.V1);
c.V0 = (uint)(c.V0 << 16);
c.V0 = (uint)((int)c.V0 >> 16);
if ((int)c.V0 < 0) {
c.V0 = (uint)(0 - c.V0);
}
c.V0 = (uint)(c.V0 << 16);
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)(((int)c.V0 < 33) ? 1 : 0);
return;

}
    }
}
