using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rlib
{
    /// <summary>Same routine as <see cref="SoTN_lib.BlinkItem_lib"/>.</summary>
    public static void RLIB_BlinkItem(CpuContext c, IMemory m) => SoTN_lib.BlinkItem_lib(c, m);
}
