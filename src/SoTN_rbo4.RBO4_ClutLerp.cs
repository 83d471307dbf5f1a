/*
 * Three routines operate on guest registers in CpuContext and guest memory through PSMemory, each
 * saving the registers it uses in its own stack frame and restoring them before it returns.
 * RBO4_ClutLerp blends two 16-colour palette rows over a number of steps, uploads each blend with
 * LoadImage, and records the GetClut result for each step in a halfword table.
 * RBO4_PlaySfxPositional turns two coordinates read through a global pointer into a level and a
 * signed side value, then calls a function pointer only when the level is positive.
 * RBO4_StageNamePopupDissolver runs a three-state machine on the record at A0 and calls
 * RBO4_PrimDecreaseBrightness while it moves.
 */
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_rbo4 {
    /// <summary>
    /// Takes A0 as a pointer to two halfwords (x, then base y), A1 and A2 as row indices into a
    /// 32-byte-per-row table, A3 as the step count, and a fifth halfword argument from the caller's
    /// stack. The outer loop runs once per step, and the inner loop fills one 16-entry row into a
    /// buffer at SP+16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_ClutLerp(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;
        c.SP -= 96;

        ms.WriteU32(c.SP + 84, c.S5);

        // After the 96-byte frame is reserved, SP+112 is caller SP+16, which holds the fifth
        // argument. It is used as the first table index for the stored results.
        c.S5 = ms.ReadU16(c.SP + 112);

        ms.WriteU32(c.SP + 72, c.S2);
        c.S2 = c.A0;

        ms.WriteU32(c.SP + 64, c.S0);
        c.S0 = 0;

        ms.WriteU32(c.SP + 92, c.RA);
        ms.WriteU32(c.SP + 88, c.S6);
        ms.WriteU32(c.SP + 80, c.S4);
        ms.WriteU32(c.SP + 76, c.S3);
        ms.WriteU32(c.SP + 68, c.S1);
        c.V1 = ms.ReadU16(c.S2);
        c.V0 = 16;

        // SP+48..55 forms the rectangle passed to LoadImage: x from [A0], y written per step,
        // width 16 and height 1.
        ms.WriteU16(c.SP + 52, (ushort)(c.V0));
        c.V0 = 1;
        c.S1 = c.A3;

        c.A1 &= 65535;
        // Each row is 16 halfword colours, so each index is scaled by 32 bytes to give the row
        // start in S4 (source) and S3 (target).
        c.A1 <<= 5;

        ms.WriteU16(c.SP + 54, (ushort)(c.V0));
        c.V0 = 2147942400;
        c.V0 -= 13364;

        c.S4 = c.A1 + c.V0;

        c.A2 &= 65535;
        c.A2 <<= 5;

        c.S3 = c.A2 + c.V0;

        // A step count of zero or less skips all uploads, so only x is stored and no table entry
        // is written.
        if ((int)c.S1 <= 0) {
            ms.WriteU16(c.SP + 48, (ushort)(c.V1));
        } else {
            ms.WriteU16(c.SP + 48, (ushort)(c.V1));
            c.S6 = 4096;
            c.V0 = c.S0 << 12;
            while (true) {
                Poll(c, m);
                if (c.S1 != 0) {
                    // The divide gives T5 = (step << 12) / count, which is the weight of the
                    // target row in 1/4096 units. The special case and the Break calls follow the
                    // divide-by-zero and overflow trap rules. Example: with count 4 and step 1, T5
                    // = 4096 / 4 = 1024 and T6 = 3072.
                    if (c.V0 == 2147483648 && c.S1 == unchecked((uint)-1)) {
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
                c.At = unchecked((uint)-1);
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
                // T6 is the weight of the source row, so the two weights always sum to 4096.
                c.T6 = c.S6 - c.T5;
                while (true) {
                    Poll(c, m);
                    c.A1 = ms.ReadU16(c.T2);

                    // Each colour is split into three 5-bit fields at bits 0, 5 and 10, and each
                    // field is blended as (source*T6 + target*T5) >> 12. Example: a source value
                    // of 31, a target of 0 and T6 = 3072 give 95232 >> 12 = 23.
                    c.V0 = c.A1 & 31;

                    {var mul_tmp_var = (long)((int)c.V0 * (long)(int)c.T6);
                    c.LO = (uint)mul_tmp_var; 
                    c.HI = (uint)(mul_tmp_var >> 32);}
                    c.T0 = ms.ReadU16(c.T3);
                    c.A3 = c.LO;
                    c.V0 = c.T0 & 31;

                    {var mul_tmp_var = (long)((int)c.V0 * (long)(int)c.T5);
                    c.LO = (uint)mul_tmp_var; 
                    c.HI = (uint)(mul_tmp_var >> 32);}
                    c.A0 = ms.ReadU16(c.T2);

                    c.T1 = c.LO;
                    c.V0 = c.A0 >> 5;

                    c.V0 &= 31;

                    {var mul_tmp_var = (long)((int)c.V0 * (long)(int)c.T6);
                    c.LO = (uint)mul_tmp_var; 
                    c.HI = (uint)(mul_tmp_var >> 32);}
                    c.V1 = ms.ReadU16(c.T3);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 5;

                    c.V0 &= 31;

                    {var mul_tmp_var = (long)((int)c.V0 * (long)(int)c.T5);
                    c.LO = (uint)mul_tmp_var; 
                    c.HI = (uint)(mul_tmp_var >> 32);}
                    c.V0 = c.LO;

                    c.A0 >>= 10;

                    c.A0 &= 31;

                    {var mul_tmp_var = (long)((int)c.A0 * (long)(int)c.T6);
                    c.LO = (uint)mul_tmp_var; 
                    c.HI = (uint)(mul_tmp_var >> 32);}
                    c.T3 += 2;
                    c.T2 += 2;

                    // Bit 15 of the result is set if either input colour has it set. It is not
                    // interpolated.
                    c.A1 &= 32768;

                    c.T0 &= 32768;

                    c.A1 |= c.T0;
                    c.A0 = c.LO;

                    c.V1 >>= 10;

                    c.V1 &= 31;

                    {var mul_tmp_var = (long)((int)c.V1 * (long)(int)c.T5);
                    c.LO = (uint)mul_tmp_var; 
                    c.HI = (uint)(mul_tmp_var >> 32);}
                    c.T0 = c.SP + 16;
                    c.A3 += c.T1;

                    c.A3 >>= 12;

                    c.A1 |= c.A3;
                    c.A2 += c.V0;

                    c.A2 >>= 12;

                    c.A2 <<= 5;

                    c.A1 |= c.A2;
                    // V1 points at buffer slot T4 before T4 is incremented. The loop breaks before
                    // storing the sixteenth value, so the store after the loop writes that last
                    // entry.
                    c.V1 = c.T4 << 1;
                    c.T4 += 1;
                    c.V1 += c.T0;
                    c.V0 = c.LO;
                    c.A0 += c.V0;

                    c.A0 >>= 12;

                    c.A0 <<= 10;

                    c.A1 |= c.A0;
                    c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0);
                    if (c.V0 == 0) break;

                    ms.WriteU16(c.V1, (ushort)(c.A1));
                }
                ms.WriteU16(c.V1, (ushort)(c.A1));
                c.A0 = c.SP + 48;
                c.V0 = ms.ReadU16(c.S2 + 2);

                c.A1 = c.T0;
                // Each step uploads to a row one line below the previous step, at base y plus the
                // step index.
                c.V0 += c.S0;

                ms.WriteU16(c.SP + 50, (ushort)(c.V0));

                // RA is set before each call so that the callee sees the return address it
                // expects.
                c.RA = 0x801A227C;
                SoTN_main.LoadImage(c, m);

                c.A0 = (uint)(short)ms.ReadU16(c.SP + 48);

                c.A1 = (uint)(short)ms.ReadU16(c.SP + 50);

                c.RA = 0x801A228C;
                SoTN_main.GetClut(c, m);

                // The GetClut result is stored as a halfword at a fixed table address plus
                // 2*(fifth argument + step). S0 is incremented only after its value is used here.
                c.V1 = c.S5 + c.S0;

                c.S0 += 1;

                c.V1 <<= 1;
                c.At = 2147745792;
                c.At += c.V1;

                ms.WriteU16(c.At - 16124, (ushort)(c.V0));
                c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                if (c.V0 == 0) break;
                c.V0 = c.S0 << 12;
            }
            c.V0 = c.S0 << 12;
        }

        c.RA = ms.ReadU32(c.SP + 92);
        c.S6 = ms.ReadU32(c.SP + 88);
        c.S5 = ms.ReadU32(c.SP + 84);
        c.S4 = ms.ReadU32(c.SP + 80);
        c.S3 = ms.ReadU32(c.SP + 76);
        c.S2 = ms.ReadU32(c.SP + 72);
        c.S1 = ms.ReadU32(c.SP + 68);
        c.S0 = ms.ReadU32(c.SP + 64);

        c.SP += 96;
        return;
    }
    /// <summary>
    /// Reads two signed halfwords at offsets 2 and 6 through a pointer loaded from a fixed address,
    /// compares each with 128, and passes A0 (sign-extended to 16 bits), a level and a side value
    /// to a function pointer loaded from another fixed address.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_PlaySfxPositional(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = ms.ReadU32(c.V0 - 15432);

        c.SP -= 24;

        ms.WriteU32(c.SP + 16, c.RA);
        c.V0 = (uint)(short)ms.ReadU16(c.V0 + 2);

        // The side value is (|x-128| - 32) >> 5, clamped to the range 0..8 and then given the sign
        // of x-128. Example: x = 224 gives (96-32) >> 5 = 2, and x = 0 gives -((128-32) >> 5) =
        // -3.
        c.A1 = c.V0 - 128;

        if ((int)c.A1 >= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        c.V0 -= 32;

        c.V0 = (uint)((int)c.V0 >> 5);

        c.A2 = c.V0;

        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);

        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        if (c.V0 == 0) {
            c.A2 = 8;
        } else if ((int)c.V1 < 0) {
            c.A2 = 0;
        }

        if ((int)c.A1 < 0) c.A2 = 0u - c.A2;

        if ((int)c.A1 >= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        c.V1 = 2147942400;
        c.V1 = ms.ReadU32(c.V1 - 15432);

        // The distance starts at |x-128| - 96. The excess of |y-128| over 112 is added only when
        // that excess is positive.
        c.A1 = c.V0 - 96;

        c.V0 = (uint)(short)ms.ReadU16(c.V1 + 6);

        c.V0 -= 128;

        if ((int)c.V0 < 0) c.V0 = 0u - c.V0;

        c.V0 -= 112;

        if ((int)c.V0 <= 0) {
            c.V1 = c.A1;
        } else {
            c.V1 = c.A1;
            c.V1 = c.A1 + c.V0;
        }
        // A distance that is negative as a 16-bit value counts as 0, and any other distance is
        // halved. Example: x = 0 and y = 128 give a distance of 32 and a level of 127 - 16 = 111.
        c.V0 = c.V1 << 16;

        if ((int)c.V0 >= 0) {
            c.V0 = (uint)((int)c.V0 >> 17);
        } else {
            c.V0 = (uint)((int)c.V0 >> 17);
            c.V1 = 0;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        c.V1 = 127;
        c.A1 = c.V1 - c.V0;

        // When the level is zero or negative, the call is skipped.
        if ((int)c.A1 <= 0) {
            c.A0 = c.A0 << 16;
        } else {
            c.A0 = c.A0 << 16;
            c.A2 = c.A2 << 16;
            c.V0 = 2147745792;
            c.V0 = ms.ReadU32(c.V0 - 14248);

            c.A0 = (uint)((int)c.A0 >> 16);

            c.A2 = (uint)((int)c.A2 >> 16);

            c.RA = 0x801A23C4;
            Dispatcher.Call(c, m, c.V0);
        }

        c.RA = ms.ReadU32(c.SP + 16);

        c.SP += 24;

        return;
    }

    /// <summary>
    /// Uses the byte at +43 as the state. In state 0, a byte counter at +19 moves toward 0 or
    /// toward wrap-around. States 1 and 2 move the halfwords at +8 and +20 by an accelerating step,
    /// up or down respectively. Any state above 2 does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_StageNamePopupDissolver(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;
        c.SP -= 24;

        ms.WriteU32(c.SP + 16, c.RA);

        c.V1 = ms.ReadU8(c.A0 + 43);
        c.V0 = 1;

        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);

            c.V0 = ms.ReadU8(c.A0 + 31);

            // The byte at +31 counts up by one per call and stops at 20.
            c.V0 = (uint)((int)c.V0 < 20 ? 1 : 0);
            if (c.V0 == 0) {
                c.V1 = 0xCCCC0000;
            } else {
                c.V1 = 0xCCCC0000;
                c.V0 = ms.ReadU8(c.A0 + 31);

                c.V0 += 1;

                ms.WriteU8(c.A0 + 31, (byte)(c.V0));
            }
            c.V0 = ms.ReadU8(c.A0 + 31);

            // Multiplying by 0xCCCCCCCD and shifting HI right by 2 divides by 5, so the step is
            // counter/5. Example: counter 20 gives a step of 4, and counters 1 to 4 give 0.
            c.V1 |= 0xCCCD;
            {var mul_tmp_var = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)mul_tmp_var; 
            c.HI = (uint)(mul_tmp_var >> 32);}

            c.A1 = 4;
            c.V0 = c.HI;

            c.V1 = c.V0 >> 2;
            c.V0 = ms.ReadU16(c.A0 + 8);

            c.V1 &= 0xFF;

            c.V0 = c.V1 + c.V0;

            // The moved value at +8 is also copied to +32 and +44, and the same step is added to
            // +20.
            ms.WriteU16(c.A0 + 8, (ushort)(c.V0));

            ms.WriteU16(c.A0 + 32, (ushort)(c.V0));
            c.V0 = ms.ReadU16(c.A0 + 20);
            c.A2 = ms.ReadU16(c.A0 + 8);

            c.V1 += c.V0;

            ms.WriteU16(c.A0 + 20, (ushort)(c.V1));

            ms.WriteU16(c.A0 + 44, (ushort)(c.A2));

            c.RA = 0x801A2594;
            // A1 is set to 4 before the call, and A0 still points at the record.
            RBO4_PrimDecreaseBrightness(c, m);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                // A counter below 128 counts down, and reaching 0 moves to state 1. A counter of
                // 128 or more counts up, and wrapping from 255 to 0 moves to state 2. Example: 3
                // reaches 0 after three calls.
                if (c.V1 == 0) {
                    c.V0 = ms.ReadU8(c.A0 + 19);

                    c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = ms.ReadU8(c.A0 + 19);

                        c.V0 -= 1;

                        ms.WriteU8(c.A0 + 19, (byte)(c.V0));
                        c.V0 &= 255;

                        if (c.V0 != 0) {
                            c.V0 = 1;
                        } else {
                            c.V0 = 1;

                            ms.WriteU8(c.A0 + 43, (byte)(c.V0));
                        }
                    } else {
                        c.V0 = ms.ReadU8(c.A0 + 19);

                        c.V0 += 1;

                        ms.WriteU8(c.A0 + 19, (byte)(c.V0));
                        c.V0 &= 255;

                        if (c.V0 != 0) {
                            c.V0 = 2;
                        } else {
                            c.V0 = 2;

                            ms.WriteU8(c.A0 + 43, (byte)(c.V0));
                        }
                    }
                    c.V1 = ms.ReadU8(c.A0 + 43);

                    // Only a state change made in this call reaches the loop below.
                    if (c.V1 == 0) {
                        c.V0 = 1;
                    } else {
                        c.V0 = 1;

                        if (c.V1 != c.V0) {
                            // State 2 starts at +4 and state 1 starts at +16. The loops write 80
                            // to three bytes in each of two 24-byte records, from offset +2 down
                            // to +0.
                            c.A1 = c.A0 + 4;
                        } else {
                            c.A1 = c.A0 + 4;
                            c.A1 = c.A0 + 16;
                        }

                        c.A3 = 80;
                        c.A2 = 1;
                        while (true) {
                            Poll(c, m);
                            c.V1 = 2;

                            c.V0 = c.A1 + 2;
                            while (true) {
                                Poll(c, m);
                                ms.WriteU8(c.V0, (byte)(c.A3));
                                c.V1 -= 1;

                                if ((int)c.V1 < 0) break;
                                c.V0 -= 1;
                            }
                            c.V0 -= 1;

                            c.A2 -= 1;

                            if ((int)c.A2 < 0) break;
                            c.A1 += 24;
                        }
                        c.A1 += 24;

                        // The step counter is reset so that the next state's movement starts from
                        // a step of 0.
                        ms.WriteU8(c.A0 + 31, (byte)0);
                    }
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = ms.ReadU8(c.A0 + 31);

                    c.V0 = (uint)((int)c.V0 < 20 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V1 = 0xCCCC0000;
                    } else {
                        c.V1 = 0xCCCC0000;
                        c.V0 = ms.ReadU8(c.A0 + 31);

                        c.V0 += 1;

                        ms.WriteU8(c.A0 + 31, (byte)(c.V0));
                    }
                    c.V0 = ms.ReadU8(c.A0 + 31);

                    c.V1 |= 0xCCCD;
                    {var mul_tmp_var = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)mul_tmp_var; 
                    c.HI = (uint)(mul_tmp_var >> 32);}

                    c.A1 = 4;
                    c.V0 = c.HI;

                    c.V1 = c.V0 >> 2;
                    c.V0 = ms.ReadU16(c.A0 + 8);

                    c.A2 = c.V1 & 0xFF;

                    // State 2 mirrors state 1, but it subtracts the step from +8 and +20 instead
                    // of adding it.
                    c.V0 -= c.A2;

                    ms.WriteU16(c.A0 + 8, (ushort)(c.V0));

                    ms.WriteU16(c.A0 + 32, (ushort)(c.V0));
                    c.V0 = ms.ReadU16(c.A0 + 20);
                    c.V1 = ms.ReadU16(c.A0 + 8);

                    c.V0 -= c.A2;

                    ms.WriteU16(c.A0 + 20, (ushort)(c.V0));

                    ms.WriteU16(c.A0 + 44, (ushort)(c.V1));

                    c.RA = 0x801A2594;
                    RBO4_PrimDecreaseBrightness(c, m);
                }
            }
        }

        c.RA = ms.ReadU32(c.SP + 16);

        c.SP += 24;

        return;
    }
}
