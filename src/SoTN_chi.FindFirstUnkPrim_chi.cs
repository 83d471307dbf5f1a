/*
 * Returns in V0 the first node whose byte at offset 43 is zero, starting at the head in A0 and
 * following the link word at each node's offset 0. A null head, or a list where every node's byte
 * is nonzero, gives 0.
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
        public static void FindFirstUnkPrim_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            if (c.A0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            goto L_1;
        L_0:
            c.V0 = 0;
        L_1:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 43);
            if (c.V0 == 0)
            {
                c.V0 = c.A0;
                return;
            }
            c.V0 = c.A0;
            c.A0 = mem.ReadU32(c.A0);
            if (c.A0 != 0)
            {
                goto L_0;
            }
            c.V0 = 0;
            return;
        }
    }
}
