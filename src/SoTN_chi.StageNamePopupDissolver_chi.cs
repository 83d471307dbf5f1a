/*
 * Animates a record at A0 through a byte state at +0x2B: state 0 counts a byte at +0x13 until it
 * reaches zero, which switches the state to 1 or 2. States 1 and 2 slide two 16-bit coordinate
 * pairs by a step that grows with a byte counter at +0x1F. They then hand the record to
 * PrimDecreaseBrightness_chi. Other state values only set up and tear down the stack frame.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_chi
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StageNamePopupDissolver_chi(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        // Reserves 0x18 bytes and saves RA at SP+0x10, because the later call overwrites RA; it is
        // restored before the function returns.
        c.SP -= 0x18;
        psm.WriteU32(c.SP + 0x10, c.RA);
        // State 1 selects mode 1 and state 2 selects mode 2. State 0 runs the countdown, and a
        // state above 2 does nothing.
        c.V1 = psm.ReadU8(c.A0 + 0x2B);
        c.V0 = 1;
        uint mode = 0;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((((int)(c.V1) < (int)(0x2)) ? 1 : 0));
            mode = 1;
        }
        else
        {
            c.V0 = (uint)((((int)(c.V1) < (int)(0x2)) ? 1 : 0));
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.V0 = psm.ReadU8(c.A0 + 0x13);
                    // Below 0x80 the byte counts down, and reaching zero sets state 1. From 0x80
                    // up it counts up until it wraps from 0xFF to 0, which sets state 2. For
                    // example, starting at 0xFE the state changes on the second call.
                    c.V0 = (uint)(((c.V0 < 0x80U)) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = psm.ReadU8(c.A0 + 0x13);
                        c.V0 = c.V0 - 1;
                        psm.WriteU8(c.A0 + 0x13, (byte)c.V0);
                        c.V0 &= 0xFF;
                        if (c.V0 == 0)
                        {
                            psm.WriteU8(c.A0 + 0x2B, 1);
                        }
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = psm.ReadU8(c.A0 + 0x13);
                        c.V0 = c.V0 + 1;
                        psm.WriteU8(c.A0 + 0x13, (byte)c.V0);
                        c.V0 &= 0xFF;
                        if (c.V0 == 0)
                        {
                            psm.WriteU8(c.A0 + 0x2B, 2);
                        }
                        c.V0 = 0x2;
                    }
                    // State was 0 on entry, so a nonzero value here means the state changed during
                    // this call. Movement waits until the next call, because mode is still 0.
                    c.V1 = psm.ReadU8(c.A0 + 0x2B);
                    c.V0 = 1;
                    if (c.V1 != 0)
                    {
                        if (c.V1 != c.V0)
                        {
                            c.A1 = c.A0 + 0x4;
                        }
                        else
                        {
                            c.A1 = c.A0 + 0x10;
                        }
                        // The outer loop runs twice (A2 = 1, then 0) and the inner loop three
                        // times. Together they write 0x50 to base+0..2 and base+0x18..0x1A, where
                        // base is +0x10 for state 1 and +0x4 for state 2.
                        c.A3 = 0x50;
                        c.A2 = 1;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V1 = 0x2;
                            c.V0 = c.A1 + 0x2;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                psm.WriteU8(c.V0, (byte)c.A3);
                                c.V1 -= 1;
                                if ((int)c.V1 < 0)
                                {
                                    break;
                                }
                                c.V0 -= 1;
                            }
                            c.V0 -= 1;
                            c.A2 -= 1;
                            if ((int)c.A2 < 0)
                            {
                                break;
                            }
                            c.A1 += 0x18;
                        }
                        c.A1 += 0x18;
                        // Clears the step counter so that movement in the new state starts slow.
                        psm.WriteU8(c.A0 + 0x1F, 0);
                    }
                }
            }
            else
            {
                c.V0 = 0x2;
                if (c.V1 == c.V0)
                {
                    mode = 2;
                }
            }
        }
        if (mode != 0)
        {
            c.V0 = psm.ReadU8(c.A0 + 0x1F);
            // The counter stops increasing at 0x14 (20).
            c.V0 = (uint)(((c.V0 < 0x14U)) ? 1 : 0);
            c.V1 = 0xCCCC0000;
            if (c.V0 != 0)
            {
                c.V0 = psm.ReadU8(c.A0 + 0x1F);
                c.V0 = c.V0 + 1;
                psm.WriteU8(c.A0 + 0x1F, (byte)c.V0);
            }
            c.V0 = psm.ReadU8(c.A0 + 0x1F);
            c.V1 = c.V1 | 0xCCCD;
            // Multiplying by 0xCCCCCCCD and keeping HI >> 2 computes counter / 5, rounded down.
            // Counter 20 gives 4, and counter 7 gives 1, so the step ranges from 0 to 4.
            ulong result_8005CFF8 = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)(result_8005CFF8 >> 0);
            c.HI = (uint)(result_8005CFF8 >> 32);
            c.A1 = 0x4;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = psm.ReadU16(c.A0 + 0x8);
            if (mode == 1)
            {
                // Mode 1 adds the step to the halfwords at +0x8 and +0x14 and copies the new +0x8
                // value to +0x20 and +0x2C. The 16-bit stores wrap on overflow.
                c.V1 &= 0xFF;
                c.V0 = c.V1 + c.V0;
                psm.WriteU16(c.A0 + 0x8, (ushort)c.V0);
                psm.WriteU16(c.A0 + 0x20, (ushort)c.V0);
                c.V0 = psm.ReadU16(c.A0 + 0x14);
                c.A2 = psm.ReadU16(c.A0 + 0x8);
                c.V1 = c.V1 + c.V0;
                psm.WriteU16(c.A0 + 0x14, (ushort)c.V1);
                psm.WriteU16(c.A0 + 0x2C, (ushort)c.A2);
            }
            else
            {
                // Mode 2 subtracts the same step from the same fields.
                c.A2 = c.V1 & 0xFF;
                c.V0 = c.V0 - c.A2;
                psm.WriteU16(c.A0 + 0x8, (ushort)c.V0);
                psm.WriteU16(c.A0 + 0x20, (ushort)c.V0);
                c.V0 = psm.ReadU16(c.A0 + 0x14);
                c.V1 = psm.ReadU16(c.A0 + 0x8);
                c.V0 = c.V0 - c.A2;
                psm.WriteU16(c.A0 + 0x14, (ushort)c.V0);
                psm.WriteU16(c.A0 + 0x2C, (ushort)c.V1);
            }
            c.RA = 0x801AD2AC;
            // Called with A0 still pointing at the record and A1 = 4.
            PrimDecreaseBrightness_chi(c, m);
        }
        c.RA = psm.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
}
