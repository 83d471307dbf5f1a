/*
 * Three routines work on an emulated MIPS register set (CpuContext) and PSMemory, taking arguments
 * in A0–A3 and keeping their locals and saved registers in a frame below SP that they restore
 * before returning. ClutLerp_wrp blends two 16-entry palettes in fixed point over a number of
 * steps, uploads each blend as one row through LoadImage, and stores the id that GetClut returns
 * into a halfword table. PlaySfxPositional_wrp reads two halfwords through a global pointer, turns
 * them into a pan and a volume, and calls a function pointer only when the volume is positive.
 * StageNamePopupDissolver_wrp runs a per-object phase machine that counts a timer, steps halfword
 * fields up or down, and calls PrimDecreaseBrightness_wrp.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_wrp
    {
        /// <summary>
        /// Blends palette A1 into palette A2 from a fixed table over A3 steps, and uploads step n
        /// as a 16×1 row at the x of the rect pointed to by A0 and its y plus n. Each returned id
        /// goes into a halfword table, starting at the index passed in the caller's first stack
        /// slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClutLerp_wrp(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            // The 96-byte frame keeps the saved registers at 64..92, a rect at 48..55 and a
            // 16-halfword colour buffer at 16..47.
            c.SP = c.SP - 96u;

            ram.WriteU32(c.SP + 84u, c.S5);
            // After the 96 is subtracted, SP+112 is the caller's SP+16, the first argument passed
            // on the stack; it is the starting slot in the output id table.
            c.S5 = ram.ReadU16(c.SP + 112u);

            ram.WriteU32(c.SP + 72u, c.S2);
            c.S2 = c.A0;

            ram.WriteU32(c.SP + 64u, c.S0);
            c.S0 = 0u;

            ram.WriteU32(c.SP + 92u, c.RA);
            ram.WriteU32(c.SP + 88u, c.S6);
            ram.WriteU32(c.SP + 80u, c.S4);
            ram.WriteU32(c.SP + 76u, c.S3);
            ram.WriteU32(c.SP + 68u, c.S1);

            // The rect is built as x at +48, y at +50, width 16 at +52 and height 1 at +54, so
            // each upload covers one row of 16 colours.
            c.V1 = ram.ReadU16(c.S2);

            // li $v0, 0x10
            c.V0 = 16u;
            ram.WriteU16(c.SP + 52u, (ushort)c.V0);

            // li $v0, 0x1
            c.V0 = 1u;

            c.S1 = c.A3;

            c.A1 = c.A1 & 0xFFFFu;
            // Each palette is 16 halfwords, or 32 bytes, so an index of 3 gives a byte offset of
            // 96 from the table base.
            c.A1 = c.A1 << 5;

            ram.WriteU16(c.SP + 54u, (ushort)c.V0);

            // lui $v0, 0x8007
            c.V0 = 0x8007_0000u;
            // addiu $v0, $v0, -0x3434
            c.V0 = c.V0 - 13364u;

            c.S4 = c.A1 + c.V0;

            c.A2 = c.A2 & 0xFFFFu;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;

            // The count is compared as a signed value, so zero or a negative count stores only x
            // and goes straight to the register restore.
            if ((int)c.S1 > 0)
            {
                ram.WriteU16(c.SP + 48u, (ushort)c.V1);

                c.S6 = 4096u;
                // The blend weight is t = S0*4096/S1, in 1/4096 units. With S1 = 4 the steps get t
                // = 0, 1024, 2048 and 3072, so the first row is exactly palette A and the last row
                // never reaches pure palette B.
                c.V0 = c.S0 << 12;

                while (true)
                {
                    Interrupts.Poll(c, m);

                    if (c.S1 != 0u)
                    {
                        // Follows MIPS div semantics: 0x80000000 divided by -1 leaves LO =
                        // 0x80000000 and HI = 0 instead of raising a .NET overflow.
                        if (c.V0 == 0x8000_0000u && c.S1 == 0xFFFF_FFFFu)
                        {
                            c.LO = 0x8000_0000u;
                            c.HI = 0u;
                        }
                        else
                        {
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
                    }

                    // A zero divisor, or the 0x80000000 / -1 case, calls Bios.Break before LO is
                    // used.
                    if (c.S1 == 0u)
                    {
                        Bios.Break(c, m);
                    }

                    c.At = 0xFFFF_FFFFu;
                    if (c.S1 != c.At)
                    {
                        c.At = 0x8000_0000u;
                    }
                    else
                    {
                        c.At = 0x8000_0000u;
                        if (c.V0 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }

                    c.T5 = c.LO;
                    c.T4 = 0u;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    // T6 is the weight of the first palette and T5 the weight of the second, and
                    // the two always add up to 4096.
                    c.T6 = c.S6 - c.T5;

                    while (true)
                    {
                        Interrupts.Poll(c, m);

                        // Red, green and blue are the 5-bit fields at bits 0–4, 5–9 and 10–14.
                        // Each field is weighted separately, and every multiply overwrites LO, so
                        // each product is saved before the next one starts.
                        c.A1 = ram.ReadU16(c.T2);

                        c.V0 = c.A1 & 0x1Fu;
                        {
                            long m1 = (long)(int)c.V0 * (long)(int)c.T6;
                            c.LO = (uint)m1;
                            c.HI = (uint)(m1 >> 32);
                        }

                        c.T0 = ram.ReadU16(c.T3);

                        c.A3 = c.LO;
                        c.V0 = c.T0 & 0x1Fu;
                        {
                            long m1 = (long)(int)c.V0 * (long)(int)c.T5;
                            c.LO = (uint)m1;
                            c.HI = (uint)(m1 >> 32);
                        }

                        c.A0 = ram.ReadU16(c.T2);

                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 0x1Fu;
                        {
                            long m1 = (long)(int)c.V0 * (long)(int)c.T6;
                            c.LO = (uint)m1;
                            c.HI = (uint)(m1 >> 32);
                        }

                        c.V1 = ram.ReadU16(c.T3);

                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 0x1Fu;
                        {
                            long m1 = (long)(int)c.V0 * (long)(int)c.T5;
                            c.LO = (uint)m1;
                            c.HI = (uint)(m1 >> 32);
                        }

                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 0x1Fu;
                        {
                            long m1 = (long)(int)c.A0 * (long)(int)c.T6;
                            c.LO = (uint)m1;
                            c.HI = (uint)(m1 >> 32);
                        }

                        c.T3 = c.T3 + 2u;
                        c.T2 = c.T2 + 2u;

                        // Bit 15 of the result is set when it is set in either source colour, so
                        // the flag is never blended.
                        c.A1 = c.A1 & 0x8000u;
                        c.T0 = c.T0 & 0x8000u;
                        c.A1 = c.A1 | c.T0;

                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 0x1Fu;
                        {
                            long m1 = (long)(int)c.V1 * (long)(int)c.T5;
                            c.LO = (uint)m1;
                            c.HI = (uint)(m1 >> 32);
                        }

                        c.T0 = c.SP + 16u;
                        c.A3 = c.A3 + c.T1;
                        // Each field is (a*T6 + b*T5) >> 12. With a = 31, b = 0 and t = 1024 that
                        // is 95232 >> 12 = 23. Since the weights add up to 4096, the result never
                        // goes past 31 and stays inside its 5-bit field.
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;

                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;

                        // V1 is the buffer slot for the current entry and is taken before T4 is
                        // incremented.
                        c.V1 = c.T4 << 1;
                        c.T4 = c.T4 + 1u;
                        c.V1 = c.V1 + c.T0;

                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;

                        // The write sits after the exit test, so entries 0–14 are stored inside
                        // the loop and entry 15 by the store just after the loop ends.
                        c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0);

                        if (c.V0 == 0u)
                            break;

                        ram.WriteU16(c.V1, (ushort)c.A1);
                    }

                    ram.WriteU16(c.V1, (ushort)c.A1);

                    c.A0 = c.SP + 48u;
                    c.V0 = ram.ReadU16(c.S2 + 2u);
                    c.A1 = c.T0;
                    // The y field becomes the rect's base y plus the step index, so each step goes
                    // to the next row down.
                    c.V0 = c.V0 + c.S0;

                    ram.WriteU16(c.SP + 50u, (ushort)c.V0);

                    c.RA = 0x80191664u;
                    // LoadImage gets the rect in A0 and the colour buffer in A1. RA is set to the
                    // guest return address the callee would see.
                    SoTN_main.LoadImage(c, m);

                    // The rect's x and y are read back as sign-extended 16-bit values to become
                    // GetClut's two arguments.
                    c.A0 = (uint)(int)(short)ram.ReadU16(c.SP + 48u);
                    c.A1 = (uint)(int)(short)ram.ReadU16(c.SP + 50u);

                    c.RA = 0x80191674u;
                    SoTN_main.GetClut(c, m);

                    // The table slot is (S5 + S0) * 2 bytes. S0 is incremented here so that the
                    // loop test below compares the next step with the count.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1u;
                    c.V1 = c.V1 << 1;

                    c.At = 0x80040000u;
                    c.At = c.At + c.V1;

                    // Stores GetClut's return value from V0 as a halfword. Starting index 10 at
                    // step 2 writes at byte offset 24.
                    ram.WriteU16(c.At - 16124u, (ushort)c.V0);

                    c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);

                    if (c.V0 == 0u)
                        break;

                    c.V0 = c.S0 << 12;
                }

                c.V0 = c.S0 << 12;
            }
            else
            {
                ram.WriteU16(c.SP + 48u, (ushort)c.V1);
            }

            // Restores the saved registers from their frame slots and releases the 96 bytes.
            c.RA = ram.ReadU32(c.SP + 92u);
            c.S6 = ram.ReadU32(c.SP + 88u);
            c.S5 = ram.ReadU32(c.SP + 84u);
            c.S4 = ram.ReadU32(c.SP + 80u);
            c.S3 = ram.ReadU32(c.SP + 76u);
            c.S2 = ram.ReadU32(c.SP + 72u);
            c.S1 = ram.ReadU32(c.SP + 68u);
            c.S0 = ram.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }

        /// <summary>
        /// Sound id A0 is played with a pan taken from the halfword at +2 and a volume taken from
        /// the halfwords at +2 and +6, both read through a global pointer. A non-positive volume
        /// skips the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlaySfxPositional_wrp(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            // lui $v0, 0x8007
            c.V0 = 0x8007_0000u;
            // lw $v0, -0x3c48($v0)
            c.V0 = ram.ReadU32(c.V0 - 15432u);

            c.SP = c.SP - 24u;
            ram.WriteU32(c.SP + 16u, c.RA);

            // lh $v0, 0x2($v0)
            c.V0 = (uint)(int)(short)ram.ReadU16(c.V0 + 2u);

            // A1 is the signed distance of the +2 halfword from 128, and its absolute value drives
            // the pan size.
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

            c.V0 = c.V0 - 32u;
            // The pan size is (|d| - 32) >> 5 with an arithmetic shift. For example, d = 72 gives
            // 40 >> 5 = 1, and d = 172 gives 140 >> 5 = 4.
            c.V0 = (uint)((int)c.V0 >> 5);

            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);

            c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
            // The low 16 bits of the pan size, taken as signed, are clamped to 0..8: 9 or more
            // becomes 8 and a negative value becomes 0.
            if (c.V0 == 0u)
            {
                c.A2 = 8u;
            }
            else if ((int)c.V1 < 0)
            {
                c.A2 = 0u;
            }

            // The sign of d is put back, so the pan runs from -8 to 8. For example, d = -128 gives
            // 96 >> 5 = 3, then -3.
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

            // lui $v1, 0x8007
            c.V1 = 0x8007_0000u;
            // lw $v1, -0x3c48($v1)
            c.V1 = ram.ReadU32(c.V1 - 15432u);

            // The distance term is |d| - 96, and it is negative near the centre.
            c.A1 = c.V0 - 96u;

            // lh $v0, 0x6($v1)
            c.V0 = (uint)(int)(short)ram.ReadU16(c.V1 + 6u);
            c.V0 = c.V0 - 128u;

            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }

            // Only the part of |+6 halfword - 128| beyond 112 adds to the distance; anything at or
            // below 112 adds nothing.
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

            // The distance is read as a signed 16-bit value. Negative becomes 0, otherwise it is
            // halved, and the result is subtracted from 127. For example, a distance of 76 gives
            // 38 and a volume of 89, and both halfwords at 128 give a volume of 127.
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
            c.A1 = c.V1 - c.V0;

            // A volume of zero or less returns without calling anything.
            if ((int)c.A1 <= 0)
            {
                c.A0 = c.A0 << 16;
            }
            else
            {
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;

                // lui $v0, 0x8004
                c.V0 = 0x8004_0000u;
                // lw $v0, -0x37a8($v0)
                c.V0 = ram.ReadU32(c.V0 - 14248u);

                c.A0 = (uint)((int)c.A0 >> 16);

                c.A2 = (uint)((int)c.A2 >> 16);

                c.RA = 0x801917ACu;
                // Calls the function pointer read from the global word. A0 holds the sign-extended
                // sound id, A1 the volume and A2 the sign-extended pan.
                Dispatcher.Call(c, m, c.V0);
            }

            c.RA = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Byte +43 of the object at A0 holds the phase. Phase 0 counts the timer at +19, and
        /// phases 1 and 2 step the halfwords at +8 and +20 up or down and then call
        /// PrimDecreaseBrightness_wrp. Any other phase value does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_wrp(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            c.SP = c.SP - 24u;
            ram.WriteU32(c.SP + 16u, c.RA);

            c.V1 = ram.ReadU8(c.A0 + 43u);

            c.V0 = 1u;

            if (c.V1 == c.V0)
            {
                // Step brightness up
                c.V0 = ram.ReadU8(c.A0 + 31u);
                // Counter +31 goes up by one per call until it reaches 20, and then stays there.
                c.V0 = (uint)(c.V0 < 20u ? 1 : 0);

                if (c.V0 == 0u)
                {
                    c.V1 = 0xCCCD_0000u;
                }
                else
                {
                    c.V1 = 0xCCCD_0000u;

                    c.V0 = ram.ReadU8(c.A0 + 31u);
                    c.V0 = c.V0 + 1u;
                    ram.WriteU8(c.A0 + 31u, (byte)c.V0);
                }

                c.V0 = ram.ReadU8(c.A0 + 31u);
                c.V1 = c.V1 | 0xCCCDu;
                {
                    // Multiplying by 0xCCCDCCCD and keeping HI >> 2 gives the counter divided by
                    // 5, rounded down, for counter values 0 to 20. For example, 13 gives HI = 10
                    // and a step of 2, and 20 gives a step of 4.
                    ulong m1 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)m1;
                    c.HI = (uint)(m1 >> 32);
                }

                c.A1 = 4u;
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                c.V0 = ram.ReadU16(c.A0 + 8u);
                c.V1 = c.V1 & 0xFFu;
                c.V0 = c.V1 + c.V0;
                // The new +8 value is copied to +32 and to +44, and +20 goes up by the same step.
                ram.WriteU16(c.A0 + 8u, (ushort)c.V0);
                ram.WriteU16(c.A0 + 32u, (ushort)c.V0);

                c.V0 = ram.ReadU16(c.A0 + 20u);
                c.A2 = ram.ReadU16(c.A0 + 8u);
                c.V1 = c.V1 + c.V0;
                ram.WriteU16(c.A0 + 20u, (ushort)c.V1);
                ram.WriteU16(c.A0 + 44u, (ushort)c.A2);

                c.RA = 0x8019197Cu;
                // A0 still points at the object and A1 is 4 when PrimDecreaseBrightness_wrp is
                // called.
                PrimDecreaseBrightness_wrp(c, m);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);

                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        // Idle phase: step the timer toward zero, then switch phase

                        c.V0 = ram.ReadU8(c.A0 + 19u);
                        // A timer value below 128 counts down and switches the phase to 1 when it
                        // reaches 0. A value of 128 or more counts up and switches to 2 when it
                        // wraps from 255 to 0.
                        c.V0 = (uint)(c.V0 < 128u ? 1 : 0);

                        if (c.V0 != 0u)
                        {
                            // idle counter decrement
                            c.V0 = ram.ReadU8(c.A0 + 19u);
                            c.V0 = c.V0 - 1u;
                            ram.WriteU8(c.A0 + 19u, (byte)c.V0);

                            c.V0 = c.V0 & 0xFFu;
                            if (c.V0 != 0u)
                            {
                                c.V0 = 1u;
                            }
                            else
                            {
                                c.V0 = 1u;
                                ram.WriteU8(c.A0 + 43u, (byte)c.V0);
                            }
                        }
                        else
                        {
                            // idle counter increment
                            c.V0 = ram.ReadU8(c.A0 + 19u);
                            c.V0 = c.V0 + 1u;
                            ram.WriteU8(c.A0 + 19u, (byte)c.V0);

                            c.V0 = c.V0 & 0xFFu;
                            if (c.V0 != 0u)
                            {
                                c.V0 = 2u;
                            }
                            else
                            {
                                c.V0 = 2u;
                                ram.WriteU8(c.A0 + 43u, (byte)c.V0);
                            }
                        }

                        // The phase is read again, so the writes below happen only on the call
                        // where the phase has just changed.
                        c.V1 = ram.ReadU8(c.A0 + 43u);

                        if (c.V1 == 0u)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            c.V0 = 1u;
                            if (c.V1 != c.V0)
                            {
                                c.A1 = c.A0 + 4u;
                            }
                            else
                            {
                                c.A1 = c.A0 + 4u;
                                // The base pointer is the object plus 16 when entering phase 1 and
                                // the object plus 4 when entering phase 2.
                                c.A1 = c.A0 + 16u;
                            }

                            c.A3 = 80u;
                            c.A2 = 1u;

                            // Writes 80 into three consecutive bytes at the base and again 24
                            // bytes further on, six bytes in all.
                            while (true)
                            {
                                Interrupts.Poll(c, m);

                                c.V1 = 2u;
                                c.V0 = c.A1 + 2u;

                                while (true)
                                {
                                    Interrupts.Poll(c, m);

                                    ram.WriteU8(c.V0, (byte)c.A3);

                                    c.V1 = c.V1 - 1u;
                                    if ((int)c.V1 < 0)
                                        break;

                                    c.V0 = c.V0 - 1u;
                                }

                                c.V0 = c.V0 - 1u;
                                c.A2 = c.A2 - 1u;

                                if ((int)c.A2 < 0)
                                    break;

                                c.A1 = c.A1 + 24u;
                            }

                            c.A1 = c.A1 + 24u;
                            // Clears the step counter so the new phase starts from a step of 0.
                            ram.WriteU8(c.A0 + 31u, 0);
                        }
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        // Dissolve out
                        c.V0 = ram.ReadU8(c.A0 + 31u);
                        c.V0 = (uint)(c.V0 < 20u ? 1 : 0);

                        if (c.V0 == 0u)
                        {
                            c.V1 = 0xCCCD_0000u;
                        }
                        else
                        {
                            c.V1 = 0xCCCD_0000u;

                            c.V0 = ram.ReadU8(c.A0 + 31u);
                            c.V0 = c.V0 + 1u;
                            ram.WriteU8(c.A0 + 31u, (byte)c.V0);
                        }

                        c.V0 = ram.ReadU8(c.A0 + 31u);
                        c.V1 = c.V1 | 0xCCCDu;
                        {
                            ulong m1 = (ulong)c.V0 * (ulong)c.V1;
                            c.LO = (uint)m1;
                            c.HI = (uint)(m1 >> 32);
                        }

                        c.A1 = 4u;
                        c.V0 = c.HI;
                        c.V1 = c.V0 >> 2;
                        c.V0 = ram.ReadU16(c.A0 + 8u);
                        c.A2 = c.V1 & 0xFFu;
                        // Phase 2 subtracts the same counter/5 step from +8 and +20 that phase 1
                        // adds. The 16-bit stores wrap below zero.
                        c.V0 = c.V0 - c.A2;
                        ram.WriteU16(c.A0 + 8u, (ushort)c.V0);
                        ram.WriteU16(c.A0 + 32u, (ushort)c.V0);

                        c.V0 = ram.ReadU16(c.A0 + 20u);
                        c.V1 = ram.ReadU16(c.A0 + 8u);
                        c.V0 = c.V0 - c.A2;
                        ram.WriteU16(c.A0 + 20u, (ushort)c.V0);
                        ram.WriteU16(c.A0 + 44u, (ushort)c.V1);

                        c.RA = 0x8019197Cu;
                        PrimDecreaseBrightness_wrp(c, m);
                    }
                }
            }

            // Restores RA and releases the 24-byte frame.
            c.RA = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
