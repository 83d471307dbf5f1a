/*
 * Lays out a line of text into a chain of entries, projects a record's four corners through the
 * GTE, steps a frame table, and searches a linked list. RBO4_BottomCornerText copies an
 * 0xFF-escaped string into a 64-byte stack buffer and measures it. It then asks for a slot through
 * a function pointer and fills that 52-byte slot and its linked entries with box coordinates and
 * per-character values. RBO4_UnkPrimHelper builds rotation, translation and optional scale
 * matrices from a parameter block and writes four projected screen positions into its record.
 * RBO4_UpdateAnimation reads 5-byte frames under a countdown byte, and the two finders walk a list
 * linked through offset 0, looking for nodes whose byte 0x2B is zero.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rbo4 {
    /// <summary>
    /// Takes the source string in A0 and a mode in A1. A zero low byte right-aligns the text so it
    /// ends at x 0xD4; any other value starts it at x 7.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_BottomCornerText(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    // The frame is 0x60 bytes: the text buffer is SP+0x10..0x4F, and S0, S1 and RA are saved at
    // 0x50, 0x54 and 0x58.
    c.SP -= 0x00000060;
    a.WriteU32(c.SP + 0x54, c.S1);
    c.S1 = c.A1;
    c.A1 = c.SP + 0x00000010;
    a.WriteU32(c.SP + 0x50, c.S0);
    // S0 accumulates the text width and T5 counts the nonzero characters; both start at zero.
    c.S0 = 0x00000000;
    c.T5 = 0x00000000;
    c.V0 = 0x0000003F;
    a.WriteU32(c.SP + 0x58, c.RA);
    // Clears all 64 buffer bytes: V0 runs from 63 down to 0 with one store per pass, so unused
    // tail bytes read as zero later.
    do {
        Interrupts.Poll(c, m);
    {
    a.WriteU8(c.A1 + 0, 0x00);
    c.V0 -= 1;
    if ((int)c.V0 < 0) break;
    c.A1 += 1;
    }} while (true);
    c.A1 += 1;
    c.A1 = c.SP + 0x00000010;
    c.V0 = 0x000000FF;
    // Copies the string. A byte other than 0xFF is stored as is. 0xFF escapes the next byte, so
    // 0xFF 0xFF stores a literal 0xFF, and 0xFF followed by 0 ends the copy without storing
    // anything.
    do {
        Interrupts.Poll(c, m);
    {
    c.V1 = a.ReadU8(c.A0 + 0);
    if (c.V1 != c.V0) {
        c.A0 += 1;
    } else {
        c.A0 += 1;
        c.V1 = a.ReadU8(c.A0 + 0);
        if (c.V1 == 0x00000000) {
            c.A0 += 1;
            break;
        }
        c.A0 += 1;
    }
    // Each stored byte adds to the width: a nonzero byte adds 8 and counts as a character, and a
    // zero byte adds 4 and is not counted. Example: 'A', 0, 'B', 0xFF, 0 gives S0 = 20 and T5 = 2.
    a.WriteU8(c.A1 + 0, (byte)c.V1);
    if (c.V1 == 0x00000000) {
        c.A1 += 1;
    } else {
        c.A1 += 1;
        c.T5 += 1;
        c.S0 += 8;
        continue;
    }
    c.S0 += 4;
    }} while (true);
    // Calls the function whose pointer is stored at 0x8003C7B8, with A0 = 6 and A1 = character
    // count plus 4. That count matches the four fixed entries filled below plus one entry per
    // character.
    c.A1 = c.T5 & 0xFFFF;
    c.A0 = 0x00000006;
    c.V0 = 0x80040000;
    c.V0 = a.ReadU32(c.V0 - 14408);
    c.A1 += 4;
    c.RA = 0x801A3BF0;
    Dispatcher.Call(c, m, c.V0);
    // The result is sign-extended from 16 bits and kept at 0x80097414. A result of -1 skips all
    // writes below, and 0x80097410 is then left untouched.
    c.V0 <<= 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = 0xFFFFFFFF;
    c.At = 0x80090000;
    a.WriteU32(c.At + 0x7414, c.V1);
    if (c.V1 == c.V0) {
    c.V0 = c.V1 << 1;
    } else {
    // The slot address is 0x80086FEC + index * 52, built as ((index*3)*4 + index)*4; index 2 gives
    // 0x80087054.
    c.V0 = c.V1 << 1;
    c.V0 += c.V1;
    c.V0 <<= 2;
    c.V0 += c.V1;
    c.V0 <<= 2;
    c.V1 = 0x80080000;
    c.V1 += 0x6FEC;
    c.T4 = c.V0 + c.V1;
    c.V0 = 0x00000003;
    a.WriteU8(c.T4 + 7, (byte)c.V0);
    c.V0 = c.S1 & 0xFF;
    a.WriteU8(c.T4 + 40, 0x00);
    a.WriteU8(c.T4 + 28, 0x00);
    a.WriteU8(c.T4 + 16, 0x00);
    a.WriteU8(c.T4 + 4, 0x00);
    a.WriteU8(c.T4 + 41, 0x00);
    a.WriteU8(c.T4 + 29, 0x00);
    a.WriteU8(c.T4 + 17, 0x00);
    a.WriteU8(c.T4 + 5, 0x00);
    a.WriteU8(c.T4 + 42, 0x00);
    a.WriteU8(c.T4 + 30, 0x00);
    a.WriteU8(c.T4 + 18, 0x00);
    // A zero mode puts 0x5F in bytes 5 and 17, and a nonzero mode puts 0xAF in bytes 6 and 18. The
    // other pair was just cleared, so only one pair ends up nonzero.
    if (c.V0 == 0x00000000) {
    a.WriteU8(c.T4 + 6, 0x00);
    c.V0 = 0x0000005F;
    a.WriteU8(c.T4 + 17, (byte)c.V0);
    a.WriteU8(c.T4 + 5, (byte)c.V0);
    } else {
    a.WriteU8(c.T4 + 6, 0x00);
    c.V0 = 0x000000AF;
    a.WriteU8(c.T4 + 18, (byte)c.V0);
    a.WriteU8(c.T4 + 6, (byte)c.V0);
    }
    // Sets the left edge T5. A zero mode starts at 0xD4 minus the width (width 20 starts at 0xC0);
    // otherwise the text starts at 7 and the width gains 4.
    c.V0 = c.S1 & 0xFF;
    if (c.V0 == 0x00000000) {
    c.T5 = 0x00000007;
    c.V0 = 0x000000D4;
    c.T5 = c.V0 - c.S0;
    } else {
    c.T5 = 0x00000007;
    c.S0 += 4;
    }
    // V1 is the right edge. The slot's 16-bit pairs at 8/10, 20/22, 32/34 and 44/46 form a
    // rectangle from (left, 0xD0) to (right + 32, 0xDF).
    c.V1 = c.T5 + c.S0;
    c.V0 = c.V1 + 0x00000020;
    c.T2 = c.T5 + 0xA;
    c.T3 = c.V1 + 0x18;
    a.WriteU16(c.T4 + 44, (ushort)c.V0);
    a.WriteU16(c.T4 + 20, (ushort)c.V0);
    c.V0 = 0x000000D0;
    a.WriteU16(c.T4 + 22, (ushort)c.V0);
    a.WriteU16(c.T4 + 10, (ushort)c.V0);
    c.V0 = 0x000000DF;
    a.WriteU16(c.T4 + 46, (ushort)c.V0);
    a.WriteU16(c.T4 + 34, (ushort)c.V0);
    c.V0 = 0x000001EE;
    a.WriteU16(c.T4 + 38, (ushort)c.V0);
    c.V0 = 0x00000011;
    c.A1 = 0x0000001F;
    c.A0 = 0x00000197;
    a.WriteU16(c.T4 + 50, (ushort)c.V0);
    // Left - 6 is computed before T5 becomes left + 16, which is the first character's x.
    c.V0 = c.T5 - 6;
    c.T1 = 0x000000CB;
    c.T0 = 0x00000010;
    c.A2 = 0x00000018;
    c.A3 = 0x000001EF;
    a.WriteU16(c.T4 + 32, (ushort)c.T5);
    a.WriteU16(c.T4 + 8, (ushort)c.T5);
    c.T5 = c.T5 + 0x10;
    // Follows the link word at offset 0. The next two entries get 0x10 and 0x18 in bytes 24/25 and
    // y 0xCB, with x at left - 6 and right + 22 and with 0x80 or 0xA8 in byte 12.
    c.T4 = a.ReadU32(c.T4 + 0);
    c.V1 = c.V1 + 0x16;
    a.WriteU16(c.T4 + 8, (ushort)c.V0);
    c.V0 = 0x00000080;
    a.WriteU16(c.T4 + 26, (ushort)c.A1);
    a.WriteU16(c.T4 + 14, (ushort)c.A0);
    a.WriteU16(c.T4 + 10, (ushort)c.T1);
    a.WriteU8(c.T4 + 12, (byte)c.V0);
    a.WriteU8(c.T4 + 13, 0x00);
    a.WriteU8(c.T4 + 24, (byte)c.T0);
    a.WriteU8(c.T4 + 25, (byte)c.A2);
    a.WriteU16(c.T4 + 38, (ushort)c.A3);
    a.WriteU16(c.T4 + 50, 0x00);
    c.T4 = a.ReadU32(c.T4 + 0);
    c.V0 = 0x000000A8;
    a.WriteU16(c.T4 + 26, (ushort)c.A1);
    a.WriteU16(c.T4 + 14, (ushort)c.A0);
    a.WriteU16(c.T4 + 8, (ushort)c.V1);
    a.WriteU16(c.T4 + 10, (ushort)c.T1);
    a.WriteU8(c.T4 + 12, (byte)c.V0);
    a.WriteU8(c.T4 + 13, 0x00);
    a.WriteU8(c.T4 + 24, (byte)c.T0);
    a.WriteU8(c.T4 + 25, (byte)c.A2);
    a.WriteU16(c.T4 + 38, (ushort)c.A3);
    a.WriteU16(c.T4 + 50, 0x00);
    // The fourth entry spans x from left + 10 to right + 24 and y from 0xCD to 0xE1, with fixed
    // values in bytes 12/13, 24/25, 36/37 and 48/49.
    c.T4 = a.ReadU32(c.T4 + 0);
    c.V0 = 0x00000004;
    a.WriteU8(c.T4 + 7, (byte)c.V0);
    c.V0 = 0x000000CD;
    a.WriteU16(c.T4 + 22, (ushort)c.V0);
    a.WriteU16(c.T4 + 10, (ushort)c.V0);
    c.V0 = 0x000000E1;
    a.WriteU16(c.T4 + 46, (ushort)c.V0);
    a.WriteU16(c.T4 + 34, (ushort)c.V0);
    c.V0 = 0x00000098;
    a.WriteU8(c.T4 + 36, (byte)c.V0);
    a.WriteU8(c.T4 + 12, (byte)c.V0);
    c.V0 = 0x0000009C;
    a.WriteU8(c.T4 + 48, (byte)c.V0);
    a.WriteU8(c.T4 + 24, (byte)c.V0);
    c.V0 = 0x00000002;
    a.WriteU8(c.T4 + 25, (byte)c.V0);
    a.WriteU8(c.T4 + 13, (byte)c.V0);
    c.V0 = 0x00000016;
    a.WriteU16(c.T4 + 26, (ushort)c.A1);
    a.WriteU16(c.T4 + 14, (ushort)c.A0);
    a.WriteU16(c.T4 + 32, (ushort)c.T2);
    a.WriteU16(c.T4 + 8, (ushort)c.T2);
    a.WriteU16(c.T4 + 44, (ushort)c.T3);
    a.WriteU16(c.T4 + 20, (ushort)c.T3);
    a.WriteU8(c.T4 + 49, (byte)c.V0);
    a.WriteU8(c.T4 + 37, (byte)c.V0);
    a.WriteU16(c.T4 + 38, (ushort)c.A3);
    a.WriteU16(c.T4 + 50, 0x00);
    c.T4 = a.ReadU32(c.T4 + 0);
    // A zero link after the fixed entries means there are no character entries, so only the final
    // store runs.
    if (c.T4 == 0x00000000) {
    c.A1 = c.SP + 0x00000010;
    } else {
    c.A1 = c.SP + 0x00000010;
    c.T1 = 0x0000001E;
    c.T0 = 0x00000196;
    c.A0 = 0x00000008;
    c.A3 = 0x000001F0;
    c.A2 = 0x000000D4;
    // Fills one entry per nonzero buffer byte, with x starting at left + 16 and advancing by 8; a
    // zero byte advances x by 4 and uses no entry. Byte 12 gets the low nibble times 8 and byte 13
    // the high nibble times 8, so 0x41 gives 8 and 0x20. The loop ends when the link word is zero,
    // not at the end of the text.
    do {
        Interrupts.Poll(c, m);
    {
    c.V1 = a.ReadU8(c.A1 + 0);
    if (c.V1 == 0x00000000) {
        c.A1 += 1;
    } else {
    c.A1 += 1;
    a.WriteU16(c.T4 + 8, (ushort)c.T5);
    c.V0 = c.V1 & 0xF;
    c.V0 <<= 3;
    a.WriteU8(c.T4 + 12, (byte)c.V0);
    c.V0 = c.V1 & 0xF0;
    c.V0 >>= 1;
    a.WriteU16(c.T4 + 26, (ushort)c.T1);
    a.WriteU16(c.T4 + 14, (ushort)c.T0);
    a.WriteU8(c.T4 + 13, (byte)c.V0);
    a.WriteU8(c.T4 + 25, (byte)c.A0);
    a.WriteU8(c.T4 + 24, (byte)c.A0);
    a.WriteU16(c.T4 + 38, (ushort)c.A3);
    a.WriteU16(c.T4 + 50, 0x00);
    a.WriteU16(c.T4 + 10, (ushort)c.A2);
    c.T4 = a.ReadU32(c.T4 + 0);
    c.T5 = c.T5 + 8;
    continue;
    }
    c.T5 = c.T5 + 4;
    }} while (c.T4 != 0x00000000);
    }
    // 0x130 is stored at 0x80097410 only when a slot was obtained.
    c.V0 = 0x00000130;
    c.At = 0x80090000;
    a.WriteU32(c.At + 0x7410, c.V0);
    }
    c.RA = a.ReadU32(c.SP + 0x00000058);
    c.S1 = a.ReadU32(c.SP + 0x00000054);
    c.S0 = a.ReadU32(c.SP + 0x00000050);
    c.SP = c.SP + 0x00000060;
}
/// <summary>
/// Takes a record in A0. The word at offset 0 points to a parameter block P, and byte 0x2B holds
/// flag bits 8, 0x20 and 0x10.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_UnkPrimHelper(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    c.SP -= 0x00000090;
    a.WriteU32(c.SP + 0x80, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP + 0x8C, c.RA);
    a.WriteU32(c.SP + 0x88, c.S2);
    a.WriteU32(c.SP + 0x84, c.S1);
    // Copies 8 bytes from 0x8019755C to SP+0x78 with left/right word pairs, which work at any
    // alignment. This copy is the angle vector passed to RotMatrix.
    c.A1 = 0x80190000;
    c.A1 = c.A1 + 0x755C;
    c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
    c.V0 = a.ReadWordRight(c.V0, c.A1 + 0);
    c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
    c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
    a.WriteWordLeft(c.SP + 0x7B, c.V0);
    a.WriteWordRight(c.SP + 0x78, c.V0);
    a.WriteWordLeft(c.SP + 0x7F, c.V1);
    a.WriteWordRight(c.SP + 0x7C, c.V1);
    c.V0 = a.ReadU8(c.S0 + 0x2B);
    c.V0 = c.V0 & 0x00000008;
    if (c.V0 == 0x00000000) {
    c.A1 = c.SP + 0x00000078;
    } else {
    c.A1 = c.SP + 0x00000078;
    // Flag 8 treats P+0x14 (upper half) and P+0x16 (lower half) as one word and adds P+0xC to it
    // through SP+0x10. It then adds P+0x10 to P+0x8. Example: 5 and 0x8000 plus 0x8000 give 6 and
    // 0.
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.V0 = a.ReadU16(c.V0 + 0x14);
    a.WriteU16(c.SP + 0x12, (ushort)c.V0);
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.V0 = a.ReadU16(c.V0 + 0x16);
    a.WriteU16(c.SP + 0x10, (ushort)c.V0);
    c.V1 = a.ReadU32(c.S0 + 0x0);
    c.V0 = a.ReadU32(c.SP + 0x10);
    c.V1 = a.ReadU32(c.V1 + 0xC);
    c.V0 += c.V1;
    a.WriteU32(c.SP + 0x10, c.V0);
    c.V1 = a.ReadU32(c.S0 + 0x0);
    c.V0 = a.ReadU16(c.SP + 0x12);
    a.WriteU16(c.V1 + 0x14, (ushort)c.V0);
    c.V1 = a.ReadU32(c.S0 + 0x0);
    c.V0 = a.ReadU16(c.SP + 0x10);
    a.WriteU16(c.V1 + 0x16, (ushort)c.V0);
    c.V1 = a.ReadU32(c.S0 + 0x0);
    c.V0 = a.ReadU32(c.V1 + 0x8);
    c.A0 = a.ReadU32(c.V1 + 0x10);
    c.V0 += c.A0;
    a.WriteU32(c.V1 + 0x8, c.V0);
    }
    // Copies byte P+0x2A into three bytes at each of S0+4, 0x10, 0x1C and 0x28: a doubled halfword
    // fills the first two bytes and a byte store fills the third.
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.A0 = c.A1;
    c.V1 = a.ReadU8(c.V0 + 0x2A);
    c.S1 = c.SP + 0x58;
    c.V0 = c.V1 << 8;
    c.V0 = c.V1 | c.V0;
    a.WriteU16(c.S0 + 0x28, (ushort)c.V0);
    a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
    a.WriteU16(c.S0 + 0x10, (ushort)c.V0);
    a.WriteU16(c.S0 + 0x04, (ushort)c.V0);
    a.WriteU8(c.S0 + 0x2A, (byte)c.V1);
    a.WriteU8(c.S0 + 0x1E, (byte)c.V1);
    a.WriteU8(c.S0 + 0x12, (byte)c.V1);
    a.WriteU8(c.S0 + 0x06, (byte)c.V1);
    // The translation vector at SP+0x28 is (0, 0, 0x400 - P+0x18), so P+0x18 = 0x100 gives z
    // 0x300. SP+0x58 holds the matrix that every later call reaches through S1.
    a.WriteU32(c.SP + 0x28, 0x00000000);
    a.WriteU32(c.SP + 0x2C, 0x00000000);
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.A1 = c.S1;
    c.V1 = (uint)(short)a.ReadU16(c.V0 + 0x18);
    c.V0 = 0x00000400;
    c.V0 -= c.V1;
    a.WriteU32(c.SP + 0x30, c.V0);
    c.RA = 0x801A3FB4;
    SoTN_main.RotMatrix(c, m);
    c.V0 = a.ReadU8(c.S0 + 0x2B);
    c.V0 = c.V0 & 0x00000020;
    // Flag 0x20 applies X and then Y rotation from the signed halves at P+0x2C and P+0x2E. The Z
    // rotation from P+0x1A and the translation always follow.
    if (c.V0 != 0x00000000) {
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.A0 = a.ReadU16(c.V0 + 0x2C);
    c.A1 = c.S1;
    a.WriteU16(c.SP + 0x20, (ushort)c.A0);
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.A0 = c.A0 << 16;
    c.V0 = a.ReadU16(c.V0 + 0x2E);
    c.A0 = (uint)((int)c.A0 >> 16);
    a.WriteU16(c.SP + 0x22, (ushort)c.V0);
    c.RA = 0x801A3FF4;
    SoTN_main.RotMatrixX(c, m);
    c.A0 = (uint)(short)a.ReadU16(c.SP + 0x22);
    c.A1 = c.S1;
    c.RA = 0x801A4000;
    SoTN_main.RotMatrixY(c, m);
    }
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.V0 = a.ReadU16(c.V0 + 0x1A);
    c.A1 = c.S1;
    c.A0 = c.V0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    a.WriteU16(c.SP + 0x24, (ushort)c.V0);
    c.RA = 0x801A4020;
    SoTN_main.RotMatrixZ(c, m);
    c.A0 = c.S1;
    c.S2 = c.SP + 0x28;
    c.A1 = c.S2;
    c.RA = 0x801A4030;
    SoTN_main.TransMatrix(c, m);
    // Flag 0x10 reuses the vector as (P+0x20, P+0x22, 0x1000) for ScaleMatrix, after the
    // translation has already been applied. 0x1000 is 1.0 in the 4.12 fixed point these calls use.
    c.V0 = a.ReadU8(c.S0 + 0x2B);
    c.V0 = c.V0 & 0x00000010;
    if (c.V0 == 0x00000000) {
    c.A0 = c.S1;
    } else {
    c.A0 = c.S1;
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x20);
    a.WriteU32(c.SP + 0x28, c.V0);
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.A1 = c.S2;
    c.V1 = (uint)(short)a.ReadU16(c.V0 + 0x22);
    c.V0 = 0x00001000;
    a.WriteU32(c.SP + 0x30, c.V0);
    a.WriteU32(c.SP + 0x2C, c.V1);
    c.RA = 0x801A4074;
    SoTN_main.ScaleMatrix(c, m);
    }
    // Loads the matrix and translation into the GTE, then sets projection distance 0x400 and
    // screen offset (P+0x14, P+0xA).
    c.A0 = c.S1;
    c.RA = 0x801A407C;
    SoTN_main.SetRotMatrix(c, m);
    c.A0 = c.S1;
    c.RA = 0x801A4084;
    SoTN_main.SetTransMatrix(c, m);
    c.A0 = 0x00000400;
    c.RA = 0x801A408C;
    SoTN_main.SetGeomScreen(c, m);
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.A0 = (uint)(short)a.ReadU16(c.V0 + 0x14);
    c.A1 = (uint)(short)a.ReadU16(c.V0 + 0xA);
    c.RA = 0x801A40A4;
    SoTN_main.SetGeomOffset(c, m);
    // Builds four 8-byte corner vectors (x, y, 0) at SP+0x38, 0x40, 0x48 and 0x50: (-w/2, -h/2),
    // (w/2, -h/2), (-w/2, h/2) and (w/2, h/2), with w = P+0x1C and h = P+0x1E. Adding the sign bit
    // before the arithmetic shift rounds toward zero, so -5 becomes -2, not -3.
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x1C);
    c.V0 = 0x00000000 - c.V0;
    c.V1 = c.V0 >> 31;
    c.V0 = c.V0 + c.V1;
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.SP + 0x38, (ushort)c.V0);
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x1E);
    a.WriteU16(c.SP + 0x3C, 0x00000000);
    c.V0 = 0x00000000 - c.V0;
    c.V1 = c.V0 >> 31;
    c.V0 = c.V0 + c.V1;
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.SP + 0x3A, (ushort)c.V0);
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.V0 = a.ReadU16(c.V0 + 0x1C);
    c.V0 <<= 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 >>= 31;
    c.V1 = c.V1 + c.V0;
    c.V1 = (uint)((int)c.V1 >> 1);
    a.WriteU16(c.SP + 0x40, (ushort)c.V1);
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x1E);
    a.WriteU16(c.SP + 0x44, 0x00000000);
    c.V0 = 0x00000000 - c.V0;
    c.V1 = c.V0 >> 31;
    c.V0 = c.V0 + c.V1;
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.SP + 0x42, (ushort)c.V0);
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x1C);
    c.V0 = 0x00000000 - c.V0;
    c.V1 = c.V0 >> 31;
    c.V0 = c.V0 + c.V1;
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.SP + 0x48, (ushort)c.V0);
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.V1 = a.ReadU16(c.V0 + 0x1E);
    a.WriteU16(c.SP + 0x4C, 0x00000000);
    c.V1 = c.V1 << 16;
    c.V0 = (uint)((int)c.V1 >> 16);
    c.V1 >>= 31;
    c.V0 = c.V0 + c.V1;
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.SP + 0x4A, (ushort)c.V0);
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.V0 = a.ReadU16(c.V0 + 0x1C);
    c.V0 <<= 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 >>= 31;
    c.V1 = c.V1 + c.V0;
    c.V1 = (uint)((int)c.V1 >> 1);
    a.WriteU16(c.SP + 0x50, (ushort)c.V1);
    c.V0 = a.ReadU32(c.S0 + 0x0);
    c.V1 = a.ReadU16(c.V0 + 0x1E);
    a.WriteU16(c.SP + 0x54, 0x00000000);
    c.V1 = c.V1 << 16;
    c.V0 = (uint)((int)c.V1 >> 16);
    c.V1 >>= 31;
    c.V0 = c.V0 + c.V1;
    c.V0 = (uint)((int)c.V0 >> 1);
    a.WriteU16(c.SP + 0x52, (ushort)c.V0);
    // Each corner goes into GTE registers 0 and 1 and is projected with RTPS. Register 14 then
    // supplies the screen XY, stored at S0+0x8, 0x14, 0x20 and 0x2C in that order.
    c.V0 = c.SP + 0x38;
    uint b = a.ReadU32(c.V0 + 0);
    Gte.Write(0, b);
    uint e = a.ReadU32(c.V0 + 0x4);
    Gte.Write(1, e);
    Gte.Rtps(0xC, false);
    c.V0 = c.S0 + 0x8;
    uint f = Gte.Read(0xE);
    a.WriteU32(c.V0 + 0, f);
    c.V0 = c.SP + 0x40;
    uint g = a.ReadU32(c.V0 + 0);
    Gte.Write(0, g);
    uint h = a.ReadU32(c.V0 + 0x4);
    Gte.Write(1, h);
    Gte.Rtps(0xC, false);
    c.V0 = c.S0 + 0x14;
    uint i = Gte.Read(0xE);
    a.WriteU32(c.V0 + 0, i);
    c.V0 = c.SP + 0x48;
    uint k = a.ReadU32(c.V0 + 0);
    Gte.Write(0, k);
    uint l = a.ReadU32(c.V0 + 0x4);
    Gte.Write(1, l);
    Gte.Rtps(0xC, false);
    c.V0 = c.S0 + 0x20;
    uint n = Gte.Read(0xE);
    a.WriteU32(c.V0 + 0, n);
    c.V0 = c.SP + 0x50;
    uint p = a.ReadU32(c.V0 + 0);
    Gte.Write(0, p);
    uint q = a.ReadU32(c.V0 + 0x4);
    Gte.Write(1, q);
    Gte.Rtps(0xC, false);
    c.V0 = c.S0 + 0x2C;
    uint r = Gte.Read(0xE);
    a.WriteU32(c.V0 + 0, r);
    c.RA = a.ReadU32(c.SP + 0x8C);
    c.S2 = a.ReadU32(c.SP + 0x88);
    c.S1 = a.ReadU32(c.SP + 0x84);
    c.S0 = a.ReadU32(c.SP + 0x80);
    c.SP = c.SP + 0x90;
}
    /// <summary>
    /// Steps the frame table in A0 for the object in A1, using byte 0x13 as the frame index and
    /// byte 0x1F as the countdown. A frame is a duration byte followed by two little-endian 16-bit
    /// values. V0 is 1 while counting down, 0x81 after a new frame is loaded, and 0 on a restart or
    /// a stop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_UpdateAnimation(CpuContext c, IMemory m)
    {
    var a = (PSMemory)m;
    c.SP -= 0x00000008;
    c.T0 = c.A0;
    c.A3 = c.A1;
    c.V0 = a.ReadU8(c.A3 + 0x00000013);
    c.A2 = 0x00000000;
    // The entry offset is index*5 truncated to a byte, so larger indexes wrap: index 52 gives 260
    // & 0xFF = 4.
    c.V1 = c.V0 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 & 0x000000FF;
    c.V0 = a.ReadU8(c.A3 + 0x0000001F);
    if (c.V0 != 0x00000000) {
    c.A1 = c.T0 + c.V1;
    } else {
    c.A1 = c.T0 + c.V1;
    c.V1 = a.ReadU8(c.A1 + 0x00000000);
    // A zero duration restarts at frame 0. Its duration is stored without the decrement, the index
    // becomes 1 and V0 is 0.
    if (c.V1 == 0x00000000) {
    c.V0 = 0x000000FF;
    a.WriteU8(c.A3 + 0x00000013, 0x00000000);
    a.WriteU8(c.A3 + 0x0000001F, 0x00000000);
    c.V0 = a.ReadU8(c.T0 + 0x00000000);
    a.WriteU8(c.A3 + 0x0000001F, (byte)c.V0);
    c.V0 = 0x00000000;
    c.A1 = a.ReadU8(c.T0 + 0x00000004);
    c.A0 = a.ReadU8(c.T0 + 0x00000001);
    c.A2 = a.ReadU8(c.T0 + 0x00000003);
    c.V1 = a.ReadU8(c.T0 + 0x00000002);
    // The second value passes through SP+0 so its two bytes can be read separately. With base
    // 0x1000 and second 0x0203, offset 0xC gets 0x1000, 0x18 gets 0x1003, 0x24 gets 0x1200 and
    // 0x30 gets 0x1203.
    c.A1 = c.A1 << 8;
    c.A2 = c.A2 + c.A1;
    c.V1 = c.V1 << 8;
    c.A0 = c.A0 + c.V1;
    a.WriteU16(c.SP + 0x00000000, (ushort)c.A2);
    c.A2 = c.A0 + c.A2;
    a.WriteU16(c.A3 + 0x0000000C, (ushort)c.A0);
    c.V1 = a.ReadU8(c.SP + 0x00000000);
    c.A1 = a.ReadU8(c.A3 + 0x00000013);
    c.V1 = c.A0 + c.V1;
    a.WriteU16(c.A3 + 0x00000018, (ushort)c.V1);
    c.V1 = a.ReadU8(c.SP + 0x00000001);
    c.A1 = c.A1 + 0x00000001;
    a.WriteU16(c.A3 + 0x00000030, (ushort)c.A2);
    a.WriteU8(c.A3 + 0x00000013, (byte)c.A1);
    c.V1 = c.V1 << 8;
    c.A0 = c.A0 + c.V1;
    a.WriteU16(c.A3 + 0x00000024, (ushort)c.A0);
    c.SP = c.SP + 0x00000008;
    return;
    }
    c.V0 = 0x000000FF;
    // A duration of 0xFF ends the sequence: nothing is written and V0 is 0.
    if (c.V1 != c.V0) {
    c.A2 = 0x00000080;
    } else {
    c.A2 = 0x00000080;
    c.V0 = 0x00000000;
    c.SP = c.SP + 0x00000008;
    return;
    }
    // A new frame's duration is stored and then decremented below, so duration 3 leaves 2 in byte
    // 0x1F.
    c.V0 = a.ReadU8(c.A1 + 0x00000000);
    c.A1 = c.A1 + 0x00000001;
    a.WriteU8(c.A3 + 0x0000001F, (byte)c.V0);
    c.V1 = a.ReadU8(c.A1 + 0x00000000);
    c.A0 = a.ReadU8(c.A1 + 0x00000001);
    c.A1 = c.A1 + 0x00000002;
    c.V0 = a.ReadU8(c.A1 + 0x00000001);
    c.A1 = a.ReadU8(c.A1 + 0x00000000);
    c.V0 = c.V0 << 8;
    c.A1 = c.A1 + c.V0;
    c.A0 = c.A0 << 8;
    c.V1 = c.V1 + c.A0;
    a.WriteU16(c.SP + 0x00000000, (ushort)c.A1);
    c.A1 = c.V1 + c.A1;
    a.WriteU16(c.A3 + 0x0000000C, (ushort)c.V1);
    c.V0 = a.ReadU8(c.SP + 0x00000000);
    c.A0 = a.ReadU8(c.A3 + 0x00000013);
    c.V0 = c.V1 + c.V0;
    a.WriteU16(c.A3 + 0x00000018, (ushort)c.V0);
    c.V0 = a.ReadU8(c.SP + 0x00000001);
    c.A0 = c.A0 + 0x00000001;
    a.WriteU16(c.A3 + 0x00000030, (ushort)c.A1);
    a.WriteU8(c.A3 + 0x00000013, (byte)c.A0);
    c.V0 = c.V0 << 8;
    c.V1 = c.V1 + c.V0;
    a.WriteU16(c.A3 + 0x00000024, (ushort)c.V1);
    }
    // A2 is 0 while the timer runs and 0x80 after a new frame, which gives 1 or 0x81. The timer is
    // decremented in both cases.
    c.V0 = c.A2 | 0x00000001;
    c.V1 = a.ReadU8(c.A3 + 0x0000001F);
    c.V0 = c.V0 & 0xFF;
    c.V1 = c.V1 - 1;
    a.WriteU8(c.A3 + 0x0000001F, (byte)c.V1);
    c.SP = c.SP + 0x00000008;
}
/// <summary>
/// Walks the list from A0 through the link word at offset 0. Returns the first node whose byte 0x2B
/// is zero, or 0 for an empty list or when no node matches.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_FindFirstUnkPrim(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    if (c.A0 == 0x00000000) {
    c.V0 = 0x00000000;
    return;
    }
    c.V0 = 0x00000000;
    while (true) {
        Interrupts.Poll(c, m);
    c.V0 = a.ReadU8(c.A0 + 0x2B);
    if (c.V0 == 0x00000000) {
    c.V0 = c.A0;
    return;
    }
    c.V0 = c.A0;
    c.A0 = a.ReadU32(c.A0 + 0x0);
    if (c.A0 == 0x00000000) break;
    c.V0 = 0x00000000;
    }
    c.V0 = 0x00000000;
}
/// <summary>
/// Returns the first node that starts a run of A1 (low byte) consecutive nodes with byte 0x2B zero,
/// or 0 if there is none. A count of 1 acts like RBO4_FindFirstUnkPrim, and 0 never matches.
/// Example: flags 0, 5, 0, 0, 0 with count 3 return the third node.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_FindFirstUnkPrim2(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    if (c.A0 == 0x00000000) {
    c.V0 = 0x00000000;
    return;
    }
    c.V0 = 0x00000000;
    c.T0 = c.A1 & 0xFF;
    while (true) {
        Interrupts.Poll(c, m);
    c.V0 = a.ReadU8(c.A0 + 0x2B);
    if (c.V0 != 0x00000000) {
    c.V1 = 0x00000001;
    } else {
    c.V1 = 0x00000001;
    c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
    if (c.V0 == 0x00000000) {
    c.A3 = c.A0;
    } else {
    c.A3 = c.A0;
    c.A2 = c.A1 & 0xFF;
    // Counts the run forward from A3. Reaching the list end mid-run returns 0 at once, and a
    // nonzero flag ends the run so the outer walk resumes after that node.
    do {
        Interrupts.Poll(c, m);
    c.A0 = a.ReadU32(c.A0 + 0x0);
    if (c.A0 == 0x00000000) {
    c.V0 = 0x00000000;
    return;
    }
    c.V0 = 0x00000000;
    c.V0 = a.ReadU8(c.A0 + 0x2B);
    if (c.V0 != 0x00000000) break;
    c.V1 = c.V1 + 0x00000001;
    c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
    } while (c.V0 != 0x00000000);
    }
    // Only a run of the full length returns its first node; a shorter run is abandoned.
    if (c.V1 == c.T0) {
    c.V0 = c.A3;
    return;
    }
    c.V0 = c.A3;
    }
    c.A0 = a.ReadU32(c.A0 + 0x0);
    if (c.A0 == 0x00000000) break;
    c.V0 = 0x00000000;
    }
    c.V0 = 0x00000000;
}
}
