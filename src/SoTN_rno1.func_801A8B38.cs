/*
 * Tests whether the halfwords at A0 offsets 2 and 6 lie near the matching halfwords at two fixed
 * addresses, leaving 1 in V0 when both are close, else 0.
 */
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rno1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A8B38(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.V0 = 0x80910000;
        c.V0 = a.ReadU16(c.V0 + 13274u);
        c.V1 = a.ReadU16(c.A0 + 2u);
        c.V0 = c.V0 - c.V1;
        // Shifting left then arithmetic right by 16 sign-extends the difference, so 5 minus 10
        // becomes -5.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 >= 0) {
        }
        else {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // An absolute difference below 25 passes; at 25 or more the routine returns 0 at once.
        c.V0 = (uint)((int)c.V0 < 0x19 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0x0; // Result = 00000000
        c.V0 = 0x80910000;
        c.V0 = a.ReadU16(c.V0 + 13278u);
        c.V1 = a.ReadU16(c.A0 + 6u);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 >= 0) {
        }
        else {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // V0 ends as 1 only if this second difference is under 33.
        c.V0 = (uint)((int)c.V0 < 0x21 ? 1 : 0);
    }
}
