/*
 * Routines here run on an emulated register file (CpuContext) and memory (PSMemory). Arguments
 * arrive in A0–A3 and results leave in V0, and any routine that builds a stack frame saves RA and
 * the S registers below c.SP and restores them before returning. Most routines find the current
 * entity through the pointer word at 0x80070000 - 0x3C48, so that pointer must be set before they
 * are called. Outside routines are reached by reading a function address from the table near
 * 0x80040000 and passing it to Dispatcher.Call; several callers then inspect a result buffer at
 * SP+0x10. The collision routines step or nudge positions after such probes, the drop routines
 * move a falling pickup and stop it on contact, and the collect routines add to capped counters
 * before DestroyEntity_chi removes the entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_chi
{
    /// <summary>
    /// Walks the current entity along a list of 16-bit step pairs at A0, with the count taken from
    /// the low 16 bits of A1. Each step is probed through the routine at 0x80040000 - 0x3844, and
    /// the walk stops at the first probe that reports a hit. If the entity's word at +0x8 is zero,
    /// nothing is probed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_chi(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if the memory passed in is not a PSMemory.
        var mem = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32(c.A1 - 0x3C48);
        // The 0x58-byte frame keeps the saved registers at 0x38–0x50; 0x10–0x37 is the result
        // buffer handed to the probe.
        c.SP -= 0x58;
        mem.WriteU32(c.SP + 0x50, c.RA);
        mem.WriteU32(c.SP + 0x4C, c.S5);
        mem.WriteU32(c.SP + 0x48, c.S4);
        mem.WriteU32(c.SP + 0x44, c.S3);
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x3C, c.S1);
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.S3 = mem.ReadU32(c.A1 + 0x8);
        // Statements copied into both arms of a branch, like this S0 assignment, keep register
        // state identical whichever way the branch goes.
        if (c.S3 == 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            // Shifting left then arithmetic-right by 16 sign-extends the low half. For A1 =
            // 0x0001FFFF this gives -1, so the loop below is skipped.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // S1 and S4 are running coordinates seeded from the entity's halfwords at +0x2 and
            // +0x6. Only their low 16 bits matter, because they are sign-extended again before
            // every probe.
            c.S1 = mem.ReadU16(c.A1 + 0x2);
            c.S4 = mem.ReadU16(c.A1 + 0x6);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.S5 = c.V0;
                do
                {
                    // Polled once per step so pending interrupts are serviced during a long walk.
                    Interrupts.Poll(c, m);
                    // The sign of the entity's word at +0x8 picks the direction. With S1 = 100 and
                    // a step of 4, a negative word gives 104 and a non-negative one gives 96.
                    if ((int)c.S3 < 0)
                    {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 0x2;
                        c.V0 = c.S1 + c.V0;
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 0x2;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // A2 points at the frame buffer the probe fills. Its first word is read back
                    // as hit flags, and the halfwords at SP+0x24 and SP+0x2C are read back as
                    // corrections.
                    c.A2 = c.SP + 0x10;
                    c.A3 = 0;
                    // S0 has already moved past the first halfword, so this reads the second value
                    // of the pair. The add at 80 or 84 makes each step consume 4 bytes.
                    c.A1 = mem.ReadU16(c.S0);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A1 = c.S4 + c.A1;
                    c.S4 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    // RA is loaded with a return address before the dispatched call, as a real
                    // jump-and-link would do.
                    c.RA = 0x801A2298;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32(c.SP + 0x10);
                    c.V0 = c.V1 & 0x2;
                    // Flag bit 0x2 clear means no hit, and the loop simply advances.
                    if (c.V0 == 0)
                    {
                        c.S0 = c.S0 + 0x2;
                    }
                    else
                    {
                        c.S0 = c.S0 + 0x2;
                        c.V0 = c.V1 & 0x8000;
                        // A hit that also has bit 0x8000 set is ignored on the first step only (S2
                        // low half zero). For example, flags 0x8002 with S2 = 0 jump straight to
                        // the counter update and the walk continues.
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S2 << 16;
                        }
                        else
                        {
                            c.V0 = c.S2 << 16;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S2 + 1;
                                goto _0x800D0E90;
                            }
                            c.V0 = c.S2 + 1;
                        }
                        // On an accepted hit, the buffer halfword for the current direction
                        // (SP+0x2C when moving by addition, SP+0x24 otherwise) is added to the
                        // entity's halfword at +0x2 with 16-bit wraparound, and the loop ends.
                        if ((int)c.S3 < 0)
                        {
                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                            c.A0 = mem.ReadU16(c.SP + 0x2C);

                        }
                        else
                        {
                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                            c.A0 = mem.ReadU16(c.SP + 0x24);
                        }
                        c.V1 = mem.ReadU16(c.V0 + 0x2);
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.V0 + 0x2, (ushort)c.V1);
                        break;
                    }
                    // S2 counts steps and is compared, sign-extended, against the saved count S5.
                    // With a count of 3, the loop runs for S2 = 0, 1 and 2 and stops when S2
                    // reaches 3.
                    c.V0 = c.S2 + 1;
                    _0x800D0E90:
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);

                } while (c.V0 != 0);
            }
        }
        // Registers are reloaded from the same slots they were saved to, so the save and restore
        // offsets must stay paired.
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
    /// Tests the box around the record at A0 against the structure at 0x800733D8, using half-sizes
    /// A1 and A2 widened by the probe's output, and pushes that structure out on the sides allowed
    /// by the mask in A3. It returns 0 when nothing is pushed, 1 for a horizontal push, and 4, 2 or
    /// 0 for the vertical pushes depending on the low two bits of the word at 0x80072F2C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_chi(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 0x58;
        mem.WriteU32(c.SP + 0x4C, c.S5);
        c.S5 = c.A1;
        mem.WriteU32(c.SP + 0x44, c.S3);
        c.S3 = c.A2;
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x48, c.S4);
        c.S4 = 0x80070000;
        c.S4 = c.S4 + 0x33D8;
        mem.WriteU32(c.SP + 0x54, c.RA);
        mem.WriteU32(c.SP + 0x50, c.S6);
        mem.WriteU32(c.SP + 0x3C, c.S1);
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = mem.ReadU16(c.A0 + 0x2);
        c.T0 = mem.ReadU16(c.A0 + 0x6);
        c.S6 = 0x80070000;
        c.S6 = mem.ReadU32(c.S6 + 0x2F2C);
        // Adding 0x20 and comparing unsigned accepts only signed 16-bit values from -0x20 to
        // 0x120. For example, 0xFFF0 (-16) becomes 0x10, which passes. The check at 169 likewise
        // keeps +0x6 between -0x180 and 0x180.
        c.V0 = c.S0 + 0x20;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)(c.V0 < 0x141 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.S2 = c.A3;
        }
        else
        {
            c.S2 = c.A3;
            c.V0 = c.T0 + 0x180;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (uint)(c.V0 < 0x301 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0;
                goto _0x800D1070;
            }
            // The offsets are taken from the structure's halfwords at +0x6 (0x800733DE) and +0x2
            // (0x800733DA). A nonzero halfword at A0+0x14 makes the record's +0x10 offset count in
            // the opposite direction.
            c.V0 = 0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x33DE);
            c.V0 = c.V0 - c.T0;
            c.T0 = c.V0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x33DA);
            c.V1 = mem.ReadU16(c.A0 + 0x14);
            if (c.V1 == 0) {
                c.A1 = c.V0 - c.S0;
            } else {
                c.A1 = c.V0 - c.S0;
                c.V0 = mem.ReadU16(c.A0 + 0x10);
                c.S0 = c.V0 + c.A1;
                goto _0x800D0F4C;
            }
            c.V0 = mem.ReadU16(c.A0 + 0x10);
            c.S0 = c.A1 - c.V0;
            _0x800D0F4C:
            c.V0 = mem.ReadU16(c.A0 + 0x12);
            c.S1 = c.T0 - c.V0;
            // The routine from 0x80040000 - 0x3798 fills the buffer at SP+0x10. Its halfwords at
            // +0x24 and +0x28 enlarge the horizontal and vertical half-sizes.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3798);
            c.A0 = c.SP + 0x10;
            c.RA = 0x801A2410;
            Dispatcher.Call(c, m, c.V0);
            // T2 records which side the offsets lie on. Bit 0 is set when the horizontal offset is
            // positive as a signed 16-bit value, and bit 1 when the vertical one is.
            c.V0 = c.S0 << 16;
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
                c.T2 = c.A0 | 0x2;
            }
            // Adding the half-size turns each offset into a position inside a span of twice that
            // size. The unsigned compare rejects both overshoot and negatives, which wrap to large
            // values. With A1 = 8 (span 16), an offset of -3 gives 5 and overlaps, while -10 gives
            // 0xFFFE and misses.
            c.T1 = c.S0 + c.A1;
            c.S0 = c.T1;
            c.A3 = c.S1 + c.A2;
            c.T0 = c.A3;
            c.S5 = c.A1 << 1;
            c.V0 = c.S0 & 0xFFFF;
            c.A0 = c.S5 & 0xFFFF;
            c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
            if (c.V0 != 0) {
                c.S3 = c.A2 << 1;
            } else {
                c.S3 = c.A2 << 1;
                c.V1 = c.T0 & 0xFFFF;
                c.V0 = c.S3 & 0xFFFF;
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0;
                    goto _0x800D1070;
                }
                c.V0 = 0;
                c.V0 = c.T1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0) {
                    // A horizontal position exactly on either edge of the span skips both vertical
                    // pushes.
                    if (c.V0 == c.A0) {
                        c.V0 = c.S2 & 0x4;
                    } else {
                        c.V0 = c.S2 & 0x4;
                        // The first vertical push needs mask bit 0x4, T2 not equal to 2, a
                        // non-negative word at +0xC of the structure, and a vertical depth below
                        // 8.
                        if (c.V0 == 0) {
                            c.V1 = c.T2 & 0xFFFF;
                        } else {
                            c.V1 = c.T2 & 0xFFFF;
                            c.V0 = 2;
                            if (c.V1 == c.V0) {
                                c.V0 = c.S2 & 0x2;
                                goto _0x800D0FE0;
                            }
                            c.V0 = c.S2 & 0x2;
                            // A negative word at +0xC of the structure rules out the first
                            // vertical push.
                            c.V0 = mem.ReadU32(c.S4 + 0xC);
                            if ((int)c.V0 < 0) {
                                c.V0 = c.A3 << 16;
                            } else {
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)((int)c.V0 < 0x8 ? 1 : 0);
                                if (c.V0 == 0) {
                                    c.V0 = c.S6 & 0x3;
                                } else {
                                    // The depth A3 is subtracted from both the structure's +0x6
                                    // halfword and the halfword at 0x8009748E, and 0x41 is ORed
                                    // into the word at 0x80072F20.
                                    c.V0 = c.S6 & 0x3;
                                    c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                                    c.V0 = c.V0 << 2;
                                    c.A1 = 0x80090000;
                                    c.A1 = c.A1 + 0x748E;
                                    c.V1 = mem.ReadU16(c.S4 + 0x6);
                                    c.A2 = 0x80070000;
                                    c.A2 = c.A2 + 0x2F20;
                                    c.V1 = c.V1 - c.A3;
                                    mem.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                                    c.V1 = mem.ReadU16(c.A1);
                                    c.A0 = mem.ReadU32(c.A2);
                                    c.V1 = c.V1 - c.A3;
                                    c.A0 = c.A0 | 0x41;
                                    goto _0x800D1058;
                                }
                            }
                        }
                        c.V0 = c.S2 & 0x2;
                        _0x800D0FE0:
                        if (c.V0 == 0) {
                            c.V0 = c.T2 & 0x2;
                        } else {
                            c.V0 = c.T2 & 0x2;
                            if (c.V0 == 0) {
                                c.V0 = c.T0 << 16;
                                goto _0x800D100C;
                            }
                            c.V0 = c.T0 << 16;
                            c.V0 = mem.ReadU32(c.S4 + 0xC);
                            if ((int)c.V0 <= 0) {
                                c.A3 = c.S3 - c.T0;
                            } else {
                                c.A3 = c.S3 - c.T0;
                                // The second vertical push needs mask bit 0x2 and T2 bit 1. A
                                // positive word at +0xC additionally requires mask bit 0x10, and
                                // the remaining depth must be below 0x10.
                                c.V0 = c.S2 & 0x10;
                                if (c.V0 == 0) {
                                    c.V0 = c.T0 << 16;
                                    goto _0x800D100C;
                                }
                                c.V0 = c.T0 << 16;
                            }
                            c.V0 = c.A3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.T0 = c.A3;
                            } else {
                                c.T0 = c.A3;
                                c.V0 = c.S6 & 0x3;
                                c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                                c.V0 = c.V0 << 1;
                                c.A1 = 0x80090000;
                                c.A1 = c.A1 + 0x748E;
                                c.V1 = mem.ReadU16(c.S4 + 0x6);
                                c.A2 = 0x80070000;
                                c.A2 = c.A2 + 0x2F20;
                                // This push is the mirror of the one at 262: the depth is added
                                // instead, and the flag ORed in is 0x42.
                                c.V1 = c.A3 + c.V1;
                                mem.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                                c.V1 = mem.ReadU16(c.A1);
                                c.A0 = mem.ReadU32(c.A2);
                                c.V1 = c.A3 + c.V1;
                                c.A0 = c.A0 | 0x42;
                                goto _0x800D1058;
                            }
                        }
                    }
                }
                c.V0 = c.T0 << 16;
                _0x800D100C:
                c.V1 = (uint)((int)c.V0 >> 16);
                // A vertical position on either edge of the span, or mask bit 0x1 clear, ends the
                // routine with 0.
                if (c.V1 == 0) {
                    c.V0 = c.S3 & 0xFFFF;
                    goto _0x800D1068;
                }
                c.V0 = c.S3 & 0xFFFF;
                if (c.V1 == c.V0) {
                    c.V0 = c.S2 & 0x1;
                    goto _0x800D1068;
                }
                c.V0 = c.S2 & 0x1;
                if (c.V0 == 0) {
                    c.V0 = c.T2 & 0x1;
                    goto _0x800D1068;
                }
                c.V0 = c.T2 & 0x1;
                if (c.V0 == 0) {
                    // When the horizontal offset is positive, the push distance is measured from
                    // the far edge: span minus position.
                    c.A1 = c.S5 - c.S0;
                } else {
                    c.A1 = c.S5 - c.S0;
                    c.V0 = c.S2 & 0x8;
                    if (c.V0 == 0) {
                        c.S0 = c.A1;
                    } else {
                        c.S0 = c.A1;
                        // With mask bit 0x8, distances of 3 or more are clamped to 2. An overlap
                        // of 5 therefore moves the structure by 2.
                        c.V0 = c.A1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 0x3 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 0x1;
                            goto _0x800D10B8;
                        }
                        c.V0 = 0x1;
                        c.S0 = 0x2;
                    }
                    c.V0 = 0x1;
                    _0x800D10B8:
                    c.A1 = 0x80090000;
                    c.A1 = c.A1 + 0x748A;
                    c.V1 = mem.ReadU16(c.S4 + 0x2);
                    c.A2 = 0x80070000;
                    c.A2 = c.A2 + 0x2F20;
                    // A positive-side push adds the distance to the structure's +0x2 halfword and
                    // to the halfword at 0x8009748A, and ORs in 0x48.
                    c.V1 = c.S0 + c.V1;
                    mem.WriteU16(c.S4 + 0x2, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.A1);
                    c.A0 = mem.ReadU32(c.A2);
                    c.V1 = c.S0 + c.V1;
                    c.A0 = c.A0 | 0x48;
                    goto _0x800D1058;
                }
                c.V0 = c.S2 & 0x8;
                if (c.V0 == 0) {
                    c.V0 = c.S0 << 16;
                } else {
                    c.V0 = c.S0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 0x3 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 0x1;
                        goto _0x800D10F8;
                    }
                    c.V0 = 0x1;
                    c.S0 = 0x2;
                }
                c.V0 = 0x1;
                _0x800D10F8:
                c.A1 = 0x80090000;
                c.A1 = c.A1 + 0x748A;
                c.V1 = mem.ReadU16(c.S4 + 0x2);
                c.A2 = 0x80070000;
                c.A2 = c.A2 + 0x2F20;
                // A negative-side push subtracts the distance from the same two halfwords and ORs
                // in 0x44.
                c.V1 = c.V1 - c.S0;
                mem.WriteU16(c.S4 + 0x2, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.A1);
                c.A0 = mem.ReadU32(c.A2);
                c.V1 = c.V1 - c.S0;
                c.A0 = c.A0 | 0x44;
            // All push paths share these final stores. A1/V1 carry the second halfword's address
            // and value, A2/A0 carry the flag word's address and value, and V0 already holds the
            // return code.
            _0x800D1058:
                mem.WriteU16(c.A1, (ushort)c.V1);
                mem.WriteU32(c.A2, c.A0);
                goto _0x800D1070;
            }
        }
        _0x800D1068:
        c.V0 = 0;
        _0x800D1070:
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
    /// Marks the entity at A0 so it does not respawn. If bit 0x2 of the byte at 0x8009796E is
    /// clear, the entity is destroyed; otherwise it is converted in place using the low 12 bits of
    /// its +0x30 halfword.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_chi(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801A2698;
        PreventEntityFromRespawning_chi(c, m);
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU8(c.V0 + 0x796E);
        c.V0 = c.V0 & 0x2;
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
            c.RA = 0x801A26B8;
            DestroyEntity_chi(c, m);
        }
        else
        {
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            c.A0 = c.V0 & 0xFFF;
            c.V0 = c.A0;
            c.V1 = c.V0;
            // Values below 0x80 store 3 at +0x26, the word 0x801A2CAC at +0x28, clear +0x50 and
            // +0x52, and keep the value. Larger values store 0xA and 0x801A36C0 and keep the value
            // minus 0x80. For example, 0x1085 masks to 0x85 and stores 5.
            c.V0 = (uint)(c.V1 < 0x80 ? 1 : 0);
            if (c.V0 == 0) {
                mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
            } else {
                mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                c.V0 = 0x3;
                mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 0x801A0000;
                c.V0 = c.V0 + 0x2CAC;
                mem.WriteU32(c.S0 + 0x28, c.V0);
                mem.WriteU16(c.S0 + 0x52, (ushort)0);
                mem.WriteU16(c.S0 + 0x50, (ushort)0);
                goto _0x800D11A4;
            }
            c.V1 = c.A0 - 0x80;
            c.V0 = 0xA;
            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 0x801A0000;
            c.V0 = c.V0 + 0x36C0;
            mem.WriteU32(c.S0 + 0x28, c.V0);
            _0x800D11A4:
            c.V0 = 0x10;
            mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
            mem.WriteU8(c.S0 + 0x6D, (byte)c.V0);
            mem.WriteU16(c.S0 + 0x2C, (ushort)0);
        }
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Takes no arguments and builds no frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall_chi(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.V0 = mem.ReadU32(c.A0 + 0xC);
        // While the entity's word at +0xC is non-negative, the signed step at +0x88 is added to
        // the word at +0x84, and the sum is copied to +0x8. Reaching exactly 0x10000 or 0xFFFF0000
        // negates the step, so a step of 0x1000 from 0xF000 hits 0x10000 and turns to -0x1000.
        if ((int)c.V0 >= 0) {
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
                    goto _0x800D1224;
                }
            }
            c.V0 = mem.ReadU16(c.A0 + 0x88);
            c.V0 = 0 - c.V0;
            mem.WriteU16(c.A0 + 0x88, (ushort)c.V0);
            _0x800D1224:
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        }
        c.V1 = mem.ReadU32(c.A0 + 0xC);
        // The word at +0xC grows by 0x2000 only while it is below 0x4000. For example, 0x3000
        // becomes 0x5000, while 0x4000 stays unchanged.
        c.V0 = (uint)((int)c.V1 < 0x4000 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 + 0x2000;
            return;
        }
        c.V0 = c.V1 + 0x2000;
        mem.WriteU32(c.A0 + 0xC, c.V0);
    }

    /// <summary>
    /// Probes 7 units above the current entity when its word at +0x8 is negative, then 7 units
    /// below, using the same routine as the field walk. Bits 0x1 and 0x4 of the result flags count
    /// as contact.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall2_chi(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        c.SP -= 0x40;
        mem.WriteU32(c.SP + 0x3C, c.RA);
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.V0 = mem.ReadU32(c.V1 + 0x8);
        if ((int)c.V0 >= 0) {
            c.S0 = c.A0;
        } else {
            c.S0 = c.A0;
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.V1 + 0x2);
            c.A1 = (uint)(short)mem.ReadU16(c.V1 + 0x6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 - 7;
            c.RA = 0x801A2808;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            // Contact above zeroes the entity's word at +0xC.
            c.V0 = c.V0 & 0x5;
            if (c.V0 == 0) {
                c.A2 = c.SP + 0x10;
                goto _0x800D12D0;
            }
            c.A2 = c.SP + 0x10;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
            mem.WriteU32(c.V0 + 0xC, 0u);
        }
        c.A2 = c.SP + 0x10;
        _0x800D12D0:
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        c.A3 = 0;
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        c.A1 = c.A1 + 7;
        c.RA = 0x801A2858;
        Dispatcher.Call(c, m, c.V0);
        // A nonzero low half of A0 selects MoveEntity_chi followed by FallEntity_chi when there is
        // no contact below. A zero low half selects MoveEntity_chi followed by PrizeDropFall_chi,
        // and does nothing on contact.
        c.V0 = c.S0 & 0xFFFF;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x5;
            if (c.V0 == 0) {
                c.RA = 0x801A2880;
                MoveEntity_chi(c, m);
                c.RA = 0x801A2888;
                FallEntity_chi(c, m);
            } else {
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C48);
                // On contact below, both words at +0x8 and +0xC are cleared. Bit 0x4 then adds
                // 0x2000 to the word at +0x4; otherwise the buffer halfword at SP+0x28 is added to
                // +0x6.
                mem.WriteU32(c.A0 + 0x8, 0u);
                mem.WriteU32(c.A0 + 0xC, 0u);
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
        } else {
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x5;
            if (c.V0 == 0) {
                c.RA = 0x801A2900;
                MoveEntity_chi(c, m);
                c.RA = 0x801A2908;
                PrizeDropFall_chi(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x40;
    }

    /// <summary>
    /// Calls the routine at 0x80040000 - 0x3824 with 0x67A, adds the signed byte at 0x80181250 +
    /// index to the word at 0x80097BA8, clamps it to the word at 0x80097BAC, and destroys the
    /// current entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeart_chi(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.A0 = 0x67A;
        c.RA = 0x801A293C;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 0x80090000;
        c.A1 = c.A1 + 0x7BA8;
        c.S0 = c.S0 & 0xFFFF;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = (uint)(sbyte)mem.ReadU8(c.At + 0x1250);
        c.V1 = mem.ReadU32(c.A1);
        c.A0 = 0x80090000;
        c.A0 = mem.ReadU32(c.A0 + 0x7BAC);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.A1, c.V0);
        // The sum is stored before the signed compare, so a value over the limit is briefly
        // written and then replaced. For example, 98 + 5 with a limit of 100 ends at 100.
        c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            mem.WriteU32(c.A1, c.A0);
        }
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801A2988;
        DestroyEntity_chi(c, m);
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// The index in A0 minus 2 selects 4-byte entries, so index 2 reads the first entry and index 3
    /// the entry at offset 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectGold_chi(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x6A9;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.RA = 0x801A29C0;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = c.S0 - 2;
        c.A1 = 0xF0000;
        c.A0 = 0x80090000;
        c.A0 = c.A0 + 0x7BF0;
        c.S0 = c.S0 & 0xFFFF;
        c.S1 = c.S0 << 2;
        c.V0 = mem.ReadU32(c.A0);
        c.At = 0x80180000;
        c.At = c.At + c.S1;
        c.V1 = mem.ReadU32(c.At + 0x11C0);
        // 0xF0000 | 0x423F = 0xF423F (999999), the cap applied to the word at 0x80097BF0 after the
        // table amount is added.
        c.A1 = c.A1 | 0x423F;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.A0, c.V0);
        c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            mem.WriteU32(c.A0, c.A1);
        }
        c.S0 = 0x80090000;
        c.S0 = c.S0 + 0x7410;
        c.V0 = mem.ReadU32(c.S0);
        // If the word at 0x80097410 is nonzero, the routine at 0x80040000 - 0x384C is called with
        // the word at 0x80097414, and the word at 0x80097410 is then cleared.
        if (c.V0 != 0) {
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU32(c.A0 + 0x7414);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x384C);
            c.RA = 0x801A2A38;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S0, 0u);
        }
        c.At = 0x80180000;
        c.At = c.At + c.S1;
        // The word from the table at 0x80181198, indexed the same way, is passed to
        // BottomCornerText_chi with A1 = 1.
        c.A0 = mem.ReadU32(c.At + 0x1198);
        c.A1 = 0x1;
        c.RA = 0x801A2A50;
        BottomCornerText_chi(c, m);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801A2A60;
        DestroyEntity_chi(c, m);
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }
}
