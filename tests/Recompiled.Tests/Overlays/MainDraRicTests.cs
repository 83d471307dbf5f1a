/*
 * Exercises routines of the ric, dra and main overlays, one per test, by calling their
 * dispatch-table addresses after the overlay is registered if absent and activated. The ric tests
 * share a fixed current-entity pointer and a sample entity address. Each test seeds a new PSMemory
 * with what the routine reads, then checks the memory it writes or the V0 result. Several tests
 * call the same address twice with changed inputs to check both outcomes of a condition.
 */
using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Overlays;

/// <summary>
/// The routines joined to a twin or written for the main, dra and ric overlays, each run through
/// its dispatch-table address the way the program calls it.
/// </summary>
public class MainDraRicTests
{
    private const uint CurrentEntityPtr = 0x8006C3B8; // the word every "current entity" helper reads
    /// <summary>
    /// The entity record address that tests store at CurrentEntityPtr and then read fields from.
    /// </summary>
    private const uint Entity = 0x80074000;

    /// <summary>
    /// Registers the overlay under name only when it is absent, activates it and returns a fresh
    /// context and memory.
    /// </summary>
    private static (CpuContext c, PSMemory m) Run(string name, Func<IOverlay> table)
    {
        if (!Dispatcher.Overlays.ContainsKey(name)) Dispatcher.Register(name, table());
        Dispatcher.Activate(name);
        var c = new CpuContext { SP = 0x801FFF00, RA = 0x80010000 };
        return (c, new PSMemory());
    }

    /// <summary>
    /// Shorthand for the ric overlay, used by the first six tests.
    /// </summary>
    private static (CpuContext c, PSMemory m) Ric() => Run("ric", () => new RicDispatchTable());

    [Fact]
    public void RicSetStep_SetsThePlayersStepAndClearsItsSubStep()
    {
        var (c, m) = Ric();
        // The sub-step at 0x80073406 is preset to 7 so the test can see it cleared while A0 = 240
        // becomes the step at 0x80073404.
        m.WriteU16(0x80073406, 7);
        c.A0 = 240;
        Dispatcher.Call(c, m, 0x8015C908);
        Assert.Equal(240, m.ReadU16(0x80073404));
        Assert.Equal(0, m.ReadU16(0x80073406));
    }

    [Fact]
    public void RicSetSpeedX_IsNegatedForTheLeftFacingCurrentEntity()
    {
        var (c, m) = Ric();
        m.WriteU32(CurrentEntityPtr, Entity);
        // With the halfword at +0x14 set to 1, the speed 0x20000 from A0 is expected at +8
        // negated, as 0xFFFE0000.
        m.WriteU16(Entity + 0x14, 1);
        c.A0 = 0x20000;
        Dispatcher.Call(c, m, 0x8015CA84);
        Assert.Equal(unchecked((uint)-0x20000), m.ReadU32(Entity + 8));
    }

    [Fact]
    public void RicDecelerateX_StopsAtZeroInsteadOfCrossingIt()
    {
        var (c, m) = Ric();
        m.WriteU32(CurrentEntityPtr, Entity);
        // A speed of -0x1000 reduced by 0x2000 toward zero would land at +0x1000 if simply
        // stepped; the expected 0 shows it is held at zero.
        m.WriteU32(Entity + 8, unchecked((uint)-0x1000));
        c.A0 = 0x2000;
        Dispatcher.Call(c, m, 0x8015C93C);
        Assert.Equal(0u, m.ReadU32(Entity + 8));
    }

    [Fact]
    public void RicSetAnimation_StoresTheAnimationAndRestartsIt()
    {
        var (c, m) = Ric();
        m.WriteU32(CurrentEntityPtr, Entity);
        m.WriteU16(Entity + 80, 3);
        m.WriteU16(Entity + 82, 9);
        // A0 is the animation pointer stored at +76; the frame fields at +80 and +82, preset 3 and
        // 9, must be zeroed so the animation restarts.
        c.A0 = 0x801554C0;
        Dispatcher.Call(c, m, 0x8015C920);
        Assert.Equal(0x801554C0u, m.ReadU32(Entity + 76));
        Assert.Equal(0, m.ReadU16(Entity + 80));
        Assert.Equal(0, m.ReadU16(Entity + 82));
    }

    [Fact]
    public void RicEntityDummy_OnlyLeavesStepZero()
    {
        var (c, m) = Ric();
        c.A0 = Entity;
        // The first call on a zeroed entity moves its step at +44 from 0 to 1; the second call
        // finds step 1 and leaves it at 1.
        Dispatcher.Call(c, m, 0x801603B4);
        Assert.Equal(1, m.ReadU16(Entity + 44));
        Dispatcher.Call(c, m, 0x801603B4);
        Assert.Equal(1, m.ReadU16(Entity + 44));
    }

    [Fact]
    public void RicGetTeleportToOtherCastle_GivesFourOnlyWithin3OfBothPointsOfPlace43()
    {
        var (c, m) = Ric();
        // As a word, 0x10000 leaves the halfword at 0x80073404 at 0 and sets 0x80073406 to 1, the
        // step and sub-step fields the RicSetStep test uses.
        m.WriteU32(0x80073404, 0x10000);
        m.WriteU32(0x800974A0, 43);
        m.WriteU32(0x800730B0, 32); m.WriteU32(0x800973F0, 192); // 32 * 256 + 192 = 8384
        m.WriteU32(0x800730B4, 56); m.WriteU32(0x800973F4, 71); // 14407
        Dispatcher.Call(c, m, 0x80156CCC);
        Assert.Equal(4u, c.V0);
        // Zeroing the second coordinate pair puts that point 14407 away from the target, far
        // outside 3, so the result drops from 4 to 0.
        m.WriteU32(0x800730B4, 0); m.WriteU32(0x800973F4, 0);
        Dispatcher.Call(c, m, 0x80156CCC);
        Assert.Equal(0u, c.V0);
    }

    [Fact]
    public void SetGameState_StoresTheStateAndClearsItsCounters()
    {
        var (c, m) = Run("dra", () => new DraDispatchTable());
        // The three counters are preset nonzero so their clearing is visible, and A0 = 2 must end
        // up as the state word at 0x8003C734.
        m.WriteU32(0x80073060, 5);
        m.WriteU32(0x8006C39C, 6);
        m.WriteU32(0x8006C3A0, 7);
        c.A0 = 2;
        Dispatcher.Call(c, m, 0x800E4124);
        Assert.Equal(2u, m.ReadU32(0x8003C734));
        Assert.Equal(0u, m.ReadU32(0x80073060));
        Assert.Equal(0u, m.ReadU32(0x8006C39C));
        Assert.Equal(0u, m.ReadU32(0x8006C3A0));
    }

    [Fact]
    public void SetGPUBuffRGBZero_ClearsTheColourOfBothDrawEnvironments()
    {
        var (c, m) = Run("dra", () => new DraDispatchTable());
        // Bytes 0x19 to 0x1C of both environments start at 0x40; only 0x19 to 0x1B must become 0
        // and 0x1C must keep 0x40, so three bytes per environment are cleared.
        for (uint i = 0x19; i <= 0x1C; i++) { m.WriteU8(0x8003CB0C + i, 0x40); m.WriteU8(0x80054300 + i, 0x40); }
        Dispatcher.Call(c, m, 0x800E346C);
        for (uint i = 0x19; i <= 0x1B; i++) { Assert.Equal(0, m.ReadU8(0x8003CB0C + i)); Assert.Equal(0, m.ReadU8(0x80054300 + i)); }
        Assert.Equal(0x40, m.ReadU8(0x8003CB0C + 0x1C));
    }

    [Fact]
    public void IsOutsideDrawArea_IsOneOnlyForASpanWhollyOutsideTheArea()
    {
        var (c, m) = Run("dra", () => new DraDispatchTable());
        const uint area = 0x80080000;
        // The area's halfwords at +8, +10, +12 and +14 are 20, 20, 100 and 50, and the area's
        // address goes in the stack slot at SP+16 as the fifth argument.
        m.WriteU16(area + 8, 20); m.WriteU16(area + 10, 20); m.WriteU16(area + 12, 100); m.WriteU16(area + 14, 50);
        m.WriteU32(c.SP + 16, area);
        (c.A0, c.A1, c.A2, c.A3) = (10u, 30u, 60u, 80u); // overlaps the left edge
        // The span 10 to 30 crosses the area's start at 20, so it is not wholly outside and V0 is
        // 0.
        Dispatcher.Call(c, m, 0x800F54CC);
        Assert.Equal(0u, c.V0);
        (c.A0, c.A1, c.A2, c.A3) = (unchecked((uint)-20), 20u, 30u, 40u); // ends where the area starts
        // The span -20 to 20 only reaches the area's start at 20, and touching the edge counts as
        // outside, giving 1.
        Dispatcher.Call(c, m, 0x800F54CC);
        Assert.Equal(1u, c.V0);
        (c.A0, c.A1, c.A2, c.A3) = (30u, 40u, 70u, 90u); // below the area
        Dispatcher.Call(c, m, 0x800F54CC);
        Assert.Equal(1u, c.V0);
    }

    [Fact]
    public void PrimitiveSetters_WriteLengthAndCode_AndLinesTheirTerminator()
    {
        var (c, m) = Run("main", () => new MainDispatchTable());
        c.A0 = 0x80080000;
        // SetTile is expected to write length 3 to byte 3 and code 0x60 to byte 7 of the primitive
        // at A0.
        Dispatcher.Call(c, m, 0x80012134); // SetTile
        Assert.Equal(3, m.ReadU8(0x80080003));
        Assert.Equal(0x60, m.ReadU8(0x80080007));
        c.A0 = 0x80080100;
        Dispatcher.Call(c, m, 0x80012184); // SetLineF3
        Assert.Equal(5, m.ReadU8(0x80080103));
        Assert.Equal(0x48, m.ReadU8(0x80080107));
        // SetLineF3 writes length 5 and code 0x48, and also fills its terminator word at +0x14
        // with 0x55555555.
        Assert.Equal(0x55555555u, m.ReadU32(0x80080114));
    }

    [Fact]
    public void AllocPrimitivesReverse_IsMinusOneWhenEveryRecordIsTaken()
    {
        var (c, m) = Run("dra", () => new DraDispatchTable());
        for (uint i = 0; i < 0x500; i++) m.WriteU8(0x80086FEC + i * 0x34 + 7, 1); // every type byte in use
        m.WriteU8(0x80086FEC + 7, 5); // record 0, the last one the downward search reads
        // Every one of the 0x500 records of 0x34 bytes has a nonzero type byte at +7, so the
        // search with A0 = 4 and A1 = 1 finds none and returns -1, read as 0xFFFFFFFF.
        c.A0 = 4; c.A1 = 1;
        Dispatcher.Call(c, m, 0x800EDD9C);
        Assert.Equal(0xFFFFFFFFu, c.V0);
        // SP back at 0x801FFF00 shows the frame is released on this failure path.
        Assert.Equal(0x801FFF00u, c.SP);
    }

    [Fact]
    public void RenderEntities_TheSecondPacketOfAnObjectOfKind15IsQueuedSemiTransparent()
    {
        var (c, m) = Run("dra", () => new DraDispatchTable());
        const uint Record = 0x800733D8, Frames = 0x80080000, Frame = 0x80080100, Buffer = 0x80100000;
        m.WriteU16(Record + 0x54, 0xF); // kind 15: every part is queued twice
        m.WriteU16(Record + 0x56, 1); // frame 1
        m.WriteU32(0x800A3B70 + 0xF * 4, Frames);
        m.WriteU32(Frames + 4, Frame);
        m.WriteU16(Frame, 1); // one part
        m.WriteU16(Frame + 2 + 0xC, 0x40); // its +0x1A value, stored shifted right by two
        m.WriteU32(0x8006C37C, Buffer);
        Dispatcher.Call(c, m, 0x800EBBAC); // RenderEntities

        // The first queued packet sits 0x3C74 bytes into the buffer and the second follows one
        // 0x34-byte record later.
        const uint First = Buffer + 0x3C74, Second = First + 0x34;
        // A count of 2 at 0x80097930 confirms the single part was queued twice; the copies differ
        // in bit 1 of byte 7 (clear, then set) and in +0x1A (0x10, then 0x30).
        Assert.Equal(2u, m.ReadU32(0x80097930));
        Assert.Equal(0, m.ReadU8(First + 7) & 2);
        Assert.Equal(0x10, m.ReadU16(First + 0x1A));
        Assert.Equal(2, m.ReadU8(Second + 7) & 2);
        Assert.Equal(0x30, m.ReadU16(Second + 0x1A));
    }

    [Fact]
    public void HandleVideoPlayback_ShowsTheSecondLineWhenTheGreyReaches96()
    {
        var (c, m) = Run("dra", () => new DraDispatchTable());
        const uint First = 0x80086FEC, Second = First + 0x34; // primitive records 0 and 1
        m.WriteU32(0x80073060, 2); // step 2: the first line fades in
        m.WriteU32(0x800DB7E8 + 2 * 4, 0x800E719C); // the step table's entry for step 2
        m.WriteU32(First, Second);
        m.WriteU8(First + 4, 95);
        m.WriteU16(Second + 50, 8); // hidden, as step 0 leaves it
        Dispatcher.Call(c, m, 0x800E6FD4); // HandleVideoPlayback
        // Grey 95 at byte 4 of record 0 steps to 96, and reaching that value changes record 1's
        // halfword at +50 from 8 to 4.
        Assert.Equal(96, m.ReadU8(First + 4));
        Assert.Equal(4, m.ReadU16(Second + 50));
        Assert.Equal(0x801FFF00u, c.SP);
    }

    private static (CpuContext c, PSMemory m) MainTable() => Run("main", () => new MainDispatchTable());

    [Fact]
    public void SpuNote2Pitch_AnOctaveUpDoublesThePitch_AndPitch2NoteGivesTheNoteBack()
    {
        var (c, m) = MainTable();
        // Note 72 against base 60 is twelve notes, one octave, above, so the expected pitch 0x2000
        // is double the pitch of the base note.
        c.A0 = 60; c.A1 = 0; c.A2 = 72; c.A3 = 0;
        Dispatcher.Call(c, m, 0x8002B13C);
        Assert.Equal(0x2000u, c.V0);
        c.A0 = 60; c.A1 = 0; c.A2 = 0x2000;
        Dispatcher.Call(c, m, 0x8002B22C);
        // The reverse call with the same base and pitch 0x2000 gives note 72 in the high byte: 72
        // << 8 = 0x4800, with a zero low byte.
        Assert.Equal(72u << 8, c.V0);
    }

    [Fact]
    public void SpuMallocSeparateTo3_RefusesAMiddleCarveThatWouldWritePastTheTable()
    {
        var (c, m) = MainTable();
        const uint Table = 0x80080000;
        m.WriteU32(0x8003355C, 4); // room for entries 0..4
        m.WriteU32(0x80033560, 3); // entry 3 is the end marker
        m.WriteU32(0x80033564, Table);
        m.WriteU32(Table + 0, 0x80001000); m.WriteU32(Table + 4, 0x1000); // free block
        m.WriteU32(Table + 8, 0x00002000); m.WriteU32(Table + 12, 0x100);
        m.WriteU32(Table + 16, 0x00002100); m.WriteU32(Table + 20, 0x100);
        m.WriteU32(Table + 24, 0x40002200); m.WriteU32(Table + 28, 0x7DE00);
        m.WriteU32(Table + 40, 0x12345678); // the word after entry 4

        c.A0 = 0; c.A1 = 0x1400; c.A2 = 0x400; // from the middle of the free block, leaving a tail piece
        Dispatcher.Call(c, m, 0x800289E0); // _SpuMallocSeparateTo3

        Assert.Equal(0xFFFFFFFFu, c.V0); // three pieces need two more entries, and only one is left
        // Entries are 8 bytes, so the word at Table + 40 lies just past entry 4; its unchanged
        // value and the end index still at 3 show nothing was written when the carve was refused.
        Assert.Equal(3u, m.ReadU32(0x80033560));
        Assert.Equal(0x12345678u, m.ReadU32(Table + 40));
    }
}
