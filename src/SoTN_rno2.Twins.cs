using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno2
{
    /// <summary>Same routine as <see cref="SoTN_no2.DestroyEntity_no2"/>.</summary>
    public static void DestroyEntity_rno2(CpuContext c, IMemory m) => SoTN_no2.DestroyEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.AnimateEntity_no2"/>.</summary>
    public static void RNO2_AnimateEntity(CpuContext c, IMemory m) => SoTN_no2.AnimateEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.FallEntity_no2"/>.</summary>
    public static void RNO2_FallEntity(CpuContext c, IMemory m) => SoTN_no2.FallEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetDistanceToPlayerX_no2"/>.</summary>
    public static void RNO2_GetDistanceToPlayerX(CpuContext c, IMemory m) => SoTN_no2.GetDistanceToPlayerX_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetSideToPlayer_no2"/>.</summary>
    public static void RNO2_GetSideToPlayer(CpuContext c, IMemory m) => SoTN_no2.GetSideToPlayer_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.PreventEntityFromRespawning_no2"/>.</summary>
    public static void RNO2_PreventEntityFromRespawning(CpuContext c, IMemory m) => SoTN_no2.PreventEntityFromRespawning_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.PrimDecreaseBrightness_no2"/>.</summary>
    public static void RNO2_PrimDecreaseBrightness(CpuContext c, IMemory m) => SoTN_no2.PrimDecreaseBrightness_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_rbo0.UnkAnimFunc_rbo0"/>.</summary>
    public static void RNO2_UnkAnimFunc(CpuContext c, IMemory m) => SoTN_rbo0.UnkAnimFunc_rbo0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.UnkCollisionFunc2_no2"/>.</summary>
    public static void RNO2_UnkCollisionFunc2(CpuContext c, IMemory m) => SoTN_no2.UnkCollisionFunc2_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.UnkCollisionFunc3_no2"/>.</summary>
    public static void RNO2_UnkCollisionFunc3(CpuContext c, IMemory m) => SoTN_no2.UnkCollisionFunc3_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.UnkPolyFunc2_no2"/>.</summary>
    public static void RNO2_UnkPolyFunc2(CpuContext c, IMemory m) => SoTN_no2.UnkPolyFunc2_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetDistanceToPlayerY_no2"/>; its callers use it as that helper.</summary>
    public static void func_801BA444(CpuContext c, IMemory m) => SoTN_no2.GetDistanceToPlayerY_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.MoveEntity_no2"/>; its callers use it as that helper.</summary>
    public static void func_801BA4BC(CpuContext c, IMemory m) => SoTN_no2.MoveEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.UnkPolyFunc0_no2"/>; its callers use it as that helper.</summary>
    public static void func_801CBC90(CpuContext c, IMemory m) => SoTN_no2.UnkPolyFunc0_no2(c, m);
}
