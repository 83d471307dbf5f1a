using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Overlays;

/// <summary>
/// Routines of the mar stage written for it (the layout walk and the entries into its damage display's digit
/// loop), each run through its dispatch-table address the way the program calls it.
/// </summary>
public class MarSelTests
{
    private const uint HorizontalCursor = 0x8019A260; // mar's layout cursor, set by InitRoomEntities_mar
    private const uint HorizontalFlag = 0x8019A268;
    private const uint EntityTable = 0x8018030C; // mar's update routines, read by CreateEntityFromEntity_mar
    private const uint Slots = 0x800762D8;

    private static (CpuContext, PSMemory) Load(string name, Func<IOverlay> table)
    {
        if (!Dispatcher.Overlays.ContainsKey(name)) Dispatcher.Register(name, table());
        Dispatcher.Reset();
        Dispatcher.Activate(name);
        return (new CpuContext { SP = 0x801FFF00 }, new PSMemory());
    }

    private static void Entry(PSMemory m, uint at, ushort x, ushort y, ushort id, byte slot, byte removalBit = 0, ushort param = 0)
    {
        m.WriteU16(at + 0, x);
        m.WriteU16(at + 2, y);
        m.WriteU16(at + 4, id);
        m.WriteU16(at + 6, (ushort)(removalBit << 8 | slot));
        m.WriteU16(at + 8, param);
    }

    [Fact]
    public void CreateEntitiesToTheRight_SpawnsEntriesUpToTheEdgeInTheVerticalWindow()
    {
        var (c, m) = Load("mar", () => new MarDispatchTable());
        const uint List = 0x80075000;
        m.WriteU16(0x8007308E, 100); // camera x
        m.WriteU16(0x80073092, 200); // camera y: the vertical window is 136..488
        m.WriteU32(EntityTable + 5 * 4, 0x801A1234);
        m.WriteU32(EntityTable + 6 * 4, 0x801A5678);
        m.WriteU16(List, 0xFFFE); // start marker
        Entry(m, List + 10, 120, 300, 0x0005, 3, param: 7); // spawned into slot 3
        Entry(m, List + 20, 200, 100, 0x0005, 4); // above the window
        Entry(m, List + 30, 250, 300, 0x0005, 5, removalBit: 40); // bit 7 of word 1 is set: removed
        Entry(m, List + 40, 300, 300, 0x0006, 6); // beyond the edge
        m.WriteU16(List + 50, 0xFFFF);
        m.WriteU32(0x80097428 + 4, 1u << 7);
        m.WriteU32(HorizontalCursor, List);
        m.WriteU8(HorizontalFlag, 1); // last walk went left: the cursor is sought again first
        m.WriteU32(0x80097908, 160); // the camera moved 160 right: sought from 260 - 160, entry at x 120

        c.A0 = 260; // the right edge
        Dispatcher.Call(c, m, 0x8018EEF8); // CreateEntitiesToTheRight_mar

        uint slot3 = Slots + 3 * 188;
        Assert.Equal(5, m.ReadU16(slot3 + 38));
        Assert.Equal(0x801A1234u, m.ReadU32(slot3 + 40));
        Assert.Equal(20, m.ReadU16(slot3 + 2)); // x relative to the camera
        Assert.Equal(100, m.ReadU16(slot3 + 6));
        Assert.Equal(7, m.ReadU16(slot3 + 48));
        Assert.Equal(0, m.ReadU16(Slots + 4 * 188 + 38));
        Assert.Equal(0, m.ReadU16(Slots + 5 * 188 + 38));
        Assert.Equal(0, m.ReadU16(Slots + 6 * 188 + 38));
        Assert.Equal(List + 40, m.ReadU32(HorizontalCursor)); // left on the first entry past the edge
        Assert.Equal(0, m.ReadU8(HorizontalFlag));
        Assert.Equal(0x801FFF00u, c.SP);
    }

    [Fact]
    public void SelCutsceneGlyph_KeepsItsRectangleOffTheCallersS5()
    {
        ZalriVel.Runtime.Runtime.Initialize("tests"); // the glyph is copied in VRAM
        var (c, m) = Load("sel", () => new SelDispatchTable());
        const uint Entity = 0x80074000, Script = 0x80078000, Callers = 0x80079000;
        m.WriteU16(Entity + 44, 1); // step 1
        m.WriteU32(0x801A7CF4 + 1 * 4, 0x801B6AB4); // step 1 runs the script
        m.WriteU32(0x801BC354, Script); // the script cursor
        m.WriteU8(Script, 0x41); // one character to draw
        m.WriteU32(Callers, 0xAAAAAAAA); m.WriteU32(Callers + 4, 0xAAAAAAAA);
        (c.A0, c.S5) = (Entity, Callers);

        Dispatcher.Call(c, m, 0x801B69F8); // SEL_EntityCutscene

        Assert.Equal(Script + 1, m.ReadU32(0x801BC354)); // the character was read
        Assert.Equal(0xAAAAAAAAu, m.ReadU32(Callers));
        Assert.Equal(0xAAAAAAAAu, m.ReadU32(Callers + 4));
    }

    [Fact]
    public void DamageDisplayPieceEntry_FinishesThePieceAndClosesTheLoop()
    {
        var (c, m) = Load("mar", () => new MarDispatchTable());
        const uint Entity = 0x80074000, Piece = 0x80078000;
        m.WriteU32(Piece, 0); // no next piece: the loop ends
        m.WriteU16(Entity + 44, 0); // step
        m.WriteU16(Entity + 46, 5);
        c.S0 = Entity;
        c.A3 = Piece;
        c.SP = 0x801FFF00 - 32; // the display routine's frame
        m.WriteU32(c.SP + 16, 0x11111111);
        m.WriteU32(c.SP + 20, 0x22222222);
        m.WriteU32(c.SP + 24, 0x33333333);
        m.WriteU32(c.SP + 28, 0x80012345);

        Dispatcher.Call(c, m, 0x8018E87C); // func_8018E87C, into func_8018E898

        Assert.Equal(26, m.ReadU16(Piece + 26));
        Assert.Equal(504, m.ReadU16(Piece + 38));
        Assert.Equal(8, m.ReadU16(Piece + 50));
        Assert.Equal(64, m.ReadU16(Entity + 132)); // the display's timer
        Assert.Equal(1, m.ReadU16(Entity + 44)); // step 1: animate
        Assert.Equal(1, m.ReadU16(Entity + 46));
        Assert.Equal(0x11111111u, c.S0);
        Assert.Equal(0x80012345u, c.RA);
        Assert.Equal(0x801FFF00u, c.SP);
    }

    [Fact]
    public void HitDetection_StepsPastTargetsWithAZeroMask()
    {
        var (c, m) = Load("mar", () => new MarDispatchTable());
        // every entity slot is empty: no attacker flags and a zero +60 mask on every target

        Assert.True(Task.Run(() => Dispatcher.Call(c, m, 0x8018D3A4)).Wait(TimeSpan.FromSeconds(5))); // HitDetection_mar

        Assert.Equal(0x801FFF00u, c.SP);
    }
}
