using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ImGuiNET;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Config;
using ZalriVel.Runtime.Events;
using ZalriVel.Runtime.Host;
using ZalriVel.Runtime.Memory;
using widgets = ZalriVel.Runtime.Host.Window.SettingsWidgets;
using Window = ZalriVel.Runtime.Host.Window;

namespace Recompiled;

public static class RoomExtensionOptions
{
    public static readonly Option<RoomExtensionMode> Mode =
        Options.Enum("room_extension.mode", RoomExtensionMode.Custom);

    public static readonly Option<bool> Fade =
        Options.Bool("room_extension.fade", true);

    /// <summary>
    /// Stored values outside 8 to 64 read back clamped, matching the slider's range: a saved 100
    /// reads as 64 and a saved 2 as 8.
    /// </summary>
    public static readonly Option<int> FadeWidth =
        Options.Int("room_extension.fade_width", 24).Normalized(v => Math.Clamp(v, 8, 64));
}

public static class RoomExtension
{
    private const uint CurrentBufferPtr = 0x8006C37C;
    private const uint BackbufferX = 0x8006C39C, BackbufferY = 0x8006C3A0;
    private const uint OtOfs = 0x474;
    private const uint TilemapAddr = 0x80073084;
    private const uint TilemapLeft = 0x800730B0;
    private const uint BgLayersAddr = 0x800730D8;                      // array of layers
    private const uint BgLayerStride = 48;
    private const int MaxBgLayers = 16;
    private const uint LayerShow = 1, LayerTpageId = 0x60, LayerSemiTrans = 0x80;
    private const uint OverlayHeader = 0x80180000;
    private const uint ClutIdsAddr = 0x8003C104;
    private const uint LayerTpageAlt = 0x100, LayerClutAlt = 0x200;
    private const int OtSize = 512;
    private const int FillOrder = 1;
    private const int FadeMaxOrder = 127;
    private const int ViewTop = 20, ViewBottom = 227;
    /// <summary>
    /// A color competes for the pick when its count is at least a quarter of the top count; with a
    /// top count of 4000, every color with 1000 or more competes.
    /// </summary>
    private const double DominantShare = 0.25;

    private static readonly Dictionary<uint, int> _solid = new();
    private static readonly Dictionary<(uint Color, int Side, int Size), int> _fades = new();
    private static (uint Overlay, int W, int H, int X, int Y) _room;
    private static uint _color;
    private static bool _colorReady;

    public static void Register()
    {
        Event.AddListener<TilemapRenderedEvent>(OnTilemapRendered);

        Window.SettingsPages.Page("display")
            .Add("widescreen", DrawWidescreen, 150, "settings.display.widescreen", null)
            .Add("room_extension", Draw, 151, "settings.display.room_extension", null);
    }

    /// <summary>The wider view itself, which the room extension's settings below act on.</summary>
    private static void DrawWidescreen() =>
        widgets.Toggle(WidescreenPatch.Widescreen, "display.widescreen", "display.widescreen_hint");

    private static void Draw()
    {
        widgets.Combo(RoomExtensionOptions.Mode, "room_extension.mode", new (RoomExtensionMode Value, string Label)[]
        {
            (RoomExtensionMode.Custom, Window.Localization.T("room_extension.custom")),
            (RoomExtensionMode.FillBlank, Window.Localization.T("room_extension.fill")),
            (RoomExtensionMode.Disabled, Window.Localization.T("room_extension.disabled"))
        }, "room_extension.mode_hint");

        var fill = RoomExtensionOptions.Mode.Value == RoomExtensionMode.FillBlank;
        var fading = RoomExtensionOptions.Fade.Value;
        // The Begin and End calls must stay paired under the same conditions and close inner
        // first. The width slider is disabled when fading is off, and both controls are disabled
        // outside the fill mode.
        if (!fill) ImGui.BeginDisabled();
        widgets.Toggle(RoomExtensionOptions.Fade, "room_extension.fade", "room_extension.fade_hint");
        if (!fading) ImGui.BeginDisabled();
        widgets.Slider(RoomExtensionOptions.FadeWidth, "room_extension.fade_width", 8, 64, "%d px");
        if (!fading) ImGui.EndDisabled();
        if (!fill) ImGui.EndDisabled();
    }

    /// <summary>
    /// Covers the strips of the view that lie beyond the room's edges with one flat
    /// color, the most common tone of the room's own pixel data. Optionally a fade of
    /// that color runs from opaque at the room's edge to transparent a few pixels in.
    /// </summary>
    private static void OnTilemapRendered(TilemapRenderedEvent e)
    {
        // Only the fill mode draws anything here. Nothing is drawn in original aspect or while
        // layers are hidden.
        if (RoomExtensionOptions.Mode.Value != RoomExtensionMode.FillBlank || WidescreenPatch.OriginalAspect || !e.LayersVisible)
        {
            return;
        }

        var memory = e.Memory;
        // The word at +0x20 is the room width multiplier used below, so a zero would mean a room
        // with no width.
        if (memory is null || memory.ReadU32(TilemapAddr) == 0 || memory.ReadU32(TilemapAddr + 0x20) == 0) return;

        // The tone is recomputed when the room changes; unchanged rooms keep last
        // frame's value. A room that could not be sampled is tried again next frame.
        var room = (memory.ReadU32(OverlayHeader), (int)memory.ReadU32(TilemapLeft), (int)memory.ReadU32(TilemapLeft + 4),
            (int)memory.ReadU32(TilemapLeft + 8), (int)memory.ReadU32(TilemapLeft + 12));
        if (room != _room || !_colorReady)
        {
            _room = room;
            _colorReady = Dominant(memory, out _color);
            if (!_colorReady) return;
        }

        var destX = (int)memory.ReadU32(BackbufferX);
        var destY = (int)memory.ReadU32(BackbufferY);

        // Room size is in 256-pixel units. A width of 3 is 768 pixels, and with ScrollX at 600 the
        // room's right edge sits at 168 in view coordinates.
        int wide = (int)(memory.ReadU32(TilemapAddr + 0x20) * 256);
        int tall = (int)memory.ReadU32(TilemapAddr + 0x24) * 256;
        var roomLeft = -e.ScrollX;
        var roomRight = wide - e.ScrollX;
        var roomTop = -e.ScrollY;
        var roomBottom = tall - e.ScrollY;
        var left = WidescreenPatch.ViewLeft;
        var right = WidescreenPatch.ViewRight;

        // Each flag means that edge of the room falls inside the view and leaves an uncovered
        // strip. Top and bottom are measured against the fixed rows 20 and 227.
        var outLeft = roomLeft > left;
        var outRight = roomRight < right;
        var outTop = roomTop > ViewTop;
        var outBottom = roomBottom < ViewBottom;
        if (!outLeft && !outRight && !outTop && !outBottom) return;

        // This is set before any sprite is queued, so the sprites below go into the current
        // buffer's table.
        GpuPrims.SetOrderingTable(memory.ReadU32(CurrentBufferPtr) + OtOfs, OtSize);

        var solid = Solid(_color);
        // A negative id means the image could not be registered. Solid caches it as well, so that
        // color is not registered again.
        if (solid < 0) return;

        // Sides reported by the image fills draw at the fill order; the others draw
        // a little above the tilemap's own order.
        var sides = RoomFills.ImageSides(memory);
        // The fade order is capped at 127: a tilemap order of 110 gives 127, not 134.
        var fadeOrder = Math.Min((int)memory.ReadU32(TilemapAddr + 0x18) + 24, FadeMaxOrder);
        var height = ViewBottom - ViewTop;

        // The top and bottom strips cover only the part of the view that overlaps the room
        // horizontally, so the corners are drawn once, by the left and right strips. With a view
        // from -64 to 320 and a room from 0 to 768, that part starts at 0 and is 320 wide.
        var midLeft = Math.Max(left, roomLeft);
        var midWidth = Math.Min(right, roomRight) - midLeft;

        if (outLeft)
        {
            GpuPrims.Sprite(sides.Left ? FillOrder : fadeOrder, solid, destX + left, destY + ViewTop,
                roomLeft - left, height);
        }
        if (outRight)
        {
            GpuPrims.Sprite(sides.Right ? FillOrder : fadeOrder, solid, destX + roomRight, destY + ViewTop,
                right - roomRight, height);
        }
        if (outTop && midWidth > 0)
        {
            GpuPrims.Sprite(sides.Top ? FillOrder : fadeOrder, solid, destX + midLeft, destY + ViewTop,
                midWidth, roomTop - ViewTop);
        }
        if (outBottom && midWidth > 0)
        {
            GpuPrims.Sprite(sides.Bottom ? FillOrder : fadeOrder, solid, destX + midLeft, destY + roomBottom,
                midWidth, ViewBottom - roomBottom);
        }

        if (!RoomExtensionOptions.Fade.Value) return;

        var size = RoomExtensionOptions.FadeWidth.Value;
        // Side codes are 0 left, 1 right, 2 top and 3 bottom. Right and bottom strips start size
        // pixels before the edge so that they end on it.
        if (outLeft && !sides.Left) FadeStrip(fadeOrder, 0, destX + roomLeft, destY + ViewTop, size, height);
        if (outRight && !sides.Right) FadeStrip(fadeOrder, 1, destX + roomRight - size, destY + ViewTop, size, height);
        if (outTop && midWidth > 0 && !sides.Top) FadeStrip(fadeOrder, 2, destX + midLeft, destY + roomTop, midWidth, size);
        if (outBottom && midWidth > 0 && !sides.Bottom) FadeStrip(fadeOrder, 3, destX + midLeft, destY + roomBottom - size, midWidth, size);
    }

    /// <summary>
    /// A strip just inside the room's edge in the fill color, opaque at the edge and
    /// transparent further in, along a squared curve. Each color, side and size is
    /// registered once and reused.
    /// </summary>
    private static void FadeStrip(int order, int side, int x, int y, int w, int h)
    {
        if (w <= 0 || h <= 0) return;

        // The image varies along one axis only. Horizontal-fade strips are size by 1 and vertical
        // ones are 1 by size, so top strips of any width share one image, stretched by the sprite.
        var size = side < 2 ? w : h;
        var key = (_color, side, size);
        if (!_fades.TryGetValue(key, out var id))
        {
            var texels = new byte[size * 4];
            for (var k = 0; k < size; k++)
            {
                // t runs from 0 to 1 across the strip. The Max guards a strip of one texel against
                // dividing by zero.
                var t = (double)k / Math.Max(1, size - 1);

                // Left and top strips begin at the room's edge.
                if (side == 0 || side == 2) t = 1d - t;

                texels[k * 4] = (byte)(_color >> 16);
                texels[k * 4 + 1] = (byte)(_color >> 8);
                texels[k * 4 + 2] = (byte)_color;
                // Alpha is t squared. For a right strip of 24, texel 12 gets t = 12/23 and alpha
                // 69; a left strip flips t there to 11/23, giving alpha 58.
                texels[k * 4 + 3] = (byte)Math.Clamp((int)Math.Round(255 * t * t), 0, 255);
            }

            id = GpuPrims.RegisterImage(texels, side < 2 ? size : 1, side < 2 ? 1 : size);
            _fades[key] = id;
        }

        if (id >= 0) GpuPrims.Sprite(order, id, x, y, w, h, modulate: true);
    }

    /// <summary>
    /// A 1x1 opaque image, so the fill is one sprite, shared by every strip drawn in
    /// this color.
    /// </summary>
    private static int Solid(uint color)
    {
        if (_solid.TryGetValue(color, out var id)) return id;

        Span<byte> bgra = stackalloc byte[] { (byte)(color >> 16), (byte)(color >> 8), (byte)color, 0xFF };
        // This is cached per color even when the id is negative.
        id = GpuPrims.RegisterImage(bgra, 1, 1);
        _solid[color] = id;
        return id;
    }

    // --- The color ---

    /// <summary>
    /// The room's most common color: a histogram over the pixels of the tilemap and
    /// of each shown background layer, every tile weighted by how many cells use it,
    /// with transparent (zero) pixels left out.
    /// </summary>
    private static bool Dominant(IMemory m, out uint color)
    {
        color = 0;
        var gpu = Runtime.Gpu;
        // Returning false leaves the color unset, so the caller samples again next frame.
        if (gpu is null) return false;

        var histogram = new Dictionary<ushort, long>();
        Accumulate(m, gpu.Vram, TilemapAddr, histogram);
        for (var i = 0; i < MaxBgLayers; i++)
        {
            // The 16 layer slots are 48 bytes apart, and only slots with the show bit set add to
            // the histogram.
            var layer = BgLayersAddr + (uint)i * BgLayerStride;
            if ((m.ReadU32(layer + 0x1C) & LayerShow) != 0) Accumulate(m, gpu.Vram, layer, histogram);
        }
        // This is empty when every sampled pixel is transparent, and the room is then sampled
        // again each frame.
        if (histogram.Count == 0) return false;

        // Colors with at least a quarter of the top count are near-ties; the darkest
        // of them wins.
        var max = histogram.Values.Max();
        // The top count always passes the share test and beats double.MaxValue, so pick always
        // comes from the histogram. On equal luma, the first one enumerated is kept.
        ushort pick = 0;
        var darkest = double.MaxValue;
        foreach (var (pixel, count) in histogram)
        {
            if (count < max * DominantShare) continue;
            // Red is in the low five bits, green in bits 5 to 9 and blue in bits 10 to 14.
            var luma = 0.299 * (pixel & 31) + 0.587 * ((pixel >> 5) & 31) + 0.114 * ((pixel >> 10) & 31);
            if (luma < darkest)
            {
                darkest = luma;
                pick = pixel;
            }
        }

        // Five bits scale to eight with integer division: 31 gives 255 and 16 gives 131. The
        // result is packed as 0xRRGGBB.
        var r = (uint)((pick & 31) * 255) / 31;
        var g = (uint)(((pick >> 5) & 31) * 255) / 31;
        var b = (uint)(((pick >> 10) & 31) * 255) / 31;
        color = (r << 16) | (g << 8) | b;
        return true;
    }

    private static void Accumulate(IMemory m, ushort[] vram, uint layer, Dictionary<ushort, long> histogram)
    {
        var tilemap = m.ReadU32(layer);
        var gfx = m.ReadU32(layer + 4);
        if (tilemap == 0 || gfx == 0) return;

        var tilesAddr = m.ReadU32(gfx);
        var clutsAddr = m.ReadU32(gfx + 4);
        var tilesetId = m.ReadU32(gfx + 8);
        var layerFlags = m.ReadU32(layer + 0x1C);
        var clutY = (layerFlags & LayerClutAlt) != 0 ? 256 : 0;
        var tpageX = 8 + ((layerFlags & LayerTpageAlt) != 0 ? 128 : 0)
            + ((layerFlags & LayerSemiTrans) != 0 ? (int)(layerFlags & LayerTpageId) : 0);

        // Each size unit is 16 cells of 16 pixels, the same 256 pixels as the width above. A size
        // of 3 by 2 gives 48 by 32, or 1536 cells.
        var cells = (int)m.ReadU32(layer + 0x20) * 16 * (int)m.ReadU32(layer + 0x24) * 16;
        if (cells <= 0) return;

        // Each tile id is counted once with the number of cells that use it, so its
        // pixels are read once per id rather than per cell.
        var used = new Dictionary<ushort, int>();
        for (var i = 0; i < cells; i++)
        {
            var cell = m.ReadU16(tilemap + (uint)(i * 2));
            // A cell id of 0 counts as empty.
            if (cell != 0) used[cell] = used.GetValueOrDefault(cell) + 1;
        }

        foreach (var (tile, cellCount) in used)
        {
            var texcoord = m.ReadU8(tilesAddr + tile) + tpageX;
            var palette = m.ReadU8(clutsAddr + tile);
            var cluts = m.ReadU16(ClutIdsAddr + (uint)((clutY + m.ReadU8(tilesetId + tile)) * 2));

            // The tpage's position in vram and the tile's own position inside it.
            var texX = (texcoord & 15) * 64;
            var texY = ((texcoord >> 4) & 1) * 256;
            // A value of 1 in bits 7 and 8 selects 8 bpp; every other value reads 4 bpp.
            var raw8 = ((texcoord >> 7) & 3) == 1;

            var cellX = (palette & 15) * 16;
            // The high nibble is already a multiple of 16, so a palette byte of 0x35 gives cellX
            // 80 and cellY 48.
            var cellY = palette & 240;
            var clutX = (cluts & 63) * 16;
            var clutRow = (cluts >> 6) & 511;

            // Bytes of a halfword in the 8 bpp case, nibbles in the 4 bpp one.
            for (var py = 0; py < 16; py++)
            {
                // The masks wrap every read into the 1024 by 512 grid of halfwords.
                var row = ((texY + cellY + py) & 511) * 1024;
                for (var px = 0; px < 16; px++)
                {
                    var index = cellX + px;
                    // At 8 bpp, index 5 is the high byte of halfword 2; at 4 bpp, it is bits 4 to
                    // 7 of halfword 1.
                    var clutIndex = raw8
                        ? (vram[row + ((texX + index / 2) & 1023)] >> (index % 2 * 8)) & 255
                        : (vram[row + ((texX + index / 4) & 1023)] >> (index % 4 * 4)) & 15;

                    var color = vram[(clutRow & 511) * 1024 + ((clutX + clutIndex) & 1023)];
                    // Zero is tested before bit 15 is dropped, so 0x8000 is kept and counted as
                    // black.
                    if (color == 0) continue;

                    // Bit 15 is dropped so both forms of a color count together.
                    color &= 0x7FFF;
                    histogram[color] = histogram.GetValueOrDefault(color) + cellCount;
                }
            }
        }
    }
}
