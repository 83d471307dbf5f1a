using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo5
{
    /// <summary>Same routine as <see cref="SoTN_rbo1.RBO1_UnkRecursivePrimFunc1"/>.</summary>
    public static void BO5_UnkRecursivePrimFunc1(CpuContext c, IMemory m) => SoTN_rbo1.RBO1_UnkRecursivePrimFunc1(c, m);

    /// <summary>The widescreen hook runs first; when it returns false the original routine does not run.</summary>
    public static void BO5_HitDetection(CpuContext c, IMemory m)
    {
        if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
        BO5_HitDetection_Impl(c, m);
    }
}
