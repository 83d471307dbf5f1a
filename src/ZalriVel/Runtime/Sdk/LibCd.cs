using System.Text;
using ZalriVel.Runtime.Cdrom;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Events;
using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime.Sdk;

/// <summary>
/// The CD library routines the executable calls, served from the disc attached to memory
/// (<see cref="PSMemory.Cd"/>). Commands finish at once; a streamed read (CdlReadN/ReadS) hands
/// out one sector per CdGetSector, and the ready, sync and read callbacks are run at the next
/// vertical blank, as the drive's interrupt would; the data callback runs each time CdGetSector
/// has moved its words, as the DMA-done interrupt would. While one of these callbacks runs, as
/// with interrupts off, a vertical blank leaves the others to the next. A read that starts at a
/// registered overlay's LbaStart makes that overlay active, wherever it lands
/// (<see cref="Dispatcher.Read"/>).
/// </summary>
public static class LibCd
{
    private const int CdlNoIntr = 0, CdlDataReady = 1, CdlComplete = 2;
    private const byte StatusStandby = 0x02, StatusRead = 0x20;
    private const int CdlSetloc = 0x02, CdlReadN = 0x06, CdlPause = 0x09, CdlSetmode = 0x0E, CdlReadS = 0x1B;

    private static int position;                // the next sector, by LBA
    private static byte mode, lastCommand, status = StatusStandby;
    private static bool streaming;
    private static int sectorOffset;            // bytes of the current streamed sector already taken
    private static readonly byte[] sector = new byte[DiscFs.SectorSize];
    private static uint readyCallback, syncCallback, readCallback, dataCallback;
    private static bool readDone, syncDone, subscribed, inCallback;

    private static CdController Cd => (Runtime.Mem as PSMemory)?.Cd
        ?? throw new InvalidOperationException("the CD library was called with no disc attached");

    public static void CdInit(CpuContext c, IMemory m)
    {
        Subscribe();
        position = 0; mode = 0; status = StatusStandby; streaming = false;
        c.V0 = 1;
    }

    public static void CdReset(CpuContext c, IMemory m) { CdInit(c, m); }
    public static void CdFlush(CpuContext c, IMemory m) { }
    public static void CdStatus(CpuContext c, IMemory m) => c.V0 = status;
    public static void CdMode(CpuContext c, IMemory m) => c.V0 = mode;
    public static void CdLastCom(CpuContext c, IMemory m) => c.V0 = lastCommand;
    public static void CdMix(CpuContext c, IMemory m) => c.V0 = 1;

    /// <summary>CdSync(mode, result): commands are done at once, so always CdlComplete.</summary>
    public static void CdSync(CpuContext c, IMemory m)
    {
        Result(m, c.A1);
        c.V0 = CdlComplete;
    }

    /// <summary>CdReady(mode, result): CdlDataReady while a streamed read has a sector waiting.</summary>
    public static void CdReady(CpuContext c, IMemory m)
    {
        Result(m, c.A1);
        c.V0 = streaming ? (uint)CdlDataReady : CdlNoIntr;
    }

    public static void CdSyncCallback(CpuContext c, IMemory m) { c.V0 = syncCallback; syncCallback = c.A0; }
    public static void CdReadyCallback(CpuContext c, IMemory m) { c.V0 = readyCallback; readyCallback = c.A0; }
    public static void CdReadCallback(CpuContext c, IMemory m) { c.V0 = readCallback; readCallback = c.A0; }
    public static void CdDataCallback(CpuContext c, IMemory m) { c.V0 = dataCallback; dataCallback = c.A0; }

    /// <summary>CdControl(command, param, result): Setloc, ReadN/ReadS, Pause and Setmode act; the rest only answer.</summary>
    public static void CdControl(CpuContext c, IMemory m)
    {
        Subscribe();
        lastCommand = (byte)c.A0;
        switch ((int)c.A0)
        {
            case CdlSetloc: position = Lba(m, c.A1); break;
            case CdlSetmode: mode = m.ReadU8(c.A1); break;
            case CdlReadN: case CdlReadS:
                if (c.A1 != 0) position = Lba(m, c.A1);
                StartStream();
                break;
            case CdlPause: streaming = false; status = StatusStandby; break;
        }
        Result(m, c.A2);
        syncDone = true;
        c.V0 = 1;
    }

    public static void CdControlF(CpuContext c, IMemory m) => CdControl(c, m);
    public static void CdControlB(CpuContext c, IMemory m) => CdControl(c, m);

    /// <summary>CdGetSector(address, words): copies the next words of the current streamed sector; a whole sector taken moves to the next.</summary>
    public static void CdGetSector(CpuContext c, IMemory m)
    {
        int bytes = (int)c.A1 * 4;
        for (int i = 0; i < bytes; i++)
            m.WriteU8(c.A0 + (uint)i, sectorOffset + i < sector.Length ? sector[sectorOffset + i] : (byte)0);
        if (sectorOffset == 0) Dispatcher.Read(position);
        sectorOffset += bytes;
        if (sectorOffset >= sector.Length) NextSector();
        Callback(c, m, dataCallback, CdlComplete);
        c.V0 = 1;
    }

    /// <summary>CdRead(sectors, buffer, mode): reads 2048-byte sectors from the current position into the buffer.</summary>
    public static void CdRead(CpuContext c, IMemory m)
    {
        Subscribe();
        mode = (byte)c.A2;
        if ((mode & 0x30) != 0) throw new NotSupportedException($"CdRead in mode 0x{mode:X2}: only 2048-byte sectors are read");
        Cd.ReadSectors(position, c.A1, c.A0 * DiscFs.SectorSize);
        Dispatcher.Read(position);
        position += (int)c.A0;
        streaming = false;
        status = StatusStandby;
        readDone = true;
        c.V0 = 1;
    }

    /// <summary>CdReadSync(mode, result): the read is done, so 0 sectors remain.</summary>
    public static void CdReadSync(CpuContext c, IMemory m)
    {
        Result(m, c.A1);
        c.V0 = 0;
    }

    public static void CdDataSync(CpuContext c, IMemory m) => c.V0 = 0;

    /// <summary>CdSearchFile(file, name): fills the CdlFILE (position, size, name) and returns it, or 0 when not found.</summary>
    public static void CdSearchFile(CpuContext c, IMemory m)
    {
        var name = new StringBuilder();
        for (uint a = c.A1; m.ReadU8(a) != 0 && name.Length < 64; a++) name.Append((char)m.ReadU8(a));
        if (!Cd.Disc.TryFind(name.ToString(), out int lba, out uint size))
        {
            c.V0 = 0;
            return;
        }
        WriteLoc(m, c.A0, lba);
        m.WriteU32(c.A0 + 4, size);
        var shortName = name.ToString().Split('\\', '/').Last();
        for (int i = 0; i < 16; i++) m.WriteU8(c.A0 + 8 + (uint)i, i < shortName.Length ? (byte)shortName[i] : (byte)0);
        c.V0 = c.A0;
    }

    private static void StartStream()
    {
        streaming = true;
        status = StatusStandby | StatusRead;
        sectorOffset = 0;
        Cd.Disc.ReadSector(position, sector);
    }

    private static void NextSector()
    {
        position++;
        sectorOffset = 0;
        Cd.Disc.ReadSector(position, sector);
    }

    // The streaming library takes a streamed read's sectors here: the one ready, with its LBA (-1
    // while no streamed read is on), and, once it is taken, the next.
    internal static int StreamedSector(out byte[] data) { data = sector; return streaming ? position : -1; }
    internal static void TakeStreamedSector() => NextSector();

    // The drive's interrupts: the callbacks a command or read asked for run at the next vertical blank.
    private static void Subscribe()
    {
        if (subscribed) return;
        subscribed = true;
        Event.AddListener<VSyncEvent>(_ =>
        {
            var c = Runtime.Cpu;
            var m = Runtime.Mem;
            if (c == null || m == null || inCallback) return;
            if (syncDone) { syncDone = false; Callback(c, m, syncCallback, CdlComplete); }
            if (readDone) { readDone = false; Callback(c, m, readCallback, CdlComplete); }
            if (streaming) Callback(c, m, readyCallback, CdlDataReady);
        });
    }

    private static void Callback(CpuContext c, IMemory m, uint function, int intr)
    {
        if (function == 0) return;
        var saved = c.Snapshot();
        bool outer = inCallback;
        inCallback = true;
        try
        {
            c.A0 = (uint)intr;
            c.A1 = 0;
            c.RA = 0;
            Dispatcher.Call(c, m, function);
        }
        finally { c.Restore(ref saved); inCallback = outer; }
    }

    private static void Result(IMemory m, uint result)
    {
        if (result != 0) m.WriteU8(result, status);
    }

    // CdlLOC: minute, second, sector in BCD, counted from 00:02:00 at LBA 0.
    private static int Lba(IMemory m, uint loc)
    {
        static int Bcd(byte b) => (b >> 4) * 10 + (b & 15);
        return (Bcd(m.ReadU8(loc)) * 60 + Bcd(m.ReadU8(loc + 1))) * 75 + Bcd(m.ReadU8(loc + 2)) - 150;
    }

    internal static void WriteLoc(IMemory m, uint loc, int lba)
    {
        static byte Bcd(int v) => (byte)(v / 10 << 4 | v % 10);
        lba += 150;
        m.WriteU8(loc, Bcd(lba / 75 / 60));
        m.WriteU8(loc + 1, Bcd(lba / 75 % 60));
        m.WriteU8(loc + 2, Bcd(lba % 75));
        m.WriteU8(loc + 3, 0);
    }
}
