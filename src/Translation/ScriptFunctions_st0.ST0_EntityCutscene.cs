/*
 * Runs the st0 cutscene entity body only when ScriptMemory.Enabled allows it.
 */
namespace Recompiled.Translation;

/* Static bodies, converted from the script. */

public static partial class ScriptFunctions_st0
{
    public static bool ST0_EntityCutscene(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        if (!ScriptMemory.Enabled("st0", m, true))
        {
            // Returns true when disabled and skips the body; returns false after the body runs.
            return true;
        }
        ST0_EntityCutscene_Body(c, m);
        return false;
    }
}
