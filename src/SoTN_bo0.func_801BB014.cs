/*
 * Returns 1 in V0 when the entity at A0 has its +2 halfword within 24 of the halfword at
 * 0x80070000+13274 and its +6 halfword within 32 of the one at +13278; otherwise it returns 0. It
 * is a leaf routine with no stack frame.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public unsafe static partial class SoTN_bo0
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026", Justification = "Generated functions never enable trimming with this mod")]
        public static void func_801BB014(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = (uint)(0x80070000);
            c.V0 = (uint)(a.ReadU16(c.V0 + 13274));
            c.V1 = (uint)(a.ReadU16(c.A0 + 2));
            c.V0 = (uint)(c.V0 - c.V1);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // Each difference is cut to a signed 16-bit value before its absolute value is taken.
            // 100 against 80 gives 20, which passes (20 < 25); 50 against 90 gives 40, which fails
            // the second test (not < 33).
            if ((int)c.V0 < 0)
                c.V0 = (uint)(0u - c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < (int)25) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)(0);
                return;
            }
            c.V0 = (uint)(0x80070000);
            c.V0 = (uint)(a.ReadU16(c.V0 + 13278));
            c.V1 = (uint)(a.ReadU16(c.A0 + 6));
            c.V0 = (uint)(c.V0 - c.V1);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
                c.V0 = (uint)(0u - c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < (int)33) ? 1 : 0);
        }

    }
}
