using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo7
{
    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_ClutLerp"/>.</summary>
    public static void BO7_ClutLerp(CpuContext c, IMemory m) => SoTN_bo0.BO0_ClutLerp(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_FindFirstUnkPrim"/>.</summary>
    public static void BO7_FindFirstUnkPrim(CpuContext c, IMemory m) => SoTN_bo0.BO0_FindFirstUnkPrim(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_FindFirstUnkPrim2"/>.</summary>
    public static void BO7_FindFirstUnkPrim2(CpuContext c, IMemory m) => SoTN_bo0.BO0_FindFirstUnkPrim2(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PlaySfxPositional"/>.</summary>
    public static void BO7_PlaySfxPositional(CpuContext c, IMemory m) => SoTN_bo0.BO0_PlaySfxPositional(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimDecreaseBrightness"/>.</summary>
    public static void BO7_PrimDecreaseBrightness(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimDecreaseBrightness(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimResetNext"/>.</summary>
    public static void BO7_PrimResetNext(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimResetNext(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimToggleVisibility"/>.</summary>
    public static void BO7_PrimToggleVisibility(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimToggleVisibility(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_UnkPolyFunc2"/>.</summary>
    public static void BO7_UnkPolyFunc2(CpuContext c, IMemory m) => SoTN_bo0.BO0_UnkPolyFunc2(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_UpdateAnimation"/>.</summary>
    public static void BO7_UpdateAnimation(CpuContext c, IMemory m) => SoTN_bo0.BO0_UpdateAnimation(c, m);

    /// <summary>Same routine as <see cref="SoTN_are.Random_are"/>.</summary>
    public static void Random_bo7(CpuContext c, IMemory m) => SoTN_are.Random_are(c, m);

    /// <summary>The widescreen hook runs first; when it returns false the original routine does not run.</summary>
    public static void BO7_HitDetection(CpuContext c, IMemory m)
    {
        if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
        BO7_HitDetection_Impl(c, m);
    }
}
