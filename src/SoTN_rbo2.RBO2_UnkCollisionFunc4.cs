/*
 * Entity helpers that run on an emulated CPU state. Each method reads its arguments from A0–A2,
 * keeps the callee-saved registers it uses on a stack frame in emulated memory, restores them
 * before returning and leaves any result in V0. Several methods share the same pieces. The object
 * pointer stored at 2147942400 - 15432 is the object a collision probe moves, and halfword +44 of
 * an entity marks whether it still needs its first-call setup. The routines at 2149208652 and
 * 2149207704 are entered through Dispatcher.Call, and init and animation data are addressed from
 * the base 2149056512.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo2 {
    /// <summary>
    /// Nudges the shared object three units along one of four directions, probes for collision, and
    /// on a hit corrects the position and velocity words; returns a packed code in V0. The code is
    /// built from S0 (direction or bounce result), S2 (128 for a clear first probe, 64 for a
    /// second-probe hit, else 0), and the S4/S5 bonuses taken from the probe's flag halfword.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_UnkCollisionFunc4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // The 88-byte frame keeps RA and S0–S5 at SP+56..SP+80, and the probe callee fills the
        // buffer at SP+16.
        c.SP -= 88;
        a.WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 80, c.RA);
        a.WriteU32(c.SP + 76, c.S5);
        a.WriteU32(c.SP + 72, c.S4);
        a.WriteU32(c.SP + 68, c.S3);
        a.WriteU32(c.SP + 64, c.S2);
        a.WriteU32(c.SP + 60, c.S1);
        // RA receives the address execution would come back to, just as a jump-and-link would set
        // it, before control passes to the fixed routine.
        c.RA = 2149225980;
        Dispatcher.Call(c,m,2149208652);
        c.S2 = 0;
        c.S4 = 0;
        c.S5 = 0;
        // Only the low two bits of the argument pick the case, so an argument of 6 runs case 2. V1
        // therefore holds 0 to 3.
        c.S0 = c.S0 & 3;
        c.V1 = c.S0 & 255;
        c.V0 = 1;
        int next = 12;
        if (c.V1 == c.V0) {
            // S1 is cleared because the flag tests after the merge read it even when the probe
            // buffer is never copied.
            c.S1 = 0;
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            // S3 holds the address of a function pointer rather than the function itself, and
            // every probe re-reads it through a.ReadU32(c.S3).
            c.S3 = 2147745792;
            c.S3 = c.S3 - 14404;
            c.A1 = a.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
            // Case 1 steps the halfword at +6 down by 3 and writes it back before probing, so the
            // probe sees the moved position.
            c.A1 = c.A1 - 3;
            a.WriteU16(c.V0 + 6,(ushort)(c.A1));
            // The shift-left-then-arithmetic-right pair sign-extends the low 16 bits, so 0xFFFD
            // becomes -3 in A1.
            c.A1 = c.A1 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.RA = 2149226392;
            // Probe call with A0 = +2, A1 = +6, A2 = buffer and A3 = 0. A zero first word in the
            // buffer means the probe found nothing.
            Dispatcher.Call(c,m,c.V0);
            c.V0 = a.ReadU32(c.SP + 16);
            if (c.V0 == 0) {
                c.A2 = c.SP + 16;
                // No hit: label 2 steps the position back by velocity and then reflects it.
                next = 2;
            } else {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 - 15432);
                // The flag halfword is copied into S1 before the second probe reuses the buffer
                // and overwrites it.
                c.S1 = a.ReadU16(c.SP + 16);
                // Case 1 reads its correction from SP+48. Cases 0, 2 and 3 use SP+40, SP+36 and
                // SP+44.
                c.V1 = a.ReadU16(c.SP + 48);
                c.A1 = a.ReadU16(c.V0 + 6);
                c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
                c.A1 = c.A1 + c.V1;
                a.WriteU16(c.V0 + 6,(ushort)(c.A1));
                // The second probe checks 4 units past the corrected coordinate and is not written
                // back to the entity.
                c.A1 = c.A1 + 4;
                c.A1 = c.A1 << 16;
                c.V0 = a.ReadU32(c.S3);
                c.A1 = (uint)((int)(c.A1) >> 16);
                c.RA = 2149226468;
                Dispatcher.Call(c,m,c.V0);
                c.V0 = a.ReadU32(c.SP + 16);
                // Cases 0 and 1 test bit 2 of the second result, and cases 2 and 3 test bit 1. If
                // the bit is clear, flow goes straight to the flag tests with no velocity change.
                c.V0 = c.V0 & 2;
                if (c.V0 == 0) {
                    c.V0 = c.S1 & 32768;
                } else {
                    c.V0 = c.S1 & 32768;
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU32(c.V1 - 15432);
                    c.V0 = a.ReadU32(c.V1 + 8);
                    c.S2 = 64;
                    // A positive word at +8 yields code 2. Otherwise the code is 3 and +8 is
                    // negated first, so -5 becomes 5 before label 1 moves it into +12.
                    if ((int)c.V0 > 0) {
                        c.S0 = 2;
                    } else {
                        c.S0 = 3;
                        c.V0 = 0 - c.V0;
                        a.WriteU32(c.V1 + 8,c.V0);
                    }
                    next = 1;
                }
            }
        } else {
            c.S1 = 0;
            // With case 1 handled above, the only reachable value here below 2 is 0.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                c.A2 = c.SP + 16;
                if (c.V1 == 0) {
                    c.A3 = 0;
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU32(c.V0 - 15432);
                    c.S3 = 2147745792;
                    c.S3 = c.S3 - 14404;
                    c.A1 = a.ReadU16(c.V0 + 6);
                    c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
                    // Case 0 mirrors case 1 with a +3 step and reads its correction from SP+40.
                    c.A1 = c.A1 + 3;
                    a.WriteU16(c.V0 + 6,(ushort)(c.A1));
                    c.A1 = c.A1 << 16;
                    c.V0 = a.ReadU32(c.S3);
                    c.A1 = (uint)((int)(c.A1) >> 16);
                    c.RA = 2149226124;
                    Dispatcher.Call(c,m,c.V0);
                    c.V0 = a.ReadU32(c.SP + 16);
                    // On a clear first probe, the word at +0 loses the word at +8 (for example 100
                    // - 7 = 93). The sign of +8 then chooses code 2 with +8 negated, or code 3.
                    if (c.V0 == 0) {
                        c.A2 = c.SP + 16;
                        c.A0 = 2147942400;
                        c.A0 = a.ReadU32(c.A0 - 15432);
                        c.S2 = 128;
                        c.V0 = a.ReadU32(c.A0);
                        c.V1 = a.ReadU32(c.A0 + 8);
                        c.A1 = a.ReadU32(c.A0 + 8);
                        c.V0 = c.V0 - c.V1;
                        if ((int)c.A1 <= 0) {
                            a.WriteU32(c.A0,c.V0);
                            c.S0 = 2;
                            c.V0 = 0 - c.A1;
                            a.WriteU32(c.A0 + 8,c.V0);
                        } else {
                            a.WriteU32(c.A0,c.V0);
                            c.S0 = 3;
                        }
                        next = 1;
                    } else {
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.V0 = 2147942400;
                        c.V0 = a.ReadU32(c.V0 - 15432);
                        c.S1 = a.ReadU16(c.SP + 16);
                        c.V1 = a.ReadU16(c.SP + 40);
                        c.A1 = a.ReadU16(c.V0 + 6);
                        c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
                        c.A1 = c.A1 + c.V1;
                        a.WriteU16(c.V0 + 6,(ushort)(c.A1));
                        // A subtracted 4 here, against the added 4 in case 1, probes on the
                        // opposite side of the corrected coordinate.
                        c.A1 = c.A1 - 4;
                        c.A1 = c.A1 << 16;
                        c.V0 = a.ReadU32(c.S3);
                        c.A1 = (uint)((int)(c.A1) >> 16);
                        c.RA = 2149226200;
                        Dispatcher.Call(c,m,c.V0);
                        c.V0 = a.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 2;
                        if (c.V0 == 0) {
                            c.V0 = c.S1 & 32768;
                        } else {
                            c.V0 = c.S1 & 32768;
                            c.V1 = 2147942400;
                            c.V1 = a.ReadU32(c.V1 - 15432);
                            c.V0 = a.ReadU32(c.V1 + 8);
                            c.S2 = 64;
                            // If +8 is positive, label 4 is entered directly, using the +8 value
                            // already in V0 and the object pointer in V1. Otherwise +8 is negated
                            // and label 3 reloads it.
                            if ((int)c.V0 > 0) {
                                c.S0 = 2;
                                next = 4;
                            } else {
                                c.S0 = 3;
                                c.V0 = 0 - c.V0;
                                a.WriteU32(c.V1 + 8,c.V0);
                                next = 3;
                            }
                        }
                    }
                } else {
                    c.V0 = c.S1 & 32768;
                }
            } else {
                c.V0 = 2;
                // Cases 2 and 3 move the halfword at +2 instead. A0 then carries the adjusted
                // value and A1 the sign-extended +6.
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU32(c.V0 - 15432);
                    c.S3 = 2147745792;
                    c.S3 = c.S3 - 14404;
                    c.A0 = a.ReadU16(c.V0 + 2);
                    c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
                    c.A0 = c.A0 + 3;
                    a.WriteU16(c.V0 + 2,(ushort)(c.A0));
                    c.A0 = c.A0 << 16;
                    c.V0 = a.ReadU32(c.S3);
                    c.A0 = (uint)((int)(c.A0) >> 16);
                    c.RA = 2149226712;
                    Dispatcher.Call(c,m,c.V0);
                    c.V0 = a.ReadU32(c.SP + 16);
                    if (c.V0 == 0) {
                        c.A2 = c.SP + 16;
                        c.A0 = 2147942400;
                        c.A0 = a.ReadU32(c.A0 - 15432);
                        c.S2 = 128;
                        // The other axis pairs the word at +4 with the velocity word at +12, and
                        // the codes here are 0 and 1 instead of 2 and 3.
                        c.V0 = a.ReadU32(c.A0 + 4);
                        c.V1 = a.ReadU32(c.A0 + 12);
                        c.A1 = a.ReadU32(c.A0 + 12);
                        c.V0 = c.V0 - c.V1;
                        if ((int)c.A1 <= 0) {
                            a.WriteU32(c.A0 + 4,c.V0);
                            c.S0 = 0;
                            c.V0 = 0 - c.A1;
                            a.WriteU32(c.A0 + 12,c.V0);
                        } else {
                            a.WriteU32(c.A0 + 4,c.V0);
                            c.S0 = 1;
                        }
                        // Label 7 copies the possibly negated +12 into +8 and clears +12.
                        next = 7;
                    } else {
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.V0 = 2147942400;
                        c.V0 = a.ReadU32(c.V0 - 15432);
                        c.S1 = a.ReadU16(c.SP + 16);
                        // Case 2 reads its correction from SP+36, and its second probe sits 4
                        // units below that sum.
                        c.V1 = a.ReadU16(c.SP + 36);
                        c.A0 = a.ReadU16(c.V0 + 2);
                        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
                        c.A0 = c.A0 + c.V1;
                        a.WriteU16(c.V0 + 2,(ushort)(c.A0));
                        c.A0 = c.A0 - 4;
                        c.A0 = c.A0 << 16;
                        c.V0 = a.ReadU32(c.S3);
                        c.A0 = (uint)((int)(c.A0) >> 16);
                        c.RA = 2149226788;
                        Dispatcher.Call(c,m,c.V0);
                        c.V0 = a.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0) {
                            c.V0 = c.S1 & 32768;
                        } else {
                            c.V0 = c.S1 & 32768;
                            c.V1 = 2147942400;
                            c.V1 = a.ReadU32(c.V1 - 15432);
                            c.V0 = a.ReadU32(c.V1 + 12);
                            c.S2 = 64;
                            // A positive +12 gives code 0 and jumps to label 10 with V0 still
                            // holding it. Otherwise code 1 is used, +12 is negated and label 9
                            // reloads it.
                            if ((int)c.V0 > 0) {
                                c.S0 = 0;
                                next = 10;
                            } else {
                                c.S0 = 1;
                                c.V0 = 0 - c.V0;
                                a.WriteU32(c.V1 + 12,c.V0);
                                next = 9;
                            }
                        }
                    }
                } else {
                    c.V0 = 3;
                    c.A2 = c.SP + 16;
                    // A2 is set before this compare, so case 3 reaches the probe with the buffer
                    // address already loaded.
                    if (c.V1 == c.V0) {
                        c.A3 = 0;
                        c.V0 = 2147942400;
                        c.V0 = a.ReadU32(c.V0 - 15432);
                        c.S3 = 2147745792;
                        c.S3 = c.S3 - 14404;
                        c.A0 = a.ReadU16(c.V0 + 2);
                        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
                        // Case 3 steps +2 down by 3. A clear probe falls to label 8, which repeats
                        // the case 2 no-hit adjustment.
                        c.A0 = c.A0 - 3;
                        a.WriteU16(c.V0 + 2,(ushort)(c.A0));
                        c.A0 = c.A0 << 16;
                        c.V0 = a.ReadU32(c.S3);
                        c.A0 = (uint)((int)(c.A0) >> 16);
                        c.RA = 2149226976;
                        Dispatcher.Call(c,m,c.V0);
                        c.V0 = a.ReadU32(c.SP + 16);
                        if (c.V0 == 0) {
                            c.A2 = c.SP + 16;
                            next = 8;
                        } else {
                            c.A2 = c.SP + 16;
                            c.A3 = 0;
                            c.V0 = 2147942400;
                            c.V0 = a.ReadU32(c.V0 - 15432);
                            c.S1 = a.ReadU16(c.SP + 16);
                            c.V1 = a.ReadU16(c.SP + 44);
                            c.A0 = a.ReadU16(c.V0 + 2);
                            c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
                            c.A0 = c.A0 + c.V1;
                            a.WriteU16(c.V0 + 2,(ushort)(c.A0));
                            // Case 3 adds 4 past the corrected +2, mirroring the subtraction in
                            // case 2.
                            c.A0 = c.A0 + 4;
                            c.A0 = c.A0 << 16;
                            c.V0 = a.ReadU32(c.S3);
                            c.A0 = (uint)((int)(c.A0) >> 16);
                            c.RA = 2149227052;
                            Dispatcher.Call(c,m,c.V0);
                            c.V0 = a.ReadU32(c.SP + 16);
                            c.V0 = c.V0 & 1;
                            if (c.V0 == 0) {
                                c.V0 = c.S1 & 32768;
                            } else {
                                c.V0 = c.S1 & 32768;
                                c.V1 = 2147942400;
                                c.V1 = a.ReadU32(c.V1 - 15432);
                                c.V0 = a.ReadU32(c.V1 + 12);
                                c.S2 = 64;
                                if ((int)c.V0 > 0) {
                                    c.S0 = 0;
                                } else {
                                    c.S0 = 1;
                                    c.V0 = 0 - c.V0;
                                    a.WriteU32(c.V1 + 12,c.V0);
                                }
                                next = 7;
                            }
                        }
                    } else {
                        c.V0 = c.S1 & 32768;
                    }
                }
            }
        }
        // The labels run in textual order so that one continues into the next: 2 → 3 → 4 → 11 and
        // 8 → 9 → 10 → 11. Label 12 skips them all with V0 already set to S1 & 32768.
        if (next == 2) {
            c.A0 = 2147942400;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.S2 = 128;
            c.V0 = a.ReadU32(c.A0);
            c.V1 = a.ReadU32(c.A0 + 8);
            c.A1 = a.ReadU32(c.A0 + 8);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                a.WriteU32(c.A0,c.V0);
                c.S0 = 2;
                c.V0 = 0 - c.A1;
                a.WriteU32(c.A0 + 8,c.V0);
            } else {
                a.WriteU32(c.A0,c.V0);
                c.S0 = 3;
            }
            next = 3;
        }
        // Label 3 reloads the object pointer and +8, because the paths entering it may have
        // negated +8 or left V1 unset.
        if (next == 3) {
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V0 = a.ReadU32(c.V1 + 8);
            next = 4;
        }
        // Label 4 clears +8 and stores its negation in +12, so +8 = 6 leaves +12 = -6.
        if (next == 4) {
            a.WriteU32(c.V1 + 8,0);
            c.V0 = 0 - c.V0;
            a.WriteU32(c.V1 + 12,c.V0);
            next = 11;
        }
        // Label 1 moves +8 into +12 unchanged and zeroes +8, unlike label 4, which negates it.
        if (next == 1) {
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.V1 = a.ReadU32(c.V0 + 8);
            a.WriteU32(c.V0 + 8,0);
            a.WriteU32(c.V0 + 12,c.V1);
            next = 11;
        }
        if (next == 8) {
            c.A0 = 2147942400;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.S2 = 128;
            c.V0 = a.ReadU32(c.A0 + 4);
            c.V1 = a.ReadU32(c.A0 + 12);
            c.A1 = a.ReadU32(c.A0 + 12);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                a.WriteU32(c.A0 + 4,c.V0);
                c.S0 = 0;
                c.V0 = 0 - c.A1;
                a.WriteU32(c.A0 + 12,c.V0);
            } else {
                a.WriteU32(c.A0 + 4,c.V0);
                c.S0 = 1;
            }
            next = 9;
        }
        // Label 9 mirrors label 3 for the +12 word.
        if (next == 9) {
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V0 = a.ReadU32(c.V1 + 12);
            next = 10;
        }
        // Label 10 clears +12 and stores its negation in +8.
        if (next == 10) {
            a.WriteU32(c.V1 + 12,0);
            c.V0 = 0 - c.V0;
            a.WriteU32(c.V1 + 8,c.V0);
            next = 11;
        }
        if (next == 7) {
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.V1 = a.ReadU32(c.V0 + 12);
            a.WriteU32(c.V0 + 12,0);
            a.WriteU32(c.V0 + 8,c.V1);
            next = 11;
        }
        // Labels that jumped here did not compute the first mask, so it is recomputed.
        if (next == 11) {
            c.V0 = c.S1 & 32768;
        }
        // Each test computes the next mask in both branches, and later matches overwrite earlier
        // ones. S4 ends as 12 for bit 8192, else 8 for 4096, else 4 for 32768.
        if (c.V0 == 0) {
            c.V0 = c.S1 & 4096;
        } else
        {
            c.V0 = c.S1 & 4096;
            c.S4 = 4;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 8192;
        } else
        {
            c.V0 = c.S1 & 8192;
            c.S4 = 8;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 2048;
        } else
        {
            c.V0 = c.S1 & 2048;
            c.S4 = 12;
        }
        // S5 ends as 16 for bit 16384, else 32 for bit 2048.
        if (c.V0 == 0) {
            c.V0 = c.S1 & 16384;
        } else
        {
            c.V0 = c.S1 & 16384;
            c.S5 = 32;
        }
        if (c.V0 == 0) {
            c.V0 = c.S0 + c.S2;
        } else
        {
            c.V0 = c.S0 + c.S2;
            c.S5 = 16;
        }
        // The sum keeps its low byte in V0. For example, case 0 with a clear probe and +8 = 5
        // gives 3 + 128 = 131. A case 0 hit with flags 32768|16384 and bit 2 clear gives 0 + 0 + 4
        // + 16 = 20.
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 255;
        // The saved registers come back from the same slots they were stored in, and the V0 result
        // is left untouched.
        c.RA = a.ReadU32(c.SP + 80);
        c.S5 = a.ReadU32(c.SP + 76);
        c.S4 = a.ReadU32(c.SP + 72);
        c.S3 = a.ReadU32(c.SP + 68);
        c.S2 = a.ReadU32(c.SP + 64);
        c.S1 = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
        c.SP += 88;
    }

    /// <summary>
    /// Two-phase explosion effect. On the first call, when +44 is zero, it initializes the entity
    /// and picks its look from the parameter halfword at +48. On later calls it advances a frame
    /// counter at +82, moves the word at +4 and, past 36 frames, calls the routine at 2149207704.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_EntityIntenseExplosion(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        c.V0 = a.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1088;
            c.RA = 2149227396;
            // Entity init is given the data block at 2149056512 + 1088, the same block
            // RBO2_InitializeUnkEntity uses.
            RBO2_InitializeEntity(c,m);
            c.V0 = 33136;
            a.WriteU16(c.S0 + 22,(ushort)(c.V0));
            c.V0 = 5;
            a.WriteU16(c.S0 + 84,(ushort)(c.V0));
            c.V0 = 1;
            a.WriteU16(c.S0 + 86,(ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + 48);
            c.V1 = 48;
            c.V0 = c.V0 & 240;
            // A nonzero high nibble in the low byte of +48 replaces the 33136 set above with 33173
            // and overrides the first byte store at +24 with 16. Otherwise +24 keeps 48.
            if (c.V0 != 0) {
                a.WriteU8(c.S0 + 24,(byte)(c.V1));
                c.V0 = 33173;
                a.WriteU16(c.S0 + 22,(ushort)(c.V0));
                c.V0 = 16;
                a.WriteU8(c.S0 + 24,(byte)(c.V0));
            } else
            {
                a.WriteU8(c.S0 + 24,(byte)(c.V1));
            }
            c.V0 = a.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 65280;
            // When the high byte of +48 is nonzero it replaces +36, and +36 then gets 8 added
            // either way. For example, +48 = 0x0300 gives +36 = 3 + 8 = 11.
            if (c.V0 != 0) {
                c.V0 = c.V0 >> 8;
                a.WriteU16(c.S0 + 36,(ushort)(c.V0));
            } else
            {
                c.V0 = c.V0 >> 8;
            }
            c.V0 = a.ReadU16(c.S0 + 36);
            c.V0 = c.V0 + 8;
            a.WriteU16(c.S0 + 36,(ushort)(c.V0));
        } else
        {
            c.V0 = a.ReadU16(c.S0 + 82);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 82,(ushort)(c.V0));
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V1 = a.ReadU16(c.S0 + 82);
            // The word at +4 drops by 16384 each frame. The value is computed before the branch,
            // and both branches store it.
            c.V0 = c.V0 - 16384;
            c.V1 = c.V1 & 1;
            // +86 increases only on even counter values, so it advances once every two frames.
            if (c.V1 == 0) {
                a.WriteU32(c.S0 + 4,c.V0);
                c.V0 = a.ReadU16(c.S0 + 86);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 86,(ushort)(c.V0));
            } else
            {
                a.WriteU32(c.S0 + 4,c.V0);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 82);
            // The compare is signed on the sign-extended counter, so the call happens once the
            // counter reaches 37 and on any later frame.
            c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 2149227584;
                Dispatcher.Call(c,m,2149207704);
            }
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// First call (+44 zero) initializes the entity with fixed size and timing values, takes its
    /// +22 value from +48 or a default, and increments +44 so that later calls animate instead.
    /// Later calls run the routine at 2149208652, animate with the table at 2149056512 + 5612, and
    /// call 2149207704 on the entity when RBO2_AnimateEntity returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_InitializeUnkEntity(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        c.V0 = a.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1088;
            c.RA = 2149227652;
            RBO2_InitializeEntity(c,m);
            c.V0 = 240;
            // Both halfwords at +26 and +28 get 416, and byte +108 gets 240.
            a.WriteU8(c.S0 + 108,(byte)(c.V0));
            c.V0 = 416;
            a.WriteU16(c.S0 + 26,(ushort)(c.V0));
            a.WriteU16(c.S0 + 28,(ushort)(c.V0));
            c.V0 = 8;
            a.WriteU16(c.S0 + 84,(ushort)(c.V0));
            c.V0 = 1;
            a.WriteU16(c.S0 + 86,(ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + 36);
            c.V1 = a.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + 16;
            // +36 gains 16 in both branches. A nonzero +48 is also copied into +22, otherwise +22
            // gets 33120.
            if (c.V1 != 0) {
                a.WriteU16(c.S0 + 36,(ushort)(c.V0));
                c.V0 = a.ReadU16(c.S0 + 48);
                a.WriteU16(c.S0 + 22,(ushort)(c.V0));
            } else
            {
                a.WriteU16(c.S0 + 36,(ushort)(c.V0));
                c.V0 = 33120;
                a.WriteU16(c.S0 + 22,(ushort)(c.V0));
            }
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44,(ushort)(c.V0));
        } else
        {
            c.RA = 2149227756;
            Dispatcher.Call(c,m,2149208652);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 5612;
            c.A1 = c.S0;
            c.RA = 2149227772;
            // The animation table goes in A0 and the entity in A1, and the V0 result decides
            // whether the routine at 2149207704 runs.
            RBO2_AnimateEntity(c,m);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 2149227788;
                Dispatcher.Call(c,m,2149207704);
            }
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Fills the destination entity (A2) from an id (A0) and a source entity (A1). The destination
    /// is first passed to the routine at 2149207704, then its id, a per-id word from a table, the
    /// position and several halfwords are copied from the source, and a fixed word is set at +52.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_MakeEntityFromId(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 32;
        a.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        c.RA = 2149227848;
        // This call runs before any field is written, so the stores below are what the destination
        // holds afterwards.
        Dispatcher.Call(c,m,2149207704);
        // +38 keeps only the low 16 bits of the id, and the table index uses the same 16 bits.
        a.WriteU16(c.S1 + 38,(ushort)(c.S0));
        c.S0 = c.S0 & 65535;
        // Each table entry is 4 bytes starting at 2149056512 + 916, so id 3 reads the word at
        // offset 916 + 12.
        c.S0 = c.S0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU32(c.At + 916);
        a.WriteU32(c.S1 + 40,c.V0);
        c.V0 = a.ReadU16(c.S2 + 2);
        a.WriteU16(c.S1 + 2,(ushort)(c.V0));
        c.V0 = a.ReadU16(c.S2 + 6);
        a.WriteU16(c.S1 + 6,(ushort)(c.V0));
        c.V0 = a.ReadU16(c.S2 + 90);
        a.WriteU16(c.S1 + 90,(ushort)(c.V0));
        c.V0 = a.ReadU16(c.S2 + 36);
        c.V1 = 3439329280;
        a.WriteU16(c.S1 + 36,(ushort)(c.V0));
        c.V0 = a.ReadU16(c.S2 + 84);
        // The word written at +52 is 3439329280 with bit 8192 added.
        c.V1 = c.V1 | 8192;
        a.WriteU32(c.S1 + 52,c.V1);
        a.WriteU16(c.S1 + 84,(ushort)(c.V0));
        c.V1 = a.ReadU16(c.S2 + 22);
        c.V0 = c.V1 & 32768;
        // If bit 32768 of the source's +22 is set, the destination takes the source's +106 instead
        // of its +22.
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S2 + 106);
            a.WriteU16(c.S1 + 22,(ushort)(c.V0));
        } else
        {
            a.WriteU16(c.S1 + 22,(ushort)(c.V1));
        }
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Spawns up to six entities around the shared object pointer. All of them share one random
    /// value at +128 and one random value at +132, and each gets a distinct value at +133.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_MakeExplosions(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 48;
        a.WriteU32(c.SP + 40, c.RA);
        a.WriteU32(c.SP + 36, c.S5);
        a.WriteU32(c.SP + 32, c.S4);
        a.WriteU32(c.SP + 28, c.S3);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 20, c.S1);
        a.WriteU32(c.SP + 16, c.S0);
        c.RA = 2149228044;
        Random_rbo2(c,m);
        // S4 is a random value from 0 to 3, written to byte +132 of every spawned entity.
        c.S4 = c.V0 & 3;
        c.RA = 2149228052;
        Random_rbo2(c,m);
        c.V0 = c.V0 & 15;
        c.V0 = c.V0 << 8;
        // S3 is (random & 15) * 256 - 2048, in steps of 256 from -2048 to 1792. For example, 5
        // gives 1280 - 2048 = -768.
        c.S3 = c.V0 - 2048;
        c.S1 = 0;
        // S2 is the start of the allocation range, and S2 + 6016 its end argument. Both are
        // reloaded each pass because the calls may change A0.
        c.S2 = 2148007936;
        c.S2 = c.S2 - 10152;
        c.S5 = 6;
        c.A0 = c.S2;
        do {
            // The loop polls interrupts once per pass.
            Interrupts.Poll(c, m);
            c.A1 = c.S2 + 6016;
            c.RA = 2149228092;
            RBO2_AllocEntity(c,m);
            c.S0 = c.V0;
            // A zero return means nothing was allocated, so that pass sets only A0 and the counter
            // still advances.
            if (c.S0 == 0) {
                c.A0 = 2;
            } else
            {
                c.A0 = 2;
                c.A1 = 2147942400;
                c.A1 = a.ReadU32(c.A1 - 15432);
                c.A2 = c.S0;
                c.RA = 2149228120;
                // The call receives A0 = 2, A1 = the object pointer and A2 = the new entity.
                RBO2_CreateEntityFromEntity(c,m);
                // Byte +133 gets 6 minus the pass index, so the entities get 6, 5, 4, 3, 2, 1,
                // with gaps where allocation failed.
                c.V0 = c.S5 - c.S1;
                a.WriteU8(c.S0 + 133,(byte)(c.V0));
                a.WriteU16(c.S0 + 128,(ushort)(c.S3));
                a.WriteU8(c.S0 + 132,(byte)(c.S4));
            }
            c.S1 = c.S1 + 1;
            // The signed compare stops the loop after passes 0 through 5.
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.S2;
        }     while (true);
        c.A0 = c.S2;
        c.RA = a.ReadU32(c.SP + 40);
        c.S5 = a.ReadU32(c.SP + 36);
        c.S4 = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 48;
    }
}
