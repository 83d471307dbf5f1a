/*
 * Gives the widescreen hit-detection pre-hook the first turn, and runs the regular implementation
 * only when PreHook.Run returns true.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_HitDetection(CpuContext c, IMemory _memory)
        {
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, _memory))
                return;
            BO1_HitDetection_Impl(c, _memory);
        }
    }
}
