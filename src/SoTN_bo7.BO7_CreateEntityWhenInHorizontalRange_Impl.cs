/*
 * Spawns the single entry passed in A0 when its signed halfword at offset 0 lies inside a window
 * built from the halfword at 2147942400 + 12430, and when the top three bits of its halfword at
 * offset 4 allow it. Accepted entries go to BO7_CreateEntityFromLayout, with A1 holding the entry
 * and A0 a 188-byte slot chosen by the byte at offset 6.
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
    public static void BO7_CreateEntityWhenInHorizontalRange_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24u;
        c.V1 = 2147942400u;
        c.V1 = memory.ReadU16(c.V1 + 12430u);
        c.A1 = c.A0;
        memory.WriteU32(c.SP + 16u, c.RA);
        // The window runs from the value minus 64 (clamped to 0 when the 16-bit result is
        // negative) to the value plus 320, with both ends inclusive. For example, 30 gives a
        // window of 0 to 350.
        c.V0 = c.V1 - 64u;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            goto L2;
        }
        c.A2 = c.V1 + 320u;
        c.A0 = 0u;
        goto L3;
        L2:
        c.A2 = c.V1 + 320u;
        L3:
        c.V1 = unchecked((uint)(short)memory.ReadU16(c.A1 + 0u));
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            goto L7;
        }
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            goto L7;
        }
        // The top three bits decide the case. 0 spawns only when the slot's halfword at offset 38
        // is zero, 40960 always spawns, and every other value, 32768 included, returns.
        c.V0 = memory.ReadU16(c.A1 + 4u);
        c.V1 = c.V0 & 57344u;
        c.V0 = 32768u;
        if (c.V1 != c.V0)
        {
            goto L4;
        }
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        goto L7;
        L4:
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            goto L0;
        }
        if (c.V1 != 0u)
        {
            goto L7;
        }
        c.V1 = memory.ReadU8(c.A1 + 6u);
        // The slot offset is built as 3x, 48x, 47x, then 188x. For example, byte 2 gives offset
        // 376 past 2147942400 + 25304.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 25304u;
        c.A0 = c.V0 + c.V1;
        c.V0 = memory.ReadU16(c.A0 + 38u);
        if (c.V0 != 0u)
        {
            goto L7;
        }
        goto L6;
        L0:
        c.V0 = 40960u;
        if (c.V1 != c.V0)
        {
            goto L7;
        }
        c.V0 = memory.ReadU8(c.A1 + 6u);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 2;
        c.V0 = 2147942400u;
        c.V0 = c.V0 + 25304u;
        c.A0 = c.A0 + c.V0;
        L6:
        c.RA = 2149156124u;
        BO7_CreateEntityFromLayout(c, m);
        L7:
        c.RA = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
