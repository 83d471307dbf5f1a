/*
 * Drives a keyframed interpolation of three 16-bit values in a structure whose address is the word
 * at 0x8006C26C. TE3_AnimateAzaghal steps through a table of 4-byte entries, using an index
 * halfword at +0x50 and a frame counter at +0x52. It stores a 4.12 factor at +0x98.
 * TE3_ApplyPositionLerp then scales the signed deltas at +0xA4..+0xA8 by that factor, adds them to
 * the bases at +0xAC..+0xB0, and writes the results to +0x9C..+0xA0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;


namespace Recompiled
{
    public static partial class SoTN_te3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_ApplyPositionLerp(CpuContext c, IMemory m)
        {
            PSMemory S1 = (PSMemory)m;
            c.A0 = 0x8007_0000;
            // 0x80070000 - 0x3D94 = 0x8006C26C; the word there is the structure pointer used by
            // every access below.
            c.A0 = S1.ReadU32(c.A0 - 0x3D94);
            c.A1 = S1.ReadU32(c.A0 + 0x0098);
            c.V0 = (uint)(short)S1.ReadU16(c.A0 + 0x00A4);
            c.HI = (uint)((long)(int)c.V0 * (int)c.A1 >> 32);
            c.LO = (uint)((int)c.V0 * (int)c.A1);
            c.V1 = c.LO;
            // Adding 0xFFF to a negative product before the arithmetic shift makes the divide by
            // 4096 round toward zero. For example, delta -3 times factor 0x800 gives -6144, which
            // is biased to -2049 and shifts to -1, where a plain shift would give -2.
            if ((int)c.V1 < 0)
            {
                c.V1 = c.V1 + 0x0FFF;
            }
            c.V0 = (uint)(short)S1.ReadU16(c.A0 + 0x00A6);
            c.HI = (uint)((long)(int)c.V0 * (int)c.A1 >> 32);
            c.LO = (uint)((int)c.V0 * (int)c.A1);
            c.V0 = S1.ReadU16(c.A0 + 0x00AC);
            c.V1 = (uint)((int)(c.V1) >> 12);
            c.V0 = c.V0 + c.V1;
            c.V1 = c.LO;
            // The next axis's multiply is issued before the previous result is stored, so the
            // rounding bias for that product is added in the else branch after the store.
            if ((int)c.V1 >= 0)
            {
                S1.WriteU16(c.A0 + 0x009C, (ushort)c.V0);
            }
            else
            {
                S1.WriteU16(c.A0 + 0x009C, (ushort)c.V0);
                c.V1 = c.V1 + 0x0FFF;
            }
            c.V0 = (uint)(short)S1.ReadU16(c.A0 + 0x00A8);
            c.HI = (uint)((long)(int)c.V0 * (int)c.A1 >> 32);
            c.LO = (uint)((int)c.V0 * (int)c.A1);
            c.V0 = S1.ReadU16(c.A0 + 0x00AE);
            c.V1 = (uint)((int)(c.V1) >> 12);
            c.V0 = c.V0 + c.V1;
            c.V1 = c.LO;
            if ((int)c.V1 >= 0)
            {
                S1.WriteU16(c.A0 + 0x009E, (ushort)c.V0);
            }
            else
            {
                S1.WriteU16(c.A0 + 0x009E, (ushort)c.V0);
                c.V1 = c.V1 + 0x0FFF;
            }
            c.V0 = S1.ReadU16(c.A0 + 0x00B0);
            c.V1 = (uint)((int)(c.V1) >> 12);
            c.V0 = c.V0 + c.V1;
            S1.WriteU16(c.A0 + 0x00A0, (ushort)c.V0);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_AnimateAzaghal(CpuContext c, IMemory m)
        {
            PSMemory S1 = (PSMemory)m;
            c.V0 = 0x8007_0000;
            c.V0 = S1.ReadU32(c.V0 - 0x3D94);
            c.SP = c.SP - 32;
            S1.WriteU32(c.SP + 24, c.RA);
            S1.WriteU32(c.SP + 20, c.S1);
            S1.WriteU32(c.SP + 16, c.S0);
            c.V0 = S1.ReadU32(c.V0 + 0x0050);
            // This word covers both halfwords at +0x50 and +0x52, so the init call runs only when
            // the index and counter are both zero.
            if (c.V0 != 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.A0 = S1.ReadU32(c.S0);
                c.RA = 0x801C_8054;
                TE3_InitPositionLerp(c, m);
            }
            c.A1 = 0x8007_0000;
            c.A1 = S1.ReadU32(c.A1 - 0x3D94);
            c.V0 = S1.ReadU16(c.A1 + 0x0050);
            c.S1 = S1.ReadU32(c.S0 + 4);
            c.V0 = c.V0 << 2;
            // The current entry's +2 halfword is the start value. The next entry's halfwords, read
            // here at +4 and +6, are the duration in frames and the end value.
            c.S1 = c.S1 + c.V0;
            c.V1 = (uint)(short)S1.ReadU16(c.S1 + 2);
            c.V0 = 0x1000;
            // A start value of 0x1000 returns 0 and leaves the counter and index unchanged.
            if (c.V1 == c.V0)
            {
                c.V0 = 0;
            }
            else
            {
                c.V0 = 0;
                c.S0 = S1.ReadU16(c.A1 + 0x0052);
                c.S0 = c.S0 + 1;
                S1.WriteU16(c.A1 + 0x0052, (ushort)c.S0);
                c.S0 = c.S0 << 16;
                c.A0 = (uint)(short)S1.ReadU16(c.S1 + 2);
                c.V0 = (uint)(short)S1.ReadU16(c.S1 + 6);
                c.S0 = (uint)((int)c.S0 >> 16);
                c.V0 = c.V0 - c.A0;
                c.HI = (uint)((long)(int)c.V0 * (int)c.S0 >> 32);
                c.LO = (uint)((int)c.V0 * (int)c.S0);
                c.V0 = c.LO;
                c.V1 = (uint)(short)S1.ReadU16(c.S1 + 4);
                if (c.V1 != 0)
                {
                    // A zero divisor skips the divide and calls Bios.Break. 0x80000000 divided by
                    // -1 yields 0x80000000 and also calls Bios.Break.
                    if (c.V0 == 0x8000_0000 && c.V1 == 0xFFFFFFFF)
                    {
                        c.LO = 0x8000_0000;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.V1);
                        c.HI = (uint)((int)c.V0 % (int)c.V1);
                    }
                }
                if (c.V1 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFF_FFFF;
                if (c.V1 != c.At)
                {
                    c.At = 0x8000_0000;
                }
                else
                {
                    c.At = 0x8000_0000;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                // The factor is start + (end - start) * counter / duration, truncated toward zero.
                // For example, start 0, end 0x1000, duration 4 and counter 1 give 0x400.
                c.A0 = c.A0 + c.V0;
                S1.WriteU32(c.A1 + 0x0098, c.A0);
                c.RA = 0x801C_80F0;
                TE3_ApplyPositionLerp(c, m);
                c.V0 = (uint)(short)S1.ReadU16(c.S1 + 4);
                // Once the counter equals the duration, the counter resets to 0 and the index
                // moves to the next entry. V0 returns 1 either way.
                if (c.S0 != c.V0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.V1 = 0x8007_0000;
                    c.V1 = S1.ReadU32(c.V1 - 0x3D94);
                    c.V0 = S1.ReadU16(c.V1 + 0x0050);
                    S1.WriteU16(c.V1 + 0x0052, (ushort)0);
                    c.V0 = c.V0 + 1;
                    S1.WriteU16(c.V1 + 0x0050, (ushort)c.V0);
                    c.V0 = 1;
                }
            }
            // Restores RA, S1 and S0 from the 32-byte frame in reverse of the saves.
            c.RA = S1.ReadU32(c.SP + 24);
            c.S1 = S1.ReadU32(c.SP + 20);
            c.S0 = S1.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
    }
}
