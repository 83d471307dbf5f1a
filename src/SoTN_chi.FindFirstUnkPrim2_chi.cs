/*
 * Searches a linked list for the first run of consecutive nodes whose byte at offset 43 is zero,
 * and returns the run's first node in V0, or 0 if there is none. A0 holds the head, each node's
 * first word links to the next, and the low byte of A1 gives the run length. A node with a nonzero
 * byte ends the current run, and the search resumes after that node.
 */
#nullable disable

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

using static Recompiled.SoTN_main;

namespace Recompiled
{
    public static partial class SoTN_chi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            if (c.A0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            // Only the low 8 bits count. A length of 0 never matches: a free node still counts as
            // 1, so the walk runs to the end of the list and returns 0.
            c.T0 = c.A1 & 0xFF;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 43);
                if (c.V0 != 0)
                {
                    c.V1 = 1;
                }
                else
                {
                    c.V1 = 1;
                    c.V0 = (int)c.V1 < (int)c.T0 ? 1u : 0;
                    if (c.V0 == 0)
                    {
                        c.A3 = c.A0;
                    }
                    else
                    {
                        // For example, take a length of 3 over bytes 0,1,0,0,0. The first run
                        // stops at the second node with a count of 1. The search resumes at the
                        // third node, where the count reaches 3, and that node is returned.
                        c.A3 = c.A0;
                        c.A2 = c.A1 & 0xFF;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = mem.ReadU32(c.A0);
                            if (c.A0 == 0)
                            {
                                c.V0 = 0;
                                return;
                            }
                            c.V0 = 0;
                            c.V0 = mem.ReadU8(c.A0 + 43);
                            if (c.V0 != 0)
                            {
                                break;
                            }
                            c.V1 = c.V1 + 1;
                            c.V0 = (int)c.V1 < (int)c.A2 ? 1u : 0;
                        } while (c.V0 != 0);
                    }
                    // V1 equals the length only on a full run; a nonzero byte or a length of 1
                    // leaves it at the count reached.
                    if (c.V1 == c.T0)
                    {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0;
            }
            c.V0 = 0;
            return;
        }
    }
}
