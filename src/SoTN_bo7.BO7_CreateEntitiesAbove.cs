/*
 * Walks the vertical entry list forward from the cursor word at 2149187584 + 10156 in 10-byte
 * steps. Each entry whose halfword at offset 2 is at most the sign-extended A0 is offered to
 * BO7_CreateEntityWhenInHorizontalRange. The walk ends at the first entry holding 65535 or a
 * larger value. BO7_CreateEntitiesBelow sets the flag byte at 2149187584 + 10164, and this method
 * clears it, so the cursor is re-seeked only when the vertical direction changes.
 */
using System;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Context.CpuContext;

namespace Recompiled;

public static partial class SoTN_bo7
{
    /// <param name="c">Current CPU context</param>
    /// <param name="m">Emulated memory</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO7_CreateEntitiesAbove(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 2149187584u;
        c.V0 = memory.ReadU8(c.V0 + 10164u);
        c.SP = c.SP - 32u;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 24u, c.RA);
        // A nonzero flag means the last vertical walk ran downward, so the cursor is first moved
        // forward by BO7_FindFirstEntityAbove, using A0 minus the halfword at 2148073472 + 30988.
        if (c.V0 != 0u)
        {
            goto L3;
        }
        memory.WriteU32(c.SP + 20u, c.S1);
        goto L4;
        L3:
        memory.WriteU32(c.SP + 20u, c.S1);
        c.A0 = 2148073472u;
        c.A0 = memory.ReadU16(c.A0 + 30988u);
        c.A0 = c.S0 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149157056u;
        BO7_FindFirstEntityAbove(c, m);
        c.At = 2149187584u;
        memory.WriteU8(c.At + 10164u, (byte)0u);
        L4:
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        L5:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 2149187584u;
        c.A1 = memory.ReadU32(c.A1 + 10156u);
        c.V1 = memory.ReadU16(c.A1 + 2u);
        c.V0 = 65535u;
        // The unsigned halfword is compared signed against S0, so any value from 32768 up also
        // ends the walk.
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
            goto L8;
        }
        c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            goto L8;
        }
        // The high byte of the halfword at offset 6, minus one, picks a bit in the table at
        // 2148073472 + 29736. For example, byte 35 gives 34, which is word 34 >> 5 = 1 (offset 4)
        // and bit 34 & 31 = 2. Byte 0 wraps to 255 and skips the test.
        c.V0 = memory.ReadU16(c.A1 + 6u);
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 255u;
        c.V1 = c.A0 & 255u;
        c.V0 = 255u;
        if (c.V1 != c.V0)
        {
            goto L9;
        }
        c.V1 = c.V1 >> 5;
        goto L10;
        L9:
        c.V1 = c.V1 >> 5;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.S1;
        c.A0 = c.A0 & 31u;
        c.V0 = 1u;
        c.V1 = memory.ReadU32(c.V1 + 0u);
        c.V0 = c.V0 << ((int)c.A0 & 31);
        c.V0 = c.V0 & c.V1;
        // A set bit suppresses creation, but the cursor still advances.
        if (c.V0 != 0u)
        {
            goto L12;
        }
        L10:
        c.A0 = c.A1;
        c.RA = 2149157192u;
        BO7_CreateEntityWhenInHorizontalRange(c, m);
        L12:
        c.V0 = 2149187584u;
        c.V0 = memory.ReadU32(c.V0 + 10156u);
        c.V0 = c.V0 + 10u;
        c.At = 2149187584u;
        memory.WriteU32(c.At + 10156u, c.V0);
        goto L5;
        L8:
        c.RA = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
