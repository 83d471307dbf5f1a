/*
 * Collision and entity routines that run on a CpuContext register set over emulated PSMemory:
 * arguments arrive in A0–A3, results come back in V0, and each routine saves the S registers it
 * uses and RA in a frame taken from SP and restores them on exit. Three routines walk lists of u16
 * (dx, dy) pairs from the position held at offsets 2 and 6 of the object whose address is read
 * from the global at 0x80070000 - 15432. They test each point with a routine whose address is read
 * from memory and entered through Dispatcher, then read the flag word it leaves in a stack buffer.
 * GetPlayerCollisionWith_lib compares an entity's box with the fixed record at 0x80070000 + 13272
 * and moves that record out of overlap. The other two rewrite an entity in place or spawn children
 * from one that follows a parent entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_lib {
    /// <summary>
    /// Probes a chain of points and returns 2 in V0 on the first accepted hit, or 0 when the pairs
    /// run out. A0 points at u16 (dx, dy) pairs and A1 holds the pair count. Offsets accumulate:
    /// each probe starts from the previous probe, not from the origin. With origin (100, 50), a
    /// non-negative word at +8 and pairs (4,0),(4,8), the probes are (96,50) and then (92,58).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_lib(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        // The count stays in V0, so when the word at +8 is zero, V0 still holds it on return.
        c.V0 = c.A1;
        c.A1 = 0x80070000u;
        c.A1 = ps.ReadU32(c.A1 - 15432);
        // The 88-byte frame holds RA and S0–S5 at SP+56..80, and at SP+16 the buffer that the
        // probe routine fills.
        c.SP -= 88;
        ps.WriteU32(c.SP + 80, c.RA);
        ps.WriteU32(c.SP + 76, c.S5);
        ps.WriteU32(c.SP + 72, c.S4);
        ps.WriteU32(c.SP + 68, c.S3);
        ps.WriteU32(c.SP + 64, c.S2);
        ps.WriteU32(c.SP + 60, c.S1);
        ps.WriteU32(c.SP + 56, c.S0);
        // A zero word at +8 ends the routine before any probe; otherwise its sign later decides
        // whether dx is added or subtracted.
        c.S4 = ps.ReadU32(c.A1 + 8);
        if (c.S4 == 0) {
            c.S0 = c.A0;
            goto L_lib_8015488C;
        }
        c.S0 = c.A0;
        // Shifting left and then arithmetic right by 16 sign-extends the low half, so a count of
        // 0, or one with bit 15 set, runs no probes.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.S1 = ps.ReadU16(c.A1 + 2);
        c.S3 = ps.ReadU16(c.A1 + 6);
        if ((int)c.V0 <= 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.S5 = c.V0;
            do {
                // Pending interrupts are polled once per pass, before each probe.
                Interrupts.Poll(c, ps);
                // A negative word at +8 adds dx to the running x; otherwise dx is subtracted.
                if ((int)c.S4 < 0) {
                    c.V0 = ps.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.S1 + c.V0;
                } else {
                    c.V0 = ps.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.S1 - c.V0;
                }
                c.S1 = c.V0;
                c.A0 = c.S1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                // A0 and A1 carry the sign-extended x and y, A2 points at the stack result buffer
                // and A3 is zero. The routine address is reread from 0x80040000 - 14404 on every
                // pass, and RA is loaded with the value the callee is expected to return to.
                c.A2 = c.SP + 16;
                c.A3 = 0;
                // S0 now points at dy, which is added to the running y in S3; the full 32-bit sum
                // is kept, but only its low 16 bits, sign-extended, are passed.
                c.A1 = ps.ReadU16(c.S0);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14404);
                c.A1 = c.S3 + c.A1;
                c.S3 = c.A1;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801C3518;
                Dispatcher.Call(c, ps, c.V0);
                // Bit 1 of the result word marks a hit. A hit that also has bit 15 set is ignored
                // on the first probe only, and the loop goes on; any other hit returns 2.
                c.V1 = ps.ReadU32(c.SP + 16);
                c.V0 = c.V1 & 0x2;
                if (c.V0 == 0) {
                    c.S0 = c.S0 + 2;
                } else {
                    c.S0 = c.S0 + 2;
                    c.V0 = c.V1 & 0x8000;
                    if (c.V0 == 0) {
                        c.V0 = c.S2 << 16;
                    } else {
                        c.V0 = c.S2 << 16;
                        // S2 is the probe index, and its low 16 bits are zero only on the first
                        // pass.
                        if (c.V0 == 0) {
                            c.V0 = c.S2 + 1;
                            goto L_lib_80154850;
                        }
                        c.V0 = c.S2 + 1;
                    }
                    c.V0 = 2;
                    goto L_lib_8015488C;
                }
                // Misses and the ignored first hit both come here to bump the index and compare
                // it, as a signed 16-bit value, with the count in S5.
                c.V0 = c.S2 + 1;
                L_lib_80154850: ;
                c.S2 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
            } while (c.V0 != 0);
        }
        // Reached when the count is not positive or no probe gave an accepted hit.
        c.V0 = 0;
        L_lib_8015488C: ;
        // Registers are restored from the same frame slots they were saved to; RA must come back
        // because each probe call overwrote it.
        c.RA = ps.ReadU32(c.SP + 80);
        c.S5 = ps.ReadU32(c.SP + 76);
        c.S4 = ps.ReadU32(c.SP + 72);
        c.S3 = ps.ReadU32(c.SP + 68);
        c.S2 = ps.ReadU32(c.SP + 64);
        c.S1 = ps.ReadU32(c.SP + 60);
        c.S0 = ps.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Walks the same accumulated chain as UnkCollisionFunc_lib, with S3 holding the word from +8
    /// and S4 the running y. On the first accepted hit, instead of returning a code, it corrects
    /// the object's x once and stops probing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_lib(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 0x80070000u;
        c.A1 = ps.ReadU32(c.A1 - 15432);
        c.SP -= 88;
        ps.WriteU32(c.SP + 80, c.RA);
        ps.WriteU32(c.SP + 76, c.S5);
        ps.WriteU32(c.SP + 72, c.S4);
        ps.WriteU32(c.SP + 68, c.S3);
        ps.WriteU32(c.SP + 64, c.S2);
        ps.WriteU32(c.SP + 60, c.S1);
        ps.WriteU32(c.SP + 56, c.S0);
        // A zero word at +8 returns without probing or changing the object.
        c.S3 = ps.ReadU32(c.A1 + 8);
        if (c.S3 == 0) {
            c.S0 = c.A0;
            goto L_lib_80154AA8;
        }
        c.S0 = c.A0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.S1 = ps.ReadU16(c.A1 + 2);
        c.S4 = ps.ReadU16(c.A1 + 6);
        if ((int)c.V0 <= 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.S5 = c.V0;
            do {
                Interrupts.Poll(c, ps);
                if ((int)c.S3 < 0) {
                    c.V0 = ps.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.S1 + c.V0;
                } else {
                    c.V0 = ps.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.S1 - c.V0;
                }
                c.S1 = c.V0;
                c.A0 = c.S1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A1 = ps.ReadU16(c.S0);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14404);
                c.A1 = c.S4 + c.A1;
                c.S4 = c.A1;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801C3640;
                Dispatcher.Call(c, ps, c.V0);
                c.V1 = ps.ReadU32(c.SP + 16);
                c.V0 = c.V1 & 0x2;
                if (c.V0 == 0) {
                    c.S0 = c.S0 + 2;
                } else {
                    c.S0 = c.S0 + 2;
                    c.V0 = c.V1 & 0x8000;
                    if (c.V0 == 0) {
                        c.V0 = c.S2 << 16;
                    } else {
                        c.V0 = c.S2 << 16;
                        if (c.V0 == 0) {
                            c.V0 = c.S2 + 1;
                            goto L_lib_80154A28;
                        }
                        c.V0 = c.S2 + 1;
                    }
                    // The correction is a u16 from the probe's buffer: buffer offset 28 (SP+44)
                    // when the word at +8 is negative, offset 20 (SP+36) otherwise. It is added to
                    // the object's x at +2, with the object pointer read again from the global.
                    if ((int)c.S3 < 0) {
                        c.V0 = 0x80070000u;
                        c.V0 = ps.ReadU32(c.V0 - 15432);
                        c.A0 = ps.ReadU16(c.SP + 44);
                    } else {
                        c.V0 = 0x80070000u;
                        c.V0 = ps.ReadU32(c.V0 - 15432);
                        c.A0 = ps.ReadU16(c.SP + 36);
                    }
                    c.V1 = ps.ReadU16(c.V0 + 2);
                    c.V1 = c.V1 + c.A0;
                    ps.WriteU16(c.V0 + 2, (ushort)c.V1);
                    // Leaving here skips the remaining pairs, so a call applies at most one
                    // correction.
                    break;
                }
                c.V0 = c.S2 + 1;
                L_lib_80154A28: ;
                c.S2 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
            } while (c.V0 != 0);
        }
        L_lib_80154AA8: ;
        c.RA = ps.ReadU32(c.SP + 80);
        c.S5 = ps.ReadU32(c.SP + 76);
        c.S4 = ps.ReadU32(c.SP + 72);
        c.S3 = ps.ReadU32(c.SP + 68);
        c.S2 = ps.ReadU32(c.SP + 64);
        c.S1 = ps.ReadU32(c.SP + 60);
        c.S0 = ps.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Tests the entity box in A0 against the record in S4 at 0x80070000 + 13272 and, under flag
    /// bits in A3, moves the record's x or y out of overlap. A1 and A2 are added to the u16 values
    /// at buffer offsets 20 and 24 to form the x and y extents. V0 returns 0 when nothing moves, 1
    /// after a horizontal move, and 4 or 2 after the two vertical moves, or 0 for those when S6's
    /// low two bits are nonzero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_lib(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP -= 88;
        ps.WriteU32(c.SP + 76, c.S5);
        c.S5 = c.A1;
        ps.WriteU32(c.SP + 68, c.S3);
        c.S3 = c.A2;
        ps.WriteU32(c.SP + 64, c.S2);
        ps.WriteU32(c.SP + 72, c.S4);
        c.S4 = 0x80070000u;
        c.S4 = c.S4 + 13272;
        ps.WriteU32(c.SP + 84, c.RA);
        ps.WriteU32(c.SP + 80, c.S6);
        ps.WriteU32(c.SP + 60, c.S1);
        ps.WriteU32(c.SP + 56, c.S0);
        c.S0 = ps.ReadU16(c.A0 + 2);
        c.T0 = ps.ReadU16(c.A0 + 6);
        c.S6 = 0x80070000u;
        c.S6 = ps.ReadU32(c.S6 + 12076);
        // The entity's x must lie in -32..288 as a signed 16-bit value: adding 32 and masking maps
        // that range to 0..320. For example, x = -40 gives 0xFFF8, which fails.
        c.V0 = c.S0 + 32;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
        if (c.V0 == 0) {
            c.S2 = c.A3;
            goto L_lib_80154CF0;
        }
        c.S2 = c.A3;
        // The same test for y accepts -384..384, and a failure returns 0 at once.
        c.V0 = c.T0 + 384;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)(c.V0 < 769 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 0;
            goto L_lib_80155068;
        }
        c.V0 = 0;
        // T0 becomes record y minus entity y, and A1 record x minus entity x.
        c.V0 = 0x80070000u;
        c.V0 = ps.ReadU16(c.V0 + 13278);
        c.V0 = c.V0 - c.T0;
        c.T0 = c.V0;
        c.V0 = 0x80070000u;
        c.V0 = ps.ReadU16(c.V0 + 13274);
        // A nonzero u16 at entity +20 adds the +16 offset to dx, while zero subtracts it; dy
        // always has the +18 offset subtracted.
        c.V1 = ps.ReadU16(c.A0 + 20);
        if (c.V1 == 0) {
            c.A1 = c.V0 - c.S0;
        } else {
            c.A1 = c.V0 - c.S0;
            c.V0 = ps.ReadU16(c.A0 + 16);
            c.S0 = c.V0 + c.A1;
            goto L_lib_80154D0C;
        }
        c.V0 = ps.ReadU16(c.A0 + 16);
        c.S0 = c.A1 - c.V0;
        L_lib_80154D0C: ;
        c.V0 = ps.ReadU16(c.A0 + 18);
        c.S1 = c.T0 - c.V0;
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 14232);
        c.A0 = c.SP + 16;
        c.RA = 0x801C37B8;
        Dispatcher.Call(c, ps, c.V0);
        // T2 bit 0 records dx > 0 and bit 1 records dy > 0, both signed 16-bit and taken before
        // the extents are added.
        c.V0 = c.S0 << 16;
        c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
        c.T2 = c.A0;
        c.V0 = ps.ReadU16(c.SP + 36);
        c.V1 = ps.ReadU16(c.SP + 40);
        c.A1 = c.S5 + c.V0;
        c.V0 = c.S1 << 16;
        if ((int)c.V0 <= 0) {
            c.A2 = c.S3 + c.V1;
        } else {
            c.A2 = c.S3 + c.V1;
            c.T2 = c.A0 | 0x2;
        }
        // Adding the extent ex moves an overlapping dx into 0..2ex, so one unsigned 16-bit compare
        // against 2ex (S5) checks both sides. For example, with ex 12, dx 5 gives 17, which is
        // inside; dx -13 gives 0xFFFF, which is outside.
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
            // The same test checks dy+ey against 2ey in S3, and a failure returns 0.
            c.V1 = c.T0 & 0xFFFF;
            c.V0 = c.S3 & 0xFFFF;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0;
                goto L_lib_80155068;
            }
            c.V0 = 0;
            // A dx+ex of exactly 0 or 2ex is an edge contact: both vertical moves are skipped and
            // control goes straight to the horizontal stage with T0 unchanged.
            c.V0 = c.T1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != 0) {
                if (c.V0 == c.A0) {
                    c.V0 = c.S2 & 0x4;
                } else {
                    c.V0 = c.S2 & 0x4;
                    // Flag bit 4 applies unless T2 is exactly 2 (dy > 0 while dx is not), and only
                    // while the record's word at +12 is not negative. A dy+ey under 8 is then
                    // subtracted from the record's y at +6 and from the u16 at 0x80090000 + 29838,
                    // and bits 0x41 are set in the word at 0x80070000 + 12064.
                    if (c.V0 == 0) {
                        c.V1 = c.T2 & 0xFFFF;
                    } else {
                        c.V1 = c.T2 & 0xFFFF;
                        c.V0 = 0x2;
                        if (c.V1 == c.V0) {
                            c.V0 = c.S2 & 0x2;
                            goto L_lib_80154F20;
                        }
                        c.V0 = c.S2 & 0x2;
                        c.V0 = ps.ReadU32(c.S4 + 12);
                        if ((int)c.V0 < 0) {
                            c.V0 = c.A3 << 16;
                        } else {
                            c.V0 = c.A3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = c.S6 & 0x3;
                            } else {
                                c.V0 = c.S6 & 0x3;
                                // (S6 & 3) < 1 is 1 only when both bits are clear, so the return
                                // is 4 in that case and 0 otherwise.
                                c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                                c.V0 = c.V0 << 2;
                                c.A1 = 0x80090000u;
                                c.A1 = c.A1 + 29838;
                                c.V1 = ps.ReadU16(c.S4 + 6);
                                c.A2 = 0x80070000u;
                                c.A2 = c.A2 + 12064;
                                c.V1 = c.V1 - c.A3;
                                ps.WriteU16(c.S4 + 6, (ushort)c.V1);
                                c.V1 = ps.ReadU16(c.A1);
                                c.A0 = ps.ReadU32(c.A2);
                                c.V1 = c.V1 - c.A3;
                                c.A0 = c.A0 | 0x41;
                                goto L_lib_80154F24;
                            }
                        }
                    }
                    // Flag bit 2 applies only when T2 bit 1 is set, and a positive word at +12
                    // also needs flag bit 0x10. The distance is 2ey - (dy+ey).
                    c.V0 = c.S2 & 0x2;
                    L_lib_80154F20: ;
                    if (c.V0 == 0) {
                        c.V0 = c.T2 & 0x2;
                    } else {
                        c.V0 = c.T2 & 0x2;
                        if (c.V0 == 0) {
                            c.V0 = c.T0 << 16;
                            goto L_lib_80154FC8;
                        }
                        c.V0 = c.T0 << 16;
                        c.V0 = ps.ReadU32(c.S4 + 12);
                        if ((int)c.V0 <= 0) {
                            c.A3 = c.S3 - c.T0;
                        } else {
                            c.A3 = c.S3 - c.T0;
                            c.V0 = c.S2 & 0x10;
                            if (c.V0 == 0) {
                                c.V0 = c.T0 << 16;
                                goto L_lib_80154FC8;
                            }
                            c.V0 = c.T0 << 16;
                        }
                        c.V0 = c.A3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                        // A distance of 16 or more moves nothing but replaces T0, so the
                        // horizontal stage sees it in place of dy+ey. A smaller one is added to
                        // the record's y and to the u16 at 29838, sets 0x42, and returns 2 or 0 by
                        // S6's low bits.
                        if (c.V0 == 0) {
                            c.T0 = c.A3;
                        } else {
                            c.T0 = c.A3;
                            c.V0 = c.S6 & 0x3;
                            c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                            c.V0 = c.V0 << 1;
                            c.A1 = 0x80090000u;
                            c.A1 = c.A1 + 29838;
                            c.V1 = ps.ReadU16(c.S4 + 6);
                            c.A2 = 0x80070000u;
                            c.A2 = c.A2 + 12064;
                            c.V1 = c.A3 + c.V1;
                            ps.WriteU16(c.S4 + 6, (ushort)c.V1);
                            c.V1 = ps.ReadU16(c.A1);
                            c.A0 = ps.ReadU32(c.A2);
                            c.V1 = c.A3 + c.V1;
                            c.A0 = c.A0 | 0x42;
                            goto L_lib_80154F24;
                        }
                    }
                }
            }
            c.V0 = c.T0 << 16;
            L_lib_80154FC8: ;
            // In the horizontal stage, a T0 of 0 or 2ey is an edge contact and returns 0, as does
            // a clear flag bit 0 in A3.
            c.V1 = (uint)((int)c.V0 >> 16);
            if (c.V1 == 0) {
                c.V0 = c.S3 & 0xFFFF;
                goto L_lib_80154CF0;
            }
            c.V0 = c.S3 & 0xFFFF;
            if (c.V1 == c.V0) {
                c.V0 = c.S2 & 0x1;
                goto L_lib_80154CF0;
            }
            c.V0 = c.S2 & 0x1;
            if (c.V0 == 0) {
                c.V0 = c.T2 & 0x1;
                goto L_lib_80154CF0;
            }
            c.V0 = c.T2 & 0x1;
            // With dx > 0 the distance is 2ex - (dx+ex); otherwise dx+ex itself is used. Flag bit
            // 8 turns any distance of 3 or more into 2; for example, ex 12 and dx 5 give 24 - 17 =
            // 7, which is applied as 2.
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
                    c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 1;
                        goto L_lib_8015509C;
                    }
                    c.V0 = 1;
                    c.S0 = 2;
                }
                c.V0 = 1;
                L_lib_8015509C: ;
                // For a positive dx, the distance is added to the record's x at +2 and to the u16
                // at 0x80090000 + 29834, and the flag word gets 0x48.
                c.A1 = 0x80090000u;
                c.A1 = c.A1 + 29834;
                c.V1 = ps.ReadU16(c.S4 + 2);
                c.A2 = 0x80070000u;
                c.A2 = c.A2 + 12064;
                c.V1 = c.S0 + c.V1;
                ps.WriteU16(c.S4 + 2, (ushort)c.V1);
                c.V1 = ps.ReadU16(c.A1);
                c.A0 = ps.ReadU32(c.A2);
                c.V1 = c.S0 + c.V1;
                c.A0 = c.A0 | 0x48;
                goto L_lib_80154F24;
            }
            c.V0 = c.S2 & 0x8;
            if (c.V0 == 0) {
                c.V0 = c.S0 << 16;
            } else {
                c.V0 = c.S0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L_lib_801550F8;
                }
                c.V0 = 1;
                c.S0 = 2;
            }
            c.V0 = 1;
            L_lib_801550F8: ;
            // For a non-positive dx, the distance is subtracted from the same two values and the
            // flag word gets 0x44.
            c.A1 = 0x80090000u;
            c.A1 = c.A1 + 29834;
            c.V1 = ps.ReadU16(c.S4 + 2);
            c.A2 = 0x80070000u;
            c.A2 = c.A2 + 12064;
            c.V1 = c.V1 - c.S0;
            ps.WriteU16(c.S4 + 2, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.A1);
            c.A0 = ps.ReadU32(c.A2);
            c.V1 = c.V1 - c.S0;
            c.A0 = c.A0 | 0x44;
            // All four moves share this tail: A1 and V1 give the u16 address and its new value, A2
            // and A0 the flag word address and its new value, and V0 already holds the return
            // code.
            L_lib_80154F24: ;
            ps.WriteU16(c.A1, (ushort)c.V1);
            ps.WriteU32(c.A2, c.A0);
            goto L_lib_80155068;
        }
        // Every exit without a move lands here with V0 = 0.
        L_lib_80154CF0: ;
        c.V0 = 0;
        L_lib_80155068: ;
        c.RA = ps.ReadU32(c.SP + 84);
        c.S6 = ps.ReadU32(c.SP + 80);
        c.S5 = ps.ReadU32(c.SP + 76);
        c.S4 = ps.ReadU32(c.SP + 72);
        c.S3 = ps.ReadU32(c.SP + 68);
        c.S2 = ps.ReadU32(c.SP + 64);
        c.S1 = ps.ReadU32(c.SP + 60);
        c.S0 = ps.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Passes the entity in A0 to PreventEntityFromRespawning_lib. When bit 1 of the byte at
    /// 0x80090000 + 31086 is clear, it then destroys the entity; when that bit is set, it rewrites
    /// the entity's fields at +38, +40, +44, +48 and +109 in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_lib(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP -= 24;
        ps.WriteU32(c.SP + 16, c.S0);
        ps.WriteU32(c.SP + 20, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801C3A40;
        PreventEntityFromRespawning_lib(c, m);
        c.V0 = 0x80090000u;
        c.V0 = ps.ReadU8(c.V0 + 31086);
        c.V0 = c.V0 & 0x2;
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801C3A60;
            DestroyEntity_lib(c, m);
            goto L_lib_80155318;
        }
        // Only the low 12 bits of +48 are kept. Below 128, +38 becomes 3, +40 points at 0x801C0000
        // + 25584, and +80 and +82 are zeroed. From 128 up, 128 is subtracted, +38 becomes 0xA and
        // +40 points at 0x801C0000 + 28164; for example, 0x1085 masks to 133 and is stored as 5.
        c.V0 = ps.ReadU16(c.S0 + 48);
        c.A0 = c.V0 & 0xFFF;
        c.V0 = c.A0;
        c.V1 = c.V0;
        c.V0 = (uint)(c.V1 < 128 ? 1 : 0);
        if (c.V0 == 0) {
            // On this path the unreduced value is written first and then overwritten below with
            // the reduced one.
            ps.WriteU16(c.S0 + 48, (ushort)c.V1);
        } else {
            ps.WriteU16(c.S0 + 48, (ushort)c.V1);
            c.V0 = 0x3;
            ps.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 0x801C0000u;
            c.V0 = c.V0 + 25584;
            ps.WriteU32(c.S0 + 40, c.V0);
            ps.WriteU16(c.S0 + 82, (ushort)0);
            ps.WriteU16(c.S0 + 80, (ushort)0);
            goto L_lib_80155304;
        }
        c.V1 = c.A0 - 128;
        c.V0 = 0xA;
        ps.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = 0x801C0000u;
        c.V0 = c.V0 + 28164;
        ps.WriteU32(c.S0 + 40, c.V0);
        L_lib_80155304: ;
        // Zeroing +44 resets the field that EntityUnkId13_lib reads as its step, 0 being its setup
        // step.
        c.V0 = 0x10;
        ps.WriteU16(c.S0 + 48, (ushort)c.V1);
        ps.WriteU8(c.S0 + 109, (byte)c.V0);
        ps.WriteU16(c.S0 + 44, (ushort)0);
        L_lib_80155318: ;
        c.RA = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Probes one point per u16 (dx, dy) pair at A0, each relative to the object found through the
    /// global at 0x80070000 - 15432 rather than chained. V0 returns a mask with one bit per pair,
    /// the first pair in the highest bit. A nonzero low byte of A1 adds dx and zero subtracts it,
    /// and the list ends at a dx entry equal to 0xFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_lib(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP -= 88;
        ps.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 76, c.S1);
        c.S1 = 0;
        ps.WriteU32(c.SP + 80, c.S2);
        c.S2 = c.A1;
        c.V0 = 0xFF;
        ps.WriteU32(c.SP + 84, c.RA);
        // The loop enters at its end test, so a list that starts with 0xFF probes nothing and
        // returns 0.
        goto L_lib_80155438;
        L_lib_8015538C: ;
        Interrupts.Poll(c, ps);
        if (c.V0 == 0) {
            // The mask shifts left before every probe, so hit, miss, hit gives binary 101 = 5; the
            // final & 0xFF keeps only the last eight pairs.
            c.S1 = c.S1 << 1;
        } else {
            c.S1 = c.S1 << 1;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32(c.V0 - 15432);
            c.V0 = ps.ReadU16(c.V0 + 2);
            c.S0 = c.S0 + 2;
            // A0 still holds the dx that the end test loaded.
            c.V0 = c.V0 + c.A0;
            goto L_lib_801553D8;
        }
        c.V0 = 0x80070000u;
        c.V0 = ps.ReadU32(c.V0 - 15432);
        c.V1 = ps.ReadU16(c.S0);
        c.V0 = ps.ReadU16(c.V0 + 2);
        c.S0 = c.S0 + 2;
        c.V0 = c.V0 - c.V1;
        L_lib_801553D8: ;
        c.A0 = c.V0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 0x80070000u;
        c.V0 = ps.ReadU32(c.V0 - 15432);
        c.A2 = c.SP + 16;
        // y is the object's +6 plus dy, sign-extended, and the origin is reread from the global
        // for every probe.
        c.A1 = ps.ReadU16(c.V0 + 6);
        c.V0 = ps.ReadU16(c.S0);
        c.A3 = 0;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C3B88;
        Dispatcher.Call(c, ps, c.V0);
        // Here a hit is bit 0 of the result word, not bit 1 as in the chained walkers.
        c.V0 = ps.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0) {
            c.S0 = c.S0 + 2;
        } else {
            c.S0 = c.S0 + 2;
            c.S1 = c.S1 | 0x1;
        }
        c.V0 = 0xFF;
        L_lib_80155438: ;
        // The end test sign-extends the entry, while A0 keeps it zero-extended for use as dx.
        c.V1 = (uint)(short)ps.ReadU16(c.S0);
        c.A0 = ps.ReadU16(c.S0);
        if (c.V1 != c.V0) {
            c.V0 = c.S2 & 0xFF;
            goto L_lib_8015538C;
        }
        c.V0 = c.S2 & 0xFF;
        c.V0 = c.S1 & 0xFF;
        c.RA = ps.ReadU32(c.SP + 84);
        c.S2 = ps.ReadU32(c.SP + 80);
        c.S1 = ps.ReadU32(c.SP + 76);
        c.S0 = ps.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Runs a step chosen by the u16 at +44. Step 0 calls InitializeEntity_lib with 0x80180000 +
    /// 2108, saves the +38 value of the entity pointed to by +128 into +140, and then goes on into
    /// step 1 in the same call. Step 1 does the per-call work, and any other value returns at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_lib(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP -= 32;
        ps.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24, c.RA);
        ps.WriteU32(c.SP + 20, c.S1);
        c.V1 = ps.ReadU16(c.S0 + 44);
        if (c.V1 == 0) {
            c.V0 = 0x1;
        } else {
            c.V0 = 0x1;
            if (c.V1 != c.V0) {
                goto L_lib_801559E0;
            }
            goto L_lib_80155914;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 2108;
        c.RA = 0x801C3C18;
        InitializeEntity_lib(c, m);
        c.V0 = ps.ReadU32(c.S0 + 128);
        c.V0 = ps.ReadU16(c.V0 + 38);
        ps.WriteU16(c.S0 + 140, (ushort)c.V0);
        L_lib_80155914: ;
        // The byte at +124 counts calls: values 0–4 are just incremented, while 5 or more triggers
        // a spawn and a reset to 0. Starting from 0, a spawn happens on every sixth call.
        c.V0 = ps.ReadU8(c.S0 + 124);
        c.V1 = c.V0 + 1;
        c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
        if (c.V0 != 0) {
            ps.WriteU8(c.S0 + 124, (byte)c.V1);
            goto L_lib_80155974;
        }
        ps.WriteU8(c.S0 + 124, (byte)c.V1);
        // AllocEntity_lib gets 0x80080000 - 10152 and a second address 6016 bytes past it. A zero
        // result skips creating the child, but the counter is still reset.
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801C3C54;
        AllocEntity_lib(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0) {
            c.A0 = 0x2;
            goto L_lib_80155968;
        }
        // CreateEntityFromEntity_lib gets 2, this entity and the child; the child then receives
        // +38 = 2, +40 = 0x801C0000 + 27748 and a copy of this entity's +48.
        c.A0 = 0x2;
        c.A1 = c.S0;
        c.A2 = c.S1;
        c.RA = 0x801C3C6C;
        CreateEntityFromEntity_lib(c, m);
        c.V0 = 0x2;
        ps.WriteU16(c.S1 + 38, (ushort)c.V0);
        c.V0 = 0x801C0000u;
        c.V0 = c.V0 + 27748;
        ps.WriteU32(c.S1 + 40, c.V0);
        c.V0 = ps.ReadU16(c.S0 + 48);
        ps.WriteU16(c.S1 + 48, (ushort)c.V0);
        L_lib_80155968: ;
        ps.WriteU8(c.S0 + 124, (byte)0);
        L_lib_80155974: ;
        // Every step-1 call copies x (+2) and y (+6) from the entity at +128, so this entity
        // tracks its position.
        c.V0 = ps.ReadU32(c.S0 + 128);
        c.V1 = ps.ReadU32(c.S0 + 128);
        c.V0 = ps.ReadU16(c.V0 + 2);
        ps.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.V1 + 6);
        c.V1 = ps.ReadU32(c.S0 + 128);
        ps.WriteU16(c.S0 + 6, (ushort)c.V0);
        // Once that entity's +38 no longer matches the value saved at +140 during setup, this
        // entity destroys itself.
        c.V1 = ps.ReadU16(c.V1 + 38);
        c.V0 = ps.ReadU16(c.S0 + 140);
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 0x801C3CCC;
            DestroyEntity_lib(c, m);
        }
        L_lib_801559E0: ;
        c.RA = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
