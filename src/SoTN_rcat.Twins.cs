using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcat
{
    /// <summary>Same routine as <see cref="SoTN_cat.AnimateEntity_cat"/>.</summary>
    public static void AnimateEntity_rcat(CpuContext c, IMemory m) => SoTN_cat.AnimateEntity_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_rno0.RNO0_BlinkItem"/>.</summary>
    public static void BlinkItem_rcat(CpuContext c, IMemory m) => SoTN_rno0.RNO0_BlinkItem(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.CollectDummy_cat"/>.</summary>
    public static void CollectDummy_rcat(CpuContext c, IMemory m) => SoTN_cat.CollectDummy_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.CollectHeartVessel_cat"/>.</summary>
    public static void CollectHeartVessel_rcat(CpuContext c, IMemory m) => SoTN_cat.CollectHeartVessel_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.CollectLifeVessel_cat"/>.</summary>
    public static void CollectLifeVessel_rcat(CpuContext c, IMemory m) => SoTN_cat.CollectLifeVessel_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.DestroyEntitiesFromIndex_cat"/>.</summary>
    public static void DestroyEntitiesFromIndex_rcat(CpuContext c, IMemory m) => SoTN_cat.DestroyEntitiesFromIndex_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.DestroyEntity_cat"/>.</summary>
    public static void DestroyEntity_rcat(CpuContext c, IMemory m) => SoTN_cat.DestroyEntity_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.FallEntity_cat"/>.</summary>
    public static void FallEntity_rcat(CpuContext c, IMemory m) => SoTN_cat.FallEntity_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.GetDistanceToPlayerX_cat"/>.</summary>
    public static void GetDistanceToPlayerX_rcat(CpuContext c, IMemory m) => SoTN_cat.GetDistanceToPlayerX_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.GetDistanceToPlayerY_cat"/>.</summary>
    public static void GetDistanceToPlayerY_rcat(CpuContext c, IMemory m) => SoTN_cat.GetDistanceToPlayerY_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.GetSideToPlayer_cat"/>.</summary>
    public static void GetSideToPlayer_rcat(CpuContext c, IMemory m) => SoTN_cat.GetSideToPlayer_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.MoveEntity_cat"/>.</summary>
    public static void MoveEntity_rcat(CpuContext c, IMemory m) => SoTN_cat.MoveEntity_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.PreventEntityFromRespawning_cat"/>.</summary>
    public static void PreventEntityFromRespawning_rcat(CpuContext c, IMemory m) => SoTN_cat.PreventEntityFromRespawning_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.Random_cat"/>.</summary>
    public static void Random_rcat(CpuContext c, IMemory m) => SoTN_cat.Random_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.UnkAnimFunc_cat"/>.</summary>
    public static void UnkAnimFunc_rcat(CpuContext c, IMemory m) => SoTN_cat.UnkAnimFunc_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.UnkCollisionFunc2_cat"/>.</summary>
    public static void UnkCollisionFunc2_rcat(CpuContext c, IMemory m) => SoTN_cat.UnkCollisionFunc2_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_cat.UnkCollisionFunc3_cat"/>.</summary>
    public static void UnkCollisionFunc3_rcat(CpuContext c, IMemory m) => SoTN_cat.UnkCollisionFunc3_cat(c, m);
}
