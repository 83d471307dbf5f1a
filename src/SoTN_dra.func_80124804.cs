/*
 * Adds one to V0 and falls into func_80124808, which keeps its low 16 bits at S2 + 44 before
 * func_80124864 runs.
 */
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_dra {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80124804(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        c.V0 = c.V0 + 1;
        func_80124808(c, m);
    }
}
