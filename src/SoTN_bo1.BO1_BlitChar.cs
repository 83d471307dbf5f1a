/*
 * Draws one character from a byte string into a byte buffer and advances a 16-bit pen position.
 * BO1_BlitChar reads one or two bytes from the string in A0 and maps them to a 16-bit code. It
 * calls a routine, whose address is loaded from memory, for that code's data: 16 rows of 6 bytes,
 * which it shifts left in place and then measures for width. It copies those rows to the buffer in
 * A2, at the column held in the halfword at A1 with row stride A3, adds the width to that
 * halfword, and returns the advanced string pointer in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo1
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO1_BlitChar(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
            // Builds a 48-byte frame whose slots are reloaded at the end, since the body and the
            // dispatched call overwrite S0–S5 and RA. A0, A1, A2 and A3 move into S1, S2, S4 and
            // S5 so they outlive that call.
            c.SP = c.SP - 48u;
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
            // Subtracting 97 and comparing unsigned below 26 accepts 97..122 in one test, because
            // smaller bytes wrap to large values. Lowercase subtracts 32224 and keeps 16 bits at
            // L_80054CFC, so 97 gives 33409.
            c.A0 = mem.ReadU8(c.S1);
            c.S1 = c.S1 + 1u;
            c.S3 = 0u;
            c.V0 = c.A0 - 97u;
            c.V0 = c.V0 < 26u ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.S5 = c.A3;
            }
            else
            {
                c.S5 = c.A3;
                c.A0 = c.A0 - 32224u;
                goto L_80054CFC;
            }
            // Same range test for 65..90; uppercase subtracts 32225 instead, so 65 becomes 33376.
            c.V0 = c.A0 - 65u;
            c.V0 = c.V0 & 65535u;
            c.V0 = c.V0 < 26u ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V1 = c.A0 & 65535u;
            }
            else
            {
                c.V1 = c.A0 & 65535u;
                c.A0 = c.A0 - 32225u;
                goto L_80054CFC;
            }
            // A byte of 32 maps straight to code 33088 and sets S3 to 2, an extra pen advance
            // added at the end.
            c.V0 = 32u;
            if (c.V1 != c.V0)
            {
                c.V0 = c.A0 << 8;
            }
            else
            {
                c.V0 = c.A0 << 8;
                c.A0 = 33088u;
                goto L_80054B20;
            }
            // Any other byte is the high half of a two-byte code whose low half is the next string
            // byte, and S1 ends past both bytes. A pair equal to 33088 also gets the extra advance
            // of 2.
            c.V1 = mem.ReadU8(c.S1);
            c.A0 = c.V1 | c.V0;
            c.V1 = c.A0 & 65535u;
            c.V0 = 33088u;
            if (c.V1 != c.V0)
            {
                c.S1 = c.S1 + 1u;
                goto L_80054CFC;
            }
            c.S1 = c.S1 + 1u;
            L_80054B20:
            c.S3 = 2u;
            L_80054CFC:
            c.S0 = c.A0 & 65535u;
            c.V0 = 33128u;
            if (c.S0 != c.V0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.S1 = c.S1 + 2u;
            }
            // Loads a routine address from the word at 2147745792 - 14336 and calls it with the
            // code in A0 and 1 in A1. Its V0 result, kept in T1, is read below as 16 rows of 6
            // bytes and is written to in place.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14336u);
            c.A1 = 1u;
            c.RA = 2149242936u;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088u;
            c.V1 = 16u;
            // Unless the code is 33088, shifts every row left by one byte, filling byte 5 with 0,
            // until some row has a nonzero byte 0. The inner scan counts rows whose byte 0 is
            // zero, and only a count of 16 triggers another shift.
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
                    if (c.V0 != 0u)
                    {
                        goto L_80054C80;
                    }
                    c.T0 = c.T0 + 1u;
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 6u;
                }
                c.A1 = c.A1 + 6u;
                L_80054C80:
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
                        mem.WriteU8(c.A2, (byte)(c.V0));
                        c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                    mem.WriteU8(c.A2, (byte)(0));
                    c.T0 = c.T0 + 1u;
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 6u;
                }
                c.A3 = c.A3 + 6u;
            }
            // Sets A0 to the highest column index, 0..5, that holds a nonzero byte in any row. A0
            // stays 0 when every byte is zero.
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
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.V1 + c.A1;
                }
                c.V0 = c.V1 + c.A1;
                c.T0 = c.T0 + 1u;
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 6u;
            }
            c.A2 = c.A2 + 6u;
            // Tests the high nibble of column A0 in each row. T0 reaches 16 only when no row has
            // it set; otherwise the loop exits early with T0 below 16.
            c.T0 = 0u;
            c.V1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;
                c.V0 = mem.ReadU8(c.V0);
                c.V0 = c.V0 & 240u;
                if (c.V0 != 0u)
                {
                    c.V0 = 16u;
                    goto L_80054F34;
                }
                c.V0 = 16u;
                c.T0 = c.T0 + 1u;
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 6u;
            }
            c.V1 = c.V1 + 6u;
            c.V0 = 16u;
            // The width becomes A0 plus one if that nibble is set in any row, then one more if
            // still below 6. Example: last column 2 with a high nibble set gives 4, while last
            // column 5 gives 6 either way.
            L_80054F34:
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
            if (c.V0 == 0)
            {
                c.T0 = 0u;
            }
            else
            {
                c.T0 = 0u;
                c.A0 = c.A0 + 1u;
            }
            // Copies each row's 6 bytes to S4 + pen + row × stride, where the pen is the halfword
            // at S2, re-read every row, and the stride is the low 16 bits of the entry A3. All 6
            // bytes are copied, even those past the measured width.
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
                mem.WriteU8(c.A2, (byte)(c.V1));
                c.A2 = c.A2 + 1u;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                c.A1 = c.A1 + c.A3;
                mem.WriteU8(c.A2, (byte)(c.V0));
                c.A2 = c.A2 + 1u;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                mem.WriteU8(c.A2, (byte)(c.V0));
                c.A2 = c.A2 + 1u;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                mem.WriteU8(c.A2, (byte)(c.V0));
                c.A2 = c.A2 + 1u;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                mem.WriteU8(c.A2, (byte)(c.V0));
                c.V0 = mem.ReadU8(c.T1);
                mem.WriteU8(c.A2 + 1u, (byte)(c.V0));
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.T1 = c.T1 + 1u;
            }
            c.T1 = c.T1 + 1u;
            // Returns the advanced string pointer in V0 and adds width plus S3 to the pen, keeping
            // 16 bits. Example: width 4 with S3 of 2 moves a pen of 10 to 16.
            c.V0 = c.S1;
            c.V1 = mem.ReadU16(c.S2);
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S2, (ushort)(c.V1));
            // Restores the registers saved at entry from their frame slots and pops the 48-byte
            // frame.
            c.RA = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
    }
}
