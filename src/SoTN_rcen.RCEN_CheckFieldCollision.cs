/*
 * Routines that move objects along collision data, push a box out of an overlapping object, and
 * consume pickups. They work on a CPU register set (CpuContext) and a memory image (PSMemory):
 * arguments arrive in A0–A3 and results leave in V0. Each routine that calls out saves RA and the
 * S registers it uses below SP and restores them before returning. Several routines read the same
 * global object pointer at 0x8009c000 - 0x3c48. Some probe collision through a function pointer at
 * 0x80040000 - 0x3844, which fills a stack buffer whose first word holds flag bits and whose later
 * halfwords hold offsets the callers add to positions. RCEN_PrizeDropFall2 chains into
 * RCEN_PrizeDropFall, and the last two routines add a table amount to a clamped global counter
 * before passing the global object to DestroyEntity_rcen.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rcen {

    /// <summary>
    /// Walks a path of relative steps from the global object's position, probing each point, and
    /// corrects the object's X at the first point whose probe result has bit 0x2. A0 points to (dx,
    /// dy) pairs of 16-bit values, and the low 16 bits of A1 are a signed step count, so 0 or a
    /// negative count probes nothing. The method also returns without probing when the word at
    /// object+0x8 is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_CheckFieldCollision(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // The count is moved to V0 because A1 is reused to hold the global object pointer.
        c.V0 = c.A1;
        c.A1 = 0x8009c000;
        c.A1 = mem.ReadU32(c.A1 - 0x3c48);
        c.SP -= 0x58;
        mem.WriteU32(c.SP + 0x50, c.RA);
        mem.WriteU32(c.SP + 0x4c, c.S5);
        mem.WriteU32(c.SP + 0x48, c.S4);
        mem.WriteU32(c.SP + 0x44, c.S3);
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x3c, c.S1);
        mem.WriteU32(c.SP + 0x38, c.S0);
        // The sign of this word is kept in S3 for the whole walk: negative adds each dx to X and
        // later applies the buffer halfword at SP+0x2c, otherwise dx is subtracted and SP+0x24 is
        // used.
        c.S3 = mem.ReadU32(c.A1 + 0x8);
        if (c.S3 == 0) {
            c.S0 = c.A0;
        }
        else {
            c.S0 = c.A0;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // S1 and S4 are running working copies of X and Y; only X is written back, and only
            // when a step hits.
            c.S1 = mem.ReadU16(c.A1 + 0x2);
            c.S4 = mem.ReadU16(c.A1 + 0x6);
            if ((int)c.V0 <= 0) {
                c.S2 = 0;
            }
            else {
                c.S2 = 0;
                c.S5 = c.V0;
                // Each pass consumes 4 bytes from A0, and the coordinates accumulate, so every
                // step is relative to the previous point. Example: X 100, word at +0x8 positive,
                // steps dx 4 then dx 4 probe X 96 and then X 92.
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if ((int)c.S3 < 0) {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 += 2;
                        c.V0 = c.S1 + c.V0;
                    }
                    else {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 += 2;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    // The probe receives sign-extended X in A0 and Y in A1, the result buffer at
                    // SP+0x10 in A2, and 0 in A3.
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A2 = c.SP + 0x10;
                    c.A3 = 0;
                    c.A1 = mem.ReadU16(c.S0);
                    c.V0 = 0x80040000;
                    // The probe address is read from memory on every pass, not cached before the
                    // loop.
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A1 = c.S4 + c.A1;
                    c.S4 = c.A1;
                    c.A1 <<= 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801A4890;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32(c.SP + 0x10);
                    // Without bit 0x2 in the result word, the walk advances to the next step.
                    c.V0 = c.V1 & 0x2;
                    if (c.V0 == 0) {
                        c.S0 += 2;
                    }
                    else {
                        c.S0 += 2;
                        // A hit that also carries bit 0x8000 is ignored only on the first step
                        // (low 16 bits of S2 equal 0), where the walk continues; on later steps
                        // that bit makes no difference.
                        c.V0 = c.V1 & 0x8000;
                        if (c.V0 == 0) {
                            c.V0 = c.S2 << 16;
                        }
                        else {
                            c.V0 = c.S2 << 16;
                            if (c.V0 == 0) {
                                c.V0 = c.S2 + 1;
                                goto L_NextStep;
                            }
                            c.V0 = c.S2 + 1;
                        }
                        // The global pointer is re-read after the call, and the chosen buffer
                        // halfword is added to the object's X at +0x2; the break then ends the
                        // walk, leaving Y and any remaining steps untouched.
                        if ((int)c.S3 < 0) {
                            c.V0 = 0x8009c000;
                            c.V0 = mem.ReadU32(c.V0 - 0x3c48);
                            c.A0 = mem.ReadU16(c.SP + 0x2c);
                        }
                        else {
                            c.V0 = 0x8009c000;
                            c.V0 = mem.ReadU32(c.V0 - 0x3c48);
                            c.A0 = mem.ReadU16(c.SP + 0x24);
                        }
                        c.V1 = mem.ReadU16(c.V0 + 0x2);
                        c.V1 += c.A0;
                        mem.WriteU16(c.V0 + 0x2, (ushort)c.V1);
                        break;
                    }
                    c.V0 = c.S2 + 1;
                    L_NextStep:
                    c.S2 = c.V0;
                    // The step counter is compared as a sign-extended 16-bit value against the
                    // count in S5, so the loop runs at most that many times.
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                } while (c.V0 != 0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x50);
        c.S5 = mem.ReadU32(c.SP + 0x4c);
        c.S4 = mem.ReadU32(c.SP + 0x48);
        c.S3 = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3c);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP += 0x58;
    }

    /// <summary>
    /// Tests the object at A0 against the box at 0x8009c000 + 0x33d8 (kept in S4). On overlap, it
    /// pushes the box's X at S4+0x2 or Y at S4+0x6 out and returns a code in V0; otherwise it
    /// returns 0. A1 and A2 are half-extents and A3 a flag mask: 0x4 enables the case that
    /// subtracts from Y, 0x2 the case that adds to Y, 0x1 horizontal pushes, 0x8 limits a
    /// horizontal push to 2, and 0x10 allows the Y-adding case while the word at S4+0xc is
    /// positive.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_GetPlayerCollisionWith(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x58;
        mem.WriteU32(c.SP + 0x4c, c.S5);
        c.S5 = c.A1;
        mem.WriteU32(c.SP + 0x44, c.S3);
        c.S3 = c.A2;
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x48, c.S4);
        c.S4 = 0x8009c000;
        c.S4 += 0x33d8;
        mem.WriteU32(c.SP + 0x54, c.RA);
        mem.WriteU32(c.SP + 0x50, c.S6);
        mem.WriteU32(c.SP + 0x3c, c.S1);
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = mem.ReadU16(c.A0 + 0x2);
        c.T0 = mem.ReadU16(c.A0 + 0x6);
        c.S6 = 0x8009c000;
        // Only the low two bits of this word are used, to choose between the nonzero and zero
        // return codes of the two vertical pushes.
        c.S6 = mem.ReadU32(c.S6 + 0x2f2c);
        // Adding 0x20 and comparing unsigned accepts X from -0x20 to 0x120 as signed 16-bit: X
        // 0xFFF0 (-16) gives 0x10 and passes, while X 0x130 gives 0x150 and returns 0.
        c.V0 = c.S0 + 0x20;
        c.V0 &= 0xffff;
        c.V0 = (uint)(c.V0 < 0x141 ? 1 : 0);
        if (c.V0 == 0) {
            c.S2 = c.A3;
        }
        else {
            c.S2 = c.A3;
            // The same trick accepts object Y from -0x180 to 0x180.
            c.V0 = c.T0 + 0x180;
            c.V0 &= 0xffff;
            c.V0 = (uint)(c.V0 < 0x301 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0;
                goto L_Return;
            }
            c.V0 = 0;
            // T0 becomes box Y minus object Y, and A1 becomes box X minus object X.
            c.V0 = 0x8009c000;
            c.V0 = mem.ReadU16(c.V0 + 0x33de);
            c.V0 -= c.T0;
            c.T0 = c.V0;
            c.V0 = 0x8009c000;
            c.V0 = mem.ReadU16(c.V0 + 0x33da);
            // A nonzero halfword at +0x14 adds the object's offset at +0x10 to dx, and zero
            // subtracts it; the offset at +0x12 is always subtracted from dy.
            c.V1 = mem.ReadU16(c.A0 + 0x14);
            if (c.V1 == 0) {
                c.A1 = c.V0 - c.S0;
            }
            else {
                c.A1 = c.V0 - c.S0;
                c.V0 = mem.ReadU16(c.A0 + 0x10);
                c.S0 = c.V0 + c.A1;
                goto L_OffsetApplied;
            }
            c.V0 = mem.ReadU16(c.A0 + 0x10);
            c.S0 = c.A1 - c.V0;
            L_OffsetApplied:
            c.V0 = mem.ReadU16(c.A0 + 0x12);
            c.S1 = c.T0 - c.V0;
            c.V0 = 0x80040000;
            // The call gets only the buffer at SP+0x10; the halfwords it leaves at SP+0x24 and
            // SP+0x28 are added to the two half-extents.
            c.V0 = mem.ReadU32(c.V0 - 0x3798);
            c.A0 = c.SP + 0x10;
            c.RA = 0x801A4A08;
            Dispatcher.Call(c, m, c.V0);
            // T2 records the side: bit 0x1 when dx is positive as signed 16-bit, bit 0x2 when dy
            // is positive.
            c.V0 = c.S0 << 16;
            c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
            c.T2 = c.A0;
            c.V0 = mem.ReadU16(c.SP + 0x24);
            c.V1 = mem.ReadU16(c.SP + 0x28);
            c.A1 = c.S5 + c.V0;
            c.V0 = c.S1 << 16;
            if ((int)c.V0 <= 0) {
                c.A2 = c.S3 + c.V1;
            }
            else {
                c.A2 = c.S3 + c.V1;
                c.T2 = c.A0 | 0x2;
            }
            // S0 = dx + half-width and T0 = dy + half-height, while S5 and S3 hold the full
            // extents. Overlap needs S0 ≤ S5 and T0 ≤ S3 as unsigned 16-bit, so negative sums wrap
            // high and fail. Example: half-width 8 with buffer 0, dx -10 gives S0 0xFFFE and
            // returns 0, while dx 3 gives S0 11 ≤ 16 and goes on.
            c.T1 = c.S0 + c.A1;
            c.S0 = c.T1;
            c.A3 = c.S1 + c.A2;
            c.T0 = c.A3;
            c.S5 = c.A1 << 1;
            c.V0 = c.S0 & 0xffff;
            c.A0 = c.S5 & 0xffff;
            c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
            if (c.V0 != 0) {
                c.S3 = c.A2 << 1;
            }
            else {
                c.S3 = c.A2 << 1;
                c.V1 = c.T0 & 0xffff;
                c.V0 = c.S3 & 0xffff;
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0;
                    goto L_Return;
                }
                c.V0 = 0;
                c.V0 = c.T1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0) {
                    // At horizontal offset 0, and at an offset equal to the full width, both
                    // vertical tests are skipped.
                    if (c.V0 == c.A0) {
                        c.V0 = c.S2 & 0x4;
                    }
                    else {
                        c.V0 = c.S2 & 0x4;
                        if (c.V0 == 0) {
                            // With flag 0x4, T2 of exactly 2 (dy positive, dx not) or a negative
                            // word at S4+0xc goes on to the 0x2 test. Otherwise, when T0 is below
                            // 8, T0 is subtracted from box Y and from the halfword at 0x8009748e,
                            // 0x41 is ORed into the word at 0x8009c000 + 0x2f20, and the method
                            // returns 4 if S6's low two bits are 0, else 0.
                            c.V1 = c.T2 & 0xffff;
                        }
                        else {
                            c.V1 = c.T2 & 0xffff;
                            c.V0 = 0x2;
                            if (c.V1 == c.V0) {
                                c.V0 = c.S2 & 0x2;
                                goto L_CheckTop;
                            }
                            c.V0 = c.S2 & 0x2;
                            c.V0 = mem.ReadU32(c.S4 + 0xc);
                            if ((int)c.V0 < 0) {
                                c.V0 = c.A3 << 16;
                            }
                            else {
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)((int)c.V0 < 0x8 ? 1 : 0);
                                if (c.V0 == 0) {
                                    c.V0 = c.S6 & 0x3;
                                }
                                else {
                                    c.V0 = c.S6 & 0x3;
                                    c.V0 = (uint)(c.V0 < 0x1 ? 1 : 0);
                                    c.V0 <<= 2;
                                    c.A1 = 0x80090000;
                                    c.A1 += 0x748e;
                                    c.V1 = mem.ReadU16(c.S4 + 0x6);
                                    c.A2 = 0x8009c000;
                                    c.A2 += 0x2f20;
                                    c.V1 -= c.A3;
                                    mem.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                                    c.V1 = mem.ReadU16(c.A1);
                                    c.A0 = mem.ReadU32(c.A2);
                                    c.V1 -= c.A3;
                                    c.A0 |= 0x41;
                                    goto L_StoreFlags;
                                }
                            }
                        }
                        c.V0 = c.S2 & 0x2;
                        L_CheckTop:
                        if (c.V0 == 0) {
                            c.V0 = c.T2 & 0x2;
                        }
                        else {
                            c.V0 = c.T2 & 0x2;
                            if (c.V0 == 0) {
                                c.V0 = c.T0 << 16;
                                goto L_CheckHorizontal;
                            }
                            c.V0 = c.T0 << 16;
                            // A3 = full height - T0, the depth from the other side. A positive
                            // word at S4+0xc without flag 0x10 skips to the horizontal test.
                            c.V0 = mem.ReadU32(c.S4 + 0xc);
                            if ((int)c.V0 <= 0) {
                                c.A3 = c.S3 - c.T0;
                            }
                            else {
                                c.A3 = c.S3 - c.T0;
                                c.V0 = c.S2 & 0x10;
                                if (c.V0 == 0) {
                                    c.V0 = c.T0 << 16;
                                    goto L_CheckHorizontal;
                                }
                                c.V0 = c.T0 << 16;
                            }
                            c.V0 = c.A3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            // Below 16, A3 is added to box Y and to the halfword at 0x8009748e,
                            // 0x42 is ORed in, and the return is 2 or 0 by S6's low bits; at 16 or
                            // more, T0 is replaced by A3 before the horizontal test.
                            c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.T0 = c.A3;
                            }
                            else {
                                c.T0 = c.A3;
                                c.V0 = c.S6 & 0x3;
                                c.V0 = (uint)(c.V0 < 0x1 ? 1 : 0);
                                c.V0 <<= 1;
                                c.A1 = 0x80090000;
                                c.A1 += 0x748e;
                                c.V1 = mem.ReadU16(c.S4 + 0x6);
                                c.A2 = 0x8009c000;
                                c.A2 += 0x2f20;
                                c.V1 = c.A3 + c.V1;
                                mem.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                                c.V1 = mem.ReadU16(c.A1);
                                c.A0 = mem.ReadU32(c.A2);
                                c.V1 = c.A3 + c.V1;
                                c.A0 |= 0x42;
                                goto L_StoreFlags;
                            }
                        }
                    }
                }
                c.V0 = c.T0 << 16;
                L_CheckHorizontal:
                c.V1 = (uint)((int)c.V0 >> 16);
                if (c.V1 == 0) {
                    c.V0 = c.S3 & 0xffff;
                    goto L_NoCollision;
                }
                c.V0 = c.S3 & 0xffff;
                if (c.V1 == c.V0) {
                    c.V0 = c.S2 & 0x1;
                    goto L_NoCollision;
                }
                c.V0 = c.S2 & 0x1;
                if (c.V0 == 0) {
                    c.V0 = c.T2 & 0x1;
                    goto L_NoCollision;
                }
                c.V0 = c.T2 & 0x1;
                // With dx positive, the box is pushed toward larger X by full width - S0
                // (half-width - dx), also applied to the halfword at 0x8009748a with 0x48 ORed in.
                // Otherwise it is pushed back by S0 with 0x44 ORed in, and both return 1.
                if (c.V0 == 0) {
                    c.A1 = c.S5 - c.S0;
                }
                else {
                    c.A1 = c.S5 - c.S0;
                    c.V0 = c.S2 & 0x8;
                    if (c.V0 == 0) {
                        c.S0 = c.A1;
                    }
                    else {
                        c.S0 = c.A1;
                        // Under flag 0x8, amounts of 3 or more become 2: an amount of 5 pushes 2,
                        // an amount of 1 pushes 1.
                        c.V0 = c.A1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 0x3 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 0x1;
                            goto L_PushRight;
                        }
                        c.V0 = 0x1;
                        c.S0 = 0x2;
                    }
                    c.V0 = 0x1;
                    L_PushRight:
                    c.A1 = 0x80090000;
                    c.A1 += 0x748a;
                    c.V1 = mem.ReadU16(c.S4 + 0x2);
                    c.A2 = 0x8009c000;
                    c.A2 += 0x2f20;
                    c.V1 = c.S0 + c.V1;
                    mem.WriteU16(c.S4 + 0x2, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.A1);
                    c.A0 = mem.ReadU32(c.A2);
                    c.V1 = c.S0 + c.V1;
                    c.A0 |= 0x48;
                    goto L_StoreFlags;
                }
                c.V0 = c.S2 & 0x8;
                if (c.V0 == 0) {
                    c.V0 = c.S0 << 16;
                }
                else {
                    c.V0 = c.S0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 0x3 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 0x1;
                        goto L_PushLeft;
                    }
                    c.V0 = 0x1;
                    c.S0 = 0x2;
                }
                c.V0 = 0x1;
                L_PushLeft:
                c.A1 = 0x80090000;
                c.A1 += 0x748a;
                c.V1 = mem.ReadU16(c.S4 + 0x2);
                c.A2 = 0x8009c000;
                c.A2 += 0x2f20;
                c.V1 -= c.S0;
                mem.WriteU16(c.S4 + 0x2, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.A1);
                c.A0 = mem.ReadU32(c.A2);
                c.V1 -= c.S0;
                c.A0 |= 0x44;
                // Shared by all four push cases: V1 holds the adjusted copy for the address in A1,
                // A0 the ORed flag word for the address in A2, and V0 the return code already set.
                L_StoreFlags:
                mem.WriteU16(c.A1, (ushort)c.V1);
                mem.WriteU32(c.A2, c.A0);
                goto L_Return;
            }
        }
        L_NoCollision:
        c.V0 = 0;
        L_Return:
        c.RA = mem.ReadU32(c.SP + 0x54);
        c.S6 = mem.ReadU32(c.SP + 0x50);
        c.S5 = mem.ReadU32(c.SP + 0x4c);
        c.S4 = mem.ReadU32(c.SP + 0x48);
        c.S3 = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3c);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP += 0x58;
    }


    /// <summary>
    /// Passes the object at A0 to RCEN_PreventEntityFromRespawning, then destroys it when bit 0x2
    /// of the byte at 0x8009796e is clear, or else converts it in place. The conversion uses the
    /// low 12 bits of the halfword at +0x30: below 0x80, +0x26 becomes 3, +0x28 becomes 0x801A52A4
    /// and +0x50/+0x52 are cleared; from 0x80, +0x26 becomes 0xA, +0x28 becomes 0x801A5CB8 and 0x80
    /// is subtracted. Both set the byte at +0x6d to 0x10 and clear +0x2c.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        mem.WriteU32(c.SP + 0x14, c.RA);
        // S0 holds the object pointer for the rest of the method because A0 is reused as an
        // argument.
        c.S0 = c.A0;
        c.RA = 0x801A4C90;
        RCEN_PreventEntityFromRespawning(c, m);
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU8(c.V0 + 0x796e);
        c.V0 &= 0x2;
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801A4CB0;
            DestroyEntity_rcen(c, m);
        }
        else {
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            // Example: 0x8085 masks to 0x085, which is at least 0x80, so +0x30 ends as 5 with
            // +0x26 = 0xA; 0x1034 masks to 0x034 and is stored with +0x26 = 3.
            c.A0 = c.V0 & 0xfff;
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 < 0x80 ? 1 : 0);
            if (c.V0 == 0) {
                mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
            }
            else {
                mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                c.V0 = 0x3;
                mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 0x801A0000;
                c.V0 += 0x52a4;
                mem.WriteU32(c.S0 + 0x28, c.V0);
                mem.WriteU16(c.S0 + 0x52, 0);
                mem.WriteU16(c.S0 + 0x50, 0);
                goto L_SetDropState;
            }
            c.V1 = c.A0 - 0x80;
            c.V0 = 0xa;
            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 0x801A0000;
            c.V0 += 0x5cb8;
            mem.WriteU32(c.S0 + 0x28, c.V0);
            L_SetDropState:
            c.V0 = 0x10;
            // This store is the one that remains in +0x30 on both paths.
            mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
            mem.WriteU8(c.S0 + 0x6d, (byte)c.V0);
            mem.WriteU16(c.S0 + 0x2c, 0);
        }
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Updates the global object without arguments or a defined result. While the word at +0xc is
    /// non-negative, the signed halfword at +0x88 is added to the word at +0x84, the sum is copied
    /// to +0x8, and +0x88 is negated when the sum lands exactly on 0x10000 or 0xFFFF0000. Example:
    /// step 0x800 from 0 reaches 0x10000 after 32 calls and then counts back down.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_PrizeDropFall(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = 0x8009c000;
        c.A0 = mem.ReadU32(c.A0 - 0x3c48);
        c.V0 = mem.ReadU32(c.A0 + 0xc);
        if ((int)c.V0 >= 0) {
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x88);
            c.V1 = mem.ReadU32(c.A0 + 0x84);
            c.V1 = c.V0 + c.V1;
            c.V0 = 0x10000;
            mem.WriteU32(c.A0 + 0x84, c.V1);
            if (c.V1 == c.V0) {
                mem.WriteU32(c.A0 + 0x8, c.V1);
            }
            else {
                mem.WriteU32(c.A0 + 0x8, c.V1);
                c.V0 = 0xffff0000;
                if (c.V1 != c.V0) {
                    goto L_ReloadEntity;
                }
            }
            c.V0 = mem.ReadU16(c.A0 + 0x88);
            c.V0 = 0 - c.V0;
            mem.WriteU16(c.A0 + 0x88, (ushort)c.V0);
            L_ReloadEntity:
            c.A0 = 0x8009c000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
        }
        // The word at +0xc rises by 0x2000 per call only while it is below 0x4000 as signed, so
        // from 0 it goes to 0x2000, then 0x4000, and stays there.
        c.V1 = mem.ReadU32(c.A0 + 0xc);
        c.V0 = (uint)((int)c.V1 < 0x4000 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 + 0x2000;
            return;
        }
        c.V0 = c.V1 + 0x2000;
        mem.WriteU32(c.A0 + 0xc, c.V0);
    }

    /// <summary>
    /// Probes the global object's column with the same probe RCEN_CheckFieldCollision uses, at Y -
    /// 7 only when the word at +0x8 is negative, and always at Y + 7. An upper hit (bit 0x1 or 0x4)
    /// clears +0xc. The lower result, written into the same buffer, decides the rest. A miss calls
    /// func_801A3C38 and then RCEN_FallEntity when A0's low 16 bits are nonzero, or
    /// RCEN_PrizeDropFall when they are zero; a hit with zero A0 does nothing more.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_PrizeDropFall2(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V1 = 0x8009c000;
        c.V1 = mem.ReadU32(c.V1 - 0x3c48);
        c.SP -= 0x40;
        mem.WriteU32(c.SP + 0x3c, c.RA);
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.V0 = mem.ReadU32(c.V1 + 0x8);
        if ((int)c.V0 >= 0) {
            c.S0 = c.A0;
        }
        else {
            c.S0 = c.A0;
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            // X and Y are read as signed halfwords from +0x2 and +0x6 and sign-extended for the
            // probe.
            c.A0 = (uint)(short)mem.ReadU16(c.V1 + 0x2);
            c.A1 = (uint)(short)mem.ReadU16(c.V1 + 0x6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 -= 0x7;
            c.RA = 0x801A4E00;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 &= 0x5;
            if (c.V0 == 0) {
                c.A2 = c.SP + 0x10;
                goto L_CheckFloor;
            }
            c.A2 = c.SP + 0x10;
            c.V0 = 0x8009c000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48);
            mem.WriteU32(c.V0 + 0xc, 0);
        }
        c.A2 = c.SP + 0x10;
        L_CheckFloor:
        c.V0 = 0x8009c000;
        c.V0 = mem.ReadU32(c.V0 - 0x3c48);
        c.A3 = 0;
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        c.A1 += 0x7;
        c.RA = 0x801A4E50;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S0 & 0xffff;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 &= 0x5;
            if (c.V0 == 0) {
                c.RA = 0x801A4E78;
                func_801A3C38(c, m);
                c.RA = 0x801A4E80;
                RCEN_FallEntity(c, m);
            }
            else {
                c.A0 = 0x8009c000;
                c.A0 = mem.ReadU32(c.A0 - 0x3c48);
                // A hit with nonzero A0 clears the words at +0x8 and +0xc; bit 0x4 then adds
                // 0x2000 to the word at +0x4, while otherwise the halfword at SP+0x28 is added to
                // Y at +0x6.
                mem.WriteU32(c.A0 + 0x8, 0);
                mem.WriteU32(c.A0 + 0xc, 0);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V0 &= 0x4;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU32(c.A0 + 0x4);
                    c.V0 = c.V0 + 0x2000;
                    mem.WriteU32(c.A0 + 0x4, c.V0);
                }
                else {
                    c.V0 = mem.ReadU16(c.A0 + 0x6);
                    c.V1 = mem.ReadU16(c.SP + 0x28);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.A0 + 0x6, (ushort)c.V0);
                }
            }
        }
        else {
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 &= 0x5;
            if (c.V0 == 0) {
                c.RA = 0x801A4EF8;
                func_801A3C38(c, m);
                c.RA = 0x801A4F00;
                RCEN_PrizeDropFall(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x3c);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP += 0x40;
    }

    /// <summary>
    /// Calls the routine pointed to by 0x80040000 - 0x3824 with 0x67A, adds a signed byte from the
    /// table at 0x801812BC, indexed by A0's low 16 bits, to the word at 0x80097BA8, then destroys
    /// the global object. The sum is clamped to the word at 0x80097BAC with a signed compare: count
    /// 50, limit 55 and byte 10 give 55, while a negative byte lowers the count with no lower
    /// limit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A4F14_rcen(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.A0 = 0x67a;
        c.RA = 0x801A4F34;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 0x80090000;
        c.A1 += 0x7ba8;
        c.S0 &= 0xffff;
        c.At = 0x80180000;
        c.At += c.S0;
        c.V0 = (uint)(sbyte)mem.ReadU8(c.At + 0x12bc);
        c.V1 = mem.ReadU32(c.A1);
        c.A0 = 0x80090000;
        c.A0 = mem.ReadU32(c.A0 + 0x7bac);
        c.V0 += c.V1;
        mem.WriteU32(c.A1, c.V0);
        c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            mem.WriteU32(c.A1, c.A0);
        }
        c.A0 = 0x8009c000;
        c.A0 = mem.ReadU32(c.A0 - 0x3c48);
        c.RA = 0x801A4F80;
        DestroyEntity_rcen(c, m);
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Calls the same routine as func_801A4F14_rcen with 0x6A9 and adds an entry of the 4-byte
    /// table at 0x8018122C to the word at 0x80097BF0, clamped at 0xF423F (999999) by a signed
    /// compare. It then shows the matching entry of the table at 0x80181204 through
    /// RCEN_BottomCornerText with A1 = 1, and finally destroys the global object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_CollectGold(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x6a9;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.RA = 0x801A4FB8;
        Dispatcher.Call(c, m, c.V0);
        // The index is (A0 - 2) & 0xFFFF times 4, so A0 = 2 selects offset 0 and A0 = 5 offset 12;
        // S1 keeps it so both tables use the same entry.
        c.S0 -= 0x2;
        c.A1 = 0xf0000;
        c.A0 = 0x80090000;
        c.A0 += 0x7bf0;
        c.S0 &= 0xffff;
        c.S1 = c.S0 << 2;
        c.V0 = mem.ReadU32(c.A0);
        c.At = 0x80180000;
        c.At += c.S1;
        c.V1 = mem.ReadU32(c.At + 0x122c);
        c.A1 |= 0x423f;
        c.V0 += c.V1;
        mem.WriteU32(c.A0, c.V0);
        c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            mem.WriteU32(c.A0, c.A1);
        }
        c.S0 = 0x80090000;
        c.S0 += 0x7410;
        c.V0 = mem.ReadU32(c.S0);
        // A nonzero word at 0x80097410 sends the word at 0x80097414 to the routine at 0x80040000 -
        // 0x384c and is then cleared, so that call happens once per setting and before the text is
        // shown.
        if (c.V0 != 0) {
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU32(c.A0 + 0x7414);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x384c);
            c.RA = 0x801A5030;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S0, 0);
        }
        c.At = 0x80180000;
        c.At += c.S1;
        c.A0 = mem.ReadU32(c.At + 0x1204);
        c.A1 = 0x1;
        c.RA = 0x801A5048;
        RCEN_BottomCornerText(c, m);
        c.A0 = 0x8009c000;
        c.A0 = mem.ReadU32(c.A0 - 0x3c48);
        c.RA = 0x801A5058;
        DestroyEntity_rcen(c, m);
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }
    
}
