/*
 * Formats printf-style text into per-stream character buffers kept in a global table of 44-byte
 * records, and builds and edits packed primitive and texture-page words in emulated memory.
 * Methods take their arguments from the CpuContext argument registers A0 to A3, plus stack slots,
 * and leave results in V0. Methods that use callee-saved registers store them on the emulated
 * stack at entry and reload them before returning. FntPrint walks a format string, appends
 * converted text to the chosen record's buffer, and returns -1 when that buffer is missing or
 * would overflow. GetTPage and GetClut pack coordinates into 16-bit words; DumpTPage and DumpClut
 * unpack them and pass the fields to a function whose address is read from a global word. The
 * primitive helpers link entries through the low 24 bits of each entry's first word and set flag
 * and value bytes at offsets 3 and 7.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_main
{
    /// <summary>
    /// Appends formatted text to one stream's buffer and returns in V0 the buffer's total character
    /// count, or -1 (0xFFFFFFFF) on failure. If the first argument is non-negative and below the
    /// word at 0x80030000 - 0x47F0, it selects the stream and the second argument is the format.
    /// Otherwise the first argument is the format and the stream number comes from the word at
    /// 0x80030000 - 0x47EC. Later arguments are read as consecutive 32-bit words.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FntPrint(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // The four argument registers go into the caller's argument slots. The format arguments
        // then form one contiguous run of words that the pointer at SP+0x210 steps through 4 bytes
        // at a time.
        memory.WriteU32(c.SP, c.A0);
        memory.WriteU32(c.SP + 4, c.A1);
        memory.WriteU32(c.SP + 8, c.A2);
        memory.WriteU32(c.SP + 12, c.A3);
        // Frame of 0x238 bytes: SP+0x210 holds the argument pointer and SP+0x218 to SP+0x230 hold
        // saved registers. Converted characters are built backward just below SP+0x210. The old
        // SP+0 is now SP+0x238, so V0 points at the second argument.
        c.SP -= 0x238;
        c.V0 = (uint)(c.SP + 0x23C);
        memory.WriteU32(c.SP + 0x230, c.RA);
        memory.WriteU32(c.SP + 0x22C, c.S5);
        memory.WriteU32(c.SP + 0x228, c.S4);
        memory.WriteU32(c.SP + 0x224, c.S3);
        memory.WriteU32(c.SP + 0x220, c.S2);
        memory.WriteU32(c.SP + 0x21C, c.S1);
        memory.WriteU32(c.SP + 0x218, c.S0);
        memory.WriteU32(c.SP + 0x238, c.A0);
        bool useDefault = true;
        // Signed test: a value with the top bit set cannot be a stream number, so it is taken as
        // the format, and the argument pointer starts at the second argument.
        if (unchecked((int)c.A0) < 0)
        {
            memory.WriteU32(c.SP + 0x210, c.V0);
        }
        else
        {
            memory.WriteU32(c.SP + 0x210, c.V0);
            c.V0 = 0x80030000;
            c.V0 = memory.ReadU32(c.V0 - 0x47F0);
            // Example: with the limit word holding 4, a first argument of 2 selects stream 2 and
            // moves the argument pointer to the third argument. A first argument of 4 or more
            // falls back to the default stream and is used as the format.
            c.V0 = (uint)((int)c.A0 < unchecked((int)c.V0) ? 1 : 0);
            useDefault = c.V0 == 0;
            c.V0 = c.SP + 0x240;
        }

        bool failed = false;
        bool aborted = false;
        if (useDefault)
        {
            c.V0 = 0x80030000;
            c.V0 = memory.ReadU32(c.V0 - 0x47EC);
            // V1 = ((2*V0 + V0) * 4 - V0) * 4 = 44 * V0, the byte offset of that stream's record;
            // stream 3 gives 132. The word read lies 0x24 bytes into the record, since -0x487C
            // equals -0x48A0 + 0x24. If that buffer pointer is zero, the call fails.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 2;
            c.At = 0x80030000;
            c.At = c.At - 0x487C;
            c.At = c.At + c.V1;
            c.V1 = memory.ReadU32(c.At);
            c.S3 = c.A0;
            // The default stream number overwrites the first argument's slot, so the shared code
            // below reads the stream number from SP+0x238 on both paths.
            memory.WriteU32(c.SP + 0x238, c.V0);
            failed = c.V1 == 0;
        }
        else
        {
            memory.WriteU32(c.SP + 0x210, c.V0);
            c.S3 = memory.ReadU32(c.SP + 0x23C);
        }

        if (!failed)
        {
            c.V1 = memory.ReadU32(c.SP + 0x238);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80030000;
            c.V1 = c.V1 - 0x48A0;
            // S1 is the record base, 0x80030000 - 0x48A0 + 44 * stream. From there, +0x24 is the
            // buffer pointer, +0x28 the write count and +0x1C the limit. The call fails at once if
            // the limit is already below the count.
            c.S1 = c.V0 + c.V1;
            c.V1 = memory.ReadU32(c.S1 + 0x28);
            c.V0 = memory.ReadU32(c.S1 + 0x1C);
            c.V0 = (uint)((int)c.V0 < unchecked((int)c.V1) ? 1 : 0);
            failed = c.V0 != 0;
        }

        if (!failed)
        {
            // An empty format writes no characters and goes straight to the terminator.
            c.A1 = memory.ReadU8(c.S3);
            if (c.A1 != 0)
            {
                c.S5 = 0x25;
                // S4 = 0xCCCCCCCD serves as a multiplier: the high word of x * 0xCCCCCCCD, shifted
                // right by 3, equals x / 10 for any unsigned 32-bit x.
                c.S4 = 0xCCCC0000;
                c.S4 = c.S4 | 0xCCCD;
                do
                {
                    Interrupts.Poll(c, m);
                    bool literal = true;
                    // After '%', the next character is read and the width is reset to 0. '%%'
                    // takes the literal path and emits a single '%'.
                    if (c.A1 == c.S5)
                    {
                        c.S3 = c.S3 + 1;
                        c.A1 = memory.ReadU8(c.S3);
                        c.S2 = 0;
                        literal = c.A1 == c.S5;
                    }

                    if (literal)
                    {
                        // Literal append: the character goes to buffer[count] and the count is
                        // incremented and reloaded. Once the count exceeds the limit, the call
                        // ends with V0 = -1 and no terminator is written.
                        c.A0 = memory.ReadU32(c.S1 + 0x28);
                        c.V1 = memory.ReadU32(c.S1 + 0x24);
                        c.V0 = c.A0 + 1;
                        c.V1 = c.V1 + c.A0;
                        memory.WriteU32(c.S1 + 0x28, c.V0);
                        memory.WriteU8(c.V1, (byte)c.A1);
                        c.V1 = memory.ReadU32(c.S1 + 0x28);
                        c.V0 = memory.ReadU32(c.S1 + 0x1C);
                        c.V0 = (uint)((int)c.V0 < unchecked((int)c.V1) ? 1 : 0);
                        c.S3 = c.S3 + 1;
                        if (c.V0 != 0)
                        {
                            c.V0 = 0xFFFFFFFF;
                            aborted = true;
                            break;
                        }

                        c.A1 = memory.ReadU8(c.S3);
                        continue;
                    }

                    // A3 becomes 1 when the first character after '%' is '0'. That flag makes
                    // hexadecimal output pad with zeros instead of spaces.
                    c.V0 = c.A1 ^ 0x30;
                    c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                    c.A3 = c.V0;
                    while (true)
                    {
                        // Digits build the width as S2 = ((S2 << 2) + S2) << 1, minus 0x30, plus
                        // the character. For "%08x", the '0' adds 0, the '8' makes the width 8,
                        // and the loop stops at 'x'.
                        c.V0 = c.A1 - 0x30;
                        c.V0 = (uint)(c.V0 < 0xA ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }

                        Interrupts.Poll(c, m);
                        c.V0 = c.S2 << 2;
                        c.V0 = c.V0 + c.S2;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 - 0x30;
                        c.S2 = c.V0 + c.A1;
                        c.S3 = c.S3 + 1;
                        c.A1 = memory.ReadU8(c.S3);
                    }

                    // A width of zero or less, including no width at all, becomes 1. S0 starts at
                    // SP+0x210 and moves down as characters are stored, so the text reads in order
                    // from S0 upward.
                    if (unchecked((int)c.S2) > 0)
                    {
                        c.S0 = c.SP + 0x210;
                    }
                    else
                    {
                        c.S0 = c.SP + 0x210;
                        c.S2 = 1;
                    }

                    // Conversion characters from 'X' (0x58) to 'x' (0x78) index a table of 33
                    // four-byte words at 0x80010074. The loaded word is compared with the handler
                    // addresses below.
                    c.V1 = c.A1 - 0x58;
                    c.V0 = (uint)(c.V1 < 0x21 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 << 2;
                    }
                    else
                    {
                        c.V0 = c.V1 << 2;
                        c.At = 0x80010000;
                        c.At = c.At + 0x74;
                        c.At = c.At + c.V0;
                        c.V0 = memory.ReadU32(c.At);
                        switch (c.V0)
                        {
                            // Signed decimal: a negative value is negated and '-' is kept in A1 to
                            // prepend last. Example: -123 stores '3', '2', '1' downward, then '-',
                            // leaving S0 at "-123" with A2 = 4. Zero still yields '0', because the
                            // loop converts once before testing.
                            case 0x80011B28:
                                c.V1 = memory.ReadU32(c.SP + 0x210);
                                c.V0 = c.V1 + 4;
                                memory.WriteU32(c.SP + 0x210, c.V0);
                                c.A0 = memory.ReadU32(c.V1);
                                if (unchecked((int)c.A0) >= 0)
                                {
                                    c.A1 = 0;
                                }
                                else
                                {
                                    c.A1 = 0;
                                    c.A0 = 0 - c.A0;
                                    c.A1 = 0x2D;
                                }

                                c.A2 = 0;
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
                                    // HI >> 3 is the quotient by 10. For 123, the high word of 123
                                    // * 0xCCCCCCCD is 98, and 98 >> 3 = 12. The remainder 123 -
                                    // 120 = 3 becomes '3' (0x33).
                                    ulong result = (ulong)c.A0 * (ulong)c.S4;
                                    c.LO = (uint)result;
                                    c.HI = (uint)(result >> 32);
                                    c.S0 = c.S0 - 1;
                                    c.A2 = c.A2 + 1;
                                    c.V1 = c.HI;
                                    c.V1 = c.V1 >> 3;
                                    c.V0 = c.V1 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.A0 - c.V0;
                                    c.V0 = c.V0 + 0x30;
                                    memory.WriteU8(c.S0, (byte)c.V0);
                                    if (c.A2 == 0)
                                    {
                                        c.A0 = c.V1;
                                        continue;
                                    }

                                    c.A0 = c.V1;
                                    if (c.A0 != 0)
                                    {
                                        continue;
                                    }

                                    break;
                                }

                                c.V0 = (uint)((int)c.A2 < unchecked((int)c.S2) ? 1 : 0);
                                if (c.A1 != 0)
                                {
                                    c.S0 = c.S0 - 1;
                                    memory.WriteU8(c.S0, (byte)c.A1);
                                    c.A2 = c.A2 + 1;
                                }

                                break;
                            // Hexadecimal: each pass takes the low nibble as an index, 0 to 15,
                            // into the byte table whose address is read from the word at
                            // 0x80030000 - 0x3DE4. The value is then shifted right by 4 as
                            // unsigned, so a negative argument prints eight nibbles. Example: 0x1A
                            // stores table entries 10 and 1 downward, with A2 = 2.
                            case 0x80011BA8:
                                c.V1 = memory.ReadU32(c.SP + 0x210);
                                c.A2 = 0;
                                c.V0 = c.V1 + 4;
                                memory.WriteU32(c.SP + 0x210, c.V0);
                                c.A0 = memory.ReadU32(c.V1);
                                Interrupts.Poll(c, m);
                                c.S0 = c.S0 - 1;
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
                                    c.V0 = c.A0 & 0xF;
                                    c.V1 = 0x80030000;
                                    c.V1 = memory.ReadU32(c.V1 - 0x3DE4);
                                    c.A0 = c.A0 >> 4;
                                    c.V1 = c.V1 + c.V0;
                                    c.V0 = memory.ReadU8(c.V1);
                                    c.A2 = c.A2 + 1;
                                    memory.WriteU8(c.S0, (byte)c.V0);
                                    if (c.A2 == 0)
                                    {
                                        Interrupts.Poll(c, m);
                                        c.S0 = c.S0 - 1;
                                        continue;
                                    }

                                    if (c.A0 == 0)
                                    {
                                        break;
                                    }

                                    c.S0 = c.S0 - 1;
                                }

                                c.S0 = c.S0 - 1;
                                c.S0 = c.S0 + 1;
                                // With the '0' flag set and fewer digits than the width, zeros
                                // (0x30) are stored below the digits until A2 reaches the width.
                                // For two digits and width 5, three zeros are stored, the last
                                // after the loop. A2 ends at 5, so no spaces follow.
                                c.V0 = c.A3 & 0xFF;
                                if (c.V0 == 0)
                                {
                                    c.V0 = (uint)((int)c.A2 < unchecked((int)c.S2) ? 1 : 0);
                                    break;
                                }

                                c.V0 = (uint)((int)c.A2 < unchecked((int)c.S2) ? 1 : 0);
                                c.V1 = 0x30;
                                if (c.V0 != 0)
                                {
                                    while (true)
                                    {
                                        Interrupts.Poll(c, m);
                                        c.S0 = c.S0 - 1;
                                        c.A2 = c.A2 + 1;
                                        c.V0 = (uint)((int)c.A2 < unchecked((int)c.S2) ? 1 : 0);
                                        if (c.V0 == 0)
                                        {
                                            break;
                                        }

                                        memory.WriteU8(c.S0, (byte)c.V1);
                                    }

                                    memory.WriteU8(c.S0, (byte)c.V1);
                                }

                                break;
                            // Character: one byte is read from the start of the next argument word
                            // and stored as the only character.
                            case 0x80011C20:
                                c.V0 = memory.ReadU32(c.SP + 0x210);
                                c.S0 = c.S0 - 1;
                                c.V1 = c.V0 + 4;
                                memory.WriteU32(c.SP + 0x210, c.V1);
                                c.V0 = memory.ReadU8(c.V0);
                                c.A2 = 1;
                                memory.WriteU8(c.S0, (byte)c.V0);
                                break;
                            // String: S0 points straight at the caller's string rather than the
                            // scratch area. strlen's result becomes the length, so the copy below
                            // reads the string in place.
                            case 0x80011C40:
                                c.V1 = memory.ReadU32(c.SP + 0x210);
                                c.V0 = c.V1 + 4;
                                memory.WriteU32(c.SP + 0x210, c.V0);
                                c.S0 = memory.ReadU32(c.V1);
                                c.A0 = c.S0;
                                c.RA = 0x80011C5C;
                                strlen(c, m);
                                c.A2 = c.V0;
                                break;
                            // This handler stores no characters itself.
                            case 0x80011C60:
                                break;
                            // Any other table entry passes control to the dispatcher with the
                            // loaded address and returns right after that call.
                            default:
                                Dispatcher.Call(c, m, c.V0);
                                return;
                        }
                    }

                    // Right alignment: while the length A2 is below the width S2, a space (0x20)
                    // is appended and the width reduced. So "%5d" of 42 writes three spaces before
                    // "42". Hitting the limit sets failed, and the call returns -1.
                    c.V0 = (uint)((int)c.A2 < unchecked((int)c.S2) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.A1 = 0x20;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = memory.ReadU32(c.S1 + 0x28);
                            c.V1 = memory.ReadU32(c.S1 + 0x24);
                            c.V0 = c.A0 + 1;
                            c.V1 = c.V1 + c.A0;
                            memory.WriteU32(c.S1 + 0x28, c.V0);
                            memory.WriteU8(c.V1, (byte)c.A1);
                            c.V1 = memory.ReadU32(c.S1 + 0x28);
                            c.V0 = memory.ReadU32(c.S1 + 0x1C);
                            c.V0 = (uint)((int)c.V0 < unchecked((int)c.V1) ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.S2 = c.S2 - 1;
                                failed = true;
                                break;
                            }

                            c.S2 = c.S2 - 1;
                            c.V0 = (uint)((int)c.A2 < unchecked((int)c.S2) ? 1 : 0);
                        }
                        while (c.V0 != 0);
                    }

                    if (failed)
                    {
                        break;
                    }

                    // Copies the A2 characters from S0 upward into the buffer, with the same limit
                    // check. A2 is decremented first and the loop stops at -1, so a length of 0
                    // copies nothing.
                    c.A2 = c.A2 - 1;
                    c.V0 = 0xFFFFFFFF;
                    if (c.A2 == c.V0)
                    {
                        c.A1 = 0xFFFFFFFF;
                    }
                    else
                    {
                        c.A1 = 0xFFFFFFFF;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = memory.ReadU32(c.S1 + 0x28);
                            c.V0 = c.A0 + 1;
                            memory.WriteU32(c.S1 + 0x28, c.V0);
                            c.V0 = memory.ReadU32(c.S1 + 0x24);
                            c.V1 = memory.ReadU8(c.S0);
                            c.V0 = c.V0 + c.A0;
                            memory.WriteU8(c.V0, (byte)c.V1);
                            c.V1 = memory.ReadU32(c.S1 + 0x28);
                            c.V0 = memory.ReadU32(c.S1 + 0x1C);
                            c.V0 = (uint)((int)c.V0 < unchecked((int)c.V1) ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.S0 = c.S0 + 1;
                                failed = true;
                                break;
                            }

                            c.S0 = c.S0 + 1;
                            c.A2 = c.A2 - 1;
                        }
                        while (c.A2 != c.A1);
                    }

                    if (failed)
                    {
                        break;
                    }

                    // Steps past the conversion character and continues until the format's zero
                    // byte.
                    c.S3 = c.S3 + 1;
                    c.A1 = memory.ReadU8(c.S3);
                }
                while (c.A1 != 0);
            }
        }

        // On success, a zero byte is written at buffer[count] without advancing the count. The
        // next call overwrites it, and V0 returns the count.
        if (failed)
        {
            Interrupts.Poll(c, m);
            c.V0 = 0xFFFFFFFF;
        }
        else if (!aborted)
        {
            c.V0 = memory.ReadU32(c.S1 + 0x24);
            c.V1 = memory.ReadU32(c.S1 + 0x28);
            c.V0 = c.V0 + c.V1;
            memory.WriteU8(c.V0, (byte)0);
            c.V0 = memory.ReadU32(c.S1 + 0x28);
        }

        c.RA = memory.ReadU32(c.SP + 0x230);
        c.S5 = memory.ReadU32(c.SP + 0x22C);
        c.S4 = memory.ReadU32(c.SP + 0x228);
        c.S3 = memory.ReadU32(c.SP + 0x224);
        c.S2 = memory.ReadU32(c.SP + 0x220);
        c.S1 = memory.ReadU32(c.SP + 0x21C);
        c.S0 = memory.ReadU32(c.SP + 0x218);
        c.SP = c.SP + 0x238;
    }

    /// <summary>
    /// Packs a texture-page word from four arguments in one of two layouts chosen by GetGraphType's
    /// result. For 0: (first &amp; 3) &lt;&lt; 7 | (second &amp; 3) &lt;&lt; 5 | (fourth &amp;
    /// 0x100) &gt;&gt; 4 | (third &amp; 0x3FF) &gt;&gt; 6. Otherwise: first into bits 9-10, second
    /// into bits 7-8, and fourth bits 8-9 into bits 5-6. Example for 0: 1, 0, 640, 256 gives 0x80 |
    /// 0x10 | 0xA = 0x9A.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetTPage(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = (uint)(c.SP - 0x28);
        memory.WriteU32(c.SP + 0x10, c.S0);
        // Arguments move into S0 to S3 because the GetGraphType call may change the argument
        // registers.
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A1;
        memory.WriteU32(c.SP + 0x1C, c.S3);
        c.S3 = c.A2;
        memory.WriteU32(c.SP + 0x18, c.S2);
        memory.WriteU32(c.SP + 0x20, c.RA);
        c.S2 = c.A3;
        c.RA = 0x80011D80;
        GetGraphType(c, m);
        if (c.V0 == 0u)
        {
            c.V1 = c.S0 & 3;
            c.V1 = c.V1 << 7;
            c.V0 = c.S1 & 3;
            c.V0 = c.V0 << 5;
            c.V1 = c.V1 | c.V0;
            c.V0 = c.S2 & 256;
            c.V0 = (uint)((int)c.V0 >> 4);
        }
        else
        {
            c.V1 = c.S0 & 3;
            c.V1 = c.V1 << 9;
            c.V0 = c.S1 & 3;
            c.V0 = c.V0 << 7;
            c.V1 = c.V1 | c.V0;
            c.V0 = c.S2 & 768;
            c.V0 = (uint)((int)c.V0 >> 3);
        }
        
        c.V1 = c.V1 | c.V0;
        c.V0 = c.S3 & 1023;
        c.V0 = (uint)((int)c.V0 >> 6);
        c.V0 = c.V1 | c.V0;
        c.RA = memory.ReadU32(c.SP + 0x20);
        c.S3 = memory.ReadU32(c.SP + 0x1C);
        c.S2 = memory.ReadU32(c.SP + 0x18);
        c.S1 = memory.ReadU32(c.SP + 0x14);
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
    }

    /// <summary>
    /// Packs two coordinates into 16 bits: the first argument, arithmetic-shifted right by 4 and
    /// masked to 6 bits, fills bits 0-5, and the second is shifted up by 6. Example: 512 and 480
    /// give 32 | 0x7800 = 0x7820. DumpClut reverses this.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetClut(CpuContext c, IMemory m)
    {
        c.V0 = c.A1 << 6;
        c.A0 = (uint)((int)c.A0 >> 4);
        c.A0 = c.A0 & 63;
        c.V0 = c.V0 | c.A0;
        c.V0 = c.V0 & 0xFFFF;
    }

    /// <summary>
    /// Unpacks a texture-page word with the same layout GetTPage uses for the same GetGraphType
    /// result. The fields go to the function whose address is read from the word at 0x80030000 -
    /// 0x3D9C, with A0 = 0x800100F8 and a fifth value at SP+0x10. The low five bits become a
    /// multiple of 64. Example for 0: 0x8A gives 1, 0, 640 and 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DumpTPage(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = (uint)(c.SP - 0x20);
        memory.WriteU32(c.SP + 0x18, c.S0);
        memory.WriteU32(c.SP + 0x1C, c.RA);
        c.S0 = c.A0;
        c.RA = 0x80011E18;
        GetGraphType(c, m);
        if (c.V0 == 0u)
        {
            c.V0 = c.S0 & 0xFFFF;
            c.A0 = 0x80010000;
            c.A0 = c.A0 + 0xf8;
            c.A1 = c.V0 >> 7;
            c.A1 = c.A1 & 3;
            c.A2 = c.V0 >> 5;
            c.A2 = c.A2 & 3;
            c.A3 = c.V0 << 6;
            c.A3 = c.A3 & 0x7C0;
            c.V0 = c.V0 << 4;
            c.V1 = 0x80030000;
            c.V1 = memory.ReadU32(c.V1 - 0x3D9C);
            c.V0 = c.V0 & 0x100;
        }
        else
        {
            c.V0 = c.S0 & 0xFFFF;
            c.A0 = 0x80010000;
            c.A0 = c.A0 + 0xf8;
            c.A1 = c.V0 >> 9;
            c.A1 = c.A1 & 3;
            c.A2 = c.V0 >> 7;
            c.A2 = c.A2 & 3;
            c.A3 = c.V0 << 6;
            c.A3 = c.A3 & 0x7C0;
            c.V0 = c.V0 << 3;
            c.V1 = 0x80030000;
            c.V1 = memory.ReadU32(c.V1 - 0x3D9C);
            c.V0 = c.V0 & 0x300;
        }
        
        // SP+0x10 is the first stack argument slot after the 16 bytes kept for the four register
        // arguments.
        memory.WriteU32(c.SP + 0x10, c.V0);
        c.RA = 0x80011E8C;
        Dispatcher.Call(c, m, c.V1);
        c.RA = memory.ReadU32(c.SP + 0x1C);
        c.S0 = memory.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x20;
    }

    /// <summary>
    /// Reverses GetClut: the low 6 bits times 16 and the 16-bit word shifted right by 6 go to the
    /// same function pointer as DumpTPage, with A0 = 0x80010110. Example: 0x7820 yields 512 and
    /// 480.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DumpClut(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = (uint)(c.SP - 0x18);
        c.A2 = c.A0;
        c.A1 = c.A2 & 63;
        c.A2 = c.A2 & 0xFFFF;
        c.A0 = 0x80010000;
        c.A0 = c.A0 + 0x110;
        c.A1 = c.A1 << 4;
        c.V0 = 0x80030000;
        c.V0 = memory.ReadU32(c.V0 - 0x3D9C);
        memory.WriteU32(c.SP + 0x10, c.RA);
        c.A2 = c.A2 >> 6;
        c.RA = 0x80011ED0;
        Dispatcher.Call(c, m, c.V0);
        c.RA = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Returns the link in the low 24 bits of the entry's first word, with 0x80000000 set so it
    /// forms a full address. Example: a link of 0x012340 gives 0x80012340.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void NextPrim(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V1 = 0xFF0000;
        c.V0 = memory.ReadU32(c.A0);
        c.V1 = c.V1 | 0xFFFF;
        c.V0 = c.V0 & c.V1;
        c.V1 = 0x80000000;
        c.V0 = c.V0 | c.V1;
    }

    /// <summary>
    /// Returns 1 when the low 24 bits of the first word are all ones (0xFFFFFF, as TermPrim
    /// writes), otherwise 0. The top byte is ignored.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void IsEndPrim(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V1 = 0xFF0000;
        c.V0 = memory.ReadU32(c.A0);
        c.V1 = c.V1 | 0xFFFF;
        c.V0 = c.V0 & c.V1;
        c.V0 = c.V0 ^ c.V1;
        c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
    }

    /// <summary>
    /// Inserts the entry at A1 right after the head word at A0. The entry takes the head's old
    /// 24-bit link, then the head's link becomes the entry's address masked to 24 bits. Both words
    /// keep their top byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AddPrim(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.A2 = 0xFF0000;
        c.A2 = c.A2 | 0xFFFF;
        c.A3 = 0xFF000000;
        c.V1 = memory.ReadU32(c.A1);
        c.V0 = memory.ReadU32(c.A0);
        c.V1 = c.V1 & c.A3;
        c.V0 = c.V0 & c.A2;
        c.V1 = c.V1 | c.V0;
        memory.WriteU32(c.A1, c.V1);
        c.V0 = memory.ReadU32(c.A0);
        c.A1 = c.A1 & c.A2;
        c.V0 = c.V0 & c.A3;
        c.V0 = c.V0 | c.A1;
        memory.WriteU32(c.A0, c.V0);
    }

    /// <summary>
    /// Splices the chain running from A1 to A2 in after the head at A0. A2 takes the head's old
    /// link, then the head points at A1. Links inside the chain are left as they are.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AddPrims(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.A3 = 0xFF0000;
        c.A3 = c.A3 | 0xFFFF;
        c.T0 = 0xFF000000;
        c.V1 = memory.ReadU32(c.A2);
        c.V0 = memory.ReadU32(c.A0);
        c.V1 = c.V1 & c.T0;
        c.V0 = c.V0 & c.A3;
        c.V1 = c.V1 | c.V0;
        memory.WriteU32(c.A2, c.V1);
        c.V0 = memory.ReadU32(c.A0);
        c.A1 = c.A1 & c.A3;
        c.V0 = c.V0 & c.T0;
        c.V0 = c.V0 | c.A1;
        memory.WriteU32(c.A0, c.V0);
    }

    /// <summary>
    /// Points the entry at A0 to the low 24 bits of A1, keeping A0's top byte; nothing else
    /// changes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CatPrim(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.A2 = 0xFF0000;
        c.A2 = c.A2 | 0xFFFF;
        c.V1 = 0xFF000000;
        c.V0 = memory.ReadU32(c.A0);
        c.A1 = c.A1 & c.A2;
        c.V0 = c.V0 & c.V1;
        c.V0 = c.V0 | c.A1;
        memory.WriteU32(c.A0, c.V0);
    }

    /// <summary>
    /// Sets the low 24 bits to 0xFFFFFF, so IsEndPrim reports this entry as the end. The top byte
    /// is kept.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TermPrim(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V1 = 0xFF0000;
        c.V0 = memory.ReadU32(c.A0);
        c.V1 = c.V1 | 0xFFFF;
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.A0, c.V0);
    }

    /// <summary>
    /// Sets bit 1 of byte 7 when A1 is nonzero and clears it otherwise, leaving other bits.
    /// Example: after SetPolyFT3 writes 0x24, enabling gives 0x26.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSemiTrans(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        if (c.A1 != 0)
        {
            c.V0 = memory.ReadU8(c.A0 + 7);
            c.V0 = c.V0 | 2;
        }
        else
        {
            c.V0 = memory.ReadU8(c.A0 + 7);
            c.V0 = c.V0 & 0xFD;
        }

        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    /// <summary>
    /// Same pattern for bit 0 of byte 7: 0x24 becomes 0x25 when A1 is nonzero, and 0x25 returns to
    /// 0x24 when A1 is zero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetShadeTex(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        if (c.A1 != 0)
        {
            c.V0 = memory.ReadU8(c.A0 + 7);
            c.V0 = c.V0 | 1;
        }
        else
        {
            c.V0 = memory.ReadU8(c.A0 + 7);
            c.V0 = c.V0 & 0xFE;
        }

        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    /// <summary>
    /// Each SetPoly method writes fixed values to bytes 3 and 7 of the entry and nothing else, so
    /// the entry's 24-bit link is untouched. Bits 0 and 1 of every byte-7 value are clear, so both
    /// flag bits start off.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetPolyF3(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 4;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x20;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    /// <summary>
    /// Byte 7 differs from SetPolyF3 only by bit 2 (0x04).
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetPolyFT3(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 7;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x24;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    /// <summary>
    /// Byte 7 differs from SetPolyF3 by bit 4 (0x10).
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetPolyG3(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 6;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x30;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetPolyGT3(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 9;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x34;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    /// <summary>
    /// Byte 7 differs from SetPolyF3 by bit 3 (0x08), and byte 3 is one higher.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetPolyF4(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 5;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x28;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetPolyFT4(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 9;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x2C;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetPolyG4(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 8;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x38;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    /// <summary>
    /// Byte 7 combines bits 2, 3 and 4 on top of 0x20, giving 0x3C.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetPolyGT4(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 0xC;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x3C;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }
}
