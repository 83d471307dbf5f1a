using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo5
{
    /// <summary>Same routine as <see cref="SoTN_bo1.BO1_BlinkItem"/>.</summary>
    public static void BlinkItem_rbo5(CpuContext c, IMemory m) => SoTN_bo1.BO1_BlinkItem(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo4.DecelerateX_bo4"/>.</summary>
    public static void DecelerateX_rbo5(CpuContext c, IMemory m) => SoTN_bo4.DecelerateX_bo4(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo4.DecelerateY_bo4"/>.</summary>
    public static void DecelerateY_rbo5(CpuContext c, IMemory m) => SoTN_bo4.DecelerateY_bo4(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo4.BO4_EnableAfterImage"/>.</summary>
    public static void EnableAfterImage_rbo5(CpuContext c, IMemory m) => SoTN_bo4.BO4_EnableAfterImage(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_FindFirstUnkPrim2"/>.</summary>
    public static void FindFirstUnkPrim2_rbo5(CpuContext c, IMemory m) => SoTN_bo0.BO0_FindFirstUnkPrim2(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_FindFirstUnkPrim"/>.</summary>
    public static void FindFirstUnkPrim_rbo5(CpuContext c, IMemory m) => SoTN_bo0.BO0_FindFirstUnkPrim(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo4.ForceAfterImageOn_bo4"/>.</summary>
    public static void ForceAfterImageOn_rbo5(CpuContext c, IMemory m) => SoTN_bo4.ForceAfterImageOn_bo4(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimDecreaseBrightness"/>.</summary>
    public static void PrimDecreaseBrightness_rbo5(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimDecreaseBrightness(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimResetNext"/>.</summary>
    public static void PrimResetNext_rbo5(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimResetNext(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimToggleVisibility"/>.</summary>
    public static void PrimToggleVisibility_rbo5(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimToggleVisibility(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo4.BO4_UpdateAnim"/>.</summary>
    public static void RBO5_UpdateAnim(CpuContext c, IMemory m) => SoTN_bo4.BO4_UpdateAnim(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo4.SetSpeedX_bo4"/>.</summary>
    public static void SetSpeedX_rbo5(CpuContext c, IMemory m) => SoTN_bo4.SetSpeedX_bo4(c, m);

    /// <summary>Same routine as <see cref="SoTN_are.UnkPolyFunc0_are"/>.</summary>
    public static void UnkPolyFunc0_rbo5(CpuContext c, IMemory m) => SoTN_are.UnkPolyFunc0_are(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_UnkPolyFunc2"/>.</summary>
    public static void UnkPolyFunc2_rbo5(CpuContext c, IMemory m) => SoTN_bo0.BO0_UnkPolyFunc2(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_UpdateAnimation"/>.</summary>
    public static void UpdateAnimation_rbo5(CpuContext c, IMemory m) => SoTN_bo0.BO0_UpdateAnimation(c, m);
}
