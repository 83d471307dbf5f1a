using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te2
{

    /// <summary>Same routine as <see cref="SoTN_bo0.CreateEntityFromEntity_bo0"/>.</summary>
    public static void TE2_CreateEntityFromEntity(CpuContext c, IMemory m) => SoTN_bo0.CreateEntityFromEntity_bo0(c, m);


    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_FindFirstUnkPrim"/>.</summary>
    public static void TE2_FindFirstUnkPrim(CpuContext c, IMemory m) => SoTN_bo0.BO0_FindFirstUnkPrim(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_FindFirstUnkPrim2"/>.</summary>
    public static void TE2_FindFirstUnkPrim2(CpuContext c, IMemory m) => SoTN_bo0.BO0_FindFirstUnkPrim2(c, m);


    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimDecreaseBrightness"/>.</summary>
    public static void TE2_PrimDecreaseBrightness(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimDecreaseBrightness(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimResetNext"/>.</summary>
    public static void TE2_PrimResetNext(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimResetNext(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_PrimToggleVisibility"/>.</summary>
    public static void TE2_PrimToggleVisibility(CpuContext c, IMemory m) => SoTN_bo0.BO0_PrimToggleVisibility(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_UnkPolyFunc2"/>.</summary>
    public static void TE2_UnkPolyFunc2(CpuContext c, IMemory m) => SoTN_bo0.BO0_UnkPolyFunc2(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_UpdateAnimation"/>.</summary>
    public static void TE2_UpdateAnimation(CpuContext c, IMemory m) => SoTN_bo0.BO0_UpdateAnimation(c, m);
    /// <summary>Same routine as <see cref="SoTN_te1.TE1_EntityIsNearPlayer"/> (both overlays were built against the same layout of the main program's data).</summary>
    public static void TE2_EntityIsNearPlayer(CpuContext c, IMemory m) => SoTN_te1.TE1_EntityIsNearPlayer(c, m);
}
