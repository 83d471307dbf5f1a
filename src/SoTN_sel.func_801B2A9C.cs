/*
 * Draws 8 by 8 glyphs from a byte string ended by 0xFF. DrawImages8x8 walks the string and passes
 * each byte, the current x, y and its own fourth argument to func_801B2A9C. That function turns
 * the byte into texture coordinates and queues the sprite through func_801B27A8. x advances by 8
 * per byte.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2A9C(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 0x30;
        {
            c.V0 = c.A0 & 0xF;
            // The low nibble times 8 is u and the high nibble halved is v, so byte 0x23 gives u =
            // 24 and v = 16. The arithmetic shift never meets a sign bit, because the masked value
            // is at most 0xF0.
            c.V0 = c.V0 << 3;
            c.A0 = c.A0 & 0xF0;
            c.A0 = (uint)((int)c.A0 >> 1);
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 0x196;
            mem.WriteU32(c.SP + 0x18, c.V0);
            c.V0 = 0x1E;
            mem.WriteU32(c.SP + 0x1C, c.V0);
            c.V0 = 0x80;
            mem.WriteU32(c.SP + 0x14, c.A0);
            c.A0 = c.A1;
            c.A1 = c.A2;
            c.A2 = 0x8;
            mem.WriteU32(c.SP + 0x20, c.A3);
            c.A3 = 0x8;
            // Only RA is saved, because no S register is touched here.
            mem.WriteU32(c.SP + 0x28, c.RA);
            mem.WriteU32(c.SP + 0x24, c.V0);
            c.RA = 0x801B2AEC;
        }
        func_801B27A8(c, m); goto after_0;
        after_0:;
        {
            c.RA = mem.ReadU32(c.SP + 0x28);
            c.SP = c.SP + 0x30;
            return;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawImages8x8(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 0x28;
        {
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A2;
            mem.WriteU32(c.SP + 0x1C, c.S3);
            c.S3 = c.A3;
            mem.WriteU32(c.SP + 0x20, c.S4);
            c.S4 = 0xFF;
            mem.WriteU32(c.SP + 0x24, c.RA);
        }
    loop_0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        {
            c.A0 = mem.ReadU8(c.S0 + 0x0);
            // An empty string, whose first byte is 0xFF, draws nothing.
            if (c.A0 == c.S4) goto loc_801B2B70;
            c.A1 = c.S1;
            c.A2 = c.S2;
            c.A3 = c.S3;
            c.RA = 0x801B2B48;
        }
        func_801B2A9C(c, m); goto after_0;
        after_0:;
        {
            c.S1 = c.S1 + 0x8;
            c.S0 = c.S0 + 0x1;
            goto loop_0;
        }
    loc_801B2B70:
        {
            // On return A1 holds the x just past the last glyph.
            c.A1 = c.S1;
            c.RA = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
        }
    }
}
