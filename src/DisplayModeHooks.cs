using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// The hooks in front of the routines that set up a display layout (stage, cut-scene, menu or
/// title); each lets the game's routine run.
/// </summary>
public static class DisplayModeHooks
{
    public static bool PreStageDisplayBuffer(CpuContext c, IMemory m) => true;
    public static bool PreCgiDisplayBuffer(CpuContext c, IMemory m) => true;
    public static bool PreMenuDisplayBuffer(CpuContext c, IMemory m) => true;
    public static bool PreTitleDisplayBuffer(CpuContext c, IMemory m) => true;
}
