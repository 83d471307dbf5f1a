using System.Globalization;
using System.Text;

namespace ZalriVel.Runtime.Cdrom;

/// <summary>
/// A disc image opened from its cue sheet: the first data track's .bin, read as 2048-byte user
/// data sectors by LBA (raw 2352-byte MODE1/MODE2 sectors or plain 2048-byte ones), and the
/// ISO9660 file system on it.
/// </summary>
public sealed class DiscFs : IDisposable
{
    public const int SectorSize = 2048;

    private readonly FileStream bin;
    private readonly int rawSize;      // bytes per sector in the .bin
    private readonly int dataOffset;   // where the 2048 user bytes start within a raw sector
    private readonly long firstSector; // the track's INDEX 01, in sectors from the start of the .bin
    private readonly (int Lba, uint Size) root;

    public string CuePath { get; }
    public string BinPath { get; }

    private DiscFs(string cuePath, string binPath, int rawSize, int dataOffset, long firstSector)
    {
        CuePath = cuePath;
        BinPath = binPath;
        this.rawSize = rawSize;
        this.dataOffset = dataOffset;
        this.firstSector = firstSector;
        bin = new FileStream(binPath, FileMode.Open, FileAccess.Read, FileShare.Read);
        try
        {
            // The primary volume descriptor sits at sector 16: type 1, "CD001", and the root
            // directory record at byte 156 (extent LBA at +2, data length at +10, both little-endian).
            var pvd = ReadSector(16);
            if (pvd[0] != 1 || Encoding.ASCII.GetString(pvd, 1, 5) != "CD001")
                throw new InvalidDataException($"{binPath} has no ISO9660 primary volume descriptor at sector 16");
            root = (BitConverter.ToInt32(pvd, 156 + 2), BitConverter.ToUInt32(pvd, 156 + 10));
        }
        catch
        {
            bin.Dispose();
            throw;
        }
    }

    /// <summary>Opens the disc described by a .cue file.</summary>
    public static DiscFs Open(string? cuePath)
    {
        if (string.IsNullOrWhiteSpace(cuePath))
            throw new ArgumentException("no disc image given: pass the path of the disc's .cue file");
        if (!File.Exists(cuePath)) throw new FileNotFoundException($"disc image not found: {cuePath}", cuePath);

        string? file = null;
        string? mode = null;
        long index01 = -1;
        foreach (var raw in File.ReadAllLines(cuePath))
        {
            var line = raw.Trim();
            var word = line.Split(' ', 2)[0].ToUpperInvariant();
            if (word == "FILE" && mode == null)
            {
                // FILE "name with spaces.bin" BINARY, or FILE name.bin BINARY.
                var rest = line[4..].Trim();
                file = rest.StartsWith('"') ? rest[1..rest.IndexOf('"', 1)] : rest.Split(' ')[0];
            }
            else if (word == "TRACK" && mode == null)
            {
                var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 3 && parts[2].ToUpperInvariant() != "AUDIO") mode = parts[2].ToUpperInvariant();
            }
            else if (word == "INDEX" && mode != null && index01 < 0)
            {
                var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 3 && parts[1] == "01") index01 = Frames(parts[2], cuePath);
            }
        }
        if (file == null) throw new InvalidDataException($"{cuePath} is not a cue sheet: it names no FILE");
        if (mode == null) throw new InvalidDataException($"{cuePath} is not a cue sheet: it has no data TRACK");

        (int size, int offset) = mode switch
        {
            "MODE1/2048" or "MODE2/2048" => (2048, 0),
            "MODE1/2352" => (2352, 16),    // 12 sync + 4 header
            "MODE2/2352" => (2352, 24),    // 12 sync + 4 header + 8 XA subheader
            "MODE2/2336" => (2336, 8),     // 8 XA subheader
            _ => throw new InvalidDataException($"{cuePath}: track mode {mode} is not supported"),
        };
        var binPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(cuePath))!, file);
        if (!File.Exists(binPath)) throw new FileNotFoundException($"{cuePath} names {file}, which is not there", binPath);
        return new DiscFs(Path.GetFullPath(cuePath), binPath, size, offset, Math.Max(index01, 0));
    }

    // mm:ss:ff, 75 frames a second.
    private static long Frames(string msf, string cuePath)
    {
        var p = msf.Split(':');
        if (p.Length != 3 || !int.TryParse(p[0], NumberStyles.None, null, out var mm)
            || !int.TryParse(p[1], NumberStyles.None, null, out var ss) || !int.TryParse(p[2], NumberStyles.None, null, out var ff))
            throw new InvalidDataException($"{cuePath}: bad INDEX time {msf}");
        return (mm * 60L + ss) * 75 + ff;
    }

    /// <summary>The 2048 user bytes of the sector at <paramref name="lba"/>.</summary>
    public byte[] ReadSector(int lba)
    {
        var data = new byte[SectorSize];
        ReadSector(lba, data);
        return data;
    }

    public void ReadSector(int lba, Span<byte> destination)
    {
        if (lba < 0) throw new ArgumentOutOfRangeException(nameof(lba), lba, "sector numbers start at 0");
        long position = (firstSector + lba) * rawSize + dataOffset;
        if (position + SectorSize > bin.Length)
            throw new EndOfStreamException($"sector {lba} lies past the end of {BinPath}");
        lock (bin)
        {
            bin.Position = position;
            bin.ReadExactly(destination[..SectorSize]);
        }
    }

    /// <summary><paramref name="length"/> bytes from consecutive sectors starting at <paramref name="lba"/>.</summary>
    public byte[] Read(int lba, long offset, int length)
    {
        var data = new byte[length];
        var sector = new byte[SectorSize];
        lba += (int)(offset / SectorSize);
        int skip = (int)(offset % SectorSize);
        for (int done = 0; done < length; lba++, skip = 0)
        {
            ReadSector(lba, sector);
            int n = Math.Min(SectorSize - skip, length - done);
            sector.AsSpan(skip, n).CopyTo(data.AsSpan(done));
            done += n;
        }
        return data;
    }

    /// <summary>
    /// Looks a file up by its path on the disc ("PROGRAM.EXE", "\DIR\FILE.BIN;1"): returns its
    /// first sector and size in bytes. Names match without case and without the ";1" version.
    /// </summary>
    public bool TryFind(string path, out int lba, out uint size)
    {
        (lba, size) = root;
        var parts = path.Split(['\\', '/'], StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < parts.Length; i++)
        {
            if (!TryFindIn(lba, size, StripVersion(parts[i]), out lba, out size, out var isDirectory)
                || isDirectory != (i < parts.Length - 1))
                return false;
        }
        return parts.Length > 0;
    }

    public (int Lba, uint Size) Find(string path) =>
        TryFind(path, out var lba, out var size) ? (lba, size)
            : throw new FileNotFoundException($"{path} is not on the disc {CuePath}", path);

    private bool TryFindIn(int dirLba, uint dirSize, string name, out int lba, out uint size, out bool isDirectory)
    {
        var sector = new byte[SectorSize];
        for (uint offset = 0; offset < dirSize; offset += SectorSize)
        {
            ReadSector(dirLba + (int)(offset / SectorSize), sector);
            // Records never cross a sector; a zero length byte ends this sector's records.
            for (int p = 0; p < SectorSize && sector[p] != 0; p += sector[p])
            {
                int len = sector[p];
                int nameLength = sector[p + 32];
                if (p + 33 + nameLength > SectorSize || len < 34) break;
                var recordName = StripVersion(Encoding.ASCII.GetString(sector, p + 33, nameLength));
                if (string.Equals(recordName, name, StringComparison.OrdinalIgnoreCase))
                {
                    lba = BitConverter.ToInt32(sector, p + 2);
                    size = BitConverter.ToUInt32(sector, p + 10);
                    isDirectory = (sector[p + 25] & 2) != 0;
                    return true;
                }
            }
        }
        lba = 0; size = 0; isDirectory = false;
        return false;
    }

    private static string StripVersion(string name)
    {
        int semicolon = name.IndexOf(';');
        if (semicolon >= 0) name = name[..semicolon];
        return name.EndsWith('.') ? name[..^1] : name;
    }

    public void Dispose() => bin.Dispose();
}
