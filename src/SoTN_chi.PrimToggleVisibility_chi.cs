/*
 * Flips the head record's byte at offset 43 between 0 and 1, then walks up to A1 nodes along the
 * link word at offset 0. At each node it sets bit 3 (value 8) of the halfword at 50 when that
 * node's byte at 43 is zero, and clears the bit otherwise. The next node's byte at 43 is written
 * as the opposite of the current one: 1 after a zero, 0 after a nonzero.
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
        public static void PrimToggleVisibility_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = mem.ReadU8(c.A0 + 43);
            if (c.V0 == 0)
            {
                c.SP = c.SP - 8;
                goto L_1;
            }
            c.SP = c.SP - 8;
            mem.WriteU8(c.A0 + 43, 0);
            goto L_2;
        L_0:
            Interrupts.Poll(c, m);
            c.V0 = 0;
            goto L_4;
        L_1:
            c.V0 = 1;
            mem.WriteU8(c.A0 + 43, (byte)c.V0);
        L_2:
            if ((int)c.A1 <= 0)
            {
                c.V1 = 0;
            }
            else
            {
                c.V1 = 0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Reads the byte after the head's flip, or after the previous step wrote it.
                    c.V0 = mem.ReadU8(c.A0 + 43);
                    if (c.V0 == 0)
                    {
                        c.A2 = 0;
                    }
                    else
                    {
                        c.A2 = 0;
                        c.V0 = mem.ReadU16(c.A0 + 50);
                        c.V0 = c.V0 & 0xFFF7;
                        goto L_3;
                    }
                    c.V0 = mem.ReadU16(c.A0 + 50);
                    c.A2 = 1;
                    c.V0 = c.V0 | 8;
                L_3:
                    mem.WriteU16(c.A0 + 50, (ushort)c.V0);
                    c.A0 = mem.ReadU32(c.A0);
                    if (c.A0 == 0)
                    {
                        c.V1 = c.V1 + 1;
                        goto L_0;
                    }
                    c.V1 = c.V1 + 1;
                    c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    mem.WriteU8(c.A0 + 43, (byte)c.A2);
                }
                mem.WriteU8(c.A0 + 43, (byte)c.A2);
            }
            // Returns the node reached after A1 steps, the head when A1 is zero or negative, or 0
            // (via L_0) if the list ends first. For example, with A1 of 2 and a head byte of 0:
            // the head becomes 1 and its bit is cleared, the second node gets 0 and its bit set,
            // and the third node gets 1 and is returned.
            c.V0 = c.A0;
        L_4:
            c.SP = c.SP + 8;
            return;
        }
    }
}
