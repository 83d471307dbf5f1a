/*
 * Three routines that work on a CpuContext register set and a PSMemory view, taking arguments in
 * A0-A3 and restoring the callee-saved registers and SP they change before returning. ClutLerp_dre
 * blends two 16-color rows of a fixed table in 12-bit fixed point over a number of steps. For each
 * step it uploads the blended row with LoadImage and stores GetClut's result in a halfword table.
 * PlaySfxPositional_dre turns two coordinates, read through a fixed pointer, into a signed side
 * value and a level, and calls a function pointer only when the level is positive.
 * StageNamePopupDissolver_dre runs a byte state machine on an object: a countdown picks a
 * direction, then each call moves two halfword fields by a growing step and passes the object to
 * PrimDecreaseBrightness_dre.
 */
#pragma warning disable CS9003, CS0414, CS0219

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_dre {
        /// <summary>
        /// Inputs come in registers: A0 points to two halfwords used as x and y, A1 and A2 select
        /// start and end rows of the table, and A3 is the step count. A fifth halfword comes from
        /// the caller's stack.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ClutLerp_dre(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 96u;
            a.WriteU32(c.SP + 84u, c.S5);
            // After SP drops by 96, SP+112 is the caller's SP+16, where the fifth argument sits;
            // it becomes the first slot of the halfword table filled below.
            c.S5 = a.ReadU16(c.SP + 112u);
            a.WriteU32(c.SP + 72u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 64u, c.S0);
            c.S0 = 0u;
            a.WriteU32(c.SP + 92u, c.RA);
            a.WriteU32(c.SP + 88u, c.S6);
            a.WriteU32(c.SP + 80u, c.S4);
            a.WriteU32(c.SP + 76u, c.S3);
            a.WriteU32(c.SP + 68u, c.S1);
            // SP+48..54 is a rectangle of four halfwords: x from A0, y written per step at SP+50,
            // width 16 and height 1, matching one row of 16 colors.
            c.V1 = a.ReadU16(c.S2);

            c.V0 = 16;
            a.WriteU16(c.SP + 52u, (ushort)c.V0);
            c.V0 = 1;
            c.S1 = c.A3;
            c.A1 = c.A1 & 65535u;
            c.A1 = c.A1 << 5;
            a.WriteU16(c.SP + 54u, (ushort)c.V0);
            c.V0 = 2147942400u; /* 0x80070000 */
            c.V0 = c.V0 - 13364u; /* 0x3434 */
            // Indexes are masked to 16 bits and scaled by 32 bytes (16 halfword colors), so S4
            // addresses the start row and S3 the end row.
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 65535u;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;

            // A step count of zero or less skips all work; only x is stored.
            if ((int)c.S1 <= 0) {
                a.WriteU16(c.SP + 48u, (ushort)c.V1);
            } else {
                a.WriteU16(c.SP + 48u, (ushort)c.V1);

                // 4096 is 1.0 in the 12-bit fixed point used for the weights.
                c.S6 = 4096;

                c.V0 = c.S0 << 12;
                do {
                    Interrupts.Poll(c, m);

                    // Signed division gives T5 = (S0 << 12) / S1, the end-row weight; division by
                    // zero or 0x80000000 / -1 goes to Bios.Break. Example: S1 = 4, S0 = 1 gives T5
                    // = 1024 and T6 = 3072. Because S0 stays below S1, the first step copies the
                    // start row exactly and the end row itself is never reached.
                    if (c.S1 != 0) {
                        if (c.V0 == 2147483648u && c.S1 == 4294967295u) {
                            c.LO = 2147483648u;
                            c.HI = 0;
                        } else {
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
                    }
                    if (c.S1 == 0) {
                        Bios.Break(c, m);
                    }
                    c.At = 4294967295u;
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
                    // T6 is the start-row weight, so T5 + T6 is always 4096.
                    c.T6 = c.S6 - c.T5;
                    do {
                        Interrupts.Poll(c, m);

                        // Colors are 15-bit: bits 0-4, 5-9 and 10-14 are channels, each blended as
                        // (start*T6 + end*T5) >> 12. Since the weights sum to 4096 the result
                        // stays within 0..31 and never spills into the next field. Example with T6
                        // = 3072, T5 = 1024: start 31, end 0 gives 95232 >> 12 = 23.
                        c.A1 = a.ReadU16(c.T2);

                        c.V0 = c.A1 & 31u;
                        {
                            long ab = (long)(int)c.V0 * (long)(int)c.T6;
                            c.LO = (uint)ab;
                            c.HI = (uint)((ulong)ab >> 32);
                        }
                        c.T0 = a.ReadU16(c.T3);
                        c.A3 = c.LO;

                        c.V0 = c.T0 & 31u;
                        {
                            long s = (long)(int)c.V0 * (long)(int)c.T5;
                            c.LO = (uint)s;
                            c.HI = (uint)((ulong)s >> 32);
                        }
                        c.A0 = a.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;


                        c.V0 = c.V0 & 31u;
                        {
                            long ac = (long)(int)c.V0 * (long)(int)c.T6;
                            c.LO = (uint)ac;
                            c.HI = (uint)((ulong)ac >> 32);
                        }
                        c.V1 = a.ReadU16(c.T3);

                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;

                        c.V0 = c.V0 & 31u;
                        {
                            long at = (long)(int)c.V0 * (long)(int)c.T5;
                            c.LO = (uint)at;
                            c.HI = (uint)((ulong)at >> 32);
                        }
                        c.V0 = c.LO;

                        c.A0 = c.A0 >> 10;

                        c.A0 = c.A0 & 31u;
                        {
                            long au = (long)(int)c.A0 * (long)(int)c.T6;
                            c.LO = (uint)au;
                            c.HI = (uint)((ulong)au >> 32);
                        }
                        c.T3 = c.T3 + 2;
                        c.T2 = c.T2 + 2;
                        // Bit 15 is not blended: the output has it set if either input color has
                        // it.
                        c.A1 = c.A1 & 32768u;

                        c.T0 = c.T0 & 32768u;

                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 31u;
                        {
                            long av = (long)(int)c.V1 * (long)(int)c.T5;
                            c.LO = (uint)av;
                            c.HI = (uint)((ulong)av >> 32);
                        }
                        c.T0 = c.SP + 16u;
                        c.A3 = c.A3 + c.T1;
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        // V1 uses T4 before the increment, so each slot is SP+16 + 2*index. The
                        // store after the loop writes the 16th color, giving exactly 16 halfwords
                        // at SP+16..SP+46.
                        c.V1 = c.T4 << 1;

                        c.T4 = c.T4 + 1;

                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;
                        c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0);
                        if (c.V0 == 0) break;
                        a.WriteU16(c.V1, (ushort)c.A1);
                    } while (true);
                    a.WriteU16(c.V1, (ushort)c.A1);

                    // LoadImage gets the rectangle in A0 and the blended row in A1; y is the
                    // halfword at A0+2 plus the step number, so step k fills row y+k.
                    c.A0 = c.SP + 48u;

                    c.V0 = a.ReadU16(c.S2 + 2);

                    c.A1 = c.T0;
                    c.V0 = c.V0 + c.S0;


                    a.WriteU16(c.SP + 50u, (ushort)c.V0);

                    c.RA = 2149188620u; /* 0x801a040c */
                    SoTN_main.LoadImage(c, m);

                    // GetClut receives x and that row's y as sign-extended halfwords; its V0
                    // result is stored below.
                    c.A0 = (uint)(short)a.ReadU16(c.SP + 48u);

                    c.A1 = (uint)(short)a.ReadU16(c.SP + 50u);

                    c.RA = 2149188636u; /* 0x801a041c */
                    SoTN_main.GetClut(c, m);


                    // The result goes to halfword slot S5+S0 of a fixed table, so consecutive
                    // steps fill consecutive slots starting at the fifth argument.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1;

                    c.V1 = c.V1 << 1;
                    c.At = 2147745792u; /* 0x80040000 */
                    c.At = c.At + c.V1;


                    a.WriteU16(c.At - 16124, (ushort)c.V0);
                    // The outer loop runs once per step, S1 rows in total.
                    c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);

                    if (c.V0 == 0) break;
                    c.V0 = c.S0 << 12;

                } while (true);
                c.V0 = c.S0 << 12;
            }
            c.RA = a.ReadU32(c.SP + 92u);
            c.S6 = a.ReadU32(c.SP + 88u);
            c.S5 = a.ReadU32(c.SP + 84u);
            c.S4 = a.ReadU32(c.SP + 80u);
            c.S3 = a.ReadU32(c.SP + 76u);
            c.S2 = a.ReadU32(c.SP + 72u);
            c.S1 = a.ReadU32(c.SP + 68u);
            c.S0 = a.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }

        /// <summary>
        /// A0 holds an id passed on sign-extended to 16 bits; the coordinates come from a structure
        /// whose address is read from a fixed location.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PlaySfxPositional_dre(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;




            c.V0 = 2147942400u; /* 0x80070000 */
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.RA);

            // The signed halfword at +2 minus 128 gives a horizontal offset, kept in A1 for the
            // sign test and the level below.
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 2);
            c.A1 = c.V0 - 128u;
            if ((int)c.A1 >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = (0u) - c.V0;
            }
            // (|offset| - 32) >> 5, clamped to 0..8 and given the sign of the offset, yields A2 in
            // -8..8. Example: 250 gives offset 122 and (122-32) >> 5 = 2; 0 gives offset -128 and
            // A2 = -3; offsets within 32 of centre give 0.
            c.V0 = c.V0 - 32u;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.A2 = 8;
            } else if ((int)c.V1 < 0) {
                c.A2 = 0;
            }
            if ((int)c.A1 < 0) {
                c.A2 = (0u) - c.A2;
            }
            if ((int)c.A1 >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = (0u) - c.V0;
            }
            c.V1 = 2147942400u; /* 0x80070000 */
            c.V1 = a.ReadU32(c.V1 - 15432u);
            // The penalty starts at |offset| - 96; the halfword at +6, taken as its distance from
            // 128, adds only the part beyond 112.
            c.A1 = c.V0 - 96u;
            c.V0 = (uint)(short)a.ReadU16(c.V1 + 6);
            c.V0 = c.V0 - 128u;
            if ((int)c.V0 < 0) {
                c.V0 = (0u) - c.V0;
            }
            c.V0 = c.V0 - 112u;
            if ((int)c.V0 <= 0) {
                c.V1 = c.A1;
            } else {
                c.V1 = c.A1;
                c.V1 = c.A1 + c.V0;
            }
            // The penalty is cut to a signed 16-bit value and halved; a negative penalty counts as
            // zero, so the level never exceeds 127.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0) {
                c.V0 = (uint)((int)c.V0 >> 17);
            } else {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 127u;
            // Level = 127 - penalty. Example: +2 = 250 and +6 = 128 give penalty 26 >> 1 = 13 and
            // level 114. A level of 0 or less skips the call.
            c.A1 = c.V1 - c.V0;
            if ((int)c.A1 <= 0) {
                c.A0 = c.A0 << 16;
            } else {
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                // The callee is a function pointer read from a fixed address, called with A0 the
                // id, A1 the level and A2 the side value, A0 and A2 sign-extended from 16 bits.
                c.V0 = 2147745792u; /* 0x80040000 */
                c.V0 = a.ReadU32(c.V0 - 14248u);

                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149188948u; /* 0x801a0554 */
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// A0 points to an object whose byte at +43 is a state: 0 counts down, 1 and 2 move two
        /// halfword fields in opposite directions, and any other value returns at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_dre(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V1 = a.ReadU8(c.A0 + 43);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) goto L2;
                } else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) goto L2;
                    goto L0;
                }
                // In state 0, byte +19 is a signed countdown. Values below 128 count down and set
                // state 1 on reaching 0; values from 128 count up and set state 2 when they wrap
                // to 0. Example: 3 sets state 1 on the third call; 254 sets state 2 on the second;
                // 0 drops to 255 and then wraps, ending in state 2.
                c.V0 = a.ReadU8(c.A0 + 19u);
                c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = a.ReadU8(c.A0 + 19u);
                    c.V0 = c.V0 - 1;
                    a.WriteU8(c.A0 + 19u, (byte)c.V0);
                    c.V0 = c.V0 & 255u;
                    if (c.V0 != 0) {
                        c.V0 = 1;
                    } else {
                        c.V0 = 1;
                        a.WriteU8(c.A0 + 43u, (byte)c.V0);
                    }
                } else {
                    c.V0 = a.ReadU8(c.A0 + 19u);
                    c.V0 = c.V0 + 1;
                    a.WriteU8(c.A0 + 19u, (byte)c.V0);
                    c.V0 = c.V0 & 255u;
                    if (c.V0 != 0) {
                        c.V0 = 2;
                    } else {
                        c.V0 = 2;
                        a.WriteU8(c.A0 + 43u, (byte)c.V0);
                    }
                }
                // The state is nonzero only when the countdown has just ended; otherwise the call
                // returns here.
                c.V1 = a.ReadU8(c.A0 + 43);
                if (c.V1 == 0) {
                    c.V0 = 1;
                    goto L2;
                }
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    c.A1 = c.A0 + 4u;
                } else {
                    c.A1 = c.A0 + 4u;
                    c.A1 = c.A0 + 16u;
                }
                // The nested loops write 80 into three bytes at the base and three more 24 bytes
                // further on: +16..+18 and +40..+42 for state 1, +4..+6 and +28..+30 for state 2.
                c.A3 = 80;
                c.A2 = 1;
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = 2;
                    c.V0 = c.A1 + 2u;
                    do {
                        Interrupts.Poll(c, m);
                        a.WriteU8(c.V0, (byte)c.A3);
                        c.V1 = c.V1 - 1;
                        if ((int)c.V1 < 0) break;
                        c.V0 = c.V0 - 1u;
                    } while (true);
                    c.V0 = c.V0 - 1u;
                    c.A2 = c.A2 - 1u;
                    if ((int)c.A2 < 0) break;
                    c.A1 = c.A1 + 24u;
                } while (true);
                c.A1 = c.A1 + 24u;
                // Byte +31 is reset so the step counter starts from zero; this transition call
                // does not reach PrimDecreaseBrightness_dre.
                a.WriteU8(c.A0 + 31u, 0);
                goto L2;
            }
            // Byte +31 rises by one per call up to 20 and then holds.
            c.V0 = a.ReadU8(c.A0 + 31u);
            c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
            if (c.V0 == 0) {
                c.V1 = 3435921408u; /* 0xcccc0000 */
            } else {
                c.V1 = 3435921408u; /* 0xcccc0000 */
                c.V0 = a.ReadU8(c.A0 + 31u);
                c.V0 = c.V0 + 1;
                a.WriteU8(c.A0 + 31u, (byte)c.V0);
            }
            c.V0 = a.ReadU8(c.A0 + 31);
            // Multiplying by 0xCCCCCCCD and shifting HI right by 2 is an unsigned divide by 5, so
            // the step is count / 5: 1 at count 5, 4 at count 20.
            c.V1 = c.V1 | 52429u; /* 0xcccd */
            {
                ulong ay = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)ay;
                c.HI = (uint)(ay >> 32);
            }
            c.A1 = 4;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = a.ReadU16(c.A0 + 8u);
            c.V1 = c.V1 & 255u;
            c.V0 = c.V1 + c.V0;
            // The new +8 is mirrored into +32 and +44, and +20 moves by the same step; state 1
            // adds the step.
            a.WriteU16(c.A0 + 8u, (ushort)c.V0);
            a.WriteU16(c.A0 + 32u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 20u);
            c.A2 = a.ReadU16(c.A0 + 8u);
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.A0 + 20u, (ushort)c.V1);
            a.WriteU16(c.A0 + 44u, (ushort)c.A2);
            goto L1;
L0:;
            // State 2 uses the same counter and divide-by-5 step, but subtracts it from +8 and
            // +20.
            c.V0 = a.ReadU8(c.A0 + 31u);
            c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
            if (c.V0 == 0) {
                c.V1 = 3435921408u; /* 0xcccc0000 */
            } else {
                c.V1 = 3435921408u; /* 0xcccc0000 */
                c.V0 = a.ReadU8(c.A0 + 31u);
                c.V0 = c.V0 + 1;
                a.WriteU8(c.A0 + 31u, (byte)c.V0);
            }
            c.V0 = a.ReadU8(c.A0 + 31);
            c.V1 = c.V1 | 52429u; /* 0xcccd */
            {
                ulong ba = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)ba;
                c.HI = (uint)(ba >> 32);
            }
            c.A1 = 4;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = a.ReadU16(c.A0 + 8u);
            c.A2 = c.V1 & 255u;
            c.V0 = c.V0 - c.A2;
            a.WriteU16(c.A0 + 8u, (ushort)c.V0);
            a.WriteU16(c.A0 + 32u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 20u);
            c.V1 = a.ReadU16(c.A0 + 8u);
            c.V0 = c.V0 - c.A2;
            a.WriteU16(c.A0 + 20u, (ushort)c.V0);
            a.WriteU16(c.A0 + 44u, (ushort)c.V1);
L1:;
            // Both moving states end by passing the same object in A0, with A1 = 4, to
            // PrimDecreaseBrightness_dre.
            c.RA = 2149189412u; /* 0x801a0724 */
            PrimDecreaseBrightness_dre(c, m);
L2:;
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
