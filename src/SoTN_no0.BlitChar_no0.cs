/*
 * Draws one character from a byte string into a pixel buffer, then advances both the string
 * pointer and a 16-bit horizontal position. The first byte becomes a 16-bit character code:
 * letters and space are converted, and any other byte pairs with the byte after it. A glyph lookup
 * is called through a pointer held in memory, and the returned 16-row by 6-byte glyph is shifted
 * left until its first column holds data. Its width is then measured, the rows are copied to the
 * destination at the current position, and the position grows by that width.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlitChar_no0(CpuContext c, IMemory m)
    {
        PSMemory psMem = (PSMemory)m;
        // Arguments move into callee-saved registers after the old values are saved: S1 string
        // pointer, S2 address of the 16-bit position, S4 destination base, S5 row stride. All of
        // them are reloaded from this 48-byte frame on exit.
        c.SP -= 48;
        psMem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        psMem.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        psMem.WriteU32(c.SP + 32, c.S4);
        c.S4 = c.A2;
        psMem.WriteU32(c.SP + 40, c.RA);
        psMem.WriteU32(c.SP + 36, c.S5);
        psMem.WriteU32(c.SP + 28, c.S3);
        psMem.WriteU32(c.SP + 16, c.S0);
        c.A0 = psMem.ReadU8(c.S1);
        c.S1 = c.S1 + 1;
        // S3 is extra spacing added to the advance: 2 for a space or code 33088, otherwise 0.
        c.S3 = 0;
        // The unsigned compare wraps bytes below 97 to large values, so one test covers 'a'
        // through 'z'.
        c.V0 = c.A0 - 97;
        c.V0 = c.V0 < 26 ? 1u : 0u;
        c.S5 = c.A3;
        if (c.V0 != 0)
        {
            // For 'a' (97), 97 - 32224 wraps, and after the 16-bit mask below it gives 33409;
            // later letters follow consecutively.
            c.A0 = c.A0 - 32224;
        }
        else
        {
            c.V0 = c.A0 - 65;
            c.V0 &= 65535;
            c.V0 = c.V0 < 26 ? 1u : 0u;
            c.V1 = c.A0 & 65535;
            if (c.V0 != 0)
            {
                // For 'A' (65), 65 - 32225 masked to 16 bits gives 33376.
                c.A0 = c.A0 - 32225;
            }
            else
            {
                c.V0 = 32u;
                bool isSpace = c.V1 == c.V0;
                c.V0 = c.A0 << 8;
                if (isSpace)
                {
                    // A space maps to code 33088 without consuming another byte.
                    c.A0 = 33088;
                    c.S3 = 2;
                }
                else
                {
                    // Any other byte is the high half of a two-byte code. The next byte supplies
                    // the low half, and the string pointer moves past it.
                    c.V1 = psMem.ReadU8(c.S1);
                    c.A0 = c.V1 | c.V0;
                    c.V1 = c.A0 & 65535;
                    c.V0 = 33088;
                    c.S1 = c.S1 + 1;
                    if (c.V1 == c.V0)
                    {
                        c.S3 = 2;
                    }
                }
            }
        }

        c.S0 = c.A0 & 65535;
        c.V0 = 33128;
        c.A0 = c.S0;
        // Code 33128 makes the string pointer skip two further bytes.
        if (c.S0 == c.V0)
        {
            c.S1 = c.S1 + 2;
        }

        c.V0 = 2147745792u;
        // The callee address is read from a fixed memory word and called with the code in A0 and 1
        // in A1. The pointer it returns in V0 is kept in T1 as the glyph base for every later
        // loop.
        c.V0 = psMem.ReadU32(c.V0 - 14336);
        c.A1 = 1;
        c.RA = 2149360356u;
        Dispatcher.Call(c, m, c.V0);
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 33088;
        c.V1 = 16;

        // While byte 0 is zero in all 16 rows, each row is shifted one byte left and its last byte
        // is cleared. Code 33088 leaves the glyph as returned.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.T0 = 0;
            if (c.A0 == c.T2)
            {
                break;
            }

            c.A1 = c.T1;
            bool found = false;
            // Scans byte 0 of each row at a stride of 6. T0 reaches 16 only when all of those
            // bytes are zero.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = psMem.ReadU8(c.A1);
                if (c.V0 != 0)
                {
                    found = true;
                    break;
                }

                c.T0 = c.T0 + 1;
                c.V0 = (int)c.T0 < 16 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }

                c.A1 = c.A1 + 6;
            }

            if (!found)
            {
                c.A1 = c.A1 + 6;
            }

            bool blankColumn = c.T0 == c.V1;
            c.T0 = 0;
            if (!blankColumn)
            {
                break;
            }

            c.A3 = 0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = c.T1 + c.A3;
                c.A1 = 0;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = psMem.ReadU8(c.A2 + 1);
                    c.A1 = c.A1 + 1;
                    psMem.WriteU8(c.A2, (byte)c.V0);
                    c.V0 = (int)c.A1 < 5 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.A2 = c.A2 + 1;
                }

                c.A2 = c.A2 + 1;
                psMem.WriteU8(c.A2, (byte)0);
                c.T0 = c.T0 + 1;
                c.V0 = (int)c.T0 < 16 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }

                c.A3 = c.A3 + 6;
            }

            c.A3 = c.A3 + 6;
        }

        c.T0 = 0;
        // A0 ends as the highest column index (0 to 5) holding a nonzero byte in any row.
        c.A0 = 0;
        c.A2 = 0;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = 0;
            c.V1 = c.A2;
            c.V0 = c.V1 + c.A1;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V0;
                c.V0 = psMem.ReadU8(c.V0);
                bool pixelSet = c.V0 != 0;
                c.V0 = (int)c.A0 < (int)c.A1 ? 1u : 0u;
                if (pixelSet && c.V0 != 0)
                {
                    c.A0 = c.A1;
                }

                c.A1 = c.A1 + 1;
                c.V0 = (int)c.A1 < 6 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }

                c.V0 = c.V1 + c.A1;
            }

            c.V0 = c.V1 + c.A1;
            c.T0 = c.T0 + 1;
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }

            c.A2 = c.A2 + 6;
        }

        c.A2 = c.A2 + 6;
        // The rightmost used column is checked for a set high nibble in any row. A hit stops the
        // loop with T0 below 16.
        c.T0 = 0;
        c.V1 = c.A0;
        bool stopped = false;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V1;
            c.V0 = psMem.ReadU8(c.V0);
            c.V0 = c.V0 & 240;
            if (c.V0 != 0)
            {
                c.V0 = 16;
                stopped = true;
                break;
            }

            c.V0 = 16;
            c.T0 = c.T0 + 1;
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }

            c.V1 = c.V1 + 6;
        }

        if (!stopped)
        {
            c.V1 = c.V1 + 6;
            c.V0 = 16;
        }

        // A set high nibble counts that column fully by adding one to the width.
        if (c.T0 != c.V0)
        {
            c.A0 = c.A0 + 1;
        }

        // A width below 6 gets one more unit. Example: last used column 3 with a high nibble set
        // gives 3 + 1 + 1 = 5.
        c.V0 = (int)c.A0 < 6 ? 1u : 0u;
        c.T0 = 0;
        if (c.V0 != 0)
        {
            c.A0 = c.A0 + 1;
        }

        // Each of the 16 rows is copied as 6 bytes to S4 + position + row × stride. The position
        // is reread from S2 on every row, and the stride is taken as 16 bits.
        c.A3 = c.S5 & 65535;
        c.A1 = 0;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = psMem.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            c.V0 = psMem.ReadU16(c.S2 + 0);
            c.T0 = c.T0 + 1;
            c.V0 = c.V0 + c.A1;
            c.A2 = c.S4 + c.V0;
            psMem.WriteU8(c.A2 + 0, (byte)c.V1);
            c.A2 = c.A2 + 1;
            c.V0 = psMem.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            c.A1 = c.A1 + c.A3;
            psMem.WriteU8(c.A2 + 0, (byte)c.V0);
            c.A2 = c.A2 + 1;
            c.V0 = psMem.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            psMem.WriteU8(c.A2 + 0, (byte)c.V0);
            c.A2 = c.A2 + 1;
            c.V0 = psMem.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            psMem.WriteU8(c.A2 + 0, (byte)c.V0);
            c.A2 = c.A2 + 1;
            c.V0 = psMem.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            psMem.WriteU8(c.A2 + 0, (byte)c.V0);
            c.V0 = psMem.ReadU8(c.T1);
            psMem.WriteU8(c.A2 + 1, (byte)c.V0);
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }

            c.T1 = c.T1 + 1;
        }

        c.T1 = c.T1 + 1;
        // The advanced string pointer is returned in V0 so the caller can draw the next character.
        c.V0 = c.S1;
        c.V1 = psMem.ReadU16(c.S2 + 0);
        // The stored position grows by the measured width plus the S3 spacing, truncated to 16
        // bits.
        c.A0 = c.A0 + c.S3;
        c.V1 = c.V1 + c.A0;
        psMem.WriteU16(c.S2 + 0, (ushort)c.V1);
        c.RA = psMem.ReadU32(c.SP + 40);
        c.S5 = psMem.ReadU32(c.SP + 36);
        c.S4 = psMem.ReadU32(c.SP + 32);
        c.S3 = psMem.ReadU32(c.SP + 28);
        c.S2 = psMem.ReadU32(c.SP + 24);
        c.S1 = psMem.ReadU32(c.SP + 20);
        c.S0 = psMem.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
    }
}
