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

    /// <summary>The pack's clips, checked by Read, have no sound output to be played on.</summary>
    internal static void Load(Dictionary<int, string> clips, IMemory? memory) { }

    /// <summary>
    /// Runs before the CD sound command. There is no sound output to play a pack's clip on, so the
    /// original command always goes on.
    /// </summary>
    public static bool StartVoice(CpuContext c, IMemory m)
    {
        GameLanguage.EnsureLoaded();
        return true;
    }
}
