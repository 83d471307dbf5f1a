using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyJosephsCloakPalette(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // S0-S3 and RA are saved because the body keeps values in them across calls and each
            // call overwrites RA.
            c.SP = c.SP - 40;
            p.WriteU32(c.SP + 28, c.S3);
            c.S3 = 0x80040000;
            c.S3 = c.S3 - 0x354C;
            p.WriteU32(c.SP + 32, c.RA);
            p.WriteU32(c.SP + 24, c.S2);
            p.WriteU32(c.SP + 20, c.S1);
            p.WriteU32(c.SP + 16, c.S0);
            c.A0 = p.ReadU32(c.S3);
            c.S2 = 0xFFFF8000;
            // RA is given the address after the original call so the callee sees the same return
            // address.
            c.RA = 0x800F6330;
            DarkenCloakColor(c, m);
            c.A0 = 0x80040000;
            c.A0 = p.ReadU32(c.A0 - 0x3548);
            c.S1 = c.V0;
            c.RA = 0x800F6340;
            DarkenCloakColor(c, m);
            c.A0 = 0x80040000;
            c.A0 = p.ReadU32(c.A0 - 0x3544);
            c.S0 = c.V0;
            c.RA = 0x800F6350;
            DarkenCloakColor(c, m);
            // Each colour is packed as low | mid << 5 | high << 10, plus 0xFFFF8000, which sets
            // bit 15 of the stored halfword. Fields are added, not ORed, so a component above 31
            // carries into the next field. For example, 31, 0 and 16 give 0xC01F.
            c.S0 = c.S0 << 5;
            c.S0 = c.S0 + c.S2;
            c.S1 = c.S1 + c.S0;
            c.V0 = c.V0 << 10;
            c.A0 = 0x80040000;
            // This A0 is the argument of the call at 62. The packing in between uses only V0, V1,
            // A1 and S-registers, so it leaves A0 alone.
            c.A0 = p.ReadU32(c.A0 - 0x3558);
            c.A1 = 0x80040000;
            c.A1 = p.ReadU16(c.A1 - 0x3548);
            c.S1 = c.S1 + c.V0;
            c.At = 0x800A0000;
            p.WriteU16(c.At + 0x37DC, (ushort)c.S1);
            // The same three words are read undarkened as halfwords and packed in the same layout
            // next to the darkened colour.
            c.V1 = p.ReadU16(c.S3);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU16(c.V0 - 0x3544);
            c.A1 = c.A1 << 5;
            c.A1 = c.A1 + c.S2;
            c.V1 = c.V1 + c.A1;
            c.V0 = c.V0 << 10;
            c.V1 = c.V1 + c.V0;
            c.At = 0x800A0000;
            p.WriteU16(c.At + 0x37DE, (ushort)c.V1);
            c.RA = 0x800F63AC;
            DarkenCloakColor(c, m);
            c.A0 = 0x80040000;
            c.A0 = p.ReadU32(c.A0 - 0x3554);
            c.S1 = c.V0;
            c.RA = 0x800F63BC;
            DarkenCloakColor(c, m);
            c.A0 = 0x80040000;
            c.A0 = p.ReadU32(c.A0 - 0x3550);
            c.S0 = c.V0;
            c.RA = 0x800F63CC;
            DarkenCloakColor(c, m);
            c.S0 = c.S0 << 5;
            c.S0 = c.S0 + c.S2;
            c.S1 = c.S1 + c.S0;
            c.V0 = c.V0 << 10;
            c.S1 = c.S1 + c.V0;
            c.A0 = 0x80040000;
            c.A0 = p.ReadU16(c.A0 - 0x3554);
            c.V1 = 0x80040000;
            c.V1 = p.ReadU16(c.V1 - 0x3558);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU16(c.V0 - 0x3550);
            c.At = 0x800A0000;
            p.WriteU16(c.At + 0x37E0, (ushort)c.S1);
            c.A0 = c.A0 << 5;
            c.A0 = c.A0 + c.S2;
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 << 10;
            c.V1 = c.V1 + c.V0;
            c.At = 0x800A0000;
            p.WriteU16(c.At + 0x37E2, (ushort)c.V1);
            c.RA = p.ReadU32(c.SP + 32);
            c.S3 = p.ReadU32(c.SP + 28);
            c.S2 = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }

#if false // Left out of the build (see README): needs MenuDrawSprite, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MenuDrawAlucardCloakPreview(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 80;
            p.WriteU32(c.SP + 68, c.S5);
            // A0 is kept in S5 so the second sprite call gets the same first argument after the
            // first call returns.
            c.S5 = c.A0;
            c.A1 = 192;
            c.A2 = 128;
            c.A3 = 32;
            p.WriteU32(c.SP + 60, c.S3);
            c.S3 = 64;
            p.WriteU32(c.SP + 64, c.S4);
            c.S4 = 176;
            p.WriteU32(c.SP + 56, c.S2);
            c.S2 = 256;
            p.WriteU32(c.SP + 52, c.S1);
            c.S1 = 7;
            p.WriteU32(c.SP + 48, c.S0);
            c.S0 = 1;
            c.V0 = 2;
            p.WriteU32(c.SP + 72, c.RA);
            // Arguments past the fourth go at SP+16 upward, above the 16 bytes kept for the
            // register arguments.
            p.WriteU32(c.SP + 16, c.S3);
            p.WriteU32(c.SP + 20, 0x0000);
            p.WriteU32(c.SP + 24, c.S4);
            p.WriteU32(c.SP + 28, c.S2);
            p.WriteU32(c.SP + 32, c.S1);
            p.WriteU32(c.SP + 36, c.S0);
            p.WriteU32(c.SP + 40, 0x0000);
            p.WriteU32(c.SP + 44, c.V0);
            c.RA = 0x800F64A8;
            MenuDrawSprite(c, m);
            c.A0 = c.S5;
            c.A1 = 256;
            c.A2 = 128;
            c.A3 = 64;
            c.V0 = 128;
            p.WriteU32(c.SP + 16, c.S3);
            p.WriteU32(c.SP + 20, c.V0);
            p.WriteU32(c.SP + 24, c.S4);
            p.WriteU32(c.SP + 28, c.S2);
            p.WriteU32(c.SP + 32, c.S1);
            p.WriteU32(c.SP + 36, c.S0);
            p.WriteU32(c.SP + 40, 0x0000);
            p.WriteU32(c.SP + 44, 0x0000);
            c.RA = 0x800F64E0;
            MenuDrawSprite(c, m);
            c.RA = p.ReadU32(c.SP + 72);
            c.S5 = p.ReadU32(c.SP + 68);
            c.S4 = p.ReadU32(c.SP + 64);
            c.S3 = p.ReadU32(c.SP + 60);
            c.S2 = p.ReadU32(c.SP + 56);
            c.S1 = p.ReadU32(c.SP + 52);
            c.S0 = p.ReadU32(c.SP + 48);
            c.SP = c.SP + 80;
        }
#endif

#if false // Left out of the build (see README): needs MenuDrawRect, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F6508(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V1 = 0x80040000;
            c.V1 = p.ReadU32(c.V1 - 13928);
            c.SP = c.SP - 40;
            c.V0 = c.V1 & 0x10;
            if (c.V0 == 0)
            {
                p.WriteU32(c.SP + 32, c.RA);
            }
            else
            {
                p.WriteU32(c.SP + 32, c.RA);
                // When bit 4 of the counter at 0x8003C998 is set, the value rises 0x60..0x7E in
                // steps of 2. Otherwise it falls 0x7F..0x70. Counter 0x13 gives 0x66, and 0x03
                // gives 0x7C.
                c.V0 = c.V1 & 0xF;
                c.V0 = c.V0 << 1;
                c.V1 = c.V0 + 0x60;
                goto L0;
            }
            c.V1 = c.V1 & 0xF;
            c.V0 = 0x7F;
            c.V1 = c.V0 - c.V1;
        L0:
            c.V0 = 0xB;
            c.A3 = 0x70;
            p.WriteU32(c.SP + 16, c.V0);
            p.WriteU32(c.SP + 20, c.V1);
            p.WriteU32(c.SP + 24, c.V1);
            p.WriteU32(c.SP + 28, 0x0000);
            c.RA = 0x800F6558;
            MenuDrawRect(c, m);
            c.RA = p.ReadU32(c.SP + 32);
            c.SP = c.SP + 40;
        }
#endif

#if false // Left out of the build (see README): needs MenuDrawRect, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F6568(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 40;
            c.A2 = c.A0;
            c.A0 = 0x66660000;
            p.WriteU32(c.SP + 32, c.RA);
            c.V1 = p.ReadU16(c.A2 + 0x06);
            c.A0 = c.A0 | 0x6667;
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            {
                // Multiplying by 0x66666667, keeping HI, shifting right by one and subtracting the
                // sign bit divides by 5, truncating toward zero: 60 gives 12 and -7 gives -1. The
                // shifts at 204-205 sign-extend the halfword at +0x06 first.
                long p5 = (long)((int)c.V0) * (long)((int)c.A0);c.LO = (uint)p5;c.HI = (uint)(p5 >> 32);
            }
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 0x1);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = 0x80040000;
            c.V1 = p.ReadU32(c.V1 - 13928);
            c.A0 = (uint)((int)c.V0 >> 16);
            // Bit 5 picks the direction, so the value ramps 0x40..0x5F and back every 64 counts.
            // Counter 0x25 gives 0x45, and 0x05 gives 0x5A.
            c.V0 = c.V1 & 0x20;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 0x1F;
            }
            else
            {
                c.V0 = c.V1 & 0x1F;
                c.V1 = c.V0 + 0x40;
                goto L0;
            }
            c.V1 = c.V1 & 0x1F;
            c.V0 = 0x5F;
            c.V1 = c.V0 - c.V1;
        L0:
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 13912);
            {
                long p7 = (long)((int)c.A0) * (long)((int)c.V0);c.LO = (uint)p7;c.HI = (uint)(p7 >> 32);
            }
            c.A1 = (uint)(short)p.ReadU16(c.A2 + 0x00);
            c.A3 = (uint)(short)p.ReadU16(c.A2 + 0x04);
            c.V0 = (uint)(short)p.ReadU16(c.A2 + 0x02);
            // The quotient is stored as a stack argument before A0 is reused for the record
            // pointer. The multiply at 235 also reads A0 before that reuse.
            p.WriteU32(c.SP + 16, c.A0);
            c.A0 = c.A2;
            p.WriteU32(c.SP + 20, c.V1);
            p.WriteU32(c.SP + 24, 0x0000);
            p.WriteU32(c.SP + 28, 0x0000);
            c.A2 = c.LO;
            // The field at +0x02 plus the quotient times the word at 0x8003C9A8.
            c.A2 = c.V0 + c.A2;
            c.RA = 0x800F6608;
            MenuDrawRect(c, m);
            c.RA = p.ReadU32(c.SP + 32);
            c.SP = c.SP + 40;
        }
#endif

#if false // Left out of the build (see README): needs MenuDrawRect, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F6618(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 40;
            p.WriteU32(c.SP + 32, c.RA);
            // A0 * 16 - A0, doubled, is A0 * 30. The index selects a 30-byte record from
            // 0x8013761C.
            c.V0 = c.A0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 1;
            c.V1 = 0x80130000;
            c.V1 = c.V1 + 0x761C;
            // A nonzero A1 fixes the value at 0x80 instead of the counter ramp.
            if (c.A1 == 0)
            {
                c.A0 = c.V0 + c.V1;
            }
            else
            {
                c.A0 = c.V0 + c.V1;
                c.A1 = 0x80;
                goto L0;
            }
            c.V1 = 0x80040000;
            c.V1 = p.ReadU32(c.V1 - 13928);
            c.V0 = c.V1 & 0x20;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 0x1F;
            }
            else
            {
                c.V0 = c.V1 & 0x1F;
                c.A1 = c.V0 + 0x40;
                goto L0;
            }
            c.V1 = c.V1 & 0x1F;
            c.V0 = 0x5F;
            c.A1 = c.V0 - c.V1;
        L0:
            c.V0 = 0xB;
            // A1 is stored before it is overwritten with 0x70.
            p.WriteU32(c.SP + 20, c.A1);
            c.A1 = 0x70;
            c.V1 = 0x80040000;
            c.V1 = p.ReadU32(c.V1 - 13904);
            c.A3 = 0x71;
            p.WriteU32(c.SP + 16, c.V0);
            p.WriteU32(c.SP + 24, 0x0000);
            p.WriteU32(c.SP + 28, 0x0000);
            // V1 * 13 + 0x1C: the word 2 gives 54.
            c.A2 = c.V1 << 1;
            c.A2 = c.A2 + c.V1;
            c.A2 = c.A2 << 2;
            c.A2 = c.A2 + c.V1;
            c.A2 = c.A2 + 0x1C;
            c.RA = 0x800F66AC;
            MenuDrawRect(c, m);
            c.RA = p.ReadU32(c.SP + 32);
            c.SP = c.SP + 40;
        }
#endif

#if false // Left out of the build (see README): needs MenuDrawImg, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F66BC(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 72;
            p.WriteU32(c.SP + 64, c.S4);
            // The fifth argument comes from the caller's outgoing area (this frame's SP+88), and
            // every glyph gets it.
            c.S4 = p.ReadU32(c.SP + 88);
            p.WriteU32(c.SP + 48, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 52, c.S1);
            c.S1 = c.A1;
            p.WriteU32(c.SP + 56, c.S2);
            c.S2 = c.A2;
            p.WriteU32(c.SP + 60, c.S3);
            c.S3 = c.A3;
            p.WriteU32(c.SP + 68, c.RA);
        L0:
            Interrupts.Poll(c, m);
            c.A0 = p.ReadU8(c.S0);
            c.V0 = 0xFF;
            c.V1 = c.A0 & 0xFF;
            if (c.V1 == c.V0)
            {
                c.S0 = c.S0 + 1;
                goto L1;
            }
            c.S0 = c.S0 + 1;
            c.V0 = 0x10;
            c.V1 = c.A0 & 0xF;
            p.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            p.WriteU32(c.SP + 20, c.V0);
            c.V0 = c.A0 >> 5;
            c.V0 = c.V0 << 4;
            p.WriteU32(c.SP + 24, c.V0);
            c.V0 = 0x1A1;
            p.WriteU32(c.SP + 28, c.V0);
            // A glyph byte holds its column in bits 0-3 (times 12), a 6-or-7 selector in bit 4,
            // and its row in bits 5-7 (times 16). For example, 0x35 gives 60, 7 and 16. A first
            // byte of 0xFF draws nothing.
            c.V0 = c.A0 & 0x10;
            c.V0 = (uint)(0 < c.V0 ? 1 : 0);
            c.V0 = c.V0 + 6;
            p.WriteU32(c.SP + 32, c.V0);
            c.V0 = 0x40;
            c.A0 = c.S3;
            c.A1 = c.S1;
            c.A2 = c.S2;
            c.A3 = 0xC;
            p.WriteU32(c.SP + 36, c.S4);
            p.WriteU32(c.SP + 40, c.V0);
            c.RA = 0x800F6760;
            MenuDrawImg(c, m);
            // Glyphs are 12 wide, and only the position in A1 advances.
            c.S1 = c.S1 + 12;
            goto L0;
        L1:
            c.RA = p.ReadU32(c.SP + 68);
            c.S4 = p.ReadU32(c.SP + 64);
            c.S3 = p.ReadU32(c.SP + 60);
            c.S2 = p.ReadU32(c.SP + 56);
            c.S1 = p.ReadU32(c.SP + 52);
            c.S0 = p.ReadU32(c.SP + 48);
            c.SP = c.SP + 72;
        }
#endif

#if false // Left out of the build (see README): needs MenuDrawImg, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MenuDrawChar(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 56;
            c.V0 = 0x0008;
            p.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.A0 & 0xF;
            // Character codes index a 16-wide grid of 8×8 cells: 0x41 selects offsets 8 and 32.
            c.V0 = c.V0 << 3;
            c.A0 = c.A0 & 0xF0;
            c.A0 = c.A0 >> 1;
            p.WriteU32(c.SP + 20, c.V0);
            c.V0 = 0x196;
            p.WriteU32(c.SP + 28, c.V0);
            c.V0 = 0x1E;
            p.WriteU32(c.SP + 32, c.V0);
            c.V0 = 0x1;
            p.WriteU32(c.SP + 24, c.A0);
            c.A0 = c.A3;
            c.A3 = 0x8;
            p.WriteU32(c.SP + 48, c.RA);
            p.WriteU32(c.SP + 36, c.V0);
            p.WriteU32(c.SP + 40, 0x0000);
            c.RA = 0x800F67DC;
            MenuDrawImg(c, m);
            c.RA = p.ReadU32(c.SP + 48);
            c.SP = c.SP + 56;
        }
#endif

#if false // Left out of the build (see README): needs func_800F53D4, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MenuDrawStr(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 40;
            p.WriteU32(c.SP + 32, c.S4);
            c.S4 = 0x80130000;
            c.S4 = p.ReadU32(c.S4 + 0x784C);
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            p.WriteU32(c.SP + 28, c.S3);
            c.S3 = c.A2;
            p.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A3;
            p.WriteU32(c.SP + 36, c.RA);
            c.At = 0x80130000;
            // The word at 0x80137614 is 0 for the whole draw loop and set to 1 only before the
            // closing call.
            p.WriteU32(c.At + 0x7614, 0x0000);
        L0:
            Interrupts.Poll(c, m);
            c.A1 = c.S1;
            c.A0 = p.ReadU8(c.S0);
            c.S0 = c.S0 + 1;
            c.V1 = p.ReadU8(c.S0);
            c.V0 = 0xC0;
            // A character followed by the bytes 0xC0 0xD2 is drawn with 2 stored at 0x8013784C,
            // and the pair is skipped. Every other character restores the value read at entry.
            if (c.V1 != c.V0)
            {
                c.A2 = c.S3;
            }
            else
            {
                c.A2 = c.S3;
                c.V1 = p.ReadU8(c.S0 + 1);
                c.V0 = 0xD2;
                if (c.V1 != c.V0)
                {
                    c.V0 = 0x2;
                }
                else
                {
                    c.V0 = 0x2;
                    c.At = 0x80130000;
                    p.WriteU32(c.At + 0x784C, c.V0);
                    c.S0 = c.S0 + 2;
                    goto L0_1;
                }
            }
            c.At = 0x80130000;
            p.WriteU32(c.At + 0x784C, c.S4);
        L0_1:
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            if (c.V1 == c.V0)
            {
                c.A0 = p.ReadU8(c.S0);
                c.V0 = c.A0 & 0xFF;
                if (c.V0 == 0)
                {
                    c.S0 = c.S0 + 1;
                    goto L1;
                }
                c.S0 = c.S0 + 1;
                if (c.V0 != c.V1)
                {
                    c.A1 = c.A1 - 8;
                    c.A2 = c.A2 - 8;
                    c.S1 = c.S1 - 8;
                }
            }
            c.A3 = c.S2;
            c.RA = 0x800F68AC;
            MenuDrawChar(c, m);
            c.S1 = c.S1 + 8;
            goto L0;
        L1:
            c.A0 = 0x1E;
            c.A1 = (uint)(short)p.ReadU16(c.S2 + 0x18);
            c.V0 = 0x1;
            c.At = 0x80130000;
            p.WriteU32(c.At + 0x7614, c.V0);
            c.A1 = c.A1 + 2;
            c.RA = 0x800F68D0;
            func_800F53D4(c, m);
            c.RA = p.ReadU32(c.SP + 36);
            c.S4 = p.ReadU32(c.SP + 32);
            c.S3 = p.ReadU32(c.SP + 28);
            c.S2 = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
#endif

#if false // Left out of the build (see README): needs MenuDrawChar, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MenuDrawInt(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 40;
            c.V1 = c.A0;
            p.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            p.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A2;
            p.WriteU32(c.SP + 28, c.S3);
            c.S3 = c.A3;
            p.WriteU32(c.SP + 32, c.S4);
            c.S4 = 0x66660000;
            c.S4 = c.S4 | 0x6667;
            p.WriteU32(c.SP + 36, c.RA);
            p.WriteU32(c.SP + 16, c.S0);
            {
                long p18 = (long)((int)c.V1) * (long)((int)c.S4);c.LO = (uint)p18;c.HI = (uint)(p18 >> 32);
            }
        L0:
            Interrupts.Poll(c, m);
            c.A1 = c.S1;
            c.S1 = c.S1 - 8;
            c.V0 = (uint)((int)c.V1 >> 31);
            c.A2 = c.S2;
            c.A3 = c.S3;
            c.S0 = c.HI;
            // HI >> 2 minus the sign bit is V1 / 10. V1 minus ten times that quotient is the low
            // digit, and adding 0x10 gives a character code in 0x10..0x19. For 305 this draws 0x15
            // at x, 0x10 at x-8 and 0x13 at x-16.
            c.S0 = (uint)((int)c.S0 >> 0x2);
            c.S0 = c.S0 - c.V0;
            c.A0 = c.S0 << 2;
            c.A0 = c.A0 + c.S0;
            c.A0 = c.A0 << 1;
            c.A0 = c.V1 - c.A0;
            c.A0 = c.A0 + 0x10;
            c.A0 = c.A0 & 0xFF;
            c.RA = 0x800F6968;
            MenuDrawChar(c, m);
            c.V1 = c.S0;
            // Only a zero quotient stops the loop, so the value 0 still draws one digit.
            if (c.V1 == 0)
            {
                goto L1;
            }
            {
                long p20 = (long)((int)c.V1) * (long)((int)c.S4);c.LO = (uint)p20;c.HI = (uint)(p20 >> 32);
            }
            goto L0;
        L1:
            {
                long p21 = (long)((int)c.V1) * (long)((int)c.S4);c.LO = (uint)p21;c.HI = (uint)(p21 >> 32);
            }
            c.RA = p.ReadU32(c.SP + 36);
            c.S4 = p.ReadU32(c.SP + 32);
            c.S3 = p.ReadU32(c.SP + 28);
            c.S2 = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
#endif

#if false // Left out of the build (see README): needs MenuDrawChar, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MenuDrawTime(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 48;
            c.V1 = c.A0;
            p.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            p.WriteU32(c.SP + 32, c.S4);
            c.S4 = c.A2;
            p.WriteU32(c.SP + 36, c.S5);
            c.S5 = c.A3;
            p.WriteU32(c.SP + 28, c.S3);
            c.S3 = 0x66660000;
            p.WriteU32(c.SP + 24, c.S2);
            // The digit count is the fifth argument, which the caller leaves at its SP+16.
            c.S2 = p.ReadU32(c.SP + 64);
            c.S3 = c.S3 | 0x6667;
            p.WriteU32(c.SP + 40, c.RA);
            p.WriteU32(c.SP + 16, c.S0);
        L0:
            Interrupts.Poll(c, m);
            {
                long p23 = (long)((int)c.V1) * (long)((int)c.S3);c.LO = (uint)p23;c.HI = (uint)(p23 >> 32);
            }
            c.A1 = c.S1;
            c.S1 = c.S1 - 8;
            c.V0 = (uint)((int)c.V1 >> 31);
            c.A2 = c.S4;
            c.A3 = c.S5;
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 0x2);
            c.S0 = c.S0 - c.V0;
            c.A0 = c.S0 << 2;
            c.A0 = c.A0 + c.S0;
            c.A0 = c.A0 << 1;
            c.A0 = c.V1 - c.A0;
            c.A0 = c.A0 + 0x10;
            c.A0 = c.A0 & 0xFF;
            c.RA = 0x800F6A14;
            MenuDrawChar(c, m);
            // The count is tested only after a digit is drawn, so exactly that many digits appear,
            // with leading zeros and higher digits dropped: 7 with count 2 draws "07", and 125
            // with count 2 draws "25". A count of zero wraps instead of stopping.
            c.S2 = c.S2 - 1;
            if (c.S2 == 0)
            {
                goto L1;
            }
            c.V1 = c.S0;
            goto L0;
        L1:
            c.V1 = c.S0;
            c.RA = p.ReadU32(c.SP + 40);
            c.S5 = p.ReadU32(c.SP + 36);
            c.S4 = p.ReadU32(c.SP + 32);
            c.S3 = p.ReadU32(c.SP + 28);
            c.S2 = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F6A48(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 24;
            p.WriteU32(c.SP + 16, c.RA);
            c.A0 = 0x06;
            c.RA = 0x800F6A58;
            func_800EA538(c, m);
            c.A0 = 0x411;
            c.RA = 0x800F6A60;
            func_800EA5E4(c, m);
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
