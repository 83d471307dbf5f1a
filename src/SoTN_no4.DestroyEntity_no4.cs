/*
 * Tears down the record in A0. If bit 23 of its word at +52 is set, it calls the routine whose
 * address is kept at a fixed location, passing the record's word at +100. It then zeroes the
 * record's 47 words (188 bytes). S0 keeps the record pointer across that indirect call.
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
    public static void DestroyEntity_no4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.RA);
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        c.V0 = c.V0 & c.V1;
        // 8388608 is 0x800000, bit 23.
        if (c.V0 != 0)
        {
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.A0 = mem.ReadU32(c.S0 + 100u);
            c.RA = 2149374528u;
            Dispatcher.Call(c, mem, c.V0);
        }
        c.A0 = c.S0;
        c.A1 = 47u;
        c.V1 = 0u;
        while (true)
        {
            Interrupts.Poll(c, mem);
            // V1 counts the words written and the loop exits when it reaches 47, so offsets 0 to
            // 184 are cleared.
            mem.WriteU32(c.A0, 0u);
            c.V1 = c.V1 + 1u;
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 4u;
        }
        c.A0 = c.A0 + 4u;
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

}
