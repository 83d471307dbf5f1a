/*
 * Searches the list linked through the 32-bit pointer at offset 0 for the first run of consecutive
 * nodes whose byte at offset 0x2B is zero. The run length is the low byte of A1. V0 returns the
 * run's first node, or 0 when A0 is zero or the list ends before a long enough run.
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
        public static void FindFirstUnkPrim2_bo6(CpuContext ctx, IMemory mem)
        {
            PSMemory m = (PSMemory)mem;
            CpuContext c = ctx;

            if (c.A0 == 0u)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            // The count is masked to a byte, so the signed compares never see it as negative. A
            // count of 0 never matches, because the run counter starts at 1, so such a call
            // returns 0.
            c.T0 = c.A1 & 0xFFu;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                c.V0 = m.ReadU8(c.A0 + 0x2Bu);
                c.V1 = 0x1u;
                if (c.V0 == 0u)
                {
                    c.V0 = (int)c.V1 < (int)c.T0 ? 1u : 0u;
                    c.A3 = c.A0;
                    if (c.V0 != 0u)
                    {
                        c.A2 = c.A1 & 0xFFu;
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                            c.A0 = m.ReadU32(c.A0 + 0x0u);
                            if (c.A0 == 0u)
                            {
                                c.V0 = 0u;
                                return;
                            }
                            c.V0 = m.ReadU8(c.A0 + 0x2Bu);
                            // A nonzero byte breaks the run with V1 still below the count, so the
                            // check below fails and the outer loop resumes past this node. Example
                            // with a count of 3 and bytes 1,0,0,0: the second node starts the run,
                            // V1 reaches 3 at the fourth node, and the second node is returned.
                            if (c.V0 != 0u) break;
                            c.V1 = c.V1 + 0x1u;
                            c.V0 = (int)c.V1 < (int)c.A2 ? 1u : 0u;
                        } while (c.V0 != 0u);
                    }
                    c.V0 = c.A3;
                    if (c.V1 == c.T0) return;
                }
                c.A0 = m.ReadU32(c.A0 + 0x0u);
                if (c.A0 == 0u) break;
                c.V0 = 0u;
            }
            c.V0 = 0u;
        }
    }
}
