/*
 * Clears every 188-byte record of a fixed table, from the index in A0 up to a fixed end address,
 * by calling DestroyEntity_no4 on each record. S0 walks the records and S1 holds the end address;
 * both are saved on the stack first and restored before return.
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
    public static void DestroyEntitiesFromIndex_no4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32u;
        // Sign-extends the low 16 bits of the index. The shifts then compute index*188, since
        // ((a*3)<<4 - a)<<2 = 47a*4; e.g. index 2 gives byte offset 376.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 13272u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.V0 + c.V1;
        c.V1 = 2148007936u;
        c.V1 = c.V1 - 4324u;
        // If the start address is not below the end, no record is touched.
        c.V0 = (c.S0 < c.V1) ? 1u : 0u;
        mem.WriteU32(c.SP + 24u, c.RA);
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 20u, c.S1);
        }
        else
        {
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.V1;
            do
            {
                Interrupts.Poll(c, mem);
                c.A0 = c.S0;
                c.RA = 2149374664u;
                DestroyEntity_no4(c, mem);
                c.S0 = c.S0 + 188u;
                c.V0 = (c.S0 < c.S1) ? 1u : 0u;
            } while (c.V0 != 0u);
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }

}
