using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rare
{
    /// <summary>Same routine as <see cref="SoTN_are.BottomCornerText_are"/>.</summary>
    public static void BottomCornerText_rare(CpuContext c, IMemory m) => SoTN_are.BottomCornerText_are(c, m);

}
