/*
 * Draws decimal digits as 8 by 8 sprites. func_801B2B78 draws one digit at x, y. func_801B2BD4
 * writes a whole integer right to left, starting at x and moving 8 left per digit. It divides by
 * 10 by multiplying by 0x66666667.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2B78(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 0x30;
        {
            // Digit d maps to u = d * 8 + 0xB0 with v fixed at 0x78, so digit 7 gives u = 232.
            c.A0 = c.A0 << 3;
            c.A0 = c.A0 + 0xB0;
            c.V0 = 0x78;
            mem.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = 0x200;
            // Table index 0x200, draw-mode argument 0xC and colour 0x40 are the same values
            // DrawString16x16 passes.
            mem.WriteU32(c.SP + 0x18, c.V0);
            c.V0 = 0xC;
            mem.WriteU32(c.SP + 0x1C, c.V0);
            c.V0 = 0x40;
            mem.WriteU32(c.SP + 0x10, c.A0);
            c.A0 = c.A1;
            c.A1 = c.A2;
            c.A2 = 0x8;
            mem.WriteU32(c.SP + 0x20, c.A3);
            c.A3 = 0x8;
            mem.WriteU32(c.SP + 0x28, c.RA);
            mem.WriteU32(c.SP + 0x24, c.V0);
            c.RA = 0x801B2BC4;
        }
        func_801B27A8(c, m); goto after_0;
        after_0:;
        {
            c.RA = mem.ReadU32(c.SP + 0x28);
            c.SP = c.SP + 0x30;
            return;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2BD4(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 0x28;
        {
            c.V1 = c.A0;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A2;
            mem.WriteU32(c.SP + 0x1C, c.S3);
            c.S3 = c.A3;
            mem.WriteU32(c.SP + 0x20, c.S4);
            c.S4 = 0x66660000;
            c.S4 = c.S4 | 0x6667;
            mem.WriteU32(c.SP + 0x24, c.RA);
            mem.WriteU32(c.SP + 0x10, c.S0);
            // HI must hold the high word of n * 0x66666667 when each pass starts. That is why the
            // product is formed here and again before every jump back.
            long mulResult_0 = (long)(int)c.V1 * (long)(int)c.S4;
            c.LO = (uint)(mulResult_0 & 0xFFFFFFFF);
            c.HI = (uint)(mulResult_0 >> 32);
        }
    loop_0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        {
            c.A1 = c.S1;
            c.S1 = c.S1 - 0x8;
            c.V0 = (uint)((int)c.V1 >> 31);
            c.A2 = c.S2;
            c.A3 = c.S3;
            c.S0 = c.HI;
            // The quotient is HI >> 2 minus the sign bit, which is n / 10 rounded toward zero, and
            // the remainder n - q * 10 is the digit. For n = 305 the passes draw 5 at x, 0 at x -
            // 8 and 3 at x - 16.
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 = c.S0 - c.V0;
            c.A0 = c.S0 << 2;
            c.A0 = c.A0 + c.S0;
            c.A0 = c.A0 << 1;
            c.A0 = c.V1 - c.A0;
            c.RA = 0x801B2C40;
        }
        func_801B2B78(c, m); goto after_0;
        after_0:;
        {
            c.V1 = c.S0;
            // The loop stops after the pass whose quotient is 0, so n = 0 still draws a single 0.
            if (c.V1 == 0) goto loc_801B2C60; else goto after_1;
        }
    after_1:;
        {
            long mulResult_1 = (long)(int)c.V1 * (long)(int)c.S4;
            c.LO = (uint)(mulResult_1 & 0xFFFFFFFF);
            c.HI = (uint)(mulResult_1 >> 32);
        }
        goto loop_0;
    loc_801B2C60:
        {
            long mulResult_1 = (long)(int)c.V1 * (long)(int)c.S4;
            c.LO = (uint)(mulResult_1 & 0xFFFFFFFF);
            c.HI = (uint)(mulResult_1 >> 32);
            c.RA = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
        }
    }
}
