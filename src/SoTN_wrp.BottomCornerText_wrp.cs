/*
 * Routines over a chain of records that read arguments from A0/A1, return results in V0 and touch
 * emulated memory through PSMemory, carving any stack frame from SP and restoring saved registers
 * before returning. The records share one layout: the word at offset 0 links to the next record, a
 * nonzero byte at offset 43 makes the searches pass a record by, four corner slots 12 bytes apart
 * begin at offset 8, and byte groups sit at 4-6, 16-18, 28-30 and 40-42. Text output gets a chain
 * from a dispatched call and fills it directly. Projection writes a record's corners through the
 * GTE from fields of the record its link word points to. Animation steps a 5-byte table into the
 * fields at 12, 24, 36 and 48, and the searches follow link words until they reach 0.
 */
using Recompiled;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static Recompiled.SoTN_main;

namespace Recompiled
{
    public static partial class SoTN_wrp
    {
        /// <summary>
        /// Puts a short string on screen. A0 points to the encoded text, and the low byte of A1
        /// chooses placement: zero places the box so that its x origin plus the text width equals
        /// 212, and nonzero starts it at x 7. The text is first unpacked into a stack buffer while
        /// its pixel width is summed, and only then are records obtained and filled. A -1 from the
        /// dispatched call stores that index and leaves the method without writing any record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BottomCornerText_wrp(CpuContext c, IMemory memIn)
        {
            PSMemory mem = (PSMemory)memIn;
            // 96-byte frame: a 64-byte text buffer at SP+16, with S0, S1 and RA saved at 80, 84
            // and 88.
            c.SP -= 96u;
            mem.WriteU32(c.SP + 84, c.S1);
            c.S1 = c.A1;
            c.A1 = c.SP + 16;
            mem.WriteU32(c.SP + 80, c.S0);
            c.S0 = 0u;
            c.T5 = 0u;
            // V0 counts down from 63 and the store comes before the sign test, so exactly 64
            // bytes, SP+16 through SP+79, are zeroed.
            c.V0 = 63u;
            mem.WriteU32(c.SP + 88, c.RA);
            while (true)
            {
                Interrupts.Poll(c, memIn);
                mem.WriteU8(c.A1, 0x0);
                c.V0 = unchecked(c.V0 - 1);
                if (unchecked((int)(c.V0) < 0))
                {
                    break;
                }
                c.A1 = c.A1 + 1;
            }
            c.A1 = c.A1 + 1;
            c.A1 = c.SP + 16;
            c.V0 = 255u;
            // Decodes the string. 0xFF followed by 0x00 ends it, 0xFF followed by any other byte
            // emits that byte, and every other byte is copied as is. Each emitted nonzero byte
            // adds 8 to the width in S0 and 1 to the count in T5, and each zero byte adds 4 only.
            // Example: bytes 41 00 42 FF 00 leave buffer 41 00 42, with S0 = 20 and T5 = 2.
            while (true)
            {
                Interrupts.Poll(c, memIn);
                c.V1 = mem.ReadU8(c.A0);
                if (c.V1 != c.V0)
                {
                    c.A0 = c.A0 + 1;
                }
                else
                {
                    c.A0 = c.A0 + 1;
                    c.V1 = mem.ReadU8(c.A0);
                    if (c.V1 == 0x0)
                    {
                        c.A0 = c.A0 + 1;
                        break;
                    }
                    c.A0 = c.A0 + 1;
                }
                mem.WriteU8(c.A1, unchecked((byte)(c.V1)));
                if (c.V1 == 0x0)
                {
                    c.A1 = c.A1 + 1;
                }
                else
                {
                    c.A1 = c.A1 + 1;
                    c.T5 = c.T5 + 1;
                    c.S0 = c.S0 + 8;
                    continue;
                }
                c.S0 = unchecked(c.S0 + 4);
            }
            // The call gets A0 = 6 and A1 = nonzero character count + 4, masked to 16 bits. The
            // code below fills four records and then one per nonzero character. The callee address
            // is read from a memory word, and RA holds the return address that call would have.
            c.A1 = c.T5 & 0xFFFF;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = c.A1 + 4;
            c.RA = 2149134296u;
            Dispatcher.Call(c, memIn, c.V0);
            // The result is sign-extended from 16 bits and stored to a global before it is tested,
            // so -1 is stored too. On -1 control goes straight to the epilogue.
            c.V0 = c.V0 << 16;
            c.V1 = unchecked((uint)((int)(c.V0) >> 16));
            c.V0 = uint.MaxValue;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29716, c.V1);
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                // Multiplies the index by 52 through shifts and adds (2v, 3v, 12v, 13v, 52v).
                // Index 2 gives 104, so T4 is the third 52-byte record of the array whose base is
                // built in V1.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.T4 = c.V0 + c.V1;
                c.V0 = 3u;
                // First record: byte 7 = 3 and the twelve bytes of groups 4-6, 16-18, 28-30 and
                // 40-42 cleared. The placement branch then sets two of them.
                mem.WriteU8(c.T4 + 7, unchecked((byte)(c.V0)));
                c.V0 = c.S1 & 0xFF;
                mem.WriteU8(c.T4 + 40, 0x0);
                mem.WriteU8(c.T4 + 28, 0x0);
                mem.WriteU8(c.T4 + 16, 0x0);
                mem.WriteU8(c.T4 + 4, 0x0);
                mem.WriteU8(c.T4 + 41, 0x0);
                mem.WriteU8(c.T4 + 29, 0x0);
                mem.WriteU8(c.T4 + 17, 0x0);
                mem.WriteU8(c.T4 + 5, 0x0);
                mem.WriteU8(c.T4 + 42, 0x0);
                mem.WriteU8(c.T4 + 30, 0x0);
                mem.WriteU8(c.T4 + 18, 0x0);
                // Placement zero puts 95 at offsets 5 and 17. Otherwise 175 goes to offsets 6 and
                // 18. The other ten bytes stay 0.
                if (c.V0 == 0x0)
                {
                    mem.WriteU8(c.T4 + 6, 0x0);
                    c.V0 = 95u;
                    mem.WriteU8(c.T4 + 17, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.T4 + 5, unchecked((byte)(c.V0)));
                }
                else
                {
                    mem.WriteU8(c.T4 + 6, 0x0);
                    c.V0 = 175u;
                    mem.WriteU8(c.T4 + 18, unchecked((byte)(c.V0)));
                    mem.WriteU8(c.T4 + 6, unchecked((byte)(c.V0)));
                }
                // Chooses the x origin T5. For placement zero it is 212 minus the width, so S0 =
                // 20 gives T5 = 192. Otherwise it is 7, and 4 more is added to the width.
                c.V0 = c.S1 & 0xFF;
                if (c.V0 == 0x0)
                {
                    c.T5 = 7u;
                    c.V0 = 212u;
                    c.T5 = c.V0 - c.S0;
                }
                else
                {
                    c.T5 = 7u;
                    c.S0 = c.S0 + 4;
                }
                // V1 = T5 + width is the right end of the text area. The first record's corner
                // slots span x T5..V1+32 and y 208..223; with T5 = 192 and S0 = 20 that gives x
                // 192 and 244.
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 32;
                c.T2 = c.T5 + 10;
                c.T3 = c.V1 + 24;
                mem.WriteU16(c.T4 + 44, unchecked((ushort)(c.V0)));
                mem.WriteU16(c.T4 + 20, unchecked((ushort)(c.V0)));
                c.V0 = 208u;
                mem.WriteU16(c.T4 + 22, unchecked((ushort)(c.V0)));
                mem.WriteU16(c.T4 + 10, unchecked((ushort)(c.V0)));
                c.V0 = 223u;
                mem.WriteU16(c.T4 + 46, unchecked((ushort)(c.V0)));
                mem.WriteU16(c.T4 + 34, unchecked((ushort)(c.V0)));
                c.V0 = 494u;
                mem.WriteU16(c.T4 + 38, unchecked((ushort)(c.V0)));
                c.V0 = 17u;
                c.A1 = 31u;
                c.A0 = 407u;
                mem.WriteU16(c.T4 + 50, unchecked((ushort)(c.V0)));
                // T2 and T3 hold the fourth record's x range. T5 then moves to T5+16, where the
                // first character cell starts.
                c.V0 = c.T5 - 6;
                c.T1 = 203u;
                c.T0 = 16u;
                c.A2 = 24u;
                c.A3 = 495u;
                mem.WriteU16(c.T4 + 32, unchecked((ushort)(c.T5)));
                mem.WriteU16(c.T4 + 8, unchecked((ushort)(c.T5)));
                c.T5 = c.T5 + 16;
                // Second record, reached through the link word at offset 0. Its x is the original
                // T5 minus 6 (186 in the example), with byte 12 = 128 and fixed values elsewhere.
                c.T4 = mem.ReadU32(c.T4);
                c.V1 = c.V1 + 22;
                mem.WriteU16(c.T4 + 8, unchecked((ushort)(c.V0)));
                c.V0 = 128u;
                mem.WriteU16(c.T4 + 26, unchecked((ushort)(c.A1)));
                mem.WriteU16(c.T4 + 14, unchecked((ushort)(c.A0)));
                mem.WriteU16(c.T4 + 10, unchecked((ushort)(c.T1)));
                mem.WriteU8(c.T4 + 12, unchecked((byte)(c.V0)));
                mem.WriteU8(c.T4 + 13, 0x0);
                mem.WriteU8(c.T4 + 24, unchecked((byte)(c.T0)));
                mem.WriteU8(c.T4 + 25, unchecked((byte)(c.A2)));
                mem.WriteU16(c.T4 + 38, unchecked((ushort)(c.A3)));
                mem.WriteU16(c.T4 + 50, 0x0);
                // Third record takes the same values except x = V1 + 22 (234 in the example) and
                // byte 12 = 168, so it sits past the right end of the text as the second sits
                // before its left.
                c.T4 = mem.ReadU32(c.T4);
                c.V0 = 168u;
                mem.WriteU16(c.T4 + 26, unchecked((ushort)(c.A1)));
                mem.WriteU16(c.T4 + 14, unchecked((ushort)(c.A0)));
                mem.WriteU16(c.T4 + 8, unchecked((ushort)(c.V1)));
                mem.WriteU16(c.T4 + 10, unchecked((ushort)(c.T1)));
                mem.WriteU8(c.T4 + 12, unchecked((byte)(c.V0)));
                mem.WriteU8(c.T4 + 13, 0x0);
                mem.WriteU8(c.T4 + 24, unchecked((byte)(c.T0)));
                mem.WriteU8(c.T4 + 25, unchecked((byte)(c.A2)));
                mem.WriteU16(c.T4 + 38, unchecked((ushort)(c.A3)));
                mem.WriteU16(c.T4 + 50, 0x0);
                // Fourth record's corner slots span x T5+10..V1+24 (202..236 in the example) and y
                // 205..225, with byte 7 = 4 and fixed values in the bytes after each corner.
                c.T4 = mem.ReadU32(c.T4);
                c.V0 = 4u;
                mem.WriteU8(c.T4 + 7, unchecked((byte)(c.V0)));
                c.V0 = 205u;
                mem.WriteU16(c.T4 + 22, unchecked((ushort)(c.V0)));
                mem.WriteU16(c.T4 + 10, unchecked((ushort)(c.V0)));
                c.V0 = 225u;
                mem.WriteU16(c.T4 + 46, unchecked((ushort)(c.V0)));
                mem.WriteU16(c.T4 + 34, unchecked((ushort)(c.V0)));
                c.V0 = 152u;
                mem.WriteU8(c.T4 + 36, unchecked((byte)(c.V0)));
                mem.WriteU8(c.T4 + 12, unchecked((byte)(c.V0)));
                c.V0 = 156u;
                mem.WriteU8(c.T4 + 48, unchecked((byte)(c.V0)));
                mem.WriteU8(c.T4 + 24, unchecked((byte)(c.V0)));
                c.V0 = 2u;
                mem.WriteU8(c.T4 + 25, unchecked((byte)(c.V0)));
                mem.WriteU8(c.T4 + 13, unchecked((byte)(c.V0)));
                c.V0 = 22u;
                mem.WriteU16(c.T4 + 26, unchecked((ushort)(c.A1)));
                mem.WriteU16(c.T4 + 14, unchecked((ushort)(c.A0)));
                mem.WriteU16(c.T4 + 32, unchecked((ushort)(c.T2)));
                mem.WriteU16(c.T4 + 8, unchecked((ushort)(c.T2)));
                mem.WriteU16(c.T4 + 44, unchecked((ushort)(c.T3)));
                mem.WriteU16(c.T4 + 20, unchecked((ushort)(c.T3)));
                mem.WriteU8(c.T4 + 49, unchecked((byte)(c.V0)));
                mem.WriteU8(c.T4 + 37, unchecked((byte)(c.V0)));
                mem.WriteU16(c.T4 + 38, unchecked((ushort)(c.A3)));
                mem.WriteU16(c.T4 + 50, 0x0);
                // Remaining records take the buffer's characters in order. A zero byte uses no
                // record and only adds 4 to x. A nonzero byte c gets a record at x = T5, with
                // column (c & 0x0F)*8 in byte 12 and row (c >> 4)*8 in byte 13, then x advances by
                // 8; 0x41 gives 8 and 32. The loop ends when a link word is 0, not at the end of
                // the text.
                c.T4 = mem.ReadU32(c.T4);
                if (c.T4 == 0x0)
                {
                    c.A1 = c.SP + 16;
                }
                else
                {
                    c.A1 = c.SP + 16;
                    c.T1 = 30u;
                    c.T0 = 406u;
                    c.A0 = 8u;
                    c.A3 = 496u;
                    c.A2 = 212u;
                    do
                    {
                        Interrupts.Poll(c, memIn);
                        c.V1 = mem.ReadU8(c.A1);
                        if (c.V1 == 0x0)
                        {
                            c.A1 = c.A1 + 1;
                            c.T5 = c.T5 + 4;
                        }
                        else
                        {
                            c.A1 = c.A1 + 1;
                            mem.WriteU16(c.T4 + 8, unchecked((ushort)(c.T5)));
                            c.V0 = c.V1 & 0xF;
                            c.V0 = c.V0 << 3;
                            mem.WriteU8(c.T4 + 12, unchecked((byte)(c.V0)));
                            c.V0 = c.V1 & 0xF0;
                            c.V0 = c.V0 >> 1;
                            mem.WriteU16(c.T4 + 26, unchecked((ushort)(c.T1)));
                            mem.WriteU16(c.T4 + 14, unchecked((ushort)(c.T0)));
                            mem.WriteU8(c.T4 + 13, unchecked((byte)(c.V0)));
                            mem.WriteU8(c.T4 + 25, unchecked((byte)(c.A0)));
                            mem.WriteU8(c.T4 + 24, unchecked((byte)(c.A0)));
                            mem.WriteU16(c.T4 + 38, unchecked((ushort)(c.A3)));
                            mem.WriteU16(c.T4 + 50, 0x0);
                            mem.WriteU16(c.T4 + 10, unchecked((ushort)(c.A2)));
                            c.T4 = mem.ReadU32(c.T4);
                            c.T5 = c.T5 + 8;
                        }
                    } while (c.T4 != 0x0);
                }
                // Reached only when the call did not return -1.
                c.V0 = 304u;
                c.At = 2148073472u;
                mem.WriteU32(c.At + 29712, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 88);
            c.S1 = mem.ReadU32(c.SP + 84);
            c.S0 = mem.ReadU32(c.SP + 80);
            c.SP += 96u;
        }


        /// <summary>
        /// Fills the four corner slots of the record in A0 (kept in S0) with projected screen
        /// positions. Its link word P supplies the inputs: size from P+28 and P+30, angles from
        /// P+44, P+46 and P+26, depth from P+24, optional scale from P+32 and P+34, and the screen
        /// offset from P+20 and P+10. Flag bits in byte 43 of the record choose the optional steps:
        /// 0x08 advances P's accumulators, 0x20 adds X and Y rotation, and 0x10 applies scale.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_wrp(CpuContext c, IMemory memIn)
        {
            PSMemory mem = (PSMemory)memIn;
            // 144-byte frame. The matrix sits at SP+88 (S1), a vector at SP+40 (S2), four corner
            // vectors at SP+56..87 and an 8-byte angle vector at SP+120. S0, S1, S2 and RA are
            // saved at 128..140.
            c.SP -= 144u;
            mem.WriteU32(c.SP + 128, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 140, c.RA);
            mem.WriteU32(c.SP + 136, c.S2);
            mem.WriteU32(c.SP + 132, c.S1);
            // Copies 8 bytes from a global to SP+120 through left/right word halves, which works
            // at any alignment. RotMatrix later starts from this vector.
            c.A1 = 2149056512u;
            c.A1 = unchecked(c.A1 + 28616);
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
            mem.WriteWordLeft(c.SP + 123, c.V0);
            mem.WriteWordRight(c.SP + 120, c.V0);
            mem.WriteWordLeft(c.SP + 127, c.V1);
            mem.WriteWordRight(c.SP + 124, c.V1);
            // Flag 0x08: P+12 is added into the 32-bit value whose low half is P+22 and high half
            // is P+20, and P+16 is added into the word at P+8. Example: P+20 = 1, P+22 = 0xFFFF
            // and P+12 = 1 give P+20 = 2 and P+22 = 0, the carry crossing the halves.
            // SetGeomOffset below reads P+20 after this update.
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 0x8;
            if (c.V0 == 0x0)
            {
                c.A1 = c.SP + 120;
            }
            else
            {
                c.A1 = c.SP + 120;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 20);
                mem.WriteU16(c.SP + 18, unchecked((ushort)(c.V0)));
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 22);
                mem.WriteU16(c.SP + 16, unchecked((ushort)(c.V0)));
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V1 = mem.ReadU32(c.V1 + 12);
                c.V0 = unchecked(c.V0 + c.V1);
                mem.WriteU32(c.SP + 16, c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 18);
                mem.WriteU16(c.V1 + 20, unchecked((ushort)(c.V0)));
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 16);
                mem.WriteU16(c.V1 + 22, unchecked((ushort)(c.V0)));
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.V1 + 8);
                c.A0 = mem.ReadU32(c.V1 + 16);
                c.V0 = unchecked(c.V0 + c.A0);
                mem.WriteU32(c.V1 + 8, c.V0);
            }
            // Copies the byte at P+42 into all twelve bytes 4-6, 16-18, 28-30 and 40-42 of the
            // record. The u16 stores cover the first two bytes of each group with the byte
            // doubled, so 0x80 becomes 0x8080.
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = c.A1;
            c.V1 = mem.ReadU8(c.V0 + 42);
            c.S1 = c.SP + 88;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16(c.S0 + 40, unchecked((ushort)(c.V0)));
            mem.WriteU16(c.S0 + 28, unchecked((ushort)(c.V0)));
            mem.WriteU16(c.S0 + 16, unchecked((ushort)(c.V0)));
            mem.WriteU16(c.S0 + 4, unchecked((ushort)(c.V0)));
            mem.WriteU8(c.S0 + 42, unchecked((byte)(c.V1)));
            mem.WriteU8(c.S0 + 30, unchecked((byte)(c.V1)));
            mem.WriteU8(c.S0 + 18, unchecked((byte)(c.V1)));
            mem.WriteU8(c.S0 + 6, unchecked((byte)(c.V1)));
            // Translation vector at SP+40 is (0, 0, 1024 - P+24). With P+24 = 0 the depth equals
            // the screen distance 1024 set below, so projection maps sizes 1:1.
            mem.WriteU32(c.SP + 40, 0u);
            mem.WriteU32(c.SP + 44, 0u);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)((short)mem.ReadU16(c.V0 + 24));
            c.V0 = 1024u;
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 48, c.V0);
            c.RA = 2149135260u;
            // RotMatrix builds the matrix at S1 from the base vector. Each later call rotates that
            // same matrix further, so the optional X and Y turns come before Z, and translation
            // follows.
            SoTN_main.RotMatrix(c, memIn);
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 0x20;
            // Flag 0x20 takes the X angle from P+44 and the Y angle from P+46, each sign-extended
            // from 16 bits. Copies go to SP+32 and SP+34, and the Y angle is reloaded from SP+34
            // after the X call.
            if (c.V0 != 0x0)
            {
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = mem.ReadU16(c.V0 + 44);
                c.A1 = c.S1;
                mem.WriteU16(c.SP + 32, unchecked((ushort)(c.A0)));
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU16(c.V0 + 46);
                c.A0 = unchecked((uint)((int)(c.A0) >> 16));
                mem.WriteU16(c.SP + 34, unchecked((ushort)(c.V0)));
                c.RA = 2149135324u;
                SoTN_main.RotMatrixX(c, memIn);
                c.A0 = (uint)((short)mem.ReadU16(c.SP + 34));
                c.A1 = c.S1;
                c.RA = 2149135336u;
                SoTN_main.RotMatrixY(c, memIn);
            }
            // Z rotation from P+26 is applied whatever the flags; its raw value is also kept at
            // SP+36.
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 26);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = unchecked((uint)((int)(c.A0) >> 16));
            mem.WriteU16(c.SP + 36, unchecked((ushort)(c.V0)));
            c.RA = 2149135368u;
            SoTN_main.RotMatrixZ(c, memIn);
            c.A0 = c.S1;
            c.S2 = c.SP + 40;
            c.A1 = c.S2;
            c.RA = 2149135384u;
            SoTN_main.TransMatrix(c, memIn);
            // Flag 0x10 reuses the SP+40 vector, already consumed by TransMatrix, as the scale
            // (P+32, P+34, 4096). 4096 is 1.0 in the GTE's 4.12 fixed point, so depth is left
            // unscaled.
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 0x10;
            if (c.V0 == 0x0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = (uint)((short)mem.ReadU16(c.V0 + 32));
                mem.WriteU32(c.SP + 40, c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = (uint)((short)mem.ReadU16(c.V0 + 34));
                c.V0 = 4096u;
                mem.WriteU32(c.SP + 48, c.V0);
                mem.WriteU32(c.SP + 44, c.V1);
                c.RA = 2149135452u;
                SoTN_main.ScaleMatrix(c, memIn);
            }
            // Loads the finished matrix into the GTE, then sets screen distance 1024 and offset
            // (P+20, P+10). All of this must come before the projections.
            c.A0 = c.S1;
            c.RA = 2149135460u;
            SoTN_main.SetRotMatrix(c, memIn);
            c.A0 = c.S1;
            c.RA = 2149135468u;
            SoTN_main.SetTransMatrix(c, memIn);
            c.A0 = 1024u;
            c.RA = 2149135476u;
            SoTN_main.SetGeomScreen(c, memIn);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = (uint)((short)mem.ReadU16(c.V0 + 20));
            c.A1 = (uint)((short)mem.ReadU16(c.V0 + 10));
            c.RA = 2149135500u;
            SoTN_main.SetGeomOffset(c, memIn);
            // Builds corner vectors (x, y, 0): x is ±(P+28)/2 and y is ±(P+30)/2. Halving adds the
            // sign bit before an arithmetic shift, so results round toward zero and width 5 gives
            // ±2. Order is (-,-), (+,-), (-,+), (+,+); width 32 and height 16 give (-16,-8),
            // (16,-8), (-16,8), (16,8).
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)((short)mem.ReadU16(c.V0 + 28));
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = unchecked((uint)((int)(c.V0) >> 1));
            mem.WriteU16(c.SP + 56, unchecked((ushort)(c.V0)));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)((short)mem.ReadU16(c.V0 + 30));
            mem.WriteU16(c.SP + 60, 0x0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = unchecked((uint)((int)(c.V0) >> 1));
            mem.WriteU16(c.SP + 58, unchecked((ushort)(c.V0)));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = unchecked((uint)((int)(c.V0) >> 16));
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = unchecked((uint)((int)(c.V1) >> 1));
            mem.WriteU16(c.SP + 64, unchecked((ushort)(c.V1)));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)((short)mem.ReadU16(c.V0 + 30));
            mem.WriteU16(c.SP + 68, 0x0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = unchecked((uint)((int)(c.V0) >> 1));
            mem.WriteU16(c.SP + 66, unchecked((ushort)(c.V0)));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)((short)mem.ReadU16(c.V0 + 28));
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = unchecked((uint)((int)(c.V0) >> 1));
            mem.WriteU16(c.SP + 72, unchecked((ushort)(c.V0)));
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 76, 0x0);
            c.V1 = c.V1 << 16;
            c.V0 = unchecked((uint)((int)(c.V1) >> 16));
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = unchecked((uint)((int)(c.V0) >> 1));
            mem.WriteU16(c.SP + 74, unchecked((ushort)(c.V0)));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = unchecked((uint)((int)(c.V0) >> 16));
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = unchecked((uint)((int)(c.V1) >> 1));
            mem.WriteU16(c.SP + 80, unchecked((ushort)(c.V1)));
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 84, 0x0);
            c.V1 = c.V1 << 16;
            c.V0 = unchecked((uint)((int)(c.V1) >> 16));
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = unchecked((uint)((int)(c.V0) >> 1));
            mem.WriteU16(c.SP + 82, unchecked((ushort)(c.V0)));
            c.V0 = c.SP + 56;
            // Projects each corner by writing it to GTE data registers 0 and 1, running RTPS and
            // reading register 14. The results land in corner slots 8, 20, 32 and 44, in the same
            // order as the vectors.
            uint vertexXY = mem.ReadU32(c.V0);
            Gte.Write(0, vertexXY);
            uint vertexZ = mem.ReadU32(c.V0 + 4);
            Gte.Write(1, vertexZ);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 8;
            uint screenXY = Gte.Read(14);
            mem.WriteU32(c.V0, screenXY);
            c.V0 = c.SP + 64;
            vertexXY = mem.ReadU32(c.V0);
            Gte.Write(0, vertexXY);
            vertexZ = mem.ReadU32(c.V0 + 4);
            Gte.Write(1, vertexZ);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 20;
            screenXY = Gte.Read(14);
            mem.WriteU32(c.V0, screenXY);
            c.V0 = c.SP + 72;
            vertexXY = mem.ReadU32(c.V0);
            Gte.Write(0, vertexXY);
            vertexZ = mem.ReadU32(c.V0 + 4);
            Gte.Write(1, vertexZ);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 32;
            screenXY = Gte.Read(14);
            mem.WriteU32(c.V0, screenXY);
            c.V0 = c.SP + 80;
            vertexXY = mem.ReadU32(c.V0);
            Gte.Write(0, vertexXY);
            vertexZ = mem.ReadU32(c.V0 + 4);
            Gte.Write(1, vertexZ);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 44;
            screenXY = Gte.Read(14);
            mem.WriteU32(c.V0, screenXY);
            c.RA = mem.ReadU32(c.SP + 140);
            c.S2 = mem.ReadU32(c.SP + 136);
            c.S1 = mem.ReadU32(c.SP + 132);
            c.S0 = mem.ReadU32(c.SP + 128);
            c.SP += 144u;
        }


        /// <summary>
        /// Steps a frame table in A0 for the state record in A1. Each 5-byte entry holds a duration
        /// byte, then little-endian u16 values a and b. The entry index is the byte at record+19
        /// and a countdown is the byte at record+31. It returns 1 while counting down and 129 after
        /// loading the next entry. It returns 0 after restarting from entry 0, or at an entry whose
        /// first byte is 0xFF, which leaves the record unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_wrp(CpuContext c, IMemory memIn)
        {
            PSMemory mem = (PSMemory)memIn;
            c.SP -= 8u;
            c.T0 = c.A0;
            c.A3 = c.A1;
            // Entry offset is index*5 masked to a byte, so indices above 51 wrap: 52 gives 260 &
            // 0xFF = 4.
            c.V0 = mem.ReadU8(c.A3 + 19);
            c.A2 = 0;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 0xFF;
            c.V0 = mem.ReadU8(c.A3 + 31);
            // A running countdown is only decremented; no fields change.
            if (c.V0 != 0x0)
            {
                c.A1 = c.T0 + c.V1;
                c.V0 = unchecked(c.A2 | 1);
                c.V1 = mem.ReadU8(c.A3 + 31);
                c.V0 = c.V0 & 0xFF;
                c.V1 = c.V1 - 1;
                mem.WriteU8(c.A3 + 31, unchecked((byte)(c.V1)));
            }
            else
            {
                c.A1 = c.T0 + c.V1;
                c.V1 = mem.ReadU8(c.A1);
                // A first byte of 0 restarts the table. Index and countdown are cleared, and entry
                // 0 at the table start is applied with its duration stored undecremented. The
                // index then becomes 1.
                if (c.V1 == 0x0)
                {
                    c.V0 = 255u;
                    mem.WriteU8(c.A3 + 19, 0x0);
                    mem.WriteU8(c.A3 + 31, 0x0);
                    c.V0 = mem.ReadU8(c.T0);
                    mem.WriteU8(c.A3 + 31, unchecked((byte)(c.V0)));
                    c.V0 = 0u;
                    c.A1 = mem.ReadU8(c.T0 + 4);
                    c.A0 = mem.ReadU8(c.T0 + 1);
                    c.A2 = mem.ReadU8(c.T0 + 3);
                    c.V1 = mem.ReadU8(c.T0 + 2);
                    c.A1 = c.A1 << 8;
                    c.A2 = c.A2 + c.A1;
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    // b is parked at SP so its low and high bytes can be read apart. The fields
                    // become +12 = a, +24 = a + (b & 0xFF), +36 = a + (b & 0xFF00) and +48 = a +
                    // b. Example: a = 0x1000 and b = 0x2010 give 0x1000, 0x1010, 0x3000 and
                    // 0x3010.
                    mem.WriteU16(c.SP, unchecked((ushort)(c.A2)));
                    c.A2 = c.A0 + c.A2;
                    mem.WriteU16(c.A3 + 12, unchecked((ushort)(c.A0)));
                    c.V1 = mem.ReadU8(c.SP + 0);
                    c.A1 = mem.ReadU8(c.A3 + 19);
                    c.V1 = c.A0 + c.V1;
                    mem.WriteU16(c.A3 + 24, unchecked((ushort)(c.V1)));
                    c.V1 = mem.ReadU8(c.SP + 1);
                    c.A1 = c.A1 + 1;
                    mem.WriteU16(c.A3 + 48, unchecked((ushort)(c.A2)));
                    mem.WriteU8(c.A3 + 19, unchecked((byte)(c.A1)));
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    mem.WriteU16(c.A3 + 36, unchecked((ushort)(c.A0)));
                }
                else
                {
                    c.V0 = 255u;
                    // Any other first byte except 0xFF loads that entry the same way and advances
                    // the index. It then decrements the newly set duration and returns 128 | 1 =
                    // 129.
                    if (c.V1 != c.V0)
                    {
                        c.A2 = 128;
                        c.V0 = mem.ReadU8(c.A1);
                        c.A1 = c.A1 + 1;
                        mem.WriteU8(c.A3 + 31, unchecked((byte)(c.V0)));
                        c.V1 = mem.ReadU8(c.A1);
                        c.A0 = mem.ReadU8(c.A1 + 1);
                        c.A1 = c.A1 + 2;
                        c.V0 = mem.ReadU8(c.A1 + 1);
                        c.A1 = mem.ReadU8(c.A1 + 0);
                        c.V0 = c.V0 << 8;
                        c.A1 = c.A1 + c.V0;
                        c.A0 = c.A0 << 8;
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.SP, unchecked((ushort)(c.A1)));
                        c.A1 = c.V1 + c.A1;
                        mem.WriteU16(c.A3 + 12, unchecked((ushort)(c.V1)));
                        c.V0 = mem.ReadU8(c.SP + 0);
                        c.A0 = mem.ReadU8(c.A3 + 19);
                        c.V0 = c.V1 + c.V0;
                        mem.WriteU16(c.A3 + 24, unchecked((ushort)(c.V0)));
                        c.V0 = mem.ReadU8(c.SP + 1);
                        c.A0 = c.A0 + 1;
                        mem.WriteU16(c.A3 + 48, unchecked((ushort)(c.A1)));
                        mem.WriteU8(c.A3 + 19, unchecked((byte)(c.A0)));
                        c.V0 = c.V0 << 8;
                        c.V1 = c.V1 + c.V0;
                        mem.WriteU16(c.A3 + 36, unchecked((ushort)(c.V1)));
                        c.V0 = unchecked(c.A2 | 1);
                        c.V1 = mem.ReadU8(c.A3 + 31);
                        c.V0 = c.V0 & 0xFF;
                        c.V1 = c.V1 - 1;
                        mem.WriteU8(c.A3 + 31, unchecked((byte)(c.V1)));
                    }
                    else
                    {
                        // 0xFF ends the table: nothing is written and 0 is returned. Index and
                        // countdown stay as they were, so the next call lands here again.
                        c.A2 = 128;
                        c.V0 = 0u;
                    }
                }
            }
            c.SP += 8;
        }


        /// <summary>
        /// Walks the chain from A0 through the link word at offset 0. It returns in V0 the first
        /// record whose byte 43 is zero, or 0 if the chain is empty or no record has a zero byte
        /// 43. Flags 1, 1, 0 return the third record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_wrp(CpuContext c, IMemory memIn)
        {
            PSMemory mem = (PSMemory)memIn;
            if (c.A0 == 0x0)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            while (true)
            {
                Interrupts.Poll(c, memIn);
                c.V0 = mem.ReadU8(c.A0 + 43);
                if (c.V0 == 0x0)
                {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0x0)
                {
                    break;
                }
                c.V0 = 0u;
            }
            c.V0 = 0u;
        }


        /// <summary>
        /// Returns the first record that starts a run of n consecutive records with byte 43 zero,
        /// where n is the low byte of A1, or 0 if there is none. Example with n = 3 and flags 0, 1,
        /// 0, 0, 0: the run at the first record breaks at the second, the search resumes after it,
        /// and the third record is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_wrp(CpuContext c, IMemory memIn)
        {
            PSMemory mem = (PSMemory)memIn;
            if (c.A0 == 0x0)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.T0 = c.A1 & 0xFF;
            while (true)
            {
                Interrupts.Poll(c, memIn);
                c.V0 = mem.ReadU8(c.A0 + 43);
                if (c.V0 != 0x0)
                {
                    c.V1 = 1u;
                }
                else
                {
                    c.V1 = 1u;
                    // For n of 2 or more, counts the zero-flag records after the candidate A3.
                    // Reaching the end of the chain returns 0 at once, since any later run would
                    // be cut short there too.
                    c.V0 = ((int)(c.V1) < (int)(c.T0)) ? 1u : 0u;
                    if (c.V0 == 0x0)
                    {
                        c.A3 = c.A0;
                    }
                    else
                    {
                        c.A3 = c.A0;
                        c.A2 = c.A1 & 0xFF;
                        do
                        {
                            Interrupts.Poll(c, memIn);
                            c.A0 = mem.ReadU32(c.A0);
                            if (c.A0 == 0x0)
                            {
                                c.V0 = 0u;
                                return;
                            }
                            c.V0 = 0u;
                            c.V0 = mem.ReadU8(c.A0 + 43);
                            if (c.V0 != 0x0)
                            {
                                // A nonzero flag ends the run. A0 stays on that record, so the
                                // outer step moves past it.
                                break;
                            }
                            c.V1 = c.V1 + 1;
                            c.V0 = ((int)(c.V1) < (int)(c.A2)) ? 1u : 0u;
                        } while (c.V0 != 0x0);
                    }
                    // A full count returns the candidate. n = 1 matches on the candidate alone,
                    // while n = 0 never matches because V1 starts at 1, so it yields 0 after the
                    // whole chain.
                    if (c.V1 == c.T0)
                    {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0x0)
                {
                    break;
                }
                c.V0 = 0u;
            }
            c.V0 = 0u;
        }

    }
}
