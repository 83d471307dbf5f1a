using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_lib
{
    /// <summary>Runs the entity message box body when script memory for
    /// "lib" is enabled. Returns true when it is not enabled.</summary>
    public static bool EntityMessageBox_lib(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("lib", m, false))
        {
            // True hands control back to the original message-box routine.
            return true;
        }
        EntityMessageBox_lib_Body(c, m);
        // False means the replacement ran, so the original is skipped.
        return false;
    }
}
