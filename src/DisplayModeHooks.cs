using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Notes which display layout the game last set up (stage, cut-scene, menu or title) in
/// <see cref="Current"/>; each hook then lets the game's routine run.
/// </summary>
public static class DisplayModeHooks
{
    public static DisplayMode Current { get; private set; }

    public static bool PreStageDisplayBuffer(CpuContext c, IMemory m) => Set(DisplayMode.Stage);
    public static bool PreCgiDisplayBuffer(CpuContext c, IMemory m) => Set(DisplayMode.Cutscene);
    public static bool PreMenuDisplayBuffer(CpuContext c, IMemory m) => Set(DisplayMode.Menu);
    public static bool PreTitleDisplayBuffer(CpuContext c, IMemory m) => Set(DisplayMode.Title);

    private static bool Set(DisplayMode mode)
    {
        Current = mode;
        return true;
    }
}
