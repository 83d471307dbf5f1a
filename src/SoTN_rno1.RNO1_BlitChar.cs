/*
 * Draws one character of a byte string into a destination buffer and moves the string pointer and
 * a 16-bit pen position forward. RNO1_BlitChar turns the next one or two string bytes into a
 * 16-bit code. It then calls a routine whose address is stored in memory to get a glyph buffer of
 * 16 rows of 6 bytes for that code. Next it trims blank leading byte columns, measures the
 * remaining width and copies all 96 bytes out. Arguments arrive in MIPS registers: A0 is the
 * string pointer, A1 the address of the pen position, A2 the destination base and A3 the row
 * stride; V0 returns the pointer past the consumed bytes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno1 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_BlitChar(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException unless m is a PSMemory.
        PSMemory pm = (PSMemory)m;
        // The 48-byte frame holds saved S0–S5 and RA, which are restored at the end. S1–S5 take
        // over the four arguments so they survive the dispatched call.
        c.SP = c.SP - 48u;
        pm.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        pm.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A1;
        pm.WriteU32(c.SP + 32u, c.S4);
        pm.WriteU32(c.SP + 40u, c.RA);
        c.S4 = c.A2;
        pm.WriteU32(c.SP + 36u, c.S5);
        pm.WriteU32(c.SP + 28u, c.S3);
        pm.WriteU32(c.SP + 16u, c.S0);
        c.A0 = pm.ReadU8(c.S1);

        c.S1 = c.S1 + 1u;
        c.S3 = 0u;
        // The unsigned subtract-and-compare tests 97..122 in one step, because bytes below 97 wrap
        // to huge values. A lowercase letter maps to a code modulo 65536, e.g. 'a' gives
        // 97−32224+65536 = 33409.
        c.V0 = c.A0 - 97u;
        c.V0 = c.V0 < 26u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.S5 = c.A3;
        } else {
            c.S5 = c.A3;
            c.A0 = c.A0 - 32224u;
            goto lbl1;
        }
        // An uppercase letter is offset by one more, e.g. 'A' gives 65−32225+65536 = 33376.
        c.V0 = c.A0 - 65u;
        c.V0 = c.V0 & 65535u;
        c.V0 = c.V0 < 26u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V1 = c.A0 & 65535u;
        } else {
            c.V1 = c.A0 & 65535u;
            c.A0 = c.A0 - 32225u;
            goto lbl1;
        }
        // A single byte 32 becomes code 33088, and S3 = 2 adds two extra units of advance.
        c.V0 = 32u;
        if (c.V1 != c.V0) {
            c.V0 = c.A0 << 8;
        } else {
            c.V0 = c.A0 << 8;
            c.A0 = 33088u;
            goto lbl0;
        }
        // Any other byte is the high half of a two-byte code, and the next byte supplies the low
        // half. A pair equal to 33088 also gets S3 = 2.
        c.V1 = pm.ReadU8(c.S1);
        c.A0 = c.V1 | c.V0;
        c.V1 = c.A0 & 65535u;
        c.V0 = 33088u;
        if (c.V1 != c.V0) {
            c.S1 = c.S1 + 1u;
            goto lbl1;
        }
        c.S1 = c.S1 + 1u;
        lbl0:;
        c.S3 = 2u;
        lbl1:;

        c.S0 = c.A0 & 65535u;
        // Code 33128 consumes two further string bytes beyond those already read.
        c.V0 = 33128u;
        if (c.S0 != c.V0) {
            c.A0 = c.S0;
        } else {
            c.A0 = c.S0;
            c.S1 = c.S1 + 2u;
        }
        // The called routine receives the code in A0 and 1 in A1, and its V0 is used as the glyph
        // buffer address.
        c.V0 = 2147745792u;
        c.V0 = pm.ReadU32(c.V0 - 14336u);
        c.A1 = 1u;
        c.RA = 2149248744u;
        Dispatcher.Call(c, m, c.V0);
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 33088u;

        // Unless the code is 33088, byte column 0 is dropped while it is zero in all 16 rows. Each
        // row shifts left one byte and its last byte is cleared, then the check repeats.
        c.V1 = 16u;
        while (true) {
            Interrupts.Poll(c, m);
            if (c.A0 == c.T2) {
                c.T0 = 0u;
                break;
            }
            c.T0 = 0u;
            c.A1 = c.T1;

            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = pm.ReadU8(c.A1);
                if (c.V0 != 0u) {
                    goto lbl2;
                }
                c.T0 = c.T0 + 1u;
                c.V0 = (int)c.T0 < 16 ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.A1 = c.A1 + 6u;
            }
            c.A1 = c.A1 + 6u;
            lbl2:;
            // T0 reaching 16 means every row's first byte was zero, so the shift runs.
            if (c.T0 != c.V1) {
                c.T0 = 0u;
                break;
            }
            c.T0 = 0u;
            c.A3 = 0u;

            while (true) {
                Interrupts.Poll(c, m);
                c.A2 = c.T1 + c.A3;
                c.A1 = 0u;

                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = pm.ReadU8(c.A2 + 1u);
                    c.A1 = c.A1 + 1u;
                    pm.WriteU8(c.A2, (byte)c.V0);
                    c.V0 = (int)c.A1 < 5 ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
                pm.WriteU8(c.A2, (byte)0);
                c.T0 = c.T0 + 1u;

                c.V0 = (int)c.T0 < 16 ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.A3 = c.A3 + 6u;
            }
            c.A3 = c.A3 + 6u;
        }
        // A0 becomes the highest column index (0–5) holding a nonzero byte in any row, or 0 if the
        // buffer is blank.
        c.T0 = 0u;
        c.A0 = 0u;
        c.A2 = 0u;

        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0u;

            c.V1 = c.A2;
            c.V0 = c.V1 + c.A1;

            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V0;
                c.V0 = pm.ReadU8(c.V0);
                if (c.V0 == 0u) {
                    c.V0 = (int)c.A0 < (int)c.A1 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.A0 < (int)c.A1 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.A0 = c.A1;
                    }
                }
                c.A1 = c.A1 + 1u;
                c.V0 = (int)c.A1 < 6 ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = c.V1 + c.A1;
            }

            c.V0 = c.V1 + c.A1;
            c.T0 = c.T0 + 1u;

            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0u) {
                break;
            }
            c.A2 = c.A2 + 6u;
        }

        c.A2 = c.A2 + 6u;
        c.T0 = 0u;
        c.V1 = c.A0;

        // This scans the high nibble of column A0 down the rows; T0 stops below 16 at the first
        // row where it is set.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V1;
            c.V0 = pm.ReadU8(c.V0);
            c.V0 = c.V0 & 240u;
            if (c.V0 != 0u) {
                c.V0 = 16u;
                goto lbl3;
            }
            c.V0 = 16u;
            c.T0 = c.T0 + 1u;

            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0u) {
                break;
            }
            c.V1 = c.V1 + 6u;
        }

        c.V1 = c.V1 + 6u;
        c.V0 = 16u;
        lbl3:;
        // The width is the column index, plus 1 if a high nibble was found, plus 1 more if still
        // below 6. For example, index 3 with a high nibble gives 5 and without gives 4; index 5
        // with one gives 6.
        if (c.T0 == c.V0) {
            c.V0 = (int)c.A0 < 6 ? 1u : 0u;
        } else {
            c.V0 = (int)c.A0 < 6 ? 1u : 0u;
            c.A0 = c.A0 + 1u;
            c.V0 = (int)c.A0 < 6 ? 1u : 0u;
        }
        if (c.V0 == 0u) {
            c.T0 = 0u;
        } else {
            c.T0 = 0u;
            c.A0 = c.A0 + 1u;
        }

        // Row r is written to A2 + pen + r*stride, and only the low 16 bits of the stride are
        // used.
        c.A3 = c.S5 & 65535u;
        c.A1 = 0u;

        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = pm.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;

            c.V0 = pm.ReadU16(c.S2);
            c.T0 = c.T0 + 1u;

            c.V0 = c.V0 + c.A1;
            c.A2 = c.S4 + c.V0;
            pm.WriteU8(c.A2, (byte)c.V1);

            c.A2 = c.A2 + 1u;
            c.V0 = pm.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;

            c.A1 = c.A1 + c.A3;
            pm.WriteU8(c.A2, (byte)c.V0);

            c.A2 = c.A2 + 1u;
            c.V0 = pm.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;

            pm.WriteU8(c.A2, (byte)c.V0);

            c.A2 = c.A2 + 1u;
            c.V0 = pm.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;

            pm.WriteU8(c.A2, (byte)c.V0);

            c.A2 = c.A2 + 1u;
            c.V0 = pm.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;

            pm.WriteU8(c.A2, (byte)c.V0);

            c.V0 = pm.ReadU8(c.T1);
            pm.WriteU8(c.A2 + 1u, (byte)c.V0);

            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0u) {
                break;
            }
            c.T1 = c.T1 + 1u;
        }

        c.T1 = c.T1 + 1u;
        // V0 returns the advanced string pointer. The pen grows by the width plus S3 and is stored
        // back as 16 bits, so it wraps at 65536.
        c.V0 = c.S1;
        c.V1 = pm.ReadU16(c.S2);
        c.A0 = c.A0 + c.S3;
        c.V1 = c.V1 + c.A0;
        pm.WriteU16(c.S2, (ushort)c.V1);
        c.RA = pm.ReadU32(c.SP + 40u);
        c.S5 = pm.ReadU32(c.SP + 36u);
        c.S4 = pm.ReadU32(c.SP + 32u);
        c.S3 = pm.ReadU32(c.SP + 28u);
        c.S2 = pm.ReadU32(c.SP + 24u);
        c.S1 = pm.ReadU32(c.SP + 20u);
        c.S0 = pm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
    }
}
