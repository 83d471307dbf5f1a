/*
 * Builds a text label from an escaped byte string at A0 and fills a chain of 52-byte records for
 * it, with the low byte of A1 choosing between two placements and two byte patterns. The string is
 * first copied, unescaped, into a zeroed 64-byte stack buffer while its pixel width and non-zero
 * character count are tallied. The count plus 4 and the value 6 are passed to a routine reached
 * through a pointer at 0x8003C7B8; its 16-bit result is stored at 0x80097414 and, unless it is -1,
 * selects the head record. The head and the three records linked after it get fixed frame fields,
 * each later record gets one character's position and glyph coordinates, and 304 is stored at
 * 0x80097410.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rchi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_BottomCornerText(CpuContext c, IMemory m)
        {
            var mm = (PSMemory)m;

            // Sets up a 96-byte frame: S0, S1 and RA are saved at SP+80 to SP+88 and restored at
            // the end, and SP+16 to SP+79 holds the character buffer.
            c.SP -= 96;
            mm.WriteU32(c.SP + 84, c.S1);
            // S1 keeps the caller's second argument; only its low byte is tested later, and zero
            // selects the right-aligned layout.
            c.S1 = c.A1;
            c.A1 = c.SP + 16;
            mm.WriteU32(c.SP + 80, c.S0);
            c.S0 = 0;
            c.T5 = 0;
            // V0 counts from 63 down to -1, so 64 bytes are cleared; the glyph loop later treats
            // zero bytes as 4-pixel gaps.
            c.V0 = 63;
            mm.WriteU32(c.SP + 88, c.RA);
            while (true)
            {
                // Interrupts are polled on every iteration of each loop in this method.
                Interrupts.Poll(c, m);
                mm.WriteU8(c.A1, (byte)0);
                c.V0 -= 1;
                if ((int)c.V0 < 0)
                {
                    break;
                }
                c.A1 += 1;
            }
            c.A1 += 1;
            c.A1 = c.SP + 16;
            // 0xFF is an escape byte: 0xFF 0x00 ends the string, and 0xFF followed by any other
            // byte copies that byte, so 0xFF itself is written as 0xFF 0xFF.
            c.V0 = 255;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = mm.ReadU8(c.A0);
                if (c.V1 != c.V0)
                {
                    c.A0 += 1;
                }
                else
                {
                    c.A0 += 1;
                    c.V1 = mm.ReadU8(c.A0);
                    if (c.V1 == 0)
                    {
                        c.A0 += 1;
                        break;
                    }
                    c.A0 += 1;
                }
                mm.WriteU8(c.A1, (byte)c.V1);
                // Widths accumulate in S0: a plain zero byte counts 4 pixels, and any other byte
                // counts 8 pixels and one character in T5; e.g. "A", 0, "B" gives S0 = 20 and T5 =
                // 2.
                if (c.V1 == 0)
                {
                    c.A1 += 1;
                    c.S0 += 4;
                }
                else
                {
                    c.A1 += 1;
                    c.T5 += 1;
                    c.S0 += 8;
                }
            }
            // The request is the character count plus 4, which equals the head record, the three
            // fixed records after it and one record per character.
            c.A1 = c.T5 & 65535;
            c.A0 = 6;
            c.V0 = 0x80040000;
            c.V0 = mm.ReadU32(c.V0 - 0x3848);
            c.A1 += 4;
            c.RA = 0x801A59E4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from its low 16 bits and saved at 0x80097414 before the
            // -1 test, so -1 is stored too, and the method then only restores registers.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            c.At = 0x80090000;
            mm.WriteU32(c.At + 0x7414, c.V1);
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                // Multiplies the index by 52 through shifts and adds (3x, 12x, 13x, 52x), so index
                // 2 selects 0x80086FEC + 104 = 0x80087054.
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FEC;
                c.T4 = c.V0 + c.V1;
                c.V0 = 3;
                mm.WriteU8(c.T4 + 7, (byte)c.V0);
                c.V0 = c.S1 & 255;
                // Clears bytes 4-6, 16-18, 28-30 and 40-42 except byte 6, which both branches
                // below set; the flag then puts 0x5F in bytes 5 and 17 when zero, or 0xAF in bytes
                // 6 and 18 otherwise.
                mm.WriteU8(c.T4 + 40, (byte)0);
                mm.WriteU8(c.T4 + 28, (byte)0);
                mm.WriteU8(c.T4 + 16, (byte)0);
                mm.WriteU8(c.T4 + 4, (byte)0);
                mm.WriteU8(c.T4 + 41, (byte)0);
                mm.WriteU8(c.T4 + 29, (byte)0);
                mm.WriteU8(c.T4 + 17, (byte)0);
                mm.WriteU8(c.T4 + 5, (byte)0);
                mm.WriteU8(c.T4 + 42, (byte)0);
                mm.WriteU8(c.T4 + 30, (byte)0);
                mm.WriteU8(c.T4 + 18, (byte)0);
                if (c.V0 == 0)
                {
                    mm.WriteU8(c.T4 + 6, (byte)0);
                    c.V0 = 0x5F;
                    mm.WriteU8(c.T4 + 17, (byte)0x5F);
                    mm.WriteU8(c.T4 + 5, (byte)0x5F);
                }
                else
                {
                    mm.WriteU8(c.T4 + 6, (byte)0);
                    c.V0 = 0xAF;
                    mm.WriteU8(c.T4 + 18, (byte)0xAF);
                    mm.WriteU8(c.T4 + 6, (byte)0xAF);
                }
                c.V0 = c.S1 & 255;
                // With the flag zero, T5 = 212 - S0 so the text's right edge lands at x 212 (a
                // 24-pixel width gives T5 = 188); otherwise T5 starts at 7 and S0 grows by 4.
                if (c.V0 == 0)
                {
                    c.T5 = 7;
                    c.V0 = 212;
                    c.T5 = c.V0 - c.S0;
                }
                else
                {
                    c.T5 = 7;
                    c.S0 += 4;
                }
                // V1 is the right edge T5 + S0; the head spans x from T5 to V1 + 32 and y from 208
                // to 223, and T2 = T5 + 10 and T3 = V1 + 24 bound the fourth record horizontally.
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 32;
                c.T2 = c.T5 + 10;
                c.T3 = c.V1 + 24;
                mm.WriteU16(c.T4 + 44, (ushort)c.V0);
                mm.WriteU16(c.T4 + 20, (ushort)c.V0);
                c.V0 = 208;
                mm.WriteU16(c.T4 + 22, (ushort)c.V0);
                mm.WriteU16(c.T4 + 10, (ushort)c.V0);
                c.V0 = 223;
                mm.WriteU16(c.T4 + 46, (ushort)c.V0);
                mm.WriteU16(c.T4 + 34, (ushort)c.V0);
                c.V0 = 494;
                mm.WriteU16(c.T4 + 38, (ushort)c.V0);
                c.V0 = 17;
                c.A1 = 31;
                c.A0 = 407;
                mm.WriteU16(c.T4 + 50, (ushort)c.V0);
                c.V0 = c.T5 - 6;
                c.T1 = 203;
                c.T0 = 16;
                c.A2 = 24;
                c.A3 = 495;
                mm.WriteU16(c.T4 + 32, (ushort)c.T5);
                mm.WriteU16(c.T4 + 8, (ushort)c.T5);
                // Glyphs start 16 pixels right of T5, which has already been written to the head
                // record.
                c.T5 += 16;
                // Each record's first word is the address of the next record, so every ReadU32 of
                // T4 steps one place along the chain.
                c.T4 = mm.ReadU32(c.T4);
                // The second record sits at T5 - 6 with u 128 and the third at V1 + 22 with u 168;
                // both are at y 203 and share the 31, 407 and 495 halfword fields.
                c.V1 += 22;
                mm.WriteU16(c.T4 + 8, (ushort)c.V0);
                c.V0 = 128;
                mm.WriteU16(c.T4 + 26, (ushort)c.A1);
                mm.WriteU16(c.T4 + 14, (ushort)c.A0);
                mm.WriteU16(c.T4 + 10, (ushort)c.T1);
                mm.WriteU8(c.T4 + 12, (byte)c.V0);
                mm.WriteU8(c.T4 + 13, (byte)0);
                mm.WriteU8(c.T4 + 24, (byte)c.T0);
                mm.WriteU8(c.T4 + 25, (byte)c.A2);
                mm.WriteU16(c.T4 + 38, (ushort)c.A3);
                mm.WriteU16(c.T4 + 50, (ushort)0);
                c.T4 = mm.ReadU32(c.T4);
                c.V0 = 168;
                mm.WriteU16(c.T4 + 26, (ushort)c.A1);
                mm.WriteU16(c.T4 + 14, (ushort)c.A0);
                mm.WriteU16(c.T4 + 8, (ushort)c.V1);
                mm.WriteU16(c.T4 + 10, (ushort)c.T1);
                mm.WriteU8(c.T4 + 12, (byte)c.V0);
                mm.WriteU8(c.T4 + 13, (byte)0);
                mm.WriteU8(c.T4 + 24, (byte)c.T0);
                mm.WriteU8(c.T4 + 25, (byte)c.A2);
                mm.WriteU16(c.T4 + 38, (ushort)c.A3);
                mm.WriteU16(c.T4 + 50, (ushort)0);
                // The fourth record gets 4 in byte 7 instead of the head's 3 and spans y from 205
                // to 225 between T2 and T3.
                c.T4 = mm.ReadU32(c.T4);
                c.V0 = 4;
                mm.WriteU8(c.T4 + 7, (byte)c.V0);
                c.V0 = 205;
                mm.WriteU16(c.T4 + 22, (ushort)c.V0);
                mm.WriteU16(c.T4 + 10, (ushort)c.V0);
                c.V0 = 225;
                mm.WriteU16(c.T4 + 46, (ushort)c.V0);
                mm.WriteU16(c.T4 + 34, (ushort)c.V0);
                c.V0 = 152;
                mm.WriteU8(c.T4 + 36, (byte)c.V0);
                mm.WriteU8(c.T4 + 12, (byte)c.V0);
                c.V0 = 156;
                mm.WriteU8(c.T4 + 48, (byte)c.V0);
                mm.WriteU8(c.T4 + 24, (byte)c.V0);
                c.V0 = 2;
                mm.WriteU8(c.T4 + 25, (byte)c.V0);
                mm.WriteU8(c.T4 + 13, (byte)c.V0);
                c.V0 = 22;
                mm.WriteU16(c.T4 + 26, (ushort)c.A1);
                mm.WriteU16(c.T4 + 14, (ushort)c.A0);
                mm.WriteU16(c.T4 + 32, (ushort)c.T2);
                mm.WriteU16(c.T4 + 8, (ushort)c.T2);
                mm.WriteU16(c.T4 + 44, (ushort)c.T3);
                mm.WriteU16(c.T4 + 20, (ushort)c.T3);
                mm.WriteU8(c.T4 + 49, (byte)c.V0);
                mm.WriteU8(c.T4 + 37, (byte)c.V0);
                mm.WriteU16(c.T4 + 38, (ushort)c.A3);
                mm.WriteU16(c.T4 + 50, (ushort)0);
                c.T4 = mm.ReadU32(c.T4);
                // If the chain ends after the fourth record, no glyph records are filled, but 304
                // is still stored.
                if (c.T4 == 0)
                {
                    c.A1 = c.SP + 16;
                }
                else
                {
                    c.A1 = c.SP + 16;
                    c.T1 = 30;
                    c.T0 = 406;
                    c.A0 = 8;
                    c.A3 = 496;
                    c.A2 = 212;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = mm.ReadU8(c.A1);
                        // A zero byte only advances x by 4 and takes no record; since continue
                        // jumps to the unchanged T4 test, scanning goes on until a character's
                        // record links to 0.
                        if (c.V1 == 0)
                        {
                            c.A1 += 1;
                            c.T5 += 4;
                            continue;
                        }
                        c.A1 += 1;
                        mm.WriteU16(c.T4 + 8, (ushort)c.T5);
                        // Glyph coordinates treat the character code as a 16-column grid with
                        // 8-pixel steps: low nibble times 8 is u and high nibble times 8 is v, so
                        // 0x41 gives u 8, v 32.
                        c.V0 = c.V1 & 15;
                        c.V0 = c.V0 << 3;
                        mm.WriteU8(c.T4 + 12, (byte)c.V0);
                        c.V0 = c.V1 & 240;
                        c.V0 = c.V0 >> 1;
                        mm.WriteU16(c.T4 + 26, (ushort)c.T1);
                        mm.WriteU16(c.T4 + 14, (ushort)c.T0);
                        mm.WriteU8(c.T4 + 13, (byte)c.V0);
                        mm.WriteU8(c.T4 + 25, (byte)c.A0);
                        mm.WriteU8(c.T4 + 24, (byte)c.A0);
                        mm.WriteU16(c.T4 + 38, (ushort)c.A3);
                        mm.WriteU16(c.T4 + 50, (ushort)0);
                        mm.WriteU16(c.T4 + 10, (ushort)c.A2);
                        c.T4 = mm.ReadU32(c.T4);
                        c.T5 += 8;
                    }
                    while (c.T4 != 0);
                }
                // Stored whenever a head record was chosen, whether or not any glyph records were
                // filled.
                c.V0 = 304;
                c.At = 0x80090000;
                mm.WriteU32(c.At + 0x7410, c.V0);
            }

            // Restores the saved registers and frees the frame on both paths.
            c.RA = mm.ReadU32(c.SP + 88);
            c.S1 = mm.ReadU32(c.SP + 84);
            c.S0 = mm.ReadU32(c.SP + 80);
            c.SP += 96;
        }
    }
}
