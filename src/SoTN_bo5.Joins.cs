using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo5
{
    /// <summary>Same routine as <see cref="SoTN_rbo1.RBO1_UnkRecursivePrimFunc1"/>.</summary>
    public static void BO5_UnkRecursivePrimFunc1(CpuContext c, IMemory m) => SoTN_rbo1.RBO1_UnkRecursivePrimFunc1(c, m);

}
