/*
 * Adds 0x4000 to the signed word at +12 of the record whose pointer is kept at a fixed address,
 * unless that word already exceeds 0x5FFFF. V0 returns the sum either way.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FallEntity_no4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.V0 = (uint)(327680);
        c.V1 = mem.ReadU32(c.A0 + 12u);
        c.V0 = c.V0 | 0xffffu;
        // E.g. 0x5C000 becomes 0x60000. The next call sees 0x60000 > 0x5FFFF and leaves it, so the
        // stored value tops out below 0x64000.
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = c.V1 + 16384u;
            return;
        }
        c.V0 = c.V1 + 16384u;
        mem.WriteU32(c.A0 + 12u, c.V0);
        return;
    }

}
