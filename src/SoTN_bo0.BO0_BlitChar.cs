/*
 * Draws one character from a byte string into a byte buffer and returns the advanced string
 * pointer in V0. The character is turned into a 16-bit code: single-byte letters and space are
 * mapped to fixed codes, and other bytes are joined with the next byte. A routine whose address is
 * read from memory then returns a 16-row by 6-byte glyph. That glyph is shifted left while its
 * first byte column is zero in every row, measured for width, and copied row by row to the
 * destination at the position held in the 16-bit value at A1, one A3 stride per row; that position
 * then grows by the width.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
[MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_BlitChar(CpuContext c, IMemory m)
        {
            PSMemory _p = (PSMemory)m;
            // Reserves a 48-byte frame and saves S0-S5 and RA, since the arguments are kept in S1,
            // S2, S4 and S5 across the glyph call.
            c.SP -= 48;
            _p.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            _p.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            _p.WriteU32(c.SP + 32, c.S4);
            c.S4 = c.A2;
            _p.WriteU32(c.SP + 40, c.RA);
            _p.WriteU32(c.SP + 36, c.S5);
            _p.WriteU32(c.SP + 28, c.S3);
            _p.WriteU32(c.SP + 16, c.S0);
            // S1 walks the string; S3 holds the extra advance, zero unless a space-like code is
            // found.
            c.A0 = _p.ReadU8(c.S1);
            c.S1 += 1;
            c.S3 = 0;
            // Unsigned compare: the byte minus 97 is below 26 only for bytes 97 to 122, because
            // smaller bytes wrap to huge values.
            c.V0 = c.A0 - 97;
            c.V0 = c.V0 < 26 ? 1u : 0u;
            c.S5 = c.A3;
            if (c.V0 != 0)
            {
                // After the 16-bit mask below, 97 becomes 97 - 32224 + 65536 = 33409, and each
                // following letter is one more.
                c.A0 -= 32224;
            }
            else
            {
                // The same range test for bytes 65 to 90; 65 - 32225 masked to 16 bits gives
                // 33376.
                c.V0 = c.A0 - 65;
                c.V0 &= 0x0000FFFF;
                c.V0 = c.V0 < 26 ? 1u : 0u;
                c.V1 = c.A0 & 0x0000FFFF;
                if (c.V0 != 0)
                {
                    c.A0 -= 32225;
                }
                else
                {
                    // Byte 32 is replaced by code 33088, and S3 = 2 adds two extra units to the
                    // final advance.
                    c.V0 = 32;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.A0 << 8;
                        c.A0 = 33088;
                        c.S3 = 2;
                    }
                    else
                    {
                        // Any other byte is the high half of a two-byte code, and the next byte is
                        // consumed as the low half; a joined code of 33088 gets the same extra
                        // advance as a space.
                        c.V0 = c.A0 << 8;
                        c.V1 = _p.ReadU8(c.S1);
                        c.A0 = c.V1 | c.V0;
                        c.V1 = c.A0 & 0x0000FFFF;
                        c.V0 = 33088;
                        c.S1 += 1;
                        if (c.V1 == c.V0)
                            c.S3 = 2;
                    }
                }
            }
            c.S0 = c.A0 & 0x0000FFFF;
            c.V0 = 33128;
            c.A0 = c.S0;
            // Code 33128 also skips the two string bytes after it.
            if (c.S0 == c.V0)
                c.S1 += 2;
            // Address 2147745792 - 14336 = 2147731456 holds the glyph routine's address; it is
            // called with A0 = code and A1 = 1, and its V0 result is the glyph base kept in T1.
            c.V0 = 2147745792;
            c.V0 = _p.ReadU32(c.V0 - 14336);
            c.A1 = 1;
            c.RA = 2149326808;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088;
            c.V1 = 16;
            // For code 33088 nothing is shifted. Otherwise, while byte 0 is zero in all 16 rows,
            // every row's bytes 1 to 5 move down one place and byte 5 becomes zero.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.T0 = 0;
                if (c.A0 == c.T2)
                    break;
                c.A1 = c.T1;
                // Counts rows from the top whose first byte is zero; T0 reaches 16 only when that
                // whole column is zero.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = _p.ReadU8(c.A1);
                    if (c.V0 != 0)
                        break;
                    c.T0 += 1;
                    c.V0 = (int)c.T0 < 16 ? 1u : 0u;
                    c.A1 += 6;
                    if (c.V0 == 0)
                        break;
                }
                if (c.T0 != c.V1)
                {
                    c.T0 = 0;
                    break;
                }
                c.T0 = 0;
                c.A3 = 0;
                // Row r starts at T1 + 6r.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A2 = c.T1 + c.A3;
                    c.A1 = 0;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = _p.ReadU8(c.A2 + 1);
                        c.A1 += 1;
                        _p.WriteU8(c.A2, (byte)c.V0);
                        c.V0 = (int)c.A1 < 5 ? 1u : 0u;
                        c.A2 += 1;
                        if (c.V0 == 0)
                            break;
                    }
                    _p.WriteU8(c.A2, 0);
                    c.T0 += 1;
                    c.V0 = (int)c.T0 < 16 ? 1u : 0u;
                    c.A3 += 6;
                    if (c.V0 == 0)
                        break;
                }
            }
            c.T0 = 0;
            c.A0 = 0;
            c.A2 = 0;
            // A0 becomes the largest column index, 0 to 5, holding a nonzero byte in any row, and
            // stays 0 for an all-zero glyph.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0;
                c.V1 = c.A2;
                c.V0 = c.V1 + c.A1;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.T1 + c.V0;
                    c.V0 = _p.ReadU8(c.V0);
                    if (c.V0 != 0 && (int)c.A0 < (int)c.A1)
                        c.A0 = c.A1;
                    c.A1 += 1;
                    c.V0 = (int)c.A1 < 6 ? 1u : 0u;
                    if (c.V0 == 0)
                        break;
                    c.V0 = c.V1 + c.A1;
                }
                c.T0 += 1;
                c.V0 = (int)c.T0 < 16 ? 1u : 0u;
                c.A2 += 6;
                if (c.V0 == 0)
                    break;
            }
            // Tests the high nibble of column A0 in every row; T0 stops below 16 if any row has it
            // set.
            c.T0 = 0;
            c.V1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;
                c.V0 = _p.ReadU8(c.V0);
                c.V0 &= 240;
                if (c.V0 != 0)
                    break;
                c.T0 += 1;
                c.V0 = (int)c.T0 < 16 ? 1u : 0u;
                c.V1 += 6;
                if (c.V0 == 0)
                    break;
            }
            // Width in bytes is A0, plus one if that high nibble is set somewhere, plus one more
            // while still below 6. Example: column 3 with a high nibble set gives 4, then 5.
            c.V0 = 16;
            if (c.T0 != c.V0)
                c.A0 += 1;
            c.V0 = (int)c.A0 < 6 ? 1u : 0u;
            c.T0 = 0;
            if (c.V0 != 0)
                c.A0 += 1;
            // A1 is the row offset, growing by the low 16 bits of the fourth argument after each
            // row.
            c.A3 = c.S5 & 0x0000FFFF;
            c.A1 = 0;
            // Each pass copies one 6-byte glyph row to S4 + *S2 + A1, rereading the 16-bit
            // position for every row, while T1 moves through the glyph 6 bytes at a time.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = _p.ReadU8(c.T1);
                c.T1 += 1;
                c.V0 = _p.ReadU16(c.S2);
                c.T0 += 1;
                c.V0 = c.V0 + c.A1;
                c.A2 = c.S4 + c.V0;
                _p.WriteU8(c.A2, (byte)c.V1);
                c.A2 += 1;
                c.V0 = _p.ReadU8(c.T1);
                c.T1 += 1;
                c.A1 = c.A1 + c.A3;
                _p.WriteU8(c.A2, (byte)c.V0);
                c.A2 += 1;
                c.V0 = _p.ReadU8(c.T1);
                c.T1 += 1;
                _p.WriteU8(c.A2, (byte)c.V0);
                c.A2 += 1;
                c.V0 = _p.ReadU8(c.T1);
                c.T1 += 1;
                _p.WriteU8(c.A2, (byte)c.V0);
                c.A2 += 1;
                c.V0 = _p.ReadU8(c.T1);
                c.T1 += 1;
                _p.WriteU8(c.A2, (byte)c.V0);
                c.V0 = _p.ReadU8(c.T1);
                _p.WriteU8(c.A2 + 1, (byte)c.V0);
                c.V0 = (int)c.T0 < 16 ? 1u : 0u;
                c.T1 += 1;
                if (c.V0 == 0)
                    break;
            }
            // V0 returns the string pointer past the consumed bytes, and the position grows by the
            // width plus S3, stored back as 16 bits.
            c.V0 = c.S1;
            c.V1 = _p.ReadU16(c.S2);
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            _p.WriteU16(c.S2, (ushort)c.V1);
            // Restores RA and the saved registers from the frame and pops it.
            c.RA = _p.ReadU32(c.SP + 40);
            c.S5 = _p.ReadU32(c.SP + 36);
            c.S4 = _p.ReadU32(c.SP + 32);
            c.S3 = _p.ReadU32(c.SP + 28);
            c.S2 = _p.ReadU32(c.SP + 24);
            c.S1 = _p.ReadU32(c.SP + 20);
            c.S0 = _p.ReadU32(c.SP + 16);
            c.SP += 48;
        }
    }
}
