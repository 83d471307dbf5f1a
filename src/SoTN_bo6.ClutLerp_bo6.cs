/*
 * Three routines that work on emulated CPU registers and memory. The first builds a series of
 * 16-entry colour tables blended between two source tables, uploads each through LoadImage and
 * stores the value GetClut returns into a halfword table. The second turns two position halfwords,
 * read through a global pointer, into a signed side offset and a level, and calls a function
 * pointer with them only when the level is positive. The third runs a small state machine on a
 * struct at A0 and, while brightening or darkening, steps two halfword fields and calls
 * PrimDecreaseBrightness_bo6. Each routine saves RA and the S registers it uses in its own stack
 * frame and restores them before returning.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo6
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClutLerp_bo6(CpuContext c, IMemory m)
    {
        PSMemory bo = (PSMemory)m;
        // The 0x60-byte frame holds the saved registers at 0x40–0x5C, a 16-halfword blend buffer
        // at 0x10–0x2F and a four-halfword upload rectangle at 0x30–0x37.
        c.SP -= 0x60;
        bo.WriteU32(c.SP + 0x54, c.S5);
        // A fifth argument is read from the caller's area at 0x70 (frame size 0x60 plus 0x10). It
        // is the first slot used in the output table filled after each GetClut.
        c.S5 = bo.ReadU16(c.SP + 0x70);
        bo.WriteU32(c.SP + 0x48, c.S2);
        c.S2 = c.A0;
        bo.WriteU32(c.SP + 0x40, c.S0);
        // S0 is the step index and runs from 0 up to the count in S1.
        c.S0 = 0;
        bo.WriteU32(c.SP + 0x5C, c.RA);
        bo.WriteU32(c.SP + 0x58, c.S6);
        bo.WriteU32(c.SP + 0x50, c.S4);
        bo.WriteU32(c.SP + 0x4C, c.S3);
        bo.WriteU32(c.SP + 0x44, c.S1);
        // The rectangle takes its x from the first halfword at A0, a width of 16 and a height of
        // 1. Its y is filled in on each step.
        c.V1 = bo.ReadU16(c.S2 + 0);
        c.V0 = 16;
        bo.WriteU16(c.SP + 0x34, (ushort)c.V0);
        c.V0 = 1;
        c.S1 = c.A3;
        c.A1 = c.A1 & 0xFFFF;
        // Both table indices are cut to 16 bits and scaled by 32 bytes, which is 16 halfword
        // entries. Added to the same base, they give S4 as the start table and S3 as the end
        // table.
        c.A1 = c.A1 << 5;
        bo.WriteU16(c.SP + 0x36, (ushort)c.V0);
        c.V0 = 0x8007_0000;
        c.V0 = c.V0 - 0x3434;
        c.S4 = c.A1 + c.V0;
        c.A2 = c.A2 & 0xFFFF;
        c.A2 = c.A2 << 5;
        c.S3 = c.A2 + c.V0;
        // With a count of zero or less, only x is stored and no table is built.
        if ((int)c.S1 <= 0)
        {
            bo.WriteU16(c.SP + 0x30, (ushort)c.V1);
        }
        else
        {
            bo.WriteU16(c.SP + 0x30, (ushort)c.V1);
            c.S6 = 0x1000;
            c.V0 = c.S0 << 12;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);

                // A signed divide of S0*4096 by S1 gives T5, the weight of the end table in 1/4096
                // units. S1 is positive on this path, so neither Break branch is taken.
                if (c.S1 != 0) { if (c.V0 == 0x8000_0000 && c.S1 == 0xFFFF_FFFF) { c.LO = 0x8000_0000; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.S1); c.HI = (uint)((int)c.V0 % (int)c.S1); } }
                if (c.S1 == 0) { Bios.Break(c,m); }
                c.At = 0xFFFF_FFFF;
                if (c.S1 != c.At) { c.At = 0x8000_0000; } else {
                    c.At = 0x8000_0000;
                    if (c.V0 == c.At) { Bios.Break(c,m); }
                }
                c.T5 = c.LO;
                c.T4 = 0;
                c.T3 = c.S3;
                c.T2 = c.S4;
                // T6 is the weight of the start table, so the two weights always sum to 4096.
                c.T6 = c.S6 - c.T5;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);

                    // Red, green and blue occupy bits 0–4, 5–9 and 10–14. Each is mixed as
                    // (start*T6 + end*T5) >> 12, and bit 15 is set if either source entry has it.
                    // With S1 = 4 and S0 = 1, T5 = 1024 and T6 = 3072, so fields 8 and 16 give
                    // (8*3072 + 16*1024) >> 12 = 10.
                    c.A1 = bo.ReadU16(c.T2 + 0);
                    c.V0 = c.A1 & 0x1F;
                    { long _r = (long)(int)c.V0 * (int)c.T6; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
                    c.T0 = bo.ReadU16(c.T3 + 0);
                    c.A3 = c.LO;
                    c.V0 = c.T0 & 0x1F;
                    { long _r = (long)(int)c.V0 * (int)c.T5; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
                    c.A0 = bo.ReadU16(c.T2 + 0);
                    c.T1 = c.LO;
                    c.V0 = c.A0 >> 5;
                    c.V0 = c.V0 & 0x1F;
                    { long _r = (long)(int)c.V0 * (int)c.T6; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
                    c.V1 = bo.ReadU16(c.T3 + 0);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 5;
                    c.V0 = c.V0 & 0x1F;
                    { long _r = (long)(int)c.V0 * (int)c.T5; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
                    c.V0 = c.LO;
                    c.A0 = c.A0 >> 10;
                    c.A0 = c.A0 & 0x1F;
                    { long _r = (long)(int)c.A0 * (int)c.T6; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
                    c.T3 += 2;
                    c.T2 += 2;
                    c.A1 = c.A1 & 0x8000;
                    c.T0 = c.T0 & 0x8000;
                    c.A1 = c.A1 | c.T0;
                    c.A0 = c.LO;
                    c.V1 = c.V1 >> 10;
                    c.V1 = c.V1 & 0x1F;
                    { long _r = (long)(int)c.V1 * (int)c.T5; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
                    c.T0 = c.SP + 0x10;
                    c.A3 = c.A3 + c.T1;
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
                    c.V0 = ((int)c.T4 < 16) ? 1u : 0;
                    // The store comes after the exit test, so the sixteenth entry is written once
                    // the loop has ended.
                    if (c.V0 == 0) { break; }
                    bo.WriteU16(c.V1 + 0, (ushort)c.A1);
                }

                bo.WriteU16(c.V1 + 0, (ushort)c.A1);
                // LoadImage receives the rectangle in A0 and the blend buffer in A1.
                c.A0 = c.SP + 0x30;
                c.V0 = bo.ReadU16(c.S2 + 2);
                c.A1 = c.T0;
                // y is the second halfword at A0 plus the step index, so step k is uploaded to row
                // y+k.
                c.V0 = c.V0 + c.S0;
                bo.WriteU16(c.SP + 0x32, (ushort)c.V0);
                c.RA = 0x801b_2fc4;
                { Recompiled.SoTN_main.LoadImage(c, m); }
                c.A0 = (uint)(short)bo.ReadU16(c.SP + 0x30);
                c.A1 = (uint)(short)bo.ReadU16(c.SP + 0x32);
                c.RA = 0x801b_2fd4;
                { Recompiled.SoTN_main.GetClut(c, m); }
                // The GetClut result in V0 is stored at slot S5+S0 of the halfword table, one slot
                // per step.
                c.V1 = c.S5 + c.S0;
                c.S0 = c.S0 + 1;
                c.V1 = c.V1 << 1;
                c.At = 0x8004_0000;
                c.At = c.At + c.V1;
                bo.WriteU16(c.At - 0x3EFC, (ushort)c.V0);
                // Steps run for S0 = 0 to S1-1, so the last weight is (S1-1)/S1 and the end table
                // itself is never reproduced exactly.
                c.V0 = ((int)c.S0 < (int)c.S1) ? 1u : 0;
                if (c.V0 == 0) { break; }
                c.V0 = c.S0 << 12;
            }

            c.V0 = c.S0 << 12;
        }
        c.RA = bo.ReadU32(c.SP + 0x5C);
        c.S6 = bo.ReadU32(c.SP + 0x58);
        c.S5 = bo.ReadU32(c.SP + 0x54);
        c.S4 = bo.ReadU32(c.SP + 0x50);
        c.S3 = bo.ReadU32(c.SP + 0x4C);
        c.S2 = bo.ReadU32(c.SP + 0x48);
        c.S1 = bo.ReadU32(c.SP + 0x44);
        c.S0 = bo.ReadU32(c.SP + 0x40);
        c.SP += 0x60;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlaySfxPositional_bo6(CpuContext c, IMemory m)
    {
        PSMemory bo = (PSMemory)m;
        c.V0 = 0x8007_0000;
        // A pointer is loaded from a global. The signed halfword at +2 is measured against 128.
        c.V0 = bo.ReadU32(c.V0 - 0x3C48);
        c.SP -= 0x18;
        bo.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = (uint)(short)bo.ReadU16(c.V0 + 2);
        c.A1 = c.V0 - 128;
        // V0 holds the absolute distance |A1|.
        if ((int)c.A1 >= 0) { c.V0 = c.A1; } else { c.V0 = c.A1; c.V0 = 0u - c.V0; }
        c.V0 = c.V0 - 32;
        // (|d| - 32) >> 5 is clamped to 0..8 and then takes the sign of d. For example, +2 = 300
        // gives 140 >> 5 = 4, +2 = 20 gives -2, and +2 = 128 gives -1, which is clamped to 0.
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V1 < 9) ? 1u : 0;
        if (c.V0 == 0) { c.A2 = 8; } else if ((int)c.V1 < 0) { c.A2 = 0; }
        if ((int)c.A1 < 0) {
            c.A2 = 0u - c.A2;
        }
        if ((int)c.A1 >= 0) { c.V0 = c.A1; } else { c.V0 = c.A1; c.V0 = 0u - c.V0; }
        c.V1 = 0x8007_0000;
        c.V1 = bo.ReadU32(c.V1 - 0x3C48);
        // The distance value starts as |d| - 96. The second halfword, at +6, adds |v - 128| - 112
        // only when that amount is positive.
        c.A1 = c.V0 - 96;
        c.V0 = (uint)(short)bo.ReadU16(c.V1 + 6);
        c.V0 = c.V0 - 128;
        if ((int)c.V0 < 0) { c.V0 = 0u - c.V0; }
        c.V0 = c.V0 - 112;
        if ((int)c.V0 <= 0) { c.V1 = c.A1; } else { c.V1 = c.A1; c.V1 = c.A1 + c.V0; }
        c.V0 = c.V1 << 16;
        // The low 16 bits are taken as a signed value and halved, and a negative result becomes 0.
        if ((int)c.V0 >= 0) { c.V0 = (uint)((int)c.V0 >> 17); } else { c.V0 = (uint)((int)c.V0 >> 17); c.V1 = 0u; c.V0 = c.V1 << 16; c.V0 = (uint)((int)c.V0 >> 17); }
        c.V1 = 0x7F;
        // With +2 = 300 and +6 = 128, the distance is 172 - 96 = 76, which halves to 38, so the
        // level is 127 - 38 = 89.
        c.A1 = c.V1 - c.V0;
        // When the level is zero or below, nothing is called.
        if ((int)c.A1 <= 0) { c.A0 = c.A0 << 16; } else {
            c.A0 = c.A0 << 16;
            c.A2 = c.A2 << 16;
            c.V0 = 0x8004_0000;
            c.V0 = bo.ReadU32(c.V0 - 0x37A8);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801b_310c;
            // The call target is read from a global. It receives A0 sign-extended from its low 16
            // bits, the level in A1 and the signed offset in A2.
            Dispatcher.Call(c, m, c.V0);
        }
        c.RA = bo.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StageNamePopupDissolver_bo6(CpuContext c, IMemory m)
    {
        PSMemory bo = (PSMemory)m;
        bool brighten = false;
        bool darken = false;
        c.SP -= 0x18;
        bo.WriteU32(c.SP + 0x10, c.RA);
        // The byte at +43 selects the behaviour. State 0 counts, 1 brightens, 2 darkens, and any
        // other value does nothing but return.
        c.V1 = bo.ReadU8(c.A0 + 43);
        c.V0 = 1;
        if (c.V1 == c.V0) { c.V0 = ((int)c.V1 < 2) ? 1u : 0; brighten = true; } else {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0;
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.V0 = bo.ReadU8(c.A0 + 19);
                    c.V0 = (c.V0 < 128) ? 1u : 0;
                    // In state 0, the byte at +19 is decremented while below 128, and reaching 0
                    // switches to state 1. From 128 upward it is incremented instead, and wrapping
                    // to 0 switches to state 2. A starting value of 0 first wraps to 255, so it
                    // ends in state 2.
                    if (c.V0 != 0) { c.V0 = bo.ReadU8(c.A0 + 19); c.V0 = c.V0 - 1; bo.WriteU8(c.A0 + 19, (byte)c.V0); c.V0 = c.V0 & 0xFF; if (c.V0 == 0) { c.V0 = 1; bo.WriteU8(c.A0 + 43, (byte)c.V0); } else { c.V0 = 1; } }
                    else { c.V0 = bo.ReadU8(c.A0 + 19); c.V0 = c.V0 + 1; bo.WriteU8(c.A0 + 19, (byte)c.V0); c.V0 = c.V0 & 0xFF; if (c.V0 == 0) { c.V0 = 2; bo.WriteU8(c.A0 + 43, (byte)c.V0); } else { c.V0 = 2; } }
                    c.V1 = bo.ReadU8(c.A0 + 43);
                    // The block below runs only on the call where the state has just changed. It
                    // picks A0+16 for state 1 and A0+4 for state 2.
                    if (c.V1 == 0) { c.V0 = 1; } else {
                        c.V0 = 1;
                        if (c.V1 != c.V0) { c.A1 = c.A0 + 4; } else { c.A1 = c.A0 + 4; c.A1 = c.A0 + 16; }

                        // The value 0x50 is written to three bytes at A1..A1+2 and to three bytes
                        // 24 further on. The byte at +31 is then cleared, which restarts the step
                        // counter used by the brighten and darken paths.
                        c.A3 = 0x50;
                        c.A2 = 1;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);

                            c.V1 = 2;
                            c.V0 = c.A1 + 2;
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);

                                bo.WriteU8(c.V0 + 0, (byte)c.A3);
                                c.V1 = c.V1 - 1;
                                if ((int)c.V1 < 0) { break; }
                                c.V0 = c.V0 - 1;
                            }
                            c.V0 = c.V0 - 1;
                            c.A2 = c.A2 - 1;
                            if ((int)c.A2 < 0) { break; }
                            c.A1 = c.A1 + 24;
                        }

                        c.A1 = c.A1 + 24;
                        bo.WriteU8(c.A0 + 31, (byte)0);
                    }
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) { darken = true; }
            }
        }
        if (brighten)
        {
            // The counter at +31 rises by one per call until it reaches 20, then stays there.
            c.V0 = bo.ReadU8(c.A0 + 31);
            c.V0 = (c.V0 < 20) ? 1u : 0;
            if (c.V0 == 0) { c.V1 = 0xCCCC_0000; } else { c.V1 = 0xCCCC_0000; c.V0 = bo.ReadU8(c.A0 + 31); c.V0 = c.V0 + 1; bo.WriteU8(c.A0 + 31, (byte)c.V0); }
            c.V0 = bo.ReadU8(c.A0 + 31);
            c.V1 = c.V1 | 0xCCCD;
            { ulong _r = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
            c.A1 = 4;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = bo.ReadU16(c.A0 + 8);
            c.V1 = c.V1 & 0xFF;
            c.V0 = c.V1 + c.V0;
            // The halfword at +8 grows by the step and is copied to +32. The halfword at +20 grows
            // by the same step, and +8 is copied again to +44.
            bo.WriteU16(c.A0 + 8, (ushort)c.V0);
            bo.WriteU16(c.A0 + 32, (ushort)c.V0);
            c.V0 = bo.ReadU16(c.A0 + 20);
            c.A2 = bo.ReadU16(c.A0 + 8);
            c.V1 = c.V1 + c.V0;
            bo.WriteU16(c.A0 + 20, (ushort)c.V1);
            bo.WriteU16(c.A0 + 44, (ushort)c.A2);
        }
        else if (darken)
        {
            c.V0 = bo.ReadU8(c.A0 + 31);
            c.V0 = (c.V0 < 20) ? 1u : 0;
            if (c.V0 == 0) { c.V1 = 0xCCCC_0000; } else { c.V1 = 0xCCCC_0000; c.V0 = bo.ReadU8(c.A0 + 31); c.V0 = c.V0 + 1; bo.WriteU8(c.A0 + 31, (byte)c.V0); }
            c.V0 = bo.ReadU8(c.A0 + 31);
            c.V1 = c.V1 | 0xCCCD;
            { ulong _r = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
            c.A1 = 4;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = bo.ReadU16(c.A0 + 8);
            c.A2 = c.V1 & 0xFF;
            // Darkening subtracts the same step from +8 and +20, with the results truncated to 16
            // bits.
            c.V0 = c.V0 - c.A2;
            bo.WriteU16(c.A0 + 8, (ushort)c.V0);
            bo.WriteU16(c.A0 + 32, (ushort)c.V0);
            c.V0 = bo.ReadU16(c.A0 + 20);
            c.V1 = bo.ReadU16(c.A0 + 8);
            c.V0 = c.V0 - c.A2;
            bo.WriteU16(c.A0 + 20, (ushort)c.V0);
            bo.WriteU16(c.A0 + 44, (ushort)c.V1);
        }
        // Both paths call PrimDecreaseBrightness_bo6 with A0 still pointing at the struct and A1 =
        // 4.
        if (brighten || darken)
        {
            c.RA = 0x801b_32dc;
            { Recompiled.SoTN_bo6.PrimDecreaseBrightness_bo6(c, m); }
        }
        c.RA = bo.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
}
