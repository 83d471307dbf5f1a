using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno1
{
    /// <summary>Same routine as <see cref="SoTN_dai.DestroyEntity_dai"/>.</summary>
    public static void DestroyEntity_rno1(CpuContext c, IMemory m) => SoTN_dai.DestroyEntity_dai(c, m);

    /// <summary>Same routine as <see cref="SoTN_dai.AnimateEntity_dai"/>.</summary>
    public static void RNO1_AnimateEntity(CpuContext c, IMemory m) => SoTN_dai.AnimateEntity_dai(c, m);

    /// <summary>Same routine as <see cref="SoTN_no1.BottomCornerText_no1"/>.</summary>
    public static void RNO1_BottomCornerText(CpuContext c, IMemory m) => SoTN_no1.BottomCornerText_no1(c, m);

    /// <summary>Same routine as <see cref="SoTN_no1.CheckColliderOffsets_no1"/>.</summary>
    public static void RNO1_CheckColliderOffsets(CpuContext c, IMemory m) => SoTN_no1.CheckColliderOffsets_no1(c, m);

    /// <summary>Same routine as <see cref="SoTN_are.DestroyEntitiesFromIndex_are"/>.</summary>
    public static void RNO1_DestroyEntitiesFromIndex(CpuContext c, IMemory m) => SoTN_are.DestroyEntitiesFromIndex_are(c, m);

    /// <summary>Same routine as <see cref="SoTN_rbo0.GetDistanceToPlayerX_rbo0"/>.</summary>
    public static void RNO1_GetDistanceToPlayerX(CpuContext c, IMemory m) => SoTN_rbo0.GetDistanceToPlayerX_rbo0(c, m);

    /// <summary>Same routine as <see cref="SoTN_are.ParanthropusSetStep"/>.</summary>
    public static void RNO1_ParanthropusSetStep(CpuContext c, IMemory m) => SoTN_are.ParanthropusSetStep(c, m);

    /// <summary>Same routine as <see cref="SoTN_wrp.PreventEntityFromRespawning_wrp"/>.</summary>
    public static void RNO1_PreventEntityFromRespawning(CpuContext c, IMemory m) => SoTN_wrp.PreventEntityFromRespawning_wrp(c, m);

    /// <summary>Same routine as <see cref="SoTN_rbo0.UnkAnimFunc_rbo0"/>.</summary>
    public static void RNO1_UnkAnimFunc(CpuContext c, IMemory m) => SoTN_rbo0.UnkAnimFunc_rbo0(c, m);

    /// <summary>Same routine as <see cref="SoTN_rbo0.UnkCollisionFunc3_rbo0"/>.</summary>
    public static void RNO1_UnkCollisionFunc3(CpuContext c, IMemory m) => SoTN_rbo0.UnkCollisionFunc3_rbo0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.MoveEntity_no2"/>; its callers use it as that helper.</summary>
    public static void func_801AC7B8(CpuContext c, IMemory m) => SoTN_no2.MoveEntity_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.GetSideToPlayer_no2"/>; its callers use it as that helper.</summary>
    public static void func_801AC774_rno1(CpuContext c, IMemory m) => SoTN_no2.GetSideToPlayer_no2(c, m);
}
