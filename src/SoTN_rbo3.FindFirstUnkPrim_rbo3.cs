/*
 * Two searches over a singly linked list whose next pointer is the word at offset 0 and whose free
 * marker is a zero byte at +0x2B. The first search returns in V0 the first node with that byte
 * zero. The second takes a count in the low byte of A1 and returns the first node of a run of that
 * many consecutive such nodes. Both return 0 for a null head or when the list ends without a
 * match.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo3
{
    // SoTN overlay rbo3.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim_rbo3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        if (c.A0 == 0)
        {
            c.V0 = 0;
            return;
        }

        c.V0 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 0x2b);
            if (c.V0 == 0)
            {
                c.V0 = c.A0;
                return;
            }

            // V0 briefly holds the node before the walk moves on, but it is cleared again. Only
            // the zero-byte case returns a node.
            c.V0 = c.A0;
            c.A0 = mem.ReadU32(c.A0);
            if (c.A0 == 0)
            {
                break;
            }

            c.V0 = 0;
        }

        c.V0 = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim2_rbo3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        if (c.A0 == 0)
        {
            c.V0 = 0;
            return;
        }

        c.V0 = 0;
        // T0 is the wanted run length. A count of 1 returns the first zero node, while a count of
        // 0 never matches because V1 starts at 1, so the walk ends with 0.
        c.T0 = c.A1 & 0xFF;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 0x2b);
            if (c.V0 != 0)
            {
                c.V1 = 0x1;
            }
            else
            {
                c.V1 = 0x1;
                c.V0 = ((int)c.V1 < (int)c.T0) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A3 = c.A0;
                }
                else
                {
                    c.A3 = c.A0;
                    c.A2 = c.A1 & 0xFF;
                    // Extends the run from A3: each following node with a zero byte raises V1. The
                    // list ending mid-run returns 0 at once, and a non-zero node breaks out.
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
                        c.V0 = mem.ReadU8(c.A0 + 0x2b);
                        if (c.V0 != 0)
                        {
                            break;
                        }

                        c.V1 = (c.V1 + 1) & 0xFFFFFFFF;
                        c.V0 = ((int)c.V1 < (int)c.A2) ? 1u : 0u;
                    }
                    while (c.V0 != 0);
                }

                // V1 equals the count only when the run completed. Otherwise the outer walk
                // resumes after the non-zero node that broke the run. Example: count 3 over bytes
                // 0,0,1,0,0,0 returns the fourth node.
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
    }

}
