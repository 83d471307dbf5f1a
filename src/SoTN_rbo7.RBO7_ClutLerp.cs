/*
 * Three routines that run against the emulated CPU state c and memory m. Each one lowers SP, saves
 * RA and whichever saved registers it uses, does its work, then reloads them and restores SP.
 * ClutLerp blends two 16-colour palettes in several steps, uploads each step as one row and
 * records the CLUT id it gets back. PlaySfxPositional works out pan and volume from an object's
 * position and calls a sound routine through a pointer. StageNamePopupDissolver advances a small
 * per-object state machine.
 */
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using static System.Math;

namespace Recompiled;

public static partial class SoTN_rbo7
{
    /// <summary>
    /// Arguments: A0 points to a base x and base y halfword, A1 is the start palette index, A2 is
    /// the end palette index, A3 is the step count, and the fifth argument is the first slot in the
    /// CLUT-id table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_ClutLerp(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
        // In the 96-byte frame, SP+16..47 holds the blended 16-entry palette, SP+48..55 holds the
        // upload rectangle, and SP+64..95 holds the saved registers.
        c.SP = c.SP - 96;
        a.WriteU32(c.SP + 84, c.S5);
        // The fifth argument sits in the caller's area at the old SP+16, which is SP+112 after the
        // frame is lowered.
        c.S5 = a.ReadU16(c.SP + 112);
        a.WriteU32(c.SP + 72, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 64, c.S0);
        c.S0 = 0;
        a.WriteU32(c.SP + 92, c.RA);
        a.WriteU32(c.SP + 88, c.S6);
        a.WriteU32(c.SP + 80, c.S4);
        a.WriteU32(c.SP + 76, c.S3);
        a.WriteU32(c.SP + 68, c.S1);
        c.V1 = a.ReadU16(c.S2);
        // The rectangle is 16 wide and 1 high, so each step uploads one palette row.
        c.V0 = 16;
        a.WriteU16(c.SP + 52, (ushort)c.V0);
        c.V0 = 1;
        c.S1 = c.A3;
        c.A1 = c.A1 & 65535;
        // Shifting a palette index left by 5 multiplies it by 32, the byte size of 16 two-byte
        // colours. S4 and S3 then address the start and end palettes in the same table.
        c.A1 = c.A1 << 5;
        a.WriteU16(c.SP + 54, (ushort)c.V0);
        c.V0 = 2147942400;
        c.V0 = c.V0 - 13364;
        c.S4 = c.A1 + c.V0;
        c.A2 = c.A2 & 65535;
        c.A2 = c.A2 << 5;
        c.S3 = c.A2 + c.V0;
        a.WriteU16(c.SP + 48, (ushort)c.V1);
        // A step count of zero or less skips all uploads and goes straight to the register
        // restore.
        if ((int)c.S1 > 0) {
            c.S6 = 4096;
            // The blend weight is t = S0*4096/S1, where 4096 stands for a whole. With S1=4, t
            // takes the values 0, 1024, 2048 and 3072, so the end palette itself is never
            // produced.
            c.V0 = c.S0 << 12;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // This is a signed divide that gives the MIPS result for 0x80000000 / -1. The
                // checks that follow raise a break on a zero divisor or on that overflow.
                if (c.S1 != 0) {
                    if (c.V0 == 2147483648 && c.S1 == 4294967295) {
                        c.LO = 2147483648;
                        c.HI = 0;
                    } else {
                        c.LO = (uint)((int)c.V0 / (int)c.S1);
                        c.HI = (uint)((int)c.V0 % (int)c.S1);
                    }
                }
                if (c.S1 == 0) {
                    Bios.Break(c, m);
                }
                c.At = 4294967295;
                if (c.S1 != c.At) {
                    c.At = 2147483648;
                } else {
                    c.At = 2147483648;
                    if (c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.T5 = c.LO;
                c.T4 = 0;
                c.T3 = c.S3;
                c.T2 = c.S4;
                // T6 = 4096 - t weights the start colour and T5 = t weights the end colour.
                c.T6 = c.S6 - c.T5;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Each colour holds three 5-bit channels at bits 0-4, 5-9 and 10-14, plus bit
                    // 15. Every channel is extracted from both palettes and multiplied by its
                    // weight.
                    c.A1 = a.ReadU16(c.T2);
                    c.V0 = c.A1 & 31;
                    long r1 = (long)(int)c.V0 * (long)(int)c.T6;
                    c.LO = (uint)r1;
                    c.HI = (uint)(r1 >> 32);
                    c.T0 = a.ReadU16(c.T3);
                    c.A3 = c.LO;
                    c.V0 = c.T0 & 31;
                    long r2 = (long)(int)c.V0 * (long)(int)c.T5;
                    c.LO = (uint)r2;
                    c.HI = (uint)(r2 >> 32);
                    c.A0 = a.ReadU16(c.T2);
                    c.T1 = c.LO;
                    c.V0 = c.A0 >> 5;
                    c.V0 = c.V0 & 31;
                    long r3 = (long)(int)c.V0 * (long)(int)c.T6;
                    c.LO = (uint)r3;
                    c.HI = (uint)(r3 >> 32);
                    c.V1 = a.ReadU16(c.T3);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 5;
                    c.V0 = c.V0 & 31;
                    long r4 = (long)(int)c.V0 * (long)(int)c.T5;
                    c.LO = (uint)r4;
                    c.HI = (uint)(r4 >> 32);
                    c.V0 = c.LO;
                    c.A0 = c.A0 >> 10;
                    c.A0 = c.A0 & 31;
                    long r5 = (long)(int)c.A0 * (long)(int)c.T6;
                    c.LO = (uint)r5;
                    c.HI = (uint)(r5 >> 32);
                    c.T3 = c.T3 + 2;
                    c.T2 = c.T2 + 2;
                    // Bit 15 is not blended. The result takes the OR of both inputs' bit 15.
                    c.A1 = c.A1 & 32768;
                    c.T0 = c.T0 & 32768;
                    c.A1 = c.A1 | c.T0;
                    c.A0 = c.LO;
                    c.V1 = c.V1 >> 10;
                    c.V1 = c.V1 & 31;
                    long r6 = (long)(int)c.V1 * (long)(int)c.T5;
                    c.LO = (uint)r6;
                    c.HI = (uint)(r6 >> 32);
                    c.T0 = c.SP + 16;
                    c.A3 = c.A3 + c.T1;
                    // Each channel becomes (start*(4096-t) + end*t) >> 12. For example, with
                    // t=1024, start 31 and end 0, the result is 95232 >> 12 = 23.
                    c.A3 = c.A3 >> 12;
                    c.A1 = c.A1 | c.A3;
                    c.A2 = c.A2 + c.V0;
                    c.A2 = c.A2 >> 12;
                    c.A2 = c.A2 << 5;
                    c.A1 = c.A1 | c.A2;
                    // V1 is the buffer address for entry T4, taken before T4 is incremented.
                    c.V1 = c.T4 << 1;
                    c.T4 = c.T4 + 1;
                    c.V1 = c.V1 + c.T0;
                    c.V0 = c.LO;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 >> 12;
                    c.A0 = c.A0 << 10;
                    c.A1 = c.A1 | c.A0;
                    c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0);
                    // The exit test comes before the store, so the 16th entry is written by the
                    // store after the loop. Each of the 16 entries is written exactly once.
                    if (c.V0 == 0u) {
                        break;
                    }
                    a.WriteU16(c.V1, (ushort)c.A1);
                }
                a.WriteU16(c.V1, (ushort)c.A1);
                // LoadImage receives A0 = the rectangle and A1 = the buffer. The row's y is base y
                // + S0, so step n lands on row n.
                c.A0 = c.SP + 48;
                c.V0 = a.ReadU16(c.S2 + 2);
                c.A1 = c.T0;
                c.V0 = c.V0 + c.S0;
                a.WriteU16(c.SP + 50, (ushort)c.V0);
                c.RA = 2149184324;
                SoTN_main.LoadImage(c, m);
                // GetClut is passed the sign-extended x and y of the row just uploaded. Its V0
                // result is stored as the halfword at table index S5+S0.
                c.A0 = (uint)(short)a.ReadU16(c.SP + 48);
                c.A1 = (uint)(short)a.ReadU16(c.SP + 50);
                c.RA = 2149184340;
                SoTN_main.GetClut(c, m);
                c.V1 = c.S5 + c.S0;
                c.S0 = c.S0 + 1;
                c.V1 = c.V1 << 1;
                c.At = 2147745792;
                c.At = c.At + c.V1;
                a.WriteU16(c.At - 16124, (ushort)c.V0);
                c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = c.S0 << 12;
            }
            c.V0 = c.S0 << 12;
        }
        // The saved registers are reloaded from the same offsets they were written to, and then
        // the frame is released.
        c.RA = a.ReadU32(c.SP + 92);
        c.S6 = a.ReadU32(c.SP + 88);
        c.S5 = a.ReadU32(c.SP + 84);
        c.S4 = a.ReadU32(c.SP + 80);
        c.S3 = a.ReadU32(c.SP + 76);
        c.S2 = a.ReadU32(c.SP + 72);
        c.S1 = a.ReadU32(c.SP + 68);
        c.S0 = a.ReadU32(c.SP + 64);
        c.SP = c.SP + 96;
    }
    /// <summary>
    /// Reads an object pointer from a fixed address and takes signed halfwords at +2 (x) and +6
    /// (y). It then calls the routine whose pointer is stored at a second fixed address, passing A0
    /// = the sign-extended low 16 bits of the incoming A0, A1 = volume and A2 = pan.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_PlaySfxPositional(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.SP = c.SP - 24;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 2);
        // A1 is the signed horizontal distance from 128.
        c.A1 = c.V0 - 128;
        c.V0 = c.A1;
        if ((int)c.A1 < 0) {
            c.V0 = 0 - c.V0;
        }
        // Pan is (|dx| - 32) >> 5. Its 16-bit value is clamped to 0..8 and then given the sign of
        // dx. For x=300, dx=172 and (172-32) >> 5 = 4. For x=128, -32 >> 5 = -1, which clamps to
        // 0.
        c.V0 = c.V0 - 32;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        if (c.V0 == 0u) {
            c.A2 = 8;
        } else if ((int)c.V1 < 0) {
            c.A2 = 0;
        }
        if ((int)c.A1 < 0) {
            c.A2 = 0 - c.A2;
        }
        c.V0 = c.A1;
        if ((int)c.A1 < 0) {
            c.V0 = 0 - c.V0;
        }
        c.V1 = 2147942400;
        c.V1 = a.ReadU32(c.V1 - 15432);
        // The attenuation starts as |dx| - 96. It gains |y-128| - 112 only when that part is
        // positive.
        c.A1 = c.V0 - 96;
        c.V0 = (uint)(short)a.ReadU16(c.V1 + 6);
        c.V0 = c.V0 - 128;
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        c.V0 = c.V0 - 112;
        c.V1 = c.A1;
        if ((int)c.V0 > 0) {
            c.V1 = c.A1 + c.V0;
        }
        c.V0 = c.V1 << 16;
        // The sign is tested on the 16-bit value, and a negative total counts as 0.
        if ((int)c.V0 < 0) {
            c.V1 = 0;
            c.V0 = c.V1 << 16;
        }
        // Shifting right by 17 halves the 16-bit total, and volume = 127 - half. For x=300, y=128:
        // 172-96 = 76, half is 38, volume is 89. At the centre the total is -96, which becomes 0,
        // giving volume 127.
        c.V0 = (uint)((int)c.V0 >> 17);
        c.V1 = 127;
        c.A1 = c.V1 - c.V0;
        c.A0 = c.A0 << 16;
        // When the volume is 0 or less (a total of 254 or more), the sound routine is not called.
        if ((int)c.A1 > 0) {
            c.A2 = c.A2 << 16;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14248);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149184652;
            Dispatcher.Call(c, m, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    /// <summary>
    /// A0 points to an object whose byte at +43 selects state 0, 1 or 2. Any other value does
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_StageNamePopupDissolver(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24;
        a.WriteU32(c.SP + 16, c.RA);
        c.V1 = a.ReadU8(c.A0 + 43);
        c.V0 = 1;
        // In state 1, the byte at +31 counts up to 20, and the step derived from it is added each
        // frame.
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            c.V0 = a.ReadU8(c.A0 + 31);
            c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
            c.V1 = 3435921408;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU8(c.A0 + 31);
                c.V0 = c.V0 + 1;
                a.WriteU8(c.A0 + 31, (byte)c.V0);
            }
            c.V0 = a.ReadU8(c.A0 + 31);
            c.V1 = c.V1 | 52429;
            // Multiplying by 0xCCCCCCCD and keeping HI >> 2 divides by 5 unsigned. A counter of 20
            // gives 4 and 12 gives 2, so the step runs from 0 to 4.
            ulong num6 = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)num6;
            c.HI = (uint)(num6 >> 32);
            c.A1 = 4;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = a.ReadU16(c.A0 + 8);
            c.V1 = c.V1 & 255;
            c.V0 = c.V1 + c.V0;
            // The halfwords at +8 and +20 move by the step. The new +8 value is also copied to +32
            // and +44.
            a.WriteU16(c.A0 + 8, (ushort)c.V0);
            a.WriteU16(c.A0 + 32, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 20);
            c.A2 = a.ReadU16(c.A0 + 8);
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.A0 + 20, (ushort)c.V1);
            a.WriteU16(c.A0 + 44, (ushort)c.A2);
            c.RA = 2149185116;
            // RBO7_PrimDecreaseBrightness is called with A0 = the object, A1 = 4 and A2 = the new
            // +8 value.
            RBO7_PrimDecreaseBrightness(c, m);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                // In state 0, the byte at +19 acts as a timer. Below 128 it counts down, and
                // reaching 0 sets state 1. At 128 or above it counts up, and wrapping from 255 to
                // 0 sets state 2.
                if (c.V1 == 0u) {
                    c.V0 = a.ReadU8(c.A0 + 19);
                    c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU8(c.A0 + 19);
                        c.V0 = c.V0 - 1;
                        a.WriteU8(c.A0 + 19, (byte)c.V0);
                        c.V0 = c.V0 & 255;
                        if (c.V0 == 0) {
                            c.V0 = 1;
                            a.WriteU8(c.A0 + 43, (byte)c.V0);
                        } else {
                            c.V0 = 1;
                        }
                    } else {
                        c.V0 = a.ReadU8(c.A0 + 19);
                        c.V0 = c.V0 + 1;
                        a.WriteU8(c.A0 + 19, (byte)c.V0);
                        c.V0 = c.V0 & 255;
                        if (c.V0 == 0) {
                            c.V0 = 2;
                            a.WriteU8(c.A0 + 43, (byte)c.V0);
                        } else {
                            c.V0 = 2;
                        }
                    }
                    // This block runs only on the frame the state changes. It writes 80 into
                    // A1..A1+2 and A1+24..A1+26, where A1 = A0+16 for state 1 and A0+4 for state
                    // 2. It then clears +31 so the step counter restarts.
                    c.V1 = a.ReadU8(c.A0 + 43);
                    c.V0 = 1;
                    if (c.V1 != 0u) {
                        c.A1 = c.A0 + 4;
                        if (c.V1 == c.V0) {
                            c.A1 = c.A0 + 16;
                        }
                        c.A3 = 80;
                        c.A2 = 1;
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = 2;
                            c.V0 = c.A1 + 2;
                            // Each store happens before V1 drops from 2, so three bytes are
                            // written, running from A1+2 down to A1.
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                a.WriteU8(c.V0, (byte)c.A3);
                                c.V1 = c.V1 - 1;
                                if ((int)c.V1 < 0) {
                                    break;
                                }
                                c.V0 = c.V0 - 1;
                            }
                            c.V0 = c.V0 - 1;
                            c.A2 = c.A2 - 1;
                            if ((int)c.A2 < 0) {
                                break;
                            }
                            c.A1 = c.A1 + 24;
                        }
                        c.A1 = c.A1 + 24;
                        a.WriteU8(c.A0 + 31, (byte)0);
                    }
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    // State 2 mirrors state 1 but subtracts the step from +8 and +20. It passes
                    // the step itself, not +8, as A2.
                    c.V0 = a.ReadU8(c.A0 + 31);
                    c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
                    c.V1 = 3435921408;
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU8(c.A0 + 31);
                        c.V0 = c.V0 + 1;
                        a.WriteU8(c.A0 + 31, (byte)c.V0);
                    }
                    c.V0 = a.ReadU8(c.A0 + 31);
                    c.V1 = c.V1 | 52429;
                    ulong num7 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)num7;
                    c.HI = (uint)(num7 >> 32);
                    c.A1 = 4;
                    c.V0 = c.HI;
                    c.V1 = c.V0 >> 2;
                    c.V0 = a.ReadU16(c.A0 + 8);
                    c.A2 = c.V1 & 255;
                    c.V0 = c.V0 - c.A2;
                    a.WriteU16(c.A0 + 8, (ushort)c.V0);
                    a.WriteU16(c.A0 + 32, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.A0 + 20);
                    c.V1 = a.ReadU16(c.A0 + 8);
                    c.V0 = c.V0 - c.A2;
                    a.WriteU16(c.A0 + 20, (ushort)c.V0);
                    a.WriteU16(c.A0 + 44, (ushort)c.V1);
                    c.RA = 2149185116;
                    RBO7_PrimDecreaseBrightness(c, m);
                }
            }
        }
        // Only RA was saved in this frame, so it alone is reloaded before SP is restored.
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
