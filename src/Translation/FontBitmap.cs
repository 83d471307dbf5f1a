/*
 * Turns PNG font atlases into PSX glyph data. Load pairs an atlas with a 16-entry BGR555 palette
 * and packs it at four bits per pixel. It takes indices straight from an indexed PNG through
 * ReadIndices, or else matches each RGBA pixel to its nearest palette color. Monochrome scales
 * rectangles cut from an atlas into 1bpp 16x15 cells of 30 bytes each. ReadIndices decodes only
 * what it needs: it joins the IDAT chunks, inflates them and undoes the per-row filters, using
 * Paeth for filter 4.
 */
using System.Buffers.Binary;
using System.IO.Compression;
using static System.Buffers.Binary.BinaryPrimitives;

namespace Recompiled.Translation;

/// <summary>Reusable CLUT-indexed bitmaps for small translated fonts.</summary>
internal sealed record FontBitmap(int Width, int Height, byte[] Pixels, byte[] Palette)
{
    /// <summary>Loads an atlas as four-bit indices and its exact 16-color PSX palette.</summary>
    /// <remarks>Indexed PNGs must retain the arranged CLUT. Other PNGs must already match one of 16 entries.</remarks>
    /// <exception cref="IOException">The bitmap has invalid dimensions or is not safely palette quantized.</exception>
    public static FontBitmap Load(string directory, int width, int height)
    {
        // 32 bytes hold 16 little-endian 15-bit colors.
        var palette = File.ReadAllBytes(Path.Combine(directory, "palette.bgr555"));
        if (palette.Length != 32) throw new InvalidDataException("A font palette must contain 16 colors.");
        var path = Path.Combine(directory, "atlas.png");
        var source = RgbaImage.Load(path);
        // Width must be even because each packed byte holds two pixels.
        if (source.Width != width || source.Height != height || width % 2 != 0)
            throw new InvalidDataException($"Invalid font dimensions: {path}");

        // Null means the PNG is not indexed, so indices come from color matching.
        var indices = ReadIndices(path, width, height);
        if (indices is null)
        {
            indices = new byte[width * height];
            for (var y = 0; y < height; y++) for (var x = 0; x < width; x++)
            {
                var pixel = source[x, y];
                var selected = -1;
                var bestError = int.MaxValue;
                for (var i = 0; i < 16; i++)
                {
                    var color = ReadUInt16LittleEndian(palette.AsSpan(i * 2));
                    // Transparency must agree: pixels with alpha below 128 can map only to color
                    // 0, and opaque pixels only to nonzero colors.
                    if ((pixel.A < 128) != (color == 0)) continue;
                    // Red is the low five bits and blue the high. Each 5-bit channel is scaled to
                    // 0..255 before the squared distance is taken, so 31 becomes 255 and 16
                    // becomes 131.
                    var dr = pixel.R - (color & 31) * 255 / 31;
                    var dg = pixel.G - (color >> 5 & 31) * 255 / 31;
                    var db = pixel.B - (color >> 10 & 31) * 255 / 31;
                    var error = dr * dr + dg * dg + db * db;
                    // The strict comparison keeps the lowest index when errors tie.
                    if (error >= bestError) continue;
                    bestError = error;
                    selected = i;
                }
                if (selected < 0) throw new InvalidDataException($"No compatible palette color: {path}");
                indices[y * width + x] = (byte)selected;
            }
        }
        var pixels = new byte[indices.Length / 2];
        for (var i = 0; i < pixels.Length; i++)
        {
            // An 8-bit indexed PNG can hold indices above 15, and those are rejected. The even
            // pixel goes in the low nibble, so indices 3 and 10 pack to 0xA3.
            if (indices[i * 2] > 15 || indices[i * 2 + 1] > 15) throw new InvalidDataException($"Font uses more than 16 palette indices: {path}");
            pixels[i] = (byte)(indices[i * 2] | indices[i * 2 + 1] << 4);
        }
        return new FontBitmap(width, height, pixels, palette);
    }

    /// <summary>Creates 1bpp KROM glyphs from an outline atlas.</summary>
    public static byte[] Monochrome(string path, IReadOnlyList<int[]> rectangles, int width = 16, int height = 15,
        IReadOnlyList<int[]>? offsets = null)
    {
        var source = RgbaImage.Load(path);
        if (width < 1 || width > 16 || height < 1 || height > 15)
            throw new InvalidDataException("KROM glyph dimensions must fit a 16x15 cell.");
        // Each glyph cell is 15 rows of 2 bytes, 30 bytes in all.
        var output = new byte[rectangles.Count * 30];
        for (var index = 0; index < rectangles.Count; index++)
        {
            var rectangle = rectangles[index];
            var offset = offsets is null ? [0, 0] : offsets[index];
            if (rectangle.Length != 4 || rectangle[0] < 0 || rectangle[1] < 0 || rectangle[2] < 1 || rectangle[3] < 1
                || rectangle[0] + rectangle[2] > source.Width || rectangle[1] + rectangle[3] > source.Height
                || offset.Length != 2 || offset[0] < 0 || offset[1] < 0 || offset[0] >= 16 || offset[1] >= 15)
                throw new InvalidDataException($"Invalid BIOS glyph rectangle: {path}");
            // Scales uniformly to fit inside width by height. A 32x20 rectangle at the default
            // 16x15 gets scale min(0.5, 0.75) = 0.5 and becomes 16x10.
            var scale = Math.Min((double)width / rectangle[2], (double)height / rectangle[3]);
            var glyphWidth = Math.Max(1, (int)(rectangle[2] * scale));
            var glyphHeight = Math.Max(1, (int)(rectangle[3] * scale));
            if (offset[0] + glyphWidth > 16 || offset[1] + glyphHeight > 15)
                throw new InvalidDataException($"BIOS glyph does not fit its KROM cell: {path}");
            for (var y = 0; y < glyphHeight; y++) for (var x = 0; x < glyphWidth; x++)
            {
                // Nearest-neighbour sampling maps each cell pixel back into the source rectangle.
                var pixel = source[rectangle[0] + x * rectangle[2] / glyphWidth,
                    rectangle[1] + y * rectangle[3] / glyphHeight];
                // A bit is set only for opaque, bright pixels: the 299/587/114 weighted sum must
                // reach 128000, about 128 on a 0..255 scale.
                if (pixel.A < 128 || pixel.R * 299 + pixel.G * 587 + pixel.B * 114 < 128000) continue;
                var cellX = offset[0] + x;
                var cellY = offset[1] + y;
                // Bits run most significant first: column 0 is bit 7 of the row's first byte, and
                // column 9 is bit 6 of the second.
                output[index * 30 + cellY * 2 + cellX / 8] |= (byte)(1 << 7 - cellX % 8);
            }
        }
        return output;
    }

    private static byte[]? ReadIndices(string path, int width, int height)
    {
        var png = File.ReadAllBytes(path);
        // Offsets follow IHDR right after the 8-byte signature: byte 24 is bit depth, 25 color
        // type (3 means indexed) and 28 the interlace method.
        if (png[25] != 3) return null;
        var bits = png[24];
        if (bits is not (1 or 2 or 4 or 8) || png[28] != 0)
            throw new InvalidDataException("Indexed font PNGs must be non-interlaced.");
        using var compressed = new MemoryStream();
        var position = 8;
        // Each chunk is a 4-byte length, a 4-byte type, its data and a 4-byte CRC, hence the 12
        // bytes of overhead. CRCs are not checked.
        while (position + 12 <= png.Length)
        {
            var length = checked((int)ReadUInt32BigEndian(png.AsSpan(position)));
            // Rejects a length that would run past the end of the file.
            if (length > png.Length - position - 12) throw new InvalidDataException("Invalid PNG chunk.");
            if (png.AsSpan(position + 4, 4).SequenceEqual("IDAT"u8)) compressed.Write(png, position + 8, length);
            position += length + 12;
        }
        compressed.Position = 0;
        using var zlib = new ZLibStream(compressed, CompressionMode.Decompress);
        // Bytes per row, rounded up: width 128 at 4 bits gives 64. Each filtered row also starts
        // with one filter-type byte.
        var stride = (width * bits + 7) / 8;
        var filtered = new byte[(stride + 1) * height];
        zlib.ReadExactly(filtered);
        // previous starts zeroed, which is what PNG filters assume above the first row.
        var previous = new byte[stride];
        var current = new byte[stride];
        var indices = new byte[width * height];
        for (var y = 0; y < height; y++)
        {
            var filter = filtered[y * (stride + 1)];
            for (var x = 0; x < stride; x++)
            {
                var left = x == 0 ? 0 : current[x - 1];
                var up = previous[x];
                var upLeft = x == 0 ? 0 : previous[x - 1];
                var predictor = filter switch
                {
                    0 => 0,
                    1 => left,
                    2 => up,
                    3 => (left + up) / 2,
                    4 => Paeth(left, up, upLeft),
                    _ => throw new InvalidDataException("Invalid PNG filter."),
                };
                // The byte cast wraps the sum modulo 256, as PNG unfiltering requires.
                current[x] = (byte)(filtered[y * (stride + 1) + x + 1] + predictor);
            }
            // Pulls pixel x out of the row with the leftmost pixel in the high bits, so at 4 bits
            // x=1 is the low nibble of byte 0.
            for (var x = 0; x < width; x++) indices[y * width + x] = (byte)(current[x * bits / 8] >> 8 - bits - x * bits % 8 & ((1 << bits) - 1));
            (previous, current) = (current, previous);
        }
        return indices;
    }

    /// <summary>
    /// PNG's Paeth predictor: returns whichever of left, up and up-left is nearest to left + up -
    /// upLeft, preferring left and then up on ties.
    /// </summary>
    private static int Paeth(int a, int b, int c)
    {
        var p = a + b - c;
        var pa = Math.Abs(p - a);
        var pb = Math.Abs(p - b);
        var pc = Math.Abs(p - c);
        return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
    }
}
