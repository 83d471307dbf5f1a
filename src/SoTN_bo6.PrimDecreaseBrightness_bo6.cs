/*
 * Subtracts the low byte of A1 from twelve bytes, three at each of offsets 0x4, 0x10, 0x1C and
 * 0x28, clamping each at zero. V0 reports whether any of them did not go below zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimDecreaseBrightness_bo6(CpuContext ctx, IMemory mem)
        {
            PSMemory m = (PSMemory)mem;
            CpuContext c = ctx;

            c.A2 = 0u;
            c.A0 = c.A0 + 0x4u;
            c.T0 = 0u;
            c.A1 = c.A1 & 0xFFu;

            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                c.V1 = c.A0;
                c.A3 = c.A0 + 0x3u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                    c.V0 = m.ReadU8(c.V1 + 0x0u);
                    c.V0 = c.V0 - c.A1;
                    // The subtraction wraps as unsigned, so the signed test catches underflow. A
                    // byte of 0x10 with an amount of 0x20 gives -0x10 and is written as 0. 0x20
                    // minus 0x20 gives 0 and still sets the result bit, so V0 is 0 only when every
                    // byte was below the amount.
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0u;
                    }
                    else
                    {
                        c.A2 = c.A2 | 0x1u;
                    }
                    m.WriteU8(c.V1 + 0x0u, (byte)c.V0);
                    c.V1 = c.V1 + 0x1u;
                    c.V0 = (int)c.V1 < (int)c.A3 ? 1u : 0u;
                } while (c.V0 != 0u);
                c.T0 = c.T0 + 0x1u;
                c.V0 = (int)c.T0 < 0x4 ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A0 = c.A0 + 0xCu;
            }

            c.A0 = c.A0 + 0xCu;
            c.V0 = c.A2;
        }
    }
}
