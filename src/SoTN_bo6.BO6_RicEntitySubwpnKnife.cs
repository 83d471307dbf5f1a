/*
 * Runs one frame of a projectile entity's state machine, and provides two small helpers that
 * reflect a halfword on another entity. BO6_RicEntitySubwpnKnife takes the entity pointer in A0,
 * keeps it in S2, and branches on the step halfword at +0x2C. Step 0 reserves a linked pair of
 * 0x34-byte records and launches the entity. Step 1 moves it one pixel at a time while probing for
 * collision, and step 2 spins and fades it under gravity. Step 3 waits out a short timer. The
 * record index at +0x64 and the frame counter at +0x7C carry state from step to step, and
 * BO6_ReboundStoneBounce1 and BO6_ReboundStoneBounce2 both act on the entity whose pointer is
 * stored at 0x8006C3B8.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo6 {
    /// <summary>
    /// Saves the callee-saved registers in a 0x60-byte frame and restores them on exit. The two C#
    /// flags postpone the shared exits so that each step only decides whether to advance or
    /// destroy. When advanceStep is set, V0 must hold a function address and A0 its argument by the
    /// time the tail runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicEntitySubwpnKnife(CpuContext c, IMemory m) {
        PSMemory physmem = (PSMemory)m;
        bool advanceStep = false;
        bool destroy = false;
        // S2 is stored before anything else because the next line overwrites it with the entity
        // pointer, which every later access uses as its base.
        c.SP -= 0x60;
        physmem.WriteU32(c.SP + 0x40, c.S2);
        c.S2 = c.A0;
        physmem.WriteU32(c.SP + 0x5C, c.RA);
        physmem.WriteU32(c.SP + 0x58, c.FP);
        physmem.WriteU32(c.SP + 0x54, c.S7);
        physmem.WriteU32(c.SP + 0x50, c.S6);
        physmem.WriteU32(c.SP + 0x4C, c.S5);
        physmem.WriteU32(c.SP + 0x48, c.S4);
        physmem.WriteU32(c.SP + 0x44, c.S3);
        physmem.WriteU32(c.SP + 0x3C, c.S1);
        physmem.WriteU32(c.SP + 0x38, c.S0);
        // The step halfword picks the branch: 1 is tested first, then values below 2 (in practice
        // 0), then 2 and 3. Any higher step does nothing this frame.
        c.V1 = physmem.ReadU16(c.S2 + 0X2C);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = ((int) (c.V1) < (int) (2)) ? 1u : 0u;
            // The +0x7C counter is incremented on both paths, so in step 1 it counts the frames
            // spent in flight. The S1 choice below gives +8 for a positive X velocity at +0x8 and
            // -8 for a negative one.
            c.V0 = physmem.ReadU16(c.S2 + 0X7C);
            c.A0 = physmem.ReadU32(c.S2 + 0X8);
            c.V0++;
            if ((int) (c.A0) <= (int) (0)) {
                physmem.WriteU16(c.S2 + 0X7C, (ushort)c.V0);
            } else {
                physmem.WriteU16(c.S2 + 0X7C, (ushort)c.V0);
                c.S1 = 8;
            }
            if ((int) (c.A0) < (int) (0)) {
                c.S1 = 0xFFFFFFF8;
            }
            c.V0 = physmem.ReadU8(c.S2 + 0X48);
            // V1 still holds 1 here. When byte +0x48 is 1, the collision probe is skipped and the
            // entity jumps straight to step 3 with a 4-frame timer.
            if (c.V0 == c.V1) {
                c.S0 = 0;
                c.V0 = 0x4;
                physmem.WriteU16(c.S2 + 0X7C, (ushort)c.V0);
                c.V0 = 0x3;
                physmem.WriteU16(c.S2 + 0X2C, (ushort)c.V0);
                physmem.WriteU16(c.S2 + 0X3C, (ushort)0);
            } else {
                c.S0 = 0;
                // S4 becomes 0x8003C7BC, a slot holding the probe function's address. S4+0x20 is
                // read again after a hit to get the step-advance callback.
                c.S4 = 0x80040000;
                c.S4 -= 0X3844;
                // S3 is S1 sign-extended from 16 bits and is added to the X coordinate, so each
                // probe samples 8 pixels ahead of the entity in its direction of travel.
                c.V0 = c.S1 << 16;
                c.S3 = (uint) ((int) (c.V0) >> 16);
                bool hit = false;
                // Runs at most 8 times and moves the integer X halfword at +0x2 by one pixel per
                // pass. With a zero X velocity the position does not change, but the probe still
                // runs.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = physmem.ReadU32(c.S2 + 0X8);
                    if ((int) (c.V0) > (int) (0)) {
                        c.V0 = physmem.ReadU16(c.S2 + 0X2);
                        c.V0++;
                        physmem.WriteU16(c.S2 + 0X2, (ushort)c.V0);
                        c.V0 = physmem.ReadU32(c.S2 + 0X8);
                    }
                    if ((int) (c.V0) >= (int) (0)) {
                        c.A2 = c.SP + 0X10;
                    } else {
                        c.A2 = c.SP + 0X10;
                        c.V0 = physmem.ReadU16(c.S2 + 0X2);
                        c.V0--;
                        physmem.WriteU16(c.S2 + 0X2, (ushort)c.V0);
                    }
                    c.A3 = 0x0;
                    // Probe arguments: A0 is the look-ahead X, A1 is the Y halfword at +0x6, A2
                    // points at the result buffer at SP+0x10, and A3 is 0.
                    c.A0 = (uint)(short)(physmem.ReadU16(c.S2 + 0X2));
                    c.A1 = (uint)(short)(physmem.ReadU16(c.S2 + 0X6));
                    c.V0 = physmem.ReadU32(c.S4);
                    c.A0 += c.S3;
                    c.RA = 0x801C6060;
                    Dispatcher.Call(c, m, c.V0);
                    // A hit is either byte +0x48 equal to 2 after the call, or nonzero low two
                    // bits in the first result word. S0 counts only the passes that did not end in
                    // the +0x48 case.
                    c.V1 = physmem.ReadU8(c.S2 + 0X48);
                    c.V0 = 0x2;
                    if (c.V1 == c.V0) {
                        c.A3 = 0xFFFD0000;
                        hit = true;
                    } else { 
                        c.A3 = 0xFFFD0000;
                        c.V0 = physmem.ReadU32(c.SP + 0X10);
                        c.V0 &= 3;
                        if (c.V0 == 0) {
                            c.S0++;
                        } else {
                            c.S0++;
                            hit = true;
                        }
                    }
                    if (hit) {
                        break;
                    }
                    // After 8 clean passes the loop ends with A1 = 0xC, which the no-hit branch
                    // uses as the trail's half-width.
                    c.V0 = ((int) (c.S0) < (int) (8)) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.A1 = 0xC;
                    } else {
                        c.A1 = 0xC;
                        break;
                    }
                }
                if (hit) {
                    // The new Y velocity is 0xFFFD8000, which is -2.5 in 16.16 fixed point. The
                    // counter is reset to 0x40 to time step 2.
                    c.A3 |= 0x8000;
                    c.A0 = c.S2;
                    c.A1 = 0x00020000;
                    c.A1 |= 0x2A;
                    c.V1 = physmem.ReadU32(c.S2 + 0X8);
                    c.V0 = 0x40;
                    physmem.WriteU16(c.S2 + 0X7C, (ushort)c.V0);
                    c.V0 = physmem.ReadU16(c.S2 + 0X2);
                    c.A2 = 0x0;
                    physmem.WriteU32(c.S2 + 0XC, c.A3);
                    physmem.WriteU16(c.S2 + 0X3C, (ushort)0);
                    // Reverses X velocity and cuts it to one eighth, rounding toward minus
                    // infinity. For example, 0x60000 becomes 0xC000 and then -0xC000, which is
                    // -0.75 pixels per frame.
                    c.V1 = (uint) ((int) (c.V1) >> 3);
                    c.V1 = 0 - c.V1;
                    // X is moved by S1 only for the call to 0x801BBDC0 (A0 = entity, A1 = 0x2002A,
                    // A2 = 0) and then moved back, so the stored position does not include the
                    // offset.
                    c.V0 = c.S1 + c.V0;
                    physmem.WriteU32(c.S2 + 0X8, c.V1);
                    physmem.WriteU16(c.S2 + 0X2, (ushort)c.V0);
                    c.RA = 0x801C60C8;
                    Dispatcher.Call(c, m, 0x801BBDC0);
                    c.V0 = physmem.ReadU16(c.S2 + 0X2);
                    c.V0 -= c.S1;
                    physmem.WriteU16(c.S2 + 0X2, (ushort)c.V0);
                    // Loads the callback from 0x8003C7DC with argument 0x6A4. The shared tail
                    // calls it and then moves the step from 1 to 2.
                    c.V0 = physmem.ReadU32(c.S4 + 0X20);
                    c.A0 = 0x6A4;
                    advanceStep = true;
                } else {
                    // No hit: the corner coordinates are rebuilt from the integer X (S4) and Y
                    // (S5).
                    c.S4 = physmem.ReadU16(c.S2 + 0X2);
                    c.V0 = physmem.ReadU16(c.S2 + 0X14);
                    c.S5 = physmem.ReadU16(c.S2 + 0X6);
                    // A1 is the half-width from the loop exit. When the halfword at +0x14 is
                    // nonzero, both A1 and A2 are negated, which mirrors the shape.
                    if (c.V0 == 0) {
                        c.A2 = 0x8;
                    } else { 
                        c.A2 = 0x8;
                        c.A1 = 0xFFFFFFF4;
                        c.A2 = 0xFFFFFFF8;
                    }
                    c.V1 = physmem.ReadU32(c.S2 + 0X64);
                    c.A0 = c.S4 + c.A1;
                    // Computes index*0x34 by shifts and adds (3, 12, 13, 52). For example, index 2
                    // gives 0x68 bytes past the table base 0x80086FEC.
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V1 = 0x80080000;
                    c.V1 += 0X6FEC;
                    c.S1 = c.V0 + c.V1;
                    // The first record's corners are X-A1 / X+A1 and Y-4 / Y+4. Offsets 0x8, 0xA,
                    // 0x14, 0x16, 0x20, 0x22, 0x2C and 0x2E hold the four x,y pairs.
                    c.V0 = c.S5 - 0x4;
                    physmem.WriteU16(c.S1 + 0XA, (ushort)c.V0);
                    physmem.WriteU16(c.S1 + 0X16, (ushort)c.V0);
                    c.V0 = 0x80040000;
                    c.V0 = physmem.ReadU32(c.V0 - 0X373C);
                    c.V1 = c.S4 - c.A1;
                    physmem.WriteU16(c.S1 + 0X8, (ushort)c.V1);
                    physmem.WriteU16(c.S1 + 0X20, (ushort)c.V1);
                    c.V1 = c.S5 + 0x4;
                    physmem.WriteU16(c.S1 + 0X14, (ushort)c.A0);
                    physmem.WriteU16(c.S1 + 0X2C, (ushort)c.A0);
                    c.A0 = c.S5 - 0x1;
                    physmem.WriteU16(c.S1 + 0X22, (ushort)c.V1);
                    physmem.WriteU16(c.S1 + 0X2E, (ushort)c.V1);
                    c.V1 = physmem.ReadU16(c.S1 + 0X32);
                    // Sets +0xE to 0x1AB or 0x1AC from bit 1 of the word at 0x8003C8C4, so the
                    // value alternates every two counts of that word.
                    c.V0 >>= 1;
                    c.V0 &= 0x1;
                    c.V0 += 0x1AB;
                    c.V1 &= 0xFFF7;
                    physmem.WriteU16(c.S1 + 0XE, (ushort)c.V0);
                    physmem.WriteU16(c.S1 + 0X32, (ushort)c.V1);
                    // The word at offset 0 of the first record points to the second record. That
                    // record gets a thin strip one pixel above Y.
                    c.S1 = physmem.ReadU32(c.S1);
                    c.V0 = c.S4 - c.A2;
                    physmem.WriteU16(c.S1 + 0X8, (ushort)c.V0);
                    physmem.WriteU16(c.S1 + 0XA, (ushort)c.A0);
                    // Halves the signed counter, rounding toward zero by adding its sign bit
                    // before the arithmetic shift. For example, -5 becomes -2 and 5 becomes 2.
                    c.V0 = physmem.ReadU16(c.S2 + 0X7C);
                    c.V0 <<= 16;
                    c.V1 = (uint) ((int) (c.V0) >> 16);
                    c.V0 >>= 31;
                    c.V1 += c.V0;
                    c.V1 = (uint) ((int) (c.V1) >> 1);
                    // Trail length grows with flight time: with A1 = 12 and a counter of 5, the
                    // far x is X - 12*2 = X-24.
                    long product = (long) (int) (c.A1) * (long) (int) (c.V1);
                    c.LO = (uint) product;
                    c.HI = (uint) (product >> 32);
                    c.V0 = physmem.ReadU16(c.S1 + 0X32);
                    physmem.WriteU16(c.S1 + 0X16, (ushort)c.A0);
                    c.A0 = c.V0 & 0xFFF7;
                    physmem.WriteU16(c.S1 + 0X32, (ushort)c.A0);
                    c.V0 = c.LO;
                    c.V0 = c.S4 - c.V0;
                    physmem.WriteU16(c.S1 + 0X14, (ushort)c.V0);
                    // Bit 3 of the second record's +0x32, cleared just above, is set again only
                    // when the step at +0x2C is no longer 1.
                    c.V1 = physmem.ReadU16(c.S2 + 0X2C);
                    c.V0 = 0x1;
                    if (c.V1 == c.V0) {
                        c.V0 = c.A0 | 0x8;
                    } else { 
                        c.V0 = c.A0 | 0x8;
                        physmem.WriteU16(c.S1 + 0X32, (ushort)c.V0);
                    }
                }
            }
        } else { 
            c.V0 = ((int) (c.V1) < (int) (2)) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    // Calls the allocator in the slot at 0x8003C7B8 with A0 = 4 and A1 = 2. The
                    // result is sign-extended from 16 bits, and -1 means nothing was available.
                    c.A0 = 0x4;
                    c.V0 = 0x80040000;
                    c.V0 = physmem.ReadU32(c.V0 - 0x3848);
                    c.A1 = 2;
                    c.RA = 0x801C5E4C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 <<= 16;
                    c.V0 = (uint) ((int) (c.V0) >> 16);
                    c.V1 = 0xFFFFFFFF;
                    if (c.V0 == c.V1) {
                        // The index is stored even when it is -1, and the entity is then destroyed
                        // without advancing the step.
                        physmem.WriteU32(c.S2 + 0x64, c.V0);
                        destroy = true;
                    } else {
                        physmem.WriteU32(c.S2 + 0x64, c.V0);
                        // Initial setup: +0x34 gets 0x08800000, bytes +0x46/+0x47 get 4/2, +0x10
                        // gets 4, +0x12 gets 0, and +0x14 is copied from the halfword at
                        // 0x800762EC.
                        c.V0 = 0x08800000;
                        physmem.WriteU32(c.S2 + 0x34, c.V0);
                        c.A0 = 0x80070000;
                        c.A0 = physmem.ReadU16(c.A0 + 0X62EC);
                        c.V1 = physmem.ReadU16(c.S2 + 0X30);
                        c.V0 = 0x4;
                        physmem.WriteU8(c.S2 + 0X46, (byte)c.V0);
                        c.V0 = 0x2;
                        physmem.WriteU8(c.S2 + 0X47, (byte)c.V0);
                        c.V0 = 0x4;
                        physmem.WriteU16(c.S2 + 0X10, (ushort)c.V0);
                        physmem.WriteU16(c.S2 + 0X12, (ushort)0);
                        c.V1 &= 0xFF00;
                        // When the high byte of +0x30 is zero, Y is simply raised by 9. Otherwise
                        // a table adds a varying offset.
                        if (c.V1 == 0) {
                            physmem.WriteU16(c.S2 + 0X14, (ushort)c.A0);
                            c.V0 = physmem.ReadU16(c.S2 + 0X6);
                            c.V0 -= 0x9;
                            physmem.WriteU16(c.S2 + 0X6, (ushort)c.V0);
                        } else {
                            physmem.WriteU16(c.S2 + 0X14, (ushort)c.A0);
                            // The low three bits of the counter at 0x801D10CC select one of eight
                            // halfwords at 0x801829C4. The counter is incremented, so successive
                            // launches cycle through the table.
                            c.V1 = 0x801D0000;
                            c.V1 = physmem.ReadU32(c.V1 + 0X10CC);
                            c.A0 = physmem.ReadU16(c.S2 + 0X6);
                            c.V0 = c.V1 & 7;
                            c.V0 <<= 1;
                            c.At = 0x80180000;
                            c.At += c.V0;
                            c.V0 = physmem.ReadU16(c.At + 0X29C4);
                            c.V1++;
                            c.At = 0x801D0000;
                            physmem.WriteU32(c.At + 0X10CC, c.V1);
                            c.A0 += c.V0;
                            physmem.WriteU16(c.S2 + 0X6, (ushort)c.A0);
                        }
                        // A0 keeps 0x80000 untouched until the BO6_RicSetSpeedX call below, which
                        // makes it that call's argument.
                        c.A0 = 0x80000;
                        c.V1 = physmem.ReadU32(c.S2 + 0X64);
                        c.A1 = 0x80070000;
                        c.A1 += 0X62FC;
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V1 = 0x80080000;
                        c.V1 += 0X6FEC;
                        // Same index*0x34 record address as in step 1. Both linked records get
                        // fixed byte and halfword values here, and +0x26 is set to the halfword at
                        // 0x800762FC plus 2.
                        c.S1 = c.V0 + c.V1;
                        c.V0 = 0x1C;
                        physmem.WriteU16(c.S1 + 0X1A, (ushort)c.V0);
                        c.V0 = 0x1AB;
                        physmem.WriteU16(c.S1 + 0XE, (ushort)c.V0);
                        c.V0 = 0x18;
                        physmem.WriteU8(c.S1 + 0X18, (byte)c.V0);
                        physmem.WriteU8(c.S1 + 0XC, (byte)c.V0);
                        physmem.WriteU8(c.S1 + 0X25, (byte)c.V0);
                        physmem.WriteU8(c.S1 + 0XD, (byte)c.V0);
                        c.V0 = 0x20;
                        physmem.WriteU8(c.S1 + 0X30, (byte)c.V0);
                        physmem.WriteU8(c.S1 + 0X24, (byte)c.V0);
                        physmem.WriteU8(c.S1 + 0X31, (byte)0);
                        physmem.WriteU8(c.S1 + 0X19, (byte)0);
                        c.V0 = physmem.ReadU16(c.A1);
                        c.V1 = 0xA;
                        physmem.WriteU16(c.S1 + 0X32, (ushort)c.V1);
                        c.V0 += 2;
                        physmem.WriteU16(c.S1 + 0X26, (ushort)c.V0);
                        // Switches to the second record through the link word at offset 0 and
                        // fills its fields the same way.
                        c.S1 = physmem.ReadU32(c.S1);
                        c.V0 = 0x2;
                        physmem.WriteU8(c.S1 + 0X7, (byte)c.V0);
                        c.V1 = physmem.ReadU16(c.A1);
                        c.V0 = 0x3B;
                        physmem.WriteU16(c.S1 + 0X32, (ushort)c.V0);
                        c.V0 = 0x7F;
                        physmem.WriteU8(c.S1 + 0X4, (byte)c.V0);
                        c.V0 = 0x3F;
                        physmem.WriteU8(c.S1 + 0X5, (byte)c.V0);
                        physmem.WriteU8(c.S1 + 0X6, (byte)0);
                        c.V1 += 2;
                        physmem.WriteU16(c.S1 + 0X26, (ushort)c.V1);
                        c.RA = 0x801C5F98;
                        BO6_RicSetSpeedX(c, m);
                        c.V0 = 0x80040000;
                        // The step-advance callback comes from 0x8003C7DC with argument 0x60C, and
                        // the tail moves the step from 0 to 1.
                        c.V0 = physmem.ReadU32(c.V0 - 0X3824);
                        c.A0 = 0x60C;
                        advanceStep = true;
                    }
                } else {
                    c.A0 = 0x4;
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    // The record offset is computed first. The timer at +0x7C is then decremented,
                    // and the entity is destroyed on the frame it reaches zero.
                    c.V1 = physmem.ReadU32(c.S2 + 0X64);
                    c.A0 = 0x80080000;
                    c.A0 += 0X6FEC;
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V1 = physmem.ReadU16(c.S2 + 0X7C);
                    c.V1--;
                    physmem.WriteU16(c.S2 + 0X7C, (ushort)c.V1);
                    c.V1 <<= 16;
                    c.V1 = (uint) ((int) (c.V1) >> 16);
                    if (c.V1 == 0) {
                        c.S1 = c.V0 + c.A0;
                        destroy = true;
                    } else { 
                        c.S1 = c.V0 + c.A0;
                        // On the frame the timer equals 0x20, all twelve bytes at 0x4-0x6,
                        // 0x10-0x12, 0x1C-0x1E and 0x28-0x2A are reset to 0x60, and 0x35 is ORed
                        // into +0x32.
                        c.V0 = 0x20;
                        if (c.V1 != c.V0) {
                            c.V0 = 0x60;
                        } else { 
                            c.V0 = 0x60;
                            c.V1 = physmem.ReadU16(c.S1 + 0X32);
                            physmem.WriteU8(c.S1 + 0X2A, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X29, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X28, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X1E, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X1D, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X1C, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X12, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X11, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X10, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X6, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X5, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X4, (byte)c.V0);
                            c.V1 |= 0x35;
                            physmem.WriteU16(c.S1 + 0X32, (ushort)c.V1);
                        }
                        // Adds velocity to position as 32-bit fixed-point words (+0x0 += +0x8,
                        // +0x4 += +0xC). The integer halves at +0x2/+0x6 are read for the corner
                        // math.
                        c.V0 = physmem.ReadU32(c.S2);
                        c.V1 = physmem.ReadU32(c.S2 + 0X8);
                        c.V0 += c.V1;
                        physmem.WriteU32(c.S2, c.V0);
                        c.V0 = physmem.ReadU32(c.S2 + 0X4);
                        c.V1 = physmem.ReadU32(c.S2 + 0XC);
                        c.S4 = physmem.ReadU16(c.S2 + 0X2);
                        c.V0 += c.V1;
                        physmem.WriteU32(c.S2 + 0X4, c.V0);
                        c.S5 = physmem.ReadU16(c.S2 + 0X6);
                        c.V0 = physmem.ReadU32(c.S2 + 0XC);
                        c.V1 = physmem.ReadU16(c.S2 + 0X14);
                        // Adds 0x2000 (1/8 pixel) per frame to Y velocity. Starting from the
                        // bounce's -0x28000, it reaches zero after 20 frames.
                        c.V0 += 0x2000;
                        // The angle at +0x1E turns by 0x80 per frame, one way or the other
                        // depending on +0x14. The four corner angle offsets are 0xD2, 0x800-0xD2,
                        // 0x800+0xD2 and -0xD2, assigned in a different order for each facing.
                        if (c.V1 != 0) {
                            physmem.WriteU32(c.S2 + 0XC, c.V0);
                            c.A1 = 0X72E;
                            c.S0 = 0XD2;
                            c.A0 = 0X8D2;
                            c.V0 = physmem.ReadU16(c.S2 + 0X1E);
                            c.V1 = 0xFFFFFF2E;
                            c.V0 += 0x80;
                        } else { 
                            physmem.WriteU32(c.S2 + 0XC, c.V0);
                            c.S0 = 0X72E;
                            c.A1 = 0XD2;
                            c.V1 = 0X8D2;
                            c.V0 = physmem.ReadU16(c.S2 + 0X1E);
                            c.A0 = 0xFFFFFF2E;
                            c.V0 -= 0x80;
                        }
                        // The stored angle is reread and added to each offset. S0, S6, S7 and FP
                        // then hold the four corner angles for the rcos/rsin calls.
                        physmem.WriteU16(c.S2 + 0X1E, (ushort)c.V0);
                        c.V0 = physmem.ReadU16(c.S2 + 0X1E);
                        c.S0 += c.V0;
                        c.S6 = c.A1 + c.V0;
                        c.S7 = c.V1 + c.V0;
                        c.FP = c.A0 + c.V0;
                        // Each angle is sign-extended from 16 bits before being passed in A0, so
                        // offsets that wrapped past 0x7FFF stay negative.
                        c.S0 <<= 16;
                        c.S0 = (uint) ((int) (c.S0) >> 16);
                        c.V1 = physmem.ReadU32(c.S2 + 0X64);
                        c.A0 = c.S0;
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V1 = 0x80080000;
                        c.V1 += 0X6FEC;
                        c.S1 = c.V0 + c.V1;
                        c.RA = 0x801C6350;
                        // The rcos result is multiplied by 3232 through shifts and adds (3, 24,
                        // 25, 100, 101, 3232) and shifted right by 20. For example, 4096 gives
                        // 13238272>>20 = 12 pixels.
                        SoTN_main.rcos(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V1 <<= 3;
                        c.V1 += c.V0;
                        c.V1 <<= 2;
                        c.V1 += c.V0;
                        c.V1 <<= 5;
                        c.S3 = (uint) ((int) (c.V1) >> 20);
                        c.A0 = c.S0;
                        c.RA = 0x801C6378;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V1 <<= 3;
                        c.V1 += c.V0;
                        c.V1 <<= 2;
                        c.V1 += c.V0;
                        c.V1 <<= 5;
                        // The sine term is negated before the shift and then subtracted from Y, so
                        // the corner's y is Y plus the scaled sine, with the shift rounding the
                        // negated value down.
                        c.V1 = 0 - c.V1;
                        c.V1 = (uint) ((int) (c.V1) >> 20);
                        // The next corner's angle is prepared in S0 before this corner's
                        // coordinates are written, because rcos and rsin both read it from A0.
                        c.S0 = c.S6 << 16;
                        c.S0 = (uint) ((int) (c.S0) >> 16);
                        c.A0 = c.S0;
                        c.V0 = c.S4 + c.S3;
                        physmem.WriteU16(c.S1 + 0X8, (ushort)c.V0);
                        c.V0 = c.S5 - c.V1;
                        physmem.WriteU16(c.S1 + 0XA, (ushort)c.V0);
                        c.RA = 0x801C63BC;
                        SoTN_main.rcos(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V1 <<= 3;
                        c.V1 += c.V0;
                        c.V1 <<= 2;
                        c.V1 += c.V0;
                        c.V1 <<= 5;
                        c.S3 = (uint) ((int) (c.V1) >> 20);
                        c.A0 = c.S0;
                        c.RA = 0x801C63E4;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V1 <<= 3;
                        c.V1 += c.V0;
                        c.V1 <<= 2;
                        c.V1 += c.V0;
                        c.V1 <<= 5;
                        c.V1 = 0 - c.V1;
                        c.V1 = (uint) ((int) (c.V1) >> 20);
                        c.S0 = c.S7 << 16;
                        c.S0 = (uint) ((int) (c.S0) >> 16);
                        c.A0 = c.S0;
                        c.V0 = c.S4 + c.S3;
                        physmem.WriteU16(c.S1 + 0X14, (ushort)c.V0);
                        c.V0 = c.S5 - c.V1;
                        physmem.WriteU16(c.S1 + 0X16, (ushort)c.V0);
                        c.RA = 0x801C6428;
                        SoTN_main.rcos(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V1 <<= 3;
                        c.V1 += c.V0;
                        c.V1 <<= 2;
                        c.V1 += c.V0;
                        c.V1 <<= 5;
                        c.S3 = (uint) ((int) (c.V1) >> 20);
                        c.A0 = c.S0;
                        c.RA = 0x801C6450;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V1 <<= 3;
                        c.V1 += c.V0;
                        c.V1 <<= 2;
                        c.V1 += c.V0;
                        c.V1 <<= 5;
                        c.V1 = 0 - c.V1;
                        c.V1 = (uint) ((int) (c.V1) >> 20);
                        c.S0 = c.FP << 16;
                        c.S0 = (uint) ((int) (c.S0) >> 16);
                        c.A0 = c.S0;
                        c.V0 = c.S4 + c.S3;
                        physmem.WriteU16(c.S1 + 0X20, (ushort)c.V0);
                        c.V0 = c.S5 - c.V1;
                        physmem.WriteU16(c.S1 + 0X22, (ushort)c.V0);
                        c.RA = 0x801C6494;
                        SoTN_main.rcos(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V1 <<= 3;
                        c.V1 += c.V0;
                        c.V1 <<= 2;
                        c.V1 += c.V0;
                        c.V1 <<= 5;
                        c.S3 = (uint) ((int) (c.V1) >> 20);
                        c.A0 = c.S0;
                        c.RA = 0x801C64BC;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V1 <<= 3;
                        c.V1 += c.V0;
                        c.V1 <<= 2;
                        c.V1 += c.V0;
                        c.V1 <<= 5;
                        c.V1 = 0 - c.V1;
                        c.V1 = (uint) ((int) (c.V1) >> 20);
                        c.V0 = c.S4 + c.S3;
                        physmem.WriteU16(c.S1 + 0X2C, (ushort)c.V0);
                        c.V0 = 0x80040000;
                        // Refreshes +0xE with the same alternation between 0x1AB and 0x1AC as in
                        // step 1.
                        c.V0 = physmem.ReadU32(c.V0 - 0X373C);
                        c.V1 = c.S5 - c.V1;
                        physmem.WriteU16(c.S1 + 0X2E, (ushort)c.V1);
                        c.V0 >>= 1;
                        c.V0 &= 0x1;
                        c.V0 += 0x1AB;
                        physmem.WriteU16(c.S1 + 0XE, (ushort)c.V0);
                        // Once the timer is 32 or less, the shade byte drops by 2 each frame
                        // (adding 0xFE wraps to -2) and is copied to all twelve bytes. From 0x60
                        // at timer 32 it reaches 0x20 by timer 1.
                        c.V0 = (uint)(short)physmem.ReadU16(c.S2 + 0X7C);
                        c.V0 = ((int) (c.V0) < (int) (0x21)) ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = physmem.ReadU8(c.S1 + 0X4);
                            c.V0 += 0xFE;
                            physmem.WriteU8(c.S1 + 0X4, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X2A, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X29, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X28, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X1E, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X1D, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X1C, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X12, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X11, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X10, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X6, (byte)c.V0);
                            physmem.WriteU8(c.S1 + 0X5, (byte)c.V0);
                        }
                        // Bit 3 of +0x32 is cleared on the first record and set on the linked
                        // second record.
                        c.V0 = physmem.ReadU16(c.S1 + 0X32);
                        c.V0 &= 0xFFF7;
                        physmem.WriteU16(c.S1 + 0X32, (ushort)c.V0);
                        c.S1 = physmem.ReadU32(c.S1);
                        c.V0 = physmem.ReadU16(c.S1 + 0X32);
                        c.V0 |= 0x8;
                        physmem.WriteU16(c.S1 + 0X32, (ushort)c.V0);
                    }
                } else {
                    c.V0 = 3;
                    // Step 3 only counts down. Only the low 16 bits of the timer are tested, so a
                    // value of 4 set in step 1 leads to destruction on the fourth frame.
                    if (c.V1 == c.V0) {
                        c.V0 = physmem.ReadU16(c.S2 + 0X7C);
                        c.V0--;
                        physmem.WriteU16(c.S2 + 0X7C, (ushort)c.V0);
                        c.V0 <<= 16;
                        if (c.V0 == 0) {
                            destroy = true;
                        }
                    }
                }
            }
        }
        // Shared exit for steps 0 and 1: calls the callback loaded into V0 with the argument in
        // A0, then increments the step halfword.
        if (advanceStep) {
            c.RA = 0x801C60E8;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = physmem.ReadU16(c.S2 + 0X2C);
            c.V0++;
            physmem.WriteU16(c.S2 + 0X2C, (ushort)c.V0);
        }
        // Passes the entity pointer to DestroyEntity_bo6 before the registers are restored.
        if (destroy) {
            c.A0 = c.S2;
            c.RA = 0x801C65A8;
            DestroyEntity_bo6(c, m);
        }
        // Restores the registers in the reverse layout of the prologue. The caller's S2 comes back
        // from SP+0x40, replacing the entity pointer.
        c.RA = physmem.ReadU32(c.SP + 0X5C);
        c.FP = physmem.ReadU32(c.SP + 0X58);
        c.S7 = physmem.ReadU32(c.SP + 0X54);
        c.S6 = physmem.ReadU32(c.SP + 0X50);
        c.S5 = physmem.ReadU32(c.SP + 0X4C);
        c.S4 = physmem.ReadU32(c.SP + 0X48);
        c.S3 = physmem.ReadU32(c.SP + 0X44);
        c.S2 = physmem.ReadU32(c.SP + 0X40);
        c.S1 = physmem.ReadU32(c.SP + 0X3C);
        c.S0 = physmem.ReadU32(c.SP + 0X38);
        c.SP += 0x60;
        return;
    }
    /// <summary>
    /// Reflects the +0x7C halfword of the entity pointed to by the word at 0x8006C3B8 about A0. It
    /// always writes the new value, but increments +0x80 and +0x82 only while +0x82 is zero, so
    /// repeated calls after the first only rewrite +0x7C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_ReboundStoneBounce1(CpuContext c, IMemory m) {
        PSMemory physmem = (PSMemory)m;
        c.A0 <<= 16;
        c.A1 = 0x80070000;
        c.A1 = physmem.ReadU32(c.A1 - 0X3C48);
        // Shifting left 16 and then arithmetic-right 15 sign-extends A0 and doubles it. The new
        // value is 2*A0 - old: for A0 = 0x400 and an old value of 0x300, the result is 0x500.
        c.A0 = (uint) ((int) (c.A0) >> 15);
        c.V0 = physmem.ReadU16(c.A1 + 0X7C);
        c.V1 = (uint) (short) physmem.ReadU16((c.A1 + 0X82));
        c.A0 -= c.V0;
        if (c.V1 != 0) {
            physmem.WriteU16(c.A1 + 0X7C, (ushort)c.A0);
            return;
        } else { 
            physmem.WriteU16(c.A1 + 0X7C, (ushort)c.A0);
            c.V0 = physmem.ReadU16(c.A1 + 0X80);
            c.V1 = physmem.ReadU16(c.A1 + 0X82);
            c.V0++;
            c.V1++;
            physmem.WriteU16(c.A1 + 0X80, (ushort)c.V0);
            physmem.WriteU16(c.A1 + 0X82, (ushort)c.V1);
        }
        return;
    }
    /// <summary>
    /// Same reflection as BO6_ReboundStoneBounce1, but when +0x82 is already nonzero it returns
    /// without writing anything. The write and the counter increments therefore happen together
    /// only while +0x82 is zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_ReboundStoneBounce2(CpuContext c, IMemory m) {
        PSMemory physmem = (PSMemory)m;
        c.A2 = 0x80070000;
        c.A2 = physmem.ReadU32(c.A2 - 0X3C48);
        c.V0 = (uint) (short) physmem.ReadU16((c.A2 + 0X82));
        if (c.V0 != 0) {
            // V1 receives A0 on both paths. In the zero case, the copy is doubled and
            // sign-extended into V0 before V1 is reused for the old +0x7C value.
            c.V1 = c.A0;
            return;
        } else { 
            c.V1 = c.A0;
            c.V0 = c.V1 << 16;
            c.V0 = (uint) ((int) (c.V0) >> 15);
            c.A0 = physmem.ReadU16(c.A2 + 0X80);
            c.A1 = physmem.ReadU16(c.A2 + 0X82);
            c.V1 = physmem.ReadU16(c.A2 + 0X7C);
            c.A0++;
            c.A1++;
            c.V0 -= c.V1;
            physmem.WriteU16(c.A2 + 0X7C, (ushort)c.V0);
            physmem.WriteU16(c.A2 + 0X80, (ushort)c.A0);
            physmem.WriteU16(c.A2 + 0X82, (ushort)c.A1);
            return;
        }
    }
}
