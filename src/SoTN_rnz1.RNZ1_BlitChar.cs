/*
 * Draws one character of a byte string into a row-strided buffer and advances a 16-bit pen.
 * Arguments come in registers: A0 points at the string, A1 at the pen, A2 at the destination base,
 * and A3 holds the row stride. V0 returns the string pointer past the consumed bytes. A letter or
 * space byte is first mapped to a 16-bit code, and other bytes are paired into one. A function
 * pointer read from a fixed address then turns the code into a 16-row, 6-byte-per-row glyph, which
 * is shifted left in place, measured, copied and added to the pen.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rnz1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_BlitChar(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // The 48-byte frame holds the saved S0–S5 and RA, and the epilogue restores them from the
        // same offsets, so the two must change together.
        c.SP -= 48u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 32u, c.S4);
        c.S4 = c.A2;
        mem.WriteU32(c.SP + 40u, c.RA);
        mem.WriteU32(c.SP + 36u, c.S5);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 16u, c.S0);
        // S1 walks the string, advancing once for each consumed byte, and its final value is the
        // return value.
        c.A0 = mem.ReadU8(c.S1);
        c.S1 = c.S1 + 1u;
        // S3 is extra advance added to the pen at the end, and only the space code sets it to 2.
        c.S3 = 0u;
        // Unsigned subtraction makes bytes below 'a' wrap to large values, so one compare checks
        // the range 'a'..'z'.
        c.V0 = c.A0 - 97u;
        c.V0 = unchecked((uint)(c.V0 < 26u ? 1 : 0));
        c.S5 = c.A3;
        if (c.V0 != 0u)
        {
            // Lowercase maps into a 16-bit range: 'a' (97) minus 32224, masked to 16 bits below,
            // gives 33409 (0x8281).
            c.A0 = c.A0 - 32224u;
        }
        else
        {
            c.V0 = c.A0 - 65u;
            c.V0 = c.V0 & 65535u;
            c.V0 = unchecked((uint)(c.V0 < 26u ? 1 : 0));
            c.V1 = c.A0 & 65535u;
            if (c.V0 != 0u)
            {
                // Uppercase works the same way: 'A' (65) minus 32225, masked to 16 bits, gives
                // 33376 (0x8260).
                c.A0 = c.A0 - 32225u;
            }
            else
            {
                c.V0 = 32u;
                if (c.V1 != c.V0)
                {
                    // Any other non-space byte starts a two-byte code, with the first byte high
                    // and the next byte low, so one more byte is consumed.
                    c.V0 = c.A0 << 8;
                    c.V1 = mem.ReadU8(c.S1);
                    c.A0 = c.V1 | c.V0;
                    c.V1 = c.A0 & 65535u;
                    c.V0 = 33088u;
                    c.S1 = c.S1 + 1u;
                    // A two-byte code equal to the space code also gets the extra advance of 2.
                    if (c.V1 == c.V0)
                    {
                        c.S3 = 2u;
                    }
                }
                else
                {
                    // A single space byte becomes code 33088 without reading a second byte.
                    c.V0 = c.A0 << 8;
                    c.A0 = 33088u;
                    c.S3 = 2u;
                }
            }
        }
        c.S0 = c.A0 & 65535u;
        c.V0 = 33128u;
        c.A0 = c.S0;
        // Code 33128 makes the string pointer skip two more bytes beyond those already consumed.
        if (c.S0 == c.V0)
        {
            c.S1 = c.S1 + 2u;
        }
        // Calls through the function pointer stored at 0x8003C800, with A0 holding the code and A1
        // set to 1. The V0 result is kept in T1 as the glyph base, which the loops below both read
        // and rewrite.
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14336u);
        c.A1 = 1u;
        c.RA = 2149264796u;
        Dispatcher.Call(c, mem, c.V0);
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 33088u;
        c.V1 = 16u;
        // Unless the code is the space code, this checks whether byte 0 of all 16 rows is zero. If
        // so, it shifts every row one byte left, clearing byte 5, and repeats. It stops once any
        // row has a nonzero first byte.
        while (true)
        {
            Interrupts.Poll(c, m);
            if (c.A0 == c.T2)
            {
                c.T0 = 0u;
                break;
            }
            c.T0 = 0u;
            c.A1 = c.T1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A1);
                if (c.V0 != 0u) break;
                c.T0 = c.T0 + 1u;
                c.V0 = unchecked((uint)((int)c.T0 < 16 ? 1 : 0));
                if (c.V0 == 0u)
                {
                    c.A1 = c.A1 + 6u;
                    break;
                }
                c.A1 = c.A1 + 6u;
            }
            if (c.T0 != c.V1)
            {
                c.T0 = 0u;
                break;
            }
            c.T0 = 0u;
            c.A3 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A2 = c.T1 + c.A3;
                c.A1 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A2 + 1u);
                    c.A1 = c.A1 + 1u;
                    mem.WriteU8(c.A2, unchecked((byte)c.V0));
                    c.V0 = unchecked((uint)((int)c.A1 < 5 ? 1 : 0));
                    if (c.V0 == 0u) break;
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
                mem.WriteU8(c.A2, unchecked((byte)0));
                c.T0 = c.T0 + 1u;
                c.V0 = unchecked((uint)((int)c.T0 < 16 ? 1 : 0));
                if (c.V0 == 0u) break;
                c.A3 = c.A3 + 6u;
            }
            c.A3 = c.A3 + 6u;
        }
        // Finds the highest column index (0..5) holding a nonzero byte in any row and keeps it in
        // A0. An all-zero glyph leaves A0 at 0.
        c.T0 = 0u;
        c.A0 = 0u;
        c.A2 = 0u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 0u;
            c.V1 = c.A2;
            c.V0 = c.V1 + c.A1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V0;
                c.V0 = mem.ReadU8(c.V0);
                if (c.V0 == 0u)
                {
                    c.V0 = unchecked((uint)((int)c.A0 < (int)c.A1 ? 1 : 0));
                }
                else
                {
                    c.V0 = unchecked((uint)((int)c.A0 < (int)c.A1 ? 1 : 0));
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.A1;
                    }
                }
                c.A1 = c.A1 + 1u;
                c.V0 = unchecked((uint)((int)c.A1 < 6 ? 1 : 0));
                if (c.V0 == 0u) break;
                c.V0 = c.V1 + c.A1;
            }
            c.V0 = c.V1 + c.A1;
            c.T0 = c.T0 + 1u;
            c.V0 = unchecked((uint)((int)c.T0 < 16 ? 1 : 0));
            if (c.V0 == 0u) break;
            c.A2 = c.A2 + 6u;
        }
        c.A2 = c.A2 + 6u;
        c.T0 = 0u;
        c.V1 = c.A0;
        // Searches the rows for a byte at column A0 with its high nibble set. T0 reaches 16 only
        // if no row has one.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V1;
            c.V0 = mem.ReadU8(c.V0);
            c.V0 = c.V0 & 240u;
            if (c.V0 != 0u)
            {
                c.V0 = 16u;
                break;
            }
            c.V0 = 16u;
            c.T0 = c.T0 + 1u;
            c.V0 = unchecked((uint)((int)c.T0 < 16 ? 1 : 0));
            if (c.V0 == 0u)
            {
                c.V1 = c.V1 + 6u;
                c.V0 = 16u;
                break;
            }
            c.V1 = c.V1 + 6u;
        }
        // The column index gets one more when that high nibble is used, then one more if still
        // below 6. Example: last column 3 with the nibble set gives 4, then 5. Without the nibble,
        // 3 gives 4. Column 5 with the nibble gives 6 and stops.
        if (c.T0 == c.V0)
        {
            c.V0 = unchecked((uint)((int)c.A0 < 6 ? 1 : 0));
        }
        else
        {
            c.V0 = unchecked((uint)((int)c.A0 < 6 ? 1 : 0));
            c.A0 = c.A0 + 1u;
            c.V0 = unchecked((uint)((int)c.A0 < 6 ? 1 : 0));
        }
        c.T0 = 0u;
        if (c.V0 != 0u)
        {
            c.A0 = c.A0 + 1u;
        }
        // A1 accumulates the stride, so row n lands at S4 + pen + n*stride.
        c.A3 = c.S5 & 65535u;
        c.A1 = 0u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            // The pen is reread on every row but written only after the loop, so all 16 rows share
            // one horizontal position.
            c.V0 = mem.ReadU16(c.S2);
            c.T0 = c.T0 + 1u;
            c.V0 = c.V0 + c.A1;
            c.A2 = c.S4 + c.V0;
            mem.WriteU8(c.A2, unchecked((byte)c.V1));
            c.A2 = c.A2 + 1u;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            c.A1 = c.A1 + c.A3;
            mem.WriteU8(c.A2, unchecked((byte)c.V0));
            c.A2 = c.A2 + 1u;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            mem.WriteU8(c.A2, unchecked((byte)c.V0));
            c.A2 = c.A2 + 1u;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            mem.WriteU8(c.A2, unchecked((byte)c.V0));
            c.A2 = c.A2 + 1u;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            mem.WriteU8(c.A2, unchecked((byte)c.V0));
            c.V0 = mem.ReadU8(c.T1);
            mem.WriteU8(c.A2 + 1u, unchecked((byte)c.V0));
            c.V0 = unchecked((uint)((int)c.T0 < 16 ? 1 : 0));
            if (c.V0 == 0u) break;
            c.T1 = c.T1 + 1u;
        }
        c.T1 = c.T1 + 1u;
        c.V0 = c.S1;
        c.V1 = mem.ReadU16(c.S2);
        // The pen advance is the measured width plus the space code's extra 2, and the sum is
        // stored back truncated to 16 bits.
        c.A0 = c.A0 + c.S3;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S2, unchecked((ushort)c.V1));
        // Restores the saved registers and releases the frame, while V0 already holds the advanced
        // string pointer.
        c.RA = mem.ReadU32(c.SP + 40u);
        c.S5 = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
        return;
    }
}
