using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te3
{



    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_GetAngleBetweenEntitiesShifted"/>.</summary>
    public static void TE3_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m) => SoTN_bo0.BO0_GetAngleBetweenEntitiesShifted(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_Ratan2Shifted"/>.</summary>
    public static void TE3_Ratan2Shifted(CpuContext c, IMemory m) => SoTN_bo0.BO0_Ratan2Shifted(c, m);
    /// <summary>Same routine as <see cref="SoTN_te1.TE1_AllocEntity"/> (both overlays were built against the same layout of the main program's data).</summary>
    public static void TE3_AllocEntity(CpuContext c, IMemory m) => SoTN_te1.TE1_AllocEntity(c, m);
    /// <summary>Same routine as <see cref="SoTN_te1.TE1_FallEntity"/> (both overlays were built against the same layout of the main program's data).</summary>
    public static void TE3_FallEntity(CpuContext c, IMemory m) => SoTN_te1.TE1_FallEntity(c, m);
    /// <summary>Same routine as <see cref="SoTN_mad.UnkCollisionFunc2_mad"/> (both overlays were built against the same layout of the main program's data).</summary>
    public static void TE3_UnkCollisionFunc2(CpuContext c, IMemory m) => SoTN_mad.UnkCollisionFunc2_mad(c, m);
}
