/*
 * Draws one character from a byte string into a destination buffer and advances a 16-bit cursor by
 * the character's width. Arguments arrive in A0 (string pointer), A1 (cursor address), A2
 * (destination base) and A3 (row stride). Lowercase and uppercase letters and space become 16-bit
 * codes, and any other byte starts a two-byte code. A guest function reached through a pointer in
 * memory turns the code into a glyph buffer of 16 rows of 6 bytes. That buffer is shifted left,
 * measured and copied row by row to the destination, and V0 returns the string pointer past the
 * consumed bytes.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_BlitChar(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException unless m is a PSMemory.
            PSMemory pm = (PSMemory)m;

            // Reserves a 48-byte frame and saves S0–S5 and RA at SP+16..SP+40 for the restore at
            // the end. S1, S2 and S4 then hold the string pointer, cursor address and destination
            // base.
            c.SP = unchecked(c.SP - 48u);
            pm.WriteU32(unchecked(c.SP + 20u), unchecked(c.S1));
            c.S1 = unchecked(c.A0);
            pm.WriteU32(unchecked(c.SP + 24u), unchecked(c.S2));
            c.S2 = unchecked(c.A1);
            pm.WriteU32(unchecked(c.SP + 32u), unchecked(c.S4));
            c.S4 = unchecked(c.A2);
            pm.WriteU32(unchecked(c.SP + 40u), unchecked(c.RA));
            pm.WriteU32(unchecked(c.SP + 36u), unchecked(c.S5));
            pm.WriteU32(unchecked(c.SP + 28u), unchecked(c.S3));
            pm.WriteU32(unchecked(c.SP + 16u), unchecked(c.S0));
            // S1 now points past the first byte, and S3, an extra cursor advance added at the end,
            // starts at 0.
            c.A0 = pm.ReadU8(c.S1);
            c.S1 = unchecked(c.S1 + 1u);
            c.S3 = 0u;
            c.V0 = unchecked(c.A0 - 97u);
            // This is an unsigned test: byte - 97 < 26 holds only for 97..122, because smaller
            // bytes wrap to large values.
            c.V0 = (uint)(c.V0 < 26u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.S5 = c.A3;
                // Only the low 16 bits are used later, so this amounts to adding 33312: 97 becomes
                // 33409, and 122 becomes 33434.
                c.A0 = unchecked(c.A0 - 32224u);
            }
            else
            {
                c.S5 = c.A3;
                c.V0 = unchecked(c.A0 - 65u);
                c.V0 = c.V0 & 65535u;
                c.V0 = (uint)(c.V0 < 26u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V1 = c.A0 & 65535u;
                    // The low 16 bits equal byte + 33311, so 65 becomes 33376.
                    c.A0 = unchecked(c.A0 - 32225u);
                }
                else
                {
                    c.V1 = c.A0 & 65535u;
                    c.V0 = 32u;
                    if (c.V1 != c.V0)
                    {
                        // The first byte forms the high half and the following byte the low half.
                        // For example, bytes 129 and 64 give 33088, which also sets S3 to 2.
                        c.V0 = unchecked(c.A0 << 8);
                        c.V1 = pm.ReadU8(c.S1);
                        c.A0 = c.V1 | c.V0;
                        c.V1 = c.A0 & 65535u;
                        c.V0 = 33088u;
                        c.S1 = unchecked(c.S1 + 1u);
                        if (c.V1 == c.V0)
                        {
                            c.S3 = 2u;
                        }
                    }
                    else
                    {
                        // A lone 32 is replaced by code 33088 with the same extra advance of 2. No
                        // further string byte is consumed.
                        c.V0 = unchecked(c.A0 << 8);
                        c.A0 = 33088u;
                        c.S3 = 2u;
                    }
                }
            }

            c.S0 = c.A0 & 65535u;
            c.V0 = 33128u;
            // For code 33128, the two bytes after the character are consumed as well.
            if (c.S0 != c.V0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.S1 = unchecked(c.S1 + 2u);
            }
            // Loads a function pointer from 2147745792 - 14336 and calls it with the code in A0
            // and 1 in A1. The V0 it returns becomes T1, the glyph buffer base.
            c.V0 = 2147745792u;
            c.V0 = pm.ReadU32(unchecked(c.V0 - 14336u));
            c.A1 = 1u;
            c.RA = 2149238272u;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088u;
            c.V1 = 16u;

            // Code 33088 skips trimming. Otherwise, if byte 0 of all 16 rows is zero, every row is
            // shifted left one byte and the check repeats. This changes the callee's buffer in
            // place.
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
                bool found = false;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = pm.ReadU8(c.A1);
                    if (c.V0 != 0u)
                    {
                        found = true;
                        break;
                    }
                    c.T0 = unchecked(c.T0 + 1u);
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.A1 = unchecked(c.A1 + 6u);
                }
                if (!found)
                {
                    c.A1 = unchecked(c.A1 + 6u);
                }
                // T0 below 16 means some row had data in column 0, so trimming stops.
                if (c.T0 != c.V1)
                {
                    c.T0 = 0u;
                    break;
                }
                c.T0 = 0u;
                c.A3 = 0u;
                // For each row at T1 + 6*row, bytes 1..5 move to 0..4 and byte 5 is cleared.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A2 = unchecked(c.T1 + c.A3);
                    c.A1 = 0u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = pm.ReadU8(unchecked(c.A2 + 1u));
                        c.A1 = unchecked(c.A1 + 1u);
                        pm.WriteU8(c.A2, unchecked((byte)c.V0));
                        c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
                        if (c.V0 == 0u) break;
                        c.A2 = unchecked(c.A2 + 1u);
                    }
                    c.A2 = unchecked(c.A2 + 1u);
                    pm.WriteU8(c.A2, (byte)0);
                    c.T0 = unchecked(c.T0 + 1u);
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.A3 = unchecked(c.A3 + 6u);
                }
                c.A3 = unchecked(c.A3 + 6u);
            }

            // A0 becomes the highest column index, 0..5, that holds a nonzero byte in any row.
            // Since A0 starts at 0, an empty glyph gives 0.
            c.T0 = 0u;
            c.A0 = 0u;
            c.A2 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0u;
                c.V1 = c.A2;
                c.V0 = unchecked(c.V1 + c.A1);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = unchecked(c.T1 + c.V0);
                    c.V0 = pm.ReadU8(c.V0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.A1;
                        }
                    }
                    c.A1 = unchecked(c.A1 + 1u);
                    c.V0 = (uint)((int)c.A1 < 6 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.V0 = unchecked(c.V1 + c.A1);
                }
                c.V0 = unchecked(c.V1 + c.A1);
                c.T0 = unchecked(c.T0 + 1u);
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.A2 = unchecked(c.A2 + 6u);
            }
            c.A2 = unchecked(c.A2 + 6u);
            c.T0 = 0u;
            c.V1 = c.A0;

            // Tests the high nibble of that last column in each row. T0 reaches 16 only if no row
            // has it set.
            bool hit = false;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = unchecked(c.T1 + c.V1);
                c.V0 = pm.ReadU8(c.V0);
                c.V0 = c.V0 & 240u;
                if (c.V0 != 0u)
                {
                    c.V0 = 16u;
                    hit = true;
                    break;
                }
                c.V0 = 16u;
                c.T0 = unchecked(c.T0 + 1u);
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.V1 = unchecked(c.V1 + 6u);
            }
            if (!hit)
            {
                c.V1 = unchecked(c.V1 + 6u);
                c.V0 = 16u;
            }
            // The width in bytes is the last column + 1, or + 2 if its high nibble is used, capped
            // at 6. For example, last column 2 gives 3, or 4 with the high nibble set. Last column
            // 5 with the high nibble set gives 6.
            if (c.T0 == c.V0)
            {
                c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
                c.A0 = unchecked(c.A0 + 1u);
                c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
            }
            if (c.V0 == 0u)
            {
                c.T0 = 0u;
            }
            else
            {
                c.T0 = 0u;
                c.A0 = unchecked(c.A0 + 1u);
            }
            // The row stride is the low 16 bits of the caller's A3. A1 accumulates row times
            // stride.
            c.A3 = c.S5 & 65535u;
            c.A1 = 0u;

            // Copies 16 rows of 6 bytes. Each row goes to S4 + the cursor value + row*stride, and
            // the cursor is re-read for every row.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = pm.ReadU8(c.T1);
                c.T1 = unchecked(c.T1 + 1u);
                c.V0 = pm.ReadU16(c.S2);
                c.T0 = unchecked(c.T0 + 1u);
                c.V0 = unchecked(c.V0 + c.A1);
                c.A2 = unchecked(c.S4 + c.V0);
                pm.WriteU8(c.A2, unchecked((byte)c.V1));
                c.A2 = unchecked(c.A2 + 1u);
                c.V0 = pm.ReadU8(c.T1);
                c.T1 = unchecked(c.T1 + 1u);
                c.A1 = unchecked(c.A1 + c.A3);
                pm.WriteU8(c.A2, unchecked((byte)c.V0));
                c.A2 = unchecked(c.A2 + 1u);
                c.V0 = pm.ReadU8(c.T1);
                c.T1 = unchecked(c.T1 + 1u);
                pm.WriteU8(c.A2, unchecked((byte)c.V0));
                c.A2 = unchecked(c.A2 + 1u);
                c.V0 = pm.ReadU8(c.T1);
                c.T1 = unchecked(c.T1 + 1u);
                pm.WriteU8(c.A2, unchecked((byte)c.V0));
                c.A2 = unchecked(c.A2 + 1u);
                c.V0 = pm.ReadU8(c.T1);
                c.T1 = unchecked(c.T1 + 1u);
                pm.WriteU8(c.A2, unchecked((byte)c.V0));
                c.V0 = pm.ReadU8(c.T1);
                pm.WriteU8(unchecked(c.A2 + 1u), unchecked((byte)c.V0));
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0u) break;
                // This sixth increment moves T1 to the next 6-byte row.
                c.T1 = unchecked(c.T1 + 1u);
            }
            c.T1 = unchecked(c.T1 + 1u);
            // Returns the string pointer past every byte consumed, including the two skipped after
            // code 33128.
            c.V0 = c.S1;
            c.V1 = pm.ReadU16(c.S2);
            // The cursor advances by the width plus S3. For example, an empty glyph for a space
            // gives width 1 plus 2, an advance of 3.
            c.A0 = unchecked(c.A0 + c.S3);
            c.V1 = unchecked(c.V1 + c.A0);
            pm.WriteU16(c.S2, unchecked((ushort)c.V1));
            // Restores the saved registers and releases the 48-byte frame.
            c.RA = pm.ReadU32(unchecked(c.SP + 40u));
            c.S5 = pm.ReadU32(unchecked(c.SP + 36u));
            c.S4 = pm.ReadU32(unchecked(c.SP + 32u));
            c.S3 = pm.ReadU32(unchecked(c.SP + 28u));
            c.S2 = pm.ReadU32(unchecked(c.SP + 24u));
            c.S1 = pm.ReadU32(unchecked(c.SP + 20u));
            c.S0 = pm.ReadU32(unchecked(c.SP + 16u));
            c.SP = unchecked(c.SP + 48u);
        }
    }
}
