using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Hook points around the save-data routines (A0 is the save record; for a store A1 is the slot)
/// and after InitStatsAndGear. The save hooks hand the record to <see cref="SaveLoadManager"/>;
/// none of them stops the original routine.
/// </summary>
public static class GameHooks
{
    /// <summary>The record (A0) of the save routine running now: the routines reuse A0 on the way.</summary>
    private static uint record;

    public static bool PreApplySaveData(CpuContext c, IMemory m) { record = c.A0; return true; }

    /// <summary>After a restore; V0 is 0 when the record was applied.</summary>
    public static void OnApplySaveData(CpuContext c, IMemory m)
    {
        if (c.V0 == 0) SaveLoadManager.Applied(m, record);
    }

    public static bool PreStoreSaveData(CpuContext c, IMemory m) { record = c.A0; return true; }

    /// <summary>After a store of the record the routine built.</summary>
    public static void OnStoreSaveData(CpuContext c, IMemory m) => SaveLoadManager.Stored(m, record);

    public static void OnInitStatsAndGear(CpuContext c, IMemory m) { }
}
