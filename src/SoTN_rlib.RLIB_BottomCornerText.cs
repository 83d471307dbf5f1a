/*
 * Lays out a short string as a chain of linked entries in a fixed table. The string is unescaped
 * into a 64-byte stack buffer while its width is summed. A routine reached through a stored
 * pointer is then asked for an entry index, and the chain starting at that entry is filled in. The
 * first four entries get fixed values placed from the text width, and each later entry gets one
 * nonzero character's position and its cell in a 16-column grid. The low byte of the second
 * argument chooses between a right-aligned layout ending at 0xD4 and a left one starting at 7.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rlib {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_BottomCornerText(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory) m;
            c.SP -= 0x60;
            memory.WriteU32(c.SP + 0x54, c.S1);
            // S1 keeps the second argument across the call; only its low byte is tested later, and
            // zero selects the right-aligned layout.
            c.S1 = c.A1;
            c.A1 = c.SP + 0x10;
            memory.WriteU32(c.SP + 0x50, c.S0);
            // S0 accumulates the text width and T5 counts the nonzero characters.
            c.S0 = 0;
            c.T5 = 0;
            // V0 counts from 0x3F down to -1, so 64 bytes at SP+0x10 are cleared and the buffer is
            // zero past the copied text.
            c.V0 = 0x3F;
            memory.WriteU32(c.SP + 0x58, c.RA);
            while (true) {
                Interrupts.Poll(c, m);
                memory.WriteU8(c.A1, 0);
                c.V0--;
                if ((int) c.V0 < 0) {
                    break;
                }
                c.A1++;
            }
            c.A1++;
            c.A1 = c.SP + 0x10;
            c.V0 = 0xFF;
            // Copies bytes from the string at A0. 0xFF is an escape: 0xFF then 0 ends the string,
            // and 0xFF then any other byte copies that byte. An unescaped zero is copied rather
            // than ending the string.
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = memory.ReadU8(c.A0);
                if (c.V1 != c.V0) {
                    c.A0++;
                } else {
                    c.A0++;
                    c.V1 = memory.ReadU8(c.A0);
                    if (c.V1 == 0) {
                        c.A0++;
                        break;
                    }
                    c.A0++;
                }
                memory.WriteU8(c.A1, (byte) c.V1);
                // A zero byte adds 4 to the width and is not counted; any other byte adds 8 and is
                // counted. For example, bytes 41 00 42 give width 20 and count 2.
                if (c.V1 == 0) {
                    c.A1++;
                } else {
                    c.A1++;
                    c.T5++;
                    c.S0 += 8;
                    continue;
                }
                c.S0 += 4;
            }
            // A0 = 6 and A1 = count + 4 are passed to the routine whose address is held in the
            // word at 0x8003C7B8. The extra four match the four fixed entries filled before the
            // character entries.
            c.A1 = c.T5 & 0xFFFF;
            c.A0 = 6;
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 14408);
            c.A1 += 4;
            c.RA = 0x801AD950u;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits and stored at 0x80097414. A value of -1
            // skips every entry write below, and 0x80097410 is then left unchanged.
            c.V0 = c.V0 << 16;
            c.V1 = (uint) ((int) c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            c.At = 0x80090000u;
            memory.WriteU32(c.At + 0x7414, c.V1);
            if (c.V1 == c.V0) {
                c.V0 = c.V1 << 1;
            } else {
                // Multiplies the index by 52 as ((i*3)*4+i)*4, so entry i starts at 0x80086FEC +
                // 0x34*i. For example, index 2 gives 0x80087054.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FEC;
                c.T4 = c.V0 + c.V1;
                c.V0 = 0x3;
                memory.WriteU8(c.T4 + 0x7, (byte) c.V0);
                c.V0 = c.S1 & 0xFF;
                memory.WriteU8(c.T4 + 0x28, 0);
                memory.WriteU8(c.T4 + 0x1C, 0);
                memory.WriteU8(c.T4 + 0x10, 0);
                memory.WriteU8(c.T4 + 0x4, 0);
                memory.WriteU8(c.T4 + 0x29, 0);
                memory.WriteU8(c.T4 + 0x1D, 0);
                memory.WriteU8(c.T4 + 0x11, 0);
                memory.WriteU8(c.T4 + 0x5, 0);
                memory.WriteU8(c.T4 + 0x2A, 0);
                memory.WriteU8(c.T4 + 0x1E, 0);
                memory.WriteU8(c.T4 + 0x12, 0);
                // When the low byte is zero, bytes +0x5 and +0x11 get 0x5F; otherwise +0x6 and
                // +0x12 get 0xAF.
                if (c.V0 == 0) {
                    memory.WriteU8(c.T4 + 0x6, 0);
                    c.V0 = 0x5F;
                    memory.WriteU8(c.T4 + 0x11, (byte) c.V0);
                    memory.WriteU8(c.T4 + 0x5, (byte) c.V0);
                } else {
                    memory.WriteU8(c.T4 + 0x6, 0);
                    c.V0 = 0xAF;
                    memory.WriteU8(c.T4 + 0x12, (byte) c.V0);
                    memory.WriteU8(c.T4 + 0x6, (byte) c.V0);
                }
                c.V0 = c.S1 & 0xFF;
                // When the low byte is zero, the text is right-aligned with start = 0xD4 - width,
                // so width 20 gives 0xC0. Otherwise the start is 7 and the width grows by 4.
                if (c.V0 == 0) {
                    c.T5 = 0x7;
                    c.V0 = 0xD4;
                    c.T5 = c.V0 - c.S0;
                } else {
                    c.T5 = 0x7;
                    c.S0 += 4;
                }
                // V1 is the end position. The first entry spans from start to end + 0x20 at
                // halfwords +0x8/+0x20 and +0x14/+0x2C, and T2 and T3 keep start + 0xA and end +
                // 0x18 for the fourth entry.
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 0x20;
                c.T2 = c.T5 + 0xA;
                c.T3 = c.V1 + 0x18;
                memory.WriteU16(c.T4 + 0x2C, (ushort) c.V0);
                memory.WriteU16(c.T4 + 0x14, (ushort) c.V0);
                c.V0 = 0xD0;
                memory.WriteU16(c.T4 + 0x16, (ushort) c.V0);
                memory.WriteU16(c.T4 + 0xA, (ushort) c.V0);
                c.V0 = 0xDF;
                memory.WriteU16(c.T4 + 0x2E, (ushort) c.V0);
                memory.WriteU16(c.T4 + 0x22, (ushort) c.V0);
                c.V0 = 0x1EE;
                memory.WriteU16(c.T4 + 0x26, (ushort) c.V0);
                c.V0 = 0x11;
                c.A1 = 0x1F;
                c.A0 = 0x197;
                memory.WriteU16(c.T4 + 0x32, (ushort) c.V0);
                c.V0 = c.T5 - 0x6;
                c.T1 = 0xCB;
                c.T0 = 0x10;
                c.A2 = 0x18;
                c.A3 = 0x1EF;
                memory.WriteU16(c.T4 + 0x20, (ushort) c.T5);
                memory.WriteU16(c.T4 + 0x8, (ushort) c.T5);
                // Character entries begin 0x10 past the start.
                c.T5 = c.T5 + 0x10;
                // Word 0 of each entry links to the next one. The second entry is placed at start
                // - 6 and the third at end + 0x16; apart from byte +0xC, they get the same fields.
                c.T4 = memory.ReadU32(c.T4);
                c.V1 = c.V1 + 0x16;
                memory.WriteU16(c.T4 + 0x8, (ushort) c.V0);
                c.V0 = 0x80;
                memory.WriteU16(c.T4 + 0x1A, (ushort) c.A1);
                memory.WriteU16(c.T4 + 0xE, (ushort) c.A0);
                memory.WriteU16(c.T4 + 0xA, (ushort) c.T1);
                memory.WriteU8(c.T4 + 0xC, (byte) c.V0);
                memory.WriteU8(c.T4 + 0xD, 0);
                memory.WriteU8(c.T4 + 0x18, (byte) c.T0);
                memory.WriteU8(c.T4 + 0x19, (byte) c.A2);
                memory.WriteU16(c.T4 + 0x26, (ushort) c.A3);
                memory.WriteU16(c.T4 + 0x32, 0x0);
                c.T4 = memory.ReadU32(c.T4);
                c.V0 = 0xA8;
                memory.WriteU16(c.T4 + 0x1A, (ushort) c.A1);
                memory.WriteU16(c.T4 + 0xE, (ushort) c.A0);
                memory.WriteU16(c.T4 + 0x8, (ushort) c.V1);
                memory.WriteU16(c.T4 + 0xA, (ushort) c.T1);
                memory.WriteU8(c.T4 + 0xC, (byte) c.V0);
                memory.WriteU8(c.T4 + 0xD, 0);
                memory.WriteU8(c.T4 + 0x18, (byte) c.T0);
                memory.WriteU8(c.T4 + 0x19, (byte) c.A2);
                memory.WriteU16(c.T4 + 0x26, (ushort) c.A3);
                memory.WriteU16(c.T4 + 0x32, 0x0);
                c.T4 = memory.ReadU32(c.T4);
                c.V0 = 0x4;
                memory.WriteU8(c.T4 + 0x7, (byte) c.V0);
                c.V0 = 0xCD;
                memory.WriteU16(c.T4 + 0x16, (ushort) c.V0);
                memory.WriteU16(c.T4 + 0xA, (ushort) c.V0);
                c.V0 = 0xE1;
                memory.WriteU16(c.T4 + 0x2E, (ushort) c.V0);
                memory.WriteU16(c.T4 + 0x22, (ushort) c.V0);
                c.V0 = 0x98;
                memory.WriteU8(c.T4 + 0x24, (byte) c.V0);
                memory.WriteU8(c.T4 + 0xC, (byte) c.V0);
                c.V0 = 0x9C;
                memory.WriteU8(c.T4 + 0x30, (byte) c.V0);
                memory.WriteU8(c.T4 + 0x18, (byte) c.V0);
                c.V0 = 0x2;
                memory.WriteU8(c.T4 + 0x19, (byte) c.V0);
                memory.WriteU8(c.T4 + 0xD, (byte) c.V0);
                c.V0 = 0x16;
                memory.WriteU16(c.T4 + 0x1A, (ushort) c.A1);
                memory.WriteU16(c.T4 + 0xE, (ushort) c.A0);
                memory.WriteU16(c.T4 + 0x20, (ushort) c.T2);
                memory.WriteU16(c.T4 + 0x8, (ushort) c.T2);
                memory.WriteU16(c.T4 + 0x2C, (ushort) c.T3);
                memory.WriteU16(c.T4 + 0x14, (ushort) c.T3);
                memory.WriteU8(c.T4 + 0x31, (byte) c.V0);
                memory.WriteU8(c.T4 + 0x25, (byte) c.V0);
                memory.WriteU16(c.T4 + 0x26, (ushort) c.A3);
                memory.WriteU16(c.T4 + 0x32, 0x0);
                c.T4 = memory.ReadU32(c.T4);
                // A zero link means no entries remain for characters.
                if (c.T4 == 0) {
                    c.A1 = c.SP + 0x10;
                } else {
                    c.A1 = c.SP + 0x10;
                    c.T1 = 0x1E;
                    c.T0 = 0x196;
                    c.A0 = 0x8;
                    c.A3 = 0x1F0;
                    c.A2 = 0xD4;
                    // The loop stops only when the link reaches zero, not at the end of the
                    // buffer. It therefore depends on the list from the call holding one entry per
                    // nonzero character after the four fixed ones.
                    do {
                        Interrupts.Poll(c, m);
                        c.V1 = memory.ReadU8(c.A1);
                        if (c.V1 == 0) {
                            c.A1++;
                        } else {
                            c.A1++;
                            memory.WriteU16(c.T4 + 0x8, (ushort) c.T5);
                            // Each character selects a cell of size 8 in a 16-column grid: the low
                            // nibble times 8 goes to +0xC and the high nibble times 8 to +0xD. For
                            // example, 0x41 gives 0x08 and 0x20.
                            c.V0 = c.V1 & 0xF;
                            c.V0 = c.V0 << 3;
                            memory.WriteU8(c.T4 + 0xC, (byte) c.V0);
                            c.V0 = c.V1 & 0xF0;
                            c.V0 = c.V0 >> 1;
                            memory.WriteU16(c.T4 + 0x1A, (ushort) c.T1);
                            memory.WriteU16(c.T4 + 0xE, (ushort) c.T0);
                            memory.WriteU8(c.T4 + 0xD, (byte) c.V0);
                            memory.WriteU8(c.T4 + 0x19, (byte) c.A0);
                            memory.WriteU8(c.T4 + 0x18, (byte) c.A0);
                            memory.WriteU16(c.T4 + 0x26, (ushort) c.A3);
                            memory.WriteU16(c.T4 + 0x32, 0x0);
                            memory.WriteU16(c.T4 + 0xA, (ushort) c.A2);
                            c.T4 = memory.ReadU32(c.T4);
                            c.T5 = c.T5 + 0x8;
                            continue;
                        }
                        // Zero bytes use no entry and only advance the position by 4, matching the
                        // width sum above.
                        c.T5 = c.T5 + 0x4;
                    } while (c.T4 != 0);
                }
                // 0x130 is stored at 0x80097410 only when an entry index was obtained.
                c.V0 = 0x130;
                c.At = 0x80090000u;
                memory.WriteU32(c.At + 0x7410, c.V0);
            }
            // Restores RA, S1 and S0 and releases the 0x60-byte frame on both paths.
            c.RA = memory.ReadU32(c.SP + 0x58);
            c.S1 = memory.ReadU32(c.SP + 0x54);
            c.S0 = memory.ReadU32(c.SP + 0x50);
            c.SP += 0x60;
            return;
        }

    }
}
