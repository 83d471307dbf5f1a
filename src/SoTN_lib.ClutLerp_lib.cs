/*
 * Routines here run against an emulated CPU context and memory. Arguments arrive in A0–A3, and
 * ClutLerp_lib also takes one on the stack. RA and callee-saved registers are spilled to a frame
 * carved from c.SP and restored before returning. Other code is reached either directly or through
 * Dispatcher.Call, using a function pointer read from a fixed memory word. ClutLerp_lib blends two
 * 16-colour palettes into a run of uploaded colour tables. Every other routine works on the object
 * whose pointer is stored at 0x80070000 - 15432, rereading that word after calls rather than
 * keeping it in a register, and the Collect routines mostly end by passing it to
 * DestroyEntity_lib.
 */
using System;
using System.Runtime.CompilerServices;
using Dispatcher   = ZalriVel.Runtime.Dispatch.Dispatcher;
using Interrupts   = ZalriVel.Runtime.Interrupts;
using IMemory      = ZalriVel.Runtime.Memory.IMemory;
using PSMemory     = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled {
    public static partial class SoTN_lib {
        /// <summary>
        /// Produces A3 blended palettes between source entry A1 and target entry A2 of the table at
        /// 0x80070000 - 13364, each entry being 16 halfword colours (32 bytes). For step s of n,
        /// the target's weight is (s&lt;&lt;12)/n out of 4096, so step 0 copies the source and the
        /// last step stays one step short of the target. Each blend is uploaded by LoadImage as a
        /// 16x1 rectangle at x = halfword at A0, y = halfword at A0+2 plus s. GetClut's result for
        /// it goes to halfword index (fifth argument + s) of the table at 0x80040000 - 16124.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClutLerp_lib(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Frame of 96 bytes: offsets 16..47 hold the 16 blended colours, 48..55 the rectangle
            // (x, y, width 16, height 1), 64..95 the saved registers.
            c.SP -= 96;
            mem.WriteU32(c.SP + 84U, c.S5);
            // Fifth argument: after the 96-byte adjust, SP+112 is the caller's SP+16, the first
            // stack-passed argument slot.
            c.S5 = mem.ReadU16(c.SP + 112U);
            mem.WriteU32(c.SP + 72U, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 64U, c.S0);
            c.S0 = 0;
            mem.WriteU32(c.SP + 92U, c.RA);
            mem.WriteU32(c.SP + 88U, c.S6);
            mem.WriteU32(c.SP + 80U, c.S4);
            mem.WriteU32(c.SP + 76U, c.S3);
            mem.WriteU32(c.SP + 68U, c.S1);
            c.V1 = mem.ReadU16(c.S2);
            c.V0 = 16;
            mem.WriteU16(c.SP + 52U, (ushort)c.V0);
            c.V0 = 1;
            c.S1 = c.A3;
            // Palette indices are truncated to 16 bits and scaled by 32 bytes, e.g. index 3 starts
            // at base + 96.
            c.A1 &= 0xFFFF;
            c.A1 <<= 5;
            mem.WriteU16(c.SP + 54U, (ushort)c.V0);
            c.V0 = 0x8007_0000;
            c.V0 -= 13364;
            c.S4 = c.A1 + c.V0;
            c.A2 &= 0xFFFF;
            c.A2 <<= 5;
            c.S3 = c.A2 + c.V0;
            // A count of zero or less only stores x into the rectangle and returns; nothing is
            // uploaded and the output table is untouched.
            if ((int)c.S1 > 0) {
                mem.WriteU16(c.SP + 48U, (ushort)c.V1);
                c.S6 = 0x0000_1000;
                // Dividend for the weight: step s in fixed point with 12 fraction bits.
                c.V0 = c.S0 << 12;
                while (true) {
                    // Interrupts are polled on each pass of both loops.
                    Interrupts.Poll(c, m);
                    if (c.S1 != 0) {
                        // Signed division of s<<12 by the count, with int.MinValue / -1 mapped to
                        // the wrapped result instead of letting C# throw. Since the count is
                        // positive and s is not negative, neither that case nor the Break checks
                        // below can fire.
                        uint rm = c.V0, rn = c.S1;
                        if (rm == 0x8000_0000U && rn == 0xFFFF_FFFFU) {
                            c.LO = 0x8000_0000U; c.HI = 0U;
                        } else {
                            uint rq = (uint)((int)rm / (int)rn), rr = (uint)((int)rm % (int)rn);
                            c.LO = rq; c.HI = rr;
                        }
                    }
                    if (c.S1 == 0) Bios.Break(c, m);
                    c.At = uint.MaxValue;
                    if (c.S1 != c.At) {
                        c.At = 0x8000_0000U;
                    } else {
                        c.At = 0x8000_0000U;
                        if (c.V0 == c.At) Bios.Break(c, m);
                    }
                    // T5 is the target weight and T6 = 4096 - T5 the source weight; e.g. count 4,
                    // step 1 gives T5 = 1024, T6 = 3072.
                    c.T5 = c.LO; c.T4 = 0;
                    c.T3 = c.S3; c.T2 = c.S4;
                    c.T6 = c.S6 - c.T5;
                    // Blends 16 colours with 5-bit fields in bits 0-4, 5-9 and 10-14 plus a flag
                    // in bit 15. Each field is (src*T6 + dst*T5) >> 12, which stays within 31
                    // because the weights sum to 4096, so no field spills into the next. E.g. 31
                    // and 0 at 3072/1024: 95232 >> 12 = 23.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A1 = mem.ReadU16(c.T2);
                        c.V0 = c.A1 & 0x1F;
                        ulong r3 = (ulong)(int)c.V0 * (ulong)(int)c.T6; c.LO = (uint)r3; c.HI = (uint)(r3>>32);
                        c.T0 = mem.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 0x1F;
                        ulong r5 = (ulong)(int)c.V0 * (ulong)(int)c.T5; c.LO = (uint)r5; c.HI = (uint)(r5>>32);
                        c.A0 = mem.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5; c.V0 &= 0x1F;
                        ulong r7 = (ulong)(int)c.V0 * (ulong)(int)c.T6; c.LO = (uint)r7; c.HI = (uint)(r7>>32);
                        c.V1 = mem.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5; c.V0 &= 0x1F;
                        ulong r9 = (ulong)(int)c.V0 * (ulong)(int)c.T5; c.LO = (uint)r9; c.HI = (uint)(r9>>32);
                        c.V0 = c.LO;
                        c.A0 >>= 10; c.A0 &= 0x1F;
                        ulong r11 = (ulong)(int)c.A0 * (ulong)(int)c.T6; c.LO = (uint)r11; c.HI = (uint)(r11>>32);
                        c.T3 += 2; c.T2 += 2;
                        // Bit 15 of the result is set when either input colour has it set.
                        c.A1 &= 0x8000;
                        c.T0 &= 0x8000;
                        c.A1 |= c.T0;
                        c.A0 = c.LO;
                        c.V1 >>= 10; c.V1 &= 0x1F;
                        ulong rD = (ulong)(int)c.V1 * (ulong)(int)c.T5; c.LO = (uint)rD; c.HI = (uint)(rD>>32);
                        c.T0 = c.SP + 16U;
                        c.A3 += c.T1; c.A3 >>= 12; c.A1 |= c.A3;
                        c.A2 += c.V0; c.A2 >>= 12; c.A2 <<= 5; c.A1 |= c.A2;
                        // The slot address is taken before the counter increments, so the write
                        // after the break still lands on slot 15; slots 0-14 are written inside
                        // the loop.
                        c.V1 = c.T4 << 1; c.T4++;
                        c.V1 += c.T0;
                        c.V0 = c.LO;
                        c.A0 += c.V0; c.A0 >>= 12; c.A0 <<= 10; c.A1 |= c.A0;
                        c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0);
                        if (c.V0 == 0) break;
                        mem.WriteU16(c.V1, (ushort)c.A1);
                    }
                    mem.WriteU16(c.V1, (ushort)c.A1);
                    // LoadImage gets the rectangle in A0 and the colour buffer in A1; the row is
                    // the halfword at A0+2 plus the step.
                    c.A0 = c.SP + 48U;
                    c.V0 = mem.ReadU16(c.S2 + 2U);
                    c.A1 = c.T0;
                    c.V0 += c.S0;
                    mem.WriteU16(c.SP + 50U, (ushort)c.V0);
                    // c.RA is loaded with a fixed return address before every call here, as the
                    // modelled calling convention expects.
                    c.RA = 0x801C_5D28U;
                    SoTN_main.LoadImage(c, m);
                    // GetClut takes the rectangle's x and y sign-extended from the stored
                    // halfwords; its result in V0 goes into the output table.
                    c.A0 = (uint)(short)mem.ReadU16(c.SP + 48U);
                    c.A1 = (uint)(short)mem.ReadU16(c.SP + 50U);
                    c.RA = 0x801C_5D38U;
                    SoTN_main.GetClut(c, m);
                    c.V1 = c.S5 + c.S0;
                    c.S0++;
                    c.V1 <<= 1;
                    c.At = 0x8004_0000U;
                    c.At += c.V1;
                    mem.WriteU16(c.At - 16124U, (ushort)c.V0);
                    // Signed comparison; the loop ends after the step equal to count - 1.
                    c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            } else {
                mem.WriteU16(c.SP + 48U, (ushort)c.V1);
            }
            // Both the loop and the empty-count path reach this restore of the registers saved at
            // entry.
            c.RA = mem.ReadU32(c.SP + 92U);
            c.S6 = mem.ReadU32(c.SP + 88U);
            c.S5 = mem.ReadU32(c.SP + 84U);
            c.S4 = mem.ReadU32(c.SP + 80U);
            c.S3 = mem.ReadU32(c.SP + 76U);
            c.S2 = mem.ReadU32(c.SP + 72U);
            c.S1 = mem.ReadU32(c.SP + 68U);
            c.S0 = mem.ReadU32(c.SP + 64U);
            c.SP += 96;
        }

        /// <summary>
        /// Derives two values from the object's halfword x (offset 2) and y (offset 6). Unless the
        /// first value is zero or less, it calls the function pointer at 0x80040000 - 14248 with A0
        /// = the caller's A0 sign-extended from 16 bits, A1 = the first value and A2 = the second.
        /// The second is (|x - 128| - 32) &gt;&gt; 5 clamped to 0..8, given the sign of x - 128.
        /// The first is 127 minus half of max(0, |x - 128| - 96 + max(0, |y - 128| - 112)).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlaySfxPositional_lib(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x8007_0000;
            c.V0 = mem.ReadU32(c.V0 - 15432U);
            c.SP -= 24;
            mem.WriteU32(c.SP + 16U, c.RA);
            c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2U);
            c.A1 = c.V0 - 128U;
            if ((int)c.A1 >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = 0U - c.V0;
            }
            // Arithmetic shift: distances under 32 give -1, which clamps to 0 below. E.g. x = 0:
            // 128 - 32 = 96, >> 5 = 3, negated to -3 because x - 128 is negative.
            c.V0 -= 32U;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 <<= 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V1 < 9 ? 1 : 0));
            // Tested as a signed 16-bit number: 9 or more becomes 8, negatives become 0.
            if (c.V0 == 0) {
                c.A2 = 8;
            } else if ((int)c.V1 < 0) {
                c.A2 = 0;
            }
            if ((int)c.A1 < 0) {
                c.A2 = 0U - c.A2;
            }
            if ((int)c.A1 >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = 0U - c.V0;
            }
            c.V1 = 0x8007_0000;
            c.V1 = mem.ReadU32(c.V1 - 15432U);
            c.A1 = c.V0 - 96U;
            c.V0 = (uint)(int)(short)mem.ReadU16(c.V1 + 6U);
            c.V0 -= 128U;
            if ((int)c.V0 < 0) {
                c.V0 = 0U - c.V0;
            }
            // The vertical distance beyond 112 is added only when positive.
            c.V0 -= 112U;
            if ((int)c.V0 <= 0) {
                c.V1 = c.A1;
            } else {
                c.V1 = c.A1;
                c.V1 = c.A1 + c.V0;
            }
            // Keeps the low 16 bits signed; a negative total yields 0, otherwise it is halved.
            // E.g. x = 0, y = 128: 128 - 96 = 32, halved to 16, so A1 = 111; x = 200, y = 128
            // gives -24, so A1 = 127.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0) {
                c.V0 = (uint)((int)c.V0 >> 17);
            } else {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0U;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 0x0000_007F;
            c.A1 = c.V1 - c.V0;
            // A result of zero or less skips the call, which happens once the total reaches 254.
            if ((int)c.A1 <= 0) {
                c.A0 <<= 16;
            } else {
                c.A0 <<= 16;
                c.A2 <<= 16;
                c.V0 = 0x8004_0000;
                c.V0 = mem.ReadU32(c.V0 - 14248U);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801C_5E70U;
                // Calls the code whose address was read from the pointer word, using the argument
                // registers set just above.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 16U);
            c.SP += 24;
        }

        /// <summary>
        /// Two independent updates on the object. While the word at offset 12 is not negative, the
        /// halfword step at 136 is added to the word at 132 and the sum is copied to offset 8. The
        /// step's sign flips only when the sum equals exactly 0x10000 or -0x10000. Then the word at
        /// 12 grows by 0x2000 per call while it is below 0x4000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall_lib(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A0 = 0x8007_0000;
            c.A0 = mem.ReadU32(c.A0 - 15432U);
            c.V0 = mem.ReadU32(c.A0 + 12U);
            if ((int)c.V0 >= 0) {
                // The step is sign-extended, so a negated step subtracts.
                c.V0 = (uint)(int)(short)mem.ReadU16(c.A0 + 136U);
                c.V1 = mem.ReadU32(c.A0 + 132U);
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x10000U;
                mem.WriteU32(c.A0 + 132U, c.V1);
                mem.WriteU32(c.A0 + 8U, c.V1);
                // V0 ends as the bound that can match: 0x10000 if the sum equals it, otherwise
                // -0x10000.
                if (c.V1 != c.V0) {
                    c.V0 = 0xFFFF0000U;
                }
                if (c.V1 == c.V0) {
                    c.V0 = mem.ReadU16(c.A0 + 136U);
                    c.V0 = 0U - c.V0;
                    mem.WriteU16(c.A0 + 136U, (ushort)c.V0);
                }
                c.A0 = 0x8007_0000;
                c.A0 = mem.ReadU32(c.A0 - 15432U);
            }
            c.V1 = mem.ReadU32(c.A0 + 12U);
            // Signed compare: e.g. 0x3000 becomes 0x5000 and then stays, so the word settles at
            // the first total at or above 0x4000; negative values keep rising by 0x2000.
            c.V0 = (uint)(((int)c.V1 < 16384 ? 1 : 0));
            if (c.V0 == 0) {
                c.V0 = c.V1 + 8192U;
                return;
            }
            c.V0 = c.V1 + 8192U;
            mem.WriteU32(c.A0 + 12U, c.V0);
        }

        /// <summary>
        /// Probes through the function pointer at 0x80040000 - 14404 at the object's x with y - 7
        /// (only while the word at offset 8 is negative) and with y + 7. Each probe fills a result
        /// block at SP+16 whose first word is tested with mask 5. Mask bits set on the upper probe
        /// clear the word at 12. The lower probe's result picks what follows, depending on whether
        /// A0's low halfword is non-zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall2_lib(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V1 = 0x8007_0000;
            c.V1 = mem.ReadU32(c.V1 - 15432U);
            c.SP -= 64;
            mem.WriteU32(c.SP + 60U, c.RA);
            mem.WriteU32(c.SP + 56U, c.S0);
            c.V0 = mem.ReadU32(c.V1 + 8U);
            if ((int)c.V0 >= 0) {
                // A0 is kept in S0 because A0 is reused for the probe arguments.
                c.S0 = c.A0;
            } else {
                c.S0 = c.A0;
                // Probe arguments: A0 = x, A1 = y - 7 (both sign-extended halfwords), A2 = result
                // block, A3 = 0.
                c.A2 = c.SP + 16U;
                c.A3 = 0U;
                c.A0 = (uint)(int)(short)mem.ReadU16(c.V1 + 2U);
                c.A1 = (uint)(int)(short)mem.ReadU16(c.V1 + 6U);
                c.V0 = 0x8004_0000;
                c.V0 = mem.ReadU32(c.V0 - 14404U);
                c.A1 -= 7U;
                c.RA = 0x801C_5F4CU;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16U);
                c.V0 &= 5U;
                if (c.V0 != 0) {
                    c.V0 = 0x8007_0000;
                    c.V0 = mem.ReadU32(c.V0 - 15432U);
                    mem.WriteU32(c.V0 + 12U, 0);
                }
            }
            c.A2 = c.SP + 16U;
            c.V0 = 0x8007_0000;
            c.V0 = mem.ReadU32(c.V0 - 15432U);
            c.A3 = 0U;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2U);
            c.A1 = (uint)(int)(short)mem.ReadU16(c.V0 + 6U);
            c.V0 = 0x8004_0000;
            c.V0 = mem.ReadU32(c.V0 - 14404U);
            c.A1 += 7U;
            c.RA = 0x801C_5F9CU;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the saved A0 choose the branch.
            c.V0 = c.S0 & 0xFFFF;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.SP + 16U);
                c.V0 &= 5U;
                // Mask bits clear calls MoveEntity_lib then FallEntity_lib; set bits zero offsets
                // 8 and 12 and adjust position.
                if (c.V0 == 0) {
                    c.RA = 0x801C_5FC4U;
                    MoveEntity_lib(c, m);
                    c.RA = 0x801C_5FCCU;
                    FallEntity_lib(c, m);
                } else {
                    c.A0 = 0x8007_0000;
                    c.A0 = mem.ReadU32(c.A0 - 15432U);
                    mem.WriteU32(c.A0 + 8U, 0);
                    mem.WriteU32(c.A0 + 12U, 0);
                    c.V0 = mem.ReadU32(c.SP + 16U);
                    c.V0 &= 4U;
                    // Bit 2 set: the word at offset 4 grows by 0x2000; otherwise the halfword at
                    // offset 6 is shifted by the halfword at SP+40, 24 bytes into the result
                    // block.
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU32(c.A0 + 4U);
                        c.V0 = c.V0 + 8192U;
                        mem.WriteU32(c.A0 + 4U, c.V0);
                    } else {
                        c.V0 = mem.ReadU16(c.A0 + 6U);
                        c.V1 = mem.ReadU16(c.SP + 40U);
                        c.V0 += c.V1;
                        mem.WriteU16(c.A0 + 6U, (ushort)c.V0);
                    }
                }
            } else {
                c.V0 = mem.ReadU32(c.SP + 16U);
                c.V0 &= 5U;
                // With A0's low halfword zero, clear mask bits call MoveEntity_lib then
                // PrizeDropFall_lib; set bits do nothing more.
                if (c.V0 == 0) {
                    c.RA = 0x801C_6044U;
                    MoveEntity_lib(c, m);
                    c.RA = 0x801C_604CU;
                    PrizeDropFall_lib(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 60U);
            c.S0 = mem.ReadU32(c.SP + 56U);
            c.SP += 64;
        }

        /// <summary>
        /// Calls the function pointer at 0x80040000 - 14372 with 0x67A. It then adds a signed byte,
        /// picked by A0's low halfword from the table at 0x80180000 + 9708, to the word at
        /// 0x80090000 + 31656, and clamps it to the limit in the following word. The object is then
        /// destroyed. E.g. count 48, table byte 5, limit 50: 53 is cut to 50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeart_lib(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x8004_0000;
            c.V0 = mem.ReadU32(c.V0 - 14372U);
            mem.WriteU32(c.SP + 20U, c.RA);
            c.A0 = 0x0000_067A;
            c.RA = 0x801C_6080U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A1 = 0x8009_0000;
            c.A1 = c.A1 + 31656;
            c.S0 &= 0xFFFF;
            c.At = 0x8018_0000;
            c.At += c.S0;
            // The table byte is sign-extended, so a negative entry lowers the count.
            c.V0 = (uint)(sbyte)mem.ReadU8(c.At + 9708U);
            c.V1 = mem.ReadU32(c.A1);
            c.A0 = 0x8009_0000;
            c.A0 = mem.ReadU32(c.A0 + 31660U);
            c.V0 += c.V1;
            mem.WriteU32(c.A1, c.V0);
            // Signed compare; the clamp only acts upward, and a total below zero is kept.
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0) {
                mem.WriteU32(c.A1, c.A0);
            }
            c.A0 = 0x8007_0000;
            c.A0 = mem.ReadU32(c.A0 - 15432U);
            c.RA = 0x801C_60CCU;
            DestroyEntity_lib(c, m);
            c.RA = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP += 24;
        }

        /// <summary>
        /// Calls the pointer at 0x80040000 - 14372 with 0x6A9. A0 - 2, taken to 16 bits, indexes
        /// two word tables at 0x80180000 + 9564 and + 9524, so A0 = 2 selects entry 0. The first
        /// table's word is added to the total at 0x80090000 + 31728, clamped to 999999. The second
        /// is passed with A1 = 1 to BottomCornerText_lib. Before that, a non-zero word at
        /// 0x80090000 + 29712 triggers a call through 0x80040000 - 14412 with the word after it,
        /// and is then cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectGold_lib(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x8004_0000;
            c.V0 = mem.ReadU32(c.V0 - 14372U);
            c.A0 = 0x0000_06A9;
            mem.WriteU32(c.SP + 24U, c.RA);
            mem.WriteU32(c.SP + 20U, c.S1);
            c.RA = 0x801C_6104U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.S0 -= 2;
            c.A1 = 0x000F_0000U;
            c.A0 = 0x8009_0000;
            c.A0 = c.A0 + 31728;
            c.S0 &= 0xFFFF;
            c.S1 = c.S0 << 2;
            c.V0 = mem.ReadU32(c.A0);
            c.At = 0x8018_0000;
            c.At += c.S1;
            c.V1 = mem.ReadU32(c.At + 9564U);
            // A1 becomes 0xF423F = 999999, the cap.
            c.A1 |= 0x0000_423F;
            c.V0 += c.V1;
            mem.WriteU32(c.A0, c.V0);
            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0) {
                mem.WriteU32(c.A0, c.A1);
            }
            // S0 is reused for the flag address; the scaled index stays in S1 across the call, so
            // the second table read below still has it.
            c.S0 = 0x8009_0000;
            c.S0 = c.S0 + 29712;
            c.V0 = mem.ReadU32(c.S0);
            if (c.V0 != 0) {
                c.A0 = 0x8009_0000;
                c.A0 = mem.ReadU32(c.A0 + 29716U);
                c.V0 = 0x8004_0000;
                c.V0 = mem.ReadU32(c.V0 - 14412U);
                c.RA = 0x801C_617CU;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                mem.WriteU32(c.S0, 0U);
            }
            c.At = 0x8018_0000;
            c.At += c.S1;
            c.A0 = mem.ReadU32(c.At + 9524U);
            c.A1 = 0x0000_0001;
            c.RA = 0x801C_6194U;
            BottomCornerText_lib(c, m);
            c.A0 = 0x8007_0000;
            c.A0 = mem.ReadU32(c.A0 - 15432U);
            c.RA = 0x801C_61A4U;
            DestroyEntity_lib(c, m);
            c.RA = mem.ReadU32(c.SP + 24U);
            c.S1 = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP += 32;
        }

        /// <summary>
        /// Replaces the slot at 0x80090000 + 31740 with the entry for A0 from the halfword table at
        /// 0x80180000 + 9456, and compares it with the slot's previous value. A differing previous
        /// value is mapped through the table at 0x80180000 + 9504. A zero there destroys the
        /// object; otherwise the object is re-initialised with that value. An equal previous value
        /// always re-initialises with 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectSubweapon_lib(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x8004_0000;
            c.V0 = mem.ReadU32(c.V0 - 14372U);
            mem.WriteU32(c.SP + 20U, c.RA);
            c.A0 = 0x0000_067C;
            c.RA = 0x801C_61DCU;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x8009_0000;
            c.V1 = c.V1 + 31740;
            c.S0 &= 0xFFFF;
            c.S0 <<= 1;
            c.A0 = mem.ReadU16(c.V1);
            c.At = 0x8018_0000;
            c.At += c.S0;
            c.V0 = mem.ReadU16(c.At + 9456U);
            // S0 now points at the block at 0x80070000 + 13272, whose halfwords at 6 and 20 seed
            // offsets 6 and 8 of the object below.
            c.S0 = 0x8007_0000;
            c.S0 = c.S0 + 13272;
            // A word store, so the two bytes after the slot are zeroed as well.
            mem.WriteU32(c.V1, c.V0);
            c.V1 = c.A0 & 0xFFFF;
            if (c.V1 != c.V0) {
                c.V0 = c.V1 << 1;
                c.At = 0x8018_0000;
                c.At += c.V0;
                c.A0 = mem.ReadU16(c.At + 9504U);
                c.V1 = 0x8007_0000;
                c.V1 = mem.ReadU32(c.V1 - 15432U);
                c.V0 = 0x60;
            } else {
                c.V0 = c.V1 << 1;
                c.A0 = 1;
                c.V1 = 0x8007_0000;
                c.V1 = mem.ReadU32(c.V1 - 15432U);
                c.V0 = 0x10;
            }
            // Either way the byte at offset 109 gets 0x60 if the values differed or 0x10 if they
            // matched.
            if (c.A0 == 0) {
                mem.WriteU8(c.V1 + 109U, (byte)c.V0);
                c.A0 = 0x8007_0000;
                c.A0 = mem.ReadU32(c.A0 - 15432U);
                c.RA = 0x801C_62C0U;
                DestroyEntity_lib(c, m);
            } else {
                mem.WriteU8(c.V1 + 109U, (byte)c.V0);
                // Re-initialise: halfword 48 = the mapped value; halfword 6 = the block's halfword
                // at 6 plus 12; SetStep_lib with 7; word 12 = 0xFFFD8000 (-0x28000); halfword 86 =
                // 0; halfword 138 = 5; word 8 = 0x20000 when the block's halfword at 20 is 1, else
                // -0x20000.
                c.V1 = 0x8007_0000;
                c.V1 = mem.ReadU32(c.V1 - 15432U);
                mem.WriteU16(c.V1 + 48U, (ushort)c.A0);
                c.V0 = mem.ReadU16(c.S0 + 6U);
                c.A0 = 7;
                c.V0 += 12U;
                mem.WriteU16(c.V1 + 6U, (ushort)c.V0);
                c.RA = 0x801C_626CU;
                SetStep_lib(c, m);
                c.V0 = 0xFFFD_0000U;
                c.A0 = 0x8007_0000;
                // The object pointer is read again after SetStep_lib.
                c.A0 = mem.ReadU32(c.A0 - 15432U);
                c.V0 = c.V0 | 0x8000U;
                mem.WriteU32(c.A0 + 12U, c.V0);
                c.V0 = 5;
                mem.WriteU16(c.A0 + 86U, 0);
                mem.WriteU16(c.A0 + 138U, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 20U);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = 0x0002_0000U;
                } else {
                    c.V0 = 0xFFFE_0000U;
                }
                mem.WriteU32(c.A0 + 8U, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP += 24;
        }

        /// <summary>
        /// When the word at 0x80040000 - 13920 is zero, calls the 0x80040000 - 14372 pointer with
        /// 0x67A, then the 0x80040000 - 14264 pointer with A0 = 5, A1 = 0x4000. Otherwise, after
        /// the same first call, it adds 30 to the counter CollectHeart_lib uses, under the same
        /// limit. The object is destroyed in both cases.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeartVessel_lib(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x8004_0000;
            c.V0 = mem.ReadU32(c.V0 - 13920U);
            c.SP -= 24;
            // RA is saved inside each branch, both times at SP+16, so the shared epilogue restores
            // it either way.
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 16U, c.RA);
                c.V0 = 0x8004_0000;
                c.V0 = mem.ReadU32(c.V0 - 14372U);
                c.A0 = 0x0000_067A;
                c.RA = 0x801C_6340U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x0000_0005;
                c.V0 = 0x8004_0000;
                c.V0 = mem.ReadU32(c.V0 - 14264U);
                c.A1 = 0x0000_4000;
                c.RA = 0x801C_6358U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            } else {
                mem.WriteU32(c.SP + 16U, c.RA);
                c.V0 = 0x8004_0000;
                c.V0 = mem.ReadU32(c.V0 - 14372U);
                c.A0 = 0x0000_067A;
                c.RA = 0x801C_62FCU;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x8009_0000;
                c.V1 = c.V1 + 31656;
                c.V0 = mem.ReadU32(c.V1);
                c.A0 = 0x8009_0000;
                c.A0 = mem.ReadU32(c.A0 + 31660U);
                c.V0 += 0x1EU;
                mem.WriteU32(c.V1, c.V0);
                // Signed compare against the limit word; e.g. count 40, limit 50: 70 is cut to 50.
                c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0) {
                    mem.WriteU32(c.V1, c.A0);
                }
            }
            c.A0 = 0x8007_0000;
            c.A0 = mem.ReadU32(c.A0 - 15432U);
            c.RA = 0x801C_6368U;
            DestroyEntity_lib(c, m);
            c.RA = mem.ReadU32(c.SP + 16U);
            c.SP += 24;
        }

        /// <summary>
        /// Makes the same pair of pointer calls as the zero-flag branch of CollectHeartVessel_lib
        /// but with A1 = 0x8000, then destroys the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectLifeVessel_lib(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            c.V0 = 0x8004_0000;
            c.V0 = mem.ReadU32(c.V0 - 14372U);
            mem.WriteU32(c.SP + 16U, c.RA);
            c.A0 = 0x0000_067A;
            c.RA = 0x801C_6390U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x0000_0005;
            c.V0 = 0x8004_0000;
            c.V0 = mem.ReadU32(c.V0 - 14264U);
            c.A1 = 0x0000_8000;
            c.RA = 0x801C_63A8U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x8007_0000;
            c.A0 = mem.ReadU32(c.A0 - 15432U);
            c.RA = 0x801C_63B8U;
            DestroyEntity_lib(c, m);
            c.RA = mem.ReadU32(c.SP + 16U);
            c.SP += 24;
        }

        /// <summary>
        /// Only destroys the object; no counters change and no pointer calls are made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectDummy_lib(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A0 = 0x8007_0000;
            c.A0 = mem.ReadU32(c.A0 - 15432U);
            c.SP -= 24;
            mem.WriteU32(c.SP + 16U, c.RA);
            c.RA = 0x801C_63E0U;
            DestroyEntity_lib(c, m);
            c.RA = mem.ReadU32(c.SP + 16U);
            c.SP += 24;
        }
    }
}
