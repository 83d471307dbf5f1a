using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Shared helpers this area calls that are the same routines as those of another area: each
/// touches only registers, its arguments, the entity passed in and memory outside the areas' own
/// load range, so it runs the other area's translation.
/// </summary>
public static partial class SoTN_no4
{
    /// <summary>Same routine as <see cref="SoTN_lib.BlinkItem_lib"/>.</summary>
    public static void BlinkItem_no4(CpuContext c, IMemory m) => SoTN_lib.BlinkItem_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.Random_lib"/>.</summary>
    public static void Random_no4(CpuContext c, IMemory m) => SoTN_lib.Random_lib(c, m);

    /// <summary>The widescreen hook runs first; when it returns false the original routine does not run.</summary>
    public static void HitDetection_no4(CpuContext c, IMemory m)
    {
        if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
        HitDetection_no4_Impl(c, m);
    }
}
