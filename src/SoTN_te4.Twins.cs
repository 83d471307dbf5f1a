using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te4
{
    /// <summary>Same routine as <see cref="SoTN_are.AdjustValueWithinThreshold_are"/>.</summary>
    public static void TE4_AdjustValueWithinThreshold(CpuContext c, IMemory m) => SoTN_are.AdjustValueWithinThreshold_are(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_FindFirstUnkPrim"/>.</summary>
    public static void TE4_FindFirstUnkPrim(CpuContext c, IMemory m) => SoTN_bo0.BO0_FindFirstUnkPrim(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_FindFirstUnkPrim2"/>.</summary>
    public static void TE4_FindFirstUnkPrim2(CpuContext c, IMemory m) => SoTN_bo0.BO0_FindFirstUnkPrim2(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_GetAngleBetweenEntities"/>.</summary>
    public static void TE4_GetAngleBetweenEntities(CpuContext c, IMemory m) => SoTN_bo0.BO0_GetAngleBetweenEntities(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_GetNormalizedAngle"/>.</summary>
    public static void TE4_GetNormalizedAngle(CpuContext c, IMemory m) => SoTN_bo0.BO0_GetNormalizedAngle(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimDecreaseBrightness"/>.</summary>
    public static void TE4_PrimDecreaseBrightness(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimDecreaseBrightness(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimResetNext"/>.</summary>
    public static void TE4_PrimResetNext(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimResetNext(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimToggleVisibility"/>.</summary>
    public static void TE4_PrimToggleVisibility(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimToggleVisibility(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_Ratan2"/>.</summary>
    public static void TE4_Ratan2(CpuContext c, IMemory m) => SoTN_bo0.BO0_Ratan2(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_UnkPolyFunc2"/>.</summary>
    public static void TE4_UnkPolyFunc2(CpuContext c, IMemory m) => SoTN_bo0.BO0_UnkPolyFunc2(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_UpdateAnimation"/>.</summary>
    public static void TE4_UpdateAnimation(CpuContext c, IMemory m) => SoTN_bo0.BO0_UpdateAnimation(c, m);

    /// <summary>Called with A0 = the next step's number: the same routine as <see cref="SoTN_mad.SetStep_mad"/> (both overlays were built against the same layout of the main program's data).</summary>
    public static void func_801C3650(CpuContext c, IMemory m) => SoTN_mad.SetStep_mad(c, m);

    /// <summary>Called with A0 = the next sub-step's number: the same routine as <see cref="SoTN_mad.SetSubStep_mad"/> (both overlays were built against the same layout of the main program's data).</summary>
    public static void func_801C3670(CpuContext c, IMemory m) => SoTN_mad.SetSubStep_mad(c, m);
    /// <summary>Same routine as <see cref="SoTN_mad.CheckFieldCollision_mad"/> (both overlays were built against the same layout of the main program's data).</summary>
    public static void TE4_CheckFieldCollision(CpuContext c, IMemory m) => SoTN_mad.CheckFieldCollision_mad(c, m);
    /// <summary>Same routine as <see cref="SoTN_mad.GetAnglePointToEntity_mad"/> (both overlays were built against the same layout of the main program's data).</summary>
    public static void TE4_GetAnglePointToEntity(CpuContext c, IMemory m) => SoTN_mad.GetAnglePointToEntity_mad(c, m);
    /// <summary>Same routine as <see cref="SoTN_mad.InitializeEntity_mad"/> (both overlays were built against the same layout of the main program's data).</summary>
    public static void TE4_InitializeEntity(CpuContext c, IMemory m) => SoTN_mad.InitializeEntity_mad(c, m);
    /// <summary>Same routine as <see cref="SoTN_mad.UnkCollisionFunc_mad"/> (both overlays were built against the same layout of the main program's data).</summary>
    public static void TE4_UnkCollisionFunc(CpuContext c, IMemory m) => SoTN_mad.UnkCollisionFunc_mad(c, m);
    /// <summary>Same routine as <see cref="SoTN_mad.UnkEntityFunc0_mad"/> (both overlays were built against the same layout of the main program's data).</summary>
    public static void TE4_UnkEntityFunc0(CpuContext c, IMemory m) => SoTN_mad.UnkEntityFunc0_mad(c, m);
}
