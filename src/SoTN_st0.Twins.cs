using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Shared helpers this area calls that are the same routines as those of another area: each
/// touches only registers, its arguments, the entity passed in and memory outside the areas' own
/// load range, so it runs the other area's translation.
/// </summary>
public static partial class SoTN_st0
{
    /// <summary>Same routine as <see cref="SoTN_no0.AdjustValueWithinThreshold_no0"/>.</summary>
    public static void AdjustValueWithinThreshold_st0(CpuContext c, IMemory m) => SoTN_no0.AdjustValueWithinThreshold_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.AllocEntity_no0"/>.</summary>
    public static void AllocEntity_st0(CpuContext c, IMemory m) => SoTN_no0.AllocEntity_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.AnimateEntity_no2"/>.</summary>
    public static void AnimateEntity_st0(CpuContext c, IMemory m) => SoTN_no2.AnimateEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.CollectDummy_lib"/>.</summary>
    public static void CollectDummy_st0(CpuContext c, IMemory m) => SoTN_lib.CollectDummy_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.DestroyEntitiesFromIndex_no2"/>.</summary>
    public static void DestroyEntitiesFromIndex_st0(CpuContext c, IMemory m) => SoTN_no2.DestroyEntitiesFromIndex_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.DestroyEntity_no2"/>.</summary>
    public static void DestroyEntity_st0(CpuContext c, IMemory m) => SoTN_no2.DestroyEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.FallEntity_no0"/>.</summary>
    public static void FallEntity_st0(CpuContext c, IMemory m) => SoTN_no0.FallEntity_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no1.GetAngleBetweenEntitiesShifted_no1"/>.</summary>
    public static void GetAngleBetweenEntitiesShifted_st0(CpuContext c, IMemory m) => SoTN_no1.GetAngleBetweenEntitiesShifted_no1(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.GetAngleBetweenEntities_no0"/>.</summary>
    public static void GetAngleBetweenEntities_st0(CpuContext c, IMemory m) => SoTN_no0.GetAngleBetweenEntities_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no1.GetAnglePointToEntityShifted_no1"/>.</summary>
    public static void GetAnglePointToEntityShifted_st0(CpuContext c, IMemory m) => SoTN_no1.GetAnglePointToEntityShifted_no1(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.GetAnglePointToEntity_no0"/>.</summary>
    public static void GetAnglePointToEntity_st0(CpuContext c, IMemory m) => SoTN_no0.GetAnglePointToEntity_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetDistanceToPlayerX_no2"/>.</summary>
    public static void GetDistanceToPlayerX_st0(CpuContext c, IMemory m) => SoTN_no2.GetDistanceToPlayerX_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetDistanceToPlayerY_no2"/>.</summary>
    public static void GetDistanceToPlayerY_st0(CpuContext c, IMemory m) => SoTN_no2.GetDistanceToPlayerY_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.GetNormalizedAngle_no0"/>.</summary>
    public static void GetNormalizedAngle_st0(CpuContext c, IMemory m) => SoTN_no0.GetNormalizedAngle_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetSideToPlayer_no2"/>.</summary>
    public static void GetSideToPlayer_st0(CpuContext c, IMemory m) => SoTN_no2.GetSideToPlayer_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.MoveEntity_no2"/>.</summary>
    public static void MoveEntity_st0(CpuContext c, IMemory m) => SoTN_no2.MoveEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.PreventEntityFromRespawning_no2"/>.</summary>
    public static void PreventEntityFromRespawning_st0(CpuContext c, IMemory m) => SoTN_no2.PreventEntityFromRespawning_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.Ratan2Shifted_no0"/>.</summary>
    public static void Ratan2Shifted_st0(CpuContext c, IMemory m) => SoTN_no0.Ratan2Shifted_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.Ratan2_no0"/>.</summary>
    public static void Ratan2_st0(CpuContext c, IMemory m) => SoTN_no0.Ratan2_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.SetStep_no0"/>.</summary>
    public static void SetStep_st0(CpuContext c, IMemory m) => SoTN_no0.SetStep_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.SetSubStep_no0"/>.</summary>
    public static void SetSubStep_st0(CpuContext c, IMemory m) => SoTN_no0.SetSubStep_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no3.UnkAnimFunc_no3"/>.</summary>
    public static void UnkAnimFunc_st0(CpuContext c, IMemory m) => SoTN_no3.UnkAnimFunc_no3(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.UnkCollisionFunc2_no0"/>.</summary>
    public static void UnkCollisionFunc2_st0(CpuContext c, IMemory m) => SoTN_no0.UnkCollisionFunc2_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.UnkCollisionFunc3_no0"/>.</summary>
    public static void UnkCollisionFunc3_st0(CpuContext c, IMemory m) => SoTN_no0.UnkCollisionFunc3_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.UnkEntityFunc0_no0"/>.</summary>
    public static void UnkEntityFunc0_st0(CpuContext c, IMemory m) => SoTN_no0.UnkEntityFunc0_no0(c, m);

}
