/*
 * Runs routines of the rno3, rno1 and rchi overlays through Dispatcher.Call at their table
 * addresses, after a shared helper registers the overlay if needed, resets the dispatcher and
 * activates it. Each test seeds a new PSMemory with the globals and entity fields the routine
 * reads and sets argument registers on a new CpuContext. It then makes the call and reads back the
 * fields the routine writes.
 */
using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Overlays;

/// <summary>
/// Routines of the inverted-castle overlays that were joined to a twin or written from their
/// callers, run through their dispatch-table address the way the program calls them.
/// </summary>
public class InvertedCastleTests
{
    /// <summary>
    /// The table factory runs only when the name is missing from Dispatcher.Overlays, so each
    /// overlay is built once across tests, while the context and memory are new on every call.
    /// </summary>
    private static (CpuContext c, PSMemory m) Run(string name, Func<IOverlay> table)
    {
        if (!Dispatcher.Overlays.ContainsKey(name)) Dispatcher.Register(name, table());
        Dispatcher.Reset();
        Dispatcher.Activate(name);
        // SP starts at 0x801FFF00 so a test can compare it after the call to see the routine
        // unwound its stack frame; RA holds a fixed value.
        var c = new CpuContext { SP = 0x801FFF00, RA = 0x80010000 };
        return (c, new PSMemory());
    }

    [Fact]
    public void Rno3StepHelper_SetsTheCurrentEntitysStepAndClearsItsCounters()
    {
        var (c, m) = Run("rno3", () => new Rno3DispatchTable());
        const uint entity = 0x80090000;
        m.WriteU32(0x8006C3B8, entity);
        m.WriteU16(entity + 44, 9); m.WriteU16(entity + 46, 7); m.WriteU16(entity + 80, 6); m.WriteU16(entity + 82, 5);
        c.A0 = 0x105; // only the low byte is the step
        Dispatcher.Call(c, m, 0x801B7F08);
        // With A0 = 0x105, the step at +44 is expected to be 5, the low byte, and the halfwords at
        // +46, +80 and +82 (preset 7, 6 and 5) must all be zero.
        Assert.Equal(5, m.ReadU16(entity + 44));
        Assert.Equal(0, m.ReadU16(entity + 46));
        Assert.Equal(0, m.ReadU16(entity + 80));
        Assert.Equal(0, m.ReadU16(entity + 82));
    }

    [Fact]
    public void Rno1CreateEntityFromCurrentEntity_TakesThePositionOfTheCurrentEntity()
    {
        var (c, m) = Run("rno1", () => new Rno1DispatchTable());
        const uint current = 0x80091000, slot = 0x80092000;
        m.WriteU32(0x8006C3B8, current); // rno1's current-entity pointer
        // Word 3 of the table at 0x801805A4 is the update routine expected at slot +0x28, since A0
        // asks for type 3.
        m.WriteU32(0x801805A4 + 3 * 4, 0x801B1234);
        m.WriteU16(current + 2, 100); m.WriteU16(current + 6, 200);
        (c.A0, c.A1) = (3u, slot);
        Dispatcher.Call(c, m, 0x801AC314);
        Assert.Equal(3, m.ReadU16(slot + 0x26));
        Assert.Equal(0x801B1234u, m.ReadU32(slot + 0x28));
        Assert.Equal(100, m.ReadU16(slot + 2));
        Assert.Equal(200, m.ReadU16(slot + 6));
    }

    [Fact]
    public void Rno1CreateEntityFromEntity_ClearsTheSlotAndTakesTypeUpdateAndPosition()
    {
        var (c, m) = Run("rno1", () => new Rno1DispatchTable());
        const uint source = 0x80091000, slot = 0x80092000;
        m.WriteU32(0x801805A4 + 3 * 4, 0x801B1234); // the overlay's update for type 3
        m.WriteU16(source + 2, 100); m.WriteU16(source + 6, 200);
        // The slot's +0x30 word is preset nonzero so the final check shows the slot was cleared
        // before the type, update and position were copied in.
        m.WriteU32(slot + 0x30, 0xDEADBEEF);
        (c.A0, c.A1, c.A2) = (0x10003u, source, slot);
        Dispatcher.Call(c, m, 0x801AC388);
        Assert.Equal(3, m.ReadU16(slot + 0x26));
        Assert.Equal(0x801B1234u, m.ReadU32(slot + 0x28));
        Assert.Equal(100, m.ReadU16(slot + 2));
        Assert.Equal(200, m.ReadU16(slot + 6));
        Assert.Equal(0u, m.ReadU32(slot + 0x30));
        // SP back at its starting value shows the routine's stack frame was released.
        Assert.Equal(0x801FFF00u, c.SP);
    }

    [Fact]
    public void RchiEquipItemDrop_SetsFlag0x800000WhenTheRecordRequestSucceeds()
    {
        var (c, m) = Run("rchi", () => new RchiDispatchTable());
        const uint item = 0x80091000;
        m.WriteU32(0x80199018, 0x801A0518);
        foreach (var g in new[] { 0x8003C7BCu, 0x8003C7B8u, 0x8003C82Cu }) m.WriteU32(g, 0x8019ABF4); // Random_rchi: returns 0 then 1, leaving V1 = 0x01010000
        m.WriteU16(item + 44, 1);
        c.A0 = item;
        Dispatcher.Call(c, m, 0x801A0440);
        // With the item's +44 halfword at 1 and the record request succeeding, the word at +52 is
        // expected to hold exactly 0x800000 and no other bits.
        Assert.Equal(0x800000u, m.ReadU32(item + 52));
    }
}
