/*
 * Draws one character from a byte string into a byte buffer and advances a 16-bit cursor. A0
 * points at the string, A1 at the cursor, A2 at the destination base and A3 gives the row step.
 * The character becomes a 16-bit code, and a routine reached through a function pointer in memory
 * returns that code's glyph as 16 rows of 6 bytes. The glyph is shifted left, its width is
 * measured and its rows are copied out. The cursor then grows by the width, and V0 returns the
 * string pointer past the consumed bytes.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_wrp
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlitChar_wrp(CpuContext c, IMemory m)
        {
            var mem = (PSMemory) m;
            // Opens a 48-byte frame and stores S0–S5 and RA in it, because the S registers carry
            // the arguments and partial results across the dispatched call and RA is overwritten
            // before that call.
            c.SP -= 48u;
            mem.WriteU32(c.SP + 20u, c.S1);
            // S1 takes the string pointer, S2 the cursor address and S4 the destination base; S5
            // takes the row step in both branches below.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A2;
            mem.WriteU32(c.SP + 40u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 16u, c.S0);
            // The first byte is always consumed. S3 is an extra cursor advance added at the end: 2
            // for a space or the code 33088, otherwise 0.
            c.A0 = mem.ReadU8(c.S1);
            c.S1 = c.S1 + 1u;
            c.S3 = 0u;
            // Unsigned subtraction turns any byte outside 97–122 into a large value, so one
            // comparison tests the whole lowercase range.
            c.V0 = c.A0 - 97u;
            c.V0 = (c.V0 < 26u) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.S5 = c.A3;
                // Lowercase bytes map to a code by wrapping subtraction; for 97 the low 16 bits
                // become 97 − 32224 + 65536 = 33409.
                c.A0 = c.A0 - 32224u;
            }
            else
            {
                c.S5 = c.A3;
                c.V0 = c.A0 - 65u;
                c.V0 = c.V0 & 65535u;
                c.V0 = (c.V0 < 26u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V1 = c.A0 & 65535u;
                    // Uppercase uses an offset one larger, so 65 gives 65 − 32225 + 65536 = 33376
                    // in the low 16 bits.
                    c.A0 = c.A0 - 32225u;
                }
                else
                {
                    c.V1 = c.A0 & 65535u;
                    c.V0 = 32u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.A0 << 8;
                        // A space becomes code 33088 and consumes only its one byte.
                        c.A0 = 33088u;
                        c.S3 = 2u;
                    }
                    else
                    {
                        // Any other byte is the high half of a two-byte code whose low half is the
                        // next byte, which is also consumed; a pair equal to 33088 gets the same
                        // extra advance of 2 as a space.
                        c.V0 = c.A0 << 8;
                        c.V1 = mem.ReadU8(c.S1);
                        c.A0 = c.V1 | c.V0;
                        c.V1 = c.A0 & 65535u;
                        c.V0 = 33088u;
                        if (c.V1 != c.V0)
                        {
                            c.S1 = c.S1 + 1u;
                        }
                        else
                        {
                            c.S1 = c.S1 + 1u;
                            c.S3 = 2u;
                        }
                    }
                }
            }
            c.S0 = c.A0 & 65535u;
            c.V0 = 33128u;
            // Code 33128 can only come from the two-byte path, and it makes the returned string
            // pointer skip two more bytes.
            if (c.S0 != c.V0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.S1 = c.S1 + 2u;
            }
            // The glyph routine is called indirectly through the word stored at 2147745792 −
            // 14336, with the code in A0 and 1 in A1; its V0 result, the glyph buffer pointer, is
            // kept in T1.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14336u);
            c.A1 = 1u;
            c.RA = 2149114084u;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088u;
            c.V1 = 16u;
            // Left-aligns the glyph: while no row (rows are 6 bytes apart) has a nonzero first
            // byte, every row shifts one byte left and its last byte is cleared, then the test
            // repeats. Code 33088 skips this step.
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
                bool columnUsed = false;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A1);
                    if (c.V0 != 0u)
                    {
                        columnUsed = true;
                        break;
                    }
                    c.T0 = c.T0 + 1u;
                    c.V0 = (c.T0 < 16u) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 6u;
                }
                if (!columnUsed)
                {
                    c.A1 = c.A1 + 6u;
                }
                // T0 reaches 16 only when no row has a nonzero first byte; any other value ends
                // the alignment.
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
                        mem.WriteU8(c.A2, (byte)c.V0);
                        c.V0 = (c.A1 < 5u) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                    mem.WriteU8(c.A2, (byte)0u);
                    c.T0 = c.T0 + 1u;
                    c.V0 = (c.T0 < 16u) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 6u;
                }
                c.A3 = c.A3 + 6u;
            }
            // Finds the rightmost used byte column: A0 ends as the largest index 0–5 holding a
            // nonzero byte in any row, or 0 if there is none.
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
                        c.V0 = (c.A0 < c.A1) ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = (c.A0 < c.A1) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.A1;
                        }
                    }
                    c.A1 = c.A1 + 1u;
                    c.V0 = (c.A1 < 6u) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.V0 = c.V1 + c.A1;
                }
                c.V0 = c.V1 + c.A1;
                c.T0 = c.T0 + 1u;
                c.V0 = (c.T0 < 16u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 6u;
            }
            c.A2 = c.A2 + 6u;
            // Width in bytes from that column: if some row's byte there has any of its upper four
            // bits set, A0 becomes A0 + 2 capped at 6, otherwise A0 + 1. For example, column 3
            // gives 5 with upper bits set and 4 without, and column 5 gives 6 either way.
            c.T0 = 0u;
            c.V1 = c.A0;
            bool highNibbleFound = false;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;
                c.V0 = mem.ReadU8(c.V0);
                c.V0 = c.V0 & 240u;
                if (c.V0 != 0u)
                {
                    c.V0 = 16u;
                    highNibbleFound = true;
                    break;
                }
                c.V0 = 16u;
                c.T0 = c.T0 + 1u;
                c.V0 = (c.T0 < 16u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V1 = c.V1 + 6u;
            }
            if (!highNibbleFound)
            {
                c.V1 = c.V1 + 6u;
                c.V0 = 16u;
            }
            if (c.T0 == c.V0)
            {
                c.V0 = (c.A0 < 6u) ? 1u : 0u;
            }
            else
            {
                c.V0 = (c.A0 < 6u) ? 1u : 0u;
                c.A0 = c.A0 + 1u;
                c.V0 = (c.A0 < 6u) ? 1u : 0u;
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
            // Copies all 6 bytes of each of the 16 rows, not just the measured width, to the base
            // plus the cursor plus the row offset. The cursor is reread for every row, and the
            // offset grows by the low 16 bits of the original A3.
            c.A3 = c.S5 & 65535u;
            c.A1 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                c.V0 = mem.ReadU16(c.S2);
                c.T0 = c.T0 + 1u;
                c.V0 = c.V0 + c.A1;
                c.A2 = c.S4 + c.V0;
                mem.WriteU8(c.A2, (byte)c.V1);
                c.A2 = c.A2 + 1u;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                c.A1 = c.A1 + c.A3;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1u;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1u;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1u;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.V0 = mem.ReadU8(c.T1);
                mem.WriteU8(c.A2 + 1u, (byte)c.V0);
                c.V0 = (c.T0 < 16u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                // With the five increments in the body, this moves T1 forward 6 bytes per row.
                c.T1 = c.T1 + 1u;
            }
            c.T1 = c.T1 + 1u;
            // V0 returns the string position after this character: 1 byte for a letter or space, 2
            // for a two-byte code, 4 for code 33128.
            c.V0 = c.S1;
            c.V1 = mem.ReadU16(c.S2);
            // The cursor grows by the width plus S3, so a space whose glyph measures 4 moves it by
            // 6; the 16-bit store wraps on overflow.
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S2, (ushort)c.V1);
            // Saved registers and RA are reloaded from the offsets they were stored at before the
            // frame is released.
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
}
