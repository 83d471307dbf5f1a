/*
 * Steps the current record's +0 by its +8 and its +6 by 3. It then probes points built from the
 * halfword table at A0 through the routine whose address is kept at a fixed location, which fills
 * a result buffer at SP+16. Bit 0 of the result word marks a hit. A first probe that hits moves +6
 * by the buffer's halfword at offset 24. If +8 is nonzero, two side probes then check in the
 * direction of its sign and may undo the +0 step. V0 returns 0, 1, 97, 128 or 255.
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
    public static void UnkCollisionFunc2_no4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 72u;
        mem.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        c.A2 = c.SP + 16u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.A3 = 0u;
        mem.WriteU32(c.SP + 68u, c.RA);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 60u, c.S1);
        c.V0 = mem.ReadU32(c.V1 + 0u);
        c.A0 = mem.ReadU32(c.V1 + 8u);
        c.T0 = mem.ReadU16(c.V1 + 6u);
        // The steps happen before probing, so the probes see the moved position; on a 0 return
        // they stay in place.
        c.V0 = c.V0 + c.A0;
        c.T0 = c.T0 + 3u;
        mem.WriteU32(c.V1 + 0u, c.V0);
        mem.WriteU16(c.V1 + 6u, (ushort)c.T0);
        c.V1 = mem.ReadU16(c.V1 + 2u);
        c.V0 = mem.ReadU16(c.S0 + 0u);
        c.S0 = c.S0 + 2u;
        // The table is consumed in order: x and y offsets for the first probe, then a side x
        // distance and a y offset. E.g. with +2=100 and +6=50 (53 after the step), offsets 4 and 8
        // probe (104, 61); each coordinate is sign-extended to 16 bits.
        c.S1 = c.V1 + c.V0;
        c.A0 = c.S1 << 16;
        c.V0 = mem.ReadU16(c.S0 + 0u);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.T0 = c.T0 + c.V0;
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        c.S2 = c.T0;
        c.RA = 2149376272u;
        Dispatcher.Call(c, mem, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        // If bit 0 of the first result is clear, the method returns 0 at once.
        if (c.V0 != 0)
        {
            c.S0 = c.S0 + 2u;
        }
        else
        {
            c.S0 = c.S0 + 2u;
            c.V0 = 0u;
            goto L1;
        }
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        // SP+40 is the halfword at offset 24 of the result buffer. It is read before the side
        // probes reuse the buffer.
        c.A0 = mem.ReadU16(c.SP + 40u);
        c.V1 = mem.ReadU16(c.V0 + 6u);
        c.A1 = mem.ReadU32(c.V0 + 8u);
        c.V1 = c.V1 + c.A0;
        if (c.A1 == 0)
        {
            mem.WriteU16(c.V0 + 6u, (ushort)c.V1);
        }
        else
        {
            mem.WriteU16(c.V0 + 6u, (ushort)c.V1);
            // A negative +8 subtracts the side distance from the probe x; otherwise it is added.
            // E.g. x 104 and distance 6 give 98 or 110.
            if ((int)c.A1 < 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 0u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.S1 - c.V0;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 0u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.S1;
            }
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 16u;
            c.V0 = mem.ReadU16(c.S0 + 0u);
            c.A3 = 0u;
            // S0 becomes the first probe's y plus the fourth offset. The side probes use S0-7 and
            // S0+8, and this y excludes the offset-24 adjustment just applied to +6.
            c.S0 = c.S2 + c.V0;
            c.A1 = c.S0 - 7u;
            c.S2 = 2147745792u;
            c.S2 = c.S2 - 14404u;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S2);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149376428u;
            Dispatcher.Call(c, mem, c.V0);
            c.V1 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0)
            {
                c.V1 = c.V1 & 32770u;
            }
            else
            {
                c.V1 = c.V1 & 32770u;
                c.V0 = 2u;
                // If the upper probe hits and flags & 0x8002 is exactly 2, the +0 step is undone,
                // +8 is zeroed and 255 is returned; any other upper hit returns 97.
                if (c.V1 != c.V0)
                {
                    c.V0 = 97u;
                    goto L1;
                }
                c.V0 = 97u;
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                c.A0 = mem.ReadU32(c.V1 + 0u);
                c.A1 = mem.ReadU32(c.V1 + 8u);
                c.V0 = 255u;
                goto L0;
            }
            c.A0 = c.S1;
            c.A1 = c.S0 + 8u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 16u;
            c.V0 = mem.ReadU32(c.S2);
            c.A3 = 0u;
            c.RA = 2149376524u;
            Dispatcher.Call(c, mem, c.V0);
            c.V1 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            // A hit on the lower probe returns 97 when bit 15 is set and 1 otherwise.
            if (c.V0 == 0)
            {
                c.V1 = c.V1 & 32768u;
            }
            else
            {
                c.V1 = c.V1 & 32768u;
                if (c.V1 == 0)
                {
                    c.V0 = 1u;
                    goto L1;
                }
                c.V0 = 1u;
                c.V0 = 97u;
                goto L1;
            }
            // When both side probes miss, the old +0 and +8 are loaded so that L0 subtracts the
            // step just added and zeroes +8; the method then returns 128.
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.A0 = mem.ReadU32(c.V1 + 0u);
            c.A1 = mem.ReadU32(c.V1 + 8u);
            c.V0 = 128u;
            L0:
            mem.WriteU32(c.V1 + 8u, 0u);
            c.A0 = c.A0 - c.A1;
            mem.WriteU32(c.V1 + 0u, c.A0);
            goto L1;
        }
        // This return of 1 is reached only when +8 is 0 after a first-probe hit.
        c.V0 = 1u;
        L1:
        c.RA = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
        return;
    }

}
