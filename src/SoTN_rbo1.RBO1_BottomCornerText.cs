/*
 * Fills and moves polygon records kept in a singly linked list, where each record's first word
 * points to the next record. RBO1_BottomCornerText copies a message into a stack buffer, requests
 * enough records, and fills a shaded box, three more fixed pieces and one 8x8 cell per character.
 * The two search routines walk the same list by the byte at +43. RBO1_UnkPrimHelper builds a
 * matrix from the record its first word points to, then projects four corners into the given
 * record's vertex slots through the GTE. RBO1_UpdateAnimation steps a 5-byte frame table and
 * writes four coordinate pairs into a record. Arguments arrive in A0/A1 and results return in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo1
    {
        // Word-aligned copy of string + new line fully parseable by section
// a0: colour 0 (10 or 30) colour string (20) colour 1 (10 or 30) new line (255 0) 0 0 0 0 0 0 0 x x x x x x x x x x x x ...

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO1_BottomCornerText(CpuContext c, IMemory m)
{
var a = (PSMemory)m;
// Saves S0, S1 and RA in a 96-byte frame. S1 keeps the flag from A1, whose low byte picks both
// colour and placement. SP+16 is a 64-byte text buffer.
c.SP -= 96;
a.WriteU32(c.SP + 84, c.S1);
c.S1 = c.A1;
c.A1 = c.SP + 16;
a.WriteU32(c.SP + 80, c.S0);
c.S0 = 0;
c.T5 = 0;
// Zeroes the buffer: V0 counts from 63 down to -1, so the body writes 64 bytes.
c.V0 = 63;
a.WriteU32(c.SP + 88, c.RA);
while (true)
{
    // Interrupts are polled on each pass of every loop in these routines.
    Interrupts.Poll(c, m);
    a.WriteU8(c.A1, (byte)0);
    c.V0 -= 1;
    if ((int)c.V0 < 0)
    {
        break;
    }
    c.A1 += 1;
}
c.A1 += 1;
c.A1 = c.SP + 16;
c.V0 = 255;
// Copies bytes until the pair 255, 0, which is consumed and not copied. A 255 followed by any
// other byte is dropped, and that next byte is copied instead. S0 sums the width in pixels (8 per
// nonzero byte, 4 per zero byte), and T5 counts nonzero bytes. For "AB", 0, "C", 255, 0 this gives
// S0 = 28 and T5 = 3.
while (true)
{
    Interrupts.Poll(c, m);
    c.V1 = a.ReadU8(c.A0);
    if (c.V1 == c.V0)
    {
        c.A0 += 1;
        c.V1 = a.ReadU8(c.A0);
        if (c.V1 == 0)
        {
            c.A0 += 1;
            break;
        }
    }
    c.A0 += 1;
    a.WriteU8(c.A1, (byte)c.V1);
    c.A1 += 1;
    if (c.V1 == 0)
    {
        c.S0 += 4;
    }
    else
    {
        c.T5 += 1;
        c.S0 += 8;
    }
}
// Requests T5 + 4 records, one per glyph plus the four fixed pieces filled below, through a
// function pointer stored at a fixed address, with 6 as the first argument. The result is
// sign-extended from 16 bits and saved globally. A result of -1 skips the whole fill.
c.A1 = c.T5 & 65535;
c.A0 = 6;
c.V0 = 2147745792;
c.V0 = a.ReadU32(c.V0 - 14408);
c.A1 += 4;
c.RA = 2149187368;
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = 4294967295;
c.At = 2148073472;
a.WriteU32(c.At + 29716, c.V1);
if (c.V1 == c.V0)
{
    c.V0 = c.V1 << 1;
}
else
{
    // Turns the index into a byte offset: ((2i + i) * 4 + i) * 4 = 52i, so index 3 lands 156 bytes
    // past the table base.
    c.V0 = c.V1 << 1;
    c.V0 += c.V1;
    c.V0 = c.V0 << 2;
    c.V0 += c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 += 28652;
    c.T4 = c.V0 + c.V1;
    // Sets byte +7 of the first record to 3 and clears all twelve colour bytes (+4..+6, +16..+18,
    // +28..+30, +40..+42). Only the first two vertices then get colour: 95 in +5/+17 when the flag
    // is zero, otherwise 175 in +6/+18.
    c.V0 = 3;
    a.WriteU8(c.T4 + 7, (byte)c.V0);
    c.V0 = c.S1 & 255;
    a.WriteU8(c.T4 + 40, (byte)0);
    a.WriteU8(c.T4 + 28, (byte)0);
    a.WriteU8(c.T4 + 16, (byte)0);
    a.WriteU8(c.T4 + 4, (byte)0);
    a.WriteU8(c.T4 + 41, (byte)0);
    a.WriteU8(c.T4 + 29, (byte)0);
    a.WriteU8(c.T4 + 17, (byte)0);
    a.WriteU8(c.T4 + 5, (byte)0);
    a.WriteU8(c.T4 + 42, (byte)0);
    a.WriteU8(c.T4 + 30, (byte)0);
    a.WriteU8(c.T4 + 18, (byte)0);
    a.WriteU8(c.T4 + 6, (byte)0);
    if (c.V0 == 0)
    {
        c.V0 = 95;
        a.WriteU8(c.T4 + 17, (byte)c.V0);
        a.WriteU8(c.T4 + 5, (byte)c.V0);
    }
    else
    {
        c.V0 = 175;
        a.WriteU8(c.T4 + 18, (byte)c.V0);
        a.WriteU8(c.T4 + 6, (byte)c.V0);
    }
    // A zero flag right-aligns the text: the left edge is T5 = 212 - width, so "ABC" (width 24)
    // starts at 188. A nonzero flag starts at 7 and widens the run by 4. V1 = T5 + width is the
    // right edge that every later piece is placed from.
    c.V0 = c.S1 & 255;
    c.T5 = 7;
    if (c.V0 == 0)
    {
        c.V0 = 212;
        c.T5 = c.V0 - c.S0;
    }
    else
    {
        c.S0 += 4;
    }
    c.V1 = c.T5 + c.S0;
    c.V0 = c.V1 + 32;
    c.T2 = c.T5 + 10;
    c.T3 = c.V1 + 24;
    // Box corners: x = T5 at +8/+32 and V1 + 32 at +20/+44; y = 208 at +10/+22 and 223 at +34/+46.
    a.WriteU16(c.T4 + 44, (ushort)c.V0);
    a.WriteU16(c.T4 + 20, (ushort)c.V0);
    c.V0 = 208;
    a.WriteU16(c.T4 + 22, (ushort)c.V0);
    a.WriteU16(c.T4 + 10, (ushort)c.V0);
    c.V0 = 223;
    a.WriteU16(c.T4 + 46, (ushort)c.V0);
    a.WriteU16(c.T4 + 34, (ushort)c.V0);
    c.V0 = 494;
    a.WriteU16(c.T4 + 38, (ushort)c.V0);
    c.V0 = 17;
    c.A1 = 31;
    c.A0 = 407;
    a.WriteU16(c.T4 + 50, (ushort)c.V0);
    // V0 = T5 - 6 becomes the left piece's x. T5 then moves 16 right to the first glyph's x, and
    // V1 + 22 becomes the right piece's x. Each step to the next record follows the pointer in the
    // current record's first word.
    c.V0 = c.T5 - 6;
    c.T1 = 203;
    c.T0 = 16;
    c.A2 = 24;
    c.A3 = 495;
    a.WriteU16(c.T4 + 32, (ushort)c.T5);
    a.WriteU16(c.T4 + 8, (ushort)c.T5);
    c.T5 += 16;
    c.T4 = a.ReadU32(c.T4);
    c.V1 += 22;
    a.WriteU16(c.T4 + 8, (ushort)c.V0);
    c.V0 = 128;
    a.WriteU16(c.T4 + 26, (ushort)c.A1);
    a.WriteU16(c.T4 + 14, (ushort)c.A0);
    // Both pieces share y 203, bytes 16 and 24 at +24/+25, 31 at +26, 407 at +14 and 495 at +38.
    // They differ only in x and in the +12 byte (128 versus 168).
    a.WriteU16(c.T4 + 10, (ushort)c.T1);
    a.WriteU8(c.T4 + 12, (byte)c.V0);
    a.WriteU8(c.T4 + 13, (byte)0);
    a.WriteU8(c.T4 + 24, (byte)c.T0);
    a.WriteU8(c.T4 + 25, (byte)c.A2);
    a.WriteU16(c.T4 + 38, (ushort)c.A3);
    a.WriteU16(c.T4 + 50, (ushort)0);
    c.T4 = a.ReadU32(c.T4);
    c.V0 = 168;
    a.WriteU16(c.T4 + 26, (ushort)c.A1);
    a.WriteU16(c.T4 + 14, (ushort)c.A0);
    a.WriteU16(c.T4 + 8, (ushort)c.V1);
    a.WriteU16(c.T4 + 10, (ushort)c.T1);
    a.WriteU8(c.T4 + 12, (byte)c.V0);
    a.WriteU8(c.T4 + 13, (byte)0);
    a.WriteU8(c.T4 + 24, (byte)c.T0);
    a.WriteU8(c.T4 + 25, (byte)c.A2);
    a.WriteU16(c.T4 + 38, (ushort)c.A3);
    a.WriteU16(c.T4 + 50, (ushort)0);
    c.T4 = a.ReadU32(c.T4);
    // The fourth record gets byte +7 = 4 and spans x from T2 (left edge + 10) to T3 (right edge +
    // 24) and y from 205 to 225. It also takes 152 at +12/+36, 156 at +24/+48, 2 at +13/+25 and 22
    // at +37/+49.
    c.V0 = 4;
    a.WriteU8(c.T4 + 7, (byte)c.V0);
    c.V0 = 205;
    a.WriteU16(c.T4 + 22, (ushort)c.V0);
    a.WriteU16(c.T4 + 10, (ushort)c.V0);
    c.V0 = 225;
    a.WriteU16(c.T4 + 46, (ushort)c.V0);
    a.WriteU16(c.T4 + 34, (ushort)c.V0);
    c.V0 = 152;
    a.WriteU8(c.T4 + 36, (byte)c.V0);
    a.WriteU8(c.T4 + 12, (byte)c.V0);
    c.V0 = 156;
    a.WriteU8(c.T4 + 48, (byte)c.V0);
    a.WriteU8(c.T4 + 24, (byte)c.V0);
    c.V0 = 2;
    a.WriteU8(c.T4 + 25, (byte)c.V0);
    a.WriteU8(c.T4 + 13, (byte)c.V0);
    c.V0 = 22;
    a.WriteU16(c.T4 + 26, (ushort)c.A1);
    a.WriteU16(c.T4 + 14, (ushort)c.A0);
    a.WriteU16(c.T4 + 32, (ushort)c.T2);
    a.WriteU16(c.T4 + 8, (ushort)c.T2);
    a.WriteU16(c.T4 + 44, (ushort)c.T3);
    a.WriteU16(c.T4 + 20, (ushort)c.T3);
    a.WriteU8(c.T4 + 49, (byte)c.V0);
    a.WriteU8(c.T4 + 37, (byte)c.V0);
    a.WriteU16(c.T4 + 38, (ushort)c.A3);
    a.WriteU16(c.T4 + 50, (ushort)0);
    c.T4 = a.ReadU32(c.T4);
    c.A1 = c.SP + 16;
    // Walks the remaining records while reading the buffer from its start. A zero byte only moves
    // x by 4 and keeps the same record. A nonzero byte fills the current record as an 8x8 cell at
    // y 212 and moves x by 8. The loop stops when a record's next pointer is zero, so the record
    // count, not the text length, ends it.
    if (c.T4 != 0)
    {
        c.T1 = 30;
        c.T0 = 406;
        c.A0 = 8;
        c.A3 = 496;
        c.A2 = 212;
        do
        {
            Interrupts.Poll(c, m);
            c.V1 = a.ReadU8(c.A1);
            c.A1 += 1;
            if (c.V1 == 0)
            {
                c.T5 += 4;
            }
            else
            {
                a.WriteU16(c.T4 + 8, (ushort)c.T5);
                // The byte picks a cell on a 16-column grid: low nibble times 8 goes to +12, high
                // nibble times 8 to +13. For example, 0x4A gives 80 and 32.
                c.V0 = c.V1 & 15;
                c.V0 = c.V0 << 3;
                a.WriteU8(c.T4 + 12, (byte)c.V0);
                c.V0 = c.V1 & 240;
                c.V0 = c.V0 >> 1;
                a.WriteU16(c.T4 + 26, (ushort)c.T1);
                a.WriteU16(c.T4 + 14, (ushort)c.T0);
                a.WriteU8(c.T4 + 13, (byte)c.V0);
                a.WriteU8(c.T4 + 25, (byte)c.A0);
                a.WriteU8(c.T4 + 24, (byte)c.A0);
                a.WriteU16(c.T4 + 38, (ushort)c.A3);
                a.WriteU16(c.T4 + 50, (ushort)0);
                a.WriteU16(c.T4 + 10, (ushort)c.A2);
                c.T4 = a.ReadU32(c.T4);
                c.T5 += 8;
            }
        } while (c.T4 != 0);
    }
    // Writes 304 to the global word beside the saved index.
    c.V0 = 304;
    c.At = 2148073472;
    a.WriteU32(c.At + 29712, c.V0);
}
c.RA = a.ReadU32(c.SP + 88);
c.S1 = a.ReadU32(c.SP + 84);
c.S0 = a.ReadU32(c.SP + 80);
c.SP += 96;
}

        // a0: prim
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO1_UnkPrimHelper(CpuContext c, IMemory m)
{
var a = (PSMemory)m;
// Uses a 144-byte frame that saves S0-S2 and RA. S0 holds the record, and S1 = SP+88 is the matrix
// that each GTE helper below fills or reads.
c.SP -= 144;
a.WriteU32(c.SP + 128, c.S0);
c.S0 = c.A0;
a.WriteU32(c.SP + 140, c.RA);
a.WriteU32(c.SP + 136, c.S2);
a.WriteU32(c.SP + 132, c.S1);
// Copies 8 bytes from a fixed address to SP+120 using unaligned left/right word loads and stores;
// this copy is the angle vector later passed to RotMatrix.
c.A1 = 2149122048;
c.A1 = c.A1 + 8116;
c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
c.V0 = a.ReadWordRight(c.V0, c.A1);
c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
a.WriteWordLeft(c.SP + 123, c.V0);
a.WriteWordRight(c.SP + 120, c.V0);
a.WriteWordLeft(c.SP + 127, c.V1);
a.WriteWordRight(c.SP + 124, c.V1);
// Bit 8 of byte +43 enables a motion step on the linked record. Its halfwords +22 (low) and +20
// (high) are joined into one 32-bit value, the word at +12 is added, and the halves are written
// back. Then the word at +8 gains the word at +16.
c.V0 = a.ReadU8(c.S0 + 43);
c.V0 = c.V0 & 8;
c.A1 = c.SP + 120;
if (c.V0 != 0)
{
    c.V0 = a.ReadU32(c.S0);
    c.V0 = a.ReadU16(c.V0 + 20);
    a.WriteU16(c.SP + 18, (ushort)c.V0);
    c.V0 = a.ReadU32(c.S0);
    c.V0 = a.ReadU16(c.V0 + 22);
    a.WriteU16(c.SP + 16, (ushort)c.V0);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU32(c.SP + 16);
    c.V1 = a.ReadU32(c.V1 + 12);
    c.V0 += c.V1;
    a.WriteU32(c.SP + 16, c.V0);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU16(c.SP + 18);
    a.WriteU16(c.V1 + 20, (ushort)c.V0);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU16(c.SP + 16);
    a.WriteU16(c.V1 + 22, (ushort)c.V0);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU32(c.V1 + 8);
    c.A0 = a.ReadU32(c.V1 + 16);
    c.V0 += c.A0;
    a.WriteU32(c.V1 + 8, c.V0);
}
// Copies byte +42 of the linked record into all three colour bytes of each vertex. The halfword V1
// | V1 << 8 sets the first two bytes and the byte store sets the third, so 0x40 gives 0x4040 plus
// 0x40.
c.V0 = a.ReadU32(c.S0);
c.A0 = c.A1;
c.V1 = a.ReadU8(c.V0 + 42);
c.S1 = c.SP + 88;
c.V0 = c.V1 << 8;
c.V0 = c.V1 | c.V0;
a.WriteU16(c.S0 + 40, (ushort)c.V0);
a.WriteU16(c.S0 + 28, (ushort)c.V0);
a.WriteU16(c.S0 + 16, (ushort)c.V0);
a.WriteU16(c.S0 + 4, (ushort)c.V0);
a.WriteU8(c.S0 + 42, (byte)c.V1);
a.WriteU8(c.S0 + 30, (byte)c.V1);
a.WriteU8(c.S0 + 18, (byte)c.V1);
a.WriteU8(c.S0 + 6, (byte)c.V1);
// The translation vector at SP+40 is (0, 0, 1024 - signed halfword +24), so a +24 of 256 gives
// depth 768.
a.WriteU32(c.SP + 40, 0);
a.WriteU32(c.SP + 44, 0);
c.V0 = a.ReadU32(c.S0);
c.A1 = c.S1;
c.V1 = (uint)(short)a.ReadU16(c.V0 + 24);
c.V0 = 1024;
c.V0 = c.V0 - c.V1;
a.WriteU32(c.SP + 48, c.V0);
c.RA = 2149188332;
SoTN_main.RotMatrix(c, m);
// Bit 32 adds rotations about X and Y by halfwords +44 and +46. The rotation about Z by +26 below
// is always applied.
c.V0 = a.ReadU8(c.S0 + 43);
c.V0 = c.V0 & 32;
if (c.V0 != 0)
{
    c.V0 = a.ReadU32(c.S0);
    c.A0 = a.ReadU16(c.V0 + 44);
    c.A1 = c.S1;
    a.WriteU16(c.SP + 32, (ushort)c.A0);
    c.V0 = a.ReadU32(c.S0);
    c.A0 = c.A0 << 16;
    c.V0 = a.ReadU16(c.V0 + 46);
    c.A0 = (uint)((int)c.A0 >> 16);
    a.WriteU16(c.SP + 34, (ushort)c.V0);
    c.RA = 2149188396;
    SoTN_main.RotMatrixX(c, m);
    c.A0 = (uint)(short)a.ReadU16(c.SP + 34);
    c.A1 = c.S1;
    c.RA = 2149188408;
    SoTN_main.RotMatrixY(c, m);
}
c.V0 = a.ReadU32(c.S0);
c.V0 = a.ReadU16(c.V0 + 26);
c.A1 = c.S1;
c.A0 = c.V0 << 16;
c.A0 = (uint)((int)c.A0 >> 16);
a.WriteU16(c.SP + 36, (ushort)c.V0);
c.RA = 2149188440;
SoTN_main.RotMatrixZ(c, m);
c.A0 = c.S1;
c.S2 = c.SP + 40;
c.A1 = c.S2;
c.RA = 2149188456;
SoTN_main.TransMatrix(c, m);
// Bit 16 overwrites the vector area at SP+40 with the scale (+32, +34, 4096). This happens after
// TransMatrix has been called with the translation.
c.V0 = a.ReadU8(c.S0 + 43);
c.V0 = c.V0 & 16;
c.A0 = c.S1;
if (c.V0 != 0)
{
    c.V0 = a.ReadU32(c.S0);
    c.V0 = (uint)(short)a.ReadU16(c.V0 + 32);
    a.WriteU32(c.SP + 40, c.V0);
    c.V0 = a.ReadU32(c.S0);
    c.A1 = c.S2;
    c.V1 = (uint)(short)a.ReadU16(c.V0 + 34);
    c.V0 = 4096;
    a.WriteU32(c.SP + 48, c.V0);
    a.WriteU32(c.SP + 44, c.V1);
    c.RA = 2149188524;
    SoTN_main.ScaleMatrix(c, m);
}
// Loads the matrix and translation into the GTE, sets projection distance 1024, and sets the
// screen offset from halfwords +20 and +10 of the linked record.
c.A0 = c.S1;
c.RA = 2149188532;
SoTN_main.SetRotMatrix(c, m);
c.A0 = c.S1;
c.RA = 2149188540;
SoTN_main.SetTransMatrix(c, m);
c.A0 = 1024;
c.RA = 2149188548;
SoTN_main.SetGeomScreen(c, m);
c.V0 = a.ReadU32(c.S0);
c.A0 = (uint)(short)a.ReadU16(c.V0 + 20);
c.A1 = (uint)(short)a.ReadU16(c.V0 + 10);
c.RA = 2149188572;
SoTN_main.SetGeomOffset(c, m);
// Builds four 8-byte corner vectors at SP+56, 64, 72 and 80 with z = 0: (-w/2, -h/2), (w/2, -h/2),
// (-w/2, h/2) and (w/2, h/2), where w and h are signed halfwords +28 and +30. Adding the sign bit
// before the arithmetic shift halves toward zero, so w = 33 gives -16 and 16.
c.V0 = a.ReadU32(c.S0);
c.V0 = (uint)(short)a.ReadU16(c.V0 + 28);
c.V0 = 0 - c.V0;
c.V1 = c.V0 >> 31;
c.V0 += c.V1;
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.SP + 56, (ushort)c.V0);
c.V0 = a.ReadU32(c.S0);
c.V0 = (uint)(short)a.ReadU16(c.V0 + 30);
a.WriteU16(c.SP + 60, (ushort)0);
c.V0 = 0 - c.V0;
c.V1 = c.V0 >> 31;
c.V0 += c.V1;
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.SP + 58, (ushort)c.V0);
c.V0 = a.ReadU32(c.S0);
c.V0 = a.ReadU16(c.V0 + 28);
c.V0 = c.V0 << 16;
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.V1 += c.V0;
c.V1 = (uint)((int)c.V1 >> 1);
a.WriteU16(c.SP + 64, (ushort)c.V1);
c.V0 = a.ReadU32(c.S0);
c.V0 = (uint)(short)a.ReadU16(c.V0 + 30);
a.WriteU16(c.SP + 68, (ushort)0);
c.V0 = 0 - c.V0;
c.V1 = c.V0 >> 31;
c.V0 += c.V1;
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.SP + 66, (ushort)c.V0);
c.V0 = a.ReadU32(c.S0);
c.V0 = (uint)(short)a.ReadU16(c.V0 + 28);
c.V0 = 0 - c.V0;
c.V1 = c.V0 >> 31;
c.V0 += c.V1;
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.SP + 72, (ushort)c.V0);
c.V0 = a.ReadU32(c.S0);
c.V1 = a.ReadU16(c.V0 + 30);
a.WriteU16(c.SP + 76, (ushort)0);
c.V1 = c.V1 << 16;
c.V0 = (uint)((int)c.V1 >> 16);
c.V1 = c.V1 >> 31;
c.V0 += c.V1;
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.SP + 74, (ushort)c.V0);
c.V0 = a.ReadU32(c.S0);
c.V0 = a.ReadU16(c.V0 + 28);
c.V0 = c.V0 << 16;
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.V1 += c.V0;
c.V1 = (uint)((int)c.V1 >> 1);
a.WriteU16(c.SP + 80, (ushort)c.V1);
c.V0 = a.ReadU32(c.S0);
c.V1 = a.ReadU16(c.V0 + 30);
a.WriteU16(c.SP + 84, (ushort)0);
c.V1 = c.V1 << 16;
c.V0 = (uint)((int)c.V1 >> 16);
c.V1 = c.V1 >> 31;
c.V0 += c.V1;
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.SP + 82, (ushort)c.V0);
// Each corner goes into GTE data registers 0 and 1 and is transformed by Rtps. The word read back
// from register 14 is stored as the packed x,y of vertex +8, +20, +32 or +44 of the record itself.
c.V0 = c.SP + 56;
uint b0 = a.ReadU32(c.V0);
Gte.Write(0, b0);
uint b1 = a.ReadU32(c.V0 + 4);
Gte.Write(1, b1);
Gte.Rtps(12, false);
c.V0 = c.S0 + 8;
uint vIR2 = Gte.Read(14);
a.WriteU32(c.V0, vIR2);
c.V0 = c.SP + 64;
uint b2 = a.ReadU32(c.V0);
Gte.Write(0, b2);
uint b11 = a.ReadU32(c.V0 + 4);
Gte.Write(1, b11);
Gte.Rtps(12, false);
c.V0 = c.S0 + 20;
uint vIR21 = Gte.Read(14);
a.WriteU32(c.V0, vIR21);
c.V0 = c.SP + 72;
uint b3 = a.ReadU32(c.V0);
Gte.Write(0, b3);
uint b12 = a.ReadU32(c.V0 + 4);
Gte.Write(1, b12);
Gte.Rtps(12, false);
c.V0 = c.S0 + 32;
uint vIR22 = Gte.Read(14);
a.WriteU32(c.V0, vIR22);
c.V0 = c.SP + 80;
uint b4 = a.ReadU32(c.V0);
Gte.Write(0, b4);
uint b13 = a.ReadU32(c.V0 + 4);
Gte.Write(1, b13);
Gte.Rtps(12, false);
c.V0 = c.S0 + 44;
uint vIR23 = Gte.Read(14);
a.WriteU32(c.V0, vIR23);
c.RA = a.ReadU32(c.SP + 140);
c.S2 = a.ReadU32(c.SP + 136);
c.S1 = a.ReadU32(c.SP + 132);
c.S0 = a.ReadU32(c.SP + 128);
c.SP += 144;
}

        // Updates animFrameDuration, animFrameIdx and animFrameStart of animStatus.
// a0: animCurFrame[]
// a1: animStatus
// v0: retval
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO1_UpdateAnimation(CpuContext c, IMemory m)
{
var a = (PSMemory)m;
c.SP -= 8;
c.T0 = c.A0;
c.A3 = c.A1;
// Frame entries are 5 bytes: a duration, then two little-endian halfwords. The index byte +19 is
// multiplied by five and truncated to 8 bits, so index 3 reads offset 15 and offsets past 255
// wrap.
c.V0 = a.ReadU8(c.A3 + 19);
c.A2 = 0;
c.V1 = c.V0 << 2;
c.V1 += c.V0;
c.V1 = c.V1 & 255;
c.V0 = a.ReadU8(c.A3 + 31);
c.A1 = c.T0 + c.V1;
bool countDown = true;
// Byte +31 is the remaining duration. A nonzero value is only decremented, and the call returns 1.
if (c.V0 == 0)
{
    c.V1 = a.ReadU8(c.A1);
    c.V0 = 255;
    // A zero duration in the current entry restarts at entry 0: that entry is loaded, the index
    // becomes 1, and 0 is returned without a decrement.
    if (c.V1 == 0)
    {
        a.WriteU8(c.A3 + 19, (byte)0);
        a.WriteU8(c.A3 + 31, (byte)0);
        c.V0 = a.ReadU8(c.T0);
        a.WriteU8(c.A3 + 31, (byte)c.V0);
        c.V0 = 0;
        c.A1 = a.ReadU8(c.T0 + 4);
        c.A0 = a.ReadU8(c.T0 + 1);
        c.A2 = a.ReadU8(c.T0 + 3);
        c.V1 = a.ReadU8(c.T0 + 2);
        // The first halfword is the base coordinate pair. The second (the size) is stashed at SP
        // so its two bytes can be read apart. The corners at +12, +24, +36 and +48 get base, base
        // + low byte, base + (high byte << 8) and base + size.
        c.A1 = c.A1 << 8;
        c.A2 += c.A1;
        c.V1 = c.V1 << 8;
        c.A0 += c.V1;
        a.WriteU16(c.SP, (ushort)c.A2);
        c.A2 = c.A0 + c.A2;
        a.WriteU16(c.A3 + 12, (ushort)c.A0);
        c.V1 = a.ReadU8(c.SP);
        c.A1 = a.ReadU8(c.A3 + 19);
        c.V1 = c.A0 + c.V1;
        a.WriteU16(c.A3 + 24, (ushort)c.V1);
        c.V1 = a.ReadU8(c.SP + 1);
        c.A1 = c.A1 + 1;
        a.WriteU16(c.A3 + 48, (ushort)c.A2);
        a.WriteU8(c.A3 + 19, (byte)c.A1);
        c.V1 = c.V1 << 8;
        c.A0 = c.A0 + c.V1;
        a.WriteU16(c.A3 + 36, (ushort)c.A0);
        countDown = false;
    }
    else
    {
        c.A2 = 128;
        // A duration of 255 ends the table: nothing changes and 0 is returned, so later calls
        // reach the same entry and return 0 again.
        if (c.V1 == c.V0)
        {
            c.V0 = 0;
            countDown = false;
        }
        else
        {
            // Loads the entry and advances the index. For example, {3, 0x10, 0x20, 0x08, 0x10}
            // sets corners 0x2010, 0x2018, 0x3010 and 0x3018, and the countdown below leaves 2 and
            // returns 129 (128 | 1).
            c.V0 = a.ReadU8(c.A1);
            c.A1 += 1;
            a.WriteU8(c.A3 + 31, (byte)c.V0);
            c.V1 = a.ReadU8(c.A1);
            c.A0 = a.ReadU8(c.A1 + 1);
            c.A1 += 2;
            c.V0 = a.ReadU8(c.A1 + 1);
            c.A1 = a.ReadU8(c.A1);
            c.V0 = c.V0 << 8;
            c.A1 += c.V0;
            c.A0 = c.A0 << 8;
            c.V1 += c.A0;
            a.WriteU16(c.SP, (ushort)c.A1);
            c.A1 = c.V1 + c.A1;
            a.WriteU16(c.A3 + 12, (ushort)c.V1);
            c.V0 = a.ReadU8(c.SP);
            c.A0 = a.ReadU8(c.A3 + 19);
            c.V0 = c.V1 + c.V0;
            a.WriteU16(c.A3 + 24, (ushort)c.V0);
            c.V0 = a.ReadU8(c.SP + 1);
            c.A0 = c.A0 + 1;
            a.WriteU16(c.A3 + 48, (ushort)c.A1);
            a.WriteU8(c.A3 + 19, (byte)c.A0);
            c.V0 = c.V0 << 8;
            c.V1 += c.V0;
            a.WriteU16(c.A3 + 36, (ushort)c.V1);
        }
    }
}
if (countDown)
{
    c.V0 = c.A2 | 1;
    c.V1 = a.ReadU8(c.A3 + 31);
    c.V0 = c.V0 & 255;
    c.V1 = c.V1 - 1;
    a.WriteU8(c.A3 + 31, (byte)c.V1);
}
c.SP += 8;
}

        // Returns a pointer to a prim, skipping certain color codes
// a0: same as function_GetUnkPrim()
// return: prim
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO1_FindFirstUnkPrim(CpuContext c, IMemory m)
{
var a = (PSMemory)m;
// Follows the pointer in each record's first word and returns the first record, starting with A0
// itself, whose byte +43 is zero. A null start or a list with no such record returns 0.
if (c.A0 == 0)
{
    c.V0 = 0;
    return;
}
c.V0 = 0;
while (true)
{
    Interrupts.Poll(c, m);
    c.V0 = a.ReadU8(c.A0 + 43);
    if (c.V0 == 0)
    {
        c.V0 = c.A0;
        return;
    }
    c.V0 = c.A0;
    c.A0 = a.ReadU32(c.A0);
    if (c.A0 == 0)
    {
        break;
    }
    c.V0 = 0;
}
c.V0 = 0;
}

        // Returns a pointer to a prim, skipping certain color codes. Only returns if the colour type is found `x` amount of times,
        // where `x` is a1
// a0: same as function_GetUnkPrim()
// a1: n-th occurrence of color type
// return: prim
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO1_FindFirstUnkPrim2(CpuContext c, IMemory m)
{
var a = (PSMemory)m;
if (c.A0 == 0)
{
    c.V0 = 0;
    return;
}
c.V0 = 0;
// Returns the first record of the earliest run of T0 = A1 & 255 consecutive records whose byte +43
// is zero. A count of 1 acts like the search above; a count of 0 never matches and returns 0.
c.T0 = c.A1 & 255;
while (true)
{
    Interrupts.Poll(c, m);
    c.V0 = a.ReadU8(c.A0 + 43);
    c.V1 = 1;
    if (c.V0 == 0)
    {
        c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
        c.A3 = c.A0;
        if (c.V0 != 0)
        {
            c.A2 = c.A1 & 255;
            // Scans forward from the start of the run. Reaching the end of the list mid-run
            // returns 0 at once, and a nonzero byte ends the run early.
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = a.ReadU32(c.A0);
                if (c.A0 == 0)
                {
                    c.V0 = 0;
                    return;
                }
                c.V0 = 0;
                c.V0 = a.ReadU8(c.A0 + 43);
                if (c.V0 != 0)
                {
                    break;
                }
                c.V1 = c.V1 + 1;
                c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
            } while (c.V0 != 0);
        }
        if (c.V1 == c.T0)
        {
            c.V0 = c.A3;
            return;
        }
        c.V0 = c.A3;
    }
    // After a failed run, A0 is the record that broke it, so the walk resumes after that record.
    // With count 3 and flags 0, 5, 0, 0, 0, the first run stops at length 1 and the third record
    // is returned.
    c.A0 = a.ReadU32(c.A0);
    if (c.A0 == 0)
    {
        break;
    }
    c.V0 = 0;
}
c.V0 = 0;
}
    }
}
