/*
 * Gathers a translation pack's text replacements, grouped by overlay, together with its compiled
 * scripts, recording per-script failures in Errors instead of stopping. Load reads manifest.json,
 * builds one TextCodec and passes the optional strings document, or an empty object, to
 * LoadStrings. It then compiles scripts from the optional scripts folder and finally runs
 * ResolveOverlaps over the writes in Overlays. Script compilation threads one label counter
 * through every script in file order and leaves the next value in NextLabel. Paths named in the
 * manifest go through Resolve, which rejects any that leave the pack root.
 */
using System.Text;
using System.Text.Json;

namespace Recompiled.Translation;

internal sealed record TextWrite(string Key, uint Address, byte[] Original, byte[] Replacement)
{
    internal string Reader { get; init; }
    internal uint[] Pointers { get; init; } = [];
    public bool Relocated { get; init; }
    /// <summary>
    /// A relocated write counts as changed even when its bytes match the original.
    /// </summary>
    public bool Changed => Relocated || !Original.AsSpan().SequenceEqual(Replacement);
}

internal sealed partial class TextPack
{
    internal const uint FirstLabel = 0x80100000;
    internal const string EventsName = "cutscene_events";
    public Dictionary<string, List<TextWrite>> Overlays { get; } = new(StringComparer.OrdinalIgnoreCase);
    public List<string> Errors { get; } = [];
    public List<ScriptWrite> Scripts { get; } = [];
    internal uint NextLabel { get; private set; }
    public int StringCount { get; private set; }
    public int ScriptCount { get; private set; }
    public static TextPack Load(string root)
    {
        var pack = new TextPack();
        using var manifest = JsonDocument.Parse(File.ReadAllText(Path.Combine(root, "manifest.json")));
        var codec = new TextCodec(root);
        manifest.RootElement.TryGetProperty("overlays", out var overlays);
        using var strings = manifest.RootElement.TryGetProperty("strings", out var stringsKey)
            ? JsonDocument.Parse(File.ReadAllText(Resolve(root, stringsKey.GetString()!)))
            : JsonDocument.Parse("{}");
        pack.LoadStrings(strings.RootElement, codec);
        if (manifest.RootElement.TryGetProperty("scripts", out var scriptsKey))
            pack.LoadScripts(Resolve(root, scriptsKey.GetString()!), overlays, codec);
        pack.ResolveOverlaps();
        return pack;
    }
    void LoadScripts(string folder, JsonElement overlays, TextCodec codec)
    {
        var label = FirstLabel;
        if (!Directory.Exists(folder)) { NextLabel = label; return; }
        // Files are processed in ordinal name order and split at the first underscore, so
        // st0_intro_a.yaml gives overlay st0 and name intro_a; names without an underscore only
        // add an error.
        var entries = Directory.EnumerateFiles(folder, "*.yaml").Order(StringComparer.Ordinal)
            .Select(file => (file, parts: Path.GetFileNameWithoutExtension(file).Split('_', 2))).ToList();
        foreach (var (file, parts) in entries.Where(entry => entry.parts.Length != 2))
            Errors.Add(Path.GetFileName(file) + ": script files must be named <overlay>_<name>.yaml.");
        foreach (var overlayGroup in entries.Where(entry => entry.parts.Length == 2).GroupBy(entry => entry.parts[0]))
        {
            var overlay = overlayGroup.Key;
            ScriptEvents? overlayEvents = null;
            // Each overlay's events file is loaded once and skipped in the loop below. If it
            // fails, the error is recorded and that overlay's scripts compile with null events.
            try { overlayEvents = TranslationBindings.Events(overlay, Path.Combine(folder, overlay + "_" + EventsName + ".yaml")); }
            catch (InvalidDataException e) { Errors.Add($"{overlay}:{EventsName}: {e.Message}"); }
            foreach (var (file, parts) in overlayGroup)
            {
                if (parts[1] == EventsName) continue;
                var source = overlay + ":" + parts[1];
                // Only the exception types in the filter below become errors for this script;
                // others propagate out of Load. ScriptCount counts only scripts that succeed.
                try
                {
                    var area = overlays.GetProperty(overlay);
                    var baseAddress = area.GetProperty("base").GetUInt32();
                    var loadOffset = area.GetProperty("loadOffset").GetInt32();
                    var binding = TranslationBindings.Script(source);
                    var address = binding?.Address ?? baseAddress;
                    var document = ScriptYaml.Read(File.ReadAllText(file), "script");
                    // label is passed by reference so each script continues numbering where the
                    // previous one stopped.
                    var compiled = ScriptData.Compile(source, overlay, binding?.Kind ?? "dialogue", document, address, binding?.Original ?? [], overlayEvents, codec, ref label);
                    // The end address is base plus end minus loadOffset; for base 0x80180000, end
                    // 0x5000 and loadOffset 0x1000 it is 0x80184000. The script's original bytes
                    // must fit between base and that address, and the ulong sum avoids wrapping.
                    var end = checked(baseAddress + (uint)(area.GetProperty("end").GetInt32() - loadOffset));
                    if (compiled.Address < baseAddress || (ulong)compiled.Address + (uint)compiled.Original.Length > end)
                        throw new InvalidDataException("script is outside its overlay!");
                    Scripts.Add(compiled);
                    ScriptCount++;
                }
                catch (Exception e) when (e is InvalidDataException or KeyNotFoundException or FormatException or OverflowException or IOException or EncoderFallbackException)
                { Errors.Add(source + ": " + e.Message); }
            }
        }
        NextLabel = label;
    }
    void ResolveOverlaps()
    {
        foreach (var writes in Overlays.Values)
        {
            var ordered = writes.OrderBy(write => write.Address).ToArray();
            for (var i = 0; i < ordered.Length; i++)
                for (var j = i + 1; j < ordered.Length && (long)ordered[j].Address < (long)ordered[i].Address + ordered[i].Replacement.Length; j++)
                {
                    var first = ordered[i];
                    var second = ordered[j];
                    if (first.Relocated || second.Relocated || (!first.Changed && !second.Changed)) continue;
                    // For a write at 0x100 of 8 bytes and one at 0x104 of 6 bytes, finish is 0x108
                    // and addresses 0x104–0x107 are compared.
                    var finish = Math.Min(first.Address + first.Replacement.Length, second.Address + second.Replacement.Length);
                    for (var address = second.Address; address < finish; address++)
                        if (first.Replacement[(int)(address - first.Address)] != second.Replacement[(int)(address - second.Address)])
                        {
                            // On the first differing byte both writes need pointers to be marked
                            // relocated. Both the list and the sorted copy are updated, so later
                            // pairs see the flag and skip them.
                            if (first.Pointers.Length == 0 || second.Pointers.Length == 0)
                                throw new InvalidDataException($"Conflicting overlapping texts: {first.Key} and {second.Key}.");
                            writes[writes.IndexOf(first)] = ordered[i] = first with { Relocated = true };
                            writes[writes.IndexOf(second)] = ordered[j] = second with { Relocated = true };
                            break;
                        }
                }
        }
    }
    void Add(string overlay, TextWrite write)
    {
        // Creates the overlay's list on first use; overlay names compare case-insensitively.
        if (!Overlays.TryGetValue(overlay, out var writes)) Overlays.Add(overlay, writes = []);
        writes.Add(write);
    }
    static string Resolve(string root, string path)
    {
        // Appending a separator keeps a sibling such as root2 from passing the prefix check, and
        // '..' segments are resolved before comparing.
        var full = Path.GetFullPath(root) + Path.DirectorySeparatorChar;
        var resolved = Path.GetFullPath(Path.Combine(root, path));
        return resolved.StartsWith(full, StringComparison.Ordinal) ? resolved : throw new InvalidDataException("Text path is outside the pack.");
    }
}
