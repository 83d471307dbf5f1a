using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_lib
{
#if false // Left out of the build (see README): needs EntityRelicOrb_lib_Body, itself left out
    /// <summary>
    /// True lets the original routine run; false suppresses it.
    /// </summary>
    public static bool EntityRelicOrb_lib(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("lib", m, false))
            return true;

        EntityRelicOrb_lib_Body(c, m);
        return false;
    }
#endif
}
