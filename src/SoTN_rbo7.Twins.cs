using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo7
{
    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_BottomCornerText"/>.</summary>
    public static void RBO7_BottomCornerText(CpuContext c, IMemory m) => SoTN_bo0.BO0_BottomCornerText(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_FindFirstUnkPrim"/>.</summary>
    public static void RBO7_FindFirstUnkPrim(CpuContext c, IMemory m) => SoTN_bo0.BO0_FindFirstUnkPrim(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_FindFirstUnkPrim2"/>.</summary>
    public static void RBO7_FindFirstUnkPrim2(CpuContext c, IMemory m) => SoTN_bo0.BO0_FindFirstUnkPrim2(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimDecreaseBrightness"/>.</summary>
    public static void RBO7_PrimDecreaseBrightness(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimDecreaseBrightness(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimResetNext"/>.</summary>
    public static void RBO7_PrimResetNext(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimResetNext(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimToggleVisibility"/>.</summary>
    public static void RBO7_PrimToggleVisibility(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimToggleVisibility(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_UnkPolyFunc2"/>.</summary>
    public static void RBO7_UnkPolyFunc2(CpuContext c, IMemory m) => SoTN_bo0.BO0_UnkPolyFunc2(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_UpdateAnimation"/>.</summary>
    public static void RBO7_UpdateAnimation(CpuContext c, IMemory m) => SoTN_bo0.BO0_UpdateAnimation(c, m);
}
