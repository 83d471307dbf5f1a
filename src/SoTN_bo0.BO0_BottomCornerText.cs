/*
 * Builds on-screen text and quad data in linked 52-byte records, and works on lists of such
 * records. BO0_BottomCornerText copies an escaped byte string into a stack buffer and measures it.
 * It then asks a function, reached through a pointer table, for a record index, and fills that
 * record plus every linked record after it. BO0_UnkPrimHelper builds a rotation, translation and
 * optional scale matrix from a linked object and projects four corner vectors into a record's
 * offsets 8, 20, 32 and 44. BO0_UpdateAnimation steps a frame timer through 5-byte records, and
 * the two Find methods walk records through the pointer at offset 0, testing byte 43.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo0
{
    /// <summary>
    /// Expects A0 to point at the source string and A1 to hold a flag. A zero low byte in A1 aligns
    /// the text to end at 212; a nonzero byte starts it at 7. If the dispatched call returns -1,
    /// nothing is written except the global that holds that result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_BottomCornerText(CpuContext c, IMemory m)
    {
        // m must be a PSMemory; any other IMemory makes this cast throw InvalidCastException.
        PSMemory mem = (PSMemory)m;
        // The 96-byte frame keeps S0, S1 and RA at 80, 84 and 88, with a 64-byte text buffer at 16
        // through 79; the epilogue reads them back from the same offsets.
        c.SP -= 96;
        uint spBase = c.SP;
        mem.WriteU32(spBase + 84, c.S1);
        // The flag moves into S1 because S1 is saved in the frame and survives the dispatched
        // call, while A1 is reused as the buffer pointer.
        c.S1 = c.A1;
        c.A1 = spBase + 16;
        mem.WriteU32(spBase + 80, c.S0);
        // S0 collects the measured width and T5 counts the nonzero characters; both start at zero
        // before the copy loop.
        c.S0 = 0;
        c.T5 = 0;
        // V0 counts down from 63 and the loop stops once it goes negative, so exactly 64 bytes are
        // cleared, which is the whole buffer.
        c.V0 = 63;
        mem.WriteU32(spBase + 88, c.RA);
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.A1, 0);
            c.V0 -= 1u;
            if ((int)c.V0 < 0) break;
            c.A1 += 1;
        }
        c.A1 += 1;
        c.A1 = spBase + 16;
        c.V0 = 255;
        // The byte 255 is an escape. 255 followed by 0 ends the string, and 255 followed by any
        // other byte copies that byte, so 255,255 stores one 255. A plain 0 byte does not end the
        // string.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.A0);
            if (c.V1 != c.V0)
            {
                c.A0 += 1;
            }
            else
            {
                c.A0 += 1;
                c.V1 = mem.ReadU8(c.A0);
                if (c.V1 == 0)
                {
                    c.A0 += 1;
                    break;
                }
                c.A0 += 1;
            }
            mem.WriteU8(c.A1, (byte)(c.V1 & 0xFF));
            // Each 0 byte adds 4 to the width and each other byte adds 8 and one to the count. For
            // example, three letters and one 0 byte give S0 = 28 and T5 = 3.
            if (c.V1 == 0)
            {
                c.A1 += 1;
                c.S0 += 4;
            }
            else
            {
                c.A1 += 1;
                c.T5 += 1;
                c.S0 += 8;
            }
        }
        // The dispatched function gets A0 = 6 and A1 = character count + 4, so three characters
        // pass 7. Its target is the word read from the table address built on the next two lines.
        c.A1 = c.T5 & 0xFFFF;
        c.A0 = 6;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 += 4;
        c.RA = 2149370908u;
        Dispatcher.Call(c, m, c.V0);
        // The return value is cut to 16 bits and sign-extended, so 0xFFFF becomes -1. It is stored
        // in a global before the test, so even a failed call leaves its result there.
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        c.At = 2148073472u;
        mem.WriteU32((c.At + 29716) + 0x0000, c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // The shifts and adds compute index * 52: (index*2 + index)*4 = index*12, then
            // (index*12 + index)*4 = index*52. Index 2 therefore lands 104 bytes past the table
            // base held in T4.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.T4 = c.V0 + c.V1;
            // The first record gets 3 in byte 7 and zeros in the bytes at 4-6, 16-18, 28-30 and
            // 40-42; the flag test below then overwrites two of those bytes.
            c.V0 = 3;
            mem.WriteU8((c.T4 + 7) + 0x0000, (byte)(c.V0 & 0xFF));
            c.V0 = c.S1 & 0xFF;
            mem.WriteU8((c.T4 + 40) + 0x0000, 0);
            mem.WriteU8((c.T4 + 28) + 0x0000, 0);
            mem.WriteU8((c.T4 + 16) + 0x0000, 0);
            mem.WriteU8((c.T4 + 4) + 0x0000, 0);
            mem.WriteU8((c.T4 + 41) + 0x0000, 0);
            mem.WriteU8((c.T4 + 29) + 0x0000, 0);
            mem.WriteU8((c.T4 + 17) + 0x0000, 0);
            mem.WriteU8((c.T4 + 5) + 0x0000, 0);
            mem.WriteU8((c.T4 + 42) + 0x0000, 0);
            mem.WriteU8((c.T4 + 30) + 0x0000, 0);
            mem.WriteU8((c.T4 + 18) + 0x0000, 0);
            // With the flag clear, 95 goes into bytes 5 and 17; with it set, 175 goes into bytes 6
            // and 18.
            if (c.V0 == 0)
            {
                mem.WriteU8((c.T4 + 6) + 0x0000, 0);
                c.V0 = 95;
                mem.WriteU8((c.T4 + 17) + 0x0000, (byte)(c.V0 & 0xFF));
                mem.WriteU8((c.T4 + 5) + 0x0000, (byte)(c.V0 & 0xFF));
            }
            else
            {
                mem.WriteU8((c.T4 + 6) + 0x0000, 0);
                c.V0 = 175;
                mem.WriteU8((c.T4 + 18) + 0x0000, (byte)(c.V0 & 0xFF));
                mem.WriteU8((c.T4 + 6) + 0x0000, (byte)(c.V0 & 0xFF));
            }
            c.V0 = c.S1 & 0xFF;
            // Flag clear: T5 = 212 - width, so the text ends at 212; the extra T5 = 7 is
            // overwritten at once. Flag set: T5 = 7 and the width grows by 4.
            if (c.V0 == 0)
            {
                c.T5 = 7;
                c.V0 = 212u;
                c.T5 = c.V0 - c.S0;
            }
            else
            {
                c.T5 = 7;
                c.S0 += 4;
            }
            // V1 is the end of the text (T5 + S0), and T2/T3 are T5+10 and V1+24 for the fourth
            // record. Example, flag clear and width 28: T5 = 184, V1 = 212, end+32 = 244, T2 =
            // 194, T3 = 236.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32;
            c.T2 = c.T5 + 10;
            c.T3 = c.V1 + 24;
            mem.WriteU16((c.T4 + 44) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16((c.T4 + 20) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 208;
            mem.WriteU16((c.T4 + 22) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16((c.T4 + 10) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 223;
            mem.WriteU16((c.T4 + 46) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16((c.T4 + 34) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 494;
            mem.WriteU16((c.T4 + 38) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 17;
            c.A1 = 31;
            c.A0 = 407;
            mem.WriteU16((c.T4 + 50) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            // T5-6 is held in V0 for the second record's offset 8, because the halfwords at 8 and
            // 32 of the first record take T5 before T5 is moved on.
            c.V0 = c.T5 - 6;
            c.T1 = 203;
            c.T0 = 16;
            c.A2 = 24;
            c.A3 = 495;
            mem.WriteU16((c.T4 + 32) + 0x0000, (ushort)(c.T5 & 0xFFFF));
            mem.WriteU16((c.T4 + 8) + 0x0000, (ushort)(c.T5 & 0xFFFF));
            // T5 + 16 is where the first glyph goes. The code then follows the link word at offset
            // 0 to the second record; each later record is reached the same way.
            c.T5 = c.T5 + 16;
            // The second and third records share offsets 10, 14, 24-26, 38 and 50. They differ
            // only in x (T5-6 against end+22) and in byte 12 (128 against 168).
            c.T4 = mem.ReadU32((uint)(c.T4 + 0) + 0x0000);
            c.V1 = c.V1 + 22;
            mem.WriteU16((c.T4 + 8) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 128;
            mem.WriteU16((c.T4 + 26) + 0x0000, (ushort)(c.A1 & 0xFFFF));
            mem.WriteU16((c.T4 + 14) + 0x0000, (ushort)(c.A0 & 0xFFFF));
            mem.WriteU16((c.T4 + 10) + 0x0000, (ushort)(c.T1 & 0xFFFF));
            mem.WriteU8((c.T4 + 12) + 0x0000, (byte)(c.V0 & 0xFF));
            mem.WriteU8((c.T4 + 13) + 0x0000, 0);
            mem.WriteU8((c.T4 + 24) + 0x0000, (byte)(c.T0 & 0xFF));
            mem.WriteU8((c.T4 + 25) + 0x0000, (byte)(c.A2 & 0xFF));
            mem.WriteU16((c.T4 + 38) + 0x0000, (ushort)(c.A3 & 0xFFFF));
            mem.WriteU16((c.T4 + 50) + 0x0000, 0);
            c.T4 = mem.ReadU32((uint)(c.T4 + 0) + 0x0000);
            c.V0 = 168;
            mem.WriteU16((c.T4 + 26) + 0x0000, (ushort)(c.A1 & 0xFFFF));
            mem.WriteU16((c.T4 + 14) + 0x0000, (ushort)(c.A0 & 0xFFFF));
            mem.WriteU16((c.T4 + 8) + 0x0000, (ushort)(c.V1 & 0xFFFF));
            mem.WriteU16((c.T4 + 10) + 0x0000, (ushort)(c.T1 & 0xFFFF));
            mem.WriteU8((c.T4 + 12) + 0x0000, (byte)(c.V0 & 0xFF));
            mem.WriteU8((c.T4 + 13) + 0x0000, 0);
            mem.WriteU8((c.T4 + 24) + 0x0000, (byte)(c.T0 & 0xFF));
            mem.WriteU8((c.T4 + 25) + 0x0000, (byte)(c.A2 & 0xFF));
            mem.WriteU16((c.T4 + 38) + 0x0000, (ushort)(c.A3 & 0xFFFF));
            mem.WriteU16((c.T4 + 50) + 0x0000, 0);
            c.T4 = mem.ReadU32((uint)(c.T4 + 0) + 0x0000);
            // The fourth record takes the T2/T3 values in offsets 8/32 and 20/44, plus 205 and 225
            // in the halfwords at 10/22 and 34/46, and its own bytes at 12-13, 24-25, 36-37 and
            // 48-49.
            c.V0 = 4;
            mem.WriteU8((c.T4 + 7) + 0x0000, (byte)(c.V0 & 0xFF));
            c.V0 = 205;
            mem.WriteU16((c.T4 + 22) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16((c.T4 + 10) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 225;
            mem.WriteU16((c.T4 + 46) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16((c.T4 + 34) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 152;
            mem.WriteU8((c.T4 + 36) + 0x0000, (byte)(c.V0 & 0xFF));
            mem.WriteU8((c.T4 + 12) + 0x0000, (byte)(c.V0 & 0xFF));
            c.V0 = 156;
            mem.WriteU8((c.T4 + 48) + 0x0000, (byte)(c.V0 & 0xFF));
            mem.WriteU8((c.T4 + 24) + 0x0000, (byte)(c.V0 & 0xFF));
            c.V0 = 2;
            mem.WriteU8((c.T4 + 25) + 0x0000, (byte)(c.V0 & 0xFF));
            mem.WriteU8((c.T4 + 13) + 0x0000, (byte)(c.V0 & 0xFF));
            c.V0 = 22;
            mem.WriteU16((c.T4 + 26) + 0x0000, (ushort)(c.A1 & 0xFFFF));
            mem.WriteU16((c.T4 + 14) + 0x0000, (ushort)(c.A0 & 0xFFFF));
            mem.WriteU16((c.T4 + 32) + 0x0000, (ushort)(c.T2 & 0xFFFF));
            mem.WriteU16((c.T4 + 8) + 0x0000, (ushort)(c.T2 & 0xFFFF));
            mem.WriteU16((c.T4 + 44) + 0x0000, (ushort)(c.T3 & 0xFFFF));
            mem.WriteU16((c.T4 + 20) + 0x0000, (ushort)(c.T3 & 0xFFFF));
            mem.WriteU8((c.T4 + 49) + 0x0000, (byte)(c.V0 & 0xFF));
            mem.WriteU8((c.T4 + 37) + 0x0000, (byte)(c.V0 & 0xFF));
            mem.WriteU16((c.T4 + 38) + 0x0000, (ushort)(c.A3 & 0xFFFF));
            mem.WriteU16((c.T4 + 50) + 0x0000, 0);
            c.T4 = mem.ReadU32((uint)(c.T4 + 0) + 0x0000);
            // If the fourth record has no successor, the glyph loop is skipped. Offset 10 in the
            // loop is 212 for every record, and offset 38 is 496.
            if (c.T4 == 0)
            {
                c.A1 = spBase + 16;
            }
            else
            {
                c.A1 = spBase + 16;
                c.T1 = 30;
                c.T0 = 406;
                c.A0 = 8;
                c.A3 = 496;
                c.A2 = 212;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU8(c.A1);
                    // A 0 byte in the buffer only moves x on by 4 and keeps the same record. Each
                    // nonzero byte fills the current record, advances x by 8 and moves to the next
                    // linked record. The loop ends when the link word is 0.
                    if (c.V1 == 0)
                    {
                        c.A1 += 1;
                        c.T5 = c.T5 + 4;
                    }
                    else
                    {
                        c.A1 += 1;
                        mem.WriteU16((c.T4 + 8) + 0x0000, (ushort)(c.T5 & 0xFFFF));
                        // The glyph cell comes from the character byte: low nibble * 8 goes in
                        // byte 12 and high nibble * 8 in byte 13. For 0x23 that gives 24 and 16.
                        c.V0 = c.V1 & 0xF;
                        c.V0 = c.V0 << 3;
                        mem.WriteU8((c.T4 + 12) + 0x0000, (byte)(c.V0 & 0xFF));
                        c.V0 = c.V1 & 0xF0;
                        c.V0 = c.V0 >> 1;
                        mem.WriteU16((c.T4 + 26) + 0x0000, (ushort)(c.T1 & 0xFFFF));
                        mem.WriteU16((c.T4 + 14) + 0x0000, (ushort)(c.T0 & 0xFFFF));
                        mem.WriteU8((c.T4 + 13) + 0x0000, (byte)(c.V0 & 0xFF));
                        mem.WriteU8((c.T4 + 25) + 0x0000, (byte)(c.A0 & 0xFF));
                        mem.WriteU8((c.T4 + 24) + 0x0000, (byte)(c.A0 & 0xFF));
                        mem.WriteU16((c.T4 + 38) + 0x0000, (ushort)(c.A3 & 0xFFFF));
                        mem.WriteU16((c.T4 + 50) + 0x0000, 0);
                        mem.WriteU16((c.T4 + 10) + 0x0000, (ushort)(c.A2 & 0xFFFF));
                        c.T4 = mem.ReadU32((uint)(c.T4 + 0) + 0x0000);
                        c.T5 = c.T5 + 8;
                    }
                } while (c.T4 != 0);
            }
            // The value 304 goes into its global only on the path where the dispatched call did
            // not return -1.
            c.V0 = 304u;
            c.At = 2148073472u;
            mem.WriteU32((c.At + 29712) + 0x0000, c.V0);
        }
        // Both paths meet here and restore RA, S1, S0 and SP from the frame saved in the prologue.
        c.RA = mem.ReadU32((uint)(spBase + 88) + 0x0000);
        c.S1 = mem.ReadU32((uint)(spBase + 84) + 0x0000);
        c.S0 = mem.ReadU32((uint)(spBase + 80) + 0x0000);
        c.SP = c.SP + 96;
        return;
    }

    /// <summary>
    /// A0 (kept in S0) is a record whose word at offset 0 points to a linked object. Bits 8, 32 and
    /// 16 of record byte 43 enable, in that order, motion of the object's fields, X/Y rotation and
    /// scaling. The four projected corners end up in record offsets 8, 20, 32 and 44.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_UnkPrimHelper(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 144;
        uint spBase = c.SP;
        // The 144-byte frame keeps S0, S1, S2 and RA at 128 through 140. It also holds scratch at
        // 16, angles at 32-36, a vector at 40-48, corners at 56-84, a 32-byte block at 88 and 8
        // copied bytes at 120.
        mem.WriteU32(spBase + 128, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(spBase + 140, c.RA);
        mem.WriteU32(spBase + 136, c.S2);
        mem.WriteU32(spBase + 132, c.S1);
        // The left/right word pairs copy 8 bytes from a fixed address to the stack at 120 without
        // needing word alignment; that copy is the first argument to RotMatrix.
        c.A1 = 2149253120u;
        c.A1 -= 26124;
        c.V0 = mem.ReadWordLeft(c.V0,  c.A1 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.A1);
        c.V1 = mem.ReadWordLeft(c.V1,  c.A1 + 7);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
        mem.WriteWordLeft(spBase + 123, c.V0);
        mem.WriteWordRight(spBase + 120, c.V0);
        mem.WriteWordLeft(spBase + 127, c.V1);
        mem.WriteWordRight(spBase + 124, c.V1);
        // With bit 8 set, the object's halfwords at 20 and 22 are stored as one word at 16, with
        // 22 as the low half. The word at object+12 is added to that combined word, and the halves
        // are written back, so a carry out of 22 reaches 20.
        c.V0 = mem.ReadU8((uint)(c.S0 + 43) + 0x0000);
        c.V0 = c.V0 & 8;
        if (c.V0 == 0)
        {
            c.A1 = spBase + 120;
        }
        else
        {
            c.A1 = spBase + 120;
            c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
            c.V0 = mem.ReadU16((uint)(c.V0 + 20) + 0x0000);
            mem.WriteU16((uint)(spBase + 18) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
            c.V0 = mem.ReadU16((uint)(c.V0 + 22) + 0x0000);
            mem.WriteU16((uint)(spBase + 16) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            c.V1 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
            c.V0 = mem.ReadU32((uint)(spBase + 16) + 0x0000);
            c.V1 = mem.ReadU32((uint)(c.V1 + 12) + 0x0000);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32((uint)(spBase + 16) + 0x0000, c.V0);
            c.V1 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
            c.V0 = mem.ReadU16((uint)(spBase + 18) + 0x0000);
            mem.WriteU16((uint)(c.V1 + 20) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            c.V1 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
            c.V0 = mem.ReadU16((uint)(spBase + 16) + 0x0000);
            mem.WriteU16((uint)(c.V1 + 22) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            c.V1 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
            // The same branch also adds the object's word at 16 to its word at 8.
            c.V0 = mem.ReadU32((uint)(c.V1 + 8) + 0x0000);
            c.A0 = mem.ReadU32((uint)(c.V1 + 16) + 0x0000);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32((uint)(c.V1 + 8) + 0x0000, c.V0);
        }
        c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
        c.A0 = c.A1;
        // The object's byte 42 is copied into bytes 4-6, 16-18, 28-30 and 40-42 of the record; it
        // is written once as a halfword pair and once as a single byte.
        c.V1 = mem.ReadU8((uint)(c.V0 + 42) + 0x0000);
        c.S1 = spBase + 88;
        c.V0 = c.V1 << 8;
        c.V0 = c.V1 | c.V0;
        mem.WriteU16((uint)(c.S0 + 40) + 0x0000, (ushort)(c.V0 & 0xFFFF));
        mem.WriteU16((uint)(c.S0 + 28) + 0x0000, (ushort)(c.V0 & 0xFFFF));
        mem.WriteU16((uint)(c.S0 + 16) + 0x0000, (ushort)(c.V0 & 0xFFFF));
        mem.WriteU16((uint)(c.S0 + 4) + 0x0000, (ushort)(c.V0 & 0xFFFF));
        mem.WriteU8((uint)(c.S0 + 42) + 0x0000, (byte)(c.V1 & 0xFF));
        mem.WriteU8((uint)(c.S0 + 30) + 0x0000, (byte)(c.V1 & 0xFF));
        mem.WriteU8((uint)(c.S0 + 18) + 0x0000, (byte)(c.V1 & 0xFF));
        mem.WriteU8((uint)(c.S0 + 6) + 0x0000, (byte)(c.V1 & 0xFF));
        // The translation vector at 40 is (0, 0, 1024 - signed halfword at object+24). For
        // example, 200 at object+24 gives a depth of 824.
        mem.WriteU32(spBase + 40, 0);
        mem.WriteU32(spBase + 44, 0);
        c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
        c.A1 = c.S1;
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.V0 + 24) + 0x0000);
        c.V0 = 1024;
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(spBase + 48, c.V0);
        c.RA = 2149371872u;
        // S1 points at the 32-byte block at 88. Every matrix call that follows reads or updates it
        // there, so it must be built before the translate and scale steps.
        SoTN_main.RotMatrix(c, m);
        c.V0 = mem.ReadU8((uint)(c.S0 + 43) + 0x0000);
        c.V0 = c.V0 & 32;
        // With bit 32 set, X rotation uses the signed object halfword at 44 and Y rotation the one
        // at 46, applied in that order before Z.
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
            c.A0 = mem.ReadU16((uint)(c.V0 + 44) + 0x0000);
            c.A1 = c.S1;
            mem.WriteU16((uint)(spBase + 32) + 0x0000, (ushort)(c.A0 & 0xFFFF));
            c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU16((uint)(c.V0 + 46) + 0x0000);
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16((uint)(spBase + 34) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            c.RA = 2149371936u;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = mem.ReadU16((uint)(spBase + 34) + 0x0000);
            c.A0 = (uint)(short)c.A0;
            c.A1 = c.S1;
            c.RA = 2149371948u;
            SoTN_main.RotMatrixY(c, m);
        }
        // The Z angle is always applied, from the signed halfword at object+26, which is also
        // saved at 36.
        c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
        c.V0 = mem.ReadU16((uint)(c.V0 + 26) + 0x0000);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        mem.WriteU16((uint)(spBase + 36) + 0x0000, (ushort)(c.V0 & 0xFFFF));
        c.RA = 2149371980u;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.S1;
        c.S2 = spBase + 40;
        c.A1 = c.S2;
        c.RA = 2149371996u;
        SoTN_main.TransMatrix(c, m);
        c.V0 = mem.ReadU8((uint)(c.S0 + 43) + 0x0000);
        c.V0 = c.V0 & 16;
        // With bit 16 set, the vector at 40 is replaced by (object+32, object+34, 4096) and passed
        // to ScaleMatrix, after the translation has already been applied.
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
            c.V0 = mem.ReadU16((uint)(c.V0 + 32) + 0x0000);
            c.V0 = (uint)(short)c.V0;
            mem.WriteU32(spBase + 40, c.V0);
            c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
            c.A1 = c.S2;
            c.V1 = mem.ReadU16((uint)(c.V0 + 34) + 0x0000);
            c.V0 = 4096;
            mem.WriteU32(spBase + 48, c.V0);
            c.V1 = (uint)(short)c.V1;
            mem.WriteU32(spBase + 44, c.V1);
            c.RA = 2149372064u;
            SoTN_main.ScaleMatrix(c, m);
        }
        // The matrix is loaded as both rotation and translation, followed by screen distance 1024
        // and an offset from the object's halfwords at 20 and 10. All of this must happen before
        // the Rtps calls.
        c.A0 = c.S1;
        c.RA = 2149372072u;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 2149372080u;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 1024;
        c.RA = 2149372088u;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
        c.A0 = mem.ReadU16((uint)(c.V0 + 20) + 0x0000);
        c.A1 = mem.ReadU16((uint)(c.V0 + 10) + 0x0000);
        c.A0 = (uint)(short)c.A0;
        c.A1 = (uint)(short)c.A1;
        c.RA = 2149372112u;
        SoTN_main.SetGeomOffset(c, m);
        // The width (object+28) and height (object+30) are halved with rounding toward zero.
        // Adding the sign bit before the arithmetic shift does this, so -33 gives -16 and 33 gives
        // 16.
        c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
        c.V0 = mem.ReadU16((uint)(c.V0 + 28) + 0x0000);
        c.V0 = (uint)(short)c.V0;
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(spBase + 56) + 0x0000, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
        c.V0 = mem.ReadU16((uint)(c.V0 + 30) + 0x0000);
        c.V0 = (uint)(short)c.V0;
        // The four corner vectors at 56, 64, 72 and 80 are (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2) and
        // (w/2,h/2), each with z = 0.
        mem.WriteU16((uint)(spBase + 60) + 0x0000, 0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(spBase + 58) + 0x0000, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
        c.V0 = mem.ReadU16((uint)(c.V0 + 28) + 0x0000);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16((uint)(spBase + 64) + 0x0000, (ushort)(c.V1 & 0xFFFF));
        c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
        c.V0 = mem.ReadU16((uint)(c.V0 + 30) + 0x0000);
        c.V0 = (uint)(short)c.V0;
        mem.WriteU16((uint)(spBase + 68) + 0x0000, 0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(spBase + 66) + 0x0000, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
        c.V0 = mem.ReadU16((uint)(c.V0 + 28) + 0x0000);
        c.V0 = (uint)(short)c.V0;
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(spBase + 72) + 0x0000, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
        c.V1 = mem.ReadU16((uint)(c.V0 + 30) + 0x0000);
        mem.WriteU16((uint)(spBase + 76) + 0x0000, 0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(spBase + 74) + 0x0000, (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
        c.V0 = mem.ReadU16((uint)(c.V0 + 28) + 0x0000);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16((uint)(spBase + 80) + 0x0000, (ushort)(c.V1 & 0xFFFF));
        c.V0 = mem.ReadU32((uint)(c.S0 + 0) + 0x0000);
        c.V1 = mem.ReadU16((uint)(c.V0 + 30) + 0x0000);
        mem.WriteU16((uint)(spBase + 84) + 0x0000, 0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(spBase + 82) + 0x0000, (ushort)(c.V0 & 0xFFFF));
        // For each corner, the code writes the two words into registers 0 and 1, runs Rtps, and
        // reads register 14 into the record at 8, 20, 32 and then 44.
        c.V0 = spBase + 56;
        uint val = mem.ReadU32(c.V0 + 0);
        Gte.Write(0, val);
        uint val0 = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, val0);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 8;
        val = Gte.Read(14);
        mem.WriteU32(c.V0 + 0, val);
        c.V0 = spBase + 64;
        val = mem.ReadU32(c.V0 + 0);
        Gte.Write(0, val);
        uint val1 = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, val1);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 20;
        uint val2 = Gte.Read(14);
        mem.WriteU32(c.V0 + 0, val2);
        c.V0 = spBase + 72;
        uint val3 = mem.ReadU32(c.V0 + 0);
        Gte.Write(0, val3);
        uint val4 = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, val4);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 32;
        uint val5 = Gte.Read(14);
        mem.WriteU32(c.V0 + 0, val5);
        c.V0 = spBase + 80;
        val = mem.ReadU32(c.V0 + 0);
        Gte.Write(0, val);
        uint val6 = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, val6);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 44;
        uint val7 = Gte.Read(14);
        mem.WriteU32(c.V0 + 0, val7);
        // This restores the registers saved in the prologue and pops the 144-byte frame.
        c.RA = mem.ReadU32((uint)(spBase + 140) + 0x0000);
        c.S2 = mem.ReadU32((uint)(spBase + 136) + 0x0000);
        c.S1 = mem.ReadU32((uint)(spBase + 132) + 0x0000);
        c.S0 = mem.ReadU32((uint)(spBase + 128) + 0x0000);
        c.SP = c.SP + 144;
        return;
    }

    /// <summary>
    /// A0 points to 5-byte frame records and A1 to an object with a frame index at 19 and a timer
    /// at 31. It returns 1 while the timer runs, 129 when it loads a new record, and 0 after a
    /// restart or at a 255 stop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_UpdateAnimation(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // The 8 bytes reserved on the stack are used only as scratch at SP+0 to split a halfword
        // into its two bytes.
        c.SP -= 8;
        c.T0 = c.A0;
        c.A3 = c.A1;
        c.V0 = mem.ReadU8((uint)(c.A3 + 19) + 0x0000);
        c.A2 = 0;
        // The record offset is index * 5 kept to 8 bits (idx*4 + idx); index 3 reads the record 15
        // bytes in.
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 & 0xFF;
        c.V0 = mem.ReadU8((uint)(c.A3 + 31) + 0x0000);
        // While the timer is nonzero, nothing but the timer changes. A2 is still 0, so the return
        // value is 1.
        if (c.V0 != 0)
        {
            c.A1 = c.T0 + c.V1;
        }
        else
        {
            c.A1 = c.T0 + c.V1;
            c.V1 = mem.ReadU8((uint)(c.A1 + 0) + 0x0000);
            // A record whose first byte is 0 restarts the sequence. The code loads record 0, sets
            // the index to 1 and returns 0 without decrementing the new timer.
            if (c.V1 == 0)
            {
                c.V0 = 255;
                mem.WriteU8((uint)(c.A3 + 19) + 0x0000, 0);
                mem.WriteU8((uint)(c.A3 + 31) + 0x0000, 0);
                c.V0 = mem.ReadU8((uint)(c.T0 + 0) + 0x0000);
                mem.WriteU8((uint)(c.A3 + 31) + 0x0000, (byte)(c.V0 & 0xFF));
                c.V0 = 0;
                c.A1 = mem.ReadU8((uint)(c.T0 + 4) + 0x0000);
                c.A0 = mem.ReadU8((uint)(c.T0 + 1) + 0x0000);
                c.A2 = mem.ReadU8((uint)(c.T0 + 3) + 0x0000);
                c.V1 = mem.ReadU8((uint)(c.T0 + 2) + 0x0000);
                // Bytes 1-2 form a 16-bit base and bytes 3-4 a second value. The object gets base
                // at 12, base + byte 3 at 24, base + (byte 4 << 8) at 36 and base + both at 48.
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                // In little-endian memory the byte at SP+0 is byte 3 and the byte at SP+1 is byte
                // 4. For example, record 3,16,0,8,0 yields 16, 24, 16 and 24.
                mem.WriteU16((uint)(c.SP + 0) + 0x0000, (ushort)(c.A2 & 0xFFFF));
                c.A2 = c.A0 + c.A2;
                mem.WriteU16((uint)(c.A3 + 12) + 0x0000, (ushort)(c.A0 & 0xFFFF));
                c.V1 = mem.ReadU8((uint)(c.SP + 0) + 0x0000);
                c.A1 = mem.ReadU8((uint)(c.A3 + 19) + 0x0000);
                c.V1 = c.A0 + c.V1;
                mem.WriteU16((uint)(c.A3 + 24) + 0x0000, (ushort)(c.V1 & 0xFFFF));
                c.V1 = mem.ReadU8((uint)(c.SP + 1) + 0x0000);
                c.A1 = c.A1 + 1;
                mem.WriteU16((uint)(c.A3 + 48) + 0x0000, (ushort)(c.A2 & 0xFFFF));
                mem.WriteU8((uint)(c.A3 + 19) + 0x0000, (byte)(c.A1 & 0xFF));
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16((uint)(c.A3 + 36) + 0x0000, (ushort)(c.A0 & 0xFFFF));
                c.SP = c.SP + 8;
                return;
            }
            c.V0 = 255;
            // A first byte of 255 stops the sequence. The index and timer stay unchanged and every
            // call returns 0.
            if (c.V1 == c.V0)
            {
                c.A2 = 128;
                c.V0 = 0;
                c.SP = c.SP + 8;
                return;
            }
            c.A2 = 128;
            // For any other first byte, that byte becomes the timer, the next four bytes fill
            // offsets 12/24/36/48, and the index moves on by one.
            c.V0 = mem.ReadU8((uint)(c.A1 + 0) + 0x0000);
            c.A1 = c.A1 + 1;
            mem.WriteU8((uint)(c.A3 + 31) + 0x0000, (byte)(c.V0 & 0xFF));
            c.V1 = mem.ReadU8((uint)(c.A1 + 0) + 0x0000);
            c.A0 = mem.ReadU8((uint)(c.A1 + 1) + 0x0000);
            c.A1 = c.A1 + 2;
            c.V0 = mem.ReadU8((uint)(c.A1 + 1) + 0x0000);
            c.A1 = mem.ReadU8((uint)(c.A1 + 0) + 0x0000);
            c.V0 = c.V0 << 8;
            c.A1 = c.A1 + c.V0;
            c.A0 = c.A0 << 8;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16((uint)(c.SP + 0) + 0x0000, (ushort)(c.A1 & 0xFFFF));
            c.A1 = c.V1 + c.A1;
            mem.WriteU16((uint)(c.A3 + 12) + 0x0000, (ushort)(c.V1 & 0xFFFF));
            c.V0 = mem.ReadU8((uint)(c.SP + 0) + 0x0000);
            c.A0 = mem.ReadU8((uint)(c.A3 + 19) + 0x0000);
            c.V0 = c.V1 + c.V0;
            mem.WriteU16((uint)(c.A3 + 24) + 0x0000, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU8((uint)(c.SP + 1) + 0x0000);
            c.A0 = c.A0 + 1;
            mem.WriteU16((uint)(c.A3 + 48) + 0x0000, (ushort)(c.A1 & 0xFFFF));
            mem.WriteU8((uint)(c.A3 + 19) + 0x0000, (byte)(c.A0 & 0xFF));
            c.V0 = c.V0 << 8;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16((uint)(c.A3 + 36) + 0x0000, (ushort)(c.V1 & 0xFFFF));
        }
        // On the new-record path A2 is 128, so V0 = 129 and the freshly loaded timer is
        // decremented right away; a duration of 3 is stored as 2.
        c.V0 = c.A2 | 1;
        c.V1 = mem.ReadU8((uint)(c.A3 + 31) + 0x0000);
        c.V0 = c.V0 & 0xFF;
        c.V1 = c.V1 - 1;
        mem.WriteU8((uint)(c.A3 + 31) + 0x0000, (byte)(c.V1 & 0xFF));
        c.SP = c.SP + 8;
        return;
    }

    /// <summary>
    /// It walks the list from A0 through the link word at offset 0 and returns the first node whose
    /// byte 43 is 0. It returns 0 for an empty list or when no node matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_FindFirstUnkPrim(CpuContext c, IMemory m)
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
            c.V0 = mem.ReadU8((uint)(c.A0 + 43) + 0x0000);
            if (c.V0 == 0)
            {
                c.V0 = c.A0;
                return;
            }
            c.V0 = c.A0;
            c.A0 = mem.ReadU32((uint)(c.A0 + 0) + 0x0000);
            // Reaching a null link without a match ends the walk, with V0 cleared to 0.
            if (c.A0 == 0) break;
            c.V0 = 0;
        }
        c.V0 = 0;
        return;
    }

    /// <summary>
    /// It returns the first node that starts n consecutive linked nodes with byte 43 equal to 0,
    /// where n is A1's low byte. For n = 3 and flags 0,5,0,0,0, it returns the third node.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_FindFirstUnkPrim2(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        if (c.A0 == 0)
        {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        c.T0 = c.A1 & 0xFF;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8((uint)(c.A0 + 43) + 0x0000);
            if (c.V0 != 0)
            {
                c.V1 = 1;
            }
            else
            {
                c.V1 = 1;
                // With n of 1 the first free node is returned at once. With n of 0 the count 1
                // never equals n, so the walk runs to the end and returns 0.
                c.V0 = (int)c.V1 < (int)c.T0 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A3 = c.A0;
                }
                else
                {
                    c.A3 = c.A0;
                    c.A2 = c.A1 & 0xFF;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = mem.ReadU32((uint)(c.A0 + 0) + 0x0000);
                        // If the list ends partway through a run, the method returns 0 at once
                        // instead of going back to the outer walk.
                        if (c.A0 == 0)
                        {
                            c.V0 = 0;
                            return;
                        }
                        c.V0 = 0;
                        c.V0 = mem.ReadU8((uint)(c.A0 + 43) + 0x0000);
                        if (c.V0 != 0) break;
                        c.V1 = c.V1 + 1;
                        c.V0 = (int)c.V1 < (int)c.A2 ? 1u : 0u;
                    } while (c.V0 != 0);
                }
                // A run cut short by a node with nonzero byte 43 leaves V1 below n. The walk then
                // goes on from the node after that one, since it is already known to be in use.
                if (c.V1 == c.T0)
                {
                    c.V0 = c.A3;
                    return;
                }
                c.V0 = c.A3;
            }
            c.A0 = mem.ReadU32((uint)(c.A0 + 0) + 0x0000);
            if (c.A0 == 0) break;
            c.V0 = 0;
        }
        c.V0 = 0;
        return;
    }
}
