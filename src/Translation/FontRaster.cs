/*
 * Turns a 16x15 area of an RGBA atlas into coverage levels, scaled to 12 columns by 14 rows in two
 * tiles of seven rows each.
 */
using System.Text.Json;

namespace Recompiled.Translation;

internal static class FontRaster
{
    internal static byte[] Sotn(RgbaImage atlas, int left, int top)
    {
        var levels = new int[16, 12];
        Span<int> pixels = stackalloc int[4];
        for (int y = 0; y < 15; y++)
        {
            for (int group = 0; group < 4; group++)
            {
                for (int x = 0; x < 4; x++)
                {
                    var pixel = atlas[left + group * 4 + x, top + y];
                    // A pixel counts as ink only when alpha and blue are both at least 128.
                    pixels[x] = pixel.A >= 128 && pixel.B >= 128 ? 1 : 0;
                }
                // Four pixels become three columns weighted 3:1, 2:2 and 1:3, each in the range
                // 0..4.
                levels[y, group * 3] = pixels[0] * 3 + pixels[1];
                levels[y, group * 3 + 1] = pixels[1] * 2 + pixels[2] * 2;
                levels[y, group * 3 + 2] = pixels[2] + pixels[3] * 3;
            }
        }
        var result = new byte[192];
        for (int tile = 0; tile < 2; tile++)
            for (int weight = 7; weight > 0; weight--)
                for (int row = 0; row < 12; row++)
                {
                    int first = tile * 8 + 7 - weight;
                    // Each output row blends source rows first and first + 1 by weight and 8 -
                    // weight, then halves twice with rounding, so all-ink gives (4 * 8 / 2 + 1) /
                    // 2 = 8. Row 15 of levels stays 0, and bytes 168 onward stay zero.
                    int sum = (levels[first, row] * weight + levels[first + 1, row] * (8 - weight)) / 2;
                    result[(tile * 7 + 7 - weight) * 12 + row] = (byte)((sum + 1) / 2);
                }
        return result;
    }
}
