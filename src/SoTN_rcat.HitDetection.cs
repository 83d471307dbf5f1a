using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rcat {
        /// <summary>
        /// The table's entry for the hit pass: WidescreenPatch.HitDetectionWide runs first, as in every
        /// other stage, and when it returns false the frame's hit pass is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_rcat(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
            HitDetection_rcat_Impl(c, m);
        }
    }
}
