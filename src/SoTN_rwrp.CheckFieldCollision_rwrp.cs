/*
 * Collision and movement steps that run on emulated CPU registers and memory. Each method takes
 * its arguments from the register context, saves the registers it uses in a stack frame in
 * emulated memory, and restores them before returning. Several methods share one structure whose
 * address is read from 0x80080000 - 0x3C48: its 16-bit values at +0x2 and +0x6 act as a position,
 * and the signed words at +0x8 and +0xC choose the paths taken. CheckFieldCollision_rwrp and
 * PrizeDropFall2_rwrp test points through a routine reached by an address read from 0x80050000 -
 * 0x3844; the flags that routine writes into a stack buffer decide whether the position is
 * adjusted or motion continues. GetPlayerCollisionWith_rwrp tests whether a box around an object
 * overlaps a second box at 0x800833D8 and pushes the second box out, and func_8018E810_rwrp
 * repeats the end of that test on the same registers and frame. ReplaceBreakableWithItemDrop_rwrp
 * either rewrites an entity in place or hands it to DestroyEntity_rwrp.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

public static partial class SoTN_rwrp {
    /// <summary>
    /// CheckFieldCollision_rwrp: A0 points at a table of 16-bit (dx, dy) pairs, and the low 16 bits
    /// of A1 give the number of pairs. Starting from the shared structure's +0x2/+0x6 values, it
    /// walks the table building up a probe point and tests each point. At the first point whose
    /// flags have bit 0x2 set, it adds a 16-bit value from the result buffer to +0x2 and stops.
    /// Nothing happens when the structure's word at +0x8 is zero or when the count is zero or
    /// negative.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_rwrp(CpuContext c, IMemory m) { PSMemory mem = (PSMemory)m;
        // The count is copied out of A1 first, because A1 is reused for the structure pointer on
        // the next lines.
        c.V0 = c.A1;

        c.A1 = 0x8008_0000;
        c.A1 = mem.ReadU32(c.A1 - 0x3C48);
        // Allocates 0x58 bytes. RA and S0–S5 are saved at +0x38..+0x50 and restored at the end;
        // +0x10 onward is the probe routine's result buffer.
        c.SP = c.SP - 0x58;
        mem.WriteU32(c.SP + 0x50, c.RA);
        mem.WriteU32(c.SP + 0x4C, c.S5);
        mem.WriteU32(c.SP + 0x48, c.S4);
        mem.WriteU32(c.SP + 0x44, c.S3);
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x3C, c.S1);
        mem.WriteU32(c.SP + 0x38, c.S0);
        // S3 holds the word at +0x8. Zero skips all work; otherwise its sign picks the x direction
        // and the buffer field used for the correction.
        c.S3 = mem.ReadU32(c.A1 + 0x8);
        if (c.S3 == 0) {
            c.S0 = c.A0;
        } else {
            c.S0 = c.A0;
            // Sign-extends the low 16 bits of the count, so 0xFFFF becomes -1, and the <= 0 test
            // then treats it as having no entries.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // S1 and S4 hold a running x and y that every pair moves, so each point builds on the
            // previous one rather than on the start. Example: +0x2 = 100, +0x6 = 50, S3 positive,
            // pairs (4, 8) then (2, 2). The first probe is at (96, 58), the second at (94, 60).
            c.S1 = mem.ReadU16(c.A1 + 0x2);
            c.S4 = mem.ReadU16(c.A1 + 0x6);

            if ((int)c.V0 <= 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                // S2 counts the pairs done and S5 is the limit; the loop test compares the
                // sign-extended S2 against S5.
                c.S5 = c.V0;
                do {
                    // Interrupts are polled once per pair, before that pair's probe.
                    Interrupts.Poll(c, m);
                    // When +0x8 is negative, dx is added to x; otherwise it is subtracted.
                    if ((int)c.S3 < 0) {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 + c.V0;
                    } else {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A2 = c.SP + 0x10;
                    c.A3 = 0;
                    // dy is read without advancing S0. S0 moves past it in every branch after the
                    // probe returns.
                    c.A1 = mem.ReadU16(c.S0);
                    // Calls the routine whose address is stored at 0x8004C7BC with A0 = x and A1 =
                    // y (both sign-extended), A2 = the result buffer at SP+0x10, and A3 = 0.
                    c.V0 = 0x8005_0000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A1 = c.S4 + c.A1;
                    c.S4 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    // RA is set to a fixed address before every call in this file. The caller's RA
                    // is safe in the frame and is reloaded on exit.
                    c.RA = 0x8018_E58C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32(c.SP + 0x10);
                    // Bit 0x2 in the result flags marks a hit. A hit that also has bit 0x8000 set
                    // on the first pair (low 16 bits of S2 zero) is ignored, and the loop moves
                    // on. Any other hit applies the correction and ends the loop.
                    c.V0 = c.V1 & 0x2;
                    if (c.V0 != 0) {
                        c.S0 = c.S0 + 2;
                        c.V0 = c.V1 & 0x8000;
                        if (c.V0 != 0) {
                            c.V0 = c.S2 << 16;
                            if (c.V0 == 0) {
                                c.V0 = c.S2 + 1;
                                goto L7;
                            }
                            c.V0 = c.S2 + 1;
                        } else {
                            c.V0 = c.S2 << 16;
                        }
                        // The correction is read from SP+0x24 when +0x8 is non-negative and from
                        // SP+0x2C when it is negative. It is added to +0x2 through a freshly
                        // reloaded structure pointer and stored back as 16 bits.
                        if ((int)c.S3 >= 0) {
                            c.V0 = 0x8008_0000;
                            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                            c.A0 = mem.ReadU16(c.SP + 0x24);
                        } else {
                            c.V0 = 0x8008_0000;
                            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                            c.A0 = mem.ReadU16(c.SP + 0x2C);
                        }
                        c.V1 = mem.ReadU16(c.V0 + 0x2);
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.V0 + 0x2, (ushort)c.V1);
                        // Leaving here skips the remaining pairs.
                        break;
                    } else {
                        c.S0 = c.S0 + 2;
                    }
                    c.V0 = c.S2 + 1;
                    L7: 
                    c.S2 = c.V0;
                    // Loop condition. With a count of 3, S2 runs 0, 1, 2 unless a hit breaks out
                    // first.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)(((int)c.V0 < (int)c.S5) ? 1 : 0);
                } while (c.V0 != 0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x50);
        c.S5 = mem.ReadU32(c.SP + 0x4C);
        c.S4 = mem.ReadU32(c.SP + 0x48);
        c.S3 = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x58;
    }
    /// <summary>
    /// GetPlayerCollisionWith_rwrp: A0 is an object whose 16-bit +0x2/+0x6 give a position. A1 and
    /// A2 are added to the sizes the size routine reports, and A3 is a flag mask (0x1, 0x2, 0x4,
    /// 0x8, 0x10) choosing which pushes are allowed. V0 returns 0 when nothing is done and 1 after
    /// +0x2 of the second box is pushed. When the word at 0x80082F2C has its low two bits clear, V0
    /// returns 4 after +0x6 is decreased and 2 after it is increased; otherwise those pushes return
    /// 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_rwrp(CpuContext c, IMemory m) { PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x58;
        mem.WriteU32(c.SP + 0x4C, c.S5);
        // S5, S3 and S2 keep A1, A2 and A3 alive across the call to the size routine.
        c.S5 = c.A1;
        mem.WriteU32(c.SP + 0x44, c.S3);
        c.S3 = c.A2;
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x48, c.S4);
        // S4 is the base of the second box. Its +0x2 and +0x6 are read as its position and are the
        // fields pushed on a hit.
        c.S4 = 0x8008_0000;
        c.S4 = c.S4 + 0x33D8;
        mem.WriteU32(c.SP + 0x54, c.RA);
        mem.WriteU32(c.SP + 0x50, c.S6);
        mem.WriteU32(c.SP + 0x3C, c.S1);
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = mem.ReadU16(c.A0 + 0x2);
        c.T0 = mem.ReadU16(c.A0 + 0x6);
        c.S6 = 0x8008_0000;
        c.S6 = mem.ReadU32(c.S6 + 0x2F2C);
        // Range test by unsigned wrap: (x + 0x20) & 0xFFFF < 0x141 accepts signed x from -32 to
        // 288. Example: x = 0xFFF0 (-16) gives 0x10 and is accepted; x = 300 gives 332, is
        // rejected, and the method returns 0.
        c.V0 = c.S0 + 0x20;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)((c.V0 < 0x141) ? 1 : 0);
        if (c.V0 == 0) {
            c.S2 = c.A3;
        } else {
            c.S2 = c.A3;
            // The same test for y: (y + 0x180) & 0xFFFF < 0x301 accepts -384 to 384.
            c.V0 = c.T0 + 0x180;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (uint)((c.V0 < 0x301) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0;
                goto L10;
            }
            // T0 becomes the second box's y minus the object's y, and A1 becomes its x minus the
            // object's x.
            c.V0 = 0;
            c.V0 = 0x8008_0000;
            c.V0 = mem.ReadU16(c.V0 + 0x33DE);
            c.V0 = c.V0 - c.T0;
            c.T0 = c.V0;
            c.V0 = 0x8008_0000;
            c.V0 = mem.ReadU16(c.V0 + 0x33DA);
            c.V1 = mem.ReadU16(c.A0 + 0x14);
            // A nonzero +0x14 on the object mirrors the x offset at +0x10, so it is added to the
            // difference instead of subtracted.
            if (c.V1 == 0) {
                c.A1 = c.V0 - c.S0;
            } else {
                c.A1 = c.V0 - c.S0;
                c.V0 = mem.ReadU16(c.A0 + 0x10);
                c.S0 = c.V0 + c.A1;
                goto L6;
            }
            c.V0 = mem.ReadU16(c.A0 + 0x10);
            c.S0 = c.A1 - c.V0;
            L6: 
            c.V0 = mem.ReadU16(c.A0 + 0x12);
            // S1 is dy minus the object's +0x12 offset. The routine at 0x8004C868 fills the buffer
            // at SP+0x10, and its 16-bit values at SP+0x24 and SP+0x28 are added to A1 and A2 to
            // form the sums used in the overlap tests.
            c.S1 = c.T0 - c.V0;
            c.V0 = 0x8005_0000;
            c.V0 = mem.ReadU32(c.V0 - 0x3798);
            c.A0 = c.SP + 0x10;
            c.RA = 0x8018_E704;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 << 16;
            // T2 records the side: bit 0x1 when the signed 16-bit dx is positive, bit 0x2 when dy
            // is positive.
            c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
            c.T2 = c.A0;
            c.V0 = mem.ReadU16(c.SP + 0x24);
            c.V1 = mem.ReadU16(c.SP + 0x28);
            c.A1 = c.S5 + c.V0;
            c.V0 = c.S1 << 16;
            if ((int)c.V0 <= 0) {
                c.A2 = c.S3 + c.V1;
            } else {
                c.A2 = c.S3 + c.V1;
                c.T2 = c.A0 | 2;
            }
            // Overlap test by unsigned wrap: with sum s and d = dx + s, x overlaps only when d &
            // 0xFFFF <= 2s. Example with s = 10: dx = -5 gives d = 5 <= 20, so they overlap; dx =
            // -15 gives d = 0xFFFB > 20, so the method returns 0. The y test does the same with T0
            // against S3.
            c.T1 = c.S0 + c.A1;
            c.S0 = c.T1;
            c.A3 = c.S1 + c.A2;
            c.T0 = c.A3;
            // S5 and S3 become twice the horizontal and vertical sums, the upper limits for the
            // two tests.
            c.S5 = c.A1 << 1;
            c.V0 = c.S0 & 0xFFFF;
            c.A0 = c.S5 & 0xFFFF;
            c.V0 = (uint)((c.A0 < c.V0) ? 1 : 0);
            if (c.V0 != 0) {
                c.S3 = c.A2 << 1;
            } else {
                c.S3 = c.A2 << 1;
                c.V1 = c.T0 & 0xFFFF;
                c.V0 = c.S3 & 0xFFFF;
                c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0;
                    goto L10;
                }
                c.V0 = 0;
                // The vertical pushes are tried only when the signed x value in T1 is neither 0
                // nor equal to the low 16 bits of 2s.
                c.V0 = c.T1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0) {
                    if (c.V0 == c.A0) {
                        // Flag 0x4 allows decreasing +0x6. It is skipped when T2 is exactly 0x2,
                        // when the second box's word at +0xC is negative, or when the y value in
                        // A3 is 8 or more.
                        c.V0 = c.S2 & 0x4;
                    } else {
                        c.V0 = c.S2 & 0x4;
                        if (c.V0 == 0) {
                            c.V1 = c.T2 & 0xFFFF;
                        } else {
                            c.V1 = c.T2 & 0xFFFF;
                            c.V0 = 0x2;
                            if (c.V1 == c.V0) {
                                c.V0 = c.S2 & 0x2;
                                goto L1;
                            }
                            c.V0 = c.S2 & 0x2;
                            c.V0 = mem.ReadU32(c.S4 + 0xC);
                            if ((int)c.V0 < 0) {
                                c.V0 = c.A3 << 16;
                            } else {
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
                                if (c.V0 == 0) {
                                    c.V0 = c.S6 & 0x3;
                                } else {
                                    c.V0 = c.S6 & 0x3;
                                    c.V0 = (uint)((c.V0 < 0x1) ? 1 : 0);
                                    // The depth A3 is subtracted from +0x6 and from the 16-bit
                                    // value at 0x8009748E, and bits 0x41 are ORed into the word at
                                    // 0x80082F20. The last two writes land at L5.
                                    c.V0 = c.V0 << 2;
                                    c.A1 = 0x8009_0000;
                                    c.A1 = c.A1 + 0x748E;
                                    c.V1 = mem.ReadU16(c.S4 + 0x6);
                                    c.A2 = 0x8008_0000;
                                    c.A2 = c.A2 + 0x2F20;
                                    c.V1 = c.V1 - c.A3;
                                    mem.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                                    c.V1 = mem.ReadU16(c.A1);
                                    c.A0 = mem.ReadU32(c.A2);
                                    c.V1 = c.V1 - c.A3;
                                    c.A0 = c.A0 | 0x41;
                                    goto L5;
                                }
                            }
                        }
                        c.V0 = c.S2 & 0x2;
                        L1: 
                        if (c.V0 == 0) {
                            c.V0 = c.T2 & 0x2;
                        } else {
                            c.V0 = c.T2 & 0x2;
                            if (c.V0 == 0) {
                                c.V0 = c.T0 << 16;
                                goto L2;
                            }
                            c.V0 = c.T0 << 16;
                            c.V0 = mem.ReadU32(c.S4 + 0xC);
                            if ((int)c.V0 <= 0) {
                                c.A3 = c.S3 - c.T0;
                            } else {
                                c.A3 = c.S3 - c.T0;
                                c.V0 = c.S2 & 0x10;
                                if (c.V0 == 0) {
                                    c.V0 = c.T0 << 16;
                                    goto L2;
                                }
                                c.V0 = c.T0 << 16;
                            }
                            c.V0 = c.A3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)(((int)c.V0 < 16) ? 1 : 0);
                            if (c.V0 == 0) {
                                c.T0 = c.A3;
                            } else {
                                c.T0 = c.A3;
                                c.V0 = c.S6 & 0x3;
                                c.V0 = (uint)((c.V0 < 0x1) ? 1 : 0);
                                c.V0 = c.V0 << 1;
                                c.A1 = 0x8009_0000;
                                c.A1 = c.A1 + 0x748E;
                                c.V1 = mem.ReadU16(c.S4 + 0x6);
                                c.A2 = 0x8008_0000;
                                c.A2 = c.A2 + 0x2F20;
                                c.V1 = c.A3 + c.V1;
                                mem.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                                c.V1 = mem.ReadU16(c.A1);
                                c.A0 = mem.ReadU32(c.A2);
                                c.V1 = c.A3 + c.V1;
                                c.A0 = c.A0 | 0x42;
                                goto L5;
                            }
                        }
                    }
                }
                c.V0 = c.T0 << 16;
                L2: 
                c.V1 = (uint)((int)c.V0 >> 16);
                if (c.V1 == 0) {
                    c.V0 = c.S3 & 0xFFFF;
                    goto L0;
                }
                c.V0 = c.S3 & 0xFFFF;
                if (c.V1 == c.V0) {
                    c.V0 = c.S2 & 0x1;
                    goto L0;
                }
                c.V0 = c.S2 & 0x1;
                if (c.V0 == 0) {
                    c.V0 = c.T2 & 0x1;
                    goto L0;
                }
                c.V0 = c.T2 & 0x1;
                // With T2 bit 0x1 clear, +0x2 and the value at 0x8009748A are decreased by S0 (dx
                // + s), with bits 0x44. With it set, both are increased by 2s - (dx + s), with
                // bits 0x48. Flag 0x8 turns any amount of 3 or more into 2, so a depth of 7 moves
                // +0x2 by only 2. Both cases return 1.
                if (c.V0 == 0) {
                    c.A1 = c.S5 - c.S0;
                } else {
                    c.A1 = c.S5 - c.S0;
                    c.V0 = c.S2 & 0x8;
                    if (c.V0 == 0) {
                        c.S0 = c.A1;
                    } else {
                        c.S0 = c.A1;
                        c.V0 = c.A1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)(((int)c.V0 < 3) ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 1;
                            goto L3;
                        }
                        c.V0 = 1;
                        c.S0 = 0x2;
                    }
                    c.V0 = 1;
                    L3: 
                    c.A1 = 0x8009_0000;
                    c.A1 = c.A1 + 0x748A;
                    c.V1 = mem.ReadU16(c.S4 + 0x2);
                    c.A2 = 0x8008_0000;
                    c.A2 = c.A2 + 0x2F20;
                    c.V1 = c.S0 + c.V1;
                    mem.WriteU16(c.S4 + 0x2, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.A1);
                    c.A0 = mem.ReadU32(c.A2);
                    c.V1 = c.S0 + c.V1;
                    c.A0 = c.A0 | 0x48;
                    goto L5;
                }
                c.V0 = c.S2 & 0x8;
                if (c.V0 == 0) {
                    c.V0 = c.S0 << 16;
                } else {
                    c.V0 = c.S0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)(((int)c.V0 < 3) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 1;
                        goto L4;
                    }
                    c.V0 = 1;
                    c.S0 = 0x2;
                }
                c.V0 = 1;
                L4: 
                c.A1 = 0x8009_0000;
                c.A1 = c.A1 + 0x748A;
                c.V1 = mem.ReadU16(c.S4 + 0x2);
                c.A2 = 0x8008_0000;
                c.A2 = c.A2 + 0x2F20;
                c.V1 = c.V1 - c.S0;
                mem.WriteU16(c.S4 + 0x2, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.A1);
                c.A0 = mem.ReadU32(c.A2);
                c.V1 = c.V1 - c.S0;
                c.A0 = c.A0 | 0x44;
                // L5 commits the shared writes, the adjusted 16-bit value and the ORed flags word,
                // then jumps past the zero result.
                L5: 
                mem.WriteU16(c.A1, (ushort)c.V1);
                mem.WriteU32(c.A2, c.A0);
                goto L10;
            }
        }
        L0: 
        c.V0 = 0;
        L10: 
        c.RA = mem.ReadU32(c.SP + 0x54);
        c.S6 = mem.ReadU32(c.SP + 0x50);
        c.S5 = mem.ReadU32(c.SP + 0x4C);
        c.S4 = mem.ReadU32(c.SP + 0x48);
        c.S3 = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x58;
    }
    /// <summary>
    /// func_8018E810_rwrp: performs the same steps as GetPlayerCollisionWith_rwrp from its flag
    /// 0x10 test onward, using the same registers: S2 flags, A3/T0 y values, T2 side bits, S0/S5 x
    /// values, S3, S4 and S6. It allocates no frame yet restores S0–S6 and RA from SP+0x38..+0x54
    /// and releases 0x58 bytes. It must therefore be entered with SP at a frame laid out like
    /// GetPlayerCollisionWith_rwrp's.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8018E810_rwrp(CpuContext c, IMemory m) { PSMemory mem = (PSMemory)m;
        // With flag 0x10 set and A3 under 16, +0x6 and 0x8009748E are increased by A3, bits 0x42
        // are set, and V0 is 2 or 0 by S6's low two bits. Otherwise T0 takes A3 only when the flag
        // is set, and control falls to the horizontal checks.
        c.V0 = c.S2 & 0x10;
        if (c.V0 == 0) {
            c.V0 = c.T0 << 16;
        } else {
            c.V0 = c.T0 << 16;
            c.V0 = c.A3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 16) ? 1 : 0);
            if (c.V0 == 0) {
                c.T0 = c.A3;
            } else {
                c.T0 = c.A3;
                c.V0 = c.S6 & 0x3;
                c.V0 = (uint)((c.V0 < 0x1) ? 1 : 0);
                c.V0 = c.V0 << 1;
                c.A1 = 0x8009_0000;
                c.A1 = c.A1 + 0x748E;
                c.V1 = mem.ReadU16(c.S4 + 0x6);
                c.A2 = 0x8008_0000;
                c.A2 = c.A2 + 0x2F20;
                c.V1 = c.A3 + c.V1;
                mem.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.A1);
                c.A0 = mem.ReadU32(c.A2);
                c.V1 = c.A3 + c.V1;
                c.A0 = c.A0 | 0x42;
                goto L2;
            }
            c.V0 = c.T0 << 16;
        }
        // Horizontal part: returns 0 when the signed T0 is 0, equals S3's low 16 bits, or flag 0x1
        // is clear. Otherwise it pushes +0x2 by the x depth, capped at 2 under flag 0x8, and
        // returns 1.
        c.V1 = (uint)((int)c.V0 >> 16);
        if (c.V1 == 0) {
            c.V0 = c.S3 & 0xFFFF;
            goto L3;
        }
        c.V0 = c.S3 & 0xFFFF;
        if (c.V1 == c.V0) {
            c.V0 = c.S2 & 0x1;
            goto L3;
        }
        c.V0 = c.S2 & 0x1;
        if (c.V0 == 0) {
            c.V0 = c.T2 & 0x1;
            goto L3;
        }
        c.V0 = c.T2 & 0x1;
        if (c.V0 == 0) {
            c.A1 = c.S5 - c.S0;
        } else {
            c.A1 = c.S5 - c.S0;
            c.V0 = c.S2 & 0x8;
            if (c.V0 == 0) {
                c.S0 = c.A1;
            } else {
                c.S0 = c.A1;
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 3) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L0;
                }
                c.V0 = 1;
                c.S0 = 0x2;
            }
            c.V0 = 1;
            L0: 
            c.A1 = 0x8009_0000;
            c.A1 = c.A1 + 0x748A;
            c.V1 = mem.ReadU16(c.S4 + 0x2);
            c.A2 = 0x8008_0000;
            c.A2 = c.A2 + 0x2F20;
            c.V1 = c.S0 + c.V1;
            mem.WriteU16(c.S4 + 0x2, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.A1);
            c.A0 = mem.ReadU32(c.A2);
            c.V1 = c.S0 + c.V1;
            c.A0 = c.A0 | 0x48;
            goto L2;
        }
        c.V0 = c.S2 & 0x8;
        if (c.V0 == 0) {
            c.V0 = c.S0 << 16;
        } else {
            c.V0 = c.S0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 3) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 1;
                goto L1;
            }
            c.V0 = 1;
            c.S0 = 0x2;
        }
        c.V0 = 1;
        L1: 
        c.A1 = 0x8009_0000;
        c.A1 = c.A1 + 0x748A;
        c.V1 = mem.ReadU16(c.S4 + 0x2);
        c.A2 = 0x8008_0000;
        c.A2 = c.A2 + 0x2F20;
        c.V1 = c.V1 - c.S0;
        mem.WriteU16(c.S4 + 0x2, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.V1 - c.S0;
        c.A0 = c.A0 | 0x44;
        // Shared commit of the adjusted 16-bit value and the flags word before the registers are
        // restored.
        L2: 
        mem.WriteU16(c.A1, (ushort)c.V1);
        mem.WriteU32(c.A2, c.A0);
        goto L4;
        L3: 
        c.V0 = 0;
        L4: 
        c.RA = mem.ReadU32(c.SP + 0x54);
        c.S6 = mem.ReadU32(c.SP + 0x50);
        c.S5 = mem.ReadU32(c.SP + 0x4C);
        c.S4 = mem.ReadU32(c.SP + 0x48);
        c.S3 = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x58;
    }
    /// <summary>
    /// ReplaceBreakableWithItemDrop_rwrp: first passes the entity in A0 to
    /// PreventEntityFromRespawning_rwrp. If bit 0x2 of the byte at 0x8009796E is set, it then
    /// rewrites the entity's fields in place; otherwise it hands the entity to DestroyEntity_rwrp.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_rwrp(CpuContext c, IMemory m) { PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        mem.WriteU32(c.SP + 0x14, c.RA);
        // S0 keeps the entity pointer across the calls, and A0 is set from it again before
        // DestroyEntity_rwrp.
        c.S0 = c.A0;
        c.RA = 0x8018_E98C;
        PreventEntityFromRespawning_rwrp(c, m);
        c.V0 = 0x8009_0000;
        c.V0 = mem.ReadU8(c.V0 + 0x796E);
        c.V0 = c.V0 & 0x2;
        if (c.V0 != 0) {
            // The low 12 bits of the field at +0x30 pick the branch. Below 0x80, the value is
            // kept, +0x26 = 3, 0x8018EFA0 goes to +0x28, and +0x50/+0x52 are cleared. From 0x80
            // up, value - 0x80 is stored, +0x26 = 0xA, and 0x8018F9B4 goes to +0x28. Example:
            // 0x1085 masks to 0x085, so +0x30 ends as 5 and +0x26 as 10; 0x2042 gives 0x42 and
            // +0x26 = 3.
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            c.A0 = c.V0 & 0xFFF;
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = (uint)((c.V1 < 0x80) ? 1 : 0);
            if (c.V0 != 0) {
                mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                c.V0 = 0x3;
                mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 0x8019_0000;
                c.V0 = c.V0 - 0x1060;
                mem.WriteU32(c.S0 + 0x28, c.V0);
                mem.WriteU16(c.S0 + 0x52, 0x0000);
                mem.WriteU16(c.S0 + 0x50, 0x0000);
            } else {
                mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                c.V1 = c.A0 - 0x80;
                c.V0 = 0xA;
                mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 0x8019_0000;
                c.V0 = c.V0 - 0x64C;
                mem.WriteU32(c.S0 + 0x28, c.V0);
            }
            // Both branches finish by storing the final +0x30 value, the byte 0x10 at +0x6D, and
            // zero at +0x2C.
            c.V0 = 0x10;
            mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
            mem.WriteU8(c.S0 + 0x6D, (byte)c.V0);
            mem.WriteU16(c.S0 + 0x2C, 0x0000);
        } else {
            c.A0 = c.S0;
            c.RA = 0x8018_E9AC;
            DestroyEntity_rwrp(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
    /// <summary>
    /// PrizeDropFall_rwrp: a frameless step on the structure whose pointer is at 0x8007C3B8. While
    /// its word at +0xC is non-negative, the signed 16-bit step at +0x88 is added to the word at
    /// +0x84 and copied into +0x8, and the step is reversed when the sum is exactly 0x10000 or
    /// 0xFFFF0000. Afterwards +0xC grows by 0x2000 while it is below 0x4000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall_rwrp(CpuContext c, IMemory m) { PSMemory mem = (PSMemory)m;
        c.A0 = 0x8008_0000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.V0 = mem.ReadU32(c.A0 + 0xC);
        if ((int)c.V0 >= 0) {
            // Example: a step of 0x1000 from +0x84 = 0 reaches 0x10000 after 16 calls and flips to
            // -0x1000. It then takes 32 more calls to reach 0xFFFF0000 and flips back. A step that
            // jumps past those exact values never flips.
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x88);
            c.V1 = mem.ReadU32(c.A0 + 0x84);
            c.V1 = c.V0 + c.V1;
            c.V0 = 0x10000;
            mem.WriteU32(c.A0 + 0x84, c.V1);
            if (c.V1 == c.V0) {
                mem.WriteU32(c.A0 + 0x8, c.V1);
            } else {
                mem.WriteU32(c.A0 + 0x8, c.V1);
                c.V0 = 0xFFFF0000;
                if (c.V1 != c.V0) {
                    goto L0;
                }
            }
            c.V0 = mem.ReadU16(c.A0 + 0x88);
            // Negation works on the 16 bits: 0x1000 becomes 0xF000, which the signed load reads
            // back as -0x1000.
            c.V0 = 0x0000 - c.V0;
            mem.WriteU16(c.A0 + 0x88, (ushort)c.V0);
            L0: 
            c.A0 = 0x8008_0000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        }
        c.V1 = mem.ReadU32(c.A0 + 0xC);
        // The comparison is signed, so a negative +0xC keeps rising by 0x2000 per call. Any value
        // up to 0x3FFF still gains 0x2000, so +0xC settles between 0x4000 and 0x5FFF; for example
        // 0 → 0x2000 → 0x4000, then it stays.
        c.V0 = (uint)(((int)c.V1 < 0x4000) ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.V1 + 0x2000;
            mem.WriteU32(c.A0 + 0xC, c.V0);
        } else {
            c.V0 = c.V1 + 0x2000;
        }
    }
    /// <summary>
    /// PrizeDropFall2_rwrp: probes the structure's position at y + 7, preceded by a probe at y - 7
    /// when +0x8 is negative, then moves the structure or settles it. The low 16 bits of A0 choose
    /// between PrizeDropFall_rwrp and FallEntity_rwrp as the motion step and decide how a flagged
    /// probe is handled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall2_rwrp(CpuContext c, IMemory m) { PSMemory mem = (PSMemory)m;
        c.V1 = 0x8008_0000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        c.SP = c.SP - 0x40;
        mem.WriteU32(c.SP + 0x3C, c.RA);
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.V0 = mem.ReadU32(c.V1 + 0x8);
        // When +0x8 is negative, a probe at (x, y - 7) whose flags have bit 0x1 or 0x4 set zeroes
        // +0xC before the second probe.
        if ((int)c.V0 >= 0) {
            c.S0 = c.A0;
        } else {
            c.S0 = c.A0;
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.V1 + 0x2);
            c.A1 = (uint)(short)mem.ReadU16(c.V1 + 0x6);
            c.V0 = 0x8005_0000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 - 0x7;
            c.RA = 0x8018_EAFC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x5;
            c.A2 = c.SP + 0x10;
            if (c.V0 != 0) {
                c.V0 = 0x8008_0000;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                mem.WriteU32(c.V0 + 0xC, 0x0000_0000);
                goto L0;
            } else {
                goto L0;
            }
        }
        // Both paths reach the second probe with A2 = SP+0x10, so its results overwrite the first
        // probe's buffer.
        c.A2 = c.SP + 0x10;
        L0: 
        c.V0 = 0x8008_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        c.A3 = 0;
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
        c.V0 = 0x8005_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        // The second probe uses the freshly reloaded x and y + 7, with A3 = 0 as in every probe
        // call in this file.
        c.A1 = c.A1 + 0x7;
        c.RA = 0x8018_EB4C;
        Dispatcher.Call(c, m, c.V0);
        // Mode 0: a probe with bit 0x1 or 0x4 set returns without moving; otherwise
        // MoveEntity_rwrp then PrizeDropFall_rwrp run. Other modes: an unflagged probe runs
        // MoveEntity_rwrp then FallEntity_rwrp. A flagged probe zeroes +0x8 and +0xC, then adds
        // 0x2000 to the word at +0x4 when bit 0x4 is set, or else adds the buffer's 16-bit value
        // at SP+0x28 to +0x6.
        c.V0 = c.S0 & 0xFFFF;
        if (c.V0 == 0) {
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x5;
            if (c.V0 != 0) {
                goto L4;
            }
            c.RA = 0x8018_EBF4;
            MoveEntity_rwrp(c, m);
            c.RA = 0x8018_EBFC;
            PrizeDropFall_rwrp(c, m);
        } else {
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x5;
            if (c.V0 == 0) {
                c.RA = 0x8018_EB74;
                MoveEntity_rwrp(c, m);
                c.RA = 0x8018_EB7C;
                FallEntity_rwrp(c, m);
            } else {
                c.A0 = 0x8008_0000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C48);
                mem.WriteU32(c.A0 + 0x8, 0x0000_0000);
                mem.WriteU32(c.A0 + 0xC, 0x0000_0000);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x4;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU32(c.A0 + 0x4);
                    c.V0 = c.V0 + 0x2000;
                    mem.WriteU32(c.A0 + 0x4, c.V0);
                } else {
                    c.V0 = mem.ReadU16(c.A0 + 0x6);
                    c.V1 = mem.ReadU16(c.SP + 0x28);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.A0 + 0x6, (ushort)c.V0);
                }
            }
        }
        // Restores RA and S0 and releases the 0x40-byte frame on every path, including the early
        // exit in mode 0.
        L4: 
        c.RA = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x40;
    }
}
