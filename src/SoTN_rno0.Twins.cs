using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno0
{
    /// <summary>Same routine as <see cref="SoTN_dai.DestroyEntity_dai"/>.</summary>
    public static void DestroyEntity_rno0(CpuContext c, IMemory m) => SoTN_dai.DestroyEntity_dai(c, m);

    /// <summary>Same routine as <see cref="SoTN_dai.AnimateEntity_dai"/>.</summary>
    public static void RNO0_AnimateEntity(CpuContext c, IMemory m) => SoTN_dai.AnimateEntity_dai(c, m);

    /// <summary>Same routine as <see cref="SoTN_are.DestroyEntitiesFromIndex_are"/>.</summary>
    public static void RNO0_DestroyEntitiesFromIndex(CpuContext c, IMemory m) => SoTN_are.DestroyEntitiesFromIndex_are(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.FallEntity_no0"/>.</summary>
    public static void RNO0_FallEntity(CpuContext c, IMemory m) => SoTN_no0.FallEntity_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_rbo0.GetDistanceToPlayerX_rbo0"/>.</summary>
    public static void RNO0_GetDistanceToPlayerX(CpuContext c, IMemory m) => SoTN_rbo0.GetDistanceToPlayerX_rbo0(c, m);

    /// <summary>Same routine as <see cref="SoTN_dai.GetSideToPlayer_dai"/>.</summary>
    public static void RNO0_GetSideToPlayer(CpuContext c, IMemory m) => SoTN_dai.GetSideToPlayer_dai(c, m);

    /// <summary>Same routine as <see cref="SoTN_wrp.PreventEntityFromRespawning_wrp"/>.</summary>
    public static void RNO0_PreventEntityFromRespawning(CpuContext c, IMemory m) => SoTN_wrp.PreventEntityFromRespawning_wrp(c, m);

    /// <summary>Same routine as <see cref="SoTN_rbo0.UnkAnimFunc_rbo0"/>.</summary>
    public static void RNO0_UnkAnimFunc(CpuContext c, IMemory m) => SoTN_rbo0.UnkAnimFunc_rbo0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.UnkCollisionFunc2_no0"/>.</summary>
    public static void RNO0_UnkCollisionFunc2(CpuContext c, IMemory m) => SoTN_no0.UnkCollisionFunc2_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_rbo0.UnkCollisionFunc3_rbo0"/>.</summary>
    public static void RNO0_UnkCollisionFunc3(CpuContext c, IMemory m) => SoTN_rbo0.UnkCollisionFunc3_rbo0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetDistanceToPlayerY_no2"/>; its callers use it as that helper.</summary>
    public static void func_801BAA78(CpuContext c, IMemory m) => SoTN_no2.GetDistanceToPlayerY_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.MoveEntity_no2"/>; its callers use it as that helper.</summary>
    public static void func_801BAAF0(CpuContext c, IMemory m) => SoTN_no2.MoveEntity_no2(c, m);
}
