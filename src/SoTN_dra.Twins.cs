using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {
    /// <summary>Same routine as <see cref="SoTN_sel.SetGameState_sel"/>: A0 into the game state word, the three state counters cleared.</summary>
    public static void SetGameState_dra(CpuContext c, IMemory m) => SoTN_sel.SetGameState_sel(c, m);

    /// <summary>
    /// <see cref="SetGPUBuffRGB"/> with 0: clears the three colour bytes, offsets 0x19..0x1B, of both
    /// draw environments (0x8003CB0C and 0x80054300).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetGPUBuffRGBZero(CpuContext c, IMemory m) {
        PSMemory psMem = (PSMemory)m;
        c.At = 2147745792;
        psMem.WriteU8(c.At - 13531, (byte)0);
        c.At = 2147745792;
        psMem.WriteU8(c.At - 13530, (byte)0);
        c.At = 2147745792;
        psMem.WriteU8(c.At - 13529, (byte)0);
        c.At = 2147811328;
        psMem.WriteU8(c.At + 17177, (byte)0);
        c.At = 2147811328;
        psMem.WriteU8(c.At + 17178, (byte)0);
        c.At = 2147811328;
        psMem.WriteU8(c.At + 17179, (byte)0);
    }

    /// <summary>
    /// Whether the span A0..A1 (left, right) by A2..A3 (top, bottom) lies wholly outside the
    /// area whose pointer is the caller's first stack word (x at +8, y at +10, width at +12,
    /// height at +14, signed halfwords). The area is the half-open span x..x + width, as
    /// ScissorSprite trims it, so a span that only touches its edge is outside. V0 is 1 when
    /// outside, else 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void IsOutsideDrawArea(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.T0 = mem.ReadU32(c.SP + 16u);
        c.T1 = (uint)(short)mem.ReadU16(c.T0 + 8u);
        c.T2 = (uint)(short)mem.ReadU16(c.T0 + 12u);
        c.V0 = 1u;
        if ((int)c.A1 <= (int)c.T1) return;
        c.T1 = c.T1 + c.T2;
        if ((int)c.A0 >= (int)c.T1) return;
        c.T1 = (uint)(short)mem.ReadU16(c.T0 + 10u);
        c.T2 = (uint)(short)mem.ReadU16(c.T0 + 14u);
        if ((int)c.A3 <= (int)c.T1) return;
        c.T1 = c.T1 + c.T2;
        if ((int)c.A2 >= (int)c.T1) return;
        c.V0 = 0u;
    }
}
