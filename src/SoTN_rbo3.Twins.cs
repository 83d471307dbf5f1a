using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo3
{

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_BlitChar"/>.</summary>
    public static void BlitChar_rbo3(CpuContext c, IMemory m) => SoTN_bo0.BO0_BlitChar(c, m);

    /// <summary>Same routine as <see cref="SoTN_are.CollectDummy_are"/>.</summary>
    public static void CollectDummy_rbo3(CpuContext c, IMemory m) => SoTN_are.CollectDummy_are(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_CollectHeartVessel"/>.</summary>
    public static void CollectHeartVessel_rbo3(CpuContext c, IMemory m) => SoTN_bo0.BO0_CollectHeartVessel(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_CollectLifeVessel"/>.</summary>
    public static void CollectLifeVessel_rbo3(CpuContext c, IMemory m) => SoTN_bo0.BO0_CollectLifeVessel(c, m);

    /// <summary>Same routine as <see cref="SoTN_rbo1.RBO1_UnkRecursivePrimFunc1"/>.</summary>
    public static void UnkRecursivePrimFunc1_rbo3(CpuContext c, IMemory m) => SoTN_rbo1.RBO1_UnkRecursivePrimFunc1(c, m);
}
