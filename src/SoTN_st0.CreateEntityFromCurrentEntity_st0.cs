/*
 * Operates on entity records through emulated MIPS registers and the PSMemory address space. Two
 * routines reset a target entity with DestroyEntity_st0, store a 16-bit id at its offset 38, store
 * a per-id word from a table at its offset 40, and copy the halfwords at offsets 2 and 6 from a
 * source entity. A third routine checks whether an entity's halfwords at offsets 2 and 6 are
 * within fixed distances of two halfwords at a fixed address. Arguments arrive in A0–A2 and any
 * result is returned in V0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_st0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromCurrentEntity_st0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // Reserves a 32-byte frame. S0 and S1 are spilled because this routine reuses them to keep
        // A0 and A1 across the call, and RA is spilled because the call overwrites it. All three
        // are reloaded before SP is restored.
        c.SP = (uint)((int)c.SP - 32);
        mem.WriteU32((uint)(c.SP + 20), (uint)c.S1);
        c.S1 = (uint)c.A1;
        mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
        c.S0 = (uint)c.A0;
        mem.WriteU32((uint)(c.SP + 24), (uint)c.RA);
        c.A0 = c.S1;
        c.RA = (uint)(2149268360);
        // Called with the target entity in A0 before any of its fields are written.
        DestroyEntity_st0(c, m);
        mem.WriteU16((uint)(c.S1 + 38), (ushort)c.S0);
        // Scales the 16-bit id to a word index. For example, id 5 gives 20, so the word read from
        // table base + 20 + 1208 is the one stored at offset 40.
        c.S0 = ((c.S0 & 65535) << 2);
        c.At = (uint)(2149056512);
        c.At = (uint)((int)c.At + (int)c.S0);
        c.V0 = (uint)mem.ReadU32((uint)(c.At + 1208));
        c.V1 = (uint)(2147942400);
        // Loads the source entity pointer from a fixed global. Its halfwords at offsets 2 and 6
        // are copied into the target.
        c.V1 = (uint)mem.ReadU32((uint)(c.V1 - 15432));
        mem.WriteU32((uint)(c.S1 + 40), (uint)c.V0);
        c.V0 = (uint)mem.ReadU16((uint)(c.V1 + 2));
        mem.WriteU16((uint)(c.S1 + 2), (ushort)c.V0);
        c.V0 = (uint)mem.ReadU16((uint)(c.V1 + 6));
        mem.WriteU16((uint)(c.S1 + 6), (ushort)c.V0);
        c.RA = (uint)mem.ReadU32((uint)(c.SP + 24));
        c.S1 = (uint)mem.ReadU32((uint)(c.SP + 20));
        c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)((int)c.SP + 32);
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromEntity_st0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.SP = (uint)((int)c.SP - 32);
        mem.WriteU32((uint)(c.SP + 24), (uint)c.S2);
        // Here the source entity comes from A1 and the target from A2; otherwise the steps match
        // the routine above.
        c.S2 = (uint)c.A1;
        mem.WriteU32((uint)(c.SP + 20), (uint)c.S1);
        c.S1 = (uint)c.A2;
        mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
        c.S0 = (uint)c.A0;
        mem.WriteU32((uint)(c.SP + 28), (uint)c.RA);
        c.A0 = c.S1;
        c.RA = (uint)(2149268484);
        DestroyEntity_st0(c, m);
        mem.WriteU16((uint)(c.S1 + 38), (ushort)c.S0);
        c.S0 = ((c.S0 & 65535) << 2);
        c.At = (uint)(2149056512);
        c.At = (uint)((int)c.At + (int)c.S0);
        c.V0 = (uint)mem.ReadU32((uint)(c.At + 1208));
        mem.WriteU32((uint)(c.S1 + 40), (uint)c.V0);
        c.V0 = (uint)mem.ReadU16((uint)(c.S2 + 2));
        mem.WriteU16((uint)(c.S1 + 2), (ushort)c.V0);
        c.V0 = (uint)mem.ReadU16((uint)(c.S2 + 6));
        mem.WriteU16((uint)(c.S1 + 6), (ushort)c.V0);
        c.RA = (uint)mem.ReadU32((uint)(c.SP + 28));
        c.S2 = (uint)mem.ReadU32((uint)(c.SP + 24));
        c.S1 = (uint)mem.ReadU32((uint)(c.SP + 20));
        c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)((int)c.SP + 32);
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityIsNearPlayer_st0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.V0 = (uint)(2147942400);
        c.V0 = (uint)mem.ReadU16((uint)(c.V0 + 13274));
        c.V1 = (uint)mem.ReadU16((uint)(c.A0 + 2));
        c.V0 = (uint)((int)c.V0 - (int)c.V1);
        // Truncates the difference to a signed 16-bit value before taking its magnitude. For
        // example, 100 − 90 gives 10, which passes the test below 17.
        c.V0 = (uint)(((int)c.V0 << 16) >> 16);
        if ((int)c.V0 < (int)0)
        {
            c.V0 = (uint)((int)0 - (int)c.V0);
        }
        c.V0 = (uint)(((int)c.V0 << 16) >> 16);
        c.V0 = (uint)((((int)c.V0 < (int)17) ? 1 : 0));
        // If the first axis fails, the routine returns 0 without checking the second.
        if (c.V0 == 0)
        {
            c.V0 = (uint)(0);
            return;
        }
        c.V0 = (uint)(0);
        c.V0 = (uint)(2147942400);
        c.V0 = (uint)mem.ReadU16((uint)(c.V0 + 13278));
        c.V1 = (uint)mem.ReadU16((uint)(c.A0 + 6));
        c.V0 = (uint)((int)c.V0 - (int)c.V1);
        c.V0 = (uint)(((int)c.V0 << 16) >> 16);
        if ((int)c.V0 < (int)0)
        {
            c.V0 = (uint)((int)0 - (int)c.V0);
        }
        c.V0 = (uint)(((int)c.V0 << 16) >> 16);
        // V0 ends as 1 only when both magnitudes pass, with the second bound at 32 instead of 16.
        c.V0 = (uint)((((int)c.V0 < (int)33) ? 1 : 0));
    }
}
