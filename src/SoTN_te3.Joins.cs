using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te3
{
    /// <summary>Same routine as <see cref="SoTN_are.AllocEntity_are"/>.</summary>
    public static void TE3_AllocEntity(CpuContext c, IMemory m) => SoTN_are.AllocEntity_are(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.CreateEntityFromCurrentEntity_bo0"/>.</summary>
    public static void TE3_CreateEntityFromCurrentEntity(CpuContext c, IMemory m) => SoTN_bo0.CreateEntityFromCurrentEntity_bo0(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_FallEntity"/>.</summary>
    public static void TE3_FallEntity(CpuContext c, IMemory m) => SoTN_bo0.BO0_FallEntity(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_GetAngleBetweenEntitiesShifted"/>.</summary>
    public static void TE3_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m) => SoTN_bo0.BO0_GetAngleBetweenEntitiesShifted(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_Ratan2Shifted"/>.</summary>
    public static void TE3_Ratan2Shifted(CpuContext c, IMemory m) => SoTN_bo0.BO0_Ratan2Shifted(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo7.BO7_SetEntityVelocityFromAngle"/>.</summary>
    public static void TE3_SetEntityVelocityFromAngle(CpuContext c, IMemory m) => SoTN_bo7.BO7_SetEntityVelocityFromAngle(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_UnkCollisionFunc2"/>.</summary>
    public static void TE3_UnkCollisionFunc2(CpuContext c, IMemory m) => SoTN_bo0.BO0_UnkCollisionFunc2(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo2.BO2_UnkCollisionFunc3"/>.</summary>
    public static void TE3_UnkCollisionFunc3(CpuContext c, IMemory m) => SoTN_bo2.BO2_UnkCollisionFunc3(c, m);
}
