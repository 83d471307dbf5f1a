/*
 * Three routines run on an emulated CPU state `c` and memory `m`, taking arguments in A0–A3 and
 * the stack and saving and restoring the registers they use. The first blends two 16-colour
 * palettes over a number of steps, uploads each blended palette with LoadImage and stores the
 * value GetClut returns into a table. The second reads a position from an object found through a
 * global pointer, turns it into a pan value and a volume, and calls a sound routine through a
 * function pointer when the volume is above zero. The third is a small state machine driven by a
 * byte at A0+43 that shifts coordinates on a structure and adds brightness or colour writes.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        /// <summary>
        /// Blends palette A1 into palette A2 in S1 steps, 0x20 bytes per palette (16 halfword
        /// colours), uploading one row per step. A0 points to a base x,y pair, and the fifth
        /// argument chooses where in the result table the step ids start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClutLerp_no4(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            long product;
            // Stack layout inferred from recompilation
            c.SP = (uint)(c.SP - 0x60);
            memory.WriteU32((uint)(c.SP + 0x54), c.S5);
            // Fifth argument, read from the caller's outgoing-argument slot (caller SP+0x10), is
            // the starting index into the halfword table written at the end of each step.
            c.S5 = memory.ReadU16((uint)(c.SP + 0x70));
            memory.WriteU32((uint)(c.SP + 0x48), c.S2);
            c.S2 = c.A0;
            memory.WriteU32((uint)(c.SP + 0x40), c.S0);
            c.S0 = 0x00000000;
            memory.WriteU32((uint)(c.SP + 0x5C), c.RA);
            memory.WriteU32((uint)(c.SP + 0x58), c.S6);
            memory.WriteU32((uint)(c.SP + 0x50), c.S4);
            memory.WriteU32((uint)(c.SP + 0x4C), c.S3);
            memory.WriteU32((uint)(c.SP + 0x44), c.S1);
            c.V1 = memory.ReadU16((uint)(c.S2 + 0));
            c.V0 = 0x00000010;
            // The stack rectangle at SP+0x30 holds x, y, width and height; width 16 and height 1
            // describe one 16-colour palette row.
            memory.WriteU16((uint)(c.SP + 0x34), (ushort)(c.V0));
            c.V0 = 0x00000001;
            c.S1 = c.A3;
            c.A1 = (uint)(c.A1 & 0xFFFF);
            c.A1 = (uint)(c.A1 << 5);
            memory.WriteU16((uint)(c.SP + 0x36), (ushort)(c.V0));
            c.V0 = 0x80070000;
            c.V0 = (uint)(c.V0 - 0x3434);
            // Palette base is 0x80070000-0x3434 = 0x8006CBCC; each index is multiplied by 32, so
            // index 3 lands at base+0x60.
            c.S4 = (uint)(c.A1 + c.V0);
            c.A2 = (uint)(c.A2 & 0xFFFF);
            c.A2 = (uint)(c.A2 << 5);
            c.S3 = (uint)(c.A2 + c.V0);
            // A step count of zero or less skips the loop, and nothing is uploaded or recorded.
            if ((int)c.S1 <= (int)(0x00000000))
            {
                // The base x from A0+0 is stored on both paths so the rectangle is complete before
                // any upload.
                memory.WriteU16((uint)(c.SP + 0x30), (ushort)(c.V1));
            }
            else
            {
                memory.WriteU16((uint)(c.SP + 0x30), (ushort)(c.V1));
                // 0x1000 is 1.0 in the 12-bit fixed-point weights used below.
                c.S6 = 0x00001000;
                c.V0 = (uint)(c.S0 << 12);
                for (;;)
                {
                    Interrupts.Poll(c, m);

                    // Signed division works out the blend fraction t = (step<<12)/count; the
                    // 0x80000000 / -1 case gets a fixed result instead of a .NET overflow.
                    if (c.S1 != 0)
                    {
                        if (c.V0 == 0x80000000 && c.S1 == 0xFFFFFFFF)
                        {
                            c.LO = 0x80000000;
                            c.HI = 0x00000000;
                        }
                        else
                        {
                            c.LO = (uint)(unchecked((int)c.V0 / (int)c.S1));
                            c.HI = (uint)(unchecked((int)c.V0 % (int)c.S1));
                        }
                    }
                    // A zero divisor or the 0x80000000 / -1 pair goes to Bios.Break, as a hardware
                    // divide trap would.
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
                    // T5 weights the second palette and T6 = 0x1000 - T5 weights the first. With
                    // count 4 at step 1, T5 = 1024 and T6 = 3072; step 0 copies the first palette
                    // exactly, and the last step is (count-1)/count of the way, never the full
                    // second palette.
                    c.T5 = (uint)(c.LO);
                    c.T4 = (uint)(0x00000000);
                    c.T3 = (uint)(c.S3);
                    c.T2 = (uint)(c.S4);
                    c.T6 = (uint)(c.S6 - c.T5);
                    for (;;)
                    {
                        Interrupts.Poll(c, m);

                        // Each colour is 15-bit BGR with three 5-bit channels (bits 0–4, 5–9,
                        // 10–14) and a flag bit 15; each channel is blended as (a*T6 + b*T5) >>
                        // 12.
                        c.A1 = (uint)(memory.ReadU16((uint)(c.T2 + 0)));
                        c.V0 = (uint)(c.A1 & 0x1F);
                        product = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.T0 = (uint)(memory.ReadU16((uint)(c.T3 + 0)));
                        c.A3 = (uint)(c.LO);
                        c.V0 = (uint)(c.T0 & 0x1F);
                        product = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.A0 = (uint)(memory.ReadU16((uint)(c.T2 + 0)));
                        c.T1 = (uint)(c.LO);
                        c.V0 = (uint)(c.A0 >> 5);
                        c.V0 = (uint)(c.V0 & 0x1F);
                        product = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V1 = (uint)(memory.ReadU16((uint)(c.T3 + 0)));
                        c.A2 = (uint)(c.LO);
                        c.V0 = (uint)(c.V1 >> 5);
                        c.V0 = (uint)(c.V0 & 0x1F);
                        product = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = (uint)(c.LO);
                        c.A0 = (uint)(c.A0 >> 10);
                        c.A0 = (uint)(c.A0 & 0x1F);
                        product = (long)(int)c.A0 * (long)(int)c.T6;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.T3 = (uint)(c.T3 + 0x2);
                        c.T2 = (uint)(c.T2 + 0x2);
                        // Bit 15 is set if either source colour has it set, so the flag is ORed,
                        // not blended.
                        c.A1 = (uint)(c.A1 & 0x8000);
                        c.T0 = (uint)(c.T0 & 0x8000);
                        c.A1 = (uint)(c.A1 | c.T0);
                        c.A0 = (uint)(c.LO);
                        c.V1 = (uint)(c.V1 >> 10);
                        c.V1 = (uint)(c.V1 & 0x1F);
                        product = (long)(int)c.V1 * (long)(int)c.T5;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.T0 = (uint)(c.SP + 0x10);
                        c.A3 = (uint)(c.A3 + c.T1);
                        // Red channel example: a=31, b=0 with T6=3072 gives 95232 >> 12 = 23.
                        c.A3 = (uint)(c.A3 >> 12);
                        c.A1 = (uint)(c.A1 | c.A3);
                        c.A2 = (uint)(c.A2 + c.V0);
                        c.A2 = (uint)(c.A2 >> 12);
                        c.A2 = (uint)(c.A2 << 5);
                        c.A1 = (uint)(c.A1 | c.A2);
                        // The destination slot is worked out from the counter before it is
                        // incremented, so slot n goes to SP+0x10+2n.
                        c.V1 = (uint)(c.T4 << 1);
                        c.T4 = (uint)(c.T4 + 1);
                        c.V1 = (uint)(c.V1 + c.T0);
                        c.V0 = (uint)(c.LO);
                        c.A0 = (uint)(c.A0 + c.V0);
                        c.A0 = (uint)(c.A0 >> 12);
                        c.A0 = (uint)(c.A0 << 10);
                        c.A1 = (uint)(c.A1 | c.A0);

                        // The write for each colour comes after the bound check, so the sixteenth
                        // colour is written by the store just after the inner loop.
                        c.V0 = (int)c.T4 < (int)0x00000010 ? 1u : 0u;
                        if (c.V0 == 0)
                            break;
                        memory.WriteU16((uint)(c.V1 + 0), (ushort)(c.A1));
                    }
                    memory.WriteU16((uint)(c.V1 + 0), (ushort)(c.A1));
                    c.A0 = (uint)(c.SP + 0x30);
                    c.V0 = (uint)(memory.ReadU16((uint)(c.S2 + 0x2)));
                    c.A1 = (uint)(c.T0);
                    // Each step uploads one row lower: y is the base y from A0+2 plus the step
                    // index.
                    c.V0 = (uint)(c.V0 + c.S0);
                    memory.WriteU16((uint)(c.SP + 0x32), (ushort)(c.V0));
                    c.RA = 0x801D3A6C;
                    // A0 is the rectangle at SP+0x30 and A1 is the 16-entry buffer at SP+0x10; RA
                    // is set to the return address the called code expects.
                    SoTN_main.LoadImage(c, m);
                    // x and y are read back sign-extended as the two arguments to GetClut.
                    c.A0 = (uint)(short)(memory.ReadU16((uint)(c.SP + 0x30)));
                    c.A1 = (uint)(short)(memory.ReadU16((uint)(c.SP + 0x32)));
                    c.RA = 0x801D3A7C;
                    SoTN_main.GetClut(c, m);
                    c.V1 = (uint)(c.S5 + c.S0);
                    c.S0 = (uint)(c.S0 + 0x1);
                    c.V1 = (uint)(c.V1 << 1);
                    c.At = 0x80040000;
                    c.At += c.V1;
                    // The V0 result is stored at 0x8003C104 + 2*(S5+step), so successive steps
                    // fill successive halfwords from the starting index.
                    memory.WriteU16((uint)(c.At - 0x3EFC), (ushort)(c.V0));
                    c.V0 = (int)c.S0 < (int)c.S1 ? 1u : 0u;
                    if (c.V0 == 0)
                        break;
                    c.V0 = (uint)(c.S0 << 12);
                }
                c.V0 = (uint)(c.S0 << 12);
            }
            c.RA = memory.ReadU32((uint)(c.SP + 0x5C));
            c.S6 = memory.ReadU32((uint)(c.SP + 0x58));
            c.S5 = memory.ReadU32((uint)(c.SP + 0x54));
            c.S4 = memory.ReadU32((uint)(c.SP + 0x50));
            c.S3 = memory.ReadU32((uint)(c.SP + 0x4C));
            c.S2 = memory.ReadU32((uint)(c.SP + 0x48));
            c.S1 = memory.ReadU32((uint)(c.SP + 0x44));
            c.S0 = memory.ReadU32((uint)(c.SP + 0x40));
            c.SP = (uint)(c.SP + 0x60);
            return;
        }

        /// <summary>
        /// Reads the x (+2) and y (+6) halfwords of the object pointed to by the word at
        /// 0x8006C3B8, and measures them against 128. Sound id A0 is played with pan -8..8 and
        /// volume 127 minus half the distance, or not at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlaySfxPositional_no4(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = memory.ReadU32((uint)(c.V0 - 0x3C48));
            // Stack layout inferred from recompilation
            c.SP = (uint)(c.SP - 0x18);
            memory.WriteU32((uint)(c.SP + 0x10), c.RA);
            c.V0 = (uint)(short)memory.ReadU16((uint)(c.V0 + 2));
            // A1 is the signed horizontal offset from 128. It sets the sign of the pan and, as an
            // absolute value, feeds the volume.
            c.A1 = (uint)(c.V0 - 128);
            if ((int)c.A1 >= (int)0x00000000)
            {
                c.V0 = (uint)(c.A1);
            }
            else
            {
                c.V0 = (uint)(c.A1);
                c.V0 = (uint)(0x00000000 - c.V0);
            }
            c.V0 = (uint)(c.V0 - 32);
            // Pan magnitude is (|dx| - 32) >> 5, clamped below to 0 and above to 8. For x=300,
            // dx=172 gives (140)>>5 = 4.
            c.V0 = (uint)(unchecked((int)(unchecked((int)c.V0)) >> 5));
            c.A2 = (uint)(c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = (uint)(unchecked((int)(unchecked((int)c.V0)) >> 16));
            c.V0 = (int)c.V1 < (int)0x00000009 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A2 = (uint)(0x00000008);
            }
            else if ((int)c.V1 < (int)0x00000000)
            {
                c.A2 = (uint)(0x00000000);
            }
            if ((int)c.A1 < (int)0x00000000)
            {
                // Objects left of 128 get a negative pan.
                c.A2 = (uint)(0x00000000 - c.A2);
            }
            if ((int)c.A1 >= (int)0x00000000)
            {
                c.V0 = (uint)(c.A1);
            }
            else
            {
                c.V0 = (uint)(c.A1);
                c.V0 = (uint)(0x00000000 - c.V0);
            }
            c.V1 = 0x80070000;
            c.V1 = memory.ReadU32((uint)(c.V1 - 0x3C48));
            // The distance starts at |dx| - 96. Vertical distance only adds to it past 112 from
            // 128.
            c.A1 = (uint)(c.V0 - 96);
            c.V0 = (uint)(short)memory.ReadU16((uint)(c.V1 + 6));
            c.V0 = (uint)(c.V0 - 128);
            if ((int)c.V0 < (int)0x00000000)
            {
                c.V0 = (uint)(0x00000000 - c.V0);
            }
            c.V0 = (uint)(c.V0 - 112);
            // Example: x=300, y=300 gives 76 + (172-112) = 136.
            if ((int)c.V0 <= (int)0x00000000)
            {
                c.V1 = (uint)(c.A1);
            }
            else
            {
                c.V1 = (uint)(c.A1);
                c.V1 = (uint)(c.A1 + c.V0);
            }
            c.V0 = (uint)(c.V1 << 16);
            // The distance is sign-extended from 16 bits and halved, so 136 becomes 68. A negative
            // distance is replaced by 0, which gives full volume.
            if ((int)c.V0 >= (int)0x00000000)
            {
                c.V0 = (uint)(unchecked((int)(unchecked((int)c.V0)) >> 17));
            }
            else
            {
                c.V0 = (uint)(unchecked((int)(unchecked((int)c.V0)) >> 17));
                c.V1 = (uint)(0x00000000);
                c.V0 = (uint)(c.V1 << 16);
                c.V0 = (uint)(unchecked((int)(unchecked((int)c.V0)) >> 17));
            }
            c.V1 = (uint)(0x0000007F);
            // Volume is 127 minus the halved distance, 127-68 = 59 in the example. At zero or
            // below no sound call is made.
            c.A1 = (uint)(c.V1 - c.V0);
            if ((int)c.A1 <= (int)0x00000000)
            {
                c.A0 = (uint)(c.A0 << 16);
            }
            else
            {
                c.A0 = (uint)(c.A0 << 16);
                c.A2 = (uint)(c.A2 << 16);
                c.V0 = 0x80040000;
                // The routine is called through the word at 0x8003C858, with the sound id and pan
                // passed as sign-extended 16-bit values and the volume in A1.
                c.V0 = memory.ReadU32((uint)(c.V0 - 0x37A8));
                c.A0 = (uint)(unchecked((int)(unchecked((int)c.A0)) >> 16));
                c.A2 = (uint)(unchecked((int)(unchecked((int)c.A2)) >> 16));
                c.RA = 0x801D3BB4;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = memory.ReadU32((uint)(c.SP + 0x10));
            c.SP = (uint)(c.SP + 0x18);
            return;
        }

        /// <summary>
        /// A byte state at A0+43 drives the logic. State 0 moves the counter at +19 toward the
        /// range end and switches to state 1 or 2 when it reaches zero. States 1 and 2 move the
        /// coordinates at +8 and +20 by a growing step, then call PrimDecreaseBrightness_no4 with
        /// A1=4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_no4(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            ulong product;
            // Stack layout inferred from recompilation
            c.SP = (uint)(c.SP - 0x18);
            memory.WriteU32((uint)(c.SP + 0x10), c.RA);
            c.V1 = memory.ReadU8((uint)(c.A0 + 43));
            c.V0 = 0x00000001;
            if (c.V1 != c.V0)
            {
                c.V0 = (int)c.V1 < (int)0x00000002 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(0x00000002);
                    if (c.V1 == c.V0)
                    {
                        // State 2: the ramp counter at +31 rises by one per call until it reaches
                        // 20.
                        c.V0 = memory.ReadU8((uint)(c.A0 + 31));
                        c.V0 = c.V0 < 0x00000014 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V1 = 0xCCCC0000;
                        }
                        else
                        {
                            c.V1 = 0xCCCC0000;
                            c.V0 = memory.ReadU8((uint)(c.A0 + 31));
                            c.V0 = (uint)(c.V0 + 1);
                            memory.WriteU8((uint)(c.A0 + 31), (byte)(c.V0));
                        }
                        c.V0 = memory.ReadU8((uint)(c.A0 + 31));
                        c.V1 = (uint)(c.V1 | 0xCCCD);
                        // An unsigned multiply by 0xCCCCCCCD, taking the high word and shifting
                        // right by 2, divides by 5. A counter of 7 gives 1 and 20 gives 4, so the
                        // step grows from 0 to 4.
                        product = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.A1 = (uint)(0x00000004);
                        c.V0 = (uint)(c.HI);
                        c.V1 = (uint)(c.V0 >> 2);
                        c.V0 = memory.ReadU16((uint)(c.A0 + 8));
                        c.A2 = (uint)(c.V1 & 0xFF);
                        // State 2 subtracts the step from the halfwords at +8 and +20. The new +8
                        // value is also copied to +32 and +44.
                        c.V0 = (uint)(c.V0 - c.A2);
                        memory.WriteU16((uint)(c.A0 + 8), (ushort)(c.V0));
                        memory.WriteU16((uint)(c.A0 + 32), (ushort)(c.V0));
                        c.V0 = memory.ReadU16((uint)(c.A0 + 20));
                        c.V1 = memory.ReadU16((uint)(c.A0 + 8));
                        c.V0 = (uint)(c.V0 - c.A2);
                        memory.WriteU16((uint)(c.A0 + 20), (ushort)(c.V0));
                        memory.WriteU16((uint)(c.A0 + 44), (ushort)(c.V1));
                        c.RA = 0x801D3D84;
                        PrimDecreaseBrightness_no4(c, m);
                    }
                }
                else if (c.V1 == 0)
                {
                    c.V0 = memory.ReadU8((uint)(c.A0 + 19));
                    // State 0 checks the byte at +19: values below 0x80 count down and switch to
                    // state 1 at zero. Values of 0x80 or more count up and switch to state 2 when
                    // the byte wraps to zero.
                    c.V0 = c.V0 < 0x00000080 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU8((uint)(c.A0 + 19));
                        c.V0 = (uint)(c.V0 - 1);
                        memory.WriteU8((uint)(c.A0 + 19), (byte)(c.V0));
                        c.V0 = (uint)(c.V0 & 0xFF);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x00000001;
                        }
                        else
                        {
                            c.V0 = 0x00000001;
                            memory.WriteU8((uint)(c.A0 + 43), (byte)(c.V0));
                        }
                    }
                    else
                    {
                        c.V0 = memory.ReadU8((uint)(c.A0 + 19));
                        c.V0 = (uint)(c.V0 + 1);
                        memory.WriteU8((uint)(c.A0 + 19), (byte)(c.V0));
                        c.V0 = (uint)(c.V0 & 0xFF);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x00000002;
                        }
                        else
                        {
                            c.V0 = 0x00000002;
                            memory.WriteU8((uint)(c.A0 + 43), (byte)(c.V0));
                        }
                    }
                    // Only a state change made just above gets past this check. The colour write
                    // then starts at A0+0x10 for state 1 or A0+4 for state 2.
                    c.V1 = memory.ReadU8((uint)(c.A0 + 43));
                    if (c.V1 == 0)
                    {
                        c.V0 = 0x00000001;
                    }
                    else
                    {
                        c.V0 = 0x00000001;
                        if (c.V1 != c.V0)
                        {
                            c.A1 = (uint)(c.A0 + 0x4);
                        }
                        else
                        {
                            c.A1 = (uint)(c.A0 + 0x4);
                            c.A1 = (uint)(c.A0 + 0x10);
                        }
                        c.A3 = (uint)(0x00000050);
                        c.A2 = (uint)(0x00000001);
                        // The nested loops write 0x50 to three bytes (offsets 2, 1, 0) in each of
                        // two blocks 0x18 bytes apart.
                        for (;;)
                        {
                            Interrupts.Poll(c, m);

                            c.V1 = (uint)(0x00000002);
                            c.V0 = (uint)(c.A1 + 0x2);
                            for (;;)
                            {
                                Interrupts.Poll(c, m);

                                memory.WriteU8((uint)(c.V0), (byte)(c.A3));
                                c.V1 = (uint)(c.V1 - 1);
                                if ((int)c.V1 < (int)0x00000000)
                                    break;
                                c.V0 = (uint)(c.V0 - 1);
                            }
                            c.V0 = (uint)(c.V0 - 1);
                            c.A2 = (uint)(c.A2 - 1);
                            if ((int)c.A2 < (int)0x00000000)
                                break;
                            c.A1 = (uint)(c.A1 + 0x18);
                        }
                        c.A1 = (uint)(c.A1 + 0x18);
                        // The ramp counter at +31 is cleared so the next state starts with a step
                        // of 0.
                        memory.WriteU8((uint)(c.A0 + 31), (byte)(0x00000000));
                    }
                }
            }
            else
            {
                c.V0 = (int)c.V1 < (int)0x00000002 ? 1u : 0u;
                // State 1 uses the same ramp as state 2 but adds the step to +8 and +20 instead of
                // subtracting it.
                c.V0 = memory.ReadU8((uint)(c.A0 + 31));
                c.V0 = c.V0 < 0x00000014 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V1 = 0xCCCC0000;
                }
                else
                {
                    c.V1 = 0xCCCC0000;
                    c.V0 = memory.ReadU8((uint)(c.A0 + 31));
                    c.V0 = (uint)(c.V0 + 1);
                    memory.WriteU8((uint)(c.A0 + 31), (byte)(c.V0));
                }
                c.V0 = memory.ReadU8((uint)(c.A0 + 31));
                c.V1 = (uint)(c.V1 | 0xCCCD);
                product = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A1 = (uint)(0x00000004);
                c.V0 = (uint)(c.HI);
                c.V1 = (uint)(c.V0 >> 2);
                c.V0 = memory.ReadU16((uint)(c.A0 + 8));
                c.V1 = (uint)(c.V1 & 0xFF);
                c.V0 = (uint)(c.V1 + c.V0);
                memory.WriteU16((uint)(c.A0 + 8), (ushort)(c.V0));
                memory.WriteU16((uint)(c.A0 + 32), (ushort)(c.V0));
                c.V0 = memory.ReadU16((uint)(c.A0 + 20));
                c.A2 = memory.ReadU16((uint)(c.A0 + 8));
                c.V1 = (uint)(c.V1 + c.V0);
                memory.WriteU16((uint)(c.A0 + 20), (ushort)(c.V1));
                memory.WriteU16((uint)(c.A0 + 44), (ushort)(c.A2));
                c.RA = 0x801D3D84;
                PrimDecreaseBrightness_no4(c, m);
            }
            c.RA = memory.ReadU32((uint)(c.SP + 0x10));
            c.SP = (uint)(c.SP + 0x18);
            return;
        }
    }
}
