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
    private const uint VoiceIndexAddr = 0x80139064, CdStepAddr = 0x8013AE80;
    private static Dictionary<int, string> _clips = new();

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

    /// <summary>The pack's clips, checked by Read, become the ones StartVoice plays.</summary>
    internal static void Load(Dictionary<int, string> clips, IMemory? memory) => _clips = clips;

    /// <summary>
    /// Runs before the CD sound command. When the command is about to start (step 0, where it reads
    /// the index) and the active pack has a clip for the index, the clip goes to the sound output
    /// and the command leaves the queue as an abandoned one does, without the original running.
    /// </summary>
    public static bool StartVoice(CpuContext c, IMemory m)
    {
        GameLanguage.EnsureLoaded();
        if (m.ReadU8(CdStepAddr) != 0 || !_clips.TryGetValue(m.ReadU16(VoiceIndexAddr), out var clip)) return true;
        SoundOutput.Play(clip);
        SoTN_dra.AdvanceCdSoundCommandQueue(c, m);
        return false;
    }
}
