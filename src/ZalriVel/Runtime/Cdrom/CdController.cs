using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime.Cdrom;

/// <summary>
/// Reads the disc into guest memory: whole files by name (the executable) and runs of sectors by
/// LBA (the overlays). The transfers are done at once; the drive's timing is not modelled.
/// </summary>
public sealed class CdController(DiscFs disc, IMemory memory)
{
    public DiscFs Disc { get; } = disc;

    /// <summary>
    /// Copies <paramref name="length"/> bytes of the file <paramref name="file"/>, starting
    /// <paramref name="skip"/> bytes into it, to <paramref name="address"/>.
    /// </summary>
    public void LoadToMemory(string file, uint address, int skip, int length)
    {
        var (lba, size) = Disc.Find(file);
        if ((long)skip + length > size)
            throw new InvalidDataException(
                $"{file} on the disc is {size} bytes; {length} bytes from offset {skip} don't fit in it");
        memory.LoadBytes(address, Disc.Read(lba, skip, length));
        Console.WriteLine($"[cd] {file}: {length} bytes from offset {skip} loaded at 0x{address:X8}");
    }

    /// <summary>Copies <paramref name="length"/> bytes from the sectors starting at <paramref name="lba"/> to <paramref name="address"/>.</summary>
    public void ReadSectors(int lba, uint address, uint length)
    {
        if (length == 0) return;
        memory.LoadBytes(address, Disc.Read(lba, 0, (int)length));
    }
}
