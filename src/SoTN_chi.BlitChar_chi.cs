/*
 * Draws one character from a byte string into a pixel buffer and advances a 16-bit cursor by the
 * character's measured width. ASCII letters and space become two-byte codes, and any other byte is
 * read with the next one as a two-byte code, high byte first. The code goes to a routine whose
 * address is stored at 0x8003C800, and that routine returns a glyph buffer of 16 rows of 6 bytes.
 * The glyph is shifted left until its first column holds data, its used width is measured, and its
 * rows are copied to the destination at the cursor offset. A0 holds the string pointer, A1 the
 * cursor's address, A2 the destination base and A3 the row pitch, and V0 returns the next string
 * position.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_chi {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlitChar_chi(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // S0–S5 and RA are saved here and restored before returning, so the caller sees them
        // unchanged.
        c.SP -= 48;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 32, c.S4);
        c.S4 = c.A2;
        mem.WriteU32(c.SP + 40, c.RA);
        mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 16, c.S0);
        c.A0 = mem.ReadU8(c.S1);
        c.S1 += 1;
        c.S3 = 0;
        // Unsigned comparison: bytes below 97 wrap to huge values, so only 97..122 pass.
        c.V0 = c.A0 - 97;
        c.V0 = (uint)(c.V0 < 26 ? 1 : 0);
        c.S5 = c.A3;
        if (c.V0 != 0) {
            // For 'a' (97) this wraps negative, and the 16-bit mask applied later leaves 33409.
            c.A0 -= 32224;
        } else {
            c.V0 = c.A0 - 65;
            c.V0 &= 65535;
            c.V0 = (uint)(c.V0 < 26 ? 1 : 0);
            c.V1 = c.A0 & 65535;
            if (c.V0 != 0) {
                // For 'A' (65) the masked result is 33376.
                c.A0 -= 32225;
            } else {
                c.V0 = 32u;
                bool isSpace = c.V1 == c.V0;
                c.V0 = c.A0 << 8;
                if (isSpace) {
                    c.A0 = 33088;
                    // S3 adds two extra units to the cursor advance for a space.
                    c.S3 = 2;
                } else {
                    c.V1 = mem.ReadU8(c.S1);
                    c.A0 = c.V1 | c.V0;
                    c.V1 = c.A0 & 65535;
                    c.V0 = 33088;
                    c.S1 += 1;
                    // A two-byte code equal to the space code gets the same extra advance.
                    if (c.V1 == c.V0) {
                        c.S3 = 2;
                    }
                }
            }
        }
        c.S0 = c.A0 & 65535;
        c.V0 = 33128;
        c.A0 = c.S0;
        // After code 33128, two further string bytes are skipped.
        if (c.S0 == c.V0) {
            c.S1 += 2;
        }
        // 0x80040000 − 14336 = 0x8003C800, which holds the target address. The call gets the code
        // in A0 and 1 in A1.
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14336);
        c.A1 = 1;
        c.RA = 2149203312u;
        Dispatcher.Call(c, m, c.V0);
        // T1 points at the glyph buffer, laid out as 16 rows with a 6-byte stride.
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 33088;
        c.V1 = 16;
        while (true) {
            Interrupts.Poll(c, m);
            // A space is never trimmed.
            if (c.A0 == c.T2) {
                c.T0 = 0;
                break;
            }
            c.T0 = 0;
            c.A1 = c.T1;
            bool columnUsed = false;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A1);
                if (c.V0 != 0) {
                    columnUsed = true;
                    break;
                }
                c.T0 += 1;
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 += 6;
            }
            if (!columnUsed) {
                c.A1 += 6;
            }
            // T0 reaches 16 only when column 0 is empty in every row. Any data there ends the
            // trimming.
            if (c.T0 != c.V1) {
                c.T0 = 0;
                break;
            }
            // Each row is shifted left one byte: bytes 1..5 move to 0..4 and byte 5 is cleared.
            // Then column 0 is tested again.
            c.T0 = 0;
            c.A3 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                c.A2 = c.T1 + c.A3;
                c.A1 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A2 + 1);
                    c.A1 += 1;
                    mem.WriteU8(c.A2, (byte)c.V0);
                    c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A2 += 1;
                }
                c.A2 += 1;
                mem.WriteU8(c.A2, (byte)0);
                c.T0 += 1;
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A3 += 6;
            }
            c.A3 += 6;
        }
        c.T0 = 0;
        c.A0 = 0;
        c.A2 = 0;
        // A0 ends as the highest column index holding a nonzero byte in any row. It stays 0 if
        // none does.
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0;
            c.V1 = c.A2;
            c.V0 = c.V1 + c.A1;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V0;
                c.V0 = mem.ReadU8(c.V0);
                bool pixelSet = c.V0 != 0;
                c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
                if (pixelSet && c.V0 != 0) {
                    c.A0 = c.A1;
                }
                c.A1 += 1;
                c.V0 = (uint)((int)c.A1 < 6 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.V1 + c.A1;
            }
            c.V0 = c.V1 + c.A1;
            c.T0 += 1;
            c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A2 += 6;
        }
        c.A2 += 6;
        c.T0 = 0;
        c.V1 = c.A0;
        bool highBitsSet = false;
        // Checks whether that rightmost column has any of its high four bits set in some row.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V1;
            c.V0 = mem.ReadU8(c.V0);
            c.V0 &= 240;
            highBitsSet = c.V0 != 0;
            c.V0 = 16;
            if (highBitsSet) {
                break;
            }
            c.T0 += 1;
            c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.V1 += 6;
        }
        if (!highBitsSet) {
            c.V1 += 6;
        }
        // Example: rightmost column 3 with high bits set gives 4, and the next step gives 5.
        c.V0 = 16;
        if (c.T0 != c.V0) {
            c.A0 += 1;
        }
        // Widths below 6 get one column of spacing, so the advance never exceeds 6 here.
        c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
        c.T0 = 0;
        if (c.V0 != 0) {
            c.A0 += 1;
        }
        c.A3 = c.S5 & 65535;
        c.A1 = 0;
        // Row r goes to destination + cursor + r·pitch. The cursor is reread for each row, and all
        // 6 bytes are copied.
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.T1);
            c.T1 += 1;
            c.V0 = mem.ReadU16(c.S2);
            c.T0 += 1;
            c.V0 = c.V0 + c.A1;
            c.A2 = c.S4 + c.V0;
            mem.WriteU8(c.A2, (byte)c.V1);
            c.A2 += 1;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 += 1;
            c.A1 = c.A1 + c.A3;
            mem.WriteU8(c.A2, (byte)c.V0);
            c.A2 += 1;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 += 1;
            mem.WriteU8(c.A2, (byte)c.V0);
            c.A2 += 1;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 += 1;
            mem.WriteU8(c.A2, (byte)c.V0);
            c.A2 += 1;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 += 1;
            mem.WriteU8(c.A2, (byte)c.V0);
            c.V0 = mem.ReadU8(c.T1);
            mem.WriteU8(c.A2 + 1, (byte)c.V0);
            c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
            c.T1 += 1;
            if (c.V0 == 0) {
                break;
            }
        }
        // The returned string pointer is positioned after this character, including any skipped
        // bytes.
        c.V0 = c.S1;
        c.V1 = mem.ReadU16(c.S2);
        // The cursor advances by the measured width plus the extra space advance.
        c.A0 = c.A0 + c.S3;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S2, (ushort)c.V1);
        c.RA = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 48;
    }
}
