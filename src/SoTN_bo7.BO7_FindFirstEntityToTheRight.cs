/*
 * Moves the cursor at 2149187584 + 10152 forward in 10-byte steps until the halfword at offset 0
 * is at least the sign-extended A0, stepping over entries that hold 65534. An entry holding 65535
 * is above any 16-bit A0 and so also stops it. Nothing is created here.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Context.CpuContext;

namespace Recompiled;

public static partial class SoTN_bo7
{
    /// <param name="c">Current CPU context</param>
    /// <param name="m">Emulated memory</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO7_FindFirstEntityToTheRight(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        L0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = 2149187584u;
        c.V1 = memory.ReadU32(c.V1 + 10152u);
        c.V0 = memory.ReadU16(c.V1 + 0u);
        if (c.V0 == c.A1)
        {
            goto L2;
        }
        c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            goto L1;
        }
        L2:
        c.V0 = c.V1 + 10u;
        c.At = 2149187584u;
        memory.WriteU32(c.At + 10152u, c.V0);
        goto L0;
        L1: ;
    }
}
