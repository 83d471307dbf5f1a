/*
 * Swaps translated glyphs into font texture pages and palettes in VRAM and RAM, keeping the retail
 * data so it can be restored. Capture and Loaded record the bytes the game loads for the
 * small-font and SELECT-menu pages. CaptureMenu and CaptureDebug keep the retail menu palette and
 * debug font the first time they run. Apply layers each pack's segments over those captures and
 * writes the result. Upload writes only when a VRAM region still holds the retail image or the
 * data last uploaded there, so textures that have since taken the area are left alone.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static System.Buffers.Binary.BinaryPrimitives;

namespace Recompiled.Translation;

/// <summary>Writes translated font atlases to the PSX framebuffer.</summary>
internal static class FontGraphics
{
    /// <summary>
    /// Retail 8 KB blocks, keyed by source id and file offset.
    /// </summary>
    private static readonly Dictionary<(string Overlay, int Offset), byte[]> Originals = new();
    /// <summary>
    /// The bytes last known to be in VRAM at each position, whether from the game's own loads or
    /// from Upload.
    /// </summary>
    private static readonly Dictionary<(int X, int Y), byte[]> Uploaded = new();
    private static string? _small;
    private static byte[]? _menuPalette;
    private static byte[]? _debugPixels;
    private static byte[]? _debugPalette;

    private static byte[] Read(IMemory memory, uint address, int length)
    {
        var bytes = new byte[length];
        for (var i = 0; i < length; i++) bytes[i] = memory.ReadU8(address + (uint)i);
        return bytes;
    }

    internal static void Capture(string id, IMemory memory, uint address, int offset)
    {
        // Keep translations selectively: arbitrary startup/menu/sprite uploads may have occupied these tpages.
        if (id == "menu" ? offset is not (139264 or 155648) : offset is not (196608 or 262144)) return;
        // Apply uses the most recent non-menu id as the small font.
        if (id != "menu") _small = id;
        Originals[(id, offset)] = Read(memory, address, 8192);
    }

    internal static void Loaded(string id, IMemory memory, uint address, int offset)
    {
        // Each tuple is VRAM x and y, then source byte offset and length. For offset 0x40000 only
        // the 32 palette bytes at 4800 are recorded.
        var rect = id == "menu" ? (offset switch { 139264 => (800, 0, 0, 8192), 155648 => (800, 128, 0, 8192), _ => ((int, int, int, int)?)null })
            : offset switch { 196608 => (896, 256, 0, 8192), 262144 => (96, 249, 4800, 32), _ => null };
        if (rect is { } texture) Uploaded[(texture.Item1, texture.Item2)] = Read(memory, address + (uint)texture.Item3, texture.Item4);
    }

    internal static void LoadedMenuPalette(byte[] palette) => Uploaded[(0, 8)] = palette;

    /// <summary>
    /// ??= keeps the first capture, so later calls cannot overwrite the retail copy with translated
    /// data.
    /// </summary>
    internal static void CaptureMenu(IMemory memory) => _menuPalette ??= Read(memory, 0x8018CD54u, 32);

    internal static void CaptureDebug(IMemory memory)
    {
        _debugPixels ??= Read(memory, 0x8002BA18u, 0x800);
        _debugPalette ??= Read(memory, 0x8002B818u, 32);
    }

    private static byte[] Chunk(FontPack pack, string id, int offset, byte[] original)
    {
        // Works on a copy so the captured original stays intact.
        var bytes = (byte[])original.Clone();
        if (!pack.Segments.TryGetValue(id, out var chunks)) return bytes;
        foreach (var chunk in chunks)
        {
            // Copies only where the chunk overlaps this block: a 0x200-byte chunk at 0x30100 lands
            // at byte 0x100 of the block that starts at 0x30000.
            var start = Math.Max(offset, chunk.Offset);
            var end = Math.Min(offset + bytes.Length, chunk.Offset + chunk.Data.Length);
            if (end > start) chunk.Data.AsSpan(start - chunk.Offset, end - start).CopyTo(bytes.AsSpan(start - offset));
        }
        return bytes;
    }

    internal static void Apply(FontPack pack, IMemory memory)
    {
        if (_small is not null)
        {
            if (Originals.TryGetValue((_small, 0x30000), out var small))
                Upload(896, 256, 32, 128, Chunk(pack, _small, 0x30000, small), small);
            if (Originals.TryGetValue((_small, 0x40000), out var paletteBlock))
            {
                var original = paletteBlock.AsSpan(4800, 32).ToArray();
                var replacement = Chunk(pack, _small, 0x40000, paletteBlock).AsSpan(4800, 32).ToArray();
                // The RAM palette is updated only when the VRAM upload succeeded.
                if (Upload(96, 249, 16, 1, replacement, original))
                    memory.LoadBytes(0x8006FE8Cu, replacement);
            }
        }
        // Every translated line of the ordinary SELECT menu uses the retail CLUT at UV(0, 8).
        if (Dispatcher.ActiveNames.Contains("sel", StringComparer.OrdinalIgnoreCase))
        {
            foreach (var offset in new[] { 0x22000, 0x26000 })
            {
                if (!Originals.TryGetValue(("menu", offset), out var original)) continue;
                // Both menu atlases are layered onto the same block, digits over the alphabet.
                var bytes = Chunk(pack, "menu-alphabet", offset, original);
                bytes = Chunk(pack, "menu-digits", offset, bytes);
                Upload(800, offset == 0x22000 ? 0 : 128, 32, 128, bytes, original);
            }
            var palette = pack.Atlases.TryGetValue("menu-alphabet", out var alpha) ? alpha.Palette
                : pack.Atlases.TryGetValue("menu-digits", out var digits) ? digits.Palette : _menuPalette;
            // The alphabet palette takes precedence over the digits palette. Without either, the
            // retail palette is uploaded back.
            if (palette is not null && _menuPalette is not null && Upload(0, 8, 16, 1, palette, _menuPalette))
                memory.LoadBytes(0x8018CD54u, palette);
        }
        if (_debugPixels is not null)
        {
            var font = pack.Atlases.GetValueOrDefault("sdk-debug");
            // Without an "sdk-debug" atlas, the captured retail font is written back.
            memory.LoadBytes(0x8002BA18u, font?.Pixels ?? _debugPixels);
            memory.LoadBytes(0x8002B818u, font?.Palette ?? _debugPalette!);
        }
    }

    private static bool Upload(int x, int y, int width, int height, byte[] data, byte[] original)
    {
        var gpu = Runtime.Gpu;
        if (gpu is null) return false;
        var matches = InVram(gpu, x, y, width, height, original);
        // Proceeds only if VRAM holds the original or the data last recorded for this position;
        // anything else means the area is now in other use.
        if (!matches && (!Uploaded.TryGetValue((x, y), out var uploaded) || !InVram(gpu, x, y, width, height, uploaded))) return false;

        // GP0 0x01 clears the texture cache and 0xA0 starts a CPU-to-VRAM rectangle copy, followed
        // by the pixel words.
        gpu.WriteGp0(0x01_00_00_00);
        gpu.WriteGp0(0xa0_00_00_00);
        gpu.WriteGp0((uint)(x | y << 16));
        gpu.WriteGp0((uint)(width | height << 16));
        // Width and height are in 16-bit VRAM units, so a 32x128 rectangle takes 8192 bytes, two
        // pixels per word.
        for (var i = 0; i < data.Length; i += 4) gpu.WriteGp0(ReadUInt32LittleEndian(data.AsSpan(i, 4)));
        Uploaded[(x, y)] = data;
        return true;
    }

    private static bool InVram(Gpu gpu, int x, int y, int width, int height, byte[] data)
    {
        // VRAM rows are 1024 halfwords wide, and data is compared as little-endian halfwords.
        if (data.Length < width * height * 2) return false;
        var vram = gpu.Vram;
        for (var row = 0; row < height; row++) for (var column = 0; column < width; column++)
        {
            var offset = (row * width + column) * 2;
            if (vram[(y + row) * 1024 + x + column] != (ushort)(data[offset] | data[offset + 1] << 8)) return false;
        }
        return true;
    }
}
