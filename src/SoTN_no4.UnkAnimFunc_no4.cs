/*
 * Steps the same two-byte frame list as AnimateEntity_no4 (A0 is the list, A1 the record, with
 * fields +80, +82 and +86) and returns the same 1, 0x81 and 0. It also adds the byte at +187 to
 * each entry's count. That extra is rerolled only when the list restarts after a 0 byte:
 * Random_no4's result is scaled by the low byte of A2. S0 to S2 hold the record, the entry pointer
 * and the scale across the Random_no4 call.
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
    public static void UnkAnimFunc_no4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A1;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        c.V0 = mem.ReadU16(c.S0 + 80u);
        c.A1 = 0u;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 0xffffu;
        c.S1 = c.A0 + c.V0;
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82u);
        // Any nonzero counter, negative too, is just decremented at L0.
        if (c.V0 != 0)
        {
            c.S2 = c.A2;
        }
        else
        {
            c.S2 = c.A2;
            c.V1 = mem.ReadU8(c.S1);
            if (c.V1 == 0)
            {
                c.V0 = 0xffu;
            }
            else
            {
                c.V0 = 0xffu;
                // A 0xff byte ends the list: nothing is written and 0 is returned.
                if (c.V1 != c.V0)
                {
                    c.A1 = 0x80u;
                }
                else
                {
                    c.A1 = 0x80u;
                    c.V0 = 0u;
                    goto L1;
                }
                c.V0 = mem.ReadU8(c.S1);
                c.S1 = c.S1 + 1u;
                // E.g. a count of 3 with 50 at +187 loads 53, which L0 lowers to 52 before
                // returning 0x81.
                c.V1 = mem.ReadU8(c.S0 + 187);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S0 + 82u, (ushort)c.V0);
                c.V1 = mem.ReadU8(c.S1);
                c.V0 = mem.ReadU16(c.S0 + 80u);
                c.S1 = c.S1 + 1u;
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 80u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
                goto L0;
            }
            c.S1 = c.A0;
            mem.WriteU16(c.S0 + 80u, (ushort)0);
            mem.WriteU16(c.S0 + 82u, (ushort)0);
            c.RA = 2149375120u;
            Random_no4(c, mem);
            c.V1 = c.S2 & 0xffu;
            {
                // The signed product is shifted right by 8 and only its low byte is stored; e.g.
                // scale 64 and a Random_no4 result of 200 give 12800 >> 8 = 50.
                long r = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)r;
                c.HI = (uint)(r >> 32);
            }
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            mem.WriteU8(c.S0 + 187u, (byte)c.V0);
            c.V1 = mem.ReadU8(c.S1);
            c.A0 = mem.ReadU8(c.S0 + 187u);
            c.V0 = 0u;
            c.V1 = c.V1 + c.A0;
            // The restart loads entry 0 plus the new extra without the L0 decrement, sets the
            // index to 1, and returns 0.
            mem.WriteU16(c.S0 + 82u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 80u);
            c.A0 = mem.ReadU8(c.S1 + 1u);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S0 + 80u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 86u, (ushort)c.A0);
            goto L1;
        }
        L0:
        c.V1 = mem.ReadU16(c.S0 + 82u);
        c.V0 = c.A1 | 1u;
        c.V1 = c.V1 - 1u;
        mem.WriteU16(c.S0 + 82u, (ushort)c.V1);
        c.V1 = mem.ReadU8(c.S1 - 1);
        c.V0 = c.V0 & 0xffu;
        mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
        L1:
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }

}
