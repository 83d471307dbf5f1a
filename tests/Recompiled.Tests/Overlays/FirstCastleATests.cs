using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Overlays;

/// <summary>
/// Routines of the lib, no0, no1, no2, no3, no4, np3, nz0, nz1 and st0 stages that were joined to a twin
/// or written for the stage, each run through its dispatch-table address the way the program calls it.
/// </summary>
public class FirstCastleATests
{
    private const uint CurrentEntityPtr = 0x8006C3B8; // the word every "current entity" helper reads
    private const uint PlayerX = 0x800733DA;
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
    public void SetStep_StoresTheStepAndClearsSubStepAndTimers()
    {
        var (c, m) = Load("lib", () => new LibDispatchTable());
        m.WriteU32(CurrentEntityPtr, Source);
        m.WriteU16(Source + 46, 3);
        m.WriteU16(Source + 80, 4);
        m.WriteU16(Source + 82, 5);

        c.A0 = 0x1207; // only the low byte is the step
        Dispatcher.Call(c, m, 0x801C3274); // SetStep_lib, joined to no0's

        Assert.Equal(7, m.ReadU16(Source + 44));
        Assert.Equal(0, m.ReadU16(Source + 46));
        Assert.Equal(0, m.ReadU16(Source + 80));
        Assert.Equal(0, m.ReadU16(Source + 82));
    }

    [Fact]
    public void DestroyEntity_ClearsExactlyTheEntitySlot()
    {
        var (c, m) = Load("st0", () => new St0DispatchTable());
        for (uint i = 0; i < 48; i++) m.WriteU32(Source + i * 4, 0x11111111); // flag bit 0x800000 of +0x34 clear
        c.A0 = Source;

        Dispatcher.Call(c, m, 0x801B4908); // DestroyEntity_st0, joined to no2's

        for (uint i = 0; i < 47; i++) Assert.Equal(0u, m.ReadU32(Source + i * 4));
        Assert.Equal(0x11111111u, m.ReadU32(Source + 188)); // the next slot is untouched
        Assert.Equal(0x801FFF00u, c.SP);
    }

    [Theory]
    [InlineData(0x0150, 0x0100, 0x50)]
    [InlineData(0x0100, 0x0150, 0x50)] // left of the player: the distance is still positive
    public void GetDistanceToPlayerX_IsTheAbsoluteDifference(int entityX, int playerX, int expected)
    {
        var (c, m) = Load("st0", () => new St0DispatchTable());
        m.WriteU32(CurrentEntityPtr, Source);
        m.WriteU16(Source + 2, (ushort)entityX);
        m.WriteU16(PlayerX, (ushort)playerX);

        Dispatcher.Call(c, m, 0x801B4C08); // GetDistanceToPlayerX_st0, joined to no2's

        Assert.Equal((uint)expected, c.V0);
    }

    [Fact]
    public void CreateEntityFromEntity_TakesNo1TableEntryAndSourcePosition()
    {
        var (c, m) = Load("no1", () => new No1DispatchTable());
        m.WriteU32(0x801807BC + 3 * 4, 0x801C9ABC); // no1's entity table, entry 3
        m.WriteU16(Source + 2, 0x0040);
        m.WriteU16(Source + 6, 0x0080);
        m.WriteU32(Target + 0x10, 0x12345678); // cleared first

        c.A0 = 0x20003; // only the low 16 bits are the id
        c.A1 = Source;
        c.A2 = Target;
        Dispatcher.Call(c, m, 0x801C40DC); // CreateEntityFromEntity_no1, written for no1

        Assert.Equal(3, m.ReadU16(Target + 38));
        Assert.Equal(0x801C9ABCu, m.ReadU32(Target + 40));
        Assert.Equal(0x0040, m.ReadU16(Target + 2));
        Assert.Equal(0x0080, m.ReadU16(Target + 6));
        Assert.Equal(0u, m.ReadU32(Target + 0x10));
        Assert.Equal(0x801FFF00u, c.SP);
    }

    [Fact]
    public void CreateEntityWhenInHorizontalRange_FillsAnEmptySlotInTheWindowAndLeavesAnOccupiedOne()
    {
        var (c, m) = Load("no4", () => new No4DispatchTable());
        const uint Layout = 0x80075000, Slots = 0x800762D8;
        m.WriteU16(0x8007308E, 100); // camera x: the window is 36..420
        m.WriteU32(0x80180A08 + 5 * 4, 0x801A1234); // no4's update table (read by CreateEntityFromLayout_no4), id 5
        m.WriteU16(Layout + 0, 150); // x
        m.WriteU16(Layout + 4, 0x0005); // mode 0 (only into an empty slot), id 5
        m.WriteU16(Layout + 6, 0x0003); // slot 3
        m.WriteU16(Layout + 8, 7); // params

        c.A0 = Layout;
        Dispatcher.Call(c, m, 0x801CC3BC); // CreateEntityWhenInHorizontalRange_no4, written for the stage

        uint slot = Slots + 3 * 188;
        Assert.Equal(5, m.ReadU16(slot + 38));
        Assert.Equal(0x801A1234u, m.ReadU32(slot + 40));
        Assert.Equal(50, m.ReadU16(slot + 2)); // x relative to the camera
        Assert.Equal(7, m.ReadU16(slot + 48));

        m.WriteU16(slot + 48, 0);
        m.WriteU16(Layout + 8, 9);
        c.A0 = Layout;
        Dispatcher.Call(c, m, 0x801CC3BC); // the slot is taken now: mode 0 leaves it
        Assert.Equal(0, m.ReadU16(slot + 48));
    }

    [Fact]
    public void CreateEntityWhenInHorizontalRange_No0_FillsTheSlotInTheEntityTable()
    {
        var (c, m) = Load("no0", () => new No0DispatchTable());
        const uint Layout = 0x80075000, Slots = 0x800762D8;
        m.WriteU16(0x8007308E, 100); // camera x: the window is 36..420
        m.WriteU32(0x8018091C + 5 * 4, 0x801A1234); // no0's update table (read by CreateEntityFromLayout_no0), id 5
        m.WriteU16(Layout + 0, 150); // x
        m.WriteU16(Layout + 4, 0x0005); // mode 0 (only into an empty slot), id 5
        m.WriteU16(Layout + 6, 0x0003); // slot 3
        m.WriteU16(Layout + 8, 7); // params

        c.A0 = Layout;
        Dispatcher.Call(c, m, 0x801C5554); // CreateEntityWhenInHorizontalRange_no0

        uint slot = Slots + 3 * 188;
        Assert.Equal(5, m.ReadU16(slot + 38));
        Assert.Equal(0x801A1234u, m.ReadU32(slot + 40));
        Assert.Equal(7, m.ReadU16(slot + 48));
    }

    [Fact]
    public void LibUpdate801D35B8_RestoresTheCallersS2AndLeavesItsMemoryAlone()
    {
        var (c, m) = Load("lib", () => new LibDispatchTable());
        const uint CallerS2 = 0x80075000;
        m.WriteU16(Source + 44, 1); // step 1, idle: no sound, no removal
        m.WriteU16(Source - 150, 1);
        m.WriteU32(CallerS2 + 24, 0x11111111);
        c.S2 = CallerS2;

        c.A0 = Source;
        Dispatcher.Call(c, m, 0x801D35B8); // func_us_801D35B8

        Assert.Equal(CallerS2, c.S2);
        Assert.Equal(0x11111111u, m.ReadU32(CallerS2 + 24));
        Assert.Equal(0x801FFF00u, c.SP);
    }

    [Fact]
    public void LibChairStep1_WaitsThirtyTwoCallsBeforeStep2()
    {
        var (c, m) = Load("lib", () => new LibDispatchTable());
        m.WriteU32(CurrentEntityPtr, Source);
        m.WriteU16(PlayerX, 0x80); // far from the chair: no sitting checks
        m.WriteU32(0x801D5284, 2); // bit 2: the wait runs
        m.WriteU16(Source + 44, 1);
        m.WriteU16(Source + 0x7E, 32);

        for (int i = 1; i < 32; i++)
        {
            c.A0 = Source;
            Dispatcher.Call(c, m, 0x801B037C); // EntityLibrarianChair
            Assert.Equal(1, m.ReadU16(Source + 44));
        }
        c.A0 = Source;
        Dispatcher.Call(c, m, 0x801B037C);

        Assert.Equal(2, m.ReadU16(Source + 44));
    }

    [Fact]
    public void AlucardWaterEffect_StoresTheProbeResultAtItsOwnFieldAndLeavesTheWakeCountdown()
    {
        var (c, m) = Load("nz1", () => new Nz1DispatchTable());
        m.WriteU16(Source + 0x7C, 5); // last probe result, replaced by this call's (none: 0)
        m.WriteU16(Source + 0x7E, 6); // wake countdown, not touched on the first call

        c.A0 = Source; // step 0 and no scan (+0x30 is 0)
        Dispatcher.Call(c, m, 0x801B7894); // EntityAlucardWaterEffect_nz1

        Assert.Equal(0, m.ReadU16(Source + 0x7C));
        Assert.Equal(6, m.ReadU16(Source + 0x7E));
        Assert.Equal(0x801FFF00u, c.SP);
    }

    [Fact]
    public void No0Step2Slide_FollowsTheNodeChainAndMovesEveryNode()
    {
        var (c, m) = Load("no0", () => new No0DispatchTable());
        const uint Nodes = 0x80086FEC; // record 0 of the node array, 52 bytes a record
        m.WriteU16(Source + 44, 2); // step 2: the slide
        m.WriteU16(Source + 48, 1); // nonzero param: +32 and +44 of each node go up by one
        m.WriteU32(Source + 100, 0); // the chain starts at record 0
        m.WriteU16(Source + 124, 5); // the slide is not over after this frame
        for (uint i = 0; i < 3; i++)
        {
            uint node = Nodes + i * 52;
            m.WriteU32(node, i < 2 ? node + 52 : 0); // link at +0: three nodes, then zero
            m.WriteU16(node + 32, (ushort)(10 + i));
            m.WriteU16(node + 44, (ushort)(20 + i));
        }

        c.A0 = Source;
        Assert.True(Task.Run(() => Dispatcher.Call(c, m, 0x801C2E7C)).Wait(TimeSpan.FromSeconds(5))); // func_us_801C2E7C

        for (uint i = 0; i < 3; i++)
        {
            uint node = Nodes + i * 52;
            Assert.Equal(11 + (int)i, m.ReadU16(node + 32));
            Assert.Equal(21 + (int)i, m.ReadU16(node + 44));
            Assert.Equal(10 + (int)i, m.ReadU16(node + 8)); // the values from before the change
            Assert.Equal(20 + (int)i, m.ReadU16(node + 20));
        }
        Assert.Equal(4, m.ReadU16(Source + 124));
        Assert.Equal(2, m.ReadU16(Source + 44)); // still sliding
        Assert.Equal(0x801FFF00u, c.SP);
    }

    [Fact]
    public void SecretButtonHit_KeepsTheStepWhenNoSlotIsFree()
    {
        var (c, m) = Load("st0", () => new St0DispatchTable());
        m.WriteU32(0x801A7AB4 + 4, 0x801AA9C0); // jump table, step 1: the hit
        m.WriteU32(0x8003C7DC, 0x801B5948); // sound api: EntityDummy_st0, harmless here
        m.WriteU32(0x80073084, Target); // g_Player
        for (uint s = 0x8007D858; s < 0x8007D858 + 6016; s += 188) m.WriteU16(s + 38, 1); // every slot taken
        m.WriteU16(Source + 44, 1);
        m.WriteU8(Source + 72, 1);

        c.A0 = Source;
        Dispatcher.Call(c, m, 0x801AA8DC); // EntitySecretButton

        Assert.Equal(1, m.ReadU16(Source + 44));
        Assert.Equal(0x801FFF00u, c.SP);
    }
}
