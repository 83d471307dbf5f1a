/*
 * Advances the 32-bit seed at 0x800978B8 to seed*0x01010101+1 modulo 2^32, stores it, and leaves
 * the top byte, 0 to 255, in V0; e.g. seed 1 becomes 0x01010102 and yields 1.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS0219 // Variable assigned but never used

namespace Recompiled;

public static partial class SoTN_bo3 {
    // Overlay function at 0x801A66EC
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_bo3(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V1 = 0x80090000;
        c.V1 = mem.ReadU32(c.V1 + 0x78B8);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 0x78B8, c.V0);
        c.V0 = c.V0 >> 24;
    }
}
