/*
 * These routines work through an emulated register file (CpuContext) and memory (PSMemory). They
 * take arguments in A0–A3 and on the stack, and each saves what it overwrites in a stack frame
 * that it restores on exit. BO2_ClutLerp blends two 16-colour palettes over a number of steps. For
 * each step it uploads the blended row and stores the value GetClut returns into a table.
 * BO2_PlaySfxPositional derives a signed offset and a level from two coordinates of a shared
 * object, and calls a routine through a pointer only when the level is positive.
 * BO2_StageNamePopupDissolver advances a three-state fade on an object and calls
 * BO2_PrimDecreaseBrightness while in states 1 and 2.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo2
{
    /// <summary>
    /// Blends the palette at index A1 toward the one at index A2 in A3 steps; A3 ≤ 0 does nothing.
    /// Each step writes 16 blended colours to a stack buffer, passes them with a rect to
    /// SoTN_main.LoadImage at row y+step, and stores GetClut's result at entry S5+step of a
    /// halfword table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_ClutLerp(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 96u;
        memory.WriteU32(c.SP + 84u, c.S5);
        // After SP drops by 96, SP+112 is the caller's SP+16, the first stack-passed argument
        // slot, which becomes S5.
        c.S5 = memory.ReadU16(c.SP + 112u);
        memory.WriteU32(c.SP + 72u, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 64u, c.S0);
        c.S0 = 0u;
        memory.WriteU32(c.SP + 92u, c.RA);
        memory.WriteU32(c.SP + 88u, c.S6);
        memory.WriteU32(c.SP + 80u, c.S4);
        memory.WriteU32(c.SP + 76u, c.S3);
        memory.WriteU32(c.SP + 68u, c.S1);
        // The 8-byte rect at SP+48 holds x from the A0 struct, a y filled in per step at SP+50,
        // width 16 and height 1: one row of 16 halfword colours.
        c.V1 = memory.ReadU16(c.S2);
        c.V0 = 16u;
        memory.WriteU16(c.SP + 52u, (ushort)c.V0);
        c.V0 = 1u;
        c.S1 = c.A3;
        c.A1 &= 65535u;
        // Each palette is 16 halfwords, or 32 bytes, so the shift turns a palette index into a
        // byte offset; index 3 gives 96 bytes past the base.
        c.A1 <<= 5;
        memory.WriteU16(c.SP + 54u, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 -= 13364u;
        c.S4 = c.A1 + c.V0;
        c.A2 &= 65535u;
        c.A2 <<= 5;
        c.S3 = c.A2 + c.V0;
        if ((int)c.S1 <= 0)
        {
            memory.WriteU16(c.SP + 48u, (ushort)c.V1);
        }
        else
        {
            memory.WriteU16(c.SP + 48u, (ushort)c.V1);
            // 4096 is 1.0 in the 12-bit fixed point used for the blend weights.
            c.S6 = 4096u;
            c.V0 = (uint)c.S0 << 12;

            while (true)
            {
                Interrupts.Poll(c, m);
                // The blend weight is t = (step << 12) / steps. With 4 steps, step 2 gives 8192 /
                // 4 = 2048 (half weight), and the last step gives 3072, so the destination palette
                // is never fully reached.
                if (c.S1 != 0u)
                {
                    // The int.MinValue / -1 case is set explicitly because C# integer division
                    // would throw there; a zero divisor calls Bios.Break instead of dividing.
                    if (c.V0 == 2147483648u && c.S1 == 4294967295u)
                    {
                        c.LO = 2147483648u;
                        c.HI = 0u;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S1);
                        c.HI = (uint)((int)c.V0 % (int)c.S1);
                    }
                }

                if (c.S1 == 0u)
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

                // T5 weights the destination colour and T6 = 4096 − T5 weights the source; T2
                // walks the source palette and T3 the destination palette.
                c.T5 = c.LO;
                c.T4 = 0u;
                c.T3 = c.S3;
                c.T2 = c.S4;
                c.T6 = c.S6 - c.T5;

                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Each colour holds three 5-bit fields (bits 0–4, 5–9 and 10–14) plus bit 15.
                    // Each field is mixed as (src*T6 + dst*T5) >> 12.
                    c.A1 = memory.ReadU16(c.T2);
                    c.V0 = c.A1 & 31u;
                    {
                        var result = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)result;
                        c.HI = (uint)(result >> 32);
                    }

                    c.T0 = memory.ReadU16(c.T3);
                    c.A3 = c.LO;
                    c.V0 = c.T0 & 31u;
                    {
                        var result = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)result;
                        c.HI = (uint)(result >> 32);
                    }

                    c.A0 = memory.ReadU16(c.T2);
                    c.T1 = c.LO;
                    c.V0 = (uint)c.A0 >> 5;
                    c.V0 &= 31u;
                    {
                        var result = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)result;
                        c.HI = (uint)(result >> 32);
                    }

                    c.V1 = memory.ReadU16(c.T3);
                    c.A2 = c.LO;
                    c.V0 = (uint)c.V1 >> 5;
                    c.V0 &= 31u;
                    {
                        var result = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)result;
                        c.HI = (uint)(result >> 32);
                    }

                    c.V0 = c.LO;
                    c.A0 = (uint)c.A0 >> 10;
                    c.A0 &= 31u;
                    {
                        var result = (long)(int)c.A0 * (long)(int)c.T6;
                        c.LO = (uint)result;
                        c.HI = (uint)(result >> 32);
                    }

                    c.T3 += 2u;
                    c.T2 += 2u;
                    // Bit 15 of the output is set if either input colour had it.
                    c.A1 &= 32768u;
                    c.T0 &= 32768u;
                    c.A1 |= c.T0;
                    c.A0 = c.LO;
                    c.V1 = (uint)c.V1 >> 10;
                    c.V1 &= 31u;
                    {
                        var result = (long)(int)c.V1 * (long)(int)c.T5;
                        c.LO = (uint)result;
                        c.HI = (uint)(result >> 32);
                    }

                    c.T0 = c.SP + 16u;
                    c.A3 += c.T1;
                    // Example: source field 31, destination field 0 and T5 = 2048 give (31*2048 +
                    // 0*2048) >> 12 = 15.
                    c.A3 = (uint)c.A3 >> 12;
                    c.A1 |= c.A3;
                    c.A2 += c.V0;
                    c.A2 = (uint)c.A2 >> 12;
                    c.A2 <<= 5;
                    c.A1 |= c.A2;
                    // The output slot is SP+16 + 2*index, computed before the index increments.
                    c.V1 = (uint)c.T4 << 1;
                    c.T4 += 1u;
                    c.V1 += c.T0;
                    c.V0 = c.LO;
                    c.A0 += c.V0;
                    c.A0 = (uint)c.A0 >> 12;
                    c.A0 <<= 10;
                    c.A1 |= c.A0;
                    c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0);
                    // The 16th colour leaves the loop before its store, and the write after the
                    // loop stores it. This way all 16 slots, SP+16 through SP+46, are filled
                    // exactly once.
                    if (c.V0 == 0u)
                    {
                        break;
                    }

                    memory.WriteU16(c.V1, (ushort)c.A1);
                }

                memory.WriteU16(c.V1, (ushort)c.A1);
                // A0 points at the rect and A1 (T0) at the 16-colour buffer for the LoadImage
                // call.
                c.A0 = c.SP + 48u;
                c.V0 = memory.ReadU16(c.S2 + 2u);
                c.A1 = c.T0;
                // The row y advances by the step number, so each step uploads to its own row below
                // the first.
                c.V0 += c.S0;
                memory.WriteU16(c.SP + 50u, (ushort)c.V0);
                // RA is loaded before each call with the return address the callee sees.
                c.RA = 2149255904u;
                SoTN_main.LoadImage(c, m);
                // x and y are reloaded from the stack as sign-extended halfwords, because the call
                // may change the argument registers.
                c.A0 = (uint)(short)memory.ReadU16(c.SP + 48u);
                c.A1 = (uint)(short)memory.ReadU16(c.SP + 50u);
                c.RA = 2149255920u;
                SoTN_main.GetClut(c, m);
                // GetClut's result in V0 is stored at halfword index S5 + step of a global table;
                // step 0 with S5 = 10 lands 20 bytes past the table start.
                c.V1 = c.S5 + c.S0;
                c.S0 += 1u;
                c.V1 <<= 1;
                c.At = 2147745792u;
                c.At += c.V1;
                memory.WriteU16(c.At - 16124u, (ushort)c.V0);
                c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }

                c.V0 = (uint)c.S0 << 12;
            }

            c.V0 = (uint)c.S0 << 12;
        }

        // Restores the saved registers and releases the 96-byte frame.
        c.RA = memory.ReadU32(c.SP + 92u);
        c.S6 = memory.ReadU32(c.SP + 88u);
        c.S5 = memory.ReadU32(c.SP + 84u);
        c.S4 = memory.ReadU32(c.SP + 80u);
        c.S3 = memory.ReadU32(c.SP + 76u);
        c.S2 = memory.ReadU32(c.SP + 72u);
        c.S1 = memory.ReadU32(c.SP + 68u);
        c.S0 = memory.ReadU32(c.SP + 64u);
        c.SP += 96u;
    }

    /// <summary>
    /// Reads an object through a global pointer and takes its halfwords at +2 and +6 as x and y
    /// coordinates centred on 128. It then calls a routine loaded from another global with A0 (the
    /// low 16 bits of the first argument, sign-extended), a level in A1 and a signed offset in A2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_PlaySfxPositional(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32(c.V0 - 15432u);
        c.SP -= 24u;
        memory.WriteU32(c.SP + 16u, c.RA);
        c.V0 = (uint)(short)memory.ReadU16(c.V0 + 2u);
        c.A1 = c.V0 - 128u;
        if ((int)c.A1 >= 0)
        {
            c.V0 = c.A1;
        }
        else
        {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }

        // The offset magnitude is (|x−128| − 32) >> 5, clamped to 0..8 below and then given the
        // sign of x−128. Example: x = 300 gives 172 − 32 = 140, and 140 >> 5 = 4; x = 10 gives
        // |−118| − 32 = 86, 86 >> 5 = 2, negated to −2.
        c.V0 -= 32u;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        // Only the sign-extended low 16 bits are tested. Values of 9 or more become 8, and
        // negatives become 0; within 32 of the centre the arithmetic shift yields −1, which this
        // clamps to 0.
        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A2 = 8u;
        }
        else if ((int)c.V1 < 0)
        {
            c.A2 = 0u;
        }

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
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }

        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32(c.V1 - 15432u);
        // The distance sum starts at |x−128| − 96; the vertical part, |y−128| − 112, is added only
        // when it is positive.
        c.A1 = c.V0 - 96u;
        c.V0 = (uint)(short)memory.ReadU16(c.V1 + 6u);
        c.V0 = c.V0 - 128u;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }

        c.V0 = c.V0 - 112u;
        if ((int)c.V0 <= 0)
        {
            c.V1 = c.A1;
        }
        else
        {
            c.V1 = c.A1;
            c.V1 = c.A1 + c.V0;
        }

        // The low 16 bits of the sum are read as signed; a negative sum counts as 0, and otherwise
        // the sum is halved.
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0)
        {
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        else
        {
            c.V0 = (uint)((int)c.V0 >> 17);
            c.V1 = 0u;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 17);
        }

        c.V1 = 127u;
        // The level is 127 minus the halved distance. Example: x = 300 and y = 250 give 76 + 10 =
        // 86, halved to 43, for a level of 84. A sum of 254 or more gives a level of 0 or less,
        // and no call is made.
        c.A1 = c.V1 - c.V0;
        if ((int)c.A1 <= 0)
        {
            c.A0 <<= 16;
        }
        else
        {
            c.A0 <<= 16;
            c.A2 <<= 16;
            c.V0 = 2147745792u;
            // The target routine is read from a global slot and invoked through Dispatcher.Call,
            // after A0 and A2 are sign-extended from 16 bits.
            c.V0 = memory.ReadU32(c.V0 - 14248u);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149256232u;
            Dispatcher.Call(c, m, c.V0);
        }

        c.RA = memory.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    /// <summary>
    /// Drives a fade on the object at A0 according to its state byte at +43. State 0 counts the
    /// byte at +19 toward 0: below 128 it counts down, otherwise it counts up through 255 and
    /// wraps. States 1 and 2 shift the halfwords at +8 and +20 in opposite directions by a growing
    /// step; any other state does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_StageNamePopupDissolver(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 24u;
        memory.WriteU32(c.SP + 16u, c.RA);
        c.V1 = memory.ReadU8(c.A0 + 43u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            c.V0 = memory.ReadU8(c.A0 + 31u);
            // The counter at +31 increases by one per call until it reaches 20, then stays there.
            c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = 3435921408u;
            }
            else
            {
                c.V1 = 3435921408u;
                c.V0 = memory.ReadU8(c.A0 + 31u);
                c.V0 += 1u;
                memory.WriteU8(c.A0 + 31u, (byte)c.V0);
            }

            c.V0 = memory.ReadU8(c.A0 + 31u);
            c.V1 |= 52429u;
            {
                // Multiplying by this constant and shifting HI right by 2 gives the counter
                // divided by 5, rounded down. For example, 20 gives HI 16 and a step of 4, and 7
                // gives HI 5 and a step of 1, so the step grows from 0 to 4.
                var result = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)result;
                c.HI = (uint)(result >> 32);
            }

            c.A1 = 4u;
            c.V0 = c.HI;
            c.V1 = (uint)c.V0 >> 2;
            c.V0 = memory.ReadU16(c.A0 + 8u);
            c.V1 &= 255u;
            c.V0 += c.V1;
            // The new +8 value is copied to +32 and +44, and +20 moves by the same step.
            memory.WriteU16(c.A0 + 8u, (ushort)c.V0);
            memory.WriteU16(c.A0 + 32u, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.A0 + 20u);
            c.A2 = memory.ReadU16(c.A0 + 8u);
            c.V1 += c.V0;
            memory.WriteU16(c.A0 + 20u, (ushort)c.V1);
            memory.WriteU16(c.A0 + 44u, (ushort)c.A2);
            // A0 is still the object pointer, and A1 is 4 for the call.
            c.RA = 2149256696u;
            BO2_PrimDecreaseBrightness(c, m);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.V0 = memory.ReadU8(c.A0 + 19u);
                    c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = memory.ReadU8(c.A0 + 19u);
                        c.V0 -= 1u;
                        memory.WriteU8(c.A0 + 19u, (byte)c.V0);
                        // Reaching 0 from below 128 switches to state 1; wrapping from 255 to 0
                        // switches to state 2.
                        c.V0 &= 255u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            c.V0 = 1u;
                            memory.WriteU8(c.A0 + 43u, (byte)c.V0);
                        }
                    }
                    else
                    {
                        c.V0 = memory.ReadU8(c.A0 + 19u);
                        c.V0 += 1u;
                        memory.WriteU8(c.A0 + 19u, (byte)c.V0);
                        c.V0 &= 255u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 2u;
                        }
                        else
                        {
                            c.V0 = 2u;
                            memory.WriteU8(c.A0 + 43u, (byte)c.V0);
                        }
                    }

                    // The state is re-read so the setup below runs only in the call that changed
                    // the state.
                    c.V1 = memory.ReadU8(c.A0 + 43u);
                    if (c.V1 == 0u)
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        if (c.V1 != c.V0)
                        {
                            // State 2 uses the block at +4, and state 1 uses the block at +16.
                            c.A1 = c.A0 + 4u;
                        }
                        else
                        {
                            c.A1 = c.A0 + 4u;
                            c.A1 = c.A0 + 16u;
                        }

                        c.A3 = 80u;
                        c.A2 = 1u;

                        // Writes 80 into three consecutive bytes (offsets 2, 1, 0) of each of two
                        // records that sit 24 bytes apart.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V1 = 2u;
                            c.V0 = c.A1 + 2u;

                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                memory.WriteU8(c.V0, (byte)c.A3);
                                c.V1 -= 1u;
                                if ((int)c.V1 < 0)
                                {
                                    break;
                                }

                                c.V0 -= 1u;
                            }

                            c.V0 -= 1u;
                            c.A2 -= 1u;
                            if ((int)c.A2 < 0)
                            {
                                break;
                            }

                            c.A1 += 24u;
                        }

                        c.A1 += 24u;
                        // Resets the counter at +31 so the new state's step starts at 0.
                        memory.WriteU8(c.A0 + 31u, (byte)0);
                    }
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = memory.ReadU8(c.A0 + 31u);
                    c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V1 = 3435921408u;
                    }
                    else
                    {
                        c.V1 = 3435921408u;
                        c.V0 = memory.ReadU8(c.A0 + 31u);
                        c.V0 += 1u;
                        memory.WriteU8(c.A0 + 31u, (byte)c.V0);
                    }

                    c.V0 = memory.ReadU8(c.A0 + 31u);
                    c.V1 |= 52429u;
                    {
                        var result = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)result;
                        c.HI = (uint)(result >> 32);
                    }

                    c.A1 = 4u;
                    c.V0 = c.HI;
                    c.V1 = (uint)c.V0 >> 2;
                    c.V0 = memory.ReadU16(c.A0 + 8u);
                    c.A2 = c.V1 & 255u;
                    // State 2 mirrors state 1 but subtracts the step from +8 and +20 instead of
                    // adding it.
                    c.V0 -= c.A2;
                    memory.WriteU16(c.A0 + 8u, (ushort)c.V0);
                    memory.WriteU16(c.A0 + 32u, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.A0 + 20u);
                    c.V1 = memory.ReadU16(c.A0 + 8u);
                    c.V0 -= c.A2;
                    memory.WriteU16(c.A0 + 20u, (ushort)c.V0);
                    memory.WriteU16(c.A0 + 44u, (ushort)c.V1);
                    c.RA = 2149256696u;
                    BO2_PrimDecreaseBrightness(c, m);
                }
            }
        }

        c.RA = memory.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }
}
