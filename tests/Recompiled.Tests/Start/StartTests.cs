/*
 * Checks the start-up parts against disc images that TestDisc writes into a temporary folder for
 * each test, which Dispose deletes again. The tests find the executable and load it past its
 * header, and check the errors for a missing cue, a cue with no FILE, a disc with no ISO9660
 * volume and a load longer than the file. They also read an overlay from its LbaStart to its Base
 * with an OverlayLoadedEvent, and check what WaitForValidDisc prints when the disc path is bad.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Cdrom;
using ZalriVel.Runtime.Config;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Events;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Start;

/// <summary>The start's parts: the disc, the loads through the CD controller, the disc wait and the settings.</summary>
[Collection("Start")]
public sealed class StartTests : IDisposable
{
    private readonly string directory = Directory.CreateTempSubdirectory("start-").FullName;

    public void Dispose() => Directory.Delete(directory, true);

    /// <summary>
    /// Both sector layouts, raw 2352-byte MODE2/2352 and plain MODE1/2048, must give the same user
    /// bytes.
    /// </summary>
    [Theory]
    [InlineData(2352)]
    [InlineData(2048)]
    public void The_executable_is_found_on_the_disc_and_loaded_past_its_header(int sectorSize)
    {
        var exe = TestDisc.Executable(5000);
        var cue = TestDisc.Write(directory, sectorSize, exe, new byte[16]);
        var memory = new PSMemory();

        using var disc = DiscFs.Open(cue);
        // Skips the 2048-byte header and copies 5000 bytes to 0x80010000, which the assertion
        // below reads at Ram offset 0x10000.
        new CdController(disc, memory).LoadToMemory(TestDisc.ExeName, 0x80010000, 2048, 5000);

        Assert.Equal(exe[2048..], memory.Ram[0x10000..(0x10000 + 5000)]);
        // The first byte past the 5000 stays zero, so the load writes no more than the length it
        // was given.
        Assert.Equal(0, memory.ReadU8(0x80010000 + 5000));
    }

    [Fact]
    public void A_missing_or_malformed_disc_gives_a_clear_error()
    {
        var missing = Path.Combine(directory, "none.cue");
        Assert.Contains(missing, Assert.Throws<FileNotFoundException>(() => DiscFs.Open(missing)).Message);

        var noFile = Path.Combine(directory, "empty.cue");
        File.WriteAllText(noFile, "REM nothing here\n");
        Assert.Contains("names no FILE", Assert.Throws<InvalidDataException>(() => DiscFs.Open(noFile)).Message);

        var cue = Path.Combine(directory, "blank.cue");
        File.WriteAllText(cue, "FILE \"blank.bin\" BINARY\n  TRACK 01 MODE1/2048\n    INDEX 01 00:00:00\n");
        // Twenty zeroed sectors, so sector 16 holds no volume descriptor.
        File.WriteAllBytes(Path.Combine(directory, "blank.bin"), new byte[20 * 2048]);
        Assert.Contains("no ISO9660", Assert.Throws<InvalidDataException>(() => DiscFs.Open(cue)).Message);

        // This executable holds 2048 + 100 bytes, far fewer than the 561152 asked for past its
        // header.
        var disc = DiscFs.Open(TestDisc.Write(directory, 2048, TestDisc.Executable(100), new byte[16]));
        using (disc)
            Assert.Throws<InvalidDataException>(() => new CdController(disc, new PSMemory()).LoadToMemory(TestDisc.ExeName, 0x80010000, 2048, 561152));
    }

    [Fact]
    public void An_overlay_is_loaded_from_its_LbaStart_and_announced()
    {
        var raw = new byte[3000];
        // The pattern i * 13 + 5 makes a misplaced or dropped sector show. The 3000 bytes span two
        // sectors, 2048 then 952, so the read crosses a sector boundary.
        for (int i = 0; i < raw.Length; i++) raw[i] = (byte)(i * 13 + 5);
        var memory = new PSMemory();
        using var disc = DiscFs.Open(TestDisc.Write(directory, 2352, TestDisc.Executable(16), raw));
        memory.SetCd(new CdController(disc, memory));
        Runtime.Initialize("test");
        Runtime.Mem = memory;
        Dispatcher.Register("start_test", new TestOverlay());
        string? announced = null;
        // The ??= keeps only the first name announced.
        Event.AddListener<OverlayLoadedEvent>(e => announced ??= e.Name);

        Dispatcher.Load("start_test");

        Assert.Equal(raw, memory.Ram[0x180000..(0x180000 + raw.Length)]);
        Assert.Equal("start_test", announced);
    }

    [Fact]
    public void Without_a_disc_the_wait_says_what_it_needs()
    {
        // Keeps the settings file inside the temporary folder rather than beside the program.
        Settings.FilePath = Path.Combine(directory, "settings.json");
        var input = Console.In;
        var error = Console.Error;
        var said = new StringWriter();
        try
        {
            // One line of input naming a cue that does not exist.
            Console.SetIn(new StringReader(Path.Combine(directory, "none.cue") + "\n"));
            Console.SetError(said);
            Assert.Throws<DiscMissingException>(Runtime.WaitForValidDisc);
        }
        finally
        {
            Console.SetIn(input);
            Console.SetError(error);
        }
        Assert.Contains(".cue", said.ToString());
        Assert.Contains("disc image not found", said.ToString());

        var cue = TestDisc.Write(directory, 2048, TestDisc.Executable(16), new byte[16]);
        // With a valid cue set, the same wait returns without throwing.
        Runtime.CdPath = cue;
        Runtime.WaitForValidDisc();
    }

    private sealed class TestOverlay : IOverlay
    {
        public string Name => "start_test";
        public int LbaStart => TestDisc.RawLba;
        /// <summary>
        /// Size is 3000, the raw bytes' length, so the assertion compares exactly what Load placed
        /// at 0x80180000.
        /// </summary>
        public uint Base => 0x80180000;
        public uint Size => 3000;
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>();
    }
}
