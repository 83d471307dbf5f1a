/*
 * Runs the widescreen transparent-water pre-hook first and calls EntityTransparentWater_np3_Impl
 * only when PreHook.Run returns true.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
namespace Recompiled;

public static partial class SoTN_np3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityTransparentWater_np3(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.TransparentWaterWide_np3Hook, c, m)) { return; }
        EntityTransparentWater_np3_Impl(c, m);
    }
}
