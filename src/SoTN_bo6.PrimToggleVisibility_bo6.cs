/*
 * Toggles the byte at offset 0x2B of the node at A0 between 0 and 1, then walks A1 nodes along the
 * link at offset 0. On each node it sets bit 3 (0x8) of the 16-bit field at 0x32 when that node's
 * byte is zero and clears it otherwise, and it gives the following node the opposite byte. V0 ends
 * as the node after the last one visited, as A0 itself when A1 is not positive, or as 0 if the
 * list ends first.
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
        public static void PrimToggleVisibility_bo6(CpuContext ctx, IMemory mem)
        {
            PSMemory m = (PSMemory)mem;
            CpuContext c = ctx;

            c.V0 = m.ReadU8(c.A0 + 0x2Bu);
            if (c.V0 == 0u)
            {
                c.SP -= 0x8u;
                c.V0 = 0x1u;
                m.WriteU8(c.A0 + 0x2Bu, (byte)c.V0);
            }
            else
            {
                c.SP -= 0x8u;
                m.WriteU8(c.A0 + 0x2Bu, (byte)0x0u);
            }

            c.V1 = 0u;
            if ((int)c.A1 > 0)
            {
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                    c.V0 = m.ReadU8(c.A0 + 0x2Bu);
                    c.A2 = 0u;
                    // Example with A1 of 2 and a first byte of 0: the first node becomes 1 and
                    // loses bit 3. The second node gets 0 and gains bit 3. The third gets 1 and is
                    // returned.
                    if (c.V0 != 0u)
                    {
                        c.V0 = m.ReadU16(c.A0 + 0x32u);
                        c.V0 = c.V0 & 0xFFF7u;
                    }
                    else
                    {
                        c.V0 = m.ReadU16(c.A0 + 0x32u);
                        c.A2 = 1u;
                        c.V0 |= 0x8u;
                    }
                    m.WriteU16(c.A0 + 0x32u, (ushort)c.V0);
                    c.A0 = m.ReadU32(c.A0 + 0x0u);
                    c.V1 = c.V1 + 0x1u;
                    if (c.A0 == 0u)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                        c.V0 = 0u;
                        c.SP += 0x8u;
                        return;
                    }
                    c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
                    if (c.V0 == 0u) break;
                    m.WriteU8(c.A0 + 0x2Bu, (byte)c.A2);
                }
                m.WriteU8(c.A0 + 0x2Bu, (byte)c.A2);
            }

            c.V0 = c.A0;
            c.SP += 0x8u;
        }
    }
}
