/*
 * Three stage routines run on an emulated CPU context. Each takes its arguments in A0–A3, saves
 * the registers it uses in its own stack frame, and reads and writes game memory through PSMemory.
 * The first routine blends two 16-entry tables of 15-bit colours into a run of in-between tables
 * and uploads each one with LoadImage. It also records the value GetClut returns for each one. The
 * second works out a signed side value and a level from the positions of the object a global
 * pointer refers to, then passes them with a sound id to a function pointer. The third drives a
 * per-object state machine that counts a timer, shifts two fields by a growing step and calls
 * BO3_PrimDecreaseBrightness.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        /// <summary>
        /// Blends two 32-byte colour tables (indices in A1 and A2) in A3 steps. It writes step k to
        /// VRAM row [A0+2]+k at column [A0]. GetClut's result for step k goes to a halfword table
        /// at slot fifth-argument+k.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AF9E8_bo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            c.SP -= 96;
            mem.WriteU32(c.SP + 84, c.S5);
            // With SP already lowered by 96, SP+112 is the caller's SP+16, which holds the fifth
            // argument: the first slot index in the output table.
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
            c.V1 = mem.ReadU16(c.S2);
            // SP+48..55 becomes the rectangle passed to LoadImage: x from [A0], y filled in per
            // step, width 16 and height 1, so one row of 16 halfwords.
            c.V0 = 0x10;
            mem.WriteU16(c.SP + 52, (ushort)c.V0);
            c.V0 = 0x1;
            c.S1 = c.A3;
            c.A1 = c.A1 & 0xFFFF;
            c.A1 = c.A1 << 5;
            mem.WriteU16(c.SP + 54, (ushort)c.V0);
            // Both source tables use 32-byte entries (16 halfwords) from base 0x8006CBCC, so index
            // n starts at base + n*32.
            c.V0 = 0x80070000;
            c.V0 = c.V0 - 0x3434;
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 0xFFFF;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;

            // A3 is read as signed, so a zero or negative count skips all the work. The loop below
            // therefore never divides by zero, and the Break paths are not taken.
            if ((int)c.S1 > 0)
            {
                mem.WriteU16(c.SP + 48, (ushort)c.V1);
                c.S6 = 0x1000;
                c.V0 = c.S0 << 12;

                while (true)
                {
                    // T5 = (k<<12)/count is the weight of the second table in 1/4096 units, and T6
                    // = 4096 − T5 is the weight of the first. With count 4 the weights for k =
                    // 0..3 are 0, 1024, 2048 and 3072. Since k < count, the last step never
                    // reaches the second table exactly.
                    Interrupts.Poll(c, m);
                    if (c.S1 != 0)
                    {
                        if (c.V0 == 0x80000000 && c.S1 == 0xFFFFFFFF)
                        {
                            c.LO = 0x80000000;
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

                    c.T5 = c.LO;
                    c.T4 = 0;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    c.T6 = c.S6 - c.T5;

                    // Each pass mixes one colour. Red (bits 0–4), green (5–9) and blue (10–14) are
                    // each computed as (a*T6 + b*T5)>>12, and bit 15 is the OR of both sources.
                    // For example, red 31 against 0 with T5=1024 gives (31*3072)>>12 = 23.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A1 = mem.ReadU16(c.T2);
                        c.V0 = c.A1 & 0x1F;
                        ulong LMULT1748SWALLOW = (ulong)((int)c.V0) * (ulong)((int)c.T6);
                        c.LO = (uint)LMULT1748SWALLOW;
                        c.HI = (uint)(LMULT1748SWALLOW >> 32);
                        c.T0 = mem.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 0x1F;
                        ulong LMULT1749SWALLOW = (ulong)((int)c.V0) * (ulong)((int)c.T5);
                        c.LO = (uint)LMULT1749SWALLOW;
                        c.HI = (uint)(LMULT1749SWALLOW >> 32);
                        c.A0 = mem.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 0x1F;
                        ulong LMULT1750SWALLOW = (ulong)((int)c.V0) * (ulong)((int)c.T6);
                        c.LO = (uint)LMULT1750SWALLOW;
                        c.HI = (uint)(LMULT1750SWALLOW >> 32);
                        c.V1 = mem.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 0x1F;
                        ulong LMULT1751SWALLOW = (ulong)((int)c.V0) * (ulong)((int)c.T5);
                        c.LO = (uint)LMULT1751SWALLOW;
                        c.HI = (uint)(LMULT1751SWALLOW >> 32);
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 0x1F;
                        ulong LMULT1752SWALLOW = (ulong)((int)c.A0) * (ulong)((int)c.T6);
                        c.LO = (uint)LMULT1752SWALLOW;
                        c.HI = (uint)(LMULT1752SWALLOW >> 32);
                        c.T3 = c.T3 + 2;
                        c.T2 = c.T2 + 2;
                        c.A1 = c.A1 & 0x8000;
                        c.T0 = c.T0 & 0x8000;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 0x1F;
                        ulong LMULT1753SWALLOW = (ulong)((int)c.V1) * (ulong)((int)c.T5);
                        c.LO = (uint)LMULT1753SWALLOW;
                        c.HI = (uint)(LMULT1753SWALLOW >> 32);
                        // Output goes to a 16-halfword buffer at SP+16. V1 is the slot for the
                        // current T4, taken before the increment.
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
                        c.V0 = ((int)c.T4 < 16) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        mem.WriteU16(c.V1, (ushort)c.A1);
                    }
                    mem.WriteU16(c.V1, (ushort)c.A1);

                    // The row's y is the base y at [A0+2] plus the step number, so successive
                    // blends land on consecutive VRAM rows.
                    c.A0 = c.SP + 0x30;
                    c.V0 = mem.ReadU16(c.S2 + 2);
                    c.A1 = c.T0;
                    c.V0 = c.V0 + c.S0;
                    mem.WriteU16(c.SP + 50, (ushort)c.V0);
                    c.RA = 0x801AFB80;
                    SoTN_main.LoadImage(c, m);
                    // GetClut receives the same x and y just uploaded, each sign-extended from its
                    // halfword.
                    c.A0 = (uint)(short)mem.ReadU16(c.SP + 48);
                    c.A1 = (uint)(short)mem.ReadU16(c.SP + 50);
                    c.RA = 0x801AFB90;
                    SoTN_main.GetClut(c, m);
                    // The value GetClut leaves in V0 is stored as a halfword at 0x8003C104 +
                    // (first slot + k)*2.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1;
                    c.V1 = c.V1 << 1;
                    c.At = 0x80040000;
                    c.At = c.At + c.V1;
                    mem.WriteU16(c.At - 0x3EFC, (ushort)c.V0);
                    c.V0 = ((int)c.S0 < (int)c.S1) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            else
            {
                mem.WriteU16(c.SP + 48, (ushort)c.V1);
            }

            // Restores RA and S0–S6 from the same slots they were saved to, then releases the
            // 96-byte frame.
            c.RA = mem.ReadU32(c.SP + 0x5C);
            c.S6 = mem.ReadU32(c.SP + 0x58);
            c.S5 = mem.ReadU32(c.SP + 0x54);
            c.S4 = mem.ReadU32(c.SP + 0x50);
            c.S3 = mem.ReadU32(c.SP + 0x4C);
            c.S2 = mem.ReadU32(c.SP + 0x48);
            c.S1 = mem.ReadU32(c.SP + 0x44);
            c.S0 = mem.ReadU32(c.SP + 0x40);
            c.SP = c.SP + 96;
        }

        /// <summary>
        /// Takes a sound id in A0 and reads the object at the pointer stored at 0x8006C3B8. From
        /// its X (+2) and Y (+6) it builds a side value and a level, and makes the indirect call
        /// only when the level is positive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_PlaySfxPositional(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = (uint)((int)(short)mem.ReadU16(c.V0 + 2));
            // A1 = X − 128 is the signed horizontal offset. Its magnitude drives both results, and
            // its sign picks the side.
            c.A1 = c.V0 - 128;
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            // Side magnitude = (|dx| − 32) >> 5, clamped to 0..8. For example, X=200 gives dx=72
            // and (72−32)>>5 = 1, while X=300 gives dx=172 and side 4.
            c.V0 = c.V0 - 32;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V1 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A2 = 8;
            }
            else if ((int)c.V1 < 0)
            {
                c.A2 = 0;
            }

            // A negative offset negates the side, giving a final range of −8..8.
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
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48);
            // Distance starts as |dx| − 96. The vertical excess |Y − 128| − 112 is added only when
            // it is positive.
            c.A1 = c.V0 - 96;
            c.V0 = (uint)((int)(short)mem.ReadU16(c.V1 + 6));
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
            // Sign-extends the low 16 bits of the distance and halves it. A negative distance is
            // forced to 0, so a near object gives half-distance 0.
            c.V0 = c.V1 << 16;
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

            // Level = 127 − half-distance. For X=300 and Y=300, the distance is 76 + 60 = 136, the
            // half is 68 and the level is 59. For X=200 and Y=128 the distance is negative, so the
            // level is 127.
            c.V1 = 127;
            c.A1 = c.V1 - c.V0;
            // At a level of 0 or below, nothing is called. Otherwise the call gets A0 =
            // sign-extended id, A1 = level and A2 = sign-extended side.
            if ((int)c.A1 <= 0)
            {
                c.A0 = c.A0 << 16;
            }
            else
            {
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                c.V0 = 0x80040000;
                // The target is whatever function address is stored at 0x8003C858 when this runs.
                c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801AFCC8;
                Dispatcher.Call(c, m, c.V0);
            }

            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Steps one object (A0) through states held in byte +43. State 0 counts the timer in byte
        /// +19. States 1 and 2 ramp halfwords +8 and +20 up or down, copy +8 into +32 and +44, then
        /// call BO3_PrimDecreaseBrightness with A1=4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_StageNamePopupDissolver(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V1 = mem.ReadU8(c.A0 + 43);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;

                // Byte +31 is a counter that stops rising at 20.
                c.V0 = mem.ReadU8(c.A0 + 31);
                c.V0 = c.V0 < 0x14 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V1 = 0xCCCC0000;
                }
                else
                {
                    c.V1 = 0xCCCC0000;
                    c.V0 = mem.ReadU8(c.A0 + 31);
                    c.V0 = c.V0 + 1;
                    mem.WriteU8(c.A0 + 31, (byte)c.V0);
                }

                c.V0 = mem.ReadU8(c.A0 + 31);
                c.V1 = c.V1 | 0xCCCD;
                // Multiplying by 0xCCCCCCCD and keeping HI>>2 divides by 5. The step grows from 0
                // to 4 as the counter climbs, and counter 20 gives 4.
                ulong LMULT1755IN = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)LMULT1755IN;
                c.HI = (uint)(LMULT1755IN >> 32);
                c.A1 = 4;
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                // State 1 adds the step to +8 and +20. +32 and +44 both receive the new +8.
                c.V0 = mem.ReadU16(c.A0 + 8);
                c.V1 = c.V1 & 0xFF;
                c.V0 = c.V1 + c.V0;
                mem.WriteU16(c.A0 + 8, (ushort)c.V0);
                mem.WriteU16(c.A0 + 32, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A0 + 20);
                c.A2 = mem.ReadU16(c.A0 + 8);
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.A0 + 20, (ushort)c.V1);
                mem.WriteU16(c.A0 + 44, (ushort)c.A2);

                c.RA = 0x801AFE98;
                BO3_PrimDecreaseBrightness(c, m);
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        // Timer values 1–0x7F count down, and reaching 0 switches to state 1.
                        // Values 0x80 and above count up, and wrapping past 0xFF to 0 switches to
                        // state 2.
                        c.V0 = mem.ReadU8(c.A0 + 19);
                        c.V0 = c.V0 < 0x80 ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU8(c.A0 + 19);
                            c.V0 = c.V0 - 1;
                            mem.WriteU8(c.A0 + 19, (byte)c.V0);
                            c.V0 = c.V0 & 0xFF;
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
                            c.V0 = c.V0 & 0xFF;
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

                        // The state is read again, so the setup below runs only on the call that
                        // leaves state 0.
                        c.V1 = mem.ReadU8(c.A0 + 43);
                        if (c.V1 == 0)
                        {
                            c.V0 = 1;
                        }
                        else
                        {
                            c.V0 = 1;
                            // State 1 resets bytes at +16..+18 and +40..+42. State 2 resets bytes
                            // at +4..+6 and +28..+30.
                            if (c.V1 != c.V0)
                            {
                                c.A1 = c.A0 + 4;
                            }
                            else
                            {
                                c.A1 = c.A0 + 4;
                                c.A1 = c.A0 + 16;
                            }

                            // Two passes 24 bytes apart, each writing the value 80 into three
                            // consecutive bytes from the highest address down.
                            c.A3 = 80;
                            c.A2 = 1;

                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V1 = 2;
                                c.V0 = c.A1 + 2;
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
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
                            // Clears the step counter so the new state's ramp starts from step 0.
                            mem.WriteU8(c.A0 + 31, (byte)0);
                        }
                    }
                }
                else
                {
                    // State 2 mirrors state 1 but subtracts the step from +8 and +20. States above
                    // 2 change nothing.
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = mem.ReadU8(c.A0 + 31);
                        c.V0 = c.V0 < 0x14 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V1 = 0xCCCC0000;
                        }
                        else
                        {
                            c.V1 = 0xCCCC0000;
                            c.V0 = mem.ReadU8(c.A0 + 31);
                            c.V0 = c.V0 + 1;
                            mem.WriteU8(c.A0 + 31, (byte)c.V0);
                        }

                        // The step is taken from the counter before its low byte is masked, so it
                        // stays within 0..4 here as well.
                        c.V0 = mem.ReadU8(c.A0 + 31);
                        c.V1 = c.V1 | 0xCCCD;
                        ulong LMULT1756IN = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)LMULT1756IN;
                        c.HI = (uint)(LMULT1756IN >> 32);
                        c.A1 = 4;
                        c.V0 = c.HI;
                        c.V1 = c.V0 >> 2;
                        c.V0 = mem.ReadU16(c.A0 + 8);
                        c.A2 = c.V1 & 0xFF;
                        c.V0 = c.V0 - c.A2;
                        mem.WriteU16(c.A0 + 8, (ushort)c.V0);
                        mem.WriteU16(c.A0 + 32, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A0 + 20);
                        c.V1 = mem.ReadU16(c.A0 + 8);
                        c.V0 = c.V0 - c.A2;
                        mem.WriteU16(c.A0 + 20, (ushort)c.V0);
                        mem.WriteU16(c.A0 + 44, (ushort)c.V1);

                        c.RA = 0x801AFE98;
                        BO3_PrimDecreaseBrightness(c, m);
                    }
                }
            }

            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
