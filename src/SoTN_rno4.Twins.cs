using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno4
{
    /// <summary>Same routine as <see cref="SoTN_no4.DestroyEntity_no4"/>.</summary>
    public static void DestroyEntity_rno4(CpuContext c, IMemory m) => SoTN_no4.DestroyEntity_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.AllocEntity_no4"/>.</summary>
    public static void RNO4_AllocEntity(CpuContext c, IMemory m) => SoTN_no4.AllocEntity_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.AnimateEntity_no4"/>.</summary>
    public static void RNO4_AnimateEntity(CpuContext c, IMemory m) => SoTN_no4.AnimateEntity_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.BottomCornerText_no4"/>.</summary>
    public static void RNO4_BottomCornerText(CpuContext c, IMemory m) => SoTN_no4.BottomCornerText_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.FallEntity_no4"/>.</summary>
    public static void RNO4_FallEntity(CpuContext c, IMemory m) => SoTN_no4.FallEntity_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo7.BO7_GetAngleBetweenEntities"/>.</summary>
    public static void RNO4_GetAngleBetweenEntities(CpuContext c, IMemory m) => SoTN_bo7.BO7_GetAngleBetweenEntities(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.GetDistanceToPlayerX_no4"/>.</summary>
    public static void RNO4_GetDistanceToPlayerX(CpuContext c, IMemory m) => SoTN_no4.GetDistanceToPlayerX_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.GetNormalizedAngle_no4"/>.</summary>
    public static void RNO4_GetNormalizedAngle(CpuContext c, IMemory m) => SoTN_no4.GetNormalizedAngle_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.GetSideToPlayer_no4"/>.</summary>
    public static void RNO4_GetSideToPlayer(CpuContext c, IMemory m) => SoTN_no4.GetSideToPlayer_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.InitializeEntity_no4"/>.</summary>
    public static void RNO4_InitializeEntity(CpuContext c, IMemory m) => SoTN_no4.InitializeEntity_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.PreventEntityFromRespawning_no4"/>.</summary>
    public static void RNO4_PreventEntityFromRespawning(CpuContext c, IMemory m) => SoTN_no4.PreventEntityFromRespawning_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.UnkCollisionFunc_no4"/>.</summary>
    public static void RNO4_UnkCollisionFunc(CpuContext c, IMemory m) => SoTN_no4.UnkCollisionFunc_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.UnkCollisionFunc2_no4"/>.</summary>
    public static void RNO4_UnkCollisionFunc2(CpuContext c, IMemory m) => SoTN_no4.UnkCollisionFunc2_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.UnkCollisionFunc3_no4"/>.</summary>
    public static void RNO4_UnkCollisionFunc3(CpuContext c, IMemory m) => SoTN_no4.UnkCollisionFunc3_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.UnkEntityFunc0_no4"/>.</summary>
    public static void RNO4_UnkEntityFunc0(CpuContext c, IMemory m) => SoTN_no4.UnkEntityFunc0_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.SetStep_no4"/>; its callers use it as that helper.</summary>
    public static void func_801CE23C(CpuContext c, IMemory m) => SoTN_no4.SetStep_no4(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.SetSubStep_no4"/>; its callers use it as that helper.</summary>
    public static void func_801CE25C(CpuContext c, IMemory m) => SoTN_no4.SetSubStep_no4(c, m);

}
