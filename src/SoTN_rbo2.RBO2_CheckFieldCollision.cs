/*
 * Moves guest objects out of contact with probe results and an overlap box, and adds table amounts
 * to counters in guest memory with upper caps. Each method takes its arguments from CpuContext
 * registers (A0–A3), reads and writes guest memory through PSMemory, and leaves results in guest
 * memory or V0. All but RBO2_PrizeDropFall move SP down, save RA and the S registers they
 * overwrite, and restore them before returning. Several methods share an object pointer loaded
 * from the word at 0x80070000 - 15432 and use its halfwords at offsets 2 and 6 and its words at 8
 * and 12. Other routines are reached through Dispatcher.Call, either at a fixed address or through
 * a function pointer read near 0x80040000.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_CheckFieldCollision(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory) m;
        // A1 is reused as a pointer below, so the count is kept in V0 first.
        c.V0 = c.A1;
        c.A1 = 0x80070000u;
        c.A1 = memory.ReadU32(c.A1 - 15432);
        // The 88-byte frame holds the probe result buffer from SP+16, read back at SP+16, SP+36
        // and SP+44, and the saved registers at 56–80.
        c.SP = c.SP - 88;
        memory.WriteU32(c.SP + 80, c.RA);
        memory.WriteU32(c.SP + 76, c.S5);
        memory.WriteU32(c.SP + 72, c.S4);
        memory.WriteU32(c.SP + 68, c.S3);
        memory.WriteU32(c.SP + 64, c.S2);
        memory.WriteU32(c.SP + 60, c.S1);
        memory.WriteU32(c.SP + 56, c.S0);
        // The sign of this word picks the step direction, and zero skips the whole walk.
        c.S3 = memory.ReadU32(c.A1 + 8);
        if (c.S3 == 0) {
            c.S0 = c.A0;
        } else {
            c.S0 = c.A0;
            // Sign-extends the low 16 bits of the count, so 0x10003 becomes 3 and 0xFFFF becomes
            // -1, which the next test treats as no entries.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int) c.V0) >> 16);
            // S1 and S4 accumulate across entries, so each probe point is relative to the previous
            // one, not to the start.
            c.S1 = memory.ReadU16(c.A1 + 2);
            c.S4 = memory.ReadU16(c.A1 + 6);
            if ((int) c.V0 <= 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                // S5 holds the count and S2 the index, and S0 advances 4 bytes per entry.
                c.S5 = c.V0;
                do {
                    Interrupts.Poll(c, m);
                    // Example: with object+2 = 100 and a first entry of (4, 2), a non-negative
                    // direction word probes at 96 and a negative one at 104; the second value
                    // grows by 2 either way.
                    if ((int) c.S3 < 0) {
                        c.V0 = memory.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 + c.V0;
                    } else {
                        c.V0 = memory.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    // Coordinates go to the probe as sign-extended 16-bit values in A0 and A1,
                    // with A2 pointing at the buffer and A3 cleared.
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)(((int) c.A0) >> 16);
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A1 = memory.ReadU16(c.S0);
                    c.V0 = 0x80040000u;
                    // The probe routine is a function pointer fetched on every iteration.
                    c.V0 = memory.ReadU32(c.V0 - 14404);
                    c.A1 = c.S4 + c.A1;
                    c.S4 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)(((int) c.A1) >> 16);
                    c.RA = 0x801A5EA4u;
                    Dispatcher.Call(c, m, c.V0);
                    // A hit needs bit 2 of the first result word. If bit 32768 is also set, the
                    // hit is ignored on entry 0 and accepted from entry 1 on, since only the low
                    // 16 bits of the index are tested.
                    c.V1 = memory.ReadU32(c.SP + 16);
                    c.V0 = c.V1 & 2;
                    bool landed = false;
                    if (c.V0 == 0) {
                        c.S0 = c.S0 + 2;
                    } else {
                        c.S0 = c.S0 + 2;
                        c.V0 = c.V1 & 32768;
                        if (c.V0 == 0) {
                            c.V0 = c.S2 << 16;
                            landed = true;
                        } else {
                            c.V0 = c.S2 << 16;
                            landed = c.V0 != 0;
                        }
                    }
                    if (landed) {
                        // The adjustment is read from SP+44 for a negative direction word and from
                        // SP+36 otherwise, and added to object+2 as 16 bits, so it wraps rather
                        // than saturates.
                        if ((int) c.S3 < 0) {
                            c.V0 = 0x80070000u;
                            c.V0 = memory.ReadU32(c.V0 - 15432);
                            c.A0 = memory.ReadU16(c.SP + 44);
                        } else {
                            c.V0 = 0x80070000u;
                            c.V0 = memory.ReadU32(c.V0 - 15432);
                            c.A0 = memory.ReadU16(c.SP + 36);
                        }
                        c.V1 = memory.ReadU16(c.V0 + 2);
                        c.V1 = c.V1 + c.A0;
                        memory.WriteU16(c.V0 + 2, (ushort) c.V1);
                        // Stops at the first hit, so later entries are never probed.
                        break;
                    }
                    // The index's sign-extended low 16 bits are compared, signed, against the
                    // count.
                    c.V0 = c.S2 + 1;
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)(((int) c.V0) >> 16);
                    c.V0 = (uint)((int) c.V0 < (int) c.S5 ? 1 : 0);
                } while (c.V0 != 0);
            }
        }
        c.RA = memory.ReadU32(c.SP + 80);
        c.S5 = memory.ReadU32(c.SP + 76);
        c.S4 = memory.ReadU32(c.SP + 72);
        c.S3 = memory.ReadU32(c.SP + 68);
        c.S2 = memory.ReadU32(c.SP + 64);
        c.S1 = memory.ReadU32(c.SP + 60);
        c.S0 = memory.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_GetPlayerCollisionWith(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory) m;
        bool pushed = false;
        c.SP = c.SP - 88;
        memory.WriteU32(c.SP + 76, c.S5);
        c.S5 = c.A1;
        memory.WriteU32(c.SP + 68, c.S3);
        c.S3 = c.A2;
        memory.WriteU32(c.SP + 64, c.S2);
        memory.WriteU32(c.SP + 72, c.S4);
        // S4 is the box base, and its halfwords at +2 and +6 are the addresses 13274 and 13278
        // used below.
        c.S4 = 0x80070000u;
        c.S4 = c.S4 + 13272;
        memory.WriteU32(c.SP + 84, c.RA);
        memory.WriteU32(c.SP + 80, c.S6);
        memory.WriteU32(c.SP + 60, c.S1);
        memory.WriteU32(c.SP + 56, c.S0);
        c.S0 = memory.ReadU16(c.A0 + 2);
        c.T0 = memory.ReadU16(c.A0 + 6);
        c.S6 = 0x80070000u;
        // When the low two bits of this word are both zero, pushes at +6 return 4 or 2 instead of
        // 0.
        c.S6 = memory.ReadU32(c.S6 + 12076);
        // These are unsigned 16-bit window tests: offset 2 must lie in -32..288 and offset 6 in
        // -384..384 as signed values. For example, 0xFFF0 (-16) + 32 = 16 passes and 300 + 32 =
        // 332 fails.
        c.V0 = c.S0 + 32;
        c.V0 = c.V0 & 65535;
        c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
        if (c.V0 == 0) {
            c.S2 = c.A3;
        } else {
            c.S2 = c.A3;
            c.V0 = c.T0 + 384;
            c.V0 = c.V0 & 65535;
            c.V0 = (uint)(c.V0 < 769 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0;
                c.V0 = 0x80070000u;
                // T0 becomes the box's +6 value minus the object's +6 value.
                c.V0 = memory.ReadU16(c.V0 + 13278);
                c.V0 = c.V0 - c.T0;
                c.T0 = c.V0;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU16(c.V0 + 13274);
                c.V1 = memory.ReadU16(c.A0 + 20);
                // A non-zero halfword at A0+20 adds the halfword at A0+16 instead of subtracting
                // it.
                if (c.V1 == 0) {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = memory.ReadU16(c.A0 + 16);
                    c.S0 = c.A1 - c.V0;
                } else {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = memory.ReadU16(c.A0 + 16);
                    c.S0 = c.V0 + c.A1;
                }
                c.V0 = memory.ReadU16(c.A0 + 18);
                c.S1 = c.T0 - c.V0;
                c.V0 = 0x80040000u;
                c.V0 = memory.ReadU32(c.V0 - 14232);
                c.A0 = c.SP + 16;
                c.RA = 0x801A601Cu;
                // The routine at this pointer gets the buffer at SP+16, and halfwords at SP+36 and
                // SP+40 are read after it returns.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.S0 << 16;
                // T2 records which side each gap lies on: bit 1 when the first gap is positive and
                // bit 2 when the second is. These bits are matched against the mask below.
                c.A0 = (uint)(0 < (int) c.V0 ? 1 : 0);
                c.T2 = c.A0;
                c.V0 = memory.ReadU16(c.SP + 36);
                c.V1 = memory.ReadU16(c.SP + 40);
                c.A1 = c.S5 + c.V0;
                c.V0 = c.S1 << 16;
                if ((int) c.V0 <= 0) {
                    c.A2 = c.S3 + c.V1;
                } else {
                    c.A2 = c.S3 + c.V1;
                    c.T2 = c.A0 | 2;
                }
                // Adding the size turns each gap into a depth, and S5 and S3 hold twice the size,
                // so a depth from 0 to the doubled size means overlap. Example: size 10 and gap -4
                // give depth 6, within 0..20.
                c.T1 = c.S0 + c.A1;
                c.S0 = c.T1;
                c.A3 = c.S1 + c.A2;
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = c.S0 & 65535;
                c.A0 = c.S5 & 65535;
                c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
                // A depth beyond the doubled size means no overlap. A negative depth reads as a
                // large unsigned value and fails the same test.
                if (c.V0 != 0) {
                    c.S3 = c.A2 << 1;
                } else {
                    c.S3 = c.A2 << 1;
                    c.V1 = c.T0 & 65535;
                    c.V0 = c.S3 & 65535;
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = 0;
                        c.V0 = c.T1 << 16;
                        c.V0 = (uint)(((int) c.V0) >> 16);
                        // A first depth of exactly 0 or exactly the doubled size skips the +6
                        // pushes and goes to the +2 push test.
                        if (c.V0 != 0) {
                            if (c.V0 == c.A0) {
                                c.V0 = c.S2 & 4;
                            } else {
                                // The subtracting +6 push needs mask bit 4, T2 other than exactly
                                // 2, a non-negative word at box+12 and a depth under 8. It
                                // subtracts the depth from both halfwords and ORs in 65.
                                c.V0 = c.S2 & 4;
                                if (c.V0 == 0) {
                                    c.V1 = c.T2 & 65535;
                                } else {
                                    c.V1 = c.T2 & 65535;
                                    c.V0 = 2;
                                    if (c.V1 != c.V0) {
                                        c.V0 = memory.ReadU32(c.S4 + 12);
                                        if ((int) c.V0 >= 0) {
                                            c.V0 = c.A3 << 16;
                                            c.V0 = (uint)(((int) c.V0) >> 16);
                                            c.V0 = (uint)((int) c.V0 < 8 ? 1 : 0);
                                            if (c.V0 != 0) {
                                                c.V0 = c.S6 & 3;
                                                c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                                                // V0 is 4 when the low two bits of S6 are both zero,
                                                // and 0 otherwise.
                                                c.V0 = c.V0 << 2;
                                                c.A1 = 0x80090000u;
                                                c.A1 = c.A1 + 29838;
                                                c.V1 = memory.ReadU16(c.S4 + 6);
                                                c.A2 = 0x80070000u;
                                                c.A2 = c.A2 + 12064;
                                                c.V1 = c.V1 - c.A3;
                                                memory.WriteU16(c.S4 + 6, (ushort) c.V1);
                                                c.V1 = memory.ReadU16(c.A1);
                                                c.A0 = memory.ReadU32(c.A2);
                                                // The new halfword and flag value wait in V1 and A0,
                                                // and the shared tail writes them to the addresses
                                                // in A1 and A2.
                                                c.V1 = c.V1 - c.A3;
                                                c.A0 = c.A0 | 65;
                                                pushed = true;
                                            }
                                        }
                                    }
                                }
                                if (!pushed) {
                                    // The adding +6 push needs mask bit 2, T2 bit 2, and either a
                                    // non-positive word at box+12 or mask bit 16. The far-edge
                                    // distance (doubled size minus depth) must be under 16; it is
                                    // added to both halfwords and ORs in 66.
                                    c.V0 = c.S2 & 2;
                                    if (c.V0 != 0) {
                                        c.V0 = c.T2 & 2;
                                        if (c.V0 != 0) {
                                            c.V0 = memory.ReadU32(c.S4 + 12);
                                            c.A3 = c.S3 - c.T0;
                                            bool checkCeiling = (int) c.V0 <= 0;
                                            if (!checkCeiling) {
                                                c.V0 = c.S2 & 16;
                                                checkCeiling = c.V0 != 0;
                                            }
                                            if (checkCeiling) {
                                                c.V0 = c.A3 << 16;
                                                c.V0 = (uint)(((int) c.V0) >> 16);
                                                c.V0 = (uint)((int) c.V0 < 16 ? 1 : 0);
                                                // T0 takes the far-edge distance even when it is 16
                                                // or more, which changes the value the +2 push test
                                                // reads.
                                                c.T0 = c.A3;
                                                if (c.V0 != 0) {
                                                    c.V0 = c.S6 & 3;
                                                    c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                                                    c.V0 = c.V0 << 1;
                                                    c.A1 = 0x80090000u;
                                                    c.A1 = c.A1 + 29838;
                                                    c.V1 = memory.ReadU16(c.S4 + 6);
                                                    c.A2 = 0x80070000u;
                                                    c.A2 = c.A2 + 12064;
                                                    c.V1 = c.A3 + c.V1;
                                                    memory.WriteU16(c.S4 + 6, (ushort) c.V1);
                                                    c.V1 = memory.ReadU16(c.A1);
                                                    c.A0 = memory.ReadU32(c.A2);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.A0 = c.A0 | 66;
                                                    pushed = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (!pushed) {
                            // The +2 push needs a non-zero second value that differs from the
                            // doubled size, plus mask bit 1. With T2 bit 1 the far-edge distance
                            // is added, otherwise the depth is subtracted. The flag gets 72 or 68.
                            c.V0 = c.T0 << 16;
                            c.V1 = (uint)(((int) c.V0) >> 16);
                            c.V0 = c.S3 & 65535;
                            if (c.V1 != 0 && c.V1 != c.V0) {
                                c.V0 = c.S2 & 1;
                                if (c.V0 != 0) {
                                    c.V0 = c.T2 & 1;
                                    c.A1 = c.S5 - c.S0;
                                    if (c.V0 != 0) {
                                        c.V0 = c.S2 & 8;
                                        c.S0 = c.A1;
                                        if (c.V0 != 0) {
                                            c.V0 = c.A1 << 16;
                                            c.V0 = (uint)(((int) c.V0) >> 16);
                                            c.V0 = (uint)((int) c.V0 < 3 ? 1 : 0);
                                            // With mask bit 8, a step of 3 or more becomes 2: a
                                            // step of 7 becomes 2 and a step of 2 stays 2.
                                            if (c.V0 == 0) {
                                                c.S0 = 2;
                                            }
                                        }
                                        c.V0 = 1;
                                        c.A1 = 0x80090000u;
                                        c.A1 = c.A1 + 29834;
                                        c.V1 = memory.ReadU16(c.S4 + 2);
                                        c.A2 = 0x80070000u;
                                        c.A2 = c.A2 + 12064;
                                        c.V1 = c.S0 + c.V1;
                                        memory.WriteU16(c.S4 + 2, (ushort) c.V1);
                                        c.V1 = memory.ReadU16(c.A1);
                                        c.A0 = memory.ReadU32(c.A2);
                                        c.V1 = c.S0 + c.V1;
                                        c.A0 = c.A0 | 72;
                                    } else {
                                        c.V0 = c.S2 & 8;
                                        if (c.V0 != 0) {
                                            c.V0 = c.S0 << 16;
                                            c.V0 = (uint)(((int) c.V0) >> 16);
                                            c.V0 = (uint)((int) c.V0 < 3 ? 1 : 0);
                                            if (c.V0 == 0) {
                                                c.S0 = 2;
                                            }
                                        }
                                        c.V0 = 1;
                                        c.A1 = 0x80090000u;
                                        c.A1 = c.A1 + 29834;
                                        c.V1 = memory.ReadU16(c.S4 + 2);
                                        c.A2 = 0x80070000u;
                                        c.A2 = c.A2 + 12064;
                                        c.V1 = c.V1 - c.S0;
                                        memory.WriteU16(c.S4 + 2, (ushort) c.V1);
                                        c.V1 = memory.ReadU16(c.A1);
                                        c.A0 = memory.ReadU32(c.A2);
                                        c.V1 = c.V1 - c.S0;
                                        c.A0 = c.A0 | 68;
                                    }
                                    pushed = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        // The second halfword and the flag word are written only on a push; otherwise V0 is
        // cleared.
        if (pushed) {
            memory.WriteU16(c.A1, (ushort) c.V1);
            memory.WriteU32(c.A2, c.A0);
        } else {
            c.V0 = 0;
        }
        c.RA = memory.ReadU32(c.SP + 84);
        c.S6 = memory.ReadU32(c.SP + 80);
        c.S5 = memory.ReadU32(c.SP + 76);
        c.S4 = memory.ReadU32(c.SP + 72);
        c.S3 = memory.ReadU32(c.SP + 68);
        c.S2 = memory.ReadU32(c.SP + 64);
        c.S1 = memory.ReadU32(c.SP + 60);
        c.S0 = memory.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory) m;
        c.SP = c.SP - 24;
        memory.WriteU32(c.SP + 16, c.S0);
        memory.WriteU32(c.SP + 20, c.RA);
        // The entity pointer is kept in S0 across the call, which is why S0 is saved first.
        c.S0 = c.A0;
        c.RA = 0x801A62A4u;
        RBO2_PreventEntityFromRespawning(c, m);
        c.V0 = 0x80090000u;
        c.V0 = memory.ReadU8(c.V0 + 31086);
        c.V0 = c.V0 & 2;
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801A62C4u;
            Dispatcher.Call(c, m, 0x801A4E98u);
        } else {
            c.V0 = memory.ReadU16(c.S0 + 48);
            // Example: +48 = 0x1085 masks to 133, which is 128 or more, so +48 ends as 5, +38 as
            // 10 and +40 as 0x801A0000 + 29388. A masked 40 keeps 40, sets +38 to 3 and +40 to
            // 0x801A0000 + 26808, and clears +80 and +82.
            c.A0 = c.V0 & 4095;
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 < 128 ? 1 : 0);
            if (c.V0 == 0) {
                memory.WriteU16(c.S0 + 48, (ushort) c.V1);
                c.V1 = c.A0 - 128;
                c.V0 = 10;
                memory.WriteU16(c.S0 + 38, (ushort) c.V0);
                c.V0 = 0x801A0000u;
                c.V0 = c.V0 + 29388;
                memory.WriteU32(c.S0 + 40, c.V0);
            } else {
                memory.WriteU16(c.S0 + 48, (ushort) c.V1);
                c.V0 = 3;
                memory.WriteU16(c.S0 + 38, (ushort) c.V0);
                c.V0 = 0x801A0000u;
                c.V0 = c.V0 + 26808;
                memory.WriteU32(c.S0 + 40, c.V0);
                memory.WriteU16(c.S0 + 82, (ushort) 0);
                memory.WriteU16(c.S0 + 80, (ushort) 0);
            }
            c.V0 = 16;
            // This write sets the final +48 in both branches: the masked value minus 128, or the
            // masked value itself.
            memory.WriteU16(c.S0 + 48, (ushort) c.V1);
            memory.WriteU8(c.S0 + 109, (byte) c.V0);
            memory.WriteU16(c.S0 + 44, (ushort) 0);
        }
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_PrizeDropFall(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory) m;
        c.A0 = 0x80070000u;
        c.A0 = memory.ReadU32(c.A0 - 15432);
        c.V0 = memory.ReadU32(c.A0 + 12);
        if ((int) c.V0 >= 0) {
            c.V0 = (uint)(short) memory.ReadU16(c.A0 + 136);
            c.V1 = memory.ReadU32(c.A0 + 132);
            c.V1 = c.V0 + c.V1;
            c.V0 = 65536u;
            memory.WriteU32(c.A0 + 132, c.V1);
            bool reverse;
            // Example: from 0 with a step of 2048, 32 calls reach 65536, and then the step becomes
            // -2048.
            if (c.V1 == c.V0) {
                memory.WriteU32(c.A0 + 8, c.V1);
                reverse = true;
            } else {
                memory.WriteU32(c.A0 + 8, c.V1);
                c.V0 = 0xFFFF0000u;
                reverse = c.V1 == c.V0;
            }
            if (reverse) {
                c.V0 = memory.ReadU16(c.A0 + 136);
                c.V0 = 0u - c.V0;
                memory.WriteU16(c.A0 + 136, (ushort) c.V0);
            }
            c.A0 = 0x80070000u;
            c.A0 = memory.ReadU32(c.A0 - 15432);
        }
        c.V1 = memory.ReadU32(c.A0 + 12);
        // The test comes before the add, so +12 can end above 16384: 12000 becomes 20192 and then
        // stays there.
        c.V0 = (uint)((int) c.V1 < 16384 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 + 8192;
        } else {
            c.V0 = c.V1 + 8192;
            memory.WriteU32(c.A0 + 12, c.V0);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_PrizeDropFall2(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory) m;
        c.V1 = 0x80070000u;
        c.V1 = memory.ReadU32(c.V1 - 15432);
        c.SP = c.SP - 64;
        memory.WriteU32(c.SP + 60, c.RA);
        memory.WriteU32(c.SP + 56, c.S0);
        c.V0 = memory.ReadU32(c.V1 + 8);
        if ((int) c.V0 >= 0) {
            c.S0 = c.A0;
        } else {
            c.S0 = c.A0;
            c.A2 = c.SP + 16;
            c.A3 = 0;
            // Both probes sign-extend the object's halfwords at +2 and +6 and pass the buffer at
            // SP+16 with A3 = 0.
            c.A0 = (uint)(short) memory.ReadU16(c.V1 + 2);
            c.A1 = (uint)(short) memory.ReadU16(c.V1 + 6);
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 - 7;
            c.RA = 0x801A6414u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0) {
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 - 15432);
                memory.WriteU32(c.V0 + 12, 0u);
            }
        }
        c.A2 = c.SP + 16;
        c.V0 = 0x80070000u;
        c.V0 = memory.ReadU32(c.V0 - 15432);
        c.A3 = 0;
        c.A0 = (uint)(short) memory.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short) memory.ReadU16(c.V0 + 6);
        c.V0 = 0x80040000u;
        c.V0 = memory.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 7;
        c.RA = 0x801A6464u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S0 & 65535;
        // A non-zero low half of A0 runs 0x801A524C and 0x801A527C on a miss. On a hit it clears
        // +8 and +12, then either adds 8192 to the word at +4 (bit 4) or adds the buffer halfword
        // at SP+40 to +6.
        if (c.V0 != 0) {
            c.V0 = memory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0) {
                c.RA = 0x801A648Cu;
                Dispatcher.Call(c, m, 0x801A524Cu);
                c.RA = 0x801A6494u;
                Dispatcher.Call(c, m, 0x801A527Cu);
            } else {
                c.A0 = 0x80070000u;
                c.A0 = memory.ReadU32(c.A0 - 15432);
                memory.WriteU32(c.A0 + 8, 0u);
                memory.WriteU32(c.A0 + 12, 0u);
                c.V0 = memory.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 4;
                if (c.V0 != 0) {
                    c.V0 = memory.ReadU32(c.A0 + 4);
                    // The word at +4 overlaps the halfword at +6 that the probes read.
                    c.V0 = c.V0 + 8192;
                    memory.WriteU32(c.A0 + 4, c.V0);
                } else {
                    c.V0 = memory.ReadU16(c.A0 + 6);
                    c.V1 = memory.ReadU16(c.SP + 40);
                    c.V0 = c.V0 + c.V1;
                    memory.WriteU16(c.A0 + 6, (ushort) c.V0);
                }
            }
        } else {
            // With a zero low half of A0, a hit does nothing more, and a miss runs 0x801A524C and
            // then RBO2_PrizeDropFall.
            c.V0 = memory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0) {
                c.RA = 0x801A650Cu;
                Dispatcher.Call(c, m, 0x801A524Cu);
                c.RA = 0x801A6514u;
                RBO2_PrizeDropFall(c, m);
            }
        }
        c.RA = memory.ReadU32(c.SP + 60);
        c.S0 = memory.ReadU32(c.SP + 56);
        c.SP = c.SP + 64;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_CollectHeart(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory) m;
        c.SP = c.SP - 24;
        memory.WriteU32(c.SP + 16, c.S0);
        // The index is saved in S0 because the first call needs A0 for its own argument.
        c.S0 = c.A0;
        c.V0 = 0x80040000u;
        c.V0 = memory.ReadU32(c.V0 - 14372);
        memory.WriteU32(c.SP + 20, c.RA);
        c.A0 = 1658;
        c.RA = 0x801A6548u;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 0x80090000u;
        c.A1 = c.A1 + 31656;
        c.S0 = c.S0 & 65535;
        c.At = 0x80180000u;
        c.At = c.At + c.S0;
        // The table byte is sign-extended, so entries above 127 lower the total; only the upper
        // bound is enforced.
        c.V0 = (uint)(sbyte) memory.ReadU8(c.At + 5216);
        c.V1 = memory.ReadU32(c.A1);
        c.A0 = 0x80090000u;
        c.A0 = memory.ReadU32(c.A0 + 31660);
        c.V0 = c.V0 + c.V1;
        memory.WriteU32(c.A1, c.V0);
        // The cap is a signed compare: 50 plus 5 with a cap of 52 gives 55, which is then replaced
        // by 52.
        c.V0 = (uint)((int) c.A0 < (int) c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            memory.WriteU32(c.A1, c.A0);
        }
        c.A0 = 0x80070000u;
        c.A0 = memory.ReadU32(c.A0 - 15432);
        c.RA = 0x801A6594u;
        Dispatcher.Call(c, m, 0x801A4E98u);
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_CollectGold(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory) m;
        c.SP = c.SP - 32;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000u;
        c.V0 = memory.ReadU32(c.V0 - 14372);
        c.A0 = 1705;
        memory.WriteU32(c.SP + 24, c.RA);
        memory.WriteU32(c.SP + 20, c.S1);
        c.RA = 0x801A65CCu;
        Dispatcher.Call(c, m, c.V0);
        // Example: A0 = 3 gives index 1 and byte offset 4, so the words at +5076 and +5036 are
        // read. An A0 of 0 or 1 wraps to 65534 or 65535.
        c.S0 = c.S0 - 2;
        c.A1 = 983040;
        c.A0 = 0x80090000u;
        c.A0 = c.A0 + 31728;
        c.S0 = c.S0 & 65535;
        c.S1 = c.S0 << 2;
        c.V0 = memory.ReadU32(c.A0);
        c.At = 0x80180000u;
        c.At = c.At + c.S1;
        c.V1 = memory.ReadU32(c.At + 5072);
        // 983040 | 16959 is 0xF0000 | 0x423F = 0xF423F, which is 999999, used as a signed cap.
        c.A1 = c.A1 | 16959;
        c.V0 = c.V0 + c.V1;
        memory.WriteU32(c.A0, c.V0);
        c.V0 = (uint)((int) c.A1 < (int) c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            memory.WriteU32(c.A0, c.A1);
        }
        c.S0 = 0x80090000u;
        c.S0 = c.S0 + 29712;
        c.V0 = memory.ReadU32(c.S0);
        // When this word is non-zero, the pointer at 0x80040000 - 14412 is dispatched with the
        // word at +29716, and then the word is cleared, so the call runs once per non-zero value.
        if (c.V0 != 0) {
            c.A0 = 0x80090000u;
            c.A0 = memory.ReadU32(c.A0 + 29716);
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 14412);
            c.RA = 0x801A6644u;
            Dispatcher.Call(c, m, c.V0);
            memory.WriteU32(c.S0, 0u);
        }
        c.At = 0x80180000u;
        c.At = c.At + c.S1;
        // S1 still holds the scaled index, so the second table is read at the same entry.
        c.A0 = memory.ReadU32(c.At + 5032);
        c.A1 = 1;
        c.RA = 0x801A665Cu;
        Dispatcher.Call(c, m, 0x801AC7CCu);
        c.A0 = 0x80070000u;
        c.A0 = memory.ReadU32(c.A0 - 15432);
        c.RA = 0x801A666Cu;
        Dispatcher.Call(c, m, 0x801A4E98u);
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
