/*
 * Draws one character from a byte string into a 16-row buffer and advances a 16-bit horizontal
 * cursor. BlitChar_no1 takes the string pointer in A0, the cursor's address in A1, the destination
 * base in A2 and the destination row stride in A3. It returns in V0 the string pointer past the
 * bytes it consumed. Along the way it maps the input to a 16-bit code and fetches a 16-row,
 * 6-bytes-per-row glyph through a routine whose address is read from memory. It then shifts the
 * glyph left past empty leading columns, measures its used width, copies it to the destination at
 * the cursor and adds the width to the cursor; the shifting changes the fetched glyph bytes in
 * place.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;

public static partial class SoTN_no1 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BlitChar_no1(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        // Reserves a 48-byte frame for RA and S0–S5, which are restored at the end; S1, S2, S4 and
        // S5 hold the arguments across the glyph call.
        c.SP -= 48u;
        ram.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        ram.WriteU32(c.SP + 32, c.S4);
        c.S4 = c.A2;
        ram.WriteU32(c.SP + 40, c.RA);
        ram.WriteU32(c.SP + 36, c.S5);
        ram.WriteU32(c.SP + 28, c.S3);
        ram.WriteU32(c.SP + 16, c.S0);
        c.A0 = ram.ReadU8(c.S1);
        c.S1 = c.S1 + 1;
        // S3 is the extra cursor advance; it stays 0 unless the code turns out to be 33088.
        c.S3 = 0;
        // Subtracting 97 and comparing unsigned below 26 accepts only bytes 97–122, since smaller
        // bytes wrap to huge values. For example, 97 becomes 97 − 32224, which the 16-bit mask at
        // L1 turns into 33409.
        c.V0 = c.A0 - 97;
        c.V0 = (uint)(c.V0 < 26 ? 1 : 0);
        if (c.V0 == 0) {
            c.S5 = c.A3;
        } else {
            c.S5 = c.A3;
            c.A0 = c.A0 - 32224;
            goto L1;
        }
        // Same unsigned range test for bytes 65–90; 65 − 32225 masked to 16 bits gives 33376.
        c.V0 = c.A0 - 65;
        c.V0 = (c.V0 & 0xFFFF);
        c.V0 = (uint)(c.V0 < 26 ? 1 : 0);
        if (c.V0 == 0) {
            c.V1 = (c.A0 & 0xFFFF);
        } else {
            c.V1 = (c.A0 & 0xFFFF);
            c.A0 = c.A0 - 32225;
            goto L1;
        }
        // A byte of 32 maps straight to 33088 and jumps to the step that sets S3 to 2.
        c.V0 = 32;
        if (c.V1 != c.V0) {
            c.V0 = c.A0 << 8;
        } else {
            c.V0 = c.A0 << 8;
            c.A0 = 33088;
            goto L0;
        }
        // Any other byte is the high byte of a two-byte code, with the next string byte as the low
        // byte, and both are consumed. A pair equal to 33088 gets the same extra advance of 2.
        c.V1 = ram.ReadU8(c.S1);
        c.A0 = c.V1 | c.V0;
        c.V1 = (c.A0 & 0xFFFF);
        c.V0 = 33088;
        if (c.V1 != c.V0) {
            c.S1 = c.S1 + 1;
            goto L1;
        }
        c.S1 = c.S1 + 1;
        L0:
        c.S3 = 2;
        L1:
        c.S0 = (c.A0 & 0xFFFF);
        // Code 33128 also skips the two string bytes after it.
        c.V0 = 33128;
        if (c.S0 != c.V0) {
            c.A0 = c.S0;
        } else {
            c.A0 = c.S0;
            c.S1 = c.S1 + 2;
        }
        // The routine address is read from 0x8003C800 and called with the code in A0 and 1 in A1.
        // Its V0 result is used as the glyph address: 16 rows of 6 bytes.
        c.V0 = 2147745792;
        c.V0 = ram.ReadU32(c.V0 - 14336);
        c.A1 = 1;
        c.RA = 2149346364u;
        Dispatcher.Call(c, m, c.V0);
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 33088;
        c.V1 = 16;
        // Left-trims the glyph unless the code is 33088. The scan stops at the first row whose
        // byte 0 is nonzero, so T0 reaches 16 only when byte 0 of all 16 rows is zero, and only
        // then is each row shifted.
        while (true) {
            Interrupts.Poll(c, m);
            if (c.A0 == c.T2) {
                c.T0 = 0;
                break;
            }
            c.T0 = 0;
            c.A1 = c.T1;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU8(c.A1);
                if (c.V0 != 0) {
                    goto L2;
                }
                c.T0 = c.T0 + 1;
                c.V0 = (uint)((int)c.T0 < (int)16 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.A1 + 6;
            }
            c.A1 = c.A1 + 6;
            L2:
            if (c.T0 != c.V1) {
                c.T0 = 0;
                break;
            }
            c.T0 = 0;
            c.A3 = 0;
            // In each row, bytes 1–5 move to 0–4 and byte 5 is cleared; A3 steps 6 bytes per row.
            while (true) {
                Interrupts.Poll(c, m);
                c.A2 = c.T1 + c.A3;
                c.A1 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ram.ReadU8(c.A2 + 1);
                    c.A1 = c.A1 + 1;
                    ram.WriteU8(c.A2, (byte)c.V0);
                    c.V0 = (uint)((int)c.A1 < (int)5 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A2 = c.A2 + 1;
                }
                c.A2 = c.A2 + 1;
                ram.WriteU8(c.A2, (byte)0);
                c.T0 = c.T0 + 1;
                c.V0 = (uint)((int)c.T0 < (int)16 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A3 = c.A3 + 6;
            }
            c.A3 = c.A3 + 6;
        }
        // Sets A0 to the highest column index, 0–5, that holds a nonzero byte in any row; it stays
        // 0 when no column after 0 is used.
        c.T0 = 0;
        c.A0 = 0;
        c.A2 = 0;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0;
            c.V1 = c.A2;
            c.V0 = c.V1 + c.A1;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V0;
                c.V0 = ram.ReadU8(c.V0);
                if (c.V0 == 0) {
                    c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.A0 = c.A1;
                    }
                }
                c.A1 = c.A1 + 1;
                c.V0 = (uint)((int)c.A1 < (int)6 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.V1 + c.A1;
            }
            c.V0 = c.V1 + c.A1;
            c.T0 = c.T0 + 1;
            c.V0 = (uint)((int)c.T0 < (int)16 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A2 = c.A2 + 6;
        }
        c.A2 = c.A2 + 6;
        // Turns A0 into a width: the index plus 1, or plus 2 when some row has the high nibble of
        // that column set, capped at 6. Highest column 2 gives 3, or 4 with a high nibble set;
        // column 5 gives 6 either way.
        c.T0 = 0;
        c.V1 = c.A0;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V1;
            c.V0 = ram.ReadU8(c.V0);
            c.V0 = (c.V0 & 0xF0);
            if (c.V0 != 0) {
                c.V0 = 16;
                goto L3;
            }
            c.V0 = 16;
            c.T0 = c.T0 + 1;
            c.V0 = (uint)((int)c.T0 < (int)16 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.V1 = c.V1 + 6;
        }
        c.V1 = c.V1 + 6;
        c.V0 = 16;
        L3:
        if (c.T0 == c.V0) {
            c.V0 = (uint)((int)c.A0 < (int)6 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.A0 < (int)6 ? 1 : 0);
            c.A0 = c.A0 + 1;
            c.V0 = (uint)((int)c.A0 < (int)6 ? 1 : 0);
        }
        if (c.V0 == 0) {
            c.T0 = 0;
        } else {
            c.T0 = 0;
            c.A0 = c.A0 + 1;
        }
        // Writes each of the 16 rows, 6 bytes, to S4 plus the cursor value plus row times the
        // stride. The cursor is re-read for every row, and T1 steps through the glyph.
        c.A3 = c.S5 & 0xFFFF;
        c.A1 = 0;
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = ram.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            c.V0 = ram.ReadU16(c.S2);
            c.T0 = c.T0 + 1;
            c.V0 = c.V0 + c.A1;
            c.A2 = c.S4 + c.V0;
            ram.WriteU8(c.A2, (byte)c.V1);
            c.A2 = c.A2 + 1;
            c.V0 = ram.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            c.A1 = c.A1 + c.A3;
            ram.WriteU8(c.A2, (byte)c.V0);
            c.A2 = c.A2 + 1;
            c.V0 = ram.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            ram.WriteU8(c.A2, (byte)c.V0);
            c.A2 = c.A2 + 1;
            c.V0 = ram.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            ram.WriteU8(c.A2, (byte)c.V0);
            c.A2 = c.A2 + 1;
            c.V0 = ram.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            ram.WriteU8(c.A2, (byte)c.V0);
            c.V0 = ram.ReadU8(c.T1);
            ram.WriteU8(c.A2 + 1, (byte)c.V0);
            c.V0 = (uint)((int)c.T0 < (int)16 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.T1 = c.T1 + 1;
        }
        c.T1 = c.T1 + 1;
        // Returns the advanced string pointer and adds the width plus S3 to the cursor, truncated
        // to 16 bits.
        c.V0 = c.S1;
        c.V1 = ram.ReadU16(c.S2);
        c.A0 = c.A0 + c.S3;
        c.V1 = c.V1 + c.A0;
        ram.WriteU16(c.S2, (ushort)c.V1);
        c.RA = ram.ReadU32((c.SP + 40) & 0xffffffffu);
        c.S5 = ram.ReadU32((c.SP + 36) & 0xffffffffu);
        c.S4 = ram.ReadU32((c.SP + 32) & 0xffffffffu);
        c.S3 = ram.ReadU32((c.SP + 28) & 0xffffffffu);
        c.S2 = ram.ReadU32((c.SP + 24) & 0xffffffffu);
        c.S1 = ram.ReadU32((c.SP + 20) & 0xffffffffu);
        c.S0 = ram.ReadU32((c.SP + 16) & 0xffffffffu);
        c.SP = c.SP + 48u;
    }

}
