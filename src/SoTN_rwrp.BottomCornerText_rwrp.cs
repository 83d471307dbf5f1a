/*
 * Routines here work on emulated registers in CpuContext and memory in PSMemory; they take
 * arguments in A0 and A1 and, where they have a result, leave it in V0, and the two longer ones
 * save the registers they use in a frame carved from SP and restore them before returning. One
 * expands an escaped byte string into a stack buffer, gets an index from a routine called through
 * a stored pointer, and fills a linked chain of 52-byte entries with computed and per-byte values.
 * Another builds rotation, translation and optional scale from a linked record and projects four
 * corner points through the Gte unit. The rest step a table of 5-byte animation entries and search
 * a chain linked through word 0 for nodes whose byte +43 is zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rwrp
{
    /// <summary>
    /// Takes a byte string pointer in A0 and a flag in A1 and expands the string into a 64-byte
    /// stack buffer. It then gets an index from the routine whose address is stored at 0x8003C7B8.
    /// Unless that index is -1, it fills a chain of 52-byte entries starting at 0x80086FEC plus 52
    /// times the index.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BottomCornerText_rwrp(CpuContext c, IMemory m_)
    {
        PSMemory m = (PSMemory)m_;

        // The 96-byte frame puts the buffer at SP+16 to SP+79, with S0, S1 and RA saved just above
        // it at SP+80, +84 and +88.
        c.SP -= 96;
        m.WriteU32(c.SP + 84, c.S1);
        // S1 keeps the A1 flag for later, and only its low byte is ever tested.
        c.S1 = c.A1;
        c.A1 = c.SP + 16;
        m.WriteU32(c.SP + 80, c.S0);
        // S0 accumulates the string's width and T5 counts its non-zero bytes.
        c.S0 = 0;
        c.T5 = 0;
        // The clear loop writes before it decrements and stops once V0 goes negative, so it zeroes
        // 64 bytes, for V0 from 63 down to 0.
        c.V0 = 63;
        m.WriteU32(c.SP + 88, c.RA);
        while (true)
        {
            // Interrupts.Poll runs once per iteration in every loop of these methods.
            Interrupts.Poll(c, m_);
            m.WriteU8(c.A1, 0);
            c.V0 -= 1;
            if (unchecked((int)c.V0) < 0)
            {
                break;
            }
            c.A1 += 1;
        }
        c.A1 += 1;
        c.A1 = c.SP + 16;
        c.V0 = 255;
        // In the copy loop, a 0xFF byte escapes the byte after it, and 0xFF followed by 0 ends the
        // string. A plain 0 byte is copied and does not end it.
        while (true)
        {
            Interrupts.Poll(c, m_);
            c.V1 = m.ReadU8(c.A0);
            if (c.V1 != c.V0)
            {
                c.A0 += 1;
            }
            else
            {
                c.A0 += 1;
                // The escaped byte is copied as is, so 0xFF 0xFF yields a literal 0xFF in the
                // buffer.
                c.V1 = m.ReadU8(c.A0);
                if (c.V1 == 0)
                {
                    c.A0 += 1;
                    break;
                }
                c.A0 += 1;
            }
            m.WriteU8(c.A1, (byte)c.V1);
            // Each zero byte adds 4 to S0, and each non-zero byte adds 8 and counts one in T5. For
            // the bytes 0x41, 0x42, 0x00, 0x43, 0xFF, 0x00 that gives T5 = 3 and S0 = 28.
            if (c.V1 == 0)
            {
                c.A1 += 1;
            }
            else
            {
                c.A1 += 1;
                c.T5 += 1;
                c.S0 += 8;
                continue;
            }
            c.S0 += 4;
        }
        // The call gets A0 = 6 and A1 = the non-zero byte count plus 4. Below, four entries are
        // filled before one entry per non-zero byte.
        c.A1 = c.T5 & 0xFFFF;
        c.A0 = 6;
        c.V0 = 0x80040000;
        // The call target is read at run time from the word at 0x8003C7B8, so which routine runs
        // depends on what was stored there.
        c.V0 = m.ReadU32((c.V0 - 0x3848));
        c.A1 += 4;
        // RA is set to the return address before each call, so callee code that saves or reads RA
        // sees the expected value.
        c.RA = 0x80194F58;
        Dispatcher.Call(c, m_, c.V0);
        // The result is sign-extended from 16 bits and stored at 0x80097414 in every case. A
        // result of -1 skips all entry filling and leaves 0x80097410 untouched.
        c.V0 = c.V0 << 16;
        c.V1 = (uint)(((int)c.V0) >> 16);
        c.V0 = 0xFFFFFFFF;
        c.At = 0x80090000;
        m.WriteU32(c.At + 0x7414, c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // This multiplies the index by 52 with shifts and adds, going through 2, 3, 12, 13 and
            // 52 times. Index 2 therefore selects 0x80086FEC + 104 = 0x80087054.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.T4 = c.V0 + c.V1;
            // The first entry gets byte 3 at +7 and zeroed bytes at +4..+6, +16..+18, +28..+30 and
            // +40..+42, before the flag sets one pair of them.
            c.V0 = 3;
            m.WriteU8(c.T4 + 7, (byte)c.V0);
            c.V0 = c.S1 & 0xFF;
            m.WriteU8(c.T4 + 40, 0);
            m.WriteU8(c.T4 + 28, 0);
            m.WriteU8(c.T4 + 16, 0);
            m.WriteU8(c.T4 + 4, 0);
            m.WriteU8(c.T4 + 41, 0);
            m.WriteU8(c.T4 + 29, 0);
            m.WriteU8(c.T4 + 17, 0);
            m.WriteU8(c.T4 + 5, 0);
            m.WriteU8(c.T4 + 42, 0);
            m.WriteU8(c.T4 + 30, 0);
            m.WriteU8(c.T4 + 18, 0);
            // With the flag clear, +5 and +17 become 95. Otherwise +6 and +18 become 175.
            if (c.V0 == 0)
            {
                m.WriteU8(c.T4 + 6, 0);
                c.V0 = 95;
                m.WriteU8(c.T4 + 17, (byte)c.V0);
                m.WriteU8(c.T4 + 5, (byte)c.V0);
            }
            else
            {
                m.WriteU8(c.T4 + 6, 0);
                c.V0 = 175;
                m.WriteU8(c.T4 + 18, (byte)c.V0);
                m.WriteU8(c.T4 + 6, (byte)c.V0);
            }
            c.V0 = c.S1 & 0xFF;
            // With the flag clear, the text is right-aligned: T5 = 212 minus the width, so a width
            // of 28 gives T5 = 184 and V1 = 212. With the flag set, T5 starts at 7 and the width
            // is padded by 4, so a width of 28 gives V1 = 39.
            if (c.V0 == 0)
            {
                c.T5 = 7;
                c.V0 = 212;
                c.T5 = c.V0 - c.S0;
            }
            else
            {
                c.T5 = 7;
                c.S0 += 4;
            }
            // From T5 and V1, the value V1 + 32 goes to +20 and +44, and T5 goes to +8 and +32. T2
            // = T5 + 10 and T3 = V1 + 24 are kept for the fourth entry. With T5 = 184 and V1 =
            // 212, these are 244, 194 and 236.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32;
            c.T2 = c.T5 + 10;
            c.T3 = c.V1 + 24;
            m.WriteU16(c.T4 + 44, (ushort)c.V0);
            m.WriteU16(c.T4 + 20, (ushort)c.V0);
            c.V0 = 208;
            m.WriteU16(c.T4 + 22, (ushort)c.V0);
            m.WriteU16(c.T4 + 10, (ushort)c.V0);
            c.V0 = 223;
            m.WriteU16(c.T4 + 46, (ushort)c.V0);
            m.WriteU16(c.T4 + 34, (ushort)c.V0);
            c.V0 = 494;
            m.WriteU16(c.T4 + 38, (ushort)c.V0);
            // A0 to A3, T0 and T1 carry the constants written to the same offsets in the second,
            // third and fourth entries.
            c.V0 = 17;
            c.A1 = 31;
            c.A0 = 407;
            m.WriteU16(c.T4 + 50, (ushort)c.V0);
            c.V0 = c.T5 - 6;
            c.T1 = 203;
            c.T0 = 16;
            c.A2 = 24;
            c.A3 = 495;
            m.WriteU16(c.T4 + 32, (ushort)c.T5);
            m.WriteU16(c.T4 + 8, (ushort)c.T5);
            // Per-byte entries start 16 past the first entry's T5 value, so 184 becomes 200.
            c.T5 = c.T5 + 16;
            // Offset 0 of each entry holds the address of the next one, so each ReadU32(T4) steps
            // along the chain. The second entry gets T5 - 6 at +8, a value computed before T5 was
            // raised by 16.
            c.T4 = m.ReadU32(c.T4);
            c.V1 = c.V1 + 22;
            m.WriteU16(c.T4 + 8, (ushort)c.V0);
            c.V0 = 128;
            m.WriteU16(c.T4 + 26, (ushort)c.A1);
            m.WriteU16(c.T4 + 14, (ushort)c.A0);
            m.WriteU16(c.T4 + 10, (ushort)c.T1);
            m.WriteU8(c.T4 + 12, (byte)c.V0);
            m.WriteU8(c.T4 + 13, 0);
            m.WriteU8(c.T4 + 24, (byte)c.T0);
            m.WriteU8(c.T4 + 25, (byte)c.A2);
            m.WriteU16(c.T4 + 38, (ushort)c.A3);
            m.WriteU16(c.T4 + 50, 0);
            // The third entry differs from the second only in +8, which is V1 + 22, and in the
            // byte 168 at +12.
            c.T4 = m.ReadU32(c.T4);
            c.V0 = 168;
            m.WriteU16(c.T4 + 26, (ushort)c.A1);
            m.WriteU16(c.T4 + 14, (ushort)c.A0);
            m.WriteU16(c.T4 + 8, (ushort)c.V1);
            m.WriteU16(c.T4 + 10, (ushort)c.T1);
            m.WriteU8(c.T4 + 12, (byte)c.V0);
            m.WriteU8(c.T4 + 13, 0);
            m.WriteU8(c.T4 + 24, (byte)c.T0);
            m.WriteU8(c.T4 + 25, (byte)c.A2);
            m.WriteU16(c.T4 + 38, (ushort)c.A3);
            m.WriteU16(c.T4 + 50, 0);
            c.T4 = m.ReadU32(c.T4);
            c.V0 = 4;
            m.WriteU8(c.T4 + 7, (byte)c.V0);
            c.V0 = 205;
            m.WriteU16(c.T4 + 22, (ushort)c.V0);
            m.WriteU16(c.T4 + 10, (ushort)c.V0);
            c.V0 = 225;
            m.WriteU16(c.T4 + 46, (ushort)c.V0);
            m.WriteU16(c.T4 + 34, (ushort)c.V0);
            c.V0 = 152;
            m.WriteU8(c.T4 + 36, (byte)c.V0);
            m.WriteU8(c.T4 + 12, (byte)c.V0);
            c.V0 = 156;
            m.WriteU8(c.T4 + 48, (byte)c.V0);
            m.WriteU8(c.T4 + 24, (byte)c.V0);
            c.V0 = 2;
            m.WriteU8(c.T4 + 25, (byte)c.V0);
            m.WriteU8(c.T4 + 13, (byte)c.V0);
            c.V0 = 22;
            m.WriteU16(c.T4 + 26, (ushort)c.A1);
            m.WriteU16(c.T4 + 14, (ushort)c.A0);
            m.WriteU16(c.T4 + 32, (ushort)c.T2);
            m.WriteU16(c.T4 + 8, (ushort)c.T2);
            m.WriteU16(c.T4 + 44, (ushort)c.T3);
            m.WriteU16(c.T4 + 20, (ushort)c.T3);
            m.WriteU8(c.T4 + 49, (byte)c.V0);
            m.WriteU8(c.T4 + 37, (byte)c.V0);
            m.WriteU16(c.T4 + 38, (ushort)c.A3);
            m.WriteU16(c.T4 + 50, 0);
            // A zero link leaves no entries for the bytes, so the byte loop is skipped, but 304 is
            // still stored at 0x80097410.
            c.T4 = m.ReadU32(c.T4);
            if (c.T4 == 0)
            {
                c.A1 = c.SP + 16;
            }
            else
            {
                c.A1 = c.SP + 16;
                c.T1 = 30;
                c.T0 = 406;
                c.A0 = 8;
                c.A3 = 496;
                c.A2 = 212;
                // The byte loop walks the buffer from its start and ends only when the chain runs
                // out, not at the end of the text. A zero byte advances the position by 4 without
                // taking an entry, and a non-zero byte takes an entry and advances it by 8.
                do
                {
                    Interrupts.Poll(c, m_);
                    c.V1 = m.ReadU8(c.A1);
                    if (c.V1 == 0)
                    {
                        c.A1 += 1;
                    }
                    else
                    {
                        c.A1 += 1;
                        m.WriteU16(c.T4 + 8, (ushort)c.T5);
                        // The entry's +12 and +13 bytes are the byte's low and high nibbles times
                        // 8, so byte 0x41 gives 8 and 32.
                        c.V0 = c.V1 & 15;
                        c.V0 = c.V0 << 3;
                        m.WriteU8(c.T4 + 12, (byte)c.V0);
                        c.V0 = c.V1 & 240;
                        c.V0 = c.V0 >> 1;
                        m.WriteU16(c.T4 + 26, (ushort)c.T1);
                        m.WriteU16(c.T4 + 14, (ushort)c.T0);
                        m.WriteU8(c.T4 + 13, (byte)c.V0);
                        m.WriteU8(c.T4 + 25, (byte)c.A0);
                        m.WriteU8(c.T4 + 24, (byte)c.A0);
                        m.WriteU16(c.T4 + 38, (ushort)c.A3);
                        m.WriteU16(c.T4 + 50, 0);
                        m.WriteU16(c.T4 + 10, (ushort)c.A2);
                        c.T4 = m.ReadU32(c.T4);
                        c.T5 = c.T5 + 8;
                        continue;
                    }
                    c.T5 = c.T5 + 4;
                } while (c.T4 != 0);
            }
            c.V0 = 304;
            c.At = 0x80090000;
            // This store happens only on the path where an index other than -1 came back.
            m.WriteU32(c.At + 0x7410, c.V0);
        }
        c.RA = m.ReadU32(c.SP + 88);
        c.S1 = m.ReadU32(c.SP + 84);
        c.S0 = m.ReadU32(c.SP + 80);
        c.SP += 96;
        return;
    }

    /// <summary>
    /// Takes a record in A0, kept in S0, whose word 0 points to a second record P. It builds a
    /// matrix from P's fields, loads it into the Gte, and projects four corner points into the
    /// record's words at +8, +20, +32 and +44.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPrimHelper_rwrp(CpuContext c, IMemory m_)
    {
        PSMemory m = (PSMemory)m_;
        uint a0;
        uint a1;
        uint a2;

        // The 144-byte frame holds scratch at SP+16, the translation or scale vector at SP+40,
        // four corner vectors from SP+56, the matrix at SP+88 and an 8-byte copy at SP+120, with
        // S0 to S2 and RA saved from SP+128.
        c.SP -= 144;
        m.WriteU32(c.SP + 128, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 140, c.RA);
        m.WriteU32(c.SP + 136, c.S2);
        m.WriteU32(c.SP + 132, c.S1);
        // This copies 8 bytes from 0x80188DE8 to SP+120 using left/right word pairs, which read
        // and write whole words at any alignment. The copy becomes RotMatrix's first argument.
        c.A1 = 0x80190000;
        c.A1 = c.A1 - 0x7218;
        c.V0 = m.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = m.ReadWordRight(c.V0, c.A1 + 0);
        c.V1 = m.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = m.ReadWordRight(c.V1, c.A1 + 4);
        m.WriteWordLeft(c.SP + 123, c.V0);
        m.WriteWordRight(c.SP + 120, c.V0);
        m.WriteWordLeft(c.SP + 127, c.V1);
        m.WriteWordRight(c.SP + 124, c.V1);
        // Bit 8 of byte +43 turns on an update of P's fields before they are used.
        c.V0 = m.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 8;
        if (c.V0 == 0)
        {
            c.A1 = c.SP + 120;
        }
        else
        {
            c.A1 = c.SP + 120;
            c.V0 = m.ReadU32(c.S0 + 0);
            // P+20 and P+22 are staged as the high and low halves of the word at SP+16, so adding
            // P+12 carries from the +22 half into the +20 half. For example, +20 = 1, +22 = 0xFFFF
            // and P+12 = 1 give +20 = 2 and +22 = 0.
            c.V0 = m.ReadU16(c.V0 + 20);
            m.WriteU16(c.SP + 18, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S0 + 0);
            c.V0 = m.ReadU16(c.V0 + 22);
            m.WriteU16(c.SP + 16, (ushort)c.V0);
            c.V1 = m.ReadU32(c.S0 + 0);
            c.V0 = m.ReadU32(c.SP + 16);
            c.V1 = m.ReadU32(c.V1 + 12);
            c.V0 = c.V0 + c.V1;
            m.WriteU32(c.SP + 16, c.V0);
            c.V1 = m.ReadU32(c.S0 + 0);
            c.V0 = m.ReadU16(c.SP + 18);
            m.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V1 = m.ReadU32(c.S0 + 0);
            c.V0 = m.ReadU16(c.SP + 16);
            m.WriteU16(c.V1 + 22, (ushort)c.V0);
            c.V1 = m.ReadU32(c.S0 + 0);
            // P+8 is advanced by P+16 as a plain 32-bit add.
            c.V0 = m.ReadU32(c.V1 + 8);
            c.A0 = m.ReadU32(c.V1 + 16);
            c.V0 = c.V0 + c.A0;
            m.WriteU32(c.V1 + 8, c.V0);
        }
        c.V0 = m.ReadU32(c.S0 + 0);
        c.A0 = c.A1;
        // The byte at P+42 is copied into bytes +4..+6 of each of the record's four 12-byte
        // groups, so 0x80 is written as the halfword 0x8080 followed by the byte 0x80.
        c.V1 = m.ReadU8(c.V0 + 42);
        c.S1 = c.SP + 88;
        c.V0 = c.V1 << 8;
        c.V0 = c.V1 | c.V0;
        m.WriteU16(c.S0 + 40, (ushort)c.V0);
        m.WriteU16(c.S0 + 28, (ushort)c.V0);
        m.WriteU16(c.S0 + 16, (ushort)c.V0);
        m.WriteU16(c.S0 + 4, (ushort)c.V0);
        m.WriteU8(c.S0 + 42, (byte)c.V1);
        m.WriteU8(c.S0 + 30, (byte)c.V1);
        m.WriteU8(c.S0 + 18, (byte)c.V1);
        m.WriteU8(c.S0 + 6, (byte)c.V1);
        // The vector at SP+40 becomes (0, 0, 0x400 minus signed P+24), so P+24 = 0x100 gives
        // 0x300. It is later passed to TransMatrix.
        m.WriteU32(c.SP + 40, 0);
        m.WriteU32(c.SP + 44, 0);
        c.V0 = m.ReadU32(c.S0 + 0);
        c.A1 = c.S1;
        c.V1 = (uint)(short)m.ReadU16(c.V0 + 24);
        c.V0 = 0x400;
        c.V0 = c.V0 - c.V1;
        m.WriteU32(c.SP + 48, c.V0);
        // The matrix calls below get the buffer at SP+88 through S1.
        c.RA = 0x8019531C;
        SoTN_main.RotMatrix(c, m_);
        c.V0 = m.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 32;
        // Bit 32 adds rotations by signed P+44 and then by P+46. Both values are also kept at
        // SP+32 and SP+34, and the Y call reads its angle back from SP+34.
        if (c.V0 != 0)
        {
            c.V0 = m.ReadU32(c.S0 + 0);
            c.A0 = m.ReadU16(c.V0 + 44);
            c.A1 = c.S1;
            m.WriteU16(c.SP + 32, (ushort)c.A0);
            c.V0 = m.ReadU32(c.S0 + 0);
            c.A0 = c.A0 << 16;
            c.V0 = m.ReadU16(c.V0 + 46);
            c.A0 = (uint)(((int)c.A0) >> 16);
            m.WriteU16(c.SP + 34, (ushort)c.V0);
            c.RA = 0x8019535C;
            SoTN_main.RotMatrixX(c, m_);
            c.A0 = (uint)(short)m.ReadU16(c.SP + 34);
            c.A1 = c.S1;
            c.RA = 0x80195368;
            SoTN_main.RotMatrixY(c, m_);
        }
        // The rotation by signed P+26 runs in every case, after any optional ones.
        c.V0 = m.ReadU32(c.S0 + 0);
        c.V0 = m.ReadU16(c.V0 + 26);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)(((int)c.A0) >> 16);
        m.WriteU16(c.SP + 36, (ushort)c.V0);
        c.RA = 0x80195388;
        SoTN_main.RotMatrixZ(c, m_);
        c.A0 = c.S1;
        // TransMatrix must run before the bit 16 branch, because that branch reuses SP+40 for the
        // scale vector.
        c.S2 = c.SP + 40;
        c.A1 = c.S2;
        c.RA = 0x80195398;
        SoTN_main.TransMatrix(c, m_);
        c.V0 = m.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 16;
        // Bit 16 scales by (signed P+32, signed P+34, 0x1000).
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = m.ReadU32(c.S0 + 0);
            c.V0 = m.ReadU16(c.V0 + 32);
            c.V0 = (uint)(short)c.V0;
            m.WriteU32(c.SP + 40, c.V0);
            c.V0 = m.ReadU32(c.S0 + 0);
            c.A1 = c.S2;
            c.V1 = m.ReadU16(c.V0 + 34);
            c.V0 = 0x1000;
            c.V1 = (uint)(short)c.V1;
            m.WriteU32(c.SP + 48, c.V0);
            m.WriteU32(c.SP + 44, c.V1);
            c.RA = 0x801953DC;
            SoTN_main.ScaleMatrix(c, m_);
        }
        c.A0 = c.S1;
        c.RA = 0x801953E4;
        SoTN_main.SetRotMatrix(c, m_);
        c.A0 = c.S1;
        c.RA = 0x801953EC;
        SoTN_main.SetTransMatrix(c, m_);
        // The screen value is fixed at 0x400, and the offset comes from signed P+20 and P+10.
        c.A0 = 0x400;
        c.RA = 0x801953F4;
        SoTN_main.SetGeomScreen(c, m_);
        c.V0 = m.ReadU32(c.S0 + 0);
        c.A0 = m.ReadU16(c.V0 + 20);
        c.A0 = (uint)(short)c.A0;
        c.A1 = m.ReadU16(c.V0 + 10);
        c.A1 = (uint)(short)c.A1;
        c.RA = 0x8019540C;
        SoTN_main.SetGeomOffset(c, m_);
        // The corners at SP+56, +64, +72 and +80 are (-p/2, -q/2), (p/2, -q/2), (-p/2, q/2) and
        // (p/2, q/2), each with a third halfword of 0, where p and q are signed P+28 and P+30.
        c.V0 = m.ReadU32(c.S0 + 0);
        c.V0 = m.ReadU16(c.V0 + 28);
        c.V0 = (uint)(short)c.V0;
        c.V0 = 0u - c.V0;
        // Halving adds the sign bit before an arithmetic shift, so it rounds toward zero: -33
        // gives -16 rather than -17, and 33 gives 16.
        c.V1 = (c.V0 >> 31);
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.SP + 56, (ushort)c.V0);
        c.V0 = m.ReadU32(c.S0 + 0);
        c.V0 = m.ReadU16(c.V0 + 30);
        c.V0 = (uint)(short)c.V0;
        m.WriteU16(c.SP + 60, (ushort)0);
        c.V0 = 0u - c.V0;
        c.V1 = (c.V0 >> 31);
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.SP + 58, (ushort)c.V0);
        c.V0 = m.ReadU32(c.S0 + 0);
        c.V0 = m.ReadU16(c.V0 + 28);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)(((int)c.V0) >> 16);
        c.V0 = (c.V0 >> 31);
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)(((int)c.V1) >> 1);
        m.WriteU16(c.SP + 64, (ushort)c.V1);
        c.V0 = m.ReadU32(c.S0 + 0);
        c.V0 = m.ReadU16(c.V0 + 30);
        c.V0 = (uint)(short)c.V0;
        m.WriteU16(c.SP + 68, (ushort)0);
        c.V0 = 0u - c.V0;
        c.V1 = (c.V0 >> 31);
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.SP + 66, (ushort)c.V0);
        c.V0 = m.ReadU32(c.S0 + 0);
        c.V0 = m.ReadU16(c.V0 + 28);
        c.V0 = (uint)(short)c.V0;
        c.V0 = 0u - c.V0;
        c.V1 = (c.V0 >> 31);
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.SP + 72, (ushort)c.V0);
        c.V0 = m.ReadU32(c.S0 + 0);
        c.V1 = m.ReadU16(c.V0 + 30);
        m.WriteU16(c.SP + 76, (ushort)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)(((int)c.V1) >> 16);
        c.V1 = (c.V1 >> 31);
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.SP + 74, (ushort)c.V0);
        c.V0 = m.ReadU32(c.S0 + 0);
        c.V0 = m.ReadU16(c.V0 + 28);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)(((int)c.V0) >> 16);
        c.V0 = (c.V0 >> 31);
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)(((int)c.V1) >> 1);
        m.WriteU16(c.SP + 80, (ushort)c.V1);
        c.V0 = m.ReadU32(c.S0 + 0);
        c.V1 = m.ReadU16(c.V0 + 30);
        m.WriteU16(c.SP + 84, (ushort)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)(((int)c.V1) >> 16);
        c.V1 = (c.V1 >> 31);
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.SP + 82, (ushort)c.V0);
        // Each corner is loaded into Gte registers 0 and 1, Rtps runs, and register 14 is stored
        // to the record's words at +8, +20, +32 and +44 in turn.
        c.V0 = c.SP + 56;
        a0 = m.ReadU32(c.V0);
        Gte.Write(0, a0);
        a1 = m.ReadU32(c.V0 + 4);
        Gte.Write(1, a1);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 8;
        a2 = Gte.Read(14);
        m.WriteU32(c.V0, a2);
        c.V0 = c.SP + 64;
        a0 = m.ReadU32(c.V0);
        Gte.Write(0, a0);
        a1 = m.ReadU32(c.V0 + 4);
        Gte.Write(1, a1);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 20;
        a2 = Gte.Read(14);
        m.WriteU32(c.V0, a2);
        c.V0 = c.SP + 72;
        a0 = m.ReadU32(c.V0);
        Gte.Write(0, a0);
        a1 = m.ReadU32(c.V0 + 4);
        Gte.Write(1, a1);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 32;
        a2 = Gte.Read(14);
        m.WriteU32(c.V0, a2);
        c.V0 = c.SP + 80;
        a0 = m.ReadU32(c.V0);
        Gte.Write(0, a0);
        a1 = m.ReadU32(c.V0 + 4);
        Gte.Write(1, a1);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 44;
        a2 = Gte.Read(14);
        m.WriteU32(c.V0, a2);
        c.RA = m.ReadU32(c.SP + 140);
        c.S2 = m.ReadU32(c.SP + 136);
        c.S1 = m.ReadU32(c.SP + 132);
        c.S0 = m.ReadU32(c.SP + 128);
        c.SP += 144;
        return;
    }

    /// <summary>
    /// Steps an animation for the object in A1 (held in A3) through a table of 5-byte entries in A0
    /// (held in T0). Byte +19 of the object is the entry index and byte +31 is a countdown, and a
    /// status is returned in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateAnimation_rwrp(CpuContext c, IMemory m_)
    {
        PSMemory m = (PSMemory)m_;
        bool tickFrame = true;
        c.SP -= 8;
        c.T0 = c.A0;
        c.A3 = c.A1;
        // The index is multiplied by 5 and masked to a byte, so indices above 51 wrap, while index
        // 3 reads offset 15.
        c.V0 = m.ReadU8(c.A3 + 19);
        c.A2 = 0;
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 & 255;
        c.V0 = m.ReadU8(c.A3 + 31);
        // While the countdown is non-zero, no entry is read; the tail only decrements the
        // countdown and returns 1.
        if (c.V0 != 0)
        {
            c.A1 = c.T0 + c.V1;
        }
        else
        {
            c.A1 = c.T0 + c.V1;
            c.V1 = m.ReadU8(c.A1);
            // A zero duration byte restarts from entry 0: it sets the countdown from entry 0,
            // leaves the index at 1, and returns 0 without decrementing.
            if (c.V1 == 0)
            {
                c.V0 = 255;
                m.WriteU8(c.A3 + 19, 0);
                m.WriteU8(c.A3 + 31, 0);
                c.V0 = m.ReadU8(c.T0 + 0);
                m.WriteU8(c.A3 + 31, (byte)c.V0);
                c.V0 = 0;
                // Entry bytes 1-2 and 3-4 form little-endian halfwords a and b. The object gets a
                // at +12, a plus b's low byte at +24, a plus 256 times b's high byte at +36, and a
                // + b at +48. So a = 0x1020 and b = 0x0810 give 0x1020, 0x1030, 0x1820 and 0x1830.
                c.A1 = m.ReadU8(c.T0 + 4);
                c.A0 = m.ReadU8(c.T0 + 1);
                c.A2 = m.ReadU8(c.T0 + 3);
                c.V1 = m.ReadU8(c.T0 + 2);
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                // b passes through SP+0 so its two bytes can be read back separately.
                m.WriteU16(c.SP + 0, (ushort)c.A2);
                c.A2 = c.A0 + c.A2;
                m.WriteU16(c.A3 + 12, (ushort)c.A0);
                c.V1 = m.ReadU8(c.SP + 0);
                c.A1 = m.ReadU8(c.A3 + 19);
                c.V1 = c.A0 + c.V1;
                m.WriteU16(c.A3 + 24, (ushort)c.V1);
                c.V1 = m.ReadU8(c.SP + 1);
                c.A1 = c.A1 + 1;
                m.WriteU16(c.A3 + 48, (ushort)c.A2);
                m.WriteU8(c.A3 + 19, (byte)c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                m.WriteU16(c.A3 + 36, (ushort)c.A0);
                tickFrame = false;
            }
            else
            {
                c.V0 = 255;
                // Any other duration except 0xFF loads that entry the same way, moves the index
                // on, and falls through to the tail. A duration of 4 therefore leaves the
                // countdown at 3 and returns 129.
                if (c.V1 != c.V0)
                {
                    c.A2 = 128;
                    c.V0 = m.ReadU8(c.A1);
                    c.A1 = c.A1 + 1;
                    m.WriteU8(c.A3 + 31, (byte)c.V0);
                    c.V1 = m.ReadU8(c.A1);
                    c.A0 = m.ReadU8(c.A1 + 1);
                    c.A1 = c.A1 + 2;
                    c.V0 = m.ReadU8(c.A1 + 1);
                    c.A1 = m.ReadU8(c.A1);
                    c.V0 = c.V0 << 8;
                    c.A1 = c.A1 + c.V0;
                    c.A0 = c.A0 << 8;
                    c.V1 = c.V1 + c.A0;
                    m.WriteU16(c.SP + 0, (ushort)c.A1);
                    c.A1 = c.V1 + c.A1;
                    m.WriteU16(c.A3 + 12, (ushort)c.V1);
                    c.V0 = m.ReadU8(c.SP + 0);
                    c.A0 = m.ReadU8(c.A3 + 19);
                    c.V0 = c.V1 + c.V0;
                    m.WriteU16(c.A3 + 24, (ushort)c.V0);
                    c.V0 = m.ReadU8(c.SP + 1);
                    c.A0 = c.A0 + 1;
                    m.WriteU16(c.A3 + 48, (ushort)c.A1);
                    m.WriteU8(c.A3 + 19, (byte)c.A0);
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 + c.V0;
                    m.WriteU16(c.A3 + 36, (ushort)c.V1);
                }
                else
                {
                    // A duration of 0xFF holds on the current entry: nothing is written and 0 is
                    // returned, so every later call rereads that entry and returns 0 again.
                    c.A2 = 128;
                    c.V0 = 0;
                    tickFrame = false;
                }
            }
        }
        if (tickFrame)
        {
            // The result is the low byte of A2 | 1, which is 1 for a plain tick and 129 after a
            // new entry is loaded.
            c.V0 = c.A2 | 1;
            c.V1 = m.ReadU8(c.A3 + 31);
            c.V0 = c.V0 & 255;
            c.V1 = c.V1 - 1;
            m.WriteU8(c.A3 + 31, (byte)c.V1);
        }
        c.SP += 8;
        return;
    }

    /// <summary>
    /// Walks the chain linked through word 0, starting at A0. It returns in V0 the first node whose
    /// byte +43 is zero, or 0 for a null start or when no node matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim_rwrp(CpuContext c, IMemory m_)
    {
        PSMemory m = (PSMemory)m_;
        if (c.A0 == 0u)
        {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        while (true)
        {
            Interrupts.Poll(c, m_);
            c.V0 = m.ReadU8(c.A0 + 43);
            if (c.V0 == 0)
            {
                c.V0 = c.A0;
                return;
            }
            c.V0 = c.A0;
            c.A0 = m.ReadU32(c.A0);
            if (c.A0 == 0)
            {
                break;
            }
            c.V0 = 0;
        }
        c.V0 = 0;
    }

    /// <summary>
    /// Walks the same chain for the first run of A1 &amp; 255 consecutive nodes whose byte +43 is
    /// zero. It returns the run's first node in V0, or 0 if the chain ends first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim2_rwrp(CpuContext c, IMemory m_)
    {
        PSMemory m = (PSMemory)m_;
        if (c.A0 == 0u)
        {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        // A count of 1 returns the first node with a zero flag, and a count of 0 never matches, so
        // that walk ends with 0.
        c.T0 = c.A1 & 255;
        while (true)
        {
            Interrupts.Poll(c, m_);
            c.V0 = m.ReadU8(c.A0 + 43);
            if (c.V0 != 0)
            {
                c.V1 = 1;
            }
            else
            {
                c.V1 = 1;
                c.V0 = ((int)c.V1 < (int)c.T0) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A3 = c.A0;
                }
                else
                {
                    // The inner loop follows links and counts the run length. It returns 0 at once
                    // if the chain ends mid-run, and leaves early at a node with a non-zero flag.
                    c.A3 = c.A0;
                    c.A2 = c.A1 & 255;
                    do
                    {
                        Interrupts.Poll(c, m_);
                        c.A0 = m.ReadU32(c.A0);
                        if (c.A0 == 0)
                        {
                            c.V0 = 0;
                            return;
                        }
                        c.V0 = 0;
                        c.V0 = m.ReadU8(c.A0 + 43);
                        if (c.V0 != 0)
                        {
                            break;
                        }
                        c.V1 = c.V1 + 1;
                        c.V0 = ((int)c.V1 < (int)c.A2) ? 1u : 0u;
                    } while (c.V0 != 0);
                }
                // After an early exit, the outer walk resumes past the node that broke the run.
                // For a count of 3 and flags 0, 0, 1, 0, 0, 0, the first run stops at the third
                // node and the fourth node is returned.
                if (c.V1 == c.T0)
                {
                    c.V0 = c.A3;
                    return;
                }
                c.V0 = c.A3;
            }
            c.A0 = m.ReadU32(c.A0);
            if (c.A0 == 0)
            {
                break;
            }
            c.V0 = 0;
        }
        c.V0 = 0;
    }
}
