using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Hook in front of a cutscene routine. Nothing describes what it changes, so it lets the original
/// routine run.
/// </summary>
public static class RichterCutscenePatch
{
    public static bool ForceCenter(CpuContext c, IMemory m) => true;
}
