/*
 * Finds a character's index in a table of 32 entries, 3 bytes each, starting at 0x8018046C,
 * comparing only each entry's first byte. It returns the first matching index in V0, or 32 when
 * nothing matches.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2984(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 0;
        c.A0 = c.A0 & 0xFF;
        c.A1 = 0x80180000;
        c.A1 = c.A1 + 0x46C;
    loop_0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        {
            c.V0 = mem.ReadU8(c.A1 + 0x0);
            if (c.V0 == c.A0) goto loc_801B29DC;
            c.V0 = c.V1;
            c.V1 = c.V1 + 0x1;
            // A match in the third entry gives V0 = 2. The loop ends after index 31 has been
            // tested.
            c.V0 = ((int)c.V1 < (int)0x20) ? 1U : 0U;
            if (c.V0 == 0) goto after_1;
            c.A1 = c.A1 + 0x3;
        }
        goto loop_0;
    after_1:;
        {
            c.A1 = c.A1 + 0x3;
            c.V0 = 0x20;
            return;
        }
    loc_801B29DC:
        {
            c.V0 = c.V1;
        }
        return;
    }
}
