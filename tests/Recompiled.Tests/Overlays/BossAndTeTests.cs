using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Overlays;

/// <summary>
/// Routines of the boss, te and tt overlays that were joined to a twin or written for the overlay,
/// each run through its dispatch-table address the way the program calls it.
/// </summary>
public class BossAndTeTests
{
    private const uint CurrentEntityPtr = 0x8006C26C; // the word te4's "current entity" helpers read (te1–te5 and mad)
    private const uint Entity = 0x80074000;

    private static (CpuContext, PSMemory) Load(string name, Func<IOverlay> table)
    {
        Dispatcher.Reset();
        if (!Dispatcher.Overlays.ContainsKey(name)) Dispatcher.Register(name, table());
        Dispatcher.Activate(name);
        return (new CpuContext { SP = 0x801FFF00 }, new PSMemory());
    }

    [Fact]
    public void Te4SetStepByAddress_StoresTheNextStepAndClearsSubStepAndTimers()
    {
        var (c, m) = Load("te4", () => new Te4DispatchTable());
        m.WriteU32(CurrentEntityPtr, Entity);
        m.WriteU16(Entity + 0x2E, 3);
        m.WriteU16(Entity + 0x50, 4);
        m.WriteU16(Entity + 0x52, 5);

        c.A0 = 13; // "with A0 = the next step's number"
        Dispatcher.Call(c, m, 0x801C3650);

        Assert.Equal(13, m.ReadU16(Entity + 0x2C));
        Assert.Equal(0, m.ReadU16(Entity + 0x2E));
        Assert.Equal(0, m.ReadU16(Entity + 0x50));
        Assert.Equal(0, m.ReadU16(Entity + 0x52));
    }

    [Fact]
    public void Te4SetSubStepByAddress_KeepsTheStepAndClearsTimers()
    {
        var (c, m) = Load("te4", () => new Te4DispatchTable());
        m.WriteU32(CurrentEntityPtr, Entity);
        m.WriteU16(Entity + 0x2C, 15);
        m.WriteU16(Entity + 0x50, 4);
        m.WriteU16(Entity + 0x52, 5);

        c.A0 = 2;
        Dispatcher.Call(c, m, 0x801C3670);

        Assert.Equal(15, m.ReadU16(Entity + 0x2C));
        Assert.Equal(2, m.ReadU16(Entity + 0x2E));
        Assert.Equal(0, m.ReadU16(Entity + 0x50));
        Assert.Equal(0, m.ReadU16(Entity + 0x52));
    }

    [Fact]
    public void Tt004SfxPassthrough_RunsProcessSfxStateAndRestoresTheFrame()
    {
        var (c, m) = Load("tt_004", () => new Tt_004DispatchTable());
        m.WriteU16(Entity + 44, 12); // steps of 9 or more only publish the step
        c.A0 = Entity;
        c.RA = 0x80174000;

        Dispatcher.Call(c, m, 0x80177460);

        Assert.Equal(12u, m.ReadU32(0x80172314));
        Assert.Equal(0x801FFF00u, c.SP);
        Assert.Equal(0x80174000u, c.RA);
    }

    [Fact]
    public void Tt004RotationMatrix_KeepsTheNegatedSineAtFullScale()
    {
        var (c, m) = Load("tt_004", () => new Tt_004DispatchTable());
        const uint Angles = 0x80075000, Matrix = 0x80075100;
        m.WriteU16(0x8002D3CC + 1024 * 2, 4096); // sine table entry 1024: sin(90°) = cos(0) = 4096
        m.WriteU16(Angles + 2, 1024); // a quarter turn about y, none about x and z
        c.A0 = Angles;
        c.A1 = Matrix;

        Dispatcher.Call(c, m, 0x80172C8C);

        Assert.Equal(4096, (short)m.ReadU16(Matrix + 4)); // sin y
        Assert.Equal(-4096, (short)m.ReadU16(Matrix + 12)); // -sin y
    }

    [Fact]
    public void Bo5ApproachScrollWord_KeepsTheWordAtTheTargetOnceReached()
    {
        var (c, m) = Load("bo5", () => new Bo5DispatchTable());
        m.WriteU32(0x8009740C, 128); // the word step 5 waits to see equal to 128

        c.A0 = 256; // target 384 - 256 = 128
        Dispatcher.Call(c, m, 0x801A5F28);

        Assert.Equal(128u, m.ReadU32(0x8009740C));
    }

    [Fact]
    public void Bo0RecordAtStep1_WritesThroughTheRecordAt124NotTheCallersT0()
    {
        var (c, m) = Load("bo0", () => new Bo0DispatchTable());
        const uint Record = 0x80075000;
        const uint CallersT0 = 0x80076000;
        m.WriteU16(Entity + 44, 1); // step 1 skips the allocation and goes straight to the writes
        m.WriteU32(Entity + 124, Record);
        m.WriteU32(0x8006C37C, 0x80077000); // the object whose +4..+95 is copied to the stack (zeroed)
        c.A0 = Entity;
        c.T0 = CallersT0;

        Dispatcher.Call(c, m, 0x801BA724);

        Assert.Equal(255, m.ReadU8(Record + 24));
        Assert.Equal(256, m.ReadU16(Record + 26));
        Assert.Equal(240, m.ReadU8(Record + 37));
        Assert.Equal(255, m.ReadU8(Record + 48));
        Assert.Equal(240, m.ReadU8(Record + 49));
        for (uint i = 12; i < 50; i++) Assert.Equal(0, m.ReadU8(CallersT0 + i));
    }

    [Fact]
    public void Bo0CaseAt74A4SubStep1_Writes33At144AndStaysInBo0()
    {
        var (c, m) = Load("bo0", () => new Bo0DispatchTable());
        m.WriteU16(Entity + 44, 9);
        m.WriteU32(0x801A95C4 + 9 * 4, 0x801B74A4); // step 9's table entry points at the sub-step case
        m.WriteU16(Entity + 46, 1);
        c.A0 = Entity;

        Dispatcher.Call(c, m, 0x801B619C);

        Assert.Equal(33, m.ReadU8(Entity + 144));
    }

    [Fact]
    public void Te2Step3FacingNonzero_StoresTheTableXSpeedAsIs()
    {
        var (c, m) = Load("te2", () => new Te2DispatchTable());
        m.WriteU32(CurrentEntityPtr, Entity);
        m.WriteU32(0x801C1070 + 3 * 4, 0x801D07C4);
        m.WriteU16(Entity + 44, 3);
        m.WriteU16(0x80072E8A, 256); // player x right of the entity: facing 1, distance 256 picks move 4
        for (uint i = 0; i < 5; i++) m.WriteU32(0x80181C9C + i * 4, 0x18000);
        c.A0 = Entity;

        Dispatcher.Call(c, m, 0x801D068C);

        Assert.Equal(1, m.ReadU16(Entity + 20));
        Assert.Equal(0x18000u, m.ReadU32(Entity + 8));
    }
}
