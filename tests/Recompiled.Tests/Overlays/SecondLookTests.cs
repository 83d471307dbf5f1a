/*
 * Calls te5, rbo5 and w1_010 routines at their dispatch-table addresses after a helper resets the
 * dispatcher, registers the overlay if absent and activates it. Each test seeds fresh memory with
 * the table entries, entity fields or globals the routine reads and puts its arguments in A0 to
 * A3. It then reads back the stored fields or V0. The rbo5 tests drive fixed global addresses
 * directly, and the w1_010 test checks a word cleared through a call the routine makes into
 * DestroyEntity.
 */
using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Overlays;

/// <summary>
/// Routines written on a second look at calls that no file defined: te5's MakeEntityFromId and
/// point-along-angle helper, and rbo5's move-direction check and after-image helpers, each run
/// through its dispatch-table address the way the program calls it; and a w1_010 weapon routine
/// run at its real load address.
/// </summary>
public class SecondLookTests
{
    private static (CpuContext, PSMemory) Load(string name, Func<IOverlay> table)
    {
        // Reset runs before the registration check and activation, so each test starts from a
        // reset dispatcher with only its own overlay activated afterward.
        Dispatcher.Reset();
        if (!Dispatcher.Overlays.ContainsKey(name)) Dispatcher.Register(name, table());
        Dispatcher.Activate(name);
        return (new CpuContext { SP = 0x801FFF00 }, new PSMemory());
    }

    [Fact]
    public void Te5MakeEntityFromId_TakesTheUpdateRoutineFromTheStageTableAndCopiesTheSource()
    {
        var (c, m) = Load("te5", () => new Te5DispatchTable());
        const uint src = 0x80075000, dst = 0x80075200;
        // Entry 35 of the stage table sits at 0x80180658 + 35 * 4 = 0x80180658 + 140, and is the
        // update routine expected at destination +40 for id 35 in A0.
        m.WriteU32(0x80180658 + 35 * 4, 0x801D1234);
        m.WriteU16(src + 2, 100);
        m.WriteU16(src + 6, 200);
        // Source +22 holds 0x8123 but destination +22 is expected to get 0x0042 from source +106,
        // so +22 is not copied straight across.
        m.WriteU16(src + 22, 0x8123);
        m.WriteU16(src + 106, 0x0042);
        m.WriteU16(dst + 44, 7); // cleared first

        c.A0 = 35; c.A1 = src; c.A2 = dst;
        Dispatcher.Call(c, m, 0x801C6220);

        Assert.Equal(35, m.ReadU16(dst + 38));
        Assert.Equal(0x801D1234u, m.ReadU32(dst + 40));
        Assert.Equal(100, m.ReadU16(dst + 2));
        Assert.Equal(200, m.ReadU16(dst + 6));
        // The word at +52 is expected to be 0xCD002000, a value the source does not hold.
        Assert.Equal(0xCD002000u, m.ReadU32(dst + 52));
        Assert.Equal(0x0042, m.ReadU16(dst + 22));
        Assert.Equal(0, m.ReadU16(dst + 44));
        Assert.Equal(0x801FFF00u, c.SP);
    }

    [Fact]
    public void Te5PointAlongAngle_NegatesTheAngleWhenThisBuildsCurrentEntityFacesLeft()
    {
        var (c, m) = Load("te5", () => new Te5DispatchTable());
        const uint entity = 0x80074000, point = 0x80075000, output = 0x80075100;
        m.WriteU32(0x8006C26C, entity); // this build's current-entity pointer
        // The halfword 1 at entity +20 makes the routine use the angle 1024 as -1024.
        m.WriteU16(entity + 20, 1);
        m.WriteU16(0x8002D3CC + 1024 * 2, 4096); // sine table: sin(1024) = 1.0, cos(1024) = 0
        m.WriteU32(point, 0x00100000);
        m.WriteU32(point + 4, 0x00200000);

        // A0 points at the input point, whose x and y are 0x100000 and 0x200000, A1 is the
        // distance 16, A2 the angle and A3 the output.
        c.A0 = point; c.A1 = 16; c.A2 = 1024; c.A3 = output;
        Dispatcher.Call(c, m, 0x801C7C70);

        Assert.Equal(0x00200000u, m.ReadU32(output)); // x - 16 * sin(-1024) << 4
        Assert.Equal(0x00200000u, m.ReadU32(output + 4)); // y + 16 * cos(-1024) << 4
        // The input point's x is still 0x100000, so the result goes only to the output record.
        Assert.Equal(0x00100000u, m.ReadU32(point));
    }

    [Fact]
    public void Rbo5CheckMoveDirection_PressingAwayTurnsTheFacingAndReturnsMinusOne()
    {
        var (c, m) = Load("rbo5", () => new Rbo5DispatchTable());
        m.WriteU16(0x800762EC, 0);
        // With the facing halfword at 0 and 0x8000 in the word at 0x801D4308, the call is expected
        // to return -1, set the facing to 1 and set the halfword at 0x801D438C to 1.
        m.WriteU32(0x801D4308, 0x8000);

        Dispatcher.Call(c, m, 0x801C4AF0);

        Assert.Equal(0xFFFFFFFFu, c.V0);
        Assert.Equal(1, m.ReadU16(0x800762EC));
        Assert.Equal(1, m.ReadU16(0x801D438C));
    }

    [Fact]
    public void Rbo5AfterImageSetup_ClearsTheNodesAndRaisesTheCountToFour()
    {
        var (c, m) = Load("rbo5", () => new Rbo5DispatchTable());
        m.WriteU16(0x80086FEC + 0x14, 5);
        // The first word of the record at 0x80086FEC links to the one at 0x80087000, and both have
        // nonzero +0x14 halfwords the call must zero.
        m.WriteU32(0x80086FEC, 0x80087000);
        m.WriteU16(0x80087000 + 0x14, 6);

        // With A0 = 1 and A1 = 2, the call is expected to write bytes 1, 1 and 10 at 0x80076410 to
        // 0x80076412 and set the halfword at 0x801D433E to 4.
        c.A0 = 1; c.A1 = 2;
        Dispatcher.Call(c, m, 0x801C4954);

        Assert.Equal(0, m.ReadU16(0x80086FEC + 0x14));
        Assert.Equal(0, m.ReadU16(0x80087000 + 0x14));
        Assert.Equal(1, m.ReadU8(0x80076411));
        Assert.Equal(1, m.ReadU8(0x80076410));
        Assert.Equal(10, m.ReadU8(0x80076412));
        Assert.Equal(4, m.ReadU16(0x801D433E));
    }

    [Fact]
    public void Rbo5KeepLarger_ReplacesTheStoredHalfwordOnlyWithALargerOne()
    {
        var (c, m) = Load("rbo5", () => new Rbo5DispatchTable());
        m.WriteU16(0x801D433C, 3);

        c.A0 = 1; c.A1 = 5;
        // Since 5 is larger than the stored 3, the first call replaces it with 5.
        Dispatcher.Call(c, m, 0x801C4A30);
        Assert.Equal(5, m.ReadU16(0x801D433C));

        c.A1 = 0xFFFF; // -1 as a signed halfword
        // 0xFFFF read as a signed halfword is -1, smaller than 5, so the stored value stays 5.
        Dispatcher.Call(c, m, 0x801C4A30);
        Assert.Equal(5, m.ReadU16(0x801D433C));
    }

    [Fact]
    public void W1_010DestroyEntityWeapon_RunsAtItsLoadAddressAndClearsTheBlockThroughDestroyEntity()
    {
        var (c, m) = Load("w1_010", () => new W1_010DispatchTable());
        m.WriteU32(0x80073F98, 0x12345678); // the block at 0x80070000+16280

        c.A0 = 0;
        Dispatcher.Call(c, m, 0x8017DEF4); // its code calls DestroyEntity at 0x8017DCC0

        // The block word, preset to 0x12345678, reads zero after the call.
        Assert.Equal(0u, m.ReadU32(0x80073F98));
    }
}
