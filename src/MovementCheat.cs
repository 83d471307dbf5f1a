using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>The hook point in front of the camera routine func_800F0CD8; it lets the routine run.</summary>
public static class MovementCheat
{
    public static bool PreCamera(CpuContext c, IMemory m) => true;
}
