/*
 * Calls func_800EA5E4 with A0 = 4, 5, 6, 7 and 8 in that order, then once more with 23 only when
 * one global word is zero and another is not 31. A 24-byte frame holds RA across the calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_dra {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800EAD0C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.RA);
            c.A0 = 4u;
            c.RA = 2148445468u;
            func_800EA5E4(c, m);
            c.A0 = 5u;
            c.RA = 2148445476u;
            func_800EA5E4(c, m);
            c.A0 = 6u;
            c.RA = 2148445484u;
            func_800EA5E4(c, m);
            c.A0 = 7u;
            c.RA = 2148445492u;
            func_800EA5E4(c, m);
            c.A0 = 8u;
            c.RA = 2148445500u;
            func_800EA5E4(c, m);
            // Either a nonzero first word or a second word of 31 skips the call with 23.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13920u);
            if (c.V0 != 0u) {
                goto L_800EAD60;
            }
            c.V1 = 2148073472u;
            c.V1 = a.ReadU32(c.V1 + 29856u);
            c.V0 = 31u;
            if (c.V1 == c.V0) {
                goto L_800EAD60;
            }
            c.A0 = 23u;
            c.RA = 2148445548u;
            func_800EA5E4(c, m);
L_800EAD60:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
