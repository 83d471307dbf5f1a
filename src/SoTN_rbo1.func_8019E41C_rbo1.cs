/*
 * Three routines run on the emulated CPU registers and memory. Each keeps RA, and the first also
 * keeps its callee-saved registers, in a stack frame that it restores before returning.
 * func_8019E41C_rbo1 blends two 16-color palette entries over a number of steps, uploads each
 * blended row with LoadImage and stores the id returned by GetClut into a halfword table.
 * RBO1_PlaySfxPositional turns two signed halfwords of a record, reached through a global pointer,
 * into a pan of -8..8 and a volume of at most 127, and calls a function pointer read from memory
 * only when the volume is positive. RBO1_StageNamePopupDissolver advances a three-state machine
 * kept in a record, moves two halfwords by a growing step and calls RBO1_PrimDecreaseBrightness.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo1 {
        /// <summary>
        /// Takes A0 as a pointer to two halfwords giving the target column and first row, A1 and A2
        /// as indices of 32-byte entries holding 16 colors each, A3 as the step count, and a stack
        /// argument as the first index into the output halfword table. Step S0 writes its blend to
        /// row first+S0 and its id to slot start+S0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019E41C_rbo1(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if m is any other IMemory implementation.
            PSMemory ps = (PSMemory)m;
            c.SP = (c.SP - 96u);
            ps.WriteU32((c.SP + 84u), c.S5);
            // After the 96-byte frame is reserved, SP+112 is the caller's SP+16, which is the
            // first argument passed on the stack.
            c.S5 = ((ushort) ps.ReadU16((c.SP + 112u)));
            ps.WriteU32((c.SP + 72u), c.S2);
            c.S2 = c.A0;
            ps.WriteU32((c.SP + 64u), c.S0);
            c.S0 = 0u;
            ps.WriteU32((c.SP + 92u), c.RA);
            ps.WriteU32((c.SP + 88u), c.S6);
            ps.WriteU32((c.SP + 80u), c.S4);
            ps.WriteU32((c.SP + 76u), c.S3);
            ps.WriteU32((c.SP + 68u), c.S1);
            c.V1 = ((ushort) ps.ReadU16(c.S2));
            c.V0 = 16u;
            // Builds a rectangle at SP+48 from four halfwords: x (from A0), y (filled in per
            // step), width 16 and height 1.
            ps.WriteU16((c.SP + 52u), ((ushort) c.V0));
            c.V0 = 1u;
            c.S1 = c.A3;
            // Masking keeps the low 16 bits, and shifting by 5 scales the index to a 32-byte entry
            // offset, so index 3 lands 96 bytes into the table.
            c.A1 = (c.A1 & 65535u);
            c.A1 = (c.A1 << 5);
            ps.WriteU16((c.SP + 54u), ((ushort) c.V0));
            c.V0 = 2147942400u;
            c.V0 = (c.V0 - 13364u);
            c.S4 = (c.A1 + c.V0);
            c.A2 = (c.A2 & 65535u);
            c.A2 = (c.A2 << 5);
            c.S3 = (c.A2 + c.V0);
            // With a count of zero or less, only x is written and nothing is blended or uploaded,
            // so the divisions below never see S1 <= 0.
            if (((int) c.S1) <= 0) {
                ps.WriteU16((c.SP + 48u), ((ushort) c.V1));
            } else {
                ps.WriteU16((c.SP + 48u), ((ushort) c.V1));
                c.S6 = 4096u;
                // The blend weight is t = (S0 * 4096) / S1, with 4096 standing for 1.0. Because S0
                // < S1, t never reaches 4096: for S1 = 4 the weights are 0, 1024, 2048 and 3072.
                c.V0 = (c.S0 << 12);
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.S1 != 0u) {
                        // This pair is split out because C# throws OverflowException for
                        // int.MinValue / -1. LO gets the wrapped quotient instead.
                        if (c.V0 == 2147483648u && c.S1 == uint.MaxValue) {
                            c.LO = 2147483648u;
                            c.HI = 0u;
                        } else {
                            c.LO = (uint) (((int) c.V0) / ((int) c.S1));
                            c.HI = (uint) (((int) c.V0) % ((int) c.S1));
                        }
                    }
                    // Zero and overflow divisors raise Bios.Break after the quotient is formed.
                    // Neither condition can hold here, since S1 is positive.
                    if (c.S1 == 0u) {
                        Bios.Break(c, m);
                    }
                    c.At = uint.MaxValue;
                    if (c.S1 != c.At) {
                        c.At = 2147483648u;
                    } else {
                        c.At = 2147483648u;
                        if (c.V0 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.T5 = c.LO;
                    c.T4 = 0u;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    // T5 weights the entry at S3, and T6 = 4096 - T5 weights the entry at S4.
                    c.T6 = (c.S6 - c.T5);
                    // Blends the 16 colors. Each halfword holds 5-bit channels at bits 0, 5 and 10
                    // plus a flag in bit 15.
                    while (true) {
                        Interrupts.Poll(c, m);
                        long mult;
                        c.A1 = ((ushort) ps.ReadU16(c.T2));
                        c.V0 = (c.A1 & 31u);
                        mult = (((long) ((int) c.V0)) * ((long) ((int) c.T6)));
                        c.LO = (uint) mult;
                        c.HI = (uint) (mult >> 32);
                        c.T0 = ((ushort) ps.ReadU16(c.T3));
                        c.A3 = c.LO;
                        c.V0 = (c.T0 & 31u);
                        mult = (((long) ((int) c.V0)) * ((long) ((int) c.T5)));
                        c.LO = (uint) mult;
                        c.HI = (uint) (mult >> 32);
                        c.A0 = ((ushort) ps.ReadU16(c.T2));
                        c.T1 = c.LO;
                        c.V0 = (c.A0 >> 5);
                        c.V0 = (c.V0 & 31u);
                        mult = (((long) ((int) c.V0)) * ((long) ((int) c.T6)));
                        c.LO = (uint) mult;
                        c.HI = (uint) (mult >> 32);
                        c.V1 = ((ushort) ps.ReadU16(c.T3));
                        c.A2 = c.LO;
                        c.V0 = (c.V1 >> 5);
                        c.V0 = (c.V0 & 31u);
                        mult = (((long) ((int) c.V0)) * ((long) ((int) c.T5)));
                        c.LO = (uint) mult;
                        c.HI = (uint) (mult >> 32);
                        c.V0 = c.LO;
                        c.A0 = (c.A0 >> 10);
                        c.A0 = (c.A0 & 31u);
                        mult = (((long) ((int) c.A0)) * ((long) ((int) c.T6)));
                        c.LO = (uint) mult;
                        c.HI = (uint) (mult >> 32);
                        c.T3 = (c.T3 + 2u);
                        c.T2 = (c.T2 + 2u);
                        // Bit 15 of the result is the OR of both inputs' bit 15, not a blend.
                        c.A1 = (c.A1 & 32768u);
                        c.T0 = (c.T0 & 32768u);
                        c.A1 = (c.A1 | c.T0);
                        c.A0 = c.LO;
                        c.V1 = (c.V1 >> 10);
                        c.V1 = (c.V1 & 31u);
                        mult = (((long) ((int) c.V1)) * ((long) ((int) c.T5)));
                        c.LO = (uint) mult;
                        c.HI = (uint) (mult >> 32);
                        c.T0 = (c.SP + 16u);
                        c.A3 = (c.A3 + c.T1);
                        // Each channel is (a*T6 + b*T5) >> 12. For example, a = 31, b = 0 and t =
                        // 2048 give (63488 + 0) >> 12 = 15. A sum never exceeds 31*4096, so the
                        // result stays within 5 bits without a mask.
                        c.A3 = (c.A3 >> 12);
                        c.A1 = (c.A1 | c.A3);
                        c.A2 = (c.A2 + c.V0);
                        c.A2 = (c.A2 >> 12);
                        c.A2 = (c.A2 << 5);
                        c.A1 = (c.A1 | c.A2);
                        // The address is taken from T4 before the increment, so it is SP+16 plus
                        // twice the index just blended.
                        c.V1 = (c.T4 << 1);
                        c.T4 = (c.T4 + 1u);
                        c.V1 = (c.V1 + c.T0);
                        c.V0 = c.LO;
                        c.A0 = (c.A0 + c.V0);
                        c.A0 = (c.A0 >> 12);
                        c.A0 = (c.A0 << 10);
                        c.A1 = (c.A1 | c.A0);
                        c.V0 = (((int) c.T4) < 16 ? 1u : 0u);
                        // The store comes after this check, so entries 0..14 are written inside
                        // the loop and entry 15 by the store after the break. Together they fill
                        // the 32-byte buffer at SP+16.
                        if (c.V0 == 0u) {
                            break;
                        }
                        ps.WriteU16(c.V1, ((ushort) c.A1));
                    }
                    ps.WriteU16(c.V1, ((ushort) c.A1));
                    c.A0 = (c.SP + 48u);
                    // Row y is the second halfword at A0 plus the step number, so each step
                    // occupies the next row.
                    c.V0 = ((ushort) ps.ReadU16((c.S2 + 2u)));
                    c.A1 = c.T0;
                    c.V0 = (c.V0 + c.S0);
                    ps.WriteU16((c.SP + 50u), ((ushort) c.V0));
                    c.RA = 2149180852u;
                    // Uploads the 16 blended colors in the SP+16 buffer into the 16x1 rectangle at
                    // SP+48.
                    SoTN_main.LoadImage(c, m);
                    // GetClut receives the sign-extended x and y of that rectangle, and its result
                    // in V0 is stored below.
                    c.A0 = ((uint) ((short) ps.ReadU16((c.SP + 48u))));
                    c.A1 = ((uint) ((short) ps.ReadU16((c.SP + 50u))));
                    c.RA = 2149180868u;
                    SoTN_main.GetClut(c, m);
                    // The table slot index S5+S0 is computed before S0 is incremented. Slots are
                    // halfwords, hence the shift by one.
                    c.V1 = (c.S5 + c.S0);
                    c.S0 = (c.S0 + 1u);
                    c.V1 = (c.V1 << 1);
                    c.At = 2147745792u;
                    c.At = (c.At + c.V1);
                    ps.WriteU16((c.At - 16124u), ((ushort) c.V0));
                    // Repeats while S0 < S1, giving exactly S1 uploads and S1 stored ids.
                    c.V0 = (((int) c.S0) < ((int) c.S1) ? 1u : 0u);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V0 = (c.S0 << 12);
                }
                c.V0 = (c.S0 << 12);
            }
            // Restores RA and the callee-saved registers from the slots they were saved to, then
            // releases the frame.
            c.RA = ((uint) ps.ReadU32((c.SP + 92u)));
            c.S6 = ((uint) ps.ReadU32((c.SP + 88u)));
            c.S5 = ((uint) ps.ReadU32((c.SP + 84u)));
            c.S4 = ((uint) ps.ReadU32((c.SP + 80u)));
            c.S3 = ((uint) ps.ReadU32((c.SP + 76u)));
            c.S2 = ((uint) ps.ReadU32((c.SP + 72u)));
            c.S1 = ((uint) ps.ReadU32((c.SP + 68u)));
            c.S0 = ((uint) ps.ReadU32((c.SP + 64u)));
            c.SP = (c.SP + 96u);
        }

        /// <summary>
        /// A0 carries a 16-bit sound id. The halfwords at +2 and +6 of the record pointed to by a
        /// fixed global are the two inputs for pan and volume.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_PlaySfxPositional(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = ((uint) ps.ReadU32((c.V0 - 15432u)));
            c.SP = (c.SP - 24u);
            ps.WriteU32((c.SP + 16u), c.RA);
            c.V0 = ((uint) ((short) ps.ReadU16((c.V0 + 2u))));
            // The offset is measured from 128, and its absolute value is used for the pan
            // magnitude.
            c.A1 = (c.V0 - 128u);
            if (((int) c.A1) >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = (0u - c.V0);
            }
            // Pan is (|d| - 32) >> 5, clamped to 0..8, then given the sign of d. For example, 250
            // gives d = 122 and 90 >> 5 = 2, so the pan is +2; 10 gives -2; 140 gives (12 - 32) >>
            // 5 = -1, which is clamped to 0.
            c.V0 = (c.V0 - 32u);
            c.V0 = ((uint) (((int) c.V0) >> 5));
            c.A2 = c.V0;
            c.V0 = (c.V0 << 16);
            c.V1 = ((uint) (((int) c.V0) >> 16));
            c.V0 = (((int) c.V1) < 9 ? 1u : 0u);
            if (c.V0 == 0u) {
                c.A2 = 8u;
            } else if (((int) c.V1) < 0) {
                c.A2 = 0u;
            }
            if (((int) c.A1) < 0) {
                c.A2 = (0u - c.A2);
            }
            if (((int) c.A1) >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = (0u - c.V0);
            }
            c.V1 = 2147942400u;
            c.V1 = ((uint) ps.ReadU32((c.V1 - 15432u)));
            // The distance term is |d| - 96, plus |e - 128| - 112 for the second halfword e, but
            // only when that second part is positive.
            c.A1 = (c.V0 - 96u);
            c.V0 = ((uint) ((short) ps.ReadU16((c.V1 + 6u))));
            c.V0 = (c.V0 - 128u);
            if (((int) c.V0) < 0) {
                c.V0 = (0u - c.V0);
            }
            c.V0 = (c.V0 - 112u);
            if (((int) c.V0) <= 0) {
                c.V1 = c.A1;
            } else {
                c.V1 = c.A1;
                c.V1 = (c.A1 + c.V0);
            }
            // Shifting left by 16 and then arithmetically right by 17 sign-extends the low 16 bits
            // and halves them. A negative result is replaced by 0.
            c.V0 = (c.V1 << 16);
            if (((int) c.V0) >= 0) {
                c.V0 = ((uint) (((int) c.V0) >> 17));
            } else {
                c.V0 = ((uint) (((int) c.V0) >> 17));
                c.V1 = 0u;
                c.V0 = (c.V1 << 16);
                c.V0 = ((uint) (((int) c.V0) >> 17));
            }
            // Volume is 127 minus that half. For 250 and 128, the distance is 26, the half is 13
            // and the volume is 114; at 128 the term is -96, so it becomes 0 and the volume is
            // 127. The call is skipped once the half reaches 127.
            c.V1 = 127u;
            c.A1 = (c.V1 - c.V0);
            if (((int) c.A1) <= 0) {
                c.A0 = (c.A0 << 16);
            } else {
                c.A0 = (c.A0 << 16);
                c.A2 = (c.A2 << 16);
                // The callee address is read from a global and invoked through Dispatcher with A0
                // = id, A1 = volume and A2 = pan, where the id and pan are sign-extended from 16
                // bits.
                c.V0 = 2147745792u;
                c.V0 = ((uint) ps.ReadU32((c.V0 - 14248u)));
                c.A0 = ((uint) (((int) c.A0) >> 16));
                c.A2 = ((uint) (((int) c.A2) >> 16));
                c.RA = 2149181180u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = ((uint) ps.ReadU32((c.SP + 16u)));
            c.SP = (c.SP + 24u);
        }

        /// <summary>
        /// A0 points to a record whose byte +43 is a state (0, 1 or 2), byte +19 a timer and byte
        /// +31 a speed counter. States above 2 do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_StageNamePopupDissolver(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.SP = (c.SP - 24u);
            ps.WriteU32((c.SP + 16u), c.RA);
            c.V1 = ((byte) ps.ReadU8((c.A0 + 43u)));
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (((int) c.V1) < 2 ? 1u : 0u);
                // In state 1, the speed counter rises by one per call until it reaches 20.
                c.V0 = ((byte) ps.ReadU8((c.A0 + 31u)));
                c.V0 = (c.V0 < 20u ? 1u : 0u);
                if (c.V0 == 0u) {
                    c.V1 = 3435921408u;
                } else {
                    c.V1 = 3435921408u;
                    c.V0 = ((byte) ps.ReadU8((c.A0 + 31u)));
                    c.V0 = (c.V0 + 1u);
                    ps.WriteU8((c.A0 + 31u), ((byte) c.V0));
                }
                c.V0 = ((byte) ps.ReadU8((c.A0 + 31u)));
                c.V1 = (c.V1 | 52429u);
                // The high word of the product shifted right by 2 is the counter divided by 5,
                // rounded down. A counter of 12 gives 2, and 20 gives 4, so the step grows from 0
                // to 4.
                ulong product = ((ulong) c.V0 * (ulong) c.V1);
                c.LO = (uint) product;
                c.HI = (uint) (product >> 32);
                c.A1 = 4u;
                c.V0 = c.HI;
                c.V1 = (c.V0 >> 2);
                c.V0 = ((ushort) ps.ReadU16((c.A0 + 8u)));
                c.V1 = (c.V1 & 255u);
                // The step is added to the halfwords at +8 and +20. Both +32 and +44 receive the
                // updated +8 value.
                c.V0 = (c.V1 + c.V0);
                ps.WriteU16((c.A0 + 8u), ((ushort) c.V0));
                ps.WriteU16((c.A0 + 32u), ((ushort) c.V0));
                c.V0 = ((ushort) ps.ReadU16((c.A0 + 20u)));
                c.A2 = ((ushort) ps.ReadU16((c.A0 + 8u)));
                c.V1 = (c.V1 + c.V0);
                ps.WriteU16((c.A0 + 20u), ((ushort) c.V1));
                ps.WriteU16((c.A0 + 44u), ((ushort) c.A2));
                c.RA = 2149181644u;
                // A0 is still the record, and A1 = 4.
                RBO1_PrimDecreaseBrightness(c, m);
            } else {
                c.V0 = (((int) c.V1) < 2 ? 1u : 0u);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        // In state 0, timer values 1..127 count down and switch the state to 1 on
                        // reaching 0, while values 128..255 count up and switch it to 2 when they
                        // wrap to 0. A timer of 0 first becomes 255 and switches to 2 on the next
                        // call.
                        c.V0 = ((byte) ps.ReadU8((c.A0 + 19u)));
                        c.V0 = (c.V0 < 128u ? 1u : 0u);
                        if (c.V0 != 0u) {
                            c.V0 = ((byte) ps.ReadU8((c.A0 + 19u)));
                            c.V0 = (c.V0 - 1u);
                            ps.WriteU8((c.A0 + 19u), ((byte) c.V0));
                            c.V0 = (c.V0 & 255u);
                            if (c.V0 != 0u) {
                                c.V0 = 1u;
                            } else {
                                c.V0 = 1u;
                                ps.WriteU8((c.A0 + 43u), ((byte) c.V0));
                            }
                        } else {
                            c.V0 = ((byte) ps.ReadU8((c.A0 + 19u)));
                            c.V0 = (c.V0 + 1u);
                            ps.WriteU8((c.A0 + 19u), ((byte) c.V0));
                            c.V0 = (c.V0 & 255u);
                            if (c.V0 != 0u) {
                                c.V0 = 2u;
                            } else {
                                c.V0 = 2u;
                                ps.WriteU8((c.A0 + 43u), ((byte) c.V0));
                            }
                        }
                        // On a switch, the value 80 is written to three consecutive bytes at a
                        // base and again 24 bytes later. The base is record+16 for state 1 and
                        // record+4 for state 2. The speed counter is then cleared, so the new
                        // state starts with a step of 0.
                        c.V1 = ((byte) ps.ReadU8((c.A0 + 43u)));
                        if (c.V1 == 0u) {
                            c.V0 = 1u;
                        } else {
                            c.V0 = 1u;
                            if (c.V1 != c.V0) {
                                c.A1 = (c.A0 + 4u);
                            } else {
                                c.A1 = (c.A0 + 4u);
                                c.A1 = (c.A0 + 16u);
                            }
                            c.A3 = 80u;
                            c.A2 = 1u;
                            // The outer count runs 1, 0 and stops at -1, giving two blocks. The
                            // inner count runs 2, 1, 0, giving three writes that move down from
                            // base+2 to base.
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V1 = 2u;
                                c.V0 = (c.A1 + 2u);
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    ps.WriteU8(c.V0, ((byte) c.A3));
                                    c.V1 = (c.V1 - 1u);
                                    if (((int) c.V1) < 0) {
                                        break;
                                    }
                                    c.V0 = (c.V0 - 1u);
                                }
                                c.V0 = (c.V0 - 1u);
                                c.A2 = (c.A2 - 1u);
                                if (((int) c.A2) < 0) {
                                    break;
                                }
                                c.A1 = (c.A1 + 24u);
                            }
                            c.A1 = (c.A1 + 24u);
                            ps.WriteU8((c.A0 + 31u), ((byte) 0));
                        }
                    }
                } else {
                    // State 2 follows the state 1 path but subtracts the same divided-by-5 step
                    // from +8 and +20.
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = ((byte) ps.ReadU8((c.A0 + 31u)));
                        c.V0 = (c.V0 < 20u ? 1u : 0u);
                        if (c.V0 == 0u) {
                            c.V1 = 3435921408u;
                        } else {
                            c.V1 = 3435921408u;
                            c.V0 = ((byte) ps.ReadU8((c.A0 + 31u)));
                            c.V0 = (c.V0 + 1u);
                            ps.WriteU8((c.A0 + 31u), ((byte) c.V0));
                        }
                        c.V0 = ((byte) ps.ReadU8((c.A0 + 31u)));
                        c.V1 = (c.V1 | 52429u);
                        ulong product = ((ulong) c.V0 * (ulong) c.V1);
                        c.LO = (uint) product;
                        c.HI = (uint) (product >> 32);
                        c.A1 = 4u;
                        c.V0 = c.HI;
                        c.V1 = (c.V0 >> 2);
                        c.V0 = ((ushort) ps.ReadU16((c.A0 + 8u)));
                        c.A2 = (c.V1 & 255u);
                        c.V0 = (c.V0 - c.A2);
                        ps.WriteU16((c.A0 + 8u), ((ushort) c.V0));
                        ps.WriteU16((c.A0 + 32u), ((ushort) c.V0));
                        c.V0 = ((ushort) ps.ReadU16((c.A0 + 20u)));
                        c.V1 = ((ushort) ps.ReadU16((c.A0 + 8u)));
                        c.V0 = (c.V0 - c.A2);
                        ps.WriteU16((c.A0 + 20u), ((ushort) c.V0));
                        // As in state 1, +44 gets the updated +8 value rather than +20.
                        ps.WriteU16((c.A0 + 44u), ((ushort) c.V1));
                        c.RA = 2149181644u;
                        RBO1_PrimDecreaseBrightness(c, m);
                    }
                }
            }
            c.RA = ((uint) ps.ReadU32((c.SP + 16u)));
            c.SP = (c.SP + 24u);
        }
    }
}
