/*
 * Restores RA, S1 and S0 from frame offsets 24, 20 and 16 and pops 32 bytes, so the caller must
 * have saved them there.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_nz0 {    

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C5D08(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.RA = p.ReadU32((c.SP + 24));
            c.S1 = p.ReadU32((c.SP + 20));
            c.S0 = p.ReadU32((c.SP + 16));
            c.SP = (c.SP + 32);
        }

    }
}
