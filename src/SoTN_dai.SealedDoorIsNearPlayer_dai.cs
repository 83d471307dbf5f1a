/*
 * Sets V0 to 1 when the halfwords at 0x800733da and 0x800733de each lie close enough to the
 * halfwords at A0+2 and A0+6, otherwise 0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_dai
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SealedDoorIsNearPlayer_dai(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x33da);
        c.V1 = mem.ReadU16(c.A0 + 0x0002);
        c.V0 = c.V0 - c.V1;
        // The shift pair truncates the difference to a signed 16-bit value, so 5 minus 10 gives -5
        // rather than a large unsigned number.
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) { c.V0 = (uint)(0 - c.V0); }
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // The absolute gap must be at most 24.
        c.V0 = ((int)c.V0 < 25) ? 1u : 0u;
        // Failing the first test returns 0 without checking the second pair.
        if (c.V0 == 0u) { c.V0 = 0u; return; }
        c.V0 = 0u;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x33de);
        c.V1 = mem.ReadU16(c.A0 + 0x0006);
        c.V0 = c.V0 - c.V1;
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) { c.V0 = (uint)(0 - c.V0); }
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // Here the bound is 33, so a gap of 32 gives 1 and 33 gives 0.
        c.V0 = ((int)c.V0 < 33) ? 1u : 0u;
    }
}
