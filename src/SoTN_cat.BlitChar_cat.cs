/*
 * Draws one character of a byte string into a byte buffer and moves a 16-bit cursor past it.
 * BlitChar_cat reads one or two bytes at A0 and turns them into a 16-bit code. It passes that code
 * to a routine whose address it loads from memory, which returns a pointer to a glyph of 16 rows
 * by 6 bytes. It then shifts the glyph left, measures its width, copies it into the buffer at A2
 * plus the cursor held at A1 (A3 is the row stride), and adds the width to the cursor.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_cat
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BlitChar_cat(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // Reserves 48 bytes of stack and saves S0–S5 and RA at offsets 16–40; the epilogue
            // reloads them from the same offsets, so both lists must change together. From here
            // on, S1 walks the string, S2 points to the cursor and S4 is the buffer base.
            c.SP = c.SP - 48u;
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            ps.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A2;
            ps.WriteU32(c.SP + 40u, c.RA);
            ps.WriteU32(c.SP + 36u, c.S5);
            ps.WriteU32(c.SP + 28u, c.S3);
            ps.WriteU32(c.SP + 16u, c.S0);
            c.A0 = ps.ReadU8(c.S1);
            c.S1 = c.S1 + 1u;
            c.S3 = 0u;
            // Unsigned subtraction lets one compare cover 97..122: smaller bytes wrap to huge
            // values and fail the test against 26.
            c.V0 = c.A0 - 97u;
            c.V0 = (uint)(c.V0 < 26u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.S5 = c.A3;
                c.V0 = c.A0 - 65u;
                c.V0 = c.V0 & 65535u;
                c.V0 = (uint)(c.V0 < 26u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    // Byte 32 becomes code 33088 with S3 = 2 extra advance; any other byte starts
                    // a two-byte code.
                    c.V1 = c.A0 & 65535u;
                    c.V0 = 32u;
                    if (c.V1 != c.V0)
                    {
                        // The first byte is the high half and the next byte the low half, e.g. 130
                        // then 96 gives 130*256+96 = 33376; S1 moves past both.
                        c.V0 = c.A0 << 8;
                        c.V1 = ps.ReadU8(c.S1);
                        c.A0 = c.V1 | c.V0;
                        c.V1 = c.A0 & 65535u;
                        c.V0 = 33088u;
                        c.S1 = c.S1 + 1u;
                        // A two-byte code equal to 33088 also gets the extra advance of 2 in S3.
                        if (c.V1 == c.V0)
                        {
                            c.S3 = 2u;
                        }
                    }
                    else
                    {
                        c.V0 = c.A0 << 8;
                        c.A0 = 33088u;
                        c.S3 = 2u;
                    }
                }
                else
                {
                    c.V1 = c.A0 & 65535u;
                    // Wraps below zero; after the 16-bit mask below, 65 ends up as 33376.
                    c.A0 = c.A0 - 32225u;
                }
            }
            else
            {
                c.S5 = c.A3;
                // Wraps below zero; after the 16-bit mask below, 97 ends up as 33409.
                c.A0 = c.A0 - 32224u;
            }

            c.S0 = c.A0 & 65535u;
            c.V0 = 33128u;
            // Code 33128 makes the string pointer skip two more bytes.
            if (c.S0 != c.V0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.S1 = c.S1 + 2u;
            }

            // Calls the routine whose address is stored at 2147745792 − 14336, passing the code in
            // A0 and 1 in A1; RA is loaded first so the dispatched callee returns here. The
            // returned V0 is kept in T1 as the glyph pointer.
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14336u);
            c.A1 = 1u;
            c.RA = 2149333308u;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088u;
            c.V1 = 16u;
            // Code 33088 skips trimming. Otherwise, as long as byte 0 of all 16 rows is zero,
            // every row is shifted one byte left in place. The loop stops as soon as any row's
            // byte 0 is nonzero.
            do
            {
                Interrupts.Poll(c, m);
                if (c.A0 == c.T2)
                {
                    c.T0 = 0u;
                    break;
                }

                c.T0 = 0u;
                c.A1 = c.T1;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU8(c.A1);
                    if (c.V0 != 0u)
                    {
                        break;
                    }

                    c.T0 = c.T0 + 1u;
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                    c.A1 = c.A1 + 6u;
                }
                while (c.V0 != 0u);
                // T0 only reaches 16 when no row's byte 0 is set; a smaller value means a set byte
                // was found.
                if (c.T0 != c.V1)
                {
                    c.T0 = 0u;
                    break;
                }

                c.T0 = 0u;
                c.A3 = 0u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A2 = c.T1 + c.A3;
                    c.A1 = 0u;
                    // Moves bytes 1..5 of one row down to 0..4; the next steps clear byte 5 and
                    // step to the next 6-byte row.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU8(c.A2 + 1u);
                        c.A1 = c.A1 + 1u;
                        ps.WriteU8(c.A2, (byte)c.V0);
                        c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                        }
                        else
                        {
                            c.A2 = c.A2 + 1u;
                        }
                    }
                    while (c.V0 != 0u);
                    c.A2 = c.A2 + 1u;
                    ps.WriteU8(c.A2, (byte)0);
                    c.T0 = c.T0 + 1u;
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                    }
                    else
                    {
                        c.A3 = c.A3 + 6u;
                    }
                }
                while (c.V0 != 0u);
                c.A3 = c.A3 + 6u;
            }
            while (true);
            // Leaves A0 as the highest column index (0..5) that holds a nonzero byte in any row,
            // or 0 when the glyph is empty.
            c.T0 = 0u;
            c.A0 = 0u;
            c.A2 = 0u;
            do
            {
                Interrupts.Poll(c, m);
                c.A1 = 0u;
                c.V1 = c.A2;
                c.V0 = c.V1 + c.A1;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.T1 + c.V0;
                    c.V0 = ps.ReadU8(c.V0);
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
            while (c.V0 != 0u);
            c.A2 = c.A2 + 6u;
            c.T0 = 0u;
            c.V1 = c.A0;
            // Walks down column A0 looking for a byte with any of its top four bits set (mask
            // 240). T0 stops below 16 at the first hit and reaches 16 when there is none.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;
                c.V0 = ps.ReadU8(c.V0);
                c.V0 = c.V0 & 240u;
                if (c.V0 != 0u)
                {
                    c.V0 = 16u;
                    break;
                }

                c.V0 = 16u;
                c.T0 = c.T0 + 1u;
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                c.V1 = c.V1 + 6u;
                if (c.V0 == 0u)
                {
                    c.V0 = 16u;
                    break;
                }
            }

            // Turns the column into a width. A set top nibble adds 1, and any width still under 6
            // adds 1 more. For example, column 2 with a hit gives 3 then 4, without a hit 3, and
            // column 5 with a hit stays at 6.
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

            // Only the low 16 bits of the stride are used. Each of the 16 rows copies 6 glyph
            // bytes to S4 + cursor + row*stride, and the cursor is reread from S2 on each row.
            c.A3 = c.S5 & 65535u;
            c.A1 = 0u;
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                c.V0 = ps.ReadU16(c.S2);
                c.T0 = c.T0 + 1u;
                c.V0 = c.V0 + c.A1;
                c.A2 = c.S4 + c.V0;
                ps.WriteU8(c.A2, (byte)c.V1);
                c.A2 = c.A2 + 1u;
                c.V0 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                c.A1 = c.A1 + c.A3;
                ps.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1u;
                c.V0 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                ps.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1u;
                c.V0 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                ps.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1u;
                c.V0 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                ps.WriteU8(c.A2, (byte)c.V0);
                c.V0 = ps.ReadU8(c.T1);
                ps.WriteU8(c.A2 + 1u, (byte)c.V0);
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0u)
                {
                }
                else
                {
                    // Together with the five increments above and the one after the loop, this
                    // moves T1 6 bytes per row.
                    c.T1 = c.T1 + 1u;
                }
            }
            while (c.V0 != 0u);
            c.T1 = c.T1 + 1u;
            // Returns in V0 the string pointer just past the bytes this character used.
            c.V0 = c.S1;
            c.V1 = ps.ReadU16(c.S2);
            // The cursor grows by width plus S3 and is stored as 16 bits, so it wraps past 65535.
            // For example, cursor 100 with width 4 and no extra advance becomes 104.
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            ps.WriteU16(c.S2, (ushort)c.V1);
            // Restores the registers saved in the prologue from the same offsets and releases the
            // 48 stack bytes.
            c.RA = ps.ReadU32(c.SP + 40u);
            c.S5 = ps.ReadU32(c.SP + 36u);
            c.S4 = ps.ReadU32(c.SP + 32u);
            c.S3 = ps.ReadU32(c.SP + 28u);
            c.S2 = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
    }
}
