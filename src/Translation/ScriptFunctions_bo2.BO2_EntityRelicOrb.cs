/*
 * Runs the relic-orb body only when ScriptMemory.Enabled reports "bo2" enabled for this memory. It
 * returns true when skipped and false after the body has run.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_bo2
{
    public static bool BO2_EntityRelicOrb(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo2", m, false))
        {
            return true;
        }
        BO2_EntityRelicOrb_Body(c, m);
        return false;
    }
}
