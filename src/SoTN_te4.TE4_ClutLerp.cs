/*
 * Two routines that run against an emulated CPU context and memory. TE4_ClutLerp blends two
 * 16-entry source palettes in 12-bit fixed point, one row per step. It uploads each row with
 * LoadImage to a rectangle whose y grows by one per step, then stores that row's GetClut result in
 * a halfword table at 0x8003C000. TE4_PlaySfxPositional reads two halfwords through the pointer
 * stored at 0x8006C26C and turns their distance from 0x80 into a pan of -8 to 8 and a volume below
 * 0x80. It calls the function pointer at 0x8003C754 only when that volume is positive. Each
 * routine keeps RA in its stack frame across its calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_te4 {
        /// <summary>
        /// Arguments: A0 points to two halfwords used as the rectangle x and base y. The low 16
        /// bits of A1 and A2 select the first and second palettes. A3 is the step count. The
        /// halfword at SP+0x70 after the frame is made is the first output slot in the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static void TE4_ClutLerp(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP -= 0x60;
            a.WriteU32(c.SP + 0x54, c.S5);
            c.S5 = a.ReadU16(c.SP + 0x70);
            a.WriteU32(c.SP + 0x48, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 0x40, c.S0);
            c.S0 = 0;
            a.WriteU32(c.SP + 0x5C, c.RA);
            a.WriteU32(c.SP + 0x58, c.S6);
            a.WriteU32(c.SP + 0x50, c.S4);
            a.WriteU32(c.SP + 0x4C, c.S3);
            a.WriteU32(c.SP + 0x44, c.S1);
            // The rectangle at SP+0x30 holds x from [A0] and a y written per step, with width 16
            // and height 1, so it fits one row of 16 halfword colors.
            c.V1 = a.ReadU16(c.S2 + 0x0);
            c.V0 = 0x10;
            a.WriteU16(c.SP + 0x34, (ushort)c.V0);
            c.V0 = 0x1;
            c.S1 = c.A3;
            c.A1 = c.A1 & 0xFFFF;
            c.A1 = c.A1 << 5;
            a.WriteU16(c.SP + 0x36, (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 = c.V0 - 0x3980;
            // Each palette index selects a 32-byte block from 0x8006C680, so index 3 gives
            // 0x8006C680 + 0x60 = 0x8006C6E0.
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 0xFFFF;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;
            // With a step count of zero or less, only the rectangle x is stored and nothing is
            // uploaded.
            if (unchecked((int)c.S1 <= 0x0)) {
                a.WriteU16(c.SP + 0x30, (ushort)c.V1);
            } else {
                a.WriteU16(c.SP + 0x30, (ushort)c.V1);
                // 0x1000 is 1.0 in 12-bit fixed point, and the second palette's weight is
                // S0*4096/S1. With S1 = 4 the weights are 0, 1024, 2048 and 3072, so the first row
                // equals the first palette and the last stops a quarter short of the second.
                c.S6 = 0x1000;
                c.V0 = c.S0 << 12;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.S1 != 0) {
                        // This matches the MIPS result for INT_MIN / -1 without a .NET overflow
                        // exception; a zero divisor leaves LO and HI as they were and goes to
                        // Bios.Break.
                        if (c.V0 == 0x80000000 && c.S1 == 0xFFFFFFFF) {
                            c.LO = 0x80000000;
                            c.HI = 0;
                        } else {
                            c.LO = unchecked((uint)((int)c.V0 / (int)c.S1));
                            c.HI = unchecked((uint)((int)c.V0 % (int)c.S1));
                        }
                    }
                    if (c.S1 == 0) {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFF;
                    if (c.S1 != c.At) {
                        c.At = 0x80000000;
                    } else {
                        c.At = 0x80000000;
                        if (c.V0 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.T5 = c.LO;
                    c.T4 = 0;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    // T6 weights the first palette and T5 the second, and the two weights always
                    // sum to 4096.
                    c.T6 = c.S6 - c.T5;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Each color is split into 5-bit fields at bits 0, 5 and 10. Each field
                        // becomes (first*T6 + second*T5) >> 12 and goes back to its position, so
                        // red 31 and 0 at T5 = 1024 give (31*3072) >> 12 = 23.
                        c.A1 = a.ReadU16(c.T2 + 0x0);
                        c.V0 = c.A1 & 0x1F;
                        {
                            long _p = unchecked((long)((int)(c.V0)) * (long)((int)(c.T6)));
                            c.LO = (uint)_p;
                            c.HI = (uint)(_p >> 32);
                        }
                        c.T0 = a.ReadU16(c.T3 + 0x0);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 0x1F;
                        {
                            long _p = unchecked((long)((int)(c.V0)) * (long)((int)(c.T5)));
                            c.LO = (uint)_p;
                            c.HI = (uint)(_p >> 32);
                        }
                        c.A0 = a.ReadU16(c.T2 + 0x0);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 0x1F;
                        {
                            long _p = unchecked((long)((int)(c.V0)) * (long)((int)(c.T6)));
                            c.LO = (uint)_p;
                            c.HI = (uint)(_p >> 32);
                        }
                        c.V1 = a.ReadU16(c.T3 + 0x0);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 0x1F;
                        {
                            long _p = unchecked((long)((int)(c.V0)) * (long)((int)(c.T5)));
                            c.LO = (uint)_p;
                            c.HI = (uint)(_p >> 32);
                        }
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 0x1F;
                        {
                            long _p = unchecked((long)((int)(c.A0)) * (long)((int)(c.T6)));
                            c.LO = (uint)_p;
                            c.HI = (uint)(_p >> 32);
                        }
                        c.T3 = c.T3 + 0x2;
                        c.T2 = c.T2 + 0x2;
                        // Bit 15 of the result is set if either source color has it; it is not
                        // blended.
                        c.A1 = c.A1 & 0x8000;
                        c.T0 = c.T0 & 0x8000;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 0x1F;
                        {
                            long _p = unchecked((long)((int)(c.V1)) * (long)((int)(c.T5)));
                            c.LO = (uint)_p;
                            c.HI = (uint)(_p >> 32);
                        }
                        // The blended row is staged in the 16 halfwords from SP+0x10 to SP+0x2E.
                        c.T0 = c.SP + 0x10;
                        c.A3 = c.A3 + c.T1;
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        c.V1 = c.T4 << 1;
                        c.T4 = c.T4 + 0x1;
                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;
                        // The break comes before the store, so the store after the loop writes
                        // index 15; together the two stores write each of indices 0 to 15 once.
                        c.V0 = (uint)((int)c.T4 < 0x10 ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        a.WriteU16(c.V1 + 0x0, (ushort)c.A1);
                    }
                    a.WriteU16(c.V1 + 0x0, (ushort)c.A1);
                    c.A0 = c.SP + 0x30;
                    // The upload row is [A0+2] + S0, so step n lands n rows below the base y.
                    c.V0 = a.ReadU16(c.S2 + 0x2);
                    c.A1 = c.T0;
                    c.V0 = c.V0 + c.S0;
                    a.WriteU16(c.SP + 0x32, (ushort)c.V0);
                    c.RA = 0x801C84BC;
                    SoTN_main.LoadImage(c, m);
                    // GetClut gets the sign-extended x and the y just written, and its return
                    // value in V0 is kept.
                    c.A0 = (uint)(short)(a.ReadU16(c.SP + 0x30));
                    c.A1 = (uint)(short)(a.ReadU16(c.SP + 0x32));
                    c.RA = 0x801C84CC;
                    SoTN_main.GetClut(c, m);
                    // The result goes to the halfword at 0x8003C000 + (S5 + S0)*2, so consecutive
                    // steps fill consecutive slots starting at S5.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 0x1;
                    c.V1 = c.V1 << 1;
                    c.At = 0x80040000;
                    c.At = c.At + c.V1;
                    a.WriteU16(c.At - 16384 + 0x0, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            c.RA = a.ReadU32(c.SP + 0x5C);
            c.S6 = a.ReadU32(c.SP + 0x58);
            c.S5 = a.ReadU32(c.SP + 0x54);
            c.S4 = a.ReadU32(c.SP + 0x50);
            c.S3 = a.ReadU32(c.SP + 0x4C);
            c.S2 = a.ReadU32(c.SP + 0x48);
            c.S1 = a.ReadU32(c.SP + 0x44);
            c.S0 = a.ReadU32(c.SP + 0x40);
            c.SP = c.SP + 0x60;
    }
    /// <summary>
    /// The low 16 bits of A0, sign-extended, are passed on as the callee's A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE4_PlaySfxPositional(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V0 = 0x80070000;
        // The word at 0x8006C26C is a pointer; its halfword at +2 drives both pan and distance,
        // and its halfword at +6 adds only to distance.
        c.V0 = a.ReadU32(c.V0 - 0x3D94);
        c.SP = c.SP - 0x18;
        a.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = (uint)(short)(a.ReadU16(c.V0 + 0x2));
        c.A1 = c.V0 - 0x80;
        if (unchecked((int)c.A1 >= 0x0)) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.V0 = 0x0 - c.V0;
        }
        // Pan is (|h2 - 0x80| - 0x20) >> 5, clamped to 0..8 and given the sign of h2 - 0x80. For
        // example, h2 = 0xE0 gives (96 - 32) >> 5 = 2, and h2 = 0 gives -3.
        c.V0 = c.V0 - 0x20;
        c.V0 = unchecked((uint)((int)c.V0 >> 5));
        c.A2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = (uint)((int)c.V1 < 0x9 ? 1 : 0);
        if (c.V0 == 0) {
            c.A2 = 0x8;
        } else if (unchecked((int)c.V1 < 0x0)) {
            c.A2 = 0x0;
        }
        if (unchecked((int)c.A1 < 0x0)) {
            c.A2 = 0x0 - c.A2;
        }
        if (unchecked((int)c.A1 >= 0x0)) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.V0 = 0x0 - c.V0;
        }
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 - 0x3D94);
        // Distance starts as |h2 - 0x80| - 0x60; the term |h6 - 0x80| - 0x70 is added only when it
        // is positive.
        c.A1 = c.V0 - 0x60;
        c.V0 = (uint)(short)(a.ReadU16(c.V1 + 0x6));
        c.V0 = c.V0 - 0x80;
        if (unchecked((int)c.V0 < 0x0)) {
            c.V0 = 0x0 - c.V0;
        }
        c.V0 = c.V0 - 0x70;
        if (unchecked((int)c.V0 <= 0x0)) {
            c.V1 = c.A1;
        } else {
            c.V1 = c.A1;
            c.V1 = c.A1 + c.V0;
        }
        // The distance is sign-extended from 16 bits and halved, and a negative distance becomes
        // 0.
        c.V0 = c.V1 << 16;
        if (unchecked((int)c.V0 >= 0x0)) {
            c.V0 = unchecked((uint)((int)c.V0 >> 17));
        } else {
            c.V0 = unchecked((uint)((int)c.V0 >> 17));
            c.V1 = 0x0;
            c.V0 = c.V1 << 16;
            c.V0 = unchecked((uint)((int)c.V0 >> 17));
        }
        c.V1 = 0x7F;
        // Volume is 0x7F minus half the distance, and a volume of zero or less skips the call. For
        // example, h2 = 0x120 and h6 = 0x80 give distance 64, volume 127 - 32 = 95 and pan 4.
        c.A1 = c.V1 - c.V0;
        if (unchecked((int)c.A1 <= 0x0)) {
            c.A0 = c.A0 << 16;
        } else {
            c.A0 = c.A0 << 16;
            c.A2 = c.A2 << 16;
            c.V0 = 0x80040000;
            // The callee is the function pointer at 0x8003C754, reached through Dispatcher with A0
            // and A2 sign-extended from 16 bits and A1 as the volume.
            c.V0 = a.ReadU32(c.V0 - 0x38AC);
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.A2 = unchecked((uint)((int)c.A2 >> 16));
            c.RA = 0x801C8604;
            Dispatcher.Call(c, m, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
    }
}
