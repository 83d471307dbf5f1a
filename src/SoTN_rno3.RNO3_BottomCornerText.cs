/*
 * Turns an escaped byte string into a chain of drawing entries, and holds decision helpers for one
 * kind of entity. RNO3_BottomCornerText measures the string. It then requests a chain of count+4
 * entries through a stored function pointer and lays out four frame pieces plus one entry per
 * glyph. func_801BEF38 spawns a row of child entities spaced from a parent. func_801BF1B4 passes a
 * code to the routine at 0x801B7F08 and calls func_801BF08C once the +134 halfword reaches zero.
 * func_801BF08C resets that counter to 256, and func_801BF2A0 counts it down faster when
 * RNO3_GetDistanceToPlayerX reports under 96.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_rno3
{
    /// <summary>
    /// A0 points at the source string and the low byte of A1 picks the placement. The text is
    /// copied into a 64-byte scratch buffer at SP+16 before any entry is written.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_BottomCornerText(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The prologue saves S1, S0 and RA in the 96-byte frame. S1 keeps the placement flag for
        // both layout decisions further down.
        c.SP = c.SP - 96;
        mem.WriteU32(c.SP + 84, c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 16;
        mem.WriteU32(c.SP + 80, c.S0);
        // S0 accumulates the pixel width and T5 counts nonzero glyphs while the string is copied.
        c.S0 = 0;
        c.T5 = 0;
        c.V0 = 63;
        mem.WriteU32(c.SP + 88, c.RA);
        // V0 runs from 63 down to -1, so 64 bytes are cleared before the signed test breaks.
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
        // 0xFF is an escape. 0xFF 0x00 ends the copy, and 0xFF followed by any other byte stores
        // that byte. Any other byte, a bare zero included, is stored as is.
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
            // A zero byte adds 4 to the width and is not a glyph, while every other byte adds 8
            // and one glyph. Example: bytes 0x41, 0x00, 0x42 give width 20 and count 2.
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
        // Requests count+4 entries with code 6 through the function pointer stored at 0x8003C7B8.
        // The result is sign-extended from 16 bits and saved at 0x80097414.
        c.A1 = (uint)(c.T5 & 0xFFFF);
        c.A0 = 6;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3848);
        c.A1 = c.A1 + 4;
        c.RA = 0x801BECA0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 0x7414, c.V1);
        // A result of -1 means nothing was obtained, so all layout and the write at 0x80097410 are
        // skipped.
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // Shifts and adds scale the index by 52: 2i+i=3i, then <<2 gives 12i, +i gives 13i and
            // <<2 gives 52i. Index 2 lands at 0x80086FEC+104.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.T4 = c.V0 + c.V1;
            c.V0 = 3;
            mem.WriteU8(c.T4 + 7, (byte)c.V0);
            c.V0 = c.S1 & 255;
            // Clears the three-byte groups at offsets 4, 16, 28 and 40 of the first entry. The
            // flag then picks one byte in the first two groups: 0x5F at 5 and 17 when zero, 0xAF
            // at 6 and 18 otherwise.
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
                c.V0 = 0x5F;
                mem.WriteU8(c.T4 + 17, (byte)c.V0);
                mem.WriteU8(c.T4 + 5, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.T4 + 6, 0);
                c.V0 = 0xAF;
                mem.WriteU8(c.T4 + 18, (byte)c.V0);
                mem.WriteU8(c.T4 + 6, (byte)c.V0);
            }
            // With flag zero the left edge T5 is 212 minus the width, so the text ends at 212.
            // Otherwise the left edge is 7 and the width grows by 4. Example: width 40 gives edges
            // 172..244 or 7..83.
            c.V0 = c.S1 & 255;
            if (c.V0 == 0)
            {
                c.T5 = 7;
                c.V0 = 0xD4;
                c.T5 = c.V0 - c.S0;
            }
            else
            {
                c.T5 = 7;
                c.S0 = c.S0 + 4;
            }
            // V1 is the text end. Halfwords at 8/20/32/44 take T5 or V1+32, and those at
            // 10/22/34/46 take 208 or 223. T2 and T3 hold the edges used by the fourth entry.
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
            // These constants are shared by the second, third and fourth entries and are then
            // reused by the glyph loop.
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
            // T5 moves 16 past the left edge and becomes the x of the first glyph.
            c.T5 = c.T5 + 16;
            // The word at offset 0 links to the next entry. The second entry is placed 6 left of
            // the first entry's left edge, with 128 at byte 12.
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
            // The third entry repeats the second one's values at the text end plus 22, with 168 at
            // byte 12.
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
            // The fourth entry has type byte 4 and spans T2 to T3, that is left edge + 10 to text
            // end + 24, and 205 to 225 on the other axis.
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
            // This moves to the first glyph entry, and a zero link skips the glyph loop entirely.
            c.T4 = mem.ReadU32(c.T4);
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
                // The loop stops only when the link read after placing a glyph is zero. Zero
                // bytes, including the cleared tail of the buffer, consume no entry and only
                // advance x by 4.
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
                        // The glyph byte splits into nibbles scaled by 8: the low nibble goes to
                        // byte 12 and the high nibble to byte 13. The high nibble is already in
                        // units of 16, hence >>1. Example: 0x4A gives 80 and 32.
                        c.V0 = c.V1 & 15;
                        c.V0 = c.V0 << 3;
                        mem.WriteU8(c.T4 + 12, (byte)c.V0);
                        c.V0 = c.V1 & 240;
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
            // 304 is stored at 0x80097410 only on the path where entries were obtained.
            c.V0 = 304;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x7410, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 88);
        c.S1 = mem.ReadU32(c.SP + 84);
        c.S0 = mem.ReadU32(c.SP + 80);
        c.SP = c.SP + 96;
    }

    /// <summary>
    /// Spawns as many entities as A1's low byte, allocated from the range 0x8007A958 to
    /// 0x8007A958+0x1780. The first offset-2 value is parent +2 plus A3 and steps by the
    /// sign-extended seventh argument. All children share parent +6 plus the fifth argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BEF38(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 72;
        // After the frame is lowered, SP+88, +92 and +96 are the caller's fifth, sixth and seventh
        // argument slots.
        c.V1 = mem.ReadU32(c.SP + 88);
        mem.WriteU32(c.SP + 44, c.S3);
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 36, c.S1);
        c.S1 = 0;
        mem.WriteU32(c.SP + 48, c.S4);
        c.S4 = c.A1;
        mem.WriteU32(c.SP + 64, c.FP);
        mem.WriteU32(c.SP + 68, c.RA);
        mem.WriteU32(c.SP + 60, c.S7);
        mem.WriteU32(c.SP + 56, c.S6);
        mem.WriteU32(c.SP + 52, c.S5);
        mem.WriteU32(c.SP + 40, c.S2);
        mem.WriteU32(c.SP + 32, c.S0);
        c.V0 = mem.ReadU16(c.S3 + 6);
        c.S7 = mem.ReadU8(c.SP + 92);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.SP + 16, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S3 + 2);
        c.V1 = mem.ReadU32(c.SP + 96);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 255;
        // The byte mask keeps the count in 0..255, so this signed test only catches zero, which
        // spawns nothing.
        if ((int)c.V0 <= 0)
        {
            c.FP = c.A2;
        }
        else
        {
            c.FP = c.A2;
            c.S5 = 0x80080000;
            c.S5 = c.S5 - 22184;
            c.V0 = c.V1 << 16;
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S0 = 0x80180000;
            c.S0 = c.S0 + 0x1ED4;
            c.S2 = c.A0;
            // The loop runs exactly count times because S1 counts attempts, not successes. S0 and
            // S2 advance even when RNO3_AllocEntity returns zero, so a failed slot leaves a gap in
            // both the table index and the position.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 0x1780;
                c.RA = 0x801BEFC4;
                RNO3_AllocEntity(c, m);
                c.A0 = c.V0;
                if (c.A0 == 0)
                {
                    c.S1 = c.S1 + 1;
                }
                else
                {
                    c.S1 = c.S1 + 1;
                    // Each child gets 20 at +38, the address 0x801BB500 at +40, FP's low byte at
                    // +48 and the shared value from SP+16 at +6.
                    c.V0 = 20;
                    mem.WriteU16(c.A0 + 38, (ushort)c.V0);
                    c.V0 = 0x801C0000;
                    c.V0 = c.V0 - 19200;
                    mem.WriteU32(c.A0 + 40, c.V0);
                    c.V0 = c.FP & 255;
                    mem.WriteU16(c.A0 + 48, (ushort)c.V0);
                    mem.WriteU16(c.A0 + 2, (ushort)c.S2);
                    c.T0 = mem.ReadU16(c.SP + 16);
                    mem.WriteU16(c.A0 + 6, (ushort)c.T0);
                    // Byte i of the table at 0x80181ED4 goes to +148. Added to the sixth argument,
                    // it also indexes the halfword table at 0x80181EC4. Example: sixth argument 2
                    // and table byte 1 read 0x80181EC4+6 into +26 and +28.
                    c.V0 = mem.ReadU8(c.S0);
                    mem.WriteU8(c.A0 + 148, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S0);
                    c.V0 = c.S7 + c.V0;
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V1 = mem.ReadU16(c.At + 0x1EC4);
                    c.V0 = 3;
                    mem.WriteU8(c.A0 + 25, (byte)c.V0);
                    mem.WriteU16(c.A0 + 26, (ushort)c.V1);
                    mem.WriteU16(c.A0 + 28, (ushort)c.V1);
                    // Child +36 is parent +36 plus one.
                    c.V0 = mem.ReadU16(c.S3 + 36);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.A0 + 36, (ushort)c.V0);
                }
                c.S0 = c.S0 + 1;
                c.V0 = c.S4 & 255;
                c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S2 = c.S2 + c.S6;
            }
            c.S2 = c.S2 + c.S6;
        }
        c.RA = mem.ReadU32(c.SP + 68);
        c.FP = mem.ReadU32(c.SP + 64);
        c.S7 = mem.ReadU32(c.SP + 60);
        c.S6 = mem.ReadU32(c.SP + 56);
        c.S5 = mem.ReadU32(c.SP + 52);
        c.S4 = mem.ReadU32(c.SP + 48);
        c.S3 = mem.ReadU32(c.SP + 44);
        c.S2 = mem.ReadU32(c.SP + 40);
        c.S1 = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 72;
    }

    /// <summary>
    /// Picks a code for the entity in A0 and passes it to 0x801B7F08, weighted by the X distance
    /// and by position. It also resets the +134 countdown to 256, which func_801BF2A0 decrements.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BF08C(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        c.RA = 0x801BF0A4;
        RNO3_GetDistanceToPlayerX(c, m);
        c.V1 = 256;
        mem.WriteU16(c.S0 + 134, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S0 + 48);
        c.A0 = c.V0;
        // A nonzero +48 bypasses all randomness and always passes code 12.
        if (c.V1 != 0)
        {
            mem.WriteU32(c.S0 + 8, 0);
            c.A0 = 12;
            c.RA = 0x801BF0C4;
            Dispatcher.Call(c, m, 0x801B7F08);
        }
        else
        {
            mem.WriteU32(c.S0 + 8, 0);
            c.V0 = mem.ReadU16(c.S0 + 20);
            // S1 becomes 1 in two cases: +20 is zero and the signed +2 halfword is below 144, or
            // +20 is nonzero and +2 is 113 or more. S1 set forces code 6.
            if (c.V0 == 0)
            {
                c.S1 = 0;
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.V0 = (uint)((int)c.V0 < 144 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 & 65535;
                }
                else
                {
                    c.V0 = c.A0 & 65535;
                    c.S1 = 1;
                    c.V0 = c.A0 & 65535;
                }
            }
            else
            {
                c.S1 = 0;
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.V0 = (uint)((int)c.V0 < 113 ? 1 : 0);
                c.S1 = c.V0 ^ 1;
                c.V0 = c.A0 & 65535;
            }
            // Under 112 (unsigned low 16 bits), code 9 comes on one random value in four while S1
            // is clear. Otherwise code 6 is passed, sound 1923 plays and +128 is set to 32.
            c.V0 = (uint)(c.V0 < 112 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.RA = 0x801BF120;
                Random_rno3(c, m);
                c.V0 = c.V0 & 3;
                if (c.V0 == 0 && c.S1 == 0)
                {
                    c.A0 = 9;
                    c.RA = 0x801BF13C;
                    Dispatcher.Call(c, m, 0x801B7F08);
                }
                else
                {
                    c.A0 = 6;
                    c.RA = 0x801BF18C;
                    Dispatcher.Call(c, m, 0x801B7F08);
                    c.A0 = 1923;
                    c.RA = 0x801BF194;
                    RNO3_PlaySfxPositional(c, m);
                    c.V0 = 32;
                    mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                }
            }
            else
            {
                // At 112 or more the odds flip, and code 9 comes on three values in four while S1
                // is clear. One in four of those also zeroes +134, so func_801BF1B4 routes back
                // here on its next mismatched-side call.
                c.RA = 0x801BF14C;
                Random_rno3(c, m);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0 && c.S1 == 0)
                {
                    c.A0 = 9;
                    c.RA = 0x801BF168;
                    Dispatcher.Call(c, m, 0x801B7F08);
                    c.RA = 0x801BF170;
                    Random_rno3(c, m);
                    c.V0 = c.V0 & 3;
                    if (c.V0 == 0)
                    {
                        mem.WriteU16(c.S0 + 134, 0);
                    }
                }
                else
                {
                    c.A0 = 6;
                    c.RA = 0x801BF18C;
                    Dispatcher.Call(c, m, 0x801B7F08);
                    c.A0 = 1923;
                    c.RA = 0x801BF194;
                    RNO3_PlaySfxPositional(c, m);
                    c.V0 = 32;
                    mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Chooses a code for the entity in A0. When RNO3_GetSideToPlayer matches halfword +20, code 4
    /// or 5 is chosen from +48. Otherwise a zero +134 defers to func_801BF08C and a nonzero one
    /// decides by distance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BF1B4(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = mem.ReadU16(c.S1 + 20);
        c.RA = 0x801BF1D4;
        RNO3_GetSideToPlayer(c, m);
        if (c.S0 == c.V0)
        {
            c.V0 = mem.ReadU16(c.S1 + 48);
            if (c.V0 != 0)
            {
                c.A0 = 4;
                c.RA = 0x801BF250;
                Dispatcher.Call(c, m, 0x801B7F08);
            }
            else
            {
                c.A0 = 5;
                c.RA = 0x801BF1F4;
                Dispatcher.Call(c, m, 0x801B7F08);
            }
        }
        else
        {
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 134);
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 0x801BF214;
                func_801BF08C(c, m);
            }
            else
            {
                c.RA = 0x801BF224;
                RNO3_GetDistanceToPlayerX(c, m);
                c.S0 = c.V0;
                c.V0 = c.S0 & 65535;
                c.V0 = (uint)(c.V0 < 72 ? 1 : 0);
                // +44 is read only when close. Code 4 is chosen for distances under 72 unless +44
                // already holds 4.
                bool close = c.V0 != 0;
                c.V0 = 4;
                if (close)
                {
                    c.V1 = mem.ReadU16(c.S1 + 44);
                }
                if (close && c.V1 != c.V0)
                {
                    c.A0 = 4;
                    c.RA = 0x801BF250;
                    Dispatcher.Call(c, m, 0x801B7F08);
                }
                else
                {
                    // On this path +124 records whether the distance is under 96, +128 is cleared
                    // and +130 is set to 32. Example: distance 80 gives +124 = 1 and 100 gives 0,
                    // and 50 with +44 = 4 also lands here with +124 = 1.
                    c.A0 = 3;
                    c.RA = 0x801BF260;
                    Dispatcher.Call(c, m, 0x801B7F08);
                    c.V0 = c.S0 & 65535;
                    c.V0 = (uint)(c.V0 < 96 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 1;
                        mem.WriteU8(c.S1 + 124, 0);
                    }
                    else
                    {
                        c.V0 = 1;
                        mem.WriteU8(c.S1 + 124, (byte)c.V0);
                    }
                    c.V0 = 32;
                    mem.WriteU16(c.S1 + 128, 0);
                    mem.WriteU16(c.S1 + 130, (ushort)c.V0);
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Counts down the signed +134 halfword used by func_801BF1B4. It drops by 1 at distance 96 or
    /// more and by 2 when closer, and a zero counter is left as is.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BF2A0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 24, c.S0);
        mem.WriteU32(c.SP + 28, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801BF2B4;
        RNO3_GetDistanceToPlayerX(c, m);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 134);
        c.A0 = c.V1;
        if (c.V1 != 0)
        {
            c.V0 = c.V0 & 65535;
            c.V0 = (uint)(c.V0 < 96 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.A0 - 2;
                // At distance 96 or more only A0 - 1 is stored, so 256 becomes 255.
                c.V0 = c.A0 - 1;
                mem.WriteU16(c.S0 + 134, (ushort)c.V0);
            }
            else
            {
                c.V0 = c.A0 - 2;
                mem.WriteU16(c.S0 + 134, (ushort)c.V0);
                // Bit 15 is shifted into the sign bit, so 1 - 2 = -1 is stored first and then
                // replaced by 0.
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0)
                {
                    mem.WriteU16(c.S0 + 134, 0);
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }
}
