/*
 * Three routines that work on an emulated register file (CpuContext) and memory (PSMemory), taking
 * arguments and returning results only through registers in c. RNO2_ClutLerp blends two 16-colour
 * palettes over a number of steps, uploads each blended row, and records a value per step in a
 * halfword table. RNO2_PlaySfxPositional turns a position into a pan and a volume and calls a
 * handler through a stored pointer when the volume is positive. RNO2_StageNamePopupDissolver
 * advances a small per-object state machine and calls RNO2_PrimDecreaseBrightness from two of its
 * states. Each method saves RA and any registers it changes on the emulated stack by lowering SP,
 * restores them before returning, and calls Interrupts.Poll on every loop iteration.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno2
    {
        /// <summary>
        /// Inputs: A0 points to two halfwords, the upload x and the base y; A1 and A2 are 16-bit
        /// indices of the start and end palettes, scaled by 32 bytes (16 colours of 2 bytes) from a
        /// fixed base; A3 is the step count; the fifth argument is the first index of the output
        /// table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_ClutLerp(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            // The 96-byte frame holds the blended 16-halfword row at SP+16..SP+47, a rectangle of
            // x, y, width 16 and height 1 at SP+48..SP+55, and the saved registers at
            // SP+64..SP+95.
            c.SP = c.SP - 96U;
            psm.WriteU32(c.SP + 84U, c.S5);
            // SP+112 lies 16 bytes above the caller's SP, which is the slot of the fifth argument.
            c.S5 = psm.ReadU16(c.SP + 112U);
            psm.WriteU32(c.SP + 72U, c.S2);
            c.S2 = c.A0;
            psm.WriteU32(c.SP + 64U, c.S0);
            c.S0 = 0U;
            psm.WriteU32(c.SP + 92U, c.RA);
            psm.WriteU32(c.SP + 88U, c.S6);
            psm.WriteU32(c.SP + 80U, c.S4);
            psm.WriteU32(c.SP + 76U, c.S3);
            psm.WriteU32(c.SP + 68U, c.S1);
            c.V1 = psm.ReadU16(c.S2);
            c.V0 = 16U;
            psm.WriteU16(c.SP + 52U, (ushort)(c.V0));
            c.V0 = 1U;
            c.S1 = c.A3;
            c.A1 = c.A1 & 65535U;
            c.A1 = c.A1 << 5;
            psm.WriteU16(c.SP + 54U, (ushort)(c.V0));
            c.V0 = 2147942400U;
            c.V0 = c.V0 - 13364U;
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 65535U;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;
            // With a zero or negative step count, only the x field is stored and nothing is
            // uploaded.
            if ((int)(c.S1) <= 0)
            {
                psm.WriteU16(c.SP + 48U, (ushort)(c.V1));
            }
            else
            {
                psm.WriteU16(c.SP + 48U, (ushort)(c.V1));
                c.S6 = 4096U;
                c.V0 = c.S0 << 12;
                do
                {
                    Interrupts.Poll(c, m);
                    if (c.S1 != 0U)
                    {
                        if (c.V0 == 2147483648U && c.S1 == 4294967295U)
                        {
                            c.LO = 2147483648U;
                            c.HI = 0U;
                        }
                        else
                        {
                            // The end palette's weight is (S0*4096)/S1 in 1/4096 units. With S1 =
                            // 4 the steps get 0, 1024, 2048 and 3072, so the end palette itself is
                            // never reached.
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
                    }
                    if (c.S1 == 0U)
                    {
                        Bios.Break(c, m);
                    }
                    c.At = 4294967295U;
                    if (c.S1 != c.At)
                    {
                        c.At = 2147483648U;
                    }
                    else
                    {
                        c.At = 2147483648U;
                        if (c.V0 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                    c.T5 = c.LO;
                    c.T4 = 0U;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    // T6 is the start palette's weight. Because T5+T6 = 4096, each blended 5-bit
                    // field stays within 0..31.
                    c.T6 = c.S6 - c.T5;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // Each colour holds three 5-bit fields at bits 0, 5 and 10, plus bit 15.
                        // Every field is blended as (start*T6 + end*T5) >> 12.
                        c.A1 = psm.ReadU16(c.T2);
                        c.V0 = c.A1 & 31U;
                        {
                            long _prod = (long)((int)c.V0) * (long)((int)c.T6);
                            c.LO = (uint)_prod;
                            c.HI = (uint)(_prod >> 32);
                        };
                        c.T0 = psm.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 31U;
                        {
                            long _prod = (long)((int)c.V0) * (long)((int)c.T5);
                            c.LO = (uint)_prod;
                            c.HI = (uint)(_prod >> 32);
                        };
                        c.A0 = psm.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 31U;
                        {
                            long _prod = (long)((int)c.V0) * (long)((int)c.T6);
                            c.LO = (uint)_prod;
                            c.HI = (uint)(_prod >> 32);
                        };
                        c.V1 = psm.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 31U;
                        {
                            long _prod = (long)((int)c.V0) * (long)((int)c.T5);
                            c.LO = (uint)_prod;
                            c.HI = (uint)(_prod >> 32);
                        };
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 31U;
                        {
                            long _prod = (long)((int)c.A0) * (long)((int)c.T6);
                            c.LO = (uint)_prod;
                            c.HI = (uint)(_prod >> 32);
                        };
                        c.T3 = c.T3 + 2U;
                        c.T2 = c.T2 + 2U;
                        // Bit 15 of the result is set if either source colour has it set.
                        c.A1 = c.A1 & 32768U;
                        c.T0 = c.T0 & 32768U;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 31U;
                        {
                            long _prod = (long)((int)c.V1) * (long)((int)c.T5);
                            c.LO = (uint)_prod;
                            c.HI = (uint)(_prod >> 32);
                        };
                        c.T0 = c.SP + 16U;
                        // Example: field 31 in the start colour, 0 in the end colour and T6 = 3072
                        // give (31*3072) >> 12 = 23.
                        c.A3 = c.A3 + c.T1;
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        // V1 is the output slot SP+16+2*T4 for the colour just blended. T4 is
                        // incremented before the bound test, so the break leaves the 16th colour
                        // unwritten inside the loop.
                        c.V1 = c.T4 << 1;
                        c.T4 = c.T4 + 1U;
                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;
                        c.V0 = (uint)(((int)c.T4 < 16) ? 1 : 0);
                        if (c.V0 == 0U)
                        {
                            break;
                        }
                        psm.WriteU16(c.V1, (ushort)(c.A1));
                    } while (true);
                    // Writes the 16th colour, the one skipped by the break.
                    psm.WriteU16(c.V1, (ushort)(c.A1));
                    c.A0 = c.SP + 48U;
                    c.V0 = psm.ReadU16(c.S2 + 2U);
                    c.A1 = c.T0;
                    // Step k uploads to row base y + k.
                    c.V0 = c.V0 + c.S0;
                    psm.WriteU16(c.SP + 50U, (ushort)(c.V0));
                    c.RA = 2149319020U;
                    // LoadImage receives A0 = the rectangle at SP+48 and A1 = the row buffer at
                    // SP+16.
                    SoTN_main.LoadImage(c, m);
                    // GetClut receives the same x and y, sign-extended from the rectangle.
                    c.A0 = (uint)(short)psm.ReadU16(c.SP + 48U);
                    c.A1 = (uint)(short)psm.ReadU16(c.SP + 50U);
                    c.RA = 2149319036U;
                    SoTN_main.GetClut(c, m);
                    // The value left in V0 after GetClut is stored at entry S5+S0 of a fixed
                    // halfword table, so step k fills entry S5+k.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1U;
                    c.V1 = c.V1 << 1;
                    c.At = 2147745792U;
                    c.At = c.At + c.V1;
                    psm.WriteU16(c.At - 16124U, (ushort)(c.V0));
                    c.V0 = (uint)(((int)c.S0 < (int)c.S1) ? 1 : 0);
                    if (c.V0 == 0U)
                    {
                        break;
                    }
                    c.V0 = c.S0 << 12;
                } while (true);
                c.V0 = c.S0 << 12;
            }
            c.RA = psm.ReadU32(c.SP + 92U);
            c.S6 = psm.ReadU32(c.SP + 88U);
            c.S5 = psm.ReadU32(c.SP + 84U);
            c.S4 = psm.ReadU32(c.SP + 80U);
            c.S3 = psm.ReadU32(c.SP + 76U);
            c.S2 = psm.ReadU32(c.SP + 72U);
            c.S1 = psm.ReadU32(c.SP + 68U);
            c.S0 = psm.ReadU32(c.SP + 64U);
            c.SP = c.SP + 96U;
        }
        /// <summary>
        /// positional sfx playback
        /// a0 = play sfx id
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_PlaySfxPositional(CpuContext c, IMemory m)
        {
            // The position is read as signed halfwords at +2 (x) and +6 (y) of the structure whose
            // address is held in a fixed global.
            PSMemory psm = (PSMemory)m;
            c.V0 = 2147942400U;
            c.V0 = psm.ReadU32(c.V0 - 15432U);
            c.SP = c.SP - 24U;
            psm.WriteU32(c.SP + 16U, c.RA);
            c.V0 = (uint)(short)psm.ReadU16(c.V0 + 2U);
            c.A1 = c.V0 - 128U;
            if ((int)(c.A1) >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0U - c.V0;
            }
            // Pan magnitude is (|x-128| - 32) >> 5, then clamped to 0..8 using its 16-bit
            // sign-extended value. Example: x = 256 gives (128-32) >> 5 = 3.
            c.V0 = c.V0 - 32U;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)(c.V1) < 9 ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.A2 = 8U;
            }
            else if ((int)(c.V1) < 0)
            {
                c.A2 = 0U;
            }
            // The sign follows the side of 128, so the pan ranges from -8 to 8. For example, x = 0
            // gives -3.
            if ((int)(c.A1) < 0)
            {
                c.A2 = 0U - c.A2;
            }
            if ((int)(c.A1) >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0U - c.V0;
            }
            c.V1 = 2147942400U;
            c.V1 = psm.ReadU32(c.V1 - 15432U);
            // The horizontal term is |x-128| - 96. The vertical term |y-128| - 112 is added only
            // when it is positive.
            c.A1 = c.V0 - 96U;
            c.V0 = (uint)(short)psm.ReadU16(c.V1 + 6U);
            c.V0 = c.V0 - 128U;
            if ((int)(c.V0) < 0)
            {
                c.V0 = 0U - c.V0;
            }
            c.V0 = c.V0 - 112U;
            if ((int)(c.V0) <= 0)
            {
                c.V1 = c.A1;
            }
            else
            {
                c.V1 = c.A1;
                c.V1 = c.A1 + c.V0;
            }
            // The sum is truncated to 16 bits and halved with an arithmetic shift. A negative sum
            // is replaced by 0, so the attenuation is never negative.
            c.V0 = c.V1 << 16;
            if ((int)(c.V0) >= 0)
            {
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0U;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 127U;
            // Volume is 127 minus the attenuation. Example: x = 256, y = 128 gives 32 + 0,
            // attenuation 16 and volume 111. A volume of 0 or less skips the call entirely.
            c.A1 = c.V1 - c.V0;
            if ((int)(c.A1) <= 0)
            {
                c.A0 = c.A0 << 16;
            }
            else
            {
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                c.V0 = 2147745792U;
                c.V0 = psm.ReadU32(c.V0 - 14248U);
                // The handler receives A0 = the sfx id, A1 = the volume and A2 = the pan; the id
                // and the pan are sign-extended from 16 bits.
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149319348U;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = psm.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }
        /// <summary>
        /// The state byte at +43 selects the behaviour. State 0 counts the byte at +19 toward a
        /// transition. States 1 and 2 move the halfwords at +8 and +20 up or down at an
        /// accelerating rate, then call RNO2_PrimDecreaseBrightness with A0 still pointing to the
        /// object and A1 = 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_StageNamePopupDissolver(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.SP = c.SP - 24U;
            psm.WriteU32(c.SP + 16U, c.RA);
            c.V1 = psm.ReadU8(c.A0 + 43U);
            c.V0 = 1U;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((c.V1 < 2U) ? 1 : 0);
                c.V0 = psm.ReadU8(c.A0 + 31U);
                // The counter at +31 rises by one per call until it reaches 20, then holds there.
                c.V0 = (uint)((c.V0 < 20U) ? 1 : 0);
                if (c.V0 == 0U)
                {
                    c.V1 = 3435921408U;
                }
                else
                {
                    c.V1 = 3435921408U;
                    c.V0 = psm.ReadU8(c.A0 + 31U);
                    c.V0 = c.V0 + 1U;
                    psm.WriteU8(c.A0 + 31U, (byte)(c.V0));
                }
                c.V0 = psm.ReadU8(c.A0 + 31U);
                c.V1 = c.V1 | 52429U;
                {
                    ulong _prod = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)_prod;
                    c.HI = (uint)(_prod >> 32);
                };
                c.A1 = 4U;
                // The high word of the product, shifted right by 2, is the counter divided by 5
                // and rounded down. Counter 20 gives (20*3435973837) >> 32 = 16, then 4, so the
                // step grows from 0 to 4.
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                c.V0 = psm.ReadU16(c.A0 + 8U);
                c.V1 = c.V1 & 255U;
                c.V0 = c.V1 + c.V0;
                psm.WriteU16(c.A0 + 8U, (ushort)(c.V0));
                // The offsets +32 and +44 receive copies of the new value at +8.
                psm.WriteU16(c.A0 + 32U, (ushort)(c.V0));
                c.V0 = psm.ReadU16(c.A0 + 20U);
                c.A2 = psm.ReadU16(c.A0 + 8U);
                c.V1 = c.V1 + c.V0;
                psm.WriteU16(c.A0 + 20U, (ushort)(c.V1));
                psm.WriteU16(c.A0 + 44U, (ushort)(c.A2));
                c.RA = 2149319812U;
                RNO2_PrimDecreaseBrightness(c, m);
            }
            else
            {
                c.V0 = (uint)((c.V1 < 2U) ? 1 : 0);
                if (c.V0 != 0U)
                {
                    if (c.V1 == 0U)
                    {
                        // Below 128, the byte at +19 is decremented, and reaching 0 switches to
                        // state 1. At 128 or above it is incremented, and wrapping to 0 switches
                        // to state 2. Examples: 3 reaches state 1 after three calls; 253 reaches
                        // state 2 after three calls; 0 becomes 255, then wraps to state 2.
                        c.V0 = psm.ReadU8(c.A0 + 19U);
                        c.V0 = (uint)((c.V0 < 128U) ? 1 : 0);
                        if (c.V0 != 0U)
                        {
                            c.V0 = psm.ReadU8(c.A0 + 19U);
                            c.V0 = c.V0 - 1U;
                            psm.WriteU8(c.A0 + 19U, (byte)(c.V0));
                            c.V0 = c.V0 & 255U;
                            if (c.V0 != 0U)
                            {
                                c.V0 = 1U;
                            }
                            else
                            {
                                c.V0 = 1U;
                                psm.WriteU8(c.A0 + 43U, (byte)(c.V0));
                            }
                        }
                        else
                        {
                            c.V0 = psm.ReadU8(c.A0 + 19U);
                            c.V0 = c.V0 + 1U;
                            psm.WriteU8(c.A0 + 19U, (byte)(c.V0));
                            c.V0 = c.V0 & 255U;
                            if (c.V0 != 0U)
                            {
                                c.V0 = 2U;
                            }
                            else
                            {
                                c.V0 = 2U;
                                psm.WriteU8(c.A0 + 43U, (byte)(c.V0));
                            }
                        }
                        // The state is reread; a nonzero value here means a transition happened in
                        // this call.
                        c.V1 = psm.ReadU8(c.A0 + 43U);
                        if (c.V1 == 0U)
                        {
                            c.V0 = 1U;
                        }
                        else
                        {
                            c.V0 = 1U;
                            if (c.V1 != c.V0)
                            {
                                // State 2 uses base A0+4, and state 1 uses A0+16.
                                c.A1 = c.A0 + 4U;
                            }
                            else
                            {
                                c.A1 = c.A0 + 4U;
                                c.A1 = c.A0 + 16U;
                            }
                            // Two blocks 24 bytes apart are written (A2 = 1, then 0). In each,
                            // three bytes at offsets +2, +1 and +0 are set to 80. State 1
                            // therefore writes +16..+18 and +40..+42, which stays below the state
                            // byte at +43.
                            c.A3 = 80U;
                            c.A2 = 1U;
                            do
                            {
                                Interrupts.Poll(c, m);
                                c.V1 = 2U;
                                c.V0 = c.A1 + 2U;
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    psm.WriteU8(c.V0, (byte)(c.A3));
                                    c.V1 = c.V1 - 1U;
                                    if ((int)(c.V1) < 0)
                                    {
                                        break;
                                    }
                                    c.V0 = c.V0 - 1U;
                                } while (true);
                                c.V0 = c.V0 - 1U;
                                c.A2 = c.A2 - 1U;
                                if ((int)(c.A2) < 0)
                                {
                                    break;
                                }
                                c.A1 = c.A1 + 24U;
                            } while (true);
                            c.A1 = c.A1 + 24U;
                            // The counter at +31 restarts at 0, so the step ramps up again from 0
                            // in the new state.
                            psm.WriteU8(c.A0 + 31U, (byte)(0U));
                        }
                    }
                }
                else
                {
                    c.V0 = 2U;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = psm.ReadU8(c.A0 + 31U);
                        c.V0 = (uint)((c.V0 < 20U) ? 1 : 0);
                        if (c.V0 == 0U)
                        {
                            c.V1 = 3435921408U;
                        }
                        else
                        {
                            c.V1 = 3435921408U;
                            c.V0 = psm.ReadU8(c.A0 + 31U);
                            c.V0 = c.V0 + 1U;
                            psm.WriteU8(c.A0 + 31U, (byte)(c.V0));
                        }
                        c.V0 = psm.ReadU8(c.A0 + 31U);
                        c.V1 = c.V1 | 52429U;
                        {
                            ulong _prod = (ulong)c.V0 * (ulong)c.V1;
                            c.LO = (uint)_prod;
                            c.HI = (uint)(_prod >> 32);
                        };
                        c.A1 = 4U;
                        c.V0 = c.HI;
                        c.V1 = c.V0 >> 2;
                        c.V0 = psm.ReadU16(c.A0 + 8U);
                        c.A2 = c.V1 & 255U;
                        // State 2 subtracts the same step from +8 and +20 that state 1 adds.
                        c.V0 = c.V0 - c.A2;
                        psm.WriteU16(c.A0 + 8U, (ushort)(c.V0));
                        psm.WriteU16(c.A0 + 32U, (ushort)(c.V0));
                        c.V0 = psm.ReadU16(c.A0 + 20U);
                        c.V1 = psm.ReadU16(c.A0 + 8U);
                        c.V0 = c.V0 - c.A2;
                        psm.WriteU16(c.A0 + 20U, (ushort)(c.V0));
                        psm.WriteU16(c.A0 + 44U, (ushort)(c.V1));
                        c.RA = 2149319812U;
                        RNO2_PrimDecreaseBrightness(c, m);
                    }
                }
            }
            // The saved RA is restored and the 24-byte frame released. Both paths that call
            // RNO2_PrimDecreaseBrightness end here too.
            c.RA = psm.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }
    }
}
