/*
 * Lays out and draws text for screen display, working on MIPS-style registers in CpuContext with
 * arguments in A0-A3 and on the stack. func_us_801B0C40 fetches a 16-row, 6-byte bitmap per
 * character through a function pointer, trims and measures it, packs it into a byte buffer and
 * uploads each finished 16-row line with LoadTPage. func_us_801B0FBC and func_us_801B1064 draw
 * text without that buffer: one copies VRAM cells chosen by each byte's nibbles, the other fills
 * linked primitives with texture offsets. The rest clear a VRAM rectangle behind an optional
 * pre-hook and spread a shape's four points over the endpoints of four linked primitives. Each
 * routine saves the callee-saved registers it uses in its own stack frame and restores them before
 * returning.
 */
namespace Recompiled;

using static Recompiled.Translation.ScriptFunctions_lib;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_lib {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B0C40(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // The caller's A2 is parked at SP+0x20 because A2 is reused as a loop counter and is only
        // needed again for each LoadTPage call.
        c.SP -= 0x58u;
        mem.WriteU32(c.SP + 0x44, c.S5);
        c.S5 = c.A0;
        mem.WriteU32(c.SP + 0x34, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 0x50, c.FP);
        c.FP = c.A3;
        c.A1 = c.S5;
        mem.WriteU32(c.SP + 0x48, c.S6);
        c.S6 = mem.ReadU32(c.SP + 0x68);
        c.A3 = 0;
        mem.WriteU32(c.SP + 0x40, c.S4);
        c.S4 = 0;
        mem.WriteU32(c.SP + 0x54, c.RA);
        mem.WriteU32(c.SP + 0x4C, c.S7);
        mem.WriteU32(c.SP + 0x3C, c.S3);
        mem.WriteU32(c.SP + 0x38, c.S2);
        mem.WriteU32(c.SP + 0x30, c.S0);
        // Zeroes S6*32 bytes, room for two 16-row lines; a stride of 0 or less skips the clear.
        // E.g. S6=64 clears 2048 bytes.
        c.V1 = c.S6 << 5;
        mem.WriteU32(c.SP + 0x20, c.A2);
        if ((int)c.V1 > 0) {
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.A1, 0);
                c.A3 += 1;
                c.V0 = ((int)c.A3 < (int)c.V1) ? (uint)1 : (uint)0;
                if (c.V0 == 0) {
                    break;
                }
                c.A1 += 1;
            }
            c.A1 += 1;
        }
        // S7 stays 16, the row count of a glyph, and is compared against row counters to detect
        // that a test held for all 16 rows.
        c.S7 = 0x10u;
        while (true) {
            Interrupts.Poll(c, m);
            // A byte below 8 at the start of a line is a control byte: the line is uploaded with
            // nothing drawn into it.
            c.V0 = mem.ReadU8(c.S1);
            c.V0 = (c.V0 < 8) ? (uint)1 : (uint)0;
            if (c.V0 != 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.S3 = 0;
                // Per-character loop for one line; S2 is the byte offset of the next glyph within
                // a row and S3 an extra advance that is set to 2 after a space.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU8(c.S1);
                    c.V0 = 0x40u;
                    c.A0 = c.V1 & 0xFFFF;
                    // '@' (0x40) ends the line and is consumed, so the next line starts after it.
                    if (c.A0 == c.V0) {
                        c.S1 += 1;
                        break;
                    }
                    c.S1 += 1;
                    // Lowercase a..z become two-byte codes: subtracting 0x7DE0 and keeping the low
                    // 16 bits turns 0x61 into 0x8281.
                    c.V0 = (c.V1 - 0x61);
                    c.V0 = (c.V0 < 0x1A) ? (uint)1 : (uint)0;
                    if (c.V0 != 0) {
                        c.V0 = (c.V1 - 0x41);
                        c.V1 = (c.V1 - 0x7DE0);
                    } else {
                        // Uppercase A..Z use 0x7DE1 instead, so 0x41 becomes 0x8260.
                        c.V0 = (c.V1 - 0x41);
                        c.V0 &= 0xFFFF;
                        c.V0 = (c.V0 < 0x1A) ? (uint)1 : (uint)0;
                        if (c.V0 != 0) {
                            c.V0 = 0x20u;
                            c.V1 = (c.V1 - 0x7DE1);
                        } else {
                            c.V0 = 0x20u;
                            c.V1 = c.V1 << 8;
                            // A space becomes code 0x8140 with the extra advance; any other byte
                            // is the high half of a two-byte code whose low half is the next
                            // string byte, and a read code of 0x8140 also gets the extra advance.
                            if (c.A0 == c.V0) {
                                c.V1 = 0x8140u;
                                c.S3 = 2;
                            } else {
                                c.V0 = mem.ReadU8(c.S1);
                                c.T2 = 0x8140u;
                                c.V1 = c.V0 | c.V1;
                                c.V0 = c.V1 & 0xFFFF;
                                c.S1 += 1;
                                if (c.V0 == c.T2) {
                                    c.S3 = 2;
                                }
                            }
                        }
                    }
                    c.S0 = c.V1 & 0xFFFF;
                    c.V0 = 0x8168u;
                    // Code 0x8168 additionally skips the two string bytes after it.
                    if (c.S0 != c.V0) {
                        c.A0 = c.S0;
                    } else {
                        c.A0 = c.S0;
                        c.S1 += 2;
                    }
                    // Calls the function whose address is stored at 0x8003C800 with the code in A0
                    // and 1 in A1; its returned pointer (T0) is used as a 16-row by 6-byte bitmap
                    // that the following steps modify in place.
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3800);
                    c.A1 = 1;
                    c.RA = 0x801B0D5C;
                    Dispatcher.Call(c, m, c.V0);
                    c.T0 = c.V0;
                    c.A0 = c.S0;
                    c.T2 = 0x8140u;
                    // Left-trims the bitmap: while every row's first byte is zero, all 16 rows
                    // shift one byte left and their last byte is zeroed. Code 0x8140 skips this so
                    // a space keeps its blank width.
                    while (true) {
                        Interrupts.Poll(c, m);
                        if (c.A0 == c.T2) {
                            c.A3 = 0;
                            break;
                        }
                        c.A3 = 0;
                        c.A1 = c.T0;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU8(c.A1);
                            if (c.V0 != 0) {
                                break;
                            }
                            c.A3 += 1;
                            c.V0 = ((int)c.A3 < 0x10) ? (uint)1 : (uint)0;
                            if (c.V0 == 0) {
                                break;
                            }
                            c.A1 += 6;
                        }
                        if (c.V0 == 0) {
                            c.A1 += 6;
                        }
                        // Fewer than 16 rows were zero in the first byte, so trimming stops.
                        if (c.A3 != c.S7) {
                            c.A3 = 0;
                            break;
                        }
                        c.A3 = 0;
                        c.T1 = 0;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A1 = c.T0 + c.T1;
                            c.A2 = 0;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU8(c.A1 + 0x1);
                                c.A2 += 1;
                                mem.WriteU8(c.A1, (byte)c.V0);
                                c.V0 = ((int)c.A2 < 5) ? (uint)1 : (uint)0;
                                if (c.V0 == 0) {
                                    break;
                                }
                                c.A1 += 1;
                            }
                            c.A1 += 1;
                            mem.WriteU8(c.A1, 0);
                            c.A3 += 1;
                            c.V0 = ((int)c.A3 < 0x10) ? (uint)1 : (uint)0;
                            if (c.V0 == 0) {
                                break;
                            }
                            c.T1 += 6;
                        }
                        c.T1 += 6;
                        c.T2 = 0x8140u;
                    }
                    // Finds A0, the highest byte column (0..5) that is non-zero in any row; a
                    // blank bitmap leaves it 0.
                    c.A3 = 0;
                    c.A0 = 0;
                    c.V1 = 0;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A2 = 0;
                        c.A1 = c.V1;
                        c.V0 = c.A1 + c.A2;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = c.T0 + c.V0;
                            c.V0 = mem.ReadU8(c.V0);
                            if (c.V0 == 0) {
                                c.V0 = ((int)c.A0 < (int)c.A2) ? (uint)1 : (uint)0;
                            } else {
                                c.V0 = ((int)c.A0 < (int)c.A2) ? (uint)1 : (uint)0;
                                if (c.V0 != 0) {
                                    c.A0 = c.A2;
                                }
                            }
                            c.A2 += 1;
                            c.V0 = ((int)c.A2 < 6) ? (uint)1 : (uint)0;
                            if (c.V0 == 0) {
                                break;
                            }
                            c.V0 = c.A1 + c.A2;
                        }
                        c.V0 = c.A1 + c.A2;
                        c.A3 += 1;
                        c.V0 = ((int)c.A3 < 0x10) ? (uint)1 : (uint)0;
                        if (c.V0 == 0) {
                            break;
                        }
                        c.V1 += 6;
                    }
                    c.V1 += 6;
                    c.A3 = 0;
                    c.V1 = c.A0;
                    // Tests the high nibble of column A0 in every row; if any row has it set, A3
                    // ends below 16 and the width grows by one.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = c.T0 + c.V1;
                        c.V0 = mem.ReadU8(c.V0);
                        c.V0 &= 0xF0u;
                        if (c.V0 != 0) {
                            break;
                        }
                        c.A3 += 1;
                        c.V0 = ((int)c.A3 < 0x10) ? (uint)1 : (uint)0;
                        if (c.V0 == 0) {
                            break;
                        }
                        c.V1 += 6;
                    }
                    if (c.V0 == 0) {
                        c.V1 += 6;
                    }
                    // Then one column of spacing is added while the width is under 6. E.g. last
                    // used column 3 gives 5 when a high nibble is set there and 4 when none is.
                    if (c.A3 == c.S7) {
                        c.V0 = ((int)c.A0 < 6) ? (uint)1 : (uint)0;
                    } else {
                        c.V0 = ((int)c.A0 < 6) ? (uint)1 : (uint)0;
                        c.A0 += 1;
                        c.V0 = ((int)c.A0 < 6) ? (uint)1 : (uint)0;
                    }
                    if (c.V0 == 0) {
                        c.A3 = 0;
                    } else {
                        c.A3 = 0;
                        c.A0 += 1;
                    }
                    c.A2 = c.S4 << 4;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = c.A3 + c.A2;
                        long product = (long)(int)c.V0 * (int)c.S6;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V1 = mem.ReadU8(c.T0);
                        c.T0 += 1;
                        c.A3 += 1;
                        c.V0 = c.LO;
                        c.V0 = c.S2 + c.V0;
                        c.A1 = c.S5 + c.V0;
                        mem.WriteU8(c.A1, (byte)c.V1);
                        c.A1 += 1;
                        c.V0 = mem.ReadU8(c.T0);
                        c.T0 += 1;
                        mem.WriteU8(c.A1, (byte)c.V0);
                        c.A1 += 1;
                        c.V0 = mem.ReadU8(c.T0);
                        c.T0 += 1;
                        mem.WriteU8(c.A1, (byte)c.V0);
                        c.A1 += 1;
                        c.V0 = mem.ReadU8(c.T0);
                        c.T0 += 1;
                        mem.WriteU8(c.A1, (byte)c.V0);
                        c.A1 += 1;
                        c.V0 = mem.ReadU8(c.T0);
                        c.T0 += 1;
                        mem.WriteU8(c.A1, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.T0);
                        mem.WriteU8(c.A1 + 0x1, (byte)c.V0);
                        c.V0 = ((int)c.A3 < 0x10) ? (uint)1 : (uint)0;
                        if (c.V0 == 0) {
                            break;
                        }
                        c.T0 += 1;
                    }
                    c.T0 += 1;
                    // Advances by width plus extra advance; the line ends once fewer than 6 bytes
                    // remain (S2 >= S6-5) or the next byte is a control byte below 8.
                    c.V0 = c.A0 + c.S3;
                    c.S2 = c.S2 + c.V0;
                    c.V0 = c.S6 - 0x5;
                    c.V0 = ((int)c.S2 < (int)c.V0) ? (uint)1 : (uint)0;
                    if (c.V0 == 0) {
                        c.V0 = c.S6 << 4;
                        break;
                    }
                    c.V0 = c.S6 << 4;
                    c.V0 = mem.ReadU8(c.S1);
                    c.V0 = (c.V0 < 8) ? (uint)1 : (uint)0;
                    if (c.V0 != 0) {
                        c.S3 = 0;
                        break;
                    }
                    c.S3 = 0;
                }
            }
            // Uploads line S4 from S5 + S4*S6*16 with tp 0 and abr 0, x from the saved A2, and y
            // (FP), width S6*2 (two 4-bit pixels per byte) and height 16 passed on the stack at
            // SP+0x10..0x18.
            c.V0 = c.S6 << 4;
            long offset = (long)(int)c.S4 * (int)c.V0;
            c.LO = (uint)offset;
            c.HI = (uint)(offset >> 32);
            c.A1 = 0;
            c.V0 = c.S6 << 1;
            c.A3 = mem.ReadU32(c.SP + 0x20);
            c.A2 = 0;
            mem.WriteU32(c.SP + 0x10, c.FP);
            mem.WriteU32(c.SP + 0x10 + 0x4, c.V0);
            mem.WriteU32(c.SP + 0x18, c.S7);
            c.A0 = c.LO;
            c.A0 = c.S5 + c.A0;
            c.RA = 0x801B0F5C;
            SoTN_main.LoadTPage(c, m);
            // A zero byte ends the string. Otherwise the next line is 16 lower; a control byte
            // below 8 is skipped, while a byte of 8 or more, left when the line ran out of width,
            // starts the next line.
            c.V0 = mem.ReadU8(c.S1);
            if (c.V0 == 0) {
                c.S4 += 1;
                break;
            }
            c.S4 += 1;
            c.V0 = (c.V0 < 8) ? (uint)1 : (uint)0;
            if (c.V0 == 0) {
                c.FP = c.FP + 0x10;
            } else {
                c.FP = c.FP + 0x10;
                c.S1 += 1;
            }
        }
        c.V0 = c.S6 << 5;
        c.V0 = c.S5 + c.V0;
        c.RA = mem.ReadU32(c.SP + 0x54);
        c.FP = mem.ReadU32(c.SP + 0x50);
        c.S7 = mem.ReadU32(c.SP + 0x4C);
        c.S6 = mem.ReadU32(c.SP + 0x48);
        c.S5 = mem.ReadU32(c.SP + 0x44);
        c.S4 = mem.ReadU32(c.SP + 0x40);
        c.S3 = mem.ReadU32(c.SP + 0x3C);
        c.S2 = mem.ReadU32(c.SP + 0x38);
        c.S1 = mem.ReadU32(c.SP + 0x34);
        c.S0 = mem.ReadU32(c.SP + 0x30);
        c.SP += 0x58;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B0FBC(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x28;
        mem.WriteU32(c.SP + 0x1C, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.S0);
        c.S0 = c.A1;
        mem.WriteU32(c.SP + 0x20, c.S2);
        c.S2 = c.A2;
        mem.WriteU32(c.SP + 0x24, c.RA);
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.S1);
            c.A0 = c.V1 & 0xFF;
            if (c.A0 == 0) {
                c.S1 += 1;
                break;
            }
            c.S1 += 1;
            c.V0 = 0x20u;
            // A space copies nothing and moves x by 1, half a cell.
            if (c.A0 == c.V0) {
                c.V0 = c.V1 & 0xF;
                c.S0 = c.S0 + 0x1;
                continue;
            }
            // The rect at SP+0x10 holds x, y, w=2, h=8 as halfwords. E.g. byte 0x41 gives x = 1*2
            // + 0x380 = 0x382 and y = 0x40/2 + 0xF0 = 0x110.
            c.V0 = c.V1 & 0xF;
            c.V1 = c.V1 & 0xF0;
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 0x380u;
            c.V1 = c.V1 + 0xF0u;
            mem.WriteU16(c.SP + 0x10, (ushort)c.V0);
            c.V0 = 2;
            mem.WriteU16(c.SP + 0x10 + 0x4, (ushort)c.V0);
            c.V0 = 8;
            c.A0 = c.SP + 0x10;
            c.A1 = c.S0 & 0xFFFF;
            c.A2 = c.S2 & 0xFFFF;
            mem.WriteU16(c.SP + 0x10 + 0x2, (ushort)c.V1);
            mem.WriteU16(c.SP + 0x10 + 0x6, (ushort)c.V0);
            c.RA = 0x801B1040;
            // MoveImage copies that rect to the current (x, y), after which x advances 2.
            SoTN_main.MoveImage(c, m);
            c.S0 += 2;
        }
        c.RA = mem.ReadU32(c.SP + 0x24);
        c.S2 = mem.ReadU32(c.SP + 0x20);
        c.S1 = mem.ReadU32(c.SP + 0x1C);
        c.S0 = mem.ReadU32(c.SP + 0x18);
        c.SP += 0x28;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B1064(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x40;
        c.T5 = mem.ReadU16(c.SP + 0x50);
        c.T1 = c.SP;
        // Zeroes the 64-byte stack buffer SP..SP+63 that receives the decoded bytes.
        c.T2 = 0;
        c.V0 = 63;
        while (true) {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.T1, 0);
            c.V0 -= 1;
            if ((int)c.V0 < 0) {
                break;
            }
            c.T1 += 1;
        }
        c.T1 = c.SP;
        c.V0 = 0xFFu;
        // Decodes the string: 0xFF 0x00 ends it, 0xFF followed by any other byte stores that byte,
        // and every other byte, bare 0x00 included, is stored as is. T2 counts stored bytes; e.g.
        // 41 FF 05 FF 00 stores 41 05 with T2=2.
        while (true) {
            Interrupts.Poll(c, m);
            c.T0 = mem.ReadU8(c.A3);
            if (c.T0 != c.V0) {
                c.A3 += 1;
            } else {
                c.A3 += 1;
                c.T0 = mem.ReadU8(c.A3);
                if (c.T0 == 0) {
                    c.A3 += 1;
                    break;
                }
                c.A3 += 1;
            }
            mem.WriteU8(c.T1, (byte)c.T0);
            c.T1 += 1;
            c.T2 = c.T2 + 0x1;
        }
        c.V0 = c.T2 & 0xFFFF;
        c.T1 = c.SP;
        // With nothing stored, the chain is untouched and A0 is returned as passed.
        if (c.V0 != 0) {
            c.T4 = 0x49u;
            c.T3 = 0x4Cu;
            c.A3 = 7;
            do {
                Interrupts.Poll(c, m);
                c.T0 = mem.ReadU8(c.T1);
                c.V1 = c.T0 & 0xFF;
                c.T1 += 1;
                // A zero byte is a gap: x moves 4 and no primitive is consumed.
                if (c.V1 == 0) {
                    c.A1 += 4;
                } else {
                    // Texture offsets come from the byte: u = low nibble*8 at +0xC and v = high
                    // nibble*8 at +0xD, so 0x23 gives u 24, v 16. The CLUT goes to +0xE and the
                    // halfword at +0x32 is cleared.
                    c.V0 = c.T0 & 0xF;
                    c.V0 = c.V0 << 3;
                    mem.WriteU8(c.A0 + 0xC, (byte)c.V0);
                    c.V0 = c.T0 & 0xF0;
                    c.V0 = c.V0 >> 1;
                    mem.WriteU16(c.A0 + 0xE, (ushort)c.T5);
                    mem.WriteU8(c.A0 + 0xD, (byte)c.V0);
                    mem.WriteU16(c.A0 + 0x32, 0);
                    // Bytes 0x49, 0x4C, 0x46 and 0x29 are placed 1 further left and byte 7 2
                    // further left before x,y are stored at +8/+0xA.
                    if (c.V1 == c.T4 || c.V1 == c.T3 || c.V1 == 0x46 || c.V1 == 0x29) {
                        c.A1 -= 1;
                    } else if (c.V1 == c.A3) {
                        c.A1 -= 2;
                    }
                    c.V0 = c.T0 & 0xFF;
                    mem.WriteU16(c.A0 + 0x8, (ushort)c.A1);
                    mem.WriteU16(c.A0 + 0xA, (ushort)c.A2);
                    c.A0 = mem.ReadU32(c.A0);
                    // After moving to the linked primitive, x advances 7 for 0x49 and 0x4C, 6 for
                    // 7 and 8 otherwise; e.g. 0x49 at x 100 is drawn at 99 and leaves x at 106.
                    if (c.V0 == c.T4 || c.V0 == c.T3) {
                        c.A1 += 7;
                    } else if (c.V0 == c.A3) {
                        c.A1 += 6;
                    } else {
                        c.A1 += 8;
                    }
                }
                c.T2 -= 1;
                c.V0 = c.T2 & 0xFFFF;
            } while (c.V0 != 0);
        }
        c.V0 = c.A0;
        c.SP += 0x40;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B11A0(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_lib.func_us_801B11A0, c, m)) {
            return;
        }
        func_us_801B11A0_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B11A0_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x20;
        c.A0 = c.A0 << 0x10;
        c.V0 = (uint)((int)c.A0 >> 0x10);
        // Adding 3 to a negative value before the arithmetic shift makes the division truncate
        // toward zero, so -5 gives -1 rather than -2.
        if ((int)c.V0 >= 0) {
            mem.WriteU32(c.SP + 0x18, c.RA);
        } else {
            mem.WriteU32(c.SP + 0x18, c.RA);
            c.V0 = c.V0 + 0x3;
        }
        c.V0 = (uint)((int)c.V0 >> 2);
        mem.WriteU16(c.SP + 0x10, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.A2 & 0xFFFF;
        c.V0 = c.V0 >> 0x2;
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.SP + 0x10 + 0x4, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.A3 + 0x1;
        c.A0 = c.SP + 0x10;
        mem.WriteU16(c.SP + 0x10 + 0x2, (ushort)(c.A1 & 0xFFFF));
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        mem.WriteU16(c.SP + 0x10 + 0x6, (ushort)(c.V0 & 0xFFFF));
        c.RA = 0x801B11F0;
        SoTN_main.ClearImage(c, m);
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.SP += 0x20;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B1200(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU16(c.A1 + 0x8);
        mem.WriteU16(c.A0 + 0x8, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.A1 + 0xA);
        mem.WriteU16(c.A0 + 0xA, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.A1 + 0x14);
        mem.WriteU16(c.A0 + 0x14, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.A1 + 0x16);
        mem.WriteU16(c.A0 + 0x32, 0);
        mem.WriteU16(c.A0 + 0x16, (ushort)(c.V0 & 0xFFFF));
        // Follows the link at offset 0; the fourth primitive's link is not followed.
        c.A0 = mem.ReadU32(c.A0);
        c.V0 = mem.ReadU16(c.A1 + 0x14);
        mem.WriteU16(c.A0 + 0x8, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.A1 + 0x16);
        mem.WriteU16(c.A0 + 0xA, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.A1 + 0x2C);
        mem.WriteU16(c.A0 + 0x14, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.A1 + 0x2E);
        mem.WriteU16(c.A0 + 0x32, 0);
        mem.WriteU16(c.A0 + 0x16, (ushort)(c.V0 & 0xFFFF));
        c.A0 = mem.ReadU32(c.A0);
        c.V0 = mem.ReadU16(c.A1 + 0x8);
        mem.WriteU16(c.A0 + 0x8, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.A1 + 0xA);
        mem.WriteU16(c.A0 + 0xA, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.A1 + 0x20);
        mem.WriteU16(c.A0 + 0x14, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.A1 + 0x22);
        mem.WriteU16(c.A0 + 0x32, 0);
        mem.WriteU16(c.A0 + 0x16, (ushort)(c.V0 & 0xFFFF));
        c.A0 = mem.ReadU32(c.A0);
        c.V0 = mem.ReadU16(c.A1 + 0x20);
        mem.WriteU16(c.A0 + 0x8, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.A1 + 0x22);
        mem.WriteU16(c.A0 + 0xA, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.A1 + 0x2C);
        mem.WriteU16(c.A0 + 0x14, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16(c.A1 + 0x2E);
        mem.WriteU16(c.A0 + 0x32, 0);
        mem.WriteU16(c.A0 + 0x16, (ushort)(c.V0 & 0xFFFF));
    }
}
