/*
 * Draws a zero-terminated byte string as a row of 16 by 16 sprites. Each character is looked up by
 * func_801B2984 in a table of 3-byte entries. The entry's second and third bytes become the
 * sprite's texture u and v. func_801B27A8 then queues the sprite, and x steps 16 per character.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawString16x16(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 0x48;
        {
            // The string pointer, x, y and the fourth argument are kept in S0, S1, S3 and S4 so
            // they survive the calls. The caller's S registers are saved first and restored at
            // exit.
            mem.WriteU32(c.SP + 0x28, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x2C, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 0x34, c.S3);
            c.S3 = c.A2;
            mem.WriteU32(c.SP + 0x38, c.S4);
            c.S4 = c.A3;
            mem.WriteU32(c.SP + 0x30, c.S2);
            // S2 and S5 point at the second and third bytes of the table's first entry, so adding
            // 3 times an index reaches that entry's fields.
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 0x46D;
            mem.WriteU32(c.SP + 0x3C, c.S5);
            c.S5 = c.S2 + 0x1;
            mem.WriteU32(c.SP + 0x40, c.RA);
        }
    loop_0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        {
            c.V0 = mem.ReadU8(c.S0 + 0x0);
            c.A0 = c.V0 & 0xFF;
            if (c.A0 == 0) goto loc_801B2A98; else goto after_0;
        }
    after_0:
        {
            c.S0 = c.S0 + 0x1;
            c.RA = 0x801B2A18;
        }
        func_801B2984(c, m); goto after_1;
        after_1:;
        {
            c.A0 = c.S1;
            // Index times 3 is the entry offset. For index 2 the bytes at 0x80180473 and
            // 0x80180474 are read. An unmatched character gives index 32, so the slot right after
            // the 32 searched entries is read.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = c.V1 + c.S2;
            c.S1 = c.S1 + 0x10;
            c.V1 = c.V1 + c.S5;
            c.A1 = c.S3;
            c.A2 = 0x10;
            c.V0 = mem.ReadU8(c.V0 + 0x0);
            c.A3 = 0x10;
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V1 = mem.ReadU8(c.V1 + 0x0);
            c.V0 = 0x200;
            mem.WriteU32(c.SP + 0x18, c.V0);
            c.V0 = 0xC;
            mem.WriteU32(c.SP + 0x1C, c.V0);
            c.V0 = 0x40;
            mem.WriteU32(c.SP + 0x20, c.S4);
            mem.WriteU32(c.SP + 0x24, c.V0);
            mem.WriteU32(c.SP + 0x14, c.V1);
            c.RA = 0x801B2A6C;
        }
        func_801B27A8(c, m); goto after_2;
        after_2:;
        {
            goto loop_0;
        }
    loc_801B2A98:
        {
            c.S0 = c.S0 + 0x1;
            c.RA = mem.ReadU32(c.SP + 0x40);
            c.S5 = mem.ReadU32(c.SP + 0x3C);
            c.S4 = mem.ReadU32(c.SP + 0x38);
            c.S3 = mem.ReadU32(c.SP + 0x34);
            c.S2 = mem.ReadU32(c.SP + 0x30);
            c.S1 = mem.ReadU32(c.SP + 0x2C);
            c.S0 = mem.ReadU32(c.SP + 0x28);
            c.SP = c.SP + 0x48;
        }
    }
}
