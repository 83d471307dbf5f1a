/*
 * Works on chains of records whose first word links to the next record and whose byte 43 holds
 * flags. BottomCornerText_rbo2 copies an escaped string into a stack buffer and obtains four
 * records plus one per printed byte through a function pointer. It then writes a frame around the
 * text and one cell per character into those records. RBO2_FindFirstUnkPrim and func_801AD064_rbo2
 * search such a chain for one free node or for a run of free nodes. RBO2_UnkPrimHelper projects a
 * record's four corners through the GTE. RBO2_UpdateAnimation steps an object through a timed
 * table of halfword pairs.
 */
namespace Recompiled
{
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Context;

    public static partial class SoTN_rbo2
    {
        /// <summary>
        /// A0 points to the source string and the low byte of A1 chooses how the text is placed.
        /// S0, S1 and RA are saved in the frame and restored before return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BottomCornerText_rbo2(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            // Frame layout: a 64-byte text buffer at SP+0x10, and the saved S0, S1 and RA at 0x50,
            // 0x54 and 0x58.
            c.SP = c.SP - 0x60;
            mm.WriteU32(c.SP + 0x54, c.S1);
            // S1 keeps the caller's A1 as the placement flag, because A1 is reused as the buffer
            // cursor. Only its low byte is ever tested.
            c.S1 = c.A1;
            c.A1 = c.SP + 0x10;
            mm.WriteU32(c.SP + 0x50, c.S0);
            // S0 sums the text width: 8 for each nonzero byte and 4 for each zero byte. T5 counts
            // the nonzero bytes, and each of those will need one record.
            c.S0 = 0x0;
            c.T5 = 0x0;
            c.V0 = 0x3F;
            mm.WriteU32(c.SP + 0x58, c.RA);
            // Clears all 64 buffer bytes: V0 runs from 0x3F down to 0 with one store each. Bytes
            // after the copied text therefore read as zero, and the drawing loop treats them as
            // 4-unit gaps.
            while (true)
            {
                Interrupts.Poll(c, m);
                mm.WriteU8(c.A1, (byte)0x0);
                c.V0 = c.V0 - 0x1;
                if ((int)c.V0 < 0x0)
                {
                    break;
                }
                c.A1 = c.A1 + 0x1;
            }
            c.A1 = c.A1 + 0x1;
            c.A1 = c.SP + 0x10;
            c.V0 = 0xFF;
            // Copies the source into the buffer. 0xFF is an escape: the pair 0xFF 0x00 ends the
            // copy and is not stored, while 0xFF followed by any other byte stores that byte.
            // Example: 41 00 42 FF 00 stores 41 00 42 and leaves S0 = 8+4+8 = 20 and T5 = 2.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = mm.ReadU8(c.A0);
                if (c.V1 != c.V0)
                {
                    c.A0 = c.A0 + 0x1;
                }
                else
                {
                    c.A0 = c.A0 + 0x1;
                    c.V1 = mm.ReadU8(c.A0);
                    if (c.V1 == 0x0)
                    {
                        c.A0 = c.A0 + 0x1;
                        break;
                    }
                    c.A0 = c.A0 + 0x1;
                }
                mm.WriteU8(c.A1, (byte)c.V1);
                // A stored zero byte widens the text by 4 but does not count toward the records
                // needed.
                if (c.V1 == 0x0)
                {
                    c.A1 = c.A1 + 0x1;
                    c.S0 = c.S0 + 0x4;
                }
                else
                {
                    c.A1 = c.A1 + 0x1;
                    c.T5 = c.T5 + 0x1;
                    c.S0 = c.S0 + 0x8;
                }
            }
            // Requests T5 + 4 entries: four for the fixed frame pieces written below and one per
            // nonzero character. The callee is reached through the function pointer stored at
            // 0x8003C7B8, with 6 as its first argument.
            c.A1 = c.T5 & 0xFFFF;
            c.A0 = 0x6;
            c.V0 = 0x80040000;
            c.V0 = mm.ReadU32(c.V0 - 14408);
            c.A1 = c.A1 + 0x4;
            c.RA = 0x801AC864;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Sign-extends the 16-bit result and stores it at 0x80097414. A value of -1 means
            // nothing was obtained, and then no record is touched and only the registers are
            // restored.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            c.At = 0x80090000;
            mm.WriteU32(c.At + 29716, c.V1);
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                // Multiplies the index by 52 with shifts and adds, ((2+1)*4+1)*4 = 52, so index 2
                // gives 104. Adding the base 0x80086FEC gives the first of the 52-byte records.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.T4 = c.V0 + c.V1;
                c.V0 = 0x3;
                // First record: byte 7 is set to 3, and the byte triples at offsets 4, 16, 28 and
                // 40 are cleared before the flag picks which of those bytes get a value.
                mm.WriteU8(c.T4 + 7, (byte)c.V0);
                c.V0 = c.S1 & 0xFF;
                mm.WriteU8(c.T4 + 40, (byte)0x0);
                mm.WriteU8(c.T4 + 28, (byte)0x0);
                mm.WriteU8(c.T4 + 16, (byte)0x0);
                mm.WriteU8(c.T4 + 4, (byte)0x0);
                mm.WriteU8(c.T4 + 41, (byte)0x0);
                mm.WriteU8(c.T4 + 29, (byte)0x0);
                mm.WriteU8(c.T4 + 17, (byte)0x0);
                mm.WriteU8(c.T4 + 5, (byte)0x0);
                mm.WriteU8(c.T4 + 42, (byte)0x0);
                mm.WriteU8(c.T4 + 30, (byte)0x0);
                mm.WriteU8(c.T4 + 18, (byte)0x0);
                // With a zero flag, bytes 5 and 17 get 0x5F. Otherwise bytes 6 and 18 get 0xAF.
                // The other bytes of those triples stay 0.
                if (c.V0 == 0x0)
                {
                    mm.WriteU8(c.T4 + 6, (byte)0x0);
                    c.V0 = 0x5F;
                    mm.WriteU8(c.T4 + 17, (byte)c.V0);
                    mm.WriteU8(c.T4 + 5, (byte)c.V0);
                }
                else
                {
                    mm.WriteU8(c.T4 + 6, (byte)0x0);
                    c.V0 = 0xAF;
                    mm.WriteU8(c.T4 + 18, (byte)c.V0);
                    mm.WriteU8(c.T4 + 6, (byte)c.V0);
                }
                c.V0 = c.S1 & 0xFF;
                // Picks the left edge T5. With a zero flag the text is right-aligned to end at
                // 0xD4. Otherwise it starts at 7 and the width gains 4. With S0 = 20, a zero flag
                // gives T5 = 212 - 20 = 192 and a right edge of 212, while a nonzero flag gives T5
                // = 7 and a right edge of 31.
                if (c.V0 == 0x0)
                {
                    c.T5 = 0x7;
                    c.V0 = 0xD4;
                    c.T5 = c.V0 - c.S0;
                }
                else
                {
                    c.T5 = 0x7;
                    c.S0 = c.S0 + 0x4;
                }
                // V1 is the right edge of the text. Offsets 20 and 44 get V1 + 32 and offsets 8
                // and 32 get the left edge, so with S0 = 20 and a zero flag the first record spans
                // 192 to 244.
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 0x20;
                c.T2 = c.T5 + 0xA;
                c.T3 = c.V1 + 0x18;
                mm.WriteU16(c.T4 + 44, (ushort)c.V0);
                mm.WriteU16(c.T4 + 20, (ushort)c.V0);
                c.V0 = 0xD0;
                mm.WriteU16(c.T4 + 22, (ushort)c.V0);
                mm.WriteU16(c.T4 + 10, (ushort)c.V0);
                c.V0 = 0xDF;
                mm.WriteU16(c.T4 + 46, (ushort)c.V0);
                mm.WriteU16(c.T4 + 34, (ushort)c.V0);
                c.V0 = 0x1EE;
                mm.WriteU16(c.T4 + 38, (ushort)c.V0);
                c.V0 = 0x11;
                c.A1 = 0x1F;
                c.A0 = 0x197;
                mm.WriteU16(c.T4 + 50, (ushort)c.V0);
                // V0 = left edge - 6 becomes the x of the second record. T2 (left + 10) and T3
                // (right + 24) become the x range of the fourth record.
                c.V0 = c.T5 - 0x6;
                c.T1 = 0xCB;
                c.T0 = 0x10;
                c.A2 = 0x18;
                c.A3 = 0x1EF;
                mm.WriteU16(c.T4 + 32, (ushort)c.T5);
                mm.WriteU16(c.T4 + 8, (ushort)c.T5);
                // T5 now holds the x of the first character, 16 past the left edge.
                c.T5 = c.T5 + 0x10;
                // Each record's first word links to the next, and the frame and characters are
                // written in link order. The chain is expected to hold the T5 + 4 entries
                // requested above.
                c.T4 = mm.ReadU32(c.T4);
                // The third record's x is the right edge + 22. The second and third records differ
                // only in x at offset 8 and in byte 12 (0x80 against 0xA8).
                c.V1 = c.V1 + 0x16;
                mm.WriteU16(c.T4 + 8, (ushort)c.V0);
                c.V0 = 0x80;
                mm.WriteU16(c.T4 + 26, (ushort)c.A1);
                mm.WriteU16(c.T4 + 14, (ushort)c.A0);
                mm.WriteU16(c.T4 + 10, (ushort)c.T1);
                mm.WriteU8(c.T4 + 12, (byte)c.V0);
                mm.WriteU8(c.T4 + 13, (byte)0x0);
                mm.WriteU8(c.T4 + 24, (byte)c.T0);
                mm.WriteU8(c.T4 + 25, (byte)c.A2);
                mm.WriteU16(c.T4 + 38, (ushort)c.A3);
                mm.WriteU16(c.T4 + 50, (ushort)0x0);
                c.T4 = mm.ReadU32(c.T4);
                c.V0 = 0xA8;
                mm.WriteU16(c.T4 + 26, (ushort)c.A1);
                mm.WriteU16(c.T4 + 14, (ushort)c.A0);
                mm.WriteU16(c.T4 + 8, (ushort)c.V1);
                mm.WriteU16(c.T4 + 10, (ushort)c.T1);
                mm.WriteU8(c.T4 + 12, (byte)c.V0);
                mm.WriteU8(c.T4 + 13, (byte)0x0);
                mm.WriteU8(c.T4 + 24, (byte)c.T0);
                mm.WriteU8(c.T4 + 25, (byte)c.A2);
                mm.WriteU16(c.T4 + 38, (ushort)c.A3);
                mm.WriteU16(c.T4 + 50, (ushort)0x0);
                // Fourth record: byte 7 = 4, 0xCD at offsets 10 and 22, 0xE1 at 34 and 46, and x
                // from T2 to T3.
                c.T4 = mm.ReadU32(c.T4);
                c.V0 = 0x4;
                mm.WriteU8(c.T4 + 7, (byte)c.V0);
                c.V0 = 0xCD;
                mm.WriteU16(c.T4 + 22, (ushort)c.V0);
                mm.WriteU16(c.T4 + 10, (ushort)c.V0);
                c.V0 = 0xE1;
                mm.WriteU16(c.T4 + 46, (ushort)c.V0);
                mm.WriteU16(c.T4 + 34, (ushort)c.V0);
                c.V0 = 0x98;
                mm.WriteU8(c.T4 + 36, (byte)c.V0);
                mm.WriteU8(c.T4 + 12, (byte)c.V0);
                c.V0 = 0x9C;
                mm.WriteU8(c.T4 + 48, (byte)c.V0);
                mm.WriteU8(c.T4 + 24, (byte)c.V0);
                c.V0 = 0x2;
                mm.WriteU8(c.T4 + 25, (byte)c.V0);
                mm.WriteU8(c.T4 + 13, (byte)c.V0);
                c.V0 = 0x16;
                mm.WriteU16(c.T4 + 26, (ushort)c.A1);
                mm.WriteU16(c.T4 + 14, (ushort)c.A0);
                mm.WriteU16(c.T4 + 32, (ushort)c.T2);
                mm.WriteU16(c.T4 + 8, (ushort)c.T2);
                mm.WriteU16(c.T4 + 44, (ushort)c.T3);
                mm.WriteU16(c.T4 + 20, (ushort)c.T3);
                mm.WriteU8(c.T4 + 49, (byte)c.V0);
                mm.WriteU8(c.T4 + 37, (byte)c.V0);
                mm.WriteU16(c.T4 + 38, (ushort)c.A3);
                mm.WriteU16(c.T4 + 50, (ushort)0x0);
                c.T4 = mm.ReadU32(c.T4);
                // A null link here means no records remain for characters, so the character loop
                // is skipped.
                if (c.T4 == 0x0)
                {
                    c.A1 = c.SP + 0x10;
                }
                else
                {
                    c.A1 = c.SP + 0x10;
                    c.T1 = 0x1E;
                    c.T0 = 0x196;
                    c.A0 = 0x8;
                    c.A3 = 0x1F0;
                    c.A2 = 0xD4;
                    // Walks the buffer and the record chain together, and stops only when the
                    // chain's link is zero. A zero byte only moves x by 4. Every other byte fills
                    // one record at the current x and then moves x by 8.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = mm.ReadU8(c.A1);
                        if (c.V1 == 0x0)
                        {
                            c.A1 = c.A1 + 0x1;
                            c.T5 = c.T5 + 0x4;
                        }
                        else
                        {
                            c.A1 = c.A1 + 0x1;
                            mm.WriteU16(c.T4 + 8, (ushort)c.T5);
                            // The low nibble times 8 goes to offset 12 and the high nibble times 8
                            // goes to offset 13, selecting a cell in a 16-wide grid of 8-unit
                            // cells. For example, 0x2A gives 80 and 16.
                            c.V0 = c.V1 & 0xF;
                            c.V0 = c.V0 << 3;
                            mm.WriteU8(c.T4 + 12, (byte)c.V0);
                            c.V0 = c.V1 & 0xF0;
                            c.V0 = c.V0 >> 1;
                            mm.WriteU16(c.T4 + 26, (ushort)c.T1);
                            mm.WriteU16(c.T4 + 14, (ushort)c.T0);
                            mm.WriteU8(c.T4 + 13, (byte)c.V0);
                            mm.WriteU8(c.T4 + 25, (byte)c.A0);
                            mm.WriteU8(c.T4 + 24, (byte)c.A0);
                            mm.WriteU16(c.T4 + 38, (ushort)c.A3);
                            mm.WriteU16(c.T4 + 50, (ushort)0x0);
                            mm.WriteU16(c.T4 + 10, (ushort)c.A2);
                            c.T4 = mm.ReadU32(c.T4);
                            c.T5 = c.T5 + 0x8;
                        }
                    } while (c.T4 != 0x0);
                }
                // 0x130 is stored at 0x80097410 only on the path where records were obtained.
                c.V0 = 0x130;
                c.At = 0x80090000;
                mm.WriteU32(c.At + 29712, c.V0);
            }
            c.RA = mm.ReadU32(c.SP + 0x58);
            c.S1 = mm.ReadU32(c.SP + 0x54);
            c.S0 = mm.ReadU32(c.SP + 0x50);
            c.SP = c.SP + 0x60;
        }

        /// <summary>
        /// Takes a record in A0, kept in S0, whose first word points to a parameter block P. When
        /// bit 0x08 of byte 43 is set, it advances P's motion fields. It builds a GTE matrix from
        /// P's angles and offsets, then projects a rectangle centred on the origin and writes the
        /// screen XY of its corners into the record at offsets 8, 20, 32 and 44.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_UnkPrimHelper(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            // Frame layout: scratch at 0x10, angle copies at 0x20, a 3-int vector at 0x28, four
            // corner vectors at 0x38 to 0x57, the matrix at 0x58, an 8-byte vector at 0x78, and
            // the saved registers at 0x80 to 0x8C.
            c.SP = c.SP - 0x90;
            mm.WriteU32(c.SP + 0x80, c.S0);
            c.S0 = c.A0;
            mm.WriteU32(c.SP + 0x8C, c.RA);
            mm.WriteU32(c.SP + 0x88, c.S2);
            mm.WriteU32(c.SP + 0x84, c.S1);
            // Copies 8 bytes from 0x8019AFDC to SP+0x78 using left and right word accesses, which
            // work at unaligned addresses. This copy is the vector later passed to RotMatrix.
            c.A1 = 0x801A0000;
            c.A1 = c.A1 - 20516;
            c.V0 = mm.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mm.ReadWordRight(c.V0, c.A1);
            c.V1 = mm.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = mm.ReadWordRight(c.V1, c.A1 + 4);
            mm.WriteWordLeft(c.SP + 0x7B, c.V0);
            mm.WriteWordRight(c.SP + 0x78, c.V0);
            mm.WriteWordLeft(c.SP + 0x7F, c.V1);
            mm.WriteWordRight(c.SP + 0x7C, c.V1);
            c.V0 = mm.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 0x8;
            // With bit 0x08, the word at P+12 is added as a 32-bit step to the pair P+20 (high
            // half) and P+22 (low half), and P+16 is added to the word at P+8. The halves are
            // swapped into SP+0x10 so that one add carries into the high half: P+20 = 5 and P+22 =
            // 0xC000 plus a step of 0x4000 give P+20 = 6 and P+22 = 0.
            if (c.V0 == 0x0)
            {
                c.A1 = c.SP + 0x78;
            }
            else
            {
                c.A1 = c.SP + 0x78;
                c.V0 = mm.ReadU32(c.S0);
                c.V0 = mm.ReadU16(c.V0 + 20);
                mm.WriteU16(c.SP + 0x12, (ushort)c.V0);
                c.V0 = mm.ReadU32(c.S0);
                c.V0 = mm.ReadU16(c.V0 + 22);
                mm.WriteU16(c.SP + 0x10, (ushort)c.V0);
                c.V1 = mm.ReadU32(c.S0);
                c.V0 = mm.ReadU32(c.SP + 0x10);
                c.V1 = mm.ReadU32(c.V1 + 12);
                c.V0 = c.V0 + c.V1;
                mm.WriteU32(c.SP + 0x10, c.V0);
                c.V1 = mm.ReadU32(c.S0);
                c.V0 = mm.ReadU16(c.SP + 0x12);
                mm.WriteU16(c.V1 + 20, (ushort)c.V0);
                c.V1 = mm.ReadU32(c.S0);
                c.V0 = mm.ReadU16(c.SP + 0x10);
                mm.WriteU16(c.V1 + 22, (ushort)c.V0);
                c.V1 = mm.ReadU32(c.S0);
                c.V0 = mm.ReadU32(c.V1 + 8);
                c.A0 = mm.ReadU32(c.V1 + 16);
                c.V0 = c.V0 + c.A0;
                mm.WriteU32(c.V1 + 8, c.V0);
            }
            // The byte at P+42 is copied into all three bytes of each triple at offsets 4, 16, 28
            // and 40. The u16 write covers the first two bytes and the byte write covers the
            // third.
            c.V0 = mm.ReadU32(c.S0);
            c.A0 = c.A1;
            c.V1 = mm.ReadU8(c.V0 + 42);
            c.S1 = c.SP + 0x58;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mm.WriteU16(c.S0 + 40, (ushort)c.V0);
            mm.WriteU16(c.S0 + 28, (ushort)c.V0);
            mm.WriteU16(c.S0 + 16, (ushort)c.V0);
            mm.WriteU16(c.S0 + 4, (ushort)c.V0);
            mm.WriteU8(c.S0 + 42, (byte)c.V1);
            mm.WriteU8(c.S0 + 30, (byte)c.V1);
            mm.WriteU8(c.S0 + 18, (byte)c.V1);
            mm.WriteU8(c.S0 + 6, (byte)c.V1);
            // The vector at SP+0x28 starts as (0, 0, 0x400 - P+24), with P+24 read as signed. It
            // is the translation given to TransMatrix.
            mm.WriteU32(c.SP + 0x28, 0x0);
            mm.WriteU32(c.SP + 0x2C, 0x0);
            c.V0 = mm.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)mm.ReadU16(c.V0 + 24);
            c.V0 = 0x400;
            c.V0 = c.V0 - c.V1;
            mm.WriteU32(c.SP + 0x30, c.V0);
            // RotMatrix builds the matrix at SP+0x58 from the vector at SP+0x78. S1 keeps that
            // matrix address for every later matrix call.
            c.RA = 0x801ACC28;
            SoTN_main.RotMatrix(c,m);
            c.V0 = mm.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 0x20;
            // Bit 0x20 adds X and then Y rotations by the signed angles at P+44 and P+46. The Z
            // rotation by P+26 follows in every case.
            if (c.V0 != 0x0)
            {
                c.V0 = mm.ReadU32(c.S0);
                c.A0 = mm.ReadU16(c.V0 + 44);
                c.A1 = c.S1;
                mm.WriteU16(c.SP + 0x20, (ushort)c.A0);
                c.V0 = mm.ReadU32(c.S0);
                c.A0 = c.A0 << 16;
                c.V0 = mm.ReadU16(c.V0 + 46);
                c.A0 = (uint)((int)c.A0 >> 16);
                mm.WriteU16(c.SP + 0x22, (ushort)c.V0);
                c.RA = 0x801ACC68;
                SoTN_main.RotMatrixX(c,m);
                c.A0 = (uint)(short)mm.ReadU16(c.SP + 0x22);
                c.A1 = c.S1;
                c.RA = 0x801ACC74;
                SoTN_main.RotMatrixY(c,m);
            }
            c.V0 = mm.ReadU32(c.S0);
            c.V0 = mm.ReadU16(c.V0 + 26);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mm.WriteU16(c.SP + 0x24, (ushort)c.V0);
            c.RA = 0x801ACC94;
            SoTN_main.RotMatrixZ(c,m);
            c.A0 = c.S1;
            c.S2 = c.SP + 0x28;
            c.A1 = c.S2;
            c.RA = 0x801ACCA4;
            SoTN_main.TransMatrix(c,m);
            c.V0 = mm.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 0x10;
            // With bit 0x10, the SP+0x28 buffer is reused after TransMatrix has consumed it. It
            // becomes the scale vector (P+32, P+34, 0x1000) for ScaleMatrix.
            if (c.V0 == 0x0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = mm.ReadU32(c.S0);
                c.V0 = (uint)(short)mm.ReadU16(c.V0 + 32);
                mm.WriteU32(c.SP + 0x28, c.V0);
                c.V0 = mm.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = (uint)(short)mm.ReadU16(c.V0 + 34);
                c.V0 = 0x1000;
                mm.WriteU32(c.SP + 0x30, c.V0);
                mm.WriteU32(c.SP + 0x2C, c.V1);
                c.RA = 0x801ACCE8;
                SoTN_main.ScaleMatrix(c,m);
            }
            // Loads the finished matrix into the GTE, sets the projection distance to 0x400, and
            // sets the screen offset to (P+20, P+10). The P+20 used here is the value just
            // advanced.
            c.A0 = c.S1;
            c.RA = 0x801ACCF0;
            SoTN_main.SetRotMatrix(c,m);
            c.A0 = c.S1;
            c.RA = 0x801ACCF8;
            SoTN_main.SetTransMatrix(c,m);
            c.A0 = 0x400;
            c.RA = 0x801ACD00;
            SoTN_main.SetGeomScreen(c,m);
            c.V0 = mm.ReadU32(c.S0);
            c.A0 = (uint)(short)mm.ReadU16(c.V0 + 20);
            c.A1 = (uint)(short)mm.ReadU16(c.V0 + 10);
            c.RA = 0x801ACD18;
            SoTN_main.SetGeomOffset(c,m);
            // Builds four short vectors (x, y, 0) from the signed width w at P+28 and height h at
            // P+30: (-w/2, -h/2) at SP+0x38, (w/2, -h/2) at 0x40, (-w/2, h/2) at 0x48 and (w/2,
            // h/2) at 0x50. Adding the sign bit before the arithmetic shift rounds toward zero, so
            // w = 33 gives -16 and 16.
            c.V0 = mm.ReadU32(c.S0);
            c.V0 = (uint)(short)mm.ReadU16(c.V0 + 28);
            c.V0 = 0x0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mm.WriteU16(c.SP + 0x38, (ushort)c.V0);
            c.V0 = mm.ReadU32(c.S0);
            c.V0 = (uint)(short)mm.ReadU16(c.V0 + 30);
            mm.WriteU16(c.SP + 0x3C, (ushort)0x0);
            c.V0 = 0x0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mm.WriteU16(c.SP + 0x3A, (ushort)c.V0);
            c.V0 = mm.ReadU32(c.S0);
            c.V0 = mm.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mm.WriteU16(c.SP + 0x40, (ushort)c.V1);
            c.V0 = mm.ReadU32(c.S0);
            c.V0 = (uint)(short)mm.ReadU16(c.V0 + 30);
            mm.WriteU16(c.SP + 0x44, (ushort)0x0);
            c.V0 = 0x0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mm.WriteU16(c.SP + 0x42, (ushort)c.V0);
            c.V0 = mm.ReadU32(c.S0);
            c.V0 = (uint)(short)mm.ReadU16(c.V0 + 28);
            c.V0 = 0x0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mm.WriteU16(c.SP + 0x48, (ushort)c.V0);
            c.V0 = mm.ReadU32(c.S0);
            c.V1 = mm.ReadU16(c.V0 + 30);
            mm.WriteU16(c.SP + 0x4C, (ushort)0x0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mm.WriteU16(c.SP + 0x4A, (ushort)c.V0);
            c.V0 = mm.ReadU32(c.S0);
            c.V0 = mm.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mm.WriteU16(c.SP + 0x50, (ushort)c.V1);
            c.V0 = mm.ReadU32(c.S0);
            c.V1 = mm.ReadU16(c.V0 + 30);
            mm.WriteU16(c.SP + 0x54, (ushort)0x0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mm.WriteU16(c.SP + 0x52, (ushort)c.V0);
            // Each corner is loaded into GTE data registers 0 and 1 (VXY0 and VZ0) and transformed
            // with RTPS. The projected XY from register 14 (SXY2) is stored in the record at 8,
            // 20, 32 and 44, in the same corner order as the vectors.
            c.V0 = c.SP + 0x38;
            uint temp_v0_2 = mm.ReadU32(c.V0);
            Gte.Write(0, temp_v0_2);
            uint temp_v0_3 = mm.ReadU32(c.V0 + 4);
            Gte.Write(1, temp_v0_3);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 8;
            uint temp_v0_4 = Gte.Read(14);
            mm.WriteU32(c.V0, temp_v0_4);
            c.V0 = c.SP + 0x40;
            uint temp_v0_5 = mm.ReadU32(c.V0);
            Gte.Write(0, temp_v0_5);
            uint temp_v0_6 = mm.ReadU32(c.V0 + 4);
            Gte.Write(1, temp_v0_6);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 20;
            uint temp_v0_7 = Gte.Read(14);
            mm.WriteU32(c.V0, temp_v0_7);
            c.V0 = c.SP + 0x48;
            uint temp_v0_8 = mm.ReadU32(c.V0);
            Gte.Write(0, temp_v0_8);
            uint temp_v0_9 = mm.ReadU32(c.V0 + 4);
            Gte.Write(1, temp_v0_9);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 32;
            uint temp_v0_10 = Gte.Read(14);
            mm.WriteU32(c.V0, temp_v0_10);
            c.V0 = c.SP + 0x50;
            uint temp_v0_11 = mm.ReadU32(c.V0);
            Gte.Write(0, temp_v0_11);
            uint temp_v0_12 = mm.ReadU32(c.V0 + 4);
            Gte.Write(1, temp_v0_12);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 44;
            uint temp_v0_13 = Gte.Read(14);
            mm.WriteU32(c.V0, temp_v0_13);
            c.RA = mm.ReadU32(c.SP + 0x8C);
            c.S2 = mm.ReadU32(c.SP + 0x88);
            c.S1 = mm.ReadU32(c.SP + 0x84);
            c.S0 = mm.ReadU32(c.SP + 0x80);
            c.SP = c.SP + 0x90;
        }

        /// <summary>
        /// Steps the object at A1 through a table at A0 of 5-byte entries: a duration byte followed
        /// by two little-endian halfwords. Object byte 19 is the entry index and byte 31 is the
        /// remaining time. V0 returns 1 while counting down, 0x81 when a new entry is loaded, and 0
        /// on restart or hold.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_UpdateAnimation(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            c.SP = c.SP - 0x8;
            c.T0 = c.A0;
            c.A3 = c.A1;
            // The entry offset is index * 5 truncated to 8 bits, so indices past 51 wrap (index 52
            // gives offset 4).
            c.V0 = mm.ReadU8(c.A3 + 19);
            c.A2 = 0x0;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 0xFF;
            c.V0 = mm.ReadU8(c.A3 + 31);
            // While the timer is nonzero, only the timer is decremented.
            if (c.V0 != 0x0)
            {
                c.A1 = c.T0 + c.V1;
                c.V0 = c.A2 | 0x1;
                c.V1 = mm.ReadU8(c.A3 + 31);
                c.V0 = c.V0 & 0xFF;
                c.V1 = c.V1 - 0x1;
                mm.WriteU8(c.A3 + 31, (byte)c.V1);
            }
            else
            {
                c.A1 = c.T0 + c.V1;
                c.V1 = mm.ReadU8(c.A1);
                // A zero duration ends the sequence. The index resets, entry 0 is loaded and the
                // index becomes 1. The timer comes from entry 0 without the decrement the normal
                // path applies, and 0 is returned.
                if (c.V1 == 0x0)
                {
                    c.V0 = 0xFF;
                    mm.WriteU8(c.A3 + 19, (byte)0x0);
                    mm.WriteU8(c.A3 + 31, (byte)0x0);
                    c.V0 = mm.ReadU8(c.T0);
                    mm.WriteU8(c.A3 + 31, (byte)c.V0);
                    c.V0 = 0x0;
                    c.A1 = mm.ReadU8(c.T0 + 4);
                    c.A0 = mm.ReadU8(c.T0 + 1);
                    c.A2 = mm.ReadU8(c.T0 + 3);
                    c.V1 = mm.ReadU8(c.T0 + 2);
                    // Base B is bytes 1-2 and delta D is bytes 3-4. Offset 12 gets B, 24 gets B +
                    // D's low byte, 36 gets B + (D's high byte << 8) and 48 gets B + D. D is split
                    // into bytes through the 2-byte scratch at SP. Example: B = 0x0010 and D =
                    // 0x0208 give 0x10, 0x18, 0x210 and 0x218.
                    c.A1 = c.A1 << 8;
                    c.A2 = c.A2 + c.A1;
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    mm.WriteU16(c.SP, (ushort)c.A2);
                    c.A2 = c.A0 + c.A2;
                    mm.WriteU16(c.A3 + 12, (ushort)c.A0);
                    c.V1 = mm.ReadU8(c.SP);
                    c.A1 = mm.ReadU8(c.A3 + 19);
                    c.V1 = c.A0 + c.V1;
                    mm.WriteU16(c.A3 + 24, (ushort)c.V1);
                    c.V1 = mm.ReadU8(c.SP + 0x1);
                    c.A1 = c.A1 + 0x1;
                    mm.WriteU16(c.A3 + 48, (ushort)c.A2);
                    mm.WriteU8(c.A3 + 19, (byte)c.A1);
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    mm.WriteU16(c.A3 + 36, (ushort)c.A0);
                }
                else
                {
                    c.V0 = 0xFF;
                    // A 0xFF duration holds the current entry: nothing is written and 0 is
                    // returned.
                    if (c.V1 == c.V0)
                    {
                        c.A2 = 0x80;
                        c.V0 = 0x0;
                    }
                    else
                    {
                        // Loads the next entry: the timer comes from byte 0, the fields are
                        // decoded as in the reset path and the index is incremented. The timer is
                        // then decremented once, so a duration of 3 leaves 2.
                        c.A2 = 0x80;
                        c.V0 = mm.ReadU8(c.A1);
                        c.A1 = c.A1 + 0x1;
                        mm.WriteU8(c.A3 + 31, (byte)c.V0);
                        c.V1 = mm.ReadU8(c.A1);
                        c.A0 = mm.ReadU8(c.A1 + 1);
                        c.A1 = c.A1 + 0x2;
                        c.V0 = mm.ReadU8(c.A1 + 1);
                        c.A1 = mm.ReadU8(c.A1);
                        c.V0 = c.V0 << 8;
                        c.A1 = c.A1 + c.V0;
                        c.A0 = c.A0 << 8;
                        c.V1 = c.V1 + c.A0;
                        mm.WriteU16(c.SP, (ushort)c.A1);
                        c.A1 = c.V1 + c.A1;
                        mm.WriteU16(c.A3 + 12, (ushort)c.V1);
                        c.V0 = mm.ReadU8(c.SP);
                        c.A0 = mm.ReadU8(c.A3 + 19);
                        c.V0 = c.V1 + c.V0;
                        mm.WriteU16(c.A3 + 24, (ushort)c.V0);
                        c.V0 = mm.ReadU8(c.SP + 0x1);
                        c.A0 = c.A0 + 0x1;
                        mm.WriteU16(c.A3 + 48, (ushort)c.A1);
                        mm.WriteU8(c.A3 + 19, (byte)c.A0);
                        c.V0 = c.V0 << 8;
                        c.V1 = c.V1 + c.V0;
                        mm.WriteU16(c.A3 + 36, (ushort)c.V1);
                        c.V0 = c.A2 | 0x1;
                        c.V1 = mm.ReadU8(c.A3 + 31);
                        c.V0 = c.V0 & 0xFF;
                        c.V1 = c.V1 - 0x1;
                        mm.WriteU8(c.A3 + 31, (byte)c.V1);
                    }
                }
            }
            c.SP = c.SP + 0x8;
        }

        /// <summary>
        /// Follows each node's first word from A0. Returns in V0 the first node whose byte 43 is
        /// zero, or 0 if A0 is null or the chain ends without such a node.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_FindFirstUnkPrim(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            if (c.A0 == 0x0)
            {
                c.V0 = 0x0;
                return;
            }
            c.V0 = 0x0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mm.ReadU8(c.A0 + 43);
                if (c.V0 == 0x0)
                {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = mm.ReadU32(c.A0);
                if (c.A0 == 0x0)
                {
                    break;
                }
                c.V0 = 0x0;
            }
            c.V0 = 0x0;
        }

        /// <summary>
        /// Searches from A0 for a run of consecutive nodes, in link order, whose byte 43 is zero
        /// and whose length equals the low byte of A1. Returns the run's first node in V0, or 0 if
        /// the chain ends first. Example with count 3 and flags 0,1,0,0,0: the run starting at node
        /// 0 stops at node 1, so the search resumes at node 2 and returns it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801AD064_rbo2(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            if (c.A0 == 0x0)
            {
                c.V0 = 0x0;
                return;
            }
            c.V0 = 0x0;
            // A count of 0 never matches, because the run length starts at 1, so the whole chain
            // is walked and 0 is returned. A count of 1 returns the first free node.
            c.T0 = c.A1 & 0xFF;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mm.ReadU8(c.A0 + 43);
                if (c.V0 != 0x0)
                {
                    c.V1 = 0x1;
                }
                else
                {
                    c.V1 = 0x1;
                    c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
                    if (c.V0 == 0x0)
                    {
                        c.A3 = c.A0;
                    }
                    else
                    {
                        c.A3 = c.A0;
                        c.A2 = c.A1 & 0xFF;
                        // Extends the run one node at a time. Reaching the chain's end returns 0
                        // at once. Hitting a used node leaves A0 on it, so the outer step below
                        // resumes after that node.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = mm.ReadU32(c.A0);
                            if (c.A0 == 0x0)
                            {
                                c.V0 = 0x0;
                                return;
                            }
                            c.V0 = 0x0;
                            c.V0 = mm.ReadU8(c.A0 + 43);
                            if (c.V0 != 0x0)
                            {
                                break;
                            }
                            c.V1 = c.V1 + 0x1;
                            c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                        } while (c.V0 != 0x0);
                    }
                    // V1 equals the count only when the inner loop ran to completion without
                    // meeting a used node.
                    if (c.V1 == c.T0)
                    {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = mm.ReadU32(c.A0);
                if (c.A0 == 0x0)
                {
                    break;
                }
                c.V0 = 0x0;
            }
            c.V0 = 0x0;
        }
    }
}
