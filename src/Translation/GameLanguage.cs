using System.Text.Json;
using ZalriVel.Runtime.Bios;
using ZalriVel.Runtime.Config;
using ZalriVel.Runtime.Events;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Modding;

namespace Recompiled.Translation;

public static class GameLanguage
{
    private const string Owner = "translation-pack";
    private const uint CdStepAddr = 0x8006C398;
    private const int TexturePriority = 10000;

    public const string OriginalPack = "";
    public const string DefaultPack = "default";

    public static readonly Option<string> Pack = Options.String("translation.pack", DefaultPack);
    public static string Active { get; private set; } = DefaultPack;
    public static string? Error { get; private set; }
    private sealed record Request(string Id, Task<LanguagePack> Task);
    private static Request? _request;
    private static FontPack? _original;
    private static bool _loaded;
    public static bool Pending => Volatile.Read(ref _request) is not null;
    internal static FontPack Fonts { get; private set; } = new();

    public static void Register()
    {
        LanguagePacks.EnsureRoot();
        TranslationSettings.Register();
        Event.AddListener<RuntimeReadyEvent>(_ => EnsureLoaded());
        Event.AddListener<OverlayLoadedEvent>(overlay => TextPatches.OverlayLoaded(overlay.Name));
        Event.AddListener<VSyncEvent>(Update);
#if false // Left out of the build (see README): needs CornerTextMarks.Combine, which nothing defines
        Event.AddListener<TilemapRenderedEvent>(CornerTextMarks.Combine);
#endif
    }

    public static void Select(string id)
    {
        Error = null;
        Pack.Value = id;
        // Replacing the request drops any earlier read, whose result is never applied. Config
        // keeps the new id before it validates.
        Volatile.Write(ref _request, new Request(id, Task.Run(() => LanguagePacks.Read(id))));
    }

    internal static void EnsureLoaded()
    {
        if (_loaded) return;
        _loaded = true;
        // Captured before the first Apply, which dereferences it; fonts a pack omits fall back to
        // these BIOS fonts.
        _original = FontPack.FromBios();
        var id = Pack.Value;
        try { Apply(LanguagePacks.Read(id), null); }
        catch (Exception e) when (e is not OutOfMemoryException)
        {
            // The config file can name a pack that disappeared between launches.
            Active = OriginalPack;
            Error = e.Message;
            Console.Error.WriteLine($"[translation] Language pack rejected: {e.Message}");
        }
    }

    private static void Update(VSyncEvent frame)
    {
        TextPatches.Update(frame.Memory);
        // Called before the early return so it runs on every VSync, whether or not a pack is
        // pending.
        var outOfFrame = ScriptMemory.EndFrame();
        var request = Volatile.Read(ref _request);
        if (request is null || !request.Task.IsCompleted) return;
        // Retail begins writing title rows while the tilemap is incomplete.
        if (!request.Task.IsFaulted && (outOfFrame || frame.Memory.ReadU32(CdStepAddr) != 0)) return;
        // Clear only the request read above; if Select replaced it meanwhile, the newer request
        // stays pending for a later frame.
        if (Interlocked.CompareExchange(ref _request, null, request) != request) return;
        try { Apply(request.Task.GetAwaiter().GetResult(), frame.Memory); }
        catch (Exception e) when (e is not OutOfMemoryException)
        {
            Error = e.Message;
            // Selecting another pack after this read starts must win.
            if (!Pending) Pack.Value = Active;
            Console.Error.WriteLine($"[translation] Language pack rejected: {e.Message}");
        }
    }

    private static void Apply(LanguagePack pack, IMemory? memory)
    {
        Fonts = pack.Fonts;
        var original = _original!;
        // A missing font1, font2 or table restores the BIOS version instead of keeping the
        // previous pack's.
        KromFont.KromSetFont1(Fonts.Bios.GetValueOrDefault("font1", original.Bios["font1"]));
        KromFont.KromSetFont2(Fonts.Bios.GetValueOrDefault("font2", original.Bios["font2"]));
        KromFont.KromSetTable(Fonts.Table ?? original.Table);
        DialogueAudio.Load(pack.Audio, memory);
        TextPatches.Load(pack.Text, pack.Dialogue, memory);
        ApplyExtensions(pack.Root);
        // An old VRAM font lives outside these records until its page is uploaded.
        if (memory is not null) FontGraphics.Apply(Fonts, memory);
        // Set only after every step succeeded, so a throw leaves Active naming the previous pack.
        Active = pack.Id;
        Error = null;
    }

    private static void ApplyExtensions(string? root)
    {
        // A null root also unloads scripts and textures, so returning to original assets clears
        // the previous pack's extensions.
        if (root is null) ModLoader.UnloadScripts(Owner);
        else ModLoader.LoadScripts(Owner, Path.Combine(root, "code"));
        var textures = root is null ? null : Path.Combine(root, "textures");
        if (textures is not null && Directory.Exists(textures))
            AssetReplacerManager.Instance.LoadTextureFolder(Owner, textures, TexturePriority);
        else
            AssetReplacerManager.Instance.UnloadTextureFolder(Owner);
    }
}

public sealed record LanguagePackInfo(string Id, string Name);

internal sealed record LanguagePack(
    string Id,
    FontPack Fonts,
    TextPack Text,
    DialogueFont Dialogue,
    Dictionary<int, string> Audio,
    string? Root)
{
    public static LanguagePack Original(string id) => new(id, new(), new(), new(), new(), null);
}

public static class LanguagePacks
{
    private const string Manifest = "manifest.json";
    public static IEnumerable<string> Roots
    {
        get
        {
            // Working-directory folder first: Read and Scan both take the first root that holds a
            // pack, so it overrides the executable folder.
            return new[]
            {
                Path.GetFullPath("translations"),
                Path.Combine(AppContext.BaseDirectory, "translations")
            }.Distinct(StringComparer.Ordinal);
        }
    }

    public static void EnsureRoot()
    {
        // The cwd copy is the same location a packaged build finds; desktop
        // shortcuts often use the executable folder as their current folder.
        if (Roots.Any(Directory.Exists)) return;
        try { Directory.CreateDirectory(Path.GetFullPath("translations")); }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            Console.Error.WriteLine($"[translation] cannot create the translations folder: {e.Message}");
        }
    }

    public static IReadOnlyList<LanguagePackInfo> Scan(out string? error)
    {
        error = null;
        var packs = new List<LanguagePackInfo>();
        var ids = new HashSet<string>(StringComparer.Ordinal);
        foreach (var root in Roots)
        {
            if (!Directory.Exists(root)) continue;
            try
            {
                foreach (var directory in Directory.EnumerateDirectories(root))
                {
                    var id = Path.GetFileName(directory);
                    var manifest = Path.Combine(directory, Manifest);
                    // Check the manifest before claiming the id, so a manifest-less folder in the
                    // first root cannot hide a same-named pack in the second.
                    if (!File.Exists(manifest) || !ids.Add(id)) continue;
                    try
                    {
                        using var document = JsonDocument.Parse(File.ReadAllText(manifest));
                        var name = document.RootElement.TryGetProperty("language", out var language)
                                 ? language.GetString() ?? id
                                 : id;
                        packs.Add(new(id, name));
                    }
                    catch (Exception e) when (e is IOException or JsonException or InvalidOperationException)
                    {
                        // One bad manifest must not erase the only way to reselect a working pack.
                        error = $"{id}: {e.Message}";
                    }
                }
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException) { error = e.Message; }
        }
        packs.Sort((a, b) => StringComparer.OrdinalIgnoreCase.Compare(a.Name, b.Name));
        return packs;
    }

    internal static LanguagePack Read(string id)
    {
        if (id == GameLanguage.OriginalPack) return LanguagePack.Original(id);
        // Only a single folder name is accepted, so the combined path stays directly under a root.
        if (id != Path.GetFileName(id) || id is "." or "..")
            throw new InvalidDataException("Invalid language pack directory.");
        var root = Roots.Select(r => Path.Combine(r, id))
                        .FirstOrDefault(r => File.Exists(Path.Combine(r, Manifest)));
        // A missing default folder means original assets, so the default choice works with no pack
        // installed.
        if (root is null) return id == GameLanguage.DefaultPack
                               ? LanguagePack.Original(id)
                               : throw new FileNotFoundException($"Language pack not found: {id}");
        var fonts = FontPack.Load(root);
        var dialogue = DialogueFont.Load(root);
        var text = TextPack.Load(root);
        // At most 32 scripts, each key used once.
        if (text.Scripts.Count > 32 ||
            text.Scripts.Select(s => s.Key).Distinct().Count() != text.Scripts.Count)
            throw new InvalidDataException("Invalid script registry.");
        foreach (var script in text.Scripts)
        foreach (var codePoint in script.Glyphs.Values.Distinct())
        {
            // Code points below 128 need no dialogue glyph; for example U+00E9 (233) must be found
            // in a dialogue font.
            if (codePoint >= 128 && dialogue.Find(codePoint, script.Overlay == "st0") is null)
                throw new InvalidDataException($"{script.Key}: no dialogue font has a glyph for {char.ConvertFromUtf32(codePoint)} (U+{codePoint:X4}).");
        }
        return new(id, fonts, text, dialogue, DialogueAudio.Read(root), root);
    }
}
