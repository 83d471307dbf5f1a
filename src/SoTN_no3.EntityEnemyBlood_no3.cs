/*
 * Runs one frame of an entity whose step is the halfword at entity+44. At step 0 it reserves a
 * slot through a function pointer, initializes the entity and fills twelve 52-byte records with
 * scattered positions and per-frame changes. At step 1 it counts down a 48-frame lifetime, may
 * move the entity and bump shared counters, then advances all twelve records. The slot index
 * stored at entity+100 at step 0 is what step 1 uses to find the same records. S0 to S4 and RA are
 * saved in a 40-byte stack frame and restored on every path.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no3 {
    // ------- FUNC -------

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityEnemyBlood_no3(CpuContext c, IMemory m) {
        var  r = (PSMemory)m;
        // Opens a 40-byte frame. The saved registers are read back from the same slots before SP
        // is restored at the end.
        c.SP = c.SP - 40;
        r.WriteU32(c.SP + 20, c.S1);
        // S1 holds the entity pointer from A0 for the whole call, because A0 is reused as an
        // argument register.
        c.S1 = c.A0;
        r.WriteU32(c.SP + 36, c.RA);
        r.WriteU32(c.SP + 32, c.S4);
        r.WriteU32(c.SP + 28, c.S3);
        r.WriteU32(c.SP + 24, c.S2);
        r.WriteU32(c.SP + 16, c.S0);
        c.V1 = r.ReadU16(c.S1 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
            c.A0 = 0x11;
            // Loads a function pointer from 0x80040000 - 0x3820 and calls it with A0 = 0x11 and A1
            // = 0xC. RA is set to the address where execution resumes.
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x3820);
            c.A1 = 0xC;
            c.RA = 0x801CC060;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits of the result, so a returned 0xFFFF becomes -1 and
            // compares equal to 0xFFFFFFFF below.
            c.V0 = c.V0 << 16;
            c.S2 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = 0xFFFFFFFF;
            // A result of -1 means no slot was obtained, so the entity goes to DestroyEntity_no3
            // and nothing else is set up.
            if (c.S2 == c.V0) {
                c.A0 = c.S1;
                c.RA = 0x801CC264;
                Recompiled.SoTN_no3.DestroyEntity_no3(c, r);
            } else {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xAB8;
                // S3 is the angle offset for the first record. It drops by 0x40 per record, giving
                // 0x300, 0x2C0, ... 0x40 over the twelve passes.
                c.S3 = 0x300;
                c.RA = 0x801CC084;
                Recompiled.SoTN_no3.InitializeEntity_no3(c, r);
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x701E;
                // Index times 52 from shifts and adds: 2i + i = 3i, << 2 = 12i, + i = 13i, << 2 =
                // 52i. For index 3, S0 = 0x8008701E + 156.
                c.V0 = c.S2 << 1;
                c.V0 = c.V0 + c.S2;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S2;
                r.WriteU32(c.S1 + 100, c.S2);
                // S2 counts the twelve records down to zero.
                c.S2 = 0xC;
                c.V0 = c.V0 << 2;
                c.S0 = c.V0 + c.A0;
                // S4 caches entity+48 and picks the direction. Zero and nonzero values take
                // mirrored branches in the loop and after it.
                c.S4 = r.ReadU16(c.S1 + 48);
                c.V0 = 0x1;
                // +60 = 1 enables the move-and-measure work in step 1. +124 = 0x30 is the lifetime
                // that step 1 decrements, so the entity is destroyed on the 48th later call.
                r.WriteU16(c.S1 + 60, (UInt16)c.V0);
                c.V0 = 0x30;
                r.WriteU16(c.S1 + 124, (UInt16)c.V0);
                c.V0 = 0x8;
                r.WriteU8(c.S1 + 71, (byte)c.V0);
                c.V0 = 0xC0;
                r.WriteU16(c.S1 + 36, (UInt16)c.V0);
                c.V0 = r.ReadU32(c.S1 + 52);
                c.V1 = 0x800000;
                r.WriteU16(c.S1 + 84, (UInt16)0);
                r.WriteU8(c.S1 + 70, (byte)0);
                // Sets bit 0x800000 in the word at entity+52 and leaves its other bits as they
                // were.
                c.V0 = c.V0 | c.V1;
                r.WriteU32(c.S1 + 52, c.V0);
                while (true) {
                    // Gives the runtime a chance to poll interrupts on every pass of this loop.
                    Interrupts.Poll(c, m);
                    c.RA = 0x801CC0F0;
                    Recompiled.SoTN_no3.Random_no3(c, r);
                    c.V0 = c.V0 & 7;
                    c.V1 = r.ReadU16(c.S1 + 2);
                    // Record x = entity x (+2) plus (Random & 7) - 5, an offset from -5 to +2. The
                    // y at -40 is formed the same way from entity+6.
                    c.V0 = c.V0 - 5;
                    c.V1 = c.V1 + c.V0;
                    r.WriteU16(c.S0 - 42, (UInt16)c.V1);
                    c.RA = 0x801CC108;
                    Recompiled.SoTN_no3.Random_no3(c, r);
                    c.V1 = 0x4;
                    c.V0 = c.V0 & 7;
                    c.A0 = r.ReadU16(c.S1 + 6);
                    c.V0 = c.V0 - 5;
                    // Clears the words at -34 and -30 that step 1 accumulates into. Sets the bytes
                    // at -38 and -37 to 4; step 1 counts the -38 byte down to nudge the record's
                    // position.
                    r.WriteU32(c.S0 - 34, 0);
                    r.WriteU32(c.S0 - 30, 0);
                    r.WriteU8(c.S0 - 38, (byte)c.V1);
                    r.WriteU8(c.S0 - 37, (byte)c.V1);
                    c.A0 = c.A0 + c.V0;
                    r.WriteU16(c.S0 - 40, (UInt16)c.A0);
                    // Chooses A0 for UnkEntityFunc0_no3. With S4 zero it is 0xB40 - S3, running
                    // 0x840, 0x880, ... 0xB00. Otherwise it is S3 + 0xCC0, running 0xFC0, 0xF80,
                    // ... 0xD00.
                    if (c.S4 == 0) {
                        c.RA = 0x801CC14C;
                        Recompiled.SoTN_no3.Random_no3(c, r);
                        c.A0 = 0xB40;
                        c.A0 = c.A0 - c.S3;
                    } else {
                        c.RA = 0x801CC13C;
                        Recompiled.SoTN_no3.Random_no3(c, r);
                        c.A0 = c.S3 + 0xCC0;
                    }
                    // A1 = ((Random & 0xF) << 4) + 0x180, one of sixteen values from 0x180 to
                    // 0x270 in steps of 0x10.
                    c.V0 = c.V0 & 0xF;
                    c.V0 = c.V0 << 4;
                    c.A1 = c.V0 + 0x180;
                    c.RA = 0x801CC164;
                    Recompiled.SoTN_no3.UnkEntityFunc0_no3(c, r);
                    // After the call, the entity's words at +8 and +12 are copied into the record
                    // at -26 and -22. Step 1 adds these each frame to the record's position words.
                    c.V0 = r.ReadU32(c.S1 + 8);
                    r.WriteU32(c.S0 - 26, c.V0);
                    c.V0 = r.ReadU32(c.S1 + 12);
                    c.A0 = r.ReadU32(c.S0 - 26);
                    r.WriteU32(c.S0 - 22, c.V0);
                    // Adds 63 to a negative value before the arithmetic shift by 6, so the
                    // division by 64 rounds toward zero. For example, -100 becomes -37 >> 6 = -1,
                    // not -2.
                    if ((int)c.A0 < 0) {
                        c.A0 = c.A0 + 63;
                    }
                    c.V0 = 0x2AAA0000;
                    c.V1 = r.ReadU32(c.S0 - 22);
                    c.V0 = c.V0 | 0xAAAB;
                    {
                        // Signed 64-bit product with 0x2AAAAAAB. Its high word, shifted right by 3
                        // and sign-corrected below, is the +12 copy divided by 48, rounded toward
                        // zero.
                        long _m = (long)(int)c.V1 * (long)(int)c.V0;
                        c.LO = (UInt32)_m;
                        c.HI = (UInt32)(_m >> 32);
                    }
                    c.S3 = c.S3 - 0x40;
                    c.S2 = c.S2 - 1;
                    // Word at -10 = -(x copy / 64). Step 1 adds this constant every frame, so the
                    // x word moves toward zero by 1/64 of its starting value per frame.
                    c.V0 = unchecked((uint)((Int32)c.A0 >> 6));
                    c.V0 = 0u - c.V0;
                    c.V1 = unchecked((uint)((Int32)c.V1 >> 31));
                    r.WriteU32(c.S0 - 10, c.V0);
                    c.V0 = c.HI;
                    c.V0 = unchecked((uint)((Int32)c.V0 >> 3));
                    // Subtracting the sign word (-1 for a negative value) adds 1, which completes
                    // rounding toward zero. The result is negated and offset by 0xC00, so a +12
                    // copy of 0x30000 gives 0xC00 - 0x1000 = -0x400 at -6.
                    c.V0 = c.V0 - c.V1;
                    c.V0 = 0u - c.V0;
                    c.V0 = c.V0 + 0xC00;
                    r.WriteU32(c.S0 - 6, c.V0);
                    c.RA = 0x801CC1CC;
                    Recompiled.SoTN_no3.Random_no3(c, r);
                    c.V0 = c.V0 & 7;
                    // The halfwords at -16 and -18 both get the same random value from 7 to 14.
                    c.V0 = c.V0 + 7;
                    r.WriteU16(c.S0 - 16, (UInt16)c.V0);
                    r.WriteU16(c.S0 - 18, (UInt16)c.V0);
                    c.V0 = 0x80;
                    r.WriteU8(c.S0 - 46, (byte)c.V0);
                    c.V0 = 0x10;
                    r.WriteU8(c.S0 - 44, (byte)c.V0);
                    r.WriteU8(c.S0 - 45, (byte)0);
                    c.V1 = r.ReadU16(c.S1 + 36);
                    c.V0 = 0x2;
                    // The halfword at S0 = 2 is the step-1 countdown before the -38 byte is
                    // stepped. -12 takes entity+36, which was set to 0xC0 above.
                    r.WriteU16(c.S0, (UInt16)c.V0);
                    r.WriteU16(c.S0 - 12, (UInt16)c.V1);
                    // Records are 52 bytes apart. S0 advances only when more remain, so after the
                    // loop it still points at the twelfth record.
                    if (c.S2 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 52;
                }
                // Sets the entity's own motion. With S4 zero, +8 = 0xFFFEC000 (-0x14000) and +128
                // = 0x200; otherwise the mirror values 0x14000 and -0x200. Step 1 adds +128 to +8,
                // shrinking it by 0x200 per frame (0x14000 reaches 0 after 160 frames), and +12 is
                // zeroed.
                if (c.S4 == 0) {
                    c.V0 = 0xFFFE0000;
                    c.V0 = c.V0 | 0xC000;
                    r.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = 0x200;
                } else {
                    c.V0 = 0x10000;
                    c.V0 = c.V0 | 0x4000;
                    r.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = 0xFFFFFE00;
                }
                r.WriteU32(c.S1 + 128, c.V0);
                r.WriteU32(c.S1 + 12, 0);
            }
        } else {
            // Step 1 decrements the lifetime at +124, masked to 16 bits. On the call that brings
            // it to zero the entity goes to DestroyEntity_no3 and the records are not advanced.
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = r.ReadU16(c.S1 + 124);
                c.V0 = c.V0 - 1;
                r.WriteU16(c.S1 + 124, (UInt16)c.V0);
                c.V0 = c.V0 & 0xFFFF;
                if (c.V0 == 0) {
                    c.A0 = c.S1;
                    c.RA = 0x801CC264;
                    Recompiled.SoTN_no3.DestroyEntity_no3(c, r);
                } else {
                    // +60 gates the block below. It is cleared when bit 0x2000000 of the global
                    // word at 0x80072F2C is clear, when the lifetime is 16 or less, or once the
                    // +72 byte has been handled.
                    c.V0 = r.ReadU16(c.S1 + 60);
                    c.V1 = 0x2000000;
                    if (c.V0 != 0) {
                        c.V0 = 0x80070000;
                        c.V0 = r.ReadU32(c.V0 + 0x2F2C);
                        c.V0 = c.V0 & c.V1;
                        c.A0 = c.S1;
                        if (c.V0 == 0) {
                            r.WriteU16(c.S1 + 60, (UInt16)0);
                        } else {
                            // Adds +128 to the word at +8, then lets MoveEntity_no3 move the
                            // entity, keeping the x at +2 from before the move.
                            c.V0 = r.ReadU32(c.S1 + 8);
                            c.V1 = r.ReadU32(c.S1 + 128);
                            c.S0 = r.ReadU16(c.S1 + 2);
                            c.V0 = c.V0 + c.V1;
                            r.WriteU32(c.S1 + 8, c.V0);
                            c.RA = 0x801CC2AC;
                            Recompiled.SoTN_no3.MoveEntity_no3(c, r);
                            c.V0 = r.ReadU16(c.S1 + 2);
                            // Distance moved in x = old - new, negated when bit 15 of the
                            // difference is set. A move from 100 to 103 gives 0xFFFD in the low
                            // half, which becomes 3.
                            c.V1 = c.S0 - c.V0;
                            c.V0 = c.V1 << 16;
                            c.S0 = c.V1;
                            if ((int)c.V0 < 0) {
                                c.S0 = 0u - c.V1;
                            }
                            c.V0 = r.ReadU16(c.S1 + 124);
                            c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
                            // While the lifetime is 17 or more, the distance accumulates in +126,
                            // and the bytes at +70 and +71 become +126 / 2 and +126 / 4 + 8. A
                            // total of 20 gives 10 and 13, and a total of 0 matches the 0 and 8
                            // set at step 0.
                            if (c.V0 == 0) {
                                c.V0 = r.ReadU16(c.S1 + 126);
                                c.V0 = c.S0 + c.V0;
                                r.WriteU16(c.S1 + 126, (UInt16)c.V0);
                                c.V0 = r.ReadU16(c.S1 + 126);
                                c.V1 = r.ReadU16(c.S1 + 126);
                                c.V0 = c.V0 >> 1;
                                c.V1 = c.V1 >> 2;
                                c.V1 = c.V1 + 8;
                                r.WriteU8(c.S1 + 70, (byte)c.V0);
                                r.WriteU8(c.S1 + 71, (byte)c.V1);
                            } else {
                                r.WriteU16(c.S1 + 60, (UInt16)0);
                            }
                            // When the byte at +72 is nonzero, the global halfword at 0x80072F76
                            // is checked. Only when it is 0 is it set to 1, 8 stored at
                            // 0x80072F78, and the function pointer at 0x80040000 - 0x379C called
                            // with A0 = 0x3C and A1 = 4. A nonzero result doubles 0x80072F78 to
                            // 16.
                            c.V0 = r.ReadU8(c.S1 + 72);
                            if (c.V0 != 0) {
                                c.V1 = 0x80070000;
                                c.V1 = c.V1 + 0x2F76;
                                c.V0 = r.ReadU16(c.V1);
                                c.A0 = 0x3C;
                                if (c.V0 == 0) {
                                    c.V0 = 1;
                                    r.WriteU16(c.V1, (UInt16)c.V0);
                                    c.V1 = 0x80040000;
                                    c.V1 = r.ReadU32(c.V1 - 0x379C);
                                    c.V0 = 8;
                                    c.At = 0x80070000;
                                    r.WriteU16(c.At + 0x2F78, (UInt16)c.V0);
                                    c.A1 = 4;
                                    c.RA = 0x801CC35C;
                                    Dispatcher.Call(c, m, c.V1);
                                    if (c.V0 != 0) {
                                        c.V0 = 0x80070000;
                                        c.V0 = r.ReadU16(c.V0 + 0x2F78);
                                        c.V0 = c.V0 << 1;
                                        c.At = 0x80070000;
                                        r.WriteU16(c.At + 0x2F78, (UInt16)c.V0);
                                    }
                                }
                                // The word at 0x80072F30 is incremented whether or not the call
                                // above ran. Clearing +60 then keeps this branch to at most one
                                // run per entity.
                                c.V1 = 0x80070000;
                                c.V1 = c.V1 + 0x2F30;
                                c.V0 = r.ReadU32(c.V1);
                                c.V0 = c.V0 + 1;
                                r.WriteU32(c.V1, c.V0);
                                r.WriteU16(c.S1 + 60, (UInt16)0);
                            }
                        }
                    }
                    // Second pass over the same twelve records. A2 = 0x8008700C + 52 * index,
                    // which is 18 bytes below the step-0 S0, so A2 - 24 here is the x written at
                    // S0 - 42 there.
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 + 0x700C;
                    c.V1 = r.ReadU32(c.S1 + 100);
                    c.S2 = 0xC;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.A2 = c.V0 + c.A0;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = r.ReadU16(c.A2 - 24);
                        c.V1 = r.ReadU16(c.A2 - 22);
                        c.A0 = r.ReadU32(c.A2 + 8);
                        c.A1 = r.ReadU32(c.A2 + 12);
                        // The halfwords at A2 - 14 and A2 - 10 lie inside the words at A2 - 16 and
                        // A2 - 12. The x and y from -24 and -22 go into those words before they
                        // change, and are read back from the same halfwords afterwards.
                        r.WriteU16(c.A2 - 14, (UInt16)c.V0);
                        c.V0 = r.ReadU32(c.A2 - 8);
                        r.WriteU16(c.A2 - 10, (UInt16)c.V1);
                        c.V1 = r.ReadU32(c.A2 - 4);
                        // Per-frame update: the words at -8 and -4 first get the step-0 changes at
                        // +8 and +12, then the words at -16 and -12 get the updated -8 and -4. A
                        // starting x copy of 0x8000 loses 0x200 per frame.
                        c.V0 = c.V0 + c.A0;
                        r.WriteU32(c.A2 - 8, c.V0);
                        c.V0 = r.ReadU32(c.A2 - 16);
                        c.A0 = r.ReadU32(c.A2 - 8);
                        c.V1 = c.V1 + c.A1;
                        r.WriteU32(c.A2 - 4, c.V1);
                        c.V1 = r.ReadU32(c.A2 - 12);
                        c.A1 = r.ReadU32(c.A2 - 4);
                        c.V0 = c.V0 + c.A0;
                        r.WriteU32(c.A2 - 16, c.V0);
                        c.A0 = r.ReadU16(c.A2 - 14);
                        c.V0 = r.ReadU16(c.A2);
                        c.V1 = c.V1 + c.A1;
                        r.WriteU32(c.A2 - 12, c.V1);
                        c.V1 = r.ReadU16(c.A2 - 10);
                        // The halfword at A2 counts down from the 2 set at step 0. Only its low 16
                        // bits are tested.
                        c.V0 = c.V0 - 1;
                        r.WriteU16(c.A2, (UInt16)c.V0);
                        c.V0 = c.V0 << 16;
                        r.WriteU16(c.A2 - 24, (UInt16)c.A0);
                        r.WriteU16(c.A2 - 22, (UInt16)c.V1);
                        if (c.V0 == 0) {
                            // When the countdown hits zero and the byte at -20 is nonzero, the
                            // bytes at -20 and -19 each drop by one (adding 0xFF is minus one).
                            // When the new -20 is even, x and y each gain 1. From 4 this goes 3, 2
                            // (+1), 1, 0 (+1), then stops.
                            c.V0 = r.ReadU8(c.A2 - 20);
                            if (c.V0 != 0) {
                                c.V0 = r.ReadU8(c.A2 - 19);
                                c.V1 = r.ReadU8(c.A2 - 20);
                                c.V0 = c.V0 - 1;
                                c.V1 = c.V1 + 0xFF;
                                r.WriteU8(c.A2 - 20, (byte)c.V1);
                                c.V1 = c.V1 & 1;
                                r.WriteU8(c.A2 - 19, (byte)c.V0);
                                if (c.V1 == 0) {
                                    c.V0 = r.ReadU16(c.A2 - 24);
                                    c.V1 = r.ReadU16(c.A2 - 22);
                                    c.V0 = c.V0 + 1;
                                    c.V1 = c.V1 + 1;
                                    r.WriteU16(c.A2 - 24, (UInt16)c.V0);
                                    r.WriteU16(c.A2 - 22, (UInt16)c.V1);
                                }
                                // The countdown is reloaded from A2 + 2 only in this branch. With
                                // -20 at zero it keeps counting down and wraps.
                                c.V0 = r.ReadU16(c.A2 + 2);
                                r.WriteU16(c.A2, (UInt16)c.V0);
                            }
                        }
                        c.S2 = c.S2 - 1;
                        if (c.S2 == 0) {
                            break;
                        }
                        c.A2 = c.A2 + 52;
                    }
                    c.A2 = c.A2 + 52;
                }
            }
        }
        // Restores the saved registers and releases the 40-byte frame on every path, including the
        // DestroyEntity_no3 ones.
        c.RA = r.ReadU32(c.SP + 36);
        c.S4 = r.ReadU32(c.SP + 32);
        c.S3 = r.ReadU32(c.SP + 28);
        c.S2 = r.ReadU32(c.SP + 24);
        c.S1 = r.ReadU32(c.SP + 20);
        c.S0 = r.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
}
}
