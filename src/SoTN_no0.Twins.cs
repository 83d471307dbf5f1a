using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Shared helpers this area calls that are the same routines as those of another area: each
/// touches only registers, its arguments, the entity passed in and memory outside the areas' own
/// load range, so it runs the other area's translation.
/// </summary>
public static partial class SoTN_no0
{
    /// <summary>Same routine as <see cref="SoTN_no2.AnimateEntity_no2"/>.</summary>
    public static void AnimateEntity_no0(CpuContext c, IMemory m) => SoTN_no2.AnimateEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.CheckFieldCollisionY_lib"/>.</summary>
    public static void CheckFieldCollisionY_no0(CpuContext c, IMemory m) => SoTN_lib.CheckFieldCollisionY_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.DestroyEntitiesFromIndex_no2"/>.</summary>
    public static void DestroyEntitiesFromIndex_no0(CpuContext c, IMemory m) => SoTN_no2.DestroyEntitiesFromIndex_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.DestroyEntity_no2"/>.</summary>
    public static void DestroyEntity_no0(CpuContext c, IMemory m) => SoTN_no2.DestroyEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetDistanceToPlayerX_no2"/>.</summary>
    public static void GetDistanceToPlayerX_no0(CpuContext c, IMemory m) => SoTN_no2.GetDistanceToPlayerX_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetDistanceToPlayerY_no2"/>.</summary>
    public static void GetDistanceToPlayerY_no0(CpuContext c, IMemory m) => SoTN_no2.GetDistanceToPlayerY_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetSideToPlayer_no2"/>.</summary>
    public static void GetSideToPlayer_no0(CpuContext c, IMemory m) => SoTN_no2.GetSideToPlayer_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.MoveEntity_no2"/>.</summary>
    public static void MoveEntity_no0(CpuContext c, IMemory m) => SoTN_no2.MoveEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.PreventEntityFromRespawning_no2"/>.</summary>
    public static void PreventEntityFromRespawning_no0(CpuContext c, IMemory m) => SoTN_no2.PreventEntityFromRespawning_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no3.UnkAnimFunc_no3"/>.</summary>
    public static void UnkAnimFunc_no0(CpuContext c, IMemory m) => SoTN_no3.UnkAnimFunc_no3(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.UnkCollisionFunc5_lib"/>.</summary>
    public static void UnkCollisionFunc5_no0(CpuContext c, IMemory m) => SoTN_lib.UnkCollisionFunc5_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_are.UpdateFacingDirection_are"/>.</summary>
    public static void UpdateFacingDirection_no0(CpuContext c, IMemory m) => SoTN_are.UpdateFacingDirection_are(c, m);
}
