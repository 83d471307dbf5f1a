using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo0
{

    /// <summary>Same routine as <see cref="SoTN_are.Random_are"/>.</summary>
    public static void Random_rbo0(CpuContext c, IMemory m) => SoTN_are.Random_are(c, m);
}
