/*
 * Two register-level routines that work on memory through the CPU context. BottomCornerText_are
 * copies a 0xFF-escaped byte string from A0 into a 64-byte stack buffer and measures it. It then
 * gets a record index from a function pointer and fills a chain of 52-byte records linked by the
 * word at offset 0: four fixed records, then one per nonzero byte. CheckPlayerApproaching compares
 * a coordinate of the entity whose pointer is at 0x8006C3B8 with the halfword at 0x800733DA, keeps
 * a count of matching calls at +0x82, and picks step 9 or 0xD through SetStep_are.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        /// <summary>
        /// A0 points at the source bytes and the low byte of A1 picks the placement mode. T5 counts
        /// nonzero bytes and S0 sums the width, 8 per nonzero byte and 4 per zero byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BottomCornerText_are(CpuContext c, IMemory m) { PSMemory __ps_m = (PSMemory)m;
            // The frame holds the text buffer at SP+0x10..SP+0x4F, just below the saved S0, S1 and
            // RA at 0x50, 0x54 and 0x58.
            c.SP = c.SP - 0x60;
            __ps_m.WriteU32(c.SP + 0x54, c.S1);
            // S1 keeps the mode flag because A1 becomes the buffer cursor.
            c.S1 = c.A1;
            c.A1 = c.SP + 0x10;
            __ps_m.WriteU32(c.SP + 0x50, c.S0);
            c.S0 = 0x0;
            c.T5 = 0x0;
            c.V0 = 0x3F;
            __ps_m.WriteU32(c.SP + 0x58, c.RA);
            // Zeroes the buffer. V0 runs from 0x3F down to 0 with one write per pass, giving 64
            // writes before it goes negative. The zero tail later acts as spacing in the glyph
            // loop.
            while (true)
            {
                Interrupts.Poll(c, __ps_m);
                __ps_m.WriteU8(c.A1 + 0x0, (byte)0x0);
                c.V0 = c.V0 - 0x1;
                if ((int)c.V0 < 0) break;
                c.A1 = c.A1 + 0x1;
            }
            c.A1 = c.A1 + 0x1;
            c.A1 = c.SP + 0x10;
            c.V0 = 0xFF;
            // A byte other than 0xFF is copied as is. 0xFF followed by 0 ends the string and is
            // not copied. 0xFF followed by any other byte copies that second byte, so 0xFF 0xFF
            // yields one 0xFF.
            while (true)
            {
                Interrupts.Poll(c, __ps_m);
                c.V1 = __ps_m.ReadU8(c.A0 + 0x0);
                if (c.V1 != c.V0)
                {
                    c.A0 = c.A0 + 0x1;
                }
                else
                {
                    c.A0 = c.A0 + 0x1;
                    c.V1 = __ps_m.ReadU8(c.A0 + 0x0);
                    if (c.V1 == 0x0)
                    {
                        c.A0 = c.A0 + 0x1;
                        break;
                    }
                    c.A0 = c.A0 + 0x1;
                }
                __ps_m.WriteU8(c.A1 + 0x0, (byte)c.V1);
                // A zero byte adds 4 to S0; a nonzero byte adds 8 and bumps T5. Example: 12 00 34
                // FF 00 gives buffer 12 00 34, T5 = 2 and S0 = 20.
                if (c.V1 == 0x0)
                {
                    c.A1 = c.A1 + 0x1;
                    c.S0 = c.S0 + 0x4;
                }
                else
                {
                    c.A1 = c.A1 + 0x1;
                    c.T5 = c.T5 + 0x1;
                    c.S0 = c.S0 + 0x8;
                }
            }
            // Calls the function whose address is stored at 0x8003C7B8 with A0 = 6 and A1 = low 16
            // bits of T5 plus 4. That equals the number of records filled below: four fixed ones
            // plus one per nonzero byte.
            c.A1 = c.T5 & 0xFFFF;
            c.A0 = 0x6;
            c.V0 = 0x80040000;
            c.V0 = __ps_m.ReadU32(c.V0 - 0x3848);
            c.A1 = c.A1 + 0x4;
            c.RA = 0x801C34C4;
            Dispatcher.Call(c, __ps_m, c.V0);
            // The result is treated as a signed 16-bit value and stored at 0x80097414 even when it
            // is -1. A value of -1 skips every record write and leaves 0x80097410 unchanged.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            c.At = 0x80090000;
            __ps_m.WriteU32(c.At + 0x7414, c.V1);
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                // Multiplies the index by 52 through shifts and adds: 3v, then 12v, then 13v, then
                // 52v. Index 2 gives 104, so T4 = 0x80086FEC + 104 = 0x80087054.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.T4 = c.V0 + c.V1;
                c.V0 = 0x3;
                // The first record gets 3 in byte +7. The bytes +4..+6, +0x10..+0x12, +0x1C..+0x1E
                // and +0x28..+0x2A are cleared, with +6 cleared inside both branches below.
                __ps_m.WriteU8(c.T4 + 0x7, (byte)c.V0);
                c.V0 = c.S1 & 0xFF;
                __ps_m.WriteU8(c.T4 + 0x28, (byte)0x0);
                __ps_m.WriteU8(c.T4 + 0x1C, (byte)0x0);
                __ps_m.WriteU8(c.T4 + 0x10, (byte)0x0);
                __ps_m.WriteU8(c.T4 + 0x4, (byte)0x0);
                __ps_m.WriteU8(c.T4 + 0x29, (byte)0x0);
                __ps_m.WriteU8(c.T4 + 0x1D, (byte)0x0);
                __ps_m.WriteU8(c.T4 + 0x11, (byte)0x0);
                __ps_m.WriteU8(c.T4 + 0x5, (byte)0x0);
                __ps_m.WriteU8(c.T4 + 0x2A, (byte)0x0);
                __ps_m.WriteU8(c.T4 + 0x1E, (byte)0x0);
                __ps_m.WriteU8(c.T4 + 0x12, (byte)0x0);
                // A zero flag byte sets +5 and +0x11 to 0x5F; any other value sets +6 and +0x12 to
                // 0xAF.
                if (c.V0 == 0x0)
                {
                    __ps_m.WriteU8(c.T4 + 0x6, (byte)0x0);
                    c.V0 = 0x5F;
                    __ps_m.WriteU8(c.T4 + 0x11, (byte)c.V0);
                    __ps_m.WriteU8(c.T4 + 0x5, (byte)c.V0);
                }
                else
                {
                    __ps_m.WriteU8(c.T4 + 0x6, (byte)0x0);
                    c.V0 = 0xAF;
                    __ps_m.WriteU8(c.T4 + 0x12, (byte)c.V0);
                    __ps_m.WriteU8(c.T4 + 0x6, (byte)c.V0);
                }
                // T5 becomes the start x. With a zero flag it is 0xD4 - S0, so the run ends at
                // 0xD4; for example S0 = 20 gives 192. Otherwise the start is 7 and S0 grows by 4.
                c.V0 = c.S1 & 0xFF;
                if (c.V0 == 0x0)
                {
                    c.T5 = 0x7;
                    c.V0 = 0xD4;
                    c.T5 = c.V0 - c.S0;
                }
                else
                {
                    c.T5 = 0x7;
                    c.S0 = c.S0 + 0x4;
                }
                // V1 is the end x. The first record gets the start at +8 and +0x20 and the end
                // plus 0x20 at +0x14 and +0x2C. T2 and T3 keep start + 0xA and end + 0x18 for the
                // fourth record.
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 0x20;
                c.T2 = c.T5 + 0xA;
                c.T3 = c.V1 + 0x18;
                __ps_m.WriteU16(c.T4 + 0x2C, (ushort)c.V0);
                __ps_m.WriteU16(c.T4 + 0x14, (ushort)c.V0);
                c.V0 = 0xD0;
                __ps_m.WriteU16(c.T4 + 0x16, (ushort)c.V0);
                __ps_m.WriteU16(c.T4 + 0xA, (ushort)c.V0);
                c.V0 = 0xDF;
                __ps_m.WriteU16(c.T4 + 0x2E, (ushort)c.V0);
                __ps_m.WriteU16(c.T4 + 0x22, (ushort)c.V0);
                c.V0 = 0x1EE;
                __ps_m.WriteU16(c.T4 + 0x26, (ushort)c.V0);
                c.V0 = 0x11;
                c.A1 = 0x1F;
                c.A0 = 0x197;
                __ps_m.WriteU16(c.T4 + 0x32, (ushort)c.V0);
                // Start - 6 goes to the second record's +8, and end + 0x16 goes to the third's.
                // A1, A0, T1, T0, A2 and A3 hold constants shared by the second, third and fourth
                // records.
                c.V0 = c.T5 - 0x6;
                c.T1 = 0xCB;
                c.T0 = 0x10;
                c.A2 = 0x18;
                c.A3 = 0x1EF;
                __ps_m.WriteU16(c.T4 + 0x20, (ushort)c.T5);
                __ps_m.WriteU16(c.T4 + 0x8, (ushort)c.T5);
                c.T5 = c.T5 + 0x10;
                // Three links are followed here and below without a test, so the chain from the
                // indexed record must hold at least four records.
                c.T4 = __ps_m.ReadU32(c.T4 + 0x0);
                c.V1 = c.V1 + 0x16;
                __ps_m.WriteU16(c.T4 + 0x8, (ushort)c.V0);
                c.V0 = 0x80;
                __ps_m.WriteU16(c.T4 + 0x1A, (ushort)c.A1);
                __ps_m.WriteU16(c.T4 + 0xE, (ushort)c.A0);
                __ps_m.WriteU16(c.T4 + 0xA, (ushort)c.T1);
                // The second and third records differ only in their x at +8 and in byte +0xC (0x80
                // versus 0xA8).
                __ps_m.WriteU8(c.T4 + 0xC, (byte)c.V0);
                __ps_m.WriteU8(c.T4 + 0xD, (byte)0x0);
                __ps_m.WriteU8(c.T4 + 0x18, (byte)c.T0);
                __ps_m.WriteU8(c.T4 + 0x19, (byte)c.A2);
                __ps_m.WriteU16(c.T4 + 0x26, (ushort)c.A3);
                __ps_m.WriteU16(c.T4 + 0x32, (ushort)0x0);
                c.T4 = __ps_m.ReadU32(c.T4 + 0x0);
                c.V0 = 0xA8;
                __ps_m.WriteU16(c.T4 + 0x1A, (ushort)c.A1);
                __ps_m.WriteU16(c.T4 + 0xE, (ushort)c.A0);
                __ps_m.WriteU16(c.T4 + 0x8, (ushort)c.V1);
                __ps_m.WriteU16(c.T4 + 0xA, (ushort)c.T1);
                __ps_m.WriteU8(c.T4 + 0xC, (byte)c.V0);
                __ps_m.WriteU8(c.T4 + 0xD, (byte)0x0);
                __ps_m.WriteU8(c.T4 + 0x18, (byte)c.T0);
                __ps_m.WriteU8(c.T4 + 0x19, (byte)c.A2);
                __ps_m.WriteU16(c.T4 + 0x26, (ushort)c.A3);
                __ps_m.WriteU16(c.T4 + 0x32, (ushort)0x0);
                c.T4 = __ps_m.ReadU32(c.T4 + 0x0);
                // In the fourth record, byte +7 is 4 and the x range comes from T2 and T3.
                c.V0 = 0x4;
                __ps_m.WriteU8(c.T4 + 0x7, (byte)c.V0);
                c.V0 = 0xCD;
                __ps_m.WriteU16(c.T4 + 0x16, (ushort)c.V0);
                __ps_m.WriteU16(c.T4 + 0xA, (ushort)c.V0);
                c.V0 = 0xE1;
                __ps_m.WriteU16(c.T4 + 0x2E, (ushort)c.V0);
                __ps_m.WriteU16(c.T4 + 0x22, (ushort)c.V0);
                c.V0 = 0x98;
                __ps_m.WriteU8(c.T4 + 0x24, (byte)c.V0);
                __ps_m.WriteU8(c.T4 + 0xC, (byte)c.V0);
                c.V0 = 0x9C;
                __ps_m.WriteU8(c.T4 + 0x30, (byte)c.V0);
                __ps_m.WriteU8(c.T4 + 0x18, (byte)c.V0);
                c.V0 = 0x2;
                __ps_m.WriteU8(c.T4 + 0x19, (byte)c.V0);
                __ps_m.WriteU8(c.T4 + 0xD, (byte)c.V0);
                c.V0 = 0x16;
                __ps_m.WriteU16(c.T4 + 0x1A, (ushort)c.A1);
                __ps_m.WriteU16(c.T4 + 0xE, (ushort)c.A0);
                __ps_m.WriteU16(c.T4 + 0x20, (ushort)c.T2);
                __ps_m.WriteU16(c.T4 + 0x8, (ushort)c.T2);
                __ps_m.WriteU16(c.T4 + 0x2C, (ushort)c.T3);
                __ps_m.WriteU16(c.T4 + 0x14, (ushort)c.T3);
                __ps_m.WriteU8(c.T4 + 0x31, (byte)c.V0);
                __ps_m.WriteU8(c.T4 + 0x25, (byte)c.V0);
                __ps_m.WriteU16(c.T4 + 0x26, (ushort)c.A3);
                __ps_m.WriteU16(c.T4 + 0x32, (ushort)0x0);
                // Glyph records are filled only when the fourth record links to another. A1
                // rewinds to the buffer start on both paths.
                c.T4 = __ps_m.ReadU32(c.T4 + 0x0);
                if (c.T4 == 0x0)
                {
                    c.A1 = c.SP + 0x10;
                }
                else
                {
                    c.A1 = c.SP + 0x10;
                    c.T1 = 0x1E;
                    c.T0 = 0x196;
                    c.A0 = 0x8;
                    c.A3 = 0x1F0;
                    c.A2 = 0xD4;
                    // A zero byte moves x by 4 without using a record. A nonzero byte fills the
                    // current record at x, moves x by 8 and follows the link. The loop ends when a
                    // link reads 0, not at the end of the text.
                    do
                    {
                        Interrupts.Poll(c, __ps_m);
                        c.V1 = __ps_m.ReadU8(c.A1 + 0x0);
                        if (c.V1 == 0x0)
                        {
                            c.A1 = c.A1 + 0x1;
                            c.T5 = c.T5 + 0x4;
                        }
                        else
                        {
                            c.A1 = c.A1 + 0x1;
                            __ps_m.WriteU16(c.T4 + 0x8, (ushort)c.T5);
                            // The byte value supplies two coordinates: low nibble times 8 goes to
                            // +0xC, and high nibble times 8 goes to +0xD (mask 0xF0, then shift
                            // right by 1). Example: 0x35 gives 40 and 24.
                            c.V0 = c.V1 & 0xF;
                            c.V0 = c.V0 << 3;
                            __ps_m.WriteU8(c.T4 + 0xC, (byte)c.V0);
                            c.V0 = c.V1 & 0xF0;
                            c.V0 = c.V0 >> 1;
                            __ps_m.WriteU16(c.T4 + 0x1A, (ushort)c.T1);
                            __ps_m.WriteU16(c.T4 + 0xE, (ushort)c.T0);
                            __ps_m.WriteU8(c.T4 + 0xD, (byte)c.V0);
                            __ps_m.WriteU8(c.T4 + 0x19, (byte)c.A0);
                            __ps_m.WriteU8(c.T4 + 0x18, (byte)c.A0);
                            __ps_m.WriteU16(c.T4 + 0x26, (ushort)c.A3);
                            __ps_m.WriteU16(c.T4 + 0x32, (ushort)0x0);
                            __ps_m.WriteU16(c.T4 + 0xA, (ushort)c.A2);
                            c.T4 = __ps_m.ReadU32(c.T4 + 0x0);
                            c.T5 = c.T5 + 0x8;
                        }
                    } while (c.T4 != 0x0);
                }
                // 0x130 reaches 0x80097410 only when the index was not -1.
                c.V0 = 0x130;
                c.At = 0x80090000;
                __ps_m.WriteU32(c.At + 0x7410, c.V0);
            }
            // Restores RA, S1, S0 and SP as saved at entry.
            c.RA = __ps_m.ReadU32(c.SP + 0x58);
            c.S1 = __ps_m.ReadU32(c.SP + 0x54);
            c.S0 = __ps_m.ReadU32(c.SP + 0x50);
            c.SP = c.SP + 0x60;
        }
        /// <summary>
        /// Works on the entity whose pointer is read from 0x8006C3B8. It updates its halfword +0x14
        /// and its counter +0x82, and may call SetStep_are with A0 as the step number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void CheckPlayerApproaching(CpuContext c, IMemory m) { PSMemory __ps_m = (PSMemory)m;
            c.SP = c.SP - 0x18;
            __ps_m.WriteU32(c.SP + 0x10, c.RA);
            c.RA = 0x801C376C;
            GetSideToPlayer_are(c, m);
            c.A0 = 0x80070000;
            c.A0 = __ps_m.ReadU32(c.A0 - 0x3C48);
            // Bit 0 of GetSideToPlayer_are's V0, inverted, becomes the entity's +0x14 value, which
            // is always 0 or 1.
            c.V0 = c.V0 & 0x1;
            c.V1 = (uint)(short)__ps_m.ReadU16(c.A0 + 0x2);
            c.V0 = c.V0 ^ 0x1;
            __ps_m.WriteU16(c.A0 + 0x14, (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)__ps_m.ReadU16(c.V0 + 0x33DA);
            c.A2 = __ps_m.ReadU16(c.A0 + 0x14);
            // A1 is the signed difference along that side: +2 minus the halfword at 0x800733DA
            // when +0x14 is 0, and the reverse when it is 1. Example: entity 100, other 160, +0x14
            // = 1 gives A1 = 60.
            if (c.A2 == 0x0)
            {
                c.A1 = c.V1 - c.V0;
            }
            else
            {
                c.A1 = c.V1 - c.V0;
                c.A1 = 0x0 - c.A1;
            }
            // The compare is signed, so any A1 below 113 passes, negative values included. At 113
            // or more the method returns with the counter untouched.
            c.V0 = (int)c.A1 < 0x71 ? 1u : 0u;
            if (c.V0 != 0x0)
            {
                // Counter +0x82 grows by one only when the halfword at 0x800733EC equals +0x14 and
                // the halfword at 0x80073404 is 1. Otherwise it is reset to 0.
                c.V0 = 0x80070000;
                c.V0 = __ps_m.ReadU16(c.V0 + 0x33EC);
                if (c.V0 != c.A2)
                {
                    c.V0 = 0x1;
                    __ps_m.WriteU16(c.A0 + 0x82, (ushort)0x0);
                }
                else
                {
                    c.V0 = 0x1;
                    c.V1 = 0x80070000;
                    c.V1 = __ps_m.ReadU16(c.V1 + 0x3404);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = __ps_m.ReadU16(c.A0 + 0x82);
                        c.V0 = c.V0 + 0x1;
                        __ps_m.WriteU16(c.A0 + 0x82, (ushort)c.V0);
                    }
                    else
                    {
                        __ps_m.WriteU16(c.A0 + 0x82, (ushort)0x0);
                    }
                }
                c.V0 = 0x80070000;
                c.V0 = __ps_m.ReadU32(c.V0 - 0x3C48);
                c.V0 = (uint)(short)__ps_m.ReadU16(c.V0 + 0x82);
                // The counter is read signed. Below 3, step 9 is set only when A1 < 44. From 3 up,
                // step 0xD is set whatever the distance, and the counter is then cleared through
                // the reloaded pointer. Starting from 0, the third matching call in a row reaches
                // 3.
                c.V0 = (int)c.V0 < 0x3 ? 1u : 0u;
                if (c.V0 != 0x0)
                {
                    c.V0 = (int)c.A1 < 0x2C ? 1u : 0u;
                    if (c.V0 != 0x0)
                    {
                        c.A0 = 0x9;
                        c.RA = 0x801C3834;
                        SetStep_are(c, m);
                    }
                }
                else
                {
                    c.V0 = (int)c.A1 < 0x2C ? 1u : 0u;
                    c.A0 = 0xD;
                    c.RA = 0x801C3814;
                    SetStep_are(c, m);
                    c.V0 = 0x80070000;
                    c.V0 = __ps_m.ReadU32(c.V0 - 0x3C48);
                    __ps_m.WriteU16(c.V0 + 0x82, (ushort)0x0);
                }
            }
            c.RA = __ps_m.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
    }
}
