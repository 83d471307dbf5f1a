/*
 * Draws a number as exactly two digits through func_801B2B78: n % 10 at x and n / 10 at x - 8. A
 * value of 7 therefore shows as 07. A value of 100 or more passes its whole quotient as the left
 * digit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2C70(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 0x28;
        {
            c.V0 = 0x66660000;
            c.V0 = c.V0 | 0x6667;
            // This uses the same divide-by-10 step as func_801B2BD4; for 42, q = 4 and the first
            // digit drawn is 2.
            long mulResult_0 = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)(mulResult_0 & 0xFFFFFFFF);
            c.HI = (uint)(mulResult_0 >> 32);
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A2;
            mem.WriteU32(c.SP + 0x1C, c.S3);
            c.S3 = c.A3;
            c.V0 = (uint)((int)c.A0 >> 31);
            mem.WriteU32(c.SP + 0x20, c.RA);
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 = c.S0 - c.V0;
            c.V0 = c.S0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.RA = 0x801B2CC4;
        }
        func_801B2B78(c, m); goto after_0;
        after_0:;
        {
            // S0 keeps the quotient, and S1 to S3 keep x, y and the fourth argument across the
            // first call.
            c.A0 = c.S0;
            c.A1 = c.S1 - 0x8;
            c.A2 = c.S2;
            c.A3 = c.S3;
            c.RA = 0x801B2CD8;
        }
        func_801B2B78(c, m); goto after_1;
        after_1:;
        {
            c.RA = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
            return;
        }
    }
}
