using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz0
{
    /// <summary>Same routine as <see cref="SoTN_nz0.CollectDummy_nz0"/>.</summary>
    public static void CollectDummy_rnz0(CpuContext c, IMemory m) => SoTN_nz0.CollectDummy_nz0(c, m);

    /// <summary>Same routine as <see cref="SoTN_nz0.CollectHeartVessel_nz0"/>.</summary>
    public static void CollectHeartVessel_rnz0(CpuContext c, IMemory m) => SoTN_nz0.CollectHeartVessel_nz0(c, m);

    /// <summary>Same routine as <see cref="SoTN_nz0.CollectLifeVessel_nz0"/>.</summary>
    public static void CollectLifeVessel_rnz0(CpuContext c, IMemory m) => SoTN_nz0.CollectLifeVessel_nz0(c, m);

    /// <summary>Same routine as <see cref="SoTN_nz0.PrimDecreaseBrightness_nz0"/>.</summary>
    public static void PrimDecreaseBrightness_rnz0(CpuContext c, IMemory m) => SoTN_nz0.PrimDecreaseBrightness_nz0(c, m);

    /// <summary>Same routine as <see cref="SoTN_nz0.PrimResetNext_nz0"/>.</summary>
    public static void PrimResetNext_rnz0(CpuContext c, IMemory m) => SoTN_nz0.PrimResetNext_nz0(c, m);

    /// <summary>Same routine as <see cref="SoTN_nz0.UnkCollisionFunc5_nz0"/>.</summary>
    public static void UnkCollisionFunc5_rnz0(CpuContext c, IMemory m) => SoTN_nz0.UnkCollisionFunc5_nz0(c, m);

    /// <summary>Same routine as <see cref="SoTN_nz0.UnkPolyFunc0_nz0"/>.</summary>
    public static void UnkPolyFunc0_rnz0(CpuContext c, IMemory m) => SoTN_nz0.UnkPolyFunc0_nz0(c, m);

    /// <summary>Same routine as <see cref="SoTN_nz0.UnkPolyFunc2_nz0"/>.</summary>
    public static void UnkPolyFunc2_rnz0(CpuContext c, IMemory m) => SoTN_nz0.UnkPolyFunc2_nz0(c, m);

}
