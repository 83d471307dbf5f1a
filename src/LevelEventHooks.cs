using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>Hook points around the room-layer setup routines; the pre-hooks let the setup run.</summary>
public static class LevelEventHooks
{
    public static bool PreForegroundLayer(CpuContext c, IMemory m) => true;
    public static void PostForegroundLayer(CpuContext c, IMemory m) { }
    public static bool PreBackgroundLayer(CpuContext c, IMemory m) => true;
    public static void PostBackgroundLayer(CpuContext c, IMemory m) { }
    public static bool PreLoadRoomLayer(CpuContext c, IMemory m) => true;
    public static void PostLoadRoomLayer(CpuContext c, IMemory m) { }
}
