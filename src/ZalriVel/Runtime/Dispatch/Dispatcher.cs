using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime.Dispatch;

/// <summary>
/// Routes a call to an original code address to the recompiled routine that replaces it. Every
/// overlay's table is registered by name; an overlay's routines are reachable once it is loaded,
/// and a later overlay loaded over the same addresses replaces the earlier one.
/// </summary>
public static class Dispatcher
{
    private static readonly Dictionary<string, IOverlay> overlays = new(StringComparer.OrdinalIgnoreCase);
    private static readonly List<string> active = [];

    /// <summary>Every registered overlay, by name.</summary>
    public static IReadOnlyDictionary<string, IOverlay> Overlays => overlays;

    /// <summary>The loaded overlays, oldest first: the last one covering an address wins.</summary>
    public static IReadOnlyList<string> ActiveNames => active;

    /// <summary>Raised after an overlay's image is in memory and its routines are reachable.</summary>
    public static event Action<IOverlay>? Loaded;

    public static void Register(string name, IOverlay overlay)
    {
        if (!overlays.TryAdd(name, overlay))
            throw new InvalidOperationException($"overlay '{name}' is registered twice");
    }

    /// <summary>Reads the overlay's image from disc at its LbaStart into Base, then makes it active.</summary>
    public static void Load(string name)
    {
        var overlay = Get(name);
        var cd = Runtime.Mem is PSMemory ps ? ps.Cd : null;
        if (cd == null) throw new InvalidOperationException($"overlay '{name}' can't be loaded: no disc is attached");
        cd.ReadSectors(overlay.LbaStart, overlay.Base, overlay.Size);
        Activate(name);
    }

    /// <summary>
    /// Makes an overlay whose bytes are already in memory reachable, dropping any overlay loaded
    /// earlier at the same base address.
    /// </summary>
    public static void Activate(string name)
    {
        var overlay = Get(name);
        active.RemoveAll(n => n.Equals(name, StringComparison.OrdinalIgnoreCase) || overlays[n].Base == overlay.Base);
        active.Add(overlay.Name);
        Loaded?.Invoke(overlay);
    }

    /// <summary>
    /// A read by the game whose first sector is <paramref name="lba"/> activates the overlay whose
    /// image starts there, wherever the sectors land: the game may read them into a staging buffer
    /// and copy them to the overlay's Base later. No two overlays start at the same sector.
    /// </summary>
    public static void Read(int lba)
    {
        foreach (var (name, o) in overlays)
            if (o.LbaStart == lba) Activate(name);
    }

    /// <summary>Forgets every loaded overlay (the registrations stay).</summary>
    public static void Reset() => active.Clear();

    /// <summary>Runs the routine that starts at <paramref name="func"/> in a loaded overlay.</summary>
    public static void Call(CpuContext context, IMemory memory, uint func)
    {
        if (!TryFind(func, out var routine))
            throw new InvalidOperationException(
                $"no recompiled routine at 0x{func:X8} (called from 0x{context.RA:X8}; loaded: {string.Join(", ", active)})");
        routine(context, memory);
    }

    /// <summary>The same call with the address computed as a ulong: the low 32 bits count.</summary>
    public static void Call(CpuContext context, IMemory memory, ulong func) => Call(context, memory, (uint)func);

    /// <summary>
    /// Finds the routine at an address, looking in the most recently loaded overlay first. The BIOS
    /// vectors 0xA0, 0xB0 and 0xC0 reach the runtime's BIOS.
    /// </summary>
    public static bool TryFind(uint address, out Action<CpuContext, IMemory> routine)
    {
        uint key = address & 0x1FFFFFFF | 0x80000000;
        for (int i = active.Count - 1; i >= 0; i--)
        {
            var o = overlays[active[i]];
            // A table with no size (main) is resident: its keys are reachable wherever they lie.
            if ((o.Size == 0 || key - o.Base < o.Size) && o.Functions.TryGetValue(key, out routine!)) return true;
        }
        switch (address & 0x1FFFFFFF)
        {
            // The BIOS function vectors: the function number is in T1.
            case 0xA0: routine = biosA0; return true;
            case 0xB0: routine = biosB0; return true;
            case 0xC0: routine = biosC0; return true;
        }
        routine = null!;
        return false;
    }

    private static readonly Action<CpuContext, IMemory> biosA0 = (c, m) => Bios.Bios.CallA0(c, m);
    private static readonly Action<CpuContext, IMemory> biosB0 = (c, m) => Bios.Bios.CallB0(c, m);
    private static readonly Action<CpuContext, IMemory> biosC0 = (c, m) => Bios.Bios.CallC0(c, m);

    private static IOverlay Get(string name) =>
        overlays.TryGetValue(name, out var o) ? o : throw new KeyNotFoundException($"no overlay named '{name}' is registered");
}
