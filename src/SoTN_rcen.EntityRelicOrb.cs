using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcen {
    /// <summary>
    /// The table's entry for the relic orb: the scripted pre-hook runs first, as in the other stages,
    /// and when it returns false the orb's own update is skipped for this call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCEN_EntityRelicOrb(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_rcen.RCEN_EntityRelicOrb, c, m)) return;
        RCEN_EntityRelicOrb_Impl(c, m);
    }
}
