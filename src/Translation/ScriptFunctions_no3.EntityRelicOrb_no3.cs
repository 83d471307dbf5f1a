/*
 * Runs the EntityRelicOrb_no3 body only when ScriptMemory.Enabled accepts "no3" for this memory.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

namespace Recompiled.Translation {
public static partial class ScriptFunctions_no3 {

public static bool EntityRelicOrb_no3(CpuContext c, IMemory m) {
    if (!ScriptMemory.Enabled("no3", m, false)){
        // Returns true only when the body is skipped.
        return true;
    }
    EntityRelicOrb_no3_Body(c, m);
    return false;
}
}
}
