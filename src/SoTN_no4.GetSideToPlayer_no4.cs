/*
 * Returns a two-bit mask comparing the current record with the first table record. Bit 0 is set
 * when the first record's signed halfword at +2 is below the current record's, and bit 1 is set
 * likewise for +6. E.g. current (50,20) against (30,40) gives 1, and equal values leave a bit
 * clear.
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
    public static void GetSideToPlayer_no4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274u);
        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2u);
        c.A1 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6u);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278u);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.A0 = c.A1;
        }
        else
        {
            c.A0 = c.A1;
            c.A0 = c.A1 | 2u;
        }
        c.V0 = c.A0;
        return;
    }

}
