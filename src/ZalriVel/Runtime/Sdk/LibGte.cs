using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime.Sdk;

/// <summary>
/// The geometry library's perspective transforms, run on <see cref="Gte"/> as the library does:
/// each SVECTOR (x, y, z halfwords) goes into V0..V2, RTPS/RTPT project them, and the screen
/// coordinates, depth-cue value, flags and a quarter of the last Z are handed back.
/// </summary>
public static class LibGte
{
    /// <summary>RotTransPers(v, sxy, p, flag): projects one vertex; V0 = SZ3 / 4.</summary>
    public static void RotTransPers(CpuContext c, IMemory m)
    {
        LoadVector(m, 0, c.A0);
        Gte.Rtps(12, false);
        m.WriteU32(c.A1, Gte.Read(14));
        Finish(c, m, c.A2, c.A3);
    }

    /// <summary>RotTransPers3(v0, v1, v2, sxy0, sxy1, sxy2, p, flag): the last four arguments on the stack.</summary>
    public static void RotTransPers3(CpuContext c, IMemory m)
    {
        LoadVector(m, 0, c.A0);
        LoadVector(m, 1, c.A1);
        LoadVector(m, 2, c.A2);
        Gte.Rtpt(12, false);
        m.WriteU32(c.A3, Gte.Read(12));
        m.WriteU32(m.ReadU32(c.SP + 16), Gte.Read(13));
        m.WriteU32(m.ReadU32(c.SP + 20), Gte.Read(14));
        Finish(c, m, m.ReadU32(c.SP + 24), m.ReadU32(c.SP + 28));
    }

    /// <summary>RotTransPers4(v0..v3, sxy0..sxy3, p, flag): the last six arguments on the stack.</summary>
    public static void RotTransPers4(CpuContext c, IMemory m)
    {
        LoadVector(m, 0, c.A0);
        LoadVector(m, 1, c.A1);
        LoadVector(m, 2, c.A2);
        Gte.Rtpt(12, false);
        m.WriteU32(m.ReadU32(c.SP + 16), Gte.Read(12));
        m.WriteU32(m.ReadU32(c.SP + 20), Gte.Read(13));
        m.WriteU32(m.ReadU32(c.SP + 24), Gte.Read(14));
        uint flags = Gte.Flag;
        LoadVector(m, 0, c.A3);
        Gte.Rtps(12, false);
        m.WriteU32(m.ReadU32(c.SP + 28), Gte.Read(14));
        Finish(c, m, m.ReadU32(c.SP + 32), m.ReadU32(c.SP + 36), flags);
    }

    // VXYn is data register 2n, VZn register 2n + 1.
    private static void LoadVector(IMemory m, int n, uint address)
    {
        Gte.Write(n * 2, m.ReadU32(address));
        Gte.Write(n * 2 + 1, (uint)(short)m.ReadU16(address + 4));
    }

    // p gets IR0 (register 8), flag the FLAG control register; V0 is SZ3 (register 19) / 4.
    private static void Finish(CpuContext c, IMemory m, uint p, uint flag, uint earlierFlags = 0)
    {
        m.WriteU32(p, Gte.Read(8));
        m.WriteU32(flag, Gte.Flag | earlierFlags);
        c.V0 = Gte.Read(19) >> 2;
    }
}
