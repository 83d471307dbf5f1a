/*
 * Draws one character of a string into a byte buffer and moves a 16-bit horizontal cursor by the
 * character's measured width. A lowercase or uppercase ASCII letter is mapped to a 16-bit code, a
 * space becomes code 33088, and any other byte starts a two-byte code. A routine whose address is
 * read from memory is called with that code and returns a buffer of 16 rows by 6 bytes. That
 * buffer is shifted left until its first column holds a nonzero byte, then measured and copied row
 * by row at the cursor offset into the destination given in A2, using A3 as the row stride. V0
 * returns the string pointer just past the bytes consumed.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo8
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO8_BlitChar(CpuContext c, IMemory m)
        {
            // The method needs the IMemory to be a PSMemory; any other implementation makes this
            // cast throw InvalidCastException.
            PSMemory p = (PSMemory)m;
            // Opens a 48-byte frame and saves S0–S5 and RA, which the body reuses; the epilogue
            // restores them from the same offsets. S1, S2 and S4 take the string pointer, cursor
            // pointer and destination base from A0–A2.
            c.SP = c.SP - 48u;
            p.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            p.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A2;
            p.WriteU32(c.SP + 40u, c.RA);
            p.WriteU32(c.SP + 36u, c.S5);
            p.WriteU32(c.SP + 28u, c.S3);
            p.WriteU32(c.SP + 16u, c.S0);

            c.A0 = p.ReadU8(c.S1);
            c.S1 = (c.S1 + 1u);
            // S3 is an extra advance added to the cursor at the end; it stays 0 except for code
            // 33088, where it becomes 2.
            c.S3 = 0u;
            // One unsigned subtract-and-compare tests for 'a'..'z': bytes below 97 wrap to large
            // values and fail the < 26 test.
            c.V0 = c.A0 - 97u;
            c.V0 = (uint)(c.V0 < 26u ? 1 : 0);
            c.S5 = c.A3;
            if (c.V0 != 0u)
            {
                // Maps a lowercase letter to a 16-bit code: for 'a' (97), 97 - 32224 wraps, and
                // the low 16 bits kept in S0 give 33409.
                c.A0 = c.A0 - 32224u;
            }
            else
            {
                c.V0 = c.A0 - 65u;
                c.V0 = c.V0 & 0xFFFFu;
                c.V0 = (uint)(c.V0 < 26u ? 1 : 0);
                c.V1 = c.A0 & 0xFFFFu;
                if (c.V0 != 0u)
                {
                    // Uppercase uses an offset one larger: 'A' (65) gives 65 - 32225, which is
                    // 33376 in the low 16 bits.
                    c.A0 = c.A0 - 32225u;
                }
                else
                {
                    c.V0 = 32u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.A0 << 8;
                        // A single space byte is replaced by code 33088 and gets the extra advance
                        // of 2.
                        c.A0 = 33088u;
                        c.S3 = 2u;
                    }
                    else
                    {
                        // Any other byte is the high byte of a two-byte code, and S1 moves past
                        // both bytes. For example, 0x81 followed by 0x40 combines to 33088, which
                        // also sets S3 to 2.
                        c.V0 = c.A0 << 8;
                        c.V1 = p.ReadU8(c.S1);
                        c.A0 = c.V1 | c.V0;
                        c.V1 = c.A0 & 0xFFFFu;
                        c.V0 = 33088u;
                        c.S1 = (c.S1 + 1u);
                        if (c.V1 == c.V0)
                        {
                            c.S3 = 2u;
                        }
                    }
                }
            }

            c.S0 = c.A0 & 0xFFFFu;
            c.V0 = 33128u;
            c.A0 = c.S0;
            // Code 33128 makes the string pointer skip two more bytes, so those bytes are consumed
            // without being drawn.
            if (c.S0 == c.V0)
            {
                c.S1 = (c.S1 + 2u);
            }

            // Reads a routine address from 2147745792 - 14336 and calls it with A0 = the code and
            // A1 = 1. Its V0 result, kept in T1, is read below as 16 rows of 6 bytes.
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14336u);
            c.A1 = 1u;
            c.RA = 2149186708u;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088u;
            c.V1 = 16u;

            // Left-justifies the buffer: while every row's first byte is zero, each row is shifted
            // one byte left and its last byte is cleared. Code 33088 skips this step and leaves
            // the buffer as returned.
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
                // Counts rows whose first byte is zero. Stopping before 16 means some row has a
                // nonzero first byte, so shifting ends.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU8(c.A1);
                    if (c.V0 != 0u)
                    {
                        break;
                    }
                    c.T0 = c.T0 + 1u;
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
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
                        c.V0 = p.ReadU8(c.A2 + 1u);
                        c.A1 = c.A1 + 1u;
                        p.WriteU8(c.A2, (byte)c.V0);
                        c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                    p.WriteU8(c.A2, (byte)0);
                    c.T0 = c.T0 + 1u;
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 6u;
                }
                c.A3 = c.A3 + 6u;
            }

            // Finds the rightmost column, 0 to 5, that holds a nonzero byte in any row. A0 ends as
            // that index, or 0 if the whole buffer is zero.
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
                    c.V0 = p.ReadU8(c.V0);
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
                    c.A1 = c.A1 + 1u;
                    c.V0 = (uint)((int)c.A1 < 6 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.V0 = c.V1 + c.A1;
                }
                c.V0 = c.V1 + c.A1;
                c.T0 = c.T0 + 1u;
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 6u;
            }
            c.A2 = c.A2 + 6u;

            // Checks whether any row has a nonzero high nibble in that rightmost column; T0
            // reaching 16 means none does.
            c.T0 = 0u;
            c.V1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;
                c.V0 = p.ReadU8(c.V0);
                c.V0 = c.V0 & 240u;
                if (c.V0 != 0u)
                {
                    c.V0 = 16u;
                    break;
                }
                c.V0 = 16u;
                c.T0 = c.T0 + 1u;
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V1 = c.V1 + 6u;
                    c.V0 = 16u;
                    break;
                }
                c.V1 = c.V1 + 6u;
            }

            // Turns the column index into an advance: add 1 if a high nibble was found, then add 1
            // more if the value is still below 6. Column 3 with a high nibble gives 5, and with
            // only low nibbles gives 4. Column 5 gives 6 either way.
            if (c.T0 == c.V0)
            {
                c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
                c.A0 = c.A0 + 1u;
                c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
            }
            if (c.V0 == 0u)
            {
                c.T0 = 0u;
            }
            else
            {
                c.T0 = 0u;
                c.A0 = c.A0 + 1u;
            }

            // Copies all 16 rows, 6 bytes each, to S4 + cursor + row * stride. The cursor is read
            // again from S2 for every row, and the stride is the low 16 bits of the fourth
            // argument.
            c.A3 = c.S5 & 0xFFFFu;
            c.A1 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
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
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.T1 = c.T1 + 1u;
            }
            c.T1 = c.T1 + 1u;

            // Returns the advanced string pointer in V0 and moves the 16-bit cursor by the advance
            // plus S3; the sum is truncated to 16 bits when stored.
            c.V0 = c.S1;
            c.V1 = p.ReadU16(c.S2);
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            p.WriteU16(c.S2, (ushort)c.V1);
            // Restores the saved registers and releases the frame, so the caller sees S0–S5 and RA
            // as they were on entry.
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
}
