/*
 * Turns a byte string into a row of linked display records along the bottom of the screen. The
 * other methods project a record's four corners through the GTE, step a per-entity frame table,
 * and search the record chain for records whose flag byte at offset 43 is zero. Records are
 * chained through the word at offset 0, keep halfword coordinate pairs at offsets 8, 20, 32 and
 * 44, and byte pairs at 12, 24, 36 and 48, and several methods here read or write that layout.
 * Every method follows the MIPS register convention on CpuContext: arguments arrive in A0–A3,
 * results leave in V0, and S registers plus RA are saved in a stack frame and restored before
 * returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_bo1
{

    /// <summary>
    /// Takes a string pointer in A0 and a side flag in A1, kept in S1. The record index obtained
    /// (or -1) is stored at 0x80097414. Only when that index is not -1 are the records filled and
    /// 304 stored at 0x80097410.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_BottomCornerText(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 96;
        // The 96-byte frame holds the saved S0, S1 and RA at offsets 80 to 88, and a 64-byte text
        // buffer at SP+16 to SP+79.
        mem.WriteU32(c.SP + 84, c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 16;
        mem.WriteU32(c.SP + 80, c.S0);
        c.S0 = 0;
        c.T5 = 0;
        c.V0 = 63;
        mem.WriteU32(c.SP + 88, c.RA);
        // Clears the buffer. V0 counts from 63 down to -1, so 64 zero bytes are written before the
        // loop ends.
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.A1, 0);
            c.V0 = c.V0 - 1;
            if ((int)c.V0 < 0) break;
            c.A1 = c.A1 + 1;
        }
        c.A1 = c.A1 + 1;
        c.A1 = c.SP + 16;
        c.V0 = 255;
        // Copies the string into the buffer. 0xFF followed by 0 ends it, while 0xFF followed by
        // any other byte copies that byte instead, so 0xFF pairs act as an escape. S0 sums the
        // width, adding 4 for each zero byte copied and 8 for any other, and T5 counts the
        // non-zero bytes.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.A0);
            if (c.V1 != c.V0)
            {
                c.A0 = c.A0 + 1;
            }
            else
            {
                c.A0 = c.A0 + 1;
                c.V1 = mem.ReadU8(c.A0);
                if (c.V1 == 0)
                {
                    c.A0 = c.A0 + 1;
                    break;
                }
                c.A0 = c.A0 + 1;
            }
            mem.WriteU8(c.A1, (byte)c.V1);
            if (c.V1 == 0)
            {
                c.A1 = c.A1 + 1;
                c.S0 = c.S0 + 4;
            }
            else
            {
                c.A1 = c.A1 + 1;
                c.T5 = c.T5 + 1;
                c.S0 = c.S0 + 8;
            }
        }
        // Requests T5 + 4 records, one per visible glyph plus the four fixed pieces built below,
        // passing 6 in A0. The callee is whatever address is stored in the word at 0x8003C7B8, so
        // the target is chosen at run time.
        c.A1 = c.T5 & 65535;
        c.A0 = 6;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = c.A1 + 4;
        c.RA = 0x801B0384;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from its low 16 bits, so 0xFFFF becomes -1, the value that
        // means no record was given. That case skips all the setup below.
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 29716, c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // Multiplies the index by 52 with shifts and adds (x+2x=3x, ×4=12x, +x=13x, ×4=52x).
            // For example, index 3 gives offset 156 into the table at 0x80086FEC.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.T4 = c.V0 + c.V1;
            // Sets byte +7 to 3 and clears the bytes of the four groups at +4, +16 and +28 and at
            // +40. The side flag then writes 95 into bytes +5 and +17 when it is zero, or 175 into
            // bytes +6 and +18 when it is set.
            c.V0 = 3;
            mem.WriteU8(c.T4 + 7, (byte)c.V0);
            c.V0 = c.S1 & 255;
            mem.WriteU8(c.T4 + 40, 0);
            mem.WriteU8(c.T4 + 28, 0);
            mem.WriteU8(c.T4 + 16, 0);
            mem.WriteU8(c.T4 + 4, 0);
            mem.WriteU8(c.T4 + 41, 0);
            mem.WriteU8(c.T4 + 29, 0);
            mem.WriteU8(c.T4 + 17, 0);
            mem.WriteU8(c.T4 + 5, 0);
            mem.WriteU8(c.T4 + 42, 0);
            mem.WriteU8(c.T4 + 30, 0);
            mem.WriteU8(c.T4 + 18, 0);
            if (c.V0 == 0)
            {
                mem.WriteU8(c.T4 + 6, 0);
                c.V0 = 95;
                mem.WriteU8(c.T4 + 17, (byte)c.V0);
                mem.WriteU8(c.T4 + 5, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.T4 + 6, 0);
                c.V0 = 175;
                mem.WriteU8(c.T4 + 18, (byte)c.V0);
                mem.WriteU8(c.T4 + 6, (byte)c.V0);
            }
            c.V0 = c.S1 & 255;
            // With the flag zero the text is right-aligned so its width ends at x = 212; for
            // example, width 40 starts at 172. Otherwise it starts at x = 7 and the width grows by
            // 4.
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
            // V1 is the right end of the text. The first record spans x from T5 to V1 + 32 and
            // rows 208 to 223, across the whole label.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32;
            c.T2 = c.T5 + 10;
            c.T3 = c.V1 + 24;
            mem.WriteU16(c.T4 + 44, (ushort)c.V0);
            mem.WriteU16(c.T4 + 20, (ushort)c.V0);
            c.V0 = 208;
            mem.WriteU16(c.T4 + 22, (ushort)c.V0);
            mem.WriteU16(c.T4 + 10, (ushort)c.V0);
            c.V0 = 223;
            mem.WriteU16(c.T4 + 46, (ushort)c.V0);
            mem.WriteU16(c.T4 + 34, (ushort)c.V0);
            c.V0 = 494;
            mem.WriteU16(c.T4 + 38, (ushort)c.V0);
            c.V0 = 17;
            c.A1 = 31;
            c.A0 = 407;
            mem.WriteU16(c.T4 + 50, (ushort)c.V0);
            c.V0 = c.T5 - 6;
            c.T1 = 203;
            c.T0 = 16;
            c.A2 = 24;
            c.A3 = 495;
            mem.WriteU16(c.T4 + 32, (ushort)c.T5);
            mem.WriteU16(c.T4 + 8, (ushort)c.T5);
            // T5 moves 16 pixels past the left edge to become the x of the first glyph. The next
            // load follows the link word at +0 to reach the second record.
            c.T5 = c.T5 + 16;
            // The second and third records get the same values except x at +8 and byte +12. One
            // sits at the original left edge − 6 with byte 128, the other at the text end + 22
            // with byte 168.
            c.T4 = mem.ReadU32(c.T4);
            c.V1 = c.V1 + 22;
            mem.WriteU16(c.T4 + 8, (ushort)c.V0);
            c.V0 = 128;
            mem.WriteU16(c.T4 + 26, (ushort)c.A1);
            mem.WriteU16(c.T4 + 14, (ushort)c.A0);
            mem.WriteU16(c.T4 + 10, (ushort)c.T1);
            mem.WriteU8(c.T4 + 12, (byte)c.V0);
            mem.WriteU8(c.T4 + 13, 0);
            mem.WriteU8(c.T4 + 24, (byte)c.T0);
            mem.WriteU8(c.T4 + 25, (byte)c.A2);
            mem.WriteU16(c.T4 + 38, (ushort)c.A3);
            mem.WriteU16(c.T4 + 50, 0);
            c.T4 = mem.ReadU32(c.T4);
            c.V0 = 168;
            mem.WriteU16(c.T4 + 26, (ushort)c.A1);
            mem.WriteU16(c.T4 + 14, (ushort)c.A0);
            mem.WriteU16(c.T4 + 8, (ushort)c.V1);
            mem.WriteU16(c.T4 + 10, (ushort)c.T1);
            mem.WriteU8(c.T4 + 12, (byte)c.V0);
            mem.WriteU8(c.T4 + 13, 0);
            mem.WriteU8(c.T4 + 24, (byte)c.T0);
            mem.WriteU8(c.T4 + 25, (byte)c.A2);
            mem.WriteU16(c.T4 + 38, (ushort)c.A3);
            mem.WriteU16(c.T4 + 50, 0);
            // The fourth record gets byte +7 = 4 and spans x from the left edge + 10 to the text
            // end + 24, on rows 205 to 225. Its byte pairs at +12, +24, +36 and +48 become (152,
            // 2), (156, 2), (152, 22) and (156, 22).
            c.T4 = mem.ReadU32(c.T4);
            c.V0 = 4;
            mem.WriteU8(c.T4 + 7, (byte)c.V0);
            c.V0 = 205;
            mem.WriteU16(c.T4 + 22, (ushort)c.V0);
            mem.WriteU16(c.T4 + 10, (ushort)c.V0);
            c.V0 = 225;
            mem.WriteU16(c.T4 + 46, (ushort)c.V0);
            mem.WriteU16(c.T4 + 34, (ushort)c.V0);
            c.V0 = 152;
            mem.WriteU8(c.T4 + 36, (byte)c.V0);
            mem.WriteU8(c.T4 + 12, (byte)c.V0);
            c.V0 = 156;
            mem.WriteU8(c.T4 + 48, (byte)c.V0);
            mem.WriteU8(c.T4 + 24, (byte)c.V0);
            c.V0 = 2;
            mem.WriteU8(c.T4 + 25, (byte)c.V0);
            mem.WriteU8(c.T4 + 13, (byte)c.V0);
            c.V0 = 22;
            mem.WriteU16(c.T4 + 26, (ushort)c.A1);
            mem.WriteU16(c.T4 + 14, (ushort)c.A0);
            mem.WriteU16(c.T4 + 32, (ushort)c.T2);
            mem.WriteU16(c.T4 + 8, (ushort)c.T2);
            mem.WriteU16(c.T4 + 44, (ushort)c.T3);
            mem.WriteU16(c.T4 + 20, (ushort)c.T3);
            mem.WriteU8(c.T4 + 49, (byte)c.V0);
            mem.WriteU8(c.T4 + 37, (byte)c.V0);
            mem.WriteU16(c.T4 + 38, (ushort)c.A3);
            mem.WriteU16(c.T4 + 50, 0);
            c.T4 = mem.ReadU32(c.T4);
            // If the chain ends after the four fixed records, no glyph is placed.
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
                // Walks the buffer in step with the remaining records, stopping only when the link
                // chain ends, so the record count decides how many buffer bytes are read. A zero
                // byte moves x by 4 without using a record. Any other byte uses one record and
                // moves x by 8.
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU8(c.A1);
                    if (c.V1 == 0)
                    {
                        c.A1 = c.A1 + 1;
                        c.T5 = c.T5 + 4;
                    }
                    else
                    {
                        c.A1 = c.A1 + 1;
                        mem.WriteU16(c.T4 + 8, (ushort)c.T5);
                        c.V0 = c.V1 & 15;
                        c.V0 = c.V0 << 3;
                        // Maps the byte to a cell in a 16-column grid: the low nibble × 8 goes to
                        // +12 and the high nibble × 8 to +13. For example, 0x4A gives 80 and 32.
                        mem.WriteU8(c.T4 + 12, (byte)c.V0);
                        c.V0 = c.V1 & 240u;
                        c.V0 = c.V0 >> 1;
                        mem.WriteU16(c.T4 + 26, (ushort)c.T1);
                        mem.WriteU16(c.T4 + 14, (ushort)c.T0);
                        mem.WriteU8(c.T4 + 13, (byte)c.V0);
                        mem.WriteU8(c.T4 + 25, (byte)c.A0);
                        mem.WriteU8(c.T4 + 24, (byte)c.A0);
                        mem.WriteU16(c.T4 + 38, (ushort)c.A3);
                        mem.WriteU16(c.T4 + 50, 0);
                        mem.WriteU16(c.T4 + 10, (ushort)c.A2);
                        c.T4 = mem.ReadU32(c.T4);
                        c.T5 = c.T5 + 8;
                    }
                } while (c.T4 != 0);
            }
            // Reached only when a record index was obtained, because the -1 path skips this store
            // together with the glyph setup.
            c.V0 = 304;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 29712, c.V0);
        }
        // Restores the saved registers and releases the frame, in reverse of the prologue.
        c.RA = mem.ReadU32(c.SP + 88);
        c.S1 = mem.ReadU32(c.SP + 84);
        c.S0 = mem.ReadU32(c.SP + 80);
        c.SP = c.SP + 96;
    }

    /// <summary>
    /// Takes a record in A0 (kept in S0) whose link word points to a second record that holds the
    /// parameters. It builds a rotation-translation matrix from that linked record and projects a
    /// rectangle centred on the origin. The four projected screen points are written into S0's
    /// coordinate slots.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_UnkPrimHelper(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 144;
        mem.WriteU32(c.SP + 128, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 140, c.RA);
        mem.WriteU32(c.SP + 136, c.S2);
        mem.WriteU32(c.SP + 132, c.S1);
        c.A1 = 0x801A0000;
        c.A1 = c.A1 + 3256;
        // Copies 8 bytes from 0x801A0CB8 to SP+120 using left/right word accesses, which work on
        // addresses that need not be word-aligned. The copy serves as the angle vector passed to
        // RotMatrix.
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.A1);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
        mem.WriteWordLeft(c.SP + 123, c.V0);
        mem.WriteWordRight(c.SP + 120, c.V0);
        mem.WriteWordLeft(c.SP + 127, c.V1);
        mem.WriteWordRight(c.SP + 124, c.V1);
        // With flag bit 0x08 set, the word at +12 of the linked record is added to a 32-bit value
        // built from the halfword at +20 (upper half) and +22 (lower half), and the sum is split
        // back. The word at +8 likewise gets the word at +16 added. This moves the values read
        // later by SetGeomOffset before they are used.
        c.V0 = mem.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 8;
        if (c.V0 == 0)
        {
            c.A1 = c.SP + 120;
        }
        else
        {
            c.A1 = c.SP + 120;
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 20);
            mem.WriteU16(c.SP + 18, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 22);
            mem.WriteU16(c.SP + 16, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V1 = mem.ReadU32(c.V1 + 12);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.SP + 18);
            mem.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.SP + 16);
            mem.WriteU16(c.V1 + 22, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU32(c.V1 + 8);
            c.A0 = mem.ReadU32(c.V1 + 16);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.V1 + 8, c.V0);
        }
        // Replicates byte +42 of the linked record into all three bytes of the groups at +4, +16,
        // +28 and +40 of S0. The halfword store covers two bytes and the byte store covers the
        // third.
        c.V0 = mem.ReadU32(c.S0);
        c.A0 = c.A1;
        c.V1 = mem.ReadU8(c.V0 + 42);
        c.S1 = c.SP + 88;
        c.V0 = c.V1 << 8;
        c.V0 = c.V1 | c.V0;
        mem.WriteU16(c.S0 + 40, (ushort)c.V0);
        mem.WriteU16(c.S0 + 28, (ushort)c.V0);
        mem.WriteU16(c.S0 + 16, (ushort)c.V0);
        mem.WriteU16(c.S0 + 4, (ushort)c.V0);
        mem.WriteU8(c.S0 + 42, (byte)c.V1);
        mem.WriteU8(c.S0 + 30, (byte)c.V1);
        mem.WriteU8(c.S0 + 18, (byte)c.V1);
        mem.WriteU8(c.S0 + 6, (byte)c.V1);
        // The vector at SP+40 becomes (0, 0, 1024 − z), where z is the signed halfword at +24.
        // With z = 0 the depth equals the screen distance of 1024 set below, so projected sizes
        // match model sizes.
        mem.WriteU32(c.SP + 40, 0);
        mem.WriteU32(c.SP + 44, 0);
        c.V0 = mem.ReadU32(c.S0);
        c.A1 = c.S1;
        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 24);
        c.V0 = 1024;
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.SP + 48, c.V0);
        // RotMatrix fills the 32-byte matrix at SP+88 (S1) from the copied angles.
        c.RA = 0x801B0748;
        SoTN_main.RotMatrix(c, m);
        c.V0 = mem.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 32u;
        // Flag bit 0x20 adds X and Y rotations from the halfwords at +44 and +46. The Z rotation
        // from +26 is applied afterwards in every case.
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = mem.ReadU16(c.V0 + 44);
            c.A1 = c.S1;
            mem.WriteU16(c.SP + 32, (ushort)c.A0);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU16(c.V0 + 46);
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 34, (ushort)c.V0);
            c.RA = 0x801B0788;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 34);
            c.A1 = c.S1;
            c.RA = 0x801B0794;
            SoTN_main.RotMatrixY(c, m);
        }
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V0 + 26);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        mem.WriteU16(c.SP + 36, (ushort)c.V0);
        c.RA = 0x801B07B4;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.S1;
        c.S2 = c.SP + 40;
        c.A1 = c.S2;
        c.RA = 0x801B07C4;
        // TransMatrix must run before the scale branch, because that branch overwrites the same
        // SP+40 vector with scale factors.
        SoTN_main.TransMatrix(c, m);
        c.V0 = mem.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 16u;
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32);
            mem.WriteU32(c.SP + 40, c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = c.S2;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34);
            // 4096 is 1.0 in the GTE's 4.12 fixed-point format, so Z keeps its scale while X and Y
            // take the signed halfwords at +32 and +34.
            c.V0 = 4096;
            mem.WriteU32(c.SP + 48, c.V0);
            mem.WriteU32(c.SP + 44, c.V1);
            c.RA = 0x801B0808;
            SoTN_main.ScaleMatrix(c, m);
        }
        c.A0 = c.S1;
        c.RA = 0x801B0810;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 0x801B0818;
        SoTN_main.SetTransMatrix(c, m);
        // Loads the matrix into the GTE, sets the screen distance to 1024, and sets the screen
        // offset from the signed halfwords at +20 and +10.
        c.A0 = 1024;
        c.RA = 0x801B0820;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = mem.ReadU32(c.S0);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 20);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 10);
        c.RA = 0x801B0838;
        SoTN_main.SetGeomOffset(c, m);
        // Builds four vertices at SP+56, +64, +72 and +80 as (±w/2, ±h/2, 0), where w and h are
        // the signed halfwords at +28 and +30. Adding the sign bit before the arithmetic shift
        // rounds toward zero, so −5 becomes −2, not −3.
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 56, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30);
        mem.WriteU16(c.SP + 60, 0);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 58, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V0 + 28);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.SP + 64, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30);
        mem.WriteU16(c.SP + 68, 0);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 66, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 72, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU16(c.V0 + 30);
        mem.WriteU16(c.SP + 76, 0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 74, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V0 + 28);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.SP + 80, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU16(c.V0 + 30);
        mem.WriteU16(c.SP + 84, 0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 82, (ushort)c.V0);
        // Each vertex goes into GTE registers 0 and 1, RTPS projects it, and register 14 then
        // holds the packed screen x,y. These are written to S0 at +8, +20, +32 and +44 for
        // vertices (−,−), (+,−), (−,+) and (+,+).
        c.V0 = c.SP + 56;
        uint gte0a52 = mem.ReadU32(c.V0);
        Gte.Write(0, gte0a52);
        uint gte0a56 = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, gte0a56);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 8;
        uint gte0a6c = Gte.Read(14);
        mem.WriteU32(c.V0, gte0a6c);
        c.V0 = c.SP + 64;
        uint gte0a64 = mem.ReadU32(c.V0);
        Gte.Write(0, gte0a64);
        uint gte0a68 = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, gte0a68);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 20;
        uint gte0a88 = Gte.Read(14);
        mem.WriteU32(c.V0, gte0a88);
        c.V0 = c.SP + 72;
        uint gte0a70 = mem.ReadU32(c.V0);
        Gte.Write(0, gte0a70);
        uint gte0a74 = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, gte0a74);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 32;
        uint gte0aa4 = Gte.Read(14);
        mem.WriteU32(c.V0, gte0aa4);
        c.V0 = c.SP + 80;
        uint gte0a7c = mem.ReadU32(c.V0);
        Gte.Write(0, gte0a7c);
        uint gte0a80 = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, gte0a80);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 44;
        uint gte0ac0 = Gte.Read(14);
        mem.WriteU32(c.V0, gte0ac0);
        c.RA = mem.ReadU32(c.SP + 140);
        c.S2 = mem.ReadU32(c.SP + 136);
        c.S1 = mem.ReadU32(c.SP + 132);
        c.S0 = mem.ReadU32(c.SP + 128);
        c.SP = c.SP + 144;
    }

    /// <summary>
    /// Steps a frame table for one entity. A0 points at 5-byte records and A1 at the entity, whose
    /// byte +19 is the next record index and byte +31 the calls left on the current record. V0
    /// returns 1 while counting down, 129 when a new record is applied, and 0 on restart or at a
    /// 0xFF marker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_UpdateAnimation(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 8;
        c.T0 = c.A0;
        c.A3 = c.A1;
        // The record offset is the index × 5, kept to 8 bits, so index 3 reads from +15 and index
        // 52 wraps to +4.
        c.V0 = mem.ReadU8(c.A3 + 19);
        c.A2 = 0;
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 & 255u;
        c.V0 = mem.ReadU8(c.A3 + 31);
        bool countDown = true;
        if (c.V0 != 0)
        {
            c.A1 = c.T0 + c.V1;
        }
        else
        {
            c.A1 = c.T0 + c.V1;
            c.V1 = mem.ReadU8(c.A1);
            c.V0 = 255;
            // A zero first byte restarts the table: record 0 is applied from the table start and
            // the index becomes 1. The timer is loaded from record 0 but, unlike the advance path,
            // not decremented on this call.
            if (c.V1 == 0)
            {
                mem.WriteU8(c.A3 + 19, 0);
                mem.WriteU8(c.A3 + 31, 0);
                c.V0 = mem.ReadU8(c.T0);
                mem.WriteU8(c.A3 + 31, (byte)c.V0);
                c.V0 = 0;
                c.A1 = mem.ReadU8(c.T0 + 4);
                c.A0 = mem.ReadU8(c.T0 + 1);
                c.A2 = mem.ReadU8(c.T0 + 3);
                c.V1 = mem.ReadU8(c.T0 + 2);
                // Each record is a timer byte followed by two little-endian halfwords. The byte
                // pairs at +12, +24, +36 and +48 get the first halfword, plus the second's low
                // byte, plus its high byte shifted up, and plus both. For example, 0x0120 with
                // 0x1008 gives 0x0120, 0x0128, 0x1120 and 0x1128.
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                // The second halfword is stored in the 8-byte frame so its low and high bytes can
                // be read back separately.
                mem.WriteU16(c.SP, (ushort)c.A2);
                c.A2 = c.A0 + c.A2;
                mem.WriteU16(c.A3 + 12, (ushort)c.A0);
                c.V1 = mem.ReadU8(c.SP);
                c.A1 = mem.ReadU8(c.A3 + 19);
                c.V1 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 24, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.SP + 1);
                c.A1 = c.A1 + 1;
                mem.WriteU16(c.A3 + 48, (ushort)c.A2);
                mem.WriteU8(c.A3 + 19, (byte)c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 36, (ushort)c.A0);
                countDown = false;
            }
            else if (c.V1 == c.V0)
            {
                c.A2 = 128;
                c.V0 = 0;
                countDown = false;
            }
            else
            {
                c.A2 = 128;
                c.V0 = mem.ReadU8(c.A1);
                c.A1 = c.A1 + 1;
                mem.WriteU8(c.A3 + 31, (byte)c.V0);
                c.V1 = mem.ReadU8(c.A1);
                c.A0 = mem.ReadU8(c.A1 + 1);
                c.A1 = c.A1 + 2;
                c.V0 = mem.ReadU8(c.A1 + 1);
                c.A1 = mem.ReadU8(c.A1);
                c.V0 = c.V0 << 8;
                c.A1 = c.A1 + c.V0;
                c.A0 = c.A0 << 8;
                c.V1 = c.V1 + c.A0;
                mem.WriteU16(c.SP, (ushort)c.A1);
                c.A1 = c.V1 + c.A1;
                mem.WriteU16(c.A3 + 12, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.SP);
                c.A0 = mem.ReadU8(c.A3 + 19);
                c.V0 = c.V1 + c.V0;
                mem.WriteU16(c.A3 + 24, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.SP + 1);
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.A3 + 48, (ushort)c.A1);
                mem.WriteU8(c.A3 + 19, (byte)c.A0);
                c.V0 = c.V0 << 8;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.A3 + 36, (ushort)c.V1);
            }
        }
        // Runs when the timer was already running and right after a new record is loaded, so a
        // fresh record's count starts one lower.
        if (countDown)
        {
            c.V0 = c.A2 | 1;
            c.V1 = mem.ReadU8(c.A3 + 31);
            c.V0 = c.V0 & 255;
            c.V1 = c.V1 - 1;
            mem.WriteU8(c.A3 + 31, (byte)c.V1);
        }
        c.SP = c.SP + 8;
    }

    /// <summary>
    /// Walks the chain from A0 through the link word at +0. It returns in V0 the first record whose
    /// byte +43 is zero, or 0 if A0 is 0 or no such record exists.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_FindFirstUnkPrim(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        if (c.A0 == 0)
        {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 43);
            if (c.V0 == 0)
            {
                c.V0 = c.A0;
                return;
            }
            c.V0 = c.A0;
            c.A0 = mem.ReadU32(c.A0);
            if (c.A0 == 0) break;
            c.V0 = 0;
        }
        c.V0 = 0;
    }

    /// <summary>
    /// Looks for n consecutive records with byte +43 zero, where n is the low byte of A1, and
    /// returns the first record of that run or 0. With n = 1 it matches BO1_FindFirstUnkPrim, and
    /// with n = 0 no run ever matches, so 0 is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_FindFirstUnkPrim2(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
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
            c.V0 = mem.ReadU8(c.A0 + 43);
            if (c.V0 != 0)
            {
                c.V1 = 1;
            }
            else
            {
                c.V1 = 1;
                // Extends the run while fewer than n records are counted. If the chain ends
                // mid-run, the search fails at once with 0.
                c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A3 = c.A0;
                }
                else
                {
                    c.A3 = c.A0;
                    c.A2 = c.A1 & 255;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = mem.ReadU32(c.A0);
                        if (c.A0 == 0)
                        {
                            c.V0 = 0;
                            return;
                        }
                        c.V0 = 0;
                        c.V0 = mem.ReadU8(c.A0 + 43);
                        if (c.V0 != 0) break;
                        c.V1 = c.V1 + 1;
                        c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                    } while (c.V0 != 0);
                }
                // A run cut short by a record whose byte +43 is non-zero resumes after that
                // record. For example, with n = 3 and flags 0,0,1,0,0,0 the search returns the
                // fourth record.
                if (c.V1 == c.T0)
                {
                    c.V0 = c.A3;
                    return;
                }
                c.V0 = c.A3;
            }
            c.A0 = mem.ReadU32(c.A0);
            if (c.A0 == 0) break;
            c.V0 = 0;
        }
        c.V0 = 0;
    }
}
