/*
 * Sets V0 to 5 and, only when FP equals V0 on entry, also stores that 5 as a word at 0x80090000 +
 * 31896 before continuing into func_80124864.
 */
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_dra {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80124794(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        PSMemory a = (PSMemory) m;
        if (c.FP != c.V0) {
            c.V0 = 5;
        } else {
            c.V0 = 5;
            c.At = 0x80090000u;
            a.WriteU32(c.At + 31896, c.V0);
        }
        func_80124864(c, m);
    }
}
