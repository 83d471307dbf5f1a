namespace Recompiled.Translation;

/// <summary>
/// An empty Original counts as changed, so such writes always claim their memory.
/// </summary>
internal sealed record ScriptWrite(
    string Key, string Overlay, uint Address, byte[] Original, byte[] Replacement,
    Dictionary<uint, int> Labels)
{
    // String patches claim only memory whose bytes this pack actually changed.
    public bool Changed => Original.Length == 0 || !Original.AsSpan().SequenceEqual(Replacement);
    internal Dictionary<int, int> Glyphs { get; init; } = new();
}
