/*
 * Converts the next character of a byte string into a 16-bit code, fetches a 16-row by 6-byte
 * block for that code through a function pointer, and copies the block into a destination buffer
 * at a horizontal cursor. The arguments are A0 (string pointer), A1 (address of a 16-bit cursor),
 * A2 (destination base) and A3 (row stride), and the advanced string pointer is returned in V0.
 * Before copying, any block whose code is not 0x8140 is shifted left until some row has a nonzero
 * first byte. The widest nonzero column then sets how far the cursor moves.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo4
    {
        /* 0x8019EC40 */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019EC40_rbo4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 0x30-byte frame holds S0–S5 and RA, which are restored from the same slots at
            // the end; S1, S2, S4 and S5 carry the string pointer, cursor address, destination and
            // stride across the call below.
            c.SP = c.SP - 0x30;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 0x20, c.S4);
            c.S4 = c.A2;
            mem.WriteU32(c.SP + 0x28, c.RA);
            mem.WriteU32(c.SP + 0x24, c.S5);
            mem.WriteU32(c.SP + 0x1C, c.S3);
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.A0 = mem.ReadU8(c.S1);
            c.S1 = c.S1 + 1;
            // S3 is an extra cursor advance, set to 2 only for a space byte or the two-byte code
            // 0x8140.
            c.S3 = 0;
            c.V0 = c.A0 - 97;
            // The compare is unsigned, so bytes below 97 wrap to large values and only 'a' to 'z'
            // pass.
            c.V0 = (uint)((c.V0 < 26) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S5 = c.A3;
                c.V0 = c.A0 - 65;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = (uint)((c.V0 < 26) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V1 = c.A0 & 0xFFFF;
                    c.V0 = 0x20;
                    if (c.V1 != c.V0)
                    {
                        // Any other byte is the high half of a two-byte code; the following byte
                        // is the low half and is consumed as well.
                        c.V0 = c.A0 << 8;
                        c.V1 = mem.ReadU8(c.S1);
                        c.A0 = c.V1 | c.V0;
                        c.V1 = c.A0 & 0xFFFF;
                        c.V0 = 0x8140;
                        if (c.V1 != c.V0)
                        {
                            c.S1 = c.S1 + 1;
                        }
                        else
                        {
                            c.S1 = c.S1 + 1;
                            c.S3 = 2;
                        }
                    }
                    else
                    {
                        // A single space byte becomes code 0x8140 without consuming a second byte.
                        c.V0 = c.A0 << 8;
                        c.A0 = 0x8140;
                        c.S3 = 2;
                    }
                }
                else
                {
                    c.V1 = c.A0 & 0xFFFF;
                    // Once masked at the join, 'A' (65) − 32225 = −32160 becomes 0x8260, and the
                    // other capitals follow in order.
                    c.A0 = c.A0 - 32225;
                }
            }
            else
            {
                c.S5 = c.A3;
                // Lowercase uses the same mapping: 'a' (97) − 32224 = −32127, which masks to
                // 0x8281.
                c.A0 = c.A0 - 32224;
            }
            c.S0 = c.A0 & 0xFFFF;
            c.V0 = 0x8168;
            if (c.S0 != c.V0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                // Only the two-byte path can yield 0x8168, and that code consumes two more source
                // bytes beyond the two already read.
                c.S1 = c.S1 + 2;
            }
            // This calls the routine whose address is stored at 0x8003C800, with the code in A0
            // and 1 in A1; the result is used as a pointer to 16 rows of 6 bytes and kept in T1.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3800);
            c.A1 = 1;
            c.RA = 0x8019ED08;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 0x8140;
            c.V1 = 0x10;
            // A0 is not changed inside this loop, so for any code other than 0x8140 the shift
            // repeats until some row's first byte is nonzero.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A0 == c.T2)
                {
                    c.T0 = 0;
                    break;
                }
                c.T0 = 0;
                c.A1 = c.T1;
                // T0 counts the leading rows whose first byte is zero, and it reaches 16 only when
                // every row starts with zero.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A1);
                    if (c.V0 != 0)
                    {
                        break;
                    }
                    c.T0 = c.T0 + 1;
                    c.V0 = (uint)(((int)c.T0 < 16) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A1 = c.A1 + 6;
                        break;
                    }
                    c.A1 = c.A1 + 6;
                }
                if (c.T0 != c.V1)
                {
                    c.T0 = 0;
                    break;
                }
                c.T0 = 0;
                c.A3 = 0;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A2 = c.T1 + c.A3;
                    c.A1 = 0;
                    // Moves bytes 1 to 5 of the row down to 0 to 4, and the sixth byte is then
                    // cleared.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8(c.A2 + 0x1);
                        c.A1 = c.A1 + 1;
                        mem.WriteU8(c.A2, (byte)c.V0);
                        c.V0 = (uint)(((int)c.A1 < 5) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1;
                    }
                    c.A2 = c.A2 + 1;
                    mem.WriteU8(c.A2, (byte)0x0);
                    c.T0 = c.T0 + 1;
                    c.V0 = (uint)(((int)c.T0 < 16) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 6;
                }
                c.A3 = c.A3 + 6;
            }
            // Finds in A0 the highest column index, from 0 to 5, that holds a nonzero byte in any
            // row; A0 stays 0 for an all-zero block.
            c.T0 = 0;
            c.A0 = 0;
            c.A2 = 0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0;
                c.V1 = c.A2;
                c.V0 = c.V1 + c.A1;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = c.T1 + c.V0;
                    c.V0 = mem.ReadU8(c.V0);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(((int)c.A0 < (int)c.A1) ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)(((int)c.A0 < (int)c.A1) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.A0 = c.A1;
                        }
                    }
                    c.A1 = c.A1 + 1;
                    c.V0 = (uint)(((int)c.A1 < 6) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.V1 + c.A1;
                }
                c.V0 = c.V1 + c.A1;
                c.T0 = c.T0 + 1;
                c.V0 = (uint)(((int)c.T0 < 16) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 6;
            }
            c.A2 = c.A2 + 6;
            c.T0 = 0;
            c.V1 = c.A0;
            // Looks down column A0 in every row for a byte with any of its upper four bits set; T0
            // stops below 16 if one is found.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;
                c.V0 = mem.ReadU8(c.V0);
                c.V0 = c.V0 & 0xF0;
                if (c.V0 != 0)
                {
                    c.V0 = 0x10;
                    break;
                }
                c.V0 = 0x10;
                c.T0 = c.T0 + 1;
                c.V0 = (uint)(((int)c.T0 < 16) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V1 = c.V1 + 6;
                    c.V0 = 0x10;
                    break;
                }
                c.V1 = c.V1 + 6;
            }
            // Width comes from that last column: add one if its upper bits are used, then one more
            // while the value is below 6. For example, last column 3 with upper bits gives 4 and
            // then 5; without them it gives 3 and then 4. Last column 5 with upper bits gives 6
            // and no further step.
            if (c.T0 == c.V0)
            {
                c.V0 = (uint)(((int)c.A0 < 6) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.A0 < 6) ? 1 : 0);
                c.A0 = c.A0 + 1;
                c.V0 = (uint)(((int)c.A0 < 6) ? 1 : 0);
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
            // Row r is copied to A2 base + cursor + r × stride, where the cursor is the halfword
            // at the A1 argument and the stride is the low 16 bits of the A3 argument. All 6 bytes
            // of each row are copied, and T1 advances 6 per row.
            c.A3 = c.S5 & 0xFFFF;
            c.A1 = 0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                c.V0 = mem.ReadU16(c.S2);
                c.T0 = c.T0 + 1;
                c.V0 = c.V0 + c.A1;
                c.A2 = c.S4 + c.V0;
                mem.WriteU8(c.A2, (byte)c.V1);
                c.A2 = c.A2 + 1;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                c.A1 = c.A1 + c.A3;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 = c.T1 + 1;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.V0 = mem.ReadU8(c.T1);
                mem.WriteU8(c.A2 + 0x1, (byte)c.V0);
                c.V0 = (uint)(((int)c.T0 < 16) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.T1 = c.T1 + 1;
            }
            c.T1 = c.T1 + 1;
            // Returns the advanced string pointer in V0 and moves the cursor by the width plus S3,
            // so a space or a 0x8140 code gets two extra units; the sum is stored as 16 bits.
            c.V0 = c.S1;
            c.V1 = mem.ReadU16(c.S2);
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S2, (ushort)c.V1);
            c.RA = mem.ReadU32(c.SP + 0x28);
            c.S5 = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x30;
        }
    }
}
