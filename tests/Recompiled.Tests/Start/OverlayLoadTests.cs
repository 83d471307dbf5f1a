using Recompiled.Stubs;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Cdrom;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Events;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Sdk;

namespace Recompiled.Tests.Start;

/// <summary>The start past main: the overlay main reads from the disc, and libetc's interrupt start-up.</summary>
[Collection("Start")]
public sealed class OverlayLoadTests : IDisposable
{
    private const uint Base = 0x801A0000, Routine = 0x801A0800;
    private readonly string directory = Directory.CreateTempSubdirectory("overlay-").FullName;

    public void Dispose() => Directory.Delete(directory, true);

    [Fact]
    public void A_read_that_starts_at_an_overlays_first_sector_makes_its_routines_reachable_wherever_it_lands()
    {
        var memory = new PSMemory();
        var exe = TestDisc.Executable(8000);
        using var disc = DiscFs.Open(TestDisc.Write(directory, 2352, exe, new byte[16]));
        memory.SetCd(new CdController(disc, memory));
        Runtime.Mem = memory;
        if (!Dispatcher.Overlays.ContainsKey("read_test")) Dispatcher.Register("read_test", new ReadOverlay());
        Dispatcher.Reset();
        memory.LoadBytes(0x80100000, "\\SLUS_000.67;1\0"u8.ToArray());
        var c = new CpuContext();

        // As main_Impl reads its first program: search, Setloc from the file record, CdRead of whole sectors, CdReadSync.
        void Read(uint to, bool setloc = true)
        {
            c.A0 = 0x80100100; c.A1 = 0x80100000;
            LibCd.CdSearchFile(c, memory);
            if (setloc) { c.A0 = 2; c.A1 = 0x80100100; c.A2 = 0; LibCd.CdControl(c, memory); }
            c.A0 = 2; c.A1 = to; c.A2 = 0x80;
            LibCd.CdRead(c, memory);
            c.A0 = 0; c.A1 = 0;
            LibCd.CdReadSync(c, memory);
        }

        Read(Base);
        Assert.True(Dispatcher.TryFind(Routine, out _));
        // The file record: its size, and LBA 20 as 00:02:20 in BCD minutes, seconds and sectors; then the sectors read.
        Assert.Equal((uint)exe.Length, memory.ReadU32(0x80100104));
        Assert.Equal(new byte[] { 0x00, 0x02, 0x20 }, memory.Ram[0x100100..0x100103]);
        Assert.Equal(exe[..4096], memory.Ram[0x1A0000..0x1A1000]);

        Dispatcher.Reset();
        Read(Base, setloc: false);                      // the right place, the sectors after them
        Assert.False(Dispatcher.TryFind(Routine, out _));

        // The streamed read, as dra reads a stage: CdlReadN from the file's position, sectors taken
        // with CdGetSector into a staging slot at 0x801EC000, copied to the Base later.
        c.A0 = 6; c.A1 = 0x80100100; c.A2 = 0;
        LibCd.CdControl(c, memory);
        c.A0 = 0x801EC000; c.A1 = 512;
        LibCd.CdGetSector(c, memory);
        Assert.True(Dispatcher.TryFind(Routine, out _));
    }

    [Fact]
    public void Dras_loader_callbacks_copy_a_streamed_file_to_the_stage_area_on_vertical_blanks_alone()
    {
        var memory = new PSMemory();
        var exe = TestDisc.Executable(8000);
        using var disc = DiscFs.Open(TestDisc.Write(directory, 2352, exe, new byte[16]));
        memory.SetCd(new CdController(disc, memory));
        var c = new CpuContext { SP = 0x801FFF00 };
        Runtime.SetContext(c, memory);
        Dispatcher.Reset();
        if (!Dispatcher.Overlays.ContainsKey("dra")) Dispatcher.Register("dra", new DraDispatchTable());
        Dispatcher.Activate("dra");
        memory.WriteU32(0x80137F8C, 2);                 // two whole sectors, no tail
        memory.LoadBytes(0x80100100, [0x00, 0x02, 0x20, 0x00]);  // the file's LBA 20
        try
        {
            c.A0 = 0x80107460; LibCd.CdReadyCallback(c, memory);
            c.A0 = 0x801074BC; LibCd.CdDataCallback(c, memory);
            c.A0 = 6; c.A1 = 0x80100100; c.A2 = 0;
            LibCd.CdControl(c, memory);
            for (int i = 0; i < 8 && memory.ReadU32(0x80137F78) != 1; i++) Event.Raise(new VSyncEvent(memory));

            Assert.Equal(1u, memory.ReadU32(0x80137F78));
            Assert.Equal(exe[..4096], memory.Ram[0x180000..0x181000]);
        }
        finally
        {
            c.A0 = 0; LibCd.CdReadyCallback(c, memory); LibCd.CdDataCallback(c, memory);
            c.A0 = 9; c.A1 = 0; LibCd.CdControl(c, memory);
        }
    }

    [Fact]
    public void Libetcs_interrupt_start_up_serves_a_vertical_blank_and_returns()
    {
        var m = new PSMemory();
        m.Io = new StandInIo(m);
        Runtime.Mem = m;
        ZalriVel.Runtime.Bios.Bios.Init(m);
        Interrupts.Reset();
        if (!Dispatcher.Overlays.ContainsKey("main")) Dispatcher.Register("main", new MainDispatchTable());
        Dispatcher.Activate("main");
        // The executable's data: the callback table behind 0x8002D340 (+8 setIntr, +12 startIntr),
        // then libetc's I_STAT, I_MASK, DPCR and DICR pointers.
        m.WriteU32(0x8002D340, 0x80010060);
        m.WriteU32(0x80010068, 0x80015958);
        m.WriteU32(0x8001006C, 0x80015694);
        m.WriteU32(0x8002D344, 0x1F801070);
        m.WriteU32(0x8002D348, 0x1F801074);
        m.WriteU32(0x8002D34C, 0x1F8010F0);
        m.WriteU32(0x8002D37C, 0x1F8010F4);
        var c = new CpuContext { SP = 0x801FFF00, RA = 0x80010ED0 };

        Dispatcher.Call(c, m, 0x800154FCu);             // ResetCallback, as main_Impl calls it
        var handler = Interrupts.Handler;
        Interrupts.Handler = SoTN_main.trapIntr;
        try { Assert.True(Task.Run(() => Interrupts.VBlank(c, m)).Wait(TimeSpan.FromSeconds(10)), "the interrupt never returned"); }
        finally { Interrupts.Handler = handler; }

        Assert.Equal(0u, m.ReadU32(0x1F801070) & 1);      // the vertical blank is acknowledged
        Assert.Equal(1u, m.ReadU32(0x8002D374));          // and trapIntrVSync counted it
        Assert.Equal(0x801FFF00u, c.SP);
    }

    private sealed class ReadOverlay : IOverlay
    {
        public string Name => "read_test";
        public int LbaStart => TestDisc.ExeLba;
        public uint Base => OverlayLoadTests.Base;
        public uint Size => 0x3000;
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>> { [Routine] = (_, _) => { } };
    }
}
