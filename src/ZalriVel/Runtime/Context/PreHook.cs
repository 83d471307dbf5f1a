using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime.Context;

/// <summary>Runs a hook in front of a recompiled routine.</summary>
public static class PreHook
{
    /// <summary>Returns whether the original routine should go on after the hook.</summary>
    public static bool Run(Func<CpuContext, IMemory, bool> hook, CpuContext c, IMemory m) => hook(c, m);
}
