/*
 * Draws one character of a byte string into a 16-row pixel buffer and moves a 16-bit horizontal
 * cursor forward by the glyph's measured width. It reads one or two bytes from the string in A0
 * and turns them into a 16-bit character code. It then gets that code's glyph from an indirectly
 * called routine, trims blank leading columns and measures the width. Finally it copies 16 rows of
 * 6 bytes into the destination A2 at the cursor stored at A1, stepping by the row pitch in A3. The
 * advanced string pointer is returned in V0.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_top
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlitChar_top(CpuContext c, IMemory m)
    {
        var t = (PSMemory)m;
        // The callee-saved registers are spilled to a 48-byte frame because S1, S2, S4 and S5 are
        // reused to keep the string pointer, cursor address, destination and pitch alive across
        // the call.
        c.SP -= 48;
        t.WriteU32((c.SP + 20), c.S1);
        c.S1 = c.A0;
        t.WriteU32((c.SP + 24), c.S2);
        c.S2 = c.A1;
        t.WriteU32((c.SP + 32), c.S4);
        c.S4 = c.A2;
        t.WriteU32((c.SP + 40), c.RA);
        t.WriteU32((c.SP + 36), c.S5);
        t.WriteU32((c.SP + 28), c.S3);
        t.WriteU32((c.SP + 16), c.S0);
        // S1 moves past each consumed byte so the returned pointer lands after the character. S3
        // holds extra advance that is added at the end.
        c.A0 = t.ReadU8(c.S1);
        c.S1 += 1;
        c.S3 = 0;
        // The unsigned compare catches lowercase a–z in one test, since bytes below 97 wrap to
        // large values. For example, 'a' (97) minus 32224, masked to 16 bits, gives code 33409.
        c.V0 = (c.A0 - 97);
        c.V0 = ((c.V0 < 26) ? 1u : 0u);
        c.S5 = c.A3;
        if (c.V0 != 0) {
            c.A0 = (c.A0 - 32224);
        }
        else {
            // Uppercase A–Z uses a constant one larger, so 'A' (65) becomes 33376 after masking.
            c.V0 = (c.A0 - 65);
            c.V0 &= 65535;
            c.V0 = ((c.V0 < 26) ? 1u : 0u);
            c.V1 = c.A0 & 65535;
            if (c.V0 != 0) {
                c.A0 = (c.A0 - 32225);
            }
            else {
                // A space becomes code 33088 and gets 2 extra units of advance through S3. The
                // shifted value left in V0 is not used.
                c.V0 = 32;
                if (c.V1 == c.V0) {
                    c.V0 = c.A0 << 8;
                    c.A0 = 33088;
                    c.S3 = 2;
                }
                else {
                    // Any other byte is the high half of a two-byte code whose low half is the
                    // next string byte. A pair equal to 33088 gets the same extra advance as a
                    // space.
                    c.V0 = c.A0 << 8;
                    c.V1 = t.ReadU8(c.S1);
                    c.A0 = (c.V1 | c.V0);
                    c.V1 = c.A0 & 65535;
                    c.V0 = 33088;
                    c.S1 += 1;
                    if (c.V1 == c.V0) {
                        c.S3 = 2;
                    }
                }
            }
        }
        // Code 33128 consumes two more string bytes beyond the character itself, but the glyph
        // lookup still uses that code.
        c.S0 = c.A0 & 65535;
        c.V0 = 33128;
        if (c.S0 != c.V0) {
            c.A0 = c.S0;
        }
        else {
            c.A0 = c.S0;
            c.S1 += 2;
        }
        // Loads a routine address from a fixed memory word and calls it with the code in A0 and 1
        // in A1. Its V0 result is used below as a glyph of 16 rows, 6 bytes each.
        c.V0 = 2147745792;
        c.V0 = t.ReadU32((c.V0 - 14336));
        c.A1 = 1;
        c.RA = 2149266732;
        Dispatcher.Call(c, m, c.V0);
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 33088;
        c.V1 = 16;
        // Left-trims the glyph: while byte 0 of all 16 rows is zero, every row shifts one byte
        // left. Code 33088 skips trimming entirely.
        while (true) {
            Interrupts.Poll(c, m);
            if (c.A0 == c.T2) {
                c.T0 = 0;
                break;
            }
            c.T0 = 0;
            c.A1 = c.T1;
            // Counts rows from the top whose first byte is zero. Reaching 16 means the whole first
            // column is blank.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = t.ReadU8(c.A1);
                if (c.V0 != 0) {
                    break;
                }
                c.T0 += 1;
                c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A1 += 6;
                    break;
                }
                c.A1 += 6;
            }
            if (c.T0 != c.V1) {
                c.T0 = 0;
                break;
            }
            c.T0 = 0;
            c.A3 = 0;
            // Moves each row's bytes 1..5 down to 0..4 and clears byte 5.
            while (true) {
                Interrupts.Poll(c, m);
                c.A2 = c.T1 + c.A3;
                c.A1 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = t.ReadU8(c.A2 + 1);
                    c.A1 += 1;
                    t.WriteU8(c.A2, (byte)c.V0);
                    c.V0 = ((int)c.A1 < 5) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A2 += 1;
                }
                c.A2 += 1;
                t.WriteU8(c.A2, (byte)0);
                c.T0 += 1;
                c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A3 += 6;
            }
            c.A3 += 6;
        }
        // Finds in A0 the highest byte index (0..5) that is non-zero in any row. It stays 0 for an
        // empty glyph.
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
                c.V0 = t.ReadU8(c.V0);
                if (c.V0 == 0) {
                    c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
                }
                else {
                    c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.A0 = c.A1;
                    }
                }
                c.A1 += 1;
                c.V0 = ((int)c.A1 < 6) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.V1 + c.A1;
            }
            c.V0 = c.V1 + c.A1;
            c.T0 += 1;
            c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A2 += 6;
        }
        c.A2 += 6;
        // Scans that rightmost column in every row for a set high nibble (mask 240). T0 below 16
        // on exit means one was found.
        c.T0 = 0;
        c.V1 = c.A0;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V1;
            c.V0 = t.ReadU8(c.V0);
            c.V0 &= 240;
            if (c.V0 != 0) {
                c.V0 = 16;
                break;
            }
            c.V0 = 16;
            c.T0 += 1;
            c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V1 += 6;
                c.V0 = 16;
                break;
            }
            c.V1 += 6;
        }
        // The width is the rightmost index plus 1, plus 1 more if its high nibble is used, then
        // plus 1 gap while still under 6. For example, index 3 with a high nibble gives 3→4→5, and
        // index 5 without one gives 6.
        if (c.T0 == c.V0) {
            c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
        }
        else {
            c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
            c.A0 += 1;
            c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
        }
        if (c.V0 == 0) {
            c.T0 = 0;
        }
        else {
            c.T0 = 0;
            c.A0 += 1;
        }
        // Copies the 16 rows to the destination at the current cursor. The cursor word is reread
        // for each row, and A1 adds the 16-bit pitch per row.
        c.A3 = c.S5 & 65535;
        c.A1 = 0;
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = t.ReadU8(c.T1);
            c.T1 += 1;
            c.V0 = t.ReadU16(c.S2);
            c.T0 += 1;
            c.V0 += c.A1;
            c.A2 = c.S4 + c.V0;
            t.WriteU8(c.A2, (byte)c.V1);
            c.A2 += 1;
            c.V0 = t.ReadU8(c.T1);
            c.T1 += 1;
            c.A1 += c.A3;
            t.WriteU8(c.A2, (byte)c.V0);
            c.A2 += 1;
            c.V0 = t.ReadU8(c.T1);
            c.T1 += 1;
            t.WriteU8(c.A2, (byte)c.V0);
            c.A2 += 1;
            c.V0 = t.ReadU8(c.T1);
            c.T1 += 1;
            t.WriteU8(c.A2, (byte)c.V0);
            c.A2 += 1;
            c.V0 = t.ReadU8(c.T1);
            c.T1 += 1;
            t.WriteU8(c.A2, (byte)c.V0);
            c.V0 = t.ReadU8(c.T1);
            t.WriteU8((c.A2 + 1), (byte)c.V0);
            c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.T1 += 1;
        }
        c.T1 += 1;
        // Returns the advanced string pointer and adds the width plus S3 to the cursor. An
        // all-zero blank glyph advances by 1 + 2 = 3.
        c.V0 = c.S1;
        c.V1 = t.ReadU16(c.S2);
        c.A0 += c.S3;
        c.V1 = c.V1 + c.A0;
        t.WriteU16(c.S2, (ushort)c.V1);
        // Restores the registers saved on entry and pops the frame.
        c.RA = t.ReadU32((c.SP + 40));
        c.S5 = t.ReadU32((c.SP + 36));
        c.S4 = t.ReadU32((c.SP + 32));
        c.S3 = t.ReadU32((c.SP + 28));
        c.S2 = t.ReadU32((c.SP + 24));
        c.S1 = t.ReadU32((c.SP + 20));
        c.S0 = t.ReadU32((c.SP + 16));
        c.SP += 48;
    }
}
