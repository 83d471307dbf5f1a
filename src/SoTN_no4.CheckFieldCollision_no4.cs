/*
 * Implements collision tests, dropped-prize motion and pickup effects over one emulated CPU
 * register set (CpuContext) and emulated memory, which each method casts to PSMemory. Arguments
 * arrive in A0–A3, results leave in V0, and methods that call others save RA and the S registers
 * they use in a stack frame inside emulated memory, restoring them before returning. Several
 * methods work on the record whose pointer is stored at 0x80070000 - 0x3C48, and
 * CheckFieldCollision_no4 and PrizeDropFall2_no4 probe terrain through the same function pointer
 * at 0x80040000 - 0x3844, which fills a buffer at SP+16. PrizeDropFall2_no4 calls
 * PrizeDropFall_no4, and both collect methods end by passing that record to DestroyEntity_no4.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no4 {
    /// <summary>
    /// Walks a list of 16-bit offset pairs at A0, with the pair count in A1, moving a probe point
    /// from the record's halfwords +2 and +6 and testing it against terrain. On the first
    /// qualifying hit it shifts the record's halfword +2 by a value from the probe buffer and
    /// stops. Nothing happens when the record's word +8 is zero or the count is not positive.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_no4(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if the IMemory given is not a PSMemory.
        PSMemory x = (PSMemory)m;
        // The count is moved out of A1 first because A1 is reused for the record pointer on the
        // next line.
        c.V0 = c.A1;
        c.A1 = 0x80070000;
        c.A1 = x.ReadU32(c.A1 - 0x3C48);
        // The 88-byte frame holds the saved registers at SP+56..SP+80 and the probe's output
        // buffer starting at SP+16.
        c.SP = c.SP - 88;
        x.WriteU32(c.SP + 80, c.RA);
        x.WriteU32(c.SP + 76, c.S5);
        x.WriteU32(c.SP + 72, c.S4);
        x.WriteU32(c.SP + 68, c.S3);
        x.WriteU32(c.SP + 64, c.S2);
        x.WriteU32(c.SP + 60, c.S1);
        x.WriteU32(c.SP + 56, c.S0);
        c.S3 = x.ReadU32(c.A1 + 8);
        // A zero word at +8 skips the whole walk, but the frame is still restored below.
        if (c.S3 == 0) {
            c.S0 = c.A0;

        }
        else {
            c.S0 = c.A0;
            // Shifting left then arithmetic right by 16 sign-extends the count, so 0xFFFF becomes
            // -1 and the loop is skipped.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // S1 and S4 accumulate across passes, so each pair offsets the previous probe point,
            // not the start point.
            c.S1 = x.ReadU16(c.A1 + 2);
            c.S4 = x.ReadU16(c.A1 + 6);
            if (((int)c.V0 <= 0)) {
                c.S2 = 0;

            }
            else {
                c.S2 = 0;
                c.S5 = c.V0;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The sign of word +8 picks the direction, for example S1 = 100 and a list
                    // value of 4 gives 104 when the word is negative and 96 otherwise.
                    if (((int)c.S3 < 0)) {
                        c.V0 = x.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 + c.V0;

                    }
                    else {
                        c.V0 = x.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 - c.V0;

                    }
                    c.S1 = c.V0;
                    // The probe gets the sign-extended X in A0, the Y in A1, the buffer address
                    // SP+16 in A2 and 0 in A3.
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A1 = x.ReadU16(c.S0);
                    c.V0 = 0x80040000;
                    c.V0 = x.ReadU32(c.V0 - 0x3844);
                    c.A1 = c.S4 + c.A1;
                    c.S4 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    // RA is set to the return address the callee expects before each indirect
                    // call.
                    c.RA = 0x801CEA14;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = x.ReadU32(c.SP + 16);
                    // Bit 2 clear in the first buffer word means no hit, and the loop moves on to
                    // the next pair.
                    c.V0 = c.V1 & 2;
                    if (c.V0 == 0) {
                        c.S0 = c.S0 + 2;


                    }
                    else {
                        c.S0 = c.S0 + 2;
                        c.V0 = c.V1 & 32768;
                        // A hit whose flags include 0x8000 is ignored only on the first pass (S2
                        // == 0), where it jumps straight to the counter update.
                        if (c.V0 == 0) {
                            c.V0 = c.S2 << 16;


                        }
                        else {
                            c.V0 = c.S2 << 16;
                            if (c.V0 == 0) {
                                c.V0 = c.S2 + 1;
                                goto L_800EC624;

                            }
                            c.V0 = c.S2 + 1;

                        }
                        // The correction is read from buffer offset +28 when word +8 is negative
                        // and from +20 otherwise, and is added to halfword +2 with 16-bit
                        // wraparound.
                        if (((int)c.S3 < 0)) {
                            c.V0 = 0x80070000;
                            c.V0 = x.ReadU32(c.V0 - 0x3C48);
                            c.A0 = x.ReadU16(c.SP + 44);

                        }
                        else {
                            c.V0 = 0x80070000;
                            c.V0 = x.ReadU32(c.V0 - 0x3C48);
                            c.A0 = x.ReadU16(c.SP + 36);

                        }
                        c.V1 = x.ReadU16(c.V0 + 2);
                        c.V1 = c.V1 + c.A0;
                        x.WriteU16(c.V0 + 2, (ushort)c.V1);
                        // Only one correction is applied per call.
                        break;

                    }
                    c.V0 = c.S2 + 1;
                    L_800EC624:;
                    c.S2 = c.V0;
                    // The incremented counter is sign-extended and compared with the count, so
                    // with a count of 3 the loop makes at most three passes.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)(((int)c.V0 < (int)c.S5) ? 1 : 0);
                } while (c.V0 != 0);

            }

        }
        // Restores the callee-saved registers and RA so the caller sees them unchanged.
        c.RA = x.ReadU32(c.SP + 80);
        c.S5 = x.ReadU32(c.SP + 76);
        c.S4 = x.ReadU32(c.SP + 72);
        c.S3 = x.ReadU32(c.SP + 68);
        c.S2 = x.ReadU32(c.SP + 64);
        c.S1 = x.ReadU32(c.SP + 60);
        c.S0 = x.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
        return;
    }
    /// <summary>
    /// Tests the record at A0 against the fixed record at 0x800733D8 with extra half-sizes in A1
    /// (horizontal) and A2 (vertical), and pushes that fixed record out by the overlap. A3 is a
    /// mask of allowed pushes. V0 returns 0 when nothing is done, 1 after a horizontal push, and
    /// 4/2 or 0 after a vertical push.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_no4(CpuContext c, IMemory m) {
        PSMemory x = (PSMemory)m;
        c.SP = c.SP - 88;
        x.WriteU32(c.SP + 76, c.S5);
        c.S5 = c.A1;
        x.WriteU32(c.SP + 68, c.S3);
        c.S3 = c.A2;
        x.WriteU32(c.SP + 64, c.S2);
        x.WriteU32(c.SP + 72, c.S4);
        // S4 is the base of the fixed record, and its halfwords +2 and +6 are also read through
        // the absolute addresses 0x800733DA and 0x800733DE.
        c.S4 = 0x80070000;
        c.S4 = c.S4 + 0x33D8;
        x.WriteU32(c.SP + 84, c.RA);
        x.WriteU32(c.SP + 80, c.S6);
        x.WriteU32(c.SP + 60, c.S1);
        x.WriteU32(c.SP + 56, c.S0);
        c.S0 = x.ReadU16(c.A0 + 2);
        c.T0 = x.ReadU16(c.A0 + 6);
        c.S6 = 0x80070000;
        c.S6 = x.ReadU32(c.S6 + 0x2F2C);
        // Adding 32 and comparing unsigned accepts X from -32 to 288, for example X = 0xFFF0 (-16)
        // gives 16 and passes, while X = 300 gives 332 and fails.
        c.V0 = c.S0 + 32;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)((c.V0 < 0x141) ? 1 : 0);
        if (c.V0 == 0) {
            c.S2 = c.A3;
            goto L_800ECB18;

        }
        c.S2 = c.A3;
        // The same trick accepts Y from -384 to 384, and outside that range 0 is returned.
        c.V0 = c.T0 + 384;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)((c.V0 < 0x301) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 0;
            goto L_800ECB2C;

        }
        c.V0 = 0;
        c.V0 = 0x80070000;
        c.V0 = x.ReadU16(c.V0 + 0x33DE);
        // T0 becomes the fixed record's Y minus this record's Y.
        c.V0 = c.V0 - c.T0;
        c.T0 = c.V0;
        c.V0 = 0x80070000;
        c.V0 = x.ReadU16(c.V0 + 0x33DA);
        c.V1 = x.ReadU16(c.A0 + 20);
        // A nonzero halfword +20 adds the +16 offset to the X distance instead of subtracting it.
        if (c.V1 == 0) {
            c.A1 = c.V0 - c.S0;


        }
        else {
            c.A1 = c.V0 - c.S0;
            c.V0 = x.ReadU16(c.A0 + 16);
            c.S0 = c.V0 + c.A1;
            goto L_800EC85C;

        }
        c.V0 = x.ReadU16(c.A0 + 16);
        c.S0 = c.A1 - c.V0;
        L_800EC85C:;
        c.V0 = x.ReadU16(c.A0 + 18);
        c.S1 = c.T0 - c.V0;
        c.V0 = 0x80040000;
        // This indirect call fills the buffer at SP+16, and its halfwords +20 and +24 are added to
        // the caller's half-sizes.
        c.V0 = x.ReadU32(c.V0 - 0x3798);
        c.A0 = c.SP + 16;
        c.RA = 0x801CEB8C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // T2 bit 0 records a positive X distance and bit 1 a positive Y distance, taken before the
        // distances are shifted.
        c.V0 = c.S0 << 16;
        c.A0 = (uint)((0 < (int)c.V0) ? 1 : 0);
        c.T2 = c.A0;
        c.V0 = x.ReadU16(c.SP + 36);
        c.V1 = x.ReadU16(c.SP + 40);
        c.A1 = c.S5 + c.V0;
        c.V0 = c.S1 << 16;
        if (((int)c.V0 <= 0)) {
            c.A2 = c.S3 + c.V1;

        }
        else {
            c.A2 = c.S3 + c.V1;
            c.T2 = c.A0 | 2;

        }
        // Adding the half-size moves each distance into the range 0..2*half-size when the boxes
        // overlap.
        c.T1 = c.S0 + c.A1;
        c.S0 = c.T1;
        c.A3 = c.S1 + c.A2;
        c.T0 = c.A3;
        c.S5 = c.A1 << 1;
        // Unsigned compare against twice the half-size, for example half-size 12 and distance -5
        // give 7 <= 24 (overlap), while distance -15 gives 0xFFFD > 24 and returns 0.
        c.V0 = c.S0 & 0xFFFF;
        c.A0 = c.S5 & 0xFFFF;
        c.V0 = (uint)((c.A0 < c.V0) ? 1 : 0);
        if (c.V0 != 0) {
            c.S3 = c.A2 << 1;

        }
        else {
            c.S3 = c.A2 << 1;
            c.V1 = c.T0 & 0xFFFF;
            c.V0 = c.S3 & 0xFFFF;
            c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0;
                goto L_800ECB2C;

            }
            c.V0 = 0;
            c.V0 = c.T1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Distances lying exactly on an edge (0 or the full width) skip the push from above.
            if (c.V0 != 0) {
                if (c.V0 == c.A0) {
                    c.V0 = c.S2 & 4;


                }
                else {
                    c.V0 = c.S2 & 4;
                    // Mask bit 4 enables the push from above, which is skipped when T2 is exactly
                    // 2 (only the Y distance positive).
                    if (c.V0 == 0) {
                        c.V1 = c.T2 & 0xFFFF;


                    }
                    else {
                        c.V1 = c.T2 & 0xFFFF;
                        c.V0 = 2;
                        if (c.V1 == c.V0) {
                            c.V0 = c.S2 & 2;
                            goto L_800EC96C;

                        }
                        c.V0 = c.S2 & 2;
                        c.V0 = x.ReadU32(c.S4 + 12);
                        // A negative word +12 in the fixed record blocks this push.
                        if (((int)c.V0 < 0)) {
                            c.V0 = c.A3 << 16;

                        }
                        else {
                            c.V0 = c.A3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            // The push from above is used only when the vertical overlap is under
                            // 8.
                            c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = c.S6 & 3;


                            }
                            else {
                                c.V0 = c.S6 & 3;
                                // V0 becomes 4 when the low two bits of the word at 0x80072F2C are
                                // zero, and 0 otherwise.
                                c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
                                c.V0 = c.V0 << 2;
                                c.A1 = 0x80090000;
                                c.A1 = c.A1 + 0x748E;
                                c.V1 = x.ReadU16(c.S4 + 6);
                                c.A2 = 0x80070000;
                                c.A2 = c.A2 + 0x2F20;
                                // Subtracts the overlap from the fixed record's +6, also from the
                                // halfword at 0x8009748E, and sets bits 0x41 in the word at
                                // 0x80072F20.
                                c.V1 = c.V1 - c.A3;
                                x.WriteU16(c.S4 + 6, (ushort)c.V1);
                                c.V1 = x.ReadU16(c.A1);
                                c.A0 = x.ReadU32(c.A2);
                                c.V1 = c.V1 - c.A3;
                                c.A0 = c.A0 | 0x41;
                                goto L_800ECAC8;

                            }

                        }

                    }
                    c.V0 = c.S2 & 2;
                    L_800EC96C:;
                    // Mask bit 2 enables the push from below, which also needs T2 bit 1 set.
                    if (c.V0 == 0) {
                        c.V0 = c.T2 & 2;


                    }
                    else {
                        c.V0 = c.T2 & 2;
                        if (c.V0 == 0) {
                            c.V0 = c.T0 << 16;
                            goto L_800ECA38;

                        }
                        c.V0 = c.T0 << 16;
                        c.V0 = x.ReadU32(c.S4 + 12);
                        // When the fixed record's word +12 is positive, mask bit 16 must also be
                        // set.
                        if (((int)c.V0 <= 0)) {
                            c.A3 = c.S3 - c.T0;


                        }
                        else {
                            // A3 becomes the overlap measured from the far vertical edge.
                            c.A3 = c.S3 - c.T0;
                            c.V0 = c.S2 & 16;
                            if (c.V0 == 0) {
                                c.V0 = c.T0 << 16;
                                goto L_800ECA38;

                            }
                            c.V0 = c.T0 << 16;

                        }
                        c.V0 = c.A3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // Only an overlap under 16 is pushed, otherwise T0 takes that far-edge
                        // overlap for the horizontal test.
                        c.V0 = (uint)(((int)c.V0 < 16) ? 1 : 0);
                        if (c.V0 == 0) {
                            c.T0 = c.A3;


                        }
                        else {
                            c.T0 = c.A3;
                            c.V0 = c.S6 & 3;
                            // V0 becomes 2 or 0 by the same low-bit test as the push from above.
                            c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
                            c.V0 = c.V0 << 1;
                            c.A1 = 0x80090000;
                            c.A1 = c.A1 + 0x748E;
                            c.V1 = x.ReadU16(c.S4 + 6);
                            c.A2 = 0x80070000;
                            c.A2 = c.A2 + 0x2F20;
                            // Adds the overlap to +6 and to the 0x8009748E halfword, and sets bits
                            // 0x42.
                            c.V1 = c.A3 + c.V1;
                            x.WriteU16(c.S4 + 6, (ushort)c.V1);
                            c.V1 = x.ReadU16(c.A1);
                            c.A0 = x.ReadU32(c.A2);
                            c.V1 = c.A3 + c.V1;
                            c.A0 = c.A0 | 0x42;
                            goto L_800ECAC8;

                        }

                    }

                }

            }
            c.V0 = c.T0 << 16;
            L_800ECA38:;
            c.V1 = (uint)((int)c.V0 >> 16);
            // A vertical distance of 0 or exactly the full height gives no horizontal push and
            // returns 0.
            if (c.V1 == 0) {
                c.V0 = c.S3 & 0xFFFF;
                goto L_800ECB18;

            }
            c.V0 = c.S3 & 0xFFFF;
            if (c.V1 == c.V0) {
                c.V0 = c.S2 & 1;
                goto L_800ECB18;

            }
            c.V0 = c.S2 & 1;
            // Mask bit 1 enables horizontal pushes.
            if (c.V0 == 0) {
                c.V0 = c.T2 & 1;
                goto L_800ECB18;

            }
            c.V0 = c.T2 & 1;
            // T2 bit 0 chooses the direction, and a positive original X distance pushes by the
            // overlap to the far edge.
            if (c.V0 == 0) {
                c.A1 = c.S5 - c.S0;

            }
            else {
                c.A1 = c.S5 - c.S0;
                c.V0 = c.S2 & 8;
                if (c.V0 == 0) {
                    c.S0 = c.A1;


                }
                else {
                    c.S0 = c.A1;
                    c.V0 = c.A1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // With mask bit 8 set, any push of 3 or more is limited to 2, so an overlap of
                    // 10 moves only 2.
                    c.V0 = (uint)(((int)c.V0 < 3) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 1;
                        goto L_800ECAAC;

                    }
                    c.V0 = 1;
                    c.S0 = 2;

                }
                c.V0 = 1;
                L_800ECAAC:;
                c.A1 = 0x80090000;
                c.A1 = c.A1 + 0x748A;
                c.V1 = x.ReadU16(c.S4 + 2);
                c.A2 = 0x80070000;
                c.A2 = c.A2 + 0x2F20;
                // Adds the push to the fixed record's +2 and to the halfword at 0x8009748A, and
                // sets bits 0x48.
                c.V1 = c.S0 + c.V1;
                x.WriteU16(c.S4 + 2, (ushort)c.V1);
                c.V1 = x.ReadU16(c.A1);
                c.A0 = x.ReadU32(c.A2);
                c.V1 = c.S0 + c.V1;
                c.A0 = c.A0 | 0x48;
                goto L_800ECAC8;

            }
            // The other direction applies the same limit of 2 under mask bit 8.
            c.V0 = c.S2 & 8;
            if (c.V0 == 0) {
                c.V0 = c.S0 << 16;


            }
            else {
                c.V0 = c.S0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 3) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L_800ECADC;

                }
                c.V0 = 1;
                c.S0 = 2;

            }
            c.V0 = 1;
            L_800ECADC:;
            c.A1 = 0x80090000;
            c.A1 = c.A1 + 0x748A;
            c.V1 = x.ReadU16(c.S4 + 2);
            c.A2 = 0x80070000;
            c.A2 = c.A2 + 0x2F20;
            // Subtracts the push from +2 and from the 0x8009748A halfword, and sets bits 0x44.
            c.V1 = c.V1 - c.S0;
            x.WriteU16(c.S4 + 2, (ushort)c.V1);
            c.V1 = x.ReadU16(c.A1);
            c.A0 = x.ReadU32(c.A2);
            c.V1 = c.V1 - c.S0;
            c.A0 = c.A0 | 0x44;
            // All push paths meet here to store the extra halfword and the flag word, and return
            // the V0 chosen earlier.
            L_800ECAC8:;
            x.WriteU16(c.A1, (ushort)c.V1);
            x.WriteU32(c.A2, c.A0);
            goto L_800ECB2C;

        }
        L_800ECB18:;
        // Every rejected or non-overlapping case returns 0.
        c.V0 = 0;
        L_800ECB2C:;
        c.RA = x.ReadU32(c.SP + 84);
        c.S6 = x.ReadU32(c.SP + 80);
        c.S5 = x.ReadU32(c.SP + 76);
        c.S4 = x.ReadU32(c.SP + 72);
        c.S3 = x.ReadU32(c.SP + 68);
        c.S2 = x.ReadU32(c.SP + 64);
        c.S1 = x.ReadU32(c.SP + 60);
        c.S0 = x.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
        return;
    }
    /// <summary>
    /// Marks the record at A0 with PreventEntityFromRespawning_no4, then either destroys it or
    /// turns it in place into one of two kinds, depending on bit 2 of the byte at 0x8009796E.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_no4(CpuContext c, IMemory m) {
        PSMemory x = (PSMemory)m;
        c.SP = c.SP - 24;
        x.WriteU32(c.SP + 16, c.S0);
        x.WriteU32(c.SP + 20, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801CEE14;
        PreventEntityFromRespawning_no4(c, m);
        c.V0 = 0x80090000;
        c.V0 = x.ReadU8(c.V0 + 0x796E);
        c.V0 = c.V0 & 2;
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801CEE34;
            DestroyEntity_no4(c, m);

        }
        else {
            // The low 12 bits of halfword +0x30 pick the kind, for example 0x2042 gives 0x42
            // (below 0x80, kind 3) and 0x1085 gives 0x85 (kind 10).
            c.V0 = x.ReadU16(c.S0 + 0x30);
            c.A0 = c.V0 & 0xFFF;
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = (uint)((c.V1 < 0x80) ? 1 : 0);
            if (c.V0 == 0) {
                x.WriteU16(c.S0 + 0x30, (ushort)c.V1);

            }
            else {
                x.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                c.V0 = 3;
                x.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 0x801D0000;
                c.V0 = c.V0 - 0xBD8;
                // The word stored at +40 is 0x801CF428 here and 0x801CFE3C on the other path.
                x.WriteU32(c.S0 + 40, c.V0);
                x.WriteU16(c.S0 + 82, 0);
                x.WriteU16(c.S0 + 80, 0);
                goto L_80109D18;

            }
            // Values of 0x80 and above are stored relative to 0x80, so 0x85 becomes 5.
            c.V1 = c.A0 - 0x80;
            c.V0 = 10;
            x.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 0x801D0000;
            c.V0 = c.V0 - 0x1C4;
            x.WriteU32(c.S0 + 40, c.V0);
            L_80109D18:;
            c.V0 = 16;
            // Offset 48 equals 0x30, so this store replaces the masked value written earlier.
            x.WriteU16(c.S0 + 48, (ushort)c.V1);
            x.WriteU8(c.S0 + 109, (byte)c.V0);
            x.WriteU16(c.S0 + 44, 0);

        }
        c.RA = x.ReadU32(c.SP + 20);
        c.S0 = x.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
    /// <summary>
    /// Updates the record at 0x80070000 - 0x3C48 each call, swinging word +8 and raising word +12
    /// in steps of 0x2000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall_no4(CpuContext c, IMemory m) {
        PSMemory x = (PSMemory)m;
        c.A0 = 0x80070000;
        c.A0 = x.ReadU32(c.A0 - 0x3C48);
        c.V0 = x.ReadU32(c.A0 + 12);
        // The swing runs only while word +12 is non-negative.
        if (((int)c.V0 >= 0)) {
            // Halfword +136 is a signed step added to word +132, and the sum is copied to word +8.
            c.V0 = (uint)(short)x.ReadU16(c.A0 + 136);
            c.V1 = x.ReadU32(c.A0 + 132);
            c.V1 = c.V0 + c.V1;
            c.V0 = 0x10000;
            x.WriteU32(c.A0 + 132, c.V1);
            // The step is negated only when the sum equals exactly 0x10000 or 0xFFFF0000, for
            // example step 0x1000 from 0xE000 reaches 0x10000 after two calls and then reverses.
            if (c.V1 == c.V0) {
                x.WriteU32(c.A0 + 8, c.V1);

            }
            else {
                x.WriteU32(c.A0 + 8, c.V1);
                c.V0 = 0xFFFF0000;
                if (c.V1 != c.V0) {
                    goto L_80109EA0;

                }

            }
            c.V0 = x.ReadU16(c.A0 + 136);
            c.V0 = 0 - c.V0;
            x.WriteU16(c.A0 + 136, (ushort)c.V0);
            L_80109EA0:;
            c.A0 = 0x80070000;
            c.A0 = x.ReadU32(c.A0 - 0x3C48);

        }
        c.V1 = x.ReadU32(c.A0 + 12);
        // Word +12 grows by 0x2000 only while below 0x4000, for example 0x3000 becomes 0x5000 and
        // then stays.
        c.V0 = (uint)(((int)c.V1 < 0x4000) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 + 0x2000;
            goto L_80109EBC;

        }
        c.V0 = c.V1 + 0x2000;
        x.WriteU32(c.A0 + 12, c.V0);
        L_80109EBC:;
        return;
    }
    /// <summary>
    /// Drives a falling prize record (the one at 0x80070000 - 0x3C48) by probing terrain 7 units
    /// above and below its position. A0's low 16 bits choose between landing handling with
    /// FallEntity_no4 and the swinging fall of PrizeDropFall_no4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall2_no4(CpuContext c, IMemory m) {
        PSMemory x = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = x.ReadU32(c.V1 - 0x3C48);
        c.SP = c.SP - 64;
        x.WriteU32(c.SP + 60, c.RA);
        x.WriteU32(c.SP + 56, c.S0);
        c.V0 = x.ReadU32(c.V1 + 8);
        // The probe above runs only when word +8 is negative, and any hit there (flag bits 1 or 4)
        // clears word +12.
        if (((int)c.V0 >= 0)) {
            c.S0 = c.A0;


        }
        else {
            c.S0 = c.A0;
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)x.ReadU16(c.V1 + 2);
            c.A1 = (uint)(short)x.ReadU16(c.V1 + 6);
            c.V0 = 0x80040000;
            c.V0 = x.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 - 7;
            c.RA = 0x801CEF84;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = x.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0) {
                c.A2 = c.SP + 16;
                goto L_80109F78;

            }
            c.A2 = c.SP + 16;
            c.V0 = 0x80070000;
            c.V0 = x.ReadU32(c.V0 - 0x3C48);
            x.WriteU32(c.V0 + 12, 0);

        }
        c.A2 = c.SP + 16;

        L_80109F78:;
        c.V0 = 0x80070000;
        c.V0 = x.ReadU32(c.V0 - 0x3C48);
        c.A3 = 0;
        c.A0 = (uint)(short)x.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)x.ReadU16(c.V0 + 6);
        c.V0 = 0x80040000;
        c.V0 = x.ReadU32(c.V0 - 0x3844);
        // The second probe is 7 units below the record's Y and shares the same buffer at SP+16.
        c.A1 = c.A1 + 7;
        c.RA = 0x801CEFD4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S0 & 0xFFFF;
        if (c.V0 != 0) {
            c.V0 = x.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            // With no hit below, the record keeps moving and falling.
            if (c.V0 == 0) {
                c.RA = 0x801CEFFC;
                MoveEntity_no4(c, m);
                c.RA = 0x801CF004;
                FallEntity_no4(c, m);

            }
            else {
                c.A0 = 0x80070000;
                c.A0 = x.ReadU32(c.A0 - 0x3C48);
                // On landing both words +8 and +12 are cleared, then flag bit 4 adds 0x2000 to
                // word +4, otherwise halfword +24 of the buffer is added to Y.
                x.WriteU32(c.A0 + 8, 0);
                x.WriteU32(c.A0 + 12, 0);
                c.V0 = x.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 4;
                if (c.V0 != 0) {
                    c.V0 = x.ReadU32(c.A0 + 4);
                    c.V0 = c.V0 + 0x2000;
                    x.WriteU32(c.A0 + 4, c.V0);

                }
                else {
                    c.V0 = x.ReadU16(c.A0 + 6);
                    c.V1 = x.ReadU16(c.SP + 40);
                    c.V0 = c.V0 + c.V1;
                    x.WriteU16(c.A0 + 6, (ushort)c.V0);

                }

            }

        }
        else {
            c.V0 = x.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            // In the swinging mode a hit below leaves the record untouched.
            if (c.V0 == 0) {
                c.RA = 0x801CF07C;
                MoveEntity_no4(c, m);
                c.RA = 0x801CF084;
                PrizeDropFall_no4(c, m);

            }

        }
        c.RA = x.ReadU32(c.SP + 60);
        c.S0 = x.ReadU32(c.SP + 56);
        c.SP = c.SP + 64;
        return;
    }
    /// <summary>
    /// Adds a signed byte from the table at 0x80182224, indexed by A0's low 16 bits, to the word at
    /// 0x80097BA8 and limits it to the word at 0x80097BAC, then destroys the current record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeart_no4(CpuContext c, IMemory m) {
        PSMemory x = (PSMemory)m;
        c.SP = c.SP - 24;
        x.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = x.ReadU32(c.V0 - 0x3824);
        x.WriteU32(c.SP + 20, c.RA);
        // The indirect call at 0x80040000 - 0x3824 takes the constant 0x67A in A0.
        c.A0 = 0x67A;
        c.RA = 0x801CF0B8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A1 = 0x80090000;
        c.A1 = c.A1 + 0x7BA8;
        c.S0 = c.S0 & 0xFFFF;
        c.At = (uint)0x80180000;
        c.At = c.At + c.S0;
        c.V0 = (uint)(sbyte)x.ReadU8(c.At + 0x2224);
        c.V1 = x.ReadU32(c.A1);
        c.A0 = 0x80090000;
        c.A0 = x.ReadU32(c.A0 + 0x7BAC);
        c.V0 = c.V0 + c.V1;
        x.WriteU32(c.A1, c.V0);
        // The limit is a signed compare, for example 98 plus 5 with a limit of 100 is stored as
        // 100.
        c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
        if (c.V0 != 0) {
            x.WriteU32(c.A1, c.A0);

        }
        c.A0 = 0x80070000;
        c.A0 = x.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801CF104;
        DestroyEntity_no4(c, m);
        c.RA = x.ReadU32(c.SP + 20);
        c.S0 = x.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
    /// <summary>
    /// Adds a table amount, chosen by A0 minus 2, to the word at 0x80097BF0, limits it to 999999
    /// (0xF423F), shows text chosen by the same index, and destroys the current record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectGold_no4(CpuContext c, IMemory m) {
        PSMemory x = (PSMemory)m;
        c.SP = c.SP - 32;
        x.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = x.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x6A9;
        x.WriteU32(c.SP + 24, c.RA);
        x.WriteU32(c.SP + 20, c.S1);
        c.RA = 0x801CF13C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The index is rebased by 2 and scaled by 4, so A0 = 2 reads the first word of the tables
        // at 0x80182194 and 0x8018216C, and A0 = 5 reads offset 12.
        c.S0 = c.S0 - 2;
        c.A1 = 0xF0000;
        c.A0 = 0x80090000;
        c.A0 = c.A0 + 0x7BF0;
        c.S0 = c.S0 & 0xFFFF;
        c.S1 = c.S0 << 2;
        c.V0 = x.ReadU32(c.A0);
        c.At = (uint)0x80180000;
        c.At = c.At + c.S1;
        c.V1 = x.ReadU32(c.At + 0x2194);
        c.A1 = c.A1 | 0x423F;
        c.V0 = c.V0 + c.V1;
        x.WriteU32(c.A0, c.V0);
        c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
        if (c.V0 != 0) {
            x.WriteU32(c.A0, c.A1);

        }
        c.S0 = 0x80090000;
        c.S0 = c.S0 + 0x7410;
        c.V0 = x.ReadU32(c.S0);
        // A nonzero word at 0x80097410 triggers a call through 0x80040000 - 0x384C with the word
        // at 0x80097414, and is then cleared, so the call runs once per set.
        if (c.V0 != 0) {
            c.A0 = 0x80090000;
            c.A0 = x.ReadU32(c.A0 + 0x7414);
            c.V0 = 0x80040000;
            c.V0 = x.ReadU32(c.V0 - 0x384C);
            c.RA = 0x801CF1B4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            x.WriteU32(c.S0, 0);

        }
        c.At = (uint)0x80180000;
        c.At = c.At + c.S1;
        c.A0 = x.ReadU32(c.At + 0x216C);
        // BottomCornerText_no4 gets the table word for this index in A0 and 1 in A1.
        c.A1 = 1;
        c.RA = 0x801CF1CC;
        BottomCornerText_no4(c, m);
        c.A0 = 0x80070000;
        c.A0 = x.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801CF1DC;
        DestroyEntity_no4(c, m);
        c.RA = x.ReadU32(c.SP + 24);
        c.S1 = x.ReadU32(c.SP + 20);
        c.S0 = x.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }

}
