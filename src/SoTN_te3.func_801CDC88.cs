/*
 * Advances one object per call through a step machine held in the halfword at offset 44 of the
 * record passed in A0. Step 0 sets the record up and falls into step 1, which moves it using a
 * side probe and a floor probe. Step 2 instead sorts the floor probe's flags into cases that
 * change the value at offset 8 and the halfword at 30. Every probe is a call through a function
 * pointer read from a fixed word, and it fills a result block at SP+16. The record stays in S0 for
 * the whole call, and every path ends at L40, which restores S0, S1 and RA.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te3 {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CDC88(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        // The 72-byte frame holds S0 at +56, S1 at +60 and RA at +64, with the probe result block
        // from +16 upward.
        c.SP -= 72;
        a.WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 64, c.RA);
        a.WriteU32(c.SP + 60, c.S1);
        // If the byte at 72 is nonzero and bit 0x80 is clear, byte 157 is set, -0x20000 goes to
        // offset 12 and func_801BEB38 runs with A0 = 1, all before the step dispatch. If bit 0x80
        // is set, nothing is done here.
        c.V0 = a.ReadU8(c.S0 + 72);
        if (c.V0 != 0) {
            c.V0 = a.ReadU8(c.S0 + 72);
            c.V0 &= 0x80;
            if (c.V0 != 0) {
                c.A0 = 1;
                goto L1;
            }
            c.A0 = 1;
            c.V0 = 1;
            a.WriteU8(c.S0 + 157, (byte)c.V0);
            c.V0 = 0xFFFE0000;
            a.WriteU32(c.S0 + 12, c.V0);
            c.RA = 0x801CDCD4;
            func_801BEB38(c, m);
            goto L1;
        }
        L1:
        c.V1 = a.ReadU16(c.S0 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = c.V1 < 2 ? 1u : 0u;
            goto L5;
        }
        c.V0 = c.V1 < 2 ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 != 0) {
                goto L40;
            }
            goto L3;
        }
        c.V0 = 2;
        if (c.V1 != c.V0) {
            goto L40;
        }
        goto L6;
        L3:
        c.A0 = 0x80180000;
        c.A0 += 2492;
        c.RA = 0x801CDD20;
        TE3_InitializeEntity(c, m);
        c.V0 = a.ReadU8(c.S0 + 25);
        c.V1 = a.ReadU16(c.S0 + 20);
        c.V0 |= 4;
        // A zero halfword at offset 20 gives -0x8000 at offset 8, and any other value gives
        // +0x8000. L12 and L19 repeat this sign rule.
        if (c.V1 == 0) {
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 0xFFFF8000;
            goto L4;
        }
        a.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = 0x8000;
        L4:
        a.WriteU32(c.S0 + 8, c.V0);
        c.V0 = a.ReadU8(c.S0 + 158);
        a.WriteU32(c.S0 + 12, 0);
        if (c.V0 == 0) {
            a.WriteU8(c.S0 + 156, (byte)0);
            goto L5;
        }
        a.WriteU8(c.S0 + 156, (byte)0);
        // When byte 158 is set, the halfword at 62 is multiplied by four, so 3 becomes 12. Bits
        // pushed past 16 are lost in the ushort write.
        c.V0 = a.ReadU16(c.S0 + 62);
        c.V0 <<= 2;
        a.WriteU16(c.S0 + 62, (ushort)c.V0);
        L5:
        c.RA = 0x801CDD6C;
        func_801BE058(c, m);
        // Byte 158 picks 47 or 56 for offset 86. The byte 157 branch below replaces these with 48
        // or 57.
        c.V0 = a.ReadU8(c.S0 + 158);
        if (c.V0 == 0) {
            a.WriteU16(c.S0 + 30, 0);
            c.V0 = 47;
            goto L7;
        }
        a.WriteU16(c.S0 + 30, 0);
        c.V0 = 56;
        L7:
        a.WriteU16(c.S0 + 86, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 20);
        if (c.V0 != 0) {
            c.V0 = 32768;
            goto L12;
        }
        c.V0 = 32768;
        c.V0 = 0xFFFF8000;
        L12:
        a.WriteU32(c.S0 + 8, c.V0);
        // The word at 12 grows by 6144 on each pass, so the -0x20000 written at entry becomes
        // -0x1E800 after one call.
        c.V0 = a.ReadU32(c.S0 + 12);
        c.V1 = a.ReadU8(c.S0 + 157);
        c.V0 += 6144;
        if (c.V1 == 0) {
            a.WriteU32(c.S0 + 12, c.V0);
            goto L8;
        }
        a.WriteU32(c.S0 + 12, c.V0);
        c.V0 = 48;
        a.WriteU16(c.S0 + 86, (ushort)c.V0);
        // While byte 157 is set, offset 8 is negated after the sign rule, giving the opposite sign
        // to what offset 20 picks.
        c.V0 = a.ReadU32(c.S0 + 8);
        c.V1 = a.ReadU8(c.S0 + 158);
        c.V0 = 0u - c.V0;
        if (c.V1 == 0) {
            a.WriteU32(c.S0 + 8, c.V0);
            goto L8;
        }
        a.WriteU32(c.S0 + 8, c.V0);
        c.V0 = 57;
        a.WriteU16(c.S0 + 86, (ushort)c.V0);
        L8:
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 2);
        c.V0 = a.ReadU32(c.S0 + 8);
        c.A1 = (uint)(short)a.ReadU16(c.S0 + 6);
        if ((int)c.V0 <= 0) {
            c.A2 = c.SP + 16;
            goto L9;
        }
        c.A2 = c.SP + 16;
        c.A0 += 8;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 14664);
        c.A3 = 0;
        c.RA = 0x801CDE08;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 &= 1;
        // Bit 0 of the first result word marks a hit. A miss sets bit 0 of byte 156 at L10, and a
        // hit is acted on only once that bit is set.
        if (c.V0 == 0) {
            goto L10;
        }
        c.V0 = a.ReadU8(c.S0 + 156);
        c.V0 &= 1;
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
            goto L11;
        }
        c.A2 = c.SP + 16;
        c.V0 = a.ReadU16(c.S0 + 2);
        // On an acted-on hit, the halfword at SP+36 (positive side) or SP+44 (other side) is added
        // to x, and offset 8 is negated at L14. For example, x = 100 plus 0xFFFD is written as 97.
        c.A0 = a.ReadU16(c.SP + 36);
        goto L14;
        L9:
        c.A0 -= 8;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 14664);
        c.A3 = 0;
        c.RA = 0x801CDE58;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 &= 1;
        if (c.V0 == 0) {
            goto L10;
        }
        c.V0 = a.ReadU8(c.S0 + 156);
        c.V0 &= 1;
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
            goto L11;
        }
        c.A2 = c.SP + 16;
        c.V0 = a.ReadU16(c.S0 + 2);
        c.A0 = a.ReadU16(c.SP + 44);
        L14:
        c.V1 = a.ReadU32(c.S0 + 8);
        c.V0 += c.A0;
        c.V1 = 0u - c.V1;
        a.WriteU16(c.S0 + 2, (ushort)c.V0);
        a.WriteU32(c.S0 + 8, c.V1);
        goto L13;
        L10:
        c.V0 = a.ReadU8(c.S0 + 156);
        c.V0 |= 1;
        a.WriteU8(c.S0 + 156, (byte)c.V0);
        L13:
        c.A2 = c.SP + 16;
        L11:
        c.A3 = 0;
        // The floor probe at (x, y+7) runs whether or not the side probe hit, using x after any
        // shift.
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)a.ReadU16(c.S0 + 6);
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 14664);
        c.A1 += 7;
        c.RA = 0x801CDED4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 &= 1;
        // A floor hit counts only if bit 1 of byte 156 is set. It adds the halfword at SP+40 to y
        // and clears offset 12. A miss sets bit 1 and returns.
        if (c.V0 != 0) {
            c.V0 = a.ReadU8(c.S0 + 156);
            c.V0 &= 2;
            if (c.V0 == 0) {
                goto L40;
            }
            c.V0 = a.ReadU16(c.SP + 40);
            c.V1 = a.ReadU16(c.S0 + 6);
            c.A0 = a.ReadU8(c.S0 + 157);
            a.WriteU32(c.S0 + 12, 0);
            c.V1 += c.V0;
            if (c.A0 == 0) {
                a.WriteU16(c.S0 + 6, (ushort)c.V1);
                goto L17;
            }
            a.WriteU16(c.S0 + 6, (ushort)c.V1);
            // If byte 157 was set and bit 0x100 of the word at 52 is set, 0x801C3A04 runs with
            // 0x688. A nonzero result from 0x801BE768 is then filled by
            // TE3_CreateEntityFromEntity, with its halfword 48 set to 1, before this record is
            // destroyed.
            c.V0 = a.ReadU32(c.S0 + 52);
            c.V0 &= 0x100;
            if (c.V0 == 0) {
                a.WriteU8(c.S0 + 157, (byte)0);
                goto L17;
            }
            a.WriteU8(c.S0 + 157, (byte)0);
            c.A0 = 0x688;
            c.RA = 0x801CDF34;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C3A04);
            c.A0 = 0x80080000;
            c.A0 -= 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801CDF44;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BE768);
            c.S1 = c.V0;
            if (c.S1 == 0) {
                c.A0 = 2;
                goto L18;
            }
            c.A0 = 2;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801CDF5C;
            TE3_CreateEntityFromEntity(c, m);
            c.V0 = 1;
            a.WriteU16(c.S1 + 48, (ushort)c.V0);
            L18:
            c.A0 = c.S0;
            c.RA = 0x801CDF6C;
            TE3_DestroyEntity(c, m);
            goto L40;
            L17:
            c.A0 = 0x64A;
            c.RA = 0x801CDF7C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C3A04);
            c.A0 = 2;
            goto L39;
        }
        c.V0 = a.ReadU8(c.S0 + 156);
        c.V0 |= 2;
        a.WriteU8(c.S0 + 156, (byte)c.V0);
        goto L40;
        L6:
        c.V0 = a.ReadU16(c.S0 + 20);
        if (c.V0 != 0) {
            c.V0 = 131072;
            goto L19;
        }
        c.V0 = 131072;
        c.V0 = 0xFFFE0000;
        L19:
        a.WriteU32(c.S0 + 8, c.V0);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)a.ReadU16(c.S0 + 6);
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 14664);
        c.A1 += 8;
        c.RA = 0x801CDFD4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V1 = a.ReadU32(c.SP + 16);
        c.V0 = c.V1 & 1;
        if (c.V0 == 0) {
            // When bit 0 is set, S1 becomes 1. If bit 0x8000 is also set, S1 becomes 2 or 4,
            // chosen by bit 0x4000 and by whether offset 20 is zero.
            c.V0 = c.V1 & 0x8000;
        } else {
            c.V0 = c.V1 & 0x8000;
            c.S1 = 1;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 0x4000;
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S0 + 20);
                    c.S1 = c.V0 == 0 ? 2u : 4u;
                } else {
                    c.V0 = a.ReadU16(c.S0 + 20);
                    c.S1 = c.V0 == 0 ? 4u : 2u;
                }
            }
        }
        c.V0 = 2;
        if (c.S1 != c.V0) {
            a.WriteU16(c.S0 + 30, 0);
            goto L27;
        }
        a.WriteU16(c.S0 + 30, 0);
        // When S1 is 2, offset 30 becomes 512, or 256 if bit 0x1000 is set, or 128 if bit 0x2000
        // is set; the later test wins. Offset 8 is also halved toward zero, so 0x20000 becomes
        // 0x10000 and -3 becomes -2.
        c.V1 = a.ReadU32(c.S0 + 8);
        c.V0 = 512;
        a.WriteU16(c.S0 + 30, (ushort)c.V0);
        c.V0 = c.V1 >> 31;
        c.V0 = c.V1 + c.V0;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 -= c.V0;
        a.WriteU32(c.S0 + 8, c.V1);
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 &= 0x1000;
        if (c.V0 == 0) {
            c.V0 = 256;
        } else {
            c.V0 = 256;
            a.WriteU16(c.S0 + 30, (ushort)c.V0);
        }
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 &= 0x2000;
        if (c.V0 == 0) {
            c.V0 = 128;
        } else {
            c.V0 = 128;
            a.WriteU16(c.S0 + 30, (ushort)c.V0);
        }
        L27:
        c.V0 = 4;
        if (c.S1 != c.V0) {
            goto L28;
        }
        // When S1 is 4, an eighth of offset 8, rounded toward zero by the +7 bias, is added to it,
        // so -0x20000 becomes -0x24000. Offset 30 gets the negated 512, 256 or 128.
        c.V1 = a.ReadU32(c.S0 + 8);
        c.V0 = c.V1;
        if ((int)c.V1 >= 0) {
            goto L29;
        }
        c.V0 = c.V1 + 7;
        L29:
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 += c.V1;
        a.WriteU32(c.S0 + 8, c.V0);
        c.V0 = 0xFFFFFE00;
        a.WriteU16(c.S0 + 30, (ushort)c.V0);
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 &= 0x1000;
        if (c.V0 == 0) {
            c.V0 = 0xFFFFFF00;
        } else {
            c.V0 = 0xFFFFFF00;
            a.WriteU16(c.S0 + 30, (ushort)c.V0);
        }
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 &= 0x2000;
        if (c.V0 == 0) {
            c.V0 = 0xFFFFFF80;
        } else {
            c.V0 = 0xFFFFFF80;
            a.WriteU16(c.S0 + 30, (ushort)c.V0);
        }
        L28:
        c.V0 = a.ReadU8(c.S0 + 158);
        c.A0 = 0x80180000;
        c.A0 += 8400;
        if (c.V0 == 0) {
            goto L30;
        }
        c.A0 = 0x80180000;
        c.A0 += 8416;
        L30:
        c.A1 = c.S0;
        c.RA = 0x801CE10C;
        TE3_AnimateEntity(c, m);
        if (c.V0 != 0) {
            goto L31;
        }
        c.A0 = 0x6B0;
        c.RA = 0x801CE11C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C3A04);
        L31:
        c.A0 = 0x80180000;
        c.A0 += 8212;
        c.RA = 0x801CE12C;
        // A result of 255 toggles bit 0 of offset 20, which flips the sign rule for offset 8. A
        // result of 128 writes -0x20000 to offset 12 and calls func_801BEB38 with A0 = 1.
        TE3_UnkCollisionFunc2(c, m);
        c.S1 = c.V0;
        c.V0 = 255;
        if (c.S1 != c.V0) {
            c.V0 = 128;
            goto L32;
        }
        c.V0 = 128;
        c.V0 = a.ReadU16(c.S0 + 20);
        c.V0 ^= 1;
        a.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = 128;
        L32:
        if (c.S1 != c.V0) {
            c.V0 = 0xFFFE0000;
            goto L40;
        }
        c.V0 = 0xFFFE0000;
        a.WriteU32(c.S0 + 12, c.V0);
        c.A0 = 1;
        L39:
        c.RA = 0x801CE168;
        func_801BEB38(c, m);
        L40:
        c.RA = a.ReadU32(c.SP + 64);
        c.S1 = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
        c.SP += 72;
    }
}
