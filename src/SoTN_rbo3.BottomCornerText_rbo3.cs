/*
 * Formats a byte string into a 64-byte stack buffer, then fills a chain of 0x34-byte entries: four
 * fixed entries first, then one entry per non-zero character. The string comes from A0 and uses
 * 0xFF as an escape byte. The low byte of A1 chooses between two value sets and two placements.
 * The pixel width gathered while scanning (S0) decides where the left edge goes. The chain comes
 * from a routine reached through a stored function pointer, and its index is published to a global
 * before filling starts.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo3
{
    // SoTN overlay rbo3.
    // Builds the bottom-corner text from a string and fills its primitives.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BottomCornerText_rbo3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // Frame of 0x60 bytes with S1, S0 and RA saved at +0x54, +0x50 and +0x58, and the text
        // buffer at SP+0x10. S1 keeps the variant flag from A1, S0 accumulates width and T5 counts
        // non-zero characters.
        c.SP -= 0x60;
        mem.WriteU32(c.SP + 0x54, c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 0x10;
        mem.WriteU32(c.SP + 0x50, c.S0);
        c.S0 = 0;
        c.T5 = 0;
        c.V0 = 0x3f;
        mem.WriteU32(c.SP + 0x58, c.RA);

        // Clears the 64-byte text buffer on the stack.
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.A1, 0);
            c.V0 = (c.V0 - 1) & 0xFFFFFFFF;
            // V0 runs from 63 down to -1, so exactly 64 bytes are zeroed and A1 is not stepped
            // past the last one.
            if ((int)c.V0 < 0)
            {
                break;
            }
            c.A1 += 1;
        }

        c.A1 += 1;
        // Rewinds to the buffer start for the copy loop below.
        c.A1 = c.SP + 0x10;
        c.V0 = 0xff;
            while (true)
            {
            Interrupts.Poll(c, m);
            // A plain byte is copied as is, and 0xFF takes the following byte literally. 0xFF
            // followed by 0x00 ends the string and leaves A0 just past it. Example: bytes 41 FF 42
            // FF 00 copy 41 and then 42.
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
                // Each copied byte advances the buffer. Non-zero bytes add 8 to S0 and 1 to T5,
                // while zero bytes add only 4 to S0 and are not counted, so 41 00 42 gives S0 = 20
                // and T5 = 2.
                mem.WriteU8(c.A1, (byte)c.V1);
                if (c.V1 == 0)
                {
                    c.A1 += 1;
                }
                else
                {
                    c.A1 += 1;
                    c.T5 = (c.T5 + 1) & 0xFFFFFFFF;
                    c.S0 += 8;
                    continue;
                }

                c.S0 += 4;
            }

        // Asks for T5 + 4 entries (one per counted character plus the four fixed ones). It calls
        // the routine whose address is stored at 0x80040000 - 14408, with A0 = 6.
        c.A1 = c.T5 & 0xFFFF;
        c.A0 = 0x6;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 += 4;
        c.RA = 0x8019df7c;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits and written to the global at 0x80090000 + 29716
        // before the check. A result of -1 is therefore recorded too, and it skips all filling
        // while the saved registers are still restored.
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xffffffff;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 29716, c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // Entry address is base 0x80080000 + 28652 plus index * 52, computed as ((3v) * 4 + v)
            // * 4. Index 2 lands at base + 104.
            c.V0 = c.V1 << 1;
            c.V0 = (c.V0 + c.V1) & 0xFFFFFFFF;
            c.V0 = c.V0 << 2;
            c.V0 = (c.V0 + c.V1) & 0xFFFFFFFF;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = (c.V1 + 28652) & 0xFFFFFFFF;
            c.T4 = (c.V0 + c.V1) & 0xFFFFFFFF;
            c.V0 = 3;

            // First fixed entry: byte +7 gets 3, and the bytes at +4, +5 and +6 of each 12-byte
            // group are cleared before the flag sets one pair of them.
            mem.WriteU8(c.T4 + 7, (byte)c.V0);
            c.V0 = c.S1 & 0xff;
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
            // A zero flag byte sets +5 and +17 to 0x5F. A non-zero flag sets +6 and +18 to 0xAF
            // instead.
            if (c.V0 == 0)
            {
                mem.WriteU8(c.T4 + 6, 0);
                c.V0 = 0x5f;
                mem.WriteU8(c.T4 + 17, (byte)c.V0);
                mem.WriteU8(c.T4 + 5, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.T4 + 6, 0);
                c.V0 = 0xaf;
                mem.WriteU8(c.T4 + 18, (byte)c.V0);
                mem.WriteU8(c.T4 + 6, (byte)c.V0);
            }

            c.V0 = c.S1 & 0xff;
            // Left edge T5: with the flag zero, the text ends at 0xD4 (T5 = 0xD4 - S0, so width 16
            // gives 196). Otherwise T5 = 7 and the width grows by 4.
            if (c.V0 == 0)
            {
                c.T5 = 0x7;
                c.V0 = 0xd4;
                c.T5 = (c.V0 - c.S0) & 0xFFFFFFFF;
            }
            else
            {
                c.T5 = 0x7;
                c.S0 = (c.S0 + 4) & 0xFFFFFFFF;
            }

            // V1 is the right edge, T5 + S0. The first entry's x values are T5 at +8/+32 and V1 +
            // 0x20 at +20/+44, and its y values are 0xD0 at +10/+22 and 0xDF at +34/+46. These are
            // the same four coordinate slots that UnkPrimHelper_rbo3 fills.
            c.V1 = (c.T5 + c.S0) & 0xFFFFFFFF;
            c.V0 = (c.V1 + 0x20) & 0xFFFFFFFF;
            c.T2 = (c.T5 + 0xa) & 0xFFFFFFFF;
            c.T3 = (c.V1 + 0x18) & 0xFFFFFFFF;
            mem.WriteU16(c.T4 + 44, (ushort)c.V0);
            mem.WriteU16(c.T4 + 20, (ushort)c.V0);
            c.V0 = 0xd0;
            mem.WriteU16(c.T4 + 22, (ushort)c.V0);
            mem.WriteU16(c.T4 + 10, (ushort)c.V0);
            c.V0 = 0xdf;
            mem.WriteU16(c.T4 + 46, (ushort)c.V0);
            mem.WriteU16(c.T4 + 34, (ushort)c.V0);
            c.V0 = 0x1ee;
            mem.WriteU16(c.T4 + 38, (ushort)c.V0);
            c.V0 = 0x11;
            c.A1 = 0x1f;
            c.A0 = 0x197;
            mem.WriteU16(c.T4 + 50, (ushort)c.V0);
            c.V0 = (c.T5 - 0x6) & 0xFFFFFFFF;
            c.T1 = 0xcb;
            c.T0 = 0x10;
            c.A2 = 0x18;
            c.A3 = 0x1ef;
            mem.WriteU16(c.T4 + 32, (ushort)c.T5);
            mem.WriteU16(c.T4 + 8, (ushort)c.T5);
            // T5 moves 16 past the left edge and becomes the x of the first character.
            c.T5 = (c.T5 + 0x10) & 0xFFFFFFFF;
            // Second fixed entry, reached through the link word at offset 0: x = left edge - 6, y
            // = 0xCB, byte +12 = 0x80.
            c.T4 = mem.ReadU32(c.T4);
            c.V1 = (c.V1 + 0x16) & 0xFFFFFFFF;
            mem.WriteU16(c.T4 + 8, (ushort)c.V0);
            c.V0 = 0x80;
            mem.WriteU16(c.T4 + 26, (ushort)c.A1);
            mem.WriteU16(c.T4 + 14, (ushort)c.A0);
            mem.WriteU16(c.T4 + 10, (ushort)c.T1);
            mem.WriteU8(c.T4 + 12, (byte)c.V0);
            mem.WriteU8(c.T4 + 13, 0);
            mem.WriteU8(c.T4 + 24, (byte)c.T0);
            mem.WriteU8(c.T4 + 25, (byte)c.A2);
            mem.WriteU16(c.T4 + 38, (ushort)c.A3);
            mem.WriteU16(c.T4 + 50, 0);
            // Third fixed entry: same values as the second, except x is the right edge + 0x16 and
            // byte +12 is 0xA8.
            c.T4 = mem.ReadU32(c.T4);
            c.V0 = 0xa8;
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
            // Fourth fixed entry: byte +7 = 4, x runs from left + 10 to right + 0x18, y runs from
            // 0xCD to 0xE1, and bytes repeat at a stride of 12.
            c.T4 = mem.ReadU32(c.T4);
            c.V0 = 0x4;
            mem.WriteU8(c.T4 + 7, (byte)c.V0);
            c.V0 = 0xcd;
            mem.WriteU16(c.T4 + 22, (ushort)c.V0);
            mem.WriteU16(c.T4 + 10, (ushort)c.V0);
            c.V0 = 0xe1;
            mem.WriteU16(c.T4 + 46, (ushort)c.V0);
            mem.WriteU16(c.T4 + 34, (ushort)c.V0);
            c.V0 = 0x98;
            mem.WriteU8(c.T4 + 36, (byte)c.V0);
            mem.WriteU8(c.T4 + 12, (byte)c.V0);
            c.V0 = 0x9c;
            mem.WriteU8(c.T4 + 48, (byte)c.V0);
            mem.WriteU8(c.T4 + 24, (byte)c.V0);
            c.V0 = 0x2;
            mem.WriteU8(c.T4 + 25, (byte)c.V0);
            mem.WriteU8(c.T4 + 13, (byte)c.V0);
            c.V0 = 0x16;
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
            // T4 now points to the first character entry. A zero link means no character entries
            // follow.
            c.T4 = mem.ReadU32(c.T4);

            if (c.T4 == 0)
            {
                c.A1 = c.SP + 0x10;
            }
            else
            {
                c.A1 = c.SP + 0x10;
                c.T1 = 0x1e;
                c.T0 = 0x196;
                c.A0 = 0x8;
                c.A3 = 0x1f0;
                c.A2 = 0xd4;
                do
                {
            Interrupts.Poll(c, m);
                    // Zero bytes add 4 to x and consume no entry. The loop stops only when the
                    // link read back is zero, not at the end of the text.
                    c.V1 = mem.ReadU8(c.A1);
                    if (c.V1 == 0)
                    {
                        c.A1 += 1;
                    }
                    else
                    {
                        c.A1 += 1;
                        mem.WriteU16(c.T4 + 8, (ushort)c.T5);
                        // The byte is split into a 16-by-16 cell: low nibble * 8 goes to +12 and
                        // high nibble / 2 goes to +13, so byte 0x23 gives 24 and 16. Each glyph is
                        // placed at y 0xD4, and x advances 8 per glyph.
                        c.V0 = c.V1 & 0xf;
                        c.V0 = c.V0 << 3;
                        mem.WriteU8(c.T4 + 12, (byte)c.V0);
                        c.V0 = c.V1 & 0xf0;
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
                        c.T5 = (c.T5 + 8) & 0xFFFFFFFF;
                        continue;
                    }

                    c.T5 = (c.T5 + 4) & 0xFFFFFFFF;
                }
                while (c.T4 != 0);
            }

            // 0x130 is stored to the global at 0x80090000 + 29712, on the filled path only.
            c.V0 = 0x130;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 29712, c.V0);
        }

        c.RA = mem.ReadU32(c.SP + 0x58);
        c.S1 = mem.ReadU32(c.SP + 0x54);
        c.S0 = mem.ReadU32(c.SP + 0x50);
        c.SP += 0x60;
    }
}
