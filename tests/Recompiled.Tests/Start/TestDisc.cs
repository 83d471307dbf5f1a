using System.Text;

namespace Recompiled.Tests.Start;

/// <summary>
/// Writes a small disc image: a .bin with an ISO9660 volume (primary volume descriptor at sector
/// 16, root directory at 18) holding one executable, raw bytes at a known sector, and its .cue.
/// </summary>
internal static class TestDisc
{
    public const string ExeName = "SLUS_000.67";
    public const int ExeLba = 20, RawLba = 30;

    /// <summary>The executable: a 2048-byte header, then text whose byte i is (byte)(i * 7 + 1).</summary>
    public static byte[] Executable(int textLength)
    {
        var exe = new byte[2048 + textLength];
        for (int i = 0; i < textLength; i++) exe[2048 + i] = (byte)(i * 7 + 1);
        return exe;
    }

    /// <summary>
    /// Writes disc.cue and disc.bin into <paramref name="directory"/> and returns the .cue's path;
    /// each of <paramref name="files"/> is named in the root directory and placed at its sector.
    /// </summary>
    public static string Write(string directory, int sectorSize, byte[] executable, byte[] raw,
                               params (string Name, int Lba, byte[] Data)[] files)
    {
        int end = files.Select(f => f.Lba + (f.Data.Length + 2047) / 2048).Append(RawLba + (raw.Length + 2047) / 2048).Max();
        var sectors = new byte[end][];
        for (int i = 0; i < sectors.Length; i++) sectors[i] = new byte[2048];

        var pvd = sectors[16];
        pvd[0] = 1;
        Encoding.ASCII.GetBytes("CD001").CopyTo(pvd, 1);
        pvd[6] = 1;
        DirectoryRecord(18, 2048, 2, [0]).CopyTo(pvd, 156);
        sectors[17][0] = 255;
        Encoding.ASCII.GetBytes("CD001").CopyTo(sectors[17], 1);

        var root = sectors[18];
        int p = 0;
        foreach (var record in new[]
                 {
                     DirectoryRecord(18, 2048, 2, [0]),
                     DirectoryRecord(18, 2048, 2, [1]),
                     DirectoryRecord(ExeLba, (uint)executable.Length, 0, Encoding.ASCII.GetBytes(ExeName + ";1")),
                 }.Concat(files.Select(f => DirectoryRecord(f.Lba, (uint)f.Data.Length, 0, Encoding.ASCII.GetBytes(f.Name + ";1")))))
        {
            record.CopyTo(root, p);
            p += record.Length;
        }
        Place(sectors, ExeLba, executable);
        Place(sectors, RawLba, raw);
        foreach (var f in files) Place(sectors, f.Lba, f.Data);

        var bin = new MemoryStream();
        foreach (var sector in sectors)
        {
            if (sectorSize == 2352)
            {
                // Sync, header (mode 2), XA subheader, then the 2048 user bytes and EDC/ECC space.
                bin.Write([0, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0]);
                bin.Write([0, 2, 0, 2, 0, 0, 8, 0, 0, 0, 8, 0]);
                bin.Write(sector);
                bin.Write(new byte[280]);
            }
            else bin.Write(sector);
        }
        File.WriteAllBytes(Path.Combine(directory, "disc.bin"), bin.ToArray());
        var cue = Path.Combine(directory, "disc.cue");
        File.WriteAllText(cue, $"FILE \"disc.bin\" BINARY\n  TRACK 01 {(sectorSize == 2352 ? "MODE2/2352" : "MODE1/2048")}\n    INDEX 01 00:00:00\n");
        return cue;
    }

    private static void Place(byte[][] sectors, int lba, byte[] data)
    {
        for (int i = 0; i < data.Length; i += 2048)
            data.AsSpan(i, Math.Min(2048, data.Length - i)).CopyTo(sectors[lba + i / 2048]);
    }

    private static byte[] DirectoryRecord(int lba, uint size, byte flags, byte[] name)
    {
        var record = new byte[(33 + name.Length + 1) & ~1];
        record[0] = (byte)record.Length;
        BitConverter.GetBytes(lba).CopyTo(record, 2);
        BitConverter.GetBytes(size).CopyTo(record, 10);
        record[25] = flags;
        record[32] = (byte)name.Length;
        name.CopyTo(record, 33);
        return record;
    }
}
