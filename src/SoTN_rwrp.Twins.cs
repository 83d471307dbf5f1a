using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rwrp
{
    /// <summary>Same routine as <see cref="SoTN_wrp.Random_wrp"/>.</summary>
    public static void Random_rwrp(CpuContext c, IMemory m) => SoTN_wrp.Random_wrp(c, m);

}
