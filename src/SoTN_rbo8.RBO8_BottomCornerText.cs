/*
 * Builds a bottom-corner text card and places chained parts by angle and radius, working on a
 * register context over a memory image. Every method takes arguments and returns results through
 * registers of c, and keeps callee registers on a stack inside that memory. RBO8_BottomCornerText
 * decodes a 0xFF-escaped string into a stack buffer and measures it. It then obtains a linked
 * chain of 52-byte records through a pointer read from memory, fills four frame records, and fills
 * one record per glyph. The polar methods read a shared flag that negates angles, then set a
 * destination position from a source position plus radius times the sine and cosine of the angle.
 * func_801A4E14 presents one frame, and func_801A4EF0 repeats it while waiting for a button
 * release and then a press.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled;

public static partial class SoTN_rbo8
{
    // Bottom Corner Text Card

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_BottomCornerText(CpuContext c, IMemory m)
    {
        // Takes the encoded string address in A0 and a placement flag in A1, of which only the low
        // byte is tested. Keeps a 64-byte text buffer at SP+16, a glyph count in T5 and a running
        // width in S0.
        var a = (PSMemory)m;

        // The 96-byte frame holds the buffer and the saved S0, S1 and RA, which are restored
        // before return.
        c.SP -= 96;
        a.WriteU32(c.SP + 84, c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 16;
        a.WriteU32(c.SP + 80, c.S0);
        c.S0 = 0;
        c.T5 = 0;
        c.V0 = 63;
        a.WriteU32(c.SP + 88, c.RA);
        // Clears the buffer. V0 counts from 63 down to 0 with one byte written per pass, and the
        // loop stops when V0 goes negative after the 64th write.
        while (true)
        {
            Poll(c, m);
            a.WriteU8(c.A1, 0);
            c.V0 -= 1;
            if ((int)c.V0 < 0)
                break;
            c.A1 += 1;
        }
        c.A1 += 1;
        // Copying starts again at the first buffer byte.
        c.A1 = c.SP + 16;
        c.V0 = 255;
        // Decodes the source. 0xFF followed by 0 ends the string, 0xFF followed by any other byte
        // stores that byte, and any other byte is stored as is. A stored zero adds 4 to the width
        // without counting as a glyph, and every other byte adds 8 and one glyph. Example: 41 42
        // 00 43 FF 00 stores 41 42 00 43, giving T5 = 3 and S0 = 28.
        while (true)
        {
            Poll(c, m);
            c.V1 = a.ReadU8(c.A0);
            if (c.V1 != c.V0)
            {
                c.A0 += 1;
            }
            else
            {
                c.A0 += 1;
                c.V1 = a.ReadU8(c.A0);
                if (c.V1 == 0)
                {
                    c.A0 += 1;
                    break;
                }
                c.A0 += 1;
            }
            a.WriteU8(c.A1, (byte)c.V1);
            if (c.V1 == 0)
            {
                c.A1 += 1;
                c.S0 += 4;
                continue;
            }
            c.A1 += 1;
            c.T5 += 1;
            c.S0 += 8;
        }
        // Calls the routine whose address is stored at 0x80040000 - 14408, with A0 = 6 and A1 =
        // glyph count (low 16 bits) + 4. That matches the four fixed records plus one per glyph
        // filled below; for the example, A1 = 7.
        c.A1 = c.T5 & 65535u;
        c.A0 = 6;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 14408);
        c.A1 += 4;
        c.RA = 0x801A4B7C;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits and stored at 0x80090000 + 29716 even when it
        // is -1. A -1 skips all record filling and the write at +29712.
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        c.At = 0x80090000;
        a.WriteU32(c.At + 29716, c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // Multiplies the index by 52 with shifts and adds: 2i + i = 3i, times 4 = 12i, plus i
            // = 13i, times 4 = 52i. Index 2 gives 0x80080000 + 28652 + 104. Each record's first
            // word links to the next record, and that link is followed after each record is
            // filled.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.T4 = c.V0 + c.V1;
            c.V0 = 3;
            // In the first record, byte +7 gets 3. Bytes +4..+6, +16..+18, +28..+30 and +40..+42
            // are zeroed before the flag picks which of them become nonzero.
            a.WriteU8(c.T4 + 7, (byte)c.V0);
            c.V0 = c.S1 & 255u;
            a.WriteU8(c.T4 + 40, 0);
            a.WriteU8(c.T4 + 28, 0);
            a.WriteU8(c.T4 + 16, 0);
            a.WriteU8(c.T4 + 4, 0);
            a.WriteU8(c.T4 + 41, 0);
            a.WriteU8(c.T4 + 29, 0);
            a.WriteU8(c.T4 + 17, 0);
            a.WriteU8(c.T4 + 5, 0);
            a.WriteU8(c.T4 + 42, 0);
            a.WriteU8(c.T4 + 30, 0);
            a.WriteU8(c.T4 + 18, 0);
            // With the flag clear, bytes +5 and +17 get 95; with it set, bytes +6 and +18 get 175.
            if (c.V0 == 0)
            {
                a.WriteU8(c.T4 + 6, 0);
                c.V0 = 95;
                a.WriteU8(c.T4 + 17, (byte)c.V0);
                a.WriteU8(c.T4 + 5, (byte)c.V0);
            }
            else
            {
                a.WriteU8(c.T4 + 6, 0);
                c.V0 = 175;
                a.WriteU8(c.T4 + 18, (byte)c.V0);
                a.WriteU8(c.T4 + 6, (byte)c.V0);
            }
            // With the flag clear, the text span is made to end at 212 (T5 = 212 - width). With it
            // set, the span starts at 7 and is 4 wider. V1 = T5 + width is the other end. For
            // width 28, clear gives T5 = 184 and V1 = 212, and set gives T5 = 7 and V1 = 39.
            c.V0 = c.S1 & 255u;
            if (c.V0 == 0)
            {
                c.T5 = 7;
                c.V0 = 212;
                c.T5 = c.V0 - c.S0;
            }
            else
            {
                c.T5 = 7;
                c.S0 += 4;
            }
            // Derived edges: V1 + 32 for the first record, T5 - 6 for the second, V1 + 22 for the
            // third, and T5 + 10 and V1 + 24 (T2, T3) for the fourth.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32;
            c.T2 = c.T5 + 10;
            c.T3 = c.V1 + 24;
            // First record halfwords: +8 and +32 get T5, +20 and +44 get V1 + 32, +10 and +22 get
            // 208, and +34 and +46 get 223.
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
            c.V0 = c.T5 - 6;
            c.T1 = 203;
            c.T0 = 16;
            c.A2 = 24;
            c.A3 = 495;
            a.WriteU16(c.T4 + 32, (ushort)c.T5);
            a.WriteU16(c.T4 + 8, (ushort)c.T5);
            // Glyph positions start 16 past T5, which is 200 in the clear-flag example.
            c.T5 += 16;
            // The second and third records share their fixed values: 203 at +10, 16 and 24 at
            // +24/+25, 31 and 407 at +26/+14, and 495 at +38. They differ only at +8 and in byte
            // +12 (128 vs 168).
            c.T4 = a.ReadU32(c.T4);
            c.V1 += 22;
            a.WriteU16(c.T4 + 8, (ushort)c.V0);
            c.V0 = 128;
            a.WriteU16(c.T4 + 26, (ushort)c.A1);
            a.WriteU16(c.T4 + 14, (ushort)c.A0);
            a.WriteU16(c.T4 + 10, (ushort)c.T1);
            a.WriteU8(c.T4 + 12, (byte)c.V0);
            a.WriteU8(c.T4 + 13, 0);
            a.WriteU8(c.T4 + 24, (byte)c.T0);
            a.WriteU8(c.T4 + 25, (byte)c.A2);
            a.WriteU16(c.T4 + 38, (ushort)c.A3);
            a.WriteU16(c.T4 + 50, 0);
            c.T4 = a.ReadU32(c.T4);
            c.V0 = 168;
            a.WriteU16(c.T4 + 26, (ushort)c.A1);
            a.WriteU16(c.T4 + 14, (ushort)c.A0);
            a.WriteU16(c.T4 + 8, (ushort)c.V1);
            a.WriteU16(c.T4 + 10, (ushort)c.T1);
            a.WriteU8(c.T4 + 12, (byte)c.V0);
            a.WriteU8(c.T4 + 13, 0);
            a.WriteU8(c.T4 + 24, (byte)c.T0);
            a.WriteU8(c.T4 + 25, (byte)c.A2);
            a.WriteU16(c.T4 + 38, (ushort)c.A3);
            a.WriteU16(c.T4 + 50, 0);
            // In the fourth record, byte +7 gets 4 and its corner halfwords span T2..T3 by
            // 205..225, with fixed bytes at +12/+13, +24/+25, +36/+37 and +48/+49.
            c.T4 = a.ReadU32(c.T4);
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
            a.WriteU16(c.T4 + 50, 0);
            // A null link after the fourth record leaves no glyph records to fill.
            c.T4 = a.ReadU32(c.T4);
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
                // Fills one record per nonzero buffer byte. +8 gets the running position, byte +12
                // gets the low nibble times 8, and byte +13 gets the high nibble times 8, so 0x4A
                // gives 80 and 32. A zero byte only advances the position by 4 and consumes no
                // record. The loop ends at a null link.
                do
                {
                    Poll(c, m);
                    c.V1 = a.ReadU8(c.A1);
                    if (c.V1 == 0)
                    {
                        c.A1 += 1;
                        c.T5 += 4;
                        continue;
                    }
                    c.A1 += 1;
                    a.WriteU16(c.T4 + 8, (ushort)c.T5);
                    c.V0 = c.V1 & 15u;
                    c.V0 <<= 3;
                    a.WriteU8(c.T4 + 12, (byte)c.V0);
                    c.V0 = c.V1 & 240u;
                    c.V0 >>= 1;
                    a.WriteU16(c.T4 + 26, (ushort)c.T1);
                    a.WriteU16(c.T4 + 14, (ushort)c.T0);
                    a.WriteU8(c.T4 + 13, (byte)c.V0);
                    a.WriteU8(c.T4 + 25, (byte)c.A0);
                    a.WriteU8(c.T4 + 24, (byte)c.A0);
                    a.WriteU16(c.T4 + 38, (ushort)c.A3);
                    a.WriteU16(c.T4 + 50, 0);
                    a.WriteU16(c.T4 + 10, (ushort)c.A2);
                    c.T4 = a.ReadU32(c.T4);
                    c.T5 += 8;
                } while (c.T4 != 0);
            }
            // 304 is written to 0x80090000 + 29712 only when a record chain was obtained.
            c.V0 = 304;
            c.At = 0x80090000;
            a.WriteU32(c.At + 29712, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 88);
        c.S1 = a.ReadU32(c.SP + 84);
        c.S0 = a.ReadU32(c.SP + 80);
        c.SP += 96;
    }

    // Place the part in polar coordinates

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_polarPlacePart(CpuContext c, IMemory m)
    {
        // Takes an entity in A0 whose +160 word points to another entity. Copies that entity's two
        // position words into this one, then offsets them by the signed radius at +158 along the
        // angle at +156.
        var a = (PSMemory)m;

        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.SP -= 32;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 16, c.S0);
        c.V0 = a.ReadU16(c.V0 + 20);
        c.S0 = a.ReadU16(c.S1 + 156);
        // A nonzero halfword at +20 of the structure pointed to from 0x80070000 - 15432 negates
        // the angle. The sign extension that follows keeps the angle a 16-bit value.
        if (c.V0 != 0)
            c.S0 = 0u - c.S0;
        c.V1 = a.ReadU32(c.S1 + 160);
        c.S0 <<= 16;
        c.V0 = a.ReadU32(c.V1);
        c.S0 = (uint)((int)c.S0 >> 16);
        a.WriteU32(c.S1, c.V0);
        c.V0 = a.ReadU32(c.V1 + 4);
        c.A0 = c.S0;
        a.WriteU32(c.S1 + 4, c.V0);
        c.RA = 0x801A504C;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 158);
        // rsin and rcos return 4096 for 1.0, so radius times sine shifted left by 4 equals radius
        // times sine / 4096, scaled by 65536. Angle 1024 with radius 10 gives 40960 << 4 = 655360,
        // which is 10 << 16. The sine term is subtracted from the first word and the cosine term
        // is added to the second.
        long product = (long)(int)c.V1 * (int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = c.S0;
        c.V1 = a.ReadU32(c.S1);
        c.V0 = c.LO;
        c.V0 <<= 4;
        c.V1 -= c.V0;
        a.WriteU32(c.S1, c.V1);
        c.RA = 0x801A5074;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 158);
        product = (long)(int)c.V1 * (int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = a.ReadU8(c.S1 + 168);
        c.V1 = a.ReadU32(c.S1 + 4);
        c.V0 = c.LO;
        c.V0 <<= 4;
        c.V0 += c.V1;
        a.WriteU32(c.S1 + 4, c.V0);
        // Byte +168 is tested before its low bit is set below. A call that finds it zero prints
        // nothing, while a call that finds it already set prints the halfword at +86 through
        // FntPrint.
        if (c.A0 != 0)
        {
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 86);
            c.A0 = 0x80190000;
            c.A0 += 20876;
            c.RA = 0x801A50B0;
            SoTN_main.FntPrint(c, m);
        }
        c.V0 = a.ReadU8(c.S1 + 168);
        c.V0 |= 1;
        a.WriteU8(c.S1 + 168, (byte)c.V0);
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Works in the reverse direction. Copies this entity's position into the entity at +160, then
    /// moves that entity by the negated radius, placing it on the opposite side. Angle flag, print
    /// test and bit setting behave as in RBO8_polarPlacePart, using a different format address.
    /// Radius 10 at angle 1024 adds 10 &lt;&lt; 16 to the other entity's first word instead of
    /// subtracting it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A50D8(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;

        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.SP -= 32;
        a.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 28, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        a.WriteU32(c.SP + 16, c.S0);
        c.V0 = a.ReadU16(c.V0 + 20);
        c.S0 = a.ReadU16(c.S2 + 156);
        if (c.V0 != 0)
            c.S0 = 0u - c.S0;
        c.S0 <<= 16;
        c.S1 = a.ReadU32(c.S2 + 160);
        c.V0 = a.ReadU32(c.S2);
        c.S0 = (uint)((int)c.S0 >> 16);
        a.WriteU32(c.S1, c.V0);
        c.V0 = a.ReadU32(c.S2 + 4);
        c.A0 = c.S0;
        a.WriteU32(c.S1 + 4, c.V0);
        c.RA = 0x801A5130;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)a.ReadU16(c.S2 + 158);
        c.V1 = 0u - c.V1;
        long product = (long)(int)c.V1 * (int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = c.S0;
        c.V1 = a.ReadU32(c.S1);
        c.V0 = c.LO;
        c.V0 <<= 4;
        c.V1 -= c.V0;
        a.WriteU32(c.S1, c.V1);
        c.RA = 0x801A515C;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)a.ReadU16(c.S2 + 158);
        c.V1 = 0u - c.V1;
        product = (long)(int)c.V1 * (int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = a.ReadU32(c.S1 + 4);
        c.V0 = c.LO;
        c.V0 <<= 4;
        c.V0 += c.V1;
        a.WriteU32(c.S1 + 4, c.V0);
        c.V0 = a.ReadU8(c.S2 + 168);
        if (c.V0 != 0)
        {
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 86);
            c.A0 = 0x80190000;
            c.A0 += 20904;
            c.RA = 0x801A51A4;
            SoTN_main.FntPrint(c, m);
        }
        c.V0 = a.ReadU8(c.S2 + 168);
        c.V0 |= 1;
        a.WriteU8(c.S2 + 168, (byte)c.V0);
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Chains two placements through func_801A4F48. First the entity in A0 is placed from the
    /// entity at its +160, using that entity's radius and angle. Then the entity in A1 is placed
    /// from A0's entity, using A1's own radius and angle. The order matters because the second
    /// placement reads the position the first one wrote.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A51D0(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;

        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        c.A0 = a.ReadU32(c.S0 + 160);
        c.S1 = c.A1;
        c.A1 = (uint)(short)a.ReadU16(c.A0 + 158);
        c.A2 = (uint)(short)a.ReadU16(c.A0 + 156);
        c.A3 = c.S0;
        c.RA = 0x801A51FC;
        func_801A4F48(c, m);
        c.A0 = c.S0;
        c.A1 = (uint)(short)a.ReadU16(c.S1 + 158);
        c.A2 = (uint)(short)a.ReadU16(c.S1 + 156);
        c.A3 = c.S1;
        c.RA = 0x801A5210;
        func_801A4F48(c, m);
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Walks the chain outward with negated radii. The entity at A0's +160 is set from A0, using
    /// A0's angle and negated radius. Then the entity in A1 is set from that +160 entity, using its
    /// angle and negated radius.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A5228(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;

        c.SP -= 32;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 16, c.S0);
        c.A2 = (uint)(short)a.ReadU16(c.A0 + 156);
        c.A1 = (uint)(short)a.ReadU16(c.A0 + 158);
        c.S0 = a.ReadU32(c.A0 + 160);
        c.A1 = 0u - c.A1;
        c.A3 = c.S0;
        c.RA = 0x801A5254;
        func_801A4F48(c, m);
        c.A0 = c.S0;
        c.A3 = c.S1;
        c.A1 = (uint)(short)a.ReadU16(c.A0 + 158);
        c.A2 = (uint)(short)a.ReadU16(c.A0 + 156);
        c.A1 = 0u - c.A1;
        c.RA = 0x801A526C;
        func_801A4F48(c, m);
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A4E14(CpuContext c, IMemory m)
    {
        // Replaces the word at 0x80070000 - 15492 with the word it points at, so successive calls
        // step through linked buffers. The environments applied below come from the buffer just
        // selected.
        var a = (PSMemory)m;

        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 15492);
        c.A1 = 0x801A0000;
        c.A1 = a.ReadU32(c.A1 + 29948);
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = a.ReadU32(c.V0);
        // Prints the five consecutive words at 0x801A0000 + 29948 through +29964, each with its
        // own format string.
        c.A0 = 0x80190000;
        c.A0 += 20836;
        c.At = 0x80070000;
        a.WriteU32(c.At - 15492, c.V0);
        c.RA = 0x801A4E48;
        SoTN_main.FntPrint(c, m);
        c.A1 = 0x801A0000;
        c.A1 = a.ReadU32(c.A1 + 29952);
        c.A0 = 0x80190000;
        c.A0 += 20844;
        c.RA = 0x801A4E60;
        SoTN_main.FntPrint(c, m);
        c.A1 = 0x801A0000;
        c.A1 = a.ReadU32(c.A1 + 29956);
        c.A0 = 0x80190000;
        c.A0 += 20852;
        c.RA = 0x801A4E78;
        SoTN_main.FntPrint(c, m);
        c.A1 = 0x801A0000;
        c.A1 = a.ReadU32(c.A1 + 29960);
        c.A0 = 0x80190000;
        c.A0 += 20860;
        c.RA = 0x801A4E90;
        SoTN_main.FntPrint(c, m);
        c.A1 = 0x801A0000;
        c.A1 = a.ReadU32(c.A1 + 29964);
        c.A0 = 0x80190000;
        c.A0 += 20868;
        c.RA = 0x801A4EA8;
        SoTN_main.FntPrint(c, m);
        // DrawSync(0) waits for drawing to finish and VSync(0) waits for vertical blank. Only then
        // are the draw and display environments at offsets 4 and 96 applied, and FntFlush(-1)
        // draws the queued print text.
        c.A0 = 0;
        c.RA = 0x801A4EB0;
        SoTN_main.DrawSync(c, m);
        c.A0 = 0;
        c.RA = 0x801A4EB8;
        SoTN_main.VSync(c, m);
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 15492);
        c.A0 += 4;
        c.RA = 0x801A4EC8;
        SoTN_main.PutDrawEnv(c, m);
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 15492);
        c.A0 += 96;
        c.RA = 0x801A4ED8;
        SoTN_main.PutDispEnv(c, m);
        c.A0 = 0xFFFFFFFF;
        c.RA = 0x801A4EE0;
        SoTN_main.FntFlush(c, m);
        c.RA = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Blocks until a fresh button press. The first loop runs while PadRead(0) reports any button
    /// and the second runs until it does, so a button held on entry must be released first. Each
    /// pass presents a frame through func_801A4E14, which keeps the display updating.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A4EF0(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;

        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.RA);
        while (true)
        {
            Poll(c, m);
            c.A0 = 0;
            c.RA = 0x801A4F00;
            SoTN_main.PadRead(c, m);
            if (c.V0 == 0)
                break;
            c.RA = 0x801A4F10;
            func_801A4E14(c, m);
        }
        while (true)
        {
            Poll(c, m);
            c.A0 = 0;
            c.RA = 0x801A4F20;
            SoTN_main.PadRead(c, m);
            if (c.V0 != 0)
                break;
            c.RA = 0x801A4F30;
            func_801A4E14(c, m);
        }
        c.RA = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Takes the source entity in A0, the radius in A1 (used as a full 32-bit value), the angle in
    /// A2 and the destination in A3. The angle is negated under the shared flag and then
    /// sign-extended to 16 bits. Copies the source's two position words to the destination,
    /// subtracts radius × sine &lt;&lt; 4 from the first and adds radius × cosine &lt;&lt; 4 to the
    /// second. The callers above pass radii that are already sign-extended, and in one case
    /// negated.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A4F48(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;

        c.SP -= 32;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.T0 = c.A0;
        a.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A3;
        a.WriteU32(c.SP + 28, c.RA);
        a.WriteU32(c.SP + 16, c.S0);
        c.V0 = a.ReadU16(c.V0 + 20);
        c.S0 = c.A2;
        if (c.V0 != 0)
            c.S0 = 0u - c.A2;
        c.V0 = a.ReadU32(c.T0);
        c.V1 = a.ReadU32(c.T0 + 4);
        a.WriteU32(c.S1, c.V0);
        a.WriteU32(c.S1 + 4, c.V1);
        c.S0 <<= 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801A4FA4;
        SoTN_main.rsin(c, m);
        long product = (long)(int)c.S2 * (int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = c.S0;
        c.V1 = a.ReadU32(c.S1);
        c.V0 = c.LO;
        c.V0 <<= 4;
        c.V1 -= c.V0;
        a.WriteU32(c.S1, c.V1);
        c.RA = 0x801A4FC4;
        SoTN_main.rcos(c, m);
        product = (long)(int)c.S2 * (int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = a.ReadU32(c.S1 + 4);
        c.V0 = c.LO;
        c.V0 <<= 4;
        c.V0 += c.V1;
        a.WriteU32(c.S1 + 4, c.V0);
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }
}
