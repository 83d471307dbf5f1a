/*
 * Lowers four 3-byte groups of the record in A0 by the low byte of A1 and clamps each byte at
 * zero. Returns 1 in V0 if any byte was at least that amount, else 0.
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
        public static void PrimDecreaseBrightness_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A2 = 0;
            // The groups start at offsets 4, 16, 28 and 40, twelve bytes apart. These are the same
            // bytes UnkPrimHelper_chi fills from the linked node's shade.
            c.A0 = c.A0 + 0x4;
            c.T0 = 0;
            c.A1 = c.A1 & 0xFF;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = c.A0;
                c.A3 = c.A0 + 3;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.V1);
                    c.V0 = c.V0 - c.A1;
                    // The test is signed. With an amount of 8, a byte of 5 gives -3 and is clamped
                    // to 0 without setting the flag, while a byte of exactly 8 becomes 0 and does
                    // set it.
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0;
                    }
                    else
                    {
                        c.A2 = c.A2 | 0x1;
                    }
                    mem.WriteU8(c.V1, (byte)c.V0);
                    c.V1 = c.V1 + 1;
                    c.V0 = (int)c.V1 < (int)c.A3 ? 1u : 0;
                } while (c.V0 != 0);
                c.T0 = c.T0 + 1;
                c.V0 = (int)c.T0 < 0x4 ? 1u : 0;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 0xC;
            }
            c.A0 = c.A0 + 0xC;
            c.V0 = c.A2;
            return;
        }
    }
}
