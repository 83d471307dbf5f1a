/*
 * Draws one character from a byte string into a destination buffer as 16 rows of 6 bytes and
 * advances a 16-bit cursor by the glyph's width. The input byte or byte pair is turned into a
 * 16-bit code. A function pointer read from memory fetches the glyph rows for that code, and the
 * rows are then left-trimmed, measured and copied out. Arguments arrive in A0 (source pointer), A1
 * (address of the cursor halfword), A2 (destination base) and A3 (row stride), and V0 returns the
 * source pointer just past the consumed bytes. S0–S5 and RA are spilled to a 48-byte frame on
 * entry and restored before return.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rcat
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BlitChar_rcat(CpuContext c, IMemory m)
        {
            // The cast throws an InvalidCastException for any IMemory that is not a PSMemory.
            PSMemory mem = (PSMemory)m;
            c.SP -= 48u;
            mem.WriteU32(c.SP + 20u, c.S1);
            // S1 walks the source string, S2 keeps the cursor address and S4 the destination base,
            // so all three survive the glyph call.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A2;
            mem.WriteU32(c.SP + 40u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.A0 = mem.ReadU8(c.S1);
            c.S1 = c.S1 + 1u;
            // S3 is an extra advance that is set to 2 only for a space or the code 0x8140.
            c.S3 = 0u;
            // The unsigned subtract-and-compare tests 'a'..'z' in one step, because bytes below
            // 0x61 wrap to large values.
            c.V0 = c.A0 - 0x00000061u;
            c.V0 = (uint)((c.V0 < 0x0000001Au) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.S5 = c.A3;
            }
            else
            {
                c.S5 = c.A3;
                // Lowercase maps by subtracting 0x7DE0, so 'a' (0x61) becomes 0x8281 once masked
                // to 16 bits.
                c.A0 = c.A0 - 0x00007DE0u;
                goto l_800190CC;
            }
            c.V0 = c.A0 - 0x00000041u;
            c.V0 = c.V0 & 0xFFFFu;
            c.V0 = (uint)((c.V0 < 0x0000001Au) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = c.A0 & 0xFFFFu;
            }
            else
            {
                c.V1 = c.A0 & 0xFFFFu;
                // Uppercase maps by subtracting 0x7DE1, so 'A' (0x41) becomes 0x8260 once masked.
                c.A0 = c.A0 - 0x00007DE1u;
                goto l_800190CC;
            }
            c.V0 = 0x00000020u;
            if (c.V1 != c.V0)
            {
                c.V0 = c.A0 << 8;
            }
            else
            {
                c.V0 = c.A0 << 8;
                // An ASCII space becomes 0x8140 and gets the extra advance of 2.
                c.A0 = 0x00008140u;
                goto l_80019100;
            }
            // Any other byte is the high half of a two-byte code, and the next byte is ORed in as
            // the low half, so bytes 0x82,0xA0 give 0x82A0. Both bytes are consumed.
            c.V1 = mem.ReadU8(c.S1);
            c.A0 = c.V1 | c.V0;
            c.V1 = c.A0 & 0xFFFFu;
            c.V0 = 0x00008140u;
            // A pair that forms 0x8140 also gets the extra advance.
            if (c.V1 != c.V0)
            {
                c.S1 = c.S1 + 1u;
                goto l_800190CC;
            }
            c.S1 = c.S1 + 1u;
            l_80019100:
            c.S3 = 0x00000002u;
            l_800190CC:
            c.S0 = c.A0 & 0xFFFFu;
            c.V0 = 0x00008168u;
            // The code 0x8168 additionally skips the two source bytes that follow it.
            if (c.S0 != c.V0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.S1 = c.S1 + 2u;
            }
            // The glyph lookup is an indirect call through the word at 0x8003C800, with the code
            // in A0 and 1 in A1. Its V0 result becomes T1, the start of 16 rows of 6 bytes that
            // the rest of the routine reads and, during trimming, rewrites in place.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3800u);
            c.A1 = 0x00000001u;
            c.RA = 0x801B9E4Cu;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 0x00008140u;
            c.V1 = 0x00000010u;
            // Left-trim: unless the code is 0x8140, while column 0 is zero in all 16 rows, every
            // row is shifted one byte left with a zero fed into column 5, and the test repeats.
            // Each loop iteration polls interrupts.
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
                    // Stops at the first row whose first byte is nonzero; T0 reaches 16 only if
                    // there is none.
                    c.V0 = mem.ReadU8(c.A1);
                    if (c.V0 != 0u)
                    {
                        goto l_80019194;
                    }
                    c.T0 = c.T0 + 1u;
                    c.V0 = (uint)(((int)c.T0 < 0x00000010u) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 6u;
                }
                c.A1 = c.A1 + 6u;
                l_80019194:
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
                        // Copies bytes 1..5 of the row down to 0..4, and byte 5 is then cleared.
                        mem.WriteU8(c.A2, (byte)c.V0);
                        c.V0 = (uint)(((int)c.A1 < 0x00000005u) ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                    mem.WriteU8(c.A2, (byte)0);
                    c.T0 = c.T0 + 1u;
                    c.V0 = (uint)(((int)c.T0 < 0x00000010u) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 6u;
                }
                c.A3 = c.A3 + 6u;
            }
            // Finds in A0 the highest column index that holds a nonzero byte in any row, or 0 if
            // none does.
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
                        c.V0 = (uint)(((int)c.A0 < (int)c.A1) ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)(((int)c.A0 < (int)c.A1) ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.A1;
                        }
                    }
                    c.A1 = c.A1 + 1u;
                    c.V0 = (uint)(((int)c.A1 < 0x00000006u) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.V0 = c.V1 + c.A1;
                }
                c.V0 = c.V1 + c.A1;
                c.T0 = c.T0 + 1u;
                c.V0 = (uint)(((int)c.T0 < 0x00000010u) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 6u;
            }
            c.A2 = c.A2 + 6u;
            c.T0 = 0u;
            // Checks whether the high nibble of that last column is set in any row; T0 stays below
            // 16 if it is.
            c.V1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;
                c.V0 = mem.ReadU8(c.V0);
                c.V0 = c.V0 & 0x000000F0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x00000010u;
                    goto l_8001928C;
                }
                else
                {
                    c.V0 = 0x00000010u;
                    c.T0 = c.T0 + 1u;
                    c.V0 = (uint)(((int)c.T0 < 0x00000010u) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.V1 = c.V1 + 6u;
                }
            }
            c.V1 = c.V1 + 6u;
            c.V0 = 0x00000010u;
            l_8001928C:
            if (c.T0 == c.V0)
            {
                c.V0 = (uint)(((int)c.A0 < 0x00000006u) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.A0 < 0x00000006u) ? 1 : 0);
                c.A0 = c.A0 + 1u;
                c.V0 = (uint)(((int)c.A0 < 0x00000006u) ? 1 : 0);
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
            // Copies all 6 bytes of each of the 16 rows, whatever the width, to destination base
            // plus cursor plus row times stride. The cursor is reread for each row and the stride
            // is masked to 16 bits.
            c.A3 = c.S5 & 0xFFFFu;
            c.A1 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                c.V0 = mem.ReadU16(c.S2);
                c.T0 = c.T0 + 1u;
                // A1 is added before it is advanced, so the first row lands at offset 0.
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
                c.V0 = (uint)(((int)c.T0 < 0x00000010u) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.T1 = c.T1 + 1u;
            }
            c.T1 = c.T1 + 1u;
            // V0 returns the source pointer past the consumed bytes.
            c.V0 = c.S1;
            c.V1 = mem.ReadU16(c.S2);
            // The cursor advances by width plus S3. For a space whose returned rows are all zero,
            // the width is 1 and the advance is 3.
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S2, (ushort)c.V1);
            // Restores each spilled register from the same offset used on entry, then releases the
            // 48-byte frame.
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
}
