/*
 * Exercises the runtime's static Dispatcher, which sends a call to the routine registered at that
 * address. Overlay tables are registered under a name and activated, and each overlay test resets
 * the dispatcher first. BIOS calls go to the vector addresses 0xA0 and 0xB0 with the function
 * number in T1, after Bios.Init has prepared a fresh PSMemory. Routines take the CpuContext
 * registers and memory, so a test can check what a routine returns and which registers it
 * preserves.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Core;

/// <summary>
/// The dispatcher, BIOS and interrupt state are static, so these tests join the one collection that
/// runs without parallelism.
/// </summary>
[Collection(RuntimeStatics.Name)]
public class DispatchTests
{
    /// <summary>
    /// Lies inside the test overlay's range, 0x80180000 up to 0x80180000 + 0x40000 = 0x801C0000.
    /// </summary>
    private const uint DestroyEntityAddress = 0x8019D580;   // rwrp's DestroyEntity

    /// <summary>
    /// A minimal IOverlay that simply returns its constructor arguments, with LbaStart fixed at 0.
    /// Dispatcher.Activate and Dispatcher.Call read their data from these members.
    /// </summary>
    private sealed class TestOverlay(string name, uint @base, uint size, Dictionary<uint, Action<CpuContext, IMemory>> functions) : IOverlay
    {
        public string Name => name;
        public int LbaStart => 0;
        public uint Base => @base;
        public uint Size => size;
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions => functions;
    }

    /// <summary>
    /// Adds a 32-digit GUID so a name never repeats. Registering a name that already exists throws,
    /// as the replacement test shows at its end.
    /// </summary>
    private static string Unique(string name) => $"{name}-{Guid.NewGuid():N}";

    [Fact]
    public void CallReachesARegisteredRoutineOfALoadedOverlay()
    {
        Dispatcher.Reset();
        string name = Unique("rwrp");
        Dispatcher.Register(name, new TestOverlay(name, 0x80180000, 0x40000, new() { [DestroyEntityAddress] = SoTN_rwrp.DestroyEntity_rwrp }));
        // Activation makes the routine reachable; the next test shows that a registered but
        // inactive overlay cannot be called.
        Dispatcher.Activate(name);

        var m = new PSMemory();
        const uint entity = 0x800733D8;
        // Fills the 47 words (188 bytes) of the slot with nonzero values: i % 15 + 1 runs from 1
        // to 15, so word 14 gets 0xFFFFFFFF and word 15 wraps back to 0x11111111.
        for (uint i = 0; i < 47; i++) m.WriteU32(entity + i * 4, 0x11111111 * (i % 15 + 1));
        // Runs after the fill loop so it overwrites word 13 (offset 0x34).
        m.WriteU32(entity + 52, 0);                          // no release requested
        // Word 47, at offset 188, must survive, which proves the clear stops after exactly 47
        // words.
        m.WriteU32(entity + 47 * 4, 0xCAFEF00D);             // the next slot
        // Marker values for S0 and SP let the asserts check that the routine restores the caller's
        // saved registers and its stack frame.
        var c = new CpuContext { SP = 0x801FFF00, A0 = entity, S0 = 0x12345678, RA = 0x80012345 };

        Dispatcher.Call(c, m, DestroyEntityAddress);

        for (uint i = 0; i < 47; i++) Assert.Equal(0u, m.ReadU32(entity + i * 4));
        Assert.Equal(0xCAFEF00Du, m.ReadU32(entity + 47 * 4));
        Assert.Equal(0x12345678u, c.S0);
        Assert.Equal(0x801FFF00u, c.SP);
        // The same routine through KSEG1 and through the unmapped segment.
        Assert.True(Dispatcher.TryFind(0xA019D580, out _));
        Assert.True(Dispatcher.TryFind(0x0019D580, out _));
        Assert.Contains(name, Dispatcher.ActiveNames);
    }

    [Fact]
    public void CallFailsLoudlyNamingAnUnknownAddress()
    {
        Dispatcher.Reset();
        string name = Unique("rwrp");
        Dispatcher.Register(name, new TestOverlay(name, 0x80180000, 0x40000, new() { [DestroyEntityAddress] = SoTN_rwrp.DestroyEntity_rwrp }));
        var c = new CpuContext();
        var m = new PSMemory();

        // Registered but not loaded: not reachable.
        var notLoaded = Assert.Throws<InvalidOperationException>(() => Dispatcher.Call(c, m, DestroyEntityAddress));
        // The error message shows the address as 0x followed by eight uppercase hex digits.
        Assert.Contains("0x8019D580", notLoaded.Message);

        Dispatcher.Activate(name);
        // Four bytes past a registered entry lies inside the active overlay's range, yet no
        // routine starts there, so the call still throws.
        var inside = Assert.Throws<InvalidOperationException>(() => Dispatcher.Call(c, m, 0x8019D584));
        Assert.Contains("0x8019D584", inside.Message);
    }

    [Fact]
    public void ALaterOverlayOverTheSameAddressesReplacesTheEarlierOne()
    {
        Dispatcher.Reset();
        string first = Unique("a"), second = Unique("b");
        int which = 0;
        Dispatcher.Register(first, new TestOverlay(first, 0x80180000, 0x1000, new() { [0x80180000] = (_, _) => which = 1 }));
        // Both overlays cover 0x80180000..0x80181000, and each writes a different marker.
        Dispatcher.Register(second, new TestOverlay(second, 0x80180000, 0x1000, new() { [0x80180000] = (_, _) => which = 2 }));
        Dispatcher.Activate(first);
        Dispatcher.Activate(second);
        Dispatcher.Call(new CpuContext(), new PSMemory(), 0x80180000);
        Assert.Equal(2, which);
        Assert.DoesNotContain(first, Dispatcher.ActiveNames);
        // Registering a name a second time throws even if the new table differs.
        Assert.Throws<InvalidOperationException>(() => Dispatcher.Register(first, new TestOverlay(first, 0, 0, new())));
    }

    [Fact]
    public void TheBiosVectorsReachTheRuntimeBios()
    {
        var m = new PSMemory();
        // Installs the BIOS on this memory; the vector calls below depend on it.
        ZalriVel.Runtime.Bios.Bios.Init(m);
        var c = new CpuContext { A0 = 0x80020000, A1 = 0x5A, A2 = 16, T1 = 0x2B };   // memset
        Dispatcher.Call(c, m, 0xA0);
        Assert.Equal(0x80020000u, c.V0);
        // Sixteen bytes fill 0x80020000..0x8002000F, so the last filled word is 0x8002000C and the
        // word at 0x80020010 stays zero.
        Assert.Equal(0x5A5A5A5Au, m.ReadU32(0x8002000C));
        Assert.Equal(0u, m.ReadU32(0x80020010));

        c.T1 = 0x99;
        // An unsupported function number throws NotSupportedException, whose message names the
        // vector and the number as "B0:99h".
        var unknown = Assert.Throws<NotSupportedException>(() => Dispatcher.Call(c, m, 0xB0));
        Assert.Contains("B0:99h", unknown.Message);
    }

    [Fact]
    public void TheReadDoneCallbackDeliversItsEventToTestEvent()
    {
        var m = new PSMemory();
        ZalriVel.Runtime.Bios.Bios.Init(m);
        var c = new CpuContext { SP = 0x801FFF00, A0 = 0xF0000003, A1 = 0x40, A2 = 0x2000, T1 = 0x08 };
        Dispatcher.Call(c, m, 0xB0);                                     // OpenEvent(HwCdRom, read done, no interrupt)
        // OpenEvent returns the event handle in V0; the EnableEvent and TestEvent calls below pass
        // it in A0.
        uint handle = c.V0;
        c.A0 = handle; c.T1 = 0x0C;
        Dispatcher.Call(c, m, 0xB0);                                     // EnableEvent
        c.A0 = handle; c.T1 = 0x0B;
        Dispatcher.Call(c, m, 0xB0);                                     // TestEvent: nothing yet
        Assert.Equal(0u, c.V0);

        SoTN_main.def_cbread(c, m);                                      // DeliverEvent (B0:07h)

        c.A0 = handle; c.T1 = 0x0B;
        Dispatcher.Call(c, m, 0xB0);
        Assert.Equal(1u, c.V0);
        // SP is unchanged after the detour through the game's read callback.
        Assert.Equal(0x801FFF00u, c.SP);
    }

    [Fact]
    public void Krom2RawAddPointsIntoTheRomFont()
    {
        var m = new PSMemory();
        ZalriVel.Runtime.Bios.Bios.Init(m);
        // Function B0:51h takes a character code in A0; 0x8140 is the first glyph, at the font
        // base 0xBFC66000.
        var c = new CpuContext { T1 = 0x51, A0 = 0x8140 };
        Dispatcher.Call(c, m, 0xB0);
        Assert.Equal(0xBFC66000u, c.V0);
        c.A0 = 0x824F;                                       // fullwidth 0: after row 81h's 147 characters
        Dispatcher.Call(c, m, 0xB0);
        // Glyphs are 30 bytes apart, so the 148th glyph (index 147) starts at 147 * 30 = 4410
        // bytes past the base.
        Assert.Equal(0xBFC66000u + 147 * 30, c.V0);
        c.A0 = 0x889F;
        Dispatcher.Call(c, m, 0xB0);
        // 0x3D68 = 15720 = 524 * 30, so 0x889F is glyph 524.
        Assert.Equal(0xBFC69D68u, c.V0);
        c.A0 = 0x0041;
        Dispatcher.Call(c, m, 0xB0);
        // A code outside the table returns 0xFFFFFFFF.
        Assert.Equal(0xFFFFFFFFu, c.V0);
        // 0x84BE is glyph 523 and 0x889F is glyph 524, so the codes between them have no glyph in
        // the font.
        Assert.Equal(523, ZalriVel.Runtime.Bios.KromFont.Krom2Offset(0x84BE));
    }
}
