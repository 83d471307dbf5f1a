/*
 * Two routines on an emulated CPU context and PS memory. One builds a run of blended 16-color
 * palettes and uploads each of them. The other works out stereo pan and volume from a stored
 * position, then plays a sound. Each takes its arguments in the A registers and one stack slot,
 * saves what it uses in a frame below c.SP, and restores it before returning. Called routines
 * share data through the same CpuContext, and RA is set to the resume address before each call.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled
{
    public static partial class SoTN_mad
    {

        /// <summary>
        /// Blends palettes A1 and A2 over A3 steps, where A1 and A2 are indices into a table at
        /// 0x8006C680 with 32 bytes per palette. Step S0 puts weight (S0*4096)/A3 on the second
        /// palette. Each step is uploaded with LoadImage to the rectangle whose x and base y are
        /// the u16 pair at A0, with y offset by S0. The GetClut result is then stored in the u16
        /// table at 0x8003C000, indexed by the stack argument plus S0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClutLerp_mad(CpuContext c, IMemory m)
        {
            // The PS memory is always a PS memory
            PSMemory mem = (PSMemory)m;

            c.SP = c.SP - 0x60;
            mem.WriteU32(c.SP + 84, c.S5);
            // S5 is the fifth argument, read from the caller's outgoing area, 0x70 bytes above the
            // new SP, just past this 0x60-byte frame.
            c.S5 = mem.ReadU16(c.SP +112);
            mem.WriteU32(c.SP + 72, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 64, c.S0);
            c.S0 = 0u;
            mem.WriteU32(c.SP + 92, c.RA);
            mem.WriteU32(c.SP + 88, c.S6);
            mem.WriteU32(c.SP + 80, c.S4);
            mem.WriteU32(c.SP + 76, c.S3);
            mem.WriteU32(c.SP + 68, c.S1);
            c.V1 = mem.ReadU16(c.S2);
            c.V0 = 0x10;
            // SP+48..55 holds the rectangle for LoadImage: x, y, width 16, height 1; y is filled
            // in on each step.
            mem.WriteU16(c.SP + 52, (ushort)c.V0);
            c.V0 = 0x1;
            c.S1 = c.A3;
            c.A1 = c.A1 & 0xffff;
            // A palette is 16 u16 colors, so index times 32 is its byte offset; for example, index
            // 3 starts at 0x8006C6E0.
            c.A1 = c.A1 << 0x5;
            mem.WriteU16(c.SP + 54, (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 = c.V0 - 0x3980;
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 0xffff;
            c.A2 = c.A2 << 0x5;
            c.S3 = c.A2 + c.V0;
            // A step count of zero or less skips all blending, and only the rectangle x is
            // written.
            if ((int)c.S1<0x1)
            {
                mem.WriteU16(c.SP + 48, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.SP + 48, (ushort)c.V1);
                c.S6 = 0x1000;
                // The step index in 4.12 fixed point is the dividend, so the quotient is the
                // fraction of the way toward the second palette, in the range 0..4095.
                c.V0 = c.S0 << 0xC;
                while (true)
                {
                    Poll(c, m);
                    if (c.S1 != 0u)
                    {
                        // The int.MinValue / -1 case is set directly, because C# division would
                        // throw an OverflowException for it.
                        if (c.V0 == 0x80000000 && c.S1 == 0xFFFFFFFF)
                        {
                            c.LO = 0x80000000;
                            c.HI = 0;
                        }
                        else
                        {
                            int t = (int)c.V0;
                            int d = (int)c.S1;
                            int q = t / d;
                            int r = t % d;
                            c.LO = (uint)q;
                            c.HI = (uint)r;
                        }
                    }
                    // The divide-by-zero and overflow traps follow the division as on the CPU; S1
                    // is at least 1 here and V0 is non-negative, so neither fires.
                    if (c.S1 == 0u)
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
                            Bios.Break(c, m);
                    }
                    // T5 weights the second palette and T6 = 4096 - T5 weights the first; with 4
                    // steps, step 1 gives T5 = 1024 and T6 = 3072.
                    c.T5 = c.LO;
                    c.T4 = 0u;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    c.T6 = c.S6 - c.T5;
                    while (true)
                    {
                        Poll(c, m);
                        // Each 5-bit channel (bits 0-4, 5-9 and 10-14) becomes (first*T6 +
                        // second*T5) >> 12; first 31 and second 0 at T6 = 3072 give 95232 >> 12 =
                        // 23.
                        c.A1 = mem.ReadU16(c.T2);
                        c.V0 = c.A1 & 0x1f;
                        long t = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)t;
                        c.HI = (uint)(t >> 32);
                        c.T0 = mem.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 0x1f;
                        long u = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)u;
                        c.HI = (uint)(u >> 32);
                        c.A0 = mem.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 0x1f;
                        long v = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)v;
                        c.HI = (uint)(v >> 32);
                        c.V1 = mem.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 0x1f;
                        long w = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)w;
                        c.HI = (uint)(w >> 32);
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 0x1f;
                        long x = (long)(int)c.A0 * (long)(int)c.T6;
                        c.LO = (uint)x;
                        c.HI = (uint)(x >> 32);
                        c.T3 += 2;
                        c.T2 += 2;
                        // Bit 15 of the result is set if either source color has it set.
                        c.A1 = c.A1 & 0x8000;
                        c.T0 = c.T0 & 0x8000;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 0x1f;
                        long y = (long)(int)c.V1 * (long)(int)c.T5;
                        c.LO = (uint)y;
                        c.HI = (uint)(y >> 32);
                        c.T0 = c.SP + 16;
                        c.A3 = c.A3 + c.T1;
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        // The buffer address for entry T4 is taken before T4 is incremented, so
                        // the write after the break still lands on entry 15.
                        c.V1 = c.T4 << 1;
                        c.T4 += 1;
                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;
                        c.V0 = (int)c.T4 < (int)0x10 ? 1u : 0u;
                        if (c.V0 == 0u)
                            break;
                        mem.WriteU16(c.V1, (ushort)c.A1);
                    }
                    // Stores entry 15, whose computation ended the inner loop.
                    mem.WriteU16(c.V1, (ushort)c.A1);
                    c.A0 = c.SP + 48;
                    c.V0 = mem.ReadU16(c.S2 + 2);
                    c.A1 = c.T0;
                    // Each step uploads one row below the previous one: y = base y + step index.
                    c.V0 = c.V0 + c.S0;
                    mem.WriteU16(c.SP + 50, (ushort)c.V0);
                    c.RA = 0x80197A3C;
                    Recompiled.SoTN_main.LoadImage(c, m);
                    c.A0 = (uint)(int)(short)mem.ReadU16(c.SP + 48);
                    c.A1 = (uint)(int)(short)mem.ReadU16(c.SP + 50);
                    c.RA = 0x80197A4C;
                    Recompiled.SoTN_main.GetClut(c, m);
                    // The GetClut return in V0 goes to 0x8003C000 + (S5 + S0)*2, one u16 per step.
                    c.V1 = c.S5 + c.S0;
                    c.S0 += 1;
                    c.V1 = c.V1 << 1;
                    c.At = 0x80040000;
                    c.At = c.At + c.V1;
                    mem.WriteU16(c.At - 0x4000, (ushort)c.V0);
                    c.V0 = (int)c.S0 < (int)c.S1 ? 1u : 0u;
                    if (c.V0 == 0u)
                        break;
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            // Restores RA and the saved registers from the frame, then drops the 0x60-byte frame.
            c.RA = mem.ReadU32(c.SP + 92);
            c.S6 = mem.ReadU32(c.SP + 88);
            c.S5 = mem.ReadU32(c.SP + 84);
            c.S4 = mem.ReadU32(c.SP + 80);
            c.S3 = mem.ReadU32(c.SP + 76);
            c.S2 = mem.ReadU32(c.SP + 72);
            c.S1 = mem.ReadU32(c.SP + 68);
            c.S0 = mem.ReadU32(c.SP + 64);
            c.SP = c.SP + 96;
        }

        /// <summary>
        /// Plays sound id A0 using the 16-bit x at offset 2 and y at offset 6 of the record pointed
        /// to by the word at 0x8006C26C, each measured from 0x80. Only a positive volume leads to
        /// the call through the function pointer at 0x8003C754, with A1 as volume and A2 as pan.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlaySfxPositional_mad(CpuContext c, IMemory m)
        {
            // The PS memory is always a PS memory
            PSMemory mem = (PSMemory)m;

            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3D94);
            c.SP = c.SP - 0x18;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2);
            // A1 is the signed horizontal offset from 0x80; it gives the pan sign and also feeds
            // the distance below.
            c.A1 = c.V0 - 0x80;
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = 0;
                c.V0 -= c.A1;
            }
            // Pan magnitude is (|dx| - 32) >> 5 with an arithmetic shift: dx 80 gives 1, dx -128
            // gives 3, and dx 0 gives -1, which the clamp below raises to 0.
            c.V0 -= 0x20;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            // Read x offset.
            c.V1 = (uint)((int)c.V0 >> 16);
            // Clamp x offset to 8.
            c.V0 = (int)c.V1 < 9 ? 1u : 0u;
            // Negative values are raised to 0, giving a range of 0..8 before the sign is applied.
            if (c.V0 == 0u)
            {
                c.A2 = 8;
            }
            else if ((int)c.V1 < 0)
            {
                c.A2 = 0;
            }
            // Pan takes the sign of dx, so x below 0x80 yields a negative pan.
            if ((int)c.A1 < 0)
            {
                c.A2 = 0u - c.A2;
            }

            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = 0;
                c.V0 -= c.A1;
            }
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 0x3D94);
            // Distance starts as |dx| - 96.
            c.A1 = c.V0 - 0x60;
            
            c.V0 = (uint)(short)mem.ReadU16(c.V1 + 6);
            c.V0 = c.V0 - 0x80;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            // A vertical offset beyond 0x70 from 0x80 adds its excess to the distance; smaller
            // offsets add nothing.
            c.V0 = c.V0 - 0x70;
            if ((int)c.V0 <= 0L)
            {
                c.V1 = c.A1;
            }
            else
            {
                c.V1 = c.A1 + c.V0;
            }
            // The distance is treated as a signed 16-bit value and halved, and a negative distance
            // becomes 0.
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

            c.V1 = 0x7f;
            // Volume is 127 minus half the distance; x 0 with y 0x80 gives distance 32, half 16,
            // volume 111. Zero or less plays nothing.
            c.A1 = c.V1 - c.V0;
            if ((int)c.A1 <= 0L)
            {
                c.A0 = c.A0 << 16;
            }
            else
            {
                // The id and pan are sign-extended from 16 bits before the indirect call.
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x38AC);
                c.RA = 0x80197B84;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
