/*
 * Draws one character from a byte string into a buffer and returns in V0 a pointer just past the
 * bytes it consumed. A byte from 97 to 122 or from 65 to 90 becomes a 16-bit code. A space becomes
 * 0x8140. Any other byte is joined with the next byte into a two-byte code. A routine reached
 * through a pointer table turns the code into a glyph buffer of 16 rows of 6 bytes. That glyph is
 * shifted left past its empty columns, measured, copied row by row at the 16-bit cursor, and the
 * cursor then advances by the measured width.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rnz0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlitChar_rnz0(CpuContext c, IMemory m)
    {
        PSMemory memory = ((PSMemory)(m));
        // Opens a 48-byte frame that holds S0 to S5 and RA, which are restored at the end. The
        // arguments move into S registers because the dispatched call below may overwrite the A
        // registers.
        c.SP -= 48;
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        memory.WriteU32(c.SP + 32, c.S4);
        c.S4 = c.A2;
        memory.WriteU32(c.SP + 40, c.RA);
        memory.WriteU32(c.SP + 36, c.S5);
        memory.WriteU32(c.SP + 28, c.S3);
        memory.WriteU32(c.SP + 16, c.S0);
        c.A0 = memory.ReadU8(c.S1);
        c.S1 += 1;
        c.S3 = 0;
        // The comparison is unsigned, so any byte below 97 wraps to a huge value and fails; only
        // 97 to 122 pass.
        c.V0 = c.A0 - 97;
        c.V0 = c.V0 < 26 ? 1u : 0u;
        c.S5 = c.A3;
        if (c.V0 != 0)
        {
            // The subtraction wraps, and the mask at the S0 step keeps the low 16 bits: 97 minus
            // 32224 is -32127, which masks to 0x8281.
            c.A0 -= 32224;
        }
        else
        {
            c.V0 = c.A0 - 65;
            c.V0 &= 0xFFFF;
            c.V0 = c.V0 < 26 ? 1u : 0u;
            c.V1 = c.A0 & 0xFFFF;
            if (c.V0 != 0)
            {
                // Likewise 65 minus 32225 masks to 0x8260.
                c.A0 -= 32225;
            }
            else
            {
                c.V0 = 32;
                bool isSpace = c.V1 == c.V0;
                c.V0 = c.A0 << 8;
                if (isSpace)
                {
                    // A space maps to 0x8140, and S3 = 2 adds two bytes to the cursor advance at
                    // the end.
                    c.A0 = 33088;
                    c.S3 = 2;
                }
                else
                {
                    // The first byte becomes the high half and the next byte the low half, and S1
                    // moves past both bytes.
                    c.V1 = memory.ReadU8(c.S1);
                    c.A0 = c.V1 | c.V0;
                    c.V1 = c.A0 & 0xFFFF;
                    c.V0 = 33088;
                    c.S1 += 1;
                    if (c.V1 == c.V0)
                    {
                        c.S3 = 2;
                    }
                }
            }
        }
        c.S0 = c.A0 & 0xFFFF;
        c.V0 = 33128;
        c.A0 = c.S0;
        // Code 0x8168 also skips two further source bytes.
        if (c.S0 == c.V0)
        {
            c.S1 += 2;
        }
        // Fetches a routine address from 0x8003C800 and calls it with A0 = code and A1 = 1. Its V0
        // result becomes T1, the glyph buffer used by every loop below.
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 14336);
        c.A1 = 1;
        c.RA = 0x801B2B00;
        Dispatcher.Call(c, m, c.V0);
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 33088;
        c.V1 = 16;
        // Unless the code is 0x8140, this checks whether byte 0 of all 16 rows is zero. If it is,
        // every row is shifted left one byte, and the check repeats until some row starts with a
        // non-zero byte.
        while (true)
        {
            Interrupts.Poll(c, m);
            if (c.A0 == c.T2)
            {
                c.T0 = 0;
                break;
            }
            c.T0 = 0;
            c.A1 = c.T1;
            bool columnUsed = false;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU8(c.A1);
                if (c.V0 != 0)
                {
                    columnUsed = true;
                    break;
                }
                c.T0 += 1;
                c.V0 = (int)c.T0 < 16 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A1 += 6;
            }
            if (!columnUsed)
            {
                c.A1 += 6;
            }
            // T0 reaches 16 only when no row ended the scan early.
            if (c.T0 != c.V1)
            {
                c.T0 = 0;
                break;
            }
            c.T0 = 0;
            c.A3 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A2 = c.T1 + c.A3;
                c.A1 = 0;
                // Copies bytes 1 to 5 of the row down to 0 to 4, then the step after the loop
                // zeroes byte 5.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU8(c.A2 + 1);
                    c.A1 += 1;
                    memory.WriteU8(c.A2 + 0, (byte) c.V0);
                    c.V0 = (int)c.A1 < 5 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A2 += 1;
                }
                c.A2 += 1;
                memory.WriteU8(c.A2 + 0, (byte) 0);
                c.T0 += 1;
                c.V0 = (int)c.T0 < 16 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A3 += 6;
            }
            c.A3 += 6;
        }
        c.T0 = 0;
        c.A0 = 0;
        c.A2 = 0;
        // Sets A0 to the highest column index, 0 to 5, that holds a non-zero byte in any row. A0
        // starts at 0, so a blank glyph measures 0.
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
                c.V0 = memory.ReadU8(c.V0);
                bool hasPixel = c.V0 != 0;
                c.V0 = (int)c.A0 < (int)c.A1 ? 1u : 0u;
                if (hasPixel && c.V0 != 0)
                {
                    c.A0 = c.A1;
                }
                c.A1 += 1;
                c.V0 = (int)c.A1 < 6 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.V1 + c.A1;
            }
            c.V0 = c.V1 + c.A1;
            c.T0 += 1;
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.A2 += 6;
        }
        c.A2 += 6;
        c.T0 = 0;
        c.V1 = c.A0;
        bool rightEdgeUsed = false;
        // Tests the high nibble of column A0 in each row, stopping at the first row where it is
        // set.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V1;
            c.V0 = memory.ReadU8(c.V0);
            c.V0 &= 0x00F0;
            c.V0 = c.V0 != 0 ? c.V0 : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 16;
                rightEdgeUsed = true;
                break;
            }
            c.V0 = 16;
            c.T0 += 1;
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.V1 += 6;
        }
        if (!rightEdgeUsed)
        {
            c.V1 += 6;
        }
        c.V0 = 16;
        // If some row had that nibble set, the width grows by one. Then a one-byte gap is added
        // unless the width is already 6. For example, with highest column 3 and the nibble set, 3
        // becomes 4 and then 5; without the nibble, 3 becomes 4.
        if (c.T0 != c.V0)
        {
            c.A0 += 1;
        }
        c.V0 = (int)c.A0 < 6 ? 1u : 0u;
        c.T0 = 0;
        if (c.V0 != 0)
        {
            c.A0 += 1;
        }
        // The stride is masked to 16 bits, and A1 accumulates the row offset.
        c.A3 = c.S5 & 0xFFFF;
        c.A1 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = memory.ReadU8(c.T1 + 0);
            c.T1 += 1;
            // Each row writes 6 bytes to S4 + cursor + row × stride, re-reading the cursor for
            // every row.
            c.V0 = memory.ReadU16(c.S2 + 0);
            c.T0 += 1;
            c.V0 += c.A1;
            c.A2 = c.S4 + c.V0;
            memory.WriteU8(c.A2 + 0, (byte) c.V1);
            c.A2 += 1;
            c.V0 = memory.ReadU8(c.T1 + 0);
            c.T1 += 1;
            c.A1 += c.A3;
            memory.WriteU8(c.A2 + 0, (byte) c.V0);
            c.A2 += 1;
            c.V0 = memory.ReadU8(c.T1 + 0);
            c.T1 += 1;
            memory.WriteU8(c.A2 + 0, (byte) c.V0);
            c.A2 += 1;
            c.V0 = memory.ReadU8(c.T1 + 0);
            c.T1 += 1;
            memory.WriteU8(c.A2 + 0, (byte) c.V0);
            c.A2 += 1;
            c.V0 = memory.ReadU8(c.T1 + 0);
            c.T1 += 1;
            memory.WriteU8(c.A2 + 0, (byte) c.V0);
            c.V0 = memory.ReadU8(c.T1 + 0);
            memory.WriteU8(c.A2 + 1, (byte) c.V0);
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.T1 += 1;
        }
        c.T1 += 1;
        // The caller gets back the source pointer advanced past the consumed bytes.
        c.V0 = c.S1;
        c.V1 = memory.ReadU16(c.S2 + 0);
        // The cursor grows by the width plus the space bonus, and the 16-bit store wraps on
        // overflow.
        c.A0 += c.S3;
        c.V1 += c.A0;
        memory.WriteU16(c.S2 + 0, (ushort) c.V1);
        // Restores the saved registers in the layout used at entry, then releases the frame.
        c.RA = memory.ReadU32(c.SP + 40);
        c.S5 = memory.ReadU32(c.SP + 36);
        c.S4 = memory.ReadU32(c.SP + 32);
        c.S3 = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP += 48;
    }
}
