/*
 * Sets up both entry-list cursors for the room index in A0. Two word tables give the starting
 * horizontal and vertical pointers. Unless the horizontal list starts with 65534, a weighted
 * random pick replaces both pointers with a matching pair. Both direction flags are then cleared,
 * and the horizontal cursor is seeked to the left edge of the window while entries up to its right
 * edge are spawned. The vertical cursor is only seeked.
 */
using System;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Context.CpuContext;

namespace Recompiled;

public static partial class SoTN_bo7
{
    /// <summary>
    /// Runs the original setup first, so WidescreenPatch.PostInitRoomEntities sees the cursors and
    /// flags already set.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO7_InitRoomEntities(
        ZalriVel.Runtime.Context.CpuContext c,
        ZalriVel.Runtime.Memory.IMemory m
    )
    {
        BO7_InitRoomEntities_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }

    /// <param name="c">Current CPU context</param>
    /// <param name="m">Emulated memory</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO7_InitRoomEntities_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 32u;
        // Multiplying by 4 selects word A0 in the tables at 2149056512 + 444 and + 656.
        c.A0 = c.A0 << 2;
        memory.WriteU32(c.SP + 24u, c.RA);
        memory.WriteU32(c.SP + 20u, c.S1);
        memory.WriteU32(c.SP + 16u, c.S0);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.A1 = memory.ReadU32(c.At + 444u);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = memory.ReadU32(c.At + 656u);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 12420u;
        c.At = 2149187584u;
        memory.WriteU32(c.At + 10152u, c.A1);
        c.At = 2149187584u;
        memory.WriteU32(c.At + 10156u, c.V0);
        c.V1 = memory.ReadU16(c.A1 + 0u);
        c.V0 = 65534u;
        if (c.V1 == c.V0)
        {
            goto L2;
        }
        c.V0 = c.A1 + 2u;
        c.At = 2149187584u;
        memory.WriteU32(c.At + 10152u, c.V0);
        c.RA = 2149157624u;
        Random_bo7(c, memory);
        // Each 6-byte record holds a halfword weight and a pointer stored as low and high
        // halfwords. The random byte loses each weight until it goes negative. For example, with
        // 100 and weights 60 and 50: 100 - 60 = 40 stays, then 40 - 50 = -10 picks record 1.
        c.A0 = c.V0 & 255u;
        c.A1 = 0u;
        L0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = 2149187584u;
        c.V1 = memory.ReadU32(c.V1 + 10152u);
        c.V0 = c.V1 + 2u;
        c.At = 2149187584u;
        memory.WriteU32(c.At + 10152u, c.V0);
        c.V0 = memory.ReadU16(c.V1 + 0u);
        c.V0 = c.A0 - c.V0;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 < 0)
        {
            goto L1;
        }
        c.V0 = c.V1 + 6u;
        c.At = 2149187584u;
        memory.WriteU32(c.At + 10152u, c.V0);
        c.A1 = c.A1 + 1u;
        goto L0;
        L1:
        c.V0 = c.V1 + 6u;
        c.V0 = memory.ReadU16(c.V1 + 4u);
        c.V1 = memory.ReadU16(c.V1 + 2u);
        c.V0 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.At = 2149187584u;
        memory.WriteU32(c.At + 10152u, c.V0);
        // The picked index times 4, past a 4-byte header, selects the matching pointer in the
        // vertical table.
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 14);
        c.V1 = 2149187584u;
        c.V1 = memory.ReadU32(c.V1 + 10156u);
        c.V0 = c.V0 + 4u;
        c.V0 = c.V0 + c.V1;
        c.V1 = memory.ReadU16(c.V0 + 2u);
        c.At = 2149187584u;
        memory.WriteU32(c.At + 10156u, c.V0);
        c.V0 = memory.ReadU16(c.V0 + 0u);
        c.V1 = c.V1 << 16;
        c.V1 = c.V1 + c.V0;
        c.At = 2149187584u;
        memory.WriteU32(c.At + 10156u, c.V1);
        L2:
        c.A0 = memory.ReadU16(c.S1 + 10u);
        c.V0 = c.A0 - 64u;
        c.A1 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            goto L3;
        }
        c.S0 = c.A0 + 320u;
        c.A1 = 0u;
        goto L4;
        L3:
        c.S0 = c.A0 + 320u;
        L4:
        c.A0 = c.A1 << 16;
        // Clearing both flags means the first rightward or upward walk skips its re-seek, and the
        // first leftward or downward walk performs one.
        c.At = 2149187584u;
        memory.WriteU8(c.At + 10160u, (byte)0u);
        c.At = 2149187584u;
        memory.WriteU8(c.At + 10164u, (byte)0u);
        c.A0 = SignExtend((ushort)(c.A0 >> 16), 16);
        c.RA = 2149157840u;
        BO7_FindFirstEntityToTheRight(c, m);
        c.A0 = SignExtend((ushort)(c.S0 >> 0), 16);
        c.RA = 2149157852u;
        BO7_CreateEntitiesToTheRight(c, m);
        c.A0 = memory.ReadU16(c.S1 + 14u);
        c.A0 = c.A0 + 288u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149157876u;
        BO7_FindFirstEntityAbove(c, m);
        c.RA = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
