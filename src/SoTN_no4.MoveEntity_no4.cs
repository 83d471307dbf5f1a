/*
 * Adds the word at +8 to the word at +0, and the word at +12 to the word at +4, of the record
 * whose pointer is kept at a fixed address. The sums wrap at 32 bits, and only +0 and +4 change.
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
    public static void MoveEntity_no4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.V1 = mem.ReadU32(c.V0 + 0u);
        c.A1 = mem.ReadU32(c.V0 + 8u);
        c.A0 = mem.ReadU32(c.V0 + 4u);
        c.A2 = mem.ReadU32(c.V0 + 12u);
        c.V1 = c.V1 + c.A1;
        c.A0 = c.A0 + c.A2;
        mem.WriteU32(c.V0 + 0u, c.V1);
        mem.WriteU32(c.V0 + 4u, c.A0);
        return;
    }

}
