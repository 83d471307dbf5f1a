/*
 * Steps a list of two-byte frame entries for the record in A1, where A0 points at the list. The
 * halfword at +80 indexes the next entry, the signed halfword at +82 counts down the current
 * entry, and +86 holds that entry's second byte. V0 returns 1 while counting down, 0x81 when a new
 * entry loads, and 0 when the list ends with 0xff or restarts after a 0 byte.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AnimateEntity_no4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A3 = 0u;
        c.V0 = mem.ReadU16(c.A1 + 80u);
        c.V1 = (uint)(short)mem.ReadU16(c.A1 + 82u);
        // Each entry is two bytes, so the index is doubled; e.g. index 3 selects A0+6.
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 0xffffu;
        // Any nonzero counter, negative ones too, is only decremented at L0.
        if (c.V1 != 0)
        {
            c.A2 = c.A0 + c.V0;
        }
        else
        {
            c.A2 = c.A0 + c.V0;
            c.V1 = mem.ReadU8(c.A2);
            if (c.V1 == 0)
            {
                c.V0 = 0xffu;
            }
            else
            {
                c.V0 = 0xffu;
                // A 0xff first byte ends the list: nothing is written and 0 is returned, so later
                // calls keep returning 0 until +80 or +82 change.
                if (c.V1 != c.V0)
                {
                    c.A3 = 0x80u;
                }
                else
                {
                    c.A3 = 0x80u;
                    c.V0 = 0u;
                    return;
                }
                c.V0 = mem.ReadU8(c.A2);
                c.A2 = c.A2 + 1u;
                mem.WriteU16(c.A1 + 82u, (ushort)c.V0);
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = mem.ReadU16(c.A1 + 80u);
                c.A2 = c.A2 + 1u;
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.A1 + 80u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 86u, (ushort)c.V1);
                goto L0;
            }
            // A 0 first byte restarts at entry 0. Its count is loaded without the L0 decrement and
            // the index becomes 1.
            c.A2 = c.A0;
            mem.WriteU16(c.A1 + 80u, (ushort)0);
            mem.WriteU16(c.A1 + 82u, (ushort)0);
            c.V1 = mem.ReadU8(c.A2);
            c.V0 = 0u;
            mem.WriteU16(c.A1 + 82u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.A1 + 80u);
            c.A0 = mem.ReadU8(c.A2 + 1u);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.A1 + 80u, (ushort)c.V1);
            mem.WriteU16(c.A1 + 86u, (ushort)c.A0);
            return;
        }
        L0:
        c.V1 = mem.ReadU16(c.A1 + 82u);
        c.V0 = c.A3 | 1u;
        c.V1 = c.V1 - 1u;
        mem.WriteU16(c.A1 + 82u, (ushort)c.V1);
        // A2 is one past the current entry, so A2-1 is its second byte. E.g. after loading {3,7},
        // L0 leaves 2 in +82 and 7 in +86.
        c.V1 = mem.ReadU8(c.A2 - 1);
        c.V0 = c.V0 & 0xffu;
        mem.WriteU16(c.A1 + 86u, (ushort)c.V1);
        return;
    }

}
