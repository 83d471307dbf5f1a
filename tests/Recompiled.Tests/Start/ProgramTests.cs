using System.Diagnostics;

namespace Recompiled.Tests.Start;

/// <summary>The program from its start, as a user runs it on a disc image.</summary>
[Collection("Start")]
public sealed class ProgramTests : IDisposable
{
    private readonly string directory = Directory.CreateTempSubdirectory("program-").FullName;

    public void Dispose() => Directory.Delete(directory, true);

    [Fact]
    public void Main_loads_the_executable_reads_dra_where_the_game_asks_and_runs_its_entry()
    {
        // The executable's data main_Impl reads on its way to the disc loads; its code is the recompiled C#.
        var exe = new byte[2048 + 561152];
        void Word(uint address, params uint[] values)
        {
            for (int i = 0; i < values.Length; i++) BitConverter.GetBytes(values[i]).CopyTo(exe, 2048 + address - 0x80010000 + i * 4);
        }
        "\\A.BIN;1\0"u8.ToArray().CopyTo(exe, 2048 + 0x40);        // the file read to 0x800A0000
        "\\B.BIN;1\0"u8.ToArray().CopyTo(exe, 2048 + 0x4C);        // the file read to 0x801E0000
        Word(0x80010EAC, 0x001FFF00);                               // initial stack
        Word(0x80032EB8, 0x00008000);                               // stack size
        Word(0x8002D340, 0x80010060);                               // the callback table: setIntrDMA, setIntr, startIntr …
        Word(0x80010060, 0, 0x80015F68, 0x80015958, 0x80015694, 0x80015AAC, 0x80015D3C, 0x80015B58);
        Word(0x8002D344, 0x1F801070, 0x1F801074, 0x1F8010F0);     // I_STAT, I_MASK, DPCR
        Word(0x8002D37C, 0x1F8010F4);                               // DICR
        var dra = new byte[0x119870];
        BitConverter.GetBytes(0x800E346Cu).CopyTo(dra, 0);          // the entry main calls: a routine of dra's table
        var cue = TestDisc.Write(directory, 2352, exe, new byte[16], ("A.BIN", new DraDispatchTable().LbaStart, dra), ("B.BIN", 900, new byte[2048]));

        var settings = Path.Combine(AppContext.BaseDirectory, "settings.json");
        var kept = File.Exists(settings) ? File.ReadAllText(settings) : null;
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Recompiled.dll"));
        start.ArgumentList.Add(cue);
        string output;
        int exit;
        try
        {
            using var program = Process.Start(start)!;
            var error = program.StandardError.ReadToEndAsync();
            output = program.StandardOutput.ReadToEnd();
            Assert.True(program.WaitForExit(60_000), "the program did not end");
            exit = program.ExitCode;
            output += error.Result;
        }
        finally
        {
            if (kept == null) File.Delete(settings); else File.WriteAllText(settings, kept);
        }

        Assert.True(exit == 0, output);
        Assert.Contains("[overlay] main loaded\n[overlay] dra loaded\n", output);
    }
}
