/*
 * Runs func_801AF774_Body only when ScriptMemory.Enabled allows it for "st0".
 */
namespace Recompiled.Translation {
    public static partial class ScriptFunctions_st0 {
        public static bool func_801AF774(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            if (!global::Recompiled.Translation.ScriptMemory.Enabled("st0", m, false)) {
                return true;
            }
            func_801AF774_Body(c, m);
            // Returns false after the body runs, and true when it was skipped.
            return false;
        }
    }
}
