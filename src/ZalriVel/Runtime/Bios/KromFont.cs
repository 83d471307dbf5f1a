namespace ZalriVel.Runtime.Bios;

/// <summary>
/// The BIOS's 16x15 kanji font and Krom2RawAdd (B0:51h). The font sits in the ROM in two blocks:
/// font 1 (Shift-JIS 8140h-84BEh, the 524 non-kanji characters) at ROM offset 66000h and font 2
/// (889Fh-9872h, the JIS level-1 kanji, room for 3025 glyphs) at 69D68h, 30 bytes per glyph.
/// A code reaches its glyph through a run table of <see cref="Lookup"/> entries (first code,
/// glyph index of that code), ended by code FFFFh; a translation may swap the glyphs and the table.
/// </summary>
public static class KromFont
{
    public const int GlyphBytes = 30;
    public const int Font1Offset = 0x66000, Font1Glyphs = 524;
    public const int Font2Offset = 0x69D68, Font2Glyphs = 3025;
    public const uint RomBase = 0xBFC00000;

    /// <summary>One run of the code table: <see cref="Code"/> and the codes after it map to <see cref="Index"/> and the indices after it.</summary>
    public readonly record struct Lookup(ushort Code, ushort Index);

    /// <summary>The defined characters of Shift-JIS rows 81h-84h, 524 in all.</summary>
    private static readonly (uint First, uint Last)[] Font1Ranges =
    [
        (0x8140, 0x817E), (0x8180, 0x81AC), (0x81B8, 0x81BF), (0x81C8, 0x81CE), (0x81DA, 0x81E8), (0x81F0, 0x81F7), (0x81FC, 0x81FC),
        (0x824F, 0x8258), (0x8260, 0x8279), (0x8281, 0x829A), (0x829F, 0x82F1),
        (0x8340, 0x837E), (0x8380, 0x8396), (0x839F, 0x83B6), (0x83BF, 0x83D6),
        (0x8440, 0x8460), (0x8470, 0x847E), (0x8480, 0x8491), (0x849F, 0x84BE),
    ];

    private static byte[] font1 = new byte[Font1Glyphs * GlyphBytes];
    private static byte[] font2 = new byte[Font2Glyphs * GlyphBytes];
    private static Lookup[] table = BuildDefaultTable();
    private static byte[]? rom;

    /// <summary>
    /// Writes the font blocks into a 512 KB BIOS image. The console's own glyphs are not shipped:
    /// the blocks are written as they stand (blank until a font is set).
    /// </summary>
    public static void InstallInto(byte[] bios)
    {
        if (bios.Length < Font2Offset + font2.Length) throw new ArgumentException("a BIOS image is 512 KB", nameof(bios));
        font1.CopyTo(bios, Font1Offset);
        font2.CopyTo(bios, Font2Offset);
    }

    /// <summary>Makes <paramref name="bios"/> the ROM that later font changes are written into.</summary>
    public static void Attach(byte[] bios)
    {
        rom = bios;
        InstallInto(bios);
    }

    public static void KromSetFont1(byte[] glyphs) => SetFont(ref font1, glyphs, Font1Glyphs, "font1");
    public static void KromSetFont2(byte[] glyphs) => SetFont(ref font2, glyphs, Font2Glyphs, "font2");

    private static void SetFont(ref byte[] font, byte[] glyphs, int capacity, string name)
    {
        if (glyphs.Length > capacity * GlyphBytes)
            throw new ArgumentException($"{name} holds at most {capacity} glyphs of {GlyphBytes} bytes", nameof(glyphs));
        var copy = new byte[capacity * GlyphBytes];
        glyphs.CopyTo(copy, 0);
        font = copy;
        if (rom != null) InstallInto(rom);
    }

    /// <summary>Replaces the code table; it must be sorted by code and end with FFFFh.</summary>
    public static void KromSetTable(Lookup[] lookups)
    {
        if (lookups.Length == 0 || lookups[^1].Code != 0xFFFF) throw new ArgumentException("the table must end with code 0xFFFF", nameof(lookups));
        table = lookups;
    }

    /// <summary>
    /// The glyph index of a Shift-JIS code in its own font, in the order of the console's font:
    /// the defined characters of each row, lead byte by lead byte. Codes with no glyph give 0.
    /// </summary>
    public static ushort Krom2Offset(uint code)
    {
        if (code >= 0x8140 && code <= 0x84BE)
        {
            int index = 0;
            foreach (var (first, last) in Font1Ranges)
            {
                if (code >= first && code <= last) return (ushort)(index + (int)(code - first));
                index += (int)(last - first + 1);
            }
            return 0;
        }
        if (code >= 0x889F && code <= 0x9872)
        {
            uint lead = code >> 8, trail = code & 0xFF;
            if (trail < 0x40 || trail == 0x7F || trail > 0xFC) return 0;
            int inRow = (int)(trail < 0x7F ? trail - 0x40 : trail - 0x41);
            return (ushort)(lead == 0x88 ? trail - 0x9F : 94 + (lead - 0x89) * 188 + inRow);
        }
        return 0;
    }

    private static Lookup[] BuildDefaultTable()
    {
        var list = new List<Lookup>();
        int previous = -2;
        for (uint code = 0x8140; code <= 0x9872; code++)
        {
            ushort mapped = Krom2Offset(code);
            if (mapped != previous + 1) list.Add(new((ushort)code, mapped));
            previous = mapped;
        }
        list.Add(new(0xFFFF, 0));
        return list.ToArray();
    }

    /// <summary>
    /// Krom2RawAdd: the ROM address of a code's glyph, or FFFFFFFFh for a code outside both fonts.
    /// </summary>
    public static uint RawAddress(uint code)
    {
        bool first = code >= 0x8140 && code <= 0x84BE;
        if (!first && !(code >= 0x889F && code <= 0x9872)) return 0xFFFFFFFF;
        Lookup run = default;
        bool found = false;
        foreach (var entry in table)
        {
            if (entry.Code == 0xFFFF || entry.Code > code) break;
            run = entry;
            found = true;
        }
        if (!found) return 0xFFFFFFFF;
        uint index = run.Index + (code - run.Code);
        return RomBase + (uint)(first ? Font1Offset : Font2Offset) + index * GlyphBytes;
    }
}
