/*
 * Copies 13 consecutive 32-bit words from the address in A0 to the address in A1, polling
 * interrupts on each pass. Both pointers end 52 bytes past their start, and V1 ends at 13.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801D396C(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A2 = (uint)0xd;
            c.V1 = (uint)0;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                {
                    c.V0 = (uint)mem.ReadU32(c.A0);
                    // The source pointer advances before the store and the destination after the
                    // count test, so both finish equally advanced.
                    c.A0 = c.A0 + 4;
                    c.V1 = c.V1 + 1;
                    mem.WriteU32(c.A1, c.V0);
                    c.V0 = (uint)((((int)c.V1 < (int)c.A2) ? 1 : 0));
                    if (c.V0 == 0) {
                        break;
                    }
                }
                c.A1 = c.A1 + 4;
            }
            c.A1 = c.A1 + 4;
        }
    }
}
