/*
 * Returns in V0 the absolute difference between the signed halfwords at +6 of the current record
 * and of the first table record (base + 13272 + 6). Both are sign-extended first, so the 32-bit
 * result ranges from 0 to 65535; e.g. 100 and 250 give 150.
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
    public static void GetDistanceToPlayerY_no4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278u);
        c.V0 = c.V1 - c.V0;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        return;
    }

}
