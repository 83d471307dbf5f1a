using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Hooks in front of boss and stage routines. Nothing describes what each fix changes, so each
/// lets the original routine run.
/// </summary>
public static class FunctionFixes
{
    public static bool OlroxExploFix(CpuContext c, IMemory m) => true;
    public static bool MinotaurAndWerewolfFix(CpuContext c, IMemory m) => true;
    public static bool ScyllaDoorFix(CpuContext c, IMemory m) => true;
    public static bool ClockCollisionFix(CpuContext c, IMemory m) => true;
}
