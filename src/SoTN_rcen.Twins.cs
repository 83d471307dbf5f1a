using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcen
{
    /// <summary>Same routine as <see cref="SoTN_cen.BlitChar_cen"/>.</summary>
    public static void RCEN_BlitChar(CpuContext c, IMemory m) => SoTN_cen.BlitChar_cen(c, m);

    /// <summary>Same routine as <see cref="SoTN_cen.PrimDecreaseBrightness_cen"/>.</summary>
    public static void RCEN_PrimDecreaseBrightness(CpuContext c, IMemory m) => SoTN_cen.PrimDecreaseBrightness_cen(c, m);

    /// <summary>Same routine as <see cref="SoTN_cen.PrimResetNext_cen"/>.</summary>
    public static void RCEN_PrimResetNext(CpuContext c, IMemory m) => SoTN_cen.PrimResetNext_cen(c, m);

    /// <summary>Same routine as <see cref="SoTN_cen.PrimToggleVisibility_cen"/>.</summary>
    public static void RCEN_PrimToggleVisibility(CpuContext c, IMemory m) => SoTN_cen.PrimToggleVisibility_cen(c, m);

    /// <summary>Same routine as <see cref="SoTN_cen.UnkPolyFunc2_cen"/>.</summary>
    public static void RCEN_UnkPolyFunc2(CpuContext c, IMemory m) => SoTN_cen.UnkPolyFunc2_cen(c, m);
}
