/*
 * Streams entities in from two sorted lists of 10-byte layout records. One list is walked by a
 * horizontal cursor word at 2149253120 - 6288, the other by a vertical cursor word at 2149253120 -
 * 6284. InitRoomEntities_chi_Impl picks both lists, clears the state and positions the cursors,
 * and UpdateRoomPosition_chi_Impl turns signed per-axis deltas into calls to the matching
 * CreateEntities* scan. Each scan moves its cursor past every record inside the new bound, drops
 * records whose bit is set in the word table at 2148073472 + 29736, and passes the rest to a range
 * check that may call CreateEntityFromLayout_chi. Two flag bytes (6280 and 6276 below the same
 * base) remember each cursor's last direction, so a reversal first repositions the cursor.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_chi {
        /// <summary>
        /// Spawns the record at A0 only when its sign-extended field +0 lies between ref - 64
        /// (clamped to 0) and ref + 320, where ref is the halfword at 2147942400 + 12430. Inside
        /// that range, the top three bits of field +4 pick the rule. Value 0 spawns only if the
        /// target slot's halfword at +38 is zero, 0xA000 spawns unconditionally, and every other
        /// value spawns nothing. The slot is 2147942400 + 25304 plus 188 times the byte at +6; A0
        /// carries the slot and A1 the record into CreateEntityFromLayout_chi.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_chi_Impl(CpuContext ctx, IMemory m) {
            var mem = (PSMemory)m;
            uint temp = 0;
            // Reserves a 24-byte frame and saves RA in it, because each call below overwrites RA
            // and the epilogue must restore it.
            ctx.SP = ctx.SP - 24U;
            ctx.V1 = 2147942400U;
            temp = ctx.V1;
            ctx.V1 = mem.ReadU16((uint)temp + 12430);
            // A1 keeps the record pointer for the whole method and is the second argument
            // CreateEntityFromLayout_chi receives.
            ctx.A1 = ctx.A0;
            mem.WriteU32((uint)(ctx.SP + 16), ctx.RA);
            // The lower bound is ref - 64, forced to 0 when negative as a 16-bit value: ref 40
            // gives 0xFFE8, whose sign bit makes A0 zero, while the upper bound stays 360.
            ctx.V0 = ctx.V1 - 64U;
            ctx.A0 = ctx.V0;
            ctx.V0 = ctx.V0 << 16;
            if ((int)(ctx.V0) >= 0) {
                ctx.A2 = ctx.V1 + 320U;
            }
            else {
                ctx.A2 = ctx.V1 + 320U;
                ctx.A0 = 0U;
            }
            // Field +0 is sign-extended, so values 0x8000 and above compare as negatives and fall
            // below any non-negative lower bound.
            ctx.V1 = (uint)(short)(ushort)mem.ReadU16((uint)(ctx.A1 + 0));
            ctx.V0 = ctx.A0 << 16;
            {
                // Shifting left 16 and then arithmetic-right 16 sign-extends the low halfword, so
                // 0xFFC0 becomes -64.
                int _shift = (int)(16) & 31;
                ctx.V0 = (uint)((int)ctx.V0 >> _shift);
            }
            // A record left of the lower bound goes straight to the epilogue without spawning.
            ctx.V0 = ((int)ctx.V1 < (int)ctx.V0) ? 1U : 0;
            if (ctx.V0 != 0) {
                ctx.V0 = ctx.A2 << 16;
            }
            else {
                ctx.V0 = ctx.A2 << 16;
                {
                    int _shift = (int)(16) & 31;
                    ctx.V0 = (uint)((int)ctx.V0 >> _shift);
                }
                // A record past the upper bound is likewise dropped; only records inside both
                // bounds reach the flag test.
                ctx.V0 = ((int)ctx.V0 < (int)ctx.V1) ? 1U : 0;
                if (ctx.V0 == 0) {
                    ctx.V0 = (uint)(ushort)mem.ReadU16((uint)(ctx.A1 + 4));
                    // Only the top three bits of field +4 select the spawn rule; the lower 13 bits
                    // are ignored here.
                    ctx.V1 = ctx.V0 & 57344U;
                    ctx.V0 = 32768U;
                    // 0x8000 (32768) is a no-spawn case; the comparison only leaves V0 set before
                    // the method returns.
                    if (ctx.V1 == ctx.V0) {
                        ctx.V0 = ((int)ctx.V0 < (int)ctx.V1) ? 1U : 0;
                    }
                    else {
                        // The signed compare 32768 < flags splits 0x0000–0x6000 (V0 = 0) from
                        // 0xA000–0xE000.
                        ctx.V0 = ((int)ctx.V0 < (int)ctx.V1) ? 1U : 0;
                        if (ctx.V0 == 0) {
                            // Of the low group, only 0 can spawn; 0x2000, 0x4000 and 0x6000 are
                            // ignored.
                            if (ctx.V1 == 0) {
                                ctx.V1 = (uint)(byte)mem.ReadU8((uint)(ctx.A1 + 6));
                                // The shift-and-add chain multiplies the slot byte x by 188 (3x,
                                // 48x, 47x, 188x), so slot 3 lands at offset 564.
                                ctx.V0 = ctx.V1 << 1;
                                ctx.V0 = ctx.V0 + ctx.V1;
                                ctx.V0 = ctx.V0 << 4;
                                ctx.V0 = ctx.V0 - ctx.V1;
                                ctx.V0 = ctx.V0 << 2;
                                ctx.V1 = 2147942400U;
                                ctx.V1 = ctx.V1 + 25304;
                                ctx.A0 = ctx.V0 + ctx.V1;
                                // A nonzero halfword at +38 of the chosen slot blocks the spawn
                                // for rule 0.
                                ctx.V0 = (uint)(ushort)mem.ReadU16((uint)(ctx.A0 + 38));
                                if (ctx.V0 == 0) {
                                    // RA receives the return value the callee sees; the caller's
                                    // own return address is already saved in the frame.
                                    ctx.RA = 2149186888;
                                    CreateEntityFromLayout_chi(ctx, m);
                                }
                            }
                        }
                        else {
                            ctx.V0 = 40960U;
                            // 0xA000 spawns without the +38 check; 0xC000 and 0xE000 spawn
                            // nothing.
                            if (ctx.V1 == ctx.V0) {
                                ctx.V0 = (uint)(byte)mem.ReadU8((uint)(ctx.A1 + 6));
                                ctx.A0 = ctx.V0 << 1;
                                ctx.A0 = ctx.A0 + ctx.V0;
                                ctx.A0 = ctx.A0 << 4;
                                ctx.A0 = ctx.A0 - ctx.V0;
                                ctx.A0 = ctx.A0 << 2;
                                ctx.V0 = 2147942400U;
                                ctx.V0 = ctx.V0 + 25304;
                                ctx.A0 = ctx.A0 + ctx.V0;
                                ctx.RA = 2149186888;
                                CreateEntityFromLayout_chi(ctx, m);
                            }
                        }
                    }
                }
            }
            // Restores the saved RA and releases the frame on every path.
            ctx.RA = mem.ReadU32((uint)(ctx.SP + 16));
            ctx.SP = ctx.SP + 24U;
        }


        /// <summary>
        /// Advances the horizontal cursor in 10-byte steps until it points at the first record
        /// whose field +0 is at least the sign-extended threshold in A0, stepping over 0xFFFE
        /// markers. Field +0 is zero-extended before the signed compare. As a result, the 0xFFFF
        /// terminator (65535) always stops the walk, and a negative threshold stops at the first
        /// non-marker record. The result is left in the cursor word, not in a register.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheRight_chi(CpuContext ctx, IMemory m) {
            var mem = (PSMemory)m;
            ctx.A1 = 65534U;
            ctx.A0 = ctx.A0 << 16;
            {
                int _shift = (int)(16) & 31;
                ctx.A0 = (uint)((int)ctx.A0 >> _shift);
            }
            while (true) {
                Interrupts.Poll(ctx, m);
                ctx.V1 = 2149253120U;
                // The cursor is re-read from memory each pass because the loop stores the advanced
                // pointer back instead of keeping it in a register.
                ctx.V1 = mem.ReadU32(ctx.V1 - 6288U);
                ctx.V0 = (uint)(ushort)mem.ReadU16((uint)(ctx.V1 + 0));
                if (ctx.V0 == ctx.A1) {
                    // A 0xFFFE marker never stops the walk; the compare result on this path is
                    // unused.
                    ctx.V0 = ((int)ctx.V0 < (int)ctx.A0) ? 1U : 0;
                }
                else {
                    ctx.V0 = ((int)ctx.V0 < (int)ctx.A0) ? 1U : 0;
                    if (ctx.V0 == 0) break;
                }
                ctx.V0 = ctx.V1 + 10U;
                ctx.At = 2149253120U;
                mem.WriteU32(ctx.At - 6288U, ctx.V0);
            }
        }


        /// <summary>
        /// Moves the horizontal cursor backward in 10-byte steps until it points at a record whose
        /// field +0 is at most the threshold, or at a 0xFFFE marker; 0xFFFF entries are stepped
        /// over. With threshold 100 and values 40, 90, 150 ending at the cursor, it passes 150 and
        /// stops on 90.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheLeft_chi(CpuContext ctx, IMemory m) {
            var mem = (PSMemory)m;
            ctx.A3 = 65535U;
            ctx.A0 = ctx.A0 << 16;
            {
                int _shift = (int)(16) & 31;
                ctx.A0 = (uint)((int)ctx.A0 >> _shift);
            }
            ctx.A2 = 65534U;
            while (true) {
                Interrupts.Poll(ctx, m);
                ctx.A1 = 2149253120U;
                ctx.A1 = mem.ReadU32(ctx.A1 - 6288U);
                ctx.V1 = (uint)(ushort)mem.ReadU16((uint)(ctx.A1 + 0));
                if (ctx.V1 == ctx.A3) {
                    ctx.V0 = ((int)ctx.A0 < (int)ctx.V1) ? 1U : 0;
                }
                else {
                    ctx.V0 = ((int)ctx.A0 < (int)ctx.V1) ? 1U : 0;
                    // 0xFFFE acts as a start sentinel: it stops the walk even though 65534 is
                    // above any 16-bit signed threshold.
                    if (ctx.V0 == 0 || ctx.V1 == ctx.A2) break;
                }
                ctx.V0 = ctx.A1 - 10U;
                ctx.At = 2149253120U;
                mem.WriteU32(ctx.At - 6288U, ctx.V0);
            }
        }


        /// <summary>
        /// Spawns, in list order, each record from the horizontal cursor onward whose field +0 is
        /// at most the sign-extended bound in A0. It stops at the first record beyond the bound or
        /// at the 0xFFFF terminator and leaves the cursor there for the next call. When the flag at
        /// base - 6280 is nonzero, the cursor is first re-placed with FindFirstEntityToTheRight_chi
        /// at the bound minus the low halfword of the delta at 2148073472 + 30984, and the flag is
        /// cleared. Surviving records go to CreateEntityWhenInVerticalRange_chi with A0 pointing at
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheRight_chi(CpuContext ctx, IMemory m) {
            var mem = (PSMemory)m;
            ctx.V0 = 2149253120U;
            ctx.V0 = mem.ReadU8(ctx.V0 - 6280U);
            // S0 and S1 are saved here, hold the bound and the bit-table base across the calls,
            // and are restored before returning.
            ctx.SP = ctx.SP - 32U;
            mem.WriteU32((uint)(ctx.SP + 16), ctx.S0);
            ctx.S0 = ctx.A0;
            mem.WriteU32((uint)(ctx.SP + 24), ctx.RA);
            if (ctx.V0 == 0) {
                mem.WriteU32((uint)(ctx.SP + 20), ctx.S1);
            }
            else {
                mem.WriteU32((uint)(ctx.SP + 20), ctx.S1);
                ctx.A0 = 2148073472U;
                ctx.A0 = mem.ReadU16((uint)(ctx.A0 + 30984));
                // Example: bound 400 with a delta of 8 repositions at threshold 392.
                ctx.A0 = ctx.S0 - ctx.A0;
                ctx.A0 = ctx.A0 << 16;
                {
                    int _shift = (int)(16) & 31;
                    ctx.A0 = (uint)((int)ctx.A0 >> _shift);
                }
                ctx.RA = 2149187128;
                FindFirstEntityToTheRight_chi(ctx, m);
                ctx.At = 2149253120U;
                mem.WriteU8(ctx.At - 6280U, (byte)0);
            }
            // The bound is sign-extended once so every loop compare uses it as a signed 16-bit
            // value.
            ctx.V0 = ctx.S0 << 16;
            {
                int _shift = (int)(16) & 31;
                ctx.S0 = (uint)((int)ctx.V0 >> _shift);
            }
            ctx.S1 = 2148073472U;
            // S1 is the base of the bit table consulted for each record.
            ctx.S1 = ctx.S1 + 29736;
            while (true) {
                Interrupts.Poll(ctx, m);
                ctx.A1 = 2149253120U;
                ctx.A1 = mem.ReadU32(ctx.A1 - 6288U);
                ctx.V1 = (uint)(ushort)mem.ReadU16((uint)(ctx.A1 + 0));
                ctx.V0 = 65535U;
                // The 0xFFFF terminator ends the scan; the compare computed here is not used.
                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = ((int)ctx.S0 < (int)ctx.V1) ? 1U : 0;
                    break;
                }
                // A record with field +0 beyond the bound stops the scan and stays under the
                // cursor.
                ctx.V0 = ((int)ctx.S0 < (int)ctx.V1) ? 1U : 0;
                if (ctx.V0 != 0) break;
                // The high byte h of field +6 selects a bit: h = 0 means no bit and the record is
                // always passed on. Otherwise h - 1 picks word (h - 1) >> 5 and bit (h - 1) & 31,
                // so h = 37 tests word 1 (byte offset 4), bit 4.
                ctx.V0 = (uint)(ushort)mem.ReadU16((uint)(ctx.A1 + 6));
                ctx.V0 = ctx.V0 >> 8;
                ctx.A0 = ctx.V0 + 255U;
                ctx.V1 = ctx.A0 & 255U;
                ctx.V0 = 255U;
                bool isSet = false;
                // h = 0 wraps to 255 here and skips the table lookup, leaving isSet false.
                if (ctx.V1 == ctx.V0) {
                    ctx.V1 = ctx.V1 >> 5;
                }
                else {
                    ctx.V1 = ctx.V1 >> 5;
                    ctx.V1 = ctx.V1 << 2;
                    ctx.V1 = ctx.V1 + ctx.S1;
                    ctx.A0 = ctx.A0 & 31U;
                    ctx.V0 = 1U;
                    ctx.V1 = mem.ReadU32((uint)(ctx.V1 + 0));
                    {
                        ctx.A0 &= 31U;
                        ctx.V0 = ctx.V0 << (int)ctx.A0;
                    }
                    ctx.V0 = ctx.V0 & ctx.V1;
                    isSet = ctx.V0 != 0;
                }
                // A set bit suppresses the record, but the cursor still advances past it below.
                if (!isSet) {
                    ctx.A0 = ctx.A1;
                    ctx.RA = 2149187264;
                    CreateEntityWhenInVerticalRange_chi(ctx, m);
                }
                // Steps the stored cursor, reloaded from memory, forward by one 10-byte record.
                ctx.V0 = 2149253120U;
                ctx.V0 = mem.ReadU32(ctx.V0 - 6288U);
                ctx.V0 = ctx.V0 + 10U;
                ctx.At = 2149253120U;
                mem.WriteU32(ctx.At - 6288U, ctx.V0);
            }
            ctx.RA = mem.ReadU32((uint)(ctx.SP + 24));
            ctx.S1 = mem.ReadU32((uint)(ctx.SP + 20));
            ctx.S0 = mem.ReadU32((uint)(ctx.SP + 16));
            ctx.SP = ctx.SP + 32U;
        }


        /// <summary>
        /// Works like CreateEntitiesToTheRight_chi but walks backward. A negative bound in A0 is
        /// clamped to 0, records are taken while field +0 is at least the bound, and a 0xFFFE
        /// marker ends the walk. When the flag at base - 6280 is zero, the cursor is first
        /// repositioned through Dispatcher.Call with the bound minus the delta's low halfword, and
        /// the flag is set to 1. Repeated leftward calls therefore skip repositioning until
        /// CreateEntitiesToTheRight_chi clears the flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheLeft_chi(CpuContext ctx, IMemory m) {
            var mem = (PSMemory)m;
            ctx.SP = ctx.SP - 32U;
            mem.WriteU32((uint)(ctx.SP + 16), ctx.S0);
            ctx.S0 = ctx.A0;
            ctx.A0 = ctx.A0 << 16;
            mem.WriteU32((uint)(ctx.SP + 24), ctx.RA);
            // A bound of -20 (0xFFEC) has its sign bit set after the shift, so S0 becomes 0.
            if ((int)(ctx.A0) >= 0) {
                mem.WriteU32((uint)(ctx.SP + 20), ctx.S1);
            }
            else {
                mem.WriteU32((uint)(ctx.SP + 20), ctx.S1);
                ctx.S0 = 0U;
            }
            ctx.V0 = 2149253120U;
            ctx.V0 = mem.ReadU8(ctx.V0 - 6280U);
            if (ctx.V0 != 0) {
                ctx.V0 = ctx.S0 << 16;
            }
            else {
                ctx.V0 = ctx.S0 << 16;
                ctx.A0 = 2148073472U;
                ctx.A0 = mem.ReadU16((uint)(ctx.A0 + 30984));
                ctx.A0 = ctx.S0 - ctx.A0;
                ctx.A0 = ctx.A0 << 16;
                {
                    int _shift = (int)(16) & 31;
                    ctx.A0 = (uint)((int)ctx.A0 >> _shift);
                }
                ctx.RA = 2149187400;
                // The fixed target is called through Dispatcher with the sign-extended threshold
                // in A0.
                Dispatcher.Call(ctx, m, 2149186980);
                ctx.V0 = 1U;
                ctx.At = 2149253120U;
                mem.WriteU8(ctx.At - 6280U, (byte)ctx.V0);
                ctx.V0 = ctx.S0 << 16;
            }
            {
                int _shift = (int)(16) & 31;
                ctx.S0 = (uint)((int)ctx.V0 >> _shift);
            }
            ctx.S1 = 2148073472U;
            ctx.S1 = ctx.S1 + 29736;
            while (true) {
                Interrupts.Poll(ctx, m);
                ctx.A1 = 2149253120U;
                ctx.A1 = mem.ReadU32(ctx.A1 - 6288U);
                ctx.V1 = (uint)(ushort)mem.ReadU16((uint)(ctx.A1 + 0));
                ctx.V0 = 65534U;
                // A 0xFFFE marker ends the backward walk; the compare computed here is not used.
                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = ((int)ctx.V1 < (int)ctx.S0) ? 1U : 0;
                    break;
                }
                // A record with field +0 below the bound stops the walk and stays under the
                // cursor.
                ctx.V0 = ((int)ctx.V1 < (int)ctx.S0) ? 1U : 0;
                if (ctx.V0 != 0) break;
                ctx.V0 = (uint)(ushort)mem.ReadU16((uint)(ctx.A1 + 6));
                ctx.V0 = ctx.V0 >> 8;
                ctx.A0 = ctx.V0 + 255U;
                ctx.V1 = ctx.A0 & 255U;
                ctx.V0 = 255U;
                bool isSet = false;
                if (ctx.V1 == ctx.V0) {
                    ctx.V1 = ctx.V1 >> 5;
                }
                else {
                    ctx.V1 = ctx.V1 >> 5;
                    ctx.V1 = ctx.V1 << 2;
                    ctx.V1 = ctx.V1 + ctx.S1;
                    ctx.A0 = ctx.A0 & 31U;
                    ctx.V0 = 1U;
                    ctx.V1 = mem.ReadU32((uint)(ctx.V1 + 0));
                    {
                        ctx.A0 &= 31U;
                        ctx.V0 = ctx.V0 << (int)ctx.A0;
                    }
                    ctx.V0 = ctx.V0 & ctx.V1;
                    isSet = ctx.V0 != 0;
                }
                // Same bit-table test as the rightward scan; a set bit skips the spawn but not the
                // step.
                if (!isSet) {
                    ctx.A0 = ctx.A1;
                    ctx.RA = 2149187540;
                    CreateEntityWhenInVerticalRange_chi(ctx, m);
                }
                ctx.V0 = 2149253120U;
                ctx.V0 = mem.ReadU32(ctx.V0 - 6288U);
                // Steps the stored cursor back by one 10-byte record.
                ctx.V0 = ctx.V0 - 10U;
                ctx.At = 2149253120U;
                mem.WriteU32(ctx.At - 6288U, ctx.V0);
            }
            ctx.RA = mem.ReadU32((uint)(ctx.SP + 24));
            ctx.S1 = mem.ReadU32((uint)(ctx.SP + 20));
            ctx.S0 = mem.ReadU32((uint)(ctx.SP + 16));
            ctx.SP = ctx.SP + 32U;
        }


        /// <summary>
        /// Same forward search as FindFirstEntityToTheRight_chi, but it moves the vertical cursor
        /// at base - 6284 and compares field +2 of each record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityAbove_chi(CpuContext ctx, IMemory m) {
            var mem = (PSMemory)m;
            ctx.A1 = 65534U;
            ctx.A0 = ctx.A0 << 16;
            {
                int _shift = (int)(16) & 31;
                ctx.A0 = (uint)((int)ctx.A0 >> _shift);
            }
            while (true) {
                Interrupts.Poll(ctx, m);
                ctx.V1 = 2149253120U;
                ctx.V1 = mem.ReadU32(ctx.V1 - 6284U);
                ctx.V0 = (uint)(ushort)mem.ReadU16((uint)(ctx.V1 + 2));
                if (ctx.V0 == ctx.A1) {
                    ctx.V0 = ((int)ctx.V0 < (int)ctx.A0) ? 1U : 0;
                }
                else {
                    ctx.V0 = ((int)ctx.V0 < (int)ctx.A0) ? 1U : 0;
                    if (ctx.V0 == 0) break;
                }
                ctx.V0 = ctx.V1 + 10U;
                ctx.At = 2149253120U;
                mem.WriteU32(ctx.At - 6284U, ctx.V0);
            }
        }


        /// <summary>
        /// Backward search on the vertical cursor using field +2. It stops at a record at or below
        /// the threshold or at a 0xFFFE marker, and steps over 0xFFFF entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_chi(CpuContext ctx, IMemory m) {
            var mem = (PSMemory)m;
            ctx.A3 = 65535U;
            ctx.A0 = ctx.A0 << 16;
            {
                int _shift = (int)(16) & 31;
                ctx.A0 = (uint)((int)ctx.A0 >> _shift);
            }
            ctx.A2 = 65534U;
            while (true) {
                Interrupts.Poll(ctx, m);
                ctx.A1 = 2149253120U;
                ctx.A1 = mem.ReadU32(ctx.A1 - 6284U);
                ctx.V1 = (uint)(ushort)mem.ReadU16((uint)(ctx.A1 + 2));
                if (ctx.V1 == ctx.A3) {
                    ctx.V0 = ((int)ctx.A0 < (int)ctx.V1) ? 1U : 0;
                }
                else {
                    ctx.V0 = ((int)ctx.A0 < (int)ctx.V1) ? 1U : 0;
                    if (ctx.V0 == 0 || ctx.V1 == ctx.A2) break;
                }
                ctx.V0 = ctx.A1 - 10U;
                ctx.At = 2149253120U;
                mem.WriteU32(ctx.At - 6284U, ctx.V0);
            }
        }


        /// <summary>
        /// Forward scan of the vertical cursor: records whose field +2 is at most the bound in A0
        /// go to CreateEntityWhenInHorizontalRange_chi, stopping at 0xFFFF or the first larger
        /// value. It uses the flag at base - 6276 and the delta at 2148073472 + 30988, clearing the
        /// flag after repositioning with FindFirstEntityAbove_chi. Unlike the downward scan, it
        /// does not clamp a negative bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesAbove_chi(CpuContext ctx, IMemory m) {
            var mem = (PSMemory)m;
            ctx.V0 = 2149253120U;
            ctx.V0 = mem.ReadU8(ctx.V0 - 6276U);
            ctx.SP = ctx.SP - 32U;
            mem.WriteU32((uint)(ctx.SP + 16), ctx.S0);
            ctx.S0 = ctx.A0;
            mem.WriteU32((uint)(ctx.SP + 24), ctx.RA);
            if (ctx.V0 == 0) {
                mem.WriteU32((uint)(ctx.SP + 20), ctx.S1);
            }
            else {
                mem.WriteU32((uint)(ctx.SP + 20), ctx.S1);
                ctx.A0 = 2148073472U;
                ctx.A0 = mem.ReadU16((uint)(ctx.A0 + 30988));
                // The repositioning threshold is the bound minus the low halfword of the vertical
                // delta, sign-extended below.
                ctx.A0 = ctx.S0 - ctx.A0;
                ctx.A0 = ctx.A0 << 16;
                {
                    int _shift = (int)(16) & 31;
                    ctx.A0 = (uint)((int)ctx.A0 >> _shift);
                }
                ctx.RA = 2149187820;
                FindFirstEntityAbove_chi(ctx, m);
                ctx.At = 2149253120U;
                mem.WriteU8(ctx.At - 6276U, (byte)0);
            }
            ctx.V0 = ctx.S0 << 16;
            {
                int _shift = (int)(16) & 31;
                ctx.S0 = (uint)((int)ctx.V0 >> _shift);
            }
            ctx.S1 = 2148073472U;
            ctx.S1 = ctx.S1 + 29736;
            while (true) {
                Interrupts.Poll(ctx, m);
                ctx.A1 = 2149253120U;
                ctx.A1 = mem.ReadU32(ctx.A1 - 6284U);
                ctx.V1 = (uint)(ushort)mem.ReadU16((uint)(ctx.A1 + 2));
                ctx.V0 = 65535U;
                // The 0xFFFF terminator ends the upward scan; the compare computed here is not
                // used.
                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = ((int)ctx.S0 < (int)ctx.V1) ? 1U : 0;
                    break;
                }
                ctx.V0 = ((int)ctx.S0 < (int)ctx.V1) ? 1U : 0;
                if (ctx.V0 != 0) break;
                // Same bit-table test as the horizontal scans, sharing the table at S1.
                ctx.V0 = (uint)(ushort)mem.ReadU16((uint)(ctx.A1 + 6));
                ctx.V0 = ctx.V0 >> 8;
                ctx.A0 = ctx.V0 + 255U;
                ctx.V1 = ctx.A0 & 255U;
                ctx.V0 = 255U;
                bool isSet = false;
                if (ctx.V1 == ctx.V0) {
                    ctx.V1 = ctx.V1 >> 5;
                }
                else {
                    ctx.V1 = ctx.V1 >> 5;
                    ctx.V1 = ctx.V1 << 2;
                    ctx.V1 = ctx.V1 + ctx.S1;
                    ctx.A0 = ctx.A0 & 31U;
                    ctx.V0 = 1U;
                    ctx.V1 = mem.ReadU32((uint)(ctx.V1 + 0));
                    {
                        ctx.A0 &= 31U;
                        ctx.V0 = ctx.V0 << (int)ctx.A0;
                    }
                    ctx.V0 = ctx.V0 & ctx.V1;
                    isSet = ctx.V0 != 0;
                }
                if (!isSet) {
                    ctx.A0 = ctx.A1;
                    ctx.RA = 2149187956;
                    CreateEntityWhenInHorizontalRange_chi(ctx, m);
                }
                // Steps the stored vertical cursor forward by one 10-byte record.
                ctx.V0 = 2149253120U;
                ctx.V0 = mem.ReadU32(ctx.V0 - 6284U);
                ctx.V0 = ctx.V0 + 10U;
                ctx.At = 2149253120U;
                mem.WriteU32(ctx.At - 6284U, ctx.V0);
            }
            ctx.RA = mem.ReadU32((uint)(ctx.SP + 24));
            ctx.S1 = mem.ReadU32((uint)(ctx.SP + 20));
            ctx.S0 = mem.ReadU32((uint)(ctx.SP + 16));
            ctx.SP = ctx.SP + 32U;
        }


        /// <summary>
        /// Backward scan of the vertical cursor, clamping a negative bound to 0. When the flag at
        /// base - 6276 is zero, it repositions with FindFirstEntityBelow_chi and sets the flag to
        /// 1. It then passes records whose field +2 is at least the bound to
        /// CreateEntityWhenInHorizontalRange_chi, until a 0xFFFE marker or a smaller value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesBelow_chi(CpuContext ctx, IMemory m) {
            var mem = (PSMemory)m;
            ctx.SP = ctx.SP - 32U;
            mem.WriteU32((uint)(ctx.SP + 16), ctx.S0);
            ctx.S0 = ctx.A0;
            ctx.A0 = ctx.A0 << 16;
            mem.WriteU32((uint)(ctx.SP + 24), ctx.RA);
            if ((int)(ctx.A0) >= 0) {
                mem.WriteU32((uint)(ctx.SP + 20), ctx.S1);
            }
            else {
                mem.WriteU32((uint)(ctx.SP + 20), ctx.S1);
                ctx.S0 = 0U;
            }
            ctx.V0 = 2149253120U;
            ctx.V0 = mem.ReadU8(ctx.V0 - 6276U);
            if (ctx.V0 != 0) {
                ctx.V0 = ctx.S0 << 16;
            }
            else {
                ctx.V0 = ctx.S0 << 16;
                ctx.A0 = 2148073472U;
                ctx.A0 = mem.ReadU16((uint)(ctx.A0 + 30988));
                ctx.A0 = ctx.S0 - ctx.A0;
                ctx.A0 = ctx.A0 << 16;
                {
                    int _shift = (int)(16) & 31;
                    ctx.A0 = (uint)((int)ctx.A0 >> _shift);
                }
                ctx.RA = 2149188092;
                FindFirstEntityBelow_chi(ctx, m);
                ctx.V0 = 1U;
                ctx.At = 2149253120U;
                mem.WriteU8(ctx.At - 6276U, (byte)ctx.V0);
                ctx.V0 = ctx.S0 << 16;
            }
            {
                int _shift = (int)(16) & 31;
                ctx.S0 = (uint)((int)ctx.V0 >> _shift);
            }
            ctx.S1 = 2148073472U;
            ctx.S1 = ctx.S1 + 29736;
            while (true) {
                Interrupts.Poll(ctx, m);
                ctx.A1 = 2149253120U;
                ctx.A1 = mem.ReadU32(ctx.A1 - 6284U);
                ctx.V1 = (uint)(ushort)mem.ReadU16((uint)(ctx.A1 + 2));
                ctx.V0 = 65534U;
                // A 0xFFFE marker ends the downward walk.
                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = ((int)ctx.V1 < (int)ctx.S0) ? 1U : 0;
                    break;
                }
                ctx.V0 = ((int)ctx.V1 < (int)ctx.S0) ? 1U : 0;
                if (ctx.V0 != 0) break;
                ctx.V0 = (uint)(ushort)mem.ReadU16((uint)(ctx.A1 + 6));
                ctx.V0 = ctx.V0 >> 8;
                ctx.A0 = ctx.V0 + 255U;
                ctx.V1 = ctx.A0 & 255U;
                ctx.V0 = 255U;
                bool isSet = false;
                if (ctx.V1 == ctx.V0) {
                    ctx.V1 = ctx.V1 >> 5;
                }
                else {
                    ctx.V1 = ctx.V1 >> 5;
                    ctx.V1 = ctx.V1 << 2;
                    ctx.V1 = ctx.V1 + ctx.S1;
                    ctx.A0 = ctx.A0 & 31U;
                    ctx.V0 = 1U;
                    ctx.V1 = mem.ReadU32((uint)(ctx.V1 + 0));
                    {
                        ctx.A0 &= 31U;
                        ctx.V0 = ctx.V0 << (int)ctx.A0;
                    }
                    ctx.V0 = ctx.V0 & ctx.V1;
                    isSet = ctx.V0 != 0;
                }
                if (!isSet) {
                    ctx.A0 = ctx.A1;
                    ctx.RA = 2149188232;
                    CreateEntityWhenInHorizontalRange_chi(ctx, m);
                }
                ctx.V0 = 2149253120U;
                ctx.V0 = mem.ReadU32(ctx.V0 - 6284U);
                // Steps the stored vertical cursor back by one 10-byte record.
                ctx.V0 = ctx.V0 - 10U;
                ctx.At = 2149253120U;
                mem.WriteU32(ctx.At - 6284U, ctx.V0);
            }
            ctx.RA = mem.ReadU32((uint)(ctx.SP + 24));
            ctx.S1 = mem.ReadU32((uint)(ctx.SP + 20));
            ctx.S0 = mem.ReadU32((uint)(ctx.SP + 16));
            ctx.SP = ctx.SP + 32U;
        }


        /// <summary>
        /// Runs the default initialisation first and then WidescreenPatch.PostInitRoomEntities with
        /// the same ctx, so the patch sees the cursors and flags as the default code left them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_chi(CpuContext ctx, IMemory m) {
            InitRoomEntities_chi_Impl(ctx, m);
            WidescreenPatch.PostInitRoomEntities(ctx, m);
        }


        /// <summary>
        /// A0 indexes two tables of list pointers, at 2149056512 + 948 for the horizontal list and
        /// + 1160 for the vertical list, with four bytes per entry. If the horizontal list does not
        /// start with 0xFFFE, it is read as weighted 6-byte records; a random byte picks one, and
        /// both cursors are replaced by that record's lists. The method then clears both flags and
        /// places the horizontal cursor at ref - 64 (clamped). It calls the fixed Dispatcher target
        /// with ref + 320 and places the vertical cursor at the vertical reference plus 288.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_chi_Impl(CpuContext ctx, IMemory m) {
            var mem = (PSMemory)m;
            ctx.SP = ctx.SP - 32U;
            // The index times 4 selects a 32-bit pointer in each table.
            ctx.A0 = ctx.A0 << 2;
            mem.WriteU32((uint)(ctx.SP + 24), ctx.RA);
            mem.WriteU32((uint)(ctx.SP + 20), ctx.S1);
            mem.WriteU32((uint)(ctx.SP + 16), ctx.S0);
            ctx.At = 2149056512U;
            ctx.At = ctx.At + ctx.A0;
            ctx.A1 = mem.ReadU32((uint)(ctx.At + 948));
            ctx.At = 2149056512U;
            ctx.At = ctx.At + ctx.A0;
            ctx.V0 = mem.ReadU32((uint)(ctx.At + 1160));
            ctx.S1 = 2147942400U;
            // S1 points at a block whose halfwords at +10 and +14 are the horizontal and vertical
            // references used below.
            ctx.S1 = ctx.S1 + 12420;
            ctx.At = 2149253120U;
            mem.WriteU32(ctx.At - 6288U, ctx.A1);
            ctx.At = 2149253120U;
            mem.WriteU32(ctx.At - 6284U, ctx.V0);
            ctx.V1 = (uint)(ushort)mem.ReadU16((uint)(ctx.A1 + 0));
            ctx.V0 = 65534U;
            // A leading 0xFFFE means the list is used as is; the value computed into V0 here is
            // discarded.
            if (ctx.V1 == ctx.V0) {
                ctx.V0 = ctx.A1 + 2U;
            }
            else {
                // Skips the 2-byte header word before the weighted records.
                ctx.V0 = ctx.A1 + 2U;
                ctx.At = 2149253120U;
                mem.WriteU32(ctx.At - 6288U, ctx.V0);
                ctx.RA = 2149188388;
                Random_chi(ctx, m);
                // Only the low byte of Random_chi's result is used, so the roll is 0–255; A1
                // counts the records passed.
                ctx.A0 = ctx.V0 & 255U;
                ctx.A1 = 0U;
                // Subtracts each record's weight until the remainder goes negative as a 16-bit
                // value. With roll 150 and weights 100 and 80, 50 remains after the first and -30
                // after the second, so record index 1 is chosen.
                while (true) {
                    Interrupts.Poll(ctx, m);
                    ctx.V1 = 2149253120U;
                    ctx.V1 = mem.ReadU32(ctx.V1 - 6288U);
                    ctx.V0 = ctx.V1 + 2U;
                    ctx.At = 2149253120U;
                    // The cursor word is bumped before the test, but V1 keeps the start of the
                    // record being weighed, so on exit it points at the chosen record.
                    mem.WriteU32(ctx.At - 6288U, ctx.V0);
                    ctx.V0 = (uint)(ushort)mem.ReadU16((uint)(ctx.V1 + 0));
                    ctx.V0 = ctx.A0 - ctx.V0;
                    ctx.A0 = ctx.V0;
                    ctx.V0 = ctx.V0 << 16;
                    if ((int)(ctx.V0) < 0) {
                        ctx.V0 = ctx.V1 + 6U;
                        break;
                    }
                    ctx.V0 = ctx.V1 + 6U;
                    ctx.At = 2149253120U;
                    mem.WriteU32(ctx.At - 6288U, ctx.V0);
                    ctx.A1 = ctx.A1 + 1U;
                }
                // The chosen record's halfwords at +2 (low) and +4 (high) are joined into the new
                // horizontal list pointer.
                ctx.V0 = (uint)(ushort)mem.ReadU16((uint)(ctx.V1 + 4));
                ctx.V1 = (uint)(ushort)mem.ReadU16((uint)(ctx.V1 + 2));
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.At = 2149253120U;
                mem.WriteU32(ctx.At - 6288U, ctx.V0);
                // (A1 << 16) >> 14 is A1 times 4 with sign, so index 1 reads the vertical pointer
                // at byte 8: a 4-byte header plus 4 bytes per index.
                ctx.V0 = ctx.A1 << 16;
                {
                    int _shift = (int)(14) & 31;
                    ctx.V0 = (uint)((int)ctx.V0 >> _shift);
                }
                ctx.V1 = 2149253120U;
                ctx.V1 = mem.ReadU32(ctx.V1 - 6284U);
                ctx.V0 = ctx.V0 + 4U;
                ctx.V0 = ctx.V0 + ctx.V1;
                // The vertical pointer is likewise assembled from halfwords +0 (low) and +2
                // (high).
                ctx.V1 = (uint)(ushort)mem.ReadU16((uint)(ctx.V0 + 2));
                ctx.At = 2149253120U;
                mem.WriteU32(ctx.At - 6284U, ctx.V0);
                ctx.V0 = (uint)(ushort)mem.ReadU16((uint)(ctx.V0 + 0));
                ctx.V1 = ctx.V1 << 16;
                ctx.V1 = ctx.V1 + ctx.V0;
                ctx.At = 2149253120U;
                mem.WriteU32(ctx.At - 6284U, ctx.V1);
            }
            // Same clamp as the range check: ref 40 gives a start of 0 and an end of 360.
            ctx.A0 = (uint)(ushort)mem.ReadU16((uint)(ctx.S1 + 10));
            ctx.V0 = ctx.A0 - 64U;
            ctx.A1 = ctx.V0;
            ctx.V0 = ctx.V0 << 16;
            if ((int)(ctx.V0) >= 0) {
                ctx.S0 = ctx.A0 + 320U;
            }
            else {
                ctx.S0 = ctx.A0 + 320U;
                ctx.A1 = 0U;
            }
            ctx.A0 = ctx.A1 << 16;
            ctx.At = 2149253120U;
            // With both flags zero, a later rightward or upward scan continues from these cursors
            // as placed, while a leftward or downward scan repositions first.
            mem.WriteU8(ctx.At - 6280U, (byte)0);
            ctx.At = 2149253120U;
            mem.WriteU8(ctx.At - 6276U, (byte)0);
            {
                int _shift = (int)(16) & 31;
                ctx.A0 = (uint)((int)ctx.A0 >> _shift);
            }
            ctx.RA = 2149188604;
            // Places the horizontal cursor at the first record at or beyond the clamped start.
            FindFirstEntityToTheRight_chi(ctx, m);
            ctx.A0 = ctx.S0 << 16;
            {
                int _shift = (int)(16) & 31;
                ctx.A0 = (uint)((int)ctx.A0 >> _shift);
            }
            ctx.RA = 2149188616;
            // A0 holds the sign-extended end, ref + 320, for the fixed Dispatcher target.
            Dispatcher.Call(ctx, m, 2149187068);
            ctx.A0 = (uint)(ushort)mem.ReadU16((uint)(ctx.S1 + 14));
            ctx.A0 = ctx.A0 + 288U;
            ctx.A0 = ctx.A0 << 16;
            {
                int _shift = (int)(16) & 31;
                ctx.A0 = (uint)((int)ctx.A0 >> _shift);
            }
            ctx.RA = 2149188640;
            // FindFirstEntityAbove_chi only moves the vertical cursor, to the first record whose
            // field +2 is at least the vertical reference plus 288.
            FindFirstEntityAbove_chi(ctx, m);
            ctx.RA = mem.ReadU32((uint)(ctx.SP + 24));
            ctx.S1 = mem.ReadU32((uint)(ctx.SP + 20));
            ctx.S0 = mem.ReadU32((uint)(ctx.SP + 16));
            ctx.SP = ctx.SP + 32U;
        }


        /// <summary>
        /// When PreHook.Run returns false, the default body is skipped entirely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_chi(CpuContext ctx, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, ctx, m)) return;
            UpdateRoomPosition_chi_Impl(ctx, m);
        }


        /// <summary>
        /// Reads signed 32-bit deltas at 2148073472 + 30984 (horizontal) and + 30988 (vertical) and
        /// handles each nonzero one in turn, horizontal first. A positive horizontal delta calls
        /// the fixed Dispatcher target with ref + 320, and a negative one calls
        /// CreateEntitiesToTheLeft_chi with ref - 64. A positive vertical delta calls
        /// CreateEntitiesAbove_chi with vref + 288, and a negative one calls
        /// CreateEntitiesBelow_chi with vref - 64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_chi_Impl(CpuContext ctx, IMemory m) {
            var mem = (PSMemory)m;
            ctx.V0 = 2148073472U;
            ctx.V0 = mem.ReadU32((uint)(ctx.V0 + 30984));
            ctx.SP = ctx.SP - 24U;
            mem.WriteU32((uint)(ctx.SP + 16), ctx.S0);
            ctx.S0 = 2147942400U;
            ctx.S0 = ctx.S0 + 12420;
            if (ctx.V0 == 0) {
                mem.WriteU32((uint)(ctx.SP + 20), ctx.RA);
            }
            else {
                mem.WriteU32((uint)(ctx.SP + 20), ctx.RA);
                ctx.A0 = 2147942400U;
                ctx.A0 = mem.ReadU16((uint)(ctx.A0 + 12430));
                // The sign of the full word picks the direction; the scan helpers read only its
                // low halfword when repositioning.
                if ((int)(ctx.V0) > 0) {
                    ctx.A0 = ctx.A0 + 320U;
                    ctx.A0 = ctx.A0 << 16;
                    {
                        int _shift = (int)(16) & 31;
                        ctx.A0 = (uint)((int)ctx.A0 >> _shift);
                    }
                    ctx.RA = 2149188728;
                    Dispatcher.Call(ctx, m, 2149187068);
                }
                else {
                    // ref - 64 may be negative here; CreateEntitiesToTheLeft_chi clamps it to 0.
                    ctx.A0 = ctx.A0 - 64U;
                    ctx.A0 = ctx.A0 << 16;
                    {
                        int _shift = (int)(16) & 31;
                        ctx.A0 = (uint)((int)ctx.A0 >> _shift);
                    }
                    ctx.RA = 2149188752;
                    CreateEntitiesToTheLeft_chi(ctx, m);
                }
            }
            ctx.V0 = 2148073472U;
            ctx.V0 = mem.ReadU32((uint)(ctx.V0 + 30988));
            if (ctx.V0 != 0) {
                // S0 + 14 is the vertical reference halfword, at 2147942400 + 12434.
                ctx.A0 = (uint)(ushort)mem.ReadU16((uint)(ctx.S0 + 14));
                if ((int)(ctx.V0) > 0) {
                    ctx.A0 = ctx.A0 + 288U;
                    ctx.A0 = ctx.A0 << 16;
                    {
                        int _shift = (int)(16) & 31;
                        ctx.A0 = (uint)((int)ctx.A0 >> _shift);
                    }
                    ctx.RA = 2149188800;
                    CreateEntitiesAbove_chi(ctx, m);
                }
                else {
                    // vref - 64 may be negative here; CreateEntitiesBelow_chi clamps it to 0.
                    ctx.A0 = ctx.A0 - 64U;
                    ctx.A0 = ctx.A0 << 16;
                    {
                        int _shift = (int)(16) & 31;
                        ctx.A0 = (uint)((int)ctx.A0 >> _shift);
                    }
                    ctx.RA = 2149188824;
                    CreateEntitiesBelow_chi(ctx, m);
                }
            }
            // Restores RA and S0 and releases the 24-byte frame.
            ctx.RA = mem.ReadU32((uint)(ctx.SP + 20));
            ctx.S0 = mem.ReadU32((uint)(ctx.SP + 16));
            ctx.SP = ctx.SP + 24U;
        }
    }
}
