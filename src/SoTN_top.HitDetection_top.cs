using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_top
    {
        /// <summary>
        /// Runs the widescreen hook before the stage's hit detection. When the hook returns false, the
        /// hit detection is skipped for that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_top(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
            HitDetection_top_Impl(c, m);
        }
    }
}
