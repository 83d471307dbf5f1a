/*
 * Loads dialogue glyph atlases and layout settings from JSON manifests, then renders the glyphs
 * into a 4-bit VRAM staging area at a configurable line spacing in place of the native 12-pixel
 * rows. DialogueFont.Load reads the layout and each named font, and downsamples every atlas
 * rectangle into a bitmap of Levels indices. DialogueGlyphs keeps the active font in static state;
 * Load must run before drawing, and Reset drops the font and all per-cursor state. The hook
 * methods rescale native coordinates, layout fields, clears and scrolls to the rendered spacing,
 * and Draw writes glyph bitmaps into VRAM with sub-word horizontal positions.
 */
using System.Text.Json;

namespace Recompiled.Translation;

internal sealed class DialogueFont
{
    /// <summary>
    /// Font name to code point to glyph; only names that Load found in the manifest are present.
    /// </summary>
    readonly Dictionary<string, Dictionary<int, DialogueGlyph>> _fonts = [];

    /// <summary>
    /// Pixel bytes store an index into this table, not the value, so each pixel is 0..8 and fits
    /// the 4-bit nibble that Draw writes.
    /// </summary>
    internal static readonly int[] Levels = [0, 8, 16, 18, 20, 23, 25, 28, 30];
    /// <summary>
    /// Defaults match the native 12-pixel rows; Load replaces them only with values that pass its
    /// range checks.
    /// </summary>
    internal int LineSpacing { get; private set; } = 12;
    internal int VisibleLines { get; private set; } = 4;
    internal int TextLeft { get; private set; } = 12;
    internal int TextWidth { get; private set; } = 192;
    internal int TextTop { get; private set; } = 20;
    internal int TextHeight { get; private set; } = 48;
    /// <summary>
    /// Searches the fonts in order, trying the exact code point and then its CP932 alias in each
    /// font before moving on to the next.
    /// </summary>
    internal DialogueGlyph Find(int character, bool richter)
    {
        int alias = char.ConvertToUtf32(TextCodec.Cp932Aliases(char.ConvertFromUtf32(character)), 0);
        // Only the small style for the current speaker is searched, ahead of the two shared fonts.
        string[] order = [richter ? "small-richter" : "small-alucard", "bios-fallback", "bios-font"];
        foreach (string name in order)
        {
            if (_fonts.TryGetValue(name, out var font))
                if (font.TryGetValue(character, out var glyph) || font.TryGetValue(alias, out glyph))
                    return glyph;
        }
        // Null lets Draw fall back to the native ASCII glyphs or fail for other characters.
        return null;
    }

    internal static DialogueFont Load(string root)
    {
        var font = new DialogueFont();
        using var document = JsonDocument.Parse(File.ReadAllText(Path.Combine(root, "manifest.json")));
        // The dialogue section is optional; when it is absent the defaults stay and the range
        // check below is skipped.
        if (document.RootElement.TryGetProperty("dialogue", out var layout))
        {
            if (layout.TryGetProperty("visibleLines", out var lines)) font.VisibleLines = lines.GetInt32();
            if (layout.TryGetProperty("textLeft", out var left)) font.TextLeft = left.GetInt32();
            if (layout.TryGetProperty("textWidth", out var width)) font.TextWidth = width.GetInt32();
            if (layout.TryGetProperty("textTop", out var top)) font.TextTop = top.GetInt32();
            if (layout.TryGetProperty("textHeight", out var height)) font.TextHeight = height.GetInt32();
            // TextTop + TextHeight must stay within the 72 rows of the dialogue box; for example,
            // top 20 with height 48 gives 68, which passes.
            if (font.TextLeft < -64 || font.TextLeft > 64 || font.TextWidth < 1 || font.TextWidth > 192 ||
                font.VisibleLines < 1 || font.VisibleLines > 4 || font.TextTop < 0 || font.TextHeight < 8 ||
                font.TextTop + font.TextHeight > 72)
                throw new InvalidDataException("Invalid dialogue layout.");
        }
        if (!document.RootElement.TryGetProperty("fonts", out var fonts)) return font;
        // A fixed list, so other names in the manifest are ignored and a missing name leaves that
        // font absent.
        foreach (string name in new[] { "small-alucard", "small-richter", "bios-font", "bios-fallback" })
        {
            if (!fonts.TryGetProperty(name, out var style)) continue;
            string manifest = Path.Combine(root, style.GetProperty("manifest").GetString()!);
            using var atlasDocument = JsonDocument.Parse(File.ReadAllText(manifest));
            var atlasRoot = atlasDocument.RootElement;
            // Only the bios-font atlas can change LineSpacing, and it must lie between 8 and 16.
            if (name == "bios-font" && atlasRoot.TryGetProperty("lineSpacing", out var spacing))
            {
                font.LineSpacing = spacing.GetInt32();
                if (font.LineSpacing < 8 || font.LineSpacing > 16) throw new InvalidDataException("Invalid line spacing.");
            }
            var target = new Dictionary<int, DialogueGlyph>();
            font._fonts.Add(name, target);
            // Without an explicit type, small styles read ASCII glyphs and the other fonts read
            // Shift-JIS.
            string type = atlasRoot.TryGetProperty("type", out var kind) ? kind.GetString()! :
                name.StartsWith("small-") ? "ascii" : "shift-jis";
            if (type is not ("ascii" or "shift-jis" or "utf8"))
                throw new InvalidDataException($"{name}: unknown font type {type}.");
            // A paged atlas lists its images under "fonts"; a single atlas defaults to atlas.png,
            // and only small styles there take the glyph size from the rectangle.
            if (atlasRoot.TryGetProperty("fonts", out var pages))
                foreach (var page in pages.EnumerateArray())
                    ReadAtlas(Path.GetDirectoryName(manifest)!, page.GetProperty("image").GetString()!,
                        atlasRoot, page.GetProperty("glyphs"), target, type, false);
            else ReadAtlas(Path.GetDirectoryName(manifest)!, atlasRoot.TryGetProperty("image", out var image) ?
                    image.GetString()! : "atlas.png", atlasRoot, atlasRoot.GetProperty("glyphs"), target, type,
                    name.StartsWith("small-"));
        }
        // Checked after all fonts are read, because LineSpacing may come from bios-font; the
        // defaults 4 × 12 = 48 just fit TextHeight 48.
        if (font.VisibleLines * font.LineSpacing > font.TextHeight)
            throw new InvalidDataException("Dialogue lines exceed the text area height.");
        return font;
    }

    /// <summary>
    /// Lists the code points an atlas entry maps to, taken from its "characters" array and its
    /// single "character" string, with empty strings skipped.
    /// </summary>
    static IEnumerable<int> Characters(JsonElement entry, string type)
    {
        var values = new List<string>();
        if (entry.TryGetProperty("characters", out var arrays))
            foreach (var item in arrays.EnumerateArray())
            {
                string value = item.GetString();
                if (value != null && value.Length > 0) values.Add(value);
            }
        if (entry.TryGetProperty("character", out var one) && one.ValueKind == JsonValueKind.String)
        {
            string value = one.GetString();
            if (value != null && value.Length > 0) values.Add(value);
        }
        foreach (string value in values)
        {
            foreach (var point in value.EnumerateRunes())
            {
                // ASCII fonts skip code points outside printable 32..126, so a string's first
                // printable character is the one that counts.
                if (type == "ascii" && point.Value is < 32 or > 126) continue;
                yield return point.Value;
                // Except for utf8, each string gives only one code point; a utf8 string maps every
                // code point in it to the same glyph.
                if (type != "utf8") break;
            }
        }
    }

    /// <summary>
    /// Builds one DialogueGlyph per entry of a single atlas image and registers it for each of its
    /// characters.
    /// </summary>
    static void ReadAtlas(string directory, string file, JsonElement font, JsonElement entries,
        Dictionary<int, DialogueGlyph> target, string type, bool sizeFromRect)
    {
        var atlas = RgbaImage.Load(Path.Combine(directory, file));
        foreach (var entry in entries.EnumerateArray())
        {
            var rect = entry.GetProperty("rect").EnumerateArray().Select(v => v.GetInt32()).ToArray();
            // The entry's renderSize overrides the atlas-wide one; with neither, the size is the
            // rectangle's own size or 12×12.
            var render = entry.TryGetProperty("renderSize", out var own) ? own :
                font.TryGetProperty("renderSize", out var shared) ? shared : default;
            // Advance defaults to the glyph width.
            int width = render.ValueKind == JsonValueKind.Array ? render[0].GetInt32() : sizeFromRect ? rect[2] : 12;
            int height = render.ValueKind == JsonValueKind.Array ? render[1].GetInt32() : sizeFromRect ? rect[3] : 12;
            int advance = entry.TryGetProperty("advance", out var value) ? value.GetInt32() : width;
            var offset = entry.TryGetProperty("offset", out var shift) ? shift : default;
            int dx = offset.ValueKind != JsonValueKind.Undefined ? offset[0].GetInt32() : 0;
            int dy = offset.ValueKind == JsonValueKind.Array ? offset[1].GetInt32() : 0;
            if (width is < 1 or > 32 || height is < 1 or > 16 || advance is < 1 or > 32 || Math.Abs(dx) > 16 ||
                dy < 0 || dy + height > 16 || rect.Length != 4 || rect[0] < 0 || rect[1] < 0 || rect[2] < 1 ||
                rect[3] < 1 || rect[0] + rect[2] > atlas.Width || rect[1] + rect[3] > atlas.Height)
                throw new InvalidDataException($"Invalid dialogue glyph metrics in {file}.");
            // One Levels index per output pixel, row-major.
            var pixels = new byte[width * height];
            // The sotn sampling is used only to turn a 16×15 rectangle into a 12×16 glyph; every
            // other shape takes the box filter below.
            if (font.TryGetProperty("sampling", out var sampling) && sampling.GetString() == "sotn" &&
                rect[2] == 16 && rect[3] == 15 && width == 12 && height == 16)
                pixels = FontRaster.Sotn(atlas, rect[0], rect[1]);
            else
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Box filter: each source pixel adds max(R,G,B) × alpha, weighted by its
                    // overlap with the output pixel in a grid scaled by width and height.
                    long luminance = 0;
                    for (int row = y * rect[3] / height;
                         row < ((y + 1) * rect[3] + height - 1) / height; row++)
                    {
                        for (int column = x * rect[2] / width;
                             column < ((x + 1) * rect[2] + width - 1) / width; column++)
                        {
                            // Overlap is measured in coordinates where a source pixel spans height
                            // × width units and an output pixel spans rect height × rect width
                            // units, so the areas stay exact integers.
                            int area = (Math.Min((row + 1) * height, (y + 1) * rect[3]) - Math.Max(row * height, y * rect[3])) *
                                (Math.Min((column + 1) * width, (x + 1) * rect[2]) - Math.Max(column * width, x * rect[2]));
                            var color = atlas[rect[0] + column, rect[1] + row];
                            luminance += (long)Math.Max(color.R, Math.Max(color.G, color.B)) * color.A * area;
                        }
                    }
                    // The overlap areas for one output pixel add up to rect width × rect height,
                    // so this denominator maps full opaque white to 1.
                    long denominator = (long)rect[2] * rect[3] * 255 * 255;
                    // Rounds coverage onto a 0..30 scale; opaque white gives 30, and half coverage
                    // gives 15.
                    int weighted = (int)((luminance * 30 + denominator / 2) / denominator);
                    int level = 0;
                    // Picks the nearest level, with ties going to the lower index; 15 maps to 16,
                    // which is index 2, and 30 maps to index 8.
                    for (int i = 1; i < Levels.Length; i++)
                        if (Math.Abs(Levels[i] - weighted) < Math.Abs(Levels[level] - weighted)) level = i;
                    pixels[y * width + x] = (byte)level;
                }
            }
            var glyph = new DialogueGlyph(width, height, advance, dx, dy, pixels);
            // TryAdd keeps the first glyph for a duplicate character, both within an atlas and
            // across pages that share the target.
            foreach (int character in Characters(entry, type)) target.TryAdd(character, glyph);
        }
    }
}

// Text positions use the native game's 12x12 case space.
internal static class DialogueGlyphs
{
    /// <summary>
    /// Null until Load, so every metric falls back to its native value.
    /// </summary>
    static DialogueFont _font;
    const int LowerStaging = 0x180, UpperStaging = 0x100, NativeLine = 12;
    internal static int LineSpacing => _font?.LineSpacing ?? NativeLine;

    /// <summary>
    /// Per-cursor pen state that lets consecutive Draw calls carry sub-word pixel remainders.
    /// </summary>
    static readonly Dictionary<uint, Position> Positions = [];
    /// <summary>
    /// Layout addresses mapped to the native value written and the rendered value stored, so
    /// ReadLayout can undo the rescaling.
    /// </summary>
    static readonly Dictionary<uint, LayoutValue> Layout = [];
    internal static void Reset()
    {
        Positions.Clear();
        Layout.Clear();
        _font = null;
    }

    internal static void Load(DialogueFont font) => _font = font;

    /// <summary>
    /// The rows from 0x100 and the rows from 0x180 are two separate staging bands.
    /// </summary>
    static int StagingBase(int y) => y < LowerStaging ? UpperStaging : LowerStaging;
    static int StagingRow(int y)
    {
        int lower = StagingBase(y);
        return lower + (y - lower) / NativeLine * LineSpacing;
    }

    /// <summary>
    /// Non-ferryman dialogue shows one line fewer than LineCount, and the count is capped by the
    /// font's VisibleLines.
    /// </summary>
    internal static int VisibleLines(ScriptMemory memory) =>
        Math.Min(memory.Ferryman ? memory.LineCount : memory.LineCount - 1, _font?.VisibleLines ?? 4);

    internal static void BeginLine(ScriptMemory memory)
    {
        if (memory.Ferryman) return;
        ushort line = memory.Native.ReadU16(memory.Cursor + 14);
        uint flags = memory.Cursor + 18;
        // Sets bit 0 of the halfword at cursor+18 when the line index at cursor+14 is past the
        // visible lines.
        if (line >= VisibleLines(memory))
            memory.Native.WriteU16(flags, (ushort)(memory.Native.ReadU16(flags) | 1));
    }

    /// <summary>
    /// When a ferryman line past the visible count is requested, scrolls the lower staging band up
    /// one rendered line and retargets the request to the last visible line.
    /// </summary>
    internal static void PrepareLine(ZalriVel.Runtime.Context.CpuContext context, ScriptMemory memory)
    {
        if (!memory.Ferryman) return;
        int visible = VisibleLines(memory);
        ushort requested = memory.Native.ReadU16(memory.Cursor + 6);
        if (requested < visible) return;
        var gpu = ZalriVel.Runtime.Runtime.Gpu;
        if (gpu != null && visible > 1)
        {
            // GP0 0x80 copies a 64-pixel-wide block of (visible-1) × LineSpacing rows from 0x180 +
            // LineSpacing up to 0x180; with 4 lines at 14, that is 42 rows.
            gpu.WriteGp0(0x0100_0000);
            gpu.WriteGp0(0x8000_0000);
            gpu.WriteGp0((uint)(LowerStaging + LineSpacing << 16));
            gpu.WriteGp0(0x0180_0000);
            gpu.WriteGp0((uint)(64 | (visible - 1) * LineSpacing << 16));
        }
        // The returned A0 stays in native 12-pixel units because StagingRow rescales it later.
        memory.Native.WriteU16(memory.Cursor + 6, (ushort)(visible - 1));
        // Dropping the pen state stops the next glyph from reusing a remainder from before the
        // scroll.
        context.A0 = (uint)((visible - 1) * NativeLine);
        Positions.Remove(memory.Cursor);
    }

    /// <summary>
    /// Returns the offset of a tracked layout field when the address falls inside any line record
    /// the cursor points to, or 0 otherwise.
    /// </summary>
    static int Field(ScriptMemory memory, uint address)
    {
        if (!memory.Layout) return 0;
        uint pointers = memory.Cursor + (uint)(memory.Ferryman ? 0x0c : 0x18);
        for (int index = 0; index < memory.LineCount; index++)
        {
            uint line = memory.Native.ReadU32(pointers + (uint)index * 4);
            // Only pointers into the 2 MB KSEG0 main RAM window are checked.
            if (line < 0x8000_0000 || line >= 0x8020_0000) continue;
            uint offset = address - line;
            if (offset is 0x08 or 0x0a or 0x0c or 0x0d or 0x18 or 0x19)
                return (int)offset;
        }
        return 0;
    }

    // A read of a layout field returns the native value while the field still
    // holds the value that was rendered for it.
    internal static uint ReadLayout(ScriptMemory memory, uint address, uint value)
    {
        if (Field(memory, address) == 0) return value;
        // Returns the native value only while the field still holds the value written for it; any
        // other value means the field was overwritten, so the mapping is dropped.
        if (Layout.TryGetValue(address, out var stored) && stored.Rendered == value) return stored.Native;
        Layout.Remove(address);
        return value;
    }

    internal static uint WriteLayout(ScriptMemory memory, uint address, uint value)
    {
        int field = Field(memory, address);
        if (field == 0) return value;
        // Native top of the text: 44 for the ferryman, otherwise the halfword at cursor+8 plus 20.
        int nativeTop = memory.Ferryman ? 44 : memory.Native.ReadU16(memory.Cursor + 8) + 20;
        // For example, with field 0x0a, native top 44, value 56, TextTop 20 and spacing 14, the
        // result is 44 + 0 + 12 × 14 / 12 = 58; field 0x0d snaps to whole rendered lines, and the
        // remaining fields scale by LineSpacing/12.
        uint rendered = field switch
        {
            0x08 => (ushort)((short)value + (_font?.TextLeft ?? NativeLine) - 4),
            0x18 => Math.Min(value, (uint)(_font?.TextWidth ?? 192)),
            0x0a => (ushort)(nativeTop + (_font?.TextTop ?? 20) - 20 + ((short)value - nativeTop) * LineSpacing / NativeLine),
            0x0c => (byte)(value + 8),
            0x0d => (byte)(StagingRow(UpperStaging + (int)value) - UpperStaging),
            _ => value * (uint)LineSpacing / NativeLine
        };
        Layout[address] = new LayoutValue(value, rendered);
        return rendered;
    }

    // Clear a native dialogue row at the rendered line spacing.
    internal static void Clear(ZalriVel.Runtime.Context.CpuContext context, ScriptMemory memory)
    {
        uint rectangle = context.A0;
        ushort y = memory.Native.ReadU16(rectangle + 2), height = memory.Native.ReadU16(rectangle + 6);
        int lower = StagingBase(y);
        // Only a 64×12 clear of a whole native line inside a staging band is rescaled; everything
        // else goes straight to the native clear.
        bool standard = LineSpacing == NativeLine || y < UpperStaging ||
            y >= lower + memory.LineCount * NativeLine || (y - lower) % NativeLine != 0 ||
            height != NativeLine || memory.Native.ReadU16(rectangle + 4) != 0x40;
        if (standard)
        {
            SoTN_main.ClearImage(context, memory.Native);
            return;
        }
        // Rewrites the caller's rectangle in place just for this call; the finally block restores
        // y and height even if the clear throws.
        memory.Native.WriteU16(rectangle + 2, (ushort)StagingRow(y));
        memory.Native.WriteU16(rectangle + 6, (ushort)LineSpacing);
        try { SoTN_main.ClearImage(context, memory.Native); }
        finally
        {
            memory.Native.WriteU16(rectangle + 2, y);
            memory.Native.WriteU16(rectangle + 6, height);
        }
    }

    // Draw the native 12x12 slot as complete, right-aligned glyph bitmaps.
    internal static bool Draw(ZalriVel.Runtime.Context.CpuContext context, ScriptMemory memory)
    {
        if (!memory.TryGlyph(out int character)) return false;
        // Only the native two-word by eight-row source rectangle at (898, 0x100) is taken over;
        // any other call returns false and runs natively.
        if (memory.ReadU16(context.A0 + 4) != 2 || memory.ReadU16(context.A0 + 6) != 8) return false;
        if (memory.ReadU16(context.A0) != 898 || memory.ReadU16(context.A0 + 2) != UpperStaging) return false;
        var glyph = _font?.Find(character, memory.Richter);
        // Characters below 128 that have no glyph are sent to the native glyph sheet instead; 'A'
        // (0x41) becomes x = 898, y = 272.
        if (glyph == null && character < 128)
        {
            memory.WriteU16(context.A0, (ushort)(896 + (character & 15) * 2));
            memory.WriteU16(context.A0 + 2, (ushort)(240 + (character & 0xf0) / 2));
            return false;
        }
        if (glyph == null) throw new InvalidDataException($"missing dialogue glyph {character:X4}.");
        var gpu = ZalriVel.Runtime.Runtime.Gpu;
        // Without a GPU the draw counts as handled and V0 signals failure to the caller.
        if (gpu == null)
        {
            context.V0 = uint.MaxValue;
            return true;
        }
        uint script = memory.ReadU32(memory.Cursor);
        // The pixel remainder carries over only when this call continues from the stored pen
        // position with the script pointer advanced by exactly one.
        int remainder = Positions.TryGetValue(memory.Cursor, out var previous) && previous.X == context.A1 &&
            previous.Y == context.A2 && previous.Script + 1 == script ? previous.Remainder : 0;
        int startPixel = (int)context.A1 * 4 + remainder + glyph.X;
        // Each VRAM halfword holds four 4-bit pixels; floor keeps a negative offset correct, and
        // shift is the pixel within the first word.
        int x = (int)Math.Floor(startPixel / 4.0), shift = startPixel - x * 4;
        int width = (shift + glyph.Width + 3) / 4;
        int y = StagingRow((int)context.A2) + glyph.Y;
        // Existing VRAM words are read first so that nibbles outside the glyph stay unchanged
        // after the upload.
        var masks = new ushort[width * glyph.Height];
        for (int row = 0; row < glyph.Height; row++)
        {
            for (int word = 0; word < width; word++)
                masks[row * width + word] = gpu.Vram[(y + row & 511) * 1024 + (x + word & 1023)];
            for (int column = 0; column < glyph.Width; column++)
            {
                int bit = shift + column, word = row * width + bit / 4, position = bit % 4 * 4;
                masks[word] = (ushort)((masks[word] & ~(0xf << position)) | (glyph.Pixels[row * glyph.Width + column] << position));
            }
        }
        // GP0 0xA0 uploads the block from the CPU; halfwords are packed two per word, with a zero
        // high half padding an odd count.
        gpu.WriteGp0(0x0100_0000);
        gpu.WriteGp0(0xa000_0000);
        gpu.WriteGp0((uint)((x & 0xffff) | (y << 16)));
        gpu.WriteGp0((uint)(width | glyph.Height << 16));
        for (int index = 0; index < masks.Length; index += 2) gpu.WriteGp0((uint)(masks[index] |
            (index + 1 < masks.Length ? masks[index + 1] << 16 : 0)));
        // For example, A1 = 100 with remainder 0 and advance 7 gives next position 101 with
        // remainder 3, and 99 is written back at the cursor.
        int nextRemainder = remainder + glyph.Advance;
        uint nextPosition = context.A1 + (uint)(nextRemainder / 4);
        uint target = memory.Cursor + (uint)(memory.Ferryman ? 4 : 10);
        memory.WriteU16(target, (ushort)(nextPosition - 2));
        Positions[memory.Cursor] = new Position(nextPosition, context.A2, script, nextRemainder % 4);
        context.V0 = 0;
        return true;
    }
    /// <summary>
    /// Pen position in VRAM words and the script pointer it was reached at, along with the leftover
    /// pixels (0..3).
    /// </summary>
    sealed record Position(uint X, uint Y, uint Script, int Remainder);
    sealed record LayoutValue(uint Native, uint Rendered);
}
