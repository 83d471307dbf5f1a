/*
 * Lays out records in emulated memory for on-screen drawing, working only through CpuContext
 * registers (arguments in A0/A1, results in V0, stack through SP) and the PSMemory view of memory.
 * BottomCornerText_cen unpacks an escaped string into a stack buffer and measures it. It then
 * obtains a chain of 52-byte records through a function pointer read from memory and fills that
 * chain with a frame and one record per character. UnkPrimHelper_cen builds a rotation,
 * translation and scale matrix from the record that another record's first word points to, then
 * projects four corners with the GTE. UpdateAnimation_cen steps an object through a
 * 5-byte-per-entry frame table. The two finders walk record chains linked through each record's
 * first word and look at the flag byte at +43. Each method moves SP down on entry and back up by
 * the same amount before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_cen
    {
        /// <summary>
        /// A0 points at the encoded string, and the low byte of A1 picks the side: zero
        /// right-aligns the text so it ends at x 212, and non-zero starts it at x 7. The string is
        /// unpacked into a zeroed 64-byte buffer at SP+16 while its width is measured. A record
        /// chain is then requested and filled with four frame records followed by one record per
        /// non-zero character.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BottomCornerText_cen(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // 96-byte frame; S0, S1 and RA are saved because the body reuses them and the call
            // below overwrites RA.
            c.SP = c.SP - 96;
            ps.WriteU32(c.SP + 84, c.S1);
            // S1 keeps the side flag, because A1 is reused from here on as the buffer cursor.
            c.S1 = c.A1;
            c.A1 = c.SP + 16;
            ps.WriteU32(c.SP + 80, c.S0);
            // S0 accumulates the text width in pixels and T5 counts non-zero characters; both
            // start at zero.
            c.S0 = 0;
            c.T5 = 0;
            c.V0 = 63;
            ps.WriteU32(c.SP + 88, c.RA);
            // Clears 64 bytes: V0 runs from 63 down to 0 with one byte written per pass, and the
            // loop leaves when V0 goes negative after the last write.
            do
            {
                Interrupts.Poll(c, m);
                ps.WriteU8(c.A1, (byte)0);
                c.V0 = c.V0 - 1;
                if ((int)c.V0 < 0)
                {
                    break;
                }
                c.A1 = c.A1 + 1;
            } while (true);
            c.A1 = c.A1 + 1;
            c.A1 = c.SP + 16;
            c.V0 = 255;
            // A 255 byte is an escape: the byte after it is stored in its place, and 255 followed
            // by 0 ends the string. The 255 itself is never stored, and a plain 0 byte does not
            // end the string.
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = ps.ReadU8(c.A0);
                if (c.V1 != c.V0)
                {
                    c.A0 = c.A0 + 1;
                }
                else
                {
                    c.A0 = c.A0 + 1;
                    c.V1 = ps.ReadU8(c.A0);
                    if (c.V1 == 0)
                    {
                        c.A0 = c.A0 + 1;
                        break;
                    }
                    else
                    {
                        c.A0 = c.A0 + 1;
                    }
                }
                ps.WriteU8(c.A1, (byte)c.V1);
                // Every non-zero byte adds 8 pixels and is counted in T5, and a zero byte adds 4
                // pixels as a narrow gap. Example: 'A', 0, 'B', 255, 0 gives S0 = 8 + 4 + 8 = 20
                // and T5 = 2.
                if (c.V1 == 0)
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
                c.S0 = c.S0 + 4;
            } while (true);
            // Calls through the pointer stored in memory with A0 = 6 and A1 = non-zero character
            // count plus 4. That matches the four frame records filled below plus one record for
            // each character consumed by the last loop.
            c.A1 = c.T5 & 65535;
            c.A0 = 6;
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 14408);
            c.A1 = c.A1 + 4;
            c.RA = 2149170236;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits and kept in a global word. A result of -1
            // skips all record setup and goes straight to the register restore.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            c.At = 2148073472;
            ps.WriteU32(c.At + 29716, c.V1);
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                // Multiplies the index by 52 with shifts and adds (2v, 3v, 12v, 13v, 52v), so T4
                // addresses that 52-byte entry of a fixed table; for example, index 2 gives offset
                // 104.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.T4 = c.V0 + c.V1;
                c.V0 = 3;
                // The first record gets 3 at +7. The byte triples at 4-6, 16-18, 28-30 and 40-42
                // are cleared, and then the side flag decides which of those bytes become
                // non-zero.
                ps.WriteU8(c.T4 + 7, (byte)c.V0);
                c.V0 = c.S1 & 255;
                ps.WriteU8(c.T4 + 40, (byte)0);
                ps.WriteU8(c.T4 + 28, (byte)0);
                ps.WriteU8(c.T4 + 16, (byte)0);
                ps.WriteU8(c.T4 + 4, (byte)0);
                ps.WriteU8(c.T4 + 41, (byte)0);
                ps.WriteU8(c.T4 + 29, (byte)0);
                ps.WriteU8(c.T4 + 17, (byte)0);
                ps.WriteU8(c.T4 + 5, (byte)0);
                ps.WriteU8(c.T4 + 42, (byte)0);
                ps.WriteU8(c.T4 + 30, (byte)0);
                ps.WriteU8(c.T4 + 18, (byte)0);
                // A zero flag sets +5 and +17 to 95, and a non-zero flag sets +6 and +18 to 175;
                // +6 is cleared in both branches first.
                if (c.V0 == 0)
                {
                    ps.WriteU8(c.T4 + 6, (byte)0);
                    c.V0 = 95;
                    ps.WriteU8(c.T4 + 17, (byte)c.V0);
                    ps.WriteU8(c.T4 + 5, (byte)c.V0);
                }
                else
                {
                    ps.WriteU8(c.T4 + 6, (byte)0);
                    c.V0 = 175;
                    ps.WriteU8(c.T4 + 18, (byte)c.V0);
                    ps.WriteU8(c.T4 + 6, (byte)c.V0);
                }
                c.V0 = c.S1 & 255;
                // T5 becomes the start x. For a zero flag it is 212 minus the width, so the first
                // T5 = 7 there is overwritten. Otherwise it is 7 and the width gains 4. Example:
                // width 20 gives start 192, or start 7 with width 24.
                if (c.V0 == 0)
                {
                    c.T5 = 7;
                    c.V0 = 212;
                    c.T5 = c.V0 - c.S0;
                }
                else
                {
                    c.T5 = 7;
                    c.S0 = c.S0 + 4;
                }
                // V1 is the right edge, start plus width. The first record's corners are (start,
                // 208) at +8/+10, (right+32, 208) at +20/+22, (start, 223) at +32/+34 and
                // (right+32, 223) at +44/+46. T2 = start+10 and T3 = right+24 are kept for the
                // fourth record.
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 32;
                c.T2 = c.T5 + 10;
                c.T3 = c.V1 + 24;
                ps.WriteU16(c.T4 + 44, (ushort)c.V0);
                ps.WriteU16(c.T4 + 20, (ushort)c.V0);
                c.V0 = 208;
                ps.WriteU16(c.T4 + 22, (ushort)c.V0);
                ps.WriteU16(c.T4 + 10, (ushort)c.V0);
                c.V0 = 223;
                ps.WriteU16(c.T4 + 46, (ushort)c.V0);
                ps.WriteU16(c.T4 + 34, (ushort)c.V0);
                c.V0 = 494;
                ps.WriteU16(c.T4 + 38, (ushort)c.V0);
                c.V0 = 17;
                c.A1 = 31;
                c.A0 = 407;
                ps.WriteU16(c.T4 + 50, (ushort)c.V0);
                c.V0 = c.T5 - 6;
                c.T1 = 203;
                c.T0 = 16;
                c.A2 = 24;
                c.A3 = 495;
                ps.WriteU16(c.T4 + 32, (ushort)c.T5);
                ps.WriteU16(c.T4 + 8, (ushort)c.T5);
                // T5 moves to start+16, the x of the first character record used by the last loop.
                c.T5 = c.T5 + 16;
                // Follows the first-word link to the next record. The next two records get
                // identical values at +10, +14, +24, +25, +26, +38 and +50, and differ only in x
                // (+8) and the byte at +12.
                c.T4 = ps.ReadU32(c.T4);
                c.V1 = c.V1 + 22;
                // The second record sits 6 pixels left of the start, with 128 at +12.
                ps.WriteU16(c.T4 + 8, (ushort)c.V0);
                c.V0 = 128;
                ps.WriteU16(c.T4 + 26, (ushort)c.A1);
                ps.WriteU16(c.T4 + 14, (ushort)c.A0);
                ps.WriteU16(c.T4 + 10, (ushort)c.T1);
                ps.WriteU8(c.T4 + 12, (byte)c.V0);
                ps.WriteU8(c.T4 + 13, (byte)0);
                ps.WriteU8(c.T4 + 24, (byte)c.T0);
                ps.WriteU8(c.T4 + 25, (byte)c.A2);
                ps.WriteU16(c.T4 + 38, (ushort)c.A3);
                ps.WriteU16(c.T4 + 50, (ushort)0);
                // The third record sits at the right edge plus 22, with 168 at +12.
                c.T4 = ps.ReadU32(c.T4);
                c.V0 = 168;
                ps.WriteU16(c.T4 + 26, (ushort)c.A1);
                ps.WriteU16(c.T4 + 14, (ushort)c.A0);
                ps.WriteU16(c.T4 + 8, (ushort)c.V1);
                ps.WriteU16(c.T4 + 10, (ushort)c.T1);
                ps.WriteU8(c.T4 + 12, (byte)c.V0);
                ps.WriteU8(c.T4 + 13, (byte)0);
                ps.WriteU8(c.T4 + 24, (byte)c.T0);
                ps.WriteU8(c.T4 + 25, (byte)c.A2);
                ps.WriteU16(c.T4 + 38, (ushort)c.A3);
                ps.WriteU16(c.T4 + 50, (ushort)0);
                // The fourth record spans x T2..T3 and y 205..225 and has 4 at +7. Its bytes at
                // +12/+13, +24/+25, +36/+37 and +48/+49 are set in matching pairs.
                c.T4 = ps.ReadU32(c.T4);
                c.V0 = 4;
                ps.WriteU8(c.T4 + 7, (byte)c.V0);
                c.V0 = 205;
                ps.WriteU16(c.T4 + 22, (ushort)c.V0);
                ps.WriteU16(c.T4 + 10, (ushort)c.V0);
                c.V0 = 225;
                ps.WriteU16(c.T4 + 46, (ushort)c.V0);
                ps.WriteU16(c.T4 + 34, (ushort)c.V0);
                c.V0 = 152;
                ps.WriteU8(c.T4 + 36, (byte)c.V0);
                ps.WriteU8(c.T4 + 12, (byte)c.V0);
                c.V0 = 156;
                ps.WriteU8(c.T4 + 48, (byte)c.V0);
                ps.WriteU8(c.T4 + 24, (byte)c.V0);
                c.V0 = 2;
                ps.WriteU8(c.T4 + 25, (byte)c.V0);
                ps.WriteU8(c.T4 + 13, (byte)c.V0);
                c.V0 = 22;
                ps.WriteU16(c.T4 + 26, (ushort)c.A1);
                ps.WriteU16(c.T4 + 14, (ushort)c.A0);
                ps.WriteU16(c.T4 + 32, (ushort)c.T2);
                ps.WriteU16(c.T4 + 8, (ushort)c.T2);
                ps.WriteU16(c.T4 + 44, (ushort)c.T3);
                ps.WriteU16(c.T4 + 20, (ushort)c.T3);
                ps.WriteU8(c.T4 + 49, (byte)c.V0);
                ps.WriteU8(c.T4 + 37, (byte)c.V0);
                ps.WriteU16(c.T4 + 38, (ushort)c.A3);
                ps.WriteU16(c.T4 + 50, (ushort)0);
                c.T4 = ps.ReadU32(c.T4);
                // Fills one record per non-zero buffer byte until a link word of 0 is reached. A
                // zero byte consumes no record and only moves x by 4; a non-zero byte moves x by
                // 8.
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
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = ps.ReadU8(c.A1);
                        if (c.V1 == 0)
                        {
                            c.A1 = c.A1 + 1;
                        }
                        else
                        {
                            c.A1 = c.A1 + 1;
                            ps.WriteU16(c.T4 + 8, (ushort)c.T5);
                            // The character code indexes a 16-column grid of 8x8 cells: the low
                            // nibble times 8 goes to +12 and the high nibble times 8, computed as
                            // (ch & 240) >> 1, goes to +13. Example: code 35 gives 24 and 16.
                            c.V0 = c.V1 & 15;
                            c.V0 = c.V0 << 3;
                            ps.WriteU8(c.T4 + 12, (byte)c.V0);
                            c.V0 = c.V1 & 240;
                            c.V0 = c.V0 >> 1;
                            ps.WriteU16(c.T4 + 26, (ushort)c.T1);
                            ps.WriteU16(c.T4 + 14, (ushort)c.T0);
                            ps.WriteU8(c.T4 + 13, (byte)c.V0);
                            ps.WriteU8(c.T4 + 25, (byte)c.A0);
                            ps.WriteU8(c.T4 + 24, (byte)c.A0);
                            ps.WriteU16(c.T4 + 38, (ushort)c.A3);
                            ps.WriteU16(c.T4 + 50, (ushort)0);
                            ps.WriteU16(c.T4 + 10, (ushort)c.A2);
                            c.T4 = ps.ReadU32(c.T4);
                            c.T5 = c.T5 + 8;
                            continue;
                        }
                        c.T5 = c.T5 + 4;
                    } while (c.T4 != 0);
                }
                // 304 is stored in the global word just below the stored index, only on the path
                // where setup ran.
                c.V0 = 304;
                c.At = 2148073472;
                ps.WriteU32(c.At + 29712, c.V0);
            }
            c.RA = ps.ReadU32(c.SP + 88);
            c.S1 = ps.ReadU32(c.SP + 84);
            c.S0 = ps.ReadU32(c.SP + 80);
            c.SP = c.SP + 96;
        }
        /// <summary>
        /// A0 points at a record whose first word links to a parameter record, called P here. A
        /// matrix is built from P's fields and an 8-byte angle vector copied from a fixed global
        /// address, then loaded into the GTE. The projected screen positions of a rectangle
        /// centered on the origin, sized by P's width and height, are written to the record at +8,
        /// +20, +32 and +44. Bits of the record's byte +43 enable optional steps: 8 advances P's
        /// motion fields, 32 adds X and Y rotations, and 16 applies scaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_cen(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // 144-byte frame: SP+16 is scratch for the 32-bit add, SP+32..36 hold angle copies,
            // SP+40..48 the translation or scale vector, SP+56..87 four vertices, SP+88 the matrix
            // and SP+120 the angle vector.
            c.SP = c.SP - 144;
            ps.WriteU32(c.SP + 128, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 140, c.RA);
            ps.WriteU32(c.SP + 136, c.S2);
            ps.WriteU32(c.SP + 132, c.S1);
            // Copies 8 bytes with left/right word pairs, which work whether or not the source is
            // word-aligned. The copy at SP+120 becomes the angle vector passed to RotMatrix.
            c.A1 = 2149122048;
            c.A1 = c.A1 - 10760;
            c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = ps.ReadWordRight(c.V0, c.A1);
            c.V1 = ps.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = ps.ReadWordRight(c.V1, c.A1 + 4);
            ps.WriteWordLeft(c.SP + 123, c.V0);
            ps.WriteWordRight(c.SP + 120, c.V0);
            ps.WriteWordLeft(c.SP + 127, c.V1);
            ps.WriteWordRight(c.SP + 124, c.V1);
            c.V0 = ps.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 8;
            if (c.V0 == 0)
            {
                c.A1 = c.SP + 120;
            }
            else
            {
                // Treats P+20 as the high half and P+22 as the low half of one 32-bit value and
                // adds the word at P+12. Example: high 3, low 32768, plus 32768 gives high 4, low
                // 0. P+8 then gains P+16 as a plain 32-bit add.
                c.A1 = c.SP + 120;
                c.V0 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU16(c.V0 + 20);
                ps.WriteU16(c.SP + 18, (ushort)c.V0);
                c.V0 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU16(c.V0 + 22);
                ps.WriteU16(c.SP + 16, (ushort)c.V0);
                c.V1 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU32(c.SP + 16);
                c.V1 = ps.ReadU32(c.V1 + 12);
                c.V0 = c.V0 + c.V1;
                ps.WriteU32(c.SP + 16, c.V0);
                c.V1 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU16(c.SP + 18);
                ps.WriteU16(c.V1 + 20, (ushort)c.V0);
                c.V1 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU16(c.SP + 16);
                ps.WriteU16(c.V1 + 22, (ushort)c.V0);
                c.V1 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU32(c.V1 + 8);
                c.A0 = ps.ReadU32(c.V1 + 16);
                c.V0 = c.V0 + c.A0;
                ps.WriteU32(c.V1 + 8, c.V0);
            }
            c.V0 = ps.ReadU32(c.S0);
            c.A0 = c.A1;
            // The byte at P+42 is copied into all twelve bytes at 4-6, 16-18, 28-30 and 40-42;
            // each 16-bit store covers two bytes of a triple and each byte store the third.
            c.V1 = ps.ReadU8(c.V0 + 42);
            c.S1 = c.SP + 88;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            ps.WriteU16(c.S0 + 40, (ushort)c.V0);
            ps.WriteU16(c.S0 + 28, (ushort)c.V0);
            ps.WriteU16(c.S0 + 16, (ushort)c.V0);
            ps.WriteU16(c.S0 + 4, (ushort)c.V0);
            ps.WriteU8(c.S0 + 42, (byte)c.V1);
            ps.WriteU8(c.S0 + 30, (byte)c.V1);
            ps.WriteU8(c.S0 + 18, (byte)c.V1);
            ps.WriteU8(c.S0 + 6, (byte)c.V1);
            // The translation vector (0, 0, 1024 minus signed P+24) is built at SP+40 before
            // RotMatrix fills the matrix at SP+88 from the angle vector.
            ps.WriteU32(c.SP + 40, 0);
            ps.WriteU32(c.SP + 44, 0);
            c.V0 = ps.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)ps.ReadU16(c.V0 + 24);
            c.V0 = 1024;
            c.V0 = c.V0 - c.V1;
            ps.WriteU32(c.SP + 48, c.V0);
            c.RA = 2149171200;
            SoTN_main.RotMatrix(c, m);
            // With bit 32, the signed angles at P+44 and P+46 are applied as X and then Y
            // rotations. The copy at SP+34 lets the Y angle be reloaded after the X call.
            c.V0 = ps.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 32;
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU32(c.S0);
                c.A0 = ps.ReadU16(c.V0 + 44);
                c.A1 = c.S1;
                ps.WriteU16(c.SP + 32, (ushort)c.A0);
                c.V0 = ps.ReadU32(c.S0);
                c.A0 = c.A0 << 16;
                c.V0 = ps.ReadU16(c.V0 + 46);
                c.A0 = (uint)((int)c.A0 >> 16);
                ps.WriteU16(c.SP + 34, (ushort)c.V0);
                c.RA = 2149171264;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)ps.ReadU16(c.SP + 34);
                c.A1 = c.S1;
                c.RA = 2149171276;
                SoTN_main.RotMatrixY(c, m);
            }
            // The Z rotation from signed P+26 runs on every path, after any X/Y rotation.
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU16(c.V0 + 26);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            ps.WriteU16(c.SP + 36, (ushort)c.V0);
            c.RA = 2149171308;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            // TransMatrix consumes SP+40 here, so the scale branch below can overwrite those slots
            // afterwards.
            c.S2 = c.SP + 40;
            c.A1 = c.S2;
            c.RA = 2149171324;
            SoTN_main.TransMatrix(c, m);
            c.V0 = ps.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 16;
            // With bit 16, the scale vector is (signed P+32, signed P+34, 4096); 4096 is 1.0 in
            // the GTE's 4.12 fixed point, so Z is left unscaled.
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = ps.ReadU32(c.S0);
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 32);
                ps.WriteU32(c.SP + 40, c.V0);
                c.V0 = ps.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = (uint)(short)ps.ReadU16(c.V0 + 34);
                c.V0 = 4096;
                ps.WriteU32(c.SP + 48, c.V0);
                ps.WriteU32(c.SP + 44, c.V1);
                c.RA = 2149171392;
                SoTN_main.ScaleMatrix(c, m);
            }
            // Loads the rotation and translation into the GTE, sets the screen distance to 1024
            // and the offset to (P+20, P+10); P+20 is the high half advanced under bit 8.
            c.A0 = c.S1;
            c.RA = 2149171400;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 2149171408;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 1024;
            c.RA = 2149171416;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = ps.ReadU32(c.S0);
            c.A0 = (uint)(short)ps.ReadU16(c.V0 + 20);
            c.A1 = (uint)(short)ps.ReadU16(c.V0 + 10);
            c.RA = 2149171440;
            SoTN_main.SetGeomOffset(c, m);
            // Builds four z-0 vertices at SP+56, 64, 72 and 80: (-w/2, -h/2), (w/2, -h/2), (-w/2,
            // h/2) and (w/2, h/2), with w = P+28 and h = P+30 signed. Adding the sign bit before
            // the arithmetic shift rounds toward zero: w 5 gives (-5+1)>>1 = -2 and 5>>1 = 2.
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 28);
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.SP + 56, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 30);
            ps.WriteU16(c.SP + 60, (ushort)0);
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.SP + 58, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.SP + 64, (ushort)c.V1);
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 30);
            ps.WriteU16(c.SP + 68, (ushort)0);
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.SP + 66, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 28);
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.SP + 72, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V1 = ps.ReadU16(c.V0 + 30);
            ps.WriteU16(c.SP + 76, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.SP + 74, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.SP + 80, (ushort)c.V1);
            c.V0 = ps.ReadU32(c.S0);
            c.V1 = ps.ReadU16(c.V0 + 30);
            ps.WriteU16(c.SP + 84, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.SP + 82, (ushort)c.V0);
            c.V0 = c.SP + 56;
            // For each vertex, GTE registers 0 and 1 take x/y and z, and RTPS transforms and
            // projects it. Register 14, the screen XY pair, is stored as one word at +8, +20, +32
            // and +44 in turn.
            Gte.Write(0, ps.ReadU32(c.V0));
            Gte.Write(1, ps.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 8;
            ps.WriteU32(c.V0, Gte.Read(14));
            c.V0 = c.SP + 64;
            Gte.Write(0, ps.ReadU32(c.V0));
            Gte.Write(1, ps.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 20;
            ps.WriteU32(c.V0, Gte.Read(14));
            c.V0 = c.SP + 72;
            Gte.Write(0, ps.ReadU32(c.V0));
            Gte.Write(1, ps.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 32;
            ps.WriteU32(c.V0, Gte.Read(14));
            c.V0 = c.SP + 80;
            Gte.Write(0, ps.ReadU32(c.V0));
            Gte.Write(1, ps.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 44;
            ps.WriteU32(c.V0, Gte.Read(14));
            c.RA = ps.ReadU32(c.SP + 140);
            c.S2 = ps.ReadU32(c.SP + 136);
            c.S1 = ps.ReadU32(c.SP + 132);
            c.S0 = ps.ReadU32(c.SP + 128);
            c.SP = c.SP + 144;
            return;
        }
        /// <summary>
        /// A0 is a table of 5-byte entries: duration, base low, base high, width and height. A1 is
        /// an object with its entry index at +19, remaining count at +31 and 16-bit fields at +12,
        /// +24, +36 and +48. V0 returns 1 while counting down, 129 after loading a normal entry,
        /// and 0 after a wrap or on a 255 entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_cen(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            bool countDown = true;
            // The 8-byte frame only lets the width/height halfword be split back into its two
            // bytes.
            c.SP = c.SP - 8;
            c.T0 = c.A0;
            c.A3 = c.A1;
            c.V0 = ps.ReadU8(c.A3 + 19);
            c.A2 = 0;
            // The entry offset is index times 5 kept to 8 bits; index 3 gives offset 15.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 255;
            c.V0 = ps.ReadU8(c.A3 + 31);
            // A non-zero count skips loading; the shared tail returns 1 and decrements the count.
            if (c.V0 != 0)
            {
                c.A1 = c.T0 + c.V1;
            }
            else
            {
                c.A1 = c.T0 + c.V1;
                c.V1 = ps.ReadU8(c.A1);
                // A duration of 0 ends the table. The code restarts at entry 0 and sets the count
                // to that entry's duration without decrementing it. The index becomes 1, since it
                // was zeroed just before the increment, and V0 is 0.
                if (c.V1 == 0)
                {
                    c.V0 = 255;
                    ps.WriteU8(c.A3 + 19, (byte)0);
                    ps.WriteU8(c.A3 + 31, (byte)0);
                    c.V0 = ps.ReadU8(c.T0);
                    ps.WriteU8(c.A3 + 31, (byte)c.V0);
                    c.V0 = 0;
                    c.A1 = ps.ReadU8(c.T0 + 4);
                    c.A0 = ps.ReadU8(c.T0 + 1);
                    c.A2 = ps.ReadU8(c.T0 + 3);
                    c.V1 = ps.ReadU8(c.T0 + 2);
                    // With base = byte1 + byte2<<8 and size = byte3 + byte4<<8: +12 = base, +24 =
                    // base + width, +36 = base + height<<8, and +48 = base + size. Example: bytes
                    // 4, 16, 32, 16, 24 give 8208, 8224, 14352 and 14368.
                    c.A1 = c.A1 << 8;
                    c.A2 = c.A2 + c.A1;
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    ps.WriteU16(c.SP, (ushort)c.A2);
                    c.A2 = c.A0 + c.A2;
                    ps.WriteU16(c.A3 + 12, (ushort)c.A0);
                    c.V1 = ps.ReadU8(c.SP);
                    c.A1 = ps.ReadU8(c.A3 + 19);
                    c.V1 = c.A0 + c.V1;
                    ps.WriteU16(c.A3 + 24, (ushort)c.V1);
                    c.V1 = ps.ReadU8(c.SP + 1);
                    c.A1 = c.A1 + 1;
                    ps.WriteU16(c.A3 + 48, (ushort)c.A2);
                    ps.WriteU8(c.A3 + 19, (byte)c.A1);
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    ps.WriteU16(c.A3 + 36, (ushort)c.A0);
                    countDown = false;
                }
                else
                {
                    c.V0 = 255;
                    if (c.V1 != c.V0)
                    {
                        // A normal entry is loaded the same way from the current slot. Its
                        // duration becomes the count, which the tail decrements at once, and V0 is
                        // 128 | 1 = 129.
                        c.A2 = 128;
                        c.V0 = ps.ReadU8(c.A1);
                        c.A1 = c.A1 + 1;
                        ps.WriteU8(c.A3 + 31, (byte)c.V0);
                        c.V1 = ps.ReadU8(c.A1);
                        c.A0 = ps.ReadU8(c.A1 + 1);
                        c.A1 = c.A1 + 2;
                        c.V0 = ps.ReadU8(c.A1 + 1);
                        c.A1 = ps.ReadU8(c.A1);
                        c.V0 = c.V0 << 8;
                        c.A1 = c.A1 + c.V0;
                        c.A0 = c.A0 << 8;
                        c.V1 = c.V1 + c.A0;
                        ps.WriteU16(c.SP, (ushort)c.A1);
                        c.A1 = c.V1 + c.A1;
                        ps.WriteU16(c.A3 + 12, (ushort)c.V1);
                        c.V0 = ps.ReadU8(c.SP);
                        c.A0 = ps.ReadU8(c.A3 + 19);
                        c.V0 = c.V1 + c.V0;
                        ps.WriteU16(c.A3 + 24, (ushort)c.V0);
                        c.V0 = ps.ReadU8(c.SP + 1);
                        c.A0 = c.A0 + 1;
                        ps.WriteU16(c.A3 + 48, (ushort)c.A1);
                        ps.WriteU8(c.A3 + 19, (byte)c.A0);
                        c.V0 = c.V0 << 8;
                        c.V1 = c.V1 + c.V0;
                        ps.WriteU16(c.A3 + 36, (ushort)c.V1);
                    }
                    else
                    {
                        // A 255 entry changes nothing and returns 0, so while the count stays zero
                        // the next call reads the same entry again.
                        c.A2 = 128;
                        c.V0 = 0;
                        countDown = false;
                    }
                }
            }
            if (countDown)
            {
                // The tail is reached with A2 = 0 (count running) or 128 (new entry); V0 takes A2
                // | 1 before the count drops by one.
                c.V0 = c.A2 | 1;
                c.V1 = ps.ReadU8(c.A3 + 31);
                c.V0 = c.V0 & 255;
                c.V1 = c.V1 - 1;
                ps.WriteU8(c.A3 + 31, (byte)c.V1);
            }
            c.SP = c.SP + 8;
            return;
        }
        /// <summary>
        /// Walks the chain from A0 through each record's first word. V0 returns the first record
        /// whose byte +43 is 0, or 0 when A0 is 0 or no record qualifies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_cen(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            if (c.A0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.A0 + 43);
                if (c.V0 == 0)
                {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = ps.ReadU32(c.A0);
                if (c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0;
            }
            c.V0 = 0;
            return;
        }
        /// <summary>
        /// V0 returns the first record that starts a run of N consecutive chain records with byte
        /// +43 equal to 0, where N is the low byte of A1. It returns 0 when A0 is 0, no such run
        /// exists, or N is 0, because a run length starts at 1. Example: N 3 with flags 0, 0, 5, 0,
        /// 0, 0 gives the fourth record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_cen(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            if (c.A0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.T0 = c.A1 & 255;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.A0 + 43);
                // V1 is the run length, counting the current free record as 1.
                if (c.V0 != 0)
                {
                    c.V1 = 1;
                }
                else
                {
                    c.V1 = 1;
                    c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A3 = c.A0;
                    }
                    else
                    {
                        c.A3 = c.A0;
                        c.A2 = c.A1 & 255;
                        // Extends the run along the links until it reaches N. A null link returns
                        // 0 at once, and a record with a non-zero flag ends the run early.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = ps.ReadU32(c.A0);
                            if (c.A0 == 0)
                            {
                                c.V0 = 0;
                                return;
                            }
                            c.V0 = 0;
                            c.V0 = ps.ReadU8(c.A0 + 43);
                            if (c.V0 != 0)
                            {
                                break;
                            }
                            c.V1 = c.V1 + 1;
                            c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                        } while (c.V0 != 0);
                    }
                    // If the run reached N, its start A3 is returned; for N 1 the inner loop is
                    // skipped and this test matches straight away. Otherwise A0 is the record that
                    // broke the run, and the outer step moves past it.
                    if (c.V1 == c.T0)
                    {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = ps.ReadU32(c.A0);
                if (c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0;
            }
            c.V0 = 0;
            return;
        }

    }
}
