/*
 * Builds and animates on-screen entries held in chains that link through the word at offset +0 of
 * each entry. BottomCornerText decodes a text string into a stack buffer and measures it. It gets
 * a starting entry index from an indirect call, then fills four fixed entries and one entry per
 * non-zero character with positions and settings. UnkPrimHelper uses the record that an entry's
 * first word points to: it may advance a position there, builds GTE rotation, translation and
 * scale matrices from it, and projects four corners into the entry. UpdateAnimation steps a
 * countdown and a 5-byte frame table, writing corner halfwords into an object. The two finders
 * walk a chain and treat a zero byte at +0x2B as free; UnkPrimHelper reads bits 0x8, 0x10 and 0x20
 * of that same byte as options.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_rcen {
        /// <summary>
        /// A0 points to the encoded text and the low byte of A1 picks the side: zero aligns the box
        /// to a fixed right edge, non-zero starts it at x = 7. When the indirect call returns -1,
        /// nothing is filled.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void RCEN_BottomCornerText(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // Sets up a 0x60-byte frame: S0, S1 and RA are saved at 0x50..0x58, and
            // SP+0x10..SP+0x4F is the 64-byte text buffer.
            c.SP -= 0x60;
            mem.WriteU32(c.SP + 0x54, c.S1);
            c.S1 = c.A1;
            c.A1 = c.SP + 0x10;
            mem.WriteU32(c.SP + 0x50, c.S0);
            // S0 accumulates the text width in pixels and T5 counts the non-zero characters.
            c.S0 = 0;
            c.T5 = 0;
            // The counter starts at 0x3F and the loop exits only after it goes negative, so 64
            // bytes are zeroed. Bytes past the decoded text later read as zero.
            c.V0 = 0x3F;
            mem.WriteU32(c.SP + 0x58, c.RA);
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.A1, (byte)(0));
                c.V0 += 0xFFFFFFFF;
                if ((int) (c.V0) < 0) {
                    break;
                }
                c.A1 += 1;
            }
            c.A1 += 1;
            c.A1 = c.SP + 0x10;
            c.V0 = 0xFF;
            while (true) {
                Interrupts.Poll(c, m);
                // 0xFF is an escape byte: 0xFF 0x00 ends the text, and 0xFF followed by any other
                // byte stores that byte. Every other byte, plain 0 included, is stored as it is
                // and does not end the copy.
                c.V1 = mem.ReadU8(c.A0);
                if (c.V1 != c.V0) {
                    c.A0 += 1;
                } else {
                    c.A0 += 1;
                    c.V1 = mem.ReadU8(c.A0);
                    if (c.V1 == 0) {
                        c.A0 += 1;
                        break;
                    }
                    c.A0 += 1;
                }
                mem.WriteU8(c.A1, (byte)(c.V1));
                // A zero byte adds 4 to the width. A non-zero byte adds 8 and is counted. Example:
                // stored bytes 0x12 0x00 0x34 give S0 = 20 and T5 = 2.
                if (c.V1 == 0) {
                    c.A1 += 1;
                } else {
                    c.A1 += 1;
                    c.T5 = (c.T5 + 0x1);
                    c.S0 = (c.S0 + 0x8);
                    continue;
                }
                c.S0 = (c.S0 + 0x4);
            }
            // The call gets A0 = 6 and A1 = character count + 4. The four matches the four fixed
            // entries filled below, with one more entry for each non-zero character.
            c.A1 = c.T5 & 0xFFFF;
            c.A0 = 0x6;
            // The routine address is the word at 0x80040000 - 0x3848 = 0x8003C7B8.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 += 0x4;
            c.RA = 0x801AB25C;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits and stored at 0x80097414 even when it is
            // -1. A -1 skips all filling and the 0x130 store.
            c.V0 <<= 16;
            c.V1 = (uint)(((int) c.V0) >> 16);
            c.V0 = 0xFFFFFFFF;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x7414, c.V1);
            if (c.V1 == c.V0) {
                c.V0 = c.V1 << 1;
            } else {
                // This shift-and-add sequence forms 52 times the index: ((2v + v) * 4 + v) * 4. T4
                // = 0x80086FEC + 52v, so index 2 gives 0x80087054.
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FEC;
                c.T4 = c.V0 + c.V1;
                c.V0 = 0x3;
                // First entry: byte 3 goes to +7, and the three-byte groups at +0x4, +0x10, +0x1C
                // and +0x28 are cleared, except +0x6, which each branch below clears.
                mem.WriteU8(c.T4 + 0x7, (byte)(c.V0));
                c.V0 = c.S1 & 0xFF;
                mem.WriteU8(c.T4 + 0x28, (byte)(0));
                mem.WriteU8(c.T4 + 0x1C, (byte)(0));
                mem.WriteU8(c.T4 + 0x10, (byte)(0));
                mem.WriteU8(c.T4 + 0x4, (byte)(0));
                mem.WriteU8(c.T4 + 0x29, (byte)(0));
                mem.WriteU8(c.T4 + 0x1D, (byte)(0));
                mem.WriteU8(c.T4 + 0x11, (byte)(0));
                mem.WriteU8(c.T4 + 0x5, (byte)(0));
                mem.WriteU8(c.T4 + 0x2A, (byte)(0));
                mem.WriteU8(c.T4 + 0x1E, (byte)(0));
                mem.WriteU8(c.T4 + 0x12, (byte)(0));
                // The side flag also picks the accent: with the flag zero, 0x5F goes into +0x5 and
                // +0x11; with it non-zero, 0xAF goes into +0x6 and +0x12.
                if (c.V0 == 0) {
                    mem.WriteU8(c.T4 + 0x6, (byte)(0));
                    c.V0 = 0x5F;
                    mem.WriteU8(c.T4 + 0x11, (byte)(c.V0));
                    mem.WriteU8(c.T4 + 0x5, (byte)(c.V0));
                } else {
                    mem.WriteU8(c.T4 + 0x6, (byte)(0));
                    c.V0 = 0xAF;
                    mem.WriteU8(c.T4 + 0x12, (byte)(c.V0));
                    mem.WriteU8(c.T4 + 0x6, (byte)(c.V0));
                }
                // With the flag zero, left = 0xD4 - width, so left + width is always 0xD4 and the
                // right edge stays at 0xF4. For example, width 20 gives left 0xC0. With the flag
                // non-zero, left is 7 and the width grows by 4, so the right edge is width + 0x2B.
                c.V0 = c.S1 & 0xFF;
                if (c.V0 == 0) {
                    c.T5 = 0x7;
                    c.V0 = 0xD4;
                    c.T5 = c.V0 - c.S0;
                } else {
                    c.T5 = 0x7;
                    c.S0 = c.S0 + 0x4;
                }
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 0x20;
                c.T2 = c.T5 + 0xA;
                c.T3 = c.V1 + 0x18;
                // First entry: halfwords +0x8 and +0x20 get left, and +0x14 and +0x2C get V1 +
                // 0x20. +0xA and +0x16 get 0xD0, +0x22 and +0x2E get 0xDF, then +0x26 = 0x1EE and
                // +0x32 = 0x11.
                mem.WriteU16(c.T4 + 0x2C, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 0x14, (ushort)(c.V0));
                c.V0 = 0xD0;
                mem.WriteU16(c.T4 + 0x16, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 0xA, (ushort)(c.V0));
                c.V0 = 0xDF;
                mem.WriteU16(c.T4 + 0x2E, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 0x22, (ushort)(c.V0));
                c.V0 = 0x1EE;
                mem.WriteU16(c.T4 + 0x26, (ushort)(c.V0));
                c.V0 = 0x11;
                c.A1 = 0x1F;
                c.A0 = 0x197;
                mem.WriteU16(c.T4 + 0x32, (ushort)(c.V0));
                // V0 holds left - 6 for the second entry. Adding 0x10 to T5 makes it the x of the
                // first character.
                c.V0 = c.T5 + 0xFFFFFFFA;
                c.T1 = 0xCB;
                c.T0 = 0x10;
                c.A2 = 0x18;
                c.A3 = 0x1EF;
                mem.WriteU16(c.T4 + 0x20, (ushort)(c.T5));
                mem.WriteU16(c.T4 + 0x8, (ushort)(c.T5));
                c.T5 += 0x10;
                // Each next entry is reached through the word at +0 of the current one. The first
                // four links are followed without a null test, so the chain from the indexed entry
                // is expected to hold at least four entries.
                c.T4 = mem.ReadU32(c.T4);
                c.V1 += 0x16;
                // Second entry: x = left - 6, +0xC = 0x80, and shared values for +0xA, +0xE,
                // +0x18, +0x19, +0x1A, +0x26 and +0x32.
                mem.WriteU16(c.T4 + 0x8, (ushort)(c.V0));
                c.V0 = 0x80;
                mem.WriteU16(c.T4 + 0x1A, (ushort)(c.A1));
                mem.WriteU16(c.T4 + 0xE, (ushort)(c.A0));
                mem.WriteU16(c.T4 + 0xA, (ushort)(c.T1));
                mem.WriteU8(c.T4 + 0xC, (byte)(c.V0));
                mem.WriteU8(c.T4 + 0xD, (byte)(0));
                mem.WriteU8(c.T4 + 0x18, (byte)(c.T0));
                mem.WriteU8(c.T4 + 0x19, (byte)(c.A2));
                mem.WriteU16(c.T4 + 0x26, (ushort)(c.A3));
                mem.WriteU16(c.T4 + 0x32, (ushort)(0));
                // Third entry: same as the second except x = left + width + 0x16 and +0xC = 0xA8.
                // It mirrors the second piece on the right edge.
                c.T4 = mem.ReadU32(c.T4);
                c.V0 = 0xA8;
                mem.WriteU16(c.T4 + 0x1A, (ushort)(c.A1));
                mem.WriteU16(c.T4 + 0xE, (ushort)(c.A0));
                mem.WriteU16(c.T4 + 0x8, (ushort)(c.V1));
                mem.WriteU16(c.T4 + 0xA, (ushort)(c.T1));
                mem.WriteU8(c.T4 + 0xC, (byte)(c.V0));
                mem.WriteU8(c.T4 + 0xD, (byte)(0));
                mem.WriteU8(c.T4 + 0x18, (byte)(c.T0));
                mem.WriteU8(c.T4 + 0x19, (byte)(c.A2));
                mem.WriteU16(c.T4 + 0x26, (ushort)(c.A3));
                mem.WriteU16(c.T4 + 0x32, (ushort)(0));
                // Fourth entry: +7 = 4. It spans x from left + 0xA to left + width + 0x18 and y
                // from 0xCD to 0xE1, with paired byte values 0x98, 0x9C, 0x2 and 0x16.
                c.T4 = mem.ReadU32(c.T4);
                c.V0 = 0x4;
                mem.WriteU8(c.T4 + 0x7, (byte)(c.V0));
                c.V0 = 0xCD;
                mem.WriteU16(c.T4 + 0x16, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 0xA, (ushort)(c.V0));
                c.V0 = 0xE1;
                mem.WriteU16(c.T4 + 0x2E, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 0x22, (ushort)(c.V0));
                c.V0 = 0x98;
                mem.WriteU8(c.T4 + 0x24, (byte)(c.V0));
                mem.WriteU8(c.T4 + 0xC, (byte)(c.V0));
                c.V0 = 0x9C;
                mem.WriteU8(c.T4 + 0x30, (byte)(c.V0));
                mem.WriteU8(c.T4 + 0x18, (byte)(c.V0));
                c.V0 = 0x2;
                mem.WriteU8(c.T4 + 0x19, (byte)(c.V0));
                mem.WriteU8(c.T4 + 0xD, (byte)(c.V0));
                c.V0 = 0x16;
                mem.WriteU16(c.T4 + 0x1A, (ushort)(c.A1));
                mem.WriteU16(c.T4 + 0xE, (ushort)(c.A0));
                mem.WriteU16(c.T4 + 0x20, (ushort)(c.T2));
                mem.WriteU16(c.T4 + 0x8, (ushort)(c.T2));
                mem.WriteU16(c.T4 + 0x2C, (ushort)(c.T3));
                mem.WriteU16(c.T4 + 0x14, (ushort)(c.T3));
                mem.WriteU8(c.T4 + 0x31, (byte)(c.V0));
                mem.WriteU8(c.T4 + 0x25, (byte)(c.V0));
                mem.WriteU16(c.T4 + 0x26, (ushort)(c.A3));
                mem.WriteU16(c.T4 + 0x32, (ushort)(0));
                // Entries from the fifth on take one character each. A null link here skips the
                // glyph loop.
                c.T4 = mem.ReadU32(c.T4);
                if (c.T4 == 0) {
                    c.A1 = c.SP + 0x10;
                } else {
                    c.A1 = c.SP + 0x10;
                    c.T1 = 0x1E;
                    c.T0 = 0x196;
                    c.A0 = 0x8;
                    c.A3 = 0x1F0;
                    c.A2 = 0xD4;
                    // For non-zero byte b, the entry gets x = T5, y = 0xD4, +0xC = (b & 0xF) << 3
                    // and +0xD = (b & 0xF0) >> 1. For example, b = 0x23 gives 0x18 and 0x10. A
                    // zero byte adds 4 to x without using an entry. The loop ends only when the
                    // link it follows is null.
                    do {
                        Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU8(c.A1);
                        if (c.V1 == 0) {
                            c.A1 += 1;
                        } else {
                            c.A1 += 1;
                            mem.WriteU16(c.T4 + 0x8, (ushort)(c.T5));
                            c.V0 = c.V1 & 0xF;
                            c.V0 <<= 3;
                            mem.WriteU8(c.T4 + 0xC, (byte)(c.V0));
                            c.V0 = c.V1 & 0xF0;
                            c.V0 >>= 1;
                            mem.WriteU16(c.T4 + 0x1A, (ushort)(c.T1));
                            mem.WriteU16(c.T4 + 0xE, (ushort)(c.T0));
                            mem.WriteU8(c.T4 + 0xD, (byte)(c.V0));
                            mem.WriteU8(c.T4 + 0x19, (byte)(c.A0));
                            mem.WriteU8(c.T4 + 0x18, (byte)(c.A0));
                            mem.WriteU16(c.T4 + 0x26, (ushort)(c.A3));
                            mem.WriteU16(c.T4 + 0x32, (ushort)(0));
                            mem.WriteU16(c.T4 + 0xA, (ushort)(c.A2));
                            c.T4 = mem.ReadU32(c.T4);
                            c.T5 += 0x8;
                            continue;
                        }
                        c.T5 += 0x4;
                    } while (c.T4 != 0);
                }
                // Stores 0x130 at 0x80097410, but only after a successful fill.
                c.V0 = 0x130;
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x7410, c.V0);
            }
            // Restores the saved registers and releases the frame; the -1 path comes here too.
            c.RA = mem.ReadU32(c.SP + 0x58);
            c.S1 = mem.ReadU32(c.SP + 0x54);
            c.S0 = mem.ReadU32(c.SP + 0x50);
            c.SP += 0x60;
            return;
        }
        /// <summary>
        /// A0 is an entry whose word at +0 points to a parameter record p. The method updates p's
        /// position if asked and builds the GTE state from p. It then writes the screen XY of four
        /// corners into the entry at +0x8, +0x14, +0x20 and +0x2C.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void RCEN_UnkPrimHelper(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // Frame layout: the matrix is at SP+0x58 (0x20 bytes) and the angle vector at SP+0x78.
            // A shared translation/scale vector sits at SP+0x28, and four 8-byte corner vectors at
            // SP+0x38..SP+0x57.
            c.SP -= 0x90;
            mem.WriteU32(c.SP + 0x80, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x8C, c.RA);
            mem.WriteU32(c.SP + 0x88, c.S2);
            mem.WriteU32(c.SP + 0x84, c.S1);
            // Copies 8 bytes from 0x8019A2A4 into SP+0x78 using unaligned left/right word
            // accesses. These bytes are the input to RotMatrix.
            c.A1 = 0x801A0000;
            c.A1 -= 0x5D5C;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 0x3);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 0x7);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 0x4);
            mem.WriteWordLeft(c.SP + 0x7B, c.V0);
            mem.WriteWordRight(c.SP + 0x78, c.V0);
            mem.WriteWordLeft(c.SP + 0x7F, c.V1);
            mem.WriteWordRight(c.SP + 0x7C, c.V1);
            // Bit 0x8 moves the position. p+0x14 becomes the high half and p+0x16 the low half of
            // a 32-bit value, and the signed word at p+0xC is added. For example, 100 and 0x8000
            // plus 0x18000 gives 102 and 0.
            c.V0 = mem.ReadU8(c.S0 + 0x2B);
            c.V0 = c.V0 & 0x8;
            if (c.V0 == 0) {
                c.A1 = c.SP + 0x78;
            } else {
                c.A1 = c.SP + 0x78;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 0x14);
                mem.WriteU16(c.SP + 0x12, (ushort)(c.V0));
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 0x16);
                mem.WriteU16(c.SP + 0x10, (ushort)(c.V0));
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V1 = mem.ReadU32(c.V1 + 0xC);
                c.V0 = (uint) ((int) (c.V0) + (int) (c.V1));
                mem.WriteU32(c.SP + 0x10, c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 0x12);
                mem.WriteU16(c.V1 + 0x14, (ushort)(c.V0));
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 0x10);
                mem.WriteU16(c.V1 + 0x16, (ushort)(c.V0));
                // In the same way, the word at p+0x8 gets p+0x10 added; its high half at p+0xA is
                // the y offset used below.
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.V1 + 0x8);
                c.A0 = mem.ReadU32(c.V1 + 0x10);
                c.V0 = (uint) ((int) (c.V0) + (int) (c.A0));
                mem.WriteU32(c.V1 + 0x8, c.V0);
            }
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = c.A1;
            // The byte at p+0x2A is copied into all three bytes of the groups at +0x4, +0x10,
            // +0x1C and +0x28. For example, 0x40 writes halfword 0x4040 and byte 0x40.
            c.V1 = mem.ReadU8(c.V0 + 0x2A);
            c.S1 = c.SP + 0x58;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16(c.S0 + 0x28, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x1C, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x10, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x4, (ushort)(c.V0));
            mem.WriteU8(c.S0 + 0x2A, (byte)(c.V1));
            mem.WriteU8(c.S0 + 0x1E, (byte)(c.V1));
            mem.WriteU8(c.S0 + 0x12, (byte)(c.V1));
            mem.WriteU8(c.S0 + 0x6, (byte)(c.V1));
            // The translation is (0, 0, 0x400 - p+0x18). When p+0x18 is 0, z equals the 0x400
            // screen distance set below, so projected sizes match the vertex units.
            c.V0 = (uint)(int)0;
            mem.WriteU32(c.SP + 0x28, c.V0);
            c.V0 = (uint)(int)0;
            mem.WriteU32(c.SP + 0x2C, c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint) ((short) mem.ReadU16(c.V0 + 0x18));
            c.V0 = 0x400;
            c.V0 -= c.V1;
            mem.WriteU32(c.SP + 0x30, c.V0);
            // RotMatrix turns the copied angles into the matrix at SP+0x58 (S1), which the calls
            // below modify in place.
            c.RA = 0x801AB620;
            SoTN_main.RotMatrix(c, m);
            c.V0 = mem.ReadU8(c.S0 + 0x2B);
            c.V0 = c.V0 & 0x20;
            // Bit 0x20 adds X and Y rotations by p+0x2C and p+0x2E. The Y angle is read back from
            // its SP+0x22 copy.
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = mem.ReadU16(c.V0 + 0x2C);
                c.A1 = c.S1;
                mem.WriteU16(c.SP + 0x20, (ushort)(c.A0));
                c.V0 = mem.ReadU32(c.S0);
                c.A0 <<= 16;
                c.V0 = mem.ReadU16(c.V0 + 0x2E);
                c.A0 = (uint)(((int) c.A0) >> 16);
                mem.WriteU16(c.SP + 0x22, (ushort)(c.V0));
                c.RA = 0x801AB660;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint) ((short) mem.ReadU16(c.SP + 0x22));
                c.A1 = c.S1;
                c.RA = 0x801AB66C;
                SoTN_main.RotMatrixY(c, m);
            }
            // The Z rotation by p+0x1A is always applied.
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 0x1A);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)(((int) c.A0) >> 16);
            mem.WriteU16(c.SP + 0x24, (ushort)(c.V0));
            c.RA = 0x801AB68C;
            SoTN_main.RotMatrixZ(c, m);
            // TransMatrix copies SP+0x28 into the matrix before the scale branch reuses that
            // vector, so the order matters.
            c.A0 = c.S1;
            c.S2 = c.SP + 0x28;
            c.A1 = c.S2;
            c.RA = 0x801AB69C;
            SoTN_main.TransMatrix(c, m);
            // Bit 0x10 scales x by p+0x20 and y by p+0x22, and z by 0x1000, which is 1.0 in the
            // GTE's 4.12 fixed-point format.
            c.V0 = mem.ReadU8(c.S0 + 0x2B);
            c.V0 = c.V0 & 0x10;
            if (c.V0 == 0) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = (uint) ((short) mem.ReadU16(c.V0 + 0x20));
                mem.WriteU32(c.SP + 0x28, c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = (uint) ((short) mem.ReadU16(c.V0 + 0x22));
                c.V0 = 0x1000;
                mem.WriteU32(c.SP + 0x30, c.V0);
                mem.WriteU32(c.SP + 0x2C, c.V1);
                c.RA = 0x801AB6E0;
                SoTN_main.ScaleMatrix(c, m);
            }
            // Loads the matrix into the GTE and sets the screen distance to 0x400. The offset is
            // (p+0x14, p+0xA), the integer halves updated above, so the corners are centred there.
            c.A0 = c.S1;
            c.RA = 0x801AB6E8;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 0x801AB6F0;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 0x400;
            c.RA = 0x801AB6F8;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = (uint) ((short) mem.ReadU16(c.V0 + 0x14));
            c.A1 = (uint) ((short) mem.ReadU16(c.V0 + 0xA));
            c.RA = 0x801AB710;
            SoTN_main.SetGeomOffset(c, m);
            // Corners are built from w = p+0x1C and h = p+0x1E. Adding the sign bit before the
            // arithmetic shift halves toward zero: w = 5 gives -2 and 2. The order is (-w/2,
            // -h/2), (w/2, -h/2), (-w/2, h/2), (w/2, h/2), all with z = 0.
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint) ((short) mem.ReadU16(c.V0 + 0x1C));
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 += c.V1;
            c.V0 = (uint)(((int) c.V0) >> 1);
            mem.WriteU16(c.SP + 0x38, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint) ((short) mem.ReadU16(c.V0 + 0x1E));
            mem.WriteU16(c.SP + 0x3C, (ushort)(0));
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 += c.V1;
            c.V0 = (uint)(((int) c.V0) >> 1);
            mem.WriteU16(c.SP + 0x3A, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 0x1C);
            c.V0 <<= 16;
            c.V1 = (uint)(((int) c.V0) >> 16);
            c.V0 >>= 31;
            c.V1 += c.V0;
            c.V1 = (uint)(((int) c.V1) >> 1);
            mem.WriteU16(c.SP + 0x40, (ushort)(c.V1));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint) ((short) mem.ReadU16(c.V0 + 0x1E));
            mem.WriteU16(c.SP + 0x44, (ushort)(0));
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 += c.V1;
            c.V0 = (uint)(((int) c.V0) >> 1);
            mem.WriteU16(c.SP + 0x42, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint) ((short) mem.ReadU16(c.V0 + 0x1C));
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 += c.V1;
            c.V0 = (uint)(((int) c.V0) >> 1);
            mem.WriteU16(c.SP + 0x48, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x4C, (ushort)(0));
            c.V1 <<= 16;
            c.V0 = (uint)(((int) c.V1) >> 16);
            c.V1 >>= 31;
            c.V0 += c.V1;
            c.V0 = (uint)(((int) c.V0) >> 1);
            mem.WriteU16(c.SP + 0x4A, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 0x1C);
            c.V0 <<= 16;
            c.V1 = (uint)(((int) c.V0) >> 16);
            c.V0 >>= 31;
            c.V1 += c.V0;
            c.V1 = (uint)(((int) c.V1) >> 1);
            mem.WriteU16(c.SP + 0x50, (ushort)(c.V1));
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x54, (ushort)(0));
            c.V1 <<= 16;
            c.V0 = (uint)(((int) c.V1) >> 16);
            c.V1 >>= 31;
            c.V0 += c.V1;
            c.V0 = (uint)(((int) c.V0) >> 1);
            mem.WriteU16(c.SP + 0x52, (ushort)(c.V0));
            // For each corner, data registers 0 and 1 take x/y and z and RTPS runs. Register 14
            // then holds the projected screen XY, which is stored into the entry at +0x8, +0x14,
            // +0x20 and +0x2C in corner order.
            c.V0 = c.SP + 0x38;
            uint gte_00 = mem.ReadU32(c.V0);
            Gte.Write(0, gte_00);
            uint gte_01 = mem.ReadU32(c.V0 + 4);
            Gte.Write(1, gte_01);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x8;
            uint gte_14_0 = Gte.Read(14);
            mem.WriteU32(c.V0, gte_14_0);
            c.V0 = c.SP + 0x40;
            uint gte_02 = mem.ReadU32(c.V0);
            Gte.Write(0, gte_02);
            uint gte_03 = mem.ReadU32(c.V0 + 4);
            Gte.Write(1, gte_03);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x14;
            uint gte_14_1 = Gte.Read(14);
            mem.WriteU32(c.V0, gte_14_1);
            c.V0 = c.SP + 0x48;
            uint gte_04 = mem.ReadU32(c.V0);
            Gte.Write(0, gte_04);
            uint gte_05 = mem.ReadU32(c.V0 + 4);
            Gte.Write(1, gte_05);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x20;
            uint gte_14_2 = Gte.Read(14);
            mem.WriteU32(c.V0, gte_14_2);
            c.V0 = c.SP + 0x50;
            uint gte_06 = mem.ReadU32(c.V0);
            Gte.Write(0, gte_06);
            uint gte_07 = mem.ReadU32(c.V0 + 4);
            Gte.Write(1, gte_07);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x2C;
            uint gte_14_3 = Gte.Read(14);
            mem.WriteU32(c.V0, gte_14_3);
            // Restores S0-S2 and RA and releases the 0x90 frame.
            c.RA = mem.ReadU32(c.SP + 0x8C);
            c.S2 = mem.ReadU32(c.SP + 0x88);
            c.S1 = mem.ReadU32(c.SP + 0x84);
            c.S0 = mem.ReadU32(c.SP + 0x80);
            c.SP += 0x90;
            return;
        }
        /// <summary>
        /// A0 is a table of 5-byte records: duration, a base halfword, and a size halfword. A1 is
        /// an object whose byte +0x13 is the frame index and +0x1F the countdown. V0 returns 1
        /// while counting down, 0x81 after loading a new frame, and 0 on restart or at an 0xFF end
        /// marker.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void RCEN_UpdateAnimation(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            c.SP -= 0x8;
            c.T0 = c.A0;
            c.A3 = c.A1;
            c.V0 = mem.ReadU8(c.A3 + 0x13);
            c.A2 = (uint)(int)0;
            // The record offset is index * 5 truncated to a byte, so indexes above 51 wrap: index
            // 52 gives offset 4.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint) ((byte) (c.V1));
            c.V0 = mem.ReadU8(c.A3 + 0x1F);
            // While the countdown is non-zero, the method only jumps to the end, where it returns
            // 1 and decrements the countdown.
            if (c.V0 != 0) {
                c.A1 = c.T0 + c.V1;
            } else {
                c.A1 = c.T0 + c.V1;
                c.V1 = mem.ReadU8(c.A1);
                // A record starting with 0 restarts at record 0. The countdown gets table[0], the
                // index becomes 1, and the method returns 0 without decrementing, so frame 0 lasts
                // duration + 1 calls.
                if (c.V1 == 0) {
                    c.V0 = 0xFF;
                    mem.WriteU8(c.A3 + 0x13, (byte)(0));
                    mem.WriteU8(c.A3 + 0x1F, (byte)(0));
                    c.V0 = mem.ReadU8(c.T0);
                    mem.WriteU8(c.A3 + 0x1F, (byte)(c.V0));
                    c.V0 = (uint)(int)0;
                    c.A1 = mem.ReadU8(c.T0 + 0x4);
                    c.A0 = mem.ReadU8(c.T0 + 0x1);
                    c.A2 = mem.ReadU8(c.T0 + 0x3);
                    c.V1 = mem.ReadU8(c.T0 + 0x2);
                    // Base = b1 | b2 << 8 and size = b3 | b4 << 8. Then +0xC = base, +0x18 = base
                    // + low size byte, +0x24 = base + (high size byte << 8), and +0x30 = base +
                    // size. For example, 0x2010 and 0x0C08 give 0x2010, 0x2018, 0x2C10 and 0x2C18.
                    // The adds are 16-bit, so a low-byte carry spills upward.
                    c.A1 <<= 8;
                    c.A2 += c.A1;
                    c.V1 <<= 8;
                    c.A0 += c.V1;
                    // SP+0 is scratch used only to split the size halfword into its two bytes.
                    mem.WriteU16(c.SP + 0x0, (ushort)(c.A2));
                    c.A2 = c.A0 + c.A2;
                    mem.WriteU16(c.A3 + 0xC, (ushort)(c.A0));
                    c.V1 = mem.ReadU8(c.SP + 0x0);
                    c.A1 = mem.ReadU8(c.A3 + 0x13);
                    c.V1 = c.A0 + c.V1;
                    mem.WriteU16(c.A3 + 0x18, (ushort)(c.V1));
                    c.V1 = mem.ReadU8(c.SP + 0x1);
                    c.A1 = c.A1 + 0x1;
                    mem.WriteU16(c.A3 + 0x30, (ushort)(c.A2));
                    mem.WriteU8(c.A3 + 0x13, (byte)(c.A1));
                    c.V1 <<= 8;
                    c.A0 += c.V1;
                    mem.WriteU16(c.A3 + 0x24, (ushort)(c.A0));
                    c.SP += 0x8;
                    return;
                }
                c.V0 = 0xFF;
                // At the 0xFF end marker, nothing is written and the countdown stays 0, so later
                // calls return 0 the same way while the index is unchanged.
                if (c.V1 == c.V0) {
                    c.A2 = (uint)(int)0x80;
                    c.V0 = (uint)(int)0;
                    c.SP += 0x8;
                    return;
                }
                // Normal advance: the countdown comes from the record and corners are written as
                // in the restart path. The index goes up by one, and the code falls through to the
                // shared tail.
                c.A2 = (uint)(int)0x80;
                c.V0 = mem.ReadU8(c.A1);
                c.A1 = c.A1 + 0x1;
                mem.WriteU8(c.A3 + 0x1F, (byte)(c.V0));
                c.V1 = mem.ReadU8(c.A1);
                c.A0 = mem.ReadU8(c.A1 + 0x1);
                c.A1 = c.A1 + 0x2;
                c.V0 = mem.ReadU8(c.A1 + 0x1);
                c.A1 = mem.ReadU8(c.A1);
                c.V0 <<= 8;
                c.A1 += c.V0;
                c.A0 <<= 8;
                c.V1 += c.A0;
                mem.WriteU16(c.SP + 0x0, (ushort)(c.A1));
                c.A1 = c.V1 + c.A1;
                mem.WriteU16(c.A3 + 0xC, (ushort)(c.V1));
                c.V0 = mem.ReadU8(c.SP + 0x0);
                c.A0 = mem.ReadU8(c.A3 + 0x13);
                c.V0 = c.V1 + c.V0;
                mem.WriteU16(c.A3 + 0x18, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.SP + 0x1);
                c.A0 = c.A0 + 0x1;
                mem.WriteU16(c.A3 + 0x30, (ushort)(c.A1));
                mem.WriteU8(c.A3 + 0x13, (byte)(c.A0));
                c.V0 <<= 8;
                c.V1 += c.V0;
                mem.WriteU16(c.A3 + 0x24, (ushort)(c.V1));
            }
            // A2 is 0 on the countdown path and 0x80 after a load, giving 1 or 0x81. The decrement
            // also runs right after a load, so duration 3 lasts 3 calls, and duration 0 becomes
            // 0xFF and lasts 256.
            c.V0 = c.A2 | 0x1;
            c.V1 = mem.ReadU8(c.A3 + 0x1F);
            c.V0 = c.V0 & 0xFF;
            c.V1 = c.V1 - 0x1;
            mem.WriteU8(c.A3 + 0x1F, (byte)(c.V1));
            c.SP += 0x8;
            return;
        }
        /// <summary>
        /// Follows the links at +0 from A0 and returns the first node whose byte at +0x2B is zero.
        /// It returns 0 when A0 is null or no node matches.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void RCEN_FindFirstUnkPrim(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            if (c.A0 == 0) {
                c.V0 = (uint)(int)0;
                return;
            }
            c.V0 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 0x2B);
                if (c.V0 == 0) {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0) {
                    break;
                }
                c.V0 = (uint)(int)0;
            }
            c.V0 = (uint)(int)0;
            return;
        }
        /// <summary>
        /// The low byte of A1 is a run length n. The method returns the first node of the first run
        /// of n consecutive nodes whose +0x2B byte is zero, or 0 if there is none. n = 1 acts like
        /// FindFirstUnkPrim; n = 0 never matches and returns 0 after the walk.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void RCEN_FindFirstUnkPrim2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            if (c.A0 == 0) {
                c.V0 = (uint)(int)0;
                return;
            }
            c.V0 = 0;
            c.T0 = c.A1 & 0xFF;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 0x2B);
                // A node in use cannot start a run, so the walk just moves to the next link.
                if (c.V0 != 0) {
                    c.V1 = 0x1;
                } else {
                    c.V1 = 0x1;
                    // A3 keeps the run start and V1 the run length. Reaching a null link in the
                    // middle of a run returns 0 at once.
                    c.V0 = (int) c.V1 < (int) c.T0 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.A3 = c.A0;
                    } else {
                        c.A3 = c.A0;
                        c.A2 = c.A1 & 0xFF;
                        do {
                            Interrupts.Poll(c, m);
                            c.A0 = mem.ReadU32(c.A0);
                            if (c.A0 == 0) {
                                c.V0 = (uint)(int)0;
                                return;
                            }
                            c.V0 = (uint)(int)0;
                            c.V0 = mem.ReadU8(c.A0 + 0x2B);
                            // A node in use ends the run. The outer step below then moves past
                            // that node.
                            if (c.V0 != 0) {
                                break;
                            }
                            c.V1 = c.V1 + 0x1;
                            c.V0 = (int) c.V1 < (int) c.A2 ? 1u : 0u;
                        } while (c.V0 != 0);
                    }
                    // Example with n = 3 and flags 0, 5, 0, 0, 0: the run at node 0 stops at node
                    // 1 with V1 = 1, and the walk resumes at node 2. Nodes 2-4 bring V1 to 3, so
                    // node 2 is returned.
                    if (c.V1 == c.T0) {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                // Advances along the chain; the end of the chain returns 0.
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0) {
                    break;
                }
                c.V0 = (uint)(int)0;
            }
            c.V0 = (uint)(int)0;
            return;
        }
    }
}
