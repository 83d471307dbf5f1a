/*
 * Advances one object record, passed in A0 and kept in S1 for the whole call, by one update of a
 * state machine. The halfword at +0x2C selects the step, and inside steps 3 through 9 the halfword
 * at +0x2E selects a substep. Steps work on the record's words at +0x8 and +0xC, the countdown at
 * +0x80, the flag at +0x14 and the index at +0x56. Many branches end by calling func_801C3650 or
 * func_801C3670 with a number in A0, or by advancing +0x2E directly. Steps 6, 7 and 9 find their
 * substep code by reading addresses from word tables and matching each address to a label. Paths
 * that reach the shared tail use +0x56 to fill +0x10, +0x12, +0x46 and +0x47 from a table, then
 * restore S0, S1 and RA.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_te4 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D26C0(CpuContext c, IMemory m) {
            // Every memory access below goes through this PSMemory view, while callees receive the
            // original m.
            PSMemory a = (PSMemory)(m);
            // Reserves a 56-byte frame. Only offsets 40, 44 and 48 are used: they hold S0, S1 and
            // RA so the tail can put them back.
            c.SP -= 56;
            a.WriteU32(c.SP + 44, c.S1);
            // From here on S1 is the record pointer, and every field offset in the comments below
            // is relative to it.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 48, c.RA);
            a.WriteU32(c.SP + 40, c.S0);
            // If bit 0x100 of the word at +0x34 is set and the step at +0x2C is not already 9,
            // func_801C3650 is called with 9 before the dispatch.
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.V0 = 9;
            } else {
                c.V0 = 9;
                c.V1 = a.ReadU16(c.S1 + 44);
                if (c.V1 == c.V0) {
                    c.V0 = 5;
                    goto L0;
                }
                c.V0 = 5;
                c.A0 = 9;
                c.RA = 0x801D2700;
                func_801C3650(c, m);
            }
            // The step is read again after the call, so the dispatch sees whatever the record
            // holds now. V0 is reloaded with 5 because the call returns through V0.
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = 5;
            // Step dispatch: 5 skips this whole block and continues after it. 0 goes to L1, 2 to
            // L2, 3 to L3, 4 to L6, 6 to L15, 7 to L22, 8 to L32, 9 to L38 and 255 to L46. Any
            // other value, such as 1 or 10, goes straight to the tail at L47.
            L0:
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A0 = 2;
                } else {
                    c.A0 = 2;
                    if (c.V1 == c.A0) {
                        c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                        goto L2;
                    }
                    c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                    if (c.V0 != 0) {
                        if (c.V1 != 0) {
                            goto L47;
                        }
                        goto L1;
                    }
                    c.V0 = 3;
                    if (c.V1 == c.V0) {
                        c.V0 = 4;
                        goto L3;
                    }
                    c.V0 = 4;
                    if (c.V1 != c.V0) {
                        goto L47;
                    }
                    goto L6;
                }
                c.V0 = 8;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
                    goto L32;
                }
                c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 6;
                } else {
                    c.V0 = 6;
                    if (c.V1 == c.V0) {
                        c.V0 = 7;
                        goto L15;
                    }
                    c.V0 = 7;
                    if (c.V1 != c.V0) {
                        goto L47;
                    }
                    goto L22;
                }
                c.V0 = 9;
                if (c.V1 == c.V0) {
                    c.V0 = 255;
                    goto L38;
                }
                c.V0 = 255;
                if (c.V1 != c.V0) {
                    goto L47;
                }
                goto L46;
            // Step 0 initialises the record from the data at 0x80180A64, clears +0x3C, and sets
            // +0x24 to 4 more than the halfword at 0x80096EB8.
            L1:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xA64;
                c.RA = 0x801D27AC;
                TE4_InitializeEntity(c, m);
                // A second record is built from this one at S1+0xBC, with 0x40 in A0.
                c.A0 = 0x40;
                c.A1 = c.S1;
                c.V0 = 0x80090000;
                c.V0 = a.ReadU16(c.V0 + 0x6EB8);
                c.A2 = c.S1 + 0xBC;
                a.WriteU16(c.S1 + 0x3C, 0);
                c.V0 = c.V0 + 4;
                a.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.RA = 0x801D27D0;
                TE4_CreateEntityFromEntity(c, m);
                // +0xE0 is +0x24 of the record at S1+0xBC, so that record gets one more than this
                // one. For example, if 0x80096EB8 holds 10, this record gets 14 and the new one
                // gets 15.
                c.V0 = a.ReadU16(c.S1 + 0x24);
                c.A0 = 255;
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S1 + 0xE0, (ushort)c.V0);
                // func_801C3650 is called first with 255 and then with 2, in that order.
                c.RA = 0x801D27E4;
                func_801C3650(c, m);
                c.A0 = 2;
                c.RA = 0x801D27EC;
                func_801C3650(c, m);
                goto L47;
            // Step 2 waits until TE4_GetDistanceToPlayerX returns a signed value below 80, then
            // calls func_801C3650 with 3. A result of 79 passes; 80 does not.
            L2:
                c.RA = 0x801D27FC;
                TE4_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
                if (c.V0 == 0) {
                    goto L47;
                }
                c.A0 = 3;
                c.RA = 0x801D2810;
                func_801C3650(c, m);
                goto L47;
            // Step 3 branches on the substep at +0x2E. Substeps 0 and 1 are handled here, and 2
            // goes to L5 with A0 still holding 2 from the dispatch. Any other value exits to L47.
            L3:
                c.V1 = a.ReadU16(c.S1 + 0x2E);
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0) {
                        if (c.V1 != 0) {
                            goto L47;
                        }
                    } else {
                        if (c.V1 != c.A0) {
                            goto L47;
                        }
                        goto L5;
                    }
                    // Substep 0 plays the sequence at 0x80182020 until TE4_AnimateEntity returns
                    // zero. Then +0xC becomes 0x30000, +0x56 becomes 7, +0x1E is cleared, bit 4 is
                    // set in the byte at +0x19, and the substep advances.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x2020;
                    c.A1 = c.S1;
                    c.RA = 0x801D2864;
                    TE4_AnimateEntity(c, m);
                    if (c.V0 != 0) {
                        c.V0 = 0x30000;
                        goto L47;
                    }
                    c.V0 = 0x30000;
                    c.V1 = a.ReadU16(c.S1 + 0x2E);
                    a.WriteU32(c.S1 + 0xC, c.V0);
                    c.V0 = 7;
                    a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.S1 + 0x19);
                    a.WriteU16(c.S1 + 0x1E, 0);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 | 4;
                    a.WriteU8(c.S1 + 0x19, (byte)c.V0);
                    a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                    goto L47;
                }
                // Substep 1 calls func_801C2B70, then reduces +0xC by one sixteenth of itself on
                // every call.
                c.RA = 0x801D28A0;
                func_801C2B70(c, m);
                c.A0 = a.ReadU32(c.S1 + 0xC);
                // Adding 15 before the arithmetic shift makes negative values divide by 16 toward
                // zero. For example, 0x30000 loses 0x3000 and becomes 0x2D000, while -17 loses -1
                // and becomes -16.
                if ((int)c.A0 >= 0) {
                    c.V0 = c.A0;
                } else {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 15;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = a.ReadU16(c.S1 + 0x14);
                c.V0 = c.A0 - c.V0;
                // +0x8 changes by 0x1000 per call: it rises when +0x14 is nonzero and falls when
                // +0x14 is zero.
                if (c.V1 == 0) {
                    a.WriteU32(c.S1 + 0xC, c.V0);
                } else {
                    a.WriteU32(c.S1 + 0xC, c.V0);
                    c.V0 = a.ReadU32(c.S1 + 0x8);
                    c.V0 = c.V0 + 0x1000;
                    goto L4;
                }
                c.V0 = a.ReadU32(c.S1 + 0x8);
                c.V0 = c.V0 - 0x1000;
            L4:
                a.WriteU32(c.S1 + 0x8, c.V0);
                // func_801D2248 receives the address of +0x1E, 0x400 and 32. A nonzero result
                // clears +0xC, +0x19 and +0x1E, sets +0x56 to 14 and calls func_801C3670 with 2.
                c.A0 = c.S1 + 0x1E;
                c.A1 = 0x400;
                c.A2 = 32;
                c.RA = 0x801D28F4;
                func_801D2248(c, m);
                if (c.V0 == 0) {
                    c.A0 = 2;
                    goto L47;
                }
                c.A0 = 2;
                c.V0 = 14;
                a.WriteU32(c.S1 + 0xC, 0);
                a.WriteU8(c.S1 + 0x19, 0);
                a.WriteU16(c.S1 + 0x1E, 0);
                a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                c.RA = 0x801D2914;
                func_801C3670(c, m);
                goto L47;
            // Substep 2 calls func_801C2B70 and plays the sequence at 0x8018202C. When that
            // returns zero, +0x3C becomes 3, the byte at +0x85 becomes 1, and func_801C3650 is
            // called with 4.
            L5:
                c.RA = 0x801D2924;
                func_801C2B70(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x202C;
                c.A1 = c.S1;
                c.RA = 0x801D2934;
                TE4_AnimateEntity(c, m);
                if (c.V0 != 0) {
                    c.A0 = 4;
                    goto L47;
                }
                c.A0 = 4;
                c.V0 = 3;
                a.WriteU16(c.S1 + 0x3C, (ushort)c.V0);
                c.V0 = 1;
                a.WriteU8(c.S1 + 0x85, (byte)c.V0);
                c.RA = 0x801D2950;
                func_801C3650(c, m);
                goto L47;
            // Step 4, substep 0, is a one-time setup. It sets +0x56 to 37, +0x84 to 1 and the
            // countdown +0x80 to 0x180. It clears +0x85, +0x86 and +0x8A, sets +0xC to 0x10000,
            // and stores Random_te4() & 3 (a value from 0 to 3) in +0x89. It then advances and
            // falls into substep 1 in the same call.
            L6:
                c.V1 = a.ReadU16(c.S1 + 0x2E);
                if (c.V1 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto L47;
                    }
                    goto L7;
                }
                c.V0 = 37;
                a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                c.V0 = 1;
                a.WriteU8(c.S1 + 0x84, (byte)c.V0);
                c.V0 = 0x180;
                a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                c.V0 = 0x10000;
                a.WriteU8(c.S1 + 0x85, 0);
                a.WriteU8(c.S1 + 0x86, 0);
                a.WriteU8(c.S1 + 0x8A, 0);
                a.WriteU32(c.S1 + 0xC, c.V0);
                c.RA = 0x801D29A8;
                Random_te4(c, m);
                c.V1 = a.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 & 3;
                a.WriteU8(c.S1 + 0x89, (byte)c.V0);
                c.V1 = c.V1 + 1;
                a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
            // Substep 1 runs on every later call. Any of the low two bits of the byte at +0x48
            // latches +0x8A to 1. While the latch is set, the sequence at 0x801820D4 plays. When
            // it returns zero, the latch, +0x50 and +0x52 are cleared and +0x56 returns to 37.
            L7:
                c.RA = 0x801D29C4;
                func_801C2B70(c, m);
                c.V0 = a.ReadU8(c.S1 + 0x48);
                c.V0 = c.V0 & 3;
                if (c.V0 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    a.WriteU8(c.S1 + 0x8A, (byte)c.V0);
                }
                c.V0 = a.ReadU8(c.S1 + 0x8A);
                if (c.V0 != 0) {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x20D4;
                    c.A1 = c.S1;
                    c.RA = 0x801D29FC;
                    TE4_AnimateEntity(c, m);
                    if (c.V0 != 0) {
                        c.V0 = 37;
                    } else {
                        c.V0 = 37;
                        a.WriteU8(c.S1 + 0x8A, 0);
                        a.WriteU16(c.S1 + 0x50, 0);
                        a.WriteU16(c.S1 + 0x52, 0);
                        a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    }
                }
                // +0x8 moves by 0xC00 toward the side chosen by +0x14 and is clamped to the range
                // -0x14000 to 0x14000.
                c.V0 = a.ReadU16(c.S1 + 0x14);
                if (c.V0 == 0) {
                    c.V1 = 0x10000;
                } else {
                    c.V1 = 0x10000;
                    c.V0 = a.ReadU32(c.S1 + 0x8);
                    // V1 is 0x13FFF, so any new value of 0x14000 or more is pinned at 0x14000. For
                    // example, 0x13800 + 0xC00 = 0x14400 is stored as 0x14000.
                    c.V1 = c.V1 | 0x3FFF;
                    c.V0 = c.V0 + 0xC00;
                    c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                    if (c.V1 == 0) {
                        a.WriteU32(c.S1 + 0x8, c.V0);
                        goto L8;
                    }
                    a.WriteU32(c.S1 + 0x8, c.V0);
                    c.V0 = 0x10000;
                    c.V0 = c.V0 | 0x4000;
                    a.WriteU32(c.S1 + 0x8, c.V0);
                    goto L8;
                }
                // V1 is 0xFFFEC000, which is -0x14000. A new value that is not above it is
                // replaced by it.
                c.V1 = 0xFFFE0000;
                c.V0 = a.ReadU32(c.S1 + 0x8);
                c.V1 = c.V1 | 0xC000;
                c.V0 = c.V0 - 0xC00;
                a.WriteU32(c.S1 + 0x8, c.V0);
                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0) {
                    a.WriteU32(c.S1 + 0x8, c.V1);
                }
            L8:
                c.S0 = 0x80070000;
                c.S0 = c.S0 + 0x2E88;
                c.V0 = a.ReadU8(c.S1 + 0x89);
                c.A0 = 0x80070000;
                c.A0 = (uint)(short)a.ReadU16(c.A0 + 0x2E8E);
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 6);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = (uint)(short)a.ReadU16(c.At + 0x216C);
                c.A0 = c.A0 - c.V1;
                c.A0 = c.A0 + c.V0;
                // A gap below -8 lowers +0xC by 0x600, clamped at -0xA000 (0xFFFF6000). A gap of 9
                // or more raises it by 0xC00, clamped at 0xA000. A gap from -8 to 8 leaves it
                // unchanged. For example, a gap of 20 with +0xC at 0x9800 gives 0xA400, stored as
                // 0xA000.
                c.V0 = (uint)((int)c.A0 < -8 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V1 = 0xFFFF0000;
                } else {
                    c.V1 = 0xFFFF0000;
                    c.V0 = a.ReadU32(c.S1 + 0xC);
                    c.V1 = c.V1 | 0x6000;
                    c.V0 = c.V0 - 0x600;
                    a.WriteU32(c.S1 + 0xC, c.V0);
                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = (uint)((int)c.A0 < 9 ? 1 : 0);
                        goto L9;
                    }
                    c.V0 = (uint)((int)c.A0 < 9 ? 1 : 0);
                    a.WriteU32(c.S1 + 0xC, c.V1);
                }
                c.V0 = (uint)((int)c.A0 < 9 ? 1 : 0);
            L9:
                if (c.V0 != 0) {
                    c.V0 = 0x9FFF;
                } else {
                    c.V0 = 0x9FFF;
                    c.V1 = a.ReadU32(c.S1 + 0xC);
                    c.V1 = c.V1 + 0xC00;
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0) {
                        a.WriteU32(c.S1 + 0xC, c.V1);
                    } else {
                        a.WriteU32(c.S1 + 0xC, c.V1);
                        c.V0 = 0xA000;
                        a.WriteU32(c.S1 + 0xC, c.V0);
                    }
                }
                // A1 is the S0 record's +2 minus this record's +2, negated when +0x14 is nonzero.
                // A value of 97 or more flips bit 0 of +0x14.
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 2);
                c.A0 = a.ReadU16(c.S1 + 0x14);
                if (c.A0 == 0) {
                    c.A1 = c.V0 - c.V1;
                } else {
                    c.A1 = c.V0 - c.V1;
                    c.A1 = 0 - c.A1;
                }
                c.V0 = (uint)((int)c.A1 < 97 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.S1 + 0x14);
                    c.V0 = c.V0 ^ 1;
                    a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                }
                // While the countdown at +0x80 is nonzero, it is decremented and nothing else
                // happens this call.
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x80);
                if (c.V0 == 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1;
                    a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                    goto L47;
                }
                // The unsigned compare against 0xFFFFFFA9 (-87) lets only an A1 from -87 to -1
                // pass. For example, -40 leads to the call, while 10 or -100 exits. The value
                // passed comes from the byte table at 0x80182174, indexed by +0x89.
                c.At = 0xFFFFFFA9;
                c.V0 = (uint)(c.A1 < c.At ? 1 : 0);
                if (c.V0 != 0) {
                    goto L47;
                }
                c.V0 = a.ReadU8(c.S1 + 0x89);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A0 = a.ReadU8(c.At + 0x2174);
                c.RA = 0x801D2B74;
                func_801C3650(c, m);
                goto L47;
            }
            // Step 5: substep 0 clears +0x84, +0x8 and +0xC, advances, and falls into substep 1.
            // Substep 2 goes to L10 and 3 to L14; anything else exits.
            c.V1 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L47;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto L10;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0) {
                        goto L47;
                    }
                    goto L14;
                }
                c.V0 = a.ReadU16(c.S1 + 0x2E);
                a.WriteU8(c.S1 + 0x84, 0);
                a.WriteU32(c.S1 + 0x8, 0);
                a.WriteU32(c.S1 + 0xC, 0);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            }
            // Substep 1 plays the sequence at 0x80182038. When it returns zero, +0x80 is cleared
            // and L13 stores into +0x40 the halfword at +0x2AD6 of the record whose pointer is
            // held at 0x8003C704. It then calls func_801C3670 with 2.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2038;
            c.A1 = c.S1;
            c.RA = 0x801D2BE8;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.A0 = 2;
                goto L47;
            }
            c.A0 = 2;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x38FC);
            c.V0 = a.ReadU16(c.V0 + 0x2AD6);
            a.WriteU16(c.S1 + 0x80, 0);
            goto L13;
        // Substep 2 sets +0x8 to 0x38000 when +0x14 is nonzero. Otherwise it sets +0x8 to
        // 0xFFFC0000 | 0x8000 = 0xFFFC8000, which is -0x38000.
        L10:
            c.V0 = a.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0) {
                c.V0 = 0x30000;
            } else {
                c.V0 = 0x30000;
                c.V0 = 0xFFFC0000;
            }
            c.V0 = c.V0 | 0x8000;
            a.WriteU32(c.S1 + 0x8, c.V0);
            // A running countdown at +0x80 is decremented, and reaching zero clears +0x50 and
            // +0x52. If the countdown is already zero, a set low bit in +0x48 restarts it at 32
            // and also clears both fields.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x80);
            if (c.V0 == 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    goto L12;
                }
                a.WriteU16(c.S1 + 0x50, 0);
                goto L11;
            }
            c.V0 = a.ReadU8(c.S1 + 0x48);
            c.V0 = c.V0 & 3;
            if (c.V0 == 0) {
                c.V0 = 32;
                goto L12;
            }
            c.V0 = 32;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            a.WriteU16(c.S1 + 0x50, 0);
        L11:
            a.WriteU16(c.S1 + 0x52, 0);
        L12:
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x80);
            if (c.V0 != 0) {
                c.V0 = a.ReadU32(c.S1 + 0x8);
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2080;
                a.WriteU32(c.S1 + 0x8, c.V0);
            } else {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2040;
            }
            c.A1 = c.S1;
            c.RA = 0x801D2CB8;
            TE4_AnimateEntity(c, m);
            c.RA = 0x801D2CC0;
            func_801C2B70(c, m);
            // The +2 gap to the record at 0x80072E88 is measured on the side set by +0x14. Once it
            // reaches 65, +0x40 gets the halfword at +0x2AAE of the pointed record and
            // func_801C3670 is called with 3.
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x2E8A);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 2);
            c.A0 = a.ReadU16(c.S1 + 0x14);
            if (c.A0 == 0) {
                c.A1 = c.V0 - c.V1;
            } else {
                c.A1 = c.V0 - c.V1;
                c.A1 = 0 - c.A1;
            }
            c.V0 = (uint)((int)c.A1 < 65 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 3;
                goto L47;
            }
            c.A0 = 3;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x38FC);
            c.V0 = a.ReadU16(c.V0 + 0x2AAE);
        // Shared end of substeps 1 and 2 of step 5. The branch that jumps here has already set V0
        // and A0.
        L13:
            a.WriteU16(c.S1 + 0x40, (ushort)c.V0);
            c.RA = 0x801D2D04;
            func_801C3670(c, m);
            goto L47;
        // Substep 3 plays the sequence at 0x8018204C. L21 then tests the result; once it is zero,
        // +0x85 becomes 1 and func_801C3650 is called with 4.
        L14:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x204C;
            c.A1 = c.S1;
            c.RA = 0x801D2D1C;
            TE4_AnimateEntity(c, m);
            goto L21;
        // Step 6 finds its substep code through the word table at 0x801BDE70 (0x801C0000 -
        // 0x2190), four bytes per entry. Substeps 5 and up exit before the table is read. Each
        // address read is matched to one of the labels below.
        L15:
            c.V1 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L47;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 0x2190);
            uint b = c.V0;
            if (b <= 0x801D2D70) {
                if (b == 0x801D2D50) {
                    goto L16;
                }
                if (b == 0x801D2D70) {
                    goto L17;
                }
            } else {
                if (b == 0x801D2DA4) {
                    goto L18;
                }
                if (b == 0x801D2DD0) {
                    goto L19;
                }
                if (b == 0x801D2E50) {
                    goto L20;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Substep 0 sets +0x84 and +0x85 to 1, starts +0x80 at 32, advances, and falls into
        // substep 1.
        L16:
            c.V0 = 1;
            a.WriteU8(c.S1 + 0x85, (byte)c.V0);
            a.WriteU8(c.S1 + 0x84, (byte)c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            c.V1 = 32;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        // The shift by 16 tests only the low halfword, which matches what is stored. A countdown
        // already at 0 therefore wraps to 0xFFFF and keeps running. When it reaches zero, +0x84,
        // +0x8 and +0xC are cleared and substep 2 starts in the same call.
        L17:
            c.V0 = a.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L47;
            }
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            a.WriteU8(c.S1 + 0x84, 0);
            a.WriteU32(c.S1 + 0x8, 0);
            a.WriteU32(c.S1 + 0xC, 0);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        // Substep 2 plays 0x80182054. When it returns zero, +0x88 and +0x80 are cleared and
        // func_801C3670 is called with 3.
        L18:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2054;
            c.A1 = c.S1;
            c.RA = 0x801D2DB4;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.A0 = 3;
                goto L47;
            }
            c.A0 = 3;
            a.WriteU8(c.S1 + 0x88, 0);
            a.WriteU16(c.S1 + 0x80, 0);
            c.RA = 0x801D2DC8;
            func_801C3670(c, m);
            goto L47;
        // Substep 3 counts in +0x88 each zero return from the sequence at 0x80182060.
        L19:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2060;
            c.A1 = c.S1;
            c.RA = 0x801D2DE0;
            TE4_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.V0 = a.ReadU8(c.S1 + 0x88);
                c.V0 = c.V0 + 1;
                a.WriteU8(c.S1 + 0x88, (byte)c.V0);
            }
            // A0 is 1 when +0x50 is 4 to 7, because the unsigned subtract wraps values below 4 to
            // large numbers (2 - 4 gives 0xFFFFFFFE). A0 is forced to 0 while +0x80 is still
            // counting down, which it does here. A nonzero result from func_801D22C8 restarts
            // +0x80 at 64.
            c.V0 = a.ReadU16(c.S1 + 0x50);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 4;
            c.A0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V1 == 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                c.A0 = 0;
            }
            c.RA = 0x801D2E24;
            func_801D22C8(c, m);
            if (c.V0 == 0) {
                c.V0 = 64;
            } else {
                c.V0 = 64;
                a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            }
            // After four counted zero returns, +0x80 becomes 8 and the substep advances through
            // L44.
            c.V0 = a.ReadU8(c.S1 + 0x88);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = 8;
                goto L47;
            }
            c.V1 = 8;
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            a.WriteU16(c.S1 + 0x80, (ushort)c.V1);
            goto L44;
        // Substep 4 calls func_801D22C8 with 0 on each call and counts +0x80 down. When it reaches
        // zero, L21 sets +0x85 to 1 and calls func_801C3650 with 4.
        L20:
            c.A0 = 0;
            c.RA = 0x801D2E58;
            func_801D22C8(c, m);
            c.V0 = a.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
        L21:
            if (c.V0 != 0) {
                c.V0 = 1;
                goto L47;
            }
            c.V0 = 1;
            a.WriteU8(c.S1 + 0x85, (byte)c.V0);
            c.A0 = 4;
            c.RA = 0x801D2E80;
            func_801C3650(c, m);
            goto L47;
        // Step 7 uses the word table at 0x801BDE88 for substeps 0 to 8. Entries map to L23 through
        // L30 and to L37, in the same way as step 6.
        L22:
            c.V1 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L47;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 0x2178);
            b = c.V0;
            if (b <= 0x801D2FC4) {
                if (b <= 0x801D2ED0) {
                    if (b == 0x801D2EB4) {
                        goto L23;
                    }
                    if (b == 0x801D2ED0) {
                        goto L24;
                    }
                } else {
                    if (b == 0x801D2F80) {
                        goto L25;
                    }
                    if (b == 0x801D2FC4) {
                        goto L26;
                    }
                }
            } else if (b <= 0x801D30F8) {
                if (b == 0x801D30AC) {
                    goto L27;
                }
                if (b == 0x801D30F8) {
                    goto L28;
                }
            } else {
                if (b == 0x801D31A8) {
                    goto L29;
                }
                if (b == 0x801D31CC) {
                    goto L30;
                }
                if (b == 0x801D33CC) {
                    goto L37;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Substep 0 sets +0x85 to 1, starts +0x80 at 32, advances, and falls into substep 1.
        L23:
            c.V0 = 1;
            a.WriteU8(c.S1 + 0x85, (byte)c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            c.V1 = 32;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        L24:
            c.V0 = a.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V0 = 11;
                goto L47;
            }
            c.V0 = 11;
            a.WriteU8(c.S1 + 0x84, 0);
            a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            // When the countdown ends, +0x84 is cleared and +0x56 becomes 11. ratan2 then receives
            // the +6 gap in A0 and the +2 gap in A1, both measured from this record to the one at
            // 0x80072E88.
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x2E8A);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x2E8E);
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 6);
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 2);
            c.A0 = c.V0 - c.A0;
            c.A1 = c.V1 - c.A1;
            c.RA = 0x801D2F18;
            SoTN_main.ratan2(c, m);
            // The angle is sign-extended from 16 bits and kept in S0 so it is still available for
            // rsin after the rcos call.
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801D2F28;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // x*4 + x gives 5x, and shifting left 15 then right 12 gives 40x. So +0x8 becomes 40
            // times the rcos result and +0xC below becomes 40 times the rsin result; a result of
            // 100 becomes 4000.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 15;
            c.V1 = (uint)((int)c.V1 >> 12);
            a.WriteU32(c.S1 + 0x8, c.V1);
            c.RA = 0x801D2F44;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 15;
            c.A1 = a.ReadU32(c.S1 + 0x8);
            c.V0 = a.ReadU16(c.S1 + 0x14);
            c.V1 = (uint)((int)c.V1 >> 12);
            if (c.V0 == 0) {
                a.WriteU32(c.S1 + 0xC, c.V1);
            } else {
                a.WriteU32(c.S1 + 0xC, c.V1);
                c.A1 = 0 - c.A1;
            }
            // +0x8 is zeroed when positive with +0x14 clear, or when negative with +0x14 set. Only
            // the sign allowed by +0x14 survives.
            if ((int)c.A1 > 0) {
                a.WriteU32(c.S1 + 0x8, 0);
            }
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1;
            goto L45;
        // Substep 2 calls func_801C2B70 and raises +0xC by 0x800. It advances once the S0 record's
        // +6 minus this +6 drops below 36.
        L25:
            c.RA = 0x801D2F88;
            func_801C2B70(c, m);
            c.V0 = a.ReadU32(c.S1 + 0xC);
            c.V0 = c.V0 + 0x800;
            a.WriteU32(c.S1 + 0xC, c.V0);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x2E8E);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6);
            c.A0 = c.V1 - c.V0;
            c.V0 = (uint)((int)c.A0 < 36 ? 1 : 0);
            if (c.V0 == 0) {
                goto L47;
            }
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1;
            goto L45;
        // Substep 3 calls func_801C3670 with 6 when the sequence at 0x80182094 returns zero. While
        // +0x50 is 8, it also checks a position match. The S0 record's +2 must lie within 15 of
        // this record's +2 shifted 32 toward the side given by +0x14. Its +6 must lie within 15 of
        // this record's +6 plus 40.
        L26:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2094;
            c.A1 = c.S1;
            c.RA = 0x801D2FD4;
            TE4_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.A0 = 6;
                c.RA = 0x801D2FE4;
                func_801C3670(c, m);
            }
            c.V1 = a.ReadU16(c.S1 + 0x50);
            c.V0 = 8;
            if (c.V1 != c.V0) {
                goto L47;
            }
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x2E88;
            c.V0 = a.ReadU16(c.S1 + 0x14);
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 2);
            if (c.V0 != 0) {
                c.A1 = c.A1 + 32;
            } else {
                c.A1 = c.A1 - 32;
            }
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 6);
            c.A0 = c.V0 + 40;
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
            c.A1 = c.V0 - c.A1;
            if ((int)c.A1 >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = c.V1 - c.A0;
                goto L47;
            }
            c.A0 = c.V1 - c.A0;
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = 0 - c.V0;
            }
            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
            if (c.V0 == 0) {
                c.V1 = 0x50000;
                goto L47;
            }
            c.V1 = 0x50000;
            // The bits 0x500A2 of the word at 0x800729E0 must all be clear. Then 0x80072A34 is set
            // to 1, 0x80072A36 to 0, and 0x80072A38 to the halfword at +0x2B26 of the pointed
            // record, and func_801C3670 is called with 4.
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 0x29E0);
            c.V1 = c.V1 | 0xA2;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                c.V1 = 1;
                goto L47;
            }
            c.V1 = 1;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x38FC);
            c.At = 0x80070000;
            a.WriteU16(c.At + 0x2A34, (ushort)c.V1);
            c.V0 = a.ReadU16(c.V0 + 0x2B26);
            c.At = 0x80070000;
            a.WriteU16(c.At + 0x2A36, 0);
            c.At = 0x80070000;
            a.WriteU16(c.At + 0x2A38, (ushort)c.V0);
            c.A0 = 4;
            c.RA = 0x801D30A4;
            func_801C3670(c, m);
            goto L47;
        // Substep 4 places this record relative to the S0 record. +2 becomes that record's +2
        // minus 32 when +0x14 is nonzero, or plus 32 otherwise. +6 becomes its +6 minus 36, and
        // +0x88 is cleared.
        L27:
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x2E88;
            c.V0 = a.ReadU16(c.S1 + 0x14);
            c.A1 = 0x80070000;
            c.A1 = (uint)(short)a.ReadU16(c.A1 + 0x2E8A);
            if (c.V0 != 0) {
                c.A1 = c.A1 - 32;
            } else {
                c.A1 = c.A1 + 32;
            }
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 6);
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            a.WriteU16(c.S1 + 0x2, (ushort)c.A1);
            a.WriteU8(c.S1 + 0x88, 0);
            c.A0 = c.V1 - 36;
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 0x6, (ushort)c.A0);
            a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            goto L47;
        // Substep 5 counts each zero return from 0x801820A8 in +0x88. On each count it also writes
        // 3 to 0x80072A34 and the +0x2B26 halfword to 0x80072A38.
        L28:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x20A8;
            c.A1 = c.S1;
            c.RA = 0x801D3108;
            TE4_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.V0 = a.ReadU8(c.S1 + 0x88);
                c.V0 = c.V0 + 1;
                a.WriteU8(c.S1 + 0x88, (byte)c.V0);
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x38FC);
                c.V1 = a.ReadU16(c.V0 + 0x2B26);
                c.V0 = 3;
                c.At = 0x80070000;
                a.WriteU16(c.At + 0x2A34, (ushort)c.V0);
                c.At = 0x80070000;
                a.WriteU16(c.At + 0x2A38, (ushort)c.V1);
            }
            // +0x80 is incremented, and its low bit decides whether +6 moves up or down by one. +6
            // therefore alternates between two values on successive calls.
            c.V0 = a.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V0 = c.V0 + 1;
            } else {
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V0 = c.V0 - 1;
            }
            a.WriteU16(c.S1 + 6, (ushort)c.V0);
            // After the fourth count, 0x80072A34 is cleared and func_801C3670 is called with 6.
            c.V0 = a.ReadU8(c.S1 + 0x88);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 != 0) {
                goto L47;
            }
            c.At = 0x80070000;
            a.WriteU16(c.At + 0x2A34, 0);
            c.A0 = 6;
            c.RA = 0x801D31A0;
            func_801C3670(c, m);
            goto L47;
        // Substep 6 advances once the sequence at 0x801820B4 returns zero.
        L29:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x20B4;
            c.A1 = c.S1;
            c.RA = 0x801D31B8;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0) {
                goto L47;
            }
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1;
            goto L45;
        // Substep 7 sets +0x56 to 37, +0x84 through +0x86 to 1, +0x19 to 4 and +0x1E to 0x180.
        // +0x8 becomes -0x3000 with +0x14 set or 0x3000 without, and +0xC becomes -0x7000. L36
        // then stores a countdown of 192 and falls into substep 8 at L37 in the same call.
        L30:
            c.V1 = a.ReadU16(c.S1 + 0x14);
            c.V0 = 37;
            a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU8(c.S1 + 0x84, (byte)c.V0);
            a.WriteU8(c.S1 + 0x85, (byte)c.V0);
            a.WriteU8(c.S1 + 0x86, (byte)c.V0);
            c.V0 = 4;
            a.WriteU8(c.S1 + 0x19, (byte)c.V0);
            c.V0 = 0x180;
            if (c.V1 == 0) {
                a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
            } else {
                a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                c.V0 = 0xFFFFD000;
                goto L31;
            }
            c.V0 = 0x3000;
        L31:
            a.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = 0xFFFF9000;
            a.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            c.V1 = 192;
            goto L36;
        // Step 8: substep 0 goes to L33 and falls into substep 1. Substep 2 goes to L34 and 3 to
        // L37; anything else exits.
        L32:
            c.V1 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 1;
                        goto L33;
                    }
                    c.V0 = 1;
                    goto L47;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L34;
                }
                c.V0 = 3;
                if (c.V1 != c.V0) {
                    goto L47;
                }
                goto L37;
            // Sets +0x87 to 1 and +0x56 to 37, and clears +0x84 and +0x88. +2 becomes the S0
            // record's +2 plus 16 (with +0x14 set) or minus 16. +6 becomes its +6 minus 48, and
            // the countdown starts at 24.
            L33:
                a.WriteU8(c.S1 + 0x87, (byte)c.V0);
                c.V0 = 37;
                a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x14);
                c.S0 = 0x80070000;
                c.S0 = c.S0 + 0x2E88;
                a.WriteU8(c.S1 + 0x84, 0);
                c.A1 = 0x80070000;
                c.A1 = (uint)(short)a.ReadU16(c.A1 + 0x2E8A);
                if (c.V0 != 0) {
                    c.A1 = c.A1 + 16;
                } else {
                    c.A1 = c.A1 - 16;
                }
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 6);
                c.V1 = 24;
                a.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S1 + 0x2E);
                a.WriteU16(c.S1 + 0x2, (ushort)c.A1);
                a.WriteU8(c.S1 + 0x88, 0);
                c.A0 = c.V0 - 48;
                c.V1 = c.V1 + 1;
                a.WriteU16(c.S1 + 0x6, (ushort)c.A0);
                a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
            }
            // Substep 1: each time the countdown reaches zero, it reloads 24, +0x88 counts up, and
            // 3 and the +0x2B26 halfword go to 0x80072A34 and 0x80072A38. The low bit of +0x80
            // moves +6 by one, as in step 7.
            c.V0 = a.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V1 = 24;
            } else {
                c.V1 = 24;
                c.V0 = a.ReadU8(c.S1 + 0x88);
                a.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                a.WriteU8(c.S1 + 0x88, (byte)c.V0);
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x38FC);
                c.V1 = a.ReadU16(c.V0 + 0x2B26);
                c.V0 = 3;
                c.At = 0x80070000;
                a.WriteU16(c.At + 0x2A34, (ushort)c.V0);
                c.At = 0x80070000;
                a.WriteU16(c.At + 0x2A38, (ushort)c.V1);
            }
            c.V0 = a.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V0 = c.V0 + 1;
            } else {
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V0 = c.V0 - 1;
            }
            a.WriteU16(c.S1 + 6, (ushort)c.V0);
            // After four rounds of 24 calls, 0x80072A34 is cleared and the substep advances.
            c.V0 = a.ReadU8(c.S1 + 0x88);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 != 0) {
                goto L47;
            }
            c.At = 0x80070000;
            a.WriteU16(c.At + 0x2A34, 0);
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1;
            goto L45;
        // Substep 2 matches L30, except that it also clears +0x87 and starts the countdown at 128.
        L34:
            c.V1 = a.ReadU16(c.S1 + 0x14);
            c.V0 = 37;
            a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU8(c.S1 + 0x84, (byte)c.V0);
            a.WriteU8(c.S1 + 0x85, (byte)c.V0);
            a.WriteU8(c.S1 + 0x86, (byte)c.V0);
            c.V0 = 4;
            a.WriteU8(c.S1 + 0x19, (byte)c.V0);
            c.V0 = 0x180;
            a.WriteU8(c.S1 + 0x87, 0);
            if (c.V1 == 0) {
                a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
            } else {
                a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                c.V0 = 0xFFFFD000;
                goto L35;
            }
            c.V0 = 0x3000;
        L35:
            a.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = 0xFFFF9000;
            a.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            c.V1 = 128;
        // Shared end of L30 and L34: stores the countdown from V1 and the incremented substep from
        // V0.
        L36:
            a.WriteU16(c.S1 + 0x80, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        // The last substep of steps 7 and 8 calls func_801C2B70 on each call. When +0x80 runs out,
        // +0x1E and +0x19 are cleared and func_801C3650 is called with 4.
        L37:
            c.RA = 0x801D33D4;
            func_801C2B70(c, m);
            c.V0 = a.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.A0 = 4;
                goto L47;
            }
            c.A0 = 4;
            a.WriteU16(c.S1 + 0x1E, 0);
            a.WriteU8(c.S1 + 0x19, 0);
            c.RA = 0x801D33FC;
            func_801C3650(c, m);
            goto L47;
        // Step 9 uses the word table at 0x801BDEB0 for substeps 0 to 5. The entry 0x801D363C goes
        // straight to the tail.
        L38:
            c.V1 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L47;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 0x2150);
            b = c.V0;
            if (b <= 0x801D34B4) {
                if (b == 0x801D3430) {
                    goto L39;
                }
                if (b == 0x801D3484) {
                    goto L40;
                }
                if (b == 0x801D34B4) {
                    goto L41;
                }
            } else {
                if (b == 0x801D34E4) {
                    goto L42;
                }
                if (b == 0x801D3500) {
                    goto L43;
                }
                if (b == 0x801D363C) {
                    goto L47;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Substep 0 sets +0x56 to 37, +0x84 and +0x85 to 1, and +0xC to -0x8000. It clears +0x19,
        // +0x1E, +0x86 and +0x87, advances, and clears 0x80072A34 if set. It then falls into
        // substep 1.
        L39:
            c.V0 = 37;
            a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU8(c.S1 + 0x84, (byte)c.V0);
            a.WriteU8(c.S1 + 0x85, (byte)c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            c.V1 = 0xFFFF8000;
            a.WriteU32(c.S1 + 0xC, c.V1);
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 0x2A34;
            a.WriteU16(c.S1 + 0x1E, 0);
            a.WriteU8(c.S1 + 0x19, 0);
            a.WriteU8(c.S1 + 0x86, 0);
            a.WriteU8(c.S1 + 0x87, 0);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1);
            if (c.V0 != 0) {
                a.WriteU16(c.V1, 0);
            }
        // Substep 1 calls func_801C2B70 and the sequence at 0x801820D4, then calls func_801C3670
        // with 2 once the sequence returns zero.
        L40:
            c.RA = 0x801D348C;
            func_801C2B70(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x20D4;
            c.A1 = c.S1;
            c.RA = 0x801D349C;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0) {
                goto L47;
            }
            c.A0 = 2;
            c.RA = 0x801D34AC;
            func_801C3670(c, m);
            goto L47;
        // Substep 2 adds 0x1000 to +0xC on each call until +6 is 185 or more. +6 is then set to
        // 184 and the substep advances.
        L41:
            c.RA = 0x801D34BC;
            func_801C2B70(c, m);
            c.V0 = a.ReadU32(c.S1 + 0xC);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 6);
            c.V0 = c.V0 + 0x1000;
            c.V1 = (uint)((int)c.V1 < 185 ? 1 : 0);
            if (c.V1 != 0) {
                a.WriteU32(c.S1 + 0xC, c.V0);
                goto L47;
            }
            a.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            c.V1 = 184;
            a.WriteU16(c.S1 + 0x6, (ushort)c.V1);
            goto L44;
        // Substep 3 waits until +0xE2 is zero. That field is +0x26 of the record built at S1+0xBC
        // in step 0. It then starts a countdown of 256.
        L42:
            c.V0 = a.ReadU16(c.S1 + 0xE2);
            if (c.V0 != 0) {
                c.V1 = 256;
                goto L47;
            }
            c.V1 = 256;
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            a.WriteU16(c.S1 + 0x80, (ushort)c.V1);
            goto L44;
        // Substep 4 calls TE4_AllocEntity with 0x80075D88 and 0x8007EA88 on each call. A zero
        // result skips the spawn, but the countdown still runs.
        L43:
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x5D88;
            c.A1 = 0x80080000;
            c.A1 = c.A1 - 0x1578;
            c.RA = 0x801D3518;
            TE4_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 66;
            } else {
                c.A0 = 66;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D3530;
                TE4_CreateEntityFromEntity(c, m);
                // The new record's +2 is shifted by (Random_te4() & 63) - 32, an offset from -32
                // to 31. Its +6 is moved by 8, and its +0x24 is set one above this record's.
                c.RA = 0x801D3538;
                Random_te4(c, m);
                c.V0 = c.V0 & 63;
                c.V1 = a.ReadU16(c.S0 + 2);
                c.A0 = a.ReadU16(c.S0 + 6);
                c.V1 = c.V1 - 32;
                c.V1 = c.V1 + c.V0;
                c.A0 = c.A0 + 8;
                a.WriteU16(c.S0 + 2, (ushort)c.V1);
                a.WriteU16(c.S0 + 6, (ushort)c.A0);
                c.V0 = a.ReadU16(c.S1 + 0x24);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            }
            // When the countdown ends, +0x56 is cleared and the substep moves to 5, which only
            // runs the tail.
            c.V0 = a.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L47;
            }
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            a.WriteU16(c.S1 + 0x56, 0);
        // L44 adds one to the substep held in V0. L45 stores a V0 that the jumping branch has
        // already incremented.
        L44:
            c.V0 = c.V0 + 1;
        L45:
            a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            goto L47;
        // Step 255 prints +0x56 with FntPrint, using the format at 0x801BDE64. Bits of the
        // halfword at 0x80096F48 then change +0x56.
        L46:
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x56);
            c.A0 = 0x801C0000;
            c.A0 = c.A0 - 0x219C;
            c.RA = 0x801D35AC;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000;
            // While bit 0x80 is set, +0x30 acts as a latch, so +0x56 rises by one only on the
            // first call. Clearing the bit clears the latch.
            c.V0 = a.ReadU16(c.V0 + 0x6F48);
            c.V0 = c.V0 & 128;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 0x30);
                if (c.V0 != 0) {
                    goto L47;
                }
                c.V0 = a.ReadU16(c.S1 + 0x56);
                c.V1 = a.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | 1;
                a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                a.WriteU16(c.S1 + 0x30, (ushort)c.V1);
            } else {
                a.WriteU16(c.S1 + 0x30, 0);
            }
            // Bit 0x20 lowers +0x56 in the same way, using +0x2E as its latch.
            c.V0 = 0x80090000;
            c.V0 = a.ReadU16(c.V0 + 0x6F48);
            c.V0 = c.V0 & 32;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 0x2E);
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.S1 + 0x56);
                    c.V1 = a.ReadU16(c.S1 + 0x2E);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 | 1;
                    a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                }
            } else {
                a.WriteU16(c.S1 + 0x2E, 0);
            }
        // Tail: the byte at 0x8018213C plus +0x56 selects a 4-byte record in the table at
        // 0x801820DC. If that byte is 3, the bytes at 0x801820E8 to 0x801820EB are used.
        L47:
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x56);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 0x213C);
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x20DC;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            // The first two bytes are sign-extended from 8 bits, so 0xF0 is stored in +0x10 as -16
            // (0xFFF0). The last two bytes are copied unchanged to +0x46 and +0x47.
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S1 + 0x10, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S1 + 0x12, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            a.WriteU8(c.S1 + 0x46, (byte)c.V0);
            c.V0 = a.ReadU8(c.V1 + 0x1);
            a.WriteU8(c.S1 + 0x47, (byte)c.V0);
            // Restores RA, S1 and S0 from the slots written at entry and releases the 56-byte
            // frame.
            c.RA = a.ReadU32(c.SP + 48);
            c.S1 = a.ReadU32(c.SP + 44);
            c.S0 = a.ReadU32(c.SP + 40);
            c.SP = c.SP + 56;
        }
    }
}
