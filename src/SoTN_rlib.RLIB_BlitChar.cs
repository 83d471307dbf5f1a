/*
 * Draws one character from a byte string into memory and moves a 16-bit cursor by the character's
 * measured width. It returns in V0 the string pointer past the bytes it used. A0 is the string, A1
 * the cursor's address, A2 the destination base and A3 the destination row stride. The character
 * becomes a 16-bit code, and a routine whose address is read from a fixed location turns that code
 * into a 16-row buffer of 6 bytes per row. That buffer is shifted left, measured, copied out row
 * by row, and the cursor is advanced.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rlib
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_BlitChar(CpuContext c, IMemory m)
        {
            // The cast throws if m is not a PSMemory.
            PSMemory ps = (PSMemory)m;
            // The 48-byte frame holds S0 to S5 and RA at offsets 16 to 40, and the end restores
            // them. The S registers keep the arguments alive across the dispatched call.
            c.SP = c.SP - 48;
            ps.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            ps.WriteU32(c.SP + 32, c.S4);
            c.S4 = c.A2;
            ps.WriteU32(c.SP + 40, c.RA);
            ps.WriteU32(c.SP + 36, c.S5);
            ps.WriteU32(c.SP + 28, c.S3);
            ps.WriteU32(c.SP + 16, c.S0);
            // S1 now points past the first byte, and every later step that uses string bytes
            // advances it further.
            c.A0 = ps.ReadU8(c.S1);
            c.S1 = c.S1 + 1;
            // S3 is an extra cursor step. It stays 0 except for code 33088, where it becomes 2.
            c.S3 = 0;
            c.V0 = c.A0 - 97;
            // This compare is unsigned, so bytes below 97 wrap to large values and only 97 to 122
            // pass.
            c.V0 = ((c.V0 < 26)) ? 1u : 0;
            if (c.V0 == 0)
            {
                c.S5 = c.A3;
            }
            else
            {
                c.S5 = c.A3;
                // The subtraction wraps in uint, and only the low 16 bits are kept at L1. For
                // example, 97 gives 65536 - 32127 = 33409.
                c.A0 = c.A0 - 32224;
                goto L1;
            }
            c.V0 = (c.A0 - 65) & 65535u;
            c.V0 = ((c.V0 < 26)) ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V1 = c.A0 & 65535u;
            }
            else
            {
                c.V1 = c.A0 & 65535u;
                // Bytes 65 to 90 use 32225 instead, so 65 gives 33376.
                c.A0 = c.A0 - 32225;
                goto L1;
            }
            c.V0 = 32;
            // Byte 32 maps straight to 33088 and takes the S3 = 2 path without reading a second
            // byte.
            if (c.V1 != c.V0)
            {
                c.V0 = c.A0 << 8;
            }
            else
            {
                c.V0 = c.A0 << 8;
                c.A0 = 33088;
                goto L0;
            }
            // Any other byte starts a two-byte code, with the first byte high and the next byte
            // low. For example, 129 and 64 give 33024 + 64 = 33088, which also sets S3 to 2.
            c.V1 = ps.ReadU8(c.S1);
            c.A0 = c.V1 | c.V0;
            c.V1 = c.A0 & 65535u;
            c.V0 = 33088;
            if (c.V1 != c.V0)
            {
                c.S1 = c.S1 + 1;
                goto L1;
            }
            c.S1 = c.S1 + 1;
        L0:
            c.S3 = 2;
        L1:
            c.S0 = c.A0 & 65535u;
            c.V0 = 33128;
            // Code 33128 still draws its own buffer, but it also skips two more string bytes. Only
            // the returned pointer reflects this.
            if (c.S0 != c.V0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.S1 = c.S1 + 2;
            }
            // The routine address is read from 2147745792 - 14336 and called with A0 = code and A1
            // = 1. Its V0 is kept in T1 as the buffer start. S0 keeps the code across the call.
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 14336);
            c.A1 = 1;
            c.RA = 2149223004;
            Dispatcher.Call(c, ps, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088;
            c.V1 = 16;
            // This step is skipped for code 33088. Otherwise it checks byte 0 of each of the 16
            // rows, and T0 reaching 16 means all were zero. In that case every row shifts one byte
            // left and the check repeats.
            while (true)
            {
                Interrupts.Poll(c, ps);
                if (c.A0 == c.T2)
                {
                    c.T0 = 0;
                    break;
                }
                c.T0 = 0;
                c.A1 = c.T1;
                while (true)
                {
                    Interrupts.Poll(c, ps);
                    c.V0 = ps.ReadU8(c.A1);
                    if (c.V0 != 0)
                    {
                        goto L2;
                    }
                    c.T0 = c.T0 + 1;
                    c.V0 = (((int)c.T0 < 16)) ? 1u : 0;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 6;
                }
                c.A1 = c.A1 + 6;
            L2:
                if (c.T0 != c.V1)
                {
                    c.T0 = 0;
                    break;
                }
                c.T0 = 0;
                c.A3 = 0;
                // Within each row, bytes 1 to 5 move to 0 to 4 and byte 5 is cleared. A3 steps 6
                // bytes per row.
                while (true)
                {
                    Interrupts.Poll(c, ps);
                    c.A2 = c.T1 + c.A3;
                    c.A1 = 0;
                    while (true)
                    {
                        Interrupts.Poll(c, ps);
                        c.V0 = ps.ReadU8(c.A2 + 1);
                        c.A1 = c.A1 + 1;
                        ps.WriteU8(c.A2, (byte)c.V0);
                        c.V0 = (((int)c.A1 < 5)) ? 1u : 0;
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1;
                    }
                    c.A2 = c.A2 + 1;
                    ps.WriteU8(c.A2, (byte)0);
                    c.T0 = c.T0 + 1;
                    c.V0 = (((int)c.T0 < 16)) ? 1u : 0;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 6;
                }
                c.A3 = c.A3 + 6;
            }
            // A0 becomes the highest column index, 0 to 5, that holds a nonzero byte in any row.
            // It is 0 when the buffer is blank.
            c.T0 = 0;
            c.A0 = 0;
            c.A2 = 0;
            while (true)
            {
                Interrupts.Poll(c, ps);
                c.A1 = 0;
                c.V1 = c.A2;
                c.V0 = c.V1 + c.A1;
                while (true)
                {
                    Interrupts.Poll(c, ps);
                    c.V0 = c.T1 + c.V0;
                    c.V0 = ps.ReadU8(c.V0);
                    if (c.V0 == 0)
                    {
                        c.V0 = (((int)c.A0 < (int)c.A1)) ? 1u : 0;
                    }
                    else
                    {
                        c.V0 = (((int)c.A0 < (int)c.A1)) ? 1u : 0;
                        if (c.V0 != 0)
                        {
                            c.A0 = c.A1;
                        }
                    }
                    c.A1 = c.A1 + 1;
                    c.V0 = (((int)c.A1 < 6)) ? 1u : 0;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.V1 + c.A1;
                }
                c.V0 = c.V1 + c.A1;
                c.T0 = c.T0 + 1;
                c.V0 = (((int)c.T0 < 16)) ? 1u : 0;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 6;
            }
            c.A2 = c.A2 + 6;
            // This checks the upper four bits of column A0 in every row. T0 stops below 16 at the
            // first row where they are set.
            c.T0 = 0;
            c.V1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, ps);
                c.V0 = c.T1 + c.V1;
                c.V0 = ps.ReadU8(c.V0);
                c.V0 = c.V0 & 240;
                if (c.V0 != 0)
                {
                    c.V0 = 16;
                    goto L3;
                }
                c.V0 = 16;
                c.T0 = c.T0 + 1;
                c.V0 = (((int)c.T0 < 16)) ? 1u : 0;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 6;
            }
            c.V1 = c.V1 + 6;
            c.V0 = 16;
        // The width is A0 + 1 when those bits are clear. When they are set, it is A0 + 2, capped
        // at 6. For example, column 3 gives 4 or 5, and column 5 gives 6 either way.
        L3:
            if (c.T0 == c.V0)
            {
                c.V0 = (((int)c.A0 < 6)) ? 1u : 0;
            }
            else
            {
                c.V0 = (((int)c.A0 < 6)) ? 1u : 0;
                c.A0 = c.A0 + 1;
                c.V0 = (((int)c.A0 < 6)) ? 1u : 0;
            }
            if (c.V0 == 0)
            {
                c.T0 = 0;
            }
            else
            {
                c.T0 = 0;
                c.A0 = c.A0 + 1;
            }
            // Row r's 6 bytes go to S4 + cursor + r × stride. The cursor is re-read for each row,
            // and T1 walks the buffer 6 bytes per row.
            c.A3 = c.S5 & 65535;
            c.A1 = 0;
            while (true)
            {
                Interrupts.Poll(c, ps);
                c.V1 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                c.V0 = ps.ReadU16(c.S2);
                c.T0 = c.T0 + 1;
                c.V0 = c.V0 + c.A1;
                c.A2 = c.S4 + c.V0;
                ps.WriteU8(c.A2, (byte)c.V1);
                c.A2 = c.A2 + 1;
                c.V0 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                c.A1 = c.A1 + c.A3;
                ps.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1;
                c.V0 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                ps.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1;
                c.V0 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                ps.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1;
                c.V0 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                ps.WriteU8(c.A2, (byte)c.V0);
                c.V0 = ps.ReadU8(c.T1);
                ps.WriteU8(c.A2 + 1, (byte)c.V0);
                c.V0 = (((int)c.T0 < 16)) ? 1u : 0;
                if (c.V0 == 0)
                {
                    break;
                }
                c.T1 = c.T1 + 1;
            }
            c.T1 = c.T1 + 1;
            // The returned V0 is the string pointer past the consumed bytes, including the two
            // skipped for code 33088.
            c.V0 = c.S1;
            c.V1 = ps.ReadU16(c.S2);
            // The cursor grows by the width plus S3 and is stored as 16 bits, so it wraps at
            // 65536. For example, a blank buffer for code 33088 measures 1, plus 2, giving 3.
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            ps.WriteU16(c.S2, (ushort)c.V1);
            // The saved registers and SP are restored so the caller sees S0 to S5 and RA
            // unchanged.
            c.RA = ps.ReadU32(c.SP + 40);
            c.S5 = ps.ReadU32(c.SP + 36);
            c.S4 = ps.ReadU32(c.SP + 32);
            c.S3 = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }
    }
}
