using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime.Sdk;

/// <summary>The system library's VSync, counted in the vertical blanks of <see cref="Interrupts.VBlankCount"/>.</summary>
public static class LibEtc
{
    // Lines in a frame, for the horizontal-blank counts VSync returns.
    private const int LinesPerFrame = 263;

    private static long lastReturn;

    /// <summary>
    /// VSync(mode): a negative mode returns the vertical blanks since start; 1 returns at once;
    /// 0 waits for the next vertical blank, and n above 1 until n blanks have passed since the
    /// previous call. Otherwise V0 is the horizontal blanks since the previous call.
    /// </summary>
    public static void VSync(CpuContext c, IMemory m)
    {
        int mode = (int)c.A0;
        if (mode < 0)
        {
            c.V0 = (uint)Interrupts.VBlankCount;
            return;
        }
        if (mode != 1)
        {
            long target = mode == 0 ? Interrupts.VBlankCount + 1 : Math.Max(Interrupts.VBlankCount + 1, lastReturn + mode);
            while (Interrupts.VBlankCount < target) Interrupts.Poll(c, m);
        }
        c.V0 = (uint)((Interrupts.VBlankCount - lastReturn) * LinesPerFrame);
        lastReturn = Interrupts.VBlankCount;
    }
}
