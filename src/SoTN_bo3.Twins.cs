using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo3
{
    /// <summary>Same routine as <see cref="SoTN_bo1.BO1_BlinkItem"/>.</summary>
    public static void BO3_BlinkItem(CpuContext c, IMemory m) => SoTN_bo1.BO1_BlinkItem(c, m);
}
