using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rare
{
    /// <summary>Same routine as <see cref="SoTN_are.BottomCornerText_are"/>.</summary>
    public static void BottomCornerText_rare(CpuContext c, IMemory m) => SoTN_are.BottomCornerText_are(c, m);

    /// <summary>Same routine as <see cref="SoTN_rno2.RNO2_InitPositionLerp"/>.</summary>
    public static void InitPositionLerp(CpuContext c, IMemory m) => SoTN_rno2.RNO2_InitPositionLerp(c, m);
}
