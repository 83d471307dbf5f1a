/*
 * Moves the cursor at 2149187584 + 10156 backward in 10-byte steps, skipping entries that hold
 * 65535 at offset 2. It stops at the first entry whose halfword is at most the sign-extended A0,
 * or that equals 65534, and leaves the cursor on it. Since 65534 compares above any 16-bit A0,
 * that sentinel stops the walk every time it is met.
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
    public static void BO7_FindFirstEntityBelow(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;
        L0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 2149187584u;
        c.A1 = memory.ReadU32(c.A1 + 10156u);
        c.V1 = memory.ReadU16(c.A1 + 2u);
        if (c.V1 == c.A3)
        {
            goto L2;
        }
        c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            goto L1;
        }
        if (c.V1 == c.A2)
        {
            goto L1;
        }
        L2:
        c.V0 = c.A1 - 10u;
        c.At = 2149187584u;
        memory.WriteU32(c.At + 10156u, c.V0);
        goto L0;
        L1: ;
    }
}
