using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime.Context;

/// <summary>Runs a hook in front of a recompiled routine.</summary>
public static class PreHook
{
    /// <summary>Returns whether the original routine should go on after the hook.</summary>
    public static bool Run(Func<CpuContext, IMemory, bool> hook, CpuContext c, IMemory m) => hook(c, m);

    /// <summary>Runs a hook that only prepares; the original routine always goes on.</summary>
    public static bool Run(Action<CpuContext, IMemory> hook, CpuContext c, IMemory m)
    {
        hook(c, m);
        return true;
    }
}
