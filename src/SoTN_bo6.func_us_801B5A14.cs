/*
 * Stores the caller's A0 value into one global word at 0x801CF3C8, then zeroes the adjacent word
 * at 0x801CF3CC, both through the PSMemory view.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B5A14(CpuContext c, IMemory m)
        {
            PSMemory r = (PSMemory)m;

            c.At = 0x801D0000u; // lui at, 0x801D
            // 0x801D0000 minus 0xC38 gives 0x801CF3C8.
            r.WriteU32(c.At - 0xC38, c.A0);
            c.At = 0x801D0000u; // lui at, 0x801D
            // 0x801D0000 minus 0xC34 gives 0x801CF3CC.
            r.WriteU32(c.At - 0xC34, (uint)(unchecked((uint)(0))));
        }
    }
}
