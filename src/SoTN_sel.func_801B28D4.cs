/*
 * Draws a byte string terminated by 0xFF as 12-wide, 16-tall sprites through func_801B27A8,
 * stepping x by 12 per byte. Each byte selects its glyph directly. The low nibble times 12 gives
 * texture u, and the high nibble, left in place, gives v.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B28D4(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 0x40;
        {
            mem.WriteU32(c.SP + 0x28, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x2C, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 0x30, c.S2);
            c.S2 = c.A2;
            mem.WriteU32(c.SP + 0x34, c.S3);
            // A3 is passed on unchanged as the SetShadeTex argument of every glyph.
            c.S3 = c.A3;
            mem.WriteU32(c.SP + 0x38, c.RA);
        }
    loop_0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        {
            c.A0 = mem.ReadU8(c.S0 + 0x0);
            c.V0 = 0xFF;
            c.V1 = c.A0 & 0xFF;
            // Only 0xFF stops the loop, so a zero byte is drawn like any other.
            if (c.V1 == c.V0) goto loc_801B298C; else goto after_0;
        }
    after_0:
        {
            c.S0 = c.S0 + 0x1;
            c.V1 = c.A0 & 0xF;
            // For byte 0x35, u = 5 * 12 = 60 and v = 0x30 = 48.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = c.A0 & 0xF0;
            mem.WriteU32(c.SP + 0x14, c.V0);
            // Every glyph uses table index 0x1A1, draw-mode argument 6 and colour 0x40.
            c.V0 = 0x1A1;
            mem.WriteU32(c.SP + 0x18, c.V0);
            c.V0 = 0x6;
            mem.WriteU32(c.SP + 0x1C, c.V0);
            c.V0 = 0x40;
            c.A0 = c.S1;
            c.A1 = c.S2;
            c.A2 = 0xC;
            c.A3 = 0x10;
            mem.WriteU32(c.SP + 0x20, c.S3);
            mem.WriteU32(c.SP + 0x24, c.V0);
            c.RA = 0x801B295C;
        }
        func_801B27A8(c, m); goto after_1;
        after_1:;
        {
            c.S1 = c.S1 + 0xC;
            goto loop_0;
        }
    loc_801B298C:
        {
            c.S0 = c.S0 + 0x1;
            c.RA = mem.ReadU32(c.SP + 0x38);
            c.S3 = mem.ReadU32(c.SP + 0x34);
            c.S2 = mem.ReadU32(c.SP + 0x30);
            c.S1 = mem.ReadU32(c.SP + 0x2C);
            c.S0 = mem.ReadU32(c.SP + 0x28);
            c.SP = c.SP + 0x40;
        }
    }
}
