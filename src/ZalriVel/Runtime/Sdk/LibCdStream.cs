using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime.Sdk;

/// <summary>
/// The CD streaming library (movie frames read into a ring buffer while the drive plays them).
/// The ring the caller sets holds ring_size sectors: their 32-byte headers first, then their
/// 2016-byte data slots, so a frame's data lies in one piece. The sectors come from the streamed
/// read LibCd has on (CdlReadS/ReadN from a position): a sector whose header starts with 0x0160
/// belongs to frame +8 as its sector +4 of +6; others are passed over. When StGetNext finds no whole
/// frame waiting, the drive brings in sectors until one is whole, the ring has no room for the next
/// (it waits there until StFreeRing gives a frame's slots back) or a ring's worth has gone by.
/// </summary>
public static class LibCdStream
{
    private const int HeaderSize = 32, DataSize = 2016;
    private static uint ringAddress, ringSize, streamMode, startFrame, endFrame, mask, maskStart, maskEnd;
    private static int[] frameAt = [];                  // per slot: the first slot of the frame it holds, or -1
    private static readonly Queue<int> ready = new();   // whole frames not yet handed out, by first slot
    private static int write, partial = -1, nextSector;  // the slot to fill; the frame being put together and its next sector
    private static uint partialFrame;
    private static int lastLba;                         // the LBA of the sector last put in

    /// <summary>StSetRing(u_long* ring_addr, u_long ring_size): the ring, in sectors.</summary>
    public static void StSetRing(CpuContext c, IMemory m)
    {
        ringAddress = c.A0;
        ringSize = c.A1;
        frameAt = new int[ringSize];
        StClearRing(c, m);
    }

    /// <summary>StClearRing(): empties the ring.</summary>
    public static void StClearRing(CpuContext c, IMemory m)
    {
        Array.Fill(frameAt, -1);
        ready.Clear();
        write = 0;
        partial = -1;
    }

    /// <summary>StUnSetRing(): stops streaming into the ring.</summary>
    public static void StUnSetRing(CpuContext c, IMemory m) { ringAddress = ringSize = 0; frameAt = []; StClearRing(c, m); }

    /// <summary>StSetStream(mode, start_frame, end_frame, func1, func2): the stream's settings; frames from start_frame up to end_frame (0: no end) are taken.</summary>
    public static void StSetStream(CpuContext c, IMemory m) { streamMode = c.A0; startFrame = c.A1; endFrame = c.A2; }

    /// <summary>StSetMask(mask, start, end): frames to skip.</summary>
    public static void StSetMask(CpuContext c, IMemory m) { mask = c.A0; maskStart = c.A1; maskEnd = c.A2; }

    /// <summary>StGetNext(u_long** addr, u_long** header): 0 with the oldest whole frame's data and header, 1 while none is in the ring.</summary>
    public static void StGetNext(CpuContext c, IMemory m)
    {
        if (ready.Count == 0) Fill(m);
        if (!ready.TryDequeue(out int slot))
        {
            c.V0 = 1;
            return;
        }
        m.WriteU32(c.A0, DataAt(slot));
        m.WriteU32(c.A1, ringAddress + (uint)slot * HeaderSize);
        c.V0 = 0;
    }

    /// <summary>StFreeRing(u_long* base): 0, the frame's sectors are given back; 1 when no frame's data starts there.</summary>
    public static void StFreeRing(CpuContext c, IMemory m)
    {
        uint slot = (c.A0 - DataAt(0)) / DataSize;
        if (slot >= ringSize || frameAt[slot] != slot)
        {
            c.V0 = 1;
            return;
        }
        Release((int)slot);
        c.V0 = 0;
    }

    /// <summary>StGetBackloc(CdlLOC* loc): the sectors the ring holds, and the position of the last put in while it holds any.</summary>
    public static void StGetBackloc(CpuContext c, IMemory m)
    {
        c.V0 = (uint)frameAt.Count(f => f >= 0);
        if (c.V0 != 0) LibCd.WriteLoc(m, c.A0, lastLba);
    }

    private static uint DataAt(int slot) => ringAddress + ringSize * HeaderSize + (uint)slot * DataSize;

    private static void Release(int first)
    {
        for (int i = 0; i < frameAt.Length; i++)
            if (frameAt[i] == first) frameAt[i] = -1;
    }

    // The frame put together so far is dropped, and its slots are filled again.
    private static void BreakOff()
    {
        if (partial < 0) return;
        Release(partial);
        write = partial;
        partial = -1;
    }

    private static void Fill(IMemory m)
    {
        for (int n = 0; n < ringSize && ready.Count == 0; n++)
        {
            int lba = LibCd.StreamedSector(out byte[] sector);
            if (lba < 0) return;
            int number = BitConverter.ToUInt16(sector, 4), count = BitConverter.ToUInt16(sector, 6);
            uint frame = BitConverter.ToUInt32(sector, 8);
            if (BitConverter.ToUInt16(sector, 0) != 0x0160) { LibCd.TakeStreamedSector(); continue; }
            if (number == 0)
            {
                // A frame's first sector: the frame put together so far is broken off, and the new
                // one goes where its sectors fit in one piece, at the ring's start if not before its end.
                BreakOff();
                if (count == 0 || count > ringSize || frame < startFrame || endFrame != 0 && frame >= endFrame)
                {
                    LibCd.TakeStreamedSector();
                    continue;
                }
                int slot = write + count <= ringSize ? write : 0;
                for (int i = slot; i < slot + count; i++)
                    if (frameAt[i] >= 0) return;
                partial = write = slot;
                partialFrame = frame;
                nextSector = 0;
            }
            else if (partial < 0 || number != nextSector || frame != partialFrame)
            {
                // A sector out of its frame's order: that frame is dropped with it.
                BreakOff();
                LibCd.TakeStreamedSector();
                continue;
            }
            m.LoadBytes(ringAddress + (uint)write * HeaderSize, sector[..HeaderSize]);
            m.LoadBytes(DataAt(write), sector[HeaderSize..]);
            frameAt[write] = partial;
            write = (write + 1) % (int)ringSize;
            lastLba = lba;
            LibCd.TakeStreamedSector();
            if (++nextSector == count) { ready.Enqueue(partial); partial = -1; }
        }
    }
}
