using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno3
{
    /// <summary>Same routine as <see cref="SoTN_no3.AdjustValueWithinThreshold_no3"/>.</summary>
    public static void RNO3_AdjustValueWithinThreshold(CpuContext c, IMemory m) => SoTN_no3.AdjustValueWithinThreshold_no3(c, m);

    /// <summary>Same routine as <see cref="SoTN_no3.AllocEntity_no3"/>.</summary>
    public static void RNO3_AllocEntity(CpuContext c, IMemory m) => SoTN_no3.AllocEntity_no3(c, m);

    /// <summary>Same routine as <see cref="SoTN_no3.CollectHeartVessel_no3"/>.</summary>
    public static void RNO3_CollectHeartVessel(CpuContext c, IMemory m) => SoTN_no3.CollectHeartVessel_no3(c, m);

    /// <summary>Same routine as <see cref="SoTN_no3.CollectLifeVessel_no3"/>.</summary>
    public static void RNO3_CollectLifeVessel(CpuContext c, IMemory m) => SoTN_no3.CollectLifeVessel_no3(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo7.BO7_GetAngleBetweenEntitiesShifted"/>.</summary>
    public static void RNO3_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m) => SoTN_bo7.BO7_GetAngleBetweenEntitiesShifted(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo7.BO7_GetAnglePointToEntity"/>.</summary>
    public static void RNO3_GetAnglePointToEntity(CpuContext c, IMemory m) => SoTN_bo7.BO7_GetAnglePointToEntity(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo7.BO7_GetAnglePointToEntityShifted"/>.</summary>
    public static void RNO3_GetAnglePointToEntityShifted(CpuContext c, IMemory m) => SoTN_bo7.BO7_GetAnglePointToEntityShifted(c, m);

    /// <summary>Same routine as <see cref="SoTN_no3.GetNormalizedAngle_no3"/>.</summary>
    public static void RNO3_GetNormalizedAngle(CpuContext c, IMemory m) => SoTN_no3.GetNormalizedAngle_no3(c, m);

    /// <summary>Same routine as <see cref="SoTN_no3.InitializeEntity_no3"/>.</summary>
    public static void RNO3_InitializeEntity(CpuContext c, IMemory m) => SoTN_no3.InitializeEntity_no3(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo7.BO7_Ratan2Shifted"/>.</summary>
    public static void RNO3_Ratan2Shifted(CpuContext c, IMemory m) => SoTN_bo7.BO7_Ratan2Shifted(c, m);

    /// <summary>Same routine as <see cref="SoTN_no3.UnkCollisionFunc_no3"/>.</summary>
    public static void RNO3_UnkCollisionFunc(CpuContext c, IMemory m) => SoTN_no3.UnkCollisionFunc_no3(c, m);

    /// <summary>Same routine as <see cref="SoTN_no3.UnkEntityFunc0_no3"/>.</summary>
    public static void RNO3_UnkEntityFunc0(CpuContext c, IMemory m) => SoTN_no3.UnkEntityFunc0_no3(c, m);

    /// <summary>Same routine as <see cref="SoTN_no3.SetStep_no3"/>; its callers use it as that helper.</summary>
    public static void func_801B7F08(CpuContext c, IMemory m) => SoTN_no3.SetStep_no3(c, m);

    /// <summary>Same routine as <see cref="SoTN_no4.SetSubStep_no4"/>; its callers use it as that helper.</summary>
    public static void func_801B7F28(CpuContext c, IMemory m) => SoTN_no4.SetSubStep_no4(c, m);
}
