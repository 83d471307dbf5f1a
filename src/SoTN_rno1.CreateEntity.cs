using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno1
{
    /// <summary>
    /// Spawns an object of type A0 into the slot in A1. The slot is cleared with DestroyEntity_rno1,
    /// +0x26 gets the type, +0x28 the word the type picks from the table at 0x801805A4 (as
    /// RNO1_CreateEntityFromLayout does), and +2/+6 the position of the current entity, whose pointer
    /// is stored at 0x8006C3B8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO1_CreateEntityFromCurrentEntity(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP -= 32;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801AC334;
        DestroyEntity_rno1(c, m);
        a.WriteU16(c.S1 + 0x26, (ushort)c.S0);
        c.S0 = (c.S0 & 0xFFFF) << 2;
        c.At = 0x80180000 + c.S0;
        c.V0 = a.ReadU32(c.At + 0x5A4);
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 - 0x3C48);
        a.WriteU32(c.S1 + 0x28, c.V0);
        c.V0 = a.ReadU16(c.V1 + 2);
        a.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 6);
        a.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Like the routine above, but the position is copied from the object in A1, and A2 is the slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO1_CreateEntityFromEntity(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP -= 32;
        a.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801AC3B0;
        DestroyEntity_rno1(c, m);
        a.WriteU16(c.S1 + 0x26, (ushort)c.S0);
        c.S0 = (c.S0 & 0xFFFF) << 2;
        c.At = 0x80180000 + c.S0;
        c.V0 = a.ReadU32(c.At + 0x5A4);
        a.WriteU32(c.S1 + 0x28, c.V0);
        c.V0 = a.ReadU16(c.S2 + 2);
        a.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 6);
        a.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }
}
