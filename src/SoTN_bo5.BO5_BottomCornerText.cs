/*
 * Lays out strings, projected rectangles and frame sequences as fields of records in emulated
 * memory, and searches linked lists of such records. Each record links to the next through its
 * first word, and its fields repeat at a 12-byte stride (offsets 4, 16, 28 and 40, then 8, 20, 32
 * and 44, and so on). The text routine copies a string into a stack buffer, gets a start index
 * from a dispatched call, and fills the 52-byte table entries from that index onward. The
 * rectangle routine projects four corners through the Gte unit into a record's four position
 * words. The frame routine steps a table to set four packed halfwords, and two search routines
 * find nodes whose byte at offset 43 is zero. Every routine takes arguments in A0 and A1, returns
 * in V0, and restores on exit any S registers and RA it saved on the emulated stack.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Numerics;
using System.Runtime.CompilerServices;
using static Recompiled.SoTN_main;

namespace Recompiled {
    public static partial class SoTN_bo5 {
        /// <summary>
        /// Lays out the string at A0 as a run of records. The low byte of A1 picks the side: zero
        /// right-aligns the text so it ends at x 212, and nonzero starts it at x 7 after one
        /// 4-pixel gap. When the dispatched call yields -1, nothing is filled; that -1 is still
        /// stored to the global index word.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_BottomCornerText(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            // Opens a 0x60-byte frame: the 64-byte text buffer is at SP+0x10, and S0, S1 and RA
            // are saved at SP+80, 84 and 88.
            c.SP -= 0x60;
            p.WriteU32(c.SP + 84,c.S1);
            c.S1 = c.A1;
            c.A1 = c.SP + 0x10;
            p.WriteU32(c.SP + 80,c.S0);
            // S0 accumulates the text width in pixels, and T5 counts the nonzero bytes copied.
            c.S0 = 0;
            c.T5 = 0;
            c.V0 = 0x3f;
            p.WriteU32(c.SP + 88,c.RA);
            // Zeroes 64 bytes. V0 counts down from 63, and a byte is written before each
            // decrement, so the write made at count 0 is the last one before V0 goes negative.
            while (true) {
                Interrupts.Poll(c,m);
                p.WriteU8(c.A1,0);
                c.V0 = (c.V0 - 1) & 0xffffffff;
                if ((int)c.V0 < 0) break;
                c.A1 = (c.A1 + 1) & 0xffffffff;
            }
            c.A1 = (c.A1 + 1) & 0xffffffff;
            // Rewinds to the buffer start for the copy.
            c.A1 = (c.SP + 0x10) & 0xffffffff;
            c.V0 = 0xff;
            // Copies the source until the two-byte terminator 0xFF 0x00, which is consumed but not
            // copied. A 0xFF followed by any other byte copies that following byte instead. Each
            // nonzero byte adds 8 to the width and 1 to the count, and each zero byte adds only 4.
            // For the source 41 00 42 FF 00, the buffer gets 41 00 42, T5 becomes 2 and S0 becomes
            // 8+4+8 = 20.
            while (true) {
                Interrupts.Poll(c,m);
                c.V1 = p.ReadU8(c.A0);
                if (c.V1 == c.V0) {
                    c.A0 = (c.A0 + 1) & 0xffffffff;
                    c.V1 = p.ReadU8(c.A0);
                    if (c.V1 == 0) {
                        c.A0 = (c.A0 + 1) & 0xffffffff;
                        break;
                    }
                }
                c.A0 = (c.A0 + 1) & 0xffffffff;
                p.WriteU8(c.A1,(byte)c.V1);
                c.A1 = (c.A1 + 1) & 0xffffffff;
                if (c.V1 != 0) {
                    c.T5 = (c.T5 + 1) & 0xffffffff;
                    c.S0 = (c.S0 + 8) & 0xffffffff;
                } else {
                    c.S0 = (c.S0 + 4) & 0xffffffff;
                }
            }
            // Calls the function whose address is held in a fixed global word, with A0 = 6 and A1
            // = count + 4. The second argument matches what is filled below: four fixed records
            // plus one per nonzero byte.
            c.A1 = c.T5 & 0xffff;
            c.A0 = 6;
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3848);
            c.A1 = (c.A1 + 4) & 0xffffffff;
            c.RA = 2149259672;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m,c.V0);
            // Sign-extends the low 16 bits of the result, so 0xFFFF becomes -1. The value is
            // stored globally before it is tested.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffff;
            c.At = 0x80090000;
            p.WriteU32(c.At + 0x7414,c.V1);
            // A result of -1 skips everything up to the epilogue, leaving the global word at -1.
            if (c.V1 == c.V0) {
                c.V0 = c.V1 << 1;
            } else {
                // Computes index*52 with shifts and adds (2v, 3v, 12v, 13v, 52v), so T4 is the
                // index-th 52-byte entry of the fixed table; index 2 gives offset 104.
                c.V0 = c.V1 << 1;
                c.V0 = (c.V0 + c.V1) & 0xffffffff;
                c.V0 = c.V0 << 2;
                c.V0 = (c.V0 + c.V1) & 0xffffffff;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = (c.V1 + 0x6fec) & 0xffffffff;
                c.T4 = (c.V0 + c.V1) & 0xffffffff;
                c.V0 = 3;
                // First record: byte 7 is set to 3, and the three-byte groups at 4, 16, 28 and 40
                // are cleared.
                p.WriteU8((c.T4 + 7) & 0xffffffff,(byte)c.V0);
                c.V0 = (c.S1 & 0xff) & 0xffffffff;
                p.WriteU8((c.T4 + 40) & 0xffffffff,0);
                p.WriteU8((c.T4 + 28) & 0xffffffff,0);
                p.WriteU8((c.T4 + 16) & 0xffffffff,0);
                p.WriteU8((c.T4 + 4) & 0xffffffff,0);
                p.WriteU8((c.T4 + 41) & 0xffffffff,0);
                p.WriteU8((c.T4 + 29) & 0xffffffff,0);
                p.WriteU8((c.T4 + 17) & 0xffffffff,0);
                p.WriteU8((c.T4 + 5) & 0xffffffff,0);
                p.WriteU8((c.T4 + 42) & 0xffffffff,0);
                p.WriteU8((c.T4 + 30) & 0xffffffff,0);
                p.WriteU8((c.T4 + 18) & 0xffffffff,0);
                // A zero flag sets the middle byte of the groups at 4 and 16 to 0x5F. A nonzero
                // flag sets the third byte of those two groups to 0xAF. The first group's third
                // byte is cleared on both paths.
                if (c.V0 == 0) {
                    p.WriteU8((c.T4 + 6) & 0xffffffff,0);
                    c.V0 = 0x5f;
                    p.WriteU8((c.T4 + 17) & 0xffffffff,(byte)c.V0);
                    p.WriteU8((c.T4 + 5) & 0xffffffff,(byte)c.V0);
                } else {
                    p.WriteU8((c.T4 + 6) & 0xffffffff,0);
                    c.V0 = 0xaf;
                    p.WriteU8((c.T4 + 18) & 0xffffffff,(byte)c.V0);
                    p.WriteU8((c.T4 + 6) & 0xffffffff,(byte)c.V0);
                }
                c.V0 = (c.S1 & 0xff) & 0xffffffff;
                // Right-aligned text starts at 212 minus the width, so width 20 starts at 192.
                // Left-aligned text starts at 7 and the width gains 4, so width 20 ends at 31.
                if (c.V0 == 0) {
                    c.T5 = 7;
                    c.V0 = 0xd4;
                    c.T5 = (c.V0 - c.S0) & 0xffffffff;
                } else {
                    c.T5 = 7;
                    c.S0 = (c.S0 + 4) & 0xffffffff;
                }
                // V1 is the right edge of the text. The first record spans x from the start to the
                // right edge + 32, and y from 0xD0 to 0xDF.
                c.V1 = (c.T5 + c.S0) & 0xffffffff;
                c.V0 = (c.V1 + 32) & 0xffffffff;
                c.T2 = (c.T5 + 10) & 0xffffffff;
                c.T3 = (c.V1 + 24) & 0xffffffff;
                p.WriteU16((c.T4 + 44) & 0xffffffff,(ushort)c.V0);
                p.WriteU16((c.T4 + 20) & 0xffffffff,(ushort)c.V0);
                c.V0 = 0xd0;
                p.WriteU16((c.T4 + 22) & 0xffffffff,(ushort)c.V0);
                p.WriteU16((c.T4 + 10) & 0xffffffff,(ushort)c.V0);
                c.V0 = 0xdf;
                p.WriteU16((c.T4 + 46) & 0xffffffff,(ushort)c.V0);
                p.WriteU16((c.T4 + 34) & 0xffffffff,(ushort)c.V0);
                c.V0 = 0x1ee;
                p.WriteU16((c.T4 + 38) & 0xffffffff,(ushort)c.V0);
                c.V0 = 0x11;
                c.A1 = 0x1f;
                c.A0 = 0x197;
                p.WriteU16((c.T4 + 50) & 0xffffffff,(ushort)c.V0);
                // Values for the later records are taken before T5 moves on: start - 6 for the
                // second record, start + 10 and right edge + 24 for the fourth, and start + 16 as
                // the x of the first character.
                c.V0 = (c.T5 - 6) & 0xffffffff;
                c.T1 = 0xcb;
                c.T0 = 0x10;
                c.A2 = 0x18;
                c.A3 = 0x1ef;
                p.WriteU16((c.T4 + 32) & 0xffffffff,(ushort)c.T5);
                p.WriteU16((c.T4 + 8) & 0xffffffff,(ushort)c.T5);
                c.T5 = (c.T5 + 16) & 0xffffffff;
                // Steps to the second record through the first word. The second and third records
                // get the same fields except their x at +8 (start - 6, then right edge + 22) and
                // the byte at +12 (0x80, then 0xA8).
                c.T4 = p.ReadU32((c.T4) & 0xffffffff);
                c.V1 = (c.V1 + 22) & 0xffffffff;
                p.WriteU16((c.T4 + 8) & 0xffffffff,(ushort)c.V0);
                c.V0 = 0x80;
                p.WriteU16((c.T4 + 26) & 0xffffffff,(ushort)c.A1);
                p.WriteU16((c.T4 + 14) & 0xffffffff,(ushort)c.A0);
                p.WriteU16((c.T4 + 10) & 0xffffffff,(ushort)c.T1);
                p.WriteU8((c.T4 + 12) & 0xffffffff,(byte)c.V0);
                p.WriteU8((c.T4 + 13) & 0xffffffff,0);
                p.WriteU8((c.T4 + 24) & 0xffffffff,(byte)c.T0);
                p.WriteU8((c.T4 + 25) & 0xffffffff,(byte)c.A2);
                p.WriteU16((c.T4 + 38) & 0xffffffff,(ushort)c.A3);
                p.WriteU16((c.T4 + 50) & 0xffffffff,0);
                c.T4 = p.ReadU32((c.T4) & 0xffffffff);
                c.V0 = 0xa8;
                p.WriteU16((c.T4 + 26) & 0xffffffff,(ushort)c.A1);
                p.WriteU16((c.T4 + 14) & 0xffffffff,(ushort)c.A0);
                p.WriteU16((c.T4 + 8) & 0xffffffff,(ushort)c.V1);
                p.WriteU16((c.T4 + 10) & 0xffffffff,(ushort)c.T1);
                p.WriteU8((c.T4 + 12) & 0xffffffff,(byte)c.V0);
                p.WriteU8((c.T4 + 13) & 0xffffffff,0);
                p.WriteU8((c.T4 + 24) & 0xffffffff,(byte)c.T0);
                p.WriteU8((c.T4 + 25) & 0xffffffff,(byte)c.A2);
                p.WriteU16((c.T4 + 38) & 0xffffffff,(ushort)c.A3);
                p.WriteU16((c.T4 + 50) & 0xffffffff,0);
                // Fourth record: byte 7 becomes 4, x runs from start + 10 to right edge + 24, and
                // y runs from 0xCD to 0xE1. The byte pairs at 12/13, 24/25, 36/37 and 48/49 are
                // set from the constants shown.
                c.T4 = p.ReadU32((c.T4) & 0xffffffff);
                c.V0 = 4;
                p.WriteU8((c.T4 + 7) & 0xffffffff,(byte)c.V0);
                c.V0 = 0xcd;
                p.WriteU16((c.T4 + 22) & 0xffffffff,(ushort)c.V0);
                p.WriteU16((c.T4 + 10) & 0xffffffff,(ushort)c.V0);
                c.V0 = 0xe1;
                p.WriteU16((c.T4 + 46) & 0xffffffff,(ushort)c.V0);
                p.WriteU16((c.T4 + 34) & 0xffffffff,(ushort)c.V0);
                c.V0 = 0x98;
                p.WriteU8((c.T4 + 36) & 0xffffffff,(byte)c.V0);
                p.WriteU8((c.T4 + 12) & 0xffffffff,(byte)c.V0);
                c.V0 = 0x9c;
                p.WriteU8((c.T4 + 48) & 0xffffffff,(byte)c.V0);
                p.WriteU8((c.T4 + 24) & 0xffffffff,(byte)c.V0);
                c.V0 = 2;
                p.WriteU8((c.T4 + 25) & 0xffffffff,(byte)c.V0);
                p.WriteU8((c.T4 + 13) & 0xffffffff,(byte)c.V0);
                c.V0 = 0x16;
                p.WriteU16((c.T4 + 26) & 0xffffffff,(ushort)c.A1);
                p.WriteU16((c.T4 + 14) & 0xffffffff,(ushort)c.A0);
                p.WriteU16((c.T4 + 32) & 0xffffffff,(ushort)c.T2);
                p.WriteU16((c.T4 + 8) & 0xffffffff,(ushort)c.T2);
                p.WriteU16((c.T4 + 44) & 0xffffffff,(ushort)c.T3);
                p.WriteU16((c.T4 + 20) & 0xffffffff,(ushort)c.T3);
                p.WriteU8((c.T4 + 49) & 0xffffffff,(byte)c.V0);
                p.WriteU8((c.T4 + 37) & 0xffffffff,(byte)c.V0);
                p.WriteU16((c.T4 + 38) & 0xffffffff,(ushort)c.A3);
                p.WriteU16((c.T4 + 50) & 0xffffffff,0);
                // The records after the fourth take the characters, read again from the start of
                // the buffer.
                c.T4 = p.ReadU32((c.T4) & 0xffffffff);
                c.A1 = (c.SP + 0x10) & 0xffffffff;
                if (c.T4 != 0) {
                    c.T1 = 0x1e;
                    c.T0 = 0x196;
                    c.A0 = 8;
                    c.A3 = 0x1f0;
                    c.A2 = 0xd4;
                    // Loops until a next-pointer is zero, not until the text ends. A zero byte
                    // only moves x on by 4 and keeps the same record. A nonzero byte fills the
                    // current record at x, moves x on by 8 and steps to the next record.
                    do {
                        Interrupts.Poll(c,m);
                        c.V1 = p.ReadU8(c.A1);
                        c.A1 = (c.A1 + 1) & 0xffffffff;
                        if (c.V1 == 0) {
                            c.T5 = (c.T5 + 4) & 0xffffffff;
                        } else {
                            p.WriteU16((c.T4 + 8) & 0xffffffff,(ushort)c.T5);
                            // The byte picks an 8-by-8 cell in a 16-column grid. The low nibble
                            // times 8 goes to +12 and the high nibble times 8 goes to +13, so 0x2B
                            // gives 88 and 16.
                            c.V0 = (c.V1 & 15) & 0xffffffff;
                            c.V0 = c.V0 << 3;
                            p.WriteU8((c.T4 + 12) & 0xffffffff,(byte)c.V0);
                            c.V0 = (c.V1 & 240) & 0xffffffff;
                            c.V0 = c.V0 >> 1;
                            p.WriteU16((c.T4 + 26) & 0xffffffff,(ushort)c.T1);
                            p.WriteU16((c.T4 + 14) & 0xffffffff,(ushort)c.T0);
                            p.WriteU8((c.T4 + 13) & 0xffffffff,(byte)c.V0);
                            p.WriteU8((c.T4 + 25) & 0xffffffff,(byte)c.A0);
                            p.WriteU8((c.T4 + 24) & 0xffffffff,(byte)c.A0);
                            p.WriteU16((c.T4 + 38) & 0xffffffff,(ushort)c.A3);
                            p.WriteU16((c.T4 + 50) & 0xffffffff,0);
                            p.WriteU16((c.T4 + 10) & 0xffffffff,(ushort)c.A2);
                            c.T4 = p.ReadU32((c.T4) & 0xffffffff);
                            c.T5 = (c.T5 + 8) & 0xffffffff;
                        }
                    } while (c.T4 != 0);
                }
                // Only on the success path, stores 0x130 to the global word beside the index word.
                c.V0 = 0x130;
                c.At = 0x80090000;
                p.WriteU32(c.At + 0x7410,c.V0);
            }
            // Restores the saved registers and pops the frame on both paths.
            c.RA = p.ReadU32((c.SP + 88) & 0xffffffff);
            c.S1 = p.ReadU32((c.SP + 84) & 0xffffffff);
            c.S0 = p.ReadU32((c.SP + 80) & 0xffffffff);
            c.SP = c.SP + 96;
    }
        /// <summary>
        /// Positions the record in A0 from the structure Q that its first word points to. Bits of
        /// the record's byte 43 enable extra steps: 8 advances Q's positions, 32 adds X and Y
        /// rotation, and 16 applies a scale. The four projected screen words land at record offsets
        /// 8, 20, 32 and 44.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_UnkPrimHelper(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            // Opens a 0x90-byte frame holding a matrix buffer at SP+88, a three-word vector at
            // SP+40, four 8-byte vertices at SP+56 to 87, an angle copy at SP+120, and the saved
            // registers at SP+128 to 143.
            c.SP -= 0x90;
            p.WriteU32(c.SP + 128,c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 140,c.RA);
            p.WriteU32(c.SP + 136,c.S2);
            p.WriteU32(c.SP + 132,c.S1);
            c.A1 = 0x801a0000;
            c.A1 = (c.A1 - 0x578) & 0xffffffff;
            // Copies eight bytes from a fixed global into SP+120 using left and right partial-word
            // loads and stores, which work at any alignment. This copy is the first argument to
            // the rotation build.
            c.V0 = p.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = p.ReadWordRight(c.V0, c.A1);
            c.V1 = p.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = p.ReadWordRight(c.V1, c.A1 + 4);
            p.WriteWordLeft(c.SP + 123,c.V0);
            p.WriteWordRight(c.SP + 120,c.V0);
            p.WriteWordLeft(c.SP + 127,c.V1);
            p.WriteWordRight(c.SP + 124,c.V1);
            c.V0 = p.ReadU8((c.S0 + 43) & 0xffffffff);
            c.V0 = (c.V0 & 8) & 0xffffffff;
            c.A1 = (c.SP + 120) & 0xffffffff;
            // Bit 8 treats Q's halfwords at +20 and +22 as the high and low halves of one 32-bit
            // value and adds Q's word at +12 to it. It then adds Q's word at +16 to Q's word at
            // +8. With +20 = 5, +22 = 0x8000 and +12 = 0x18000, the sum 0x58000 + 0x18000 leaves
            // +20 = 7 and +22 = 0.
            if (c.V0 != 0) {
                c.V0 = p.ReadU32((c.S0) & 0xffffffff);
                c.V0 = p.ReadU16((c.V0 + 20) & 0xffffffff);
                p.WriteU16((c.SP + 18) & 0xffffffff,(ushort)c.V0);
                c.V0 = p.ReadU32((c.S0) & 0xffffffff);
                c.V0 = p.ReadU16((c.V0 + 22) & 0xffffffff);
                p.WriteU16((c.SP + 16) & 0xffffffff,(ushort)c.V0);
                c.V1 = p.ReadU32((c.S0) & 0xffffffff);
                c.V0 = p.ReadU32((c.SP + 16) & 0xffffffff);
                c.V1 = p.ReadU32((c.V1 + 12) & 0xffffffff);
                c.V0 = (c.V0 + c.V1) & 0xffffffff;
                p.WriteU32((c.SP + 16) & 0xffffffff,c.V0);
                c.V1 = p.ReadU32((c.S0) & 0xffffffff);
                c.V0 = p.ReadU16((c.SP + 18) & 0xffffffff);
                p.WriteU16((c.V1 + 20) & 0xffffffff,(ushort)c.V0);
                c.V1 = p.ReadU32((c.S0) & 0xffffffff);
                c.V0 = p.ReadU16((c.SP + 16) & 0xffffffff);
                p.WriteU16((c.V1 + 22) & 0xffffffff,(ushort)c.V0);
                c.V1 = p.ReadU32((c.S0) & 0xffffffff);
                c.V0 = p.ReadU32((c.V1 + 8) & 0xffffffff);
                c.A0 = p.ReadU32((c.V1 + 16) & 0xffffffff);
                c.V0 = (c.V0 + c.A0) & 0xffffffff;
                p.WriteU32((c.V1 + 8) & 0xffffffff,c.V0);
            }
            c.V0 = p.ReadU32((c.S0) & 0xffffffff);
            c.A0 = c.A1;
            // Copies Q's byte 42 into all three bytes of the groups at 4, 16, 28 and 40. The
            // halfword write sets the first two bytes at once, so 0x60 becomes 0x6060.
            c.V1 = p.ReadU8((c.V0 + 42) & 0xffffffff);
            c.S1 = (c.SP + 88) & 0xffffffff;
            c.V0 = c.V1 << 8;
            c.V0 = (c.V1 | c.V0) & 0xffffffff;
            p.WriteU16((c.S0 + 40) & 0xffffffff,(ushort)c.V0);
            p.WriteU16((c.S0 + 28) & 0xffffffff,(ushort)c.V0);
            p.WriteU16((c.S0 + 16) & 0xffffffff,(ushort)c.V0);
            p.WriteU16((c.S0 + 4) & 0xffffffff,(ushort)c.V0);
            p.WriteU8((c.S0 + 42) & 0xffffffff,(byte)c.V1);
            p.WriteU8((c.S0 + 30) & 0xffffffff,(byte)c.V1);
            p.WriteU8((c.S0 + 18) & 0xffffffff,(byte)c.V1);
            p.WriteU8((c.S0 + 6) & 0xffffffff,(byte)c.V1);
            p.WriteU32((c.SP + 40) & 0xffffffff,0);
            p.WriteU32((c.SP + 44) & 0xffffffff,0);
            c.V0 = p.ReadU32((c.S0) & 0xffffffff);
            c.A1 = c.S1;
            // The vector becomes (0, 0, 1024 minus Q's signed halfword at +24) and serves as the
            // translation; +24 = 200 gives z = 824.
            c.V1 = (uint)(short)p.ReadU16((c.V0 + 24) & 0xffffffff);
            c.V0 = 1024;
            c.V0 = (c.V0 - c.V1) & 0xffffffff;
            p.WriteU32((c.SP + 48) & 0xffffffff,c.V0);
            c.RA = 2149260636;
            // Builds the matrix at S1 from the copied eight bytes. S1 keeps the matrix address for
            // every later matrix call.
            SoTN_main.RotMatrix(c,m);
            c.V0 = p.ReadU8((c.S0 + 43) & 0xffffffff);
            c.V0 = (c.V0 & 32) & 0xffffffff;
            // Bit 32 applies X rotation by Q's +44 and then Y rotation by Q's +46, each
            // sign-extended, before the Z rotation by Q's +26, which always runs.
            if (c.V0 != 0) {
                c.V0 = p.ReadU32((c.S0) & 0xffffffff);
                c.A0 = p.ReadU16((c.V0 + 44) & 0xffffffff);
                c.A1 = c.S1;
                p.WriteU16((c.SP + 32) & 0xffffffff,(ushort)c.A0);
                c.V0 = p.ReadU32((c.S0) & 0xffffffff);
                c.A0 = c.A0 << 16;
                c.V0 = p.ReadU16((c.V0 + 46) & 0xffffffff);
                c.A0 = (uint)((int)c.A0 >> 16);
                p.WriteU16((c.SP + 34) & 0xffffffff,(ushort)c.V0);
                c.RA = 2149260700;
                SoTN_main.RotMatrixX(c,m);
                c.A0 = (uint)(short)p.ReadU16((c.SP + 34) & 0xffffffff);
                c.A1 = c.S1;
                c.RA = 2149260712;
                SoTN_main.RotMatrixY(c,m);
            }
            c.V0 = p.ReadU32((c.S0) & 0xffffffff);
            c.V0 = p.ReadU16((c.V0 + 26) & 0xffffffff);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            p.WriteU16((c.SP + 36) & 0xffffffff,(ushort)c.V0);
            c.RA = 2149260744;
            SoTN_main.RotMatrixZ(c,m);
            c.A0 = c.S1;
            c.S2 = (c.SP + 40) & 0xffffffff;
            c.A1 = c.S2;
            c.RA = 2149260760;
            // The translation is set before the vector is reused. With bit 16 set, the same
            // storage then holds (Q's +32, Q's +34, 4096) as scale factors.
            SoTN_main.TransMatrix(c,m);
            c.V0 = p.ReadU8((c.S0 + 43) & 0xffffffff);
            c.V0 = (c.V0 & 16) & 0xffffffff;
            c.A0 = c.S1;
            if (c.V0 != 0) {
                c.V0 = p.ReadU32((c.S0) & 0xffffffff);
                c.V0 = (uint)(short)p.ReadU16((c.V0 + 32) & 0xffffffff);
                p.WriteU32((c.SP + 40) & 0xffffffff,c.V0);
                c.V0 = p.ReadU32((c.S0) & 0xffffffff);
                c.A1 = c.S2;
                c.V1 = (uint)(short)p.ReadU16((c.V0 + 34) & 0xffffffff);
                c.V0 = 4096;
                p.WriteU32((c.SP + 48) & 0xffffffff,c.V0);
                p.WriteU32((c.SP + 44) & 0xffffffff,c.V1);
                c.RA = 2149260828;
                SoTN_main.ScaleMatrix(c,m);
            }
            // Loads the finished matrix as both rotation and translation, sets the projection
            // distance to 1024, and takes the screen offset from Q's signed +20 and +10.
            c.A0 = c.S1;
            c.RA = 2149260836;
            SoTN_main.SetRotMatrix(c,m);
            c.A0 = c.S1;
            c.RA = 2149260844;
            SoTN_main.SetTransMatrix(c,m);
            c.A0 = 1024;
            c.RA = 2149260852;
            SoTN_main.SetGeomScreen(c,m);
            c.V0 = p.ReadU32((c.S0) & 0xffffffff);
            c.A0 = (uint)(short)p.ReadU16((c.V0 + 20) & 0xffffffff);
            c.A1 = (uint)(short)p.ReadU16((c.V0 + 10) & 0xffffffff);
            c.RA = 2149260876;
            SoTN_main.SetGeomOffset(c,m);
            // Builds the four corners of a rectangle centred on the origin with z = 0, from width
            // w = Q's +28 and height h = Q's +30: (-w/2,-h/2) at SP+56, (w/2,-h/2) at 64,
            // (-w/2,h/2) at 72 and (w/2,h/2) at 80.
            c.V0 = p.ReadU32((c.S0) & 0xffffffff);
            c.V0 = (uint)(short)p.ReadU16((c.V0 + 28) & 0xffffffff);
            c.V0 = (0 - c.V0) & 0xffffffff;
            // Adding the sign bit before the arithmetic shift halves with rounding toward zero, so
            // 9 gives 4 and -9 gives -4, and the corners stay symmetric.
            c.V1 = c.V0 >> 31;
            c.V0 = (c.V0 + c.V1) & 0xffffffff;
            c.V0 = (uint)((int)c.V0 >> 1);
            p.WriteU16((c.SP + 56) & 0xffffffff,(ushort)c.V0);
            c.V0 = p.ReadU32((c.S0) & 0xffffffff);
            c.V0 = (uint)(short)p.ReadU16((c.V0 + 30) & 0xffffffff);
            p.WriteU16((c.SP + 60) & 0xffffffff,0);
            c.V0 = (0 - c.V0) & 0xffffffff;
            c.V1 = c.V0 >> 31;
            c.V0 = (c.V0 + c.V1) & 0xffffffff;
            c.V0 = (uint)((int)c.V0 >> 1);
            p.WriteU16((c.SP + 58) & 0xffffffff,(ushort)c.V0);
            c.V0 = p.ReadU32((c.S0) & 0xffffffff);
            c.V0 = p.ReadU16((c.V0 + 28) & 0xffffffff);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = (c.V1 + c.V0) & 0xffffffff;
            c.V1 = (uint)((int)c.V1 >> 1);
            p.WriteU16((c.SP + 64) & 0xffffffff,(ushort)c.V1);
            c.V0 = p.ReadU32((c.S0) & 0xffffffff);
            c.V0 = (uint)(short)p.ReadU16((c.V0 + 30) & 0xffffffff);
            p.WriteU16((c.SP + 68) & 0xffffffff,0);
            c.V0 = (0 - c.V0) & 0xffffffff;
            c.V1 = c.V0 >> 31;
            c.V0 = (c.V0 + c.V1) & 0xffffffff;
            c.V0 = (uint)((int)c.V0 >> 1);
            p.WriteU16((c.SP + 66) & 0xffffffff,(ushort)c.V0);
            c.V0 = p.ReadU32((c.S0) & 0xffffffff);
            c.V0 = (uint)(short)p.ReadU16((c.V0 + 28) & 0xffffffff);
            c.V0 = (0 - c.V0) & 0xffffffff;
            c.V1 = c.V0 >> 31;
            c.V0 = (c.V0 + c.V1) & 0xffffffff;
            c.V0 = (uint)((int)c.V0 >> 1);
            p.WriteU16((c.SP + 72) & 0xffffffff,(ushort)c.V0);
            c.V0 = p.ReadU32((c.S0) & 0xffffffff);
            c.V1 = p.ReadU16((c.V0 + 30) & 0xffffffff);
            p.WriteU16((c.SP + 76) & 0xffffffff,0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = (c.V0 + c.V1) & 0xffffffff;
            c.V0 = (uint)((int)c.V0 >> 1);
            p.WriteU16((c.SP + 74) & 0xffffffff,(ushort)c.V0);
            c.V0 = p.ReadU32((c.S0) & 0xffffffff);
            c.V0 = p.ReadU16((c.V0 + 28) & 0xffffffff);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = (c.V1 + c.V0) & 0xffffffff;
            c.V1 = (uint)((int)c.V1 >> 1);
            p.WriteU16((c.SP + 80) & 0xffffffff,(ushort)c.V1);
            c.V0 = p.ReadU32((c.S0) & 0xffffffff);
            c.V1 = p.ReadU16((c.V0 + 30) & 0xffffffff);
            p.WriteU16((c.SP + 84) & 0xffffffff,0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = (c.V0 + c.V1) & 0xffffffff;
            c.V0 = (uint)((int)c.V0 >> 1);
            p.WriteU16((c.SP + 82) & 0xffffffff,(ushort)c.V0);
            // Each corner's x,y word and z word are written to Gte registers 0 and 1, and Rtps
            // transforms it with the matrix and offset set above. The result read from register 14
            // is stored as one x,y word in the record at 8, 20, 32 and 44, in corner order.
            c.V0 = (c.SP + 56) & 0xffffffff;
            uint xy0 = p.ReadU32((c.V0) & 0xffffffff);
            Gte.Write(0,xy0);
            uint z0 = p.ReadU32((c.V0 + 4) & 0xffffffff);
            Gte.Write(1,z0);
            Gte.Rtps(12,false);
            c.V0 = (c.S0 + 8) & 0xffffffff;
            uint screen0 = Gte.Read(14);
            p.WriteU32((c.V0) & 0xffffffff,screen0);
            c.V0 = (c.SP + 64) & 0xffffffff;
            uint xy1 = p.ReadU32((c.V0) & 0xffffffff);
            Gte.Write(0,xy1);
            uint z1 = p.ReadU32((c.V0 + 4) & 0xffffffff);
            Gte.Write(1,z1);
            Gte.Rtps(12,false);
            c.V0 = (c.S0 + 20) & 0xffffffff;
            uint screen1 = Gte.Read(14);
            p.WriteU32((c.V0) & 0xffffffff,screen1);
            c.V0 = (c.SP + 72) & 0xffffffff;
            uint xy2 = p.ReadU32((c.V0) & 0xffffffff);
            Gte.Write(0,xy2);
            uint z2 = p.ReadU32((c.V0 + 4) & 0xffffffff);
            Gte.Write(1,z2);
            Gte.Rtps(12,false);
            c.V0 = (c.S0 + 32) & 0xffffffff;
            uint screen2 = Gte.Read(14);
            p.WriteU32((c.V0) & 0xffffffff,screen2);
            c.V0 = (c.SP + 80) & 0xffffffff;
            uint xy3 = p.ReadU32((c.V0) & 0xffffffff);
            Gte.Write(0,xy3);
            uint z3 = p.ReadU32((c.V0 + 4) & 0xffffffff);
            Gte.Write(1,z3);
            Gte.Rtps(12,false);
            c.V0 = (c.S0 + 44) & 0xffffffff;
            uint screen3 = Gte.Read(14);
            p.WriteU32((c.V0) & 0xffffffff,screen3);
            // Restores S0 to S2 and RA and pops the frame.
            c.RA = p.ReadU32((c.SP + 140) & 0xffffffff);
            c.S2 = p.ReadU32((c.SP + 136) & 0xffffffff);
            c.S1 = p.ReadU32((c.SP + 132) & 0xffffffff);
            c.S0 = p.ReadU32((c.SP + 128) & 0xffffffff);
            c.SP = c.SP + 144;
    }
        /// <summary>
        /// Advances a frame sequence. A0 is a table of 5-byte entries, each a duration byte
        /// followed by two 16-bit little-endian words. A1 is a record whose byte 19 is the entry
        /// index and byte 31 the frames left. Returns 1 after a plain countdown, 0x81 when a new
        /// entry is loaded, and 0 on a 0xFF hold or a restart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_UpdateAnimation(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            // Eight bytes of stack hold a halfword scratch that splits the second word into its
            // two bytes.
            c.SP -= 0x8;
            c.T0 = c.A0;
            c.A3 = c.A1;
            c.V0 = p.ReadU8((c.A3 + 19) & 0xffffffff);
            c.A2 = 0;
            // The entry offset is index*5 truncated to a byte, so index 52 gives 260 & 255 = 4.
            c.V1 = c.V0 << 2;
            c.V1 = (c.V1 + c.V0) & 0xffffffff;
            c.V1 = (c.V1 & 255) & 0xffffffff;
            c.V0 = p.ReadU8((c.A3 + 31) & 0xffffffff);
            c.A1 = (c.T0 + c.V1) & 0xffffffff;
            // A new entry is read only when the countdown is zero; otherwise control goes straight
            // to the decrement.
            if (c.V0 == 0) {
                c.V1 = p.ReadU8((c.A1) & 0xffffffff);
                c.V0 = 0xff;
                // A zero duration marks the end. The index resets, entry 0 is loaded with its own
                // duration and no decrement, and the index becomes 1.
                if (c.V1 == 0) {
                    p.WriteU8((c.A3 + 19) & 0xffffffff,0);
                    p.WriteU8((c.A3 + 31) & 0xffffffff,0);
                    c.V0 = p.ReadU8((c.T0) & 0xffffffff);
                    p.WriteU8((c.A3 + 31) & 0xffffffff,(byte)c.V0);
                    c.V0 = 0;
                    c.A1 = p.ReadU8((c.T0 + 4) & 0xffffffff);
                    c.A0 = p.ReadU8((c.T0 + 1) & 0xffffffff);
                    c.A2 = p.ReadU8((c.T0 + 3) & 0xffffffff);
                    c.V1 = p.ReadU8((c.T0 + 2) & 0xffffffff);
                    // With base B from bytes 1-2, du from byte 3 and dv from byte 4, the halfwords
                    // become +12 = B, +24 = B + du, +36 = B + dv*256 and +48 = B + du + dv*256.
                    // Bytes 10 20 08 04 give 0x2010, 0x2018, 0x2410 and 0x2418.
                    c.A1 = c.A1 << 8;
                    c.A2 = (c.A2 + c.A1) & 0xffffffff;
                    c.V1 = c.V1 << 8;
                    c.A0 = (c.A0 + c.V1) & 0xffffffff;
                    p.WriteU16((c.SP) & 0xffffffff,(ushort)c.A2);
                    c.A2 = (c.A0 + c.A2) & 0xffffffff;
                    p.WriteU16((c.A3 + 12) & 0xffffffff,(ushort)c.A0);
                    c.V1 = p.ReadU8((c.SP) & 0xffffffff);
                    c.A1 = p.ReadU8((c.A3 + 19) & 0xffffffff);
                    c.V1 = (c.A0 + c.V1) & 0xffffffff;
                    p.WriteU16((c.A3 + 24) & 0xffffffff,(ushort)c.V1);
                    c.V1 = p.ReadU8((c.SP + 1) & 0xffffffff);
                    c.A1 = (c.A1 + 1) & 0xffffffff;
                    p.WriteU16((c.A3 + 48) & 0xffffffff,(ushort)c.A2);
                    p.WriteU8((c.A3 + 19) & 0xffffffff,(byte)c.A1);
                    c.V1 = c.V1 << 8;
                    c.A0 = (c.A0 + c.V1) & 0xffffffff;
                    p.WriteU16((c.A3 + 36) & 0xffffffff,(ushort)c.A0);
                    c.SP = c.SP + 8;
                    return;
                }
                c.A2 = 0x80;
                // A duration of 0xFF holds: nothing changes, not even the countdown.
                if (c.V1 == c.V0) {
                    c.V0 = 0;
                    c.SP = c.SP + 8;
                    return;
                }
                // Any other duration becomes the countdown, the entry's words are applied as
                // above, and the index steps on. A2 = 0x80 marks that an entry was loaded.
                c.V0 = p.ReadU8((c.A1) & 0xffffffff);
                c.A1 = (c.A1 + 1) & 0xffffffff;
                p.WriteU8((c.A3 + 31) & 0xffffffff,(byte)c.V0);
                c.V1 = p.ReadU8((c.A1) & 0xffffffff);
                c.A0 = p.ReadU8((c.A1 + 1) & 0xffffffff);
                c.A1 = (c.A1 + 2) & 0xffffffff;
                c.V0 = p.ReadU8((c.A1 + 1) & 0xffffffff);
                c.A1 = p.ReadU8((c.A1) & 0xffffffff);
                c.V0 = c.V0 << 8;
                c.A1 = (c.A1 + c.V0) & 0xffffffff;
                c.A0 = c.A0 << 8;
                c.V1 = (c.V1 + c.A0) & 0xffffffff;
                p.WriteU16((c.SP) & 0xffffffff,(ushort)c.A1);
                c.A1 = (c.V1 + c.A1) & 0xffffffff;
                p.WriteU16((c.A3 + 12) & 0xffffffff,(ushort)c.V1);
                c.V0 = p.ReadU8((c.SP) & 0xffffffff);
                c.A0 = p.ReadU8((c.A3 + 19) & 0xffffffff);
                c.V0 = (c.V1 + c.V0) & 0xffffffff;
                p.WriteU16((c.A3 + 24) & 0xffffffff,(ushort)c.V0);
                c.V0 = p.ReadU8((c.SP + 1) & 0xffffffff);
                c.A0 = (c.A0 + 1) & 0xffffffff;
                p.WriteU16((c.A3 + 48) & 0xffffffff,(ushort)c.A1);
                p.WriteU8((c.A3 + 19) & 0xffffffff,(byte)c.A0);
                c.V0 = c.V0 << 8;
                c.V1 = (c.V1 + c.V0) & 0xffffffff;
                p.WriteU16((c.A3 + 36) & 0xffffffff,(ushort)c.V1);
            }
            // Decrements the countdown, so a loaded duration of 3 leaves 2. The return is 0x81 or
            // 1.
            c.V0 = (c.A2 | 1) & 0xffffffff;
            c.V1 = p.ReadU8((c.A3 + 31) & 0xffffffff);
            c.V0 = (c.V0 & 255) & 0xffffffff;
            c.V1 = (c.V1 - 1) & 0xffffffff;
            p.WriteU8((c.A3 + 31) & 0xffffffff,(byte)c.V1);
            c.SP = c.SP + 8;
    }
        /// <summary>
        /// Walks from A0 along the next-pointers held in each node's first word. Returns the first
        /// node whose byte at offset 43 is zero, or 0 when A0 is 0 or no node matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_FindFirstUnkPrim(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            if (c.A0 == 0) {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            while (true) {
                Interrupts.Poll(c,m);
                c.V0 = p.ReadU8((c.A0 + 43) & 0xffffffff);
                if (c.V0 == 0) {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = p.ReadU32((c.A0) & 0xffffffff);
                if (c.A0 == 0) break;
                c.V0 = 0;
            }
            c.V0 = 0;
    }
        /// <summary>
        /// Returns the first node that starts a run of consecutive nodes with byte 43 zero, where
        /// the run length is the low byte of A1; otherwise returns 0. A count of 1 behaves like the
        /// single search, and a count of 0 never matches. If the list ends in the middle of a run,
        /// the result is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_FindFirstUnkPrim2(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            if (c.A0 == 0) {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.T0 = (c.A1 & 255) & 0xffffffff;
            while (true) {
                Interrupts.Poll(c,m);
                c.V0 = p.ReadU8((c.A0 + 43) & 0xffffffff);
                c.V1 = 1;
                if (c.V0 == 0) {
                    // A3 remembers where the run starts. The inner loop counts the following nodes
                    // until the count is reached, a nonzero byte 43 breaks the run, or the list
                    // ends.
                    c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
                    c.A3 = c.A0;
                    if (c.V0 != 0) {
                        c.A2 = (c.A1 & 255) & 0xffffffff;
                        do {
                            Interrupts.Poll(c,m);
                            c.A0 = p.ReadU32((c.A0) & 0xffffffff);
                            if (c.A0 == 0) {
                                c.V0 = 0;
                                return;
                            }
                            c.V0 = p.ReadU8((c.A0 + 43) & 0xffffffff);
                            if (c.V0 != 0) break;
                            c.V1 = (c.V1 + 1) & 0xffffffff;
                            c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                        } while (c.V0 != 0);
                    }
                    // After a broken run, the search resumes after the node that broke it, since
                    // A0 still points there. With bytes 43 of 5,0,0,7,0,0,0 and a count of 3, the
                    // run from the second node stops at the 7, and the fifth node is returned.
                    if (c.V1 == c.T0) {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = p.ReadU32((c.A0) & 0xffffffff);
                if (c.A0 == 0) break;
                c.V0 = 0;
            }
            c.V0 = 0;
    }
    }
}
