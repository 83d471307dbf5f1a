/*
 * Spawns entries along the edges that move: the sign of the word at 2148073472 + 30984 picks a
 * walk to the right or left, and the sign of the word at 2148073472 + 30988 picks a walk up or
 * down. A zero word skips that axis. Horizontal edges come from the halfword at 2147942400 +
 * 12430, and vertical edges from the halfword at offset 14 of the block at 2147942400 + 12420.
 */
using System;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Context.CpuContext;

namespace Recompiled;

public static partial class SoTN_bo7
{
    /// <summary>
    /// When PreHook.Run returns false for WidescreenPatch.UpdateRoomPositionWide, the original body
    /// is not run.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO7_UpdateRoomPosition(
        ZalriVel.Runtime.Context.CpuContext c,
        ZalriVel.Runtime.Memory.IMemory m
    )
    {
        if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m))
            return;
        BO7_UpdateRoomPosition_Impl(c, m);
    }

    /// <param name="c">Current CPU context</param>
    /// <param name="m">Emulated memory</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO7_UpdateRoomPosition_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 2148073472u;
        c.V0 = memory.ReadU32(c.V0 + 30984u);
        c.SP = c.SP - 24u;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 12420u;
        if (c.V0 == 0u)
        {
            goto L4;
        }
        memory.WriteU32(c.SP + 20u, c.RA);
        c.A0 = 2147942400u;
        c.A0 = memory.ReadU16(c.A0 + 12430u);
        // A positive word walks right to the value plus 320. Zero was already excluded, so any
        // other value walks left to the value minus 64.
        if ((int)c.V0 <= 0)
        {
            goto L2;
        }
        c.A0 = c.A0 + 320u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149157964u;
        BO7_CreateEntitiesToTheRight(c, m);
        goto L3;
        L2:
        c.A0 = c.A0 - 64u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149157988u;
        BO7_CreateEntitiesToTheLeft(c, m);
        L3:
        goto L5;
        L4:
        memory.WriteU32(c.SP + 20u, c.RA);
        L5:
        c.V0 = 2148073472u;
        c.V0 = memory.ReadU32(c.V0 + 30988u);
        if (c.V0 == 0u)
        {
            goto L8;
        }
        c.A0 = memory.ReadU16(c.S0 + 14u);
        // A positive word walks up to the value plus 288. Otherwise the walk goes down to the
        // value minus 64.
        if ((int)c.V0 <= 0)
        {
            goto L6;
        }
        c.A0 = c.A0 + 288u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149158036u;
        BO7_CreateEntitiesAbove(c, m);
        goto L7;
        L6:
        c.A0 = c.A0 - 64u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149158060u;
        BO7_CreateEntitiesBelow(c, m);
        L7:
        L8:
        c.RA = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
