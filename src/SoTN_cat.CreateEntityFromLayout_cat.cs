/*
 * Fills an entity record from a layout entry. DestroyEntity_cat first clears the entity's old
 * state. Fields are then copied or derived from the layout halfwords, and the X and Y are stored
 * relative to two global 16-bit values.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Host;

namespace Recompiled;

public static partial class SoTN_cat
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromLayout_cat(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
c.SP -= 32u;
mem.WriteU32(c.SP + 16u, c.S0);
c.S0 = c.A0;
mem.WriteU32(c.SP + 20u, c.S1);
mem.WriteU32(c.SP + 24u, c.RA);
c.S1 = c.A1;
c.RA = 2149307056u;
DestroyEntity_cat(c, m);
c.V0 = mem.ReadU16(c.S1 + 4u);
// The low 10 bits of layout word 4 become the id at offset 38. For example, 0x0C05 gives 5, which
// is scaled by 4 to read the table entry at byte offset 20.
c.V0 = c.V0 & 1023u;
mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S0 + 38u);
c.V0 = c.V0 << 2;
c.At = 2149056512u;
c.At = c.At + c.V0;
c.V0 = mem.ReadU32(c.At + 4040u);
mem.WriteU32(c.S0 + 40u, c.V0);
c.V0 = mem.ReadU16(c.S1 + 0u);
c.V1 = 2147942400u;
c.V1 = mem.ReadU16(c.V1 + 12430u);
c.V0 = c.V0 - c.V1;
mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S1 + 2u);
c.V1 = 2147942400u;
c.V1 = mem.ReadU16(c.V1 + 12434u);
c.V0 = c.V0 - c.V1;
mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S1 + 8u);
mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S1 + 6u);
c.V0 = c.V0 >> 8;
mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S1 + 4u);
// These are bits 10 to 12 of the same word; for 0x0C05 this stores 3.
c.V0 = c.V0 >> 10;
c.V0 = c.V0 & 7u;
mem.WriteU16(c.S0 + 104u, (ushort)c.V0);
c.RA = mem.ReadU32(c.SP + 24u);
c.S1 = mem.ReadU32(c.SP + 20u);
c.S0 = mem.ReadU32(c.SP + 16u);
c.SP = c.SP + 32u;
}
}
