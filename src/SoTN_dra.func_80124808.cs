/*
 * Stores the low 16 bits of V0 as a halfword at S2 + 44, then continues into func_80124864 with
 * every register left as it was.
 */
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_dra {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80124808(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        PSMemory a = (PSMemory) m;
        a.WriteU16(c.S2 + 44, (ushort) c.V0);
        func_80124864(c, m);
    }
}
