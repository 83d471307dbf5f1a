using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>The hook point in front of func_800F2860; it lets the routine run.</summary>
public static class FairySongPatch
{
    public static bool RestoreNocturne(CpuContext c, IMemory m) => true;
}
