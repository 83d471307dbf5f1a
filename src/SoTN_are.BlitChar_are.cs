/*
 * Renders one character from a byte string into a 16-row buffer. It decodes one or two source
 * bytes into a 16-bit code and fetches a 16×6-byte glyph buffer for that code through a routine
 * pointer held in memory. It then trims empty leading columns, measures the width, and copies the
 * rows to a destination at a 16-bit cursor. The cursor is advanced, and V0 returns the source
 * pointer past the consumed bytes. S0..S5 and RA are saved in a 48-byte frame and restored before
 * return.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_are
{
    /// <summary>
    /// A0 is the source pointer, A1 points to the 16-bit cursor, A2 is the destination base and A3
    /// the row stride; they move to S1, S2, S4 and S5 because A0..A3 are reused below.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlitChar_are(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 12u << 2;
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
        // The first byte is always consumed; S3 is the extra cursor advance and stays 0 unless the
        // 33088 code is reached.
        c.A0 = ps.ReadU8(c.S1);
        c.S1 = unchecked(c.S1 + 1);
        c.S3 = 0;
        // The unsigned compare covers 97..122 in one test, since smaller bytes wrap to huge
        // values; these map to byte - 32224 in the low 16 bits, e.g. 97 gives 33409.
        c.V0 = unchecked(c.A0 - 97);
        c.V0 = (c.V0 < 26u) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.S5 = c.A3;
        }
        else
        {
            c.S5 = c.A3;
            c.A0 = unchecked(c.A0 - 32224);
            goto L_8002A1F8;
        }
        // Same test for 65..90, mapping to byte - 32225, e.g. 65 gives 33376.
        c.V0 = unchecked(c.A0 - 65u);
        c.V0 &= 65535u;
        c.V0 = (c.V0 < 26u) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V1 = c.A0 & 65535u;
        }
        else
        {
            c.V1 = c.A0 & 65535u;
            c.A0 = unchecked(c.A0 - 32225);
            goto L_8002A1F8;
        }
        c.V0 = 32;
        if (c.V1 != c.V0)
        {
            c.V0 = c.A0 << 8;
        }
        else
        {
            c.V0 = c.A0 << 8;
            c.A0 = 33088;
            goto L_8002A190;
        }
        // Any other byte except 32 is the high half of a two-byte code, e.g. 0x82 then 0x60 gives
        // 0x8260; a pair equal to 33088 also gets S3 = 2.
        c.V1 = ps.ReadU8(c.S1);
        c.A0 = c.V1 | c.V0;
        c.V1 = c.A0 & 65535u;
        c.V0 = 33088;
        if (c.V1 != c.V0)
        {
            c.S1 = unchecked(c.S1 + 1);
            goto L_8002A1F8;
        }
        c.S1 = unchecked(c.S1 + 1);
    L_8002A190:
        c.S3 = 2;
    L_8002A1F8:
        c.S0 = c.A0 & 65535u;
        c.V0 = 33128;
        // Code 33128 skips two further source bytes.
        if (c.S0 != c.V0)
        {
            c.A0 = c.S0;
        }
        else
        {
            c.A0 = c.S0;
            c.S1 = unchecked(c.S1 + 2);
        }
        // Calls the routine whose address is stored at 0x8003C800 with A0 = code and A1 = 1; its
        // V0 is the glyph buffer, read as 16 rows of 6 bytes.
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(unchecked(c.V0 - 14336));
        c.A1 = 1;
        c.RA = 0x801BE5D0;
        Dispatcher.Call(c, m, c.V0);
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 33088;
        c.V1 = 16;
        while (true)
        {
            Interrupts.Poll(c, m);
            // Except for code 33088, rows are shifted left one byte while every row's first byte
            // is zero.
            if (c.A0 == c.T2)
            {
                c.T0 = 0;
                break;
            }
            c.T0 = 0;
            c.A1 = c.T1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.A1);
                if (c.V0 != 0u)
                {
                    goto L_8002A288;
                }
                c.T0 = unchecked(c.T0 + 1);
                c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = unchecked(c.A1 + 6);
            }
            c.A1 = unchecked(c.A1 + 6);
        L_8002A288:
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
                c.A2 = unchecked(c.T1 + c.A3);
                c.A1 = 0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Bytes 1..5 move to 0..4, then byte 5 is cleared.
                    c.V0 = ps.ReadU8(unchecked(c.A2 + 1));
                    c.A1 = unchecked(c.A1 + 1);
                    ps.WriteU8(c.A2, (byte)c.V0);
                    c.V0 = ((int)c.A1 < 5) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A2 = unchecked(c.A2 + 1);
                }
                c.A2 = unchecked(c.A2 + 1);
                ps.WriteU8(c.A2, 0);
                c.T0 = unchecked(c.T0 + 1);
                c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A3 = unchecked(c.A3 + 6);
            }
            c.A3 = unchecked(c.A3 + 6);
        }
        // A0 becomes the highest column index, 0..5, holding a nonzero byte in any row, or 0 if
        // none.
        c.T0 = 0;
        c.A0 = 0;
        c.A2 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 0;
            c.V1 = c.A2;
            c.V0 = unchecked(c.V1 + c.A1);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = unchecked(c.T1 + c.V0);
                c.V0 = ps.ReadU8(c.V0);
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
                c.A1 = unchecked(c.A1 + 1);
                c.V0 = ((int)c.A1 < 6) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = unchecked(c.V1 + c.A1);
            }
            c.V0 = unchecked(c.V1 + c.A1);
            c.T0 = unchecked(c.T0 + 1);
            c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.A2 = unchecked(c.A2 + 6);
        }
        c.A2 = unchecked(c.A2 + 6);
        c.T0 = 0;
        c.V1 = c.A0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = unchecked(c.T1 + c.V1);
            c.V0 = ps.ReadU8(c.V0);
            c.V0 &= 240u;
            if (c.V0 != 0u)
            {
                c.V0 = 16;
                goto L_8002A418;
            }
            c.V0 = 16;
            c.T0 = unchecked(c.T0 + 1);
            c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.V1 = unchecked(c.V1 + 6);
        }
        c.V1 = unchecked(c.V1 + 6);
        c.V0 = 16;
    // Width is last column + 1, plus one more if any row's last column has its high four bits set
    // and the sum is under 6: last column 3 gives 4 or 5, last column 5 gives 6.
    L_8002A418:
        if (c.T0 == c.V0)
        {
            c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
        }
        else
        {
            c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
            c.A0 = unchecked(c.A0 + 1);
            c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
        }
        if (c.V0 == 0u)
        {
            c.T0 = 0;
        }
        else
        {
            c.T0 = 0;
            c.A0 = unchecked(c.A0 + 1);
        }
        // Each row's 6 bytes go to S4 + cursor + row × stride, using the stride's low 16 bits.
        c.A3 = c.S5 & 65535u;
        c.A1 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = ps.ReadU8(c.T1);
            c.T1 = unchecked(c.T1 + 1);
            c.V0 = ps.ReadU16(c.S2);
            c.T0 = unchecked(c.T0 + 1);
            c.V0 = unchecked(c.V0 + c.A1);
            c.A2 = unchecked(c.S4 + c.V0);
            ps.WriteU8(c.A2, (byte)c.V1);
            c.A2 = unchecked(c.A2 + 1);
            c.V0 = ps.ReadU8(c.T1);
            c.T1 = unchecked(c.T1 + 1);
            c.A1 = unchecked(c.A1 + c.A3);
            ps.WriteU8(c.A2, (byte)c.V0);
            c.A2 = unchecked(c.A2 + 1);
            c.V0 = ps.ReadU8(c.T1);
            c.T1 = unchecked(c.T1 + 1);
            ps.WriteU8(c.A2, (byte)c.V0);
            c.A2 = unchecked(c.A2 + 1);
            c.V0 = ps.ReadU8(c.T1);
            c.T1 = unchecked(c.T1 + 1);
            ps.WriteU8(c.A2, (byte)c.V0);
            c.A2 = unchecked(c.A2 + 1);
            c.V0 = ps.ReadU8(c.T1);
            c.T1 = unchecked(c.T1 + 1);
            ps.WriteU8(c.A2, (byte)c.V0);
            c.V0 = ps.ReadU8(c.T1);
            ps.WriteU8(unchecked(c.A2 + 1), (byte)c.V0);
            c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.T1 = unchecked(c.T1 + 1);
        }
        c.T1 = unchecked(c.T1 + 1);
        c.V0 = c.S1;
        c.V1 = ps.ReadU16(c.S2);
        // The cursor, stored as 16 bits, advances by width plus S3.
        c.A0 = unchecked(c.A0 + c.S3);
        c.V1 = unchecked(c.V1 + c.A0);
        ps.WriteU16(c.S2, (ushort)c.V1);
        c.RA = ps.ReadU32(c.SP + 40u);
        c.S5 = ps.ReadU32(c.SP + 36u);
        c.S4 = ps.ReadU32(c.SP + 32u);
        c.S3 = ps.ReadU32(c.SP + 28u);
        c.S2 = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = unchecked(c.SP + (12u << 2));
    }
}
