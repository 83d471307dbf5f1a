/*
 * Four update routines, each taking an entity address in A0 and branching on the halfword at +44,
 * which works as a state index. The halfword at +48 (called p below) picks variants. Each follows
 * the MIPS convention mirrored in CpuContext: a prologue reserves stack space and spills the
 * callee-saved registers and RA, and a single epilogue restores them, so every path ends there.
 * All shared state is emulated memory read through PSMemory: entity fields, tables at fixed
 * addresses, and blocks at negative offsets from the entity. Calls go to named helpers or through
 * Dispatcher.Call, with RA set to the return address before each.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rno3 {
        /// <summary>
        /// Updates the entity in A0, kept in S2 throughout. If bit 256 of word +52 is set and the
        /// state is below 8, it sets the top two bits of that word, clears +60 and dispatches with
        /// A0 = 8. State 0 sets fields from p. State 1 aims +8 and +12 at a point read before the
        /// entity. State 8 only adds to +12 and skips the shared tail. All other states fall
        /// through to the shared animation and +60 update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C3DE0(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            // The 32-byte frame holds S0 at +16, S1 at +20, S2 at +24 and RA at +28, and the
            // epilogue reloads them from the same slots.
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 28u, c.RA);
            ps.WriteU32(c.SP + 20u, c.S1);
            ps.WriteU32(c.SP + 16u, c.S0);
            c.V0 = ps.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0) {
                c.V0 = ps.ReadU16(c.S2 + 44u);
                // The halfword is zero-extended, so this compare is true for states 0 to 7 only.
                c.V0 = (uint)(((int)c.V0 < 8u) ? 1 : 0);
                if (c.V0 == 0) {
                    // A0 = 8 is loaded on both branches; in the state-below-8 branch it is the
                    // argument of the dispatched call.
                    c.A0 = 8;
                } else {
                    c.A0 = 8;
                    c.V0 = ps.ReadU32(c.S2 + 52u);
                    // 3221225472 is 0xC0000000, so the OR sets the two top bits and keeps bit 256
                    // and all others.
                    c.V1 = 3221225472u;
                    ps.WriteU16(c.S2 + 60u, 0);
                    c.V0 = c.V0 | c.V1;
                    ps.WriteU32(c.S2 + 52u, c.V0);
                    c.RA = 0x801C3E38;
                    Dispatcher.Call(c, m, 2149285640u);
                }
            }
            // The state is reread after the possible dispatched call, so the branches below see
            // the value left in memory.
            c.V1 = ps.ReadU16(c.S2 + 44u);
            c.V0 = 1;
            // Only the state-8 branch clears this flag, and that skips both the animation and the
            // +60 update.
            bool runCommon = true;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                c.RA = 0x801C3F38;
                func_801B767C(c, m);
                // S1 = signed halfword 186 bytes before the entity minus signed +2; S0 below is
                // the same difference between 182 bytes before and +6.
                c.S1 = (uint)((short)ps.ReadU16(c.S2 - 186u));
                c.V0 = (uint)((short)ps.ReadU16(c.S2 + 2u));
                c.S1 = c.S1 - c.V0;
                long mult2 = (long)(int)c.S1 * (long)(int)c.S1;
                c.LO = (uint)mult2;
                c.HI = (uint)(mult2 >> 32);
                c.S0 = (uint)((short)ps.ReadU16(c.S2 - 182u));
                c.V0 = (uint)((short)ps.ReadU16(c.S2 + 6u));
                c.V1 = c.LO;
                c.S0 = c.S0 - c.V0;
                long mult3 = (long)(int)c.S0 * (long)(int)c.S0;
                c.LO = (uint)mult3;
                c.HI = (uint)(mult3 >> 32);
                c.A0 = c.LO;
                // A0 = S1² + S0², taken from LO, so only the low 32 bits survive; differences of
                // 30 and 40 give 2500.
                c.A0 = c.V1 + c.A0;
                c.RA = 0x801C3F70;
                SoTN_main.SquareRoot0(c, m);
                // ratan2 receives S0 in A0 and S1 in A1, loaded before S1 is overwritten with the
                // scaled root.
                c.A0 = c.S0;
                c.A1 = c.S1;
                // S1 = 3 × the root, computed as (v << 1) + v; a root of 50 gives 150.
                c.S1 = c.V0 << 1;
                c.S1 = c.S1 + c.V0;
                c.RA = 0x801C3F84;
                SoTN_main.ratan2(c, m);
                // Shifting left 16 then arithmetically right 16 sign-extends the angle's low
                // halfword, which S0 keeps for both rcos and rsin.
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801C3F94;
                SoTN_main.rcos(c, m);
                // Word +8 = S1 × cosine, low word only; S0 keeps the product for the sign test
                // below.
                long mult4 = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)mult4;
                c.HI = (uint)(mult4 >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.S0 = c.V0;
                ps.WriteU32(c.S2 + 8u, c.S0);
                c.RA = 0x801C3FAC;
                SoTN_main.rsin(c, m);
                long mult5 = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)mult5;
                c.HI = (uint)(mult5 >> 32);
                c.V0 = c.LO;
                // Halfword +20 records the sign of the +8 value: 1 when positive, 0 when zero or
                // negative. Word +12 gets the sine product either way.
                if ((int)c.S0 <= 0) {
                    ps.WriteU32(c.S2 + 12u, c.V0);
                    ps.WriteU16(c.S2 + 20u, 0);
                } else {
                    ps.WriteU32(c.S2 + 12u, c.V0);
                    c.V0 = 1;
                    ps.WriteU16(c.S2 + 20u, (ushort)c.V0);
                }
            } else {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2492u;
                        c.RA = 0x801C3E84;
                        // Initializes from the table at 2149056512 + 2492 before the p-driven
                        // fields below.
                        RNO3_InitializeEntity(c, m);
                        c.V0 = 2863267840u;
                        c.A0 = ps.ReadU16(c.S2 + 48u);
                        c.V0 = c.V0 | 43691u;
                        // Multiplying by 0xAAAAAAAB and taking HI >> 2 divides p by 6, and A0 then
                        // becomes p mod 6; for p = 14 the quotient is 2, so 14 - 12 = 2 is stored
                        // at +80.
                        ulong mult1 = (ulong)c.A0 * (ulong)c.V0;
                        c.LO = (uint)mult1;
                        c.HI = (uint)(mult1 >> 32);
                        c.V1 = 4294967168u;
                        c.S0 = ps.ReadU16(c.S2 + 48u);
                        c.V0 = 1;
                        // Byte +108 gets the low byte of 0xFFFFFF80 - p, that is (128 - p) & 0xFF;
                        // p = 4 gives 124.
                        c.V1 = c.V1 - c.S0;
                        ps.WriteU16(c.S2 + 18u, (ushort)c.V0);
                        c.V0 = ps.ReadU8(c.S2 + 25u);
                        // S0 = p - 10, so the second branch below runs only for p above 10.
                        c.S0 = c.S0 - 10u;
                        ps.WriteU8(c.S2 + 108u, (byte)c.V1);
                        c.V0 = c.V0 | 8u;
                        ps.WriteU8(c.S2 + 25u, (byte)c.V0);
                        c.V1 = c.HI;
                        c.V1 = c.V1 >> 2;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 1;
                        c.A0 = c.A0 - c.V0;
                        if ((int)c.S0 <= 0) {
                            ps.WriteU16(c.S2 + 80u, (ushort)c.A0);
                        } else {
                            ps.WriteU16(c.S2 + 80u, (ushort)c.A0);
                            // For p > 10, +26 and +28 get 256 - 6(p - 10), and byte +25 becomes 3,
                            // discarding the OR with 8 above; p = 12 gives 244.
                            c.V0 = c.S0 << 1;
                            c.V0 = c.V0 + c.S0;
                            c.V0 = c.V0 << 1;
                            c.V1 = 256u;
                            c.V1 = c.V1 - c.V0;
                            c.V0 = 3u;
                            ps.WriteU8(c.S2 + 25u, (byte)c.V0);
                            ps.WriteU16(c.S2 + 28u, (ushort)c.V1);
                            ps.WriteU16(c.S2 + 26u, (ushort)c.V1);
                        }
                        // +86 becomes 17 when p is 4 and 18 when p is 12; other values of p leave
                        // it unwritten here.
                        c.V1 = ps.ReadU16(c.S2 + 48u);
                        c.V0 = 4;
                        if (c.V1 != c.V0) {
                            c.V0 = 12u;
                        } else {
                            c.V0 = 12u;
                            c.V0 = 17u;
                            ps.WriteU16(c.S2 + 86u, (ushort)c.V0);
                            c.V1 = ps.ReadU16(c.S2 + 48u);
                            c.V0 = 12;
                        }
                        // On the p = 4 path V1 was reread as 4, so this compare with 12 is false
                        // and 17 stays.
                        if (c.V1 != c.V0) {
                            c.V0 = 18u;
                        } else {
                            c.V0 = 18u;
                            ps.WriteU16(c.S2 + 86u, (ushort)c.V0);
                        }
                    }
                } else {
                    c.V0 = 8;
                    if (c.V1 == c.V0) {
                        c.RA = 0x801C3FD8;
                        func_801B767C(c, m);
                        // In state 8, after func_801B767C, +12 grows by 5120 on each call and the
                        // shared tail is skipped.
                        c.V0 = ps.ReadU32(c.S2 + 12u);
                        c.V0 = c.V0 + 5120u;
                        ps.WriteU32(c.S2 + 12u, c.V0);
                        runCommon = false;
                    }
                }
            }
            if (runCommon) {
                // Values of p equal to 4 or 12 skip RNO3_AnimateEntity; every other p animates
                // with the table at 2149056512 + 10172 and the entity in A1.
                c.V1 = ps.ReadU16(c.S2 + 48u);
                c.V0 = 4;
                if (c.V1 == c.V0) {
                    c.V0 = 12u;
                } else {
                    c.V0 = 12u;
                    if (c.V1 != c.V0) {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 10172u;
                        c.A1 = c.S2;
                        c.RA = 0x801C4014;
                        RNO3_AnimateEntity(c, m);
                    }
                }
                // +60 is 3 only when the low two bits of p equal those of the global word at
                // 2147745792 - 13928, and 0 otherwise; p = 6 matches a word ending in binary 10.
                c.V1 = ps.ReadU16(c.S2 + 48u);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 13928u);
                c.S0 = c.V1 & 3;
                c.V0 = c.V0 & 3;
                if (c.V0 != c.S0) {
                    c.V0 = 3;
                    ps.WriteU16(c.S2 + 60u, 0);
                } else {
                    c.V0 = 3;
                    ps.WriteU16(c.S2 + 60u, (ushort)c.V0);
                }
                // A nonzero byte at +134 overrides the match above and forces +60 to 0.
                c.V0 = ps.ReadU8(c.S2 + 134u);
                if (c.V0 != 0) {
                    ps.WriteU16(c.S2 + 60u, 0);
                }
            }
            // Reloads RA and S0–S2 from the frame and pops 32 bytes, which every path reaches.
            c.RA = ps.ReadU32(c.SP + 28u);
            c.S2 = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Updates the entity in A0, kept in S0. In state 0 it initializes from table 2504, sets
        /// byte +25 to 4 and +86 to p + 8, clears +60, adds p to +36, and moves +8 and +12 by the
        /// first two words of record p in a 12-byte-record table at 2149056512 + 10212. Every call
        /// then runs func_801B767C, adds 6144 to +12 and adds that record's halfword at offset 8 to
        /// +30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C406C(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20u, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44u);
            if (c.V0 == 0) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2504u;
                c.RA = 0x801C409C;
                RNO3_InitializeEntity(c, m);
                c.V1 = ps.ReadU16(c.S0 + 48u);
                c.V0 = 4;
                ps.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 36u);
                c.A0 = ps.ReadU16(c.S0 + 48u);
                c.V1 = c.V1 + 8u;
                ps.WriteU16(c.S0 + 86u, (ushort)c.V1);
                c.V1 = ps.ReadU16(c.S0 + 48u);
                ps.WriteU16(c.S0 + 60u, 0);
                c.V0 = c.V0 + c.V1;
                ps.WriteU16(c.S0 + 36u, (ushort)c.V0);
                // The record offset is 12p, computed as ((p << 1) + p) << 2; p = 2 gives 24.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 10212u;
                c.A0 = ps.ReadU16(c.S0 + 20u);
                // Halfword +20 picks the sign: zero subtracts the record's first word from +8, and
                // nonzero adds it.
                if (c.A0 == 0) {
                    c.A1 = c.V0 + c.V1;
                    c.V0 = ps.ReadU32(c.S0 + 8u);
                    c.V1 = ps.ReadU32(c.A1);
                    c.V0 = c.V0 - c.V1;
                } else {
                    c.A1 = c.V0 + c.V1;
                    c.V0 = ps.ReadU32(c.S0 + 8u);
                    c.V1 = ps.ReadU32(c.A1);
                    c.V0 = c.V0 + c.V1;
                }
                ps.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = ps.ReadU32(c.S0 + 12u);
                c.V1 = ps.ReadU32(c.A1 + 4u);
                c.V0 = c.V0 + c.V1;
                ps.WriteU32(c.S0 + 12u, c.V0);
            }
            c.RA = 0x801C412C;
            func_801B767C(c, m);
            c.V0 = ps.ReadU32(c.S0 + 12u);
            c.V1 = ps.ReadU16(c.S0 + 48u);
            // This 6144 step on +12 runs on every call, after func_801B767C.
            c.V0 = c.V0 + 6144u;
            ps.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = ps.ReadU16(c.S0 + 30u);
            // 10220 = 10212 + 8, so this reads the halfword at offset 8 of the same record used in
            // state 0.
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At + 10220u);
            c.V1 = c.V1 + c.V0;
            ps.WriteU16(c.S0 + 30u, (ushort)c.V1);
            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// When bit 256 of word +52 is set, it plays sound 1621 and allocates up to two entities in
        /// the range starting at 2148007936 - 10152 and ending 6016 bytes later. Each one is passed
        /// to the routine at 2149279132 with A0 = 2 or 45, this entity and the new one, and its +48
        /// is set to 1. It then sets a byte 4566 bytes before the entity and dispatches 2149282504
        /// with the entity. Otherwise, state 0 sets fixed fields and state 1 follows a block 4700
        /// bytes before the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C4178(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            // The 48-byte frame holds S0 at +24, S1 to S3 at +28 to +36, and RA at +40.
            c.SP = c.SP - 48u;
            ps.WriteU32(c.SP + 24u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 40u, c.RA);
            ps.WriteU32(c.SP + 36u, c.S3);
            ps.WriteU32(c.SP + 32u, c.S2);
            ps.WriteU32(c.SP + 28u, c.S1);
            c.V0 = ps.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0) {
                c.A0 = 1621u;
                c.RA = 0x801C41B0;
                RNO3_PlaySfxPositional(c, m);
                // The range start and end live in callee-saved S2 and S3, so both RNO3_AllocEntity
                // calls get the same bounds.
                c.S2 = 2148007936u;
                c.S2 = c.S2 - 10152u;
                c.A0 = c.S2;
                c.S3 = c.S2 + 6016u;
                c.A1 = c.S3;
                c.RA = 0x801C41C8;
                RNO3_AllocEntity(c, m);
                c.S1 = c.V0;
                // A zero return means no entity was allocated; that spawn is skipped, but the
                // second allocation is still tried.
                if (c.S1 == 0) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 0x801C41E0;
                    Dispatcher.Call(c, m, 2149279132u);
                    c.V0 = 1u;
                    ps.WriteU16(c.S1 + 48u, (ushort)c.V0);
                }
                c.A0 = c.S2;
                c.A1 = c.S3;
                c.RA = 0x801C41F4;
                RNO3_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0) {
                    c.A0 = 45u;
                } else {
                    c.A0 = 45u;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 0x801C420C;
                    Dispatcher.Call(c, m, 2149279132u);
                    // The second spawn also copies this entity's +20 halfword onto the new entity.
                    c.V1 = ps.ReadU16(c.S0 + 20u);
                    c.V0 = 1u;
                    ps.WriteU16(c.S1 + 48u, (ushort)c.V0);
                    ps.WriteU16(c.S1 + 20u, (ushort)c.V1);
                }
                c.V0 = 1u;
                // This byte is written whether or not either allocation succeeded.
                ps.WriteU8(c.S0 - 4566u, (byte)c.V0);
                c.A0 = c.S0;
                c.RA = 0x801C422C;
                Dispatcher.Call(c, m, 2149282504u);
            } else {
                c.V1 = ps.ReadU16(c.S0 + 44u);
                if (c.V1 == 0) {
                    c.V0 = 1u;
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2516u;
                    c.RA = 0x801C4264;
                    RNO3_InitializeEntity(c, m);
                    c.V0 = 13u;
                    ps.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    c.V0 = 5u;
                    ps.WriteU16(c.S0 + 16u, (ushort)c.V0);
                    c.V0 = 4294967294u;
                    // 4294967294 truncated to a halfword stores 0xFFFE, which reads as -2 when
                    // signed.
                    ps.WriteU16(c.S0 + 18u, (ushort)c.V0);
                    c.V0 = 4u;
                    ps.WriteU8(c.S0 + 25u, (byte)c.V0);
                } else {
                    c.V0 = 1u;
                    if (c.V1 == c.V0) {
                        // S1 points 4700 bytes before the entity. On each call its +20 and +2 and
                        // its +6 minus 10 are copied here; -4680 and -4698 are S1 + 20 and S1 + 2.
                        c.S1 = c.S0 - 4700u;
                        c.V0 = ps.ReadU16(c.S0 - 4680u);
                        ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S0 - 4698u);
                        ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S1 + 6u);
                        c.V0 = c.V0 - 10u;
                        ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        // If the block's signed +86 equals 14, +36 is set to the block's +36 plus
                        // 1, otherwise minus 1.
                        c.V1 = (uint)((short)ps.ReadU16(c.S1 + 86u));
                        c.V0 = 14u;
                        if (c.V1 == c.V0) {
                            c.V0 = ps.ReadU16(c.S1 + 36u);
                            c.V0 = c.V0 + 1u;
                        } else {
                            c.V0 = ps.ReadU16(c.S1 + 36u);
                            c.V0 = c.V0 - 1u;
                        }
                        ps.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        c.V0 = ps.ReadU32(c.S1 + 12u);
                        // If the block's word +12 is zero or negative, +86 and +30 are cleared.
                        // Otherwise +86 becomes 13 and +30 drops by 24 per call until it is below
                        // -575: from 0 it reaches -576 after 24 calls and then stays.
                        if ((int)c.V0 <= 0) {
                            c.V0 = 13u;
                            ps.WriteU16(c.S0 + 86u, (ushort)0);
                            ps.WriteU16(c.S0 + 30u, (ushort)0);
                        } else {
                            c.V0 = 13u;
                            c.V1 = (uint)((short)ps.ReadU16(c.S0 + 30u));
                            ps.WriteU16(c.S0 + 86u, (ushort)c.V0);
                            c.V0 = c.V1;
                            c.V1 = (uint)(((int)c.V1 < -575) ? 1 : 0);
                            if (c.V1 != 0) {
                                c.V0 = c.V0 - 24u;
                            } else {
                                c.V0 = c.V0 - 24u;
                                ps.WriteU16(c.S0 + 30u, (ushort)c.V0);
                            }
                        }
                    } else {
                        // States other than 0 and 1 only set S1 and write nothing.
                        c.S1 = c.S0 - 4700u;
                    }
                }
            }
            c.RA = ps.ReadU32(c.SP + 40u);
            c.S3 = ps.ReadU32(c.SP + 36u);
            c.S2 = ps.ReadU32(c.SP + 32u);
            c.S1 = ps.ReadU32(c.SP + 28u);
            c.S0 = ps.ReadU32(c.SP + 24u);
            c.SP = c.SP + 48u;
        }

        /// <summary>
        /// States 0 and 1 write a fixed set of fields, including word +52 = 201326592. They then
        /// call the routine whose address is stored at 2147745792 - 14332 with the entity in A0,
        /// and add one to the state. State 2 copies halfwords +2 and +6 from a record in the table
        /// that word +124 points to, then dispatches 2149282504 unless that record's +38 is 43 or
        /// 44.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C4334(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20u, c.RA);
            c.V1 = ps.ReadU16(c.S0 + 44u);
            if ((int)c.V1 < 0) {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 2u;
                    ps.WriteU16(c.S0 + 60u, (ushort)c.V0);
                    c.V0 = 48u;
                    ps.WriteU16(c.S0 + 64u, (ushort)c.V0);
                    c.V0 = 4096u;
                    ps.WriteU16(c.S0 + 66u, (ushort)c.V0);
                    c.V0 = 8u;
                    ps.WriteU8(c.S0 + 70u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 71u, (byte)c.V0);
                    c.V0 = 16u;
                    ps.WriteU8(c.S0 + 73u, (byte)c.V0);
                    c.V0 = 4u;
                    ps.WriteU16(c.S0 + 88u, (ushort)c.V0);
                    c.V0 = 1u;
                    ps.WriteU16(c.S0 + 106u, (ushort)c.V0);
                    c.V0 = 201326592u;
                    ps.WriteU16(c.S0 + 178u, 0);
                    ps.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 2147745792u;
                    // The call target is loaded from memory on each call rather than being a fixed
                    // address.
                    c.V0 = ps.ReadU32(c.V0 - 14332u);
                    c.A0 = c.S0;
                    c.RA = 0x801C43C8;
                    Dispatcher.Call(c, m, c.V0);
                    // The state is reread after the call and then incremented, so the new state is
                    // one more than the value the call left at +44.
                    c.V0 = ps.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 + 1u;
                    ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                } else {
                    c.V0 = 2u;
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        // A0 is the base of 188-byte records at word +124. The index is the byte
                        // at +133 before it advances by 2.
                        c.A0 = ps.ReadU32(c.S0 + 124u);
                        c.V0 = ps.ReadU8(c.S0 + 133u);
                        c.V1 = ps.ReadU8(c.S0 + 133u);
                        c.V0 = c.V0 + 2u;
                        ps.WriteU8(c.S0 + 133u, (byte)c.V0);
                        // ((3i << 4) - i) << 2 = 188i; index 4 gives offset 752.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = ps.ReadU8(c.S0 + 133u);
                        // When the advanced index reaches 25 or more it wraps to 0, so starting
                        // from 0 it runs 0, 2, …, 24. The record read on this call still uses the
                        // index before the advance.
                        c.V1 = (uint)(((int)c.V1 < 25) ? 1 : 0);
                        if (c.V1 != 0) {
                            c.A0 = c.A0 + c.V0;
                        } else {
                            c.A0 = c.A0 + c.V0;
                            ps.WriteU8(c.S0 + 133u, (byte)0);
                        }
                        c.V0 = ps.ReadU16(c.A0 + 2u);
                        ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.A0 + 6u);
                        ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.A0 + 38u);
                        // Subtracting 43 and comparing unsigned below 2 is true only for 43 and
                        // 44. Any other +38 value dispatches 2149282504 with this entity, the same
                        // call func_801C4178 makes after spawning.
                        c.V0 = c.V0 - 43u;
                        c.V0 = (uint)((c.V0 < 2u) ? 1 : 0);
                        if (c.V0 == 0) {
                            c.A0 = c.S0;
                            c.RA = 0x801C4454;
                            Dispatcher.Call(c, m, 2149282504u);
                        }
                    }
                }
            }
            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
