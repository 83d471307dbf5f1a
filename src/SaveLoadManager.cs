using System.Security.Cryptography;
using System.Text.Json;
using ZalriVel.Runtime.Config;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Keeps, for each save record written during a randomized run, the <see cref="SaveStamp"/> of that
/// run (in the "rando.saves" setting), and applies it again when that record is loaded, so a
/// randomized save comes back randomized.
/// </summary>
public static class SaveLoadManager
{
    /// <summary>The Font Awesome 6 "shuffle" icon shown with randomizer notices.</summary>
    public const string RandomIcon = "\uF074";

    /// <summary>A record's header, title, icon and the game state up to its check word (bytes 0-567) name it.</summary>
    private const int RecordKeyLength = 568;

    private static readonly Option<string> saves = Options.String("rando.saves", "{}");
    private static bool registered;

    /// <summary>The stamp of the randomization applied this session, or null.</summary>
    public static SaveStamp? Current { get; private set; }

    /// <summary>Turns on the keeping and restoring of stamps through the save-data hooks.</summary>
    public static void Register() => registered = true;

    public static void MarkApplied(SaveStamp stamp) => Current = stamp;

    /// <summary>After a save record was built at <paramref name="record"/>.</summary>
    public static void Stored(IMemory m, uint record)
    {
        if (!registered) return;
        var all = Load();
        if (Current is null) all.Remove(Key(m, record));
        else all[Key(m, record)] = Current;
        saves.Value = JsonSerializer.Serialize(all);
    }

    /// <summary>After the save record at <paramref name="record"/> was restored into game memory.</summary>
    public static void Applied(IMemory m, uint record)
    {
        if (!registered || Current is not null || !Load().TryGetValue(Key(m, record), out var stamp)) return;
        stamp.ToRandomizer();
        Randomizer.RandomizeSeed(false);
    }

    private static Dictionary<string, SaveStamp> Load() =>
        JsonSerializer.Deserialize<Dictionary<string, SaveStamp>>(saves.Value) ?? [];

    private static string Key(IMemory m, uint record)
    {
        var bytes = new byte[RecordKeyLength];
        for (int i = 0; i < bytes.Length; i++) bytes[i] = m.ReadU8(record + (uint)i);
        return Convert.ToHexString(SHA256.HashData(bytes));
    }
}
