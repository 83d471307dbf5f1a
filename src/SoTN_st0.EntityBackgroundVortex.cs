/*
 * Runs two widescreen pre-hooks in order before EntityBackgroundVortex_Impl; a false result from
 * either one returns at once and skips everything after it.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_st0 {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBackgroundVortex(CpuContext c, IMemory m) {
            if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.VortexWideHook, c, m)) {
                return;
            }
            // MarkVortexUp runs only if VortexWideHook returned true.
            if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.MarkVortexUp, c, m)) {
                return;
            }
            EntityBackgroundVortex_Impl(c, m);
        }
    }
}
