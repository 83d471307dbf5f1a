/*
 * Returns in V0 the absolute difference between the halfword at +2 of the current record and the
 * halfword at +2 of the first record in the table DestroyEntitiesFromIndex_no4 walks (base + 13272
 * + 2).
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
    public static void GetDistanceToPlayerX_no4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.V1 = mem.ReadU16(c.V0 + 2u);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 13274u);
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 16;
        // Only the low 16 bits decide the sign; e.g. 10 - 30 gives 0xFFEC, which is negated to 20.
        // A difference of -32768 stays -32768 after the final sign extension.
        if ((int)c.V0 >= 0)
        {
            c.A0 = c.V1;
        }
        else
        {
            c.A0 = c.V1;
            c.A0 = 0u - c.V1;
        }
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        return;
    }

}
