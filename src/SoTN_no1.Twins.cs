using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Shared helpers this area calls that are the same routines as those of another area: each
/// touches only registers, its arguments, the entity passed in and memory outside the areas' own
/// load range, so it runs the other area's translation.
/// </summary>
public static partial class SoTN_no1
{
    /// <summary>Same routine as <see cref="SoTN_no2.AnimateEntity_no2"/>.</summary>
    public static void AnimateEntity_no1(CpuContext c, IMemory m) => SoTN_no2.AnimateEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.BlinkItem_lib"/>.</summary>
    public static void BlinkItem_no1(CpuContext c, IMemory m) => SoTN_lib.BlinkItem_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.DestroyEntitiesFromIndex_no2"/>.</summary>
    public static void DestroyEntitiesFromIndex_no1(CpuContext c, IMemory m) => SoTN_no2.DestroyEntitiesFromIndex_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.DestroyEntity_no2"/>.</summary>
    public static void DestroyEntity_no1(CpuContext c, IMemory m) => SoTN_no2.DestroyEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.EntityAxeKnightRotateAxe_no0"/>.</summary>
    public static void EntityAxeKnightRotateAxe_no1(CpuContext c, IMemory m) => SoTN_no0.EntityAxeKnightRotateAxe_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.FallEntity_no0"/>.</summary>
    public static void FallEntity_no1(CpuContext c, IMemory m) => SoTN_no0.FallEntity_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetDistanceToPlayerX_no2"/>.</summary>
    public static void GetDistanceToPlayerX_no1(CpuContext c, IMemory m) => SoTN_no2.GetDistanceToPlayerX_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetDistanceToPlayerY_no2"/>.</summary>
    public static void GetDistanceToPlayerY_no1(CpuContext c, IMemory m) => SoTN_no2.GetDistanceToPlayerY_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetSideToPlayer_no2"/>.</summary>
    public static void GetSideToPlayer_no1(CpuContext c, IMemory m) => SoTN_no2.GetSideToPlayer_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.MoveEntity_no2"/>.</summary>
    public static void MoveEntity_no1(CpuContext c, IMemory m) => SoTN_no2.MoveEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.PreventEntityFromRespawning_no2"/>.</summary>
    public static void PreventEntityFromRespawning_no1(CpuContext c, IMemory m) => SoTN_no2.PreventEntityFromRespawning_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.PrimDecreaseBrightness_lib"/>.</summary>
    public static void PrimDecreaseBrightness_no1(CpuContext c, IMemory m) => SoTN_lib.PrimDecreaseBrightness_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.PrimResetNext_lib"/>.</summary>
    public static void PrimResetNext_no1(CpuContext c, IMemory m) => SoTN_lib.PrimResetNext_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.StageNamePopupDissolver_lib"/>.</summary>
    public static void StageNamePopupDissolver_no1(CpuContext c, IMemory m) => SoTN_lib.StageNamePopupDissolver_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_no3.UnkAnimFunc_no3"/>.</summary>
    public static void UnkAnimFunc_no1(CpuContext c, IMemory m) => SoTN_no3.UnkAnimFunc_no3(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.UnkCollisionFunc3_no0"/>.</summary>
    public static void UnkCollisionFunc3_no1(CpuContext c, IMemory m) => SoTN_no0.UnkCollisionFunc3_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.UnkPolyFunc0_lib"/>.</summary>
    public static void UnkPolyFunc0_no1(CpuContext c, IMemory m) => SoTN_lib.UnkPolyFunc0_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.UnkPolyFunc2_lib"/>.</summary>
    public static void UnkPolyFunc2_no1(CpuContext c, IMemory m) => SoTN_lib.UnkPolyFunc2_lib(c, m);
}
