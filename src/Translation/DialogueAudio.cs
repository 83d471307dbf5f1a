using System.Text.Json;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

/// <summary>
/// A pack's voice clips: the manifest's "audio" object maps a CD voice index (the halfword the CD
/// sound routine reads at 0x80139064) to a file in the pack.
/// </summary>
public static class DialogueAudio
{
    private const uint RequestedIndexAddr = 0x80139064;
    private const uint StepAddr = 0x8013AE80;
    private static Dictionary<int, string> _clips = new();

    /// <summary>The clip the game asked for last, or null when the pack has none for that index.</summary>
    public static string? Current { get; private set; }

    internal static Dictionary<int, string> Read(string root)
    {
        var clips = new Dictionary<int, string>();
        using var document = JsonDocument.Parse(File.ReadAllText(Path.Combine(root, "manifest.json")));
        if (!document.RootElement.TryGetProperty("audio", out var audio)) return clips;
        var full = Path.GetFullPath(root) + Path.DirectorySeparatorChar;
        foreach (var item in audio.EnumerateObject())
        {
            var path = Path.GetFullPath(Path.Combine(root, item.Value.GetString()!));
            if (!path.StartsWith(full, StringComparison.Ordinal)) throw new InvalidDataException("Audio path is outside the pack.");
            if (!File.Exists(path)) throw new FileNotFoundException($"Voice clip not found: {item.Value.GetString()}");
            clips[int.Parse(item.Name, System.Globalization.CultureInfo.InvariantCulture)] = path;
        }
        return clips;
    }

    /// <summary>Replaces the clips; a clip chosen under the previous pack is forgotten.</summary>
    internal static void Load(Dictionary<int, string> clips, IMemory? memory)
    {
        _clips = clips;
        Current = null;
    }

    /// <summary>
    /// Runs before the CD sound command. At step 0, where the command takes the requested index,
    /// the pack's clip for that index becomes Current. There is no sound output to play it on, so
    /// the original command always goes on.
    /// </summary>
    public static bool StartVoice(CpuContext c, IMemory m)
    {
        GameLanguage.EnsureLoaded();
        if (m.ReadU8(StepAddr) == 0) Current = _clips.GetValueOrDefault(m.ReadU16(RequestedIndexAddr));
        return true;
    }
}
