/*
 * Adds A0 to the first word and A1 to the second word of each of 16 records, spaced 20 bytes apart
 * and starting at 0x80138094. The sums wrap without checks.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_dra {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80121F14_dra(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            
            c.A2 = 0x80140000U;
            c.A2 = unchecked(c.A2 - 0x7F6C);
            c.A3 = 0;
            c.V1 = c.A2 + 4;
            
            // A3 counts from 0, and the test after its increment stops the loop after 16 records.
            // A2 and V1 advance 20 bytes in step with each other.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A2);
                c.A3 = c.A3 + 1;
                c.V0 = unchecked(c.A0 + c.V0);
                a.WriteU32(c.A2, c.V0);
                c.V0 = a.ReadU32(c.V1);
                c.A2 = c.A2 + 20;
                c.V0 = unchecked(c.A1 + c.V0);
                a.WriteU32(c.V1, c.V0);
                c.V0 = ((int) c.A3 < 16) ? 1U : 0U;
                c.V1 = c.V1 + 20;
            } while (c.V0 != 0);
        }
    }
}
