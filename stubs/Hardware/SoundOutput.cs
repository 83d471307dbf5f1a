// Stand-in: the host's sound output, which plays a translation pack's voice clips beside the
// sound chip. No audio is made; each clip handed over is recorded, in order.
namespace Recompiled.Translation;

/// <summary>Plays sound files on the host.</summary>
public static class SoundOutput
{
    private static readonly List<string> played = new();

    /// <summary>The files handed to Play, oldest first.</summary>
    public static IReadOnlyList<string> Played => played;

    /// <summary>Starts a sound file; nothing is heard.</summary>
    public static void Play(string path) => played.Add(path);
}
