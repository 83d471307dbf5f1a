/*
 * Builds a font pack from either the built-in BIOS font image or a manifest directory of atlases
 * and glyph lists, and uses it to overwrite game font data in emulated memory. Load reads
 * manifest.json, checks each font entry and fills Atlases, Segments, Bios, FallbackGlyphs and the
 * code lookup Table. FontPatches reads that pack through GameLanguage.Fonts. Segments map byte
 * offsets within a loaded file to replacement bytes, which ApplyChunk writes as each 8192-byte CD
 * chunk arrives. The other hooks copy atlas pixels, palettes and fallback glyphs to fixed memory
 * addresses.
 */
using ZalriVel.Runtime.Bios;
using System.Globalization;
using System.IO.Compression;
using System.Reflection;
using System.Text.Json;

namespace Recompiled.Translation;

/// <summary>
/// Replacement bytes placed at a byte offset within the file that a chunk comes from; ApplyChunk
/// clips them to each chunk.
/// </summary>
internal sealed record FontSegment(int Offset, byte[] Data);

internal sealed class FontPack
{
    /// <summary>
    /// Both builders add an entry only where a run of consecutive results starts, and end the list
    /// with a 0xFFFF, 0 terminator.
    /// </summary>
    public ZalriVel.Runtime.Bios.KromFont.Lookup[]? Table { get; private set; }
    public Dictionary<string, FontBitmap> Atlases { get; } = new(StringComparer.Ordinal);
    public Dictionary<string, List<FontSegment>> Segments { get; } = new(StringComparer.Ordinal);
    public Dictionary<string, byte[]> Bios { get; } = new(StringComparer.Ordinal);
    /// <summary>
    /// Each value is one 16x15 monochrome glyph of 30 bytes, keyed by the code read from the
    /// fallback manifest.
    /// </summary>
    public Dictionary<ushort, byte[]> FallbackGlyphs { get; } = [];
    /// <summary>
    /// Set only when the fallback manifest contains code 0x9F54; otherwise it stays null and
    /// PrepareBiosFallback does nothing.
    /// </summary>
    public byte[]? Fallback { get; private set; }
    public ushort FallbackCode { get; private set; }

    internal void SetTable(ZalriVel.Runtime.Bios.KromFont.Lookup[] table) => Table = table;

    public static FontPack FromBios()
    {
        // The font is installed into a 512 KiB buffer so the two fixed slices below can be copied
        // out of it.
        byte[] bios = new byte[512 * 1024];
        ZalriVel.Runtime.Bios.KromFont.InstallInto(bios);

        FontPack pack = new();
        pack.Bios.Add("font1", bios.AsSpan(0x66000, 15720).ToArray());
        pack.Bios.Add("font2", bios.AsSpan(0x69D68, 90750).ToArray());

        List<ZalriVel.Runtime.Bios.KromFont.Lookup> table = [];
        // Starting at -2 makes the first code always open an entry, and later codes add one only
        // when their result breaks the previous + 1 run. For example, results 10, 11, 12, 40 for
        // four codes give two entries: one at the first code and one at the fourth.
        int previous = -2;
        for (int code = 0x8140; code <= 0x9872; code++)
        {
            ushort mapped = ZalriVel.Runtime.Bios.KromFont.Krom2Offset((uint)code);
            if (mapped != previous + 1) table.Add(new((ushort)code, mapped));
            previous = mapped;
        }
        table.Add(new(0xFFFF, 0));
        pack.SetTable(table.ToArray());
        return pack;
    }

    public static FontPack Load(string root)
    {
        FontPack pack = new();
        using JsonDocument document = JsonDocument.Parse(File.ReadAllText(Path.Combine(root, "manifest.json")));
        // Without a fonts object the pack stays empty and Table stays null.
        if (!document.RootElement.TryGetProperty("fonts", out JsonElement fonts)) return pack;
        foreach (JsonProperty item in fonts.EnumerateObject())
        {
            if (!item.Value.TryGetProperty("manifest", out JsonElement path)) continue;
            // Each manifest path must resolve inside root, and image paths are later resolved
            // against that manifest's own directory.
            string manifestPath = Resolve(root, path.GetString()!);
            string directory = Path.GetDirectoryName(manifestPath)!;
            using JsonDocument manifest = JsonDocument.Parse(File.ReadAllText(manifestPath));
            JsonElement font = manifest.RootElement;
            // Unrecognised font names fall through the switch and are ignored.
            switch (item.Name)
            {
                case "bios-font": pack.LoadBios(directory, font); break;
                case "bios-fallback":
                    // Glyphs flagged custom are dropped, and the remaining order decides which
                    // 30-byte slice of the monochrome bitmap each code gets, so j * 30 below
                    // matches glyph j.
                    JsonElement[] glyphs = font.GetProperty("glyphs").EnumerateArray().Where(glyph => !Custom(glyph)).ToArray();
                    if (glyphs.Length == 0) throw new InvalidDataException("The fallback font requires glyphs.");
                    byte[] bitmap = FontBitmap.Monochrome(Path.Combine(directory, "atlas.png"),
                        glyphs.Select(Rect).ToArray(), 16, 15);
                    for (int j = 0; j < glyphs.Length; j++)
                    {
                        // checked makes a code outside 0..65535 throw instead of wrapping.
                        ushort code = checked((ushort)glyphs[j].GetProperty("code").GetInt32());
                        if (!pack.FallbackGlyphs.TryAdd(code, bitmap.AsSpan(j * 30, 30).ToArray()))
                            throw new InvalidDataException("Duplicated fallback glyph.");
                    }
                    if (pack.FallbackGlyphs.TryGetValue(0x9F54, out byte[]? replacement))
                    {
                        pack.Fallback = replacement;
                        pack.FallbackCode = 0x9F54;
                    }
                    break;
                case "sdk-debug": case "small-alucard": case "small-richter": case "menu-alphabet": case "menu-digits": pack.LoadAtlas(item.Name, directory, font); break;
            }
        }
        // This runs only when both menu atlases loaded, and their palettes must match byte for
        // byte because PrepareMenuPalette installs just one.
        if (pack.Atlases.TryGetValue("menu-alphabet", out FontBitmap? menuAlphabet) &&
            pack.Atlases.TryGetValue("menu-digits", out FontBitmap? menuDigits) &&
            !menuAlphabet.Palette.AsSpan().SequenceEqual(menuDigits.Palette))
            throw new InvalidDataException("menu letters and digits share a palette and should have identical palettes");
        return pack;
    }

    /// <summary>
    /// Writes to memory the part of each segment of font id that overlaps the file range [offset,
    /// offset + length), shifted so file byte offset lands at destination. For example, with offset
    /// 0x30000 and length 8192, a segment at 0x30000 holding 8192 bytes is written whole, while the
    /// palette segment at 0x412C0 lies outside the range and is skipped. When begin &gt;= end the
    /// loop writes nothing.
    /// </summary>
    public void ApplyChunk(string id, ZalriVel.Runtime.Memory.IMemory memory, uint destination, int offset, int length)
    {
        if (!Segments.TryGetValue(id, out List<FontSegment>? segments)) return;
        foreach (FontSegment segment in segments)
        {
            int begin = Math.Max(offset, segment.Offset), end = Math.Min(offset + length, segment.Offset + segment.Data.Length);
            for (int i = begin; i < end; i++) memory.WriteU8(destination + (uint)(i - offset), segment.Data[i - segment.Offset]);
        }
    }

    /// <summary>
    /// Only a literal true counts as custom; a missing property, false or any other value keeps the
    /// glyph.
    /// </summary>
    private static bool Custom(JsonElement glyph) => glyph.TryGetProperty("custom", out JsonElement value) &&
        value.ValueKind == JsonValueKind.True;

    private void LoadAtlas(string id, string directory, JsonElement font)
    {
        int width = font.GetProperty("width").GetInt32(), height = font.GetProperty("height").GetInt32();
        (int Width, int Height) expected = id switch { "small-alucard" or "small-richter" => (128, 128), "menu-alphabet" => (128, 80), "menu-digits" => (80, 8), _ => (128, 32) };
        if (width != expected.Width || height != expected.Height) throw new InvalidDataException("unsupported atlas size: " + id);
        FontBitmap bitmap = FontBitmap.Load(directory, width, height);
        Atlases.Add(id, bitmap);
        var segments = new List<FontSegment>();
        Segments.Add(id, segments);
        // The whole pixel data and the palette become two segments at fixed file offsets, so any
        // chunk that overlaps either one receives those bytes.
        if (id is "small-alucard" or "small-richter")
        {
            segments.Add(new(0x30000, bitmap.Pixels));
            segments.Add(new(0x412C0, bitmap.Palette));
        }
        else if (id == "menu-digits")
        {
            // An 80-pixel row is 40 bytes at two pixels per byte, so each of the eight rows
            // becomes its own segment, placed 0x40 bytes apart starting at 0x23E18.
            for (int index = 0; index < 8; index++) segments.Add(new(0x23E18 + index * 0x40, bitmap.Pixels.AsSpan(index * 40, 40).ToArray()));
        }
        else if (id == "menu-alphabet")
        {
            JsonElement[] glyphs = font.GetProperty("glyphs").EnumerateArray().ToArray();
            if (glyphs.Length != 33) throw new InvalidDataException("The menu atlas requires 33 glyphs.");
            HashSet<int> used = [];
            foreach (JsonElement glyph in glyphs)
            {
                int code = glyph.GetProperty("code").GetInt32();
                int offset = Hex(glyph.GetProperty("sourceOffset").GetString()!);
                int[] rect = Rect(glyph);
                // These checks keep each glyph a 16x16 cell inside the atlas, starting on a byte
                // boundary (even x), with each code 0..32 used once. All 16 destination rows must
                // also fall within 155648..163840: the last row starts at offset + 960 and is 8
                // bytes long, and offset % 64 <= 56 keeps each 8-byte row from crossing a 64-byte
                // line.
                if (code is < 0 or >= 33 || !used.Add(code) || rect[0] < 0 || rect[1] < 0 ||
                    rect[0] % 2 != 0 || rect[2] != 16 || rect[3] != 16 || rect[0] + 16 > width || rect[1] + 16 > height ||
                    offset < 155648 || offset + 960 + 8 > 163840 || offset % 64 > 56) throw new InvalidDataException("Invalid menu glyph mapping.");
                // Each glyph row is 16 pixels (8 bytes), read from the atlas at (rect[1] + row) *
                // width / 2 + rect[0] / 2. For rect x 32, y 16 in the 128-wide atlas, row 0 starts
                // at byte 1040 and lands at offset.
                for (int row = 0; row < 16; row++) segments.Add(new(offset + row * 64,
                    bitmap.Pixels.AsSpan((rect[1] + row) * width / 2 + rect[0] / 2, 8).ToArray()));
            }
        }
    }

    private void LoadBios(string directory, JsonElement manifest)
    {
        // glyphSize defaults to 16x15 and may be smaller but never larger.
        int[] size = manifest.TryGetProperty("glyphSize", out JsonElement value) ?
            value.EnumerateArray().Select(value => value.GetInt32()).ToArray() : [16, 15];
        if (size.Length != 2 || size[0] is < 1 or > 16 || size[1] is < 1 or > 15)
            throw new InvalidDataException("Invalid BIOS glyph size.");
        // This map is shared across both fonts and sorted by code, so a code can belong to only
        // one font and BuildTable can walk the codes in order.
        var mappings = new SortedDictionary<ushort, (string Font, int Index)>();
        foreach (JsonElement font in manifest.GetProperty("fonts").EnumerateArray())
        {
            string id = font.GetProperty("id").GetString()!;
            // capacity is the most glyphs each font may hold, and min and max bound the codes it
            // may claim.
            int capacity = id switch { "font1" => 524, "font2" => 3025, _ => throw new InvalidDataException("Unknown BIOS font.") };
            ushort min = id == "font1" ? (ushort)0x8140 : (ushort)0x889F;
            ushort max = id == "font1" ? (ushort)0x84BE : (ushort)0x9872;
            JsonElement[] glyphs = font.GetProperty("glyphs").EnumerateArray().Where(g => !Custom(g))
                .OrderBy(g => g.GetProperty("index").GetInt32()).ToArray();
            if (glyphs.Length == 0 || glyphs.Length > capacity)
                throw new InvalidDataException("BIOS font exceeds its ROM region.");
            int[][] rects = new int[glyphs.Length][], offsets = new int[glyphs.Length][];
            for (int i = 0; i < glyphs.Length; i++)
            {
                JsonElement glyph = glyphs[i];
                // After sorting, glyph i must carry index i, so indices run 0..n-1 with no gaps or
                // repeats.
                if (glyph.GetProperty("index").GetInt32() != i)
                    throw new InvalidDataException("BIOS glyph indices must be contiguous.");
                rects[i] = Rect(glyph);
                offsets[i] = glyph.TryGetProperty("offset", out JsonElement offset) ?
                    offset.EnumerateArray().Select(value => value.GetInt32()).ToArray() : [0, 0];
                foreach (ushort code in glyph.GetProperty("codes").EnumerateArray().Select(value => checked((ushort)value.GetInt32())))
                {
                    if (code < min || code > max || !mappings.TryAdd(code, (id, i)))
                        throw new InvalidDataException("Invalid or duplicated BIOS glyph code.");
                }
            }
            Bios.Add(id, FontBitmap.Monochrome(Resolve(directory, font.GetProperty("image").GetString()!), rects, size[0], size[1], offsets));
        }
        // The table is built once, after all fonts are read, so it covers both code ranges.
        Table = BuildTable(mappings);
    }

    /// <summary>
    /// Produces the same run-start encoding as FromBios while walking each font's full code range.
    /// A code that is mapped to the other font, or not mapped at all, gets result 0. Resetting
    /// previousSource to -2 makes the first code of each range open a new entry.
    /// </summary>
    private static ZalriVel.Runtime.Bios.KromFont.Lookup[] BuildTable(SortedDictionary<ushort, (string Font, int Index)> mappings)
    {
        List<ZalriVel.Runtime.Bios.KromFont.Lookup> table = [];
        void AddRange(int first, int last, string font)
        {
            int previousSource = -2, previousResult = -2;
            for (int source = first; source <= last; source++)
            {
                int result = mappings.TryGetValue((ushort)source, out var mapping) && mapping.Font == font ? mapping.Index : 0;
                if (source != previousSource + 1 || result != previousResult + 1) table.Add(new((ushort)source, checked((ushort)result)));
                previousSource = source;
                previousResult = result;
            }
        }
        AddRange(0x8140, 0x84BE, "font1");
        AddRange(0x889F, 0x9872, "font2");
        table.Add(new(0xFFFF, 0));
        return table.ToArray();
    }

    private static int[] Rect(JsonElement glyph) => glyph.GetProperty("rect").EnumerateArray().Select(v => v.GetInt32()).ToArray();
    /// <summary>
    /// Skips the first two characters, a prefix such as 0x, and parses the rest as hexadecimal, so
    /// "0x26000" gives 155648.
    /// </summary>
    private static int Hex(string value) => int.Parse(value.AsSpan(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
    private static string Resolve(string root, string path)
    {
        // Appending the separator rejects both a path equal to root and a sibling directory whose
        // name merely begins with root's name.
        string resolved = Path.GetFullPath(Path.Combine(root, path));
        if (!resolved.StartsWith(Path.GetFullPath(root) + Path.DirectorySeparatorChar, StringComparison.Ordinal)) throw new InvalidDataException("Font path is outside the pack.");
        return resolved;
    }
}

/// <summary>
/// Hooks called with the CPU context and memory. Each one first makes sure GameLanguage has loaded,
/// and does nothing when no pack data exists for its font.
/// </summary>
public static class FontPatches
{
    private const uint CdCallbackAddr = 0x80137F58;
    private const uint CdLocAddr = 0x80137F5C;
    private const uint CdPhaseAddr = 0x80137F70;
    private const uint CdBlockAddr = 0x80137F74;
    private const int GameChrLba = 25038;
    private const int RichterGameChrLba = 25170;
    private const int SelChrLba = 29878;

    /// <summary>
    /// Each byte holds two decimal digits, so 0x35 becomes 35.
    /// </summary>
    private static int Bcd(byte value) => (value >> 4) * 10 + (value & 0x0F);

    /// <summary>
    /// Converts the BCD minute, second and frame bytes to a sector number at 75 frames per second,
    /// minus the 150-sector lead-in. For example, bytes 0x05, 0x35, 0x63 give (5 * 60 + 35) * 75 +
    /// 63 - 150 = 25038.
    /// </summary>
    private static int LoadingLba(ZalriVel.Runtime.Memory.IMemory m) =>
        (Bcd(m.ReadU8(CdLocAddr)) * 60 + Bcd(m.ReadU8(CdLocAddr + 1))) * 75 + Bcd(m.ReadU8(CdLocAddr + 2)) - 150;

    public static void PrepareCdGraphics(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        GameLanguage.EnsureLoaded();
        uint phase = m.ReadU32(CdPhaseAddr);
        // Only phases 3 and 7 are handled, and phase 7 uses the higher destination buffer.
        if (phase is not 3 and not 7) return;
        uint callback = m.ReadU32(CdCallbackAddr);
        // block turns the chunk counter into a file byte offset at 8192 bytes per chunk, and
        // checked turns an overflow into an exception.
        int lba = LoadingLba(m), block = checked((int)m.ReadU32(CdBlockAddr) * 8192);
        uint destination = phase == 7 ? 0x801EE000 : 0x801EC000;
        if (callback == 1 && lba is GameChrLba or RichterGameChrLba)
        {
            string font = lba == RichterGameChrLba ? "small-richter" : "small-alucard";
            // Capture runs before the pack bytes are written and Loaded runs after, so they see
            // the chunk before and after patching.
            FontGraphics.Capture(font, m, destination, block);
            GameLanguage.Fonts?.ApplyChunk(font, m, destination, block, 8192);
            FontGraphics.Loaded(font, m, destination, block);
            return;
        }
        if (callback != 2 || lba != SelChrLba) return;
        FontGraphics.Capture("menu", m, destination, block);
        GameLanguage.Fonts?.ApplyChunk("menu-alphabet", m, destination, block, 8192);
        GameLanguage.Fonts?.ApplyChunk("menu-digits", m, destination, block, 8192);
        FontGraphics.Loaded("menu", m, destination, block);
    }

    public static void PrepareMenuPalette(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        GameLanguage.EnsureLoaded();
        FontGraphics.CaptureMenu(m);
        FontPack? fonts = GameLanguage.Fonts;
        if (fonts == null) return;
        // The alphabet palette is preferred, and the digits palette is used only when no alphabet
        // atlas loaded. Load has already required the two palettes to match when both exist.
        if ((fonts.Atlases.TryGetValue("menu-alphabet", out FontBitmap? alphabet) ||
            fonts.Atlases.TryGetValue("menu-digits", out alphabet)) && alphabet != null)
        {
            m.LoadBytes(0x8018CD54, alphabet.Palette);
            FontGraphics.LoadedMenuPalette(alphabet.Palette);
        }
    }

    public static void PrepareDebugFont(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        GameLanguage.EnsureLoaded();
        FontGraphics.CaptureDebug(m);
        FontPack? fonts = GameLanguage.Fonts;
        if (fonts == null || !fonts.Atlases.TryGetValue("sdk-debug", out FontBitmap? bitmap)) return;
        m.LoadBytes(0x8002BA18, bitmap.Pixels);
        m.LoadBytes(0x8002B818, bitmap.Palette);
    }

    public static void PrepareBiosFallback(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        GameLanguage.EnsureLoaded();
        FontPack? fonts = GameLanguage.Fonts;
        if (fonts?.Fallback is not byte[] pixels) return;
        // The glyph bytes and the glyph code go to adjacent fixed addresses, and KromGlyph reuses
        // the same pixel address.
        m.LoadBytes(0x800AC914, pixels);
        m.WriteU16(0x800AC910, fonts.FallbackCode);
    }

    internal static bool TryFallback(ushort code, out byte[] bitmap)
    {
        GameLanguage.EnsureLoaded();
        FontPack? fonts = GameLanguage.Fonts;
        if (fonts != null && fonts.FallbackGlyphs.TryGetValue(code, out bitmap)) return true;
        bitmap = [];
        return false;
    }

    /// <summary>
    /// Returns true without touching memory when the low 16 bits of A0 have no fallback glyph.
    /// Otherwise it copies the glyph to the fixed buffer, puts that address in V0 and returns
    /// false.
    /// </summary>
    public static bool KromGlyph(ZalriVel.Runtime.Context.CpuContext context, ZalriVel.Runtime.Memory.IMemory memory)
    {
        if (!TryFallback((ushort)context.A0, out byte[] bitmap)) return true;
        memory.LoadBytes(0x800AC914, bitmap);
        context.V0 = 0x800AC914;
        return false;
    }
}
