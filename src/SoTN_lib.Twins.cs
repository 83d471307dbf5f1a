using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Shared helpers this area calls that are the same routines as those of another area: each
/// touches only registers, its arguments, the entity passed in and memory outside the areas' own
/// load range, so it runs the other area's translation.
/// </summary>
public static partial class SoTN_lib
{
    /// <summary>Same routine as <see cref="SoTN_no0.AdjustValueWithinThreshold_no0"/>.</summary>
    public static void AdjustValueWithinThreshold_lib(CpuContext c, IMemory m) => SoTN_no0.AdjustValueWithinThreshold_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.AllocEntity_no0"/>.</summary>
    public static void AllocEntity_lib(CpuContext c, IMemory m) => SoTN_no0.AllocEntity_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.AnimateEntity_no2"/>.</summary>
    public static void AnimateEntity_lib(CpuContext c, IMemory m) => SoTN_no2.AnimateEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.DestroyEntitiesFromIndex_no2"/>.</summary>
    public static void DestroyEntitiesFromIndex_lib(CpuContext c, IMemory m) => SoTN_no2.DestroyEntitiesFromIndex_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.DestroyEntity_no2"/>.</summary>
    public static void DestroyEntity_lib(CpuContext c, IMemory m) => SoTN_no2.DestroyEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.EntityDummy_no0"/>.</summary>
    public static void EntityDummy_lib(CpuContext c, IMemory m) => SoTN_no0.EntityDummy_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.FallEntity_no0"/>.</summary>
    public static void FallEntity_lib(CpuContext c, IMemory m) => SoTN_no0.FallEntity_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no1.GetAngleBetweenEntitiesShifted_no1"/>.</summary>
    public static void GetAngleBetweenEntitiesShifted_lib(CpuContext c, IMemory m) => SoTN_no1.GetAngleBetweenEntitiesShifted_no1(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.GetAngleBetweenEntities_no0"/>.</summary>
    public static void GetAngleBetweenEntities_lib(CpuContext c, IMemory m) => SoTN_no0.GetAngleBetweenEntities_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no1.GetAnglePointToEntityShifted_no1"/>.</summary>
    public static void GetAnglePointToEntityShifted_lib(CpuContext c, IMemory m) => SoTN_no1.GetAnglePointToEntityShifted_no1(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.GetAnglePointToEntity_no0"/>.</summary>
    public static void GetAnglePointToEntity_lib(CpuContext c, IMemory m) => SoTN_no0.GetAnglePointToEntity_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetDistanceToPlayerX_no2"/>.</summary>
    public static void GetDistanceToPlayerX_lib(CpuContext c, IMemory m) => SoTN_no2.GetDistanceToPlayerX_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetDistanceToPlayerY_no2"/>.</summary>
    public static void GetDistanceToPlayerY_lib(CpuContext c, IMemory m) => SoTN_no2.GetDistanceToPlayerY_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.GetNormalizedAngle_no0"/>.</summary>
    public static void GetNormalizedAngle_lib(CpuContext c, IMemory m) => SoTN_no0.GetNormalizedAngle_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetSideToPlayer_no2"/>.</summary>
    public static void GetSideToPlayer_lib(CpuContext c, IMemory m) => SoTN_no2.GetSideToPlayer_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.InitializeEntity_no0"/>.</summary>
    public static void InitializeEntity_lib(CpuContext c, IMemory m) => SoTN_no0.InitializeEntity_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.MoveEntity_no2"/>.</summary>
    public static void MoveEntity_lib(CpuContext c, IMemory m) => SoTN_no2.MoveEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.PreventEntityFromRespawning_no2"/>.</summary>
    public static void PreventEntityFromRespawning_lib(CpuContext c, IMemory m) => SoTN_no2.PreventEntityFromRespawning_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.Ratan2Shifted_no0"/>.</summary>
    public static void Ratan2Shifted_lib(CpuContext c, IMemory m) => SoTN_no0.Ratan2Shifted_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.Ratan2_no0"/>.</summary>
    public static void Ratan2_lib(CpuContext c, IMemory m) => SoTN_no0.Ratan2_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.SetStep_no0"/>.</summary>
    public static void SetStep_lib(CpuContext c, IMemory m) => SoTN_no0.SetStep_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.SetSubStep_no0"/>.</summary>
    public static void SetSubStep_lib(CpuContext c, IMemory m) => SoTN_no0.SetSubStep_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no3.UnkAnimFunc_no3"/>.</summary>
    public static void UnkAnimFunc_lib(CpuContext c, IMemory m) => SoTN_no3.UnkAnimFunc_no3(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.UnkCollisionFunc2_no0"/>.</summary>
    public static void UnkCollisionFunc2_lib(CpuContext c, IMemory m) => SoTN_no0.UnkCollisionFunc2_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.UnkCollisionFunc3_no0"/>.</summary>
    public static void UnkCollisionFunc3_lib(CpuContext c, IMemory m) => SoTN_no0.UnkCollisionFunc3_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.UnkEntityFunc0_no0"/>.</summary>
    public static void UnkEntityFunc0_lib(CpuContext c, IMemory m) => SoTN_no0.UnkEntityFunc0_no0(c, m);
}
