/*
 * Probes one point, offset from the +2 and +6 halfwords of the structure pointed to by 0x8006C3B8,
 * through the routine at 0x8003C7BC. If bit 1 of the result's flags is set, it clears the
 * structure's halfword at offset 0, adds a result halfword to +2 and returns 2. Otherwise it
 * returns 0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_ric
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8016840C_ric(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        c.SP = c.SP - 0x40;
        mem.WriteU32(c.SP + 0x38, c.RA);
        c.V0 = mem.ReadU32(c.V1 + 0x8);
        // A zero word at +8 skips the probe, and the method returns 0.
        if (c.V0 == 0)
        {
            c.A2 = c.A0;
        }
        else
        {
            c.A2 = c.A0;
            c.A0 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A2 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 0x10;
            c.A3 = 0x0;
            c.V0 = (uint)(short)mem.ReadU16(c.V1 + 0x2);
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x6);
            // A1 offsets the +2 field and A0 offsets the +6 field, each sign-extended; A2 holds
            // the original A0 while the two are swapped.
            c.A0 = c.V0 + c.A0;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 = c.V1 + c.A1;
            c.RA = 0x80168464;
            Dispatcher.Call(c, m, c.V0);

            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
            c.V0 = mem.ReadU32(c.V0 + 0x8);
            // The sign of +8, reread after the probe, picks the halfword: positive reads buffer
            // offset 0x14 (SP+0x24), otherwise offset 0x1C (SP+0x2C).
            if ((int)c.V0 > 0)
            {
                c.A1 = mem.ReadU16(c.SP + 0x24);
            }
            else
            {
                c.A1 = mem.ReadU16(c.SP + 0x2C);
            }
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x2;
            if (c.V0 != 0)
            {
                c.V0 = 0x2;
                goto LA;
            }
            c.V0 = 0x2;
        }
        c.V0 = 0x0;
        goto LB;

        LA:
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.V1 = mem.ReadU16(c.A0 + 0x2);
        mem.WriteU16(c.A0, (ushort)(0));
        c.V1 = c.A1 + c.V1;
        mem.WriteU16(c.A0 + 2, (ushort)(c.V1));

        LB:
        c.RA = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x40;
        return;
    }
}
