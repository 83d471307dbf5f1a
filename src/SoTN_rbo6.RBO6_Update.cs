/*
 * Runs the widescreen pre-hook before the entity update. When PreHook.Run returns false the update
 * is skipped; otherwise RBO6_Update_Impl runs with the same context and memory.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static unsafe partial class SoTN_rbo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_Update(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) { return; }
            RBO6_Update_Impl(c, m);
        }
    }
}
