using System.Text;
using System.Text.Json;

namespace Recompiled.Translation;

internal sealed partial class TextPack
{
    /// <summary>
    /// Reads the strings file: overlay name to key to an entry with the string's address and the
    /// addresses of the words that point at it (hex text, e.g. "801A2B00"), its originalHex bytes,
    /// the replacement text, the encoding TextCodec.Encode takes, and optionally reader ("menu",
    /// "message") and itemDescription. A replacement shorter than the original is padded with zeros
    /// to the original's length; a longer one is moved elsewhere through its pointers, and without
    /// pointers it is rejected. A failing entry is recorded in Errors and the rest still load.
    /// </summary>
    void LoadStrings(JsonElement strings, TextCodec codec)
    {
        foreach (var overlay in strings.EnumerateObject())
            foreach (var entry in overlay.Value.EnumerateObject())
            {
                var source = overlay.Name + ":" + entry.Name;
                try
                {
                    var item = entry.Value;
                    var address = Convert.ToUInt32(item.GetProperty("address").GetString(), 16);
                    var original = Convert.FromHexString(item.GetProperty("originalHex").GetString()!);
                    var itemDescription = item.TryGetProperty("itemDescription", out var description) && description.GetBoolean();
                    var replacement = codec.Encode(item.GetProperty("text").GetString()!, item.GetProperty("encoding").GetString()!, itemDescription);
                    uint[] pointers = item.TryGetProperty("pointers", out var list)
                        ? list.EnumerateArray().Select(pointer => Convert.ToUInt32(pointer.GetString(), 16)).ToArray()
                        : [];
                    var relocated = replacement.Length > original.Length;
                    if (relocated && pointers.Length == 0)
                        throw new InvalidDataException("the text is longer than the original and has no pointers to move it.");
                    if (!relocated && replacement.Length < original.Length)
                        Array.Resize(ref replacement, original.Length);
                    Add(overlay.Name, new TextWrite(entry.Name, address, original, replacement)
                    {
                        Reader = item.TryGetProperty("reader", out var reader) ? reader.GetString()! : "",
                        Pointers = pointers,
                        Relocated = relocated,
                    });
                    StringCount++;
                }
                catch (Exception e) when (e is InvalidDataException or KeyNotFoundException or FormatException or OverflowException or InvalidOperationException or EncoderFallbackException or ArgumentException)
                { Errors.Add(source + ": " + e.Message); }
            }
    }
}
