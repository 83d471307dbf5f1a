/*
 * Three routines run on the emulated CPU registers and memory. The first blends two 16-colour
 * palettes in several steps and uploads each result as a one-row image, recording the palette id
 * it gets back. The second turns two coordinates read through a global pointer into a pan and a
 * volume, then calls a sound routine through a function pointer. The third steps a small state
 * machine kept in an object's bytes and moves two of its halfwords. Each routine saves RA and any
 * callee-saved registers it uses in its own stack frame and restores them before returning.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled {
    public static partial class SoTN_rno1 {
        /// <summary>
        /// A0 points to an x halfword and a base-y halfword, A1 and A2 are palette indices into a
        /// fixed table, A3 is the step count, and the stack argument is the first slot in a
        /// palette-id table. For each step k from 0 to A3-1 it blends the two palettes, uploads the
        /// mix to row y+k, and stores the returned id in slot start+k.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] //00000000801b22d0
        public static void func_801B22D0_rno1(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 96u;
            a.WriteU32(c.SP + 84u, c.S5);
            // The frame is 96 bytes, so SP+112 here is the caller's SP+16, which holds the fifth
            // argument.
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
            // Builds a rectangle at SP+48: x comes from the first halfword at A0, width is 16 and
            // height is 1, and y is filled in on each step.
            c.V1 = a.ReadU16(c.S2);
            c.V0 = 16u;
            a.WriteU16(c.SP + 52u, (ushort)c.V0);
            c.V0 = 1u;
            c.S1 = c.A3;
            c.A1 = c.A1 & 65535u;
            c.A1 = c.A1 << 5;
            a.WriteU16(c.SP + 54u, (ushort)c.V0);
            // Each palette entry is 16 colours of 2 bytes, so the index shifted left by 5 gives
            // its byte offset from the table base.
            c.V0 = 2147942400u;
            c.V0 = c.V0 - 13364u;
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 65535u;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;
            // A count of zero or less skips all the work, so the division below always has a
            // positive divisor.
            if ((int)c.S1 <= 0) {
                a.WriteU16(c.SP + 48u, (ushort)c.V1);
            } else {
                a.WriteU16(c.SP + 48u, (ushort)c.V1);
                c.S6 = 4096u;
                // T5 becomes k*4096/count, the weight of the second palette. For example, count 4
                // and k 1 give 1024.
                c.V0 = c.S0 << 12;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.S1 != 0u) {
                        if (c.V0 == 2147483648u && c.S1 == uint.MaxValue) {
                            c.LO = 2147483648u;
                            c.HI = 0u;
                        } else {
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
                    }
                    // These checks copy the CPU's trap on division by zero or overflow; with a
                    // positive count neither one fires.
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
                    // T6 = 4096 - T5, so the two weights always add up to 4096, and step 0
                    // reproduces the first palette exactly.
                    c.T6 = c.S6 - c.T5;
                    while (true) {
                        Interrupts.Poll(c, m);
                        // Each 5-bit channel is mixed as (first*T6 + second*T5)>>12. With weights
                        // 3072 and 1024, red 31 and red 0 give (95232+0)>>12 = 23.
                        c.A1 = a.ReadU16(c.T2);
                        c.V0 = c.A1 & 31u;
                        long b = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)b;
                        c.HI = (uint)(b >> 32);
                        c.T0 = a.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 31u;
                        long e = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)e;
                        c.HI = (uint)(e >> 32);
                        c.A0 = a.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 31u;
                        long f = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)f;
                        c.HI = (uint)(f >> 32);
                        c.V1 = a.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 31u;
                        long g = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)g;
                        c.HI = (uint)(g >> 32);
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 31u;
                        long h = (long)(int)c.A0 * (long)(int)c.T6;
                        c.LO = (uint)h;
                        c.HI = (uint)(h >> 32);
                        c.T3 = c.T3 + 2u;
                        c.T2 = c.T2 + 2u;
                        // Bit 15 of the result is set when either source colour has it set; it is
                        // not blended.
                        c.A1 = c.A1 & 32768u;
                        c.T0 = c.T0 & 32768u;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 31u;
                        long i = (long)(int)c.V1 * (long)(int)c.T5;
                        c.LO = (uint)i;
                        c.HI = (uint)(i >> 32);
                        c.T0 = c.SP + 16u;
                        c.A3 = c.A3 + c.T1;
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        // The destination slot is taken from T4 before T4 is incremented. After
                        // the break on the sixteenth pass, the write after the loop stores colour
                        // 15 to that slot.
                        c.V1 = c.T4 << 1;
                        c.T4 = c.T4 + 1u;
                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;
                        c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        a.WriteU16(c.V1, (ushort)c.A1);
                    }
                    a.WriteU16(c.V1, (ushort)c.A1);
                    // The rectangle's y is the base y plus the step number, so each step fills its
                    // own row.
                    c.A0 = c.SP + 48u;
                    c.V0 = a.ReadU16(c.S2 + 2u);
                    c.A1 = c.T0;
                    c.V0 = c.V0 + c.S0;
                    a.WriteU16(c.SP + 50u, (ushort)c.V0);
                    c.RA = 2149262440u;
                    // Uploads the rectangle at A0 from the 16-colour buffer at SP+16.
                    SoTN_main.LoadImage(c, m);
                    c.A0 = (uint)(short)a.ReadU16(c.SP + 48u);
                    c.A1 = (uint)(short)a.ReadU16(c.SP + 50u);
                    c.RA = 2149262456u;
                    // Takes the upload's x and y, sign-extended, and returns the palette id in V0.
                    SoTN_main.GetClut(c, m);
                    // The id is stored as a halfword in the table entry start+k, and then k is
                    // advanced.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1u;
                    c.V1 = c.V1 << 1;
                    c.At = 2147745792u;
                    c.At = c.At + c.V1;
                    a.WriteU16(c.At - 16124u, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            // Restores RA and S0–S6 from the frame in the reverse of the save layout.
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
        /// Reads two signed halfwords, at +2 and +6, through a global pointer and centres each by
        /// subtracting 128. Pan, in A2, grows by 1 for every 32 units beyond 32 of horizontal
        /// offset, capped at 8 and given the offset's sign. Volume is 127 minus half a distance
        /// sum; the sound call happens only when that volume is positive. A0 is passed on as a
        /// sign-extended 16-bit id.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void RNO1_PlaySfxPositional(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.RA);
            // A1 keeps the signed horizontal offset from 128 for both the pan and the distance
            // parts below.
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 2u);
            c.A1 = c.V0 - 128u;
            if ((int)c.A1 >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = 0u - c.V0;
            }
            // Pan example: x = 300 gives offset 172, so (172-32)>>5 = 4; x = 100 gives offset -28,
            // and (28-32)>>5 is negative, which is clamped to 0.
            c.V0 = c.V0 - 32u;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            // The clamp tests the sign-extended low 16 bits: 9 or more becomes 8 and a negative
            // value becomes 0.
            c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A2 = 8u;
            } else if ((int)c.V1 < 0) {
                c.A2 = 0u;
            }
            if ((int)c.A1 < 0) {
                c.A2 = 0u - c.A2;
            }
            if ((int)c.A1 >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = 0u - c.V0;
            }
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            // Distance starts as |dx|-96. The vertical offset adds to it only by the amount its
            // absolute value exceeds 112.
            c.A1 = c.V0 - 96u;
            c.V0 = (uint)(short)a.ReadU16(c.V1 + 6u);
            c.V0 = c.V0 - 128u;
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 - 112u;
            if ((int)c.V0 <= 0) {
                c.V1 = c.A1;
            } else {
                c.V1 = c.A1;
                c.V1 = c.A1 + c.V0;
            }
            // The shifts keep the sum as a signed 16-bit value and halve it. A negative sum
            // becomes 0, which gives full volume 127.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0) {
                c.V0 = (uint)((int)c.V0 >> 17);
            } else {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0u;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 127u;
            // Example: x = 300 and y = 300 give 76 + 60 = 136, so half is 68 and volume is 59. A
            // distance sum of 254 or more leaves volume at 0 or below, and the call is skipped.
            c.A1 = c.V1 - c.V0;
            if ((int)c.A1 <= 0) {
                c.A0 = c.A0 << 16;
            } else {
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                c.V0 = 2147745792u;
                // The routine to call is read from a pointer in memory at each use; pan and id are
                // sign-extended to 16 bits first.
                c.V0 = a.ReadU32(c.V0 - 14248u);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149262768u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// The byte at +43 holds the state. State 0 runs a timer, states 1 and 2 move two halfwords
        /// by a growing step, and any other state does nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void RNO1_StageNamePopupDissolver(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V1 = a.ReadU8(c.A0 + 43u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // The counter at +31 goes up by one per call until it reaches 20, then stays
                // there.
                c.V0 = a.ReadU8(c.A0 + 31u);
                c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V1 = 3435921408u;
                } else {
                    c.V1 = 3435921408u;
                    c.V0 = a.ReadU8(c.A0 + 31u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU8(c.A0 + 31u, (byte)c.V0);
                }
                c.V0 = a.ReadU8(c.A0 + 31u);
                // The high word of the product, shifted right by 2, equals counter/5 rounded down.
                // The step therefore grows from 0 to 4; for example, counter 13 gives 2.
                c.V1 = c.V1 | 52429u;
                ulong b = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)b;
                c.HI = (uint)(b >> 32);
                c.A1 = 4u;
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                // State 1 adds the step to the halfwords at +8 and +20 and copies the new +8 value
                // into +32 and +44.
                c.V0 = a.ReadU16(c.A0 + 8u);
                c.V1 = c.V1 & 255u;
                c.V0 = c.V1 + c.V0;
                a.WriteU16(c.A0 + 8u, (ushort)c.V0);
                a.WriteU16(c.A0 + 32u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A0 + 20u);
                c.A2 = a.ReadU16(c.A0 + 8u);
                c.V1 = c.V1 + c.V0;
                a.WriteU16(c.A0 + 20u, (ushort)c.V1);
                a.WriteU16(c.A0 + 44u, (ushort)c.A2);
                // The fixed routine gets the object in A0, 4 in A1 and the new +8 value in A2.
                c.RA = 2149263232u;
                Dispatcher.Call(c, m, 2149282672u);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        // The timer byte at +19 works as a signed countdown. Values below 128
                        // count down, and reaching 0 switches to state 1. Values of 128 or more
                        // count up, and wrapping to 0 switches to state 2.
                        c.V0 = a.ReadU8(c.A0 + 19u);
                        c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU8(c.A0 + 19u);
                            c.V0 = c.V0 - 1u;
                            a.WriteU8(c.A0 + 19u, (byte)c.V0);
                            c.V0 = c.V0 & 255u;
                            if (c.V0 != 0u) {
                                c.V0 = 1u;
                            } else {
                                c.V0 = 1u;
                                a.WriteU8(c.A0 + 43u, (byte)c.V0);
                            }
                        } else {
                            c.V0 = a.ReadU8(c.A0 + 19u);
                            c.V0 = c.V0 + 1u;
                            a.WriteU8(c.A0 + 19u, (byte)c.V0);
                            c.V0 = c.V0 & 255u;
                            if (c.V0 != 0u) {
                                c.V0 = 2u;
                            } else {
                                c.V0 = 2u;
                                a.WriteU8(c.A0 + 43u, (byte)c.V0);
                            }
                        }
                        // The fill runs only when the timer has just set a nonzero state. State 1
                        // starts at offset +16 and state 2 at +4.
                        c.V1 = a.ReadU8(c.A0 + 43u);
                        c.V0 = 1u;
                        if (c.V1 != 0u) {
                            if (c.V1 != c.V0) {
                                c.A1 = c.A0 + 4u;
                            } else {
                                c.A1 = c.A0 + 4u;
                                c.A1 = c.A0 + 16u;
                            }
                            // The inner loop writes 80 to three consecutive bytes, and the outer
                            // loop does this for two records 24 bytes apart.
                            c.A3 = 80u;
                            c.A2 = 1u;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V1 = 2u;
                                c.V0 = c.A1 + 2u;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    a.WriteU8(c.V0, (byte)c.A3);
                                    c.V1 = c.V1 - 1u;
                                    if ((int)c.V1 < 0) {
                                        break;
                                    }
                                    c.V0 = c.V0 - 1u;
                                }
                                c.V0 = c.V0 - 1u;
                                c.A2 = c.A2 - 1u;
                                if ((int)c.A2 < 0) {
                                    break;
                                }
                                c.A1 = c.A1 + 24u;
                            }
                            c.A1 = c.A1 + 24u;
                            // Clearing the counter makes the step in the new state start again
                            // from 0.
                            a.WriteU8(c.A0 + 31u, (byte)0);
                        }
                    }
                } else {
                    // State 2 mirrors state 1 but subtracts the step from +8 and +20, then makes
                    // the same call.
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = a.ReadU8(c.A0 + 31u);
                        c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V1 = 3435921408u;
                        } else {
                            c.V1 = 3435921408u;
                            c.V0 = a.ReadU8(c.A0 + 31u);
                            c.V0 = c.V0 + 1u;
                            a.WriteU8(c.A0 + 31u, (byte)c.V0);
                        }
                        c.V0 = a.ReadU8(c.A0 + 31u);
                        c.V1 = c.V1 | 52429u;
                        ulong e = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)e;
                        c.HI = (uint)(e >> 32);
                        c.A1 = 4u;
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
                        c.RA = 2149263232u;
                        Dispatcher.Call(c, m, 2149282672u);
                    }
                }
            }
            // Restores RA and releases the 24-byte frame on every path.
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
