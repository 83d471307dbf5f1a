/*
 * Sets one bit in a word array at a fixed address for the record in A0. With n as its halfword at
 * +50 minus 1, the bit is bit n&31 of word n>>5. A value of 0 writes nothing.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PreventEntityFromRespawning_no4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = mem.ReadU16(c.A0 + 50u);
        if (c.A0 == 0u)
        {
            c.A0 = c.A0 - 1u;
            return;
        }
        c.A0 = c.A0 - 1u;
        // E.g. 37 gives n=36, so word 1 (byte offset 4) has bit 4, 0x10, ORed in.
        c.V1 = c.A0 >> 5;
        c.V1 = c.V1 & 0xffffu;
        c.V0 = 2148073472u;
        c.V0 = c.V0 + 29736u;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 & 0x1f;
        c.V0 = 1u;
        c.A1 = mem.ReadU32(c.V1);
        c.V0 = c.V0 << ((int)c.A0 & 31);
        c.V0 = c.V0 | c.A1;
        mem.WriteU32(c.V1, c.V0);
        return;
    }

}
