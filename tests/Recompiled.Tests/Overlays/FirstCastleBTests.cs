using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Overlays;

/// <summary>
/// Routines of the are, cat, cen, chi, dai, dre, mad, mar, sel, top and wrp stages that were joined to a
/// twin or written for the stage, each run through its dispatch-table address the way the program calls it.
/// </summary>
public class FirstCastleBTests
{
    private const uint CurrentEntityPtr = 0x8006C26C; // the word mad's code reads the current entity from
    private const uint Source = 0x80074000;
    private const uint Target = 0x80074200;

    private static (CpuContext, PSMemory) Load(string name, Func<IOverlay> table)
    {
        Dispatcher.Reset();
        if (!Dispatcher.Overlays.ContainsKey(name)) Dispatcher.Register(name, table());
        Dispatcher.Activate(name);
        return (new CpuContext { SP = 0x801FFF00 }, new PSMemory());
    }

    [Fact]
    public void CreateEntityFromCurrentEntity_TakesStageTableEntryAndCurrentPosition()
    {
        var (c, m) = Load("mad", () => new MadDispatchTable());
        m.WriteU32(0x80180498 + 5 * 4, 0x801A1234); // mad's entity table, entry 5
        m.WriteU32(CurrentEntityPtr, Source);
        m.WriteU16(Source + 2, 0x0040);
        m.WriteU16(Source + 6, 0x0080);
        m.WriteU32(Target + 0x34, 0x12345678); // cleared first

        c.A0 = 0x10005; // only the low 16 bits are the id
        c.A1 = Target;
        Dispatcher.Call(c, m, 0x80190FB8); // CreateEntityFromCurrentEntity_mad

        Assert.Equal(5, m.ReadU16(Target + 38));
        Assert.Equal(0x801A1234u, m.ReadU32(Target + 40));
        Assert.Equal(0x0040, m.ReadU16(Target + 2));
        Assert.Equal(0x0080, m.ReadU16(Target + 6));
        Assert.Equal(0u, m.ReadU32(Target + 0x34));
        Assert.Equal(0x801FFF00u, c.SP);
    }

    [Fact]
    public void MakeEntityFromId_CopiesSourceFieldsAndPicksFacingField()
    {
        var (c, m) = Load("wrp", () => new WrpDispatchTable());
        m.WriteU32(0x801803E0 + 2 * 4, 0x80190000); // wrp's entity table, entry 2
        m.WriteU16(Source + 2, 7);
        m.WriteU16(Source + 6, 9);
        m.WriteU16(Source + 90, 3);
        m.WriteU16(Source + 36, 4);
        m.WriteU16(Source + 84, 5);
        m.WriteU16(Source + 22, 0x8001); // bit 15 set: +106 is taken instead
        m.WriteU16(Source + 106, 0x0042);

        c.A0 = 2; c.A1 = Source; c.A2 = Target;
        Dispatcher.Call(c, m, 0x80190494); // MakeEntityFromId_wrp

        Assert.Equal(0x80190000u, m.ReadU32(Target + 40));
        Assert.Equal(0xCD002000u, m.ReadU32(Target + 52));
        Assert.Equal(7, m.ReadU16(Target + 2));
        Assert.Equal(9, m.ReadU16(Target + 6));
        Assert.Equal(3, m.ReadU16(Target + 90));
        Assert.Equal(4, m.ReadU16(Target + 36));
        Assert.Equal(5, m.ReadU16(Target + 84));
        Assert.Equal(0x0042, m.ReadU16(Target + 22));

        m.WriteU16(Source + 22, 0x0011); // bit 15 clear: +22 itself is copied
        c.A0 = 2; c.A1 = Source; c.A2 = Target;
        Dispatcher.Call(c, m, 0x80190494);
        Assert.Equal(0x0011, m.ReadU16(Target + 22));
    }
}
