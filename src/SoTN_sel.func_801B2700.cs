/*
 * Queues a draw-mode packet. It takes the next 12-byte slot of a packet array, indexed by the
 * counter at 0x8009792C, and fills it with SetDrawMode. It then links the slot into list entry A1
 * with AddPrim and advances the counter. The caller's A0 becomes SetDrawMode's fourth argument,
 * and 0x80182584 is passed on the stack as the fifth.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2700(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 0x30;
        {
            c.A3 = c.A0;
            mem.WriteU32(c.SP + 0x20, c.S2);
            c.S2 = c.A1;
            c.A1 = 0;
            mem.WriteU32(c.SP + 0x24, c.S3);
            c.S3 = 0x80090000;
            c.S3 = c.S3 + 0x792C;
            c.V0 = 0x80180000;
            c.V0 = c.V0 + 0x2584;
            mem.WriteU32(c.SP + 0x28, c.RA);
            mem.WriteU32(c.SP + 0x1C, c.S1);
            mem.WriteU32(c.SP + 0x18, c.S0);
            c.V1 = mem.ReadU32(c.S3);
        }
        {
            c.S1 = 0x80070000;
            c.S1 = mem.ReadU32(c.S1 - 0x3C84);
            c.A2 = 0;
            mem.WriteU32(c.SP + 0x10, c.V0);
            // The slot address is base + 0xC74 + counter * 12, where base is the word read from
            // 0x8006C37C. For counter 3 that is base + 0xC98.
            c.S0 = c.V1 << 1;
            c.S0 = c.S0 + c.V1;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 + 0xC74;
            c.S0 = c.S0 + c.S1;
            c.A0 = c.S0;
            c.S1 = c.S1 + 0x474;
            c.RA = 0x801B2768;
        }
        SoTN_main.SetDrawMode(c, m); goto after_0;
        after_0:;
        {
            // List entries are 4 bytes each from base + 0x474, so A1 = 0x20 selects base + 0x4F4.
            c.S2 = c.S2 << 2;
            c.A0 = c.S1 + c.S2;
            c.A1 = c.S0;
            c.RA = 0x801B2778;
        }
        SoTN_main.AddPrim(c, m); goto after_1;
        after_1:;
        {
            c.V0 = mem.ReadU32(c.S3);
            c.V0 = c.V0 + 1;
            mem.WriteU32(c.S3, c.V0);
            c.RA = mem.ReadU32(c.SP + 0x28);
            c.S3 = mem.ReadU32(c.SP + 0x24);
            c.S2 = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C);
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x30;
        }
    }
}
