/*
 * Three routines run against an emulated CPU context and memory, keeping the register and stack
 * conventions of the code they mirror. Callers pass arguments in A0–A3, and in one case on the
 * stack. Each routine saves RA, and any saved registers it uses, in a stack frame and restores
 * them before returning. RCHI_ClutLerp builds a series of 16-colour palettes blended between two
 * source palettes, uploads each one with LoadImage and records the GetClut result in a table.
 * RCHI_PlaySfxPositional turns two coordinates read through a global pointer into a side value and
 * a level, then calls a routine through a pointer when the level is positive.
 * RCHI_StageNamePopupDissolver steps a state machine held in the structure at A0, moving two
 * coordinates and calling RCHI_PrimDecreaseBrightness while in states 1 and 2.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rchi
{
    /// <summary>
    /// A0 points at two u16 values, an x and a base y. A1 and A2 are indices into a table of
    /// 32-byte palettes, and A3 is the step count. A fifth argument on the caller's stack gives the
    /// first slot of an output table. Step S0 of S1 weights the second palette by t = S0*4096/S1,
    /// so step 0 is a copy of the first palette and the second palette itself is never reached.
    /// With S1 = 4 the weights are 0, 1024, 2048 and 3072.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_ClutLerp(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 96-byte frame holds the saved registers at 64–92, a rectangle at 48–55 and a
        // 16-entry colour buffer at 16–47.
        c.SP = c.SP - 96;
        mem.WriteU32(c.SP + 84, c.S5);
        // The fifth argument sits at the caller's SP+16, which is SP+112 once this frame is
        // opened.
        c.S5 = mem.ReadU16(c.SP + 112);
        mem.WriteU32(c.SP + 72, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 64, c.S0);
        c.S0 = 0;
        mem.WriteU32(c.SP + 92, c.RA);
        mem.WriteU32(c.SP + 88, c.S6);
        mem.WriteU32(c.SP + 80, c.S4);
        mem.WriteU32(c.SP + 76, c.S3);
        mem.WriteU32(c.SP + 68, c.S1);
        // The rectangle at SP+48 gets x from [A0], width 16 and height 1, so each upload covers
        // one row of 16 colours; its y is filled in for each step at SP+50.
        c.V1 = mem.ReadU16(c.S2);
        c.V0 = 16;
        mem.WriteU16(c.SP + 52, (ushort)c.V0);
        c.V0 = 1;
        c.S1 = c.A3;
        c.A1 = c.A1 & 65535u;
        // Multiplying the index by 32 bytes selects one palette of 16 two-byte colours in the
        // table at 0x80070000 - 13364.
        c.A1 = c.A1 << 5;
        mem.WriteU16(c.SP + 54, (ushort)c.V0);
        c.V0 = 2147942400;
        c.V0 = c.V0 - 13364;
        c.S4 = c.A1 + c.V0;
        c.A2 = c.A2 & 65535u;
        c.A2 = c.A2 << 5;
        c.S3 = c.A2 + c.V0;
        mem.WriteU16(c.SP + 48, (ushort)c.V1);
        // With a zero or negative count the loop is skipped, and nothing is uploaded or recorded.
        if ((int)c.S1 > 0)
        {
            // S6 holds 4096, the fixed-point 1.0 used for both weights.
            c.S6 = 4096;
            c.V0 = c.S0 << 12;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // This is signed division with the MIPS rules kept: LO gets the quotient and HI
                // the remainder, and divide-by-zero and INT_MIN / -1 take the Break paths below.
                // S1 is positive here and the numerator S0*4096 is below S1*4096, so the quotient
                // T5 stays in 0..4095.
                if (c.S1 != 0)
                {
                    if (c.V0 == 2147483648u && c.S1 == 4294967295u)
                    {
                        c.LO = 2147483648;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S1);
                        c.HI = (uint)((int)c.V0 % (int)c.S1);
                    }
                }
                if (c.S1 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = 4294967295u;
                if (c.S1 != c.At)
                {
                    c.At = 2147483648u;
                }
                else
                {
                    c.At = 2147483648u;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.T5 = c.LO;
                c.T4 = 0;
                c.T3 = c.S3;
                c.T2 = c.S4;
                // T6 is the weight of the first palette, so the two weights always add up to 4096.
                c.T6 = c.S6 - c.T5;
                // T2 walks the first palette and T3 the second. Each 15-bit colour is split into
                // three 5-bit channels (bits 0–4, 5–9 and 10–14), and each channel is blended as
                // (a*T6 + b*T5) >> 12.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = mem.ReadU16(c.T2);
                    c.V0 = c.A1 & 31u;
                    {
                        long _m = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)_m;
                        c.HI = (uint)(_m >> 32);
                    }
                    c.A3 = c.LO;
                    c.T0 = mem.ReadU16(c.T3);
                    c.V0 = c.T0 & 31u;
                    {
                        long _m = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)_m;
                        c.HI = (uint)(_m >> 32);
                    }
                    c.A0 = mem.ReadU16(c.T2);
                    c.T1 = c.LO;
                    c.V0 = c.A0 >> 5;
                    c.V0 = c.V0 & 31u;
                    {
                        long _m = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)_m;
                        c.HI = (uint)(_m >> 32);
                    }
                    c.V1 = mem.ReadU16(c.T3);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 5;
                    c.V0 = c.V0 & 31u;
                    {
                        long _m = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)_m;
                        c.HI = (uint)(_m >> 32);
                    }
                    c.V0 = c.LO;
                    c.A0 = c.A0 >> 10;
                    c.A0 = c.A0 & 31u;
                    {
                        long _m = (long)(int)c.A0 * (long)(int)c.T6;
                        c.LO = (uint)_m;
                        c.HI = (uint)(_m >> 32);
                    }
                    c.T3 = c.T3 + 2;
                    c.T2 = c.T2 + 2;
                    // Bit 15 of the result is set when it is set in either source colour.
                    c.A1 = c.A1 & 32768u;
                    c.T0 = c.T0 & 32768u;
                    c.A1 = c.A1 | c.T0;
                    c.A0 = c.LO;
                    c.V1 = c.V1 >> 10;
                    c.V1 = c.V1 & 31u;
                    {
                        long _m = (long)(int)c.V1 * (long)(int)c.T5;
                        c.LO = (uint)_m;
                        c.HI = (uint)(_m >> 32);
                    }
                    c.T0 = c.SP + 16;
                    c.A3 = c.A3 + c.T1;
                    // For example, with a = 31, b = 0 and T5 = 1024: (31*3072 + 0) >> 12 = 95232
                    // >> 12 = 23.
                    c.A3 = c.A3 >> 12;
                    c.A1 = c.A1 | c.A3;
                    c.A2 = c.A2 + c.V0;
                    c.A2 = c.A2 >> 12;
                    c.A2 = c.A2 << 5;
                    c.A1 = c.A1 | c.A2;
                    c.V1 = c.T4 << 1;
                    c.T4 = c.T4 + 1;
                    c.V1 = c.V1 + c.T0;
                    c.V0 = c.LO;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 >> 12;
                    c.A0 = c.A0 << 10;
                    c.A1 = c.A1 | c.A0;
                    // The exit test comes before the store, so colours 0–14 are written inside the
                    // loop and colour 15 by the store just after it, which leaves exactly 16
                    // entries in the buffer at SP+16.
                    c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    mem.WriteU16(c.V1, (ushort)c.A1);
                }
                mem.WriteU16(c.V1, (ushort)c.A1);
                // Each step gets its own row at y = base y + S0. LoadImage receives the rectangle
                // in A0 and the colour buffer (T0 = SP+16) in A1.
                c.A0 = c.SP + 48;
                c.V0 = mem.ReadU16(c.S2 + 2);
                c.A1 = c.T0;
                c.V0 = c.V0 + c.S0;
                mem.WriteU16(c.SP + 50, (ushort)c.V0);
                c.RA = 0x801A4070;
                SoTN_main.LoadImage(c, m);
                // GetClut takes the rectangle's x and y as sign-extended shorts.
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 48);
                c.A1 = (uint)(short)mem.ReadU16(c.SP + 50);
                c.RA = 0x801A4080;
                SoTN_main.GetClut(c, m);
                // The V0 result is stored as a u16 in a table at 0x80040000 - 16124, two bytes per
                // slot and indexed by S5 + S0.
                c.V1 = c.S5 + c.S0;
                c.S0 = c.S0 + 1;
                c.V1 = c.V1 << 1;
                c.At = 2147745792u;
                c.At = c.At + c.V1;
                mem.WriteU16(c.At - 16124, (ushort)c.V0);
                c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S0 << 12;
            } while (true);
            c.V0 = c.S0 << 12;
        }
        c.RA = mem.ReadU32(c.SP + 92);
        c.S6 = mem.ReadU32(c.SP + 88);
        c.S5 = mem.ReadU32(c.SP + 84);
        c.S4 = mem.ReadU32(c.SP + 80);
        c.S3 = mem.ReadU32(c.SP + 76);
        c.S2 = mem.ReadU32(c.SP + 72);
        c.S1 = mem.ReadU32(c.SP + 68);
        c.S0 = mem.ReadU32(c.SP + 64);
        c.SP = c.SP + 96;
        return;
    }

    /// <summary>
    /// The global pointer at 0x80070000 - 15432 leads to two signed shorts, at +2 and +6, and both
    /// are measured from 128. Only the low 16 bits of A0 are passed on, sign-extended.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_PlaySfxPositional(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2);
        // The side value is (|x - 128| - 32) >> 5, clamped to 0..8 and then given the sign of x -
        // 128.
        c.A1 = c.V0 - 128;
        // For example, x = 200 gives 72 - 32 = 40, and 40 >> 5 = 1, so the side value is +1. x =
        // 140 gives -20 >> 5 = -1, which is clamped to 0. x = 0 gives 96 >> 5 = 3, which becomes
        // -3.
        if ((int)c.A1 >= 0)
        {
            c.V0 = c.A1;
        }
        else
        {
            c.V0 = c.A1;
            c.V0 = 0 - c.V0;
        }
        c.V0 = c.V0 - 32;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A2 = 8;
        }
        else
        {
            if ((int)c.V1 < 0)
            {
                c.A2 = 0;
            }
        }
        if ((int)c.A1 < 0)
        {
            c.A2 = 0 - c.A2;
        }
        if ((int)c.A1 >= 0)
        {
            c.V0 = c.A1;
        }
        else
        {
            c.V0 = c.A1;
            c.V0 = 0 - c.V0;
        }
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432);
        // The distance is |x - 128| - 96, plus whatever part of |y - 128| exceeds 112, and the sum
        // is halved.
        c.A1 = c.V0 - 96;
        c.V0 = (uint)(short)mem.ReadU16(c.V1 + 6);
        c.V0 = c.V0 - 128;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0 - c.V0;
        }
        c.V0 = c.V0 - 112;
        if ((int)c.V0 <= 0)
        {
            c.V1 = c.A1;
        }
        else
        {
            c.V1 = c.A1;
            c.V1 = c.A1 + c.V0;
        }
        c.V0 = c.V1 << 16;
        // Only the low 16 bits of the sum are used; a negative value makes the halved distance 0.
        if ((int)c.V0 >= 0)
        {
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        else
        {
            c.V0 = (uint)((int)c.V0 >> 17);
            c.V1 = 0;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        // The level is 127 minus the halved distance. For x = 0 and y = 0 the sum is 32 + 16 = 48,
        // which halves to 24 and gives level 103. For x = 200 and y = 128 the sum is -24, which
        // becomes 0 and gives level 127.
        c.V1 = 127;
        c.A1 = c.V1 - c.V0;
        // At a level of 0 or below nothing is called. Otherwise the routine at the pointer read
        // from 0x80040000 - 14248 gets A0 sign-extended, the level in A1 and the side value
        // sign-extended in A2.
        if ((int)c.A1 <= 0)
        {
            c.A0 = c.A0 << 16;
        }
        else
        {
            c.A0 = c.A0 << 16;
            c.A2 = c.A2 << 16;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14248);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801A41B8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// The byte at +43 selects the state. State 0 counts down, states 1 and 2 move, and any other
    /// value does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_StageNamePopupDissolver(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V1 = mem.ReadU8(c.A0 + 43);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            // The counter at +31 grows by one per call up to 20.
            c.V0 = mem.ReadU8(c.A0 + 31);
            c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = 3435921408u;
            }
            else
            {
                c.V1 = 3435921408u;
                c.V0 = mem.ReadU8(c.A0 + 31);
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.A0 + 31, (byte)c.V0);
            }
            c.V0 = mem.ReadU8(c.A0 + 31);
            // Multiplying by 0xCCCCCCCD and shifting the high word right by 2 is an unsigned
            // division by 5. A counter of 20 gives a step of 4, and a counter of 7 gives 1.
            c.V1 = c.V1 | 52429u;
            {
                ulong _r = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)_r;
                c.HI = (uint)(_r >> 32);
            }
            c.A1 = 4;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = mem.ReadU16(c.A0 + 8);
            c.V1 = c.V1 & 255u;
            // The step is added to the u16 values at +8 and +20. The new value at +8 is also
            // copied to +32 and +44, and RCHI_PrimDecreaseBrightness is then called with the same
            // A0 and A1 = 4.
            c.V0 = c.V1 + c.V0;
            mem.WriteU16(c.A0 + 8, (ushort)c.V0);
            mem.WriteU16(c.A0 + 32, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 20);
            c.A2 = mem.ReadU16(c.A0 + 8);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.A0 + 20, (ushort)c.V1);
            mem.WriteU16(c.A0 + 44, (ushort)c.A2);
            c.RA = 0x801A4388;
            RCHI_PrimDecreaseBrightness(c, m);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                // The byte at +19 moves one step toward zero. Values below 128 go down, while 128
                // and above go up and wrap to 0. Reaching 0 from below sets state 1, and reaching
                // it from above sets state 2. So 3 → 2 → 1 → 0 leads to state 1, 254 → 255 → 0
                // leads to state 2, and a starting 0 first becomes 255.
                if (c.V1 == 0)
                {
                    c.V0 = mem.ReadU8(c.A0 + 19);
                    c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU8(c.A0 + 19);
                        c.V0 = c.V0 - 1;
                        mem.WriteU8(c.A0 + 19, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 1;
                        }
                        else
                        {
                            c.V0 = 1;
                            mem.WriteU8(c.A0 + 43, (byte)c.V0);
                        }
                    }
                    else
                    {
                        c.V0 = mem.ReadU8(c.A0 + 19);
                        c.V0 = c.V0 + 1;
                        mem.WriteU8(c.A0 + 19, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 2;
                        }
                        else
                        {
                            c.V0 = 2;
                            mem.WriteU8(c.A0 + 43, (byte)c.V0);
                        }
                    }
                    // On the call that leaves state 0, bytes A1..A1+2 and A1+24..A1+26 are set to
                    // 80, with A1 = A0+16 for state 1 and A0+4 for state 2. The counter at +31 is
                    // reset, so the movement starts from step 0.
                    c.V1 = mem.ReadU8(c.A0 + 43);
                    if (c.V1 == 0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        if (c.V1 != c.V0)
                        {
                            c.A1 = c.A0 + 4;
                        }
                        else
                        {
                            c.A1 = c.A0 + 4;
                            c.A1 = c.A0 + 16;
                        }
                        c.A3 = 80;
                        c.A2 = 1;
                        // The outer loop runs twice (A2 = 1, then 0) with blocks 24 bytes apart,
                        // and the inner loop writes three bytes downward from A1+2.
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = 2;
                            c.V0 = c.A1 + 2;
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                mem.WriteU8(c.V0, (byte)c.A3);
                                c.V1 = c.V1 - 1;
                                if ((int)c.V1 < 0)
                                {
                                    break;
                                }
                                c.V0 = c.V0 - 1;
                            }
                            c.V0 = c.V0 - 1;
                            c.A2 = c.A2 - 1;
                            if ((int)c.A2 < 0)
                            {
                                break;
                            }
                            c.A1 = c.A1 + 24;
                        }
                        c.A1 = c.A1 + 24;
                        mem.WriteU8(c.A0 + 31, (byte)0);
                    }
                }
            }
            else
            {
                // State 2 mirrors state 1 but subtracts the step from +8 and +20.
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU8(c.A0 + 31);
                    c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V1 = 3435921408u;
                    }
                    else
                    {
                        c.V1 = 3435921408u;
                        c.V0 = mem.ReadU8(c.A0 + 31);
                        c.V0 = c.V0 + 1;
                        mem.WriteU8(c.A0 + 31, (byte)c.V0);
                    }
                    c.V0 = mem.ReadU8(c.A0 + 31);
                    c.V1 = c.V1 | 52429u;
                    {
                        ulong _r = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)_r;
                        c.HI = (uint)(_r >> 32);
                    }
                    c.A1 = 4;
                    c.V0 = c.HI;
                    c.V1 = c.V0 >> 2;
                    c.V0 = mem.ReadU16(c.A0 + 8);
                    c.A2 = c.V1 & 255u;
                    c.V0 = c.V0 - c.A2;
                    mem.WriteU16(c.A0 + 8, (ushort)c.V0);
                    mem.WriteU16(c.A0 + 32, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.A0 + 20);
                    c.V1 = mem.ReadU16(c.A0 + 8);
                    c.V0 = c.V0 - c.A2;
                    mem.WriteU16(c.A0 + 20, (ushort)c.V0);
                    mem.WriteU16(c.A0 + 44, (ushort)c.V1);
                    c.RA = 0x801A4388;
                    RCHI_PrimDecreaseBrightness(c, m);
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
}
