using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te5
{
    /// <summary>
    /// As TE3_MakeEntityFromId, with this overlay's DestroyEntity_te5 and the table at 0x80180658
    /// that TE5_CreateEntityFromEntity reads. A0 = type id, A1 = the source entity, A2 = the new
    /// entity: the new entity is cleared, takes the id at +38 and the word the id picks from the
    /// table at +40, and the source's +2, +6, +90, +36 and +84; +52 becomes 0xCD002000, and +22 is
    /// the source's +22, or the source's +106 when bit 15 of that is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_MakeEntityFromId(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        DestroyEntity_te5(c, m);
        mem.WriteU16(c.S1 + 38, (ushort)c.S0);
        c.S0 = (c.S0 & 0xFFFF) << 2;
        c.V0 = mem.ReadU32(0x80180658u + c.S0);
        mem.WriteU32(c.S1 + 40, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 2);
        mem.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 6);
        mem.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 90);
        mem.WriteU16(c.S1 + 90, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 36);
        c.V1 = 0xCD002000u;
        mem.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 84);
        mem.WriteU32(c.S1 + 52, c.V1);
        mem.WriteU16(c.S1 + 84, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S2 + 22);
        c.V0 = c.V1 & 0x8000;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S2 + 106);
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
        }
        else
        {
            mem.WriteU16(c.S1 + 22, (ushort)c.V1);
        }
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// As rno0's func_801CEB40 (which, like this one, sits 0xB0 before the corner filler that
    /// func_801C7D20 twins), with this build's current-entity pointer at 0x8006C26C that
    /// func_801C7D20 reads where rno0's func_801CEBF0 reads 0x8006C3B8. The 8-byte point at A0 is
    /// copied to A3; then A3's first word loses (A1 * rsin(angle)) &lt;&lt; 4 and its second word
    /// gains (A1 * rcos(angle)) &lt;&lt; 4. The angle is A2, negated when the current entity's +20 is
    /// set, taken as a signed 16-bit value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C7C70(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 32u;
        c.V0 = 0x80070000u;
        c.V0 = ps.ReadU32(c.V0 - 0x3D94u);
        c.T0 = c.A0;
        ps.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A1;
        ps.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A3;
        ps.WriteU32(c.SP + 28u, c.RA);
        ps.WriteU32(c.SP + 16u, c.S0);
        c.V0 = ps.ReadU16(c.V0 + 20u);
        c.S0 = c.V0 == 0u ? c.A2 : 0u - c.A2;
        c.V0 = ps.ReadU32(c.T0);
        c.V1 = ps.ReadU32(c.T0 + 4u);
        ps.WriteU32(c.S1, c.V0);
        ps.WriteU32(c.S1 + 4u, c.V1);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        SoTN_main.rsin(c, m);
        c.LO = (uint)((int)c.S2 * (int)c.V0);
        c.HI = (uint)(((long)(int)c.S2 * (int)c.V0) >> 32);
        c.A0 = c.S0;
        c.V1 = ps.ReadU32(c.S1);
        c.V0 = c.LO << 4;
        ps.WriteU32(c.S1, c.V1 - c.V0);
        SoTN_main.rcos(c, m);
        c.LO = (uint)((int)c.S2 * (int)c.V0);
        c.HI = (uint)(((long)(int)c.S2 * (int)c.V0) >> 32);
        c.V1 = ps.ReadU32(c.S1 + 4u);
        c.V0 = (c.LO << 4) + c.V1;
        ps.WriteU32(c.S1 + 4u, c.V0);
        c.RA = ps.ReadU32(c.SP + 28u);
        c.S2 = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }
}
