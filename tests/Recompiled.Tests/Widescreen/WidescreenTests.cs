using System.Numerics;
using ImGuiNET;
using Recompiled;
using Recompiled.Tests.Window;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Config;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Events;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Widescreen;

/// <summary>
/// The wider view's toggle on the display page, its spawn window, run through an overlay's own
/// range check, and the room extension's fill of the strips beside a room made in memory.
/// </summary>
public class WidescreenTests
{
    private const uint CameraX = 0x8007308E;
    private const uint Record = 0x80100000;
    private const uint Slot2 = 0x800762D8 + 2 * 188;
    private const uint Tilemap = 0x80073084;
    private const uint OrderingTable = 0x80090000;

    static WidescreenTests()
    {
        Settings.FilePath = Path.Combine(Path.GetTempPath(), $"widescreen-tests-{Environment.ProcessId}.json");
        RoomExtension.Register();
    }

    // --- The spawn window ---

    /// <summary>A layout record 32 columns past the game's right edge (camera + 320), with id 5, for slot 2.</summary>
    private static (CpuContext c, PSMemory m) RecordBeyondTheRightEdge()
    {
        if (!Dispatcher.Overlays.ContainsKey("are")) Dispatcher.Register("are", new AreDispatchTable());
        Dispatcher.Activate("are");
        var m = new PSMemory();
        m.WriteU16(CameraX, 1000);
        m.WriteU16(Record, 1000 + 320 + 32);
        m.WriteU16(Record + 2, 100);
        m.WriteU16(Record + 4, 5);
        m.WriteU8(Record + 6, 2);
        return (new CpuContext { SP = 0x801FFF00, RA = 0x80010000, A0 = Record }, m);
    }

    [Fact]
    public void HorizontalRange_Wide_SpawnsARecordInTheAddedColumns()
    {
        WidescreenPatch.Widescreen.Value = true;
        var (c, m) = RecordBeyondTheRightEdge();

        Dispatcher.Call(c, m, 0x801BA4A0);

        Assert.Equal(5, m.ReadU16(Slot2 + 38));
        Assert.Equal(352, m.ReadU16(Slot2 + 2));
    }

    [Fact]
    public void HorizontalRange_OriginalAspect_KeepsTheGamesWindow()
    {
        WidescreenPatch.Widescreen.Value = false;
        var (c, m) = RecordBeyondTheRightEdge();

        Dispatcher.Call(c, m, 0x801BA4A0);

        Assert.Equal(0, m.ReadU16(Slot2 + 38));
    }

    // --- The display page ---

    [Fact]
    public void DisplayPage_TheWidescreenToggleTurnsTheWiderViewOn()
    {
        WidescreenPatch.Widescreen.Value = false;
        var page = ZalriVel.Runtime.Host.Window.SettingsPages.Page("display");
        void Draw()
        {
            ImGui.SetNextWindowPos(Vector2.Zero);
            ImGui.SetNextWindowSize(new Vector2(640f, 480f));
            ImGui.Begin("display", ImGuiWindowFlags.NoDecoration);
            page.Draw();
            ImGui.End();
        }

        // The page's first control, the widescreen toggle, lies under its section's title and rule.
        Headless.Frame(Draw);
        var style = ImGui.GetStyle();
        var y = style.WindowPadding.Y + ImGui.GetFontSize() + 2 * style.ItemSpacing.Y + 1;
        ImGui.GetIO().AddMousePosEvent(style.WindowPadding.X + 4, y + 4);
        Headless.Frame(Draw);
        ImGui.GetIO().AddMouseButtonEvent(0, true);
        Headless.Frame(Draw);
        ImGui.GetIO().AddMouseButtonEvent(0, false);
        Headless.Frame(Draw);

        Assert.Equal(-64, WidescreenPatch.ViewLeft);
    }

    // --- The room's fill ---

    /// <summary>
    /// A room one screen (256 by 256) wide of two 4-bit tiles: tile 1 in <paramref name="cells1"/>
    /// cells with palette colour <paramref name="color1"/>, tile 2 in the rest with
    /// <paramref name="color2"/>. The room is told apart from the last one by <paramref name="room"/>.
    /// </summary>
    private static PSMemory MadeRoom(uint room, int cells1, ushort color1, ushort color2)
    {
        var m = new PSMemory();
        Runtime.Initialize("tests");
        var gpu = Runtime.Gpu!;
        m.WriteU32(0x80180000, room);
        m.WriteU32(0x8006C37C, OrderingTable - 0x474);
        m.WriteU32(0x8006C39C, 128);
        m.WriteU32(Tilemap, 0x80110000);
        m.WriteU32(Tilemap + 4, 0x80120000);
        m.WriteU32(Tilemap + 0x18, 100);
        m.WriteU32(Tilemap + 0x20, 1);
        m.WriteU32(Tilemap + 0x24, 1);
        for (var i = 0; i < 256; i++) m.WriteU16(0x80110000 + (uint)i * 2, (ushort)(i < cells1 ? 1 : 2));
        // Tiles, cells and tile sets: both tiles sit in the tile page at VRAM x 512; tile 2 in the
        // cell beside tile 1. Both take the colour table at VRAM row 480.
        m.WriteU32(0x80120000, 0x80121000);
        m.WriteU32(0x80120004, 0x80122000);
        m.WriteU32(0x80120008, 0x80123000);
        m.WriteU8(0x80122002, 1);
        m.WriteU16(0x8003C104, 480 << 6);
        for (var y = 0; y < 16; y++)
        for (var x = 0; x < 4; x++)
        {
            gpu.Vram[y * 1024 + 512 + x] = 0x1111;
            gpu.Vram[y * 1024 + 516 + x] = 0x2222;
        }
        gpu.Vram[480 * 1024 + 1] = color1;
        gpu.Vram[480 * 1024 + 2] = color2;
        return m;
    }

    /// <summary>The colour of the left strip's solid image, drawn from x 128 - 64 over the 64 added columns.</summary>
    private static byte[] LeftStrip(PSMemory m)
    {
        RoomExtensionOptions.Mode.Value = RoomExtensionMode.FillBlank;
        WidescreenPatch.Widescreen.Value = true;

        Event.Raise(new TilemapRenderedEvent(m, 0, 0, true));

        var strip = GpuPrims.Sprites.Single(s => s.Table == OrderingTable && s.X == 64 && !s.Modulate);
        Assert.Equal(64, strip.Width);
        return GpuPrims.Images[strip.Image].Rgba;
    }

    [Fact]
    public void FillBlank_CoversTheAddedColumnsInTheRoomsMostCommonColour()
    {
        var m = MadeRoom(1, 240, 0x001F, 0x7C00);

        Assert.Equal(new byte[] { 255, 0, 0, 255 }, LeftStrip(m));
    }

    [Fact]
    public void FillBlank_TheDarkestOfColoursNearTheTopCountWins()
    {
        // Tile 2's 64 cells are a third of tile 1's 192: a near-tie, and blue is the darker.
        var m = MadeRoom(2, 192, 0x001F, 0x7C00);

        Assert.Equal(new byte[] { 0, 0, 255, 255 }, LeftStrip(m));
    }
}
