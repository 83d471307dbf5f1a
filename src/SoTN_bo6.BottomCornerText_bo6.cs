/*
 * Four routines share two global areas: records at stride 188 starting at offset 25304 from one
 * base, and a state block starting at offset 4808 from another base. The setup routine clears that
 * state block, fills tables of 32 random vectors, resets three records and marks a list of 52-byte
 * records. The update routine adds two per-step values to two position words, clamps them, and
 * reports each clamped edge as a bit in the word at 5656. The two input checks read the halfword
 * at 25348, the halfword at 5726 and bits of the word at 5604 before calling an action routine.
 * The text routine copies a byte string, measures it and fills a list of 52-byte records with a
 * frame and one record per character.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo6
{
    /// <summary>
    /// A0 points at the byte string and the low byte of A1 picks one of two layouts. Records come
    /// from a function whose pointer is read from a fixed address, as a linked list whose next
    /// pointer sits at offset 0 of each record. If that call returns -1, nothing is filled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BottomCornerText_bo6(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;

        // The 96-byte frame holds a 64-byte buffer at SP+16..SP+79, with S0, S1 and RA saved above
        // it at 80, 84 and 88.
        c.SP = c.SP - 96u;
        a.WriteU32(c.SP + 84, c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 16u;
        a.WriteU32(c.SP + 80u, c.S0);
        c.S0 = 0u;
        c.T5 = 0u;
        // V0 runs from 63 down to -1, so all 64 buffer bytes are zeroed; the glyph loop below
        // relies on this zero tail.
        c.V0 = 63u;
        a.WriteU32(c.SP + 88, c.RA);
        while (true)
        {
            Interrupts.Poll(c, m);
            a.WriteU8(c.A1, 0);
            c.V0 = c.V0 - 1u;
            if ((int)c.V0 < 0)
                break;
            c.A1 = c.A1 + 1u;
        }
        c.A1 = c.A1 + 1u;
        // Copy loop: S0 sums widths, 8 for each nonzero byte and 4 for each zero byte, and T5
        // counts only nonzero bytes.
        c.A1 = c.SP + 16u;
        c.V0 = 255u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = a.ReadU8(c.A0);
            // 0xFF is an escape. Followed by 0, it ends the string with A0 past both bytes.
            // Followed by any other byte, the 0xFF is dropped and that byte is copied normally:
            // bytes 41 FF 42 FF 00 copy 41 42, giving S0 = 16 and T5 = 2.
            if (c.V1 == c.V0)
            {
                c.A0 = c.A0 + 1u;
                c.V1 = a.ReadU8(c.A0);
                if (c.V1 == 0u)
                {
                    c.A0 = c.A0 + 1u;
                    break;
                }
            }
            c.A0 = c.A0 + 1u;
            a.WriteU8(c.A1, (byte)(c.V1));
            c.A1 = c.A1 + 1u;
            // A lone zero byte inside the string is copied and counts as a narrow gap of 4.
            if (c.V1 == 0u)
            {
                c.S0 = c.S0 + 4u;
            }
            else
            {
                c.T5 = c.T5 + 1u;
                c.S0 = c.S0 + 8u;
            }
        }
        // Asks for the glyph count plus 4 records, one for each nonzero character plus the four
        // framing records filled below.
        c.A1 = c.T5 & 65535u;
        c.A0 = 6u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14408);
        c.A1 = c.A1 + 4u;
        c.RA = 2149271864u;
        Dispatcher.Call(c, m, c.V0);
        // The shift pair sign-extends the low 16 bits, so 0xFFFF becomes -1, the only result that
        // skips all record writes. The index is stored at 29716 either way.
        c.V0 = c.V0 << 16;
        c.V1 = unchecked((uint)(((int)c.V0) >> 16));
        c.V0 = 4294967295u;
        c.At = 2148073472u;
        a.WriteU32(c.At + 29716, c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // Builds ((V1*3)*4 + V1)*4 = 52*V1, the record size; index 2 lands 104 bytes past the
            // table base.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.T4 = c.V0 + c.V1;
            c.V0 = 3u;
            a.WriteU8(c.T4 + 7, (byte)(c.V0));
            // Only the low byte of the caller's A1 is tested, so higher bits never change the
            // layout.
            c.V0 = c.S1 & 255;
            a.WriteU8(c.T4 + 40, 0);
            a.WriteU8(c.T4 + 28, 0);
            a.WriteU8(c.T4 + 16, 0);
            a.WriteU8(c.T4 + 4, 0);
            a.WriteU8(c.T4 + 41, 0);
            a.WriteU8(c.T4 + 29, 0);
            a.WriteU8(c.T4 + 17, 0);
            a.WriteU8(c.T4 + 5, 0);
            a.WriteU8(c.T4 + 42, 0);
            a.WriteU8(c.T4 + 30, 0);
            a.WriteU8(c.T4 + 18, 0);
            if (c.V0 == 0u)
            {
                a.WriteU8(c.T4 + 6, 0);
                c.V0 = 95u;
                a.WriteU8(c.T4 + 17, (byte)(c.V0));
                a.WriteU8(c.T4 + 5, (byte)(c.V0));
            }
            else
            {
                a.WriteU8(c.T4 + 6, 0);
                c.V0 = 175u;
                a.WriteU8(c.T4 + 18, (byte)(c.V0));
                a.WriteU8(c.T4 + 6, (byte)(c.V0));
            }
            c.V0 = c.S1 & 255;
            // With flag 0 the text is right-aligned so it ends at 212: three letters give S0 = 24
            // and left edge T5 = 188. Otherwise the left edge is fixed at 7 and the width is
            // padded by 4.
            if (c.V0 == 0u)
            {
                c.T5 = 7u;
                c.V0 = 212u;
                c.T5 = c.V0 - c.S0;
            }
            else
            {
                c.T5 = 7u;
                c.S0 = c.S0 + 4u;
            }
            // V1 is the right edge T5+S0. For flag 0 with three letters, V1 = 212, offsets 44 and
            // 20 get 244, T2 = 198 and T3 = 236.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32u;
            c.T2 = c.T5 + 10u;
            c.T3 = c.V1 + 24u;
            a.WriteU16(c.T4 + 44, (ushort)(c.V0));
            a.WriteU16(c.T4 + 20, (ushort)(c.V0));
            c.V0 = 208u;
            a.WriteU16(c.T4 + 22, (ushort)(c.V0));
            a.WriteU16(c.T4 + 10, (ushort)(c.V0));
            c.V0 = 223u;
            a.WriteU16(c.T4 + 46, (ushort)(c.V0));
            a.WriteU16(c.T4 + 34, (ushort)(c.V0));
            c.V0 = 494u;
            a.WriteU16(c.T4 + 38, (ushort)(c.V0));
            c.V0 = 17u;
            c.A1 = 31u;
            c.A0 = 407u;
            a.WriteU16(c.T4 + 50, (ushort)(c.V0));
            // T5-6 is taken for the second record's offset 8 before T5 moves 16 to the right,
            // where the first glyph starts.
            c.V0 = c.T5 - 6u;
            c.T1 = 203u;
            c.T0 = 16u;
            c.A2 = 24u;
            c.A3 = 495u;
            a.WriteU16(c.T4 + 32, (ushort)(c.T5));
            a.WriteU16(c.T4 + 8, (ushort)(c.T5));
            c.T5 = c.T5 + 16u;
            // Each read of offset 0 follows the next pointer, so these three steps reach the
            // second, third and fourth records in turn. The values in A0, A1, A2, A3 and T1 are
            // shared among them.
            c.T4 = a.ReadU32(c.T4 + 0);
            c.V1 = c.V1 + 22u;
            a.WriteU16(c.T4 + 8, (ushort)(c.V0));
            c.V0 = 128u;
            a.WriteU16(c.T4 + 26, (ushort)(c.A1));
            a.WriteU16(c.T4 + 14, (ushort)(c.A0));
            a.WriteU16(c.T4 + 10, (ushort)(c.T1));
            a.WriteU8(c.T4 + 12, (byte)(c.V0));
            a.WriteU8(c.T4 + 13, 0);
            a.WriteU8(c.T4 + 24, (byte)(c.T0));
            a.WriteU8(c.T4 + 25, (byte)(c.A2));
            a.WriteU16(c.T4 + 38, (ushort)(c.A3));
            a.WriteU16(c.T4 + 50, 0);
            c.T4 = a.ReadU32(c.T4 + 0);
            c.V0 = 168u;
            a.WriteU16(c.T4 + 26, (ushort)(c.A1));
            a.WriteU16(c.T4 + 14, (ushort)(c.A0));
            a.WriteU16(c.T4 + 8, (ushort)(c.V1));
            a.WriteU16(c.T4 + 10, (ushort)(c.T1));
            a.WriteU8(c.T4 + 12, (byte)(c.V0));
            a.WriteU8(c.T4 + 13, 0);
            a.WriteU8(c.T4 + 24, (byte)(c.T0));
            a.WriteU8(c.T4 + 25, (byte)(c.A2));
            a.WriteU16(c.T4 + 38, (ushort)(c.A3));
            a.WriteU16(c.T4 + 50, 0);
            c.T4 = a.ReadU32(c.T4 + 0);
            // The fourth record gets 4 at offset 7 where the first got 3, and its edges use T2 and
            // T3, which are derived from both the left and right edges.
            c.V0 = 4u;
            a.WriteU8(c.T4 + 7, (byte)(c.V0));
            c.V0 = 205u;
            a.WriteU16(c.T4 + 22, (ushort)(c.V0));
            a.WriteU16(c.T4 + 10, (ushort)(c.V0));
            c.V0 = 225u;
            a.WriteU16(c.T4 + 46, (ushort)(c.V0));
            a.WriteU16(c.T4 + 34, (ushort)(c.V0));
            c.V0 = 152u;
            a.WriteU8(c.T4 + 36, (byte)(c.V0));
            a.WriteU8(c.T4 + 12, (byte)(c.V0));
            c.V0 = 156u;
            a.WriteU8(c.T4 + 48, (byte)(c.V0));
            a.WriteU8(c.T4 + 24, (byte)(c.V0));
            c.V0 = 2u;
            a.WriteU8(c.T4 + 25, (byte)(c.V0));
            a.WriteU8(c.T4 + 13, (byte)(c.V0));
            c.V0 = 22u;
            a.WriteU16(c.T4 + 26, (ushort)(c.A1));
            a.WriteU16(c.T4 + 14, (ushort)(c.A0));
            a.WriteU16(c.T4 + 32, (ushort)(c.T2));
            a.WriteU16(c.T4 + 8, (ushort)(c.T2));
            a.WriteU16(c.T4 + 44, (ushort)(c.T3));
            a.WriteU16(c.T4 + 20, (ushort)(c.T3));
            a.WriteU8(c.T4 + 49, (byte)(c.V0));
            a.WriteU8(c.T4 + 37, (byte)(c.V0));
            a.WriteU16(c.T4 + 38, (ushort)(c.A3));
            a.WriteU16(c.T4 + 50, 0);
            // T4 is now the first glyph record, and the buffer is rescanned from its start.
            c.T4 = a.ReadU32(c.T4 + 0);
            c.A1 = c.SP + 16u;
            if (c.T4 != 0u)
            {
                c.T1 = 30u;
                c.T0 = 406u;
                c.A0 = 8u;
                c.A3 = 496u;
                c.A2 = 212u;
                // The loop ends only when a next pointer is zero, not at the end of the text. Zero
                // bytes, including the zeroed tail, use up no record and only move x right by 4.
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = a.ReadU8(c.A1);
                    c.A1 = c.A1 + 1u;
                    if (c.V1 == 0u)
                    {
                        c.T5 = c.T5 + 4u;
                        continue;
                    }
                    a.WriteU16(c.T4 + 8, (ushort)(c.T5));
                    // Each byte splits into nibbles: the low nibble times 8 goes to offset 12 and
                    // the high nibble times 8 ((b & 0xF0) >> 1) to offset 13. For 0x23 that gives
                    // 24 and 16.
                    c.V0 = c.V1 & 15u;
                    c.V0 = c.V0 << 3;
                    a.WriteU8(c.T4 + 12, (byte)(c.V0));
                    c.V0 = c.V1 & 240u;
                    c.V0 = c.V0 >> 1;
                    a.WriteU16(c.T4 + 26, (ushort)(c.T1));
                    a.WriteU16(c.T4 + 14, (ushort)(c.T0));
                    a.WriteU8(c.T4 + 13, (byte)(c.V0));
                    a.WriteU8(c.T4 + 25, (byte)(c.A0));
                    a.WriteU8(c.T4 + 24, (byte)(c.A0));
                    a.WriteU16(c.T4 + 38, (ushort)(c.A3));
                    a.WriteU16(c.T4 + 50, 0);
                    a.WriteU16(c.T4 + 10, (ushort)(c.A2));
                    c.T4 = a.ReadU32(c.T4 + 0);
                    c.T5 = c.T5 + 8u;
                } while (c.T4 != 0u);
            }
            // 304 is written to the global at 29712 only on the path where records were obtained.
            c.V0 = 304u;
            c.At = 2148073472u;
            a.WriteU32(c.At + 29712u, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 88);
        c.S1 = a.ReadU32(c.SP + 84);
        c.S0 = a.ReadU32(c.SP + 80);
        c.SP = c.SP + 96;
    }
    /// <summary>
    /// Takes no arguments: it resets globals, clears the state block, fills two vector tables,
    /// resets three records and marks a record list.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B4BD0(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 48;
        c.V1 = 406847488;
        c.V1 = c.V1 | 8192;
        c.A1 = 244;
        // A0 walks 244 words from offset 4808, clearing through 5783. This range holds the words
        // at 5604, 5656 and 5660 and the halfword at 5726 that the other routines read.
        c.A0 = 2149384192;
        c.A0 = c.A0 + 4808;
        memory.WriteU32(c.SP + 24, c.S2);
        c.S2 = 0;
        c.At = 2147942400;
        // These writes go to the record at 25304, at its offsets 52, 84, 90, 22, 28, 26, 34, 20
        // and 24. The same 22, 52, 84 and 90 offsets are used for the three records after it
        // further down.
        memory.WriteU32(c.At + 25356, c.V1);
        c.V1 = 2148073472;
        // Adds 8 to the halfword at 29704 and stores the sum at offset 36 of that record (25340).
        c.V1 = memory.ReadU16(c.V1 + 29704);
        c.V0 = 4294934529;
        c.At = 2147942400;
        memory.WriteU16(c.At + 25388, (ushort)c.V0);
        c.V0 = 8;
        c.At = 2147942400;
        memory.WriteU16(c.At + 25394, (ushort)c.V0);
        c.V0 = 33312;
        c.At = 2147942400;
        memory.WriteU16(c.At + 25326, (ushort)c.V0);
        c.V0 = 256;
        c.At = 2147942400;
        memory.WriteU16(c.At + 25332, (ushort)c.V0);
        c.At = 2147942400;
        memory.WriteU16(c.At + 25330, (ushort)c.V0);
        c.V0 = 24;
        c.At = 2147942400;
        memory.WriteU16(c.At + 25338, (ushort)c.V0);
        // Sets 128 into the first three bytes of each four-byte group at 32372, 32376, 32380 and
        // 32384. It zeroes 32375 and leaves 32379 and 32383 as they were.
        c.V0 = 128;
        memory.WriteU32(c.SP + 40, c.RA);
        memory.WriteU32(c.SP + 36, c.S5);
        memory.WriteU32(c.SP + 32, c.S4);
        memory.WriteU32(c.SP + 28, c.S3);
        memory.WriteU32(c.SP + 20, c.S1);
        memory.WriteU32(c.SP + 16, c.S0);
        c.At = 2147942400;
        memory.WriteU16(c.At + 25324, (ushort)0);
        c.At = 2147942400;
        memory.WriteU8(c.At + 25328, (byte)0);
        c.At = 2148073472;
        memory.WriteU8(c.At + 32385, (byte)c.V0);
        c.At = 2148073472;
        memory.WriteU8(c.At + 32381, (byte)c.V0);
        c.At = 2148073472;
        memory.WriteU8(c.At + 32377, (byte)c.V0);
        c.At = 2148073472;
        memory.WriteU8(c.At + 32373, (byte)c.V0);
        c.At = 2148073472;
        memory.WriteU8(c.At + 32386, (byte)c.V0);
        c.At = 2148073472;
        memory.WriteU8(c.At + 32382, (byte)c.V0);
        c.At = 2148073472;
        memory.WriteU8(c.At + 32378, (byte)c.V0);
        c.At = 2148073472;
        memory.WriteU8(c.At + 32374, (byte)c.V0);
        c.At = 2148073472;
        memory.WriteU8(c.At + 32384, (byte)c.V0);
        c.At = 2148073472;
        memory.WriteU8(c.At + 32380, (byte)c.V0);
        c.At = 2148073472;
        memory.WriteU8(c.At + 32376, (byte)c.V0);
        c.At = 2148073472;
        memory.WriteU8(c.At + 32372, (byte)c.V0);
        c.At = 2148073472;
        memory.WriteU8(c.At + 32375, (byte)0);
        c.V1 = c.V1 + 8;
        c.At = 2147942400;
        memory.WriteU16(c.At + 25340, (ushort)c.V1);
        while (true)
        {
            Interrupts.Poll(c, m);
            memory.WriteU32(c.A0, 0);
            c.S2 = c.S2 + 1;
            c.V0 = ((int)c.S2 < (int)c.A1 ? 1u : 0u);
            if (c.V0 == 0)
                break;
            c.A0 = c.A0 + 4;
        }
        c.A0 = c.A0 + 4;
        // Both flag words are set to 1 after the clearing loop, so the first update step copies 1
        // into 5660.
        c.V0 = 1;
        c.At = 2149384192;
        memory.WriteU32(c.At + 5660, c.V0);
        c.At = 2149384192;
        memory.WriteU32(c.At + 5656, c.V0);
        c.A0 = 0;
        c.RA = 2149272852;
        BO6_RicSetStand(c, m);
        c.S2 = 0;
        c.S3 = 2149384192;
        c.S3 = c.S3 + 4552;
        c.V0 = 2149056512;
        c.V0 = c.V0 + 8200;
        c.At = 2147942400;
        memory.WriteU32(c.At + 25380, c.V0);
        // Makes 32 random vectors: S0 is rand & 1023 plus 256 (256..1279), passed to both rcos and
        // rsin, and S1 is rand & 255 plus 256 (256..511).
        while (true)
        {
            Interrupts.Poll(c, m);
            c.RA = 2149272888;
            SoTN_main.rand(c, m);
            c.S0 = c.V0 & 1023;
            c.S0 = c.S0 + 256;
            c.RA = 2149272900;
            SoTN_main.rand(c, m);
            c.A0 = c.S0;
            c.S1 = c.V0 & 255;
            c.S1 = c.S1 + 256;
            c.RA = 2149272916;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            {
                // The 64-bit product is kept in LO and HI, but only LO's low 32 bits are used
                // afterwards.
                long product = (long)(int)c.V0 * (int)c.S1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = unchecked((uint)(((int)c.V0) >> 8));
            // The cosine part, (rcos << 4) * S1 >> 8, goes to 4552+4i. The sine part, shifted by 7
            // instead and negated, goes to 4680+4i. 4552 + 128 = 4680, so the two tables are
            // adjacent. With S1 = 256, r becomes 16r and s becomes -32s.
            memory.WriteU32(c.S3, c.V0);
            c.RA = 2149272944;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 4;
            {
                long product = (long)(int)c.V0 * (int)c.S1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            c.V1 = c.S2 << 2;
            c.S2 = c.S2 + 1;
            c.V0 = c.LO;
            c.V0 = unchecked((uint)(((int)c.V0) >> 7));
            c.V0 = 0 - c.V0;
            c.At = 2149384192;
            c.At = c.At + c.V1;
            memory.WriteU32(c.At + 4680, c.V0);
            c.V0 = ((int)c.S2 < 32 ? 1u : 0u);
            if (c.V0 == 0)
                break;
            c.S3 = c.S3 + 4;
        }
        c.S3 = c.S3 + 4;
        c.S1 = 2147942400;
        c.S1 = c.S1 + 25492;
        c.S2 = 0;
        c.S5 = 4294934529;
        c.S4 = 33312;
        c.S3 = 134217728;
        c.S0 = c.S1 + 52;
        // Handles three records from 25492 = 25304+188 at stride 188. Each is destroyed, then
        // given 33312 at +22, 0x08000000 at +52, the low half of S5 at +84 and 9, 10, 11 at +90.
        // S0 tracks S1+52, so S0-30, S0+32 and S0+38 are those offsets.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S1;
            c.RA = 2149273032;
            DestroyEntity_bo6(c, m);
            c.V0 = c.S2 + 9;
            c.S2 = c.S2 + 1;
            memory.WriteU16(c.S0 + 32, (ushort)c.S5);
            memory.WriteU16(c.S0 + 38, (ushort)c.V0);
            memory.WriteU16(c.S0 - 30, (ushort)c.S4);
            memory.WriteU32(c.S0, c.S3);
            c.S0 = c.S0 + 188;
            c.V0 = ((int)c.S2 < 3 ? 1u : 0u);
            if (c.V0 == 0)
                break;
            c.S1 = c.S1 + 188;
        }
        c.S1 = c.S1 + 188;
        // Asks for a list with A0 = 1 and A1 = 6. The signed index goes to 25592 (offset 100 of
        // the record at 25492) and is turned into a record address by the same ×52 sum used for
        // the text.
        c.A0 = 1;
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32(c.V0 - 14408);
        c.A1 = 6;
        c.RA = 2149273096;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = unchecked((uint)(((int)c.V0) >> 16));
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = 2148007936;
        c.A0 = c.A0 + 28652;
        c.A0 = c.V1 + c.A0;
        c.At = 2147942400;
        memory.WriteU32(c.At + 25592, c.V0);
        c.V0 = 2147942400;
        c.V0 = memory.ReadU32(c.V0 + 25544);
        // ORs 0x800000 into 25544, offset 52 of the record at 25492 that was just set to
        // 0x08000000, so both bits end up set.
        c.V1 = 8388608;
        c.V0 = c.V0 | c.V1;
        c.At = 2147942400;
        memory.WriteU32(c.At + 25544, c.V0);
        // Writes 266 at offset 50 of every record in the list until a next pointer is zero.
        c.V0 = 266;
        if (c.A0 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                memory.WriteU16(c.A0 + 50, (ushort)c.V0);
                c.A0 = memory.ReadU32(c.A0 + 0);
            } while (c.A0 != 0);
        }
        // Calls a second function pointer with 14 and 2; its result is not used.
        c.A0 = 14;
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32(c.V0 - 14272);
        c.A1 = 2;
        c.RA = 2149273220;
        Dispatcher.Call(c, m, c.V0);
        c.RA = memory.ReadU32(c.SP + 40);
        c.S5 = memory.ReadU32(c.SP + 36);
        c.S4 = memory.ReadU32(c.SP + 32);
        c.S3 = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
    }
    /// <summary>
    /// Moves the previous flags from 5656 to 5660, then clears 5656. It adds 25316 to 25308 and
    /// 25312 to 25304, then clamps each sum. Bits set: 1 for the high limit of 25308, 2 for its low
    /// limit, 4 for the high limit of 25304 and 8 for its low limit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B4EAC(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.A1 = 11665408;
        c.A1 = c.A1 | 65535;
        c.V0 = 2149384192;
        c.V0 = memory.ReadU32(c.V0 + 5656);
        c.V1 = 2147942400;
        c.V1 = memory.ReadU32(c.V1 + 25316);
        c.A0 = 2147942400;
        c.A0 = memory.ReadU32(c.A0 + 25312);
        c.A3 = 2147942400;
        c.A3 = c.A3 + 25308;
        c.At = 2149384192;
        memory.WriteU32(c.At + 5656, 0);
        c.At = 2149384192;
        memory.WriteU32(c.At + 5660, c.V0);
        c.V0 = memory.ReadU32(c.A3 + 0);
        c.A2 = memory.ReadU32(c.A3 - 4);
        c.V0 = c.V0 + c.V1;
        c.A2 = c.A2 + c.A0;
        // The compares are signed. With 25308 = 11700000 and 25316 = 50000, the sum 11750000
        // exceeds 11730943, so it is set to 11730944 and the flags become 1.
        c.A1 = (unchecked((int)(c.A1)) < unchecked((int)(c.V0)) ? 1u : 0u);
        memory.WriteU32(c.A3 + 0, c.V0);
        memory.WriteU32(c.A3 - 4, c.A2);
        if (c.A1 != 0)
        {
            c.V0 = 11730944;
            // A plain store of 1 matches an OR here because 5656 was zeroed above.
            memory.WriteU32(c.A3 + 0, c.V0);
            c.V0 = 1;
            c.At = 2149384192;
            memory.WriteU32(c.At + 5656, c.V0);
        }
        c.V0 = memory.ReadU32(c.A3 + 0);
        c.V1 = 2621440;
        // The low test passes when the value is at or below 2621440, so a value equal to the limit
        // also sets bit 2. After a high clamp the value is above this limit, so bits 1 and 2 never
        // both come from one call.
        c.V0 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
        if (c.V0 == 0)
        {
            c.V0 = 2149384192;
            c.V0 = memory.ReadU32(c.V0 + 5656);
            memory.WriteU32(c.A3 + 0, c.V1);
            c.V0 = c.V0 | 2;
            c.At = 2149384192;
            memory.WriteU32(c.At + 5656, c.V0);
        }
        c.V0 = 16187392;
        c.V0 = c.V0 | 65535;
        // Same pattern for 25304, with 16252928 as the high value and 524288 as the low value.
        c.V0 = (unchecked((int)(c.V0)) < unchecked((int)(c.A2)) ? 1u : 0u);
        c.V1 = 16252928;
        if (c.V0 != 0)
        {
            c.V0 = 2149384192;
            c.V0 = memory.ReadU32(c.V0 + 5656);
            memory.WriteU32(c.A3 - 4, c.V1);
            c.V0 = c.V0 | 4;
            c.At = 2149384192;
            memory.WriteU32(c.At + 5656, c.V0);
        }
        c.V0 = memory.ReadU32(c.A3 - 4);
        c.V1 = 524288;
        c.V0 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
        if (c.V0 == 0)
        {
            c.V0 = 2149384192;
            c.V0 = memory.ReadU32(c.V0 + 5656);
            memory.WriteU32(c.A3 - 4, c.V1);
            c.V0 = c.V0 | 8;
            c.At = 2149384192;
            memory.WriteU32(c.At + 5656, c.V0);
        }
    }
    /// <summary>
    /// Eligible when the halfword at 25348 is 1 through 5. The unsigned test A0-1 &lt; 2 takes 1
    /// and 2, and 0 wraps to 0xFFFFFFFF and fails. 3 passes by equality, and 4 and 5 pass by A0-4
    /// &lt; 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_CheckBladeDashInput(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        bool eligible = true;
        c.SP = c.SP - 24;
        c.V1 = 2147942400;
        c.V1 = c.V1 + 25348;
        memory.WriteU32(c.SP + 16, c.RA);
        c.A0 = memory.ReadU16(c.V1 + 0);
        c.V0 = c.A0 - 1;
        c.V0 = (c.V0 < 2 ? 1u : 0u);
        if (c.V0 != 0)
        {
            c.V0 = 3;
        }
        else
        {
            c.V0 = 3;
            c.V1 = memory.ReadU16(c.V1 + 0);
            if (c.V1 == c.V0)
            {
                c.V0 = c.A0 - 4;
            }
            else
            {
                c.V0 = c.A0 - 4;
                c.V0 = (c.V0 < 2 ? 1u : 0u);
                eligible = c.V0 != 0;
            }
        }
        if (eligible)
        {
            // It also needs the halfword at 5726 to be zero and bit 8 of the word at 5604 to be
            // set before calling func_us_801BA9D0. Both lie in the block the setup routine clears.
            c.V0 = 2149384192;
            c.V0 = memory.ReadU16(c.V0 + 5726);
            if (c.V0 == 0)
            {
                c.V0 = 2149384192;
                c.V0 = memory.ReadU32(c.V0 + 5604);
                c.V0 = c.V0 & 8;
                if (c.V0 != 0)
                {
                    c.RA = 2149273628;
                    func_us_801BA9D0(c, m);
                }
            }
        }
        c.RA = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    /// <summary>
    /// Eligible for halfword values 1, 3 and 4, and for 5 only when the word at 25316 (the amount
    /// the update step adds to 25308) is above 65536. The halfword at 5726 must be zero and bit 2
    /// of the word at 5604 set before func_us_801BA050 is called.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_CheckHighJumpInput(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        bool eligible = true;
        c.SP = c.SP - 24;
        c.A0 = 2147942400;
        c.A0 = memory.ReadU16(c.A0 + 25348);
        c.V0 = 3;
        memory.WriteU32(c.SP + 16, c.RA);
        if (c.A0 != c.V0)
        {
            c.V0 = 1;
            if (c.A0 == c.V0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                if (c.A0 != c.V0)
                {
                    c.V0 = 4;
                    eligible = c.A0 == c.V0;
                }
                else
                {
                    c.V0 = 4;
                    c.V1 = 2147942400;
                    c.V1 = memory.ReadU32(c.V1 + 25316);
                    c.V0 = 65536;
                    // The compare is signed and strict: 65536 fails, 65537 passes, and any
                    // negative value fails.
                    c.V0 = ((int)c.V0 < (int)c.V1 ? 1u : 0u);
                    eligible = c.V0 != 0;
                    c.V0 = 4;
                }
            }
        }
        if (eligible)
        {
            c.V0 = 2149384192;
            c.V0 = memory.ReadU16(c.V0 + 5726);
            if (c.V0 == 0)
            {
                c.V0 = 2149384192;
                c.V0 = memory.ReadU32(c.V0 + 5604);
                c.V0 = c.V0 & 2;
                if (c.V0 != 0)
                {
                    c.RA = 2149273772;
                    func_us_801BA050(c, m);
                }
            }
        }
        c.RA = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
