/*
 * Three routines that work on the shared register context c and on memory through d. Each saves RA
 * in a stack frame and restores it before returning, and RBO8_ClutLerp also saves S0 to S6.
 * RBO8_ClutLerp blends two 16-entry tables of colors, packed as three 5-bit fields plus a top bit,
 * over a number of steps, uploads each blend with LoadImage and stores the GetClut result in a
 * global halfword table. RBO8_PlaySfxPositional turns two coordinates of an object, found through
 * a global pointer, into a pan of -8..8 and a volume, and calls a routine through a stored address
 * only when that volume is above zero. RBO8_StageNamePopupDissolver runs a per-call state machine
 * on the record at A0: state 0 counts a byte to zero, then states 1 and 2 move two halfwords by a
 * growing step and pass the record to RBO8_PrimDecreaseBrightness.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rbo8
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO8_ClutLerp(CpuContext c, IMemory m)
        {
            PSMemory d = (PSMemory)(object)m;
            // The 96-byte frame holds the 16 blended colors at SP+16..47, a rectangle of four
            // halfwords (x, y, width, height) at SP+48..55, and the saved registers at SP+64..95.
            c.SP = c.SP - 96u;
            d.WriteU32(c.SP + 84u, c.S5);
            // The fifth argument comes from the caller's stack area, SP+16 before this frame. S5
            // is the first index in the global halfword table that receives one GetClut result per
            // step.
            c.S5 = d.ReadU16(c.SP + 112u);
            d.WriteU32(c.SP + 72u, c.S2);
            // S2 points at the destination. Its halfword 0 is the x used for every upload, and its
            // halfword 2 is a base y to which the step number is added.
            c.S2 = c.A0;
            d.WriteU32(c.SP + 64u, c.S0);
            c.S0 = 0u;
            d.WriteU32(c.SP + 92u, c.RA);
            d.WriteU32(c.SP + 88u, c.S6);
            d.WriteU32(c.SP + 80u, c.S4);
            d.WriteU32(c.SP + 76u, c.S3);
            d.WriteU32(c.SP + 68u, c.S1);
            c.V1 = d.ReadU16(c.S2);
            c.V0 = 16u;
            d.WriteU16(c.SP + 52u, (ushort)(c.V0));
            c.V0 = 1u;
            // S1 is the number of steps, and S0 counts them from 0.
            c.S1 = c.A3;
            c.A1 = c.A1 & 65535u;
            // Each table entry is 32 bytes, which is 16 halfword colors, so index times 32 gives
            // its offset. S4 is the source blended from and S3 the target blended toward; step 0
            // gives pure source.
            c.A1 = c.A1 << 5;
            d.WriteU16(c.SP + 54u, (ushort)(c.V0));
            c.V0 = 2147942400u;
            c.V0 = c.V0 - 13364u;
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 65535u;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;
            // With a step count of zero or below, only the x is stored and nothing is uploaded.
            if (((int)c.S1 <= 0))
            {
                d.WriteU16(c.SP + 48u, (ushort)(c.V1));
            }
            else
            {
                d.WriteU16(c.SP + 48u, (ushort)(c.V1));
                c.S6 = 4096u;
                c.V0 = c.S0 << 12;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.S1 != 0u)
                    {
                        // This is a signed divide into LO and HI. The int.MinValue / -1 case is
                        // given fixed results instead of being run as a C# division.
                        if (c.V0 == 2147483648 && c.S1 == uint.MaxValue)
                        {
                            c.LO = 2147483648;
                            c.HI = 0u;
                        }
                        else
                        {
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
                    }
                    // A zero divisor, or int.MinValue divided by -1, calls Bios.Break. With S1
                    // positive and S0 below S1, neither case arises on this path.
                    if (c.S1 == 0u)
                    {
                        Bios.Break(c, m);
                    }
                    c.At = uint.MaxValue;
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
                    // T5 is the target weight S0*4096/S1 and T6 = 4096 - T5 is the source weight.
                    // Example with 4 steps at step 1: T5 = 1024 and T6 = 3072, so a source field
                    // of 31 against a target of 0 gives (31*3072 + 0) >> 12 = 23.
                    c.T5 = c.LO;
                    c.T4 = 0u;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    c.T6 = c.S6 - c.T5;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Each color is split into fields at bits 0-4, 5-9 and 10-14. Each field
                        // is blended as (source*T6 + target*T5) >> 12, which stays within 0..31
                        // because the weights sum to 4096.
                        c.A1 = d.ReadU16(c.T2);
                        c.V0 = c.A1 & 31u;
                        ulong t81 = ((ulong)(int)c.V0 * (ulong)(int)c.T6);
                        c.LO = (uint)(t81);
                        c.HI = (uint)((t81) >> 32);
                        c.T0 = d.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 31u;
                        ulong t82 = ((ulong)(int)c.V0 * (ulong)(int)c.T5);
                        c.LO = (uint)(t82);
                        c.HI = (uint)((t82) >> 32);
                        c.A0 = d.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 31u;
                        ulong t83 = ((ulong)(int)c.V0 * (ulong)(int)c.T6);
                        c.LO = (uint)(t83);
                        c.HI = (uint)((t83) >> 32);
                        c.V1 = d.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 31u;
                        ulong t84 = ((ulong)(int)c.V0 * (ulong)(int)c.T5);
                        c.LO = (uint)(t84);
                        c.HI = (uint)((t84) >> 32);
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 31u;
                        ulong t85 = ((ulong)(int)c.A0 * (ulong)(int)c.T6);
                        c.LO = (uint)(t85);
                        c.HI = (uint)((t85) >> 32);
                        c.T3 = c.T3 + 2u;
                        c.T2 = c.T2 + 2u;
                        // Bit 15 of the result is set when either the source or the target color
                        // has it.
                        c.A1 = c.A1 & 32768u;
                        c.T0 = c.T0 & 32768u;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 31u;
                        ulong t86 = ((ulong)(int)c.V1 * (ulong)(int)c.T5);
                        c.LO = (uint)(t86);
                        c.HI = (uint)((t86) >> 32);
                        c.T0 = c.SP + 16u;
                        c.A3 = c.A3 + c.T1;
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        // The destination is SP+16 + 2*T4. T4 is incremented before the bound
                        // test, so the 16th color leaves the loop by break and is stored just
                        // after it.
                        c.V1 = c.T4 << 1;
                        c.T4 = c.T4 + 1u;
                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;
                        c.V0 = ((int)c.T4 < (int)16 ? 1u : 0u);
                        if ((c.V0 == 0u))
                        {
                            break;
                        }
                        d.WriteU16(c.V1, (ushort)(c.A1));
                    }
                    d.WriteU16(c.V1, (ushort)(c.A1));
                    // LoadImage gets the rectangle at SP+48 in A0 and the 16-color buffer in A1.
                    // The rectangle holds x, base y plus step, width 16 and height 1.
                    c.A0 = c.SP + 48u;
                    c.V0 = d.ReadU16(c.S2 + 2u);
                    c.A1 = c.T0;
                    c.V0 = c.V0 + c.S0;
                    d.WriteU16(c.SP + 50u, (ushort)(c.V0));
                    c.RA = 2149200392u;
                    SoTN_main.LoadImage(c, m);
                    // GetClut takes the sign-extended x and y of that rectangle, and its result
                    // comes back in V0.
                    c.A0 = (uint)((short)(d.ReadU16(c.SP + 48u)));
                    c.A1 = (uint)((short)(d.ReadU16(c.SP + 50u)));
                    c.RA = 2149200408u;
                    SoTN_main.GetClut(c, m);
                    // The result goes to halfword (S5 + step) of a global table, so S1 consecutive
                    // entries starting at index S5 are filled.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1u;
                    c.V1 = c.V1 << 1;
                    c.At = 2147745792u;
                    c.At = c.At + c.V1;
                    d.WriteU16(c.At - 16124u, (ushort)(c.V0));
                    c.V0 = ((int)c.S0 < (int)c.S1 ? 1u : 0u);
                    if ((c.V0 == 0u))
                    {
                        break;
                    }
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            // Restores every register saved on entry and releases the frame on both the empty and
            // the looping paths.
            c.RA = d.ReadU32(c.SP + 92u);
            c.S6 = d.ReadU32(c.SP + 88u);
            c.S5 = d.ReadU32(c.SP + 84u);
            c.S4 = d.ReadU32(c.SP + 80u);
            c.S3 = d.ReadU32(c.SP + 76u);
            c.S2 = d.ReadU32(c.SP + 72u);
            c.S1 = d.ReadU32(c.SP + 68u);
            c.S0 = d.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO8_PlaySfxPositional(CpuContext c, IMemory m)
        {
            PSMemory d = (PSMemory)(object)m;
            // Reads an object pointer from a global slot. Its signed halfwords at +2 and +6 are
            // the two coordinates, each measured from 128.
            c.V0 = 2147942400u;
            c.V0 = d.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 24u;
            d.WriteU32(c.SP + 16u, c.RA);
            c.V0 = ((uint)((short)(d.ReadU16(c.V0 + 2u))));
            // Pan is (|x-128| - 32) >> 5, clamped to 0..8, then given the sign of x-128. For
            // example x = 256 gives (128-32) >> 5 = 3, x = 0 gives -3, and any |x-128| below 32
            // gives a negative shift that the clamp turns into 0.
            c.A1 = c.V0 - 128u;
            if (((int)c.A1 >= 0))
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 - 32u;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            // The clamp tests the low 16 bits of the shifted value, sign-extended: 9 or more
            // becomes 8 and negative becomes 0.
            c.V0 = ((int)c.V1 < (int)9 ? 1u : 0u);
            if ((c.V0 == 0u))
            {
                c.A2 = 8u;
            }
            else if (((int)c.V1 < 0))
            {
                c.A2 = 0u;
            }
            if (((int)c.A1 < 0))
            {
                c.A2 = 0u - c.A2;
            }
            if (((int)c.A1 >= 0))
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0u - c.V0;
            }
            c.V1 = 2147942400u;
            c.V1 = d.ReadU32(c.V1 - 15432u);
            // Attenuation is |x-128| - 96, plus |y-128| - 112 only when that second term is
            // positive. The low 16 bits of the sum, sign-extended and halved, are taken from 127,
            // and a negative sum counts as 0.
            c.A1 = c.V0 - 96u;
            c.V0 = ((uint)((short)(d.ReadU16(c.V1 + 6u))));
            c.V0 = c.V0 - 128u;
            if (((int)c.V0 < 0))
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 - 112u;
            if (((int)c.V0 <= 0))
            {
                c.V1 = c.A1;
            }
            else
            {
                c.V1 = c.A1;
                c.V1 = c.A1 + c.V0;
            }
            c.V0 = c.V1 << 16;
            // Examples: x = 128, y = 128 gives -96, which is negative, so the volume is 127. x =
            // 400, y = 128 gives 272 - 96 = 176, halved to 88, so the volume is 39.
            if (((int)c.V0 >= 0))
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
            c.A1 = c.V1 - c.V0;
            // Nothing is called when the volume is zero or below, which happens once the halved
            // attenuation reaches 127.
            if (((int)c.A1 <= 0))
            {
                c.A0 = c.A0 << 16;
            }
            else
            {
                // The call arguments are A0 = the caller's A0 low 16 bits sign-extended, A1 =
                // volume 1..127, and A2 = pan sign-extended. The target is the address stored in a
                // global slot, run through Dispatcher.Call.
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                c.V0 = 2147745792u;
                c.V0 = d.ReadU32(c.V0 - 14248u);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149200720u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = d.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO8_StageNamePopupDissolver(CpuContext c, IMemory m)
        {
            PSMemory d = (PSMemory)(object)m;
            c.SP = c.SP - 24u;
            d.WriteU32(c.SP + 16u, c.RA);
            // Byte +43 is the state. State 0 runs a countdown, state 1 adds a growing step, state
            // 2 subtracts it, and any other value returns without touching the record.
            c.V1 = d.ReadU8(c.A0 + 43u);
            c.V0 = 1u;
            if ((c.V1 == c.V0))
            {
                c.V0 = ((int)c.V1 < (int)2 ? 1u : 0u);
            }
            else
            {
                c.V0 = ((int)c.V1 < (int)2 ? 1u : 0u);
                if ((c.V0 != 0u))
                {
                    if ((c.V1 != 0u))
                    {
                        goto L2
                        ;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if ((c.V1 != c.V0))
                    {
                        goto L2
                        ;
                    }
                    goto L0
                    ;
                }
                // In state 0, byte +19 below 128 is decremented and switches to state 1 on
                // reaching 0, while 128 or more is incremented and switches to state 2 on wrapping
                // to 0. For example, 3 reaches 0 after three calls, and so does 253.
                c.V0 = d.ReadU8(c.A0 + 19u);
                c.V0 = (c.V0 < (uint)128 ? 1u : 0u);
                if ((c.V0 != 0u))
                {
                    c.V0 = d.ReadU8(c.A0 + 19u);
                    c.V0 = c.V0 - 1u;
                    d.WriteU8(c.A0 + 19u, (byte)(c.V0));
                    c.V0 = c.V0 & 255u;
                    if ((c.V0 != 0u))
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        d.WriteU8(c.A0 + 43u, (byte)(c.V0));
                    }
                }
                else
                {
                    c.V0 = d.ReadU8(c.A0 + 19u);
                    c.V0 = c.V0 + 1u;
                    d.WriteU8(c.A0 + 19u, (byte)(c.V0));
                    c.V0 = c.V0 & 255u;
                    if ((c.V0 != 0u))
                    {
                        c.V0 = 2u;
                    }
                    else
                    {
                        c.V0 = 2u;
                        d.WriteU8(c.A0 + 43u, (byte)(c.V0));
                    }
                }
                // While still in state 0 nothing else happens, and movement begins on the call
                // after the switch.
                c.V1 = d.ReadU8(c.A0 + 43u);
                if ((c.V1 == 0u))
                {
                    c.V0 = 1u;
                    goto L2
                    ;
                }
                c.V0 = 1u;
                // State 1 starts its writes at A0+16 and state 2 at A0+4.
                if ((c.V1 != c.V0))
                {
                    c.A1 = c.A0 + 4u;
                }
                else
                {
                    c.A1 = c.A0 + 4u;
                    c.A1 = c.A0 + 16u;
                }
                // Two blocks 24 bytes apart each get three consecutive bytes set to 80. A2 runs 1
                // then 0, and the inner count runs 2, 1, 0, writing downward from each block's
                // third byte.
                c.A3 = 80u;
                c.A2 = 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = 2u;
                    c.V0 = c.A1 + 2u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        d.WriteU8(c.V0, (byte)(c.A3));
                        c.V1 = c.V1 - 1u;
                        if (((int)c.V1 < 0))
                        {
                            break;
                        }
                        c.V0 = c.V0 - 1u;
                    }
                    c.V0 = c.V0 - 1u;
                    c.A2 = c.A2 - 1u;
                    if (((int)c.A2 < 0))
                    {
                        break;
                    }
                    c.A1 = c.A1 + 24u;
                }
                c.A1 = c.A1 + 24u;
                // Byte +31 is reset so that the step starts from zero after the switch.
                d.WriteU8(c.A0 + 31u, (byte)0);
                goto L2
                ;
            }
            // In state 1, byte +31 rises by one per call until it reaches 20.
            c.V0 = d.ReadU8(c.A0 + 31u);
            c.V0 = (c.V0 < (uint)20 ? 1u : 0u);
            if ((c.V0 == 0u))
            {
                c.V1 = 3435921408u;
            }
            else
            {
                c.V1 = 3435921408u;
                c.V0 = d.ReadU8(c.A0 + 31u);
                c.V0 = c.V0 + 1u;
                d.WriteU8(c.A0 + 31u, (byte)(c.V0));
            }
            // Multiplying by this constant and shifting the high word right by 2 gives the counter
            // divided by 5, rounded down. A counter of 20 gives HI 16 and a step of 4, and 7 gives
            // HI 5 and a step of 1, so the step grows from 0 to 4.
            c.V0 = d.ReadU8(c.A0 + 31u);
            c.V1 = c.V1 | 52429u;
            ulong t120 = ((ulong)c.V0 * (ulong)c.V1);
            c.LO = (uint)(t120);
            c.HI = (uint)((t120) >> 32);
            c.A1 = 4u;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            // Halfwords +8 and +20 both grow by the step, and the new value of +8 is also copied
            // to +32 and +44.
            c.V0 = d.ReadU16(c.A0 + 8u);
            c.V1 = c.V1 & 255u;
            c.V0 = c.V1 + c.V0;
            d.WriteU16(c.A0 + 8u, (ushort)(c.V0));
            d.WriteU16(c.A0 + 32u, (ushort)(c.V0));
            c.V0 = d.ReadU16(c.A0 + 20u);
            c.A2 = d.ReadU16(c.A0 + 8u);
            c.V1 = c.V1 + c.V0;
            d.WriteU16(c.A0 + 20u, (ushort)(c.V1));
            d.WriteU16(c.A0 + 44u, (ushort)(c.A2));
            goto L1
            ;
            L0: ;
            // State 2 uses the same counter and step but subtracts the step from +8 and +20.
            c.V0 = d.ReadU8(c.A0 + 31u);
            c.V0 = (c.V0 < (uint)20 ? 1u : 0u);
            if ((c.V0 == 0u))
            {
                c.V1 = 3435921408u;
            }
            else
            {
                c.V1 = 3435921408u;
                c.V0 = d.ReadU8(c.A0 + 31u);
                c.V0 = c.V0 + 1u;
                d.WriteU8(c.A0 + 31u, (byte)(c.V0));
            }
            c.V0 = d.ReadU8(c.A0 + 31u);
            c.V1 = c.V1 | 52429u;
            ulong t121 = ((ulong)c.V0 * (ulong)c.V1);
            c.LO = (uint)(t121);
            c.HI = (uint)((t121) >> 32);
            c.A1 = 4u;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = d.ReadU16(c.A0 + 8u);
            c.A2 = c.V1 & 255u;
            c.V0 = c.V0 - c.A2;
            d.WriteU16(c.A0 + 8u, (ushort)(c.V0));
            d.WriteU16(c.A0 + 32u, (ushort)(c.V0));
            c.V0 = d.ReadU16(c.A0 + 20u);
            c.V1 = d.ReadU16(c.A0 + 8u);
            c.V0 = c.V0 - c.A2;
            d.WriteU16(c.A0 + 20u, (ushort)(c.V0));
            d.WriteU16(c.A0 + 44u, (ushort)(c.V1));
                L1: ;
            // Both moving states end by calling RBO8_PrimDecreaseBrightness with A0 still holding
            // the record and A1 = 4.
            c.RA = 2149201184u;
            RBO8_PrimDecreaseBrightness(c, m);
                L2: ;
            // Restores RA and releases the frame; state 0 and unknown states arrive here directly.
            c.RA = d.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
