/*
 * Game-object routines working on the emulated register file in CpuContext and memory reached
 * through PSMemory. They implement ground probing along a path, player overlap and push-out,
 * turning a destroyed object into a pickup, falling and bobbing motion, and heart and gold
 * collection. Most of them read the same record through the pointer stored at 2147942400 - 15432,
 * using its halfwords at +2 and +6 and words at +8 and +12. Callers pass arguments in A0 to A3 and
 * read any result from V0. Each method saves the S registers and RA it changes on the emulated
 * stack and restores them before it returns. Helpers are reached either directly or through
 * function pointers read from the table below 2147745792, called with Dispatcher.Call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo3 {
    /// <summary>
    /// Walks a list of halfword pairs at A0 (A1 entries, signed 16-bit), one probe per pair. Each
    /// pair moves two running positions seeded from the record's halfwords at +2 and +6. Each probe
    /// goes through the pointer at 2147745792 - 14404, and the first probe that sets bit 2 in its
    /// result word adds a correction to the record's +2 halfword.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AAA78_bo3(CpuContext c, IMemory m) {
        // Every later read and write goes through this PSMemory view; the cast throws
        // InvalidCastException if m is some other IMemory.
        PSMemory a = (PSMemory)(object)m;
            c.V0 = c.A1;
            c.A1 = 2147942400;
        // A1 is reused as a scratch base here, so the entry count has already been copied to V0.
        c.A1 = a.ReadU32(c.A1 - 15432u);
            // The 88-byte frame keeps RA and S0 to S5 at SP+56..80 and leaves SP+16 upward as the
            // buffer the probe helper fills.
            c.SP = c.SP - 88;
        a.WriteU32(c.SP + 80, c.RA);
        a.WriteU32(c.SP + 76, c.S5);
        a.WriteU32(c.SP + 72, c.S4);
        a.WriteU32(c.SP + 68, c.S3);
        a.WriteU32(c.SP + 64, c.S2);
        a.WriteU32(c.SP + 60, c.S1);
        a.WriteU32(c.SP + 56, c.S0);
            c.S3 = a.ReadU32(c.A1 + 8);
            // A zero word at record+8 means no probing happens at all; otherwise its sign picks
            // the direction of the first coordinate in each step.
            if (c.S3 == 0) {
                c.S0 = c.A0;
            }
            else {
                c.S0 = c.A0;
                c.V0 = c.V0 << 16;
                // Only the low 16 bits of the count count, sign-extended, so a count of zero or
                // anything above 32767 in the low half skips the loop.
                c.V0 = (uint)((int)c.V0 >> 16);
        c.S1 = a.ReadU16(c.A1 + 2);
        c.S4 = a.ReadU16(c.A1 + 6);
                if ((int)c.V0 <= 0) {
                    c.S2 = 0;
                }
                else {
                    c.S2 = 0;
                    c.S5 = c.V0;
                    do {
                        Interrupts.Poll(c, m);
                        // With a negative record+8 the first halfword of each pair is added,
                        // otherwise subtracted. Example: +2 = 100 and pairs {4,8},{4,0} with a
                        // positive word give probes at 96 and then 92.
                        if ((int)c.S3 < 0) {
        c.V0 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 + c.V0;
                        }
                        else {
        c.V0 = a.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
        // The second halfword of each pair is always added to S4, so the pairs are running deltas
        // and not absolute offsets.
        c.A1 = a.ReadU16(c.S0);
        c.V0 = 2147745792;
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        // RA holds the return point for the dispatched helper, which gets the
                        // sign-extended positions in A0 and A1, the buffer SP+16 in A2 and zero in
                        // A3.
                        c.RA = 2149231400;
                        Dispatcher.Call(c, m, c.V0);
        // Only bit 2 of the first buffer word counts as a hit; without it the pointer passes the
        // second halfword and the loop goes on.
        c.V1 = a.ReadU32(c.SP + 16);
        c.V0 = c.V1 & 2;
                        if (c.V0 == 0) {
                            c.S0 = c.S0 + 2;
                        }
                        else {
                            c.S0 = c.S0 + 2;
        // When bit 32768 is also set, a hit on the first pair (S2 low half zero) is ignored and
        // the walk continues.
        c.V0 = c.V1 & 32768;
                            if (c.V0 == 0) {
                                c.V0 = c.S2 << 16;
                            }
                            else {
                                c.V0 = c.S2 << 16;
                                if (c.V0 == 0) {
                                    c.V0 = c.S2 + 1;
                                    goto L_801AAB5C;
                                }
                                c.V0 = c.S2 + 1;
                            }
                            // The correction is the buffer halfword at +28 when record+8 is
                            // negative and +20 otherwise, added to record+2. The break means one
                            // correction per call.
                            if ((int)c.S3 < 0) {
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.A0 = a.ReadU16(c.SP + 44);
                            }
                            else {
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.A0 = a.ReadU16(c.SP + 36);
                            }
        c.V1 = a.ReadU16(c.V0 + 2);
                            c.V1 = c.V1 + c.A0;
        a.WriteU16(c.V0 + 2, (ushort)c.V1);
                            break;
                        }
                        // The counter is compared as a signed 16-bit value against the
                        // sign-extended count in S5.
                        c.V0 = c.S2 + 1;
                        L_801AAB5C:
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                    } while (c.V0 != 0);
                }
            }
        // The saved registers come back from the same slots used in the prologue, so S0 to S5 and
        // RA look unchanged to the caller.
        c.RA = a.ReadU32(c.SP + 80);
        c.S5 = a.ReadU32(c.SP + 76);
        c.S4 = a.ReadU32(c.SP + 72);
        c.S3 = a.ReadU32(c.SP + 68);
        c.S2 = a.ReadU32(c.SP + 64);
        c.S1 = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
        }

    /// <summary>
    /// Tests the record at A0 against the block at 2147942400 + 13272 (held in S4), with
    /// half-extents A1 and A2 and option bits A3. On overlap it may push that block's +2 or +6
    /// halfword out and mirror the move elsewhere. V0 returns 0 when nothing moves, 1 after a
    /// horizontal push, and 4 or 2 (or 0) after a push on +6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_GetPlayerCollisionWith(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 88;
        a.WriteU32(c.SP + 76, c.S5);
            c.S5 = c.A1;
        a.WriteU32(c.SP + 68, c.S3);
            c.S3 = c.A2;
        a.WriteU32(c.SP + 64, c.S2);
        a.WriteU32(c.SP + 72, c.S4);
            c.S4 = 2147942400;
            c.S4 = c.S4 + 13272;
        a.WriteU32(c.SP + 84, c.RA);
        a.WriteU32(c.SP + 80, c.S6);
        a.WriteU32(c.SP + 60, c.S1);
        a.WriteU32(c.SP + 56, c.S0);
        c.S0 = a.ReadU16(c.A0 + 2);
        c.T0 = a.ReadU16(c.A0 + 6);
            c.S6 = 2147942400;
        c.S6 = a.ReadU32(c.S6 + 12076);
            c.V0 = c.S0 + 32;
            c.V0 = c.V0 & 65535;
            // Adding 32 and masking to 16 bits turns a signed range test into one unsigned
            // compare: the +2 halfword must lie in -32..288, and the +6 halfword likewise in
            // -384..384, or V0 = 0 at once.
            c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
            if (c.V0 == 0) {
                c.S2 = c.A3;
            }
            else {
                c.S2 = c.A3;
                c.V0 = c.T0 + 384;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)(c.V0 < 769 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0;
                }
                else {
                    c.V0 = 0;
        c.V0 = 2147942400;
        c.V0 = a.ReadU16(c.V0 + 13278);
                    c.V0 = c.V0 - c.T0;
                    c.T0 = c.V0;
        c.V0 = 2147942400;
        c.V0 = a.ReadU16(c.V0 + 13274);
        c.V1 = a.ReadU16(c.A0 + 20);
                    // A nonzero halfword at A0+20 flips the sign of the offset at A0+16 before it
                    // is combined with the block's distance from the record.
                    if (c.V1 == 0) {
                        c.A1 = c.V0 - c.S0;
                    }
                    else {
                        c.A1 = c.V0 - c.S0;
        c.V0 = a.ReadU16(c.A0 + 16);
                        c.S0 = c.V0 + c.A1;
                        goto L_801AB0C0;
                    }
        c.V0 = a.ReadU16(c.A0 + 16);
                    c.S0 = c.A1 - c.V0;
                    L_801AB0C0:
        c.V0 = a.ReadU16(c.A0 + 18);
                    c.S1 = c.T0 - c.V0;
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14232u);
                    c.A0 = c.SP + 16;
                    c.RA = 2149231776;
                    // The helper fills the buffer at SP+16. Its halfwords at +20 and +24 widen the
                    // two half-extents before the overlap test.
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.S0 << 16;
                    // T2 bit 0 records a positive horizontal offset and bit 1 a positive vertical
                    // one; later branches use these to pick a push direction.
                    c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
                    c.T2 = c.A0;
        c.V0 = a.ReadU16(c.SP + 36);
        c.V1 = a.ReadU16(c.SP + 40);
                    c.A1 = c.S5 + c.V0;
                    c.V0 = c.S1 << 16;
                    if ((int)c.V0 <= 0) {
                        c.A2 = c.S3 + c.V1;
                    }
                    else {
                        c.A2 = c.S3 + c.V1;
                        c.T2 = c.A0 | 2;
                    }
                    c.T1 = c.S0 + c.A1;
                    c.S0 = c.T1;
                    c.A3 = c.S1 + c.A2;
                    c.T0 = c.A3;
                    // Offset plus half-extent must fall in 0..twice the half-extent as an unsigned
                    // 16-bit value. Example: extent 10 and offset -15 give 65531, above 20, so no
                    // overlap; offset 5 gives 15, which overlaps.
                    c.S5 = c.A1 << 1;
                    c.V0 = c.S0 & 65535;
                    c.A0 = c.S5 & 65535;
                    c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.S3 = c.A2 << 1;
                    }
                    else {
                        c.S3 = c.A2 << 1;
                        c.V1 = c.T0 & 65535;
                        c.V0 = c.S3 & 65535;
                        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 0;
                        }
                        else {
                            c.V0 = 0;
                            c.V0 = c.T1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            // A horizontal position of exactly 0 or exactly twice the extent skips
                            // both vertical pushes and goes straight to the side checks.
                            if (c.V0 != 0) {
                                if (c.V0 == c.A0) {
                                    c.V0 = c.S2 & 4;
                                }
                                else {
                                    c.V0 = c.S2 & 4;
                                    if (c.V0 == 0) {
                                        c.V1 = c.T2 & 65535;
                                    }
                                    else {
                                        c.V1 = c.T2 & 65535;
                                        c.V0 = 2;
                                        // Option bit 4 allows the push toward smaller +6. It is
                                        // skipped when T2 is exactly 2, and needs a non-negative
                                        // word at block+12 and a depth under 8.
                                        if (c.V1 == c.V0) {
                                            c.V0 = c.S2 & 2;
                                            goto L_801AB298;
                                        }
                                        c.V0 = c.S2 & 2;
        c.V0 = a.ReadU32(c.S4 + 12);
                                        if ((int)c.V0 < 0) {
                                            c.V0 = c.A3 << 16;
                                        }
                                        else {
                                            c.V0 = c.A3 << 16;
                                            c.V0 = (uint)((int)c.V0 >> 16);
                                            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                                            if (c.V0 == 0) {
                                                c.V0 = c.S6 & 3;
                                            }
                                            else {
                                                c.V0 = c.S6 & 3;
                                                c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                                                // V0 becomes 4 only when the low two bits of the
                                                // word from 2147942400 + 12076 are zero, else 0.
                                                c.V0 = c.V0 << 2;
        c.A1 = 2148073472;
                                                c.A1 = c.A1 + 29838;
        c.V1 = a.ReadU16(c.S4 + 6);
        c.A2 = 2147942400;
                                                c.A2 = c.A2 + 12064;
                                                c.V1 = c.V1 - c.A3;
        // The same depth is taken off the halfword at 2148073472 + 29838. The flag word at
        // 2147942400 + 12064 gets 64 plus a low bit (1, 2, 4 or 8), one bit per push direction.
        a.WriteU16(c.S4 + 6, (ushort)c.V1);
        c.V1 = a.ReadU16(c.A1);
        c.A0 = a.ReadU32(c.A2);
                                                c.V1 = c.V1 - c.A3;
                                                c.A0 = c.A0 | 65;
                                                goto L_801AB368;
                                            }
                                        }
                                    }
                                    c.V0 = c.S2 & 2;
                                    L_801AB298:
                                    if (c.V0 == 0) {
                                        c.V0 = c.T2 & 2;
                                    }
                                    else {
                                        c.V0 = c.T2 & 2;
                                        if (c.V0 == 0) {
                                            c.V0 = c.T0 << 16;
                                            goto L_801AB2E0;
                                        }
                                        c.V0 = c.T0 << 16;
        c.V0 = a.ReadU32(c.S4 + 12);
                                        // Option bit 2 with T2 bit 1 allows the push toward larger
                                        // +6 by the distance to the far edge. It needs block+12
                                        // not positive or option bit 16, and a distance under 16.
                                        if ((int)c.V0 <= 0) {
                                            c.A3 = c.S3 - c.T0;
                                        }
                                        else {
                                            c.A3 = c.S3 - c.T0;
                                            c.V0 = c.S2 & 16;
                                            if (c.V0 == 0) {
                                                c.V0 = c.T0 << 16;
                                                goto L_801AB2E0;
                                            }
                                            c.V0 = c.T0 << 16;
                                        }
                                        c.V0 = c.A3 << 16;
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                                        if (c.V0 == 0) {
                                            // When the distance is 16 or more, T0 takes that
                                            // distance, and the side checks below see it in place
                                            // of the original vertical position.
                                            c.T0 = c.A3;
                                        }
                                        else {
                                            c.T0 = c.A3;
                                            c.V0 = c.S6 & 3;
                                            c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                                            c.V0 = c.V0 << 1;
        c.A1 = 2148073472;
                                            c.A1 = c.A1 + 29838;
        c.V1 = a.ReadU16(c.S4 + 6);
        c.A2 = 2147942400;
                                            c.A2 = c.A2 + 12064;
                                            c.V1 = c.A3 + c.V1;
        a.WriteU16(c.S4 + 6, (ushort)c.V1);
        c.V1 = a.ReadU16(c.A1);
        c.A0 = a.ReadU32(c.A2);
                                            c.V1 = c.A3 + c.V1;
                                            c.A0 = c.A0 | 66;
                                            goto L_801AB368;
                                        }
                                    }
                                }
                            }
                            c.V0 = c.T0 << 16;
                            L_801AB2E0:
                            c.V1 = (uint)((int)c.V0 >> 16);
                            // A vertical position of 0 or twice the vertical extent, or option bit
                            // 1 clear, ends with V0 = 0.
                            if (c.V1 == 0) {
        c.V0 = c.S3 & 65535;
                                goto L_801AB328;
                            }
        c.V0 = c.S3 & 65535;
                            if (c.V1 == c.V0) {
                                c.V0 = c.S2 & 1;
                                goto L_801AB328;
                            }
                            c.V0 = c.S2 & 1;
                            if (c.V0 == 0) {
                                c.V0 = c.T2 & 1;
                                goto L_801AB328;
                            }
                            c.V0 = c.T2 & 1;
                            // T2 bit 0 set pushes +2 up by the distance to the far edge; clear
                            // pushes it down by the offset itself.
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
                                    // Option bit 8 caps the push at 2 per call. Example: a
                                    // distance of 7 moves +2 by 2, while a distance of 2 moves it
                                    // by 2 uncapped.
                                    c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                                    if (c.V0 != 0) {
                                        c.V0 = 1;
                                        goto L_801AB31C;
                                    }
                                    c.V0 = 1;
                                    c.S0 = 2;
                                }
                                c.V0 = 1;
                                L_801AB31C:
        c.A1 = 2148073472;
                                c.A1 = c.A1 + 29834;
        c.V1 = a.ReadU16(c.S4 + 2);
        c.A2 = 2147942400;
                                c.A2 = c.A2 + 12064;
                                // The halfword at 2148073472 + 29834 gets the same horizontal move
                                // as block+2.
                                c.V1 = c.S0 + c.V1;
        a.WriteU16(c.S4 + 2, (ushort)c.V1);
        c.V1 = a.ReadU16(c.A1);
        c.A0 = a.ReadU32(c.A2);
                                c.V1 = c.S0 + c.V1;
                                c.A0 = c.A0 | 72;
                                goto L_801AB368;
                            }
                            c.V0 = c.S2 & 8;
                            if (c.V0 == 0) {
                                c.V0 = c.S0 << 16;
                            }
                            else {
                                c.V0 = c.S0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                                if (c.V0 != 0) {
                                    c.V0 = 1;
                                    goto L_801AB35C;
                                }
                                c.V0 = 1;
                                c.S0 = 2;
                            }
                            c.V0 = 1;
                            L_801AB35C:
        c.A1 = 2148073472;
                            c.A1 = c.A1 + 29834;
        c.V1 = a.ReadU16(c.S4 + 2);
        c.A2 = 2147942400;
                            c.A2 = c.A2 + 12064;
                            c.V1 = c.V1 - c.S0;
        a.WriteU16(c.S4 + 2, (ushort)c.V1);
        c.V1 = a.ReadU16(c.A1);
        c.A0 = a.ReadU32(c.A2);
                            c.V1 = c.V1 - c.S0;
                            c.A0 = c.A0 | 68;
                            // All four push paths meet here: one halfword store and the flag-word
                            // update, with V0 already set by the branch taken.
                            L_801AB368:
        a.WriteU16(c.A1, (ushort)c.V1);
        a.WriteU32(c.A2, c.A0);
                            goto L_801AB370;
                        }
                    }
                    // Reached on overlap without a push; V0 = 0.
                    L_801AB328:
                    c.V0 = 0;
                }
            }
            L_801AB370:
        c.RA = a.ReadU32(c.SP + 84);
        c.S6 = a.ReadU32(c.SP + 80);
        c.S5 = a.ReadU32(c.SP + 76);
        c.S4 = a.ReadU32(c.SP + 72);
        c.S3 = a.ReadU32(c.SP + 68);
        c.S2 = a.ReadU32(c.SP + 64);
        c.S1 = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
        }

    /// <summary>
    /// Calls BO3_PreventEntityFromRespawning on the entity in A0. Then it either destroys the
    /// entity or rewrites it in place as a pickup, depending on bit 2 of the byte at 2148073472 +
    /// 31086.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 24;
        a.WriteU32(c.SP + 16, c.S0);
        a.WriteU32(c.SP + 20, c.RA);
            c.S0 = c.A0;
            c.RA = 2149232424;
            BO3_PreventEntityFromRespawning(c, m);
            c.V0 = 2148073472;
        c.V0 = a.ReadU8(c.V0 + 31086);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 2149232456;
                DestroyEntity_bo3(c, m);
            }
            else {
        c.V0 = a.ReadU16(c.S0 + 48);
                // Only the low 12 bits of +48 are kept. Example: 4296 keeps 200, which is at least
                // 128 and becomes 72 in the second branch.
                c.A0 = c.V0 & 4095;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = (uint)(c.V1 < 128 ? 1 : 0);
                if (c.V0 == 0) {
        a.WriteU16(c.S0 + 48, (ushort)c.V1);
                }
                else {
        a.WriteU16(c.S0 + 48, (ushort)c.V1);
                    // Values below 128 keep their number, get 3 at +38 and the address 2149253120
                    // - 19140 at +40, and have the halfwords at +80 and +82 cleared.
                    c.V0 = 3;
        a.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = 2149253120;
                    c.V0 = c.V0 - 19140;
        a.WriteU32(c.S0 + 40, c.V0);
        a.WriteU16(c.S0 + 82, (ushort)0);
        a.WriteU16(c.S0 + 80, (ushort)0);
                    goto L_801AC3DC;
                }
                // Values of 128 and up lose 128 and get 10 at +38 and the address 2149253120 -
                // 16560 at +40.
                c.V1 = c.A0 - 128;
                c.V0 = 10;
        a.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 2149253120;
                c.V0 = c.V0 - 16560;
        a.WriteU32(c.S0 + 40, c.V0);
            L_801AC3DC:
                c.V0 = 16;
        a.WriteU16(c.S0 + 48, (ushort)c.V1);
        a.WriteU8(c.S0 + 109, (byte)c.V0);
        a.WriteU16(c.S0 + 44, (ushort)0);
            }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

    /// <summary>
    /// While record+12 is non-negative, it adds the signed step at record+136 to the word at +132
    /// and copies the sum to +8. It then raises +12 by 8192 when +12 is below 16384.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_PrizeDropFall(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
            c.A0 = 2147942400;
        c.A0 = a.ReadU32(c.A0 - 15432u);
            c.V0 = a.ReadU32(c.A0 + 12);
            if ((int)c.V0 >= 0) {
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 136);
        c.V1 = a.ReadU32(c.A0 + 132);
                c.V1 = c.V0 + c.V1;
                c.V0 = 65536;
        a.WriteU32(c.A0 + 132, c.V1);
                // The step reverses sign only when the sum lands exactly on 65536 or on 4294901760
                // (minus 65536), so the +132 value swings between those two bounds.
                if (c.V1 == c.V0) {
        a.WriteU32(c.A0 + 8, c.V1);
                }
                else {
        a.WriteU32(c.A0 + 8, c.V1);
                    c.V0 = 4294901760;
                    if (c.V1 != c.V0) {
                        goto L_801AC6B0;
                    }
                }
                c.V0 = a.ReadU16(c.A0 + 136);
                c.V0 = 0 - c.V0;
        a.WriteU16(c.A0 + 136, (ushort)c.V0);
                L_801AC6B0:
        c.A0 = 2147942400;
        c.A0 = a.ReadU32(c.A0 - 15432u);
            }
        c.V1 = a.ReadU32(c.A0 + 12);
            // Example: +12 = 12288 becomes 20480 and stays there on later calls; a negative +12
            // skips the swing above but still grows.
            c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 + 8192;
                return;
            }
            c.V0 = c.V1 + 8192;
        a.WriteU32(c.A0 + 12, c.V0);
        }

    /// <summary>
    /// Probes below and, when record+8 is negative, above the record's position, then either lands
    /// it or keeps it falling. The low 16 bits of A0 choose which falling helper runs:
    /// BO3_FallEntity when nonzero, BO3_PrizeDropFall when zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_PrizeDropFall2(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
        c.V1 = 2147942400;
        c.V1 = a.ReadU32(c.V1 - 15432u);
            c.SP = c.SP - 64;
        a.WriteU32(c.SP + 60, c.RA);
        a.WriteU32(c.SP + 56, c.S0);
        c.V0 = a.ReadU32(c.V1 + 8);
            // While record+8 is negative, the probe 7 units toward smaller +6 runs first. If it
            // reports bit 1 or 4, record+12 is cleared.
            if ((int)c.V0 >= 0) {
            c.S0 = c.A0;
            }
            else {
            c.S0 = c.A0;
                c.A2 = c.SP + 16;
                c.A3 = 0;
        c.A0 = (uint)(short)a.ReadU16(c.V1 + 2);
            c.A1 = (uint)(short)a.ReadU16(c.V1 + 6);
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 - 7;
                c.RA = 2149232792;
            Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
                if (c.V0 == 0) {
                    c.A2 = c.SP + 16;
                    goto L_801AC828;
                }
                c.A2 = c.SP + 16;
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        a.WriteU32(c.V0 + 12, 0);
            }
            // The second probe is 7 units toward larger +6 and shares the buffer at SP+16, so its
            // result replaces the first one.
            c.A2 = c.SP + 16;
            L_801AC828:
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432u);
            c.A3 = 0;
        c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7;
            c.RA = 2149232872;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S0 & 65535;
            // With a nonzero mode and a clear probe, func_801A9ED0 runs and then BO3_FallEntity.
            if (c.V0 != 0) {
                c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
                if (c.V0 == 0) {
                    c.RA = 2149232912;
            func_801A9ED0(c, m);
                    c.RA = 2149232920;
            BO3_FallEntity(c, m);
                }
                else {
            c.A0 = 2147942400;
            c.A0 = a.ReadU32(c.A0 - 15432u);
        // On a hit, both words at +8 and +12 are zeroed. Bit 4 then adds 8192 to the word at +4;
        // otherwise the probe's halfword at buffer+24 is added to +6.
        a.WriteU32(c.A0 + 8, 0);
        a.WriteU32(c.A0 + 12, 0);
                    c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 4;
                    if (c.V0 != 0) {
            c.V0 = a.ReadU32(c.A0 + 4);
                c.V0 = c.V0 + 8192;
            a.WriteU32(c.A0 + 4, c.V0);
                    }
                    else {
            c.V0 = a.ReadU16(c.A0 + 6);
        c.V1 = a.ReadU16(c.SP + 40);
                c.V0 = c.V0 + c.V1;
            a.WriteU16(c.A0 + 6, (ushort)c.V0);
                    }
                }
            }
            else {
                // With mode zero, a hit does nothing more; only a clear probe runs func_801A9ED0
                // and BO3_PrizeDropFall.
                c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
                if (c.V0 == 0) {
                    c.RA = 2149233040;
            func_801A9ED0(c, m);
                    c.RA = 2149233048;
            BO3_PrizeDropFall(c, m);
                }
            }
        c.RA = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
        }

    /// <summary>
    /// Calls the pointer at 2147745792 - 14372 with 1658, adds a signed byte picked by the low 16
    /// bits of A0 to a counter, caps it, and destroys the current record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_CollectHeart(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 24;
        a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        a.WriteU32(c.SP + 20, c.RA);
            c.A0 = 1658;
            c.RA = 2149233100;
        Dispatcher.Call(c, m, c.V0);
            c.A1 = 2148073472;
            c.A1 = c.A1 + 31656;
            c.S0 = c.S0 & 65535;
            c.At = 2149056512;
            c.At = c.At + c.S0;
        // The byte comes from the table at 2149056512 + 6440 and is sign-extended, so entries can
        // also lower the counter.
        c.V0 = (uint)(sbyte)a.ReadU8(c.At + 6440);
        c.V1 = a.ReadU32(c.A1);
        c.A0 = 2148073472;
        c.A0 = a.ReadU32(c.A0 + 31660);
            c.V0 = c.V0 + c.V1;
        a.WriteU32(c.A1, c.V0);
            // The cap is the word at 2148073472 + 31660, compared as signed. Example: counter 48,
            // entry 5 and cap 50 store 50, not 53.
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0) {
        a.WriteU32(c.A1, c.A0);
            }
        // The record pointer is reloaded from 2147942400 - 15432 because A0 was overwritten above.
        c.A0 = 2147942400;
        c.A0 = a.ReadU32(c.A0 - 15432u);
            c.RA = 2149233176;
            DestroyEntity_bo3(c, m);
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

    /// <summary>
    /// Calls the pointer at 2147745792 - 14372 with 1705 and adds a word from a table to the
    /// counter at 2148073472 + 31728. It may clear a pending entry, shows a text through
    /// BO3_BottomCornerText and destroys the current record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_CollectGold(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 32;
        a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1705;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
            c.RA = 2149233232;
        Dispatcher.Call(c, m, c.V0);
            // The table index is A0 minus 2, kept to 16 bits and scaled by 4. Example: A0 = 5
            // reads the entry at byte 12. S1 keeps that offset for the second table below.
            c.S0 = c.S0 - 2;
            c.A1 = 983040;
            c.A0 = 2148073472;
            c.A0 = c.A0 + 31728;
            c.S0 = c.S0 & 65535;
            c.S1 = c.S0 << 2;
        c.V0 = a.ReadU32(c.A0);
            c.At = 2149056512;
            c.At = c.At + c.S1;
        c.V1 = a.ReadU32(c.At + 6296);
            // A1 assembles to 983040 | 16959 = 999999; a signed sum above it is stored as 999999.
            c.A1 = c.A1 | 16959;
            c.V0 = c.V0 + c.V1;
        a.WriteU32(c.A0, c.V0);
            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0) {
        a.WriteU32(c.A0, c.A1);
        }
            c.S0 = 2148073472;
            c.S0 = c.S0 + 29712;
        c.V0 = a.ReadU32(c.S0);
            // When the word at 2148073472 + 29712 is nonzero, the word after it goes to the
            // pointer at 2147745792 - 14412, and the flag is then zeroed so this runs once per
            // pending entry.
            if (c.V0 != 0) {
        c.A0 = 2148073472;
        c.A0 = a.ReadU32(c.A0 + 29716);
            c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14412u);
                c.RA = 2149233352;
            Dispatcher.Call(c, m, c.V0);
        a.WriteU32(c.S0, 0);
            }
            c.At = 2149056512;
            c.At = c.At + c.S1;
        // The same offset indexes the word table at 2149056512 + 6256; that word and A1 = 1 are
        // the arguments for BO3_BottomCornerText.
        c.A0 = a.ReadU32(c.At + 6256);
            c.A1 = 1;
            c.RA = 2149233376;
            BO3_BottomCornerText(c, m);
            c.A0 = 2147942400;
        c.A0 = a.ReadU32(c.A0 - 15432u);
            c.RA = 2149233392;
            DestroyEntity_bo3(c, m);
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
}
