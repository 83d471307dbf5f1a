/*
 * Zeroes 13 consecutive 32-bit words starting at the address in A0, polling interrupts on each
 * pass. It leaves V1 at 13.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801D3948(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A1 = (uint)0xd;
            c.V1 = (uint)0;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                {
                    mem.WriteU32(c.A0, 0);
                    c.V1 = c.V1 + 1;
                    c.V0 = (uint)((((int)c.V1 < (int)c.A1) ? 1 : 0));
                    if (c.V0 == 0) {
                        break;
                    }
                }
                c.A0 = c.A0 + 4;
            }
            // This last step leaves A0 52 bytes past where it began, not 48.
            c.A0 = c.A0 + 4;
        }
    }
}
