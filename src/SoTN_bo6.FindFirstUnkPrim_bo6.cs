/*
 * Walks the list linked through the 32-bit pointer at offset 0, starting at A0. V0 returns the
 * first node whose byte at offset 0x2B is zero, or 0 when A0 is zero or no node qualifies.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_bo6(CpuContext ctx, IMemory mem)
        {
            PSMemory m = (PSMemory)mem;
            CpuContext c = ctx;

            if (c.A0 == 0u)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                c.V0 = m.ReadU8(c.A0 + 0x2Bu);
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = m.ReadU32(c.A0 + 0x0u);
                if (c.A0 == 0u) break;
                c.V0 = 0u;
            }
            c.V0 = 0u;
        }
    }
}
