/*
 * Clears fixed-size records. func_801B2CF8 zeroes 13 words (52 bytes) from A0 and leaves A0 at the
 * end of the block. SEL_DestroyAllPrimitives runs it over 0x500 consecutive 52-byte records
 * starting at 0x80086FEC, and writes 0 to byte 7 of each record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2CF8(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A1 = 0xD;
        c.V1 = 0;
    loop_0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        {
            mem.WriteU32(c.A0 + 0x0, 0x0);
            c.V1 = c.V1 + 0x1;
            // The count is checked before the pointer step, so the final advance happens after the
            // loop.
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1U : 0U;
            if (c.V0 == 0) goto after_0;
            c.A0 = c.A0 + 0x4;
        }
        goto loop_0;
    after_0:;
        {
            c.A0 = c.A0 + 0x4;
            return;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SEL_DestroyAllPrimitives(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 0x20;
        {
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = 0;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = 0x80080000;
            c.S0 = c.S0 + 0x6FEC;
            mem.WriteU32(c.SP + 0x18, c.RA);
        }
    loop_0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        {
            c.A0 = c.S0;
            c.RA = 0x801B2D40;
        }
        func_801B2CF8(c, m); goto after_0;
        after_0:;
        {
            mem.WriteU8(c.S0 + 0x7, 0x0);
            c.S1 = c.S1 + 0x1;
            // 1280 records of 0x34 bytes cover 0x10400 bytes, ending at 0x800973EC.
            c.V0 = ((int)c.S1 < (int)0x500) ? 1U : 0U;
            if (c.V0 == 0) goto after_1;
            c.S0 = c.S0 + 0x34;
        }
        goto loop_0;
    after_1:;
        {
            c.S0 = c.S0 + 0x34;
            c.RA = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
            return;
        }
    }
}
