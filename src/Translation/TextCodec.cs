/*
 * Turns translated strings into the byte sequences of several named text encodings. The
 * constructor builds a code page 932 (Shift-JIS) encoding that throws on any unmappable character.
 * It also reads the glyph table from fonts/encodings.json, where a character's position in the
 * list becomes its byte. Without that file the table stays empty and every glyph lookup throws.
 * Encode picks the rules for the named encoding, with AddText, Glyph and Cp932Aliases as helpers.
 */
using System.Text;
using System.Text.Json;

namespace Recompiled.Translation;

internal sealed class TextCodec
{
    readonly Encoding _sjis;
    readonly Dictionary<string, byte> _glyphs = new(StringComparer.Ordinal);
    public TextCodec(string root)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        _sjis = Encoding.GetEncoding(932, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
        var path = Path.Combine(root, "fonts", "encodings.json");
        if (!File.Exists(path)) return;
        using var doc = JsonDocument.Parse(File.ReadAllText(path));
        var index = 0;
        // The checked cast throws once the list passes 256 entries; a character listed twice keeps
        // its later index.
        foreach (var cell in doc.RootElement.GetProperty("sotn-glyph-8").GetProperty("characters").EnumerateArray())
            _glyphs[cell.GetString()!] = checked((byte)index++);
    }
    public byte[] Encode(string text, string encoding, bool itemDescription = false)
    {
        var bytes = new List<byte>();
        switch (encoding)
        {
            case "sotn-glyph-8":
                foreach (var rune in text.EnumerateRunes())
                {
                    var value = rune.ToString();
                    var decomposed = value.Normalize(NormalizationForm.FormD);
                    // A character that decomposes into a base plus one of the two marks checked
                    // here is written as the base glyph, then 255, then a byte chosen by the mark.
                    // A glyph whose own index is 255 is written as 255,255.
                    if (decomposed.Length == 2 && decomposed[1] is (char)12441 or (char)12442)
                    {
                        bytes.Add(Glyph(decomposed[..1]));
                        bytes.Add(255);
                        bytes.Add(decomposed[1] == 12441 ? (byte)158 : (byte)159);
                    }
                    else if (Glyph(value) == 255) bytes.AddRange([255, 255]);
                    else bytes.Add(Glyph(value));
                }
                bytes.AddRange([255, 0]);
                break;
            case "sotn-menu-stat":
                foreach (var character in text)
                {
                    // Only these five fullwidth letters are allowed, each encoded as its position,
                    // so Ｄ becomes 2.
                    var index = "ＡＴＤＥＦ".IndexOf(character);
                    if (index < 0) throw new InvalidDataException($"Unsupported stat glyph: {character}");
                    bytes.Add(checked((byte)index));
                }
                bytes.AddRange([255, 0]);
                break;
            case "ascii":
            case "shift-jis":
                // Both names take the Shift-JIS path. For item descriptions every line break, with
                // CRLF counted once, becomes '@'.
                if (itemDescription) text = text.Replace("\r\n", "\n", StringComparison.Ordinal).Replace('\n', '@').Replace('\r', '@');
                AddText(bytes, text);
                bytes.Add(0);
                break;
            case "credits-mixed":
                foreach (var rune in text.EnumerateRunes())
                {
                    if (rune.Value == '©')
                    {
                        bytes.AddRange([159, 84]);
                        continue;
                    }
                    // Control characters are rejected here, and this mode, like the two ASCII
                    // modes below, adds no terminator.
                    if (rune.Value < 32) throw new InvalidDataException("Use script events for text controls.");
                    bytes.AddRange(_sjis.GetBytes(Cp932Aliases(rune.ToString())));
                }
                break;
            case "cutscene-ascii":
            case "prologue-ascii":
                foreach (var character in text)
                {
                    if (character is < ' ' or > '~') throw new InvalidDataException("Dialogue characters must use the original printable byte range.");
                    bytes.Add((byte)character);
                }
                break;
            default:
                throw new InvalidDataException("Unknown text encoding: " + encoding);
        }
        return [.. bytes];
    }
    void AddText(List<byte> bytes, string text)
    {
        var start = 0;
        for (var i = 0; i <= text.Length; i++)
        {
            // Characters in U+E000–U+E0FF pass through as raw bytes (U+E01F becomes 0x1F); the
            // runs between them are Shift-JIS encoded after alias replacement.
            if (i < text.Length && text[i] is < '\uE000' or > '\uE0FF') continue;
            if (i > start) bytes.AddRange(_sjis.GetBytes(Cp932Aliases(text[start..i])));
            if (i < text.Length) bytes.Add(checked((byte)(text[i] - '\uE000')));
            start = i + 1;
        }
    }
    byte Glyph(string character) => _glyphs.TryGetValue(character, out var index) ? index : throw new InvalidDataException("Missing glyph mapping: " + character);
    /// <summary>
    /// Swaps six characters for alternative forms before Shift-JIS encoding; any other character
    /// the encoder can't map throws EncoderFallbackException.
    /// </summary>
    internal static string Cp932Aliases(string value) => value.Replace('−', '－').Replace('〜', '～').Replace('‖', '∥').Replace('¢', '￠').Replace('£', '￡').Replace('¬', '￢');
}
