/*
 * Converts one character from the byte string at A0 into a 16-row glyph, writes it into the buffer
 * at A2 at the column held in the 16-bit cursor at A1 (row stride A3), and returns in V0 the
 * string pointer past the bytes it used. Single-byte letters and space become two-byte codes, and
 * other input is read as a two-byte code. A routine reached through a pointer at 0x8003C800
 * returns a glyph of 16 rows of 6 bytes. The glyph is shifted left until some row's first byte is
 * nonzero, then its width is measured, it is copied, and the cursor is advanced by that width.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled
{
    public static partial class SoTN_rchi
    {
        /// <summary>
        /// Takes A0 = source string, A1 = address of the 16-bit cursor, A2 = destination base and
        /// A3 = row stride, which is masked to 16 bits before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_BlitChar(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // The 0x30-byte frame holds RA and S0–S5, which are restored in reverse before
            // returning, so callers see those registers unchanged.
            c.SP -= 0x30u;
            mem.WriteU32(c.SP + (0x14u),c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + (0x18u),c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + (0x20u),c.S4);
            c.S4 = c.A2;
            mem.WriteU32(c.SP + (0x28u),c.RA);
            mem.WriteU32(c.SP + (0x24u),c.S5);
            mem.WriteU32(c.SP + (0x1cu),c.S3);
            mem.WriteU32(c.SP + (0x10u),c.S0);
            // S3 holds extra advance and stays 0 unless the character is a space.
            c.A0 = mem.ReadU8(c.S1);
            c.S1 += 0x1u;
            c.S3 = 0x0u;
            // The unsigned compare accepts only 0x61..0x7A, because smaller bytes wrap to large
            // values.
            c.V0 = c.A0 - 0x61u;
            c.V0 = (uint)((c.V0) < 0x1au ? 1 : 0);
            if (c.V0 == 0x0u)
                { c.S5 = c.A3;
                goto Fw_SoTN_0x310;
            }
            c.S5 = c.A3;
            // Example: 'a' (0x61) minus 0x7DE0 keeps 0x8281 in its low 16 bits, and S0 later masks
            // to those bits.
            c.A0 -= 0x7de0u;
            goto Fc_SoTN_0x1b4;
            Fw_SoTN_0x310:


            c.V0 = c.A0 - 0x41u;
            c.V0 &= 0xffffu;
            c.V0 = (uint)((c.V0) < 0x1au ? 1 : 0);
            if (c.V0 == 0x0u)
                { c.V1 = c.A0 & 0xffffu;
                goto Fw_SoTN_0x348;
            }
            c.V1 = c.A0 & 0xffffu;
            // Example: 'A' (0x41) minus 0x7DE1 gives 0x8260 in the low 16 bits.
            c.A0 -= 0x7de1u;
            goto Fc_SoTN_0x1b4;
            Fw_SoTN_0x348:


            c.V0 = 0x20u;
            // A single-byte space becomes 0x8140 with S3 = 2 and consumes only one byte.
            if (c.V1 != c.V0)
                { c.V0 = c.A0 << 0x8;
                goto Fw_SoTN_0x360;
            }
            c.V0 = c.A0 << 0x8;
            c.A0 = 0x8140u;
            goto Fc_SoTN_0x1a0;
            Fw_SoTN_0x360:
            c.V1 = mem.ReadU8(c.S1);
            // Any other byte is the high half of a two-byte code whose low half is the next byte,
            // and both bytes are consumed.
            c.A0 = c.V1 | c.V0;
            c.V1 = c.A0 & 0xffffu;
            c.V0 = 0x8140u;
            if (c.V1 != c.V0)
                { c.S1 += 0x1u;
                goto Fc_SoTN_0x1b4;
            }
            c.S1 += 0x1u;
            // Reached for a single-byte space and for a literal 0x8140, so both forms get the same
            // extra advance of 2.
            Fc_SoTN_0x1a0:
            c.S3 = 0x2u;
            Fc_SoTN_0x1b4:


            c.S0 = c.A0 & 0xffffu;
            // Code 0x8168 moves the source pointer two further bytes, so four bytes are consumed
            // in total.
            c.V0 = 0x8168u;
            if (c.S0 != c.V0)
                { c.A0 = c.S0;
                goto Fc_SoTN_0x1e8;
            }
            c.A0 = c.S0;
            c.S1 += 0x2u;
            Fc_SoTN_0x1e8:


            c.V0 = 0x80040000u;
            // The routine address is loaded from 0x80040000 - 0x3800 = 0x8003C800 and called with
            // the code and A1 = 1, and its V0 is used as the glyph buffer address.
            c.V0 = mem.ReadU32(c.V0 - 0x3800u);
            c.A1 = 0x1u;
            c.RA = 0x801a0af0u;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 0x8140u;
            c.V1 = 0x10u;
            // For anything but 0x8140, counts leading rows whose byte 0 is zero, and only when all
            // 16 are zero does it shift the glyph and test again.
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A0 == c.T2)
                {
                    c.T0 = 0x0u;
                    break;
                }
                c.T0 = 0x0u;
                c.A1 = c.T1;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A1);
                    if (c.V0 != 0x0u)
                        { goto Fw_SoTN__f4;
                    }
                    c.T0 += 0x1u;
                    c.V0 = (uint)((int)(c.T0) < 0x10 ? 1 : 0);
                    if (c.V0 == 0x0u)
                        { break;
                    }
                    c.A1 += 0x6u;
                }
                c.A1 += 0x6u;
                Fw_SoTN__f4:


                if (c.T0 != c.V1)
                { c.T0 = 0x0u;
                break;
            }
            c.T0 = 0x0u;
            c.A3 = 0x0u;
            // Each of the 16 rows moves bytes 1..5 into 0..4 and zeroes byte 5, which shifts the
            // glyph left by one byte column.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A2 = c.T1 + c.A3;
                c.A1 = 0x0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A2 + 0x1u);
                    c.A1 += 0x1u;
                    mem.WriteU8(c.A2, (byte)c.V0);
                    c.V0 = (uint)((int)(c.A1) < 0x5 ? 1 : 0);
                    if (c.V0 == 0x0u)
                        { break;
                    }
                    c.A2 += 0x1u;
                }
                c.A2 += 0x1u;
                mem.WriteU8(c.A2, (byte)0x0);
                c.T0 += 0x1u;
                c.V0 = (uint)((int)(c.T0) < 0x10 ? 1 : 0);
                if (c.V0 == 0x0u)
                    { break;
                }
                c.A3 += 0x6u;
            }
            c.A3 += 0x6u;
            }
            // A0 becomes the highest column index from 0 to 5 that holds a nonzero byte in any
            // row, and it stays 0 for an empty glyph.
            c.T0 = 0x0u;
            c.A0 = 0x0u;
            c.A2 = 0x0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x0u;
                c.V1 = c.A2;
                c.V0 = c.V1 + c.A1;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.T1 + c.V0;
                    c.V0 = mem.ReadU8(c.V0);
                    if (c.V0 == 0x0u)
                        { c.V0 = (uint)((int)(c.A0) < (int)(c.A1) ? 1 : 0);
                        goto Fc_SoTN_0x3f4;
                    }
                    c.V0 = (uint)((int)(c.A0) < (int)(c.A1) ? 1 : 0);
                    if (c.V0 != 0x0u)
                        { c.A0 = c.A1;
                        goto Fc_SoTN_0x3f4;
                    }
                    Fc_SoTN_0x3f4:


                    c.A1 += 0x1u;
                    c.V0 = (uint)((int)(c.A1) < 0x6 ? 1 : 0);
                    if (c.V0 == 0x0u)
                        { break;
                    }
                    c.V0 = c.V1 + c.A1;
                }
                c.V0 = c.V1 + c.A1;
                c.T0 += 0x1u;
                c.V0 = (uint)((int)(c.T0) < 0x10 ? 1 : 0);
                if (c.V0 == 0x0u)
                    { break;
                }
                c.A2 += 0x6u;
            }
            c.A2 += 0x6u;
            c.T0 = 0x0u;
            c.V1 = c.A0;
            // Tests the high nibble of column A0 in each row, and it leaves the loop early with T0
            // below 16 on the first row where it is set.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;
                c.V0 = mem.ReadU8(c.V0);
                c.V0 &= 0xf0u;
                if (c.V0 != 0x0u)
                    { c.V0 = 0x10u;
                    goto Fw_SoTN__134;
                }
                c.V0 = 0x10u;
                c.T0 += 0x1u;
                c.V0 = (uint)((int)(c.T0) < 0x10 ? 1 : 0);
                if (c.V0 == 0x0u)
                    { break;
                }
                c.V1 += 0x6u;
            }
            c.V1 += 0x6u;
            c.V0 = 0x10u;
            Fw_SoTN__134:


            if (c.T0 == c.V0)
                { c.V0 = (uint)((int)(c.A0) < 0x6 ? 1 : 0);
                goto Fw_SoTN_0x43c;
            }
            // If a high nibble was found, the width gets one extra column before the common
            // increment below.
            c.V0 = (uint)((int)(c.A0) < 0x6 ? 1 : 0);
            c.A0 += 0x1u;
            c.V0 = (uint)((int)(c.A0) < 0x6 ? 1 : 0);
            // Example: last column 3 with no high nibble gives width 4, and with one set gives 5;
            // index 5 with one set gives 6, since the second increment needs A0 < 6.
            Fw_SoTN_0x43c:
            if (c.V0 == 0x0u)
                { c.T0 = 0x0u;
                goto Fw_SoTN_0x450;
            }
            c.T0 = 0x0u;
            c.A0 += 0x1u;
            Fw_SoTN_0x450:
            c.A3 = c.S5 & 0xffffu;
            // Row r goes to A2 + cursor + r × stride, and the cursor is reread from memory for
            // each row.
            c.A1 = 0x0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.T1);
                c.T1 += 0x1u;
                c.V0 = mem.ReadU16(c.S2);
                c.T0 += 0x1u;
                c.V0 = c.V0 + c.A1;
                c.A2 = c.S4 + c.V0;
                mem.WriteU8(c.A2, (byte)c.V1);
                c.A2 += 0x1u;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 += 0x1u;
                c.A1 += c.A3;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.A2 += 0x1u;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 += 0x1u;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.A2 += 0x1u;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 += 0x1u;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.A2 += 0x1u;
                c.V0 = mem.ReadU8(c.T1);
                c.T1 += 0x1u;
                mem.WriteU8(c.A2, (byte)c.V0);
                c.V0 = mem.ReadU8(c.T1);
                mem.WriteU8(c.A2 + 0x1u, (byte)c.V0);
                c.V0 = (uint)((int)(c.T0) < 0x10 ? 1 : 0);
                if (c.V0 == 0x0u)
                    { break;
                }
                c.T1 += 0x1u;
            }
            c.T1 += 0x1u;
            // The return value is the source pointer after the bytes this character used.
            c.V0 = c.S1;
            c.V1 = mem.ReadU16(c.S2);
            // The cursor grows by the measured width plus 2 for a space, and only the low 16 bits
            // are stored.
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S2, (ushort)c.V1);
            c.RA = mem.ReadU32(c.SP + (0x28u));
            c.S5 = mem.ReadU32(c.SP + (0x24u));
            c.S4 = mem.ReadU32(c.SP + (0x20u));
            c.S3 = mem.ReadU32(c.SP + (0x1cu));
            c.S2 = mem.ReadU32(c.SP + (0x18u));
            c.S1 = mem.ReadU32(c.SP + (0x14u));
            c.S0 = mem.ReadU32(c.SP + (0x10u));
            c.SP += 0x30u;
        }
    }
}
