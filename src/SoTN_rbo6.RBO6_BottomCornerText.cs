/*
 * Draws a short string as a framed box near the bottom of the screen, fills a record's four corner
 * words from a transformed and projected rectangle, steps a frame-table animation, and searches
 * linked lists of records by their byte at +43. The methods run on the emulated CPU context and
 * memory: arguments arrive in A0/A1, results leave in V0, and RA and callee-saved registers are
 * kept in a stack frame carved from SP and restored before return. Records are chained through a
 * 32-bit link at offset 0. The text code and the projection helper both write words at +8, +20,
 * +32 and +44, and the animation step writes halfwords 12 bytes apart from +12, so these layouts
 * share one record shape. Every loop calls Interrupts.Poll once per pass.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Buffers;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Recompiled;

public static partial class SoTN_rbo6 {
    /// <summary>
    /// A0 points to the encoded string and the low byte of A1 (kept in S1) chooses placement. The
    /// string is copied into a 64-byte stack buffer while its width is measured, a dispatched
    /// routine returns an index into an array of 52-byte records, and four fixed records plus one
    /// record per non-zero character are then filled by following the link chain.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_BottomCornerText(CpuContext c, IMemory m) {
        var _m = (PSMemory)m;
        c.SP = c.SP - 96;
        _m.WriteU32(c.SP + 84, c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 16;
        _m.WriteU32(c.SP + 80, c.S0);
        // S0 accumulates the pixel width and T5 counts non-zero characters while copying.
        c.S0 = 0;
        c.T5 = 0;
        // V0 counts from 63 down to -1, so 64 bytes at SP+16 are zeroed; these zeros later read
        // back as 4-pixel gaps.
        c.V0 = 63;
        _m.WriteU32(c.SP + 88, c.RA);
        while (true) {
            Interrupts.Poll(c, m);
            _m.WriteU8(c.A1, 0);
            c.V0 = c.V0 - 1;
            if ((int)c.V0 < 0) {
                break;
            }
            c.A1 = c.A1 + 1;
        }
        c.A1 = c.A1 + 1;
        c.A1 = c.SP + 16;
        c.V0 = 255;
        // Byte 255 escapes the next byte: 255 then 0 ends the string, and 255 then any other byte
        // stores that byte, so 0xFF 0x41 stores 0x41. Ordinary bytes are stored unchanged.
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = _m.ReadU8(c.A0);
            if (c.V1 != c.V0) {
                c.A0 = c.A0 + 1;
            } else {
                c.A0 = c.A0 + 1;
                c.V1 = _m.ReadU8(c.A0);
                if (c.V1 == 0) {
                    c.A0 = c.A0 + 1;
                    break;
                }
                c.A0 = c.A0 + 1;
            }
            _m.WriteU8(c.A1, (byte)c.V1);
            // A zero byte adds 4 to the width without counting as a character; any other byte adds
            // 8 and one to the count. Example: 'A', 0, 'B' gives S0 = 20 and T5 = 2.
            if (c.V1 == 0) {
                c.A1 = c.A1 + 1;
            } else {
                c.A1 = c.A1 + 1;
                c.T5 = c.T5 + 1;
                c.S0 = c.S0 + 8;
                continue;
            }
            c.S0 = c.S0 + 4;
        }
        // The routine whose address is held in a fixed global word is called with A0 = 6 and A1 =
        // character count (as 16 bits) + 4.
        c.A1 = c.T5 & 65535;
        c.A0 = 6;
        c.V0 = 2147745792;
        c.V0 = _m.ReadU32(c.V0 - 14408);
        c.A1 = c.A1 + 4;
        c.RA = 2149253792;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits and saved to a global word; -1 skips all record
        // filling.
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295;
        c.At = 2148073472;
        _m.WriteU32(c.At + 29716, c.V1);
        if (c.V1 == c.V0) {
            c.V0 = c.V1 << 1;
        } else {
            // The index is multiplied by 52 with shifts and adds, ((2v + v) * 4 + v) * 4, so index
            // 3 gives byte offset 156 from the array base added into T4.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.T4 = c.V0 + c.V1;
            // First record: byte +7 becomes 3, and the bytes at +4..+6, +16..+18, +28..+30 and
            // +40..+42 are cleared before the placement flag overrides some of them.
            c.V0 = 3;
            _m.WriteU8(c.T4 + 7, (byte)c.V0);
            c.V0 = c.S1 & 255;
            _m.WriteU8(c.T4 + 40, (byte)0);
            _m.WriteU8(c.T4 + 28, (byte)0);
            _m.WriteU8(c.T4 + 16, (byte)0);
            _m.WriteU8(c.T4 + 4, (byte)0);
            _m.WriteU8(c.T4 + 41, (byte)0);
            _m.WriteU8(c.T4 + 29, (byte)0);
            _m.WriteU8(c.T4 + 17, (byte)0);
            _m.WriteU8(c.T4 + 5, (byte)0);
            _m.WriteU8(c.T4 + 42, (byte)0);
            _m.WriteU8(c.T4 + 30, (byte)0);
            _m.WriteU8(c.T4 + 18, (byte)0);
            // Flag zero sets bytes +5 and +17 to 95; otherwise bytes +6 and +18 become 175. Byte
            // +6 is cleared in both branches first.
            if (c.V0 == 0) {
                _m.WriteU8(c.T4 + 6, (byte)0);
                c.V0 = 95;
                _m.WriteU8(c.T4 + 17, (byte)c.V0);
                _m.WriteU8(c.T4 + 5, (byte)c.V0);
            } else {
                _m.WriteU8(c.T4 + 6, (byte)0);
                c.V0 = 175;
                _m.WriteU8(c.T4 + 18, (byte)c.V0);
                _m.WriteU8(c.T4 + 6, (byte)c.V0);
            }
            c.V0 = c.S1 & 255;
            // Flag zero gives left = 212 - width, so a 16-pixel string starts at 196 and its right
            // end V1 is 212; otherwise left is 7 and the width grows by 4, so the same string ends
            // at 27.
            if (c.V0 == 0) {
                c.T5 = 7;
                c.V0 = 212;
                c.T5 = c.V0 - c.S0;
            } else {
                c.T5 = 7;
                c.S0 = c.S0 + 4;
            }
            // V1 is the right end of the text; T2 = left + 10 and T3 = right + 24 are kept for the
            // fourth record.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32;
            c.T2 = c.T5 + 10;
            c.T3 = c.V1 + 24;
            // The first record's pairs at +8/+10, +20/+22, +32/+34 and +44/+46 become (left, 208),
            // (right + 32, 208), (left, 223) and (right + 32, 223); +38 = 494 and +50 = 17.
            _m.WriteU16(c.T4 + 44, (ushort)c.V0);
            _m.WriteU16(c.T4 + 20, (ushort)c.V0);
            c.V0 = 208;
            _m.WriteU16(c.T4 + 22, (ushort)c.V0);
            _m.WriteU16(c.T4 + 10, (ushort)c.V0);
            c.V0 = 223;
            _m.WriteU16(c.T4 + 46, (ushort)c.V0);
            _m.WriteU16(c.T4 + 34, (ushort)c.V0);
            c.V0 = 494;
            _m.WriteU16(c.T4 + 38, (ushort)c.V0);
            c.V0 = 17;
            c.A1 = 31;
            c.A0 = 407;
            _m.WriteU16(c.T4 + 50, (ushort)c.V0);
            // left - 6, for the second record's +8, is taken before T5 moves to left + 16, the
            // position of the first character.
            c.V0 = c.T5 - 6;
            c.T1 = 203;
            c.T0 = 16;
            c.A2 = 24;
            c.A3 = 495;
            _m.WriteU16(c.T4 + 32, (ushort)c.T5);
            _m.WriteU16(c.T4 + 8, (ushort)c.T5);
            c.T5 = c.T5 + 16;
            // The next record is reached through the 32-bit link at offset 0 of the current one.
            c.T4 = _m.ReadU32(c.T4);
            // The second and third records differ only in +8 (left - 6 versus right + 22) and byte
            // +12 (128 versus 168); both get +10 = 203, +14 = 407, +24/+25 = 16/24, +26 = 31, +38
            // = 495 and +50 = 0.
            c.V1 = c.V1 + 22;
            _m.WriteU16(c.T4 + 8, (ushort)c.V0);
            c.V0 = 128;
            _m.WriteU16(c.T4 + 26, (ushort)c.A1);
            _m.WriteU16(c.T4 + 14, (ushort)c.A0);
            _m.WriteU16(c.T4 + 10, (ushort)c.T1);
            _m.WriteU8(c.T4 + 12, (byte)c.V0);
            _m.WriteU8(c.T4 + 13, (byte)0);
            _m.WriteU8(c.T4 + 24, (byte)c.T0);
            _m.WriteU8(c.T4 + 25, (byte)c.A2);
            _m.WriteU16(c.T4 + 38, (ushort)c.A3);
            _m.WriteU16(c.T4 + 50, (ushort)0);
            c.T4 = _m.ReadU32(c.T4);
            c.V0 = 168;
            _m.WriteU16(c.T4 + 26, (ushort)c.A1);
            _m.WriteU16(c.T4 + 14, (ushort)c.A0);
            _m.WriteU16(c.T4 + 8, (ushort)c.V1);
            _m.WriteU16(c.T4 + 10, (ushort)c.T1);
            _m.WriteU8(c.T4 + 12, (byte)c.V0);
            _m.WriteU8(c.T4 + 13, (byte)0);
            _m.WriteU8(c.T4 + 24, (byte)c.T0);
            _m.WriteU8(c.T4 + 25, (byte)c.A2);
            _m.WriteU16(c.T4 + 38, (ushort)c.A3);
            _m.WriteU16(c.T4 + 50, (ushort)0);
            // Fourth record: byte +7 = 4, pairs (left + 10, 205), (right + 24, 205), (left + 10,
            // 225), (right + 24, 225), and byte pairs 152/2, 156/2, 152/22, 156/22 at +12/+13,
            // +24/+25, +36/+37 and +48/+49.
            c.T4 = _m.ReadU32(c.T4);
            c.V0 = 4;
            _m.WriteU8(c.T4 + 7, (byte)c.V0);
            c.V0 = 205;
            _m.WriteU16(c.T4 + 22, (ushort)c.V0);
            _m.WriteU16(c.T4 + 10, (ushort)c.V0);
            c.V0 = 225;
            _m.WriteU16(c.T4 + 46, (ushort)c.V0);
            _m.WriteU16(c.T4 + 34, (ushort)c.V0);
            c.V0 = 152;
            _m.WriteU8(c.T4 + 36, (byte)c.V0);
            _m.WriteU8(c.T4 + 12, (byte)c.V0);
            c.V0 = 156;
            _m.WriteU8(c.T4 + 48, (byte)c.V0);
            _m.WriteU8(c.T4 + 24, (byte)c.V0);
            c.V0 = 2;
            _m.WriteU8(c.T4 + 25, (byte)c.V0);
            _m.WriteU8(c.T4 + 13, (byte)c.V0);
            c.V0 = 22;
            _m.WriteU16(c.T4 + 26, (ushort)c.A1);
            _m.WriteU16(c.T4 + 14, (ushort)c.A0);
            _m.WriteU16(c.T4 + 32, (ushort)c.T2);
            _m.WriteU16(c.T4 + 8, (ushort)c.T2);
            _m.WriteU16(c.T4 + 44, (ushort)c.T3);
            _m.WriteU16(c.T4 + 20, (ushort)c.T3);
            _m.WriteU8(c.T4 + 49, (byte)c.V0);
            _m.WriteU8(c.T4 + 37, (byte)c.V0);
            _m.WriteU16(c.T4 + 38, (ushort)c.A3);
            _m.WriteU16(c.T4 + 50, (ushort)0);
            c.T4 = _m.ReadU32(c.T4);
            // A zero link here means no per-character records follow, so only the four fixed
            // records are filled.
            if (c.T4 == 0) {
                c.A1 = c.SP + 16;
            } else {
                c.A1 = c.SP + 16;
                c.T1 = 30;
                c.T0 = 406;
                c.A0 = 8;
                c.A3 = 496;
                c.A2 = 212;
                // The loop runs until the link chain ends, not until the text ends; zero bytes
                // (gaps and the cleared tail of the buffer) only move the column by 4 and use no
                // record.
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = _m.ReadU8(c.A1);
                    if (c.V1 == 0) {
                        c.A1 = c.A1 + 1;
                    } else {
                        c.A1 = c.A1 + 1;
                        _m.WriteU16(c.T4 + 8, (ushort)c.T5);
                        // The character picks a cell in a grid of 16 cells per row, 8 pixels each:
                        // low nibble * 8 goes to +12 and high nibble * 8, computed as (c & 240) >>
                        // 1, goes to +13. Example: 0x23 gives 24 and 16.
                        c.V0 = c.V1 & 15;
                        c.V0 = c.V0 << 3;
                        _m.WriteU8(c.T4 + 12, (byte)c.V0);
                        c.V0 = c.V1 & 240;
                        c.V0 = c.V0 >> 1;
                        _m.WriteU16(c.T4 + 26, (ushort)c.T1);
                        _m.WriteU16(c.T4 + 14, (ushort)c.T0);
                        _m.WriteU8(c.T4 + 13, (byte)c.V0);
                        _m.WriteU8(c.T4 + 25, (byte)c.A0);
                        _m.WriteU8(c.T4 + 24, (byte)c.A0);
                        _m.WriteU16(c.T4 + 38, (ushort)c.A3);
                        _m.WriteU16(c.T4 + 50, (ushort)0);
                        _m.WriteU16(c.T4 + 10, (ushort)c.A2);
                        c.T4 = _m.ReadU32(c.T4);
                        // Each drawn character advances the column by 8, the same step used when
                        // measuring, so the characters stay inside the frame computed from the
                        // width.
                        c.T5 = c.T5 + 8;
                        continue;
                    }
                    c.T5 = c.T5 + 4;
                } while (c.T4 != 0);
            }
            // After the records are filled, the global word 4 bytes below the saved result is set
            // to 304.
            c.V0 = 304;
            c.At = 2148073472;
            _m.WriteU32(c.At + 29712, c.V0);
        }
        // The saved registers are restored in both the filled and the -1 case.
        c.RA = _m.ReadU32(c.SP + 88);
        c.S1 = _m.ReadU32(c.SP + 84);
        c.S0 = _m.ReadU32(c.SP + 80);
        c.SP = c.SP + 96;
    }

    /// <summary>
    /// S0 is the record passed in A0, and the word at its offset 0 points to a parameter block P
    /// that supplies every input here. Depending on bits of byte +43, the method adds P's stored
    /// deltas, builds a rotation, translation and optional scale matrix, loads it into the GTE, and
    /// projects the four corners of P's width and height into the record's words at +8, +20, +32
    /// and +44.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_UnkPrimHelper(CpuContext c, IMemory m) {
        var _m = (PSMemory)m;
        c.SP = c.SP - 144;
        _m.WriteU32(c.SP + 128, c.S0);
        c.S0 = c.A0;
        _m.WriteU32(c.SP + 140, c.RA);
        _m.WriteU32(c.SP + 136, c.S2);
        _m.WriteU32(c.SP + 132, c.S1);
        // Eight bytes at a fixed address are copied to SP+120 with left/right word loads and
        // stores, which work at any alignment; this vector is the first argument to RotMatrix.
        c.A1 = 2149187584;
        c.A1 = c.A1 - 12116;
        c.V0 = _m.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = _m.ReadWordRight(c.V0, c.A1);
        c.V1 = _m.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = _m.ReadWordRight(c.V1, c.A1 + 4);
        _m.WriteWordLeft(c.SP + 123, c.V0);
        _m.WriteWordRight(c.SP + 120, c.V0);
        _m.WriteWordLeft(c.SP + 127, c.V1);
        _m.WriteWordRight(c.SP + 124, c.V1);
        c.V0 = _m.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 8;
        if (c.V0 == 0) {
            c.A1 = c.SP + 120;
        } else {
            c.A1 = c.SP + 120;
            // Mask 8 set: P+20 (high half) and P+22 (low half) are joined at SP+16 as one 32-bit
            // value, P+12 is added, and the halves are written back, so a carry crosses between
            // them: 0x0001:0xFFFF plus 1 gives 0x0002:0x0000.
            c.V0 = _m.ReadU32(c.S0);
            c.V0 = _m.ReadU16(c.V0 + 20);
            _m.WriteU16(c.SP + 18, (ushort)c.V0);
            c.V0 = _m.ReadU32(c.S0);
            c.V0 = _m.ReadU16(c.V0 + 22);
            _m.WriteU16(c.SP + 16, (ushort)c.V0);
            c.V1 = _m.ReadU32(c.S0);
            c.V0 = _m.ReadU32(c.SP + 16);
            c.V1 = _m.ReadU32(c.V1 + 12);
            c.V0 = c.V0 + c.V1;
            _m.WriteU32(c.SP + 16, c.V0);
            c.V1 = _m.ReadU32(c.S0);
            c.V0 = _m.ReadU16(c.SP + 18);
            _m.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V1 = _m.ReadU32(c.S0);
            c.V0 = _m.ReadU16(c.SP + 16);
            _m.WriteU16(c.V1 + 22, (ushort)c.V0);
            // P+16 is then added to the whole 32-bit word at P+8.
            c.V1 = _m.ReadU32(c.S0);
            c.V0 = _m.ReadU32(c.V1 + 8);
            c.A0 = _m.ReadU32(c.V1 + 16);
            c.V0 = c.V0 + c.A0;
            _m.WriteU32(c.V1 + 8, c.V0);
        }
        c.V0 = _m.ReadU32(c.S0);
        c.A0 = c.A1;
        // Byte P+42 is replicated into three consecutive bytes of each 12-byte slot: halfword v |
        // v << 8 at +4, +16, +28, +40 and byte v at +6, +18, +30, +42, so 0x80 gives 80 80 80.
        c.V1 = _m.ReadU8(c.V0 + 42);
        c.S1 = c.SP + 88;
        c.V0 = c.V1 << 8;
        c.V0 = c.V1 | c.V0;
        _m.WriteU16(c.S0 + 40, (ushort)c.V0);
        _m.WriteU16(c.S0 + 28, (ushort)c.V0);
        _m.WriteU16(c.S0 + 16, (ushort)c.V0);
        _m.WriteU16(c.S0 + 4, (ushort)c.V0);
        _m.WriteU8(c.S0 + 42, (byte)c.V1);
        _m.WriteU8(c.S0 + 30, (byte)c.V1);
        _m.WriteU8(c.S0 + 18, (byte)c.V1);
        _m.WriteU8(c.S0 + 6, (byte)c.V1);
        // The translation vector at SP+40..+48 is (0, 0, 1024 - P+24), with P+24 sign-extended;
        // P+24 = 200 gives 824.
        _m.WriteU32(c.SP + 40, 0u);
        _m.WriteU32(c.SP + 44, 0u);
        c.V0 = _m.ReadU32(c.S0);
        c.A1 = c.S1;
        c.V1 = (uint)(short)_m.ReadU16(c.V0 + 24);
        c.V0 = 1024;
        c.V0 = c.V0 - c.V1;
        _m.WriteU32(c.SP + 48, c.V0);
        // The matrix is the 32 bytes at SP+88 (S1), and every matrix call below receives that
        // address.
        c.RA = 2149254756;
        SoTN_main.RotMatrix(c, m);
        c.V0 = _m.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 32;
        // Mask 32 adds rotations by the signed halfwords P+44 and P+46 through RotMatrixX and
        // RotMatrixY; P+46 is staged at SP+34 and reloaded sign-extended.
        if (c.V0 != 0) {
            c.V0 = _m.ReadU32(c.S0);
            c.A0 = _m.ReadU16(c.V0 + 44);
            c.A1 = c.S1;
            _m.WriteU16(c.SP + 32, (ushort)c.A0);
            c.V0 = _m.ReadU32(c.S0);
            c.A0 = c.A0 << 16;
            c.V0 = _m.ReadU16(c.V0 + 46);
            c.A0 = (uint)((int)c.A0 >> 16);
            _m.WriteU16(c.SP + 34, (ushort)c.V0);
            c.RA = 2149254820;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)_m.ReadU16(c.SP + 34);
            c.A1 = c.S1;
            c.RA = 2149254832;
            SoTN_main.RotMatrixY(c, m);
        }
        // RotMatrixZ always runs, with the signed halfword at P+26.
        c.V0 = _m.ReadU32(c.S0);
        c.V0 = _m.ReadU16(c.V0 + 26);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        _m.WriteU16(c.SP + 36, (ushort)c.V0);
        c.RA = 2149254864;
        SoTN_main.RotMatrixZ(c, m);
        // TransMatrix gets the matrix in A0 and the vector at SP+40 (S2) in A1.
        c.A0 = c.S1;
        c.S2 = c.SP + 40;
        c.A1 = c.S2;
        c.RA = 2149254880;
        SoTN_main.TransMatrix(c, m);
        // Mask 16 reuses SP+40 as a scale vector (P+32, P+34, 4096), each signed, after
        // TransMatrix has already read the translation.
        c.V0 = _m.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 16;
        if (c.V0 == 0) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.V0 = _m.ReadU32(c.S0);
            c.V0 = (uint)(short)_m.ReadU16(c.V0 + 32);
            _m.WriteU32(c.SP + 40, c.V0);
            c.V0 = _m.ReadU32(c.S0);
            c.A1 = c.S2;
            c.V1 = (uint)(short)_m.ReadU16(c.V0 + 34);
            c.V0 = 4096;
            _m.WriteU32(c.SP + 48, c.V0);
            _m.WriteU32(c.SP + 44, c.V1);
            c.RA = 2149254948;
            SoTN_main.ScaleMatrix(c, m);
        }
        // The finished matrix is loaded as both the GTE rotation and translation, the projection
        // distance is 1024, and the screen offset is the signed pair (P+20, P+10).
        c.A0 = c.S1;
        c.RA = 2149254956;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 2149254964;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 1024;
        c.RA = 2149254972;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = _m.ReadU32(c.S0);
        c.A0 = (uint)(short)_m.ReadU16(c.V0 + 20);
        c.A1 = (uint)(short)_m.ReadU16(c.V0 + 10);
        c.RA = 2149254996;
        SoTN_main.SetGeomOffset(c, m);
        // Four 8-byte vectors (x, y, 0) are built at SP+56, +64, +72 and +80 from the signed width
        // P+28 and height P+30, halved toward zero by adding the sign bit before the arithmetic
        // shift: (-w/2, -h/2), (w/2, -h/2), (-w/2, h/2), (w/2, h/2). With w = 5, -5 gives -2 and 5
        // gives 2.
        c.V0 = _m.ReadU32(c.S0);
        c.V0 = (uint)(short)_m.ReadU16(c.V0 + 28);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU16(c.SP + 56, (ushort)c.V0);
        c.V0 = _m.ReadU32(c.S0);
        c.V0 = (uint)(short)_m.ReadU16(c.V0 + 30);
        _m.WriteU16(c.SP + 60, (ushort)0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU16(c.SP + 58, (ushort)c.V0);
        c.V0 = _m.ReadU32(c.S0);
        c.V0 = _m.ReadU16(c.V0 + 28);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU16(c.SP + 64, (ushort)c.V1);
        c.V0 = _m.ReadU32(c.S0);
        c.V0 = (uint)(short)_m.ReadU16(c.V0 + 30);
        _m.WriteU16(c.SP + 68, (ushort)0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU16(c.SP + 66, (ushort)c.V0);
        c.V0 = _m.ReadU32(c.S0);
        c.V0 = (uint)(short)_m.ReadU16(c.V0 + 28);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU16(c.SP + 72, (ushort)c.V0);
        c.V0 = _m.ReadU32(c.S0);
        c.V1 = _m.ReadU16(c.V0 + 30);
        _m.WriteU16(c.SP + 76, (ushort)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU16(c.SP + 74, (ushort)c.V0);
        c.V0 = _m.ReadU32(c.S0);
        c.V0 = _m.ReadU16(c.V0 + 28);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU16(c.SP + 80, (ushort)c.V1);
        c.V0 = _m.ReadU32(c.S0);
        c.V1 = _m.ReadU16(c.V0 + 30);
        _m.WriteU16(c.SP + 84, (ushort)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU16(c.SP + 82, (ushort)c.V0);
        // Each vector goes into GTE data registers 0 and 1, Rtps transforms and projects it, and
        // register 14, the newest projected screen XY, is stored to S0+8, +20, +32 and +44 in
        // vector order.
        c.V0 = c.SP + 56;
        Gte.Write(0, _m.ReadU32(c.V0));
        Gte.Write(1, _m.ReadU32(c.V0 + 4));
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 8;
        _m.WriteU32(c.V0, Gte.Read(14));
        c.V0 = c.SP + 64;
        Gte.Write(0, _m.ReadU32(c.V0));
        Gte.Write(1, _m.ReadU32(c.V0 + 4));
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 20;
        _m.WriteU32(c.V0, Gte.Read(14));
        c.V0 = c.SP + 72;
        Gte.Write(0, _m.ReadU32(c.V0));
        Gte.Write(1, _m.ReadU32(c.V0 + 4));
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 32;
        _m.WriteU32(c.V0, Gte.Read(14));
        c.V0 = c.SP + 80;
        Gte.Write(0, _m.ReadU32(c.V0));
        Gte.Write(1, _m.ReadU32(c.V0 + 4));
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 44;
        _m.WriteU32(c.V0, Gte.Read(14));
        c.RA = _m.ReadU32(c.SP + 140);
        c.S2 = _m.ReadU32(c.SP + 136);
        c.S1 = _m.ReadU32(c.SP + 132);
        c.S0 = _m.ReadU32(c.SP + 128);
        c.SP = c.SP + 144;
    }

    /// <summary>
    /// A0 is a table of 5-byte entries (a duration byte, then two little-endian 16-bit values), and
    /// A1 is a record whose byte +19 indexes the table and byte +31 counts down the current entry.
    /// V0 returns 1 while counting, 129 when a new entry was applied, and 0 when the table
    /// restarted or a 255 entry was met.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_UpdateAnimation(CpuContext c, IMemory m) {
        var _m = (PSMemory)m;
        c.SP = c.SP - 8;
        c.T0 = c.A0;
        c.A3 = c.A1;
        c.V0 = _m.ReadU8(c.A3 + 19);
        c.A2 = 0;
        // The index times 5 is kept to 8 bits; index 2 gives byte offset 10.
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 & 255;
        c.V0 = _m.ReadU8(c.A3 + 31);
        // A running count is decremented and 1 is returned; the index does not move.
        if (c.V0 != 0) {
            c.A1 = c.T0 + c.V1;
            c.V0 = c.A2 | 1;
            c.V1 = _m.ReadU8(c.A3 + 31);
            c.V0 = c.V0 & 255;
            c.V1 = c.V1 - 1;
            _m.WriteU8(c.A3 + 31, (byte)c.V1);
        } else {
            c.A1 = c.T0 + c.V1;
            c.V1 = _m.ReadU8(c.A1);
            // Duration 0 ends the table: entry 0 is applied, the count becomes entry 0's duration
            // with no decrement this call, the index becomes 1, and 0 is returned.
            if (c.V1 == 0) {
                c.V0 = 255;
                _m.WriteU8(c.A3 + 19, (byte)0);
                _m.WriteU8(c.A3 + 31, (byte)0);
                c.V0 = _m.ReadU8(c.T0);
                _m.WriteU8(c.A3 + 31, (byte)c.V0);
                c.V0 = 0;
                c.A1 = _m.ReadU8(c.T0 + 4);
                c.A0 = _m.ReadU8(c.T0 + 1);
                c.A2 = _m.ReadU8(c.T0 + 3);
                c.V1 = _m.ReadU8(c.T0 + 2);
                // base = e1 | e2 << 8 and delta = e3 | e4 << 8, with delta parked at SP so its
                // bytes can be read separately. Written halfwords: +12 = base, +24 = base + low
                // byte, +36 = base + high byte << 8, +48 = base + delta. Example: base 0x0400,
                // delta 0x2010 give 0x0400, 0x0410, 0x2400 and 0x2410.
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                _m.WriteU16(c.SP, (ushort)c.A2);
                c.A2 = c.A0 + c.A2;
                _m.WriteU16(c.A3 + 12, (ushort)c.A0);
                c.V1 = _m.ReadU8(c.SP);
                c.A1 = _m.ReadU8(c.A3 + 19);
                c.V1 = c.A0 + c.V1;
                _m.WriteU16(c.A3 + 24, (ushort)c.V1);
                c.V1 = _m.ReadU8(c.SP + 1);
                c.A1 = c.A1 + 1;
                _m.WriteU16(c.A3 + 48, (ushort)c.A2);
                _m.WriteU8(c.A3 + 19, (byte)c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                _m.WriteU16(c.A3 + 36, (ushort)c.A0);
            } else {
                c.V0 = 255;
                // Duration 255 holds: nothing is written and 0 is returned.
                if (c.V1 == c.V0) {
                    c.A2 = 128;
                    c.V0 = 0;
                } else {
                    // Any other duration is stored in +31, the entry's two values are applied as
                    // in the restart case, the index advances, and the count is decremented at
                    // once, so a duration of 3 leaves 2; 128 | 1 = 129 is returned.
                    c.A2 = 128;
                    c.V0 = _m.ReadU8(c.A1);
                    c.A1 = c.A1 + 1;
                    _m.WriteU8(c.A3 + 31, (byte)c.V0);
                    c.V1 = _m.ReadU8(c.A1);
                    c.A0 = _m.ReadU8(c.A1 + 1);
                    c.A1 = c.A1 + 2;
                    c.V0 = _m.ReadU8(c.A1 + 1);
                    c.A1 = _m.ReadU8(c.A1);
                    c.V0 = c.V0 << 8;
                    c.A1 = c.A1 + c.V0;
                    c.A0 = c.A0 << 8;
                    c.V1 = c.V1 + c.A0;
                    _m.WriteU16(c.SP, (ushort)c.A1);
                    c.A1 = c.V1 + c.A1;
                    _m.WriteU16(c.A3 + 12, (ushort)c.V1);
                    c.V0 = _m.ReadU8(c.SP);
                    c.A0 = _m.ReadU8(c.A3 + 19);
                    c.V0 = c.V1 + c.V0;
                    _m.WriteU16(c.A3 + 24, (ushort)c.V0);
                    c.V0 = _m.ReadU8(c.SP + 1);
                    c.A0 = c.A0 + 1;
                    _m.WriteU16(c.A3 + 48, (ushort)c.A1);
                    _m.WriteU8(c.A3 + 19, (byte)c.A0);
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 + c.V0;
                    _m.WriteU16(c.A3 + 36, (ushort)c.V1);
                    c.V0 = c.A2 | 1;
                    c.V1 = _m.ReadU8(c.A3 + 31);
                    c.V0 = c.V0 & 255;
                    c.V1 = c.V1 - 1;
                    _m.WriteU8(c.A3 + 31, (byte)c.V1);
                }
            }
        }
        c.SP = c.SP + 8;
    }

    /// <summary>
    /// Follows the links at offset 0 from A0 and returns in V0 the first node whose byte +43 is
    /// zero; a null head, or a list with no such node, returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_FindFirstUnkPrim(CpuContext c, IMemory m) {
        var _m = (PSMemory)m;
        if (c.A0 == 0) {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = _m.ReadU8(c.A0 + 43);
            if (c.V0 == 0) {
                c.V0 = c.A0;
                return;
            }
            c.V0 = c.A0;
            c.A0 = _m.ReadU32(c.A0);
            if (c.A0 == 0) {
                break;
            }
            c.V0 = 0;
        }
        c.V0 = 0;
    }

    /// <summary>
    /// Returns the first node of the first run of A1 &amp; 255 consecutive nodes whose byte +43 is
    /// zero, or 0 if there is none. Example: flags 0, 1, 0, 0, 0 with count 3: the run at node 1
    /// breaks at node 2, the search resumes after node 2, and node 3 is returned. A count of 0
    /// never matches, and a count of 1 gives the same result as RBO6_FindFirstUnkPrim.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_FindFirstUnkPrim2(CpuContext c, IMemory m) {
        var _m = (PSMemory)m;
        if (c.A0 == 0) {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        c.T0 = c.A1 & 255;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = _m.ReadU8(c.A0 + 43);
            if (c.V0 != 0) {
                c.V1 = 1;
            } else {
                c.V1 = 1;
                // With a count of 1 or less, the single free node is already a complete run, so
                // the inner scan is skipped.
                c.V0 = (int)c.V1 < (int)c.T0 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A3 = c.A0;
                } else {
                    c.A3 = c.A0;
                    c.A2 = c.A1 & 255;
                    // The inner scan follows links from the run's start A3 and counts free nodes
                    // in V1; reaching the list end mid-run returns 0 at once, because no later run
                    // can exist.
                    do {
                        Interrupts.Poll(c, m);
                        c.A0 = _m.ReadU32(c.A0);
                        if (c.A0 == 0) {
                            c.V0 = 0;
                            return;
                        }
                        c.V0 = 0;
                        c.V0 = _m.ReadU8(c.A0 + 43);
                        if (c.V0 != 0) {
                            break;
                        }
                        c.V1 = c.V1 + 1;
                        c.V0 = (int)c.V1 < (int)c.A2 ? 1u : 0u;
                    } while (c.V0 != 0);
                }
                // A full run returns its first node; a broken run resumes after the node that
                // broke it, because A0 now points to that node.
                if (c.V1 == c.T0) {
                    c.V0 = c.A3;
                    return;
                }
                c.V0 = c.A3;
            }
            c.A0 = _m.ReadU32(c.A0);
            if (c.A0 == 0) {
                break;
            }
            c.V0 = 0;
        }
        c.V0 = 0;
    }
}
