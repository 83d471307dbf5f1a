/*
 * Updates two chained accumulators in the object at A0 on each call, using rcos. A term built from
 * word 8 and the cosine of the signed halfword at 14, plus a term from word 24 and the cosine of
 * word 40 / 256, is stored at 4. The gap from word 0 to that term is added to word 8, and word 8
 * to word 16. A second term, from word 28 plus word 8 and the cosine of word 36, is stored at 24;
 * the gap from word 20 goes into word 28, and word 28 into word 40. Finally, word 16 and word 40
 * are clamped, and the matching rate word is cleared when a limit is hit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801D3998(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 40;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 32), c.RA);
            mem.WriteU32((uint)(c.SP + 28), c.S3);
            mem.WriteU32((uint)(c.SP + 24), c.S2);
            mem.WriteU32((uint)(c.SP + 20), c.S1);
            c.V1 = (uint)mem.ReadU32(c.S0 + 8);
            // Word 8 times 80 (x*4 + x, then *16), divided by 256 toward zero. The +255 bias on
            // negatives gives that rounding: -1 gives -80, which becomes 0 rather than -1. A word
            // of 0x100 gives 0x50.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            if (((int)c.V0 < 0)) {
                c.V0 = c.V0 + 255;
            }
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 14);
            c.S3 = (uint)mem.ReadU32(c.S0);
            c.S1 = (uint)(((int)c.V0 >> 8));
            c.RA = (uint)0x801d39e4;
            SoTN_main.rcos(c, m);
            c.A0 = (uint)mem.ReadU32(c.S0 + 40);
            if (((int)c.A0 >= 0)) {
                // S2 keeps the first cosine across the second rcos call.
                c.S2 = c.V0;
            } else {
                c.S2 = c.V0;
                c.A0 = c.A0 + 255;
            }
            c.A0 = (uint)(((int)c.A0 >> 8));
            c.RA = (uint)0x801d3a00;
            SoTN_main.rcos(c, m);
            long product1 = (long)(int)c.S1 * (int)c.S2;
            c.LO = (uint)product1;
            c.HI = (uint)(product1 >> 32);
            c.A0 = (uint)c.LO;
            // Each product with an rcos result is divided by 4096, with a +4095 bias on negatives
            // so it rounds toward zero.
            if (((int)c.A0 >= 0)) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.A0 = c.A0 + 4095;
            }
            c.V0 = (uint)mem.ReadU32(c.S0 + 24);
            long product2 = (long)(int)c.V1 * (int)c.V0;
            c.LO = (uint)product2;
            c.HI = (uint)(product2 >> 32);
            c.V1 = (uint)c.LO;
            if (((int)c.V1 >= 0)) {
                c.A0 = (uint)(((int)c.A0 >> 12));
            } else {
                c.A0 = (uint)(((int)c.A0 >> 12));
                c.V1 = c.V1 + 4095;
            }
            c.V1 = (uint)(((int)c.V1 >> 12));
            // The second scaled product is multiplied by 62 (x*32 - x, then *2) and divided by 256
            // toward zero; for example, 0x1000 becomes 0x3E0.
            c.V0 = c.V1 << 5;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 1;
            if (((int)c.V0 < 0)) {
                c.V0 = c.V0 + 255;
            }
            c.V0 = (uint)(((int)c.V0 >> 8));
            c.V0 = c.A0 + c.V0;
            c.A0 = (uint)mem.ReadU32(c.S0 + 8);
            c.V1 = c.S3 - c.V0;
            mem.WriteU32(c.S0 + 4, c.V0);
            c.V0 = (uint)mem.ReadU32(c.S0 + 16);
            c.A0 = c.V1 + c.A0;
            c.V1 = (uint)mem.ReadU32(c.S0 + 28);
            mem.WriteU32(c.S0 + 8, c.A0);
            // Word 8 is read back after it is rewritten, so the second stage uses this call's new
            // value.
            c.A1 = (uint)mem.ReadU32(c.S0 + 8);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.S0 + 16, c.V0);
            c.V1 = c.V1 + c.A1;
            // (word 28 + new word 8) * 144 / 256 toward zero, computed as x*8 + x, then *16.
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            if (((int)c.V0 < 0)) {
                c.V0 = c.V0 + 255;
            }
            c.A0 = (uint)mem.ReadU32(c.S0 + 36);
            c.S3 = (uint)mem.ReadU32(c.S0 + 20);
            c.S1 = (uint)(((int)c.V0 >> 8));
            c.RA = (uint)0x801d3aa8;
            SoTN_main.rcos(c, m);
            long product3 = (long)(int)c.S1 * (int)c.V0;
            c.LO = (uint)product3;
            c.HI = (uint)(product3 >> 32);
            c.V0 = (uint)c.LO;
            if (((int)c.V0 >= 0)) {
                c.A1 = 196608;
            } else {
                c.A1 = 196608;
                c.V0 = c.V0 + 4095;
            }
            c.V0 = (uint)(((int)c.V0 >> 12));
            c.V1 = c.S3 - c.V0;
            c.A0 = (uint)mem.ReadU32(c.S0 + 28);
            // A1 becomes 0x38000, the upper bound for word 16. The lower bound built below is
            // 0xFFFD8000, which is -0x28000. Both compares are signed.
            c.A1 = c.A1 | 32768;
            mem.WriteU32(c.S0 + 24, c.V0);
            c.V0 = (uint)mem.ReadU32(c.S0 + 40);
            c.A0 = c.V1 + c.A0;
            c.V1 = (uint)mem.ReadU32(c.S0 + 16);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.S0 + 28, c.A0);
            c.V1 = (uint)((((int)c.A1 < (int)c.V1) ? 1 : 0));
            if (c.V1 == 0) {
                mem.WriteU32(c.S0 + 40, c.V0);
            } else {
                mem.WriteU32(c.S0 + 40, c.V0);
                mem.WriteU32(c.S0 + 16, c.A1);
                mem.WriteU32(c.S0 + 8, unchecked((uint)0));
            }
            c.A0 = 0xfffd0000;
            c.V0 = (uint)mem.ReadU32(c.S0 + 16);
            c.A0 = c.A0 | 32768;
            c.V0 = (uint)((((int)c.V0 < (int)c.A0) ? 1 : 0));
            if (c.V0 == 0) {
                c.A1 = 0x50000;
            } else {
                c.A1 = 0x50000;
                mem.WriteU32(c.S0 + 16, c.A0);
                mem.WriteU32(c.S0 + 8, unchecked((uint)0));
            }
            c.V0 = (uint)mem.ReadU32(c.S0 + 40);
            c.V1 = (uint)mem.ReadU32(c.S0 + 16);
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)((((int)c.A1 < (int)c.V0) ? 1 : 0));
            // Word 40 is limited relative to the already clamped word 16. With word 16 at 0x10000
            // and word 40 at 0x70000, the gap 0x60000 exceeds 0x50000, so word 40 becomes 0x60000
            // and word 28 is cleared.
            if (c.V0 == 0) {
                c.V0 = c.V1 + c.A1;
            } else {
                c.V0 = c.V1 + c.A1;
                mem.WriteU32(c.S0 + 40, c.V0);
                mem.WriteU32(c.S0 + 28, unchecked((uint)0));
            }
            c.V0 = (uint)mem.ReadU32(c.S0 + 40);
            c.V1 = (uint)mem.ReadU32(c.S0 + 16);
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)((((int)c.V0 < (int)c.A0) ? 1 : 0));
            // The lower side reuses A0 = -0x28000: a word 40 more than 0x28000 below word 16 is
            // raised to word 16 - 0x28000, and word 28 is cleared.
            if (c.V0 == 0) {
                c.V0 = c.V1 + c.A0;
            } else {
                c.V0 = c.V1 + c.A0;
                mem.WriteU32(c.S0 + 40, c.V0);
                mem.WriteU32(c.S0 + 28, unchecked((uint)0));
            }
            c.RA = (uint)mem.ReadU32((uint)(c.SP + 32));
            c.S3 = (uint)mem.ReadU32((uint)(c.SP + 28));
            c.S2 = (uint)mem.ReadU32((uint)(c.SP + 24));
            c.S1 = (uint)mem.ReadU32((uint)(c.SP + 20));
            c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
            c.SP += 40;
        }
    }
}
