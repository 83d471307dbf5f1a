using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te5
{

    /// <summary>Same routine as <see cref="SoTN_rnz0.ent20Helper2"/>.</summary>
    public static void TE5_ent20Helper2(CpuContext c, IMemory m) => SoTN_rnz0.ent20Helper2(c, m);
}
