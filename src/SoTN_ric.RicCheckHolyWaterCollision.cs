/*
 * Probes two points through the routine whose address is stored at 0x8003C7BC, each with its own
 * 0x28-byte result buffer on the stack (SP+0x10, then SP+0x38). The second point is shifted by a
 * halfword from the first result. The two results' flag words decide whether the halfword at +6 of
 * the structure pointed to by 0x8006C3B8 is rewritten, and what V0 returns: 0, 1 or masked flag
 * bits.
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
    public static void RicCheckHolyWaterCollision(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 0x78;
        mem.WriteU32(c.SP + 0x6C, c.S3);
        c.S3 = c.A0;
        c.A2 = c.SP + 0x10;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        c.A3 = 0x0;
        mem.WriteU32(c.SP + 0x68, c.S2);
        c.S2 = 0x80040000;
        c.S2 = c.S2 - 0x3844;
        mem.WriteU32(c.SP + 0x70, c.RA);
        mem.WriteU32(c.SP + 0x64, c.S1);
        mem.WriteU32(c.SP + 0x60, c.S0);
        c.S0 = mem.ReadU16(c.V0 + 0x2);
        c.S1 = mem.ReadU16(c.V0 + 0x6);
        c.V0 = mem.ReadU32(c.S2);
        // The first point is A1 plus that structure's +2 halfword and A0 plus its +6 halfword,
        // each cut to a signed 16-bit value before the call.
        c.S0 = c.S0 + c.A1;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.S1 = c.S3 + c.S1;
        c.A1 = c.S1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x80168314;
        Dispatcher.Call(c, m, c.V0);

        c.A0 = c.S0;
        c.A2 = c.SP + 0x38;
        c.A3 = 0x0;
        c.V0 = mem.ReadU16(c.SP + 0x28);
        c.S0 = mem.ReadU16(c.SP + 0x10);
        c.V0 = c.V0 - 0x1;
        // The second point's +6 coordinate moves by the first result's halfword at buffer offset
        // 0x18, minus one.
        c.S1 = c.S1 + c.V0;
        c.S1 = c.S1 << 16;
        c.A1 = (uint)((int)c.S1 >> 16);
        c.V0 = mem.ReadU32(c.S2);
        // Only bits 0xF801 of the first result's flags are kept, and every later branch tests
        // them.
        c.S0 = c.S0 & 0xF801;
        c.RA = 0x80168348;
        Dispatcher.Call(c, m, c.V0);

        c.S0 = c.S0 << 16;
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.V1 = mem.ReadU16(c.SP + 0x28);
        c.V0 = mem.ReadU16(c.A0 + 0x6);
        c.S0 = (uint)((int)c.S0 >> 16);
        c.V0 = c.V0 + c.V1;
        // S3 = A0 + field +6 + first result's offset-0x18 halfword, and only its low 16 bits are
        // ever stored. Example: A0 4, field 0x80 and halfword 0xFFFD give 0x10081, which is
        // written as 0x81.
        c.S3 = c.S3 + c.V0;
        c.V1 = c.S0 & 0x8801;
        c.V0 = 0x1;
        // Masked flags of exactly 1 or 0x801 go on to check the second result; any other value
        // takes LA, which accepts only 0x8001.
        if (c.V1 == c.V0)
        {
            c.A2 = c.S3;
        }
        else
        {
            c.A2 = c.S3;
            c.V0 = 0x801;
            if (c.V1 != c.V0)
            {
                c.V1 = c.S0 & 0x8001;
                goto LA;
            }
            c.V1 = c.S0 & 0x8001;
        }
        c.V0 = mem.ReadU16(c.SP + 0x38);
        c.A1 = c.V0 & 0xF001;
        c.V0 = c.V0 & 0x1;
        // If the second result's flags have bit 0 clear, field +6 takes S3 and the method returns
        // 1.
        if (c.V0 != 0)
        {
            c.V1 = 0x8001;
        }
        else
        {
            c.V1 = 0x8001;
            mem.WriteU16(c.A0 + 0x6, (ushort)(c.A2));
            c.V0 = 0x1;
            goto LB;
        }
        c.V0 = mem.ReadU32(c.SP + 0x38);
        c.V0 = c.V0 & 0x8001;
        // With bit 0 set, field +6 is updated only when both 0x8001 bits are set. It becomes S3
        // plus the second result's offset-0x18 halfword minus one, and the method returns the
        // second flags & 0xF001 sign-extended. Otherwise it returns 0.
        if (c.V0 != c.V1)
        {
            c.V0 = 0x0;
            goto LB;
        }
        c.V0 = 0x0;
        c.V0 = c.A1 << 16;
        c.V1 = mem.ReadU16(c.SP + 0x50);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.V1 - 0x1;
        c.V1 = c.S3 + c.V1;
        mem.WriteU16(c.A0 + 0x6, (ushort)(c.V1));
        goto LB;

        LA:
        c.V0 = 0x8001;
        // LA stores S3 in field +6 and returns the first flags & 0xF001, but only when both 0x8001
        // bits of those flags are set; otherwise it returns 0.
        if (c.V1 != c.V0)
        {
            c.V0 = 0x0;
        }
        else
        {
            c.V0 = 0x0;
            mem.WriteU16(c.A0 + 0x6, (ushort)(c.A2));
            c.V0 = c.S0 & 0xF001;
        }
        LB:
        c.RA = mem.ReadU32(c.SP + 0x70);
        c.S3 = mem.ReadU32(c.SP + 0x6C);
        c.S2 = mem.ReadU32(c.SP + 0x68);
        c.S1 = mem.ReadU32(c.SP + 0x64);
        c.S0 = mem.ReadU32(c.SP + 0x60);
        c.SP = c.SP + 0x78;
        return;
    }
}
