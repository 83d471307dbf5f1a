/*
 * Three routines run guest code against an emulated CPU context c and memory m. Registers live in
 * c, and each routine opens and closes its own stack frame by moving c.SP and saving and restoring
 * registers around the body. ClutLerp_rcat blends two source palettes channel by channel into a
 * series of 16-colour palettes, uploads each one with LoadImage, and records the GetClut result in
 * a halfword table. PlaySfxPositional_rcat turns two halfwords of a structure, reached through a
 * pointer at a fixed address, into a pan and a volume, then calls a routine through a function
 * pointer. StageNamePopupDissolver_rcat is a small state machine on the structure passed in A0; it
 * moves fields and dims them through PrimDecreaseBrightness_rcat.
 */
using System;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rcat{
        /// <summary>
        /// Inputs are A0 = address of two halfwords copied into the rectangle's first two fields,
        /// A1 and A2 = indices of the start and end palettes (masked to 16 bits, 32 bytes each), A3
        /// = number of palettes to build, and a fifth halfword on the caller's stack giving the
        /// first output-table slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ClutLerp_rcat(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var p = (PSMemory)m;
            // The 96-byte frame holds the 16 blended colours at SP+16..SP+47, the four-halfword
            // rectangle for LoadImage at SP+48..SP+55, and the saved S0–S6 and RA at SP+64..SP+95.
            c.SP = c.SP - 96;
            p.WriteU32(c.SP + 84, c.S5);
            // SP+112 is the caller's SP+16 once the 96-byte frame is subtracted.
            c.S5 = p.ReadU16(c.SP + 112);
            p.WriteU32(c.SP + 72, c.S2);
            c.S2 = c.A0;
            p.WriteU32(c.SP + 64, c.S0);
            c.S0 = 0;
            p.WriteU32(c.SP + 92, c.RA);
            p.WriteU32(c.SP + 88, c.S6);
            p.WriteU32(c.SP + 80, c.S4);
            p.WriteU32(c.SP + 76, c.S3);
            p.WriteU32(c.SP + 68, c.S1);
            c.V1 = p.ReadU16(c.S2);
            c.V0 = 16;
            // Width 16 and (below) height 1, so each upload is a single row of 16 halfwords.
            p.WriteU16(c.SP + 52, (UInt16)(c.V0));
            c.V0 = 1;
            c.S1 = c.A3;
            c.A1 = c.A1 & 65535;
            c.A1 = c.A1 << 5;
            p.WriteU16(c.SP + 54, (UInt16)(c.V0));
            // S4 and S3 become the start and end palette addresses, index × 32 plus this base; for
            // example, index 3 gives base + 96.
            c.V0 = 2147942400;
            c.V0 = c.V0 - 13364;
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 65535;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;
            // With a count of zero or less, only the first rectangle field is stored, and nothing
            // is uploaded or recorded.
            if ((int)c.S1 <= 0)
            {
                p.WriteU16(c.SP + 48, (UInt16)(c.V1));
            }
            else
            {
                p.WriteU16(c.SP + 48, (UInt16)(c.V1));
                // 4096 is 1.0 in the 12-bit fixed point used for the blend weights.
                c.S6 = 4096;
                // The weight for step S0 is (S0 << 12) / S1, so it runs from 0 up to (S1-1)/S1 of
                // 4096 and never reaches the end palette in full; with S1 = 4 the weights are 0,
                // 1024, 2048 and 3072.
                c.V0 = c.S0 << 12;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.S1 != 0)
                    {
                        // LO gets the quotient and HI the remainder; INT_MIN / -1 is set by hand
                        // because C# integer division throws on it.
                        if (c.V0 == 0x80000000 && c.S1 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; }
                        else { c.LO = (UInt32)((Int32)c.V0 / (Int32)c.S1); c.HI = (UInt32)((Int32)c.V0 % (Int32)c.S1); }
                    }
                    // S1 is positive inside this branch, so neither the zero-divisor trap nor the
                    // INT_MIN / -1 trap is reached.
                    if (c.S1 == 0)
                    {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFF;
                    if (c.S1 != c.At)
                    {
                        c.At = 0x80000000;
                    }
                    else
                    {
                        c.At = 0x80000000;
                        if (c.V0 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                    // T5 weights the end palette (T3) and T6 = 4096 - T5 weights the start palette
                    // (T2); T4 counts the 16 entries.
                    c.T5 = c.LO;
                    c.T4 = 0;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    c.T6 = c.S6 - c.T5;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Colours have 5-bit channels at bits 0, 5 and 10, each blended as
                        // (start·T6 + end·T5) >> 12; for example, start red 31, end red 0 and T5 =
                        // 1024 give 95232 >> 12 = 23.
                        c.A1 = p.ReadU16(c.T2);
                        c.V0 = c.A1 & 31;
                        {
                            Int64 mul64 = (Int32)c.V0 * (Int64)(Int32)c.T6;
                            c.LO = (UInt32)(mul64);
                            c.HI = (UInt32)(mul64 >> 32);
                        }
                        c.T0 = p.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 31;
                        {
                            Int64 mul64 = (Int32)c.V0 * (Int64)(Int32)c.T5;
                            c.LO = (UInt32)(mul64);
                            c.HI = (UInt32)(mul64 >> 32);
                        }
                        c.A0 = p.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 31;
                        {
                            Int64 mul64 = (Int32)c.V0 * (Int64)(Int32)c.T6;
                            c.LO = (UInt32)(mul64);
                            c.HI = (UInt32)(mul64 >> 32);
                        }
                        c.V1 = p.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 31;
                        {
                            Int64 mul64 = (Int32)c.V0 * (Int64)(Int32)c.T5;
                            c.LO = (UInt32)(mul64);
                            c.HI = (UInt32)(mul64 >> 32);
                        }
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 31;
                        {
                            Int64 mul64 = (Int32)c.A0 * (Int64)(Int32)c.T6;
                            c.LO = (UInt32)(mul64);
                            c.HI = (UInt32)(mul64 >> 32);
                        }
                        c.T3 = c.T3 + 2;
                        c.T2 = c.T2 + 2;
                        // Bit 15 is not blended: it is set when either source colour has it.
                        c.A1 = c.A1 & 32768;
                        c.T0 = c.T0 & 32768;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 31;
                        {
                            Int64 mul64 = (Int32)c.V1 * (Int64)(Int32)c.T5;
                            c.LO = (UInt32)(mul64);
                            c.HI = (UInt32)(mul64 >> 32);
                        }
                        c.T0 = c.SP + 16;
                        c.A3 = c.A3 + c.T1;
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        // The slot address SP+16 + 2·T4 is taken before T4 is incremented, so it
                        // points at the entry just built.
                        c.V1 = c.T4 << 1;
                        c.T4 = c.T4 + 1;
                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;
                        // The loop exits on the 16th entry before storing it, so the store after
                        // the loop writes entry 15 and all 16 slots are filled.
                        c.V0 = (UInt32)(((Int32)c.T4 < 16) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        p.WriteU16(c.V1, (UInt16)(c.A1));
                    }
                    p.WriteU16(c.V1, (UInt16)(c.A1));
                    // LoadImage gets the rectangle at SP+48, whose second field is the source's
                    // second halfword plus S0, so palette S0 lands S0 rows past the first; A1
                    // points at the colour buffer.
                    c.A0 = c.SP + 48;
                    c.V0 = p.ReadU16(c.S2 + 2);
                    c.A1 = c.T0;
                    c.V0 = c.V0 + c.S0;
                    p.WriteU16(c.SP + 50, (UInt16)(c.V0));
                    // RA is loaded with the return address a real call would leave, because
                    // callees may save and read it.
                    c.RA = 0x801BD3CC;
                    SoTN_main.LoadImage(c, m);
                    // GetClut receives the rectangle's first two fields as sign-extended
                    // halfwords.
                    c.A0 = (UInt32)(Int16)(p.ReadU16(c.SP + 48));
                    c.A1 = (UInt32)(Int16)(p.ReadU16(c.SP + 50));
                    c.RA = 0x801BD3DC;
                    SoTN_main.GetClut(c, m);
                    // GetClut's result in V0 goes to halfword slot S5 + S0 of the table, using S0
                    // before its increment; for example, S5 = 10 and S0 = 2 write slot 12.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1;
                    c.V1 = c.V1 << 1;
                    c.At = 0x80040000;
                    c.At = c.At + c.V1;
                    p.WriteU16(c.At - 16124, (UInt16)(c.V0));
                    // The outer loop runs S1 times, for S0 = 0 through S1-1.
                    c.V0 = (UInt32)(((Int32)c.S0 < (Int32)c.S1) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            c.RA = p.ReadU32(c.SP + 92);
            c.S6 = p.ReadU32(c.SP + 88);
            c.S5 = p.ReadU32(c.SP + 84);
            c.S4 = p.ReadU32(c.SP + 80);
            c.S3 = p.ReadU32(c.SP + 76);
            c.S2 = p.ReadU32(c.SP + 72);
            c.S1 = p.ReadU32(c.SP + 68);
            c.S0 = p.ReadU32(c.SP + 64);
            c.SP = c.SP + 96;
        }
        /// <summary>
        /// A0's low 16 bits, sign-extended, are passed on as the first argument of the call; the
        /// inputs are the signed halfwords at offsets 2 and 6 of the structure whose address is
        /// stored at 0x80070000 - 15432.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PlaySfxPositional_rcat(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 2147942400; // 0x80070000
            c.V0 = p.ReadU32(c.V0 - 15432);
            c.SP = c.SP - 24;
            p.WriteU32(c.SP + 16, c.RA);
            c.V0 = (UInt32)(Int16)(p.ReadU16(c.V0 + 2));
            // A1 is the halfword at +2 taken relative to 128, and it is kept unchanged for the
            // distance step below.
            c.A1 = c.V0 - 128;
            if ((Int32)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            // The pan magnitude is (|A1| - 32) >> 5, sign-extended from 16 bits and clamped to
            // 0..8; offset 128 gives 3, offset 16 gives -1 and becomes 0, and offset 400 gives 11
            // and becomes 8.
            c.V0 = c.V0 - 32;
            c.V0 = (UInt32)((Int32)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (UInt32)((Int32)c.V0 >> 16);
            c.V0 = (UInt32)(((Int32)c.V1 < 9) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A2 = 8;
            }
            else
            {
                if ((Int32)c.V1 < 0)
                {
                    c.A2 = 0;
                }
            }
            // The pan takes the sign of the offset, so it ends up in -8..8.
            if ((Int32)c.A1 < 0)
            {
                c.A2 = 0 - c.A2;
            }
            if ((Int32)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            c.V1 = 2147942400; // 0x80070000
            c.V1 = p.ReadU32(c.V1 - 15432);
            // The distance starts as |offset| - 96; |halfword at +6 - 128| - 112 is added only
            // when positive.
            c.A1 = c.V0 - 96;
            c.V0 = (UInt32)(Int16)(p.ReadU16(c.V1 + 6));
            c.V0 = c.V0 - 128;
            if ((Int32)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 - 112;
            if ((Int32)c.V0 <= 0)
            {
                c.V1 = c.A1;
            }
            else
            {
                c.V1 = c.A1;
                c.V1 = c.A1 + c.V0;
            }
            // The distance is sign-extended from 16 bits and halved, and a negative distance
            // counts as 0; with the +2 halfword at 256 and the +6 halfword at 128, this gives 32
            // >> 1 = 16.
            c.V0 = c.V1 << 16;
            if ((Int32)c.V0 >= 0)
            {
                c.V0 = (UInt32)((Int32)c.V0 >> 17);
            }
            else
            {
                c.V0 = (UInt32)((Int32)c.V0 >> 17);
                c.V1 = 0;
                c.V0 = c.V1 << 16;
                c.V0 = (UInt32)((Int32)c.V0 >> 17);
            }
            // The volume is 127 minus the halved distance (111 in that example); when it is 0 or
            // less, nothing is called.
            c.V1 = 127;
            c.A1 = c.V1 - c.V0;
            if ((Int32)c.A1 <= 0)
            {
                c.A0 = c.A0 << 16;
            }
            else
            {
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                // The target is the function pointer stored at 0x80040000 - 14248, entered through
                // Dispatcher.Call with A0, A1 = volume and A2 = pan, sign-extended from 16 bits.
                c.V0 = 2147745792; // 0x80040000
                c.V0 = p.ReadU32(c.V0 - 14248);
                c.A0 = (UInt32)((Int32)c.A0 >> 16);
                c.A2 = (UInt32)((Int32)c.A2 >> 16);
                c.RA = 0x801BD514;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// The byte at +43 picks the step: 0 runs the timer at +19, 1 and 2 move fields and dim,
        /// and any other value does nothing; A0 stays the structure pointer throughout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_rcat(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 24;
            p.WriteU32(c.SP + 16, c.RA);
            c.V1 = p.ReadU8(c.A0 + 43);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (UInt32)(((Int32)c.V1 < 2) ? 1 : 0);
                // The counter at +31 rises by one per call up to 20, then stays there.
                c.V0 = p.ReadU8(c.A0 + 31);
                c.V0 = (UInt32)((UInt32)c.V0 < 20 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V1 = 3435921408; // 0xCCCC0000
                }
                else
                {
                    c.V1 = 3435921408; // 0xCCCC0000
                    c.V0 = p.ReadU8(c.A0 + 31);
                    c.V0 = c.V0 + 1;
                    p.WriteU8(c.A0 + 31, (byte)(c.V0));
                }
                // Multiplying by 0xCCCCCCCD and shifting HI right by 2 divides unsigned by 5:
                // counter 20 gives 4 and 19 gives 3, so the step grows as the counter climbs.
                c.V0 = p.ReadU8(c.A0 + 31);
                c.V1 = c.V1 | 52429;
                {
                    UInt64 mul64 = (UInt32)c.V0 * (UInt64)(UInt32)c.V1;
                    c.LO = (UInt32)(mul64);
                    c.HI = (UInt32)(mul64 >> 32);
                }
                c.A1 = 4;
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                // State 1 adds the step to the halfwords at +8 and +20, mirrors the new +8 into
                // +32 and +44, then calls PrimDecreaseBrightness_rcat with A1 = 4.
                c.V0 = p.ReadU16(c.A0 + 8);
                c.V1 = c.V1 & 255;
                c.V0 = c.V1 + c.V0;
                p.WriteU16(c.A0 + 8, (UInt16)(c.V0));
                p.WriteU16(c.A0 + 32, (UInt16)(c.V0));
                c.V0 = p.ReadU16(c.A0 + 20);
                c.A2 = p.ReadU16(c.A0 + 8);
                c.V1 = c.V1 + c.V0;
                p.WriteU16(c.A0 + 20, (UInt16)(c.V1));
                p.WriteU16(c.A0 + 44, (UInt16)(c.A2));
                c.RA = 0x801BD6E4;
                PrimDecreaseBrightness_rcat(c, m);
            }
            else
            {
                c.V0 = (UInt32)(((Int32)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        // A timer below 128 counts down and enters state 1 at 0; a timer of 128 or
                        // more counts up and enters state 2 when the byte wraps to 0. A timer of 0
                        // decrements to 255, so the next call wraps it and gives state 2.
                        c.V0 = p.ReadU8(c.A0 + 19);
                        c.V0 = (UInt32)((UInt32)c.V0 < 128 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = p.ReadU8(c.A0 + 19);
                            c.V0 = c.V0 - 1;
                            p.WriteU8(c.A0 + 19, (byte)(c.V0));
                            c.V0 = c.V0 & 255;
                            if (c.V0 != 0)
                            {
                                c.V0 = 1;
                            }
                            else
                            {
                                c.V0 = 1;
                                p.WriteU8(c.A0 + 43, (byte)(c.V0));
                            }
                        }
                        else
                        {
                            c.V0 = p.ReadU8(c.A0 + 19);
                            c.V0 = c.V0 + 1;
                            p.WriteU8(c.A0 + 19, (byte)(c.V0));
                            c.V0 = c.V0 & 255;
                            if (c.V0 != 0)
                            {
                                c.V0 = 2;
                            }
                            else
                            {
                                c.V0 = 2;
                                p.WriteU8(c.A0 + 43, (byte)(c.V0));
                            }
                        }
                        // On the call that changes the state, three bytes in each of two groups 24
                        // bytes apart are set to 80: +16..+18 and +40..+42 for state 1, +4..+6 and
                        // +28..+30 for state 2. The counter at +31 is then reset.
                        c.V1 = p.ReadU8(c.A0 + 43);
                        c.V0 = 1;
                        if (c.V1 != 0)
                        {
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
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V1 = 2;
                                c.V0 = c.A1 + 2;
                                // The inner loop writes from A1+2 down to A1; A2 = 1 makes the
                                // outer loop run twice.
                                while (true)
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    p.WriteU8(c.V0, (byte)(c.A3));
                                    c.V1 = c.V1 - 1;
                                    if ((Int32)c.V1 < 0)
                                    {
                                        break;
                                    }
                                    c.V0 = c.V0 - 1;
                                }
                                c.V0 = c.V0 - 1;
                                c.A2 = c.A2 - 1;
                                if ((Int32)c.A2 < 0)
                                {
                                    break;
                                }
                                c.A1 = c.A1 + 24;
                            }
                            c.A1 = c.A1 + 24;
                            p.WriteU8(c.A0 + 31, (byte)(0));
                        }
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        // State 2 matches state 1 but subtracts the same step from +8 and +20.
                        c.V0 = p.ReadU8(c.A0 + 31);
                        c.V0 = (UInt32)((UInt32)c.V0 < 20 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V1 = 3435921408; // 0xCCCC0000
                        }
                        else
                        {
                            c.V1 = 3435921408; // 0xCCCC0000
                            c.V0 = p.ReadU8(c.A0 + 31);
                            c.V0 = c.V0 + 1;
                            p.WriteU8(c.A0 + 31, (byte)(c.V0));
                        }
                        c.V0 = p.ReadU8(c.A0 + 31);
                        c.V1 = c.V1 | 52429;
                        {
                            UInt64 mul64 = (UInt32)c.V0 * (UInt64)(UInt32)c.V1;
                            c.LO = (UInt32)(mul64);
                            c.HI = (UInt32)(mul64 >> 32);
                        }
                        c.A1 = 4;
                        c.V0 = c.HI;
                        c.V1 = c.V0 >> 2;
                        c.V0 = p.ReadU16(c.A0 + 8);
                        c.A2 = c.V1 & 255;
                        c.V0 = c.V0 - c.A2;
                        p.WriteU16(c.A0 + 8, (UInt16)(c.V0));
                        p.WriteU16(c.A0 + 32, (UInt16)(c.V0));
                        c.V0 = p.ReadU16(c.A0 + 20);
                        c.V1 = p.ReadU16(c.A0 + 8);
                        c.V0 = c.V0 - c.A2;
                        p.WriteU16(c.A0 + 20, (UInt16)(c.V0));
                        p.WriteU16(c.A0 + 44, (UInt16)(c.V1));
                        c.RA = 0x801BD6E4;
                        PrimDecreaseBrightness_rcat(c, m);
                    }
                }
            }
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
