/*
 * Draws one character from a byte string into a byte buffer and returns, in V0, a pointer past the
 * bytes it consumed. Bytes in the ASCII letter ranges and the space byte become 16-bit codes; any
 * other byte is joined with the next byte into one code. The code goes, with A1 = 1, to a routine
 * whose address is read from memory. That routine returns a glyph of 16 rows by 6 bytes, which is
 * shifted left until its first column has data, measured, and copied row by row to A2 plus the
 * 16-bit cursor at A1, stepping A3 bytes per row. The cursor is then advanced by the measured
 * width.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_no2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlitChar_no2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The arguments move into saved registers: S1 is the text pointer, S2 the cursor address,
        // S4 the destination base and S5 the row stride. This keeps them intact across the
        // dispatched call.
        c.SP = c.SP-48u;
        mem.WriteU32(c.SP+20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP+24u, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP+32u, c.S4);
        c.S4 = c.A2;
        mem.WriteU32(c.SP+40u, c.RA);
        mem.WriteU32(c.SP+36u, c.S5);
        mem.WriteU32(c.SP+28u, c.S3);
        mem.WriteU32(c.SP+16u, c.S0);
        c.A0 = mem.ReadU8(c.S1);
        c.S1 = c.S1+1u;
        c.S3 = 0u;
        // The unsigned subtract-and-compare tests 97..122 in one step, because bytes below 97 wrap
        // to large values. For 'a' (97), 97-32224 masked to 16 bits gives 33409.
        c.V0 = c.A0-97u;
        c.V0 = (c.V0 < 26u) ? 1u : 0u;
        c.S5 = c.A3;
        if (c.V0 != 0u)
        {
            c.A0 = c.A0-32224u;
        }
        else
        {
            // For an uppercase letter, 'A' (65) gives 65-32225, which masks to 33376.
            c.V0 = c.A0-65u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (c.V0 < 26u) ? 1u : 0u;
            c.V1 = c.A0 & 65535u;
            if (c.V0 != 0u)
            {
                c.A0 = c.A0-32225u;
            }
            else
            {
                // A space becomes code 33088 and sets S3 = 2, an extra advance added to the cursor
                // at the end.
                c.V0 = 32u;
                if (c.V1 != c.V0)
                {
                    // The first byte is the high half of the code: bytes 130 and 96 give
                    // 130*256+96 = 33376. A pair equal to 33088 gets the same extra advance as a
                    // space.
                    c.V0 = c.A0 << 8;
                    c.V1 = mem.ReadU8(c.S1);
                    c.A0 = c.V1 | c.V0;
                    c.V1 = c.A0 & 65535u;
                    c.V0 = 33088u;
                    c.S1 = c.S1+1u;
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
        }
        c.S0 = c.A0 & 65535u;
        c.V0 = 33128u;
        c.A0 = c.S0;
        // Code 33128 skips two further bytes of the string.
        if (c.S0 == c.V0)
        {
            c.S1 = c.S1+2u;
        }
        // The routine address is read from a fixed location; the pointer it returns is kept in T1
        // as the glyph base.
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0-14336u);
        c.A1 = 1u;
        c.RA = 2149312016u;
        Dispatcher.Call(c, m, c.V0);
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 33088u;
        c.V1 = 16u;
        // Code 33088 skips alignment. Otherwise the loop counts rows, from the top, whose column 0
        // is zero. If any row has data there, alignment ends; if all 16 rows are empty, every row
        // is shifted and the test repeats.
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
                if (c.V0 != 0u) {break;}
                c.T0 = c.T0+1u;
                c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.A1 = c.A1+6u;
                    break;
                }
                c.A1 = c.A1+6u;
            }
            if (c.T0 != c.V1)
            {
                c.T0 = 0u;
                break;
            }
            // Each 6-byte row moves left by one byte and its last byte is zeroed.
            c.T0 = 0u;
            c.A3 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A2 = c.T1+c.A3;
                c.A1 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A2+1u);
                    c.A1 = c.A1+1u;
                    mem.WriteU8(c.A2+0u, (byte)c.V0);
                    c.V0 = ((int)c.A1 < 5) ? 1u : 0u;
                    if (c.V0 == 0u) {break;}
                    c.A2 = c.A2+1u;
                }
                c.A2 = c.A2+1u;
                mem.WriteU8(c.A2+0u, (byte)0u);
                c.T0 = c.T0+1u;
                c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
                if (c.V0 == 0u) {break;}
                c.A3 = c.A3+6u;
            }
            c.A3 = c.A3+6u;
        }
        // A0 becomes the highest column index (0..5) that holds a nonzero byte in any row.
        c.T0 = 0u;
        c.A0 = 0u;
        c.A2 = 0u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 0u;
            c.V1 = c.A2;
            c.V0 = c.V1+c.A1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.T1+c.V0;
                c.V0 = mem.ReadU8(c.V0);
                if (c.V0 == 0u)
                {
                    c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.A1;
                    }
                }
                c.A1 = c.A1+1u;
                c.V0 = ((int)c.A1 < 6) ? 1u : 0u;
                if (c.V0 == 0u) {break;}
                c.V0 = c.V1+c.A1;
            }
            c.V0 = c.V1+c.A1;
            c.T0 = c.T0+1u;
            c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
            if (c.V0 == 0u) {break;}
            c.A2 = c.A2+6u;
        }
        c.A2 = c.A2+6u;
        // T0 reaches 16 only when no row has any of the upper four bits set in that column.
        c.T0 = 0u;
        c.V1 = c.A0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = c.T1+c.V1;
            c.V0 = mem.ReadU8(c.V0);
            c.V0 = c.V0 & 240u;
            if (c.V0 != 0u)
            {
                c.V0 = 16u;
                break;
            }
            c.V0 = 16u;
            c.T0 = c.T0+1u;
            c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V1 = c.V1+6u;
                c.V0 = 16u;
                break;
            }
            c.V1 = c.V1+6u;
        }
        // The width is A0+1, plus one more when upper bits were found, never above 6. Column 3
        // gives 5 with upper bits and 4 without; column 5 gives 6 either way.
        if (c.T0 == c.V0)
        {
            c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
        }
        else
        {
            c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
            c.A0 = c.A0+1u;
            c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
        }
        c.T0 = 0u;
        if (c.V0 != 0u)
        {
            c.A0 = c.A0+1u;
        }
        // For each of the 16 rows, the cursor is reread and 6 bytes are written at S4 + cursor +
        // row*stride, with the stride masked to 16 bits.
        c.A3 = c.S5 & 65535u;
        c.A1 = 0u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.T1);
            c.T1 = c.T1+1u;
            c.V0 = mem.ReadU16(c.S2);
            c.T0 = c.T0+1u;
            c.V0 = c.V0+c.A1;
            c.A2 = c.S4+c.V0;
            mem.WriteU8(c.A2+0u, (byte)c.V1);
            c.A2 = c.A2+1u;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = c.T1+1u;
            c.A1 = c.A1+c.A3;
            mem.WriteU8(c.A2+0u, (byte)c.V0);
            c.A2 = c.A2+1u;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = c.T1+1u;
            mem.WriteU8(c.A2+0u, (byte)c.V0);
            c.A2 = c.A2+1u;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = c.T1+1u;
            mem.WriteU8(c.A2+0u, (byte)c.V0);
            c.A2 = c.A2+1u;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = c.T1+1u;
            mem.WriteU8(c.A2+0u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.T1);
            mem.WriteU8(c.A2+1u, (byte)c.V0);
            c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
            if (c.V0 == 0u) {break;}
            c.T1 = c.T1+1u;
        }
        c.T1 = c.T1+1u;
        c.V0 = c.S1;
        c.V1 = mem.ReadU16(c.S2);
        // The cursor grows by the width plus S3 and is truncated to 16 bits. For example, width 5
        // with a space adds 7.
        c.A0 = c.A0+c.S3;
        c.V1 = c.V1+c.A0;
        mem.WriteU16(c.S2, (ushort)c.V1);
        c.RA = mem.ReadU32(c.SP+40u);
        c.S5 = mem.ReadU32(c.SP+36u);
        c.S4 = mem.ReadU32(c.SP+32u);
        c.S3 = mem.ReadU32(c.SP+28u);
        c.S2 = mem.ReadU32(c.SP+24u);
        c.S1 = mem.ReadU32(c.SP+20u);
        c.S0 = mem.ReadU32(c.SP+16u);
        c.SP = c.SP+48u;
        return;
    }
}
