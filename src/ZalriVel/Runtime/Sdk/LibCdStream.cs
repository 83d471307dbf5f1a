using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime.Sdk;

/// <summary>
/// The CD streaming library (movie frames read into a ring buffer while the drive plays them).
/// It keeps the ring, stream and mask settings the callers give it; the drive side is a stand-in
/// that streams no sectors, so StGetNext always reports that no frame has come in, and the callers
/// take their "no frame" path (a movie's wait times out and it ends).
/// </summary>
public static class LibCdStream
{
    private static uint ringAddress, ringSize, streamMode, startFrame, endFrame, mask, maskStart, maskEnd;

    /// <summary>StSetRing(u_long* ring_addr, u_long ring_size): the ring, in sectors.</summary>
    public static void StSetRing(CpuContext c, IMemory m) { ringAddress = c.A0; ringSize = c.A1; }

    /// <summary>StClearRing(): empties the ring.</summary>
    public static void StClearRing(CpuContext c, IMemory m) { }

    /// <summary>StUnSetRing(): stops streaming into the ring.</summary>
    public static void StUnSetRing(CpuContext c, IMemory m) { ringAddress = ringSize = 0; }

    /// <summary>StSetStream(mode, start_frame, end_frame, func1, func2): the stream's settings.</summary>
    public static void StSetStream(CpuContext c, IMemory m) { streamMode = c.A0; startFrame = c.A1; endFrame = c.A2; }

    /// <summary>StSetMask(mask, start, end): frames to skip.</summary>
    public static void StSetMask(CpuContext c, IMemory m) { mask = c.A0; maskStart = c.A1; maskEnd = c.A2; }

    /// <summary>StGetNext(u_long** addr, u_long** header): 1, no frame is in the ring.</summary>
    public static void StGetNext(CpuContext c, IMemory m) => c.V0 = 1;

    /// <summary>StFreeRing(u_long* base): 0, the frame's sectors are given back.</summary>
    public static void StFreeRing(CpuContext c, IMemory m) => c.V0 = 0;

    /// <summary>StGetBackloc(CdlLOC* loc): the position of the ring's last sector; the ring is empty, so 0.</summary>
    public static void StGetBackloc(CpuContext c, IMemory m) => c.V0 = 0;
}
