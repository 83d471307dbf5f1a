/*
 * Renders one character from a byte string into a byte buffer, then advances both the string
 * pointer and a 16-bit pen offset. An ASCII letter is mapped to a two-byte code, and a space
 * becomes 33088. Any other byte is joined with the next byte as the high and low halves of a code.
 * The code goes to a routine reached through a pointer held in memory, which returns a glyph of 16
 * rows by 6 bytes. The glyph is shifted left past empty leading columns, measured, copied row by
 * row into the destination, and its width is added to the offset, while V0 returns the advanced
 * string pointer.
 */
namespace Recompiled;

public static partial class SoTN_rno2
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO2_BlitChar(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory p = (ZalriVel.Runtime.Memory.PSMemory)m;
        // The 48-byte frame saves S0–S5 and RA, which are all restored at the end. The arguments
        // are kept as S1 (string), S2 (address of the u16 offset), S4 (destination base) and S5
        // (row stride).
        c.SP = c.SP - 48u;
        p.WriteU32((c.SP + 20u), c.S1);
        c.S1 = c.A0;
        p.WriteU32((c.SP + 24u), c.S2);
        c.S2 = c.A1;
        p.WriteU32((c.SP + 32u), c.S4);
        c.S4 = c.A2;
        p.WriteU32((c.SP + 40u), c.RA);
        p.WriteU32((c.SP + 36u), c.S5);
        p.WriteU32((c.SP + 28u), c.S3);
        p.WriteU32((c.SP + 16u), c.S0);
        c.A0 = p.ReadU8(c.S1);
        c.S1 = c.S1 + 1u;
        c.S3 = 0u;
        // The unsigned subtract-and-compare tests the range 97..122 in one step, because bytes
        // below 97 wrap to huge values.
        c.V0 = c.A0 - 97u;
        c.V0 = c.V0 < 26u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.S5 = c.A3;
        }
        else {
            c.S5 = c.A3;
            // Worked: 'a' is 97, and 97 - 32224 masked to 16 bits at the label gives 33409; 'z'
            // gives 33434.
            c.A0 = c.A0 - 32224u;
            goto L_80071D1C;
        }
        c.V0 = c.A0 - 65u;
        c.V0 = c.V0 & 65535u;
        c.V0 = c.V0 < 26u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V1 = c.A0 & 65535u;
        }
        else {
            c.V1 = c.A0 & 65535u;
            // Worked: 'A' is 65, and 65 - 32225 masked to 16 bits gives 33376.
            c.A0 = c.A0 - 32225u;
            goto L_80071D1C;
        }
        c.V0 = 32u;
        if (c.V1 != c.V0) {
            c.V0 = c.A0 << 8;
        }
        else {
            // A space needs no second byte, and setting S3 = 2 adds two extra units to the advance
            // at the end.
            c.V0 = c.A0 << 8;
            c.A0 = 33088u;
            goto L_80071D18;
        }
        // Any other byte is the high byte, and the following byte completes the code and is
        // consumed too. A two-byte code equal to 33088 gets the same extra advance as a space.
        c.V1 = p.ReadU8(c.S1);
        c.A0 = c.V1 | c.V0;
        c.V1 = c.A0 & 65535u;
        c.V0 = 33088u;
        if (c.V1 != c.V0) {
            c.S1 = c.S1 + 1u;
            goto L_80071D1C;
        }
        c.S1 = c.S1 + 1u;
    L_80071D18:
        c.S3 = 2u;
    L_80071D1C:
        c.S0 = c.A0 & 65535u;
        c.V0 = 33128u;
        // For code 33128 the string pointer skips two more bytes beyond the code itself.
        if (c.S0 != c.V0) {
            c.A0 = c.S0;
        }
        else {
            c.A0 = c.S0;
            c.S1 = c.S1 + 2u;
        }
        // The target is the word at 2147745792 - 14336. It receives the code in A0 and 1 in A1,
        // and its V0 becomes the glyph address in T1, read as rows of 6 bytes.
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14336u);
        c.A1 = 1u;
        c.RA = 2149305324u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 33088u;
        c.V1 = 16u;
        // Left-justifies the glyph, which a space code skips. Otherwise, while byte 0 of all 16
        // rows is zero, each row's bytes 1..5 move down one place and byte 5 is cleared.
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            if (c.A0 == c.T2) {
                c.T0 = 0u;
                break;
            }
            c.T0 = 0u;
            c.A1 = c.T1;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.A1);
                if (c.V0 != 0u) {
                    goto L_80071DA8;
                }
                c.T0 = c.T0 + 1u;
                c.V0 = (int)c.T0 < 16 ? 1u : 0u;
                if (c.V0 == 0u) {
                    goto L_80071D94;
                }
                c.A1 = c.A1 + 6u;
            } while(true);
            L_80071D94:
            c.A1 = c.A1 + 6u;
            // T0 reaches 16 only when no row had a nonzero first byte, and any nonzero first byte
            // ends the justification.
            L_80071DA8:
            if (c.T0 != c.V1) {
                c.T0 = 0u;
                break;
            }
            c.T0 = 0u;
            c.A3 = 0u;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = c.T1 + c.A3;
                c.A1 = 0u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = p.ReadU8(c.A2 + 1u);
                    c.A1 = c.A1 + 1u;
                    p.WriteU8(c.A2, (byte)c.V0);
                    c.V0 = (int)c.A1 < 5 ? 1u : 0u;
                    if (c.V0 == 0u) {
                        goto L_80071DEC;
                    }
                    c.A2 = c.A2 + 1u;
                } while(true);
                L_80071DEC:
                c.A2 = c.A2 + 1u;
                p.WriteU8(c.A2, (byte)0);
                c.T0 = c.T0 + 1u;
                c.V0 = (int)c.T0 < 16 ? 1u : 0u;
                if (c.V0 == 0u) {
                    goto L_80071E18;
                }
                c.A3 = c.A3 + 6u;
            } while(true);
            L_80071E18:
            c.A3 = c.A3 + 6u;
        } while(true);
        // Finds in A0 the highest column index 0..5 that holds a nonzero byte in any row; a fully
        // blank glyph leaves A0 at 0.
        c.T0 = 0u;
        c.A0 = 0u;
        c.A2 = 0u;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = 0u;
            c.V1 = c.A2;
            c.V0 = c.V1 + c.A1;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V0;
                c.V0 = p.ReadU8(c.V0);
                if (c.V0 == 0u) {
                    c.V0 = (int)c.A0 < (int)c.A1 ? 1u : 0u;
                    goto L_80071E70;
                }
                c.V0 = (int)c.A0 < (int)c.A1 ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.A0 = c.A1;
                }
            L_80071E70:
                c.A1 = c.A1 + 1u;
                c.V0 = (int)c.A1 < 6 ? 1u : 0u;
                if (c.V0 == 0u) {
                    goto L_80071EB0;
                }
                c.V0 = c.V1 + c.A1;
            } while(true);
            L_80071EB0:
            c.V0 = c.V1 + c.A1;
            c.T0 = c.T0 + 1u;
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0u) {
                goto L_80071EE0;
            }
            c.A2 = c.A2 + 6u;
        } while(true);
        L_80071EE0:
        c.A2 = c.A2 + 6u;
        // Checks the upper nibble of column A0 across all rows, and T0 ends at 16 only if every
        // one is zero.
        c.T0 = 0u;
        c.V1 = c.A0;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V1;
            c.V0 = p.ReadU8(c.V0);
            c.V0 = c.V0 & 240u;
            if (c.V0 != 0u) {
                c.V0 = 16u;
                goto L_80071F50;
            }
            c.V0 = 16u;
            c.T0 = c.T0 + 1u;
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0u) {
                goto L_80071F40;
            }
            c.V1 = c.V1 + 6u;
        } while(true);
        L_80071F40:
        c.V1 = c.V1 + 6u;
        c.V0 = 16u;
    // Worked: with A0 = 3 the width becomes 4 when those nibbles are all zero and 5 otherwise. The
    // result never exceeds 6, so A0 = 5 gives 6 either way.
    L_80071F50:
        if (c.T0 == c.V0) {
            c.V0 = (int)c.A0 < 6 ? 1u : 0u;
        }
        else {
            c.V0 = (int)c.A0 < 6 ? 1u : 0u;
            c.A0 = c.A0 + 1u;
            c.V0 = (int)c.A0 < 6 ? 1u : 0u;
        }
        if (c.V0 == 0u) {
            c.T0 = 0u;
        }
        else {
            c.T0 = 0u;
            c.A0 = c.A0 + 1u;
        }
        // Each row lands stride bytes after the previous one, starting at the destination base
        // plus the current u16 offset. All 6 bytes are copied, trailing zeros included.
        c.A3 = c.S5 & 65535u;
        c.A1 = 0u;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = p.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            c.V0 = p.ReadU16(c.S2);
            c.T0 = c.T0 + 1u;
            c.V0 = c.V0 + c.A1;
            c.A2 = c.S4 + c.V0;
            p.WriteU8(c.A2, (byte)c.V1);
            c.A2 = c.A2 + 1u;
            c.V0 = p.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            c.A1 = c.A1 + c.A3;
            p.WriteU8(c.A2, (byte)c.V0);
            c.A2 = c.A2 + 1u;
            c.V0 = p.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            p.WriteU8(c.A2, (byte)c.V0);
            c.A2 = c.A2 + 1u;
            c.V0 = p.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            p.WriteU8(c.A2, (byte)c.V0);
            c.A2 = c.A2 + 1u;
            c.V0 = p.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            p.WriteU8(c.A2, (byte)c.V0);
            c.V0 = p.ReadU8(c.T1);
            p.WriteU8(c.A2 + 1u, (byte)c.V0);
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0u) {
                goto L_80072130;
            }
            c.T1 = c.T1 + 1u;
        } while(true);
        L_80072130:
        c.T1 = c.T1 + 1u;
        // The string pointer becomes the return value, and the offset grows by the width plus S3,
        // so a space or a 33088 code advances two more than its glyph width.
        c.V0 = c.S1;
        c.V1 = p.ReadU16(c.S2);
        c.A0 = c.A0 + c.S3;
        c.V1 = c.V1 + c.A0;
        p.WriteU16(c.S2, (ushort)c.V1);
        c.RA = p.ReadU32(c.SP + 40u);
        c.S5 = p.ReadU32(c.SP + 36u);
        c.S4 = p.ReadU32(c.SP + 32u);
        c.S3 = p.ReadU32(c.SP + 28u);
        c.S2 = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
    }
}
